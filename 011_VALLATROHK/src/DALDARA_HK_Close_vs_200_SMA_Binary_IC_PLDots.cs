/*
 * Builds one package of price-chart series from the bar data handed to Run: eight bands spaced
 * around a doubly smoothed centre, Ichimoku lines with cloud fills, pivot-dot lines with their
 * fills, and sixteen bar-colouring series. The constructor registers four parameters, and Run
 * reads the public fields named after them. Run computes everything in a single pass and returns
 * the drawn series in one FormulaPackage. DALDARA picks which group of colouring series can hold
 * values, and every series in the other groups stays NaN. Modes 1 to 21 rest on a breadth count
 * built from twenty comparisons of the close's percent distance from its 200-bar SMA against
 * averages of that distance.
 */
#region Using directives

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


#endregion
namespace VALLATRO.HK
{
	/// <summary>
	/// Price overlay combining volatility bands, an Ichimoku cloud, pivot dots and bar colouring.
	/// The DALDARA parameter picks which colouring rule applies to the bars.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_Close_vs_200_SMA_Binary_IC_PLDots : FormulaBase
	{

		/// <summary>
		/// Lookback that Run passes to HHV and LLV when building the Tenkan line.
		/// </summary>
		public double TENKANPERIOD;

		/// <summary>
		/// Lookback for the Kijun line, and also the shift applied to both Senkou lines and to
		/// Chikou. Twice this value is the window for Senkou B.
		/// </summary>
		public double KIJUNPERIOD;

		/// <summary>
		/// Run tests only whether this equals 0. At 0, Chikou is NaN on every bar, and any other
		/// value plots it.
		/// </summary>
		public double CHIKOU_PLT;

		/// <summary>
		/// Run compares this only against the whole numbers 1 to 23, so a fractional value matches
		/// no branch, just as 0 does.
		/// </summary>
		public double DALDARA;

		public DALDARA_HK_Close_vs_200_SMA_Binary_IC_PLDots()
		{
			// Each AddParam call passes the name, the default, the lower bound and the upper bound
			// as strings, in that order. The existing DALDARA comment confirms this layout: its
			// "0" and "23" are that parameter's range.
			base.AddParam("TENKANPERIOD", "9", "0", "100", string.Empty, FormulaParamType.NORMAL);
			base.AddParam("KIJUNPERIOD", "26", "0", "100", string.Empty, FormulaParamType.NORMAL);
			// With a default of 0 and a range of 0 to 1, the Chikou line starts hidden.
			base.AddParam("CHIKOU_Plt", "0", "0", "1", string.Empty, FormulaParamType.NORMAL);
			// DALDARA ranges 0 to 23. Values 2 to 21 use the 200-day momentum breadth, 1 uses turns in
			// that breadth, 22 uses the pivot dots and 23 uses the Tenkan/Kijun range. A value of
			// 0 matches no branch below, so no bar is coloured.
			base.AddParam("DALDARA", "2", "0", "23", string.Empty, FormulaParamType.NORMAL);
		}

		/// <summary>
		/// Builds every series in the order they depend on each other, so each name exists before
		/// it is used. It returns only the series listed in the final array. The intermediate
		/// values stay local to this call.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Every series below is computed after this assignment, so it has to remain the first
			// step.
			base.DataProvider = DP;
			// MA over 60 of (H + L + C) / 3, moved back one bar by REF. The result is then
			// smoothed again into fd.
			FormulaData cha = REF(MA((H + L + C) / 3, 60), 1);
			cha.Name = "MID";
			cha.SetAttrs("Width3,ColorBlue");
			// fd is the centre that all eight bands are measured from. It is drawn under the name
			// Cen through a clone.
			FormulaData fd = MA(cha, 60);
			fd.Name = "Base";
			// The multiplier 1 leaves ATR(10) unchanged. fe then smooths this into the band unit.
			FormulaData cgd = 1 * ATR(10);
			cgd.Name = "A";
			// Band spacing unit. Every band is fd plus or minus a fixed multiple of fe.
			FormulaData fe = MA(cgd, 60);
			fe.Name = "TR";
			//Bands settings start here
			FormulaData ub4 = fd + 6.85 * fe;
			// Worked example with fd = 100 and fe = 2: UB4 = 100 + 6.85 × 2 = 113.7, UB3 = 108.5,
			// UB2 = 105.236 and UB1 = 103.236. The lower bands mirror these, so LB1 = 96.764 and
			// LB4 = 86.3.
			ub4.Name = "UB4";
			ub4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(ub4, false);
			FormulaData ub3 = fd + 4.25 * fe;
			ub3.Name = "UB3";
			ub3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(ub3, false);
			FormulaData ub2 = fd + 2.618 * fe;
			ub2.Name = "UB2";
			ub2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(ub2, false);
			FormulaData ub1 = fd + 1.618 * fe;
			ub1.Name = "UB1";
			ub1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(ub1, false);
			// Cen is a clone of fd, so the centre appears in the package alongside the bands under
			// its own name and style.
			FormulaData cen = fd.Clone();
			cen.Name = "Cen";
			cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(cen, false);
			FormulaData lb1 = fd - 1.618 * fe;
			lb1.Name = "LB1";
			lb1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(lb1, false);
			FormulaData lb2 = fd - 2.618 * fe;
			lb2.Name = "LB2";
			lb2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(lb2, false);
			FormulaData lb3 = fd - 4.25 * fe;
			lb3.Name = "LB3";
			lb3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(lb3, false);
			FormulaData lb4 = fd - 6.85 * fe;
			lb4.Name = "LB4";
			lb4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(lb4, false);
			//Ichimoku Settings start here
			FormulaData tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			// Midpoint of the HHV of H and the LLV of L over TENKANPERIOD bars. With a highest
			// value of 110 and a lowest of 100, Tenkan is 105.
			tenkan.Name = "Tenkan";
			tenkan.SetAttrs("ColorCyan");
			// Same midpoint rule over KIJUNPERIOD bars, which defaults to 26.
			FormulaData kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			kijun.Name = "Kijun";
			kijun.SetAttrs("ColorMagenta");
			// REF with the negative offset -KIJUNPERIOD reverses the direction of the shift used
			// by the Senkou lines. With CHIKOU_PLT at 0, each bar is NaN instead.
			FormulaData chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			chikou.Name = "Chikou";
			chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK bound the Tenkan/Kijun range. Mode 23 compares the close against them,
			// and when the two lines are equal both bounds take that value.
			FormulaData mntk = MIN(tenkan, kijun);
			mntk.Name = "MnTK";
			FormulaData mxtk = MAX(tenkan, kijun);
			mxtk.Name = "MxTK";
			// Complementary flags: on any bar where both lines have values, exactly one of BLTK
			// and BRTK is true.
			FormulaData bltk = (tenkan >= kijun);
			bltk.Name = "BLTK";
			FormulaData brtk = (tenkan < kijun);
			brtk.Name = "BRTK";
			// Average of Tenkan and Kijun, shifted by KIJUNPERIOD through REF.
			FormulaData sekouA = REF((tenkan + kijun) / 2, KIJUNPERIOD);
			sekouA.Name = "SenkouA";
			sekouA.SetAttrs("colorBlue");
			// Uses a window of 2 × KIJUNPERIOD, which is 52 bars at the default of 26, and the
			// same KIJUNPERIOD shift as Senkou A.
			FormulaData senkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			senkouB.Name = "SenkouB";
			senkouB.SetAttrs("Colorred");
			// Lower and upper edges of the Senkou pair, plus complementary flags for which line is
			// on top.
			FormulaData MnSAB = MIN(sekouA, senkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(sekouA, senkouB);
			MxSAB.Name = "MxSAB";
			FormulaData BLSAB = (sekouA >= senkouB);
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = (sekouA < senkouB);
			BRSAB.Name = "BRSAB";
			// Both fills use strict comparisons, so a bar where Senkou A equals Senkou B gets
			// neither fill.
			FormulaData cloudup = FILLRGN(sekouA > senkouB, sekouA, senkouB);
			cloudup.SetAttrs("Brush#300000FF");
			FormulaData clouddn = FILLRGN(senkouB > sekouA, sekouA, senkouB);
			clouddn.SetAttrs("Brush#30FF0000");
			// The same two-fill pattern between Tenkan and Kijun. Equal values again leave a bar
			// unfilled.
			FormulaData Ktcloud = FILLRGN(tenkan > kijun, tenkan, kijun);
			Ktcloud.SetAttrs("Brush#3500FFFF");
			FormulaData ktclouddn = FILLRGN(kijun > tenkan, tenkan, kijun);
			ktclouddn.SetAttrs("Brush#30FF00FF");
			// Text display is turned off for the Ichimoku lines, just as it is for each band.
			SETTEXTVISIBLE(tenkan, false);
			SETTEXTVISIBLE(kijun, false);
			SETTEXTVISIBLE(chikou, false);
			SETTEXTVISIBLE(sekouA, false);
			SETTEXTVISIBLE(senkouB, false);
			//PLDot code start here
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			// DD is MA over 3 of (H + L + C) / 3, moved back one bar. DD1 is DD one more bar back,
			// so the two lines trail each other by one bar.
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// Same construction as DD with a length of 15, drawn wider and in red.
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn are the higher and lower of DD and DD1. With DD = 101 and DD1 = 99,
			// PLmx = 101 and PLmn = 99. Mode 22 colours bars against these.
			FormulaData max = MAX(DD, DD1);
			max.Name = "PLmx";
			FormulaData min = MIN(DD, DD1);
			min.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// UP fills where DD rises above the previous bar's DD, and DO fills where it falls.
			// Bars with equal values get neither fill.
			FormulaData UP = FILLRGN(DD > DD1, DD, DD1);
			UP.SetAttrs("Brush#5000FF00");
			FormulaData DO = FILLRGN(DD < DD1, DD, DD1);
			DO.SetAttrs("Brush#80008000");
			//Breadth Indicator code start here
			FormulaData SMA200 = SMA(CLOSE, 200);
			// SMA of CLOSE over 200 bars, the base for the percent distance that follows.
			SMA200.Name = "A";
			// Percent distance of the close from SMA200. A close of 110 against an SMA200 of 100
			// gives (110 − 100) / 100 × 100 = 10.
			FormulaData stock = (CLOSE - SMA200) / SMA200 * 100;
			stock.Name = "B";
			stock.SetAttrs("Width2,ColorGreen");
			// Bn is the SMA of stock over 3n bars, so B1 uses 3 and B20 uses 60.
			FormulaData B1 = SMA(stock, 3);
			B1.Name = "B1";
			FormulaData B2 = SMA(stock, 6);
			B2.Name = "B2";
			FormulaData B3 = SMA(stock, 9);
			B3.Name = "B3";
			FormulaData B4 = SMA(stock, 12);
			B4.Name = "B4";
			FormulaData B5 = SMA(stock, 15);
			B5.Name = "B5";
			FormulaData B6 = SMA(stock, 18);
			B6.Name = "B6";
			FormulaData B7 = SMA(stock, 21);
			B7.Name = "B7";
			FormulaData B8 = SMA(stock, 24);
			B8.Name = "B8";
			FormulaData B9 = SMA(stock, 27);
			B9.Name = "B9";
			FormulaData B10 = SMA(stock, 30);
			B10.Name = "B10";
			FormulaData B11 = SMA(stock, 33);
			B11.Name = "B11";
			FormulaData B12 = SMA(stock, 36);
			B12.Name = "B12";
			FormulaData B13 = SMA(stock, 39);
			B13.Name = "B13";
			FormulaData B14 = SMA(stock, 42);
			B14.Name = "B14";
			FormulaData B15 = SMA(stock, 45);
			B15.Name = "B15";
			FormulaData B16 = SMA(stock, 48);
			B16.Name = "B16";
			FormulaData B17 = SMA(stock, 51);
			B17.Name = "B17";
			FormulaData B18 = SMA(stock, 54);
			B18.Name = "B18";
			FormulaData B19 = SMA(stock, 57);
			B19.Name = "B19";
			FormulaData B20 = SMA(stock, 60);
			B20.Name = "B20";
			// Each An is 1 only when stock is strictly above Bn. A bar exactly equal to its
			// average scores 0.
			FormulaData A1 = IF(stock > B1, 1, 0);
			A1.Name = "A1";
			FormulaData A2 = IF(stock > B2, 1, 0);
			A2.Name = "A2";
			FormulaData A3 = IF(stock > B3, 1, 0);
			A3.Name = "A3";
			FormulaData A4 = IF(stock > B4, 1, 0);
			A4.Name = "A4";
			FormulaData A5 = IF(stock > B5, 1, 0);
			A5.Name = "A5";
			FormulaData A6 = IF(stock > B6, 1, 0);
			A6.Name = "A6";
			FormulaData A7 = IF(stock > B7, 1, 0);
			A7.Name = "A7";
			FormulaData A8 = IF(stock > B8, 1, 0);
			A8.Name = "A8";
			FormulaData A9 = IF(stock > B9, 1, 0);
			A9.Name = "A9";
			FormulaData A10 = IF(stock > B10, 1, 0);
			A10.Name = "A10";
			FormulaData A11 = IF(stock > B11, 1, 0);
			A11.Name = "A11";
			FormulaData A12 = IF(stock > B12, 1, 0);
			A12.Name = "A12";
			FormulaData A13 = IF(stock > B13, 1, 0);
			A13.Name = "A13";
			FormulaData A14 = IF(stock > B14, 1, 0);
			A14.Name = "A14";
			FormulaData A15 = IF(stock > B15, 1, 0);
			A15.Name = "A15";
			FormulaData A16 = IF(stock > B16, 1, 0);
			A16.Name = "A16";
			FormulaData A17 = IF(stock > B17, 1, 0);
			A17.Name = "A17";
			FormulaData A18 = IF(stock > B18, 1, 0);
			A18.Name = "A18";
			FormulaData A19 = IF(stock > B19, 1, 0);
			A19.Name = "A19";
			FormulaData A20 = IF(stock > B20, 1, 0);
			A20.Name = "A20";
			// Count of averages that stock sits above, always a whole number from 0 to 20. For
			// example, 12 means stock exceeds twelve of B1 to B20.
			FormulaData total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			total.Name = "Total";
			total.SetAttrs("Width3,ColorBlack");
			// A five-bar MA of Total. It is built here but not returned in the package.
			FormulaData totalA = MA(total, 5);
			totalA.Name = "TotalA";
			totalA.SetAttrs("Width3,ColorRed");
			// Direction of Total from the previous bar: going from 10 to 12 gives 1, 12 to 10
			// gives −1, and an unchanged count gives 0.
			FormulaData BSL = IF(total > REF(total, 1), 1, IF(total < REF(total, 1), -1, 0));
			BSL.Name = "BSL";
			//Breadth_Tri_Stock_Plot
			FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
			Closeup.Name = "Closeup";
			FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
			CloseDn.Name = "CloseDn";
			// The nested IFs select by DALDARA, and since DALDARA is one value for the whole run, at most
			// one branch can match. For DALDARA n from 2 to 21, the test reads A(n-1). AA1 and AA2
			// colour bars where stock is not above that average, and AA3 and AA4 colour bars where
			// it is above. `&` combines the conditions bar by bar.
			FormulaData AA1 = IF(DALDARA == 1 & BARSSINCEWITHRESET((BSL == -1 & REF(BSL, 1) != -1), (BSL == 1 & REF(BSL, 1) != 1)) & Closeup, STOCK,
			                     IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
			                        IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK,
			                           IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK,
			                              IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK,
			                                 IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK,
			                                                                            IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK,
			                                                                                                                       IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK,
			                                                                                                                                                                  IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK,
			                                                                                                                                                                                                               IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK,
			                                                                                                                                                                                                                                                            IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK,
			                                                                                                                                                                                                                                                                                                                         IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK,
			                                                                                                                                                                                                                                                                                                                                                                      IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			// Each branch yields STOCK when it holds and NaN otherwise. With DALDARA = 5, for
			// example, only the A4 test is live: a bar is marked when stock is not above B4, its
			// SMA over 12 bars, and the close is up. In the DALDARA 1 branch, the
			// BARSSINCEWITHRESET result is ANDed in as a condition. Its first argument marks bars
			// where BSL turns to −1 from another value, and its second marks bars where BSL turns
			// to 1.
			AA1.Name = "AA1";
			// Up closes in this group get a white fill with a dark red colour, which sets them
			// apart from AA2's solid dark red.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Mirrors AA1 for down closes. Keep its branch list identical to AA1's so that each
			// DALDARA value colours both up and down bars.
			FormulaData AA2 = IF(DALDARA == 1 & BARSSINCEWITHRESET((BSL == -1 & REF(BSL, 1) != -1), (BSL == 1 & REF(BSL, 1) != 1)) & CloseDn, STOCK,
			                     IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
			                        IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK,
			                           IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK,
			                                                                      IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK,
			                                                                                                                 IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK,
			                                                                                                                                                            IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK,
			                                                                                                                                                                                                       IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK,
			                                                                                                                                                                                                                                                    IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK,
			                                                                                                                                                                                                                                                                                                 IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK,
			                                                                                                                                                                                                                                                                                                                                              IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK,
			                                                                                                                                                                                                                                                                                                                                                                                           IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			// For DALDARA 2 to 21, AA1 and AA2 together cover every bar where stock is not above
			// the chosen average, split by whether the close rose or fell.
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Above-average counterpart of AA1. The DALDARA 1 branch swaps the two BARSSINCEWITHRESET
			// conditions relative to AA1.
			FormulaData AA3 = IF(DALDARA == 1 & BARSSINCEWITHRESET((BSL == 1 & REF(BSL, 1) != 1), (BSL == -1 & REF(BSL, 1) != -1)) & Closeup, STOCK,
			                     IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
			                        IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK,
			                           IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK,
			                              IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK,
			                                 IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK,
			                                                                            IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK,
			                                                                                                                       IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK,
			                                                                                                                                                                  IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK,
			                                                                                                                                                                                                               IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK,
			                                                                                                                                                                                                                                                            IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK,
			                                                                                                                                                                                                                                                                                                                         IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK,
			                                                                                                                                                                                                                                                                                                                                                                      IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			// With DALDARA = 5 and stock above B4 on an up close, this series carries STOCK while
			// AA1, AA2 and AA4 are NaN. The tests An == 0 and An == 1 never hold together.
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// Down-close half of the above-average group. For one DALDARA value from 2 to 21, AA1
			// to AA4 split every bar with defined inputs into four disjoint cases.
			FormulaData AA4 = IF(DALDARA == 1 & BARSSINCEWITHRESET((BSL == 1 & REF(BSL, 1) != 1), (BSL == -1 & REF(BSL, 1) != -1)) & CloseDn, STOCK,
			                     IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
			                        IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK,
			                           IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK,
			                              IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK,
			                                 IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK,
			                                                                            IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK,
			                                                                                                                       IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK,
			                                                                                                                                                                  IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK,
			                                                                                                                                                                                                               IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK,
			                                                                                                                                                                                                                                                            IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK,
			                                                                                                                                                                                                                                                                                                                         IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK,
			                                                                                                                                                                                                                                                                                                                                                                      IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			// Blue styling here matches AA3, with a solid fill for down closes.
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 22 places the close against the pivot-dot range: below PLmn is red, at or above
			// PLmx is blue, and inside (or on PLmn) is gold. A close exactly on PLmn, below PLmx,
			// is gold.
			FormulaData AA5 = IF((DALDARA == 22 & CLOSE < min & Closeup), STOCK, double.NaN);
			// Worked example with PLmn = 99 and PLmx = 101: a close of 98 falls in AA5 or AA6, a
			// close of 100 in AA9 or AA10, and a close of 101 in AA7 or AA8.
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF(DALDARA == 22 & CLOSE < min & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// Uses >=, so a close equal to PLmx counts as above the range.
			FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= max & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= max & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Both bounds are needed. If PLmn equals PLmx, no close satisfies them, and such a bar
			// falls only into the red or blue cases.
			FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= min & CLOSE < max & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= min & CLOSE < max & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 applies the same three-way split against MnTK and MxTK, the lower and higher
			// of Tenkan and Kijun. A close exactly on MnTK, below MxTK, is gold.
			FormulaData AA11 = IF(DALDARA == 23 & CLOSE < mntk & Closeup, STOCK, double.NaN);
			// Worked example with Tenkan = 105 and Kijun = 103, which gives MnTK = 103 and MxTK =
			// 105: a close of 102 is red, 104 is gold, and 105 is blue.
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(DALDARA == 23 & CLOSE < mntk & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// A close equal to MxTK lands here rather than in the gold pair.
			FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= mxtk & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= mxtk & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// When Tenkan equals Kijun this gold pair can never match, so every bar is either red
			// or blue.
			FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= mntk & CLOSE < mxtk & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= mntk & CLOSE < mxtk & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Text display is turned off for all sixteen colouring series.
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
			// The package carries 39 series: the nine band lines, fourteen Ichimoku and pivot-dot
			// lines and fills, then AA1 to AA16. Inputs such as fe, stock, Total and BSL stay
			// local and are not returned.
			return new FormulaPackage(new FormulaData[]{
			                          ub4, ub3, ub2, ub1, cen, lb1, lb2, lb3, lb4,
			                          tenkan, kijun, chikou, sekouA, senkouB, cloudup, clouddn, Ktcloud, ktclouddn, DD, DD1, WD, UP, DO,
			                          AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
			                          }, string.Empty);
		}

		/// <summary>
		/// Display name reported for this formula.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Plot on Price";
			}
		}

		/// <summary>
		/// Returns an empty description.
		/// </summary>
		public override string Description
		{
			get
			{
				return string.Empty;
			}
		}

	}
}
