/*
 * Draws a chart overlay: a band around the prior bar's typical-price average, Ichimoku-style
 * Tenkan, Kijun, Chikou and a shifted cloud with shaded fills, a short DD/WD average pair, and
 * price bars recoloured by one rule that the DALDARA parameter picks. The constructor registers
 * the tunable parameters. Run reads the matching fields and builds each series from the provider's
 * high, low and close. Each series is built from ones defined above it, so a name must be defined
 * before it is used. Run returns the plotted series as one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Bias_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Period of both the typical-price average that forms MID and the population deviation
        /// (STDP) of the close that sets the band width.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier of that deviation for the inner HL/LL band. P2 does the same for the outer
        /// HL2/LL2 band.
        /// </summary>
        public double P1;
        public double P2;
        /// <summary>
        /// Tenkan and Kijun periods. KIJUNPERIOD is also doubled for SenkouB and used as the shift
        /// for Chikou and both Senkou lines.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero blanks Chikou with NaN on every bar. Any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        public double DALDARA;
        /// <summary>
        /// Each AddParam passes a name and three numbers as strings, read here as default, lower
        /// and upper bound. Run reads the fields of the same names and never assigns them.
        /// </summary>
        public DALDARA_HK_OB20_Bias_5_Thru_100_IC_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "");
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            AddParam("Chikou_Plt", "0", "0", "1", "");
            // DALDARA selects the bar-colour rule. 0 colours nothing, 1 to 21 use the bias rules, 22
            // uses the DD band and 23 uses Tenkan/Kijun.
            AddParam("DALDARA", "2", "0", "23", "");
        }

        /// <summary>
        /// Builds every series for the data in DP and returns only the plotted ones. Intermediate
        /// series such as the bias values, A flags and Total are computed just to drive the bar
        /// colours.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is built, since the price series used below come from the
            // provider passed in.
            this.DataProvider = DP;

            // REF(...,1) makes MID on each bar the value from the previous bar. The current bar's
            // own prices therefore never move its band.
            var MID = REF(MA((H+L+C)/3, BBN),1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // Example: with MID 100, STDP 2, P1 1 and P2 2, HL is 102 and LL is 98, while HL2 is
            // 104 and LL2 is 96.
            var HL = MID+P1*STDP(C,BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            var LL = MID-P1*STDP(C,BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            var HL2 = MID+P2*STDP(C,BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = MID-P2*STDP(C,BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(MID,false);SETTEXTVISIBLE(HL,false) ;SETTEXTVISIBLE(LL,false) ;SETTEXTVISIBLE(HL2,false) ;SETTEXTVISIBLE(LL2,false);

            // Midpoint of the highest high and lowest low over the period. With the default 9, a
            // 9-bar high of 110 and low of 90 give a Tenkan of 100.
            var Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2 ; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; Kijun.Name = "Kijun" ; Kijun.SetAttrs("ColorMagenta");
            // The negative offset reads the close KIJUNPERIOD bars later, so each bar shows a
            // future close and the line appears shifted back.
            var Chikou = IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD)); Chikou.Name = "Chikou" ; Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK are the lower and upper of Tenkan and Kijun. They bound the zones
            // DALDARA 23 tests.
            var MnTK = MIN(Tenkan,Kijun) ; MnTK.Name="MnTK";
            var MxTK = MAX(Tenkan,Kijun) ; MxTK.Name="MxTK";
            var BLTK = (Tenkan>=Kijun); BLTK.Name="BLTK";
            var BRTK = (Tenkan<Kijun) ; BRTK.Name="BRTK";

            // The positive shift shows on each bar the Tenkan/Kijun midpoint from KIJUNPERIOD bars
            // earlier, which is 26 bars with the default.
            var SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD) ; SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue") ;
            // Uses a doubled lookback, 52 bars by default, then applies the same KIJUNPERIOD shift
            // as SenkouA.
            var SenkouB = REF(  (HHV(H,2*KIJUNPERIOD)+ LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD)  ; SenkouB.Name= "SenkouB" ; SenkouB.SetAttrs("Colorred");
            var MnSAB = MIN(SenkouA,SenkouB) ; MnSAB.Name="MnSAB";
            var MxSAB = MAX(SenkouA,SenkouB) ; MxSAB.Name="MxSAB";
            var BLSAB = (SenkouA>=SenkouB); BLSAB.Name="BLSAB";
            var BRSAB = (SenkouA<SenkouB) ; BRSAB.Name="BRSAB";

            // BR1 shades only where both Tenkan and Kijun sit above the whole cloud (MnTK above
            // MxSAB). BR2 shades only where both sit below it.
            var BR1 = FILLRGN((MnTK>MxSAB),MnTK,MxSAB)    ; BR1.SetAttrs("Brush#307FFF00");
            var BR2 = FILLRGN((MxTK<MnSAB),MxTK,MnSAB)    ; BR2.SetAttrs("Brush#30F4A460");
            // BR3 and BR4 colour the cloud by which span is on top. Both tests are strict, so bars
            // where the spans are equal get no shade.
            var BR3 = FILLRGN((SenkouA>SenkouB),SenkouA,SenkouB) ; BR3.SetAttrs("Brush#300000FF");
            var BR4 = FILLRGN((SenkouB>SenkouA),SenkouA,SenkouB) ; BR4.SetAttrs("Brush#30FF0000");
            // Shades between Tenkan and Kijun in one colour when Tenkan leads and another when
            // Kijun leads. Equal values get neither.
            var BRBLTK = FILLRGN((Tenkan>Kijun),Tenkan,Kijun)  ; BRBLTK.SetAttrs("Brush#3500FFFF");
            var BRBRTK = FILLRGN((Kijun>Tenkan),Tenkan,Kijun)  ; BRBRTK.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan,false); SETTEXTVISIBLE(Kijun,false) ; SETTEXTVISIBLE(Chikou,false);  SETTEXTVISIBLE(SenkouA,false) ; SETTEXTVISIBLE(SenkouB,false)  ;

            // DD is the 3-bar typical-price average as of the prior bar, and DD1 lags it one more
            // bar. PLmx and PLmn form the envelope of those two values used by DALDARA 22.
            var DD = REF(MA((H+L+C)/3,3),1) ; DD.Name="DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD,1)             ; DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the 15-bar typical-price average as of the prior bar. It is plotted but plays
            // no part in any colour rule.
            var WD = REF(MA((H+L+C)/3,15),1); WD.Name="WD"; WD.SetAttrs("Width3,ColorRed");
            var PLmx = MAX(DD,DD1); PLmx.Name="PLmx" ;
            var PLmn = MIN(DD,DD1); PLmn.Name="PLmn" ;

            SETTEXTVISIBLE(DD,false);SETTEXTVISIBLE(DD1,false);SETTEXTVISIBLE(WD,false);
            // BL1 fills while DD rises above its lag and BL2 while it falls below it. Equal values
            // leave the gap unfilled.
            var BL1 = FILLRGN((DD>DD1),DD,DD1)    ; BL1.SetAttrs("Brush#5000FF00");
            var BL2 = FILLRGN((DD<DD1),DD,DD1)    ; BL2.SetAttrs("Brush#80008000");

            // Percent distance of the close from its moving average. With a close of 105 and a
            // 5-bar average of 100, BIAS_5 is (105-100)/100*100 = 5.
            var BIAS_5 = (C-MA(C, 5))/MA(C, 5)*100;BIAS_5.Name="BIAS1" ;
            var BIAS_10 = (C-MA(C, 10))/MA(C, 10)*100;BIAS_10.Name="BIAS2" ;
            var BIAS_15 = (C-MA(C, 15))/MA(C, 15)*100;BIAS_15.Name="BIAS3" ;
            var BIAS_20 = (C-MA(C, 20))/MA(C, 20)*100;BIAS_20.Name="BIAS4" ;
            var BIAS_25 = (C-MA(C, 25))/MA(C, 25)*100;BIAS_25.Name="BIAS5" ;
            var BIAS_30 = (C-MA(C, 30))/MA(C, 30)*100;BIAS_30.Name="BIAS6" ;
            var BIAS_35 = (C-MA(C, 35))/MA(C, 35)*100;BIAS_35.Name="BIAS7" ;
            var BIAS_40 = (C-MA(C, 40))/MA(C, 40)*100;BIAS_40.Name="BIAS8" ;
            var BIAS_45 = (C-MA(C, 45))/MA(C, 45)*100;BIAS_45.Name="BIAS9" ;
            var BIAS_50 = (C-MA(C, 50))/MA(C, 50)*100;BIAS_50.Name="BIAS10" ;
            var BIAS_55 = (C-MA(C, 55))/MA(C, 55)*100;BIAS_55.Name="BIAS11" ;
            var BIAS_60 = (C-MA(C, 60))/MA(C, 60)*100;BIAS_60.Name="BIAS12" ;
            var BIAS_65 = (C-MA(C, 65))/MA(C, 65)*100;BIAS_65.Name="BIAS13" ;
            var BIAS_70 = (C-MA(C, 70))/MA(C, 70)*100;BIAS_70.Name="BIAS14" ;
            var BIAS_75 = (C-MA(C, 75))/MA(C, 75)*100;BIAS_75.Name="BIAS15" ;
            var BIAS_80 = (C-MA(C, 80))/MA(C, 80)*100;BIAS_80.Name="BIAS16" ;
            var BIAS_85 = (C-MA(C, 85))/MA(C, 85)*100;BIAS_85.Name="BIAS17" ;
            var BIAS_90 = (C-MA(C, 90))/MA(C, 90)*100;BIAS_90.Name="BIAS18" ;
            var BIAS_95 = (C-MA(C, 95))/MA(C, 95)*100;BIAS_95.Name="BIAS19" ;
            var BIAS_100 = (C-MA(C,100))/MA(C, 100)*100;BIAS_100.Name="BIAS20" ;

            // Each flag is 1 when the close is at or above that average. A bias of exactly 0
            // counts as 1.
            var A1 = IF(BIAS_5>=0,1,0) ; A1.Name="A1" ;
            var A2 = IF(BIAS_10>=0,1,0) ; A2.Name="A2" ;
            var A3 = IF(BIAS_15>=0,1,0) ; A3.Name="A3" ;
            var A4 = IF(BIAS_20>=0,1,0) ; A4.Name="A4" ;
            var A5 = IF(BIAS_25>=0,1,0) ; A5.Name="A5" ;
            var A6 = IF(BIAS_30>=0,1,0) ; A6.Name="A6" ;
            var A7 = IF(BIAS_35>=0,1,0) ; A7.Name="A7" ;
            var A8 = IF(BIAS_40>=0,1,0) ; A8.Name="A8" ;
            var A9 = IF(BIAS_45>=0,1,0) ; A9.Name="A9" ;
            var A10 = IF(BIAS_50>=0,1,0) ; A10.Name="A10" ;
            var A11 = IF(BIAS_55>=0,1,0) ; A11.Name="A11" ;
            var A12 = IF(BIAS_60>=0,1,0) ; A12.Name="A12" ;
            var A13 = IF(BIAS_65>=0,1,0) ; A13.Name="A13" ;
            var A14 = IF(BIAS_70>=0,1,0) ; A14.Name="A14" ;
            var A15 = IF(BIAS_75>=0,1,0) ; A15.Name="A15" ;
            var A16 = IF(BIAS_80>=0,1,0) ; A16.Name="A16" ;
            var A17 = IF(BIAS_85>=0,1,0) ; A17.Name="A17" ;
            var A18 = IF(BIAS_90>=0,1,0) ; A18.Name="A18" ;
            var A19 = IF(BIAS_95>=0,1,0) ; A19.Name="A19" ;
            var A20 = IF(BIAS_100>=0,1,0) ; A20.Name="A20" ;
            // Total counts how many of the 20 averages the close is at or above, from 0 to 20. A
            // close above the 5- to 60-bar averages but below the rest gives 12.
            var Total = A1+A2+A3+ A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20 ; Total.Name="Total";Total.SetAttrs("Width3,ColorBlack") ;
            var TotalA= MA(Total,5)         ; TotalA.Name="TotalA";TotalA.SetAttrs("Width3,ColorRed") ;

            // Closeup and CloseDn split bars by the previous close. An unchanged close counts as
            // up.
            var Closeup  = C>=REF(C,1)      ; Closeup.Name="Closeup" ;
            var CloseDn  = C<REF(C,1)       ; CloseDn.Name="CloseDn" ;
            // Bar colouring picks one rule by DALDARA: 1 compares Total with the previous bar, 2 to 21
            // test A1 to A20 in turn (DALDARA 2 uses A1, DALDARA 21 uses A20). AA1 to AA4 split the chosen
            // rule into four cases by bearish or bullish reading and up or down close, so exactly
            // one of them paints a bar when DALDARA is 1 to 21, and each returns NaN otherwise.
            var AA1=IF(DALDARA==1 & Total<REF(Total,1) &  Closeup,STOCK ,IF(DALDARA==2 & A1==0 & Closeup,STOCK ,IF(DALDARA==3 & A2==0 & Closeup,STOCK ,IF(DALDARA==4 & A3==0 & Closeup,STOCK ,IF(DALDARA==5 & A4==0 & Closeup,STOCK ,IF(DALDARA==6 & A5==0 & Closeup,STOCK ,IF(DALDARA==7 & A6==0 & Closeup,STOCK ,IF(DALDARA==8 & A7==0 & Closeup,STOCK ,IF(DALDARA==9 & A8==0 & Closeup,STOCK ,IF(DALDARA==10 & A9==0 & Closeup,STOCK ,IF(DALDARA==11 & A10==0 & Closeup,STOCK ,IF(DALDARA==12 & A11==0 & Closeup,STOCK ,IF(DALDARA==13 & A12==0 & Closeup,STOCK ,IF(DALDARA==14 & A13==0 & Closeup,STOCK ,IF(DALDARA==15 & A14==0 & Closeup,STOCK ,IF(DALDARA==16 & A15==0 & Closeup,STOCK ,IF(DALDARA==17 & A16==0 & Closeup,STOCK ,IF(DALDARA==18 & A17==0 & Closeup,STOCK ,IF(DALDARA==19 & A18==0 & Closeup,STOCK ,IF(DALDARA==20 & A19==0 & Closeup,STOCK ,IF(DALDARA==21 & A20==0 & Closeup,STOCK , double.NaN )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  ) ; AA1 .Name="AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Example for DALDARA 1: Total falling from 14 to 12 on a lower close takes AA2's
            // branch. The same fall on a higher close would take AA1's branch instead.
            var AA2=IF(DALDARA==1 & Total<REF(Total,1) &  CloseDn,STOCK ,IF(DALDARA==2 & A1==0 & CloseDn,STOCK ,IF(DALDARA==3 & A2==0 & CloseDn,STOCK ,IF(DALDARA==4 & A3==0 & CloseDn,STOCK ,IF(DALDARA==5 & A4==0 & CloseDn,STOCK ,IF(DALDARA==6 & A5==0 & CloseDn,STOCK ,IF(DALDARA==7 & A6==0 & CloseDn,STOCK ,IF(DALDARA==8 & A7==0 & CloseDn,STOCK ,IF(DALDARA==9 & A8==0 & CloseDn,STOCK ,IF(DALDARA==10 & A9==0 & CloseDn,STOCK ,IF(DALDARA==11 & A10==0 & CloseDn,STOCK ,IF(DALDARA==12 & A11==0 & CloseDn,STOCK ,IF(DALDARA==13 & A12==0 & CloseDn,STOCK ,IF(DALDARA==14 & A13==0 & CloseDn,STOCK ,IF(DALDARA==15 & A14==0 & CloseDn,STOCK ,IF(DALDARA==16 & A15==0 & CloseDn,STOCK ,IF(DALDARA==17 & A16==0 & CloseDn,STOCK ,IF(DALDARA==18 & A17==0 & CloseDn,STOCK ,IF(DALDARA==19 & A18==0 & CloseDn,STOCK ,IF(DALDARA==20 & A19==0 & CloseDn,STOCK ,IF(DALDARA==21 & A20==0 & CloseDn,STOCK , double.NaN )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  ) ; AA2 .Name="AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 take the cases where Total is unchanged or rising, or the chosen A flag
            // is 1. An unchanged Total therefore colours as bullish.
            var AA3=IF(DALDARA==1 & Total>=REF(Total,1) &  Closeup,STOCK ,IF(DALDARA==2 & A1==1 & Closeup,STOCK ,IF(DALDARA==3 & A2==1 & Closeup,STOCK ,IF(DALDARA==4 & A3==1 & Closeup,STOCK ,IF(DALDARA==5 & A4==1 & Closeup,STOCK ,IF(DALDARA==6 & A5==1 & Closeup,STOCK ,IF(DALDARA==7 & A6==1 & Closeup,STOCK ,IF(DALDARA==8 & A7==1 & Closeup,STOCK ,IF(DALDARA==9 & A8==1 & Closeup,STOCK ,IF(DALDARA==10 & A9==1 & Closeup,STOCK ,IF(DALDARA==11 & A10==1 & Closeup,STOCK ,IF(DALDARA==12 & A11==1 & Closeup,STOCK ,IF(DALDARA==13 & A12==1 & Closeup,STOCK ,IF(DALDARA==14 & A13==1 & Closeup,STOCK ,IF(DALDARA==15 & A14==1 & Closeup,STOCK ,IF(DALDARA==16 & A15==1 & Closeup,STOCK ,IF(DALDARA==17 & A16==1 & Closeup,STOCK ,IF(DALDARA==18 & A17==1 & Closeup,STOCK ,IF(DALDARA==19 & A18==1 & Closeup,STOCK ,IF(DALDARA==20 & A19==1 & Closeup,STOCK ,IF(DALDARA==21 & A20==1 & Closeup,STOCK , double.NaN )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  ) ; AA3 .Name="AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4=IF(DALDARA==1 & Total>=REF(Total,1) &  CloseDn,STOCK ,IF(DALDARA==2 & A1==1 & CloseDn,STOCK ,IF(DALDARA==3 & A2==1 & CloseDn,STOCK ,IF(DALDARA==4 & A3==1 & CloseDn,STOCK ,IF(DALDARA==5 & A4==1 & CloseDn,STOCK ,IF(DALDARA==6 & A5==1 & CloseDn,STOCK ,IF(DALDARA==7 & A6==1 & CloseDn,STOCK ,IF(DALDARA==8 & A7==1 & CloseDn,STOCK ,IF(DALDARA==9 & A8==1 & CloseDn,STOCK ,IF(DALDARA==10 & A9==1 & CloseDn,STOCK ,IF(DALDARA==11 & A10==1 & CloseDn,STOCK ,IF(DALDARA==12 & A11==1 & CloseDn,STOCK ,IF(DALDARA==13 & A12==1 & CloseDn,STOCK ,IF(DALDARA==14 & A13==1 & CloseDn,STOCK ,IF(DALDARA==15 & A14==1 & CloseDn,STOCK ,IF(DALDARA==16 & A15==1 & CloseDn,STOCK ,IF(DALDARA==17 & A16==1 & CloseDn,STOCK ,IF(DALDARA==18 & A17==1 & CloseDn,STOCK ,IF(DALDARA==19 & A18==1 & CloseDn,STOCK ,IF(DALDARA==20 & A19==1 & CloseDn,STOCK ,IF(DALDARA==21 & A20==1 & CloseDn,STOCK , double.NaN )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  )  ) ; AA4 .Name="AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 colours against the band between DD and its one-bar lag. A close exactly
            // on PLmn, below PLmx, is gold.
            var AA5=IF(DALDARA==22 & C<PLmn & Closeup,STOCK,double.NaN) ; AA5 .Name="AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Example: DD 50 and DD1 52 give PLmn 50 and PLmx 52. A close of 49 falls in the red
            // zone, a close of 51 in the gold zone, and a close of 52 in the blue zone.
            var AA6=IF(DALDARA==22 & C<PLmn & CloseDn,STOCK,double.NaN) ; AA6 .Name="AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA7=IF(DALDARA==22 & C>=PLmx & Closeup,STOCK,double.NaN); AA7 .Name="AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8=IF(DALDARA==22 & C>=PLmx & CloseDn,STOCK,double.NaN); AA8 .Name="AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA9=IF(DALDARA==22 & C>=PLmn & C<PLmx & Closeup,STOCK,double.NaN) ; AA9 .Name="AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10=IF(DALDARA==22 & C>=PLmn & C<PLmx & CloseDn,STOCK,double.NaN); AA10.Name="AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 uses the same three-zone split against Tenkan and Kijun. A close exactly
            // on MnTK, below MxTK, is gold.
            var AA11=IF(DALDARA==23 & C<MnTK & Closeup,STOCK,double.NaN) ; AA11.Name="AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Example: Tenkan 100 and Kijun 104 give MnTK 100 and MxTK 104. A close of 102 on a
            // down bar takes AA16, and a close of 104 on a down bar takes AA14.
            var AA12=IF(DALDARA==23 & C<MnTK  & CloseDn,STOCK,double.NaN); AA12.Name="AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13=IF(DALDARA==23 & C>=MxTK & Closeup,STOCK,double.NaN); AA13.Name="AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14=IF(DALDARA==23 & C>=MxTK & CloseDn,STOCK,double.NaN); AA14.Name="AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA15=IF(DALDARA==23 & C>=MnTK & C<MxTK & Closeup,STOCK,double.NaN) ; AA15.Name="AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16=IF(DALDARA==23 & C>=MnTK & C<MxTK & CloseDn,STOCK,double.NaN); AA16.Name="AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the text labels for every colouring series, matching the other series above.
            SETTEXTVISIBLE(AA1,false);SETTEXTVISIBLE(AA2,false);SETTEXTVISIBLE(AA3,false);SETTEXTVISIBLE(AA4,false);SETTEXTVISIBLE(AA5,false);
            SETTEXTVISIBLE(AA6,false);SETTEXTVISIBLE(AA7,false);SETTEXTVISIBLE(AA8,false);SETTEXTVISIBLE(AA9,false);SETTEXTVISIBLE(AA10,false);
            SETTEXTVISIBLE(AA11,false);SETTEXTVISIBLE(AA12,false);SETTEXTVISIBLE(AA13,false);SETTEXTVISIBLE(AA14,false);SETTEXTVISIBLE(AA15,false);
            SETTEXTVISIBLE(AA16,false);   

            // Only the series listed here are output, so a series not in this array is computed
            // but never drawn.
            return new FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,BR1,BR2,BR3,BR4,BRBLTK,BRBRTK,DD,DD1,WD,BL1,BL2,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");

        }


        /// <summary>
        /// Display name shown for the formula. It differs from the class name.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }


}
