/*
 * Builds one chart overlay from price bars and returns it as a single package of series. The
 * overlay has five parts: volatility bands around a lagged typical-price average, Ichimoku-style
 * lines with shaded clouds, a short power-line ribbon, and a buyer-strength count over twenty
 * horizons. The fifth part is a set of coloured bars, where the DALDARA parameter picks which of
 * the other parts sets the colour. The constructor declares the tunable inputs. Run reads them
 * from the public fields, builds every series in sequence and hands back the drawable ones.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    /// <summary>
    /// Every input is a public double field that Run reads directly; the constructor registers a
    /// matching parameter for each, with a default, a minimum and a maximum.
    /// </summary>
    [UserCategory("HK")]

    public class DALDARA_HK_OB20_Pct_Buyers_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
		/// <summary>
		/// Length of the moving average and of the population standard deviation behind the bands.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Band multipliers: P1 sets the inner pair HL/LL and P2 the outer pair HL2/LL2.
		/// </summary>
		public double P1;
		public double P2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero hides the Chikou line by filling it with NaN; any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Chooses the bar-colouring rule, from 1 to 23; the mapping is described above AA1.
		/// </summary>
		public double DALDARA;

        public DALDARA_HK_OB20_Pct_Buyers_3_Thru_60_IC_BB60_PL_Dots()
        {
            // Arguments are name, default, minimum, maximum, an empty string and the value type.
            AddParam("BBN", "60", "10","100", "" , FormulaParamType.INT);
			AddParam("P1", "1", ".8","3", "" , FormulaParamType.INT);
			AddParam("P2", "2", "1.8","4", "" , FormulaParamType.INT);
			AddParam("TenkanPeriod", "9", "0","100", "" , FormulaParamType.INT);
			AddParam("KijunPeriod", "26", "0","100", "" , FormulaParamType.INT);
			AddParam("Chikou_Plt", "0", "0","1", "" , FormulaParamType.INT);
			AddParam("DALDARA", "2", "0","23", "" , FormulaParamType.INT);
        }

        /// <summary>
        /// Each series is an expression over the whole bar history, so statement order only matters
        /// where a series is built from an earlier one.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so every later price reference sees this
            // provider.
            DataProvider = DP; //needed in case your formula calls another

            // Typical price is averaged over BBN bars, then shifted back one bar, so each bar's
            // centre uses data only up to the bar before it.
            FormulaData MID= REF(MA((H+L+C)/3,BBN),1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// Worked example: with MID=100, STDP=2, P1=1 and P2=2, the bands are HL=102, LL=98,
			// HL2=104 and LL2=96. The deviation is of CLOSE and is not shifted like MID.
			FormulaData HL= MID+P1*STDP(CLOSE,BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL= MID-P1*STDP(CLOSE,BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			FormulaData HL2= MID+P2*STDP(CLOSE,BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2= MID-P2*STDP(CLOSE,BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");;
			SETTEXTVISIBLE(MID,false);
			SETTEXTVISIBLE(HL,false);
			SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(HL2,false);
			SETTEXTVISIBLE(LL2,false);
			
			/* DMI Tenkan-sen */
			FormulaData Tenkan= (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			/* DMI Kijun-sen */
			FormulaData Kijun= (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			/* DMI Chikou-Span */
			FormulaData Chikou= IF(CHIKOU_PLT==0,double.NaN, REF(C,-KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			/* DMI Cloud */
			FormulaData MnTK= MIN(Tenkan,Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK= MAX(Tenkan,Kijun);
			MxTK.Name = "MxTK";
			(Tenkan>=Kijun).Name = "BLTK";
			(Tenkan<Kijun).Name = "BRTK";
			// Both Senkou lines are shifted by KIJUNPERIOD bars. SenkouB takes its midpoint over
			// twice that span, which is 52 bars with the default of 26.
			FormulaData SenkouA= REF((Tenkan+Kijun)/2,KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB= REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB= MIN(SenkouA,SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB= MAX(SenkouA,SenkouB);
			MxSAB.Name = "MxSAB";
			(SenkouA>=SenkouB).Name = "BLSAB";
			(SenkouA<SenkouB).Name = "BRSAB";
			
			// Green fills only where the whole Tenkan/Kijun pair is above the whole Senkou pair,
			// and orange only where it is wholly below. Where the pairs overlap, neither colour is
			// drawn.
			FormulaData GreenCloud= FILLRGN(MnTK>MxSAB,MnTK,MxSAB);
			GreenCloud.SetAttrs("Brush#307FFF00");
			FormulaData OrangeCoud= FILLRGN(MxTK<MnSAB,MxTK,MnSAB);
			OrangeCoud.SetAttrs("Brush#30F4A460");
			// Cyan and red split on the sign of SenkouA minus SenkouB, and yellow and magenta on
			// Tenkan minus Kijun. On bars where the two lines are equal, neither fill of that pair
			// is drawn.
			FormulaData CyanCloud= FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
			CyanCloud.SetAttrs("Brush#300000FF");
			FormulaData RedCloud= FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);
			RedCloud.SetAttrs("Brush#30FF0000");
			FormulaData YellowCloud= FILLRGN(Tenkan>Kijun,Tenkan,Kijun);
			YellowCloud.SetAttrs("Brush#3500FFFF");
			FormulaData MagentaCloud= FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
			MagentaCloud.SetAttrs("Brush#30FF00FF");
			
			/* Results */

			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);
			
			/* PowerLine Test*/
			FormulaData DD= REF(MA((H+L+C)/3,3),1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1= REF(DD,1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD= REF(MA((H+L+C)/3,15),1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn bound the ribbon. When DD equals DD1 they coincide, so mode 22 has no
			// gold zone on that bar.
			FormulaData PLmx= MAX(DD,DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn= MIN(DD,DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			FormulaData NDGreenPL= FILLRGN(DD>DD1,DD,DD1);
			NDGreenPL.SetAttrs("Brush#5000FF00");
			FormulaData NDRedPL= FILLRGN(DD<DD1,DD,DD1);
			NDRedPL.SetAttrs("Brush#80008000");
			
			/* Buyer % 3 thru 60 */
			FormulaData A1= IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),3),2),2)>50,1,0);
			A1.Name = "A1";
			// A2 to A20 repeat A1 with the first average widened in steps of 3 bars, from 6 up to
			// 60.
			FormulaData A2= IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),6),2),2)>50,1,0);
			A2.Name = "A2";
			FormulaData A3= IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),9),2),2)>50,1,0);
			A3.Name = "A3";
			FormulaData A4= IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),12),2),2)>50,1,0);
			A4.Name = "A4";
			FormulaData A5= IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),15),2),2)>50,1,0);
			A5.Name = "A5";
			FormulaData A6= IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),18),2),2)>50,1,0);
			A6.Name = "A6";
			FormulaData A7= IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),21),2),2)>50,1,0);
			A7.Name = "A7";
			FormulaData A8= IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),24),2),2)>50,1,0);
			A8.Name = "A8";
			FormulaData A9= IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),27),2),2)>50,1,0);
			A9.Name = "A9";
			FormulaData A10= IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),30),2),2)>50,1,0);
			A10.Name = "A10";
			FormulaData A11= IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),33),2),2)>50,1,0);
			A11.Name = "A11";
			FormulaData A12= IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),36),2),2)>50,1,0);
			A12.Name = "A12";
			FormulaData A13= IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),39),2),2)>50,1,0);
			A13.Name = "A13";
			FormulaData A14= IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),42),2),2)>50,1,0);
			A14.Name = "A14";
			FormulaData A15= IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),45),2),2)>50,1,0);
			A15.Name = "A15";
			FormulaData A16= IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),48),2),2)>50,1,0);
			A16.Name = "A16";
			FormulaData A17= IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),51),2),2)>50,1,0);
			A17.Name = "A17";
			FormulaData A18= IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),54),2),2)>50,1,0);
			A18.Name = "A18";
			FormulaData A19= IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),57),2),2)>50,1,0);
			A19.Name = "A19";
			FormulaData A20= IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),60),2),2)>50,1,0);
			A20.Name = "A20";
			// Counts how many of the twenty horizons are above 50, so the value lies from 0 to 20.
			FormulaData Total= A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA= MA(Total,5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			
			/* DALDARA List*/
			FormulaData Closeup= CLOSE>=REF(CLOSE,1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn= CLOSE<REF(CLOSE,1);
			CloseDn.Name = "CloseDn";
			// DALDARA picks the rule: 1 compares Total with the prior bar, 2..21 test A1..A20 (DALDARA-1
			// gives the A index), 22 uses the power-line ribbon, 23 uses Tenkan/Kijun. With any
			// other value AA1..AA16 are all NaN and no bar is coloured.
			FormulaData AA1= IF((DALDARA==1) & Total<REF(Total,1) & Closeup,STOCK,IF((DALDARA==2)& A1==0 & Closeup,STOCK,IF((DALDARA==3)& A2==0 & Closeup,STOCK,IF((DALDARA==4)& A3==0 & Closeup,STOCK,IF((DALDARA==5)& A4==0 & Closeup,STOCK,IF((DALDARA==6)& A5==0 & Closeup,STOCK,IF((DALDARA==7)& A6==0 & Closeup,STOCK,IF((DALDARA==8)& A7==0 & Closeup,STOCK,IF((DALDARA==9)& A8==0 & Closeup,STOCK,IF((DALDARA==10)& A9==0 & Closeup,STOCK,IF((DALDARA==11)& A10==0 & Closeup,STOCK,IF((DALDARA==12)& A11==0 & Closeup,STOCK,IF((DALDARA==13)& A12==0 & Closeup,STOCK,IF((DALDARA==14)& A13==0 & Closeup,STOCK,IF((DALDARA==15)& A14==0 & Closeup,STOCK,IF((DALDARA==16)& A15==0 & Closeup,STOCK,IF((DALDARA==17)& A16==0 & Closeup,STOCK,IF((DALDARA==18)& A17==0 & Closeup,STOCK,IF((DALDARA==19)& A18==0 & Closeup,STOCK,IF((DALDARA==20)& A19==0 & Closeup,STOCK,IF((DALDARA==21)& A20==0 & Closeup,STOCK,double.NaN)))))))))))))))))))));
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Same chain as AA1, but for down closes; this variant is drawn with a solid dark red
			// body.
			FormulaData AA2= IF((DALDARA==1) & Total<REF(Total,1) & CloseDn,STOCK,IF((DALDARA==2)& A1==0 & CloseDn,STOCK,IF((DALDARA==3)& A2==0 & CloseDn,STOCK,IF((DALDARA==4)& A3==0 & CloseDn,STOCK,IF((DALDARA==5)& A4==0 & CloseDn,STOCK,IF((DALDARA==6)& A5==0 & CloseDn,STOCK,IF((DALDARA==7)& A6==0 & CloseDn,STOCK,IF((DALDARA==8)& A7==0 & CloseDn,STOCK,IF((DALDARA==9)& A8==0 & CloseDn,STOCK,IF((DALDARA==10)& A9==0 & CloseDn,STOCK,IF((DALDARA==11)& A10==0 & CloseDn,STOCK,IF((DALDARA==12)& A11==0 & CloseDn,STOCK,IF((DALDARA==13)& A12==0 & CloseDn,STOCK,IF((DALDARA==14)& A13==0 & CloseDn,STOCK,IF((DALDARA==15)& A14==0 & CloseDn,STOCK,IF((DALDARA==16)& A15==0 & CloseDn,STOCK,IF((DALDARA==17)& A16==0 & CloseDn,STOCK,IF((DALDARA==18)& A17==0 & CloseDn,STOCK,IF((DALDARA==19)& A18==0 & CloseDn,STOCK,IF((DALDARA==20)& A19==0 & CloseDn,STOCK,IF((DALDARA==21)& A20==0 & CloseDn,STOCK,double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Mirror of AA1 with the strong conditions: Total did not fall, or the chosen A is 1.
			FormulaData AA3= IF((DALDARA==1) & Total>=REF(Total,1) & Closeup,STOCK,IF((DALDARA==2)& A1==1 & Closeup,STOCK,IF((DALDARA==3)& A2==1 & Closeup,STOCK,IF((DALDARA==4)& A3==1 & Closeup,STOCK,IF((DALDARA==5)& A4==1 & Closeup,STOCK,IF((DALDARA==6)& A5==1 & Closeup,STOCK,IF((DALDARA==7)& A6==1 & Closeup,STOCK,IF((DALDARA==8)& A7==1 & Closeup,STOCK,IF((DALDARA==9)& A8==1 & Closeup,STOCK,IF((DALDARA==10)& A9==1 & Closeup,STOCK,IF((DALDARA==11)& A10==1 & Closeup,STOCK,IF((DALDARA==12)& A11==1 & Closeup,STOCK,IF((DALDARA==13)& A12==1 & Closeup,STOCK,IF((DALDARA==14)& A13==1 & Closeup,STOCK,IF((DALDARA==15)& A14==1 & Closeup,STOCK,IF((DALDARA==16)& A15==1 & Closeup,STOCK,IF((DALDARA==17)& A16==1 & Closeup,STOCK,IF((DALDARA==18)& A17==1 & Closeup,STOCK,IF((DALDARA==19)& A18==1 & Closeup,STOCK,IF((DALDARA==20)& A19==1 & Closeup,STOCK,IF((DALDARA==21)& A20==1 & Closeup,STOCK,double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4= IF((DALDARA==1) & Total>=REF(Total,1) & CloseDn,STOCK,IF((DALDARA==2)& A1==1 & CloseDn,STOCK,IF((DALDARA==3)& A2==1 & CloseDn,STOCK,IF((DALDARA==4)& A3==1 & CloseDn,STOCK,IF((DALDARA==5)& A4==1 & CloseDn,STOCK,IF((DALDARA==6)& A5==1 & CloseDn,STOCK,IF((DALDARA==7)& A6==1 & CloseDn,STOCK,IF((DALDARA==8)& A7==1 & CloseDn,STOCK,IF((DALDARA==9)& A8==1 & CloseDn,STOCK,IF((DALDARA==10)& A9==1 & CloseDn,STOCK,IF((DALDARA==11)& A10==1 & CloseDn,STOCK,IF((DALDARA==12)& A11==1 & CloseDn,STOCK,IF((DALDARA==13)& A12==1 & CloseDn,STOCK,IF((DALDARA==14)& A13==1 & CloseDn,STOCK,IF((DALDARA==15)& A14==1 & CloseDn,STOCK,IF((DALDARA==16)& A15==1 & CloseDn,STOCK,IF((DALDARA==17)& A16==1 & CloseDn,STOCK,IF((DALDARA==18)& A17==1 & CloseDn,STOCK,IF((DALDARA==19)& A18==1 & CloseDn,STOCK,IF((DALDARA==20)& A19==1 & CloseDn,STOCK,IF((DALDARA==21)& A20==1 & CloseDn,STOCK,double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// In mode 22 a close exactly on PLmn, below PLmx, is gold.
			FormulaData AA5= IF((DALDARA==22) & CLOSE<PLmn & Closeup,STOCK,double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6= IF((DALDARA==22) & CLOSE<PLmn & CloseDn,STOCK,double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7= IF((DALDARA==22) & CLOSE>=PLmx & Closeup,STOCK,double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8= IF((DALDARA==22) & CLOSE>=PLmx & CloseDn,STOCK,double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA9= IF((DALDARA==22) & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10= IF((DALDARA==22) & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// In mode 23 a close exactly on MnTK, below MxTK, is gold.
			FormulaData AA11= IF((DALDARA==23) & CLOSE<MnTK & Closeup,STOCK,double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12= IF((DALDARA==23) & CLOSE<MnTK & CloseDn,STOCK,double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13= IF((DALDARA==23) & CLOSE>=MxTK & Closeup,STOCK,double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14= IF((DALDARA==23) & CLOSE>=MxTK & CloseDn,STOCK,double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15= IF((DALDARA==23) & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16= IF((DALDARA==23) & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			SETTEXTVISIBLE(AA1,false);
			SETTEXTVISIBLE(AA2,false);
			SETTEXTVISIBLE(AA3,false);
			SETTEXTVISIBLE(AA4,false);
			SETTEXTVISIBLE(AA5,false);
			SETTEXTVISIBLE(AA6,false);
			SETTEXTVISIBLE(AA7,false);
			SETTEXTVISIBLE(AA8,false);
			SETTEXTVISIBLE(AA9,false);
			SETTEXTVISIBLE(AA10,false);
			SETTEXTVISIBLE(AA11,false);
			SETTEXTVISIBLE(AA12,false);
			SETTEXTVISIBLE(AA13,false);
			SETTEXTVISIBLE(AA14,false);
			SETTEXTVISIBLE(AA15,false);
			SETTEXTVISIBLE(AA16,false);
					

            // Only the series listed here are returned for drawing. Values such as Total, TotalA,
            // MnTK and PLmx feed other series but are not returned themselves.
            return new FormulaPackage(new FormulaData[] { MID,HL,LL,HL2,LL2,Tenkan, Kijun, Chikou, SenkouA, SenkouB, GreenCloud, OrangeCoud, CyanCloud, RedCloud, YellowCloud, MagentaCloud,DD,DD1,WD, NDGreenPL, NDRedPL, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13,AA14,AA15,AA16 }, "");
        }

        /// <summary>
        /// Display name reported for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        /// <summary>
        /// Description reported for this formula; it is an empty string.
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
