using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System;

namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator class. Run builds every series from the current bar data and returns only the
	/// series listed in its final array; the other series are intermediates.
	/// </summary>
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class DALDARA_HK_Pring_KST_50_65_75_100_w_ICDevStop_BB60_PL_Dots : FormulaBase
	{
		// BEGIN INPUTS FOR FORMULA
		public double N1;
		public double N2;
		public double N3;
		public double TYPE1;
		public double BBN;
		public double PZ1;
		public double PZ2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double DALDARA;
		// END INPUTS FOR FORMULA
		
		public DALDARA_HK_Pring_KST_50_65_75_100_w_ICDevStop_BB60_PL_Dots()
		{
			// BEGIN DEFAULT INITIALIZATION CODE FOR INPUTS
			AddParam("N1", "5", "2", "200", "", FormulaParamType.Period);
			AddParam("N2", "17", "3", "400", "", FormulaParamType.Period);
			AddParam("N3", "5", "2", "200", "", FormulaParamType.Period);
			AddParam("Type1", "5", "1", "8", "", FormulaParamType.Period);
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Period);
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Period);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Period);
			// A period of 0 is allowed for Tenkan and Kijun. With 0, HHV/LLV and the REF shifts
			// below have no window to work on.
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Period);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Period);
			// Chikou_Plt acts as a switch. Zero blanks the Chikou series, and any other value
			// plots it.
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Period);
			// DALDARA picks the bar-colouring mode: 1 colours by KST momentum, 2 by position against
			// the pivot pair DD/DD1, and 3 by position against Tenkan/Kijun. Any other value,
			// including 0, leaves every AA series NaN, so no bars are recoloured.
			AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Period);
			// END DEFAULT INITIALIZATION CODE FOR INPUTS
		}
		
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// This must be assigned before any series function is called, because H, L, C, CLOSE
			// and STOCK read from this provider.
			DataProvider = DP;

			// The typical-price average is shifted back one bar, so the current bar never feeds
			// its own midline. Example: if the last BBN typical prices average 100, the next bar's
			// MID is 100.
			var MID = REF(MA((H + L + C) / 3d, BBN), 1);  // Mid := Ref(MA((High + Low + Close) / 3, BBN), -1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			
			// STDP is the population deviation of Close over BBN bars. With MID 100, STDP 2, Pz1 1
			// and Pz2 2, the bands are HL 102 / LL 98 and HL2 104 / LL2 96.
			var HL = MID + PZ1 * STDP(CLOSE, BBN);   // HL := MID + PZ1 * StdP(Close, BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			var LL = MID - PZ1 * STDP(CLOSE, BBN);   // LL := MID - PZ1 * StdP(Close, BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			var HL2 = MID + PZ2 * STDP(CLOSE, BBN);   // HL2 := MID + PZ2 * StdP(Close, BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			var LL2 = MID - PZ2 * STDP(CLOSE, BBN);   // LL2 := MID - PZ2 * StdP(Close, BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			// Hiding the value text keeps the band lines from crowding the price scale labels.
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);
			
			// Tenkan is the midpoint of the range, not an average. Example: a highest high of 110
			// and a lowest low of 100 give 105.
			var  Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2d; // Tenkan := (HHV(High, TenkanPeriod) + LLV(Low, TenkanPeriod)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			var  Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2d; // Kijun := (HHV(High, KijunPeriod) + LLV(Low, KijunPeriod)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// REF with a negative count reads Close KijunPeriod bars later. As a result, the last
			// KijunPeriod bars have no value.
			var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C,  -KIJUNPERIOD)); // Chikou := IIf(Chikou_Plt == 0, Null, Ref(Close, -KijunPeriod));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// The positive shift plots, on each bar, the Tenkan/Kijun midpoint from KijunPeriod
			// bars earlier. The first KijunPeriod bars therefore have no value.
			var SenkouA = REF((Tenkan + Kijun) / 2d, KIJUNPERIOD); //  SenkouA := Ref((Tenkan + Kijun) / 2, KijunPeriod);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// The range window here is twice KijunPeriod and is then shifted by KijunPeriod. That
			// leaves 3 × KijunPeriod leading bars without a value, for example 78 with the default
			// 26.
			var SenkouB = REF((HHV(H, 2d * KIJUNPERIOD) + LLV(L, 2d * KIJUNPERIOD)) / 2d, KIJUNPERIOD); // SenkouB := Ref((HHV(High, 2 * KijunPeriod) + LLV(Low, 2 * KijunPeriod)) / 2, KijunPeriod);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");

			var MnTK = MIN(Tenkan, Kijun); //  MnTK := Min(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			var MxTK = MAX(Tenkan, Kijun); // MxTK := Max(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			// Ties count as bull here, because the test is >=. BRTK is its exact complement.
			var BLTK = Tenkan >= Kijun; //  BLTK := Tenkan >= Kijun;  //  Bull Line
			BLTK.Name = "BLTK";
			var BRTK = Tenkan < Kijun; //  BRTK := Tenkan < Kijun;   //  Bear Line
			BRTK.Name = "BRTK";
			var SMA1 = CLOSE;  //  SMA1 := Close;
			SMA1.Name = "SMA1";
			// Clones give the five ranking lines their own objects, so setting Name on them does
			// not rename Tenkan, Kijun or the Senkou lines.
			var SMA2 = Tenkan.Clone(); //   SMA2 := Tenkan;
			SMA2.Name = "SMA2";
			var SMA3 = Kijun.Clone(); // SMA3 := Kijun;
			SMA3.Name = "SMA3";
			var SMA4 = SenkouA.Clone(); // SMA4 := SenkouA;
			SMA4.Name = "SMA4";
			var SMA5 = SenkouB.Clone(); // SMA5 := SenkouB;
			SMA5.Name = "SMA5";
			
			// Scoring rule. Each Con term tests one strict ordering of the five lines (Close,
			// Tenkan, Kijun, SenkouA, SenkouB) and yields its score or 0. P10 is the fully bullish
			// stack, with Close above Tenkan above Kijun above SenkouA above SenkouB, and it
			// scores +10. ConM10 is the exact reverse and scores -10.
			var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10.0, 0.0); // P10 := IIf(SMA1 > SMA2 AND SMA2 > SMA3  AND SMA3 > SMA4  AND SMA4 > SMA5, 10, 0);
			P10.Name = "P10";
			var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0); // Con9A := IIf(SMA1 > SMA2 AND SMA2 > SMA3 AND SMA3 > SMA5 AND SMA5 > SMA4, 9, 0);
			Con9A.Name = "Con9A";
			var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
			Con9B.Name = "Con9B";
			var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
			Con9C.Name = "Con9C";
			var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);  // Con9D := IIf( SMA1 > SMA2 AND SMA2 > SMA4 AND SMA4 > SMA3 AND SMA3 > SMA5, 9, 0);
			Con9D.Name = "Con9D";
			// Each Con term holds either 0 or its score. Its group sum therefore shows which
			// ordering in the group matched.
			var  P9 =  Con9A + Con9B + Con9C + Con9D;  // P9 := Con9A + Con9B + Con9C + Con9D;
			P9.Name = "P9";
			var Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0); //  Con8A := IIf(SMA1 > SMA3 AND SMA3 > SMA2 AND SMA2 > SMA5 AND SMA5 > SMA4, 8, 0);
			Con8A.Name = "Con8A";
			var Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0); //  Con8B := IIf(SMA2 > SMA1 AND SMA1 > SMA3 AND SMA3 > SMA5 AND SMA5 > SMA4, 8, 0);
			Con8B.Name = "Con8B";
			var Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);//Con8C := IIf(SMA2 > SMA1 AND SMA1 > SMA4 AND SMA4 > SMA3 AND SMA3 > SMA5, 8, 0);
			Con8C.Name = "Con8C";
			var P8 = Con8A + Con8B + Con8C; //  P8 := Con8A + Con8B + Con8C;
			P8.Name = "P8";
			var Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0); // Con7A := IIf(SMA1 > SMA2 AND SMA2 > SMA5 AND SMA5 > SMA3 AND SMA3 > SMA4, 7, 0);
			Con7A.Name = "Con7A";
			var Con7B = IF( SMA2 > SMA3 &  SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0); //Con7B := IIf( SMA2 > SMA3 AND  SMA3 > SMA1 AND SMA1 > SMA4 AND SMA4 > SMA5, 7, 0);
			Con7B.Name = "Con7B";
			var Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0); // Con7C := IIf(SMA3 > SMA1 AND SMA1 > SMA2 AND SMA2 > SMA4 AND SMA4 > SMA5, 7, 0);
			Con7C.Name = "Con7C";
			var Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0); //Con7D := IIf(SMA1 > SMA2 AND SMA2 > SMA4 AND SMA4 > SMA5 AND SMA5 > SMA3, 7, 0);
			Con7D.Name = "Con7D";
			var Con7E = IF(SMA1 > SMA3  & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);  //Con7E := IIf(SMA1 > SMA3  AND SMA3 > SMA4 AND SMA4 > SMA2 AND SMA2 > SMA5, 7, 0);
			Con7E.Name = "Con7E";
			var Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);    //Con7F := IIf(SMA1 > SMA4 AND SMA4 > SMA2 AND SMA2 > SMA3 AND SMA3 > SMA5, 7, 0);
			Con7F.Name = "Con7F";
			var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;  // P7 := Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
			P7.Name = "P7";
			var Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0); // Con6A := IIf(SMA2 > SMA1 AND SMA1 > SMA5 AND SMA5 > SMA3 AND SMA3 > SMA4, 6, 0);
			Con6A.Name = "Con6A";
			var Con6B = IF( SMA2 > SMA3 &  SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0); //Con6B := IIf( SMA2 > SMA3 AND  SMA3 > SMA1 AND SMA1 > SMA5 AND SMA5 > SMA4, 6, 0);
			Con6B.Name = "Con6B";
			var Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0); // Con6C := IIf(SMA3 > SMA1 AND SMA1 > SMA2 AND SMA2 > SMA5 AND SMA5 > SMA4, 6, 0);
			Con6C.Name = "Con6C";
			var Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0); // Con6D := IIf(SMA3 > SMA2 AND SMA2 > SMA1 AND SMA1 > SMA4 AND SMA4 > SMA5, 6, 0);
			Con6D.Name = "Con6D";
			var Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0); // Con6E := IIf(SMA1 > SMA2 AND SMA2 > SMA5 AND SMA5 > SMA4 AND SMA4 > SMA3, 6, 0);
			Con6E.Name = "Con6E";
			var Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0); // Con6F := IIf(SMA1 > SMA4 AND SMA4 > SMA3 AND SMA3 > SMA2 AND SMA2 > SMA5, 6, 0);
			Con6F.Name = "Con6F";
			var Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0); // Con6G := IIf(SMA2 > SMA1 AND SMA1 > SMA4 AND SMA4 > SMA5 AND SMA5 > SMA3, 6, 0);
			Con6G.Name = "Con6G";
			var  P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;// P6 := Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
			P6.Name = "P6";
			var Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0); // Con5A := IIf(SMA1 > SMA3 AND SMA3 > SMA5 AND SMA5 > SMA2 AND SMA2 > SMA4, 5, 0);
			Con5A.Name = "Con5A";
			var Con5B = IF( SMA3 > SMA2 &  SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);// Con5B := IIf( SMA3 > SMA2 AND  SMA2 > SMA1 AND SMA1 > SMA5 AND SMA5 > SMA4, 5, 0);
			Con5B.Name = "Con5B";
			var Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);// Con5C := IIf(SMA2 > SMA1 AND SMA1 > SMA5 AND SMA5 > SMA4 AND SMA4 > SMA3, 5, 0);
			Con5C.Name = "Con5C";
			var Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);  // Con5D := IIf(SMA3 > SMA1 AND SMA1 > SMA4 AND SMA4 > SMA2 AND SMA2 > SMA5, 5, 0);
			Con5D.Name = "Con5D";
			var Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0); // Con5E := IIf(SMA1 > SMA4 AND SMA4 > SMA2 AND SMA2 > SMA5 AND SMA5 > SMA3, 5, 0);
			Con5E.Name = "Con5E";
			var Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);   //Con5F := IIf(SMA2 > SMA4 AND SMA4 > SMA1 AND SMA1 > SMA3 AND SMA3 > SMA5, 5, 0);
			Con5F.Name = "Con5F";
			var P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; // P5 := Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
			P5.Name = "P5";
			var Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0); // Con4A := IIf(SMA1 > SMA5 AND SMA5 > SMA2 AND SMA2 > SMA3 AND SMA3 > SMA4, 4, 0);
			Con4A.Name = "Con4A";
			var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);  // Con4B := IIf(SMA1 > SMA3 AND SMA3 > SMA4 AND SMA4 > SMA5 AND SMA5 > SMA2, 4, 0);
			Con4B.Name = "Con4B";
			var Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0); // Con4C := IIf(SMA2 > SMA3 AND SMA3 > SMA4 AND SMA4 > SMA1 AND SMA1 > SMA5, 4, 0);
			Con4C.Name = "Con4C";
			var Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);  // Con4D := IIf(SMA4 > SMA1 AND SMA1 > SMA2 AND SMA2 > SMA3 AND SMA3 > SMA5, 4, 0);
			Con4D.Name = "Con4D";
			var P4 = Con4A + Con4B + Con4C + Con4D; // P4 := Con4A + Con4B + Con4C + Con4D;
			P4.Name = "P4";
			var Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0); // Con3A := IIf(SMA1 > SMA5 AND SMA5 > SMA3 AND SMA3 > SMA2 AND SMA2 > SMA4, 3, 0);
			Con3A.Name = "Con3A";
			var Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);  // Con3B := IIf(SMA3 > SMA1 AND SMA1 > SMA5 AND SMA5 > SMA2 AND SMA2 > SMA4, 3, 0);
			Con3B.Name = "Con3B";
			var Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0); // Con3C := IIf(SMA1 > SMA5 AND SMA5 > SMA2 AND SMA2 > SMA4 AND SMA4 > SMA3, 3, 0);
			Con3C.Name = "Con3C";
			var Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);  // Con3D := IIf(SMA1 > SMA3 AND SMA3 > SMA5 AND SMA5 > SMA4 AND SMA4 > SMA2, 3, 0);
			Con3D.Name = "Con3D";
			var Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0); // Con3E := IIf(SMA3 > SMA2 AND SMA2 > SMA4 AND SMA4 > SMA1 AND SMA1 > SMA5, 3, 0);
			Con3E.Name = "Con3E";
			var Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0); // Con3F := IIf(SMA1 > SMA4 AND SMA4 > SMA3 AND SMA3 > SMA5 AND SMA5 > SMA2, 3, 0);
			Con3F.Name = "Con3F";
			var Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0); // Con3G := IIf(SMA2 > SMA4 AND SMA4 > SMA1 AND SMA1 > SMA5 AND SMA5 > SMA3, 3, 0);
			Con3G.Name = "Con3G";
			var Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0); // Con3H := IIf(SMA2 > SMA4 AND SMA4 > SMA3 AND SMA3 > SMA1 AND SMA1 > SMA5, 3, 0);
			Con3H.Name = "Con3H";
			var Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0); // Con3I := IIf(SMA4 > SMA1 AND SMA1 > SMA3 AND SMA3 > SMA2 AND SMA2 > SMA5, 3, 0);
			Con3I.Name = "Con3I";
			var Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);  // Con3J := IIf(SMA4 > SMA2 AND SMA2 > SMA1 AND SMA1 > SMA3 AND SMA3 > SMA5, 3, 0);
			Con3J.Name = "Con3J";
			var P3 =  Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;  // P3 := Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
			P3.Name = "P3";
			var Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0); // Con2A := IIf(SMA2 > SMA5 AND SMA5 > SMA1 AND SMA1 > SMA3 AND SMA3 > SMA4, 2, 0);
			Con2A.Name = "Con2A";
			var Con2B = IF( SMA2 > SMA3 &  SMA3 > SMA5 &  SMA5 > SMA1 & SMA1 > SMA4, 2, 0);  //Con2B := IIf( SMA2 > SMA3 AND  SMA3 > SMA5 AND  SMA5 > SMA1 AND SMA1 > SMA4, 2, 0);
			Con2B.Name = "Con2B";
			var Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);  // Con2C := IIf(SMA3 > SMA1 AND SMA1 > SMA4 AND SMA4 > SMA5 AND SMA5 > SMA2, 2, 0);
			Con2C.Name = "Con2C";
			var Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);   // Con2D := IIf(SMA1 > SMA4 AND SMA4 > SMA5 AND SMA5 > SMA2 AND SMA2 > SMA3, 2, 0);
			Con2D.Name = "Con2D";
			var Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0); // Con2E := IIf(SMA3 > SMA4 AND SMA4 > SMA1 AND SMA1 > SMA2 AND SMA2 > SMA5, 2, 0);
			Con2E.Name = "Con2E";
			var Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0); // Con2F := IIf(SMA4 > SMA1 AND SMA1 > SMA2 AND SMA2 > SMA5 AND SMA5 > SMA3, 2, 0);
			Con2F.Name = "Con2F";
			var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F; // P2 := Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
			P2.Name = "P2";
			var Con1A  = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0); // Con1A := IIf(SMA3 > SMA2 AND SMA2 > SMA5 AND SMA5 > SMA1 AND SMA1 > SMA4, 1, 0);
			Con1A.Name = "Con1A";
			var Con1B = IF(SMA1 > SMA5 &  SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0); // Con1B := IIf( SMA1 > SMA5 AND  SMA5 > SMA3 AND SMA3 > SMA4 AND SMA4 > SMA2, 1, 0);
			Con1B.Name = "Con1B";
			var Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0); // Con1C := IIf(SMA2 > SMA5 AND SMA5 > SMA1 AND SMA1 > SMA4 AND SMA4 > SMA3, 1, 0);
			Con1C.Name = "Con1C";
			var Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);  // Con1D := IIf(SMA3 > SMA1 AND SMA1 > SMA5 AND SMA5 > SMA4 AND SMA4 > SMA2, 1, 0);
			Con1D.Name = "Con1D";
			var Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0); // Con1E := IIf(SMA1 > SMA5 AND SMA5 > SMA4 AND SMA4 > SMA2 AND SMA2 > SMA3, 1, 0);
			Con1E.Name = "Con1E";
			var Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0); // Con1F := IIf(SMA1 > SMA4 AND SMA4 > SMA5 AND SMA5 > SMA3 AND SMA3 > SMA2, 1, 0);
			Con1F.Name = "Con1F";
			var Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);  // Con1G := IIf(SMA3 > SMA4 AND SMA4 > SMA2 AND SMA2 > SMA1 AND SMA1 > SMA5, 1, 0);
			Con1G.Name = "Con1G";
			var Con1H = IF(SMA4 > SMA2& SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);    // Con1H := IIf(SMA4 > SMA2 AND SMA2 > SMA1 AND SMA1 > SMA5 AND SMA5 > SMA3, 1, 0);
			Con1H.Name = "Con1H";
			var Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0); // Con1I := IIf(SMA4 > SMA2 AND SMA2 > SMA3 AND SMA3 > SMA1 AND SMA1 > SMA5, 1, 0);
			Con1I.Name = "Con1I";
			var Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0); // Con1J := IIf(SMA4 > SMA3 AND SMA3 > SMA1 AND SMA1 > SMA2 AND SMA2 > SMA5, 1, 0);
			Con1J.Name = "Con1J";
			var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J; // P1 := Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
			P1.Name = "P1";
				 
			// Negative scores mirror the positive ones. Each ordering that leans bearish subtracts
			// its weight from Total.
			var ConM1A  = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0); // ConM1A := IIf(SMA5 > SMA1 AND SMA1 > SMA3 AND SMA3 > SMA2 AND SMA2 > SMA4, -1, 0);
			ConM1A.Name = "ConM1A";
			var ConM1B = IF(SMA5 > SMA2 &  SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0); // ConM1B := IIf( SMA5 > SMA2 AND  SMA2 > SMA1 AND SMA1 > SMA3 AND SMA3 > SMA4, -1, 0);
			ConM1B.Name = "ConM1B";
			var ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0); // ConM1C := IIf(SMA3 > SMA5 AND SMA5 > SMA1 AND SMA1 > SMA2 AND SMA2 > SMA4, -1, 0);
			ConM1C.Name = "ConM1C";
			var ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
			ConM1D.Name = "ConM1D";
			var ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);  // ConM1E := IIf(SMA2 > SMA3 AND SMA3 > SMA5 AND SMA5 > SMA4 AND SMA4 > SMA1, -1, 0);
			ConM1E.Name = "ConM1E";
			var ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
			ConM1F.Name = "ConM1F";
			var ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
			ConM1G.Name = "ConM1G";
			var ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
			ConM1H.Name = "ConM1H";
			var ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
			ConM1I.Name = "ConM1I";
			var ConM1J = IF(SMA4 > SMA1 & SMA1> SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
			ConM1J.Name = "ConM1J";
			var ConM1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
			ConM1.Name = "M1";
			var ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
			ConM2A.Name = "ConM2A";
			var ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
			ConM2B.Name = "ConM2B";
			var ConM2C = IF(SMA3 > SMA2& SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
			ConM2C.Name = "ConM2C";
			var ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
			ConM2D.Name = "ConM2D";
			var ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
			ConM2E.Name = "ConM2E";
			var ConM2F =IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
			ConM2F.Name = ("ConM2F");
			var ConM2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
			ConM2.Name = "M2";
			var ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
			ConM3A.Name = "ConM3A";
			var ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
			ConM3B.Name = "ConM3B";
			var ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
			ConM3C.Name = "ConM3C";
			var ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
			ConM3D.Name = "ConM3D";
			var ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
			ConM3E.Name = "ConM3E";
			var ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
			ConM3F.Name = "ConM3F";
			var ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
			ConM3G.Name = "ConM3G";
			var ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
			ConM3H.Name = "ConM3H";
			var ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
			ConM3I.Name = "ConM3I";
			var ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 &  SMA3 > SMA5 & SMA5 > SMA1, -3, 0);  
			ConM3J.Name = "ConM3J";
			var ConM3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
			ConM3.Name = "M3";
			var ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
			ConM4A.Name = "ConM4A";
			var ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
			ConM4B.Name = "ConM4B";
			var ConM4C =IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
			ConM4C.Name = "ConM4C";
			var ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
			ConM4D.Name = "ConM4D";
			var ConM4 = ConM4A + ConM4B + ConM4C + ConM4D;
			ConM4.Name = "M4";
			var ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0); // M5:
			ConM5A.Name = "ConM5A";
			var ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
			ConM5B.Name = "ConM5B";
			var ConM5C = IF(SMA5 > SMA2& SMA2 > SMA4 & SMA4 > SMA1 & SMA1>SMA3, -5, 0);
			ConM5C.Name = "ConM5C";
			var ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
			ConM5D.Name = "ConM5D";
			var ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
			ConM5E.Name = "ConM5E";
			var ConM5F = IF(SMA4 > SMA2& SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
			ConM5F.Name = "ConM5F";
			var ConM5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
			ConM5.Name = "M5";
			var ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0); // M6:
			ConM6A.Name = "ConM6A";
			var ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
			ConM6B.Name = "ConM6B";
			var ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
			ConM6C.Name = "ConM6C";
			var ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
			ConM6D.Name = "ConM6D";
			var ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
			ConM6E.Name = "ConM6E";
			var ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1& SMA1 > SMA2, -6,0);
			ConM6F.Name = "ConM6F";
			var ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1& SMA1 > SMA3, -6,0);
			ConM6G.Name = "ConM6G";
			var ConM6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
			ConM6.Name = "M6";
			var ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
			ConM7A.Name = "ConM7A";
			var ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
			ConM7B.Name = "ConM7B";
			var ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
			ConM7C.Name = "ConM7C";
			var ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
			ConM7D.Name = "ConM7D";
			var ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0); 
			ConM7E.Name = "ConM7E";
			var ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
			ConM7F.Name = "ConM7F";
			var ConM7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
			ConM7.Name = "M7";
			var ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
			ConM8A.Name = "ConM8A";
			var ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
			ConM8B.Name = "ConM8B";
			var ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
			ConM8C.Name = "ConM8C";
			var ConM8 = ConM8A + ConM8B + ConM8C;
			ConM8.Name = "M8";
			var ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0); // ConM9A := IIf(SMA5 > SMA3 AND SMA3 > SMA4 AND SMA4 > SMA2 AND SMA2 > SMA1, -9, 0);
			ConM9A.Name = "ConM9A";
			var ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0); 
			ConM9B.Name = "ConM9B";
			var ConM9C = IF(SMA5 > SMA4& SMA4 > SMA3 & SMA3 > SMA1 & SMA1 >SMA2, -9, 0);
			ConM9C.Name = "ConM9C";
			var ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2>SMA1, -9, 0);
			ConM9D.Name = "ConM9D";
				
			var ConM9 = ConM9A + ConM9B + ConM9C + ConM9D;
			ConM9.Name = "M9";
			var ConM10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
			ConM10.Name = ("M10");
			
			// Total is normally in -10..10. It is 0 whenever no listed ordering holds, and 0 is
			// treated as bullish by the Val selectors below.
			var  Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + ConM10 + ConM9 + ConM8 + ConM7 + ConM6 + ConM5 + ConM4 + ConM3 + ConM2 + ConM1; // Total := P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + ConM10 + 
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// This is Total from the prior bar.
			var RT = REF(Total, 1d); // RT := Ref(Total, -1);
			RT.Name = "RT";
			RT.SetAttrs("width2,ColorBlue");
			// AVTR averages the two-bar true span over 20 bars. Example: a two-bar high of 105 and
			// a two-bar low of 100 give 5 for that bar.
			var AVTR = MA(HHV(H, 2d) - LLV(L, 2d), 20d); //  AVTR := MA(HHV(High, 2) - LLV(Low, 2), 20);  //  Average Range
			AVTR.Name = "AVTR";
			// STD is used here, while the bands above use STDP.
			var SD = STD(HHV(H, 2d) - LLV(L, 2d), 20d); // SD := Std(HHV(High, 2) - LLV(Low, 2), 20);  //  Standard Deviation
			SD.Name = "SD";
			// Long-side stop levels are the highest value, over 20 bars, of High minus AVTR and a
			// multiple of SD, so they step up and hold. Example: with High 100, AVTR 4 and SD 1,
			// Val7 comes from 93, Val4 from 96 and Val1 from 99.
			var Val7 = HHV(H - AVTR - (3 * SD), 20d); // Val7 := HHV(High - AVTR - (3 * SD), 20);      //   Outer Level
			Val7.Name = "BLV7";
			// Short-side levels mirror the long side. They take the lowest, over 20 bars, of Low
			// plus AVTR and the SD multiple, so they step down and hold.
			var BrV7 = LLV(L + AVTR + (3 * SD), 20d);   //  BrV7 := LLV(Low + AVTR + (3 * SD), 20);
			BrV7.Name = "BrV7";
			var Val6 = HHV(H - AVTR - (2 * SD), 20d);   //  Val6 := HHV(High - AVTR - (2 * SD), 20);
			Val6.Name = "BLV6";
			var BrV6 = LLV(L + AVTR + (2 * SD), 20d);             //   BrV6 := LLV(Low + AVTR + (2 * SD), 20);        
			BrV6.Name = "BrV6";
			var Val5 = HHV(H - AVTR - SD, 20d);             //  Val5 := HHV(High - AVTR - SD, 20);
			Val5.Name = "BLV5";
			var BrV5 = LLV(L + AVTR + SD, 20d);          //   BrV5 := LLV(Low + AVTR + SD, 20);
			BrV5.Name = "BrV5";
			//  Inner Level
			var Val4 = HHV(H - AVTR, 20d);        //  Val4 := HHV(High - AVTR, 20);
			Val4.Name = "BLV4";
			var BrV4 = LLV(L + AVTR, 20d);     //  BrV4 := LLV(Low + AVTR, 20);         
			BrV4.Name = "BrV4";

			// Adding SD moves these inner levels closer to price than Val4. Val7 is the farthest
			// level and Val1 the nearest.
			var Val3 = HHV(H - AVTR + SD, 20d);       //   Val3 := HHV(High - AVTR + SD, 20);
			Val3.Name = "BLV3";
			var BrV3 = LLV(L + AVTR - SD, 20d);       //  BrV3 := LLV(Low + AVTR - SD, 20);
			BrV3.Name = "BrV3";
			var Val2 = HHV(H - AVTR + (2 * SD), 20d);       //  Val2 := HHV(High - AVTR + (2 * SD), 20);
			Val2.Name = "BLV2";
			var BrV2 = LLV(L + AVTR - (2 * SD), 20d);  //   BrV2 := LLV(Low + AVTR - (2 * SD), 20);
			BrV2.Name = "BrV2";			
			var Val1 = HHV(H - AVTR + (3 * SD), 20);       //  Val1 := HHV(High - AVTR + (3 * SD), 20);     
			Val1.Name = "BLV1";
			var BrV1 = LLV(L + AVTR - (3 * SD), 20);  //   BrV1 := LLV(Low + AVTR - (3 * SD), 20);  
			BrV1.Name = "BrV1";
			
			// The sign of Total switches all seven plotted levels together between the long set
			// (below price) and the short set (above price). A Total of 0 keeps the long set.
			var Val7c = IF(Total >= 0, Val7, BrV7); // Val7c := IIf(Total >= 0, Val7, BrV7);
			Val7c.Name = "Val7";
			Val7c.SetAttrs("ColorBlack");
			var Val6c = IF(Total >= 0, Val6, BrV6);  // Val6c := IIf(Total >= 0, Val6, BrV6);
			Val6c.Name = "Val6";
			Val6c.SetAttrs("ColorBlue");
			var Val5c = IF(Total >= 0, Val5, BrV5); // Val5c := IIf(Total >= 0, Val5, BrV5);
			Val5c.Name = "Val5";
			Val5c.SetAttrs("ColorCyan");
			var Val4c = IF(Total >= 0, Val4, BrV4); // Val4c := IIf(Total >= 0, Val4, BrV4);
			Val4c.Name = "Val4";
			Val4c.SetAttrs("ColorRed");
			var Val3c = IF(Total >= 0, Val3, BrV3); // Val3c := IIf(Total >= 0, Val3, BrV3);
			Val3c.Name = "Val3";
			Val3c.SetAttrs("ColorGreen");
			var Val2c = IF(Total >= 0, Val2, BrV2); // Val2c := IIf(Total >= 0, Val2, BrV2);
			Val2c.Name = "Val2";
			Val2c.SetAttrs("ColorLime");
			var Val1c = IF(Total >= 0, Val1, BrV1); // Val1c := IIf(Total >= 0, Val1, BrV1);
			Val1c.Name = "Val1";
			Val1c.SetAttrs("ColorGold");
			// A condition of 1 fills between the two lines on every bar. Each zone sits between
			// adjacent levels, so the fill colours band outward from price.
			var R75 = FILLRGN(1, Val1c, Val2c); // R75 := FillRGN(1, Val1c, Val2c);
			// Brush values are ARGB hex, and the leading byte sets the transparency of the zone.
			R75.SetAttrs("Brush#45FFD700");
			var R6 = FILLRGN(1, Val2c, Val3c); // R6 := FillRGN(1, Val2c, Val3c);
			R6.SetAttrs("Brush#55ADFF2F");
			var R5 = FILLRGN(1, Val3c, Val4c);// R5 := FillRGN(1, Val3c, Val4c);
			R5.SetAttrs("Brush#35008000");
			var R4 = FILLRGN(1, Val4c, Val5c);// R4 := FillRGN(1, Val4c, Val5c);
			R4.SetAttrs("Brush#30FF0000");
			var R3 = FILLRGN(1, Val5c, Val6c);// R3 := FillRGN(1, Val5c, Val6c);
			R3.SetAttrs("Brush#2000FFFF");
			var R2 = FILLRGN(1, Val6c, Val7c);// R2 := FillRGN(1, Val6c, Val7c);
			R2.SetAttrs("Brush#30D3D3D3");
			SETTEXTVISIBLE(Val7c, false);
			SETTEXTVISIBLE(Val6c, false);
			SETTEXTVISIBLE(Val5c, false);
			SETTEXTVISIBLE(Val4c, false);
			SETTEXTVISIBLE(Val3c, false);
			SETTEXTVISIBLE(Val2c, false);
			SETTEXTVISIBLE(Val1c, false);
			
			// DD is a 3-bar typical-price average that ends on the prior bar, and DD1 is DD from
			// one bar earlier still.
			var DD = REF(MA((H + L + C) / 3d, 3), 1); //  DD := Ref(MA((High + Low + Close) / 3, 3), -1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			var DD1 = REF(DD, 1);  // DD1:= Ref(DD, -1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			var WD = REF(MA((H + L + C) / 3d, 15), 1d); // WD := Ref(MA((High + Low + Close) / 3, 15), -1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn bound the pivot pair. Bar colouring in DALDARA mode 2 compares Close
			// against them.
			var PLmx = MAX(DD, DD1); // PLmx := Max(DD, DD1);
			PLmx.Name = "PLmx";
			var PLmn = MIN(DD, DD1); // PLmn := Min(DD, DD1);
			PLmn.Name = "PLmn";
			
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// Only bars where DD is above DD1 get the light fill, and only bars where DD is below
			// DD1 get the dark one. Bars where the two are equal get no fill.
			var FillRG2 = FILLRGN(DD > DD1, DD, DD1); // FillRG2 := FillRGN((DD > DD1), DD, DD1);
			FillRG2.SetAttrs("Brush#5000FF00");
			var FillRG3 = FILLRGN(DD < DD1, DD, DD1);  // FillRG3 := FillRGN((DD < DD1), DD, DD1);
			FillRG3.SetAttrs("Brush#80008000");
			
			// KST is a weighted mean of four smoothed rates of change. The weights 1 to 4 sum to
			// 10, which is why the total is divided by 10. Example: smoothed values of 2, 3, 4 and
			// 5 give (2 + 6 + 12 + 20) / 10 = 4.
			var Kst = ( EMA(ROR(C, 50d), 50d) * 1d +   EMA(ROR(C, 65d), 65d) * 2d +   EMA(ROR(C, 75d), 75d) * 3d +   EMA(ROR(C, 100d), 100d) * 4d) / 10d;
			Kst.Name = "KST";
			// The sign split treats KST = 0 as bullish.
			var Con1 = Kst >= 0d; //	Con1 := IIf(Kst >= 0, 1, 0);
			Con1.Name = "Con1";
			var Con2 = Kst < 0d; //  Con2 := IIf(Kst < 0, 1, 0);
			Con2.Name = "Con2";
			
			// The direction tests are strict. A flat KST fails both Con3 and Con4, so none of the
			// four momentum states is set and mode 1 leaves that bar uncoloured.
			var Con3 = Kst > REF(Kst, 1); //  Con3 := IIf(Kst > Ref(Kst, -1), 1, 0); 
			Con3.Name = "Con3";
			var Con4 = Kst < REF(Kst, 1); // Con4 := IIf(Kst < Ref(Kst, -1), 1, 0);
			Con4.Name = "Con4";
			// The four states are mutually exclusive. Each one pairs the sign of KST with its
			// direction.
			var BullRise = IF(Con1 & Con3, 1, 0); // BullRise := IIf(Con1 == 1 AND Con3 == 1, 1, 0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs(" Width2,ColorLime");
			var BullFall = IF(Con1 & Con4, 1, 0);  //  BullFall := IIf(Con1 == 1 AND Con4 == 1, 1, 0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs(" Width2,ColorGreen");
			var BearFall = IF(Con2 & Con4, 1, 0); // BearFall := IIf(Con2 == 1 AND Con4 == 1, 1, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs(" Width2,ColorRed");
			var BearRise = IF(Con2 & Con3, 1, 0); //  BearRise := IIf(Con2 == 1 AND Con3 == 1, 1, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs(" Width2,ColorDarkRed");
			
			// An unchanged close counts as an up close. Closeup and CloseDn split every bar that
			// has a prior close.
			var Closeup = CLOSE >= REF(CLOSE, 1); // Closeup := IIf(Close >= Ref(Close, -1), 1, 0);
			Closeup.Name = "Closeup";
			var CloseDn = CLOSE < REF(CLOSE, 1); //  CloseDn := IIf(Close < Ref(Close, -1), 1, 0);
			CloseDn.Name = "CloseDn";
			
			// NaN leaves the bar undrawn by this series. Within a mode, the up-close variant uses
			// a white body with a coloured outline, and the down-close variant is filled with the
			// same colour.
			var AA1 = IF(DALDARA == 1 & BullFall == 1 & Closeup, STOCK, double.NaN) ; // AA1:= IIf(DALDARA == 1 AND BullFall == 1 AND Closeup == 1, MONOSTOCK, !0);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
			var AA2 = IF(DALDARA == 1 & BullFall == 1 & CloseDn, STOCK, double.NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
			var AA3 = IF(DALDARA == 1 & BullRise == 1 & Closeup, STOCK, double.NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
			var AA4 = IF(DALDARA == 1 & BullRise == 1 & CloseDn, STOCK, double.NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
			var AA5 = IF(DALDARA == 1 & BearFall == 1 & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			var AA6 = IF(DALDARA == 1 & BearFall == 1 & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			var AA7 = IF(DALDARA == 1 & BearRise == 1 & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA8 = IF(DALDARA == 1 & BearRise == 1 & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			// In mode 2, a close exactly on PLmn, below PLmx, is gold. A close equal to PLmx
			// counts as above.
			var AA9 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, double.NaN); // AA9 := IIf(DALDARA == 2 AND Close < PLmn AND Closeup == 1, MONOSTOCK, !0);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA10 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA11 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA12 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA13 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA14 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 3 follows the same rule against the Tenkan/Kijun pair. A close exactly on MnTK,
			// below MxTK, is gold.
			var AA15 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA16 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA17 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); // AA17 := IIf(DALDARA == 3 AND Close >= MxTK AND Closeup == 1, MONOSTOCK, !0);
			AA17.Name = "AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA18 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA18.Name = "AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA19 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA19.Name = "AA19";
			AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA20 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			AA20.Name = "AA20";
			AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// Hiding the text keeps the twenty bar-colour series out of the value labels.
			SETTEXTVISIBLE(AA1, false);
			SETTEXTVISIBLE(AA2, false);
			SETTEXTVISIBLE(AA3, false);
			SETTEXTVISIBLE(AA4, false);
			SETTEXTVISIBLE(AA5, false);
			SETTEXTVISIBLE(AA6, false);
			SETTEXTVISIBLE(AA7, false);
			SETTEXTVISIBLE(AA8, false);
			SETTEXTVISIBLE(AA9, false);
			SETTEXTVISIBLE(AA10, false);
			SETTEXTVISIBLE(AA11, false);
			SETTEXTVISIBLE(AA12, false);
			SETTEXTVISIBLE(AA13, false);
			SETTEXTVISIBLE(AA14, false);
			SETTEXTVISIBLE(AA15, false);
			SETTEXTVISIBLE(AA16, false);
			SETTEXTVISIBLE(AA17, false);
			SETTEXTVISIBLE(AA18, false);
			SETTEXTVISIBLE(AA19, false);
			SETTEXTVISIBLE(AA20, false);
			
			
			
			// Only the series in this array are output, and intermediates such as Total, KST and
			// the Ichimoku lines are not among them.
			return new FormulaPackage(new FormulaData[]{MID, HL, LL, HL2, LL2,  Val7c, Val6c, Val5c, Val4c, Val3c, Val2c, Val1c, R75, R6, R5,R4, R3 , R2, DD, DD1, WD, FillRG2, FillRG3,
				AA1, AA2, AA3, AA4, AA5, AA6, AA7,  AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20}, "");

		}
		
		public override string LongName
		{
			get { return "Bands"; }
		}
		public override string Description
		{
			// This documents the Type1 price choices 1–8. Any value outside 1–7 falls through to
			// the four-price average.
			get { return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25"; }
		}
	}	
}
