/*
 * Builds a chart overlay from the bar data in one Run call. It draws deviation bands around a
 * one-bar-lagged typical-price mean, tenkan, kijun and chikou lines with a forward-shifted cloud
 * and shaded regions, and a short pair of lagged typical-price means with their own shading. The
 * seven public fields hold the parameters registered in the constructor, and Run reads them
 * throughout. Twenty EMA chains over the open/close midpoint, with periods 4 to 80 in steps of 4,
 * each give a 0/1 flag, and the sum of these flags is one of the trend tests. The DALDARA mode
 * decides which family of recolouring series (AA1–AA4, AA5–AA10 or AA11–AA16) can hold values, so
 * at most one family paints any bar.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
	/// <summary>
	/// Files the formula under the HK user category.
	/// </summary>
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class DALDARA_HK_OB20_DEMA_vs_TEMA_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Bar count used both for the typical-price mean behind MID and for the population
		/// standard deviation of CLOSE that sets the band widths.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Deviation multiplier for the inner bands HL and LL.
		/// </summary>
		public double P1;
		/// <summary>
		/// Deviation multiplier for the outer bands HL2 and LL2.
		/// </summary>
		public double P2;
		/// <summary>
		/// Window of the high/low midpoint that forms the tenkan line, which in turn feeds
		/// MnTK/MxTK, the fills and mode 23.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Window of the kijun midpoint, the forward shift of both cloud lines and the backward
		/// shift of chikou, and half the senkou B window; with 26 the senkou B midpoint spans 52
		/// bars.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Switch for the chikou line: 0 blanks it with NaN, and any other value draws it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Colouring mode, compared with exact equality in every recolouring series.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Registers each parameter as a double with a default and a range, so even whole-number
		/// settings such as periods and the mode arrive as doubles.
		/// </summary>
		public DALDARA_HK_OB20_DEMA_vs_TEMA_4_Thru_80_IC_BB60_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			// Range 0 to 1 lets this parameter act as an on/off switch for chikou.
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			// DALDARA chooses the bar-colouring mode. Only whole values 1 to 23 select one, because
			// each mode is matched by exact equality.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first because H, L, C, OPEN, CLOSE and the series functions below all read
			// their bars through this provider.
			DataProvider = DP;
			// Typical price is (high+low+close)/3; shifting the mean back one bar means each bar
			// shows the previous bar's BBN-bar mean, so the bar's own price never moves the
			// centre.
			FormulaData mid = MA((H + L + C) / 3d, BBN);
			mid = REF(mid, 1d);
			mid.Name = "MID";
			mid.SetAttrs("Width3,ColorBlue");
			// The width uses the standard deviation of CLOSE on the current bar around the lagged
			// centre; e.g. MID 100, deviation 2, P1 1, P2 2 gives HL 102, LL 98, HL2 104, LL2 96.
			FormulaData hl = mid + P1 * STDP(CLOSE, BBN);
			hl.Name = "HL";
			hl.SetAttrs("Width2,ColorBlack");
			FormulaData ll = mid - P1 * STDP(CLOSE, BBN);
			ll.Name = "LL";
			ll.SetAttrs("Width2,ColorBlack");
			FormulaData hl2 = mid + P2 * STDP(CLOSE, BBN);
			hl2.Name = "HL2";
			hl2.SetAttrs("Width2,ColorBlack");
			FormulaData ll2 = mid - P2 * STDP(CLOSE, BBN);
			ll2.Name = "LL2";
			ll2.SetAttrs("Width2,ColorBlack");
			// Text display is turned off for all five band lines; they are still drawn.
			SETTEXTVISIBLE(mid, false);
			SETTEXTVISIBLE(hl, false);
			SETTEXTVISIBLE(ll, false);
			SETTEXTVISIBLE(hl2, false);
			SETTEXTVISIBLE(ll2, false);
			// Midpoint of the highest high and lowest low over the window; e.g. a high of 110 and
			// a low of 90 give 100.
			FormulaData tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2d;
			tenkan.Name = "Tenkan";
			tenkan.SetAttrs("ColorCyan");
			FormulaData kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2d;
			kijun.Name = "Kijun";
			kijun.SetAttrs("ColorMagenta");
			// The negative offset reads the close KIJUNPERIOD bars later, which draws each close
			// that many bars to the left; with the switch at 0 the whole line is NaN.
			FormulaData chikou = IF(CHIKOU_PLT == 0d, double.NaN, REF(C, 0d - KIJUNPERIOD));
			chikou.Name = "Chikou";
			chikou.SetAttrs("ColorBlack");
			// The lower and upper of tenkan and kijun; the fills use them, and mode 23 uses them
			// as its band.
			FormulaData mnTK = MIN(tenkan, kijun);
			mnTK.Name = "MnTK";
			FormulaData mxTK = MAX(tenkan, kijun);
			mxTK.Name = "MxTK";
			FormulaData blTK = tenkan >= kijun;
			blTK.Name = "BLTK";
			FormulaData brTK = tenkan < kijun;
			brTK.Name = "BRTK";
			// A positive offset shows, on each bar, the average of tenkan and kijun from
			// KIJUNPERIOD bars earlier, so the cloud sits that far ahead of the values that made
			// it.
			FormulaData senkouA = REF((tenkan + kijun) / 2d, KIJUNPERIOD);
			senkouA.Name = "SenkouA";
			senkouA.SetAttrs("colorBlue");
			// Same forward shift as senkou A, applied to the high/low midpoint over twice the
			// kijun window.
			FormulaData senkouB = REF((HHV(H, 2d * KIJUNPERIOD) + LLV(L, 2d * KIJUNPERIOD)) / 2d, KIJUNPERIOD);
			senkouB.Name = "SenkouB";
			senkouB.SetAttrs("Colorred");
			// Cloud edges, used to test whether the whole tenkan/kijun pair clears the cloud.
			FormulaData mnSAB = MIN(senkouA, senkouB);
			mnSAB.Name = "MnSAB";
			FormulaData mxSAB = MAX(senkouA, senkouB);
			mxSAB.Name = "MxSAB";
			FormulaData blSAB = senkouA >= senkouB;
			blSAB.Name = "BLSAB";
			FormulaData brSAB = senkouA < senkouB;
			brSAB.Name = "BRSAB";
			// Shades only where even the lower of tenkan and kijun is above the top of the cloud.
			FormulaData fillTKAboveCloud = FILLRGN(mnTK > mxSAB, mnTK, mxSAB);
			fillTKAboveCloud.SetAttrs("Brush#307FFF00");
			// Shades only where even the higher of tenkan and kijun is below the bottom of the
			// cloud.
			FormulaData fillTKBelowCloud = FILLRGN(mxTK < mnSAB, mxTK, mnSAB);
			fillTKBelowCloud.SetAttrs("Brush#30F4A460");
			// Both cloud tests are strict, so on bars where the two senkou lines are equal neither
			// colour is filled.
			FormulaData fillCloudUp = FILLRGN(senkouA > senkouB, senkouA, senkouB);
			fillCloudUp.SetAttrs("Brush#300000FF");
			FormulaData fillCloudDown = FILLRGN(senkouB > senkouA, senkouA, senkouB);
			fillCloudDown.SetAttrs("Brush#30FF0000");
			// The tenkan/kijun shading uses the same strict tests and leaves equal values
			// unfilled.
			FormulaData fillTKUp = FILLRGN(tenkan > kijun, tenkan, kijun);
			fillTKUp.SetAttrs("Brush#3500FFFF");
			FormulaData fillTKDown = FILLRGN(kijun > tenkan, tenkan, kijun);
			fillTKDown.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(tenkan, false);
			SETTEXTVISIBLE(kijun, false);
			SETTEXTVISIBLE(chikou, false);
			SETTEXTVISIBLE(senkouA, false);
			SETTEXTVISIBLE(senkouB, false);
			// 3-bar typical-price mean shifted one bar, so on bar t it averages bars t-3 to t-1.
			FormulaData dd = REF(MA((H + L + C) / 3d, 3d), 1d);
			dd.Name = "DD";
			dd.SetAttrs("Width2,ColorDarkGreen");
			// DD one bar further back, averaging bars t-4 to t-2; DD and DD1 together form the
			// band that mode 22 tests.
			FormulaData dd1 = REF(dd, 1d);
			dd1.Name = "DD1";
			dd1.SetAttrs("Width2,ColorDarkGreen");
			// 15-bar lagged typical-price mean, drawn as a line and not used by any colouring
			// test.
			FormulaData wd = REF(MA((H + L + C) / 3d, 15d), 1d);
			wd.Name = "WD";
			wd.SetAttrs("Width3,ColorRed");
			// Upper and lower edge of the DD/DD1 pair, whichever line is higher on that bar.
			FormulaData plMax = MAX(dd, dd1);
			plMax.Name = "PLmx";
			FormulaData plMin = MIN(dd, dd1);
			plMin.Name = "PLmn";
			SETTEXTVISIBLE(dd, false);
			SETTEXTVISIBLE(dd1, false);
			SETTEXTVISIBLE(wd, false);
			// Green shading when DD rises above DD1, darker when it falls below; equal values get
			// no fill.
			FormulaData fillPLUp = FILLRGN(dd > dd1, dd, dd1);
			fillPLUp.SetAttrs("Brush#5000FF00");
			FormulaData fillPLDown = FILLRGN(dd < dd1, dd, dd1);
			fillPLDown.SetAttrs("Brush#80008000");
			// First chain, period 4: MA1 smooths the open/close midpoint, MA2 smooths MA1 again
			// and MA3 smooths MA2 a third time. Only MA2 and MA3 reach the flags, and each later
			// chain repeats this with a period 4 larger.
			FormulaData ma1a = EMA((OPEN + CLOSE) / 2d, 4d);
			ma1a.Name = "MA1a";
			FormulaData ma2a = EMA(ma1a, 4d);
			ma2a.Name = "MA2a";
			ma2a.SetAttrs("Width2,ColorBlue");
			FormulaData ma3a = EMA(ma2a, 4d);
			ma3a.Name = "MA3a";
			ma3a.SetAttrs("Width2,ColorRed");
			FormulaData ma1b = EMA((OPEN + CLOSE) / 2d, 8d);
			ma1b.Name = "MA1b";
			FormulaData ma2b = EMA(ma1b, 8d);
			ma2b.Name = "MA2b";
			ma2b.SetAttrs("Width2,ColorBlue");
			FormulaData ma3b = EMA(ma2b, 8d);
			ma3b.Name = "MA3b";
			ma3b.SetAttrs("Width2,ColorRed");
			FormulaData ma1c = EMA((OPEN + CLOSE) / 2d, 12d);
			ma1c.Name = "MA1c";
			FormulaData ma2c = EMA(ma1c, 12d);
			ma2c.Name = "MA2c";
			ma2c.SetAttrs("Width2,ColorBlue");
			FormulaData ma3c = EMA(ma2c, 12d);
			ma3c.Name = "MA3c";
			ma3c.SetAttrs("Width2,ColorRed");
			FormulaData ma1d = EMA((OPEN + CLOSE) / 2d, 16d);
			ma1d.Name = "MA1d";
			FormulaData ma2d = EMA(ma1d, 16d);
			ma2d.Name = "MA2d";
			ma2d.SetAttrs("Width2,ColorBlue");
			FormulaData ma3d = EMA(ma2d, 16d);
			ma3d.Name = "MA3d";
			ma3d.SetAttrs("Width2,ColorRed");
			FormulaData ma1e = EMA((OPEN + CLOSE) / 2d, 20d);
			ma1e.Name = "MA1e";
			FormulaData ma2e = EMA(ma1e, 20d);
			ma2e.Name = "MA2e";
			ma2e.SetAttrs("Width2,ColorBlue");
			FormulaData ma3e = EMA(ma2e, 20d);
			ma3e.Name = "MA3e";
			ma3e.SetAttrs("Width2,ColorRed");
			FormulaData ma1f = EMA((OPEN + CLOSE) / 2d, 24d);
			ma1f.Name = "MA1f";
			FormulaData ma2f = EMA(ma1f, 24d);
			ma2f.Name = "MA2f";
			ma2f.SetAttrs("Width2,ColorBlue");
			FormulaData ma3f = EMA(ma2f, 24d);
			ma3f.Name = "MA3f";
			ma3f.SetAttrs("Width2,ColorRed");
			FormulaData ma1g = EMA((OPEN + CLOSE) / 2d, 28d);
			ma1g.Name = "MA1g";
			FormulaData ma2g = EMA(ma1g, 28d);
			ma2g.Name = "MA2g";
			ma2g.SetAttrs("Width2,ColorBlue");
			FormulaData ma3g = EMA(ma2g, 28d);
			ma3g.Name = "MA3g";
			ma3g.SetAttrs("Width2,ColorRed");
			FormulaData ma1h = EMA((OPEN + CLOSE) / 2d, 32d);
			ma1h.Name = "MA1h";
			FormulaData ma2h = EMA(ma1h, 32d);
			ma2h.Name = "MA2h";
			ma2h.SetAttrs("Width2,ColorBlue");
			FormulaData ma3h = EMA(ma2h, 32d);
			ma3h.Name = "MA3h";
			ma3h.SetAttrs("Width2,ColorRed");
			FormulaData ma1i = EMA((OPEN + CLOSE) / 2d, 36d);
			ma1i.Name = "MA1i";
			FormulaData ma2i = EMA(ma1i, 36d);
			ma2i.Name = "MA2i";
			ma2i.SetAttrs("Width2,ColorBlue");
			FormulaData ma3i = EMA(ma2i, 36d);
			ma3i.Name = "MA3i";
			ma3i.SetAttrs("Width2,ColorRed");
			FormulaData ma1j = EMA((OPEN + CLOSE) / 2d, 40d);
			ma1j.Name = "MA1j";
			FormulaData ma2j = EMA(ma1j, 40d);
			ma2j.Name = "MA2j";
			ma2j.SetAttrs("Width2,ColorBlue");
			FormulaData ma3j = EMA(ma2j, 40d);
			ma3j.Name = "MA3j";
			ma3j.SetAttrs("Width2,ColorRed");
			FormulaData ma1k = EMA((OPEN + CLOSE) / 2d, 44d);
			ma1k.Name = "MA1k";
			FormulaData ma2k = EMA(ma1k, 44d);
			ma2k.Name = "MA2k";
			ma2k.SetAttrs("Width2,ColorBlue");
			FormulaData ma3k = EMA(ma2k, 44d);
			ma3k.Name = "MA3k";
			ma3k.SetAttrs("Width2,ColorRed");
			FormulaData ma1l = EMA((OPEN + CLOSE) / 2d, 48d);
			ma1l.Name = "MA1l";
			FormulaData ma2l = EMA(ma1l, 48d);
			ma2l.Name = "MA2l";
			ma2l.SetAttrs("Width2,ColorBlue");
			FormulaData ma3l = EMA(ma2l, 48d);
			ma3l.Name = "MA3l";
			ma3l.SetAttrs("Width2,ColorRed");
			FormulaData ma1m = EMA((OPEN + CLOSE) / 2d, 52d);
			ma1m.Name = "MA1m";
			FormulaData ma2m = EMA(ma1m, 52d);
			ma2m.Name = "MA2m";
			ma2m.SetAttrs("Width2,ColorBlue");
			FormulaData ma3m = EMA(ma2m, 52d);
			ma3m.Name = "MA3m";
			ma3m.SetAttrs("Width2,ColorRed");
			FormulaData ma1n = EMA((OPEN + CLOSE) / 2d, 56d);
			ma1n.Name = "MA1n";
			FormulaData ma2n = EMA(ma1n, 56d);
			ma2n.Name = "MA2n";
			ma2n.SetAttrs("Width2,ColorBlue");
			FormulaData ma3n = EMA(ma2n, 56d);
			ma3n.Name = "MA3n";
			ma3n.SetAttrs("Width2,ColorRed");
			FormulaData ma1o = EMA((OPEN + CLOSE) / 2d, 60d);
			ma1o.Name = "MA1o";
			FormulaData ma2o = EMA(ma1o, 60d);
			ma2o.Name = "MA2o";
			ma2o.SetAttrs("Width2,ColorBlue");
			FormulaData ma3o = EMA(ma2o, 60d);
			ma3o.Name = "MA3o";
			ma3o.SetAttrs("Width2,ColorRed");
			FormulaData ma1p = EMA((OPEN + CLOSE) / 2d, 64d);
			ma1p.Name = "MA1p";
			FormulaData ma2p = EMA(ma1p, 64d);
			ma2p.Name = "MA2p";
			ma2p.SetAttrs("Width2,ColorBlue");
			FormulaData ma3p = EMA(ma2p, 64d);
			ma3p.Name = "MA3p";
			ma3p.SetAttrs("Width2,ColorRed");
			FormulaData ma1q = EMA((OPEN + CLOSE) / 2d, 68d);
			ma1q.Name = "MA1q";
			FormulaData ma2q = EMA(ma1q, 68d);
			ma2q.Name = "MA2q";
			ma2q.SetAttrs("Width2,ColorBlue");
			FormulaData ma3q = EMA(ma2q, 68d);
			ma3q.Name = "MA3q";
			ma3q.SetAttrs("Width2,ColorRed");
			FormulaData ma1r = EMA((OPEN + CLOSE) / 2d, 72d);
			ma1r.Name = "MA1r";
			FormulaData ma2r = EMA(ma1r, 72d);
			ma2r.Name = "MA2r";
			ma2r.SetAttrs("Width2,ColorBlue");
			FormulaData ma3r = EMA(ma2r, 72d);
			ma3r.Name = "MA3r";
			ma3r.SetAttrs("Width2,ColorRed");
			FormulaData ma1s = EMA((OPEN + CLOSE) / 2d, 76d);
			ma1s.Name = "MA1s";
			FormulaData ma2s = EMA(ma1s, 76d);
			ma2s.Name = "MA2s";
			ma2s.SetAttrs("Width2,ColorBlue");
			FormulaData ma3s = EMA(ma2s, 76d);
			ma3s.Name = "MA3s";
			ma3s.SetAttrs("Width2,ColorRed");
			// Last chain, period 80, the slowest input to the score.
			FormulaData ma1t = EMA((OPEN + CLOSE) / 2d, 80d);
			ma1t.Name = "MA1t";
			FormulaData ma2t = EMA(ma1t, 80d);
			ma2t.Name = "MA2t";
			ma2t.SetAttrs("Width2,ColorBlue");
			FormulaData ma3t = EMA(ma2t, 80d);
			ma3t.Name = "MA3t";
			ma3t.SetAttrs("Width2,ColorRed");
			// Flag is 1 when the twice-smoothed line is above the thrice-smoothed one for period
			// 4, i.e. their ratio exceeds 1; equality gives 0. A2 to A20 do the same for periods 8
			// to 80.
			FormulaData a1 = IF(ma2a / ma3a > 1d, 1d, 0d);
			a1.Name = "A1";
			FormulaData a2 = IF(ma2b / ma3b > 1d, 1d, 0d);
			a2.Name = "A2";
			FormulaData a3 = IF(ma2c / ma3c > 1d, 1d, 0d);
			a3.Name = "A3";
			FormulaData a4 = IF(ma2d / ma3d > 1d, 1d, 0d);
			a4.Name = "A4";
			FormulaData a5 = IF(ma2e / ma3e > 1d, 1d, 0d);
			a5.Name = "A5";
			FormulaData a6 = IF(ma2f / ma3f > 1d, 1d, 0d);
			a6.Name = "A6";
			FormulaData a7 = IF(ma2g / ma3g > 1d, 1d, 0d);
			a7.Name = "A7";
			FormulaData a8 = IF(ma2h / ma3h > 1d, 1d, 0d);
			a8.Name = "A8";
			FormulaData a9 = IF(ma2i / ma3i > 1d, 1d, 0d);
			a9.Name = "A9";
			FormulaData a10 = IF(ma2j / ma3j > 1d, 1d, 0d);
			a10.Name = "A10";
			FormulaData a11 = IF(ma2k / ma3k > 1d, 1d, 0d);
			a11.Name = "A11";
			FormulaData a12 = IF(ma2l / ma3l > 1d, 1d, 0d);
			a12.Name = "A12";
			FormulaData a13 = IF(ma2m / ma3m > 1d, 1d, 0d);
			a13.Name = "A13";
			FormulaData a14 = IF(ma2n / ma3n > 1d, 1d, 0d);
			a14.Name = "A14";
			FormulaData a15 = IF(ma2o / ma3o > 1d, 1d, 0d);
			a15.Name = "A15";
			FormulaData a16 = IF(ma2p / ma3p > 1d, 1d, 0d);
			a16.Name = "A16";
			FormulaData a17 = IF(ma2q / ma3q > 1d, 1d, 0d);
			a17.Name = "A17";
			FormulaData a18 = IF(ma2r / ma3r > 1d, 1d, 0d);
			a18.Name = "A18";
			FormulaData a19 = IF(ma2s / ma3s > 1d, 1d, 0d);
			a19.Name = "A19";
			FormulaData a20 = IF(ma2t / ma3t > 1d, 1d, 0d);
			a20.Name = "A20";
			// Score from 0 to 20 counting the periods whose flag is 1; e.g. if periods 4 through
			// 48 are up and 52 through 80 are not, the score is 12.
			FormulaData total = a1 + a2 + a3 + a4 + a5 + a6 + a7 + a8 + a9 + a10 + a11 + a12 + a13 + a14 + a15 + a16 + a17 + a18 + a19 + a20;
			total.Name = "Total";
			total.SetAttrs("Width3,ColorBlack");
			FormulaData totalA = MA(total, 5d);
			totalA.Name = "TotalA";
			totalA.SetAttrs("Width3,ColorRed");
			// For each bar exactly one of these holds, since one is >= and the other < against the
			// previous close; it picks the hollow or solid body in every mode.
			FormulaData closeUp = CLOSE >= REF(CLOSE, 1d);
			closeUp.Name = "Closeup";
			FormulaData closeDn = CLOSE < REF(CLOSE, 1d);
			closeDn.Name = "CloseDn";
			// Bar-colouring mode DALDARA picks the trend test. Mode 1 compares the score with the
			// previous bar, modes 2 to 21 read flag a(DALDARA-1), 22 and 23 are handled further down,
			// and any other value, such as the 0 floor, leaves all four series NaN so no bars are
			// recoloured. This series takes bars whose test is bearish and whose close is not
			// lower than the previous close.
			FormulaData aa1 = IF(DALDARA == 1d & total < REF(total, 1d) & closeUp, STOCK, IF(DALDARA == 2d & a1 == 0d & closeUp, STOCK, IF(DALDARA == 3d & a2 == 0d & closeUp, STOCK, IF(DALDARA == 4d & a3 == 0d & closeUp, STOCK, IF(DALDARA == 5d & a4 == 0d & closeUp, STOCK, IF(DALDARA == 6d & a5 == 0d & closeUp, STOCK, IF(DALDARA == 7d & a6 == 0d & closeUp, STOCK, IF(DALDARA == 8d & a7 == 0d & closeUp, STOCK, IF(DALDARA == 9d & a8 == 0d & closeUp, STOCK, IF(DALDARA == 10d & a9 == 0d & closeUp, STOCK, IF(DALDARA == 11d & a10 == 0d & closeUp, STOCK, IF(DALDARA == 12d & a11 == 0d & closeUp, STOCK, IF(DALDARA == 13d & a12 == 0d & closeUp, STOCK, IF(DALDARA == 14d & a13 == 0d & closeUp, STOCK, IF(DALDARA == 15d & a14 == 0d & closeUp, STOCK, IF(DALDARA == 16d & a15 == 0d & closeUp, STOCK, IF(DALDARA == 17d & a16 == 0d & closeUp, STOCK, IF(DALDARA == 18d & a17 == 0d & closeUp, STOCK, IF(DALDARA == 19d & a18 == 0d & closeUp, STOCK, IF(DALDARA == 20d & a19 == 0d & closeUp, STOCK, IF(DALDARA == 21d & a20 == 0d & closeUp, STOCK, double.NaN)))))))))))))))))))));
			aa1.Name = "AA1";
			aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Same modes as AA1 but for bars closing below the previous close, drawn with a solid
			// dark-red body instead of a white one.
			FormulaData aa2 = IF(DALDARA == 1d & total < REF(total, 1d) & closeDn, STOCK, IF(DALDARA == 2d & a1 == 0d & closeDn, STOCK, IF(DALDARA == 3d & a2 == 0d & closeDn, STOCK, IF(DALDARA == 4d & a3 == 0d & closeDn, STOCK, IF(DALDARA == 5d & a4 == 0d & closeDn, STOCK, IF(DALDARA == 6d & a5 == 0d & closeDn, STOCK, IF(DALDARA == 7d & a6 == 0d & closeDn, STOCK, IF(DALDARA == 8d & a7 == 0d & closeDn, STOCK, IF(DALDARA == 9d & a8 == 0d & closeDn, STOCK, IF(DALDARA == 10d & a9 == 0d & closeDn, STOCK, IF(DALDARA == 11d & a10 == 0d & closeDn, STOCK, IF(DALDARA == 12d & a11 == 0d & closeDn, STOCK, IF(DALDARA == 13d & a12 == 0d & closeDn, STOCK, IF(DALDARA == 14d & a13 == 0d & closeDn, STOCK, IF(DALDARA == 15d & a14 == 0d & closeDn, STOCK, IF(DALDARA == 16d & a15 == 0d & closeDn, STOCK, IF(DALDARA == 17d & a16 == 0d & closeDn, STOCK, IF(DALDARA == 18d & a17 == 0d & closeDn, STOCK, IF(DALDARA == 19d & a18 == 0d & closeDn, STOCK, IF(DALDARA == 20d & a19 == 0d & closeDn, STOCK, IF(DALDARA == 21d & a20 == 0d & closeDn, STOCK, double.NaN)))))))))))))))))))));
			aa2.Name = "AA2";
			aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Bullish side of modes 1 to 21. In mode 1 a score equal to the previous bar's counts
			// as bullish, e.g. 12 after 12 lands here or in AA4, not in AA1/AA2.
			FormulaData aa3 = IF(DALDARA == 1d & total >= REF(total, 1d) & closeUp, STOCK, IF(DALDARA == 2d & a1 == 1d & closeUp, STOCK, IF(DALDARA == 3d & a2 == 1d & closeUp, STOCK, IF(DALDARA == 4d & a3 == 1d & closeUp, STOCK, IF(DALDARA == 5d & a4 == 1d & closeUp, STOCK, IF(DALDARA == 6d & a5 == 1d & closeUp, STOCK, IF(DALDARA == 7d & a6 == 1d & closeUp, STOCK, IF(DALDARA == 8d & a7 == 1d & closeUp, STOCK, IF(DALDARA == 9d & a8 == 1d & closeUp, STOCK, IF(DALDARA == 10d & a9 == 1d & closeUp, STOCK, IF(DALDARA == 11d & a10 == 1d & closeUp, STOCK, IF(DALDARA == 12d & a11 == 1d & closeUp, STOCK, IF(DALDARA == 13d & a12 == 1d & closeUp, STOCK, IF(DALDARA == 14d & a13 == 1d & closeUp, STOCK, IF(DALDARA == 15d & a14 == 1d & closeUp, STOCK, IF(DALDARA == 16d & a15 == 1d & closeUp, STOCK, IF(DALDARA == 17d & a16 == 1d & closeUp, STOCK, IF(DALDARA == 18d & a17 == 1d & closeUp, STOCK, IF(DALDARA == 19d & a18 == 1d & closeUp, STOCK, IF(DALDARA == 20d & a19 == 1d & closeUp, STOCK, IF(DALDARA == 21d & a20 == 1d & closeUp, STOCK, double.NaN)))))))))))))))))))));
			aa3.Name = "AA3";
			aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// Bullish test with a lower close, drawn solid blue. Within modes 1 to 21, AA1 to AA4
			// split each bar into exactly one of the four cases.
			FormulaData aa4 = IF(DALDARA == 1d & total >= REF(total, 1d) & closeDn, STOCK, IF(DALDARA == 2d & a1 == 1d & closeDn, STOCK, IF(DALDARA == 3d & a2 == 1d & closeDn, STOCK, IF(DALDARA == 4d & a3 == 1d & closeDn, STOCK, IF(DALDARA == 5d & a4 == 1d & closeDn, STOCK, IF(DALDARA == 6d & a5 == 1d & closeDn, STOCK, IF(DALDARA == 7d & a6 == 1d & closeDn, STOCK, IF(DALDARA == 8d & a7 == 1d & closeDn, STOCK, IF(DALDARA == 9d & a8 == 1d & closeDn, STOCK, IF(DALDARA == 10d & a9 == 1d & closeDn, STOCK, IF(DALDARA == 11d & a10 == 1d & closeDn, STOCK, IF(DALDARA == 12d & a11 == 1d & closeDn, STOCK, IF(DALDARA == 13d & a12 == 1d & closeDn, STOCK, IF(DALDARA == 14d & a13 == 1d & closeDn, STOCK, IF(DALDARA == 15d & a14 == 1d & closeDn, STOCK, IF(DALDARA == 16d & a15 == 1d & closeDn, STOCK, IF(DALDARA == 17d & a16 == 1d & closeDn, STOCK, IF(DALDARA == 18d & a17 == 1d & closeDn, STOCK, IF(DALDARA == 19d & a18 == 1d & closeDn, STOCK, IF(DALDARA == 20d & a19 == 1d & closeDn, STOCK, IF(DALDARA == 21d & a20 == 1d & closeDn, STOCK, double.NaN)))))))))))))))))))));
			aa4.Name = "AA4";
			aa4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 22 places the close against the DD/DD1 band. Below the lower line is red, at or
			// above the upper line is blue, and between (or on the lower line) is gold. A close
			// exactly on plMin, below plMax, is gold.
			FormulaData aa5 = IF(DALDARA == 22d & CLOSE < plMin & closeUp, STOCK, double.NaN);
			aa5.Name = "AA5";
			aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// Below the band on a lower close gives a solid red body; the white-filled AA5 covers
			// the higher close.
			FormulaData aa6 = IF(DALDARA == 22d & CLOSE < plMin & closeDn, STOCK, double.NaN);
			aa6.Name = "AA6";
			aa6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData aa7 = IF(DALDARA == 22d & CLOSE >= plMax & closeUp, STOCK, double.NaN);
			aa7.Name = "AA7";
			aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData aa8 = IF(DALDARA == 22d & CLOSE >= plMax & closeDn, STOCK, double.NaN);
			aa8.Name = "AA8";
			aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Worked case: DD 101 and DD1 99 give plMin 99 and plMax 101, so a close of 98.5 is
			// red, 99 or 100 is gold and 101 is blue.
			FormulaData aa9 = IF(DALDARA == 22d & CLOSE >= plMin & CLOSE < plMax & closeUp, STOCK, double.NaN);
			aa9.Name = "AA9";
			aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData aa10 = IF(DALDARA == 22d & CLOSE >= plMin & CLOSE < plMax & closeDn, STOCK, double.NaN);
			aa10.Name = "AA10";
			aa10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 applies the same red/gold/blue split as mode 22, but against the
			// tenkan/kijun pair MnTK/MxTK instead of the DD band.
			FormulaData aa11 = IF(DALDARA == 23d & CLOSE < mnTK & closeUp, STOCK, double.NaN);
			aa11.Name = "AA11";
			aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData aa12 = IF(DALDARA == 23d & CLOSE < mnTK & closeDn, STOCK, double.NaN);
			aa12.Name = "AA12";
			aa12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData aa13 = IF(DALDARA == 23d & CLOSE >= mxTK & closeUp, STOCK, double.NaN);
			aa13.Name = "AA13";
			aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData aa14 = IF(DALDARA == 23d & CLOSE >= mxTK & closeDn, STOCK, double.NaN);
			aa14.Name = "AA14";
			aa14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Worked case: tenkan 50 and kijun 52 give a gold close for 50 up to just under 52,
			// blue at 52 or above and red below 50.
			FormulaData aa15 = IF(DALDARA == 23d & CLOSE >= mnTK & CLOSE < mxTK & closeUp, STOCK, double.NaN);
			aa15.Name = "AA15";
			aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData aa16 = IF(DALDARA == 23d & CLOSE >= mnTK & CLOSE < mxTK & closeDn, STOCK, double.NaN);
			aa16.Name = "AA16";
			aa16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Text display is turned off for all sixteen recolouring series, so only their painted
			// bars show.
			SETTEXTVISIBLE(aa1, false);
			SETTEXTVISIBLE(aa2, false);
			SETTEXTVISIBLE(aa3, false);
			SETTEXTVISIBLE(aa4, false);
			SETTEXTVISIBLE(aa5, false);
			SETTEXTVISIBLE(aa6, false);
			SETTEXTVISIBLE(aa7, false);
			SETTEXTVISIBLE(aa8, false);
			SETTEXTVISIBLE(aa9, false);
			SETTEXTVISIBLE(aa10, false);
			SETTEXTVISIBLE(aa11, false);
			SETTEXTVISIBLE(aa12, false);
			SETTEXTVISIBLE(aa13, false);
			SETTEXTVISIBLE(aa14, false);
			SETTEXTVISIBLE(aa15, false);
			SETTEXTVISIBLE(aa16, false);
			// Lines, fills and recolouring series are returned; the EMA chains, flags, score and
			// close tests are left out of the package and only shape the colouring.
			return new FormulaPackage(new FormulaData[] { mid, hl, ll, hl2, ll2, tenkan, kijun, chikou, senkouA, senkouB, fillTKAboveCloud, fillTKBelowCloud, fillCloudUp, fillCloudDown, fillTKUp, fillTKDown, dd, dd1, wd, fillPLUp, fillPLDown, aa1, aa2, aa3, aa4, aa5, aa6, aa7, aa8, aa9, aa10, aa11, aa12, aa13, aa14, aa15, aa16 }, "");
		}

		/// <summary>
		/// Display name of the formula, a fixed string.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Clouds";
			}
		}

		/// <summary>
		/// Description text for the formula, returned unchanged.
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
