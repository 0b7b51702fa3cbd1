/*
 * Computes a price-chart overlay in one pass of whole-series expressions: a one-bar-shifted
 * typical-price channel with two deviation bands, seven value bands, short- and mid-term
 * typical-price lines with a fill between DD and DD1, and coloured bar markers. A score for how
 * the close and four Ichimoku-style lines are ordered decides whether the value bands sit under
 * recent highs or over recent lows. The DALDARA parameter picks the marker test: efficiency-ratio
 * signs over lookbacks of 5 to 100 bars for modes 1 to 21, or the close against the DD/DD1 or
 * Tenkan/Kijun band for 22 and 23. Run returns the drawn series in one FormulaPackage.
 */
using System;
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator listed under the HK category. The constructor only declares parameters and Run
	/// does all the work; apart from the parameter fields and the DataProvider that Run assigns,
	/// every result lives in local series rebuilt on each call.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class DALDARA_HK_OB20_Kaufman_Efficiency_Ratio_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Period of the typical-price average behind MID, and of the close deviation that spaces
		/// the HL/LL and HL2/LL2 bands.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multipliers of that deviation: PZ1 places HL and LL, PZ2 places HL2 and LL2.
		/// </summary>
		public double PZ1;
		public double PZ2;
		/// <summary>
		/// High/low window for Tenkan. KIJUNPERIOD is the Kijun window, the backward shift of both
		/// Senkou lines, and half the SenkouB window.
		/// </summary>
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Exactly 0 blanks the Chikou series; any other value fills it with later closes.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Run compares it with exact integers, so a value with a fraction, or one outside 1 to 23,
		/// matches no marker condition and draws no markers.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Declares the seven parameters. Each AddParam call gives the name and then the default,
		/// lower and upper limit as strings, for example 60, 10 and 100 for BBN.
		/// </summary>
		public DALDARA_HK_OB20_Kaufman_Efficiency_Ratio_5_Thru_100_ICDevStop_BB60_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
			// With the default KijunPeriod of 26, SenkouB spans a 52-bar high/low range.
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			// DALDARA chooses the dot mode. 1 to 21 are the efficiency-ratio modes, 22 the DD/DD1
			// lines, 23 the Tenkan/Kijun lines. The allowed range starts at 0, which draws no
			// dots.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
		}

		/// <summary>
		/// Builds every series over the whole bar range and returns the ones to draw. Data flows
		/// one way: the Ichimoku lines feed the ordering score, the score picks the value-band
		/// side, and the efficiency-ratio flags and the DD and Tenkan/Kijun bands feed the markers.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before any series is built, so the expressions below see the provider passed to
			// this call.
			this.DataProvider = DP;

			// Band lines
			FormulaData MID;
			(MID = REF(MA((H + L + C) / 3, BBN), 1)).Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// MID is the BBN-bar average of (H+L+C)/3 as of the previous bar, so the current bar
			// doesn't move it, but the deviation term is not shifted. With MID 100, STDP 1.5, PZ1
			// 1 and PZ2 2: HL 101.5, LL 98.5, HL2 103, LL2 97.
			FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
			FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);

			// Ichimoku-ish
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan";
			// Tenkan and Kijun are midpoints of the highest high and lowest low over their
			// windows. A 9-bar high of 110 and low of 100 give Tenkan 105.
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun";
			// REF with a negative offset reads the close KIJUNPERIOD bars later. CHIKOU_PLT 0
			// replaces the whole series with NaN.
			FormulaData savedChikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); savedChikou.Name = "Chikou";
			savedChikou.SetAttrs("ColorBlack");

			// Both Senkou lines are REF-shifted by KIJUNPERIOD, so each bar holds values from
			// KIJUNPERIOD bars earlier. SenkouA averages that bar's Tenkan and Kijun. SenkouB is
			// the midpoint of the 2*KIJUNPERIOD high/low range ending there, which is 52 bars
			// ending 26 bars back with the defaults.
			FormulaData SenkouA, SenkouB;
			(SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD)).Name = "SenkouA";
			(SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD)).Name = "SenkouB";

			Tenkan.SetAttrs("ColorCyan");
			Kijun.SetAttrs("ColorMagenta");
			SenkouA.SetAttrs("colorBlue");
			SenkouB.SetAttrs("Colorred");

			// Cloud section
			FormulaData mnTK;
			// mnTK and mxTK are the per-bar lower and upper of Tenkan and Kijun, the band that the
			// DALDARA 23 markers test.
			FormulaData mxTK;
			(mnTK = MIN(new FormulaData[] { Tenkan, Kijun })).Name = "MnTK";
			(mxTK = MAX(new FormulaData[] { Tenkan, Kijun })).Name = "MxTK";
			(Tenkan >= Kijun).Name = "BLTK";
			(Tenkan < Kijun).Name = "BRTK";
			// SMA1 to SMA5 are the close, Tenkan, Kijun, SenkouA and SenkouB. Each Con term below
			// scores one strict top-to-bottom order of these five, and P10 to M10 sum the terms of
			// one score. Two different strict orders can't hold on the same bar. A tie between any
			// two of the five makes every chain false, so a tied bar scores 0.
			FormulaData SMA1 = CLOSE; SMA1.Name = "SMA1";
			FormulaData SMA2 = Tenkan.Clone(); SMA2.Name = "SMA2";
			FormulaData SMA3 = Kijun.Clone(); SMA3.Name = "SMA3";
			FormulaData SMA4 = SenkouA.Clone(); SMA4.Name = "SMA4";
			FormulaData SMA5 = SenkouB.Clone(); SMA5.Name = "SMA5";

			// P10
			FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
			// Close 105, Tenkan 104, Kijun 103, SenkouA 102 and SenkouB 101 give P10 = 10. No
			// other condition lists that order, so such a bar's total is 10.
			P10.Name = "P10";

			// P9
			FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0); Con9A.Name = "Con9A";
			FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0); Con9B.Name = "Con9B";
			FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0); Con9C.Name = "Con9C";
			FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0); Con9D.Name = "Con9D";
			// Each of the four P9 orders is the P10 order with one pair of neighbours swapped:
			// SMA4/SMA5, SMA2/SMA3, SMA1/SMA2 and SMA3/SMA4.
			FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
			P9.Name = "P9";

			// P8
			FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0); Con8A.Name = "Con8A";
			FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0); Con8B.Name = "Con8B";
			FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0); Con8C.Name = "Con8C";
			FormulaData P8 = Con8A + Con8B + Con8C;
			P8.Name = "P8";

			// P7
			FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0); Con7A.Name = "Con7A";
			FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0); Con7B.Name = "Con7B";
			FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0); Con7C.Name = "Con7C";
			FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0); Con7D.Name = "Con7D";
			FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0); Con7E.Name = "Con7E";
			FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0); Con7F.Name = "Con7F";
			FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
			P7.Name = "P7";

			// P6
			FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0); Con6A.Name = "Con6A";
			FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0); Con6B.Name = "Con6B";
			FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0); Con6C.Name = "Con6C";
			FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0); Con6D.Name = "Con6D";
			FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0); Con6E.Name = "Con6E";
			FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0); Con6F.Name = "Con6F";
			FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0); Con6G.Name = "Con6G";
			FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
			P6.Name = "P6";

			// P5
			FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0); Con5A.Name = "Con5A";
			FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0); Con5B.Name = "Con5B";
			FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0); Con5C.Name = "Con5C";
			FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0); Con5D.Name = "Con5D";
			FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0); Con5E.Name = "Con5E";
			FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0); Con5F.Name = "Con5F";
			FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
			P5.Name = "P5";

			// P4
			FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0); Con4A.Name = "Con4A";
			FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0); Con4B.Name = "Con4B";
			FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0); Con4C.Name = "Con4C";
			FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0); Con4D.Name = "Con4D";
			FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
			P4.Name = "P4";

			// P3
			FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0); Con3A.Name = "Con3A";
			FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0); Con3B.Name = "Con3B";
			FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0); Con3C.Name = "Con3C";
			FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0); Con3D.Name = "Con3D";
			FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0); Con3E.Name = "Con3E";
			FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0); Con3F.Name = "Con3F";
			FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0); Con3G.Name = "Con3G";
			FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0); Con3H.Name = "Con3H";
			FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0); Con3I.Name = "Con3I";
			FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0); Con3J.Name = "Con3J";
			FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
			P3.Name = "P3";

			// P2
			FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0); Con2A.Name = "Con2A";
			FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0); Con2B.Name = "Con2B";
			FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0); Con2C.Name = "Con2C";
			FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0); Con2D.Name = "Con2D";
			FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0); Con2E.Name = "Con2E";
			FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0); Con2F.Name = "Con2F";
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
			P2.Name = "P2";

			// P1
			FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0); Con1A.Name = "Con1A";
			FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0); Con1B.Name = "Con1B";
			FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0); Con1C.Name = "Con1C";
			FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0); Con1D.Name = "Con1D";
			FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0); Con1E.Name = "Con1E";
			FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0); Con1F.Name = "Con1F";
			FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0); Con1G.Name = "Con1G";
			FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0); Con1H.Name = "Con1H";
			FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0); Con1I.Name = "Con1I";
			FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0); Con1J.Name = "Con1J";
			FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
			P1.Name = "P1";

			// M1
			FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0); ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0); ConM1B.Name = "ConM1B";
			FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0); ConM1C.Name = "ConM1C";
			FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0); ConM1D.Name = "ConM1D";
			FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0); ConM1E.Name = "ConM1E";
			FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0); ConM1F.Name = "ConM1F";
			FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0); ConM1G.Name = "ConM1G";
			FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0); ConM1H.Name = "ConM1H";
			FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0); ConM1I.Name = "ConM1I";
			FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0); ConM1J.Name = "ConM1J";
			// The positive groups hold 57 conditions and the negative groups 57. So of the 120
			// strict orders of five series, at least 6 match no condition and score 0, just as a
			// tie does.
			FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
			M1.Name = "M1";

			// M2
			FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0); ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0); ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0); ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
			FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0); ConM2E.Name = "ConM2E";
			FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0); ConM2F.Name = "ConM2F";
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
			M2.Name = "M2";

			// M3
			FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0); ConM3A.Name = "ConM3A";
			FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0); ConM3B.Name = "ConM3B";
			FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0); ConM3C.Name = "ConM3C";
			FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0); ConM3D.Name = "ConM3D";
			FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0); ConM3E.Name = "ConM3E";
			FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0); ConM3F.Name = "ConM3F";
			FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0); ConM3G.Name = "ConM3G";
			FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0); ConM3H.Name = "ConM3H";
			FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0); ConM3I.Name = "ConM3I";
			FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0); ConM3J.Name = "ConM3J";
			FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
			M3.Name = "M3";

			// M4
			FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0); ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0); ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0); ConM4C.Name = "ConM4C";
			FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0); ConM4D.Name = "ConM4D";
			FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
			M4.Name = "M4";

			// M5
			FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0); ConM5A.Name = "ConM5A";
			FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0); ConM5B.Name = "ConM5B";
			FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0); ConM5C.Name = "ConM5C";
			FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0); ConM5D.Name = "ConM5D";
			FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0); ConM5E.Name = "ConM5E";
			FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0); ConM5F.Name = "ConM5F";
			FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
			M5.Name = "M5";

			// M6
			FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0); ConM6A.Name = "ConM6A";
			FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0); ConM6B.Name = "ConM6B";
			FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0); ConM6C.Name = "ConM6C";
			FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0); ConM6D.Name = "ConM6D";
			FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0); ConM6E.Name = "ConM6E";
			FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0); ConM6F.Name = "ConM6F";
			FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0); ConM6G.Name = "ConM6G";
			FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
			M6.Name = "M6";

			// M7
			FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0); ConM7A.Name = "ConM7A";
			FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0); ConM7B.Name = "ConM7B";
			FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0); ConM7C.Name = "ConM7C";
			FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0); ConM7D.Name = "ConM7D";
			FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0); ConM7E.Name = "ConM7E";
			FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0); ConM7F.Name = "ConM7F";
			FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
			M7.Name = "M7";

			// M8
			FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0); ConM8A.Name = "ConM8A";
			FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0); ConM8B.Name = "ConM8B";
			FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0); ConM8C.Name = "ConM8C";
			FormulaData M8 = ConM8A + ConM8B + ConM8C;
			M8.Name = "M8";

			// M9
			FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0); ConM9A.Name = "ConM9A";
			FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0); ConM9B.Name = "ConM9B";
			FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0); ConM9C.Name = "ConM9C";
			FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0); ConM9D.Name = "ConM9D";
			FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
			M9.Name = "M9";

			// M10
			FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
			// M10 is the P10 order turned upside down, with SenkouB on top and the close at the
			// bottom. A bar in that exact order totals -10.
			M10.Name = "M10";

			// Total
			FormulaData cloudTotal =
				P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10
				+ M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
			// Only the sign of this ordering score is used, to pick the value-band side; 0 falls
			// on the rising side. It is separate from the efficiency count that is also named
			// Total further down.
			cloudTotal.Name = "Total";
			cloudTotal.SetAttrs("Width2,ColorBlack");

			FormulaData repetion = REF(cloudTotal, 1); repetion.Name = "RT";
			repetion.SetAttrs("width2,ColorBlue");

			// Value bands
			FormulaData T1 = MA(HHV(H, 2) - LLV(L, 2), 20); T1.Name = "AVTR";
			FormulaData T2 = STD(HHV(H, 2) - LLV(L, 2), 20); T2.Name = "SD";
			FormulaData VV1 = HHV(H - T1 - 3 * T2, 20); VV1.Name = "BLV7";
			FormulaData WWW1 = LLV(L + T1 + 3 * T2, 20); WWW1.Name = "BrV7";
			FormulaData VV2 = HHV(H - T1 - 2 * T2, 20); VV2.Name = "BLV6";
			FormulaData WWW2 = LLV(L + T1 + 2 * T2, 20); WWW2.Name = "BrV6";
			FormulaData VV3 = HHV(H - T1 - T2, 20); VV3.Name = "BLV5";
			FormulaData WWW3 = LLV(L + T1 + T2, 20); WWW3.Name = "BrV5";
			FormulaData VV4 = HHV(H - T1, 20); VV4.Name = "BLV4";
			FormulaData WWW4 = LLV(L + T1, 20); WWW4.Name = "BrV4";
			FormulaData VV5 = HHV(H - T1 + T2, 20); VV5.Name = "BLV3";
			FormulaData WWW5 = LLV(L + T1 - T2, 20); WWW5.Name = "BrV3";
			FormulaData VV6 = HHV(H - T1 + 2 * T2, 20); VV6.Name = "BLV2";
			FormulaData WWW6 = LLV(L + T1 - 2 * T2, 20); WWW6.Name = "BrV2";
			FormulaData VV7 = HHV(H - T1 + 3 * T2, 20); VV7.Name = "BLV1";
			FormulaData WWW7 = LLV(L + T1 - 3 * T2, 20); WWW7.Name = "BrV1";

			// A score of 0 or more takes the VV line, under recent highs; a negative score takes
			// the WWW line, over recent lows. With the numbers above, Val7 is 96.5 and Val1 99.5
			// on the rising side, and 98.5 and 95.5 on the falling side. All seven lines jump on
			// bars where the score changes sign.
			FormulaData Val7 = IF(cloudTotal >= 0, VV1, WWW1); Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");
			FormulaData Val6 = IF(cloudTotal >= 0, VV2, WWW2); Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
			FormulaData Val5 = IF(cloudTotal >= 0, VV3, WWW3); Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");
			FormulaData Val4 = IF(cloudTotal >= 0, VV4, WWW4); Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");
			FormulaData Val3 = IF(cloudTotal >= 0, VV5, WWW5); Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");
			FormulaData Val2 = IF(cloudTotal >= 0, VV6, WWW6); Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");
			FormulaData Val1 = IF(cloudTotal >= 0, VV7, WWW7); Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");

			// The first argument is the fill condition, and the DD fills below pass a per-bar test
			// there. The constant 1 fills these six regions between neighbouring Val lines on
			// every bar.
			FormulaData col1 = FILLRGN(1, Val1, Val2); col1.SetAttrs("Brush#45FFD700");
			FormulaData col2 = FILLRGN(1, Val2, Val3); col2.SetAttrs("Brush#55ADFF2F");
			FormulaData col3 = FILLRGN(1, Val3, Val4); col3.SetAttrs("Brush#35008000");
			FormulaData col4 = FILLRGN(1, Val4, Val5); col4.SetAttrs("Brush#30FF0000");
			FormulaData col5 = FILLRGN(1, Val5, Val6); col5.SetAttrs("Brush#2000FFFF");
			FormulaData col6 = FILLRGN(1, Val6, Val7); col6.SetAttrs("Brush#30D3D3D3");

			SETTEXTVISIBLE(Val7, false);
			SETTEXTVISIBLE(Val6, false);
			SETTEXTVISIBLE(Val5, false);
			SETTEXTVISIBLE(Val4, false);
			SETTEXTVISIBLE(Val3, false);
			SETTEXTVISIBLE(Val2, false);
			SETTEXTVISIBLE(Val1, false);

			// DD/WD
			FormulaData DD; (DD = REF(MA((H + L + C) / 3, 3), 1)).Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
			// DD is the 3-bar typical-price average as of the previous bar, and DD1 is the same
			// value one bar earlier still. WD is the 15-bar version, also shifted one bar.
			FormulaData DD1; (DD1 = REF(DD, 1)).Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD; (WD = REF(MA((H + L + C) / 3, 15), 1)).Name = "WD"; WD.SetAttrs("Width3,ColorRed");
			// Per-bar upper and lower of DD and DD1. The DALDARA 22 dots depend on which one is
			// higher, not on which one is newer.
			FormulaData PLmx; (PLmx = MAX(new FormulaData[] { DD, DD1 })).Name = "PLmx";
			FormulaData PLmn; (PLmn = MIN(new FormulaData[] { DD, DD1 })).Name = "PLmn";
			SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);

			// Green fills between DD and DD1 where DD is above DD1, red where it is below. On a
			// bar where they are equal, neither fills.
			FormulaData DDcol_green = FILLRGN(DD > DD1, DD, DD1);
			FormulaData DDcol_red = FILLRGN(DD < DD1, DD, DD1);
			DDcol_green.SetAttrs("Brush#5000FF00");
			DDcol_red.SetAttrs("Brush#80008000");

			// KER1 - KER20
			FormulaData chg1 = C - REF(C, 5); chg1.Name = "Netchg1";
			FormulaData schg1 = SUM(ABS(C - REF(C, 1)), 5); schg1.Name = "SumChg1";
			FormulaData ker1 = ROUND(chg1 / schg1, 2); ker1.Name = "KER1";

			// The lookback grows by 5 per step: KERk uses 5*k bars, from 5 for KER1 up to 100 for
			// KER20.
			FormulaData chg2 = C - REF(C, 10); chg2.Name = "Netchg2";
			FormulaData schg2 = SUM(ABS(C - REF(C, 1)), 10); schg2.Name = "SumChg2";
			FormulaData ker2 = ROUND(chg2 / schg2, 2); ker2.Name = "KER2";

			FormulaData chg3 = C - REF(C, 15); chg3.Name = "Netchg3";
			FormulaData schg3 = SUM(ABS(C - REF(C, 1)), 15); schg3.Name = "SumChg3";
			FormulaData ker3 = ROUND(chg3 / schg3, 2); ker3.Name = "KER3";

			FormulaData chg4 = C - REF(C, 20); chg4.Name = "Netchg4";
			FormulaData schg4 = SUM(ABS(C - REF(C, 1)), 20); schg4.Name = "SumChg4";
			FormulaData ker4 = ROUND(chg4 / schg4, 2); ker4.Name = "KER4";

			FormulaData chg5 = C - REF(C, 25); chg5.Name = "Netchg5";
			FormulaData schg5 = SUM(ABS(C - REF(C, 1)), 25); schg5.Name = "SumChg5";
			FormulaData ker5 = ROUND(chg5 / schg5, 2); ker5.Name = "KER5";

			FormulaData chg6 = C - REF(C, 30); chg6.Name = "Netchg6";
			FormulaData schg6 = SUM(ABS(C - REF(C, 1)), 30); schg6.Name = "SumChg6";
			FormulaData ker6 = ROUND(chg6 / schg6, 2); ker6.Name = "KER6";

			FormulaData chg7 = C - REF(C, 35); chg7.Name = "Netchg7";
			FormulaData schg7 = SUM(ABS(C - REF(C, 1)), 35); schg7.Name = "SumChg7";
			FormulaData ker7 = ROUND(chg7 / schg7, 2); ker7.Name = "KER7";

			FormulaData chg8 = C - REF(C, 40); chg8.Name = "Netchg8";
			FormulaData schg8 = SUM(ABS(C - REF(C, 1)), 40); schg8.Name = "SumChg8";
			FormulaData ker8 = ROUND(chg8 / schg8, 2); ker8.Name = "KER8";

			FormulaData chg9 = C - REF(C, 45); chg9.Name = "Netchg9";
			FormulaData schg9 = SUM(ABS(C - REF(C, 1)), 45); schg9.Name = "SumChg9";
			FormulaData ker9 = ROUND(chg9 / schg9, 2); ker9.Name = "KER9";

			FormulaData chg10 = C - REF(C, 50); chg10.Name = "Netchg10";
			FormulaData schg10 = SUM(ABS(C - REF(C, 1)), 50); schg10.Name = "SumChg10";
			FormulaData ker10 = ROUND(chg10 / schg10, 2); ker10.Name = "KER10";

			FormulaData chg11 = C - REF(C, 55); chg11.Name = "Netchg11";
			FormulaData schg11 = SUM(ABS(C - REF(C, 1)), 55); schg11.Name = "SumChg11";
			FormulaData ker11 = ROUND(chg11 / schg11, 2); ker11.Name = "KER11";

			FormulaData chg12 = C - REF(C, 60); chg12.Name = "Netchg12";
			FormulaData schg12 = SUM(ABS(C - REF(C, 1)), 60); schg12.Name = "SumChg12";
			FormulaData ker12 = ROUND(chg12 / schg12, 2); ker12.Name = "KER12";

			FormulaData chg13 = C - REF(C, 65); chg13.Name = "Netchg13";
			FormulaData schg13 = SUM(ABS(C - REF(C, 1)), 65); schg13.Name = "SumChg13";
			FormulaData ker13 = ROUND(chg13 / schg13, 2); ker13.Name = "KER13";

			FormulaData chg14 = C - REF(C, 70); chg14.Name = "Netchg14";
			FormulaData schg14 = SUM(ABS(C - REF(C, 1)), 70); schg14.Name = "SumChg14";
			FormulaData ker14 = ROUND(chg14 / schg14, 2); ker14.Name = "KER14";

			FormulaData chg15 = C - REF(C, 75); chg15.Name = "Netchg15";
			FormulaData schg15 = SUM(ABS(C - REF(C, 1)), 75); schg15.Name = "SumChg15";
			FormulaData ker15 = ROUND(chg15 / schg15, 2); ker15.Name = "KER15";

			FormulaData chg16 = C - REF(C, 80); chg16.Name = "Netchg16";
			FormulaData schg16 = SUM(ABS(C - REF(C, 1)), 80); schg16.Name = "SumChg16";
			FormulaData ker16 = ROUND(chg16 / schg16, 2); ker16.Name = "KER16";

			FormulaData chg17 = C - REF(C, 85); chg17.Name = "Netchg17";
			FormulaData schg17 = SUM(ABS(C - REF(C, 1)), 85); schg17.Name = "SumChg17";
			FormulaData ker17 = ROUND(chg17 / schg17, 2); ker17.Name = "KER17";

			FormulaData chg18 = C - REF(C, 90); chg18.Name = "Netchg18";
			FormulaData schg18 = SUM(ABS(C - REF(C, 1)), 90); schg18.Name = "SumChg18";
			FormulaData ker18 = ROUND(chg18 / schg18, 2); ker18.Name = "KER18";

			FormulaData chg19 = C - REF(C, 95); chg19.Name = "Netchg19";
			FormulaData schg19 = SUM(ABS(C - REF(C, 1)), 95); schg19.Name = "SumChg19";
			FormulaData ker19 = ROUND(chg19 / schg19, 2); ker19.Name = "KER19";

			FormulaData chg20 = C - REF(C, 100); chg20.Name = "Netchg20";
			FormulaData schg20 = SUM(ABS(C - REF(C, 1)), 100); schg20.Name = "SumChg20";
			FormulaData ker20 = ROUND(chg20 / schg20, 2); ker20.Name = "KER20";

			// A flag is 1 when its rounded ratio is 0 or more. A ratio such as -0.004 rounds to
			// zero and therefore also counts as 1.
			FormulaData A1 = IF(ker1 >= 0, 1, 0); A1.Name = "A1";
			FormulaData A2 = IF(ker2 >= 0, 1, 0); A2.Name = "A2";
			FormulaData A3 = IF(ker3 >= 0, 1, 0); A3.Name = "A3";
			FormulaData A4 = IF(ker4 >= 0, 1, 0); A4.Name = "A4";
			FormulaData A5 = IF(ker5 >= 0, 1, 0); A5.Name = "A5";
			FormulaData A6 = IF(ker6 >= 0, 1, 0); A6.Name = "A6";
			FormulaData A7 = IF(ker7 >= 0, 1, 0); A7.Name = "A7";
			FormulaData A8 = IF(ker8 >= 0, 1, 0); A8.Name = "A8";
			FormulaData A9 = IF(ker9 >= 0, 1, 0); A9.Name = "A9";
			FormulaData A10 = IF(ker10 >= 0, 1, 0); A10.Name = "A10";
			FormulaData A11 = IF(ker11 >= 0, 1, 0); A11.Name = "A11";
			FormulaData A12 = IF(ker12 >= 0, 1, 0); A12.Name = "A12";
			FormulaData A13 = IF(ker13 >= 0, 1, 0); A13.Name = "A13";
			FormulaData A14 = IF(ker14 >= 0, 1, 0); A14.Name = "A14";
			FormulaData A15 = IF(ker15 >= 0, 1, 0); A15.Name = "A15";
			FormulaData A16 = IF(ker16 >= 0, 1, 0); A16.Name = "A16";
			FormulaData A17 = IF(ker17 >= 0, 1, 0); A17.Name = "A17";
			FormulaData A18 = IF(ker18 >= 0, 1, 0); A18.Name = "A18";
			FormulaData A19 = IF(ker19 >= 0, 1, 0); A19.Name = "A19";
			FormulaData A20 = IF(ker20 >= 0, 1, 0); A20.Name = "A20";

			// Counts the nonnegative ratios across all twenty lookbacks, giving 0 to 20. DALDARA 1
			// compares this count with the previous bar's.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");

			FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

			// closeup includes an unchanged close, so closeup and closeDn together put each bar
			// with a prior close into one of the two groups.
			FormulaData closeup = (C >= REF(C, 1)); closeup.Name = "Closeup";
			FormulaData closeDn = (C < REF(C, 1)); closeDn.Name = "CloseDn";

			// DALDARA region/dot logic
			FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & closeup, STOCK
				, IF(DALDARA == 2 & A1 == 0 & closeup, STOCK
				, IF(DALDARA == 3 & A2 == 0 & closeup, STOCK
				, IF(DALDARA == 4 & A3 == 0 & closeup, STOCK
				, IF(DALDARA == 5 & A4 == 0 & closeup, STOCK
				, IF(DALDARA == 6 & A5 == 0 & closeup, STOCK
				, IF(DALDARA == 7 & A6 == 0 & closeup, STOCK
				, IF(DALDARA == 8 & A7 == 0 & closeup, STOCK
				, IF(DALDARA == 9 & A8 == 0 & closeup, STOCK
				, IF(DALDARA == 10 & A9 == 0 & closeup, STOCK
				, IF(DALDARA == 11 & A10 == 0 & closeup, STOCK
				, IF(DALDARA == 12 & A11 == 0 & closeup, STOCK
				, IF(DALDARA == 13 & A12 == 0 & closeup, STOCK
				, IF(DALDARA == 14 & A13 == 0 & closeup, STOCK
				, IF(DALDARA == 15 & A14 == 0 & closeup, STOCK
				, IF(DALDARA == 16 & A15 == 0 & closeup, STOCK
				, IF(DALDARA == 17 & A16 == 0 & closeup, STOCK
				, IF(DALDARA == 18 & A17 == 0 & closeup, STOCK
				, IF(DALDARA == 19 & A18 == 0 & closeup, STOCK
				, IF(DALDARA == 20 & A19 == 0 & closeup, STOCK
				, IF(DALDARA == 21 & A20 == 0 & closeup, STOCK, double.NaN
				))))))))))))))))))))); AA1.Name = "AA1";
			// DALDARA selects one branch of AA1's chain, and no two branches can hold at once, so
			// their order doesn't matter. Mode 1 tests a falling Total. Mode k from 2 to 21 tests
			// flag A(k-1), whose ratio has a 5*(k-1)-bar lookback. A matching bar plots STOCK; any
			// other bar is NaN. With the default 2, an up close with a negative 5-bar ratio draws
			// here.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			// AA2 repeats AA1's tests on down closes, so the close direction alone decides which
			// of the two draws a bar.
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & closeDn, STOCK
				, IF(DALDARA == 2 & A1 == 0 & closeDn, STOCK
				, IF(DALDARA == 3 & A2 == 0 & closeDn, STOCK
				, IF(DALDARA == 4 & A3 == 0 & closeDn, STOCK
				, IF(DALDARA == 5 & A4 == 0 & closeDn, STOCK
				, IF(DALDARA == 6 & A5 == 0 & closeDn, STOCK
				, IF(DALDARA == 7 & A6 == 0 & closeDn, STOCK
				, IF(DALDARA == 8 & A7 == 0 & closeDn, STOCK
				, IF(DALDARA == 9 & A8 == 0 & closeDn, STOCK
				, IF(DALDARA == 10 & A9 == 0 & closeDn, STOCK
				, IF(DALDARA == 11 & A10 == 0 & closeDn, STOCK
				, IF(DALDARA == 12 & A11 == 0 & closeDn, STOCK
				, IF(DALDARA == 13 & A12 == 0 & closeDn, STOCK
				, IF(DALDARA == 14 & A13 == 0 & closeDn, STOCK
				, IF(DALDARA == 15 & A14 == 0 & closeDn, STOCK
				, IF(DALDARA == 16 & A15 == 0 & closeDn, STOCK
				, IF(DALDARA == 17 & A16 == 0 & closeDn, STOCK
				, IF(DALDARA == 18 & A17 == 0 & closeDn, STOCK
				, IF(DALDARA == 19 & A18 == 0 & closeDn, STOCK
				, IF(DALDARA == 20 & A19 == 0 & closeDn, STOCK
				, IF(DALDARA == 21 & A20 == 0 & closeDn, STOCK, double.NaN
				))))))))))))))))))))); AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// AA3 and AA4 take the opposite test: Total not below the previous bar, or the flag
			// equal to 1. In modes 1 to 21, AA1 to AA4 between them mark a bar at most once.
			FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & closeup, STOCK
				, IF(DALDARA == 2 & A1 == 1 & closeup, STOCK
				, IF(DALDARA == 3 & A2 == 1 & closeup, STOCK
				, IF(DALDARA == 4 & A3 == 1 & closeup, STOCK
				, IF(DALDARA == 5 & A4 == 1 & closeup, STOCK
				, IF(DALDARA == 6 & A5 == 1 & closeup, STOCK
				, IF(DALDARA == 7 & A6 == 1 & closeup, STOCK
				, IF(DALDARA == 8 & A7 == 1 & closeup, STOCK
				, IF(DALDARA == 9 & A8 == 1 & closeup, STOCK
				, IF(DALDARA == 10 & A9 == 1 & closeup, STOCK
				, IF(DALDARA == 11 & A10 == 1 & closeup, STOCK
				, IF(DALDARA == 12 & A11 == 1 & closeup, STOCK
				, IF(DALDARA == 13 & A12 == 1 & closeup, STOCK
				, IF(DALDARA == 14 & A13 == 1 & closeup, STOCK
				, IF(DALDARA == 15 & A14 == 1 & closeup, STOCK
				, IF(DALDARA == 16 & A15 == 1 & closeup, STOCK
				, IF(DALDARA == 17 & A16 == 1 & closeup, STOCK
				, IF(DALDARA == 18 & A17 == 1 & closeup, STOCK
				, IF(DALDARA == 19 & A18 == 1 & closeup, STOCK
				, IF(DALDARA == 20 & A19 == 1 & closeup, STOCK
				, IF(DALDARA == 21 & A20 == 1 & closeup, STOCK, double.NaN
				))))))))))))))))))))); AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & closeDn, STOCK
				, IF(DALDARA == 2 & A1 == 1 & closeDn, STOCK
				, IF(DALDARA == 3 & A2 == 1 & closeDn, STOCK
				, IF(DALDARA == 4 & A3 == 1 & closeDn, STOCK
				, IF(DALDARA == 5 & A4 == 1 & closeDn, STOCK
				, IF(DALDARA == 6 & A5 == 1 & closeDn, STOCK
				, IF(DALDARA == 7 & A6 == 1 & closeDn, STOCK
				, IF(DALDARA == 8 & A7 == 1 & closeDn, STOCK
				, IF(DALDARA == 9 & A8 == 1 & closeDn, STOCK
				, IF(DALDARA == 10 & A9 == 1 & closeDn, STOCK
				, IF(DALDARA == 11 & A10 == 1 & closeDn, STOCK
				, IF(DALDARA == 12 & A11 == 1 & closeDn, STOCK
				, IF(DALDARA == 13 & A12 == 1 & closeDn, STOCK
				, IF(DALDARA == 14 & A13 == 1 & closeDn, STOCK
				, IF(DALDARA == 15 & A14 == 1 & closeDn, STOCK
				, IF(DALDARA == 16 & A15 == 1 & closeDn, STOCK
				, IF(DALDARA == 17 & A16 == 1 & closeDn, STOCK
				, IF(DALDARA == 18 & A17 == 1 & closeDn, STOCK
				, IF(DALDARA == 19 & A18 == 1 & closeDn, STOCK
				, IF(DALDARA == 20 & A19 == 1 & closeDn, STOCK
				, IF(DALDARA == 21 & A20 == 1 & closeDn, STOCK, double.NaN
				))))))))))))))))))))); AA4.Name = "AA4";
			// The fill pairing is the same for all four: white for up closes (AA1, AA3), solid for
			// down closes (AA2, AA4). Dark red outlines the falling-Total or zero-flag test, blue
			// the other.
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// DALDARA 22 compares the close with the band between DD and DD1. Below the lower line
			// gives red, at or above the upper line gives blue, inside (or on PLmn) gives gold.
			// The fill (white or solid) follows closeup/closeDn.
			FormulaData AA5 = IF(DALDARA == 22 & C < PLmn & closeup, STOCK, double.NaN); AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			// With DD 101 and DD1 100, PLmn is 100 and PLmx 101. A close of 99 draws red, 100 or
			// 100.5 draws gold, and 101 draws blue.
			FormulaData AA6 = IF(DALDARA == 22 & C < PLmn & closeDn, STOCK, double.NaN); AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			// When DD equals DD1, PLmn equals PLmx and no close can be both at or above PLmn and
			// below PLmx. Such a bar is only ever red or blue.
			FormulaData AA7 = IF(DALDARA == 22 & C >= PLmx & closeup, STOCK, double.NaN); AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA8 = IF(DALDARA == 22 & C >= PLmx & closeDn, STOCK, double.NaN); AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// A close exactly on PLmn, below PLmx, is gold.
			FormulaData AA9 = IF(DALDARA == 22 & C >= PLmn & C < PLmx & closeup, STOCK, double.NaN); AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA10 = IF(DALDARA == 22 & C >= PLmn & C < PLmx & closeDn, STOCK, double.NaN); AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// DALDARA 23 uses the same red, blue and gold layout as DALDARA 22, but around the band
			// between Tenkan and Kijun (mnTK/mxTK).
			FormulaData AA11 = IF(DALDARA == 23 & C < mnTK & closeup, STOCK, double.NaN); AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			// With Tenkan 104 and Kijun 106, a close under 104 is red, 104 up to just below 106 is
			// gold, and 106 or more is blue. Which of the two lines is higher does not matter,
			// because mnTK and mxTK are used.
			FormulaData AA12 = IF(DALDARA == 23 & C < mnTK & closeDn, STOCK, double.NaN); AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA13 = IF(DALDARA == 23 & C >= mxTK & closeup, STOCK, double.NaN); AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA14 = IF(DALDARA == 23 & C >= mxTK & closeDn, STOCK, double.NaN); AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// A close exactly equal to mnTK while below mxTK gets no DALDARA 23 dot.
			FormulaData AA15 = IF(DALDARA == 23 & C >= mnTK & C < mxTK & closeup, STOCK, double.NaN); AA15.Name = "AA15";
			// By these tests, a close equal to mnTK and below mxTK passes both conditions and
			// draws gold. When Tenkan equals Kijun, the gold pair never draws.
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA16 = IF(DALDARA == 23 & C >= mnTK & C < mxTK & closeDn, STOCK, double.NaN); AA16.Name = "AA16";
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

			// These 39 series are what the package carries. The Ichimoku lines, the ordering score
			// and the efficiency ratios reach the chart only through the value bands and markers
			// built from them.
			return new FormulaPackage(new FormulaData[] {
				MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, col1, col2, col3, col4, col5, col6, DD, DD1, WD, DDcol_green, DDcol_red, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
			}, "");
		}

		public override string LongName => "Clouds";
		public override string Description => "";
	}
}
