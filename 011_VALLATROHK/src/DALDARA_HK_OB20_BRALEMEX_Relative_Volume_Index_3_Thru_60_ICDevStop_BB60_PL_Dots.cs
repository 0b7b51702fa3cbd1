/*
 * Draws a chart overlay from one bar series in a single Run call. It plots a lagged typical-price
 * mean with two pairs of standard-deviation bands. It plots a seven-line stop ladder, placed below
 * recent highs or above recent lows according to a score that ranks the close against four
 * Ichimoku-style lines. It adds three lagged typical-price means with fills between two of them,
 * and sixteen bar-colouring series. The DALDARA parameter picks which colouring rule is live:
 * modes 1 to 21 use twenty volume-weighted direction flags, mode 22 the short means and mode 23
 * Tenkan and Kijun. The local Total is assigned twice, so the ladder and the colouring read
 * different values under the same name.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Run reads every setting as a double from the public fields below, so the period fields go
    /// straight into MA, STDP, HHV and LLV windows and REF shifts with no rounding.
    /// </summary>
    [UserCategory("HK")]
	public class DALDARA_HK_OB20_BRALEMEX_Relative_Volume_Index_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Window length for the Mid mean and for the population standard deviation of the close
		/// that sets the band widths; default 60.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier for the inner bands HL and LL. With the default 1, they sit one population
		/// standard deviation from Mid.
		/// </summary>
		public double PZ1;
		/// <summary>
		/// Multiplier for the outer bands HL2 and LL2; default 2, so they lie twice as far from Mid
		/// as the inner pair when both defaults are kept.
		/// </summary>
		public double PZ2;
		/// <summary>
		/// Window for the highest high and lowest low whose midpoint is Tenkan; default 9.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Window for Kijun. It also sets the forward shift of both Senkou lines and, doubled, the
		/// window of SenkouB: 26 and 52 bars with the default.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// When 0, the Chikou series is NaN on every bar; any other value gives the close shifted
		/// by minus KIJUNPERIOD bars.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Colouring mode selector. Each RL series tests DALDARA for equality with a whole number,
		/// so a fractional value matches no mode.
		/// </summary>
		public double DALDARA;

		public DALDARA_HK_OB20_BRALEMEX_Relative_Volume_Index_3_Thru_60_ICDevStop_BB60_PL_Dots()
		{

			// Each AddParam gives a name, a default, a minimum and a maximum. The fields of the
			// same names receive these values. DALDARA runs from 0 to 23 to cover every colouring mode
			// in Run.
			AddParam("BBN", "60", "10", "100");
			// Pz1 defaults to 1 and Pz2 to 2. Their ranges (0.8 to 3 and 1.8 to 4) overlap, so the
			// inner bands can be set wider than the outer ones.
			AddParam("Pz1", "1", ".8", "3");
			AddParam("Pz2", "2", "1.8", "4");
			AddParam("TenkanPeriod", "9", "0", "100");
			AddParam("KijunPeriod", "26", "0", "100");
			// Chikou_Plt acts as an on/off switch: only 0 hides the Chikou line.
			AddParam("Chikou_Plt", "0", "0", "1");
			AddParam("DALDARA", "2", "0", "23");
		}

		/// <summary>
		/// Builds every series in one pass and returns a fixed list of them. The steps run in this
		/// order: bands, Ichimoku lines, ranking score, stop ladder, short means, volume flags,
		/// colouring. Later steps read earlier locals, so moving a block can change which Total a
		/// step sees.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before any series is built, so H, L, C, V and CLOSE below
			// come from this provider's bars.
			this.DataProvider = DP;

			// REF(...,1) shifts the average back one bar, so Mid on a bar is the mean of (H+L+C)/3
			// over the BBN bars ending at the previous bar. The current bar does not move it.
			FormulaData Mid = REF(MA((H + L + C) / 3, BBN), 1);
			Mid.Name = ("MID");
			Mid.SetAttrs("Width3,ColorBlue");

			// The deviation term is not shifted the way Mid is. Example: Mid 100, STDP(CLOSE,60)
			// 2, PZ1 1 gives HL 102 and LL 98; with PZ2 2, HL2 is 104 and LL2 is 96.
			FormulaData HL = Mid + PZ1 * STDP(CLOSE, BBN);
			HL.Name = ("HL");
			HL.SetAttrs("Width2,ColorBlack");

			FormulaData LL = Mid - PZ1 * STDP(CLOSE, BBN);
			LL.Name = ("LL");
			LL.SetAttrs("Width2,ColorBlack");

			FormulaData HL2 = Mid + PZ2 * STDP(CLOSE, BBN);
			HL2.Name = ("HL2");
			HL2.SetAttrs("Width2,ColorBlack");

			FormulaData LL2 = Mid - PZ2 * STDP(CLOSE, BBN);
			LL2.Name = ("LL2");
			LL2.SetAttrs("Width2,ColorBlack");

			// Hiding the text only turns off the value label; the lines are still drawn because
			// they are in the returned package.
			SETTEXTVISIBLE(Mid, false);

			SETTEXTVISIBLE(HL, false);

			SETTEXTVISIBLE(LL, false);

			SETTEXTVISIBLE(HL2, false);

			SETTEXTVISIBLE(LL2, false);



			// Midpoint of the range over TENKANPERIOD bars. Example: the highest high 110 and the
			// lowest low 90 over the last 9 bars give a Tenkan of 100.
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = ("Tenkan");
			Tenkan.SetAttrs("ColorCyan");

			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = ("Kijun");
			Kijun.SetAttrs("ColorMagenta");

			// REF with a negative count takes the close from KIJUNPERIOD bars on the other side of
			// the current bar from the positive shifts used elsewhere.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, (-1) * KIJUNPERIOD));
			Chikou.Name = ("Chikou");
			Chikou.SetAttrs("ColorBlack");

			// The Tenkan/Kijun average is shifted by KIJUNPERIOD bars, so the value at a bar is
			// the average from 26 bars earlier with the defaults.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = ("SenkouA");
			SenkouA.SetAttrs("colorBlue");

			// The range midpoint uses twice the Kijun window (52 bars by default) and is then
			// shifted by the same KIJUNPERIOD as SenkouA.
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = ("SenkouB");
			SenkouB.SetAttrs("Colorred");

			// MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. Mode 23 uses
			// them as the bounds of its gold zone.
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = ("MnTK");

			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = ("MxTK");

			FormulaData BLTK = (Tenkan >= Kijun);
			BLTK.Name = ("BLTK");

			FormulaData BRTK = (Tenkan < Kijun);
			BRTK.Name = ("BRTK");

			// The five SMA names are the ranking inputs: SMA1 is the close, SMA2 Tenkan, SMA3
			// Kijun, SMA4 SenkouA and SMA5 SenkouB.
			FormulaData SMA1 = CLOSE;
			SMA1.Name = ("SMA1");

			FormulaData SMA2 = Tenkan.Clone();
			SMA2.Name = ("SMA2");

			FormulaData SMA3 = Kijun.Clone();
			SMA3.Name = ("SMA3");

			FormulaData SMA4 = SenkouA.Clone();
			SMA4.Name = ("SMA4");

			FormulaData SMA5 = SenkouB.Clone();
			SMA5.Name = ("SMA5");

			// Each Con line tests one strict ordering of the five inputs through a chain of four
			// comparisons and yields its score only when all four hold. P10 needs close > Tenkan >
			// Kijun > SenkouA > SenkouB. Any tie between two inputs breaks every chain, so on such
			// a bar every Con is 0.
			FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
			P10.Name = ("P10");

			FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
			Con9A.Name = ("Con9A");

			FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
			Con9B.Name = ("Con9B");

			FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
			Con9C.Name = ("Con9C");

			FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
			Con9D.Name = ("Con9D");

			// The four nine-point chains are different strict orderings, and two different strict
			// orderings cannot both hold on one bar, so P9 is either 0 or 9.
			FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
			P9.Name = ("P9");

			FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
			Con8A.Name = ("Con8A");

			FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
			Con8B.Name = ("Con8B");

			FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
			Con8C.Name = ("Con8C");

			FormulaData P8 = Con8A + Con8B + Con8C;
			P8.Name = ("P8");

			FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
			Con7A.Name = ("Con7A");

			FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
			Con7B.Name = ("Con7B");

			FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
			Con7C.Name = ("Con7C");

			FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
			Con7D.Name = ("Con7D");

			FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
			Con7E.Name = ("Con7E");

			FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
			Con7F.Name = ("Con7F");

			FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
			P7.Name = ("P7");

			FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
			Con6A.Name = ("Con6A");

			FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
			Con6B.Name = ("Con6B");

			FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
			Con6C.Name = ("Con6C");

			FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
			Con6D.Name = ("Con6D");

			FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
			Con6E.Name = ("Con6E");

			FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
			Con6F.Name = ("Con6F");

			FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
			Con6G.Name = ("Con6G");

			FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
			P6.Name = ("P6");

			FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
			Con5A.Name = ("Con5A");

			FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
			Con5B.Name = ("Con5B");

			FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
			Con5C.Name = ("Con5C");

			FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
			Con5D.Name = ("Con5D");

			FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
			Con5E.Name = ("Con5E");

			FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
			Con5F.Name = ("Con5F");

			FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
			P5.Name = ("P5");

			FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
			Con4A.Name = ("Con4A");

			FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
			Con4B.Name = ("Con4B");

			FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
			Con4C.Name = ("Con4C");

			FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
			Con4D.Name = ("Con4D");

			FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
			P4.Name = ("P4");

			FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
			Con3A.Name = ("Con3A");

			FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
			Con3B.Name = ("Con3B");

			FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
			Con3C.Name = ("Con3C");

			FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
			Con3D.Name = ("Con3D");

			FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
			Con3E.Name = ("Con3E");

			FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
			Con3F.Name = ("Con3F");

			FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
			Con3G.Name = ("Con3G");

			FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
			Con3H.Name = ("Con3H");

			FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
			Con3I.Name = ("Con3I");

			FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
			Con3J.Name = ("Con3J");

			FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
			P3.Name = ("P3");

			FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
			Con2A.Name = ("Con2A");

			FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
			Con2B.Name = ("Con2B");

			FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
			Con2C.Name = ("Con2C");

			FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
			Con2D.Name = ("Con2D");

			FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
			Con2E.Name = ("Con2E");

			FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
			Con2F.Name = ("Con2F");

			FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
			P2.Name = ("P2");

			FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
			Con1A.Name = ("Con1A");

			FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
			Con1B.Name = ("Con1B");

			FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
			Con1C.Name = ("Con1C");

			FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
			Con1D.Name = ("Con1D");

			FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
			Con1E.Name = ("Con1E");

			FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
			Con1F.Name = ("Con1F");

			FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
			Con1G.Name = ("Con1G");

			FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
			Con1H.Name = ("Con1H");

			FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
			Con1I.Name = ("Con1I");

			FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
			Con1J.Name = ("Con1J");

			FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
			P1.Name = ("P1");

			// The negative groups give -1 down to -10; M10 needs the exact reverse of the P10
			// chain.
			FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
			ConM1A.Name = ("ConM1A");

			FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
			ConM1B.Name = ("ConM1B");

			FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
			ConM1C.Name = ("ConM1C");

			FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
			ConM1D.Name = ("ConM1D");

			FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
			ConM1E.Name = ("ConM1E");

			FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
			ConM1F.Name = ("ConM1F");

			FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
			ConM1G.Name = ("ConM1G");

			FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
			ConM1H.Name = ("ConM1H");

			FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
			ConM1I.Name = ("ConM1I");

			FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
			ConM1J.Name = ("ConM1J");

			FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
			M1.Name = ("M1");

			FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
			ConM2A.Name = ("ConM2A");

			FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
			ConM2B.Name = ("ConM2B");

			FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
			ConM2C.Name = ("ConM2C");

			FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
			ConM2D.Name = ("ConM2D");

			FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
			ConM2E.Name = ("ConM2E");

			FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
			ConM2F.Name = ("ConM2F");

			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
			M2.Name = ("M2");

			FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
			ConM3A.Name = ("ConM3A");

			FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
			ConM3B.Name = ("ConM3B");

			FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
			ConM3C.Name = ("ConM3C");

			FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
			ConM3D.Name = ("ConM3D");

			FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
			ConM3E.Name = ("ConM3E");

			FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
			ConM3F.Name = ("ConM3F");

			FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
			ConM3G.Name = ("ConM3G");

			FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
			ConM3H.Name = ("ConM3H");

			FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
			ConM3I.Name = ("ConM3I");

			FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
			ConM3J.Name = ("ConM3J");

			FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
			M3.Name = ("M3");

			FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
			ConM4A.Name = ("ConM4A");

			FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
			ConM4B.Name = ("ConM4B");

			FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
			ConM4C.Name = ("ConM4C");

			FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
			ConM4D.Name = ("ConM4D");

			FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
			M4.Name = ("M4");

			FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
			ConM5A.Name = ("ConM5A");

			FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
			ConM5B.Name = ("ConM5B");

			FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
			ConM5C.Name = ("ConM5C");

			FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
			ConM5D.Name = ("ConM5D");

			FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
			ConM5E.Name = ("ConM5E");

			FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
			ConM5F.Name = ("ConM5F");

			FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
			M5.Name = ("M5");

			FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
			ConM6A.Name = ("ConM6A");

			FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
			ConM6B.Name = ("ConM6B");

			FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
			ConM6C.Name = ("ConM6C");

			FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
			ConM6D.Name = ("ConM6D");

			FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
			ConM6E.Name = ("ConM6E");

			FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
			ConM6F.Name = ("ConM6F");

			FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
			ConM6G.Name = ("ConM6G");

			FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
			M6.Name = ("M6");

			FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
			ConM7A.Name = ("ConM7A");

			FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
			ConM7B.Name = ("ConM7B");

			FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
			ConM7C.Name = ("ConM7C");

			FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
			ConM7D.Name = ("ConM7D");

			FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
			ConM7E.Name = ("ConM7E");

			FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
			ConM7F.Name = ("ConM7F");

			FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
			M7.Name = ("M7");

			FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
			ConM8A.Name = ("ConM8A");

			FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
			ConM8B.Name = ("ConM8B");

			FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
			ConM8C.Name = ("ConM8C");

			FormulaData M8 = ConM8A + ConM8B + ConM8C;
			M8.Name = ("M8");

			FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
			ConM9A.Name = ("ConM9A");

			FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
			ConM9B.Name = ("ConM9B");

			FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
			ConM9C.Name = ("ConM9C");

			FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
			ConM9D.Name = ("ConM9D");

			FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
			M9.Name = ("M9");

			FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
			M10.Name = ("M10");


			// Total is the summed score of every chain that holds on the bar. When the close is
			// above Tenkan, Tenkan above Kijun and so on down to SenkouB, only the P10 chain holds
			// and Total is 10. A bar that matches no listed chain, or has a tie, scores 0.
			FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
			Total.Name = ("Total");
			Total.SetAttrs("Width2,ColorBlack");

			FormulaData TotalT = REF(Total, 1);
			TotalT.Name = ("RT");
			TotalT.SetAttrs("width2,ColorBlue");

			// AVTR is the 20-bar mean of the two-bar range, the highest of the last 2 highs minus
			// the lowest of the last 2 lows. SD is the 20-bar standard deviation of that same
			// range.
			FormulaData AVTR = MA((HHV(H, 2) - LLV(L, 2)), 20);
			AVTR.Name = ("AVTR");

			FormulaData SD = STD((HHV(H, 2) - LLV(L, 2)), 20);
			SD.Name = ("SD");

			// The seven long levels take the 20-bar highest of H - AVTR - m*SD for m = 3, 2, 1, 0,
			// -1, -2, -3 (BLV7 down to BLV1). Example with H 100, AVTR 2 and SD 0.5 held over the
			// window: BLV7 is 96.5, BLV4 98 and BLV1 99.5.
			FormulaData BLV7 = HHV((H - AVTR - 3 * SD), 20);
			BLV7.Name = ("BLV7");

			// The short levels mirror the long ones: the 20-bar lowest of L + AVTR + m*SD with the
			// same m order. With L 90, AVTR 2 and SD 0.5 held, BrV7 is 93.5, BrV4 92 and BrV1
			// 90.5.
			FormulaData BrV7 = LLV((L + AVTR + 3 * SD), 20);
			BrV7.Name = ("BrV7");

			FormulaData BLV6 = HHV((H - AVTR - 2 * SD), 20);
			BLV6.Name = ("BLV6");

			FormulaData BrV6 = LLV((L + AVTR + 2 * SD), 20);
			BrV6.Name = ("BrV6");

			FormulaData BLV5 = HHV((H - AVTR - SD), 20);
			BLV5.Name = ("BLV5");

			FormulaData BrV5 = LLV((L + AVTR + SD), 20);
			BrV5.Name = ("BrV5");

			// With no SD term, level 4 is the middle of the ladder, three steps from each end.
			FormulaData BLV4 = HHV((H - AVTR), 20);
			BLV4.Name = ("BLV4");

			FormulaData BrV4 = LLV((L + AVTR), 20);
			BrV4.Name = ("BrV4");

			FormulaData BLV3 = HHV((H - AVTR + SD), 20);
			BLV3.Name = ("BLV3");

			FormulaData BrV3 = LLV((L + AVTR - SD), 20);
			BrV3.Name = ("BrV3");

			FormulaData BLV2 = HHV((H - AVTR + 2 * SD), 20);
			BLV2.Name = ("BLV2");

			FormulaData BrV2 = LLV((L + AVTR - 2 * SD), 20);
			BrV2.Name = ("BrV2");

			FormulaData BLV1 = HHV((H - AVTR + 3 * SD), 20);
			BLV1.Name = ("BLV1");

			FormulaData BrV1 = LLV((L + AVTR - 3 * SD), 20);
			BrV1.Name = ("BrV1");

			// Total here is still the ranking score, because it is only reassigned further down. A
			// score of exactly 0, from a tie or an unlisted ordering, picks the long side, the
			// same as a positive score.
			FormulaData Val7 = IF((Total >= 0), BLV7, BrV7);
			Val7.Name = ("Val7");
			Val7.SetAttrs("ColorBlack");

			FormulaData Val6 = IF((Total >= 0), BLV6, BrV6);
			Val6.Name = ("Val6");
			Val6.SetAttrs("ColorBlue");

			FormulaData Val5 = IF((Total >= 0), BLV5, BrV5);
			Val5.Name = ("Val5");
			Val5.SetAttrs("ColorCyan");

			FormulaData Val4 = IF((Total >= 0), BLV4, BrV4);
			Val4.Name = ("Val4");
			Val4.SetAttrs("ColorRed");

			FormulaData Val3 = IF((Total >= 0), BLV3, BrV3);
			Val3.Name = ("Val3");
			Val3.SetAttrs("ColorGreen");

			FormulaData Val2 = IF((Total >= 0), BLV2, BrV2);
			Val2.Name = ("Val2");
			Val2.SetAttrs("ColorLime");

			FormulaData Val1 = IF((Total >= 0), BLV1, BrV1);
			Val1.Name = ("Val1");
			Val1.SetAttrs("ColorGold");



			// A condition of 1 fills the band between Val1 and Val2 on every bar. The six fills
			// cover each adjacent pair from Val1 to Val7, each with its own brush.
			FormulaData RGN1 = FILLRGN(1, Val1, Val2);
			RGN1.SetAttrs("Brush#45FFD700");

			FormulaData RGN2 = FILLRGN(1, Val2, Val3);
			RGN2.SetAttrs("Brush#55ADFF2F");

			FormulaData RGN3 = FILLRGN(1, Val3, Val4);
			RGN3.SetAttrs("Brush#35008000");

			FormulaData RGN4 = FILLRGN(1, Val4, Val5);
			RGN4.SetAttrs("Brush#30FF0000");

			FormulaData RGN5 = FILLRGN(1, Val5, Val6);
			RGN5.SetAttrs("Brush#2000FFFF");

			FormulaData RGN6 = FILLRGN(1, Val6, Val7);
			RGN6.SetAttrs("Brush#30D3D3D3");

			// The ladder lines stay plotted; only their value labels are hidden.
			SETTEXTVISIBLE(Val7, false);

			SETTEXTVISIBLE(Val6, false);

			SETTEXTVISIBLE(Val5, false);

			SETTEXTVISIBLE(Val4, false);

			SETTEXTVISIBLE(Val3, false);

			SETTEXTVISIBLE(Val2, false);

			SETTEXTVISIBLE(Val1, false);


			// DD is the 3-bar mean of typical price, lagged one bar like Mid. DD1 is DD one bar
			// further back, so the pair compares consecutive values of the same short mean.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = ("DD");
			DD.SetAttrs("Width2,ColorDarkGreen");

			FormulaData DD1 = REF(DD, 1);
			DD1.Name = ("DD1");
			DD1.SetAttrs("Width2,ColorDarkGreen");

			// WD is the 15-bar typical-price mean, also lagged one bar. It is plotted but not used
			// in any condition.
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = ("WD");
			WD.SetAttrs("Width3,ColorRed");

			// PLmx and PLmn are the upper and lower of DD and DD1. Mode 22 uses them as the bounds
			// of its gold zone.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = ("PLmx");

			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = ("PLmn");

			SETTEXTVISIBLE(DD, false);

			SETTEXTVISIBLE(DD1, false);

			SETTEXTVISIBLE(WD, false);


			// The first fill paints between DD and DD1 while DD is rising and the second while it
			// is falling. A bar where DD equals DD1 gets neither fill.
			FormulaData RGN1b = FILLRGN(DD > DD1, DD, DD1);
			RGN1b.SetAttrs("Brush#5000FF00");

			FormulaData RGN2b = FILLRGN(DD < DD1, DD, DD1);
			RGN2b.SetAttrs("Brush#80008000");

			// For window n (3 here, rising by 3 up to 60 in B20), each bar's relative volume
			// V/MA(V,n) is signed +1 when the close is above the close n bars back and -1
			// otherwise; an unchanged close counts as -1. The signed values are then averaged over
			// n bars.
			FormulaData B1 = MA(IF(C > REF(C, 3), 1, -1) * (V / MA(V, 3)), 3);
			B1.Name = ("B1");

			FormulaData B2 = MA(IF(C > REF(C, 6), 1, -1) * (V / MA(V, 6)), 6);
			B2.Name = ("B2");

			FormulaData B3 = MA(IF(C > REF(C, 9), 1, -1) * (V / MA(V, 9)), 9);
			B3.Name = ("B3");

			FormulaData B4 = MA(IF(C > REF(C, 12), 1, -1) * (V / MA(V, 12)), 12);
			B4.Name = ("B4");

			FormulaData B5 = MA(IF(C > REF(C, 15), 1, -1) * (V / MA(V, 15)), 15);
			B5.Name = ("B5");

			FormulaData B6 = MA(IF(C > REF(C, 18), 1, -1) * (V / MA(V, 18)), 18);
			B6.Name = ("B6");

			FormulaData B7 = MA(IF(C > REF(C, 21), 1, -1) * (V / MA(V, 21)), 21);
			B7.Name = ("B7");

			FormulaData B8 = MA(IF(C > REF(C, 24), 1, -1) * (V / MA(V, 24)), 24);
			B8.Name = ("B8");

			FormulaData B9 = MA(IF(C > REF(C, 27), 1, -1) * (V / MA(V, 27)), 27);
			B9.Name = ("B9");

			FormulaData B10 = MA(IF(C > REF(C, 30), 1, -1) * (V / MA(V, 30)), 30);
			B10.Name = ("B10");

			FormulaData B11 = MA(IF(C > REF(C, 33), 1, -1) * (V / MA(V, 33)), 33);
			B11.Name = ("B11");

			FormulaData B12 = MA(IF(C > REF(C, 36), 1, -1) * (V / MA(V, 36)), 36);
			B12.Name = ("B12");

			FormulaData B13 = MA(IF(C > REF(C, 39), 1, -1) * (V / MA(V, 39)), 39);
			B13.Name = ("B13");

			FormulaData B14 = MA(IF(C > REF(C, 42), 1, -1) * (V / MA(V, 42)), 42);
			B14.Name = ("B14");

			FormulaData B15 = MA(IF(C > REF(C, 45), 1, -1) * (V / MA(V, 45)), 45);
			B15.Name = ("B15");

			FormulaData B16 = MA(IF(C > REF(C, 48), 1, -1) * (V / MA(V, 48)), 48);
			B16.Name = ("B16");

			FormulaData B17 = MA(IF(C > REF(C, 51), 1, -1) * (V / MA(V, 51)), 51);
			B17.Name = ("B17");

			FormulaData B18 = MA(IF(C > REF(C, 54), 1, -1) * (V / MA(V, 54)), 54);
			B18.Name = ("B18");

			FormulaData B19 = MA(IF(C > REF(C, 57), 1, -1) * (V / MA(V, 57)), 57);
			B19.Name = ("B19");

			FormulaData B20 = MA(IF(C > REF(C, 60), 1, -1) * (V / MA(V, 60)), 60);
			B20.Name = ("B20");

			// Each A flag is 1 when its B average is zero or positive, else 0. A1 follows the
			// 3-bar window and A20 the 60-bar window, so flag Ak belongs to window 3k.
			FormulaData A1 = IF((B1 >= 0), 1, 0);
			A1.Name = ("A1");

			FormulaData A2 = IF((B2 >= 0), 1, 0);
			A2.Name = ("A2");

			FormulaData A3 = IF((B3 >= 0), 1, 0);
			A3.Name = ("A3");

			FormulaData A4 = IF((B4 >= 0), 1, 0);
			A4.Name = ("A4");

			FormulaData A5 = IF((B5 >= 0), 1, 0);
			A5.Name = ("A5");

			FormulaData A6 = IF((B6 >= 0), 1, 0);
			A6.Name = ("A6");

			FormulaData A7 = IF((B7 >= 0), 1, 0);
			A7.Name = ("A7");

			FormulaData A8 = IF((B8 >= 0), 1, 0);
			A8.Name = ("A8");

			FormulaData A9 = IF((B9 >= 0), 1, 0);
			A9.Name = ("A9");

			FormulaData A10 = IF((B10 >= 0), 1, 0);
			A10.Name = ("A10");

			FormulaData A11 = IF((B11 >= 0), 1, 0);
			A11.Name = ("A11");

			FormulaData A12 = IF((B12 >= 0), 1, 0);
			A12.Name = ("A12");

			FormulaData A13 = IF((B13 >= 0), 1, 0);
			A13.Name = ("A13");

			FormulaData A14 = IF((B14 >= 0), 1, 0);
			A14.Name = ("A14");

			FormulaData A15 = IF((B15 >= 0), 1, 0);
			A15.Name = ("A15");

			FormulaData A16 = IF((B16 >= 0), 1, 0);
			A16.Name = ("A16");

			FormulaData A17 = IF((B17 >= 0), 1, 0);
			A17.Name = ("A17");

			FormulaData A18 = IF((B18 >= 0), 1, 0);
			A18.Name = ("A18");

			FormulaData A19 = IF((B19 >= 0), 1, 0);
			A19.Name = ("A19");

			FormulaData A20 = IF((B20 >= 0), 1, 0);
			A20.Name = ("A20");

			// Total is overwritten here with the count of A flags that are 1, from 0 to 20; for
			// example, twelve non-negative B averages give 12. The ladder above keeps the ranking
			// score, but mode 1 below reads this count.
			Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = ("Total");
			Total.SetAttrs("Width3,ColorBlack");

			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = ("TotalA");
			TotalA.SetAttrs("Width3,ColorRed");

			// Closeup includes an unchanged close and CloseDn is strictly lower, so a bar whose
			// close and previous close are both numbers falls into exactly one of the two.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = ("Closeup");

			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = ("CloseDn");

			// DALDARA picks the bar colouring. Mode 1 compares the twenty-count Total with its value
			// one bar back. Modes 2 to 21 test one flag each, from A1 (3 bars) up to A20 (60
			// bars). Mode 22 uses the DD/DD1 pair and mode 23 uses Tenkan/Kijun. For any other
			// value, such as 0 or anything outside 1 to 23, every RL series is NaN and no bar is
			// recoloured.
			FormulaData RL0 = IF((DALDARA == 1) & Total < REF(Total, 1) & Closeup, base.STOCK, IF((DALDARA == 2) & A1 == 0 & Closeup, base.STOCK, IF((DALDARA == 3) & A2 == 0 & Closeup, base.STOCK, IF((DALDARA == 4) & A3 == 0 & Closeup, base.STOCK, IF((DALDARA == 5) & A4 == 0 & Closeup, base.STOCK, IF((DALDARA == 6) & A5 == 0 & Closeup, base.STOCK, IF((DALDARA == 7) & A6 == 0 & Closeup, base.STOCK, IF((DALDARA == 8) & A7 == 0 & Closeup, base.STOCK, IF((DALDARA == 9) & A8 == 0 & Closeup, base.STOCK, IF((DALDARA == 10) & A9 == 0 & Closeup, base.STOCK, IF((DALDARA == 11) & A10 == 0 & Closeup, base.STOCK, IF((DALDARA == 12) & A11 == 0 & Closeup, base.STOCK, IF((DALDARA == 13) & A12 == 0 & Closeup, base.STOCK, IF((DALDARA == 14) & A13 == 0 & Closeup, base.STOCK, IF((DALDARA == 15) & A14 == 0 & Closeup, base.STOCK, IF((DALDARA == 16) & A15 == 0 & Closeup, base.STOCK, IF((DALDARA == 17) & A16 == 0 & Closeup, base.STOCK, IF((DALDARA == 18) & A17 == 0 & Closeup, base.STOCK, IF((DALDARA == 19) & A18 == 0 & Closeup, base.STOCK, IF((DALDARA == 20) & A19 == 0 & Closeup, base.STOCK, IF((DALDARA == 21) & A20 == 0 & Closeup, base.STOCK, double.NaN)))))))))))))))))))));
			// AA1 (RL0, just above) draws the bar with a white body and dark red outline on up or
			// unchanged closes when the selected flag is 0. In mode 1 that means the flag count
			// fell from the previous bar; in mode k from 2 to 21 it means flag A(k-1) is 0.
			// Example: the default mode 2 colours by A1, the 3-bar window. Only the branch whose
			// mode number equals DALDARA can fire, so the nesting order does not matter.
			RL0.Name = ("AA1");
			RL0.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// AA2 is the filled dark red twin of AA1 for bars that closed lower, under the same
			// mode tests.
			FormulaData RL01 = IF((DALDARA == 1) & Total < REF(Total, 1) & CloseDn, base.STOCK, IF((DALDARA == 2) & A1 == 0 & CloseDn, base.STOCK, IF((DALDARA == 3) & A2 == 0 & CloseDn, base.STOCK, IF((DALDARA == 4) & A3 == 0 & CloseDn, base.STOCK, IF((DALDARA == 5) & A4 == 0 & CloseDn, base.STOCK, IF((DALDARA == 6) & A5 == 0 & CloseDn, base.STOCK, IF((DALDARA == 7) & A6 == 0 & CloseDn, base.STOCK, IF((DALDARA == 8) & A7 == 0 & CloseDn, base.STOCK, IF((DALDARA == 9) & A8 == 0 & CloseDn, base.STOCK, IF((DALDARA == 10) & A9 == 0 & CloseDn, base.STOCK, IF((DALDARA == 11) & A10 == 0 & CloseDn, base.STOCK, IF((DALDARA == 12) & A11 == 0 & CloseDn, base.STOCK, IF((DALDARA == 13) & A12 == 0 & CloseDn, base.STOCK, IF((DALDARA == 14) & A13 == 0 & CloseDn, base.STOCK, IF((DALDARA == 15) & A14 == 0 & CloseDn, base.STOCK, IF((DALDARA == 16) & A15 == 0 & CloseDn, base.STOCK, IF((DALDARA == 17) & A16 == 0 & CloseDn, base.STOCK, IF((DALDARA == 18) & A17 == 0 & CloseDn, base.STOCK, IF((DALDARA == 19) & A18 == 0 & CloseDn, base.STOCK, IF((DALDARA == 20) & A19 == 0 & CloseDn, base.STOCK, IF((DALDARA == 21) & A20 == 0 & CloseDn, base.STOCK, double.NaN)))))))))))))))))))));
			RL01.Name = ("AA2");
			RL01.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// AA3 covers the opposite case to AA1: the count held or rose in mode 1, or the
			// selected flag is 1. Up closes get a white body with a blue outline.
			FormulaData RL1 = IF((DALDARA == 1) & Total >= REF(Total, 1) & Closeup, base.STOCK, IF((DALDARA == 2) & A1 == 1 & Closeup, base.STOCK, IF((DALDARA == 3) & A2 == 1 & Closeup, base.STOCK, IF((DALDARA == 4) & A3 == 1 & Closeup, base.STOCK, IF((DALDARA == 5) & A4 == 1 & Closeup, base.STOCK, IF((DALDARA == 6) & A5 == 1 & Closeup, base.STOCK, IF((DALDARA == 7) & A6 == 1 & Closeup, base.STOCK, IF((DALDARA == 8) & A7 == 1 & Closeup, base.STOCK, IF((DALDARA == 9) & A8 == 1 & Closeup, base.STOCK, IF((DALDARA == 10) & A9 == 1 & Closeup, base.STOCK, IF((DALDARA == 11) & A10 == 1 & Closeup, base.STOCK, IF((DALDARA == 12) & A11 == 1 & Closeup, base.STOCK, IF((DALDARA == 13) & A12 == 1 & Closeup, base.STOCK, IF((DALDARA == 14) & A13 == 1 & Closeup, base.STOCK, IF((DALDARA == 15) & A14 == 1 & Closeup, base.STOCK, IF((DALDARA == 16) & A15 == 1 & Closeup, base.STOCK, IF((DALDARA == 17) & A16 == 1 & Closeup, base.STOCK, IF((DALDARA == 18) & A17 == 1 & Closeup, base.STOCK, IF((DALDARA == 19) & A18 == 1 & Closeup, base.STOCK, IF((DALDARA == 20) & A19 == 1 & Closeup, base.STOCK, IF((DALDARA == 21) & A20 == 1 & Closeup, base.STOCK, double.NaN)))))))))))))))))))));
			RL1.Name = ("AA3");
			RL1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// AA4 is the filled blue twin of AA3 for down closes. In modes 1 to 21 each bar lands
			// in one of AA1 to AA4, as long as the flag or count and both closes are numbers.
			FormulaData RL11 = IF((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, base.STOCK, IF((DALDARA == 2) & A1 == 1 & CloseDn, base.STOCK, IF((DALDARA == 3) & A2 == 1 & CloseDn, base.STOCK, IF((DALDARA == 4) & A3 == 1 & CloseDn, base.STOCK, IF((DALDARA == 5) & A4 == 1 & CloseDn, base.STOCK, IF((DALDARA == 6) & A5 == 1 & CloseDn, base.STOCK, IF((DALDARA == 7) & A6 == 1 & CloseDn, base.STOCK, IF((DALDARA == 8) & A7 == 1 & CloseDn, base.STOCK, IF((DALDARA == 9) & A8 == 1 & CloseDn, base.STOCK, IF((DALDARA == 10) & A9 == 1 & CloseDn, base.STOCK, IF((DALDARA == 11) & A10 == 1 & CloseDn, base.STOCK, IF((DALDARA == 12) & A11 == 1 & CloseDn, base.STOCK, IF((DALDARA == 13) & A12 == 1 & CloseDn, base.STOCK, IF((DALDARA == 14) & A13 == 1 & CloseDn, base.STOCK, IF((DALDARA == 15) & A14 == 1 & CloseDn, base.STOCK, IF((DALDARA == 16) & A15 == 1 & CloseDn, base.STOCK, IF((DALDARA == 17) & A16 == 1 & CloseDn, base.STOCK, IF((DALDARA == 18) & A17 == 1 & CloseDn, base.STOCK, IF((DALDARA == 19) & A18 == 1 & CloseDn, base.STOCK, IF((DALDARA == 20) & A19 == 1 & CloseDn, base.STOCK, IF((DALDARA == 21) & A20 == 1 & CloseDn, base.STOCK, double.NaN)))))))))))))))))))));
			RL11.Name = ("AA4");
			RL11.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 22 colours by where the close sits against PLmn and PLmx. It is red below, blue
			// at or above the top and gold between (or on PLmn). A close exactly on PLmn, below
			// PLmx, is gold.
			FormulaData RL2 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, base.STOCK, double.NaN);
			// Below the lower short mean, AA5 draws up closes hollow in red and AA6 (next) draws
			// down closes filled red.
			RL2.Name = ("AA5");
			RL2.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData RL21 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, base.STOCK, double.NaN);
			RL21.Name = ("AA6");
			RL21.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// At or above the upper short mean the bar is blue. If DD equals DD1, PLmn equals
			// PLmx, the gold test cannot hold, and every close is either red or blue.
			FormulaData RL3 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, base.STOCK, double.NaN);
			RL3.Name = ("AA7");
			RL3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData RL31 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, base.STOCK, double.NaN);
			RL31.Name = ("AA8");
			RL31.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData RL4 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, base.STOCK, double.NaN);
			RL4.Name = ("AA9");
			RL4.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData RL41 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, base.STOCK, double.NaN);
			RL41.Name = ("AA10");
			RL41.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Mode 23 applies the same three-way split against the lower and upper of Tenkan and
			// Kijun. A close exactly on MnTK, below MxTK, is gold.
			FormulaData RL5 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, base.STOCK, double.NaN);
			// Mode 23 reuses mode 22's brushes and outlines, with MnTK and MxTK as the bounds.
			RL5.Name = ("AA11");
			RL5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData RL51 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, base.STOCK, double.NaN);
			RL51.Name = ("AA12");
			RL51.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData RL6 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, base.STOCK, double.NaN);
			RL6.Name = ("AA13");
			RL6.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData RL61 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, base.STOCK, double.NaN);
			RL61.Name = ("AA14");
			RL61.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Gold needs the close to be at or above MnTK and below MxTK. When Tenkan equals Kijun
			// that range is empty, so the bar is red or blue.
			FormulaData RL7 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, base.STOCK, double.NaN);
			RL7.Name = ("AA15");
			RL7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData RL71 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, base.STOCK, double.NaN);
			RL71.Name = ("AA16");
			RL71.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");





			// All sixteen colouring series stay in the package; only their value labels are
			// hidden. Series for inactive modes are NaN and draw nothing.
			SETTEXTVISIBLE(RL0, false);

			SETTEXTVISIBLE(RL01, false);

			SETTEXTVISIBLE(RL1, false);

			SETTEXTVISIBLE(RL11, false);

			SETTEXTVISIBLE(RL2, false);

			SETTEXTVISIBLE(RL21, false);

			SETTEXTVISIBLE(RL3, false);

			SETTEXTVISIBLE(RL31, false);

			SETTEXTVISIBLE(RL4, false);

			SETTEXTVISIBLE(RL41, false);

			SETTEXTVISIBLE(RL5, false);

			SETTEXTVISIBLE(RL51, false);

			SETTEXTVISIBLE(RL6, false);

			SETTEXTVISIBLE(RL61, false);

			SETTEXTVISIBLE(RL7, false);

			SETTEXTVISIBLE(RL71, false);









			// The package holds the bands, ladder, fills, short means and all colouring series in
			// a fixed order. The Ichimoku lines, both Totals and the B and A series are
			// intermediate values and are not in it.
			return new FormulaPackage(new FormulaData[]
				{
					Mid, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1,
					RGN1, RGN2, RGN3, RGN4, RGN5,
					RGN6, DD, DD1, WD,RGN1b,RGN2b, RL0, RL01, RL1, RL11, RL2, RL21, RL3, RL31,
					RL4, RL41, RL5, RL51, RL6, RL61, RL7, RL71
				}, "");
		}

		/// <summary>
		/// Display name reported for this formula.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Clouds";
			}
		}

		/// <summary>
		/// The description is an empty string.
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
