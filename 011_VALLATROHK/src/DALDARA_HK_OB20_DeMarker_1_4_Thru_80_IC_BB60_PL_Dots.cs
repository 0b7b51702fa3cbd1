/*
 * Builds a chart overlay from price bars: two pairs of standard-deviation bands around a lagged
 * typical-price average, Ichimoku-style Tenkan, Kijun, Chikou and shifted Senkou lines with shaded
 * fills, and a short band from 3- and 15-bar typical-price averages. It also turns up and down
 * moves of the highs and lows into twenty 0–100 ratios over 4 to 80 bars, and counts how many sit
 * at or above 50. That count, or one of those ratios, or the close's position against a band,
 * decides how each price bar is coloured. The constructor registers the numeric parameters held in
 * the public fields, and Run builds every series in a single pass, each step reading only series
 * made before it. Run then returns the drawable series together in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Groups the formula under the "HK" category.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_OB20_DeMarker_1_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Bar count for the band average and for the standard deviation used in MID, HL, LL, HL2
		/// and LL2.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Width multiplier of the inner band pair HL and LL, applied to the population standard
		/// deviation of CLOSE.
		/// </summary>
		public double P1;
		/// <summary>
		/// Width multiplier of the outer band pair HL2 and LL2; its registered value, 2, is larger
		/// than P1's, 1.
		/// </summary>
		public double P2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Read in Run as a switch: 0 makes Chikou NaN on every bar, and any other value plots the
		/// shifted close.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Selects the bar-colouring rule in Run, registered with the range 0 to 23.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// Each AddParam call gives a name and three numbers, where the first number lies between
		/// the other two, for example 60 between 10 and 100 for BBN.
		/// </summary>
		public DALDARA_HK_OB20_DeMarker_1_4_Thru_80_IC_BB60_PL_Dots()
			: base()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.VALUE);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.VALUE);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.VALUE);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.VALUE);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.VALUE);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.VALUE);
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.VALUE);
		}
		/// <summary>
		/// Stored first, so that every series below is built from H, L, C, CLOSE or STOCK after the
		/// data provider is set.
		/// </summary>
		override  public FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// MID is the BBN-bar average of the typical price (H + L + C) / 3, taken from the
			// previous bar. For a bar with H 12, L 8 and C 10, the typical price is 10.
			FormulaData MID = REF(MA( (H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			FormulaData HL;
            // With MID 100, a standard deviation of 2 and P1 = 1, HL is 102 and LL is 98. With P2
            // = 2, HL2 is 104 and LL2 is 96.
            HL = MID + P1 * STDP(CLOSE, BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL;
            LL = MID - P1 * STDP(CLOSE, BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			FormulaData HL2;
			HL2 = MID + P2 * STDP(CLOSE, BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2;
			LL2 = MID - P2 * STDP(CLOSE, BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			// Hides the value labels of the five band lines while the lines themselves stay in the
			// package.
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);
			FormulaData Tenkan;
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. A 9-bar high of
			// 110 and low of 100 give 105. Kijun below uses the same formula over KIJUNPERIOD
			// bars.
			Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun;
			Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			FormulaData Chikou;
			// The REF shift here is negative, 0 - KIJUNPERIOD, which is the opposite direction of
			// the REF(…, 1) used for prior-bar values elsewhere in Run.
			Chikou = IF(CHIKOU_PLT == 0, NaN, REF(C, 0 - KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			FormulaData MnTK;
			// MnTK and MxTK are the lower and the higher of Tenkan and Kijun, so MnTK <= MxTK on
			// every bar. The fills and the DALDARA 23 rule rely on this.
			MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK;
			MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			FormulaData BLTK;
			// BLTK and BRTK are complements; a bar where Tenkan equals Kijun counts as BLTK.
			BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";
			FormulaData BRTK;
			BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";
			FormulaData SenkouA;
			// SenkouA is the Tenkan/Kijun midpoint taken KIJUNPERIOD bars back. With Tenkan 105
			// and Kijun 101 on that earlier bar, it is 103.
			SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB;
			// Uses a window twice as long as Kijun's, 52 bars at the registered 26, then applies
			// the same KIJUNPERIOD shift as SenkouA.
			SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB;
			MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB;
			MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			FormulaData BLSAB;
			BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB;
			BRSAB = SenkouA < SenkouB;
			BRSAB.Name = "BRSAB";
			// Shades between the Tenkan/Kijun pair and the Senkou pair only where the lower of
			// Tenkan and Kijun is above the higher Senkou line. GTK below covers the opposite
			// case, where the higher of the pair is under the lower Senkou line.
			FormulaData LTK = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			LTK.SetAttrs("Brush#307FFF00");
            FormulaData GTK = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			GTK.SetAttrs("Brush#30F4A460");
            // LSAB and GSAB fill the same SenkouA–SenkouB gap but on opposite conditions, so the
            // shade changes with which span is higher. Where the two spans are equal, neither
            // fills.
            FormulaData LSAB = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			LSAB.SetAttrs("Brush#300000FF");
            FormulaData GSAB = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			GSAB.SetAttrs("Brush#30FF0000");
            // LTK_SAB and GTK_SAB shade between Tenkan and Kijun in two shades, split by which
            // line is higher.
            FormulaData LTK_SAB = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			LTK_SAB.SetAttrs("Brush#3500FFFF");
            FormulaData GTK_SAB = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			GTK_SAB.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);
			FormulaData DD;
			// DD is a 3-bar typical-price average from the previous bar, and DD1 is DD one bar
			// earlier again. WD is the same construction over 15 bars.
			DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1;
			DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD;
			WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			FormulaData PLmx;
			// PLmx and PLmn bound the band between DD and DD1. When DD equals DD1 the band has
			// zero width.
			PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn;
			PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// Like the Senkou fills, PLgrn and PLgren split the DD–DD1 gap by direction, and a bar
			// with DD equal to DD1 gets neither.
			FormulaData PLgrn = FILLRGN(DD > DD1, DD, DD1);
			PLgrn.SetAttrs("Brush#5000FF00");
            FormulaData PLgren = FILLRGN(DD < DD1, DD, DD1);
			PLgren.SetAttrs("Brush#80008000");
			FormulaData A;
			// A is the rise in the high from the previous bar, or 0 when the high did not rise.
			// For example, a high of 105 after 103 gives 2.
			A = IF(H > REF(H, 1), (H - REF(H, 1)), 0);
			A.Name = "A";
			FormulaData B;
			// B is the drop in the low from the previous bar. A low of 98 after 100 gives 2. A
			// higher low gives 0, and an equal low also gives 0, since REF(L, 1) - L is then 0.
			B = IF(L > REF(L, 1), 0, REF(L, 1) - L);
			B.Name = "B";
			FormulaData D1;
			// Share of up-moves in the average up plus down move, scaled to 0–100. With MA(A, 4) =
			// 3 and MA(B, 4) = 1, D1 is 100 * 3 / 4 = 75. D2 to D20 repeat this with periods
			// rising by 4, up to 80.
			D1 = 100 * (MA(A, 4) / (MA(A, 4) + MA(B, 4)));
			D1.Name = "D1";
			D1.SetAttrs("ColorGreen");
			FormulaData D2;
			D2 = 100 * (MA(A, 8) / (MA(A, 8) + MA(B, 8)));
			D2.Name = "D2";
			D2.SetAttrs("ColorGreen");
			FormulaData D3;
			D3 = 100 * (MA(A, 12) / (MA(A, 12) + MA(B, 12)));
			D3.Name = "D3";
			D3.SetAttrs("ColorGreen");
			FormulaData D4;
			D4 = 100 * (MA(A, 16) / (MA(A, 16) + MA(B, 16)));
			D4.Name = "D4";
			D4.SetAttrs("ColorGreen");
			FormulaData D5;
			D5 = 100 * (MA(A, 20) / (MA(A, 20) + MA(B, 20)));
			D5.Name = "D5";
			D5.SetAttrs("ColorGreen");
			FormulaData D6;
			D6 = 100 * (MA(A, 24) / (MA(A, 24) + MA(B, 24)));
			D6.Name = "D6";
			D6.SetAttrs("ColorGreen");
			FormulaData D7;
			D7 = 100 * (MA(A, 28) / (MA(A, 28) + MA(B, 28)));
			D7.Name = "D7";
			D7.SetAttrs("ColorGreen");
			FormulaData D8;
			D8 = 100 * (MA(A, 32) / (MA(A, 32) + MA(B, 32)));
			D8.Name = "D8";
			D8.SetAttrs("ColorGreen");
			FormulaData D9;
			D9 = 100 * (MA(A, 36) / (MA(A, 36) + MA(B, 36)));
			D9.Name = "D9";
			D9.SetAttrs("ColorGreen");
			FormulaData D10;
			D10 = 100 * (MA(A, 40) / (MA(A, 40) + MA(B, 40)));
			D10.Name = "D10";
			D10.SetAttrs("ColorGreen");
			FormulaData D11;
			D11 = 100 * (MA(A, 44) / (MA(A, 44) + MA(B, 44)));
			D11.Name = "D11";
			D11.SetAttrs("ColorGreen");
			FormulaData D12;
			D12 = 100 * (MA(A, 48) / (MA(A, 48) + MA(B, 48)));
			D12.Name = "D12";
			D12.SetAttrs("ColorGreen");
			FormulaData D13;
			D13 = 100 * (MA(A, 52) / (MA(A, 52) + MA(B, 52)));
			D13.Name = "D13";
			D13.SetAttrs("ColorGreen");
			FormulaData D14;
			D14 = 100 * (MA(A, 56) / (MA(A, 56) + MA(B, 56)));
			D14.Name = "D14";
			D14.SetAttrs("ColorGreen");
			FormulaData D15;
			D15 = 100 * (MA(A, 60) / (MA(A, 60) + MA(B, 60)));
			D15.Name = "D15";
			D15.SetAttrs("ColorGreen");
			FormulaData D16;
			D16 = 100 * (MA(A, 64) / (MA(A, 64) + MA(B, 64)));
			D16.Name = "D16";
			D16.SetAttrs("ColorGreen");
			FormulaData D17;
			D17 = 100 * (MA(A, 68) / (MA(A, 68) + MA(B, 68)));
			D17.Name = "D17";
			D17.SetAttrs("ColorGreen");
			FormulaData D18;
			D18 = 100 * (MA(A, 72) / (MA(A, 72) + MA(B, 72)));
			D18.Name = "D18";
			D18.SetAttrs("ColorGreen");
			FormulaData D19;
			D19 = 100 * (MA(A, 76) / (MA(A, 76) + MA(B, 76)));
			D19.Name = "D19";
			D19.SetAttrs("ColorGreen");
			FormulaData D20;
			D20 = 100 * (MA(A, 80) / (MA(A, 80) + MA(B, 80)));
			D20.Name = "D20";
			D20.SetAttrs("ColorGreen");
			FormulaData A1;
			// A1 to A20 reduce each ratio to a flag: 1 at or above 50, and 0 below. A D1 of 75
			// gives A1 = 1, and exactly 50 also gives 1.
			A1 = IF(D1 >= 50, 1, 0);
			A1.Name = "A1";
			FormulaData A2;
			A2 = IF(D2 >= 50, 1, 0);
			A2.Name = "A2";
			FormulaData A3;
			A3 = IF(D3 >= 50, 1, 0);
			A3.Name = "A3";
			FormulaData A4;
			A4 = IF(D4 >= 50, 1, 0);
			A4.Name = "A4";
			FormulaData A5;
			A5 = IF(D5 >= 50, 1, 0);
			A5.Name = "A5";
			FormulaData A6;
			A6 = IF(D6 >= 50, 1, 0);
			A6.Name = "A6";
			FormulaData A7;
			A7 = IF(D7 >= 50, 1, 0);
			A7.Name = "A7";
			FormulaData A8;
			A8 = IF(D8 >= 50, 1, 0);
			A8.Name = "A8";
			FormulaData A9;
			A9 = IF(D9 >= 50, 1, 0);
			A9.Name = "A9";
			FormulaData A10;
			A10 = IF(D10 >= 50, 1, 0);
			A10.Name = "A10";
			FormulaData A11;
			A11 = IF(D11 >= 50, 1, 0);
			A11.Name = "A11";
			FormulaData A12;
			A12 = IF(D12 >= 50, 1, 0);
			A12.Name = "A12";
			FormulaData A13;
			A13 = IF(D13 >= 50, 1, 0);
			A13.Name = "A13";
			FormulaData A14;
			A14 = IF(D14 >= 50, 1, 0);
			A14.Name = "A14";
			FormulaData A15;
			A15 = IF(D15 >= 50, 1, 0);
			A15.Name = "A15";
			FormulaData A16;
			A16 = IF(D16 >= 50, 1, 0);
			A16.Name = "A16";
			FormulaData A17;
			A17 = IF(D17 >= 50, 1, 0);
			A17.Name = "A17";
			FormulaData A18;
			A18 = IF(D18 >= 50, 1, 0);
			A18.Name = "A18";
			FormulaData A19;
			A19 = IF(D19 >= 50, 1, 0);
			A19.Name = "A19";
			FormulaData A20;
			A20 = IF(D20 >= 50, 1, 0);
			A20.Name = "A20";
			FormulaData Total;
			// Counts the flags that are set, so Total runs from 0 to 20. With 13 of the twenty
			// ratios at or above 50, Total is 13.
			Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11
			+ A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA;
			// A 5-bar moving average of the count.
			TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			FormulaData Closeup;
			// Closeup and CloseDn are complements, and an unchanged close counts as Closeup. Every
			// colouring rule below splits on this pair.
			Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn;
			CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";
			FormulaData AA1;
			// DALDARA selects the colouring rule. DALDARA 1 compares Total with its previous value. DALDARA n
			// from 2 to 21 uses the single flag A(n-1), whose period is 4*(n-1). For example, DALDARA
			// 5 reads A4, the 16-bar reading. DALDARA 22 and 23 use the rules further down. DALDARA 0, or
			// any value not handled, leaves every AA series NaN, so no bar is coloured.
			AA1 = IF((DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK,
			IF((DALDARA == 2) & A1 == 0 & Closeup, STOCK,
			IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK,
			IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK, 
			IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK, 
			IF((DALDARA == 6) & A5 == 0 & Closeup, STOCK, 
			IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK, 
			IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK, 
			IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK, 
			IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK, 
			IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK, 
			IF((DALDARA == 12) & A11 == 0 & Closeup, STOCK, 
			IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK, 
			IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK, 
			IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK,  
			IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK, 
			IF((DALDARA == 17) & A16 == 0 & Closeup, STOCK, 
			IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK,
			IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK,
			IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK,
			IF((DALDARA == 21) & A20 == 0 & Closeup, STOCK,NaN)))))))))))))))))))));
			// AA1 and AA2 mark the bearish case: a falling Total for DALDARA 1, or a cleared flag for
			// DALDARA 2–21. AA3 and AA4 mark the matching bullish case. For a given DALDARA, exactly one
			// of these four is non-NaN on each bar.
			AA1.Name = "AA1";
			// In each colour pair here, the up-close series has a white body brush and the
			// down-close series a body in the outline colour, so each pair splits by Closeup and
			// CloseDn.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA2;
			// Repeats AA1's chain with CloseDn in place of Closeup, so for any bar and any DALDARA
			// at most one of AA1 and AA2 can be STOCK.
			AA2 = IF((DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK,
			IF((DALDARA == 2) & A1 == 0 & CloseDn, STOCK,
			IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK,
			IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK, 
			IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK, 
			IF((DALDARA == 6) & A5 == 0 & CloseDn, STOCK, 
			IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK, 
			IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK, 
			IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK, 
			IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK, 
			IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK, 
			IF((DALDARA == 12) & A11 == 0 & CloseDn, STOCK, 
			IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK, 
			IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK, 
			IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK,  
			IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK, 
			IF((DALDARA == 17) & A16 == 0 & CloseDn, STOCK, 
			IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK,
			IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK,
			IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK,
			IF((DALDARA == 21) & A20 == 0 & CloseDn, STOCK,NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA3;
			// Mirrors AA1: Total at or above its previous value for DALDARA 1, or the chosen flag
			// equal to 1 for DALDARA 2–21, on an up or unchanged close.
			AA3 = IF((DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK, 
			IF((DALDARA == 2) & A1 == 1 & Closeup, STOCK, 
			IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK,
			IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK,
			IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK,
			IF((DALDARA == 6) & A5 == 1 & Closeup, STOCK,
			IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK,
			IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK,
			IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK,
			IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK,
			IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK,
			IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK,
			IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK,
			IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK,
			IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK, 
			IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK,
			IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK,
			IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK,
			IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK,
			IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK,
			IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK,NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4;
			// Same conditions as AA3, restricted to bars where the close fell.
			AA4 = IF((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK, 
			IF((DALDARA == 2) & A1 == 1 & CloseDn, STOCK, 
			IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK,
			IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK,
			IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK,
			IF((DALDARA == 6) & A5 == 1 & CloseDn, STOCK,
			IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK,
			IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK,
			IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK,
			IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK,
			IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK,
			IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK,
			IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK,
			IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK,
			IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK, 
			IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK,
			IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK,
			IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK,
			IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK,
			IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK,
			IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK,NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA5;
			// DALDARA 22 colours by where the close sits against the pivot band. Red means below PLmn,
			// blue means at or above PLmx, and gold means between them (or on PLmn).
			AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, NaN);
			// The three DALDARA 22 conditions, below PLmn, at or above PLmx, and in between, are
			// disjoint because PLmn <= PLmx. With PLmn 100, PLmx 102 and a close of 101, the bar
			// falls in the gold case, AA9 or AA10. When PLmn equals PLmx, the gold case cannot
			// occur.
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6;
			AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7;
			AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8;
			AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA9;
			// A close exactly on PLmn lands here rather than in AA5/AA6, because those require
			// CLOSE < PLmn.
			AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10;
			AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			FormulaData AA11;
			// DALDARA 23 uses the same three-way split against the Tenkan/Kijun pair. MnTK is the
			// lower of the two lines and MxTK the higher.
			AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, NaN);
			// As with DALDARA 22, a close equal to MnTK goes to the gold pair AA15/AA16, and the
			// gold case is empty on bars where Tenkan equals Kijun.
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12;
			AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13;
			AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14;
			AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15;
			AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16;
			AA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Hides the value labels of all sixteen colouring series.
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
			// Returns 37 series. D1–D20, A1–A20, Total and the Closeup/CloseDn flags are not in
			// the list and reach the chart only through the AA conditions.
			return new FormulaPackage(new FormulaData[]{MID, HL, LL, HL2, LL2, Tenkan,
			Kijun, Chikou, SenkouA, SenkouB, LTK,
			GTK, LSAB, GSAB, LTK_SAB, GTK_SAB, DD, DD1,
			WD, PLgrn, PLgren, AA1, AA2, AA3, AA4, AA5, AA6,
			AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15,
			AA16}, "");
		}
		/// <summary>
		/// Display name reported for this formula.
		/// </summary>
		public override string LongName { get { return "Clouds"; } }
		public override string Description { get { return ""; } }
	}
}
