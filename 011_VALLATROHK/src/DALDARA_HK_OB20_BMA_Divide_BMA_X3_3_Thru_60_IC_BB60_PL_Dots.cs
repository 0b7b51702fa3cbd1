/*
 * Builds a chart overlay from one bar series: deviation bands around a lagged average, an
 * Ichimoku-style cloud, a short pivot average pair and colour-coded candles. Run builds every
 * series in dependency order through the framework's series operators and returns them together in
 * one package. Twenty trend flags come from comparing 2-pole Butterworth filters of each bar's
 * open/close midpoint at periods three times apart. Their sum, or one flag alone, drives the
 * candle colouring. DALDARA selects one of 23 colouring rules, and each of the sixteen candle
 * series is NaN on every bar its rule does not claim.
 */
using System.Windows;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_BMA_Divide_BMA_X3_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Window for the typical-price average behind MID and for the population standard
		/// deviation of closes that sets the width of all four bands.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Deviation multiple for the inner bands HL and LL.
		/// </summary>
		public double P1;
		/// <summary>
		/// Deviation multiple for the outer bands HL2 and LL2; values above P1 put these bands
		/// outside the inner pair.
		/// </summary>
		public double P2;
		/// <summary>
		/// Lookback of the high/low midpoint that forms Tenkan.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Lookback of Kijun, the forward shift of both Senkou lines, the backward shift of Chikou
		/// and half the Senkou B window, so changing it moves all four.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Compared with exactly 0: at 0 Chikou is NaN on every bar, and any other value draws it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Compared with == in every candle rule, so a fractional value such as 2.5 matches no rule
		/// and leaves all candles uncoloured.
		/// </summary>
		public double DALDARA;

		public DALDARA_HK_OB20_BMA_Divide_BMA_X3_3_Thru_60_IC_BB60_PL_Dots()
		{
			this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Generic);
			this.AddParam("P1", "1", ".8", "3", "", FormulaParamType.Generic);
			this.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Generic);
			// With Tenkan 9 and Kijun 26, Senkou B spans 52 bars and both Senkou lines shift
			// forward 26 bars.
			this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Generic);
			this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Generic);
			this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Generic);
			// DALDARA picks the bar colouring rule: 1 uses the Total trend, 2 to 21 use one flag each,
			// 22 uses pivot position, 23 uses Tenkan/Kijun position. Outside 1 to 23 no bar is
			// coloured.
			this.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Generic);
		}

		/// <summary>
		/// Sets the data provider before any series is built, then derives each series from ones
		/// defined above it, so the order of these lines matters.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// REF(..., 1) takes the previous bar's BBN-bar average of typical price (H+L+C)/3, so
			// the current bar never enters its own midline.
			FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
			// Only MID is lagged; the deviation term uses STDP of closes up to the current bar.
			// Example: MID 100, deviation 2 and P1 1 give HL 102 and LL 98, and P2 2 gives HL2 104
			// and LL2 96.
			FormulaData HL = MID + P1 * STDP(CLOSE, BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL = MID - P1 * STDP(CLOSE, BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
			FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);
			// Midpoint of the highest high and lowest low over the lookback; a 9-bar high of 110
			// and low of 100 give Tenkan 105.
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
			// A negative offset reads forward, so each bar carries the close from KIJUNPERIOD bars
			// later and the close is drawn that many bars to the left.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK are the lower and upper of Tenkan and Kijun, used by the T1/T2 fills
			// and by mode 23.
			FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
			FormulaData BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
			FormulaData BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";
			// REF by KIJUNPERIOD moves the Tenkan/Kijun average forward that many bars, so each
			// bar shows the value from KIJUNPERIOD bars earlier.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
			// The window is 2*KIJUNPERIOD, 52 bars when Kijun is 26, and the result is then
			// shifted forward like Senkou A.
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
			// Bottom and top of the cloud, whichever Senkou line is lower or higher on each bar.
			FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
			FormulaData BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
			FormulaData BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";
			// Fills between MnTK and the cloud top only while both Tenkan and Kijun sit above the
			// cloud; T2 mirrors this below the cloud bottom.
			FormulaData T1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); T1.SetAttrs("Brush#307FFF00");
			FormulaData T2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); T2.SetAttrs("Brush#30F4A460");
			// T3 and T4 split the cloud fill by which Senkou line leads, and T5 and T6 do the same
			// for Tenkan and Kijun; on bars where a pair is equal, neither of its fills is drawn.
			FormulaData T3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); T3.SetAttrs("Brush#300000FF");
			FormulaData T4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); T4.SetAttrs("Brush#30FF0000");
			FormulaData T5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); T5.SetAttrs("Brush#3500FFFF");
			FormulaData T6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); T6.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);
			// Previous bar's 3-bar typical-price average; DD1 shifts it one more bar, so the pair
			// holds the last two values of the same average.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
			// Built like DD but over 15 bars; it is drawn only and feeds none of the tests below.
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
			// Upper and lower of the DD pair, the boundaries that mode 22 tests the close against.
			FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// T7 fills while DD rose from DD1 and T8 while it fell; an unchanged value gets
			// neither fill.
			FormulaData T7 = FILLRGN(DD > DD1, DD, DD1); T7.SetAttrs("Brush#5000FF00");
			FormulaData T8 = FILLRGN(DD < DD1, DD, DD1); T8.SetAttrs("Brush#80008000");
			// Every filter takes each bar's (OPEN+CLOSE)/2. Periods rise by 3 from 3 to 63 for B1
			// to B21, then by 9 from 72 to 180 for B22 to B34, so that every slow filter used
			// below is exactly three times a fast one.
			FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3); B1.Name = "B1";
			FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 6); B2.Name = "B2";
			FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 9); B3.Name = "B3";
			FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12); B4.Name = "B4";
			FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15); B5.Name = "B5";
			FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 18); B6.Name = "B6";
			FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 21); B7.Name = "B7";
			FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24); B8.Name = "B8";
			FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 27); B9.Name = "B9";
			FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30); B10.Name = "B10";
			FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 33); B11.Name = "B11";
			FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36); B12.Name = "B12";
			FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 39); B13.Name = "B13";
			FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 42); B14.Name = "B14";
			FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45); B15.Name = "B15";
			FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48); B16.Name = "B16";
			FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 51); B17.Name = "B17";
			FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 54); B18.Name = "B18";
			FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 57); B19.Name = "B19";
			FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60); B20.Name = "B20";
			FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 63); B21.Name = "B21";
			// The step changes to 9 here: B22 at 72 is three times B8's 24, B34 at 180 three times
			// B20's 60.
			FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72); B22.Name = "B22";
			FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 81); B23.Name = "B23";
			FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 90); B24.Name = "B24";
			FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 99); B25.Name = "B25";
			FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 108); B26.Name = "B26";
			FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 117); B27.Name = "B27";
			FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 126); B28.Name = "B28";
			FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 135); B29.Name = "B29";
			FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 144); B30.Name = "B30";
			FormulaData B31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 153); B31.Name = "B31";
			FormulaData B32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 162); B32.Name = "B32";
			FormulaData B33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 171); B33.Name = "B33";
			FormulaData B34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 180); B34.Name = "B34";
			// Flag Ak compares the filter of period 3k with the one of period 9k: A1 uses 3 and 9,
			// A7 uses 21 and 63, A20 uses 60 and 180. With positive filter values, the ratio
			// exceeds 1 only when the faster filter is above the slower one, and equal values give
			// 0.
			FormulaData A1 = IF(B1 / B3 > 1, 1, 0); A1.Name = "A1";
			FormulaData A2 = IF(B2 / B6 > 1, 1, 0); A2.Name = "A2";
			FormulaData A3 = IF(B3 / B9 > 1, 1, 0); A3.Name = "A3";
			FormulaData A4 = IF(B4 / B12 > 1, 1, 0); A4.Name = "A4";
			FormulaData A5 = IF(B5 / B15 > 1, 1, 0); A5.Name = "A5";
			FormulaData A6 = IF(B6 / B18 > 1, 1, 0); A6.Name = "A6";
			FormulaData A7 = IF(B7 / B21 > 1, 1, 0); A7.Name = "A7";
			// From A8 on, the slow filter comes from the 9-step group: A8 pairs B8 (24) with B22
			// (72).
			FormulaData A8 = IF(B8 / B22 > 1, 1, 0); A8.Name = "A8";
			FormulaData A9 = IF(B9 / B23 > 1, 1, 0); A9.Name = "A9";
			FormulaData A10 = IF(B10 / B24 > 1, 1, 0); A10.Name = "A10";
			FormulaData A11 = IF(B11 / B25 > 1, 1, 0); A11.Name = "A11";
			FormulaData A12 = IF(B12 / B26 > 1, 1, 0); A12.Name = "A12";
			FormulaData A13 = IF(B13 / B27 > 1, 1, 0); A13.Name = "A13";
			FormulaData A14 = IF(B14 / B28 > 1, 1, 0); A14.Name = "A14";
			FormulaData A15 = IF(B15 / B29 > 1, 1, 0); A15.Name = "A15";
			FormulaData A16 = IF(B16 / B30 > 1, 1, 0); A16.Name = "A16";
			FormulaData A17 = IF(B17 / B31 > 1, 1, 0); A17.Name = "A17";
			FormulaData A18 = IF(B18 / B32 > 1, 1, 0); A18.Name = "A18";
			FormulaData A19 = IF(B19 / B33 > 1, 1, 0); A19.Name = "A19";
			FormulaData A20 = IF(B20 / B34 > 1, 1, 0); A20.Name = "A20";
			// Counts the flags set, from 0 to 20. Example: if A1 to A12 are 1 and the rest 0,
			// Total is 12, and mode 1 compares this count with the previous bar's.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
			// Closeup counts an equal close as up, so Closeup and CloseDn are complements wherever
			// a prior close exists.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
			// Modes 2 to 21 test the flag A(DALDARA-1), so mode 2 uses A1 and mode 21 uses A20. Mode 1
			// ignores the flags and colours by whether Total fell from the prior bar. This bar is
			// drawn only when the chosen rule reads bearish and the close is up or equal; the four
			// chains AA1 to AA4 split bearish/bullish by up/down close, so for modes 1 to 21
			// exactly one of them shows a given bar once its inputs exist.
			FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Same rule tests as AA1, paired with a down close; its brush is DarkRed where AA1's
			// is White.
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Bullish side: a chosen flag equal to 1, or in mode 1 a Total that held or rose,
			// together with an up or equal close.
			FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// Bullish tests as in AA3, paired with a down close; its brush is Blue where AA3's is
			// White.
			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 22 places the close against the pivot pair DD/DD1. A close exactly on PLmn,
			// below PLmx, is gold, while a close equal to PLmx counts as above.
			FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// Example: DD 10 and DD1 12 give PLmn 10 and PLmx 12, so a close of 9.5 is red, 11 is
			// gold and 12 is blue.
			FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// When DD equals DD1, PLmn equals PLmx and this gold range is empty, so every close in
			// mode 22 is red or blue.
			FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 does the same against the Tenkan/Kijun pair, with the same rule when
			// the close equals MnTK exactly.
			FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// Below both Tenkan and Kijun is red, at or above both is blue and between them is
			// gold, split again by up or down close as in mode 22.
			FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// When Tenkan equals Kijun, MnTK equals MxTK and no close falls in the gold range.
			FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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
			// The array fixes the order of the package's series: bands, Ichimoku lines and their
			// fills, the pivot averages and their fills, then the sixteen candle series. The A
			// flags, Total and the min/max helpers feed the tests but are not returned.
			return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, T1, T2, T3, T4, T5, T6, DD, DD1, WD, T7, T8, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
		}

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
