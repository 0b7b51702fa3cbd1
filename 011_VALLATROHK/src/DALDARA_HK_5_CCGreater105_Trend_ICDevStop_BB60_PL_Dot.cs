/*
 * Builds a chart overlay from bar prices: volatility bands around a lagged typical-price average,
 * seven stepped stop lines whose side of price is chosen by a trend score, and price bars coloured
 * by one of three rules. Run binds the data provider first, then derives every series from the
 * high, low and close series and the public parameter fields. Ichimoku-style lines feed a score
 * from -10 to 10, and that score picks between the long-side and short-side stop lines. Short
 * averages, a 105-bar average and the Tenkan/Kijun pair feed the colouring rule picked by DALDARA,
 * and only the series listed in the returned package are drawn.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula class whose public double fields carry the parameters registered in the constructor
	/// and are read in Run. Run works on whole series at once, so every comparison and IF below is
	/// evaluated bar by bar.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_5_CCGreater105_Trend_ICDevStop_BB60_PL_Dot : FormulaBase
	{
		/// <summary>
		/// Bar count for the MID average and for the population standard deviation of close that
		/// sets the band widths.
		/// </summary>
		public double BBN;

		/// <summary>
		/// Multiplier for the inner band pair HL/LL; PZ2 sets the outer pair HL2/LL2.
		/// </summary>
		public double PZ1;

		public double PZ2;

		/// <summary>
		/// Window of the highest-high/lowest-low midpoint used as Tenkan. Tenkan is one of the five
		/// ranked series, and it is also one side of the mode-3 colour channel.
		/// </summary>
		public double TENKANPERIOD;

		/// <summary>
		/// Window for Kijun, and also the shift for both Senkou lines and for the Chikou shift.
		/// SenkouB uses twice this window.
		/// </summary>
		public double KIJUNPERIOD;

		/// <summary>
		/// Any value other than 0 makes the Chikou series carry data; at 0 every bar of Chikou is
		/// NaN.
		/// </summary>
		public double CHIKOU_PLT;

		/// <summary>
		/// Compared with exact equality to 1, 2 and 3 in Run, so 0 or a fractional value matches no
		/// mode and every AA overlay stays NaN.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Registers the seven inputs by the names the fields mirror, each with three numeric
		/// strings and the Double type. The order of registration matches the order of the fields.
		/// </summary>
		public DALDARA_HK_5_CCGreater105_Trend_ICDevStop_BB60_PL_Dot()
		{
			base.AddParam("BBN", "60", "0", "100", "", FormulaParamType.Double);
			base.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
			base.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
			base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			// DALDARA picks the bar-colouring mode from 1 to 3.
			base.AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Double);
		}

		/// <summary>
		/// Computes all series for the bars in DP and returns those to be drawn. Steps run in
		/// dependency order: bands, Ichimoku lines, score, stop lines, short averages, trend state,
		/// colour overlays.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Must come before any series expression, since H, L, C and the other functions below
			// read from this provider.
			base.DataProvider = DP;
			// MID is the BBN-bar average of typical price (H+L+C)/3, taken from the previous bar,
			// so the current bar does not move its own centre line.
			var mID = REF(MA((H + L + C) / 3, BBN), 1);
			mID.Name = "MID";
			mID.SetAttrs("Width3,ColorBlue");
			// Bands are MID plus or minus a multiple of STDP(CLOSE, BBN), which is not shifted
			// like MID. Example with MID=100, STDP=2, PZ1=1, PZ2=2: HL=102, LL=98, HL2=104,
			// LL2=96.
			var hL = mID + PZ1 * STDP(CLOSE, BBN);
			hL.Name = "HL";
			hL.SetAttrs("Width2,ColorBlack");
			var lL = mID - PZ1 * STDP(CLOSE, BBN);
			lL.Name = "LL";
			lL.SetAttrs("Width2,ColorBlack");
			var hL3 = mID + PZ2 * STDP(CLOSE, BBN);
			hL3.Name = "HL2";
			hL3.SetAttrs("Width2,ColorBlack");
			var lL3 = mID - PZ2 * STDP(CLOSE, BBN);
			lL3.Name = "LL2";
			lL3.SetAttrs("Width2,ColorBlack");
			// Hides the value labels of the five band lines while keeping the lines themselves.
			SETTEXTVISIBLE(mID, false);
			SETTEXTVISIBLE(hL, false);
			SETTEXTVISIBLE(lL, false);
			SETTEXTVISIBLE(hL3, false);
			SETTEXTVISIBLE(lL3, false);
			// Tenkan and Kijun are midpoints of the highest high and lowest low over their
			// windows. Example with a 9-bar high of 110 and low of 100: Tenkan is 105.
			var tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			tenkan.Name = "Tenkan";
			tenkan.SetAttrs("ColorCyan");
			var kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			kijun.Name = "Kijun";
			kijun.SetAttrs("ColorMagenta");
			// With CHIKOU_PLT at 0 this is NaN on every bar; otherwise it is close read through
			// REF with a negative count of KIJUNPERIOD.
			var chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			chikou.Name = "Chikou";
			chikou.SetAttrs("ColorBlack");
			// SenkouA is the Tenkan/Kijun mean as it stood KIJUNPERIOD bars earlier, 26 by
			// default.
			var senkouA = REF((tenkan + kijun) / 2, KIJUNPERIOD);
			senkouA.Name = "SenkouA";
			senkouA.SetAttrs("colorBlue");
			// SenkouB is the midpoint over 2*KIJUNPERIOD bars (52 by default), shifted back by
			// KIJUNPERIOD like SenkouA.
			var senkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			senkouB.Name = "SenkouB";
			senkouB.SetAttrs("Colorred");
			// MnTK and MxTK bound the Tenkan/Kijun channel used by colour mode 3.
			var mnTK = MIN(tenkan, kijun);
			mnTK.Name = "MnTK";
			var mxTK = MAX(tenkan, kijun);
			mxTK.Name = "MxTK";
			var bLTK = tenkan >= kijun;
			bLTK.Name = "BLTK";
			var bRTK = tenkan < kijun;
			bRTK.Name = "BRTK";
			// SMA1 to SMA5 are close, Tenkan, Kijun, SenkouA and SenkouB; the groups below score
			// the strict order of these five values on each bar.
			var SMA1 = CLOSE;
			SMA1.Name = "SMA1";
			var SMA2 = tenkan.Clone();
			SMA2.Name = "SMA2";
			var SMA3 = kijun.Clone();
			SMA3.Name = "SMA3";
			var SMA4 = senkouA.Clone();
			SMA4.Name = "SMA4";
			var SMA5 = senkouB.Clone();
			SMA5.Name = "SMA5";
			// Each term tests one full strict ordering of the five series with four chained >
			// tests and yields its score or 0. Here close > Tenkan > Kijun > SenkouA > SenkouB
			// gives the top score of 10.
			var P10 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 10, 0);
			P10.Name = "P10";
			// Orderings one step from the top score 9. Example with close 105, Tenkan 104, Kijun
			// 103, SenkouB 102, SenkouA 101: only Con9A holds, so P9 is 9.
			var con9A = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 9, 0);
			con9A.Name = "Con9A";
			var con9B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 9, 0);
			con9B.Name = "Con9B";
			var con9C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 9, 0);
			con9C.Name = "Con9C";
			var con9D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 9, 0);
			con9D.Name = "Con9D";
			// Each Pn or Mn group sum collects the matching terms at that score level; all of a
			// group's terms share one score value.
			var P9 = con9A + con9B + con9C + con9D;
			P9.Name = "P9";
			var con8A = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 8, 0);
			con8A.Name = "Con8A";
			var con8B = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 8, 0);
			con8B.Name = "Con8B";
			var con8C = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 8, 0);
			con8C.Name = "Con8C";
			var P8 = con8A + con8B + con8C;
			P8.Name = "P8";
			var con7A = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 7, 0);
			con7A.Name = "Con7A";
			var con7B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 7, 0);
			con7B.Name = "Con7B";
			var con7C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 7, 0);
			con7C.Name = "Con7C";
			var con7D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 7, 0);
			con7D.Name = "Con7D";
			var con7E = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 7, 0);
			con7E.Name = "Con7E";
			var con7F = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 7, 0);
			con7F.Name = "Con7F";
			var P7 = con7A + con7B + con7C + con7D + con7E + con7F;
			P7.Name = "P7";
			var con6A = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 6, 0);
			con6A.Name = "Con6A";
			var con6B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 6, 0);
			con6B.Name = "Con6B";
			var con6C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 6, 0);
			con6C.Name = "Con6C";
			var con6D = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 6, 0);
			con6D.Name = "Con6D";
			var con6E = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 6, 0);
			con6E.Name = "Con6E";
			var con6F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 6, 0);
			con6F.Name = "Con6F";
			var con6G = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 6, 0);
			con6G.Name = "Con6G";
			var P6 = con6A + con6B + con6C + con6D + con6E + con6F + con6G;
			P6.Name = "P6";
			var con5A = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 5, 0);
			con5A.Name = "Con5A";
			var con5B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 5, 0);
			con5B.Name = "Con5B";
			var con5C = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 5, 0);
			con5C.Name = "Con5C";
			var con5D = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 5, 0);
			con5D.Name = "Con5D";
			var con5E = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 5, 0);
			con5E.Name = "Con5E";
			var con5F = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 5, 0);
			con5F.Name = "Con5F";
			var P5 = con5A + con5B + con5C + con5D + con5E + con5F;
			P5.Name = "P5";
			var con4A = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 4, 0);
			con4A.Name = "Con4A";
			var con4B = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 4, 0);
			con4B.Name = "Con4B";
			var con4C = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 4, 0);
			con4C.Name = "Con4C";
			var con4D = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 4, 0);
			con4D.Name = "Con4D";
			var P4 = con4A + con4B + con4C + con4D;
			P4.Name = "P4";
			var con3A = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 3, 0);
			con3A.Name = "Con3A";
			var con3B = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 3, 0);
			con3B.Name = "Con3B";
			var con3C = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 3, 0);
			con3C.Name = "Con3C";
			var con3D = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 3, 0);
			con3D.Name = "Con3D";
			var con3E = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 3, 0);
			con3E.Name = "Con3E";
			var con3F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2), 3, 0);
			con3F.Name = "Con3F";
			var con3G = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 3, 0);
			con3G.Name = "Con3G";
			var con3H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 3, 0);
			con3H.Name = "Con3H";
			var con3I = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 3, 0);
			con3I.Name = "Con3I";
			var con3J = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 3, 0);
			con3J.Name = "Con3J";
			var P3 = con3A + con3B + con3C + con3D + con3E + con3F + con3G + con3H + con3I + con3J;
			P3.Name = "P3";
			var con2A = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 2, 0);
			con2A.Name = "Con2A";
			var con2B = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 2, 0);
			con2B.Name = "Con2B";
			var con2C = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 2, 0);
			con2C.Name = "Con2C";
			var con2D = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), 2, 0);
			con2D.Name = "Con2D";
			var con2E = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 2, 0);
			con2E.Name = "Con2E";
			var con2F = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 2, 0);
			con2F.Name = "Con2F";
			var P2 = con2A + con2B + con2C + con2D + con2E + con2F;
			P2.Name = "P2";
			var con1A = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 1, 0);
			con1A.Name = "Con1A";
			var con1B = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 1, 0);
			con1B.Name = "Con1B";
			var con1C = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 1, 0);
			con1C.Name = "Con1C";
			var con1D = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 1, 0);
			con1D.Name = "Con1D";
			var con1E = IF((SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 1, 0);
			con1E.Name = "Con1E";
			var con1F = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), 1, 0);
			con1F.Name = "Con1F";
			var con1G = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5), 1, 0);
			con1G.Name = "Con1G";
			var con1H = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 1, 0);
			con1H.Name = "Con1H";
			var con1I = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 1, 0);
			con1I.Name = "Con1I";
			var con1J = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 1, 0);
			con1J.Name = "Con1J";
			var p1 = con1A + con1B + con1C + con1D + con1E + con1F + con1G + con1H + con1I + con1J;
			p1.Name = "P1";
			// Negative levels mirror the positive ones, giving weight to orderings where SenkouB
			// and SenkouA sit high and close sits low.
			var conM1A = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), -1, 0);
			conM1A.Name = "ConM1A";
			var conM1B = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), -1, 0);
			conM1B.Name = "ConM1B";
			var conM1C = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -1, 0);
			conM1C.Name = "ConM1C";
			var conM1D = IF((SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), -1, 0);
			conM1D.Name = "ConM1D";
			var conM1E = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -1, 0);
			conM1E.Name = "ConM1E";
			var conM1F = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1), -1, 0);
			conM1F.Name = "ConM1F";
			var conM1G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -1, 0);
			conM1G.Name = "ConM1G";
			var conM1H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -1, 0);
			conM1H.Name = "ConM1H";
			var conM1I = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -1, 0);
			conM1I.Name = "ConM1I";
			var conM1J = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), -1, 0);
			conM1J.Name = "ConM1J";
			var m1 = conM1A + conM1B + conM1C + conM1D + conM1E + conM1F + conM1G + conM1H + conM1I + conM1J;
			m1.Name = "M1";
			var conM2A = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), -2, 0);
			conM2A.Name = "ConM2A";
			var conM2B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -2, 0);
			conM2B.Name = "ConM2B";
			var conM2C = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -2, 0);
			conM2C.Name = "ConM2C";
			var conM2D = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -2, 0);
			conM2D.Name = "ConM2D";
			var conM2E = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), -2, 0);
			conM2E.Name = "ConM2E";
			var conM2F = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -2, 0);
			conM2F.Name = "ConM2F";
			var m2 = conM2A + conM2B + conM2C + conM2D + conM2E + conM2F;
			m2.Name = "M2";
			var conM3A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), -3, 0);
			conM3A.Name = "ConM3A";
			var conM3B = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -3, 0);
			conM3B.Name = "ConM3B";
			var conM3C = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), -3, 0);
			conM3C.Name = "ConM3C";
			var conM3D = IF((SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -3, 0);
			conM3D.Name = "ConM3D";
			var conM3E = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -3, 0);
			conM3E.Name = "ConM3E";
			var conM3F = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), -3, 0);
			conM3F.Name = "ConM3F";
			var conM3G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -3, 0);
			conM3G.Name = "ConM3G";
			var conM3H = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -3, 0);
			conM3H.Name = "ConM3H";
			var conM3I = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -3, 0);
			conM3I.Name = "ConM3I";
			var conM3J = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -3, 0);
			conM3J.Name = "ConM3J";
			var m3 = conM3A + conM3B + conM3C + conM3D + conM3E + conM3F + conM3G + conM3H + conM3I + conM3J;
			m3.Name = "M3";
			var conM4A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -4, 0);
			conM4A.Name = "ConM4A";
			var conM4B = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), -4, 0);
			conM4B.Name = "ConM4B";
			var conM4C = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -4, 0);
			conM4C.Name = "ConM4C";
			var conM4D = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -4, 0);
			conM4D.Name = "ConM4D";
			var m4 = conM4A + conM4B + conM4C + conM4D;
			m4.Name = "M4";
			var conM5A = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -5, 0);
			conM5A.Name = "ConM5A";
			var conM5B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -5, 0);
			conM5B.Name = "ConM5B";
			var conM5C = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -5, 0);
			conM5C.Name = "ConM5C";
			var conM5D = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -5, 0);
			conM5D.Name = "ConM5D";
			var conM5E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -5, 0);
			conM5E.Name = "ConM5E";
			var conM5F = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -5, 0);
			conM5F.Name = "ConM5F";
			var m5 = conM5A + conM5B + conM5C + conM5D + conM5E + conM5F;
			m5.Name = "M5";
			var conM6A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -6, 0);
			conM6A.Name = "ConM6A";
			var conM6B = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -6, 0);
			conM6B.Name = "ConM6B";
			var conM6C = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -6, 0);
			conM6C.Name = "ConM6C";
			var conM6D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -6, 0);
			conM6D.Name = "ConM6D";
			var conM6E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -6, 0);
			conM6E.Name = "ConM6E";
			var conM6F = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -6, 0);
			conM6F.Name = "ConM6F";
			var conM6G = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -6, 0);
			conM6G.Name = "ConM6G";
			var m6 = conM6A + conM6B + conM6C + conM6D + conM6E + conM6F + conM6G;
			m6.Name = "M6";
			var conM7A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -7, 0);
			conM7A.Name = "ConM7A";
			var conM7B = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -7, 0);
			conM7B.Name = "ConM7B";
			var conM7C = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -7, 0);
			conM7C.Name = "ConM7C";
			var conM7D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -7, 0);
			conM7D.Name = "ConM7D";
			var conM7E = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -7, 0);
			conM7E.Name = "ConM7E";
			var conM7F = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -7, 0);
			conM7F.Name = "ConM7F";
			var m7 = conM7A + conM7B + conM7C + conM7D + conM7E + conM7F;
			m7.Name = "M7";
			var conM8A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -8, 0);
			conM8A.Name = "ConM8A";
			var conM8B = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -8, 0);
			conM8B.Name = "ConM8B";
			var conM8C = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -8, 0);
			conM8C.Name = "ConM8C";
			var m8 = conM8A + conM8B + conM8C;
			m8.Name = "M8";
			var conM9A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -9, 0);
			conM9A.Name = "ConM9A";
			var conM9B = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -9, 0);
			conM9B.Name = "ConM9B";
			var conM9C = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -9, 0);
			conM9C.Name = "ConM9C";
			var conM9D = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -9, 0);
			conM9D.Name = "ConM9D";
			var m9 = conM9A + conM9B + conM9C + conM9D;
			m9.Name = "M9";
			// The fully reversed order SenkouB > SenkouA > Kijun > Tenkan > close gives the lowest
			// score, -10.
			var m10 = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -10, 0);
			m10.Name = "M10";
			// Total adds every term. Because each test uses strict >, a tie between any two of the
			// five series fails every term, and Total is 0 on that bar. An ordering that appears
			// in no term also gives 0.
			var total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + p1 + m10 + m9 + m8 + m7 + m6 + m5 + m4 + m3 + m2 + m1;
			total.Name = "Total";
			total.SetAttrs("Width2,ColorBlack");
			// RT is Total from the previous bar.
			var rT = REF(total, 1);
			rT.Name = "RT";
			rT.SetAttrs("width2,ColorBlue");
			// AVTR is the 20-bar mean of the two-bar range, highest high of two bars minus lowest
			// low of two bars. SD is the sample spread of that same range over the same 20 bars.
			var avTR = MA(HHV(H, 2) - LLV(L, 2), 20);
			avTR.Name = "AVTR";
			var sD = STD(HHV(H, 2) - LLV(L, 2), 20);
			sD.Name = "SD";
			// Long-side stop candidates are the 20-bar highest of H - AVTR + k*SD, with k running
			// from -3 for BLV7 to +3 for BLV1. Example with H=105, AVTR=4, SD=1 on every bar:
			// BLV7=98, BLV4=101, BLV1=104.
			var bLV7 = HHV(H - avTR - 3 * sD, 20);
			bLV7.Name = "BLV7";
			// Short-side candidates mirror these as the 20-bar lowest of L + AVTR - k*SD, so BrV7
			// sits farthest above price and BrV1 nearest.
			var bRV7 = LLV(L + avTR + 3 * sD, 20);
			bRV7.Name = "BrV7";
			var bLV6 = HHV(H - avTR - 2 * sD, 20);
			bLV6.Name = "BLV6";
			var bRV6 = LLV(L + avTR + 2 * sD, 20);
			bRV6.Name = "BrV6";
			var bLV5 = HHV(H - avTR - sD, 20);
			bLV5.Name = "BLV5";
			var bRV5 = LLV(L + avTR + sD, 20);
			bRV5.Name = "BrV5";
			var bLV4 = HHV(H - avTR, 20);
			bLV4.Name = "BLV4";
			var bRV4 = LLV(L + avTR, 20);
			bRV4.Name = "BrV4";
			var bLV3 = HHV(H - avTR + sD, 20);
			bLV3.Name = "BLV3";
			var bRV3 = LLV(L + avTR - sD, 20);
			bRV3.Name = "BrV3";
			var bLV2 = HHV(H - avTR + 2 * sD, 20);
			bLV2.Name = "BLV2";
			var bRV2 = LLV(L + avTR - 2 * sD, 20);
			bRV2.Name = "BrV2";
			var bLV1 = HHV(H - avTR + 3 * sD, 20);
			bLV1.Name = "BLV1";
			var bRV1 = LLV(L + avTR - 3 * sD, 20);
			bRV1.Name = "BrV1";
			// A Total of 0 or more selects the long-side line and a negative Total the short-side
			// one. Each of the seven lines can therefore jump from below price to above it on the
			// bar where Total changes sign.
			var val7 = IF(total >= 0, bLV7, bRV7);
			val7.Name = "Val7";
			val7.SetAttrs("ColorBlack");
			var val6 = IF(total >= 0, bLV6, bRV6);
			val6.Name = "Val6";
			val6.SetAttrs("ColorBlue");
			var val5 = IF(total >= 0, bLV5, bRV5);
			val5.Name = "Val5";
			val5.SetAttrs("ColorCyan");
			var val4 = IF(total >= 0, bLV4, bRV4);
			val4.Name = "Val4";
			val4.SetAttrs("ColorRed");
			var val3 = IF(total >= 0, bLV3, bRV3);
			val3.Name = "Val3";
			val3.SetAttrs("ColorGreen");
			var val2 = IF(total >= 0, bLV2, bRV2);
			val2.Name = "Val2";
			val2.SetAttrs("ColorLime");
			var val1 = IF(total >= 0, bLV1, bRV1);
			val1.Name = "Val1";
			val1.SetAttrs("ColorGold");
			// A condition of 1 fills every bar between neighbouring stop lines, giving six stacked
			// bands from Val1 out to Val7. Each brush string carries its own alpha and colour.
			var fIL1 = FILLRGN(1, val1, val2);
			fIL1.SetAttrs("Brush#45FFD700");
			var fIL2 = FILLRGN(1, val2, val3);
			fIL2.SetAttrs("Brush#55ADFF2F");
			var fIL3 = FILLRGN(1, val3, val4);
			fIL3.SetAttrs("Brush#35008000");
			var fIL4 = FILLRGN(1, val4, val5);
			fIL4.SetAttrs("Brush#30FF0000");
			var fIL5 = FILLRGN(1, val5, val6);
			fIL5.SetAttrs("Brush#2000FFFF");
			var fIL6 = FILLRGN(1, val6, val7);
			fIL6.SetAttrs("Brush#30D3D3D3");
			// Hides the value labels of the seven stop lines; the lines and fills still draw.
			SETTEXTVISIBLE(val7, false);
			SETTEXTVISIBLE(val6, false);
			SETTEXTVISIBLE(val5, false);
			SETTEXTVISIBLE(val4, false);
			SETTEXTVISIBLE(val3, false);
			SETTEXTVISIBLE(val2, false);
			SETTEXTVISIBLE(val1, false);
			// DD is the 3-bar typical-price average from the previous bar, and DD1 is DD one bar
			// further back.
			var dD = REF(MA((H + L + C) / 3, 3), 1);
			dD.Name = "DD";
			dD.SetAttrs("Width2,ColorDarkGreen");
			var dD1 = REF(dD, 1);
			dD1.Name = "DD1";
			dD1.SetAttrs("Width2,ColorDarkGreen");
			// WD uses the same form as DD over 15 bars. It is drawn wider and in red, but it feeds
			// no test below.
			var wD = REF(MA((H + L + C) / 3, 15), 1);
			wD.Name = "WD";
			wD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn bound the DD/DD1 channel that colour mode 2 tests close against.
			var pLmx = MAX(dD, dD1);
			pLmx.Name = "PLmx";
			var pLmn = MIN(dD, dD1);
			pLmn.Name = "PLmn";
			SETTEXTVISIBLE(dD, false);
			SETTEXTVISIBLE(dD1, false);
			SETTEXTVISIBLE(wD, false);
			// Fills between DD and DD1 with one brush while DD rises and another while it falls.
			// On bars where DD equals DD1 neither condition holds and neither fill draws.
			var fILL1 = FILLRGN(dD > dD1, dD, dD1);
			fILL1.SetAttrs("Brush#5000FF00");
			var fILL2 = FILLRGN(dD < dD1, dD, dD1);
			fILL2.SetAttrs("Brush#80008000");
			// Price is the bar midpoint, and its 105-bar average is the reference for Sys.
			var price = (H + L) / 2;
			price.Name = "Price";
			// The SUM of a comparison over 5 bars counts the bars where it held, so > 4 means all
			// of the last five. Sys is -1 when all five closes are below the average, 1 when all
			// five are above it, and otherwise 0. Example with four closes above and one below:
			// Sys is 0.
			var sys = IF(SUM(C < MA(price, 105), 5) > 4, -1, IF(SUM(C > MA(price, 105), 5) > 4, 1, 0));
			sys.Name = "Sys";
			sys.SetAttrs("Colorstick");
			// Closeup includes an unchanged close, so on bars where both closes exist exactly one
			// of Closeup and CloseDn holds.
			var closeup = CLOSE >= REF(CLOSE, 1);
			closeup.Name = "Closeup";
			var closeDn = CLOSE < REF(CLOSE, 1);
			closeDn.Name = "CloseDn";
			// Each AA series is the bar itself where its test holds and NaN elsewhere, so under a
			// single mode at most one AA series draws on a bar. Up bars get a white brush, and
			// down bars get a brush matching the outline colour.
			var aa1 = IF((DALDARA == 1) & (sys == -1) & closeup, STOCK, double.NaN);
			aa1.Name = "AA1";
			aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var aa2 = IF((DALDARA == 1) & (sys == -1) & closeDn, STOCK, double.NaN);
			aa2.Name = "AA2";
			aa2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var aa3 = IF((DALDARA == 1) & (sys == 1) & closeup, STOCK, double.NaN);
			aa3.Name = "AA3";
			aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var aa4 = IF((DALDARA == 1) & (sys == 1) & closeDn, STOCK, double.NaN);
			aa4.Name = "AA4";
			aa4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			var aa5 = IF((DALDARA == 1) & (sys == 0) & closeup, STOCK, double.NaN);
			aa5.Name = "AA5";
			aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var aa6 = IF((DALDARA == 1) & (sys == 0) & closeDn, STOCK, double.NaN);
			aa6.Name = "AA6";
			aa6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 2 sorts each bar into three groups: close below PLmn, at or above PLmx, or
			// strictly between them. A close exactly equal to PLmn while still below PLmx passes
			// none of these tests, so that bar gets no overlay.
			var aa7 = IF((DALDARA == 2) & (CLOSE < pLmn) & closeup, STOCK, double.NaN);
			aa7.Name = "AA7";
			aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var aa8 = IF((DALDARA == 2) & (CLOSE < pLmn) & closeDn, STOCK, double.NaN);
			aa8.Name = "AA8";
			aa8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var aa9 = IF((DALDARA == 2) & (CLOSE >= pLmx) & closeup, STOCK, double.NaN);
			aa9.Name = "AA9";
			aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var aa10 = IF((DALDARA == 2) & (CLOSE >= pLmx) & closeDn, STOCK, double.NaN);
			aa10.Name = "AA10";
			aa10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var aa11 = IF((DALDARA == 2) & (CLOSE > pLmn) & (CLOSE < pLmx) & closeup, STOCK, double.NaN);
			aa11.Name = "AA11";
			aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var aa12 = IF((DALDARA == 2) & (CLOSE > pLmn) & (CLOSE < pLmx) & closeDn, STOCK, double.NaN);
			aa12.Name = "AA12";
			aa12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 3 uses the same three-way split, tested against the Tenkan/Kijun channel
			// MnTK/MxTK. A close exactly at MnTK while below MxTK likewise gets no overlay.
			var aa13 = IF((DALDARA == 3) & (CLOSE < mnTK) & closeup, STOCK, double.NaN);
			aa13.Name = "AA13";
			aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var aa14 = IF((DALDARA == 3) & (CLOSE < mnTK) & closeDn, STOCK, double.NaN);
			aa14.Name = "AA14";
			aa14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var aa15 = IF((DALDARA == 3) & (CLOSE >= mxTK) & closeup, STOCK, double.NaN);
			aa15.Name = "AA15";
			aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var aa16 = IF((DALDARA == 3) & (CLOSE >= mxTK) & closeDn, STOCK, double.NaN);
			aa16.Name = "AA16";
			aa16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var aa17 = IF((DALDARA == 3) & (CLOSE > mnTK) & (CLOSE < mxTK) & closeup, STOCK, double.NaN);
			aa17.Name = "AA17";
			aa17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var aa18 = IF((DALDARA == 3) & (CLOSE > mnTK) & (CLOSE < mxTK) & closeDn, STOCK, double.NaN);
			aa18.Name = "AA18";
			aa18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Hides the labels of all eighteen bar overlays, since they are meant to draw as bars
			// rather than as labelled values.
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
			SETTEXTVISIBLE(aa17, false);
			SETTEXTVISIBLE(aa18, false);
			// Only these series are drawn. These are the bands, stop lines and their fills, the
			// DD, DD1 and WD lines with their fills, and the AA overlays. Series built above but
			// left out of this list, such as Total, the Ichimoku lines and Sys, only feed the
			// tests.
			return new FormulaPackage(new FormulaData[] { mID, hL, lL, hL3, lL3, val7, val6, val5, val4, val3, val2, val1, fIL1, fIL2, fIL3, fIL4, fIL5, fIL6, dD, dD1, wD, fILL1, fILL2, aa1, aa2, aa3, aa4, aa5, aa6, aa7, aa8, aa9, aa10, aa11, aa12, aa13, aa14, aa15, aa16, aa17, aa18 }, "");
		}

		/// <summary>
		/// Display name shown for this formula.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}

		/// <summary>
		/// Empty description text.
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
