/*
 * Builds a chart overlay from one price feed: bands around a moving average of the typical price,
 * Ichimoku-style lines with shaded fills, and a short-average pair with its own fill. It also
 * builds sixteen bar-colouring series, and the DALDARA parameter lets at most one group of them
 * draw. The constructor registers the parameters, which fill the public fields. Run derives every
 * series from the provider it is given and returns the drawable ones in one package. Twenty
 * range-position tests over windows of 5 to 100 bars feed per-window flags and a count that drive
 * modes 1 to 21. Modes 22 and 23 compare the close with the DD/DD1 pair and the Tenkan/Kijun pair.
 */
using System;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Pct_M_Midpoint_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// The fields are filled from the parameters registered below, by name and without regard
        /// to case. Every one is a double, so DALDARA is compared as an exact whole number.
        /// </summary>
        public double BBN, P1 ,P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        /// <summary>
        /// Each AddParam passes name, default, minimum and maximum as strings. DALDARA's
        /// registration matches its stated 0 to 23 range, and the other parameters follow the same
        /// order. The P1 range reaches 3 while the P2 range starts at 1.8, so the inner bands can
        /// be set wider than the outer ones.
        /// </summary>
        public DALDARA_HK_OB20_Pct_M_Midpoint_5_Thru_100_IC_BB60_PL_Dots()
		{
			AddParam("BBN","60",@"10",@"100",@"",FormulaParamType.Double);
			AddParam("P1","1",".8","3","", FormulaParamType.Double);
			AddParam("P2","2","1.8","4","", FormulaParamType.Double);
			AddParam("TenkanPeriod","9",@"0",@"100",@"",FormulaParamType.Double);
			AddParam("KijunPeriod","26",@"0",@"100",@"",FormulaParamType.Double);
			// Chikou_Plt only switches the Chikou line. At 0 that series is NaN on every bar, and
			// any nonzero value draws it.
			AddParam("Chikou_Plt","0",@"0",@"1",@"",FormulaParamType.Double);
			// DALDARA chooses the bar colouring mode from 0 to 23. Mode 0 leaves AA1 to AA16 empty.
			AddParam("DALDARA","2",@"0",@"23",@"",FormulaParamType.Double);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before anything else in Run, so the price series read below refer to this
			// provider's bars.
			DataProvider = DP;

		// REF(...,1) takes the average as it stood one bar earlier, so MID on a bar does not
		// include that bar's own typical price. The band width below uses the current bar's
		// standard deviation of the close, so the centre lags by one bar but the width does not.
		FormulaData MID = REF(MA((H+L+C)/(FormulaData)3.0,BBN),1);
		MID.Name = "MID";
		MID.SetAttrs("Width3,ColorBlue");

		// HL and LL sit P1 population standard deviations either side of MID, and HL2 and LL2 sit
		// P2 deviations away. With MID 100, STDP 2, P1 1 and P2 2, the bands are 102/98 and
		// 104/96.
		FormulaData HL = MID + P1*STDP(CLOSE,BBN);
		HL.Name = "HL";
		HL.SetAttrs("Width2,ColorBlack");

		FormulaData LL = MID - P1*STDP(CLOSE,BBN);
		LL.Name = "LL";
		LL.SetAttrs("Width2,ColorBlack");

		FormulaData HL2 = MID + P2*STDP(CLOSE,BBN);
		HL2.Name = "HL2";
		HL2.SetAttrs("Width2,ColorBlack");

		FormulaData LL2 = MID - P2*STDP(CLOSE,BBN);
		LL2.Name = "LL2";
		LL2.SetAttrs("Width2,ColorBlack");

		SETTEXTVISIBLE(MID,false);
		SETTEXTVISIBLE(HL,false);
		SETTEXTVISIBLE(LL,false);
		SETTEXTVISIBLE(HL2,false);
		SETTEXTVISIBLE(LL2,false);

/*  START IC  */

		FormulaData Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/(FormulaData)2; 
		// Tenkan, built just above, is the midpoint of the highest high and lowest low over
		// TENKANPERIOD bars. With a high of 120 and a low of 100 over 9 bars, it is 110. Kijun
		// uses the same rule over KIJUNPERIOD bars.
		Tenkan.Name = "Tenkan"; 
		Tenkan.SetAttrs("ColorCyan");

		FormulaData Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/(FormulaData)2; 
		Kijun.Name = "Kijun"; 
		Kijun.SetAttrs("ColorMagenta");

		// The close is referenced with offset minus KIJUNPERIOD, the opposite sign to the shift
		// used for the Senkou lines below.
		FormulaData Chikou = IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD)); 
		Chikou.Name = "Chikou"; 
		Chikou.SetAttrs("ColorBlack");

		// MnTK and MxTK are the lower and upper of the Tenkan/Kijun pair on each bar. FillA, FillB
		// and mode 23 use them.
		FormulaData MnTK = MIN(Tenkan,Kijun); 
		MnTK.Name = "MnTK"; 
		FormulaData MxTK = MAX(Tenkan,Kijun);
		MxTK.Name = "MxTK";

		FormulaData BLTK =(Tenkan >= Kijun); 
		BLTK.Name = "BLTK";

		FormulaData BRTK =(Tenkan < Kijun); 
		BRTK.Name = "BRTK";

		// The average of Tenkan and Kijun is taken as it stood KIJUNPERIOD bars earlier.
		FormulaData SenkouA = REF((Tenkan+Kijun)/(FormulaData)2,KIJUNPERIOD); 
		SenkouA.Name = "SenkouA"; 
		SenkouA.SetAttrs("colorBlue");

		// SenkouB uses a range twice the Kijun period, so the default of 26 gives a 52-bar
		// high/low midpoint. It is then shifted by KIJUNPERIOD like SenkouA.
		FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/(FormulaData)2,KIJUNPERIOD); 
		SenkouB.Name = "SenkouB"; 
		SenkouB.SetAttrs("Colorred");

		// MnSAB and MxSAB bound the cloud between the two Senkou lines. FillA and FillB compare
		// the Tenkan/Kijun pair against these bounds.
		FormulaData MnSAB = MIN(SenkouA,SenkouB); 
		MnSAB.Name = "MnSAB"; 

		FormulaData MxSAB = MAX(SenkouA,SenkouB); 
		MxSAB.Name = "MxSAB";

		FormulaData BLSAB = (SenkouA >= SenkouB); 
		BLSAB.Name = "BLSAB";

		FormulaData BRSAB = (SenkouA < SenkouB); 
		BRSAB.Name = "BRSAB";

		// FillA shades only where even the lower of Tenkan and Kijun is above the top of the
		// cloud. FillB shades only where the higher of the two is below the cloud's bottom. A pair
		// that overlaps the cloud gets neither fill.
		FormulaData FillA = FILLRGN((MnTK > MxSAB),MnTK,MxSAB);
		FillA.SetAttrs("Brush#307FFF00");

		FormulaData FillB = FILLRGN((MxTK < MnSAB),MxTK,MnSAB);
		FillB.SetAttrs("Brush#30F4A460");

		// FillC and FillD shade the cloud itself, chosen by which Senkou line is higher. On a bar
		// where the two are equal, neither fires.
		FormulaData FillC = FILLRGN((SenkouA > SenkouB),SenkouA,SenkouB);
		FillC.SetAttrs("Brush#300000FF");

		FormulaData FillD = FILLRGN((SenkouB > SenkouA),SenkouA,SenkouB);
		FillD.SetAttrs("Brush#30FF0000");

		// FillE and FillF do the same between Tenkan and Kijun.
		FormulaData FillE = FILLRGN((Tenkan > Kijun),Tenkan,Kijun);
		FillE.SetAttrs("Brush#3500FFFF");

		FormulaData FillF = FILLRGN((Kijun > Tenkan),Tenkan,Kijun);
		FillF.SetAttrs("Brush#30FF00FF");

		SETTEXTVISIBLE(Tenkan,false);
		SETTEXTVISIBLE(Kijun,false);
		SETTEXTVISIBLE(Chikou,false);
		SETTEXTVISIBLE(SenkouA,false);
		SETTEXTVISIBLE(SenkouB,false);

/*  END IC  */

		FormulaData DD = REF(MA((H+L+C)/(FormulaData)3.0,3),1);
		// DD, built just above, is the 3-bar average of the typical price as of the previous bar.
		// DD1 is DD one bar further back, so the pair compares consecutive values. WD applies the
		// same one-bar lag to a 15-bar average.
		DD.Name = "DD";
		DD.SetAttrs("Width2,ColorDarkGreen");

		FormulaData DD1 = REF(DD,1);
		DD1.Name = "DD1";
		DD1.SetAttrs("Width2,ColorDarkGreen");

		FormulaData WD = REF(MA((H+L+C)/(FormulaData)3.0,15),1);
		WD.Name = "WD";
		WD.SetAttrs("Width3,ColorRed");

		// PLmx and PLmn order the DD/DD1 pair for mode 22. When DD has not changed, both are
		// equal.
		FormulaData PLmx = MAX(DD,DD1);
		PLmx.Name = "PLmx";

		FormulaData PLmn = MIN(DD,DD1);
		PLmn.Name = "PLmn";

		SETTEXTVISIBLE(DD,false);
		SETTEXTVISIBLE(DD1,false);
		SETTEXTVISIBLE(WD,false);

		// FillH shades where DD is rising over DD1, and FillI where it is falling. Equal values
		// get no fill.
		FormulaData FillH = FILLRGN((DD > DD1),DD,DD1);
		FillH.SetAttrs("Brush#5000FF00");

		FormulaData FillI = FILLRGN((DD < DD1),DD,DD1);
		FillI.SetAttrs("Brush#80008000");

		// Each B places the close within its window's high/low range on a scale from -100 at the
		// low to +100 at the high. For example, a high of 110, a low of 90 and a close of 105 give
		// 100*(210-110-90)/20 = 50. The windows step by 5 bars, from 5 for B1 to 100 for B20.
		FormulaData B1 = 100*((2*C-HHV(H,5)-LLV(L,5))/(HHV(H,5)-LLV(L,5)));
		B1.Name = "B1";  
		B1.SetAttrs("ColorGreen");

		FormulaData B2 = 100*((2*C-HHV(H,10)-LLV(L,10))/(HHV(H,10)-LLV(L,10)));
		B2.Name = "B2"; 
		B2.SetAttrs("ColorGreen");

		FormulaData B3 = 100*((2*C-HHV(H,15)-LLV(L,15))/(HHV(H,15)-LLV(L,15)));
		B3.Name = "B3";  
		B3.SetAttrs("ColorGreen");

		FormulaData B4 = 100*((2*C-HHV(H,20)-LLV(L,20))/(HHV(H,20)-LLV(L,20)));
		B4.Name = "B4"; 
		B4.SetAttrs("ColorGreen");

		FormulaData B5 = 100*((2*C-HHV(H,25)-LLV(L,25))/(HHV(H,25)-LLV(L,25)));
		B5.Name = "B5";  
		B5.SetAttrs("ColorGreen");

		FormulaData B6 = 100*((2*C-HHV(H,30)-LLV(L,30))/(HHV(H,30)-LLV(L,30)));
		B6.Name = "B6";  
		B6.SetAttrs("ColorGreen");

		FormulaData B7 = 100*((2*C-HHV(H,35)-LLV(L,35))/(HHV(H,35)-LLV(L,35)));
		B7.Name = "B7";  
		B7.SetAttrs("ColorGreen");

		FormulaData B8 = 100*((2*C-HHV(H,40)-LLV(L,40))/(HHV(H,40)-LLV(L,40)));
		B8.Name = "B8";  
		B8.SetAttrs("ColorGreen");

		FormulaData B9 = 100*((2*C-HHV(H,45)-LLV(L,45))/(HHV(H,45)-LLV(L,45)));
		B9.Name = "B9";  
		B9.SetAttrs("ColorGreen");

		FormulaData B10 = 100*((2*C-HHV(H,50)-LLV(L,50))/(HHV(H,50)-LLV(L,50)));
		B10.Name = "B10";  
		B10.SetAttrs("ColorGreen");

		FormulaData B11 = 100*((2*C-HHV(H,55)-LLV(L,55))/(HHV(H,55)-LLV(L,55)));
		B11.Name = "B11";  
		B11.SetAttrs("ColorGreen");

		FormulaData B12 = 100*((2*C-HHV(H,60)-LLV(L,60))/(HHV(H,60)-LLV(L,60)));
		B12.Name = "B12";  
		B12.SetAttrs("ColorGreen");

		FormulaData B13 = 100*((2*C-HHV(H,65)-LLV(L,65))/(HHV(H,65)-LLV(L,65)));
		B13.Name = "B13";  
		B13.SetAttrs("ColorGreen");

		FormulaData B14 = 100*((2*C-HHV(H,70)-LLV(L,70))/(HHV(H,70)-LLV(L,70)));
		B14.Name = "B14";  
		B14.SetAttrs("ColorGreen");

		FormulaData B15 = 100*((2*C-HHV(H,75)-LLV(L,75))/(HHV(H,75)-LLV(L,75)));
		B15.Name = "B15";  
		B15.SetAttrs("ColorGreen");

		FormulaData B16 = 100*((2*C-HHV(H,80)-LLV(L,80))/(HHV(H,80)-LLV(L,80)));
		B16.Name = "B16";  
		B16.SetAttrs("ColorGreen");

		FormulaData B17 = 100*((2*C-HHV(H,85)-LLV(L,85))/(HHV(H,85)-LLV(L,85)));
		B17.Name = "B17";  
		B17.SetAttrs("ColorGreen");

		FormulaData B18 = 100*((2*C-HHV(H,90)-LLV(L,90))/(HHV(H,90)-LLV(L,90)));
		B18.Name = "B18";  
		B18.SetAttrs("ColorGreen");

		FormulaData B19 = 100*((2*C-HHV(H,95)-LLV(L,95))/(HHV(H,95)-LLV(L,95)));
		B19.Name = "B19";  
		B19.SetAttrs("ColorGreen");

		FormulaData B20 = 100*((2*C-HHV(H,100)-LLV(L,100))/(HHV(H,100)-LLV(L,100)));
		B20.Name = "B20";  
		B20.SetAttrs("ColorGreen");

		// A flag is 1 only when the close is strictly above its window's midpoint. A close exactly
		// at the midpoint gives B 0 and a flag of 0.
		FormulaData A1 = IF(B1>0,1,0);  
		A1.Name = "A1";

		FormulaData A2 = IF(B2>0,1,0);
		A2.Name = "A2";

		FormulaData A3 = IF(B3>0,1,0);
		A3.Name = "A3";

		FormulaData A4 = IF(B4>0,1,0);  
		A4.Name = "A4";

		FormulaData A5 = IF(B5>0,1,0);  
		A5.Name = "A5";

		FormulaData A6 = IF(B6>0,1,0);  
		A6.Name = "A6";

		FormulaData A7 = IF(B7>0,1,0);  
		A7.Name = "A7";

		FormulaData A8 = IF(B8>0,1,0);  
		A8.Name = "A8";

		FormulaData A9 = IF(B9>0,1,0);  
		A9.Name = "A9";

		FormulaData A10 = IF(B10>0,1,0);  
		A10.Name = "A10";

		FormulaData A11 = IF(B11>0,1,0);  
		A11.Name = "A11";

		FormulaData A12 = IF(B12>0,1,0);  
		A12.Name = "A12";

		FormulaData A13 = IF(B13>0,1,0);  
		A13.Name = "A13";

		FormulaData A14 = IF(B14>0,1,0);  
		A14.Name = "A14";

		FormulaData A15 = IF(B15>0,1,0);  
		A15.Name = "A15";

		FormulaData A16 = IF(B16>0,1,0);  
		A16.Name = "A16";

		FormulaData A17 = IF(B17>0,1,0);  
		A17.Name = "A17";

		FormulaData A18 = IF(B18>0,1,0);  
		A18.Name = "A18";

		FormulaData A19 = IF(B19>0,1,0);  
		A19.Name = "A19";

		FormulaData A20 = IF(B20>0,1,0);  
		A20.Name = "A20";

		// Total counts the windows whose close sits above the midpoint, from 0 to 20. If 12 of the
		// 20 windows have a positive B, Total is 12.
		FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
		Total.Name = "Total";
		Total.SetAttrs("Width3,ColorBlack");

		FormulaData TotalA = MA(Total, 5);
		TotalA.Name = "TotalA";
		TotalA.SetAttrs("Width3,ColorRed");

		// An unchanged close counts as up, and CloseDn is the strict opposite, so every bar falls
		// in exactly one of the two. The up variants below use a white brush, and the down
		// variants use their colour as the brush.
		FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
		Closeup.Name = "Closeup";

		FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
		CloseDn.Name = "CloseDn";


  // Close-up bars in the first 21 modes. Mode 1 uses Total falling from the bar before; modes 2 to
  // 21 test one lookback flag, and mode N reads A(N-1), so mode 2 is the 5-bar range and mode 21
  // the 100-bar range. AA1 to AA4 split every bar of a chosen mode by flag and close direction, so
  // each bar gets exactly one of them; any other DALDARA gives NaN and draws nothing.
  FormulaData AA1 = IF(DALDARA==1 & Total < REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==0 & Closeup,STOCK,IF(DALDARA==3 & A2==0 & Closeup,STOCK,IF(DALDARA==4 & A3==0 & Closeup,STOCK,IF(DALDARA==5 & A4==0 & Closeup,STOCK,IF(DALDARA==6 & A5==0 & Closeup,STOCK,IF(DALDARA==7 & A6==0 & Closeup,STOCK,IF(DALDARA==8 & A7==0 & Closeup,STOCK,IF(DALDARA==9 & A8==0 & Closeup,STOCK,IF(DALDARA==10 & A9==0 & Closeup,STOCK,IF(DALDARA==11 & A10==0 & Closeup,STOCK,IF(DALDARA==12 & A11==0 & Closeup,STOCK,IF(DALDARA==13 & A12==0 & Closeup,STOCK,IF(DALDARA==14 & A13==0 & Closeup,STOCK,IF(DALDARA==15 & A14==0 & Closeup,STOCK,IF(DALDARA==16 & A15==0 & Closeup,STOCK,IF(DALDARA==17 & A16==0 & Closeup,STOCK,IF(DALDARA==18 & A17==0 & Closeup,STOCK,IF(DALDARA==19 & A18==0 & Closeup,STOCK,IF(DALDARA==20 & A19==0 & Closeup,STOCK,IF(DALDARA==21 & A20==0 & Closeup,STOCK,double.NaN)))))))))))))))))))));
AA1.Name = "AA1";
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

  FormulaData AA2 = IF(DALDARA==1 & Total < REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==0 & CloseDn,STOCK,IF(DALDARA==3 & A2==0 & CloseDn,STOCK,IF(DALDARA==4 & A3==0 & CloseDn,STOCK,IF(DALDARA==5 & A4==0 & CloseDn,STOCK,IF(DALDARA==6 & A5==0 & CloseDn,STOCK,IF(DALDARA==7 & A6==0 & CloseDn,STOCK,IF(DALDARA==8 & A7==0 & CloseDn,STOCK,IF(DALDARA==9 & A8==0 & CloseDn,STOCK,IF(DALDARA==10 & A9==0 & CloseDn,STOCK,IF(DALDARA==11 & A10==0 & CloseDn,STOCK,IF(DALDARA==12 & A11==0 & CloseDn,STOCK,IF(DALDARA==13 & A12==0 & CloseDn,STOCK,IF(DALDARA==14 & A13==0 & CloseDn,STOCK,IF(DALDARA==15 & A14==0 & CloseDn,STOCK,IF(DALDARA==16 & A15==0 & CloseDn,STOCK,IF(DALDARA==17 & A16==0 & CloseDn,STOCK,IF(DALDARA==18 & A17==0 & CloseDn,STOCK,IF(DALDARA==19 & A18==0 & CloseDn,STOCK,IF(DALDARA==20 & A19==0 & CloseDn,STOCK,IF(DALDARA==21 & A20==0 & CloseDn,STOCK,double.NaN)))))))))))))))))))));
AA2.Name = "AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

  // For example, in mode 5 the test reads A4, the 20-bar window. A bar with B4 of 30 and a close
  // above the previous close lands in AA3, and the same bar with a lower close lands in AA4.
  FormulaData AA3 = IF(DALDARA==1 & Total >= REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==1 & Closeup,STOCK,IF(DALDARA==3 & A2==1 & Closeup,STOCK,IF(DALDARA==4 & A3==1 & Closeup,STOCK,IF(DALDARA==5 & A4==1 & Closeup,STOCK,IF(DALDARA==6 & A5==1 & Closeup,STOCK,IF(DALDARA==7 & A6==1 & Closeup,STOCK,IF(DALDARA==8 & A7==1 & Closeup,STOCK,IF(DALDARA==9 & A8==1 & Closeup,STOCK,IF(DALDARA==10 & A9==1 & Closeup,STOCK,IF(DALDARA==11 & A10==1 & Closeup,STOCK,IF(DALDARA==12 & A11==1 & Closeup,STOCK,IF(DALDARA==13 & A12==1 & Closeup,STOCK,IF(DALDARA==14 & A13==1 & Closeup,STOCK,IF(DALDARA==15 & A14==1 & Closeup,STOCK,IF(DALDARA==16 & A15==1 & Closeup,STOCK,IF(DALDARA==17 & A16==1 & Closeup,STOCK,IF(DALDARA==18 & A17==1 & Closeup,STOCK,IF(DALDARA==19 & A18==1 & Closeup,STOCK,IF(DALDARA==20 & A19==1 & Closeup,STOCK,IF(DALDARA==21 & A20==1 & Closeup,STOCK,double.NaN)))))))))))))))))))));
AA3.Name = "AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

  FormulaData AA4 = IF(DALDARA==1 & Total >= REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==1 & CloseDn,STOCK,IF(DALDARA==3 & A2==1 & CloseDn,STOCK,IF(DALDARA==4 & A3==1 & CloseDn,STOCK,IF(DALDARA==5 & A4==1 & CloseDn,STOCK,IF(DALDARA==6 & A5==1 & CloseDn,STOCK,IF(DALDARA==7 & A6==1 & CloseDn,STOCK,IF(DALDARA==8 & A7==1 & CloseDn,STOCK,IF(DALDARA==9 & A8==1 & CloseDn,STOCK,IF(DALDARA==10 & A9==1 & CloseDn,STOCK,IF(DALDARA==11 & A10==1 & CloseDn,STOCK,IF(DALDARA==12 & A11==1 & CloseDn,STOCK,IF(DALDARA==13 & A12==1 & CloseDn,STOCK,IF(DALDARA==14 & A13==1 & CloseDn,STOCK,IF(DALDARA==15 & A14==1 & CloseDn,STOCK,IF(DALDARA==16 & A15==1 & CloseDn,STOCK,IF(DALDARA==17 & A16==1 & CloseDn,STOCK,IF(DALDARA==18 & A17==1 & CloseDn,STOCK,IF(DALDARA==19 & A18==1 & CloseDn,STOCK,IF(DALDARA==20 & A19==1 & CloseDn,STOCK,IF(DALDARA==21 & A20==1 & CloseDn,STOCK,double.NaN)))))))))))))))))))));
AA4.Name = "AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

  // Mode 22 colours by the close against the DD/DD1 pair. A close exactly on PLmn, below PLmx, is
  // gold.
  FormulaData AA5 = IF(DALDARA==22 & CLOSE < PLmn & Closeup,STOCK,double.NaN);
AA5.Name = "AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

  FormulaData AA6 = IF(DALDARA==22 & CLOSE < PLmn & CloseDn,STOCK,double.NaN);
AA6.Name = "AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

  // The close is compared with the DD/DD1 pair. With DD 101 and DD1 99, a close of 98 is red
  // (AA5/AA6), 101 or more is blue (AA7/AA8), and 100 is gold (AA9/AA10).
  FormulaData AA7 = IF(DALDARA==22 & CLOSE >= PLmx & Closeup,STOCK,double.NaN);
AA7.Name = "AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

  FormulaData AA8 = IF(DALDARA==22 & CLOSE >= PLmx & CloseDn,STOCK,double.NaN);
AA8.Name = "AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

  // When DD equals DD1, PLmn equals PLmx and no close can satisfy both bounds. On such bars every
  // close is red or blue.
  FormulaData AA9 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup,STOCK,double.NaN);
AA9.Name = "AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

  FormulaData AA10 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn,STOCK,double.NaN);
AA10.Name = "AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

  // Mode 23 uses the same three zones against Tenkan/Kijun. A close exactly on MnTK, below MxTK,
  // is gold.
  FormulaData AA11 = IF(DALDARA==23 & CLOSE < MnTK & Closeup,STOCK,double.NaN);
AA11.Name = "AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

  FormulaData AA12 = IF(DALDARA==23 & CLOSE < MnTK & CloseDn,STOCK,double.NaN);
AA12.Name = "AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

  FormulaData AA13 = IF(DALDARA==23 & CLOSE >= MxTK & Closeup,STOCK,double.NaN);
AA13.Name = "AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

  FormulaData AA14 = IF(DALDARA==23 & CLOSE >= MxTK & CloseDn,STOCK,double.NaN);
AA14.Name = "AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

  // In the same way, when Tenkan equals Kijun the gold zone is empty and each bar in mode 23 is
  // red or blue.
  FormulaData AA15 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup,STOCK,double.NaN);
AA15.Name = "AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

  FormulaData AA16 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn,STOCK,double.NaN);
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

			// The package holds the drawable series. The range values B1 to B20, the flags A1 to
			// A20, Total and the min/max helpers only feed the computation and are not in it.
			return new FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,
                SenkouA,SenkouB,FillA,FillB,FillC,FillD,FillE,FillF,
				DD,DD1,WD,FillH,FillI,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16
				},
				"");
		}

		/// <summary>
		/// The display name returned here is fixed and differs from the class name.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Clouds";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}
	} 
}
