/*
 * Draws a chart overlay made of several parts: bands around a lagged average of the typical price,
 * Tenkan/Kijun/Senkou lines with shaded regions between them, a short three-bar pivot band, and
 * price bars recoloured by a mode parameter. Run sets the data provider, builds each series from
 * earlier ones in a fixed order, and returns the drawable series in one package. Twenty
 * filter-ratio flags and their sum drive colour modes 1 to 21. The pivot band drives mode 22 and
 * the Tenkan–Kijun range drives mode 23. Settings arrive through the parameter fields declared in
 * the constructor.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula registered under the "HK" category; its Run override turns the provider's price data
    /// into the series it returns.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_BMA_Divide_BMA_X3_5_Thru_100_IC_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// These fields receive the values declared by AddParam, matched by name. DALDARA selects the
        /// colour mode; the declared range is 0 to 23, and only 1 to 23 colour anything.
        /// </summary>
        public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;
       
        /// <summary>
        /// Each AddParam gives a name, a default, a minimum and a maximum as strings; for example
        /// BBN defaults to 60 and may range from 10 to 100.
        /// </summary>
        public DALDARA_HK_OB20_BMA_Divide_BMA_X3_5_Thru_100_IC_BB60_PL_Dots()
        {
            //params
            AddParam("BBN", "60", "10", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            // P1 and P2 scale the standard deviation for the inner and outer bands, so with the
            // defaults the bands sit one and two deviations from MID.
            AddParam("P1", "1", ".8", "3", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            AddParam("P2", "2", "1.8", "4", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            AddParam("TenkanPeriod", "9", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            AddParam("KijunPeriod", "26", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            // Any nonzero value turns on the Chikou line; at 0 that series is NULL on every bar.
            AddParam("Chikou_Plt", "0", "0", "1", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
AddParam("DALDARA", "2", "0", "23", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
        }
	
        /// <summary>
        /// Series are built in dependency order, since each line reads series defined above it; the
        /// provider must be assigned before the first series reads H, L or C.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
//---BB---
            this.DataProvider = DP;
            // MID is the BBN-bar mean of (H+L+C)/3 shifted back one bar, so bar t uses bars up to
            // t-1 only; the bands add multiples of the population standard deviation of CLOSE over
            // BBN bars, which is not shifted. Example: MID 100, deviation 2, P1 1, P2 2 give HL
            // 102, LL 98, HL2 104, LL2 96.
            FormulaData MID=REF(MA((H+L+C)/3,BBN),1);MID.Name="MID";MID.SetAttrs("Width3,ColorBlue");
            FormulaData HL=MID+P1*STDP(CLOSE,BBN);HL.Name="HL";HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL=MID-P1*STDP(CLOSE,BBN); LL.Name="LL";LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2=MID+P2*STDP(CLOSE,BBN);HL2.Name="HL2";HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2=MID-P2*STDP(CLOSE,BBN);LL2.Name="LL2";LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID,false);SETTEXTVISIBLE(HL,false);SETTEXTVISIBLE(LL,false);SETTEXTVISIBLE(HL2,false);SETTEXTVISIBLE(LL2,false);
//Ichimoku.cs code
            FormulaData TENKAN=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;TENKAN.Name="Tenkan"; TENKAN.SetAttrs("ColorCyan");
            // Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
            // periods; a 26-bar high of 110 and low of 100 give a Kijun of 105.
            FormulaData KIJUN=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; KIJUN.Name="Kijun"; KIJUN.SetAttrs("ColorMagenta"); 
            // REF with a negative offset reads later bars, so at bar t this shows the close from
            // KIJUNPERIOD bars ahead, drawing each close that many bars to the left; the last
            // KIJUNPERIOD bars have no later close to show.
            FormulaData CHIKOU=IF(CHIKOU_PLT==0,NULL,REF(C,(-KIJUNPERIOD))); CHIKOU.Name="Chikou";CHIKOU.SetAttrs("ColorBlack");
            // Cloud_Bottom and Cloud_TOP bound the Tenkan–Kijun range on each bar and feed FILL1,
            // FILL2 and mode 23; Tenkan 105 with Kijun 100 gives bottom 100 and top 105.
            FormulaData Cloud_Bottom=MIN(TENKAN,KIJUN);Cloud_Bottom.Name="MnTK";
            FormulaData Cloud_TOP= MAX(TENKAN,KIJUN);Cloud_TOP.Name="MxTK";
            FormulaData TKB= TENKAN>=KIJUN;TKB.Name="BLTK"; /*boolean*/
            FormulaData TKR= TENKAN<KIJUN; TKR.Name="BRTK"; /*boolean*/
            // Senkou A is the Tenkan–Kijun average taken KIJUNPERIOD bars back, so with the
            // default each bar shows the value from 26 bars earlier.
            FormulaData SENKOU_A= REF((TENKAN+KIJUN)/2,KIJUNPERIOD); SENKOU_A.Name="SenkouA";SENKOU_A.SetAttrs("colorBlue");
            // Senkou B uses a window twice the Kijun period, 52 bars by default, and the same
            // backward shift as Senkou A.
            FormulaData SENKOU_B= REF((HHV(H,KIJUNPERIOD*2)+LLV(L,KIJUNPERIOD*2))/2,KIJUNPERIOD);SENKOU_B.Name="SenkouB";SENKOU_B.SetAttrs("Colorred");
            FormulaData Cloud_Bottom_AB=MIN(SENKOU_A,SENKOU_B);Cloud_Bottom_AB.Name="MnSAB";
            FormulaData Cloud_TOP_AB= MAX(SENKOU_A,SENKOU_B);Cloud_TOP_AB.Name="MxSAB";
            FormulaData SAB= SENKOU_A>=SENKOU_B;SAB.Name="BLSAB";/*defines if sanjoku senkou a/b is above or below eachother; enhanced senkou*/
            FormulaData SBA= SENKOU_A<SENKOU_B;SBA.Name="BRSAB";
            // FILL1 shades only where the whole Tenkan–Kijun range lies above the higher Senkou
            // line, and FILL2 only where it lies below the lower one; where the two ranges
            // overlap, neither fills.
            FormulaData FILL1= FILLRGN((Cloud_Bottom>Cloud_TOP_AB),Cloud_Bottom,Cloud_TOP_AB); FILL1.SetAttrs("Brush#307FFF00");
            FormulaData FILL2=FILLRGN((Cloud_TOP<Cloud_Bottom_AB),Cloud_TOP,Cloud_Bottom_AB);FILL2.SetAttrs("Brush#30F4A460");
            // FILL3 and FILL4 have opposite conditions, so the gap between the Senkou lines gets
            // one of two brushes unless the lines are equal; FILL5 and FILL6 do the same for
            // Tenkan and Kijun.
            FormulaData FILL3=FILLRGN((SENKOU_A>SENKOU_B),SENKOU_A,SENKOU_B);FILL3.SetAttrs("Brush#300000FF");
            FormulaData FILL4=FILLRGN((SENKOU_B>SENKOU_A),SENKOU_A,SENKOU_B);FILL4.SetAttrs("Brush#30FF0000");
            FormulaData FILL5=FILLRGN((TENKAN>KIJUN),TENKAN,KIJUN);FILL5.SetAttrs("Brush#3500FFFF");
            FormulaData FILL6=FILLRGN((KIJUN>TENKAN),TENKAN,KIJUN);FILL6.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(TENKAN,false);SETTEXTVISIBLE(KIJUN,false);SETTEXTVISIBLE(CHIKOU,false);SETTEXTVISIBLE(SENKOU_A,false);SETTEXTVISIBLE(SENKOU_B,false);
//---PL INSERT--
            FormulaData DD=REF(MA((H+L+C)/3,3),1); DD.Name="DD";DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1=REF(DD,1);DD1.Name="DD1";DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD=REF(MA((H+L+C)/3,15),1);WD.Name="WD";WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn order DD and DD1 so mode 22 can test a band whichever of the two is
            // higher; DD 101 with DD1 99 gives PLmx 101 and PLmn 99.
            FormulaData PLmx= MAX(DD,DD1); PLmx.Name="PLmx";
            FormulaData PLmn= MIN(DD,DD1); PLmn.Name="PLmn";
            SETTEXTVISIBLE(DD,false);SETTEXTVISIBLE(DD1,false);SETTEXTVISIBLE(WD,false);
            // FILL7 shades the band when DD rose from the bar before and FILL8 when it fell; when
            // they are equal neither fills.
            FormulaData FILL7=FILLRGN((DD>DD1),DD,DD1);FILL7.SetAttrs("Brush#5000FF00");
            FormulaData FILL8=FILLRGN((DD<DD1),DD,DD1);FILL8.SetAttrs("Brush#80008000");
//---OB CODE---
FormulaData B1=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,5); B1.Name="B1"; 
FormulaData B2=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,10); B2.Name="B2";
FormulaData B3=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15); B3.Name="B3";
FormulaData B4=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20); B4.Name="B4";
FormulaData B5=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,25); B5.Name="B5";
FormulaData B6=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30); B6.Name="B6";
FormulaData B7=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,35); B7.Name="B7";
FormulaData B8=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40); B8.Name="B8";
FormulaData B9=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45); B9.Name="B9";
FormulaData B10=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,50); B10.Name="B10";
FormulaData B11=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,55); B11.Name="B11";
FormulaData B12=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60); B12.Name="B12";
FormulaData B13=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,65); B13.Name="B13";
FormulaData B14=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,70); B14.Name="B14";
FormulaData B15=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,75); B15.Name="B15";
FormulaData B16=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,80); B16.Name="B16";
FormulaData B17=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,85); B17.Name="B17";
FormulaData B18=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,90); B18.Name="B18";
FormulaData B19=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,95); B19.Name="B19";
FormulaData B20=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,100); B20.Name="B20";
FormulaData B21=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,105); B21.Name="B21";
FormulaData B22=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,120); B22.Name="B22";
FormulaData B23=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,135); B23.Name="B23";
FormulaData B24=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,150); B24.Name="B24";
FormulaData B25=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,165); B25.Name="B25";
FormulaData B26=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,180); B26.Name="B26";
FormulaData B27=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,195); B27.Name="B27";
FormulaData B28=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,210); B28.Name="B28";
FormulaData B29=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,225); B29.Name="B29";
FormulaData B30=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,240); B30.Name="B30";
FormulaData B31=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,255); B31.Name="B31";
FormulaData B32=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,270); B32.Name="B32";
FormulaData B33=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,285); B33.Name="B33";
FormulaData B34=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,300); B34.Name="B34";

// Each flag A(k) compares the filter of period 5k with the one of period 15k, three times longer,
// across both period groups: A1 pairs 5 with 15, A8 pairs 40 with 120, A20 pairs 100 with 300. The
// flag is 1 when the ratio exceeds 1, which for positive filter values means the shorter filter
// lies above the longer.
FormulaData A1=IF((B1/B3>1),1,0);A1.Name="A1";
FormulaData A2=IF((B2/B6>1),1,0);A2.Name="A2";
FormulaData A3=IF((B3/B9>1),1,0);A3.Name="A3";
FormulaData A4=IF((B4/B12>1),1,0);A4.Name="A4";
FormulaData A5=IF((B5/B15>1),1,0);A5.Name="A5";
FormulaData A6=IF((B6/B18>1),1,0);A6.Name="A6";
FormulaData A7=IF((B7/B21>1),1,0);A7.Name="A7";
FormulaData A8=IF((B8/B22>1),1,0);A8.Name="A8";
FormulaData A9=IF((B9/B23>1),1,0);A9.Name="A9";
FormulaData A10=IF((B10/B24>1),1,0);A10.Name="A10";
FormulaData A11=IF((B11/B25>1),1,0);A11.Name="A11";
FormulaData A12=IF((B12/B26>1),1,0);A12.Name="A12";
FormulaData A13=IF((B13/B27>1),1,0);A13.Name="A13";
FormulaData A14=IF((B14/B28>1),1,0);A14.Name="A14";
FormulaData A15=IF((B15/B29>1),1,0);A15.Name="A15";
FormulaData A16=IF((B16/B30>1),1,0);A16.Name="A16";
FormulaData A17=IF((B17/B31>1),1,0);A17.Name="A17";
FormulaData A18=IF((B18/B32>1),1,0);A18.Name="A18";
FormulaData A19=IF((B19/B33>1),1,0);A19.Name="A19";
FormulaData A20=IF((B20/B34>1),1,0);A20.Name="A20";


// Total counts the flags equal to 1, so it runs from 0 to 20; mode 1 compares it with its own
// value one bar earlier.
FormulaData Total=(A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20);Total.Name="Total";
Total.SetAttrs("Width3,ColorBlack");

// Closeup and CloseDn split every bar by its close against the previous close; an unchanged close
// counts as up, which in every mode picks the white-bodied style.
FormulaData Closeup = (CLOSE >= REF(CLOSE,1));Closeup.Name="Closeup";
FormulaData CloseDn = (CLOSE < REF(CLOSE,1));CloseDn.Name="CloseDn";

// Only the branch whose mode number equals DALDARA can hold, so the nested IF applies at most one
// test. Mode 1 checks whether Total fell from the previous bar; mode k from 2 to 21 checks whether
// A(k-1) is 0. Example: with DALDARA 5, A4 at 0 and an up close, the bar is drawn here. A DALDARA
// outside 1 to 21, including a fractional value, yields NULL.
FormulaData AA1=IF((DALDARA==1)&(Total<REF(Total,1))&(Closeup),STOCK,IF((DALDARA==2)&(A1==0)&(Closeup),STOCK,IF((DALDARA==3)&(A2==0)&(Closeup),STOCK,IF((DALDARA==4)&(A3==0)&(Closeup),STOCK,IF((DALDARA==5)&(A4==0)&(Closeup),STOCK,IF((DALDARA==6)&(A5==0)&(Closeup),STOCK,IF((DALDARA==7)&(A6==0)&(Closeup),STOCK,IF((DALDARA==8)&(A7==0)&(Closeup),STOCK,IF((DALDARA==9)&(A8==0)&(Closeup),STOCK,IF((DALDARA==10)&(A9==0)&(Closeup),STOCK,IF((DALDARA==11)&(A10==0)&(Closeup),STOCK,IF((DALDARA==12)&(A11==0)&(Closeup),STOCK,IF((DALDARA==13)&(A12==0)&(Closeup),STOCK,IF((DALDARA==14)&(A13==0)&(Closeup),STOCK,IF((DALDARA==15)&(A14==0)&(Closeup),STOCK,IF((DALDARA==16)&(A15==0)&(Closeup),STOCK,IF((DALDARA==17)&(A16==0)&(Closeup),STOCK,IF((DALDARA==18)&(A17==0)&(Closeup),STOCK,IF((DALDARA==19)&(A18==0)&(Closeup),STOCK,IF((DALDARA==20)&(A19==0)&(Closeup),STOCK,IF((DALDARA==21)&(A20==0)&(Closeup),STOCK,NULL)))))))))))))))))))));AA1.Name="AA1";
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

// Same tests as AA1 but on down closes, giving the filled dark-red style instead of the white
// body.
FormulaData AA2=IF((DALDARA==1)&(Total<REF(Total,1))&(CloseDn),STOCK,IF((DALDARA==2)&(A1==0)&(CloseDn),STOCK,IF((DALDARA==3)&(A2==0)&(CloseDn),STOCK,IF((DALDARA==4)&(A3==0)&(CloseDn),STOCK,IF((DALDARA==5)&(A4==0)&(CloseDn),STOCK,IF((DALDARA==6)&(A5==0)&(CloseDn),STOCK,IF((DALDARA==7)&(A6==0)&(CloseDn),STOCK,IF((DALDARA==8)&(A7==0)&(CloseDn),STOCK,IF((DALDARA==9)&(A8==0)&(CloseDn),STOCK,IF((DALDARA==10)&(A9==0)&(CloseDn),STOCK,IF((DALDARA==11)&(A10==0)&(CloseDn),STOCK,IF((DALDARA==12)&(A11==0)&(CloseDn),STOCK,IF((DALDARA==13)&(A12==0)&(CloseDn),STOCK,IF((DALDARA==14)&(A13==0)&(CloseDn),STOCK,IF((DALDARA==15)&(A14==0)&(CloseDn),STOCK,IF((DALDARA==16)&(A15==0)&(CloseDn),STOCK,IF((DALDARA==17)&(A16==0)&(CloseDn),STOCK,IF((DALDARA==18)&(A17==0)&(CloseDn),STOCK,IF((DALDARA==19)&(A18==0)&(CloseDn),STOCK,IF((DALDARA==20)&(A19==0)&(CloseDn),STOCK,IF((DALDARA==21)&(A20==0)&(CloseDn),STOCK,NULL)))))))))))))))))))));AA2.Name="AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed"); 

// AA3 and AA4 use the exact complements of the AA1 and AA2 tests: Total at or above its previous
// value, or the flag equal to 1.
FormulaData AA3=IF((DALDARA==1)&(Total>=REF(Total,1))&(Closeup),STOCK,IF((DALDARA==2)&(A1==1)&(Closeup),STOCK,IF((DALDARA==3)&(A2==1)&(Closeup),STOCK,IF((DALDARA==4)&(A3==1)&(Closeup),STOCK,IF((DALDARA==5)&(A4==1)&(Closeup),STOCK,IF((DALDARA==6)&(A5==1)&(Closeup),STOCK,IF((DALDARA==7)&(A6==1)&(Closeup),STOCK,IF((DALDARA==8)&(A7==1)&(Closeup),STOCK,IF((DALDARA==9)&(A8==1)&(Closeup),STOCK,IF((DALDARA==10)&(A9==1)&(Closeup),STOCK,IF((DALDARA==11)&(A10==1)&(Closeup),STOCK,IF((DALDARA==12)&(A11==1)&(Closeup),STOCK,IF((DALDARA==13)&(A12==1)&(Closeup),STOCK,IF((DALDARA==14)&(A13==1)&(Closeup),STOCK,IF((DALDARA==15)&(A14==1)&(Closeup),STOCK,IF((DALDARA==16)&(A15==1)&(Closeup),STOCK,IF((DALDARA==17)&(A16==1)&(Closeup),STOCK,IF((DALDARA==18)&(A17==1)&(Closeup),STOCK,IF((DALDARA==19)&(A18==1)&(Closeup),STOCK,IF((DALDARA==20)&(A19==1)&(Closeup),STOCK,IF((DALDARA==21)&(A20==1)&(Closeup),STOCK,NULL)))))))))))))))))))));AA3.Name="AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 

// Together with AA1 to AA3, this covers every pairing of flag state and close direction, so in
// modes 1 to 21 a bar with defined inputs falls into exactly one of the four series.
FormulaData AA4=IF((DALDARA==1)&(Total>=REF(Total,1))&(CloseDn),STOCK,IF((DALDARA==2)&(A1==1)&(CloseDn),STOCK,IF((DALDARA==3)&(A2==1)&(CloseDn),STOCK,IF((DALDARA==4)&(A3==1)&(CloseDn),STOCK,IF((DALDARA==5)&(A4==1)&(CloseDn),STOCK,IF((DALDARA==6)&(A5==1)&(CloseDn),STOCK,IF((DALDARA==7)&(A6==1)&(CloseDn),STOCK,IF((DALDARA==8)&(A7==1)&(CloseDn),STOCK,IF((DALDARA==9)&(A8==1)&(CloseDn),STOCK,IF((DALDARA==10)&(A9==1)&(CloseDn),STOCK,IF((DALDARA==11)&(A10==1)&(CloseDn),STOCK,IF((DALDARA==12)&(A11==1)&(CloseDn),STOCK,IF((DALDARA==13)&(A12==1)&(CloseDn),STOCK,IF((DALDARA==14)&(A13==1)&(CloseDn),STOCK,IF((DALDARA==15)&(A14==1)&(CloseDn),STOCK,IF((DALDARA==16)&(A15==1)&(CloseDn),STOCK,IF((DALDARA==17)&(A16==1)&(CloseDn),STOCK,IF((DALDARA==18)&(A17==1)&(CloseDn),STOCK,IF((DALDARA==19)&(A18==1)&(CloseDn),STOCK,IF((DALDARA==20)&(A19==1)&(CloseDn),STOCK,IF((DALDARA==21)&(A20==1)&(CloseDn),STOCK,NULL)))))))))))))))))))));AA4.Name="AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// Mode 22 colours against the pivot band. A close exactly on PLmn, below PLmx, is gold.
FormulaData AA5=IF((DALDARA==22)&(CLOSE<PLmn)&(Closeup),STOCK,NULL);AA5.Name="AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

FormulaData AA6=IF((DALDARA==22)&(CLOSE<PLmn)&(CloseDn),STOCK,NULL);AA6.Name="AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 

// A close equal to PLmx counts as above the band and is coloured blue, not gold.
FormulaData AA7=IF((DALDARA==22)&(CLOSE>=PLmx)&(Closeup),STOCK,NULL); AA7.Name="AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 

FormulaData AA8=IF((DALDARA==22)&(CLOSE>=PLmx)&(CloseDn),STOCK,NULL);AA8.Name="AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// Gold needs PLmn <= close < PLmx, a range that is empty when DD equals DD1. Example with PLmn 99
// and PLmx 101: a close of 100 is gold, 98.5 is red and 101 is blue.
FormulaData AA9=IF((DALDARA==22)&(CLOSE>=PLmn)&(CLOSE<PLmx)&(Closeup),STOCK,NULL); AA9.Name="AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

FormulaData AA10= IF((DALDARA==22)&(CLOSE>=PLmn)&(CLOSE<PLmx)&(CloseDn),STOCK,NULL); AA10.Name="AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// Mode 23 repeats the three-way split against the Tenkan–Kijun range instead of the pivot band;
// with Tenkan 105 and Kijun 100, a close of 99 is red, 102 gold and 105 blue.
FormulaData AA11=IF((DALDARA==23)&(CLOSE<Cloud_Bottom)&(Closeup),STOCK,NULL);AA11.Name="AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

FormulaData AA12=IF((DALDARA==23)&(CLOSE<Cloud_Bottom)&(CloseDn),STOCK,NULL);AA12.Name="AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 

FormulaData AA13=IF((DALDARA==23)&(CLOSE>=Cloud_TOP)&(Closeup),STOCK,NULL); AA13.Name="AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 

FormulaData AA14=IF((DALDARA==23)&(CLOSE>=Cloud_TOP)&(CloseDn),STOCK,NULL);AA14.Name="AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// As in mode 22, no close can be gold when Tenkan equals Kijun, since the bottom and top coincide.
FormulaData AA15=IF((DALDARA==23)&(CLOSE>=Cloud_Bottom)&(CLOSE<Cloud_TOP)&(Closeup),STOCK,NULL); AA15.Name="AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

FormulaData AA16= IF((DALDARA==23)&(CLOSE>=Cloud_Bottom)&(CLOSE<Cloud_TOP)&(CloseDn),STOCK,NULL); AA16.Name="AA16";
AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

SETTEXTVISIBLE(AA1,false);SETTEXTVISIBLE(AA2,false);SETTEXTVISIBLE(AA3,false);SETTEXTVISIBLE(AA4,false);SETTEXTVISIBLE(AA5,false);SETTEXTVISIBLE(AA6,false);SETTEXTVISIBLE(AA7,false);SETTEXTVISIBLE(AA8,false);SETTEXTVISIBLE(AA9,false);SETTEXTVISIBLE(AA10,false);SETTEXTVISIBLE(AA11,false);SETTEXTVISIBLE(AA12,false);SETTEXTVISIBLE(AA13,false);SETTEXTVISIBLE(AA14,false);SETTEXTVISIBLE(AA15,false);SETTEXTVISIBLE(AA16,false);
            // Only the series listed here go into the package; intermediate series such as the
            // filters, flags, Total and the cloud bounds are computed but not returned.
            return new FormulaPackage(new FormulaData[] {MID,HL,LL,HL2,LL2,TENKAN,KIJUN,CHIKOU,SENKOU_A,SENKOU_B,FILL1,FILL2,FILL3,
				FILL4,FILL5,FILL6,DD,DD1,WD,FILL7,FILL8,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
        }
        /// <summary>
        /// LongName returns the fixed title "Clouds", which does not depend on the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
