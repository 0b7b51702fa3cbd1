/*
 * Builds a price-chart overlay from one bar series: bands around a lagged typical-price average,
 * Ichimoku-style lines with shaded clouds, short typical-price averages with fills, and colour
 * sets for the price bars. Run stores the given provider in DataProvider before building any
 * series. It then derives every series in one pass and returns the drawable ones as a single
 * package. Thirty-four Butterworth filters of the open-close midpoint feed twenty up/down flags
 * and their sum. These, with the DALDARA value, choose the colour set each bar falls into. The
 * filters, flags and sum are not themselves returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// The public fields are the values Run reads. The constructor registers one parameter per
	/// field, with names matching apart from letter case.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_BMA_Minus_X3_BMA_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Bar count for both the midline average and the standard deviation of the close (default
		/// 60).
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiple of the close's standard deviation for the inner band pair.
		/// </summary>
		public double P1;
		/// <summary>
		/// Multiple of the close's standard deviation for the outer band pair.
		/// </summary>
		public double P2;
		/// <summary>
		/// Look-back for the Tenkan high-low midpoint (default 9).
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Look-back for Kijun. It is also the shift for both Senkou spans and for Chikou, and it
		/// is doubled for the SenkouB range.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// 0 leaves Chikou as NaN, so nothing is drawn; any other value plots the shifted close.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Colouring mode. 1 follows Total, 2 to 21 each follow one flag, 22 compares the close
		/// with DD and DD1, and 23 compares it with Tenkan and Kijun.
		/// </summary>
		public double DALDARA;

		public DALDARA_HK_OB20_BMA_Minus_X3_BMA_4_Thru_80_IC_BB60_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.INTEGER);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.INTEGER);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.INTEGER);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.INTEGER);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.INTEGER);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.INTEGER);
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.INTEGER);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Averages the typical price (high+low+close)/3 over BBN bars, then shifts it by one
			// bar, so the current bar never moves its own midline.
			var MID = REF(MA((HIGH + LOW + CLOSE) / 3, BBN), 1); MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The deviation term is not shifted, so it includes the current close while MID does
			// not. With MID 100, STDP 2, P1 1 and P2 2, the four lines are 102, 98, 104 and 96.
			var HIGHLINE = MID + P1 * STDP(CLOSE, BBN); HIGHLINE.Name = "HL";
			HIGHLINE.SetAttrs("Width2,ColorBlack");
			var LOWLINE = MID - P1 * STDP(CLOSE, BBN); LOWLINE.Name = "LL";
			LOWLINE.SetAttrs("Width2,ColorBlack");
			var HIGH2LINE = MID + P2 * STDP(CLOSE, BBN); HIGH2LINE.Name = "HL2";
			HIGH2LINE.SetAttrs("Width2,ColorBlack");
			var LOW2LINE = MID - P2 * STDP(CLOSE, BBN); LOW2LINE.Name = "LL2";
			LOW2LINE.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HIGHLINE, false);
			SETTEXTVISIBLE(LOWLINE, false);
			SETTEXTVISIBLE(HIGH2LINE, false);
			SETTEXTVISIBLE(LOW2LINE, false);
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. A 9-bar range
			// from 100 to 110 gives 105.
			var Tenkan = (HHV(HIGH, TENKANPERIOD) + LLV(LOW, TENKANPERIOD)) / 2; 
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			// Same midpoint rule as Tenkan, over KIJUNPERIOD bars.
			var Kijun = (HHV(HIGH, KIJUNPERIOD) + LLV(LOW, KIJUNPERIOD)) / 2; 
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// The negative offset reads the close KIJUNPERIOD bars ahead, so each close appears
			// that many bars to the left. The newest KIJUNPERIOD bars have no later close to show.
			var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(CLOSE, -KIJUNPERIOD)); 
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// The lower and upper of the Tenkan/Kijun pair. They bound the G1/G2 fills and the
			// mode 23 tests.
			var MnTK = MIN(Tenkan, Kijun); 
			MnTK.Name = "MnTK";
			var MxTK = MAX(Tenkan, Kijun); 
			MxTK.Name = "MxTK";
			var BLTK = (Tenkan >= Kijun); 
			BLTK.Name = "BLTK";
			var BRTK = (Tenkan < Kijun); 
			BRTK.Name = "BRTK"; 
			// Averages Tenkan and Kijun, then takes that value KIJUNPERIOD bars back. With 26,
			// each bar shows the average computed 26 bars earlier.
			var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); 
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// High-low midpoint over twice the Kijun look-back (52 by default), shifted back by
			// the same KIJUNPERIOD as SenkouA.
			var SenkouB = REF((HHV(HIGH, 2 * KIJUNPERIOD) + LLV(LOW, 2 * KIJUNPERIOD)) / 2,KIJUNPERIOD); 
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			// Cloud bottom and top, used only as bounds for the G1 and G2 fills.
			var MnSAB = MIN(SenkouA, SenkouB); 
			MnSAB.Name = "MnSAB";
			var MxSAB = MAX(SenkouA, SenkouB); 
			MxSAB.Name = "MxSAB";
			var BLSAB = (SenkouA >= SenkouB); 
			BLSAB.Name = "BLSAB";
			var BRSAB = (SenkouA < SenkouB); 
			BRSAB.Name = "BRSAB";
			// G1 shades from the cloud top up to the lower Tenkan/Kijun line, and only when both
			// lines clear the whole cloud. G2 mirrors this below the cloud bottom.
			var G1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			G1.SetAttrs("Brush#307FFF00");
			var G2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); 
			G2.SetAttrs("Brush#30F4A460");
			// B1 and R1 fill the same pair of bounds and differ only in which span is higher.
			// Equal spans satisfy neither test, so nothing is filled there.
			var B1 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); 
			B1.SetAttrs("Brush#300000FF");
			var R1 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); 
			R1.SetAttrs("Brush#30FF0000");
			// Same split as B1/R1, applied to Tenkan against Kijun.
			var Pnk = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); 
			Pnk.SetAttrs("Brush#3500FFFF"); 
			var Pur = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); 
			Pur.SetAttrs("Brush#30FF00FF"); 
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);
			// Three-bar typical-price average, shifted one bar.
			var DD = REF(MA((HIGH + LOW + CLOSE) / 3, 3), 1); 
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			// DD1 is DD one bar further back, so DD against DD1 shows whether the short average
			// rose.
			var DD1 = REF(DD, 1); 
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// Fifteen-bar typical-price average with the same one-bar shift. Only WD's own line
			// uses it.
			var WD = REF(MA((HIGH + LOW + CLOSE) / 3, 15), 1); 
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// Range spanned by DD and DD1 for mode 22. DD 101 with DD1 99 gives PLmx 101 and PLmn
			// 99.
			var PLmx = MAX(DD, DD1); 
			PLmx.Name = "PLmx";
			var PLmn = MIN(DD, DD1); 
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// Y2 fills when DD rose and Y3 when it fell. Equal values fill neither.
			var Y2 = FILLRGN(DD > DD1, DD, DD1);
			Y2.SetAttrs("Brush#5000FF00");
			var Y3 = FILLRGN(DD < DD1, DD, DD1);
			Y3.SetAttrs("Brush#80008000");
			// Every filter smooths (open+close)/2. Periods climb by 4 from 4 to 84 (B1L to B21L),
			// then by 12 from 96 to 240 (B22L to B34L).
			var B1L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 4);
			B1L.Name = "B1";
			var B2L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
			B2L.Name = "B2";
			var B3L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
			B3L.Name = "B3";
			var B4L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 16);
			B4L.Name = "B4";
			var B5L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
			B5L.Name = "B5";
			var B6L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24);
			B6L.Name = "B6";
			var B7L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 28);
			B7L.Name = "B7";
			var B8L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 32);
			B8L.Name = "B8";
			var B9L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36);
			B9L.Name = "B9";
			var B10L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
			B10L.Name = "B10";
			var B11L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 44);
			B11L.Name = "B11";
			var B12L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48);
			B12L.Name = "B12";
			var B13L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 52);
			B13L.Name = "B13";
			var B14L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 56);
			B14L.Name = "B14";
			var B15L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
			B15L.Name = "B15";
			var B16L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 64);
			B16L.Name = "B16";
			var B17L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 68);
			B17L.Name = "B17";
			var B18L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72);
			B18L.Name = "B18";
			var B19L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 76);
			B19L.Name = "B19";
			var B20L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80);
			B20L.Name = "B20";
			var B21L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 84);
			B21L.Name = "B21";
			var B22L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 96);
			B22L.Name = "B22";
			var B23L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 108);
			B23L.Name = "B23";
			var B24L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120);
			B24L.Name = "B24";
			var B25L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 132);
			B25L.Name = "B25";
			var B26L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 144);
			B26L.Name = "B26";
			var B27L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 156);
			B27L.Name = "B27";
			var B28L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 168);
			B28L.Name = "B28";
			var B29L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 180);
			B29L.Name = "B29";
			var B30L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 192);
			B30L.Name = "B30";
			var B31L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 204);
			B31L.Name = "B31";
			var B32L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 216);
			B32L.Name = "B32";
			var B33L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 228);
			B33L.Name = "B33";
			var B34L = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 240);
			B34L.Name = "B34";
			// Each flag nk is 1 when the filter of period 4k is strictly above the filter of
			// period 12k, and 0 otherwise, including on a tie. For n1 that is 4 against 12; for n8
			// it is 32 (B8L) against 96 (B22L).
			var n1 = IF((B1L - B3L) > 0, 1, 0);
			n1.Name = "A1";
			var n2 = IF((B2L - B6L) > 0, 1, 0);
			n2.Name = "A2";
			var n3 = IF((B3L - B9L) > 0, 1, 0);
			n3.Name = "A3";
			var n4 = IF((B4L - B12L) > 0, 1, 0);
			n4.Name = "A4";
			var n5 = IF((B5L - B15L) > 0, 1, 0);
			n5.Name = "A5";
			var n6 = IF((B6L - B18L) > 0, 1, 0);
			n6.Name = "A6";
			var n7 = IF((B7L - B21L) > 0, 1, 0);
			n7.Name = "A7";
			var n8 = IF((B8L - B22L) > 0, 1, 0);
			n8.Name = "A8";
			var n9 = IF((B9L - B23L) > 0, 1, 0);
			n9.Name = "A9";
			var n10 = IF((B10L - B24L) > 0, 1, 0);
			n10.Name = "A10";
			var n11 = IF((B11L - B25L) > 0, 1, 0);
			n11.Name = "A11";
			var n12 = IF((B12L - B26L) > 0, 1, 0);
			n12.Name = "A12";
			var n13 = IF((B13L - B27L) > 0, 1, 0);
			n13.Name = "A13";
			var n14 = IF((B14L - B28L) > 0, 1, 0);
			n14.Name = "A14";
			var n15 = IF((B15L - B29L) > 0, 1, 0);
			n15.Name = "A15";
			var n16 = IF((B16L - B30L) > 0, 1, 0);
			n16.Name = "A16";
			var n17 = IF((B17L - B31L) > 0, 1, 0);
			n17.Name = "A17";
			var n18 = IF((B18L - B32L) > 0, 1, 0);
			n18.Name = "A18";
			var n19 = IF((B19L - B33L) > 0, 1, 0);
			n19.Name = "A19";
			var n20 = IF((B20L - B34L) > 0, 1, 0);
			n20.Name = "A20";
			// Counts the set flags, so Total runs from 0 to 20. If 13 of the short filters sit
			// above their triple-period partners, Total is 13.
			var Total = n1 + n2 + n3 + n4 + n5 + n6 + n7 + n8 + n9 + n10 + n11 +
				   n12 + n13 + n14 + n15 + n16 + n17 + n18 + n19 + n20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// The >= test makes an unchanged close count as up. CloseDn takes the strict opposite,
			// so a bar with both closes known falls in exactly one of the two.
			var Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			var CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";
			// Only one branch of the nested IF can match, since DALDARA equals one value, so the order
			// of the branches does not matter. For DALDARA 0, 22 or 23 every branch fails and the
			// series is NaN, so no bar of this colour is drawn. Modes 2 to 21 read flags n1 to
			// n19, one step behind the mode number, and n20 is read by mode 21.
			var CC8 = IF((DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & n1 == 0 & Closeup, STOCK, IF((DALDARA == 3) & n2 == 0 & Closeup, STOCK, IF((DALDARA == 4) & n3 == 0 & Closeup, STOCK, IF((DALDARA == 5) & n4 == 0 & Closeup, STOCK, IF((DALDARA == 6) & n5 == 0 & Closeup, STOCK, IF((DALDARA == 7) & n6 == 0 & Closeup, STOCK, IF((DALDARA == 8) & n7 == 0 & Closeup, STOCK, IF((DALDARA == 9) & n8 == 0 & Closeup, STOCK, IF((DALDARA == 10) & n9 == 0 & Closeup, STOCK, IF((DALDARA == 11) & n10 == 0 & Closeup, STOCK, IF((DALDARA == 12) & n11 == 0 & Closeup, STOCK, IF((DALDARA == 13) & n12 == 0 & Closeup, STOCK, IF((DALDARA == 14) & n13 == 0 & Closeup, STOCK, IF((DALDARA == 15) & n14 == 0 & Closeup, STOCK, IF((DALDARA == 16) & n15 == 0 & Closeup, STOCK, IF((DALDARA == 17) & n16 == 0 & Closeup, STOCK, IF((DALDARA == 18) & n17 == 0 & Closeup, STOCK, IF((DALDARA == 19) & n18 == 0 & Closeup, STOCK, IF((DALDARA == 20) & n19 == 0 & Closeup, STOCK, IF((DALDARA == 21) & n20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			// CC8 and CC9 take the bars judged down in the chosen mode (Total fell, or the chosen
			// flag is 0). CC11 and CC12 take the opposite case. In modes 1 to 21, each bar with
			// known closes lands in exactly one of the four.
			CC8.Name = "AA1";
			// Up-close bars get a white body with a coloured outline, and down-close bars a body
			// filled in the same colour. Every pair of colour sets below follows this pattern.
			CC8.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			var CC9 = IF((DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & n1 == 0 & CloseDn, STOCK, IF((DALDARA == 3) & n2 == 0 & CloseDn, STOCK, IF((DALDARA == 4) & n3 == 0 & CloseDn, STOCK, IF((DALDARA == 5) & n4 == 0 & CloseDn, STOCK, IF((DALDARA == 6) & n5 == 0 & CloseDn, STOCK, IF((DALDARA == 7) & n6 == 0 & CloseDn, STOCK, IF((DALDARA == 8) & n7 == 0 & CloseDn, STOCK, IF((DALDARA == 9) & n8 == 0 & CloseDn, STOCK, IF((DALDARA == 10) & n9 == 0 & CloseDn, STOCK, IF((DALDARA == 11) & n10 == 0 & CloseDn, STOCK, IF((DALDARA == 12) & n11 == 0 & CloseDn, STOCK, IF((DALDARA == 13) & n12 == 0 & CloseDn, STOCK, IF((DALDARA == 14) & n13 == 0 & CloseDn, STOCK, IF((DALDARA == 15) & n14 == 0 & CloseDn, STOCK, IF((DALDARA == 16) & n15 == 0 & CloseDn, STOCK, IF((DALDARA == 17) & n16 == 0 & CloseDn, STOCK, IF((DALDARA == 18) & n17 == 0 & CloseDn, STOCK, IF((DALDARA == 19) & n18 == 0 & CloseDn, STOCK, IF((DALDARA == 20) & n19 == 0 & CloseDn, STOCK, IF((DALDARA == 21) & n20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			CC9.Name = "AA2";
			CC9.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Mode 1 uses >= here, the complement of the < test in CC8 and CC9. Total 12 after 12
			// goes blue, while 11 after 12 goes dark red.
			var CC11 = IF((DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & n1 == 1 & Closeup, STOCK, IF((DALDARA == 3) & n2 == 1 & Closeup, STOCK, IF((DALDARA == 4) & n3 == 1 & Closeup, STOCK, IF((DALDARA == 5) & n4 == 1 & Closeup, STOCK, IF((DALDARA == 6) & n5 == 1 & Closeup, STOCK, IF((DALDARA == 7) & n6 == 1 & Closeup, STOCK, IF((DALDARA == 8) & n7 == 1 & Closeup, STOCK, IF((DALDARA == 9) & n8 == 1 & Closeup, STOCK, IF((DALDARA == 10) & n9 == 1 & Closeup, STOCK, IF((DALDARA == 11) & n10 == 1 & Closeup, STOCK, IF((DALDARA == 12) & n11 == 1 & Closeup, STOCK, IF((DALDARA == 13) & n12 == 1 & Closeup, STOCK, IF((DALDARA == 14) & n13 == 1 & Closeup, STOCK, IF((DALDARA == 15) & n14 == 1 & Closeup, STOCK, IF((DALDARA == 16) & n15 == 1 & Closeup, STOCK, IF((DALDARA == 17) & n16 == 1 & Closeup, STOCK, IF((DALDARA == 18) & n17 == 1 & Closeup, STOCK, IF((DALDARA == 19) & n18 == 1 & Closeup, STOCK, IF((DALDARA == 20) & n19 == 1 & Closeup, STOCK, IF((DALDARA == 21) & n20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			CC11.Name = "AA3";
			CC11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var CC12 = IF((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & n1 == 1 & CloseDn, STOCK, IF((DALDARA == 3) & n2 == 1 & CloseDn, STOCK, IF((DALDARA == 4) & n3 == 1 & CloseDn, STOCK, IF((DALDARA == 5) & n4 == 1 & CloseDn, STOCK, IF((DALDARA == 6) & n5 == 1 & CloseDn, STOCK, IF((DALDARA == 7) & n6 == 1 & CloseDn, STOCK, IF((DALDARA == 8) & n7 == 1 & CloseDn, STOCK, IF((DALDARA == 9) & n8 == 1 & CloseDn, STOCK, IF((DALDARA == 10) & n9 == 1 & CloseDn, STOCK, IF((DALDARA == 11) & n10 == 1 & CloseDn, STOCK, IF((DALDARA == 12) & n11 == 1 & CloseDn, STOCK, IF((DALDARA == 13) & n12 == 1 & CloseDn, STOCK, IF((DALDARA == 14) & n13 == 1 & CloseDn, STOCK, IF((DALDARA == 15) & n14 == 1 & CloseDn, STOCK, IF((DALDARA == 16) & n15 == 1 & CloseDn, STOCK, IF((DALDARA == 17) & n16 == 1 & CloseDn, STOCK, IF((DALDARA == 18) & n17 == 1 & CloseDn, STOCK, IF((DALDARA == 19) & n18 == 1 & CloseDn, STOCK, IF((DALDARA == 20) & n19 == 1 & CloseDn, STOCK, IF((DALDARA == 21) & n20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			CC12.Name = "AA4";
			CC12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 22 splits the close against the DD/DD1 range. With PLmn 99 and PLmx 101, a
			// close of 98 is red, 100 is gold and 101 is blue. If DD equals DD1, the gold band is
			// empty.
			var CC13 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			CC13.Name = "AA5";
			CC13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var CC14 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			CC14.Name = "AA6";
			CC14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var CC15 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			CC15.Name = "AA7";
			CC15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var CC16 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			CC16.Name = "AA8";
			CC16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// A close exactly on PLmn, below PLmx, is gold. A close equal to PLmx goes to CC15 or
			// CC16 through the >= test.
			var CC17 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			CC17.Name = "AA9";
			CC17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var CC18 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			CC18.Name = "AA10";
			CC18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
			// Mode 23 applies the same three-way split against the Tenkan/Kijun pair. A close
			// below both lines is red, and one at or above both is blue.
			var CC19 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			CC19.Name = "AA11";
			CC19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
			var CC20 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			CC20.Name = "AA12";
			CC20.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
			var CC21 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			CC21.Name = "AA13";
			CC21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
			var CC22 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			CC22.Name = "AA14";
			CC22.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
			// A close exactly on MnTK, below MxTK, is gold. When Tenkan equals Kijun the gold
			// band is empty.
			var CC23 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			CC23.Name = "AA15";
			CC23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
			var CC24 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			CC24.Name = "AA16";
			CC24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
			SETTEXTVISIBLE(CC8, false);
			SETTEXTVISIBLE(CC9, false);
			SETTEXTVISIBLE(CC11, false);
			SETTEXTVISIBLE(CC12, false);
			SETTEXTVISIBLE(CC13, false);
			SETTEXTVISIBLE(CC14, false);
			SETTEXTVISIBLE(CC15, false);
			SETTEXTVISIBLE(CC16, false);
			SETTEXTVISIBLE(CC17, false);
			SETTEXTVISIBLE(CC18, false);
			SETTEXTVISIBLE(CC19, false);
			SETTEXTVISIBLE(CC20, false);
			SETTEXTVISIBLE(CC21, false);
			SETTEXTVISIBLE(CC22, false);
			SETTEXTVISIBLE(CC23, false);
			SETTEXTVISIBLE(CC24, false);
			// Returns 37 series in drawing order. Intermediate series such as the filters, flags,
			// Total, Closeup, CloseDn and the min/max bounds shape only these results and are not
			// returned.
			return new FormulaPackage(new FormulaData[]
			{
				MID, HIGHLINE, LOWLINE, HIGH2LINE, LOW2LINE, Tenkan, Kijun, Chikou, SenkouA,
				SenkouB, G1, G2, B1, R1, Pnk, Pur, DD, DD1, WD, Y2, Y3, CC8, CC9, CC11, CC12,
				CC13, CC14, CC15, CC16, CC17, CC18, CC19, CC20, CC21, CC22, CC23, CC24
			},"");
		}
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
