/*
 * Builds a chart overlay from one bar data source: a shifted typical-price average with two pairs
 * of standard-deviation bands, a Tenkan/Kijun/Senkou cloud with shaded regions, and a short DD/DD1
 * band. Run stores the provider first, then derives every series as a whole-series expression,
 * each built from series defined above it. It then counts how many of twenty close-to-close
 * momenta, at 5-bar steps, are non-negative. The DALDARA parameter picks which test colours the
 * bars, and the result goes into sixteen candle series. Run returns those series together with the
 * bands and fills in a single package.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using Math = System.Math;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Momentum_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
	{


        /// <summary>
        /// Public values read by Run as periods, band multipliers and switches. The constructor
        /// registers a parameter for each one, with the same name apart from letter case.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double DALDARA;
       

       /// <summary>
       /// In each AddParam call, the first number lies between the next two. For example, BBN
       /// defaults to 60 within 10 to 100, and P1 defaults to 1 within .8 to 3.
       /// </summary>
       public DALDARA_HK_OB20_Momentum_5_Thru_100_IC_BB60_PL_Dots()
		{
            AddParam("BBN", "60", "10", "100", "");
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            // Chikou_Plt ranges from 0 to 1. At its default of 0, the Chikou series further down
            // becomes NaN on every bar.
            AddParam("Chikou_Plt", "0", "0", "1", "");
            // DALDARA selects the bar colouring: 1 uses the change in Total, 2 to 21 use a single
            // momentum lookback of 5·(DALDARA−1) bars, 22 uses the DD/DD1 band and 23 uses the
            // Tenkan/Kijun band.
            AddParam("DALDARA", "2", "0", "23", "");
        }

		public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so that H, L, C, CLOSE and STOCK below work on
            // the provider passed in.
            DataProvider = DP;

          // Average typical price over BBN bars, read from the previous bar, so the current bar
          // does not feed its own centre line.
          FormulaData MID=REF(MA((H+L+C)/3,BBN),1)   ;
          MID.Name="MID";
          MID.SetAttrs("Width3,ColorBlue");
          // The deviation uses the current window of closes and is not shifted like MID. With MID
          // 100 and STDP 2, P1 = 1 gives HL 102 and LL 98, while P2 = 2 gives HL2 104 and LL2 96.
          FormulaData HL=MID+P1*STDP(CLOSE,BBN);
          HL.Name="HL";
          HL.SetAttrs("Width2,ColorBlack");
          FormulaData LL=MID-P1*STDP(CLOSE,BBN);
          LL.Name="LL";
          LL.SetAttrs("Width2,ColorBlack");
          FormulaData HL2=MID+P2*STDP(CLOSE,BBN);
          HL2.Name="HL2";
          HL2.SetAttrs("Width2,ColorBlack");
          FormulaData LL2=MID-P2*STDP(CLOSE,BBN);
          LL2.Name="LL2";
          LL2.SetAttrs("Width2,ColorBlack");
          
          SETTEXTVISIBLE(MID,false);
          SETTEXTVISIBLE(HL,false);
          SETTEXTVISIBLE(LL,false);
          SETTEXTVISIBLE(HL2,false);
          SETTEXTVISIBLE(LL2,false);

          // Midpoint of the highest high and lowest low over the period. A 9-bar range from 100 to
          // 110 gives a Tenkan of 105.
          FormulaData Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
          Tenkan.Name="Tenkan";
          Tenkan.SetAttrs("ColorCyan");
          FormulaData Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
          Kijun.Name="Kijun";
          Kijun.SetAttrs("ColorMagenta");
          // The negative offset takes the close KIJUNPERIOD bars later and draws it on the current
          // bar. When CHIKOU_PLT is 0, the whole series is NaN instead.
          FormulaData Chikou=IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));
          Chikou.Name="Chikou";
          Chikou.SetAttrs("ColorBlack");

          // Lower and upper of the Tenkan/Kijun pair. They bound the cloud fills below and the
          // DALDARA 23 bar test.
          FormulaData MnTK=MIN(Tenkan,Kijun);
          MnTK.Name="MnTK";
          FormulaData MxTK=MAX(Tenkan,Kijun);
          MxTK.Name="MxTK";
          FormulaData BLTK=Tenkan>=Kijun;
          BLTK.Name="BLTK";
          FormulaData BRTK=Tenkan<Kijun;
          BRTK.Name="BRTK";

          // Both Senkou lines take their values from KIJUNPERIOD bars earlier. With the default of
          // 26, SenkouB is the midpoint of a 52-bar high/low range measured 26 bars back.
          FormulaData SenkouA=REF((Tenkan+Kijun)/2,KIJUNPERIOD);
          SenkouA.Name="SenkouA";
          SenkouA.SetAttrs("colorBlue");
          FormulaData SenkouB=REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
          SenkouB.Name="SenkouB";
          SenkouB.SetAttrs("Colorred");
          FormulaData MnSAB=MIN(SenkouA,SenkouB);
          MnSAB.Name="MnSAB";
          FormulaData MxSAB=MAX(SenkouA,SenkouB);
          MxSAB.Name="MxSAB";
          FormulaData BLSAB=SenkouA>=SenkouB;
          BLSAB.Name="BLSAB";
          FormulaData BRSAB=SenkouA<SenkouB;
          BRSAB.Name="BRSAB";


          // FILLRGN shades between its second and third series wherever its first is true. C2_C1
          // needs both Tenkan and Kijun above the higher Senkou line, and C5_C6 needs both below
          // the lower one, so a pair that straddles the cloud gets neither shade.
          FormulaData C2_C1=FILLRGN(MnTK>MxSAB,MnTK,MxSAB);
          C2_C1.SetAttrs("Brush#307FFF00");
          FormulaData C5_C6=FILLRGN(MxTK<MnSAB,MxTK,MnSAB);
          C5_C6.SetAttrs("Brush#30F4A460");
          // The comparisons are strict, so bars where SenkouA equals SenkouB get neither fill. The
          // same holds for Tenkan equal to Kijun in the two fills after these.
          FormulaData C3_C4=FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
          C3_C4.SetAttrs("Brush#300000FF");
          FormulaData C7_C8=FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);
          C7_C8.SetAttrs("Brush#30FF0000");
          FormulaData C9_C10=FILLRGN(Tenkan>Kijun,Tenkan,Kijun);
          C9_C10.SetAttrs("Brush#3500FFFF");
          FormulaData C11_C12=FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
          C11_C12.SetAttrs("Brush#30FF00FF");

          SETTEXTVISIBLE(Tenkan,false);
          SETTEXTVISIBLE(Kijun,false);
          SETTEXTVISIBLE(Chikou,false);
          SETTEXTVISIBLE(SenkouA,false);
          SETTEXTVISIBLE(SenkouB,false);

          // Three-bar typical-price average taken from the previous bar. DD1 is the same value one
          // bar further back, and WD is a 15-bar average shifted the same way.
          FormulaData DD=REF(MA((H+L+C)/3,3),1);
          DD.Name="DD";
          DD.SetAttrs("Width2,ColorDarkGreen");
          FormulaData DD1=REF(DD,1);
          DD1.Name="DD1";
          DD1.SetAttrs("Width2,ColorDarkGreen");
          FormulaData WD=REF(MA((H+L+C)/3,15),1);
          WD.Name="WD";
          WD.SetAttrs("Width3,ColorRed");


          // Upper and lower edges of the DD/DD1 band used by the DALDARA 22 bar test.
          FormulaData PLmx=MAX(DD,DD1);
          PLmx.Name="PLmx";
          FormulaData PLmn=MIN(DD,DD1);
          PLmn.Name="PLmn";


          SETTEXTVISIBLE(DD,false);
          SETTEXTVISIBLE(DD1,false);
          SETTEXTVISIBLE(WD,false);

          // Lighter green where DD rose from DD1 and darker green where it fell. An unchanged DD
          // gets no fill.
          FormulaData DD2_DD3=FILLRGN(DD>DD1,DD,DD1);
          DD2_DD3.SetAttrs("Brush#5000FF00");
          FormulaData DD4_DD5=FILLRGN(DD<DD1,DD,DD1);
          DD4_DD5.SetAttrs("Brush#80008000");

   

          // MTMk compares the close with the close 5·k bars earlier, from 5 up to 100 bars. For
          // example, DALDARA 7 reads A6, which comes from MTM6 and its 30-bar lookback.
          FormulaData MTM1=CLOSE-REF(CLOSE,5);
          MTM1.Name="MTM1";
          FormulaData MTM2=CLOSE-REF(CLOSE,10);
          MTM2.Name="MTM2";
          FormulaData MTM3=CLOSE-REF(CLOSE,15);
          MTM3.Name="MTM3";
          FormulaData MTM4=CLOSE-REF(CLOSE,20);
          MTM4.Name="MTM4";
          FormulaData MTM5=CLOSE-REF(CLOSE,25);
          MTM5.Name="MTM5";
          FormulaData MTM6=CLOSE-REF(CLOSE,30);
          MTM6.Name="MTM6";
          FormulaData MTM7=CLOSE-REF(CLOSE,35);
          MTM7.Name="MTM7";
          FormulaData MTM8=CLOSE-REF(CLOSE,40);
          MTM8.Name="MTM8";
          FormulaData MTM9=CLOSE-REF(CLOSE,45);
          MTM9.Name="MTM9";
          FormulaData MTM10=CLOSE-REF(CLOSE,50);
          MTM10.Name="MTM10";
          FormulaData MTM11=CLOSE-REF(CLOSE,55);
          MTM11.Name="MTM11";
          FormulaData MTM12=CLOSE-REF(CLOSE,60);
          MTM12.Name="MTM12";
          FormulaData MTM13=CLOSE-REF(CLOSE,65);
          MTM13.Name="MTM13";
          FormulaData MTM14=CLOSE-REF(CLOSE,70);
          MTM14.Name="MTM14";
          FormulaData MTM15=CLOSE-REF(CLOSE,75);
          MTM15.Name="MTM15";
          FormulaData MTM16=CLOSE-REF(CLOSE,80);
          MTM16.Name="MTM16";
          FormulaData MTM17=CLOSE-REF(CLOSE,85);
          MTM17.Name="MTM17";
          FormulaData MTM18=CLOSE-REF(CLOSE,90);
          MTM18.Name="MTM18";
          FormulaData MTM19=CLOSE-REF(CLOSE,95);
          MTM19.Name="MTM19";
          FormulaData MTM20=CLOSE-REF(CLOSE,100);
          MTM20.Name="MTM20";

          // Zero momentum counts as up. If the close is 50 and the close five bars earlier was
          // also 50, MTM1 is 0 and A1 is 1.
          FormulaData A1=IF(MTM1>=0,1,0);
          A1.Name="A1";
          FormulaData A2=IF(MTM2>=0,1,0);
          A2.Name="A2";
          FormulaData A3=IF(MTM3>=0,1,0);
          A3.Name="A3";
          FormulaData A4=IF(MTM4>=0,1,0);
          A4.Name="A4";
          FormulaData A5=IF(MTM5>=0,1,0);
          A5.Name="A5";
          FormulaData A6=IF(MTM6>=0,1,0);
          A6.Name="A6";
          FormulaData A7=IF(MTM7>=0,1,0);
          A7.Name="A7";
          FormulaData A8=IF(MTM8>=0,1,0);
          A8.Name="A8";
          FormulaData A9=IF(MTM9>=0,1,0);
          A9.Name="A9";
          FormulaData A10=IF(MTM10>=0,1,0);
          A10.Name="A10";
          FormulaData A11=IF(MTM11>=0,1,0);
          A11.Name="A11";
          FormulaData A12=IF(MTM12>=0,1,0);
          A12.Name="A12";
          FormulaData A13=IF(MTM13>=0,1,0);
          A13.Name="A13";
          FormulaData A14=IF(MTM14>=0,1,0);
          A14.Name="A14";
          FormulaData A15=IF(MTM15>=0,1,0);
          A15.Name="A15";
          FormulaData A16=IF(MTM16>=0,1,0);
          A16.Name="A16";
          FormulaData A17=IF(MTM17>=0,1,0);
          A17.Name="A17";
          FormulaData A18=IF(MTM18>=0,1,0);
          A18.Name="A18";
          FormulaData A19=IF(MTM19>=0,1,0);
          A19.Name="A19";
          FormulaData A20=IF(MTM20>=0,1,0);
          A20.Name="A20";



          // Counts the non-negative momenta, so Total runs from 0 to 20. DALDARA 1 treats a bar as
          // weakening when this count drops, for example from 14 on the previous bar to 13.
          FormulaData Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
          Total.Name="Total";
          Total.SetAttrs("Width3,ColorBlack");
          FormulaData TotalA=MA(Total,5);
          TotalA.Name="TotalA";
          TotalA.SetAttrs("Width3,ColorRed");
          // The two flags are complementary. An unchanged close counts as up, so such a bar goes
          // to the white-brush series rather than the solid one.
          FormulaData Closeup=CLOSE>=REF(CLOSE,1);
          Closeup.Name="Closeup";
          FormulaData CloseDn=CLOSE<REF(CLOSE,1);
          CloseDn.Name="CloseDn";


          // Exactly one of the 21 branches can match a bar, chosen by DALDARA: 1 compares Total with
          // its previous bar, and 2 to 21 test A1 to A20 in turn (DALDARA 2 uses the 5-bar momentum,
          // DALDARA 21 the 100-bar). Any other DALDARA value, including 0, 22 and 23, yields NaN, so
          // nothing is painted by this series.
          FormulaData O1=IF(DALDARA==1 & Total<REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==0 & Closeup,STOCK,IF(DALDARA==3 & A2==0 & Closeup,STOCK,IF(DALDARA==4 & A3==0 & Closeup,STOCK,IF(DALDARA==5 & A4==0 & Closeup,STOCK,IF(DALDARA==6 & A5==0 & Closeup,STOCK,
          IF(DALDARA==7 & A6==0 & Closeup,STOCK,IF(DALDARA==8 & A7==0 & Closeup,STOCK,IF(DALDARA==9 & A8==0 & Closeup,STOCK,IF(DALDARA==10 & A9==0 & Closeup,STOCK,IF(DALDARA==11 & A10==0 & Closeup,STOCK,IF(DALDARA==12 & A11==0 & Closeup,STOCK,
          IF(DALDARA==13 & A12==0 & Closeup,STOCK,IF(DALDARA==14 & A13==0 & Closeup,STOCK,IF(DALDARA==15 & A14==0 & Closeup,STOCK,IF(DALDARA==16 & A15==0 & Closeup,STOCK,IF(DALDARA==17 & A16==0 & Closeup,STOCK,IF(DALDARA==18 & A17==0 & Closeup,STOCK,
          IF(DALDARA==19 & A18==0 & Closeup,STOCK,IF(DALDARA==20 & A19==0 & Closeup,STOCK,IF(DALDARA==21 & A20==0 & Closeup,STOCK,double.NaN)))))))))))))))))))));
          O1.Name="AA1";
          // In these attribute strings, up closes get a white brush with a coloured outline, and
          // down closes get a brush of the outline colour.
          O1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

          // Same DALDARA mapping as AA1 but for down closes; AA1 and AA2 together cover every bar
          // where the chosen momentum test is negative, split by Closeup and CloseDn.
          FormulaData O2=IF(DALDARA==1 & Total<REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==0 & CloseDn,STOCK,IF(DALDARA==3 & A2==0 & CloseDn,STOCK,IF(DALDARA==4 & A3==0 & CloseDn,STOCK,IF(DALDARA==5 & A4==0 & CloseDn,STOCK,IF(DALDARA==6 & A5==0 & CloseDn,STOCK,
          IF(DALDARA==7 & A6==0 & CloseDn,STOCK,IF(DALDARA==8 & A7==0 & CloseDn,STOCK,IF(DALDARA==9 & A8==0 & CloseDn,STOCK,IF(DALDARA==10 & A9==0 & CloseDn,STOCK,IF(DALDARA==11 & A10==0 & CloseDn,STOCK,IF(DALDARA==12 & A11==0 & CloseDn,STOCK,
          IF(DALDARA==13 & A12==0 & CloseDn,STOCK,IF(DALDARA==14 & A13==0 & CloseDn,STOCK,IF(DALDARA==15 & A14==0 & CloseDn,STOCK,IF(DALDARA==16 & A15==0 & CloseDn,STOCK,IF(DALDARA==17 & A16==0 & CloseDn,STOCK,IF(DALDARA==18 & A17==0 & CloseDn,STOCK,
          IF(DALDARA==19 & A18==0 & CloseDn,STOCK,IF(DALDARA==20 & A19==0 & CloseDn,STOCK,IF(DALDARA==21 & A20==0 & CloseDn,STOCK,double.NaN)))))))))))))))))))));
          O2.Name="AA2";
          O2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

          // Mirror of AA1 with the test flipped (A==1, or Total not falling), so for a given DALDARA
          // and up close exactly one of AA1 and AA3 is set. Keep the four nested chains in step if
          // the DALDARA numbering changes.
          FormulaData O3=IF(DALDARA==1 & Total>=REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==1 & Closeup,STOCK,IF(DALDARA==3 & A2==1 & Closeup,STOCK,IF(DALDARA==4 & A3==1 & Closeup,STOCK,IF(DALDARA==5 & A4==1 & Closeup,STOCK,IF(DALDARA==6 & A5==1 & Closeup,STOCK,
          IF(DALDARA==7 & A6==1 & Closeup,STOCK,IF(DALDARA==8 & A7==1 & Closeup,STOCK,IF(DALDARA==9 & A8==1 & Closeup,STOCK,IF(DALDARA==10 & A9==1 & Closeup,STOCK,IF(DALDARA==11 & A10==1 & Closeup,STOCK,IF(DALDARA==12 & A11==1 & Closeup,STOCK,
          IF(DALDARA==13 & A12==1 & Closeup,STOCK,IF(DALDARA==14 & A13==1 & Closeup,STOCK,IF(DALDARA==15 & A14==1 & Closeup,STOCK,IF(DALDARA==16 & A15==1 & Closeup,STOCK,IF(DALDARA==17 & A16==1 & Closeup,STOCK,IF(DALDARA==18 & A17==1 & Closeup,STOCK,
          IF(DALDARA==19 & A18==1 & Closeup,STOCK,IF(DALDARA==20 & A19==1 & Closeup,STOCK,IF(DALDARA==21 & A20==1 & Closeup,STOCK,double.NaN)))))))))))))))))))));
          O3.Name="AA3";
          O3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

          // Down-close mirror of AA3, with a solid blue brush. For DALDARA 1 to 21, AA1 to AA4
          // split each bar by the sign of the chosen test and by close direction.
          FormulaData O4=IF(DALDARA==1 & Total>=REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==1 & CloseDn,STOCK,IF(DALDARA==3 & A2==1 & CloseDn,STOCK,IF(DALDARA==4 & A3==1 & CloseDn,STOCK,IF(DALDARA==5 & A4==1 & CloseDn,STOCK,IF(DALDARA==6 & A5==1 & CloseDn,STOCK,
          IF(DALDARA==7 & A6==1 & CloseDn,STOCK,IF(DALDARA==8 & A7==1 & CloseDn,STOCK,IF(DALDARA==9 & A8==1 & CloseDn,STOCK,IF(DALDARA==10 & A9==1 & CloseDn,STOCK,IF(DALDARA==11 & A10==1 & CloseDn,STOCK,IF(DALDARA==12 & A11==1 & CloseDn,STOCK,
          IF(DALDARA==13 & A12==1 & CloseDn,STOCK,IF(DALDARA==14 & A13==1 & CloseDn,STOCK,IF(DALDARA==15 & A14==1 & CloseDn,STOCK,IF(DALDARA==16 & A15==1 & CloseDn,STOCK,IF(DALDARA==17 & A16==1 & CloseDn,STOCK,IF(DALDARA==18 & A17==1 & CloseDn,STOCK,
          IF(DALDARA==19 & A18==1 & CloseDn,STOCK,IF(DALDARA==20 & A19==1 & CloseDn,STOCK,IF(DALDARA==21 & A20==1 & CloseDn,STOCK,double.NaN)))))))))))))))))))));
          O4.Name="AA4";
          O4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

          // DALDARA 22 colours bars against the band between DD and DD1. A close exactly on PLmn,
          // below PLmx, is gold.
          FormulaData O5=IF(DALDARA==22 & CLOSE<PLmn & Closeup,STOCK,double.NaN);
          O5.Name="AA5";
          O5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

          FormulaData O6=IF(DALDARA==22 & CLOSE<PLmn & CloseDn,STOCK,double.NaN);
          O6.Name="AA6";
          O6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

          // A close at or above PLmx is blue, and the white or solid brush again follows Closeup
          // and CloseDn.
          FormulaData O7=IF(DALDARA==22 & CLOSE>=PLmx & Closeup,STOCK,double.NaN);
          O7.Name="AA7";
          O7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

          FormulaData O8=IF(DALDARA==22 & CLOSE>=PLmx & CloseDn,STOCK,double.NaN);
          O8.Name="AA8";
          O8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

          // When DD equals DD1, PLmn equals PLmx, so no close can satisfy both tests and the gold
          // pair stays empty. With DD 101 and DD1 99, a close of 98 is red, 100 is gold and 101 is
          // blue.
          FormulaData O9=IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN);
          O9.Name="AA9";
          O9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

          FormulaData O10=IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,double.NaN);
          O10.Name="AA10";
          O10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

          // DALDARA 23 uses the Tenkan/Kijun pair instead. As with DALDARA 22, a close exactly on
          // MnTK, below MxTK, is gold.
          FormulaData O11=IF(DALDARA==23 & CLOSE<MnTK & Closeup,STOCK,double.NaN);
          O11.Name="AA11";
          O11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

          FormulaData O12=IF(DALDARA==23 & CLOSE<MnTK & CloseDn,STOCK,double.NaN);
          O12.Name="AA12";
          O12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

          // Same three-way split against the Tenkan/Kijun pair. With Tenkan 105 and Kijun 103, a
          // close of 102 is red, 104 is gold and 105 is blue. When the two lines are equal, the
          // gold range is empty.
          FormulaData O13=IF(DALDARA==23 & CLOSE>=MxTK & Closeup,STOCK,double.NaN);
          O13.Name="AA13";
          O13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

          FormulaData O14=IF(DALDARA==23 & CLOSE>=MxTK & CloseDn,STOCK,double.NaN);
          O14.Name="AA14";
          O14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

          FormulaData O15=IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,double.NaN);
          O15.Name="AA15";
          O15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

          FormulaData O16=IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,double.NaN);
          O16.Name="AA16";
          O16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");



          

          SETTEXTVISIBLE(O1,false);
          SETTEXTVISIBLE(O2,false);
          SETTEXTVISIBLE(O3,false);
          SETTEXTVISIBLE(O4,false);
          SETTEXTVISIBLE(O5,false);
          SETTEXTVISIBLE(O6,false);
          SETTEXTVISIBLE(O7,false);
          SETTEXTVISIBLE(O8,false);
          SETTEXTVISIBLE(O9,false);
          SETTEXTVISIBLE(O10,false);
          SETTEXTVISIBLE(O11,false);
          SETTEXTVISIBLE(O12,false);
          SETTEXTVISIBLE(O13,false);
          SETTEXTVISIBLE(O14,false);
          SETTEXTVISIBLE(O15,false);
          SETTEXTVISIBLE(O16,false);


          // Only the series in this array are returned. Intermediate series such as MnTK, Total,
          // PLmx and the momentum flags feed the conditions above but are not part of the package.
          return new FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,
          Tenkan,Kijun,Chikou,SenkouA,SenkouB,
          C2_C1,C5_C6,C3_C4,C7_C8,C9_C10,C11_C12,
          DD,DD1,WD,DD2_DD3,DD4_DD5,O1,O2,O3,O4,
          O5,O6,O7,O8,O9,O10,O11,O12,O13,O14,O15,O16},"");




        }
        /// <summary>
        /// Display name reported for this formula. The description is left empty.
        /// </summary>
        public override string LongName => "Clouds";
        public override string Description => "";
    }
}
