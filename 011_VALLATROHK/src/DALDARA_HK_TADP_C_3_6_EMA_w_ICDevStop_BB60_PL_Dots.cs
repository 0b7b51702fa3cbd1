/*
 * Computes a price-chart overlay: a lagged typical-price average with two pairs of deviation
 * bands, seven volatility stop levels with filled bands between them, a short lagged average pair
 * with fills, and 28 bar-colouring series. Run first ranks the close against Tenkan, Kijun and the
 * two Senkou lines, giving each strict ordering a score from -10 to 10. The sign of that Total
 * decides whether the stop levels sit below the highs or above the lows. Run then replaces Total
 * with a -3 to +3 state built from 3- and 6-bar close EMAs. That state, the DD pair and the
 * Tenkan/Kijun pair feed the colouring rule that DALDARA selects, and only the series placed in
 * the returned package come back to the caller.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
	/// <summary>
	/// Marked with the user category HK. All the work happens in Run, which reads the seven
	/// parameter fields and keeps no other state between calls.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_TADP_C_3_6_EMA_w_ICDevStop_BB60_PL_Dots : FormulaBase
	{

		/// <summary>
		/// Number of bars in the MID average and in the close deviation that sets all four band
		/// lines.
		/// </summary>
		public double BBN;

		/// <summary>
		/// Deviation multiplier for the inner HL/LL pair; a value of 1 puts them one deviation
		/// either side of MID.
		/// </summary>
		public double PZ1;

		/// <summary>
		/// Multiplier for the outer HL2/LL2 pair, applied the same way as PZ1.
		/// </summary>
		public double PZ2;

		/// <summary>
		/// Window of the Tenkan high/low midpoint. Tenkan is ranked as SMA2 and, through MnTK/MxTK,
		/// bounds the mode 4 colouring.
		/// </summary>
		public double TENKANPERIOD;

		/// <summary>
		/// Serves as the Kijun window, as the backward shift of both Senkou lines, and as half the
		/// SenkouB window.
		/// </summary>
		public double KIJUNPERIOD;

		/// <summary>
		/// Only zero versus non-zero matters; at zero the Chikou series is NaN on every bar.
		/// </summary>
		public double CHIKOU_PLT;

		/// <summary>
		/// A plain double compared with exact values, so the chosen mode is the same for every bar
		/// of a run. A fractional value such as 1.5 matches no mode.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Registers the seven inputs as doubles, each with three numeric strings. Several
		/// registered names differ from the fields only in letter case: Pz1, Pz2, TenkanPeriod,
		/// KijunPeriod and Chikou_Plt.
		/// </summary>
		public DALDARA_HK_TADP_C_3_6_EMA_w_ICDevStop_BB60_PL_Dots() 
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			// DALDARA picks the bar colouring mode, from 1 to 4. Any other value colours no bars.
			AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.Double);
		}

		/// <summary>
		/// Every statement builds a FormulaData series from earlier ones, so the order matters. The
		/// ranked Total must be read by the Val lines before the same variable is reassigned to the
		/// EMA state score.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			// The centre line is the BBN-bar average of typical price (H+L+C)/3, taken from the
			// previous bar by REF(...,1) so the current bar does not move it. With BBN 60, MID on
			// bar t averages bars t-60 to t-1.
			FormulaData mID = REF(MA((H + L + C) / (FormulaData)3d, BBN), 1d);
			mID.Name = "MID";
			mID.SetAttrs("Width3,ColorBlue");
			// The bands sit PZ1 or PZ2 deviations from MID, where the deviation is STDP of CLOSE
			// over BBN bars ending at the current bar. With MID 100, deviation 2, PZ1 1 and PZ2 2,
			// this gives HL 102, LL 98, HL2 104 and LL2 96.
			FormulaData hL = mID + (FormulaData)PZ1 * STDP(CLOSE, BBN);
			hL.Name = "HL";
			hL.SetAttrs("Width2,ColorBlack");
			FormulaData lL = mID - (FormulaData)PZ1 * STDP(CLOSE, BBN);
			lL.Name = "LL";
			lL.SetAttrs("Width2,ColorBlack");
			FormulaData hL2 = mID + (FormulaData)PZ2 * STDP(CLOSE, BBN);
			hL2.Name = "HL2";
			hL2.SetAttrs("Width2,ColorBlack");
			FormulaData lL2 = mID - (FormulaData)PZ2 * STDP(CLOSE, BBN);
			lL2.Name = "LL2";
			lL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(mID, false);
			SETTEXTVISIBLE(hL, false);
			SETTEXTVISIBLE(lL, false);
			SETTEXTVISIBLE(hL2, false);
			SETTEXTVISIBLE(lL2, false);
			// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars; a
			// window high of 110 and low of 100 gives 105. Kijun uses the same formula over
			// KIJUNPERIOD bars.
			FormulaData tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / (FormulaData)2.0;
			tenkan.Name = "Tenkan";
			tenkan.SetAttrs("ColorCyan");
			FormulaData kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / (FormulaData)2.0;
			kijun.Name = "Kijun";
			kijun.SetAttrs("ColorMagenta");
			FormulaData chikou = IF(CHIKOU_PLT == 0.0, double.NaN, REF(C, 0.0 - KIJUNPERIOD));
			chikou.Name = "Chikou";
			chikou.SetAttrs("ColorBlack");
			// SenkouA averages Tenkan and Kijun and reads that value from KIJUNPERIOD bars back.
			// With KIJUNPERIOD 26, each bar carries the midpoint computed 26 bars earlier.
			FormulaData senkouA = REF((tenkan + kijun) / (FormulaData)2.0, KIJUNPERIOD);
			senkouA.Name = "SenkouA";
			senkouA.SetAttrs("colorBlue");
			// SenkouB takes the midpoint over twice the Kijun window and is also shifted back by
			// KIJUNPERIOD. With 26, it is the midpoint of the 52-bar range that ended 26 bars
			// earlier.
			FormulaData senkouB = REF((HHV(H, 2.0 * KIJUNPERIOD) + LLV(L, 2.0 * KIJUNPERIOD)) / (FormulaData)2.0, KIJUNPERIOD);
			senkouB.Name = "SenkouB";
			senkouB.SetAttrs("Colorred");
			// MnTK and MxTK bound the Tenkan/Kijun pair. DALDARA mode 4 colours bars against them.
			FormulaData mnTK = MIN(tenkan, kijun);
			mnTK.Name = "MnTK";
			FormulaData mxTK = MAX(tenkan, kijun);
			mxTK.Name = "MxTK";
			(tenkan >= kijun).Name = "BLTK";
			(tenkan < kijun).Name = "BRTK";
			// These are the five series ranked below: SMA1 is the close, SMA2 Tenkan, SMA3 Kijun,
			// SMA4 SenkouA and SMA5 SenkouB. Every Con test refers to them only through these
			// variables.
			FormulaData sMA = CLOSE;
			sMA.Name = "SMA1";
			FormulaData sMA2 = tenkan.Clone();
			sMA2.Name = "SMA2";
			FormulaData sMA3 = kijun.Clone();
			sMA3.Name = "SMA3";
			FormulaData sMA4 = senkouA.Clone();
			sMA4.Name = "SMA4";
			FormulaData sMA5 = senkouB.Clone();
			sMA5.Name = "SMA5";
			// Each Con test is a strict chain over all five series and yields its score or 0. Two
			// different chains cannot hold on the same bar, and a tie between any two series makes
			// every chain false. P10 is the full order close > Tenkan > Kijun > SenkouA > SenkouB.
			FormulaData p = IF(sMA > sMA2 & sMA2 > sMA3 & sMA3 > sMA4 & sMA4 > sMA5, 10.0, 0.0);
			p.Name = "P10";
			FormulaData Con9A = IF(sMA > sMA2 & sMA2 > sMA3 & sMA3 > sMA5 & sMA5 > sMA4, 9.0, 0.0);
			Con9A.Name = "Con9A";
			FormulaData Con9B = IF(sMA > sMA3 & sMA3 > sMA2 & sMA2 > sMA4 & sMA4 > sMA5, 9.0, 0.0);
			Con9B.Name = "Con9B";
			FormulaData Con9C = IF(sMA2 > sMA & sMA > sMA3 & sMA3 > sMA4 & sMA4 > sMA5, 9.0, 0.0);
			Con9C.Name = "Con9C";
			FormulaData Con9D = IF(sMA > sMA2 & sMA2 > sMA4 & sMA4 > sMA3 & sMA3 > sMA5, 9.0, 0.0);
			Con9D.Name = "Con9D";
			// Each P group adds up its tests. The positive side has 57 tests spread over scores 10
			// down to 1, with four orderings scoring 9.
			FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
			P9.Name = "P9";
			FormulaData Con8A = IF(sMA > sMA3 & sMA3 > sMA2 & sMA2 > sMA5 & sMA5 > sMA4, 8.0, 0.0);
			Con8A.Name = "Con8A";
			FormulaData Con8B = IF(sMA2 > sMA & sMA > sMA3 & sMA3 > sMA5 & sMA5 > sMA4, 8.0, 0.0);
			Con8B.Name = "Con8B";
			FormulaData Con8C = IF(sMA2 > sMA & sMA > sMA4 & sMA4 > sMA3 & sMA3 > sMA5, 8.0, 0.0);
			Con8C.Name = "Con8C";
			FormulaData P8 = Con8A + Con8B + Con8C;
			P8.Name = "P8";
			FormulaData Con7A = IF(sMA > sMA2 & sMA2 > sMA5 & sMA5 > sMA3 & sMA3 > sMA4, 7.0, 0.0);
			Con7A.Name = "Con7A";
			FormulaData Con7B = IF(sMA2 > sMA3 & sMA3 > sMA & sMA > sMA4 & sMA4 > sMA5, 7.0, 0.0);
			Con7B.Name = "Con7B";
			FormulaData Con7C = IF(sMA3 > sMA & sMA > sMA2 & sMA2 > sMA4 & sMA4 > sMA5, 7.0, 0.0);
			Con7C.Name = "Con7C";
			FormulaData Con7D = IF(sMA > sMA2 & sMA2 > sMA4 & sMA4 > sMA5 & sMA5 > sMA3, 7.0, 0.0);
			Con7D.Name = "Con7D";
			FormulaData Con7E = IF(sMA > sMA3 & sMA3 > sMA4 & sMA4 > sMA2 & sMA2 > sMA5, 7.0, 0.0);
			Con7E.Name = "Con7E";
			FormulaData Con7F = IF(sMA > sMA4 & sMA4 > sMA2 & sMA2 > sMA3 & sMA3 > sMA5, 7.0, 0.0);
			Con7F.Name = "Con7F";
			FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
			P7.Name = "P7";
			FormulaData Con6A = IF(sMA2 > sMA & sMA > sMA5 & sMA5 > sMA3 & sMA3 > sMA4, 6.0, 0.0);
			Con6A.Name = "Con6A";
			FormulaData Con6B = IF(sMA2 > sMA3 & sMA3 > sMA & sMA > sMA5 & sMA5 > sMA4, 6.0, 0.0);
			Con6B.Name = "Con6B";
			FormulaData Con6C = IF(sMA3 > sMA & sMA > sMA2 & sMA2 > sMA5 & sMA5 > sMA4, 6.0, 0.0);
			Con6C.Name = "Con6C";
			FormulaData Con6D = IF(sMA3 > sMA2 & sMA2 > sMA & sMA > sMA4 & sMA4 > sMA5, 6.0, 0.0);
			Con6D.Name = "Con6D";
			FormulaData Con6E = IF(sMA > sMA2 & sMA2 > sMA5 & sMA5 > sMA4 & sMA4 > sMA3, 6.0, 0.0);
			Con6E.Name = "Con6E";
			FormulaData Con6F = IF(sMA > sMA4 & sMA4 > sMA3 & sMA3 > sMA2 & sMA2 > sMA5, 6.0, 0.0);
			Con6F.Name = "Con6F";
			FormulaData Con6G = IF(sMA2 > sMA & sMA > sMA4 & sMA4 > sMA5 & sMA5 > sMA3, 6.0, 0.0);
			Con6G.Name = "Con6G";
			FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
			P6.Name = "P6";
			FormulaData Con5A = IF(sMA > sMA3 & sMA3 > sMA5 & sMA5 > sMA2 & sMA2 > sMA4, 5.0, 0.0);
			Con5A.Name = "Con5A";
			FormulaData Con5B = IF(sMA3 > sMA2 & sMA2 > sMA & sMA > sMA5 & sMA5 > sMA4, 5.0, 0.0);
			Con5B.Name = "Con5B";
			FormulaData Con5C = IF(sMA2 > sMA & sMA > sMA5 & sMA5 > sMA4 & sMA4 > sMA3, 5.0, 0.0);
			Con5C.Name = "Con5C";
			FormulaData Con5D = IF(sMA3 > sMA & sMA > sMA4 & sMA4 > sMA2 & sMA2 > sMA5, 5.0, 0.0);
			Con5D.Name = "Con5D";
			FormulaData Con5E = IF(sMA > sMA4 & sMA4 > sMA2 & sMA2 > sMA5 & sMA5 > sMA3, 5.0, 0.0);
			Con5E.Name = "Con5E";
			FormulaData Con5F = IF(sMA2 > sMA4 & sMA4 > sMA & sMA > sMA3 & sMA3 > sMA5, 5.0, 0.0);
			Con5F.Name = "Con5F";
			FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
			P5.Name = "P5";
			FormulaData Con4A = IF(sMA > sMA5 & sMA5 > sMA2 & sMA2 > sMA3 & sMA3 > sMA4, 4.0, 0.0);
			Con4A.Name = "Con4A";
			FormulaData Con4B = IF(sMA > sMA3 & sMA3 > sMA4 & sMA4 > sMA5 & sMA5 > sMA2, 4.0, 0.0);
			Con4B.Name = "Con4B";
			FormulaData Con4C = IF(sMA2 > sMA3 & sMA3 > sMA4 & sMA4 > sMA & sMA > sMA5, 4.0, 0.0);
			Con4C.Name = "Con4C";
			FormulaData Con4D = IF(sMA4 > sMA & sMA > sMA2 & sMA2 > sMA3 & sMA3 > sMA5, 4.0, 0.0);
			Con4D.Name = "Con4D";
			FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
			P4.Name = "P4";
			FormulaData Con3A = IF(sMA > sMA5 & sMA5 > sMA3 & sMA3 > sMA2 & sMA2 > sMA4, 3.0, 0.0);
			Con3A.Name = "Con3A";
			FormulaData Con3B = IF(sMA3 > sMA & sMA > sMA5 & sMA5 > sMA2 & sMA2 > sMA4, 3.0, 0.0);
			Con3B.Name = "Con3B";
			FormulaData Con3C = IF(sMA > sMA5 & sMA5 > sMA2 & sMA2 > sMA4 & sMA4 > sMA3, 3.0, 0.0);
			Con3C.Name = "Con3C";
			FormulaData Con3D = IF(sMA > sMA3 & sMA3 > sMA5 & sMA5 > sMA4 & sMA4 > sMA2, 3.0, 0.0);
			Con3D.Name = "Con3D";
			FormulaData Con3E = IF(sMA3 > sMA2 & sMA2 > sMA4 & sMA4 > sMA & sMA > sMA5, 3.0, 0.0);
			Con3E.Name = "Con3E";
			FormulaData Con3F = IF(sMA > sMA4 & sMA4 > sMA3 & sMA3 > sMA5 & sMA5 > sMA2, 3.0, 0.0);
			Con3F.Name = "Con3F";
			FormulaData Con3G = IF(sMA2 > sMA4 & sMA4 > sMA & sMA > sMA5 & sMA5 > sMA3, 3.0, 0.0);
			Con3G.Name = "Con3G";
			FormulaData Con3H = IF(sMA2 > sMA4 & sMA4 > sMA3 & sMA3 > sMA & sMA > sMA5, 3.0, 0.0);
			Con3H.Name = "Con3H";
			FormulaData Con3I = IF(sMA4 > sMA & sMA > sMA3 & sMA3 > sMA2 & sMA2 > sMA5, 3.0, 0.0);
			Con3I.Name = "Con3I";
			FormulaData Con3J = IF(sMA4 > sMA2 & sMA2 > sMA & sMA > sMA3 & sMA3 > sMA5, 3.0, 0.0);
			Con3J.Name = "Con3J";
			FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
			P3.Name = "P3";
			FormulaData Con2A = IF(sMA2 > sMA5 & sMA5 > sMA & sMA > sMA3 & sMA3 > sMA4, 2.0, 0.0);
			Con2A.Name = "Con2A";
			FormulaData Con2B = IF(sMA2 > sMA3 & sMA3 > sMA5 & sMA5 > sMA & sMA > sMA4, 2.0, 0.0);
			Con2B.Name = "Con2B";
			FormulaData Con2C = IF(sMA3 > sMA & sMA > sMA4 & sMA4 > sMA5 & sMA5 > sMA2, 2.0, 0.0);
			Con2C.Name = "Con2C";
			FormulaData Con2D = IF(sMA > sMA4 & sMA4 > sMA5 & sMA5 > sMA2 & sMA2 > sMA3, 2.0, 0.0);
			Con2D.Name = "Con2D";
			FormulaData Con2E = IF(sMA3 > sMA4 & sMA4 > sMA & sMA > sMA2 & sMA2 > sMA5, 2.0, 0.0);
			Con2E.Name = "Con2E";
			FormulaData Con2F = IF(sMA4 > sMA & sMA > sMA2 & sMA2 > sMA5 & sMA5 > sMA3, 2.0, 0.0);
			Con2F.Name = "Con2F";
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
			P2.Name = "P2";
			FormulaData Con1A = IF(sMA3 > sMA2 & sMA2 > sMA5 & sMA5 > sMA & sMA > sMA4, 1.0, 0.0);
			Con1A.Name = "Con1A";
			FormulaData Con1B = IF(sMA > sMA5 & sMA5 > sMA3 & sMA3 > sMA4 & sMA4 > sMA2, 1.0, 0.0);
			Con1B.Name = "Con1B";
			FormulaData Con1C = IF(sMA2 > sMA5 & sMA5 > sMA & sMA > sMA4 & sMA4 > sMA3, 1.0, 0.0);
			Con1C.Name = "Con1C";
			FormulaData Con1D = IF(sMA3 > sMA & sMA > sMA5 & sMA5 > sMA4 & sMA4 > sMA2, 1.0, 0.0);
			Con1D.Name = "Con1D";
			FormulaData Con1E = IF(sMA > sMA5 & sMA5 > sMA4 & sMA4 > sMA2 & sMA2 > sMA3, 1.0, 0.0);
			Con1E.Name = "Con1E";
			FormulaData Con1F = IF(sMA > sMA4 & sMA4 > sMA5 & sMA5 > sMA3 & sMA3 > sMA2, 1.0, 0.0);
			Con1F.Name = "Con1F";
			FormulaData Con1G = IF(sMA3 > sMA4 & sMA4 > sMA2 & sMA2 > sMA & sMA > sMA5, 1.0, 0.0);
			Con1G.Name = "Con1G";
			FormulaData Con1H = IF(sMA4 > sMA2 & sMA2 > sMA & sMA > sMA5 & sMA5 > sMA3, 1.0, 0.0);
			Con1H.Name = "Con1H";
			FormulaData Con1I = IF(sMA4 > sMA2 & sMA2 > sMA3 & sMA3 > sMA & sMA > sMA5, 1.0, 0.0);
			Con1I.Name = "Con1I";
			FormulaData Con1J = IF(sMA4 > sMA3 & sMA3 > sMA & sMA > sMA2 & sMA2 > sMA5, 1.0, 0.0);
			Con1J.Name = "Con1J";
			FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
			P1.Name = "P1";
			// The negative side mirrors the positive one with 57 tests from -1 down to -10. M10 at
			// its end is the full reverse order SenkouB > SenkouA > Kijun > Tenkan > close.
			FormulaData ConM1A = IF(sMA5 > sMA & sMA > sMA3 & sMA3 > sMA2 & sMA2 > sMA4, -1.0, 0.0);
			ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF(sMA5 > sMA2 & sMA2 > sMA & sMA > sMA3 & sMA3 > sMA4, -1.0, 0.0);
			ConM1B.Name = "ConM1B";
			FormulaData ConM1C = IF(sMA3 > sMA5 & sMA5 > sMA & sMA > sMA2 & sMA2 > sMA4, -1.0, 0.0);
			ConM1C.Name = "ConM1C";
			FormulaData ConM1D = IF(sMA5 > sMA & sMA > sMA2 & sMA2 > sMA4 & sMA4 > sMA3, -1.0, 0.0);
			ConM1D.Name = "ConM1D";
			FormulaData ConM1E = IF(sMA2 > sMA3 & sMA3 > sMA5 & sMA5 > sMA4 & sMA4 > sMA, -1.0, 0.0);
			ConM1E.Name = "ConM1E";
			FormulaData ConM1F = IF(sMA3 > sMA2 & sMA2 > sMA4 & sMA4 > sMA5 & sMA5 > sMA, -1.0, 0.0);
			ConM1F.Name = "ConM1F";
			FormulaData ConM1G = IF(sMA2 > sMA4 & sMA4 > sMA5 & sMA5 > sMA & sMA > sMA3, -1.0, 0.0);
			ConM1G.Name = "ConM1G";
			FormulaData ConM1H = IF(sMA2 > sMA4 & sMA4 > sMA3 & sMA3 > sMA5 & sMA5 > sMA, -1.0, 0.0);
			ConM1H.Name = "ConM1H";
			FormulaData ConM1I = IF(sMA3 > sMA4 & sMA4 > sMA & sMA > sMA5 & sMA5 > sMA2, -1.0, 0.0);
			ConM1I.Name = "ConM1I";
			FormulaData ConM1J = IF(sMA4 > sMA & sMA > sMA5 & sMA5 > sMA2 & sMA2 > sMA3, -1.0, 0.0);
			ConM1J.Name = "ConM1J";
			FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
			M1.Name = "M1";
			FormulaData ConM2A = IF(sMA5 > sMA2 & sMA2 > sMA & sMA > sMA4 & sMA4 > sMA3, -2.0, 0.0);
			ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF(sMA3 > sMA5 & sMA5 > sMA2 & sMA2 > sMA & sMA > sMA4, -2.0, 0.0);
			ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF(sMA3 > sMA2 & sMA2 > sMA5 & sMA5 > sMA4 & sMA4 > sMA, -2.0, 0.0);
			ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF(sMA2 > sMA5 & sMA5 > sMA4 & sMA4 > sMA & sMA > sMA3, -2.0, 0.0);
			ConM2D.Name = "ConM2D";
			FormulaData ConM2E = IF(sMA4 > sMA & sMA > sMA5 & sMA5 > sMA3 & sMA3 > sMA2, -2.0, 0.0);
			ConM2E.Name = "ConM2E";
			FormulaData ConM2F = IF(sMA4 > sMA3 & sMA3 > sMA & sMA > sMA5 & sMA5 > sMA2, -2.0, 0.0);
			ConM2F.Name = "ConM2F";
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
			M2.Name = "M2";
			FormulaData ConM3A = IF(sMA5 > sMA2 & sMA2 > sMA3 & sMA3 > sMA & sMA > sMA4, -3.0, 0.0);
			ConM3A.Name = "ConM3A";
			FormulaData ConM3B = IF(sMA5 > sMA3 & sMA3 > sMA & sMA > sMA2 & sMA2 > sMA4, -3.0, 0.0);
			ConM3B.Name = "ConM3B";
			FormulaData ConM3C = IF(sMA5 > sMA & sMA > sMA3 & sMA3 > sMA4 & sMA4 > sMA2, -3.0, 0.0);
			ConM3C.Name = "ConM3C";
			FormulaData ConM3D = IF(sMA2 > sMA5 & sMA5 > sMA3 & sMA3 > sMA4 & sMA4 > sMA, -3.0, 0.0);
			ConM3D.Name = "ConM3D";
			FormulaData ConM3E = IF(sMA3 > sMA5 & sMA5 > sMA & sMA > sMA4 & sMA4 > sMA2, -3.0, 0.0);
			ConM3E.Name = "ConM3E";
			FormulaData ConM3F = IF(sMA5 > sMA & sMA > sMA4 & sMA4 > sMA2 & sMA2 > sMA3, -3.0, 0.0);
			ConM3F.Name = "ConM3F";
			FormulaData ConM3G = IF(sMA2 > sMA4 & sMA4 > sMA5 & sMA5 > sMA3 & sMA3 > sMA, -3.0, 0.0);
			ConM3G.Name = "ConM3G";
			FormulaData ConM3H = IF(sMA3 > sMA4 & sMA4 > sMA2 & sMA2 > sMA5 & sMA5 > sMA, -3.0, 0.0);
			ConM3H.Name = "ConM3H";
			FormulaData ConM3I = IF(sMA4 > sMA2 & sMA2 > sMA5 & sMA5 > sMA & sMA > sMA3, -3.0, 0.0);
			ConM3I.Name = "ConM3I";
			FormulaData ConM3J = IF(sMA4 > sMA2 & sMA2 > sMA3 & sMA3 > sMA5 & sMA5 > sMA, -3.0, 0.0);
			ConM3J.Name = "ConM3J";
			FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
			M3.Name = "M3";
			FormulaData ConM4A = IF(sMA5 > sMA3 & sMA3 > sMA2 & sMA2 > sMA & sMA > sMA4, -4.0, 0.0);
			ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF(sMA5 > sMA & sMA > sMA4 & sMA4 > sMA3 & sMA3 > sMA2, -4.0, 0.0);
			ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF(sMA2 > sMA5 & sMA5 > sMA4 & sMA4 > sMA3 & sMA3 > sMA, -4.0, 0.0);
			ConM4C.Name = "ConM4C";
			FormulaData ConM4D = IF(sMA4 > sMA3 & sMA3 > sMA2 & sMA2 > sMA5 & sMA5 > sMA, -4.0, 0.0);
			ConM4D.Name = "ConM4D";
			FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
			M4.Name = "M4";
			FormulaData ConM5A = IF(sMA5 > sMA3 & sMA3 > sMA & sMA > sMA4 & sMA4 > sMA2, -5.0, 0.0);
			ConM5A.Name = "ConM5A";
			FormulaData ConM5B = IF(sMA3 > sMA5 & sMA5 > sMA2 & sMA2 > sMA4 & sMA4 > sMA, -5.0, 0.0);
			ConM5B.Name = "ConM5B";
			FormulaData ConM5C = IF(sMA5 > sMA2 & sMA2 > sMA4 & sMA4 > sMA & sMA > sMA3, -5.0, 0.0);
			ConM5C.Name = "ConM5C";
			FormulaData ConM5D = IF(sMA3 > sMA4 & sMA4 > sMA5 & sMA5 > sMA & sMA > sMA2, -5.0, 0.0);
			ConM5D.Name = "ConM5D";
			FormulaData ConM5E = IF(sMA4 > sMA5 & sMA5 > sMA & sMA > sMA2 & sMA2 > sMA3, -5.0, 0.0);
			ConM5E.Name = "ConM5E";
			FormulaData ConM5F = IF(sMA4 > sMA2 & sMA2 > sMA5 & sMA5 > sMA3 & sMA3 > sMA, -5.0, 0.0);
			ConM5F.Name = "ConM5F";
			FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
			M5.Name = "M5";
			FormulaData ConM6A = IF(sMA5 > sMA2 & sMA2 > sMA3 & sMA3 > sMA4 & sMA4 > sMA, -6.0, 0.0);
			ConM6A.Name = "ConM6A";
			FormulaData ConM6B = IF(sMA3 > sMA5 & sMA5 > sMA4 & sMA4 > sMA & sMA > sMA2, -6.0, 0.0);
			ConM6B.Name = "ConM6B";
			FormulaData ConM6C = IF(sMA3 > sMA4 & sMA4 > sMA5 & sMA5 > sMA2 & sMA2 > sMA, -6.0, 0.0);
			ConM6C.Name = "ConM6C";
			FormulaData ConM6D = IF(sMA5 > sMA4 & sMA4 > sMA & sMA > sMA2 & sMA2 > sMA3, -6.0, 0.0);
			ConM6D.Name = "ConM6D";
			FormulaData ConM6E = IF(sMA4 > sMA5 & sMA5 > sMA & sMA > sMA3 & sMA3 > sMA2, -6.0, 0.0);
			ConM6E.Name = "ConM6E";
			FormulaData ConM6F = IF(sMA4 > sMA3 & sMA3 > sMA5 & sMA5 > sMA & sMA > sMA2, -6.0, 0.0);
			ConM6F.Name = "ConM6F";
			// This is the seventh -6 ordering; it is named ConM6G and added into M6 like the other
			// six.
			FormulaData p113a = IF(sMA4 > sMA5 & sMA5 > sMA2 & sMA2 > sMA & sMA > sMA3, -6.0, 0.0);
			p113a.Name = "ConM6G";
			FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + p113a;
			M6.Name = "M6";
			FormulaData ConM7A = IF(sMA5 > sMA3 & sMA3 > sMA2 & sMA2 > sMA4 & sMA4 > sMA, -7.0, 0.0);
			ConM7A.Name = "ConM7A";
			FormulaData ConM7B = IF(sMA5 > sMA2 & sMA2 > sMA4 & sMA4 > sMA3 & sMA3 > sMA, -7.0, 0.0);
			ConM7B.Name = "ConM7B";
			FormulaData ConM7C = IF(sMA3 > sMA5 & sMA5 > sMA4 & sMA4 > sMA2 & sMA2 > sMA, -7.0, 0.0);
			ConM7C.Name = "ConM7C";
			FormulaData ConM7D = IF(sMA5 > sMA4 & sMA4 > sMA & sMA > sMA3 & sMA3 > sMA2, -7.0, 0.0);
			ConM7D.Name = "ConM7D";
			FormulaData ConM7E = IF(sMA5 > sMA4 & sMA4 > sMA2 & sMA2 > sMA & sMA > sMA3, -7.0, 0.0);
			ConM7E.Name = "ConM7E";
			FormulaData ConM7F = IF(sMA4 > sMA3 & sMA3 > sMA5 & sMA5 > sMA2 & sMA2 > sMA, -7.0, 0.0);
			ConM7F.Name = "ConM7F";
			FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
			M7.Name = "M7";
			FormulaData ConM8A = IF(sMA5 > sMA3 & sMA3 > sMA4 & sMA4 > sMA & sMA > sMA2, -8.0, 0.0);
			ConM8A.Name = "ConM8A";
			FormulaData ConM8B = IF(sMA4 > sMA5 & sMA5 > sMA2 & sMA2 > sMA3 & sMA3 > sMA, -8.0, 0.0);
			ConM8B.Name = "ConM8B";
			FormulaData ConM8C = IF(sMA4 > sMA5 & sMA5 > sMA3 & sMA3 > sMA & sMA > sMA2, -8.0, 0.0);
			ConM8C.Name = "ConM8C";
			FormulaData M8 = ConM8A + ConM8B + ConM8C;
			M8.Name = "M8";
			FormulaData ConM9A = IF(sMA5 > sMA3 & sMA3 > sMA4 & sMA4 > sMA2 & sMA2 > sMA, -9.0, 0.0);
			ConM9A.Name = "ConM9A";
			FormulaData ConM9B = IF(sMA5 > sMA4 & sMA4 > sMA2 & sMA2 > sMA3 & sMA3 > sMA, -9.0, 0.0);
			ConM9B.Name = "ConM9B";
			FormulaData ConM9C = IF(sMA5 > sMA4 & sMA4 > sMA3 & sMA3 > sMA & sMA > sMA2, -9.0, 0.0);
			ConM9C.Name = "ConM9C";
			FormulaData ConM9D = IF(sMA4 > sMA5 & sMA5 > sMA3 & sMA3 > sMA2 & sMA2 > sMA, -9.0, 0.0);
			ConM9D.Name = "ConM9D";
			FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
			M9.Name = "M9";
			FormulaData M10 = IF(sMA5 > sMA4 & sMA4 > sMA3 & sMA3 > sMA2 & sMA2 > sMA, -10.0, 0.0);
			M10.Name = "M10";
			// Total adds all twenty group sums. There are 114 tests for the 120 possible
			// orderings, so an ordering without a test, or any tie, adds nothing and leaves Total
			// at 0. The Val lines treat 0 as the non-negative side. Close 105, Tenkan 104, Kijun
			// 103, SenkouA 102 and SenkouB 101 give 10.
			FormulaData mrk = p + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
			mrk.Name = "Total";
			mrk.SetAttrs("Width2,ColorBlack");
			FormulaData mrkRT = REF(mrk, 1.0);
			mrkRT.Name = "RT";
			mrkRT.SetAttrs("width2,ColorBlue");
			// AVTR is the 20-bar average of the two-bar range, the highest high minus the lowest
			// low across the current and previous bars. SD below is the 20-bar STD of that same
			// range.
			FormulaData aVTR = MA(HHV(H, 2.0) - LLV(L, 2.0), 20.0);
			aVTR.Name = "AVTR";
			FormulaData sD = STD(HHV(H, 2.0) - LLV(L, 2.0), 20.0);
			sD.Name = "SD";
			// There are fourteen stop levels. Each BLV takes the 20-bar highest of H minus AVTR
			// minus k·SD, and each BrV the 20-bar lowest of L plus AVTR plus k·SD, with k running
			// from 3 for number 7 down to -3 for number 1. With H 100, AVTR 4 and SD 1, the
			// one-bar BLV candidates are 93 for BLV7, 96 for BLV4 and 99 for BLV1.
			FormulaData bLV = HHV(H - aVTR - (FormulaData)3.0 * sD, 20.0);
			bLV.Name = "BLV7";
			FormulaData bLV2 = LLV(L + aVTR + (FormulaData)3.0 * sD, 20.0);
			bLV2.Name = "BrV7";
			FormulaData bLV3 = HHV(H - aVTR - (FormulaData)2.0 * sD, 20.0);
			bLV3.Name = "BLV6";
			FormulaData bLV4 = LLV(L + aVTR + (FormulaData)2.0 * sD, 20.0);
			bLV4.Name = "BrV6";
			FormulaData bLV5 = HHV(H - aVTR - sD, 20.0);
			bLV5.Name = "BLV5";
			FormulaData bLV6 = LLV(L + aVTR + sD, 20.0);
			bLV6.Name = "BrV5";
			FormulaData bLV7 = HHV(H - aVTR, 20.0);
			bLV7.Name = "BLV4";
			FormulaData bLV8 = LLV(L + aVTR, 20.0);
			bLV8.Name = "BrV4";
			FormulaData bLV9 = HHV(H - aVTR + sD, 20.0);
			bLV9.Name = "BLV3";
			FormulaData bLV10 = LLV(L + aVTR - sD, 20.0);
			bLV10.Name = "BrV3";
			FormulaData bLV11 = HHV(H - aVTR + (FormulaData)2.0 * sD, 20.0);
			bLV11.Name = "BLV2";
			FormulaData bLV12 = LLV(L + aVTR - (FormulaData)2.0 * sD, 20.0);
			bLV12.Name = "BrV2";
			FormulaData bLV13 = HHV(H - aVTR + (FormulaData)3.0 * sD, 20.0);
			bLV13.Name = "BLV1";
			FormulaData bLV14 = LLV(L + aVTR - (FormulaData)3.0 * sD, 20.0);
			bLV14.Name = "BrV1";
			// While the ranked Total is zero or more, each Val line takes its BLV level below the
			// highs; while Total is negative, it takes the BrV level above the lows. Val7 pairs
			// BLV7/BrV7 and Val1 pairs BLV1/BrV1, so Val1 has the smallest gap to price. With
			// Total -3, L 90, AVTR 4 and SD 1, Val4 starts from 94 before the 20-bar lowest.
			FormulaData val = IF(mrk >= 0.0, bLV, bLV2);
			val.Name = "Val7";
			val.SetAttrs("ColorBlack");
			FormulaData val2 = IF(mrk >= 0.0, bLV3, bLV4);
			val2.Name = "Val6";
			val2.SetAttrs("ColorBlue");
			FormulaData val3 = IF(mrk >= 0.0, bLV5, bLV6);
			val3.Name = "Val5";
			val3.SetAttrs("ColorCyan");
			FormulaData val4 = IF(mrk >= 0.0, bLV7, bLV8);
			val4.Name = "Val4";
			val4.SetAttrs("ColorRed");
			FormulaData val5 = IF(mrk >= 0.0, bLV9, bLV10);
			val5.Name = "Val3";
			val5.SetAttrs("ColorGreen");
			FormulaData val6 = IF(mrk >= 0.0, bLV11, bLV12);
			val6.Name = "Val2";
			val6.SetAttrs("ColorLime");
			FormulaData val7 = IF(mrk >= 0.0, bLV13, bLV14);
			val7.Name = "Val1";
			val7.SetAttrs("ColorGold");
			// Six fills cover the bands between neighbouring Val lines, from Val1/Val2 out to
			// Val6/Val7. Each passes the constant 1.0 as its first argument, where the DD fills
			// below pass a comparison instead.
			FormulaData fillmarker = FILLRGN(1.0, val7, val6);
			fillmarker.SetAttrs("Brush#45FFD700");
			FormulaData fillmarker2 = FILLRGN(1.0, val6, val5);
			fillmarker2.SetAttrs("Brush#55ADFF2F");
			FormulaData fillmarker3 = FILLRGN(1.0, val5, val4);
			fillmarker3.SetAttrs("Brush#35008000");
			FormulaData fillmarker4 = FILLRGN(1.0, val4, val3);
			fillmarker4.SetAttrs("Brush#30FF0000");
			FormulaData fillmarker5 = FILLRGN(1.0, val3, val2);
			fillmarker5.SetAttrs("Brush#2000FFFF");
			FormulaData fillmarker6 = FILLRGN(1.0, val2, val);
			fillmarker6.SetAttrs("Brush#30D3D3D3");
			SETTEXTVISIBLE(val, false);
			SETTEXTVISIBLE(val2, false);
			SETTEXTVISIBLE(val3, false);
			SETTEXTVISIBLE(val4, false);
			SETTEXTVISIBLE(val5, false);
			SETTEXTVISIBLE(val6, false);
			SETTEXTVISIBLE(val7, false);
			// DD is the 3-bar average of typical price from the previous bar, and DD1 is DD
			// shifted one bar further, so on bar t it ends at t-2. Typical prices 10, 11 and 12 on
			// bars t-3 to t-1 give DD 11 on bar t.
			FormulaData uPDN = REF(MA((H + L + C) / (FormulaData)3.0, 3.0), 1.0);
			uPDN.Name = "DD";
			uPDN.SetAttrs("Width2,ColorDarkGreen");
			FormulaData dD1 = REF(uPDN, 1.0);
			dD1.Name = "DD1";
			dD1.SetAttrs("Width2,ColorDarkGreen");
			// WD is the same lagged typical-price average taken over 15 bars. It is returned as a
			// line, but no colouring rule reads it.
			FormulaData price = REF(MA((H + L + C) / (FormulaData)3.0, 15.0), 1.0);
			price.Name = "WD";
			price.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn put the DD pair in order, so mode 3 can test the close against the
			// upper and lower value whichever way the average is moving.
			FormulaData plmx = MAX(uPDN, dD1);
			plmx.Name = "PLmx";
			FormulaData plmn = MIN(uPDN, dD1);
			plmn.Name = "PLmn";
			SETTEXTVISIBLE(uPDN, false);
			SETTEXTVISIBLE(dD1, false);
			SETTEXTVISIBLE(price, false);
			// One fill applies while DD is above DD1 and the other while DD is below it. On a bar
			// where the two are equal, neither condition holds.
			FormulaData fillmarker7 = FILLRGN(uPDN > dD1, uPDN, dD1);
			fillmarker7.SetAttrs("Brush#5000FF00");
			FormulaData fillmarker8 = FILLRGN(uPDN < dD1, uPDN, dD1);
			fillmarker8.SetAttrs("Brush#80008000");
			// Short and longer close EMAs, 3 and 6 bars, feed the six-state rule used by DALDARA mode
			// 2.
			FormulaData mL1 = EMA(CLOSE, 3.0);
			mL1.Name = "ML1";
			FormulaData mL2 = EMA(CLOSE, 6.0);
			mL2.Name = "ML2";
			// The six states split bars by the order of EMA3, EMA6 and the close. With EMA3 below
			// EMA6, a close below both is Bear, one between them is Rec, and one above both is
			// Acum. With EMA3 above EMA6, the same cases are Disp, Warn and Bull. The tests are
			// strict, so any tie among the three leaves all six at 0.
			FormulaData recP = IF(mL1 < mL2 & CLOSE < mL2 & CLOSE > mL1, 1.0, 0.0);
			recP.Name = "RecP";
			recP.SetAttrs("ColorLightGreen");
			FormulaData warnP = IF(mL1 > mL2 & CLOSE > mL2 & CLOSE < mL1, -1.0, 0.0);
			warnP.Name = "WarnP";
			warnP.SetAttrs("ColorOrange");
			FormulaData acumP = IF(mL1 < mL2 & CLOSE > mL2 & CLOSE > mL1, 2.0, 0.0);
			acumP.Name = "AcumP";
			acumP.SetAttrs("ColorGreen");
			FormulaData dispP = IF(mL1 > mL2 & CLOSE < mL2 & CLOSE < mL1, -2.0, 0.0);
			dispP.Name = "DispP";
			dispP.SetAttrs("ColorRed");
			FormulaData bullP = IF(mL1 > mL2 & CLOSE > mL2 & CLOSE > mL1, 3.0, 0.0);
			bullP.Name = "BullP";
			bullP.SetAttrs("ColorDarkGreen");
			FormulaData bearP = IF(mL1 < mL2 & CLOSE < mL2 & CLOSE < mL1, -3.0, 0.0);
			bearP.Name = "BearP";
			bearP.SetAttrs("ColorDarkRed");
			// Total is replaced here with the EMA state score, from -3 to +3. DALDARA mode 1 bar
			// colouring below reads this value, not the ranked score used by the Val lines.
			mrk = recP + warnP + acumP + dispP + bullP + bearP;
			mrk.Name = "Total";
			mrk.SetAttrs("Width2,ColorBlack");
			// A close equal to the previous close counts as up. All four modes draw Closeup bars
			// with a white brush and CloseDn bars filled in the mode colour.
			FormulaData closeup = CLOSE >= REF(CLOSE, 1.0);
			closeup.Name = "Closeup";
			FormulaData closeDn = CLOSE < REF(CLOSE, 1.0);
			closeDn.Name = "CloseDn";
			// Each AA series shows price bars only where its DALDARA mode and condition hold, and NaN
			// elsewhere. The series of a mode are mutually exclusive on a bar. DALDARA 0 matches no
			// mode, so no bars are coloured.
			FormulaData aA = IF((FormulaData)(DALDARA == 1.0) & mrk >= 0.0 & closeup, STOCK, double.NaN);
			aA.Name = "AA1";
			aA.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData aA2 = IF((FormulaData)(DALDARA == 1.0) & mrk >= 0.0 & closeDn, STOCK, double.NaN);
			aA2.Name = "AA2";
			aA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 1 colours by the sign of the EMA state score: blue at zero or above, red below.
			// A tied bar scores 0 and is therefore blue; for example, EMA3 equal to EMA6 gives
			// Total 0 and a blue bar.
			FormulaData aA3 = IF((FormulaData)(DALDARA == 1.0) & mrk < 0.0 & closeup, STOCK, double.NaN);
			aA3.Name = "AA3";
			aA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData aA4 = IF((FormulaData)(DALDARA == 1.0) & mrk < 0.0 & closeDn, STOCK, double.NaN);
			aA4.Name = "AA4";
			aA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// Mode 2 gives each of the six states its own colour, reading the state series rather
			// than Total. A tied bar, where all six states are 0, matches no AA series and stays
			// uncoloured.
			FormulaData aA5 = IF((FormulaData)(DALDARA == 2.0) & recP == 1.0 & closeup, STOCK, double.NaN);
			aA5.Name = "AA5";
			aA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
			FormulaData aA6 = IF((FormulaData)(DALDARA == 2.0) & recP == 1.0 & closeDn, STOCK, double.NaN);
			aA6.Name = "AA6";
			aA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
			FormulaData aA7 = IF((FormulaData)(DALDARA == 2.0) & warnP == -1.0 & closeup, STOCK, double.NaN);
			aA7.Name = "AA7";
			aA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
			FormulaData aA8 = IF((FormulaData)(DALDARA == 2.0) & warnP == -1.0 & closeDn, STOCK, double.NaN);
			aA8.Name = "AA8";
			aA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
			FormulaData aA9 = IF((FormulaData)(DALDARA == 2.0) & acumP == 2.0 & closeup, STOCK, double.NaN);
			aA9.Name = "AA9";
			aA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
			FormulaData aA10 = IF((FormulaData)(DALDARA == 2.0) & acumP == 2.0 & closeDn, STOCK, double.NaN);
			aA10.Name = "AA10";
			aA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
			FormulaData aA11 = IF((FormulaData)(DALDARA == 2.0) & dispP == -2.0 & closeup, STOCK, double.NaN);
			aA11.Name = "AA11";
			aA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData aA12 = IF((FormulaData)(DALDARA == 2.0) & dispP == -2.0 & closeDn, STOCK, double.NaN);
			aA12.Name = "AA12";
			aA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData aA13 = IF((FormulaData)(DALDARA == 2.0) & bullP == 3.0 & closeup, STOCK, double.NaN);
			aA13.Name = "AA13";
			aA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
			FormulaData aA14 = IF((FormulaData)(DALDARA == 2.0) & bullP == 3.0 & closeDn, STOCK, double.NaN);
			aA14.Name = "AA14";
			aA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
			FormulaData aA15 = IF((FormulaData)(DALDARA == 2.0) & bearP == -3.0 & closeup, STOCK, double.NaN);
			aA15.Name = "AA15";
			aA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData aA16 = IF((FormulaData)(DALDARA == 2.0) & bearP == -3.0 & closeDn, STOCK, double.NaN);
			aA16.Name = "AA16";
			aA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Mode 3 compares the close with the DD/DD1 pair. A close exactly on PLmn, below
			// PLmx, is gold.
			FormulaData aA17 = IF((FormulaData)(DALDARA == 3.0) & CLOSE < plmn & closeup, STOCK, double.NaN);
			aA17.Name = "AA17";
			aA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData aA18 = IF((FormulaData)(DALDARA == 3.0) & CLOSE < plmn & closeDn, STOCK, double.NaN);
			aA18.Name = "AA18";
			aA18.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// A close at or above PLmx is blue. When DD equals DD1, PLmn equals PLmx and the gold
			// test CLOSE >= PLmn & CLOSE < PLmx cannot hold, so every mode 3 bar is red or blue.
			FormulaData aA19 = IF((FormulaData)(DALDARA == 3.0) & CLOSE >= plmx & closeup, STOCK, double.NaN);
			aA19.Name = "AA19";
			aA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData aA20 = IF((FormulaData)(DALDARA == 3.0) & CLOSE >= plmx & closeDn, STOCK, double.NaN);
			aA20.Name = "AA20";
			aA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData aA21 = IF((FormulaData)(DALDARA == 3.0) & CLOSE >= plmn & CLOSE < plmx & closeup, STOCK, double.NaN);
			aA21.Name = "AA21";
			aA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData aA22 = IF((FormulaData)(DALDARA == 3.0) & CLOSE >= plmn & CLOSE < plmx & closeDn, STOCK, double.NaN);
			aA22.Name = "AA22";
			aA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 4 applies the same three-way split against the Tenkan/Kijun pair. A close
			// exactly on MnTK, below MxTK, is gold.
			FormulaData aA23 = IF((FormulaData)(DALDARA == 4.0) & CLOSE < mnTK & closeup, STOCK, double.NaN);
			aA23.Name = "AA23";
			aA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData aA24 = IF((FormulaData)(DALDARA == 4.0) & CLOSE < mnTK & closeDn, STOCK, double.NaN);
			aA24.Name = "AA24";
			aA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// A close at or above MxTK is blue and one below MnTK is red. When Tenkan equals Kijun
			// the two bounds coincide, so no mode 4 bar can be gold.
			FormulaData aA25 = IF((FormulaData)(DALDARA == 4.0) & CLOSE >= mxTK & closeup, STOCK, double.NaN);
			aA25.Name = "AA25";
			aA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData aA26 = IF((FormulaData)(DALDARA == 4.0) & CLOSE >= mxTK & closeDn, STOCK, double.NaN);
			aA26.Name = "AA26";
			aA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData aA27 = IF((FormulaData)(DALDARA == 4.0) & CLOSE >= mnTK & CLOSE < mxTK & closeup, STOCK, double.NaN);
			aA27.Name = "AA27";
			aA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData aA28 = IF((FormulaData)(DALDARA == 4.0) & CLOSE >= mnTK & CLOSE < mxTK & closeDn, STOCK, double.NaN);
			aA28.Name = "AA28";
			aA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			SETTEXTVISIBLE(aA, false);
			SETTEXTVISIBLE(aA2, false);
			SETTEXTVISIBLE(aA3, false);
			SETTEXTVISIBLE(aA4, false);
			SETTEXTVISIBLE(aA5, false);
			SETTEXTVISIBLE(aA6, false);
			SETTEXTVISIBLE(aA7, false);
			SETTEXTVISIBLE(aA8, false);
			SETTEXTVISIBLE(aA9, false);
			SETTEXTVISIBLE(aA10, false);
			SETTEXTVISIBLE(aA11, false);
			SETTEXTVISIBLE(aA12, false);
			SETTEXTVISIBLE(aA13, false);
			SETTEXTVISIBLE(aA14, false);
			SETTEXTVISIBLE(aA15, false);
			SETTEXTVISIBLE(aA16, false);
			SETTEXTVISIBLE(aA17, false);
			SETTEXTVISIBLE(aA18, false);
			SETTEXTVISIBLE(aA19, false);
			SETTEXTVISIBLE(aA20, false);
			SETTEXTVISIBLE(aA21, false);
			SETTEXTVISIBLE(aA22, false);
			SETTEXTVISIBLE(aA23, false);
			SETTEXTVISIBLE(aA24, false);
			SETTEXTVISIBLE(aA25, false);
			SETTEXTVISIBLE(aA26, false);
			SETTEXTVISIBLE(aA27, false);
			SETTEXTVISIBLE(aA28, false);
			// Run returns these series in this order: the five band lines, the seven Val lines and
			// their six fills, DD, DD1 and WD with their two fills, then AA1 to AA28. The Ichimoku
			// lines, both Total scores, the EMAs and the six state series feed these outputs but
			// are not in the package.
			return new FormulaPackage(new FormulaData[] { mID, hL, lL, hL2, lL2, val, val2, val3, val4, val5, val6, val7, fillmarker, fillmarker2, fillmarker3, fillmarker4, fillmarker5, fillmarker6, uPDN, dD1, price, fillmarker7, fillmarker8, aA, aA2, aA3, aA4, aA5, aA6, aA7, aA8, aA9, aA10, aA11, aA12, aA13, aA14, aA15, aA16, aA17, aA18, aA19, aA20, aA21, aA22, aA23, aA24, aA25, aA26, aA27, aA28 }, "");
		}

		/// <summary>
		/// LongName and Description are fixed strings, and Run reads neither of them.
		/// </summary>
		public override string LongName => "Bands";

		public override string Description => "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
	}
}
