/*
 * Builds one chart indicator in a single Run pass over the price series, keeping no state between
 * calls beyond the seven parameter fields. Run first draws a band around a lagged typical-price
 * average. It then ranks the close, Tenkan, Kijun and the two shifted cloud lines into a score
 * from −10 to 10, and the score's sign puts seven volatility stop levels above or below price,
 * shaded as six bands. Next it computes a trend-trigger factor for twenty lookbacks from 5 to 100
 * bars, turns each into a 0/1 flag and counts the flags. DALDARA then picks one rule that paints
 * each price bar dark red, red, blue or gold, with a white body when the close rose and a filled
 * one when it fell; the rule reads the flag count, a single flag, the short typical-price pair, or
 * Tenkan and Kijun.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;



namespace VALLATRO.HK
{



	/// <summary>
	/// Chart indicator: a moving-average band with deviation lines, shaded volatility stop zones
	/// whose side follows a trend-order score, twenty trend-trigger flags, and price bars coloured
	/// by the mode chosen in DALDARA.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Trend_Trigger_Factor_5_Thru_100_ICDevStop_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// Length of the typical-price average and of the close deviation in Run; the constructor
		/// allows 10 to 100 and defaults to 60.
		/// </summary>
		public double BBN;
		/// <summary>
		/// PZ1 and PZ2 multiply the population deviation of the close, PZ1 for the inner band lines
		/// and PZ2 for the outer ones; the defaults are 1 and 2.
		/// </summary>
		public double PZ1;
		public double PZ2;
		/// <summary>
		/// TENKANPERIOD and KIJUNPERIOD are window lengths for the two midpoint lines. KIJUNPERIOD
		/// also sets how far both cloud lines are shifted and half the window of SenkouB.
		/// </summary>
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero makes Chikou NaN on every bar; any other value makes it the close KIJUNPERIOD bars
		/// ahead.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Read only by the sixteen colouring series at the end of Run, so it changes bar colours
		/// and no computed level.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Each AddParam passes name, default, minimum and maximum. DALDARA runs from 0 to 23; modes 1
		/// to 21 read the trend-trigger flags, 22 reads the short typical-price lines and 23 reads
		/// Tenkan and Kijun. Mode 0 and any value with a fraction match no branch, so no bar gets
		/// coloured.
		/// </summary>
		public DALDARA_HK_OB20_Trend_Trigger_Factor_5_Thru_100_ICDevStop_BB60_PL_Dots()
		{
			base.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			base.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
			base.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
			base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			base.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
		}

		/// <summary>
		/// Builds every series afresh on each call from the provider passed in, so the output
		/// depends on its bars and the seven parameter fields.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Assigned before anything else so that H, L, C, CLOSE and the series functions used
			// below work on DP's bars.
			base.DataProvider = DP;

			// Typical price (H+L+C)/3 averaged over BBN bars, then shifted one bar, so MID on a
			// bar is the previous bar's average and does not move with the current close.
			FormulaData MID = REF(MA((this.H + this.L + this.C) / 3, this.BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The deviation is taken on the current bar's closes, unshifted, while MID lags one
			// bar. Example: MID 100 and STDP 2 with PZ1 1 and PZ2 2 give HL 102, LL 98, HL2 104
			// and LL2 96.
			FormulaData HL = (MID + (this.PZ1 * STDP(this.CLOSE, this.BBN)));
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL = (MID - (this.PZ1 * STDP(this.CLOSE, this.BBN)));
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			// The outer pair uses PZ2 in the same way, so with PZ2 above PZ1 they always sit
			// outside HL and LL, since a deviation is never negative.
			FormulaData HL2 = (MID + (this.PZ2 * STDP(this.CLOSE, this.BBN)));
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2 = (MID - (this.PZ2 * STDP(this.CLOSE, this.BBN)));
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			// Only the value labels of the five band lines are hidden; the lines are still
			// returned and drawn.
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);

			// Midpoint of the highest high and lowest low over the window. Example: over 9 bars
			// with a high of 110 and a low of 100, Tenkan is 105.
			FormulaData Tenkan = (HHV(this.H, TENKANPERIOD) + LLV(this.L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(this.H, KIJUNPERIOD) + LLV(this.L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// REF with a positive count reads earlier bars everywhere else in Run, so the negative
			// count here takes the close from KIJUNPERIOD bars later.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(this.C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// SenkouA is the Tenkan–Kijun mean shifted back KIJUNPERIOD bars, so each bar sees the
			// value computed that many bars earlier.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// SenkouB takes its midpoint over 2×KIJUNPERIOD bars, 52 with the default 26, and gets
			// the same KIJUNPERIOD shift as SenkouA.
			FormulaData SenkouB = REF((HHV(this.H, 2 * KIJUNPERIOD) + LLV(this.L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");

			// MnTK and MxTK bound the Tenkan–Kijun gap that mode 23 uses for its gold zone.
			// Example: Tenkan 105 and Kijun 103 give MnTK 103 and MxTK 105.
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			// BLTK and BRTK split bars by which line is higher, and a tie counts as BLTK.
			FormulaData BLTK = (Tenkan >= Kijun);
			BLTK.Name = "BLTK";
			FormulaData BRTK = (Tenkan < Kijun);
			BRTK.Name = "BRTK";
			// SMA1 to SMA5 are the five series ranked below, in the order close, Tenkan, Kijun,
			// SenkouA, SenkouB; SMA1 is the close itself, not an average.
			FormulaData SMA1 = this.CLOSE;
			SMA1.Name = "SMA1";
			FormulaData SMA2 = Tenkan.Clone();
			SMA2.Name = "SMA2";
			FormulaData SMA3 = Kijun.Clone();
			SMA3.Name = "SMA3";
			FormulaData SMA4 = SenkouA.Clone();
			SMA4.Name = "SMA4";
			FormulaData SMA5 = SenkouB.Clone();
			SMA5.Name = "SMA5";

			// Each Con term tests one strict ranking of all five series and yields its weight or
			// 0. The 114 terms from P10 to M10 are 114 different rankings out of the 120 possible,
			// so on a bar at most one is true; a tie between any two series, or one of the six
			// unlisted rankings, leaves every term at 0. Example: close 105, Tenkan 104, Kijun
			// 103, SenkouA 102, SenkouB 101 gives P10 = 10.
			FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10.0, 0.0);
			P10.Name = "P10";
			// Rankings one neighbouring swap away from P10 score 9. In the example with SenkouB at
			// 102 and SenkouA at 101, Con9A holds and P9 becomes 9.
			FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9.0, 0.0);
			Con9A.Name = "Con9A";
			FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9.0, 0.0);
			Con9B.Name = "Con9B";
			FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9.0, 0.0);
			Con9C.Name = "Con9C";
			FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9.0, 0.0);
			Con9D.Name = "Con9D";
			// Since at most one ranking holds, a group sum is either the group's weight or 0,
			// never a multiple of it.
			FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
			P9.Name = "P9";

			FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8.0, 0.0);
			Con8A.Name = "Con8A";
			FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8.0, 0.0);
			Con8B.Name = "Con8B";
			FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8.0, 0.0);
			Con8C.Name = "Con8C";
			FormulaData P8 = Con8A + Con8B + Con8C;
			P8.Name = "P8";

			FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7.0, 0.0);
			Con7A.Name = "Con7A";
			FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7.0, 0.0);
			Con7B.Name = "Con7B";
			FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7.0, 0.0);
			Con7C.Name = "Con7C";
			FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7.0, 0.0);
			Con7D.Name = "Con7D";
			FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7.0, 0.0);
			Con7E.Name = "Con7E";
			FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7.0, 0.0);
			Con7F.Name = "Con7F";
			FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
			P7.Name = "P7";

			FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6.0, 0.0);
			Con6A.Name = "Con6A";
			FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6.0, 0.0);
			Con6B.Name = "Con6B";
			FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6.0, 0.0);
			Con6C.Name = "Con6C";
			FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6.0, 0.0);
			Con6D.Name = "Con6D";
			FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6.0, 0.0);
			Con6E.Name = "Con6E";
			FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6.0, 0.0);
			Con6F.Name = "Con6F";
			FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6.0, 0.0);
			Con6G.Name = "Con6G";
			FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
			P6.Name = "P6";

			FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5.0, 0.0);
			Con5A.Name = "Con5A";
			FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5.0, 0.0);
			Con5B.Name = "Con5B";
			FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5.0, 0.0);
			Con5C.Name = "Con5C";
			FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5.0, 0.0);
			Con5D.Name = "Con5D";
			FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5.0, 0.0);
			Con5E.Name = "Con5E";
			FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5.0, 0.0);
			Con5F.Name = "Con5F";
			FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
			P5.Name = "P5";

			FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4.0, 0.0);
			Con4A.Name = "Con4A";
			FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4.0, 0.0);
			Con4B.Name = "Con4B";
			FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4.0, 0.0);
			Con4C.Name = "Con4C";
			FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4.0, 0.0);
			Con4D.Name = "Con4D";
			FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
			P4.Name = "P4";

			FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3.0, 0.0);
			Con3A.Name = "Con3A";
			FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3.0, 0.0);
			Con3B.Name = "Con3B";
			FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3.0, 0.0);
			Con3C.Name = "Con3C";
			FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3.0, 0.0);
			Con3D.Name = "Con3D";
			FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3.0, 0.0);
			Con3E.Name = "Con3E";
			FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3.0, 0.0);
			Con3F.Name = "Con3F";
			FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3.0, 0.0);
			Con3G.Name = "Con3G";
			FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3.0, 0.0);
			Con3H.Name = "Con3H";
			FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3.0, 0.0);
			Con3I.Name = "Con3I";
			FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3.0, 0.0);
			Con3J.Name = "Con3J";
			FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
			P3.Name = "P3";

			FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2.0, 0.0);
			Con2A.Name = "Con2A";
			FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2.0, 0.0);
			Con2B.Name = "Con2B";
			FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2.0, 0.0);
			Con2C.Name = "Con2C";
			FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2.0, 0.0);
			Con2D.Name = "Con2D";
			FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2.0, 0.0);
			Con2E.Name = "Con2E";
			FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2.0, 0.0);
			Con2F.Name = "Con2F";
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
			P2.Name = "P2";

			FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1.0, 0.0);
			Con1A.Name = "Con1A";
			FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1.0, 0.0);
			Con1B.Name = "Con1B";
			FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1.0, 0.0);
			Con1C.Name = "Con1C";
			FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1.0, 0.0);
			Con1D.Name = "Con1D";
			FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1.0, 0.0);
			Con1E.Name = "Con1E";
			FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1.0, 0.0);
			Con1F.Name = "Con1F";
			FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1.0, 0.0);
			Con1G.Name = "Con1G";
			FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1.0, 0.0);
			Con1H.Name = "Con1H";
			FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1.0, 0.0);
			Con1I.Name = "Con1I";
			FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1.0, 0.0);
			Con1J.Name = "Con1J";
			FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
			P1.Name = "P1";

			// The negative groups mirror the positive ones: each of M10's and M9's rankings is the
			// full reverse of a P10 or P9 ranking, with SenkouB on top and the close at the bottom
			// for M10.
			FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1.0, 0.0);
			ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1.0, 0.0);
			ConM1B.Name = "ConM1B";
			FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1.0, 0.0);
			ConM1C.Name = "ConM1C";
			FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1.0, 0.0);
			ConM1D.Name = "ConM1D";
			FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1.0, 0.0);
			ConM1E.Name = "ConM1E";
			FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1.0, 0.0);
			ConM1F.Name = "ConM1F";
			FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1.0, 0.0);
			ConM1G.Name = "ConM1G";
			FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1.0, 0.0);
			ConM1H.Name = "ConM1H";
			FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1.0, 0.0);
			ConM1I.Name = "ConM1I";
			FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1.0, 0.0);
			ConM1J.Name = "ConM1J";
			FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
			M1.Name = "M1";

			FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2.0, 0.0);
			ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2.0, 0.0);
			ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2.0, 0.0);
			ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2.0, 0.0);
			ConM2D.Name = "ConM2D";
			FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2.0, 0.0);
			ConM2E.Name = "ConM2E";
			FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2.0, 0.0);
			ConM2F.Name = "ConM2F";
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
			M2.Name = "M2";

			FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3.0, 0.0);
			ConM3A.Name = "ConM3A";
			FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3.0, 0.0);
			ConM3B.Name = "ConM3B";
			FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3.0, 0.0);
			ConM3C.Name = "ConM3C";
			FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3.0, 0.0);
			ConM3D.Name = "ConM3D";
			FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3.0, 0.0);
			ConM3E.Name = "ConM3E";
			FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3.0, 0.0);
			ConM3F.Name = "ConM3F";
			FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3.0, 0.0);
			ConM3G.Name = "ConM3G";
			FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3.0, 0.0);
			ConM3H.Name = "ConM3H";
			FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3.0, 0.0);
			ConM3I.Name = "ConM3I";
			FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3.0, 0.0);
			ConM3J.Name = "ConM3J";
			FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
			M3.Name = "M3";

			FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4.0, 0.0);
			ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4.0, 0.0);
			ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4.0, 0.0);
			ConM4C.Name = "ConM4C";
			FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4.0, 0.0);
			ConM4D.Name = "ConM4D";
			FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
			M4.Name = "M4";

			FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5.0, 0.0);
			ConM5A.Name = "ConM5A";
			FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5.0, 0.0);
			ConM5B.Name = "ConM5B";
			FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5.0, 0.0);
			ConM5C.Name = "ConM5C";
			FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5.0, 0.0);
			ConM5D.Name = "ConM5D";
			FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5.0, 0.0);
			ConM5E.Name = "ConM5E";
			FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5.0, 0.0);
			ConM5F.Name = "ConM5F";
			FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
			M5.Name = "M5";

			FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6.0, 0.0);
			ConM6A.Name = "ConM6A";
			FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6.0, 0.0);
			ConM6B.Name = "ConM6B";
			FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6.0, 0.0);
			ConM6C.Name = "ConM6C";
			FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6.0, 0.0);
			ConM6D.Name = "ConM6D";
			FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6.0, 0.0);
			ConM6E.Name = "ConM6E";
			FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6.0, 0.0);
			ConM6F.Name = "ConM6F";
			FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6.0, 0.0);
			ConM6G.Name = "ConM6G";
			FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
			M6.Name = "M6";

			FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7.0, 0.0);
			ConM7A.Name = "ConM7A";
			FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7.0, 0.0);
			ConM7B.Name = "ConM7B";
			FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7.0, 0.0);
			ConM7C.Name = "ConM7C";
			FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7.0, 0.0);
			ConM7D.Name = "ConM7D";
			FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7.0, 0.0);
			ConM7E.Name = "ConM7E";
			FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7.0, 0.0);
			ConM7F.Name = "ConM7F";
			FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
			M7.Name = "M7";

			FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8.0, 0.0);
			ConM8A.Name = "ConM8A";
			FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8.0, 0.0);
			ConM8B.Name = "ConM8B";
			FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8.0, 0.0);
			ConM8C.Name = "ConM8C";
			FormulaData M8 = ConM8A + ConM8B + ConM8C;
			M8.Name = "M8";

			FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9.0, 0.0);
			ConM9A.Name = "ConM9A";
			FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9.0, 0.0);
			ConM9B.Name = "ConM9B";
			FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9.0, 0.0);
			ConM9C.Name = "ConM9C";
			FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9.0, 0.0);
			ConM9D.Name = "ConM9D";
			FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
			M9.Name = "M9";

			FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10.0, 0.0);
			M10.Name = "M10";

			// The sum equals the weight of the one matching ranking, a whole number from −10 to
			// 10, or 0 when no ranking matched. Val1 to Val7 read this score.
			FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			FormulaData RT = REF(Total, 1);
			RT.Name = "RT";
			RT.SetAttrs("width2,ColorBlue");



			// AVTR is the 20-bar average of the two-bar range, which is the highest high minus the
			// lowest low over this bar and the one before.
			FormulaData AVTR = MA(HHV(this.H, 2) - LLV(this.L, 2), 20);
			AVTR.Name = "AVTR";
			// SD is the 20-bar deviation of that same two-bar range and is never negative, which
			// keeps the seven levels on each side in a fixed order.
			FormulaData SD = STD(HHV(this.H, 2) - LLV(this.L, 2), 20);
			SD.Name = "SD";
			// BLV levels hang below the highs. Each is the 20-bar highest of H − AVTR shifted by a
			// multiple of SD, from −3 SD for BLV7 to +3 SD for BLV1. Example: H 50, AVTR 2 and SD
			// 0.5 give one-bar inputs from 46.5 for BLV7 up to 49.5 for BLV1. Each level then
			// takes its own 20-bar highest, so the gaps are exactly one SD only when every maximum
			// comes from the same bar.
			FormulaData BLV7 = HHV(this.H - AVTR - (3 * SD), 20);
			BLV7.Name = "BLV7";
			// BrV levels mirror this above the lows as the 20-bar lowest of L + AVTR, running from
			// +3 SD for BrV7 to −3 SD for BrV1, so BrV7 is the highest of the seven.
			FormulaData BrV7 = LLV(this.L + AVTR + (3 * SD), 20);
			BrV7.Name = "BrV7";
			FormulaData BLV6 = HHV(this.H - AVTR - (2 * SD), 20);
			BLV6.Name = "BLV6";
			FormulaData BrV6 = LLV(this.L + AVTR + (2 * SD), 20);
			BrV6.Name = "BrV6";
			FormulaData BLV5 = HHV(this.H - AVTR - (SD), 20);
			BLV5.Name = "BLV5";
			FormulaData BrV5 = LLV(this.L + AVTR + (SD), 20);
			BrV5.Name = "BrV5";
			FormulaData BLV4 = HHV(this.H - AVTR, 20);
			BLV4.Name = "BLV4";
			FormulaData BrV4 = LLV(this.L + AVTR, 20);
			BrV4.Name = "BrV4";
			// From level 3 on, the SD term changes sign: BLV3 adds SD and BrV3 subtracts it, which
			// moves these levels toward or past price.
			FormulaData BLV3 = HHV(this.H - AVTR + (SD), 20);
			BLV3.Name = "BLV3";
			FormulaData BrV3 = LLV(this.L + AVTR - (SD), 20);
			BrV3.Name = "BrV3";
			FormulaData BLV2 = HHV(this.H - AVTR + (2 * SD), 20);
			BLV2.Name = "BLV2";
			FormulaData BrV2 = LLV(this.L + AVTR - (2 * SD), 20);
			BrV2.Name = "BrV2";
			FormulaData BLV1 = HHV(this.H - AVTR + (3 * SD), 20);
			BLV1.Name = "BLV1";
			FormulaData BrV1 = LLV(this.L + AVTR - (3 * SD), 20);
			BrV1.Name = "BrV1";

			// A score of 0 or more, including a bar where no ranking matched, picks the BLV side,
			// and a negative score picks BrV. Because SD is never negative, Val7 ≤ Val6 ≤ … ≤ Val1
			// on the BLV side, and the order is reversed on the BrV side.
			FormulaData Val7 = IF(Total >= 0.0, BLV7, BrV7);
			Val7.Name = "Val7";
			Val7.SetAttrs("ColorBlack");
			FormulaData Val6 = IF(Total >= 0.0, BLV6, BrV6);
			Val6.Name = "Val6";
			Val6.SetAttrs("ColorBlue");
			FormulaData Val5 = IF(Total >= 0.0, BLV5, BrV5);
			Val5.Name = "Val5";
			Val5.SetAttrs("ColorCyan");
			FormulaData Val4 = IF(Total >= 0.0, BLV4, BrV4);
			Val4.Name = "Val4";
			Val4.SetAttrs("ColorRed");
			FormulaData Val3 = IF(Total >= 0.0, BLV3, BrV3);
			Val3.Name = "Val3";
			Val3.SetAttrs("ColorGreen");
			FormulaData Val2 = IF(Total >= 0.0, BLV2, BrV2);
			Val2.Name = "Val2";
			Val2.SetAttrs("ColorLime");
			FormulaData Val1 = IF(Total >= 0.0, BLV1, BrV1);
			Val1.Name = "Val1";
			Val1.SetAttrs("ColorGold");

			// Condition 1 shades between two neighbouring levels on every bar, so R1 to R6 fill
			// the whole span from Val1 to Val7 in six bands that switch sides together with the
			// score.
			FormulaData R1 = FILLRGN(1, Val1, Val2);
			R1.SetAttrs("Brush#45FFD700");
			//gold
			FormulaData R2 = FILLRGN(1, Val2, Val3);
			R2.SetAttrs("Brush#55ADFF2F");
			//GREEN YELLOW
			FormulaData R3 = FILLRGN(1, Val3, Val4);
			R3.SetAttrs("Brush#35008000");
			//GREEN
			FormulaData R4 = FILLRGN(1, Val4, Val5);
			R4.SetAttrs("Brush#30FF0000");
			//RED
			FormulaData R5 = FILLRGN(1, Val5, Val6);
			R5.SetAttrs("Brush#2000FFFF");
			//CYAN
			FormulaData R6 = FILLRGN(1, Val6, Val7);
			R6.SetAttrs("Brush#30D3D3D3");

			// Only the value labels of Val1 to Val7 are hidden; the levels still plot in the
			// colours set above.
			SETTEXTVISIBLE(Val1, false);
			SETTEXTVISIBLE(Val2, false);
			SETTEXTVISIBLE(Val3, false);
			SETTEXTVISIBLE(Val4, false);
			SETTEXTVISIBLE(Val5, false);
			SETTEXTVISIBLE(Val6, false);
			SETTEXTVISIBLE(Val7, false);

			// DD is the previous bar's 3-bar average of typical price, and DD1 is the same average
			// one bar further back.
			FormulaData DD = REF(MA((this.H + this.L + this.C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// WD is built like MID but over 15 bars. It is returned for drawing and no other
			// series reads it.
			FormulaData WD = REF(MA((this.H + this.L + this.C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn are the upper and lower of DD and DD1 and bound the gold zone in mode
			// 22. Example: DD 101 and DD1 99 give PLmx 101 and PLmn 99.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// BullDD shades between DD and DD1 on bars where DD is above and BearDD where it is
			// below, so on bars where the two are equal neither fills.
			FormulaData BullDD = FILLRGN((DD > DD1), DD, DD1);
			BullDD.SetAttrs("Brush#5000FF00");
			//lime
			FormulaData BearDD = FILLRGN((DD < DD1), DD, DD1);
			BearDD.SetAttrs("Brush#80008000");
			//green

			FormulaData ICBP1 = (HHV(this.H, 5) - REF(LLV(this.L, 5), 5));
			ICBP1.Name = "Bp1";
			// For lookback n (n = 5 for ICBP1 just above), Bp is the highest high of the last n
			// bars minus the lowest low of the n bars before them. Sp is the earlier window's
			// highest high minus the recent window's lowest low. Each set needs 2n bars of
			// history, up to 200 for the 100-bar set.
			FormulaData ICSS1 = (REF(HHV(this.H, 5), 5) - LLV(this.L, 5));
			ICSS1.Name = "Sp1";
			// The factor is (Bp − Sp) divided by the mean of Bp and Sp, times 100. Example: recent
			// high 110, earlier low 100, earlier high 105 and recent low 102 give Bp 10 and Sp 3,
			// so Ttf1 = 7 / 6.5 × 100 ≈ 107.7. Bp + Sp equals the two windows' ranges added
			// together, so it is 0 only when both windows are flat.
			FormulaData ICDS1 = ((ICBP1 - ICSS1) / (.5 * (ICBP1 + ICSS1)) * 100);
			ICDS1.Name = "Ttf1";
			// The same three lines repeat with n rising in steps of 5 up to 100, and only the
			// lookback changes between the twenty sets.
			FormulaData ICBP2 = (HHV(this.H, 10) - REF(LLV(this.L, 10), 10));
			ICBP2.Name = "Bp2";
			FormulaData ICSS2 = (REF(HHV(this.H, 10), 10) - LLV(this.L, 10));
			ICSS2.Name = "Sp2";
			FormulaData ICDS2 = ((ICBP2 - ICSS2) / (.5 * (ICBP2 + ICSS2)) * 100);
			ICDS2.Name = "Ttf2";
			FormulaData ICBP3 = (HHV(this.H, 15) - REF(LLV(this.L, 15), 15));
			ICBP3.Name = "Bp3";
			FormulaData ICSS3 = (REF(HHV(this.H, 15), 15) - LLV(this.L, 15));
			ICSS3.Name = "Sp3";
			FormulaData ICDS3 = ((ICBP3 - ICSS3) / (.5 * (ICBP3 + ICSS3)) * 100);
			ICDS3.Name = "Ttf3";
			FormulaData ICBP4 = (HHV(this.H, 20) - REF(LLV(this.L, 20), 20));
			ICBP4.Name = "Bp4";
			FormulaData ICSS4 = (REF(HHV(this.H, 20), 20) - LLV(this.L, 20));
			ICSS4.Name = "Sp4";
			FormulaData ICDS4 = ((ICBP4 - ICSS4) / (.5 * (ICBP4 + ICSS4)) * 100);
			ICDS4.Name = "Ttf4";
			FormulaData ICBP5 = (HHV(this.H, 25) - REF(LLV(this.L, 25), 25));
			ICBP5.Name = "bp5";
			FormulaData ICSS5 = (REF(HHV(this.H, 25), 25) - LLV(this.L, 25));
			ICSS5.Name = "sp5";
			FormulaData ICDS5 = ((ICBP5 - ICSS5) / (.5 * (ICBP5 + ICSS5)) * 100);
			ICDS5.Name = "ttf5";
			FormulaData ICBP6 = (HHV(this.H, 30) - REF(LLV(this.L, 30), 30));
			ICBP6.Name = "bp6";
			FormulaData ICSS6 = (REF(HHV(this.H, 30), 30) - LLV(this.L, 30));
			ICSS6.Name = "sp6";
			FormulaData ICDS6 = ((ICBP6 - ICSS6) / (.5 * (ICBP6 + ICSS6)) * 100);
			ICDS6.Name = "ttf6";
			FormulaData ICBP7 = (HHV(this.H, 35) - REF(LLV(this.L, 35), 35));
			ICBP7.Name = "bp7";
			FormulaData ICSS7 = (REF(HHV(this.H, 35), 35) - LLV(this.L, 35));
			ICSS7.Name = "sp7";
			FormulaData ICDS7 = ((ICBP7 - ICSS7) / (.5 * (ICBP7 + ICSS7)) * 100);
			ICDS7.Name = "ttf7";
			FormulaData ICBP8 = (HHV(this.H, 40) - REF(LLV(this.L, 40), 40));
			ICBP8.Name = "bp8";
			FormulaData ICSS8 = (REF(HHV(this.H, 40), 40) - LLV(this.L, 40));
			ICSS8.Name = "sp8";
			FormulaData ICDS8 = ((ICBP8 - ICSS8) / (.5 * (ICBP8 + ICSS8)) * 100);
			ICDS8.Name = "ttf8";
			FormulaData ICBP9 = (HHV(this.H, 45) - REF(LLV(this.L, 45), 45));
			ICBP9.Name = "bp9";
			FormulaData ICSS9 = (REF(HHV(this.H, 45), 45) - LLV(this.L, 45));
			ICSS9.Name = "sp9";
			FormulaData ICDS9 = ((ICBP9 - ICSS9) / (.5 * (ICBP9 + ICSS9)) * 100);
			ICDS9.Name = "ttf9";
			FormulaData ICBP10 = (HHV(this.H, 50) - REF(LLV(this.L, 50), 50));
			ICBP10.Name = "bp10";
			FormulaData ICSS10 = (REF(HHV(this.H, 50), 50) - LLV(this.L, 50));
			ICSS10.Name = "sp10";
			FormulaData ICDS10 = ((ICBP10 - ICSS10) / (.5 * (ICBP10 + ICSS10)) * 100);
			ICDS10.Name = "ttf10";
			FormulaData ICBP11 = (HHV(this.H, 55) - REF(LLV(this.L, 55), 55));
			ICBP11.Name = "Bp11";
			FormulaData ICSS11 = (REF(HHV(this.H, 55), 55) - LLV(this.L, 55));
			ICSS11.Name = "Sp11";
			FormulaData ICDS11 = ((ICBP11 - ICSS11) / (.5 * (ICBP11 + ICSS11)) * 100);
			ICDS11.Name = "Ttf11";
			FormulaData ICBP12 = (HHV(this.H, 60) - REF(LLV(this.L, 60), 60));
			ICBP12.Name = "Bp12";
			FormulaData ICSS12 = (REF(HHV(this.H, 60), 60) - LLV(this.L, 60));
			ICSS12.Name = "Sp12";
			FormulaData ICDS12 = ((ICBP12 - ICSS12) / (.5 * (ICBP12 + ICSS12)) * 100);
			ICDS12.Name = "Ttf12";
			FormulaData ICBP13 = (HHV(this.H, 65) - REF(LLV(this.L, 65), 65));
			ICBP13.Name = "Bp13";
			FormulaData ICSS13 = (REF(HHV(this.H, 65), 65) - LLV(this.L, 65));
			ICSS13.Name = "Sp13";
			FormulaData ICDS13 = ((ICBP13 - ICSS13) / (.5 * (ICBP13 + ICSS13)) * 100);
			ICDS13.Name = "Ttf13";
			FormulaData ICBP14 = (HHV(this.H, 70) - REF(LLV(this.L, 70), 70));
			ICBP14.Name = "Bp14";
			FormulaData ICSS14 = (REF(HHV(this.H, 70), 70) - LLV(this.L, 70));
			ICSS14.Name = "Sp14";
			FormulaData ICDS14 = ((ICBP14 - ICSS14) / (.5 * (ICBP14 + ICSS14)) * 100);
			ICDS14.Name = "Ttf14";
			FormulaData ICBP15 = (HHV(this.H, 75) - REF(LLV(this.L, 75), 75));
			ICBP15.Name = "Bp15";
			FormulaData ICSS15 = (REF(HHV(this.H, 75), 75) - LLV(this.L, 75));
			ICSS15.Name = "Sp15";
			FormulaData ICDS15 = ((ICBP15 - ICSS15) / (.5 * (ICBP15 + ICSS15)) * 100);
			ICDS15.Name = "Ttf15";
			FormulaData ICBP16 = (HHV(this.H, 80) - REF(LLV(this.L, 80), 80));
			ICBP16.Name = "Bp16";
			FormulaData ICSS16 = (REF(HHV(this.H, 80), 80) - LLV(this.L, 80));
			ICSS16.Name = "Sp16";
			FormulaData ICDS16 = ((ICBP16 - ICSS16) / (.5 * (ICBP16 + ICSS16)) * 100);
			ICDS16.Name = "Ttf16";
			FormulaData ICBP17 = (HHV(this.H, 85) - REF(LLV(this.L, 85), 85));
			ICBP17.Name = "Bp17";
			FormulaData ICSS17 = (REF(HHV(this.H, 85), 85) - LLV(this.L, 85));
			ICSS17.Name = "Sp17";
			FormulaData ICDS17 = ((ICBP17 - ICSS17) / (.5 * (ICBP17 + ICSS17)) * 100);
			ICDS17.Name = "Ttf17";
			FormulaData ICBP18 = (HHV(this.H, 90) - REF(LLV(this.L, 90), 90));
			ICBP18.Name = "Bp18";
			FormulaData ICSS18 = (REF(HHV(this.H, 90), 90) - LLV(this.L, 90));
			ICSS18.Name = "Sp18";
			FormulaData ICDS18 = ((ICBP18 - ICSS18) / (.5 * (ICBP18 + ICSS18)) * 100);
			ICDS18.Name = "Ttf18";
			FormulaData ICBP19 = (HHV(this.H, 95) - REF(LLV(this.L, 95), 95));
			ICBP19.Name = "Bp19";
			FormulaData ICSS19 = (REF(HHV(this.H, 95), 95) - LLV(this.L, 95));
			ICSS19.Name = "Sp19";
			FormulaData ICDS19 = ((ICBP19 - ICSS19) / (.5 * (ICBP19 + ICSS19)) * 100);
			ICDS19.Name = "Ttf19";
			FormulaData ICBP20 = (HHV(this.H, 100) - REF(LLV(this.L, 100), 100));
			ICBP20.Name = "Bp20";
			FormulaData ICSS20 = (REF(HHV(this.H, 100), 100) - LLV(this.L, 100));
			ICSS20.Name = "Sp20";
			FormulaData ICDS20 = ((ICBP20 - ICSS20) / (.5 * (ICBP20 + ICSS20)) * 100);
			ICDS20.Name = "Ttf20";

			// Each flag is 1 when its factor is 0 or above and 0 when it is negative. Aa1 belongs
			// to the 5-bar factor and Aa20 to the 100-bar factor, so flag k covers 5k bars.
			FormulaData Aa1 = IF((ICDS1 >= 0), 1, 0);
			Aa1.Name = "A1";
			FormulaData Aa2 = IF((ICDS2 >= 0), 1, 0);
			Aa2.Name = "A2";
			FormulaData Aa3 = IF((ICDS3 >= 0), 1, 0);
			Aa3.Name = "A3";
			FormulaData Aa4 = IF((ICDS4 >= 0), 1, 0);
			Aa4.Name = "A4";
			FormulaData Aa5 = IF((ICDS5 >= 0), 1, 0);
			Aa5.Name = "A5";
			FormulaData Aa6 = IF((ICDS6 >= 0), 1, 0);
			Aa6.Name = "A6";
			FormulaData Aa7 = IF((ICDS7 >= 0), 1, 0);
			Aa7.Name = "A7";
			FormulaData Aa8 = IF((ICDS8 >= 0), 1, 0);
			Aa8.Name = "A8";
			FormulaData Aa9 = IF((ICDS9 >= 0), 1, 0);
			Aa9.Name = "A9";
			FormulaData Aa10 = IF((ICDS10 >= 0), 1, 0);
			Aa10.Name = "A10";
			FormulaData Aa11 = IF((ICDS11 >= 0), 1, 0);
			Aa11.Name = "A11";
			FormulaData Aa12 = IF((ICDS12 >= 0), 1, 0);
			Aa12.Name = "A12";
			FormulaData Aa13 = IF((ICDS13 >= 0), 1, 0);
			Aa13.Name = "A13";
			FormulaData Aa14 = IF((ICDS14 >= 0), 1, 0);
			Aa14.Name = "A14";
			FormulaData Aa15 = IF((ICDS15 >= 0), 1, 0);
			Aa15.Name = "A15";
			FormulaData Aa16 = IF((ICDS16 >= 0), 1, 0);
			Aa16.Name = "A16";
			FormulaData Aa17 = IF((ICDS17 >= 0), 1, 0);
			Aa17.Name = "A17";
			FormulaData Aa18 = IF((ICDS18 >= 0), 1, 0);
			Aa18.Name = "A18";
			FormulaData Aa19 = IF((ICDS19 >= 0), 1, 0);
			Aa19.Name = "A19";
			FormulaData Aa20 = IF((ICDS20 >= 0), 1, 0);
			Aa20.Name = "A20";

			// Total is rebound here as the count of non-negative factors, 0 to 20. Val1 to Val7
			// above keep using the order score, and DALDARA mode 1 below uses this count.
			Total = Aa1 + Aa2 + Aa3 + Aa4 + Aa5 + Aa6 + Aa7 + Aa8 + Aa9 + Aa10 + Aa11 + Aa12 + Aa13 + Aa14 + Aa15 + Aa16 + Aa17 + Aa18 + Aa19 + Aa20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// Five-bar average of the flag count, so like the count it stays between 0 and 20.
			FormulaData Aatot = MA(Total, 5);
			Aatot.Name = "TotalA";
			Aatot.SetAttrs("Width3,ColorRed");

			// Every bar with a previous close is exactly one of up or dn, and an unchanged close
			// counts as up.
			FormulaData up = this.CLOSE >= REF(this.CLOSE, 1);
			up.Name = "Closeup";
			FormulaData dn = this.CLOSE < REF(this.CLOSE, 1);
			dn.Name = "CloseDn";
			// Each colouring series nests one IF per mode and falls through to NaN, which leaves
			// the bar unpainted by this series. For mode 1, a count below the previous bar's count
			// gives dark red and an equal or higher count gives blue. For modes 2 to 21, flag
			// DALDARA−1 decides: mode 2 reads the 5-bar flag and mode 21 the 100-bar flag.
			FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & up, STOCK, IF(DALDARA == 2 & Aa1 == 0 & up, STOCK, IF(DALDARA == 3 & Aa2 == 0 & up, STOCK, IF(DALDARA == 4 & Aa3 == 0 & up, STOCK, IF(DALDARA == 5 & Aa4 == 0 & up, STOCK, IF(DALDARA == 6 & Aa5 == 0 & up, STOCK, IF(DALDARA == 7 & Aa6 == 0 & up, STOCK, IF(DALDARA == 8 & Aa7 == 0 & up, STOCK, IF(DALDARA == 9 & Aa8 == 0 & up, STOCK, IF(DALDARA == 10 & Aa9 == 0 & up, STOCK, IF(DALDARA == 11 & Aa10 == 0 & up, STOCK, IF(DALDARA == 12 & Aa11 == 0 & up, STOCK, IF(DALDARA == 13 & Aa12 == 0 & up, STOCK, IF(DALDARA == 14 & Aa13 == 0 & up, STOCK, IF(DALDARA == 15 & Aa14 == 0 & up, STOCK, IF(DALDARA == 16 & Aa15 == 0 & up, STOCK, IF(DALDARA == 17 & Aa16 == 0 & up, STOCK, IF(DALDARA == 18 & Aa17 == 0 & up, STOCK, IF(DALDARA == 19 & Aa18 == 0 & up, STOCK, IF(DALDARA == 20 & Aa19 == 0 & up, STOCK, IF(DALDARA == 21 & Aa20 == 0 & up, STOCK, double.NaN)))))))))))))))))))));
			AA1.Name = "AA1";
			// Dark red with a white brush marks up bars that fail the mode's test: in mode 1 the
			// count fell from the previous bar, and in modes 2 to 21 the chosen flag is 0.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			//DarkRed
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & dn, STOCK, IF(DALDARA == 2 & Aa1 == 0 & dn, STOCK, IF(DALDARA == 3 & Aa2 == 0 & dn, STOCK, IF(DALDARA == 4 & Aa3 == 0 & dn, STOCK, IF(DALDARA == 5 & Aa4 == 0 & dn, STOCK, IF(DALDARA == 6 & Aa5 == 0 & dn, STOCK, IF(DALDARA == 7 & Aa6 == 0 & dn, STOCK, IF(DALDARA == 8 & Aa7 == 0 & dn, STOCK, IF(DALDARA == 9 & Aa8 == 0 & dn, STOCK, IF(DALDARA == 10 & Aa9 == 0 & dn, STOCK, IF(DALDARA == 11 & Aa10 == 0 & dn, STOCK, IF(DALDARA == 12 & Aa11 == 0 & dn, STOCK, IF(DALDARA == 13 & Aa12 == 0 & dn, STOCK, IF(DALDARA == 14 & Aa13 == 0 & dn, STOCK, IF(DALDARA == 15 & Aa14 == 0 & dn, STOCK, IF(DALDARA == 16 & Aa15 == 0 & dn, STOCK, IF(DALDARA == 17 & Aa16 == 0 & dn, STOCK, IF(DALDARA == 18 & Aa17 == 0 & dn, STOCK, IF(DALDARA == 19 & Aa18 == 0 & dn, STOCK, IF(DALDARA == 20 & Aa19 == 0 & dn, STOCK, IF(DALDARA == 21 & Aa20 == 0 & dn, STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			// Same tests as AA1 but on down bars, with a dark red brush, so a failing bar gets one
			// of the two dark red styles depending on its close.
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// AA3 and AA4 mirror AA1 and AA2 with the tests reversed: a count equal to or above
			// the previous bar's, or a chosen flag of 1, paints blue. Where the compared values
			// exist, the four series together cover every bar in modes 1 to 21.
			FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & up, STOCK, IF(DALDARA == 2 & Aa1 == 1 & up, STOCK, IF(DALDARA == 3 & Aa2 == 1 & up, STOCK, IF(DALDARA == 4 & Aa3 == 1 & up, STOCK, IF(DALDARA == 5 & Aa4 == 1 & up, STOCK, IF(DALDARA == 6 & Aa5 == 1 & up, STOCK, IF(DALDARA == 7 & Aa6 == 1 & up, STOCK, IF(DALDARA == 8 & Aa7 == 1 & up, STOCK, IF(DALDARA == 9 & Aa8 == 1 & up, STOCK, IF(DALDARA == 10 & Aa9 == 1 & up, STOCK, IF(DALDARA == 11 & Aa10 == 1 & up, STOCK, IF(DALDARA == 12 & Aa11 == 1 & up, STOCK, IF(DALDARA == 13 & Aa12 == 1 & up, STOCK, IF(DALDARA == 14 & Aa13 == 1 & up, STOCK, IF(DALDARA == 15 & Aa14 == 1 & up, STOCK, IF(DALDARA == 16 & Aa15 == 1 & up, STOCK, IF(DALDARA == 17 & Aa16 == 1 & up, STOCK, IF(DALDARA == 18 & Aa17 == 1 & up, STOCK, IF(DALDARA == 19 & Aa18 == 1 & up, STOCK, IF(DALDARA == 20 & Aa19 == 1 & up, STOCK, IF(DALDARA == 21 & Aa20 == 1 & up, STOCK, double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// The down-bar form of AA3, with a blue brush in place of white.
			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & dn, STOCK, IF(DALDARA == 2 & Aa1 == 1 & dn, STOCK, IF(DALDARA == 3 & Aa2 == 1 & dn, STOCK, IF(DALDARA == 4 & Aa3 == 1 & dn, STOCK, IF(DALDARA == 5 & Aa4 == 1 & dn, STOCK, IF(DALDARA == 6 & Aa5 == 1 & dn, STOCK, IF(DALDARA == 7 & Aa6 == 1 & dn, STOCK, IF(DALDARA == 8 & Aa7 == 1 & dn, STOCK, IF(DALDARA == 9 & Aa8 == 1 & dn, STOCK, IF(DALDARA == 10 & Aa9 == 1 & dn, STOCK, IF(DALDARA == 11 & Aa10 == 1 & dn, STOCK, IF(DALDARA == 12 & Aa11 == 1 & dn, STOCK, IF(DALDARA == 13 & Aa12 == 1 & dn, STOCK, IF(DALDARA == 14 & Aa13 == 1 & dn, STOCK, IF(DALDARA == 15 & Aa14 == 1 & dn, STOCK, IF(DALDARA == 16 & Aa15 == 1 & dn, STOCK, IF(DALDARA == 17 & Aa16 == 1 & dn, STOCK, IF(DALDARA == 18 & Aa17 == 1 & dn, STOCK, IF(DALDARA == 19 & Aa18 == 1 & dn, STOCK, IF(DALDARA == 20 & Aa19 == 1 & dn, STOCK, IF(DALDARA == 21 & Aa20 == 1 & dn, STOCK, double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			//Blue
			FormulaData AA5 = IF(DALDARA == 22 & this.CLOSE < PLmn & up, STOCK, double.NaN);
			// Mode 22 compares the close with the DD/DD1 pair: below PLmn is red, at or above PLmx
			// is blue, and AA9 and AA10 take the gold zone between. Example: with PLmn 99 and PLmx
			// 101, closes of 98, 99 and 101 give red, gold and blue. When DD equals DD1 the gold
			// zone is empty.
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF(DALDARA == 22 & this.CLOSE < PLmn & dn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7 = IF(DALDARA == 22 & this.CLOSE >= PLmx & up, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(DALDARA == 22 & this.CLOSE >= PLmx & dn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// The gold test is PLmn ≤ close < PLmx. It is the only one of the three zones with
			// both ends, so the zones never overlap.
			FormulaData AA9 = IF(DALDARA == 22 & this.CLOSE >= PLmn & this.CLOSE < PLmx & up, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA == 22 & this.CLOSE >= PLmn & this.CLOSE < PLmx & dn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// A close exactly on MnTK, below MxTK, is gold.
			FormulaData AA11 = IF(DALDARA == 23 & this.CLOSE < MnTK & up, STOCK, double.NaN);
			// Mode 23 uses the same three zones with MnTK and MxTK in place of PLmn and PLmx. When
			// Tenkan equals Kijun the gold zone is empty, and each bar is red or blue.
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(DALDARA == 23 & this.CLOSE < MnTK & dn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF(DALDARA == 23 & this.CLOSE >= MxTK & up, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF(DALDARA == 23 & this.CLOSE >= MxTK & dn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15 = IF(DALDARA == 23 & this.CLOSE >= MnTK & this.CLOSE < MxTK & up, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA == 23 & this.CLOSE >= MnTK & this.CLOSE < MxTK & dn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Hides the value labels of all sixteen colouring series, so bars are painted without
			// numeric text.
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

			// Tenkan, Kijun, the cloud lines, the order score, the factor values and the flag
			// count are local series not in this package. They reach the chart through the levels,
			// fills and bar colours built from them.
			return new FormulaPackage(new FormulaData[] {
			MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, R1, R2, R3, R4, R5, R6, DD, DD1, WD, BullDD, BearDD, Aa1, Aa2, Aa3, Aa4, Aa5, Aa6, Aa7, Aa8, Aa9, Aa10, Aa11, Aa12, Aa13, Aa14, Aa15, Aa16, Aa17, Aa18, Aa19, Aa20,
			AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
			}, "");
		}

		/// <summary>
		/// LongName and Description return constants, so they do not change with the parameters or
		/// the data.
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
				return "";
			}
		}
	}

}
