/*
 * Builds one chart overlay per call to Run from the price series of the data provider it is given.
 * It starts with a BBN-bar typical-price centre line and two pairs of deviation bands, then
 * Tenkan, Kijun and the two Senkou lines. Each full ordering of the close and those four lines
 * that the code lists carries a weight from -10 to 10, and the weights are summed in Total. The
 * sign of that score decides whether seven stacked volatility levels hang under recent highs or
 * over recent lows, and the gaps between them are shaded. Thirty Butterworth filters of the
 * open-close midpoint are then compared in twenty period-doubling pairs, Total is reused to count
 * the rising pairs, and DALDARA selects which of sixteen bar series repaint the price bars.
 */
#nullable disable
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart indicator that ranks price against four trend lines, draws a band set and volatility
    /// zones, and colours price bars by the rule picked with DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BMA_Minus_BMA_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Bar count for both the typical-price average behind MID and the close deviation that
        /// sets the band widths.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Deviation multipliers for the inner (HL, LL) and outer (HL2, LL2) bands. With the
        /// defaults 1 and 2, the outer pair sits twice as far from MID as the inner pair.
        /// </summary>
        public double PZ1;
        public double PZ2;
        /// <summary>
        /// Look-back for the Tenkan midpoint of highest high and lowest low.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Look-back for Kijun, and also the shift applied to both Senkou lines and the Chikou
        /// look-ahead. SenkouB's range window is twice this value, which is 52 bars at the default
        /// 26.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Only zero is tested. At 0 Chikou is NaN on every bar, and any other value shows the
        /// close from KIJUNPERIOD bars ahead.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Compared with whole numbers by exact equality in the AA series, so a fractional value
        /// such as 2.5 matches no branch and leaves every bar unpainted.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven tunable parameters. After each name come the default, minimum and
        /// maximum as text, so BBN starts at 60 and is bounded by 10 and 100.
        /// </summary>
        public DALDARA_HK_OB20_BMA_Minus_BMA_5_Thru_100_ICDevStop_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "");
            AddParam("Pz1", "1", ".8", "3", "");
            AddParam("Pz2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            AddParam("Chikou_Plt", "0", "0", "1", "");
            // DALDARA picks the bar-colouring rule. 1 compares the filter count with the prior bar, 2
            // to 21 test filter pair A1 to A20, 22 tests the short averages and 23 tests
            // Tenkan/Kijun. Any other value, including the default minimum 0, paints no bars.
            AddParam("DALDARA", "2", "0", "23", "");
        }

        /// <summary>
        /// Builds every series in one top-to-bottom pass, and later series read earlier ones.
        /// Moving a block upward can leave it reading a name that is not yet assigned, or reading
        /// Total in its other meaning.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // This is set before any price series is touched, because H, L, C, OPEN, CLOSE and
            // STOCK below are taken from this provider.
            DataProvider = DP;

            // Centre line: the BBN-bar average of the typical price (H + L + C) / 3, taken one bar
            // back so that the current bar's own prices do not enter MID. If the previous 60 bars
            // average 100, MID on this bar is 100.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // Inner band: MID plus or minus PZ1 times the population standard deviation of the
            // close over BBN bars. Unlike MID, this deviation term includes the current bar. With
            // MID 100, deviation 2 and PZ1 1, HL is 102 and LL is 98.
            FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            // The outer band uses PZ2 in the same way. At PZ2 2, the same numbers give HL2 104 and
            // LL2 96.
            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");

            // Only the value text is switched off here. The five band lines are still returned and
            // drawn.
            SETTEXTVISIBLE(MID, false); SETTEXTVISIBLE(HL, false); SETTEXTVISIBLE(LL, false); SETTEXTVISIBLE(HL2, false); SETTEXTVISIBLE(LL2, false);

            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. With a 9-bar
            // high of 110 and low of 100, Tenkan is 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / (FormulaData)2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            // Same midpoint rule as Tenkan, over KIJUNPERIOD bars.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / (FormulaData)2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // A negative REF offset reads forward, so at the default 26 each bar shows the close
            // from 26 bars later. When CHIKOU_PLT is 0, every bar is NaN instead.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, (FormulaData)double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // Average of Tenkan and Kijun, shifted so that each bar carries the value computed
            // KIJUNPERIOD bars earlier.
            FormulaData SenkouA = REF((Tenkan + Kijun) / (FormulaData)2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // Midpoint of the range over 2 × KIJUNPERIOD bars, shifted back by KIJUNPERIOD like
            // SenkouA. At the defaults this is the 52-bar midpoint as of 26 bars ago.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / (FormulaData)2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            // Lower and upper of Tenkan and Kijun on each bar. Together they bound the middle zone
            // that DALDARA 23 paints gold.
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            FormulaData BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";

            // Aliases for the five ranked series: SMA1 is the close, and SMA2 to SMA5 are Tenkan,
            // Kijun, SenkouA and SenkouB. Every ranking test below reads these names, so changing
            // what one of them holds changes every score.
            FormulaData SMA1 = CLOSE; SMA1.Name = "SMA1";
            FormulaData SMA2 = Tenkan.Clone(); SMA2.Name = "SMA2";
            FormulaData SMA3 = Kijun.Clone(); SMA3.Name = "SMA3";
            FormulaData SMA4 = SenkouA.Clone(); SMA4.Name = "SMA4";
            FormulaData SMA5 = SenkouB.Clone(); SMA5.Name = "SMA5";

            // Scores 10 only when close > Tenkan > Kijun > SenkouA > SenkouB on the bar. Every
            // test here and below uses strict >, so if any two series are equal, all tests fail
            // and each tier adds 0 for that bar.
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, (FormulaData)10, (FormulaData)0); P10.Name = "P10";

            // Each Con test is one full ordering of the five series and yields its weight or 0.
            // For example, close 110, Tenkan 108, Kijun 105, SenkouB 103 and SenkouA 100 passes
            // only Con9A's pattern among these four, giving 9.
            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, (FormulaData)9, (FormulaData)0); Con9A.Name = "Con9A";
            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, (FormulaData)9, (FormulaData)0); Con9B.Name = "Con9B";
            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, (FormulaData)9, (FormulaData)0); Con9C.Name = "Con9C";
            FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, (FormulaData)9, (FormulaData)0); Con9D.Name = "Con9D";
            // The four patterns are different strict orderings, and a bar can match at most one of
            // them, so P9 is either 9 or 0. The same holds for each tier sum below.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D; P9.Name = "P9";

            FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, (FormulaData)8, (FormulaData)0); Con8A.Name = "Con8A";
            FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, (FormulaData)8, (FormulaData)0); Con8B.Name = "Con8B";
            FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, (FormulaData)8, (FormulaData)0); Con8C.Name = "Con8C";
            FormulaData P8 = Con8A + Con8B + Con8C; P8.Name = "P8";

            FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, (FormulaData)7, (FormulaData)0); Con7A.Name = "Con7A";
            FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, (FormulaData)7, (FormulaData)0); Con7B.Name = "Con7B";
            FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, (FormulaData)7, (FormulaData)0); Con7C.Name = "Con7C";
            FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, (FormulaData)7, (FormulaData)0); Con7D.Name = "Con7D";
            FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, (FormulaData)7, (FormulaData)0); Con7E.Name = "Con7E";
            FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, (FormulaData)7, (FormulaData)0); Con7F.Name = "Con7F";
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F; P7.Name = "P7";

            FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, (FormulaData)6, (FormulaData)0); Con6A.Name = "Con6A";
            FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, (FormulaData)6, (FormulaData)0); Con6B.Name = "Con6B";
            FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, (FormulaData)6, (FormulaData)0); Con6C.Name = "Con6C";
            FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, (FormulaData)6, (FormulaData)0); Con6D.Name = "Con6D";
            FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, (FormulaData)6, (FormulaData)0); Con6E.Name = "Con6E";
            FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, (FormulaData)6, (FormulaData)0); Con6F.Name = "Con6F";
            FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, (FormulaData)6, (FormulaData)0); Con6G.Name = "Con6G";
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G; P6.Name = "P6";

            FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, (FormulaData)5, (FormulaData)0); Con5A.Name = "Con5A";
            FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, (FormulaData)5, (FormulaData)0); Con5B.Name = "Con5B";
            FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, (FormulaData)5, (FormulaData)0); Con5C.Name = "Con5C";
            FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, (FormulaData)5, (FormulaData)0); Con5D.Name = "Con5D";
            FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, (FormulaData)5, (FormulaData)0); Con5E.Name = "Con5E";
            FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, (FormulaData)5, (FormulaData)0); Con5F.Name = "Con5F";
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; P5.Name = "P5";

            FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, (FormulaData)4, (FormulaData)0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, (FormulaData)4, (FormulaData)0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, (FormulaData)4, (FormulaData)0); Con4C.Name = "Con4C";
            FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, (FormulaData)4, (FormulaData)0); Con4D.Name = "Con4D";
            FormulaData P4 = Con4A + Con4B + Con4C + Con4D; P4.Name = "P4";

            FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, (FormulaData)3, (FormulaData)0); Con3A.Name = "Con3A";
            FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, (FormulaData)3, (FormulaData)0); Con3B.Name = "Con3B";
            FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, (FormulaData)3, (FormulaData)0); Con3C.Name = "Con3C";
            FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, (FormulaData)3, (FormulaData)0); Con3D.Name = "Con3D";
            FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, (FormulaData)3, (FormulaData)0); Con3E.Name = "Con3E";
            FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, (FormulaData)3, (FormulaData)0); Con3F.Name = "Con3F";
            FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, (FormulaData)3, (FormulaData)0); Con3G.Name = "Con3G";
            FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, (FormulaData)3, (FormulaData)0); Con3H.Name = "Con3H";
            FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, (FormulaData)3, (FormulaData)0); Con3I.Name = "Con3I";
            FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, (FormulaData)3, (FormulaData)0); Con3J.Name = "Con3J";
            // Ten distinct orderings make up this tier, so on any bar P3 is 3 or 0.
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J; P3.Name = "P3";

            FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, (FormulaData)2, (FormulaData)0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, (FormulaData)2, (FormulaData)0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, (FormulaData)2, (FormulaData)0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, (FormulaData)2, (FormulaData)0); Con2D.Name = "Con2D";
            FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, (FormulaData)2, (FormulaData)0); Con2E.Name = "Con2E";
            FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, (FormulaData)2, (FormulaData)0); Con2F.Name = "Con2F";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F; P2.Name = "P2";

            FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, (FormulaData)1, (FormulaData)0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, (FormulaData)1, (FormulaData)0); Con1B.Name = "Con1B";
            FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, (FormulaData)1, (FormulaData)0); Con1C.Name = "Con1C";
            FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, (FormulaData)1, (FormulaData)0); Con1D.Name = "Con1D";
            FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, (FormulaData)1, (FormulaData)0); Con1E.Name = "Con1E";
            FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, (FormulaData)1, (FormulaData)0); Con1F.Name = "Con1F";
            FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, (FormulaData)1, (FormulaData)0); Con1G.Name = "Con1G";
            FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, (FormulaData)1, (FormulaData)0); Con1H.Name = "Con1H";
            FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, (FormulaData)1, (FormulaData)0); Con1I.Name = "Con1I";
            FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, (FormulaData)1, (FormulaData)0); Con1J.Name = "Con1J";
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J; P1.Name = "P1";

            // Negative tiers mirror the positive ones. ConM1A (SenkouB > close > Kijun > Tenkan >
            // SenkouA) is Con1I read in reverse, and M10 reverses P10, so flipping the whole stack
            // flips the sign of those scores.
            FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, (FormulaData)(-1), (FormulaData)0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, (FormulaData)(-1), (FormulaData)0); ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, (FormulaData)(-1), (FormulaData)0); ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, (FormulaData)(-1), (FormulaData)0); ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, (FormulaData)(-1), (FormulaData)0); ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, (FormulaData)(-1), (FormulaData)0); ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, (FormulaData)(-1), (FormulaData)0); ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, (FormulaData)(-1), (FormulaData)0); ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, (FormulaData)(-1), (FormulaData)0); ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, (FormulaData)(-1), (FormulaData)0); ConM1J.Name = "ConM1J";
            // M1 is -1 or 0 on each bar, by the same one-pattern rule as the positive tiers.
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J; M1.Name = "M1";

            FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, (FormulaData)(-2), (FormulaData)0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, (FormulaData)(-2), (FormulaData)0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, (FormulaData)(-2), (FormulaData)0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, (FormulaData)(-2), (FormulaData)0); ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, (FormulaData)(-2), (FormulaData)0); ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, (FormulaData)(-2), (FormulaData)0); ConM2F.Name = "ConM2F";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F; M2.Name = "M2";

            FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, (FormulaData)(-3), (FormulaData)0); ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, (FormulaData)(-3), (FormulaData)0); ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, (FormulaData)(-3), (FormulaData)0); ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, (FormulaData)(-3), (FormulaData)0); ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, (FormulaData)(-3), (FormulaData)0); ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, (FormulaData)(-3), (FormulaData)0); ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, (FormulaData)(-3), (FormulaData)0); ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, (FormulaData)(-3), (FormulaData)0); ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, (FormulaData)(-3), (FormulaData)0); ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, (FormulaData)(-3), (FormulaData)0); ConM3J.Name = "ConM3J";
            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J; M3.Name = "M3";

            FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, (FormulaData)(-4), (FormulaData)0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, (FormulaData)(-4), (FormulaData)0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, (FormulaData)(-4), (FormulaData)0); ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, (FormulaData)(-4), (FormulaData)0); ConM4D.Name = "ConM4D";
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D; M4.Name = "M4";

            FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, (FormulaData)(-5), (FormulaData)0); ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, (FormulaData)(-5), (FormulaData)0); ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, (FormulaData)(-5), (FormulaData)0); ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, (FormulaData)(-5), (FormulaData)0); ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, (FormulaData)(-5), (FormulaData)0); ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, (FormulaData)(-5), (FormulaData)0); ConM5F.Name = "ConM5F";
            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F; M5.Name = "M5";

            FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, (FormulaData)(-6), (FormulaData)0); ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, (FormulaData)(-6), (FormulaData)0); ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, (FormulaData)(-6), (FormulaData)0); ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, (FormulaData)(-6), (FormulaData)0); ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, (FormulaData)(-6), (FormulaData)0); ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, (FormulaData)(-6), (FormulaData)0); ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, (FormulaData)(-6), (FormulaData)0); ConM6G.Name = "ConM6G";
            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G; M6.Name = "M6";

            FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, (FormulaData)(-7), (FormulaData)0); ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, (FormulaData)(-7), (FormulaData)0); ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, (FormulaData)(-7), (FormulaData)0); ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, (FormulaData)(-7), (FormulaData)0); ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, (FormulaData)(-7), (FormulaData)0); ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, (FormulaData)(-7), (FormulaData)0); ConM7F.Name = "ConM7F";
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F; M7.Name = "M7";

            FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, (FormulaData)(-8), (FormulaData)0); ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, (FormulaData)(-8), (FormulaData)0); ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, (FormulaData)(-8), (FormulaData)0); ConM8C.Name = "ConM8C";
            FormulaData M8 = ConM8A + ConM8B + ConM8C; M8.Name = "M8";

            FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, (FormulaData)(-9), (FormulaData)0); ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, (FormulaData)(-9), (FormulaData)0); ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, (FormulaData)(-9), (FormulaData)0); ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, (FormulaData)(-9), (FormulaData)0); ConM9D.Name = "ConM9D";
            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D; M9.Name = "M9";

            // Scores -10 only for SenkouB > SenkouA > Kijun > Tenkan > close, the exact reverse of
            // P10.
            FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, (FormulaData)(-10), (FormulaData)0); M10.Name = "M10";

            // Rank score for the bar: the weights of all passing tests summed over the twenty
            // tiers. With the stack fully rising from SenkouB up to the close it is 10, and fully
            // falling it is -10. A bar with ties, or with an ordering that none of the tests
            // lists, gets 0.
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            FormulaData RT = REF(Total, 1); RT.Name = "RT"; RT.SetAttrs("width2,ColorBlue");

            // For each bar, takes the spread between the highest high and the lowest low of that
            // bar and the one before, then averages it over 20 bars. A two-bar high of 105 and low
            // of 101 contributes a spread of 4.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
            // Standard deviation of that same two-bar spread over 20 bars. It steps the seven
            // levels apart, and because it is never negative it keeps them in order.
            FormulaData AvSD = STD(HHV(H, 2) - LLV(L, 2), 20); AvSD.Name = "SD";

            // Long-side levels take the 20-bar highest of H − AVTR − k·AvSD, and short-side levels
            // take the 20-bar lowest of L + AVTR + k·AvSD, with k running from 3 for level 7 down
            // to −3 for level 1. Since AvSD ≥ 0, BLv7 ≤ BLv6 ≤ … ≤ BLv1 and BRv7 ≥ … ≥ BRv1.
            // Example: H 100, AVTR 4 and AvSD 1 give long-side values 93 to 99 for levels 7 to 1.
            FormulaData BLv7 = HHV(H - AVTR - 3 * AvSD, 20); BLv7.Name = "BLV7";
            FormulaData BRv7 = LLV(L + AVTR + 3 * AvSD, 20); BRv7.Name = "BrV7";
            FormulaData BLv6 = HHV(H - AVTR - 2 * AvSD, 20); BLv6.Name = "BLV6";
            FormulaData BRv6 = LLV(L + AVTR + 2 * AvSD, 20); BRv6.Name = "BrV6";
            FormulaData BLv5 = HHV(H - AVTR - AvSD, 20); BLv5.Name = "BLV5";
            FormulaData BRv5 = LLV(L + AVTR + AvSD, 20); BRv5.Name = "BrV5";
            // Level 4 is the middle of the set: exactly one AVTR from the high or low, with no
            // deviation term.
            FormulaData BLv4 = HHV(H - AVTR, 20); BLv4.Name = "BLV4";
            FormulaData BRv4 = LLV(L + AVTR, 20); BRv4.Name = "BrV4";
            FormulaData BLv3 = HHV(H - AVTR + AvSD, 20); BLv3.Name = "BLV3";
            FormulaData BRv3 = LLV(L + AVTR - AvSD, 20); BRv3.Name = "BrV3";
            FormulaData BLv2 = HHV(H - AVTR + 2 * AvSD, 20); BLv2.Name = "BLV2";
            FormulaData BRv2 = LLV(L + AVTR - 2 * AvSD, 20); BRv2.Name = "BrV2";
            FormulaData BLv1 = HHV(H - AVTR + 3 * AvSD, 20); BLv1.Name = "BLV1";
            FormulaData BRv1 = LLV(L + AVTR - 3 * AvSD, 20); BRv1.Name = "BrV1";

            // Side switch driven by the rank score. When Total ≥ 0 the Val lines use the levels
            // under recent highs, and when it is negative they use the levels over recent lows. A
            // score of 0, including tied or unlisted orderings, stays on the high-based side.
            FormulaData Val7 = IF(Total >= 0, BLv7, BRv7); Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");
            FormulaData Val6 = IF(Total >= 0, BLv6, BRv6); Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
            FormulaData Val5 = IF(Total >= 0, BLv5, BRv5); Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");
            FormulaData Val4 = IF(Total >= 0, BLv4, BRv4); Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");
            FormulaData Val3 = IF(Total >= 0, BLv3, BRv3); Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");
            FormulaData Val2 = IF(Total >= 0, BLv2, BRv2); Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");
            FormulaData Val1 = IF(Total >= 0, BLv1, BRv1); Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");

            // FILLRGN with the constant condition 1 fills on every bar. The six fills shade each
            // gap between neighbouring Val lines, from the Val1–Val2 gap out to the Val6–Val7 gap.
            FormulaData FLv7v6 = FILLRGN(1, Val1, Val2); FLv7v6.SetAttrs("Brush#45FFD700");
            FormulaData FLv6v5 = FILLRGN(1, Val2, Val3); FLv6v5.SetAttrs("Brush#55ADFF2F");
            FormulaData FLv5v4 = FILLRGN(1, Val3, Val4); FLv5v4.SetAttrs("Brush#35008000");
            FormulaData FLv4v3 = FILLRGN(1, Val4, Val5); FLv4v3.SetAttrs("Brush#30FF0000");
            FormulaData FLv3v2 = FILLRGN(1, Val5, Val6); FLv3v2.SetAttrs("Brush#2000FFFF");
            FormulaData FLv2v1 = FILLRGN(1, Val6, Val7); FLv2v1.SetAttrs("Brush#30D3D3D3");

            // Only the value text is hidden. The seven Val lines are still in the returned
            // package.
            SETTEXTVISIBLE(Val7, false); SETTEXTVISIBLE(Val6, false); SETTEXTVISIBLE(Val5, false); SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false); SETTEXTVISIBLE(Val2, false); SETTEXTVISIBLE(Val1, false);

            // DD is the 3-bar average of the typical price taken one bar back, and DD1 is DD one
            // further bar back, so the pair holds the two latest values. With DD 101 and DD1 99,
            // the line is rising.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD applies the same one-bar-back typical-price average over 15 bars.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn are the upper and lower of the last two DD values. They are the band
            // used by DALDARA 22.
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);

            // FL1 shades between DD and DD1 only where DD is above DD1, and FL2 only where it is
            // below. On a bar where DD equals DD1, neither one fills.
            FormulaData FL1 = FILLRGN(DD > DD1, DD, DD1); FL1.SetAttrs("Brush#5000FF00");
            FormulaData FL2 = FILLRGN(DD < DD1, DD, DD1); FL2.SetAttrs("Brush#80008000");

            // Thirty two-pole Butterworth filters of the open-close midpoint. C# has no octal
            // literals, so the leading zeros change nothing: 005 is five and 010 is ten. B1 to B20
            // use periods 5 to 100 in steps of 5.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 005); B1.Name = "B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 010); B2.Name = "B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 015); B3.Name = "B3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 020); B4.Name = "B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 025); B5.Name = "B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 030); B6.Name = "B6";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 035); B7.Name = "B7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 040); B8.Name = "B8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 045); B9.Name = "B9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 050); B10.Name = "B10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 055); B11.Name = "B11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 060); B12.Name = "B12";
            FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 065); B13.Name = "B13";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 070); B14.Name = "B14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 075); B15.Name = "B15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 080); B16.Name = "B16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 085); B17.Name = "B17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 090); B18.Name = "B18";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 095); B19.Name = "B19";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 100); B20.Name = "B20";
            // From B21 the step widens to 10, giving periods 110 to 200. This makes B21 to B30
            // exactly double the periods of B11 to B20.
            FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 110); B21.Name = "B21";
            FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 120); B22.Name = "B22";
            FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 130); B23.Name = "B23";
            FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 140); B24.Name = "B24";
            FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 150); B25.Name = "B25";
            FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 160); B26.Name = "B26";
            FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 170); B27.Name = "B27";
            FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 180); B28.Name = "B28";
            FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 190); B29.Name = "B29";
            FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 200); B30.Name = "B30";

            // Each A is 1 when the shorter filter is strictly above the filter with twice its
            // period, and 0 otherwise. A1 compares periods 5 and 10, and A10 compares 50 and 100.
            // Equal filters give 0.
            FormulaData A1 = IF(B1 - B2 > 0, (FormulaData)1, (FormulaData)0); A1.Name = "A1";
            FormulaData A2 = IF(B2 - B4 > 0, (FormulaData)1, (FormulaData)0); A2.Name = "A2";
            FormulaData A3 = IF(B3 - B6 > 0, (FormulaData)1, (FormulaData)0); A3.Name = "A3";
            FormulaData A4 = IF(B4 - B8 > 0, (FormulaData)1, (FormulaData)0); A4.Name = "A4";
            FormulaData A5 = IF(B5 - B10 > 0, (FormulaData)1, (FormulaData)0); A5.Name = "A5";
            FormulaData A6 = IF(B6 - B12 > 0, (FormulaData)1, (FormulaData)0); A6.Name = "A6";
            FormulaData A7 = IF(B7 - B14 > 0, (FormulaData)1, (FormulaData)0); A7.Name = "A7";
            FormulaData A8 = IF(B8 - B16 > 0, (FormulaData)1, (FormulaData)0); A8.Name = "A8";
            FormulaData A9 = IF(B9 - B18 > 0, (FormulaData)1, (FormulaData)0); A9.Name = "A9";
            FormulaData A10 = IF(B10 - B20 > 0, (FormulaData)1, (FormulaData)0); A10.Name = "A10";
            // The index of the longer filter changes here: A11 pairs B11 (55) with B21 (110). This
            // keeps the doubling rule through A20, which pairs 100 with 200.
            FormulaData A11 = IF(B11 - B21 > 0, (FormulaData)1, (FormulaData)0); A11.Name = "A11";
            FormulaData A12 = IF(B12 - B22 > 0, (FormulaData)1, (FormulaData)0); A12.Name = "A12";
            FormulaData A13 = IF(B13 - B23 > 0, (FormulaData)1, (FormulaData)0); A13.Name = "A13";
            FormulaData A14 = IF(B14 - B24 > 0, (FormulaData)1, (FormulaData)0); A14.Name = "A14";
            FormulaData A15 = IF(B15 - B25 > 0, (FormulaData)1, (FormulaData)0); A15.Name = "A15";
            FormulaData A16 = IF(B16 - B26 > 0, (FormulaData)1, (FormulaData)0); A16.Name = "A16";
            FormulaData A17 = IF(B17 - B27 > 0, (FormulaData)1, (FormulaData)0); A17.Name = "A17";
            FormulaData A18 = IF(B18 - B28 > 0, (FormulaData)1, (FormulaData)0); A18.Name = "A18";
            FormulaData A19 = IF(B19 - B29 > 0, (FormulaData)1, (FormulaData)0); A19.Name = "A19";
            FormulaData A20 = IF(B20 - B30 > 0, (FormulaData)1, (FormulaData)0); A20.Name = "A20";

            // Total now holds the count of rising filter pairs, from 0 to 20, and replaces the
            // rank score from this point on. DALDARA 1 below compares this count with the prior bar,
            // not the rank. Val7..Val1 were built earlier and keep the rank.
            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");

            // A close equal to the previous close counts as up, so Closeup and CloseDn never hold
            // on the same bar.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
            // Nested chain keyed on DALDARA. Only the branch matching DALDARA can pass, and any other DALDARA
            // gives NaN, so no bar is drawn by this series. DALDARA n (2 to 21) reads A(n-1), so the
            // parameter number is one higher than the pair index. AA1 draws pairs that are falling
            // (A = 0) or a count that dropped, on up closes, as hollow dark-red bars.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, (FormulaData)double.NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Filled dark-red counterpart of AA1 for down closes. For DALDARA 1, a count of 14
            // after 15 on a down close is painted here, and the same drop on an up close goes to
            // AA1.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, (FormulaData)double.NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 take the other side of each test: a count that held or rose for DALDARA
            // 1, or A == 1. Each A is only 0 or 1, and the count tests are < against >=, so for
            // DALDARA 1 to 21 these four series never overlap. Example: DALDARA 5 reads A4
            // (periods 20 and 40), and A4 at 1 on a down close paints a filled blue bar through
            // AA4.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, (FormulaData)double.NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, (FormulaData)double.NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours by the close against the last two DD values: red below PLmn, blue at
            // or above PLmx, gold between (or on PLmn). A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, (FormulaData)double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // As in the other rule sets, up closes get white-brushed series and down closes get
            // filled ones. The six DALDARA 22 conditions never overlap.
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, (FormulaData)double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, (FormulaData)double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, (FormulaData)double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Example: DD 101 and DD1 99 give PLmx 101 and PLmn 99, so a close of 100 that is up
            // from the prior close paints hollow gold through AA9. When DD equals DD1 the two
            // bounds coincide, and no close can be gold.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, (FormulaData)double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, (FormulaData)double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 applies the same three-zone rule against the lower and upper of Tenkan and
            // Kijun. A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, (FormulaData)double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // When Tenkan equals Kijun, MnTK and MxTK match, so every close is red or blue and
            // AA15 and AA16 stay empty.
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, (FormulaData)double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, (FormulaData)double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, (FormulaData)double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Example: Tenkan 105 and Kijun 103 give MnTK 103 and MxTK 105. A close of 104 that is
            // down from the prior close paints filled gold through AA16, while a close of 106 goes
            // to AA13 or AA14 depending on its direction.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, (FormulaData)double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, (FormulaData)double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Value text is hidden for all sixteen bar series, but their painted bars still come
            // back in the package.
            SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false); SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false); SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false); SETTEXTVISIBLE(AA16, false);

            // Package order: the five bands, Val7 to Val1, the six zone fills, DD, DD1 and WD, FL1
            // and FL2, then AA1 to AA16, thirty-nine series in all.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, FLv7v6, FLv6v5, FLv5v4, FLv4v3, FLv3v2, FLv2v1, DD, DD1, WD, FL1, FL2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// Supplies the display name "Clouds" and an empty description through the FormulaBase
        /// overrides.
        /// </summary>
        public override string LongName => "Clouds"; public override string Description => "";
    }
}
