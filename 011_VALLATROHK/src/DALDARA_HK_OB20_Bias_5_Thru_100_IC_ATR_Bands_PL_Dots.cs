/*
 * Builds a price-chart overlay from bar data. It draws bands around a lagged typical-price average
 * spaced by smoothed ATR, Ichimoku-style lines with shaded regions, and a short lagged pivot pair
 * with its own shading. It also draws colored bar series whose test is chosen by the DALDARA
 * parameter. Run assigns the data provider first and then builds each series in order, because
 * later series are arithmetic on earlier ones, and returns the drawable ones in one package. Each
 * bar-coloring series holds STOCK on bars where its test holds and NaN elsewhere, so a bar appears
 * only in the series whose test it meets.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Bias_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Length of the typical-price average behind the center line and all eight bands.
		/// </summary>
		public double BBN;
		
		public double P1;
		
		public double P2;
		
		/// <summary>
		/// Window for the Tenkan high/low midpoint.
		/// </summary>
		public double TENKANPERIOD;
		
		/// <summary>
		/// Window for the Kijun midpoint. Run also doubles it for SenkouB, shifts both Senkou lines
		/// by it, and uses its negative as the Chikou offset.
		/// </summary>
		public double KIJUNPERIOD;
		
		/// <summary>
		/// Chikou is drawn only when this is nonzero; at 0 every Chikou value is NaN.
		/// </summary>
		public double CHIKOU_PLT;
		
		/// <summary>
		/// Selects which bar-coloring test in Run is active. Values outside 1 to 23 leave every AA
		/// series NaN.
		/// </summary>
		public double DALDARA;
		
		public DALDARA_HK_OB20_Bias_5_Thru_100_IC_ATR_Bands_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100", "");
			AddParam("P1", "1", ".8", "3", "");
			AddParam("P2", "2", "1.8", "4", "");
			AddParam("TenkanPeriod", "9", "0", "100", "");
			AddParam("KijunPeriod", "26", "0", "100", "");
			AddParam("Chikou_Plt", "0", "0", "1", "");
			// The branches below use DALDARA values 1 to 23; each value selects exactly one trend
			// test.
			AddParam("DALDARA", "2", "0", "23", "");
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, since H, L, C, CLOSE, STOCK and the indicator
			// functions below all draw their bars from this provider.
			DataProvider = DP;
			// REF(...,1) lags the average one bar, so each bar's center uses only earlier bars.
			// With BBN 60, bar t averages the typical prices of bars t-60 to t-1.
			FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// Base is a separate clone used only as the anchor for band arithmetic, so renaming or
			// restyling Cen does not touch it.
			FormulaData Base = MID.Clone();
			Base.Name = "Base";
			FormulaData A = 1 * ATR(30);
			A.Name = "A";
			FormulaData TR = MA(A, 60);
			TR.Name = "TR";
			// Bands sit at ±1.618, ±2.618, ±4.25 and ±6.85 times TR around Base. With Base 100 and
			// TR 2, UB1 is 103.236 and LB4 is 86.3.
			FormulaData UB4 = Base + 6.85 * TR;
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4, false);
			FormulaData UB3 = Base + 4.25 * TR;
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3, false);
			FormulaData UB2 = Base + 2.618 * TR;
			UB2.Name = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2, false);
			FormulaData UB1 = Base + 1.618 * TR;
			UB1.Name = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1, false);
			FormulaData Cen = Base.Clone();
			Cen.Name = "Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen, false);
			FormulaData LB1 = Base - 1.618 * TR;
			LB1.Name = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1, false);
			FormulaData LB2 = Base - 2.618 * TR;
			LB2.Name = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2, false);
			FormulaData LB3 = Base - 4.25 * TR;
			LB3.Name = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3, false);
			FormulaData LB4 = Base - 6.85 * TR;
			LB4.Name = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4, false);
			// Midpoint of the highest high and lowest low over the window; a window high of 110
			// and low of 100 gives 105.
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// The scalar condition is the same on every bar, so the whole series is either NaN or
			// the close offset by KIJUNPERIOD bars in the opposite direction to the positive REF
			// lags used elsewhere.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// The lower and upper of Tenkan and Kijun on each bar. The FLF0/FLF1 fills and the
			// DALDARA 23 zones use them.
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			(Tenkan >= Kijun).Name = "BLTK";
			(Tenkan < Kijun).Name = "BRTK";
			// A positive REF reads back, so with KIJUNPERIOD 26 the value on bar 100 is the
			// Tenkan/Kijun average computed at bar 74.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// Midpoint over twice KIJUNPERIOD (52 bars by default), lagged by the same shift as
			// SenkouA.
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			(SenkouA >= SenkouB).Name = "BLSAB";
			(SenkouA < SenkouB).Name = "BRSAB";
			// Shaded only where both Tenkan and Kijun sit above the higher Senkou line; FLF1
			// covers the opposite case where both sit below the lower one.
			FormulaData FLF0 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			FLF0.SetAttrs("Brush#307FFF00");
			FormulaData FLF1 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			FLF1.SetAttrs("Brush#30F4A460");
			// FLF2 and FLF3 pass the same pair of lines and differ only in which line must be on
			// top, so each cloud bar gets one color, and bars where the lines are equal get
			// neither.
			FormulaData FLF2 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			FLF2.SetAttrs("Brush#300000FF");
			FormulaData FLF3 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			FLF3.SetAttrs("Brush#30FF0000");
			// Same split for Tenkan versus Kijun. Equal values fall into neither fill.
			FormulaData FLF4 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			FLF4.SetAttrs("Brush#3500FFFF");
			FormulaData FLF5 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			FLF5.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);
			// DD is a 3-bar typical-price average lagged one bar, and DD1 is the same line one bar
			// further back. PLmx and PLmn bracket the pair that DALDARA 22 tests against.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// A 15-bar typical-price average lagged one bar. It is only drawn; none of the tests
			// below read it.
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// PL1 shades the DD/DD1 gap when DD rose and PL2 when it fell; a flat bar gets no
			// shading.
			FormulaData PL1 = FILLRGN(DD > DD1, DD, DD1);
			PL1.SetAttrs("Brush#5000FF00");
			FormulaData PL2 = FILLRGN(DD < DD1, DD, DD1);
			PL2.SetAttrs("Brush#80008000");
			// Percent distance of the close from its 5-bar close average; a close of 102 against
			// an average of 100 gives 2. BIAS2 to BIAS20 repeat this with lengths stepping by 5 up
			// to 100.
			FormulaData BIAS1 = (CLOSE - MA(CLOSE, 5)) / MA(CLOSE, 5) * 100;
			BIAS1.Name = "BIAS1";
			FormulaData BIAS2 = (CLOSE - MA(CLOSE, 10)) / MA(CLOSE, 10) * 100;
			BIAS2.Name = "BIAS2";
			FormulaData BIAS3 = (CLOSE - MA(CLOSE, 15)) / MA(CLOSE, 15) * 100;
			BIAS3.Name = "BIAS3";
			FormulaData BIAS4 = (CLOSE - MA(CLOSE, 20)) / MA(CLOSE, 20) * 100;
			BIAS4.Name = "BIAS4";
			FormulaData BIAS5 = (CLOSE - MA(CLOSE, 25)) / MA(CLOSE, 25) * 100;
			BIAS5.Name = "BIAS5";
			FormulaData BIAS6 = (CLOSE - MA(CLOSE, 30)) / MA(CLOSE, 30) * 100;
			BIAS6.Name = "BIAS6";
			FormulaData BIAS7 = (CLOSE - MA(CLOSE, 35)) / MA(CLOSE, 35) * 100;
			BIAS7.Name = "BIAS7";
			FormulaData BIAS8 = (CLOSE - MA(CLOSE, 40)) / MA(CLOSE, 40) * 100;
			BIAS8.Name = "BIAS8";
			FormulaData BIAS9 = (CLOSE - MA(CLOSE, 45)) / MA(CLOSE, 45) * 100;
			BIAS9.Name = "BIAS9";
			FormulaData BIAS10 = (CLOSE - MA(CLOSE, 50)) / MA(CLOSE, 50) * 100;
			BIAS10.Name = "BIAS10";
			FormulaData BIAS11 = (CLOSE - MA(CLOSE, 55)) / MA(CLOSE, 55) * 100;
			BIAS11.Name = "BIAS11";
			FormulaData BIAS12 = (CLOSE - MA(CLOSE, 60)) / MA(CLOSE, 60) * 100;
			BIAS12.Name = "BIAS12";
			FormulaData BIAS13 = (CLOSE - MA(CLOSE, 65)) / MA(CLOSE, 65) * 100;
			BIAS13.Name = "BIAS13";
			FormulaData BIAS14 = (CLOSE - MA(CLOSE, 70)) / MA(CLOSE, 70) * 100;
			BIAS14.Name = "BIAS14";
			FormulaData BIAS15 = (CLOSE - MA(CLOSE, 75)) / MA(CLOSE, 75) * 100;
			BIAS15.Name = "BIAS15";
			FormulaData BIAS16 = (CLOSE - MA(CLOSE, 80)) / MA(CLOSE, 80) * 100;
			BIAS16.Name = "BIAS16";
			FormulaData BIAS17 = (CLOSE - MA(CLOSE, 85)) / MA(CLOSE, 85) * 100;
			BIAS17.Name = "BIAS17";
			FormulaData BIAS18 = (CLOSE - MA(CLOSE, 90)) / MA(CLOSE, 90) * 100;
			BIAS18.Name = "BIAS18";
			FormulaData BIAS19 = (CLOSE - MA(CLOSE, 95)) / MA(CLOSE, 95) * 100;
			BIAS19.Name = "BIAS19";
			FormulaData BIAS20 = (CLOSE - MA(CLOSE, 100)) / MA(CLOSE, 100) * 100;
			BIAS20.Name = "BIAS20";
			// 1 when the close is at or above the matching average. A bias of exactly 0 counts as
			// 1, so a close equal to the average never falls into the AA1/AA2 side.
			FormulaData A1 = IF(BIAS1 >= 0, 1, 0);
			A1.Name = "A1";
			FormulaData A2 = IF(BIAS2 >= 0, 1, 0);
			A2.Name = "A2";
			FormulaData A3 = IF(BIAS3 >= 0, 1, 0);
			A3.Name = "A3";
			FormulaData A4 = IF(BIAS4 >= 0, 1, 0);
			A4.Name = "A4";
			FormulaData A5 = IF(BIAS5 >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A6 = IF(BIAS6 >= 0, 1, 0);
			A6.Name = "A6";
			FormulaData A7 = IF(BIAS7 >= 0, 1, 0);
			A7.Name = "A7";
			FormulaData A8 = IF(BIAS8 >= 0, 1, 0);
			A8.Name = "A8";
			FormulaData A9 = IF(BIAS9 >= 0, 1, 0);
			A9.Name = "A9";
			FormulaData A10 = IF(BIAS10 >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A11 = IF(BIAS11 >= 0, 1, 0);
			A11.Name = "A11";
			FormulaData A12 = IF(BIAS12 >= 0, 1, 0);
			A12.Name = "A12";
			FormulaData A13 = IF(BIAS13 >= 0, 1, 0);
			A13.Name = "A13";
			FormulaData A14 = IF(BIAS14 >= 0, 1, 0);
			A14.Name = "A14";
			FormulaData A15 = IF(BIAS15 >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A16 = IF(BIAS16 >= 0, 1, 0);
			A16.Name = "A16";
			FormulaData A17 = IF(BIAS17 >= 0, 1, 0);
			A17.Name = "A17";
			FormulaData A18 = IF(BIAS18 >= 0, 1, 0);
			A18.Name = "A18";
			FormulaData A19 = IF(BIAS19 >= 0, 1, 0);
			A19.Name = "A19";
			FormulaData A20 = IF(BIAS20 >= 0, 1, 0);
			A20.Name = "A20";
			// Counts how many of the twenty averages the close is at or above, from 0 to 20. A
			// close above only the 5- to 25-bar averages gives 5.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// An unchanged close counts as up. Because CloseDn is the strict opposite, each bar is
			// in exactly one of the two.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";
			// DALDARA picks the test. 1 compares Total with the previous bar. Values 2 to 21 use flag
			// A(DALDARA-1), whose average length is 5*(DALDARA-1); for example, DALDARA 2 tests A1 (5 bars)
			// and DALDARA 21 tests A20 (100 bars). For any other DALDARA all four of AA1 to AA4 are NaN.
			FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			// Trace for DALDARA 1: if Total drops from 12 to 10 while the close rises from 50 to
			// 51, the bar lands in AA1. Had the close fallen to 49, it would land in AA2.
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// This has the same branch order as AA1 with CloseDn in place of Closeup. For a given
			// DALDARA, AA1, AA2, AA3 and AA4 are mutually exclusive, because the trend test and the
			// up/down split each partition the bars.
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// The same chain with each trend test flipped (Total at or above its previous value,
			// or the flag equal to 1), so AA3 and AA4 take exactly the bars AA1 and AA2 leave.
			// With DALDARA 2, a close above its 5-bar average that also rose lands here.
			FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// Down-close counterpart of AA3; together the four series cover every bar for DALDARA
			// 1 to 21.
			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// DALDARA 22 sets price against the pivot pair. A close exactly on PLmn, below PLmx, is
			// gold.
			FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// The >= here matches the < in AA5/AA6, so no close is counted in both the low and the
			// high zone.
			FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Both bounds are needed. The lower one keeps out the AA5/AA6 bars and the strict
			// upper one keeps out AA7/AA8, so the three zones do not overlap.
			FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 23 uses the same three-zone test against the Tenkan/Kijun pair. A close exactly
			// on MnTK, below MxTK, is gold.
			FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mirrors AA9 with the Tenkan/Kijun bounds in place of the pivot pair.
			FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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
			// Only the series listed here are returned. Intermediate series such as MID, A, TR,
			// the BIAS and flag series, Total and the min/max pairs are built only to feed the
			// ones listed.
			return new FormulaPackage(new FormulaData[]{
				UB4,
				UB3,
				UB2,
				UB1,
				Cen,
				LB1,
				LB2,
				LB3,
				LB4,
				Tenkan,
				Kijun,
				Chikou,
				SenkouA,
				SenkouB,
				FLF0,
				FLF1,
				FLF2,
				FLF3,
				FLF4,
				FLF5,
				DD,
				DD1,
				WD,
				PL1,
				PL2,
				AA1,
				AA2,
				AA3,
				AA4,
				AA5,
				AA6,
				AA7,
				AA8,
				AA9,
				AA10,
				AA11,
				AA12,
				AA13,
				AA14,
				AA15,
				AA16
			}, "");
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
