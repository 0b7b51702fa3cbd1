/*
 * Builds a price-chart overlay: bands around a lagged average of typical price, the Ichimoku lines
 * with shaded regions between them, two short lagged averages with their own fills, and a set of
 * bar-colouring series. Run reads the input fields declared in the constructor and turns the bar
 * data into series expressions in a single pass, then returns them together in one FormulaPackage.
 * The DALDARA input picks the colouring rule: 1 to 21 colour by the slope of twenty Butterworth
 * filters of the open-close midpoint, 22 by the close against two lagged three-bar averages, and
 * 23 by the close against the Tenkan-Kijun range. Each colouring series carries the bar only where
 * its test holds and is NaN elsewhere, so bars are drawn only in the matching colour.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// The constructor declares the inputs and Run computes every series from them on each call.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Buttered_MA_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Window length for both the band average and the standard deviation; the default is 60.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier on the standard deviation for the inner bands HL and LL; the default is 1.
		/// </summary>
		public double P1;
		/// <summary>
		/// Multiplier for the outer bands HL2 and LL2; the default is 2.
		/// </summary>
		public double P2;
		/// <summary>
		/// Window of the highest-high and lowest-low midpoint that gives Tenkan; the default is 9.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Window for Kijun, the bar shift applied to both Senkou lines and the Chikou line, and
		/// half the SenkouB window; with the default 26, SenkouB spans 52 bars.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Run compares this to 0: 0 leaves Chikou as NaN, and any other value draws the shifted
		/// close.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Selects the bar-colouring rule through exact equality tests, so a non-integer value such
		/// as 2.5 matches no rule and leaves every colouring series NaN.
		/// </summary>
		public double DALDARA;
		public DALDARA_HK_OB20_Buttered_MA_4_Thru_80_IC_BB60_PL_Dots()
		{
			// The last two strings look like a lower and upper bound; DALDARA allows 0 to 23, but only
			// 1 to 23 change the bar colouring.
			AddParam("BBN", "60", "10", "100");
			AddParam("P1", "1", ".8", "3");
			AddParam("P2", "2", "1.8", "4");
			AddParam("TenkanPeriod", "9", "0", "100");
			AddParam("KijunPeriod", "26", "0", "100");
			// The default 0 keeps Chikou hidden until this input is changed.
			AddParam("Chikou_Plt", "0", "0", "1");
			AddParam("DALDARA", "2", "0", "23");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, because every expression below reads price data
			// such as H, L, C, OPEN and CLOSE.
			DataProvider = DP;

			// Average of typical price (H+L+C)/3 over BBN bars, lagged one bar by REF, so the
			// centre line at a bar uses only earlier bars.
			var MID = REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The band width comes from the spread of CLOSE, not of typical price; with MID 100,
			// STDP 2 and P1 1, HL is 102 and LL is 98, and with P2 2, HL2 and LL2 are 104 and 96.
			var HL = MID + P1 * STDP(CLOSE, BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			var LL = MID - P1 * STDP(CLOSE, BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			var HL2 = MID + P2 * STDP(CLOSE, BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			var LL2 = MID - P2 * STDP(CLOSE, BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");

			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);

			// Midpoint of the highest high and lowest low over TENKANPERIOD bars; a 9-bar high of
			// 110 and low of 90 gives 100.
			var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// The shift is the negative of KIJUNPERIOD, opposite in direction to the positive
			// shift used for the Senkou lines.
			var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK are the lower and upper of Tenkan and Kijun; they feed FILL1, FILL2
			// and the DALDARA 23 colouring.
			var MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			var MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			var BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
			var BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";
			// Midpoint of Tenkan and Kijun, shifted by KIJUNPERIOD bars through REF.
			var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// Same midpoint rule as Tenkan and Kijun over twice the Kijun window, then shifted by
			// the same KIJUNPERIOD bars as SenkouA.
			var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			// MnSAB and MxSAB are the bottom and top of the cloud between SenkouA and SenkouB,
			// used by FILL1 and FILL2.
			var MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			var MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			var BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
			var BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";

			// Shades from the lower of Tenkan and Kijun down to the cloud top, only on bars where
			// both lines sit wholly above the cloud.
			var FILL1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			FILL1.SetAttrs("Brush#307FFF00");
			// The mirror case: shades from the cloud bottom down to the upper of Tenkan and Kijun
			// when both lines are wholly below the cloud.
			var FILL2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			FILL2.SetAttrs("Brush#30F4A460");
			// FILL3 and FILL4 shade the cloud with separate brushes by which Senkou line is
			// higher; on bars where the two are equal neither fill applies.
			var FILL3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			FILL3.SetAttrs("Brush#300000FF");
			var FILL4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			FILL4.SetAttrs("Brush#30FF0000");
			// FILL5 and FILL6 shade between Tenkan and Kijun the same way, so a bar where the two
			// lines are equal gets neither fill.
			var FILL5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			FILL5.SetAttrs("Brush#3500FFFF");
			var FILL6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			FILL6.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			// Three-bar average of typical price lagged one bar; DD1 lags it one more, so the pair
			// compares the two most recent lagged values.
			var DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			var DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// Fifteen-bar average of typical price, also lagged one bar.
			var WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");

			// PLmx and PLmn are the upper and lower of DD and DD1; the DALDARA 22 colouring tests
			// the close against them.
			var PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			var PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);

			// FILL7 marks a rising DD and FILL8 a falling one; when DD equals DD1 no fill is
			// drawn.
			var FILL7 = FILLRGN(DD > DD1, DD, DD1);
			FILL7.SetAttrs("Brush#5000FF00");
			var FILL8 = FILLRGN(DD < DD1, DD, DD1);
			FILL8.SetAttrs("Brush#80008000");

			// Twenty two-pole Butterworth filters of the open-close midpoint, with periods running
			// from 4 to 80 in steps of 4; B(n) uses period 4n.
			var B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 4);
			B1.Name = "B1";
			var B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
			B2.Name = "B2";
			var B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
			B3.Name = "B3";
			var B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 16);
			B4.Name = "B4";
			var B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
			B5.Name = "B5";
			var B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24);
			B6.Name = "B6";
			var B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 28);
			B7.Name = "B7";
			var B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 32);
			B8.Name = "B8";
			var B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36);
			B9.Name = "B9";
			var B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
			B10.Name = "B10";
			var B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 44);
			B11.Name = "B11";
			var B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48);
			B12.Name = "B12";
			var B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 52);
			B13.Name = "B13";
			var B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 56);
			B14.Name = "B14";
			var B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
			B15.Name = "B15";
			var B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 64);
			B16.Name = "B16";
			var B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 68);
			B17.Name = "B17";
			var B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72);
			B18.Name = "B18";
			var B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 76);
			B19.Name = "B19";
			var B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80);
			B20.Name = "B20";

			// Each A flag is 1 when its filter is at or above its value one bar back and 0
			// otherwise, so a flat filter counts as rising.
			var A1 = IF(B1 >= REF(B1, 1), 1, 0); A1.Name = "A1";
			var A2 = IF(B2 >= REF(B2, 1), 1, 0); A2.Name = "A2";
			var A3 = IF(B3 >= REF(B3, 1), 1, 0); A3.Name = "A3";
			var A4 = IF(B4 >= REF(B4, 1), 1, 0); A4.Name = "A4";
			var A5 = IF(B5 >= REF(B5, 1), 1, 0); A5.Name = "A5";
			var A6 = IF(B6 >= REF(B6, 1), 1, 0); A6.Name = "A6";
			var A7 = IF(B7 >= REF(B7, 1), 1, 0); A7.Name = "A7";
			var A8 = IF(B8 >= REF(B8, 1), 1, 0); A8.Name = "A8";
			var A9 = IF(B9 >= REF(B9, 1), 1, 0); A9.Name = "A9";
			var A10 = IF(B10 >= REF(B10, 1), 1, 0); A10.Name = "A10";
			var A11 = IF(B11 >= REF(B11, 1), 1, 0); A11.Name = "A11";
			var A12 = IF(B12 >= REF(B12, 1), 1, 0); A12.Name = "A12";
			var A13 = IF(B13 >= REF(B13, 1), 1, 0); A13.Name = "A13";
			var A14 = IF(B14 >= REF(B14, 1), 1, 0); A14.Name = "A14";
			var A15 = IF(B15 >= REF(B15, 1), 1, 0); A15.Name = "A15";
			var A16 = IF(B16 >= REF(B16, 1), 1, 0); A16.Name = "A16";
			var A17 = IF(B17 >= REF(B17, 1), 1, 0); A17.Name = "A17";
			var A18 = IF(B18 >= REF(B18, 1), 1, 0); A18.Name = "A18";
			var A19 = IF(B19 >= REF(B19, 1), 1, 0); A19.Name = "A19";
			var A20 = IF(B20 >= REF(B20, 1), 1, 0); A20.Name = "A20";

			// Count of rising filters, from 0 to 20; if 13 of the 20 flags are 1, Total is 13.
			var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// Five-bar average of the rising-filter count.
			var TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Closeup and CloseDn split every bar with a prior close, so within one DALDARA mode each
			// bar matches at most one of the up or down series.
			var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
			// The strict less-than here and the at-or-above test in Closeup mean an unchanged
			// close counts as up.
			var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
			// Only one DALDARA value can match, so at most one branch fires; DALDARA 1 uses the bar-to-bar
			// change of Total, 2 to 21 use the slope flag A(DALDARA-1), and any other value, including
			// 0, 22 and 23, yields NaN and leaves AA1 to AA4 undrawn.
			var AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
				IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
				IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK,
				IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK,
				IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK,
				IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK,
				IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK,
				IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK,
				IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK,
				IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK,
				IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK,
				IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK,
				IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK,
				IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK,
				IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK,
				IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK,
				IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK,
				IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK,
				IF((DALDARA == 19 & A18 == 0 & Closeup), STOCK,
				IF((DALDARA == 20 & A19 == 0 & Closeup), STOCK,
				IF((DALDARA == 21 & A20 == 0 & Closeup), STOCK, double.NaN)))))))))))))))))))));
			// AA1 and AA2 share the dark-red line colour and differ only in brush, so under the
			// falling test, up and down closes are told apart by fill; for example, DALDARA 5
			// reads A4, the 16-period filter, and a bar where B4 fell and the close rose goes to
			// AA1.
			AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// AA2 repeats the AA1 conditions with CloseDn in place of Closeup; AA3 and AA4 below
			// use the rising test, Total not falling or A equal to 1, so the four series together
			// cover each bar under DALDARA 1 to 21.
			var AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
				IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
				IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK,
				IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK,
				IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK,
				IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK,
				IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK,
				IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK,
				IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK,
				IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK,
				IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK,
				IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK,
				IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK,
				IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK,
				IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK,
				IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK,
				IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK,
				IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK,
				IF((DALDARA == 19 & A18 == 0 & CloseDn), STOCK,
				IF((DALDARA == 20 & A19 == 0 & CloseDn), STOCK,
				IF((DALDARA == 21 & A20 == 0 & CloseDn), STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// For DALDARA 1, a Total of 14 after 12 is rising and picks AA3 or AA4, while 12 after
			// 14 picks AA1 or AA2.
			var AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
				IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
				IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK,
				IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK,
				IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK,
				IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK,
				IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK,
				IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK,
				IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK,
				IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK,
				IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK,
				IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK,
				IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK,
				IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK,
				IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK,
				IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK,
				IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK,
				IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK,
				IF((DALDARA == 19 & A18 == 1 & Closeup), STOCK,
				IF((DALDARA == 20 & A19 == 1 & Closeup), STOCK,
				IF((DALDARA == 21 & A20 == 1 & Closeup), STOCK, double.NaN)))))))))))))))))))));
			// AA3 and AA4 use blue lines and mark bars whose chosen filter or filter count is
			// rising.
			AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
				IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
				IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK,
				IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK,
				IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK,
				IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK,
				IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK,
				IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK,
				IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK,
				IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK,
				IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK,
				IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK,
				IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK,
				IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK,
				IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK,
				IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK,
				IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK,
				IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK,
				IF((DALDARA == 19 & A18 == 1 & CloseDn), STOCK,
				IF((DALDARA == 20 & A19 == 1 & CloseDn), STOCK,
				IF((DALDARA == 21 & A20 == 1 & CloseDn), STOCK, double.NaN)))))))))))))))))))));
			// AA4 is the only one of the four with a filled blue brush, which marks a
			// rising-filter bar with a falling close.
			AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// With DALDARA 22, bars are coloured by where the close sits against the two most recent
			// lagged three-bar averages: below both, at or above both, or between (or on PLmn).
			var AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// AA5 and AA6 are the red pair: close below both DD and DD1, with AA5 for an up close
			// and AA6 for a down close.
			var AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// AA7 and AA8 are the blue pair: close at or above both DD and DD1; a close exactly on
			// PLmx is blue.
			var AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// A close exactly on PLmn, below PLmx, is gold.
			var AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			// If DD equals DD1, PLmn equals PLmx and this middle range is empty, so every bar is
			// red or blue.
			var AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 23 applies the same three-way split against the Tenkan-Kijun range; a close
			// exactly on MnTK, below MxTK, is gold.
			var AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// AA11 and AA12 mark closes below both Tenkan and Kijun.
			var AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// AA13 and AA14 mark closes at or above both lines; a close exactly on MxTK is blue.
			var AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			// When Tenkan equals Kijun the gold range is empty, so only red and blue bars appear.
			var AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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
			// Hands back the bands, Ichimoku lines, fills, short averages and all sixteen
			// colouring series as one package; each series not listed here is only an intermediate
			// for the listed ones.
			return new FormulaPackage(MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FILL1, FILL2, FILL3, FILL4, FILL5, FILL6, DD, DD1, WD, FILL7, FILL8, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16);
		}

		/// <summary>
		/// Display name of the indicator.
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
				// No description text is supplied.
				return "";
			}
		}

	}
}
