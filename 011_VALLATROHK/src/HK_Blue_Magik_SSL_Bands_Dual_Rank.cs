/*
 * Scores, bar by bar, how Close ranks against four band lines built from 2-pole Butterworth
 * filters of HIGH and LOW, and plots that score as an oscillator. N1 and N2 set the two filter
 * periods. Each pair of bands is swapped by a breakout state from Close. The five resulting series
 * are tested against 114 strict orderings, each with a fixed score from 10 to -10, and the matches
 * are summed into Total. Run returns Total, Total one bar back, a fill between the two, and
 * stacked level fills above 0 and below 0.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator with no fields besides the two period parameters: every series is a local of Run
    /// and is rebuilt on each call, so nothing carries over between runs.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Blue_Magik_SSL_Bands_Dual_Rank : FormulaBase
    {
        /// <summary>
        /// LongName is the label the platform shows; Description is returned empty.
        /// </summary>
        public override string LongName { get { return "Rank"; } }
        public override string Description { get { return ""; } }

        // Parameters
        public double N1, N2;

        /// <summary>
        /// Registers N1 and N2 with the formula framework so they can be edited as Double inputs;
        /// Run reads them through the public fields.
        /// </summary>
        public HK_Blue_Magik_SSL_Bands_Dual_Rank()
        {
            // N1 is the period of the first band pair (H1/L1); the string arguments "8", "0",
            // "200" are passed to AddParam as given.
            AddParam("N1", "8", "0", "200", "", FormulaParamType.Double);
            // N2 is the period of the second band pair (H2/L2); with the defaults shown it is the
            // longer of the two.
            AddParam("N2", "24", "0", "200", "", FormulaParamType.Double);
        }

        /// <summary>
        /// Builds the whole score as element-wise series expressions, so each condition below is
        /// evaluated on every bar independently. The order of statements matters only because later
        /// series are built from earlier ones.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so the price series and filters below work on
            // the data passed in.
            this.DataProvider = DP;
                 
            // Upper and lower band of the first pair: the same filter with period N1 applied to
            // HIGH and to LOW.
            FormulaData H1 = BUTTERWORTHFILTER_2POLE(HIGH, N1); H1.Name = "H1";
            FormulaData L1 = BUTTERWORTHFILTER_2POLE(LOW, N1);  L1.Name = "L1";
            // Second pair, same construction with period N2.
            FormulaData H2 = BUTTERWORTHFILTER_2POLE(HIGH, N2); H2.Name = "H2";
            FormulaData L2 = BUTTERWORTHFILTER_2POLE(LOW, N2);  L2.Name = "L2";

            // Breakout state per bar: 1 when Close is above the filtered high, -1 when below the
            // filtered low, 0 when it lies between them or equals either line.
            FormulaData HlvA = IF(CLOSE > H1, 1, IF(CLOSE < L1, -1, 0)); HlvA.Name = "HlvA";
            FormulaData HlvB = IF(CLOSE > H2, 1, IF(CLOSE < L2, -1, 0)); HlvB.Name = "HlvB";

            // The state picks which filtered line is called down and which up: at -1 the down line
            // is the filtered high, otherwise (1 or 0) it is the filtered low. For example, HlvA =
            // -1 with H1 = 105 and L1 = 100 gives sslDownA = 105 and sslUpA = 100; with HlvA = 0
            // or 1 the two swap.
            FormulaData sslDownA = IF(HlvA < 0, H1, L1); sslDownA.Name = "sslDownA"; sslDownA.SetAttrs("width2,ColorMagenta");
            FormulaData sslUpA   = IF(HlvA < 0, L1, H1); sslUpA.Name   = "sslUpA";   sslUpA.SetAttrs("width2,ColorCyan");
            // Same swap for the second pair, driven by HlvB instead of HlvA.
            FormulaData sslDownB = IF(HlvB < 0, H2, L2); sslDownB.Name = "sslDownB"; sslDownB.SetAttrs("width2,ColorRed");
            FormulaData sslUpB   = IF(HlvB < 0, L2, H2); sslUpB.Name   = "sslUpB";   sslUpB.SetAttrs("width2,ColorBlue");

            // SMA1..SMA5 fix the order used in every rank test below: Close, first-pair up,
            // first-pair down, second-pair up, second-pair down.
            FormulaData SMA1 = CLOSE;   SMA1.Name = "SMA1";
            FormulaData SMA2 = sslUpA;  SMA2.Name = "SMA2";
            FormulaData SMA3 = sslDownA; SMA3.Name = "SMA3";
            FormulaData SMA4 = sslUpB;  SMA4.Name = "SMA4";
            FormulaData SMA5 = sslDownB; SMA5.Name = "SMA5";

            // Top score: all five series strictly descending in their listed order on the same
            // bar, so, e.g., Close 110, sslUpA 108, sslDownA 104, sslUpB 102, sslDownB 99 yields
            // 10. Each & joins four comparisons that must all hold on that bar.
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0); P10.Name = "P10";
            // Every ConXY tests one strict ordering of the five series and outputs its group score
            // or 0. Two different strict orderings cannot both hold, so on a bar at most one
            // distinct ordering matches. Any tie between two series fails every strict test.
            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0); Con9A.Name = "Con9A";
            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0); Con9B.Name = "Con9B";
            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0); Con9C.Name = "Con9C";
            FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0); Con9D.Name = "Con9D";
            // Group sum: four orderings each worth 9, so P9 is 9 on a bar that matches one of them
            // and 0 otherwise.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D; P9.Name = "P9";

            // Three orderings worth 8.
            FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0); Con8A.Name = "Con8A";
            FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0); Con8B.Name = "Con8B";
            FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0); Con8C.Name = "Con8C";
            FormulaData P8 = Con8A + Con8B + Con8C; P8.Name = "P8";

            // Six orderings worth 7.
            FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0); Con7A.Name = "Con7A";
            FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0); Con7B.Name = "Con7B";
            FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0); Con7C.Name = "Con7C";
            FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0); Con7D.Name = "Con7D";
            FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0); Con7E.Name = "Con7E";
            FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0); Con7F.Name = "Con7F";
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F; P7.Name = "P7";

            // Seven orderings worth 6.
            FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0); Con6A.Name = "Con6A";
            FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0); Con6B.Name = "Con6B";
            FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0); Con6C.Name = "Con6C";
            FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0); Con6D.Name = "Con6D";
            FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0); Con6E.Name = "Con6E";
            FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0); Con6F.Name = "Con6F";
            FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0); Con6G.Name = "Con6G";
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G; P6.Name = "P6";

            // Six orderings worth 5.
            FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0); Con5A.Name = "Con5A";
            FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0); Con5B.Name = "Con5B";
            FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0); Con5C.Name = "Con5C";
            FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0); Con5D.Name = "Con5D";
            FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0); Con5E.Name = "Con5E";
            FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0); Con5F.Name = "Con5F";
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; P5.Name = "P5";

            // Four orderings worth 4.
            FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0); Con4C.Name = "Con4C";
            FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0); Con4D.Name = "Con4D";
            FormulaData P4 = Con4A + Con4B + Con4C + Con4D; P4.Name = "P4";

            // Ten orderings worth 3.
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
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J; P3.Name = "P3";

            // Six orderings worth 2.
            FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0); Con2D.Name = "Con2D";
            FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0); Con2E.Name = "Con2E";
            FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0); Con2F.Name = "Con2F";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F; P2.Name = "P2";

            // Ten orderings worth 1.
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
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J; P1.Name = "P1";

            // Negative side starts here: ten orderings worth -1. The negative groups hold 57
            // orderings in all, matching the 57 on the positive side. Together they cover 114 of
            // the 120 possible orderings of five series, so the remaining orderings, like ties,
            // score 0.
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
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J; M1.Name = "M1";

            // Six orderings worth -2.
            FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0); ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0); ConM2F.Name = "ConM2F";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F; M2.Name = "M2";

            // Ten orderings worth -3.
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
            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J; M3.Name = "M3";

            // Four orderings worth -4.
            FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0); ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0); ConM4D.Name = "ConM4D";
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D; M4.Name = "M4";

            // Six orderings worth -5.
            FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0); ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0); ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0); ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0); ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0); ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0); ConM5F.Name = "ConM5F";
            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F; M5.Name = "M5";

            // Seven orderings worth -6.
            FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0); ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0); ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0); ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0); ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0); ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0); ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0); ConM6G.Name = "ConM6G";
            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G; M6.Name = "M6";

            // Six orderings worth -7.
            FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0); ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0); ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0); ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0); ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0); ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0); ConM7F.Name = "ConM7F";
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F; M7.Name = "M7";

            // Three orderings worth -8.
            FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0); ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0); ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0); ConM8C.Name = "ConM8C";
            FormulaData M8 = ConM8A + ConM8B + ConM8C; M8.Name = "M8";

            // Four orderings worth -9. ConM9D is the reverse of Con9A: second-pair up above
            // second-pair down above first-pair down above first-pair up above Close.
            FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0); ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0); ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0); ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0); ConM9D.Name = "ConM9D";
            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D; M9.Name = "M9";

            // Bottom score: the exact reverse of the P10 ordering, Close lowest and sslDownB
            // highest.
            FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0); M10.Name = "M10";

            // Sums of the positive and negative group series. A strict ordering appears in one
            // group, so on most bars at most one term is nonzero and Total stays within -10..10.
            FormulaData total1 = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1;
            FormulaData total2 = M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            // For example, Close above every band line with both pairs in up order scores 10 from
            // P10 and 0 elsewhere, giving Total = 10. A bar with a tie gives 0.
            FormulaData total = total1 + total2; total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");

            // Total shifted back one bar. It acts as the signal line that the fills below compare
            // against.
            FormulaData RT = REF(total, 1); RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");

            // Text display is switched off for both plotted lines.
            SETTEXTVISIBLE(total, false);
            SETTEXTVISIBLE(RT, false);

            // Shades the gap between Total and its previous value, with one brush on bars where
            // Total rose and another where it fell. Bars where it is unchanged match neither
            // condition.
            FormulaData FILLRGNdn = FILLRGN(total > RT, total, RT);  FILLRGNdn.SetAttrs("Brush#FF0000FF");
            FormulaData FILLRGNup = FILLRGN(total < RT, total, RT);  FILLRGNup.SetAttrs("Brush#FFFF0000");

            // mx and mn bound the band between the current and previous score, so the level fills
            // below use only the part of that band on one side of 0.
            FormulaData mx = MAX(total, RT); mx.Name = "mx";
            FormulaData mn = MIN(total, RT); mn.Name = "mn";
            
            // Stacked fills above zero: for each level k from 9 down to 0, the area from mn to k
            // is filled when mn ≥ k. The layers overlap, so higher scores stack more of them. E.g.
            // Total 7 with RT 5 gives mn = 5, which draws the layers for k = 5, 4, 3, 2, 1, 0 and
            // skips 9 through 6.
            FormulaData FILLRGNsg1 = FILLRGN(mn >= 9, mn, 9); FILLRGNsg1.SetAttrs("extendR,Brush#30008000");
            FormulaData FILLRGNsg2 = FILLRGN(mn >= 8, mn, 8); FILLRGNsg2.SetAttrs("extendLR,Brush#30008000");
            FormulaData FILLRGNsg3 = FILLRGN(mn >= 7, mn, 7); FILLRGNsg3.SetAttrs("extendLR,Brush#30008000");
            FormulaData FILLRGNsg4 = FILLRGN(mn >= 6, mn, 6); FILLRGNsg4.SetAttrs("extendLR,Brush#30008000");
            FormulaData FILLRGNsg5 = FILLRGN(mn >= 5, mn, 5); FILLRGNsg5.SetAttrs("extendLR,Brush#30008000");
            FormulaData FILLRGNsg6 = FILLRGN(mn >= 4, mn, 4); FILLRGNsg6.SetAttrs("extendLR,Brush#30008000");
            FormulaData FILLRGNsg7 = FILLRGN(mn >= 3, mn, 3); FILLRGNsg7.SetAttrs("extendLR,Brush#30008000");
            FormulaData FILLRGNsg8 = FILLRGN(mn >= 2, mn, 2); FILLRGNsg8.SetAttrs("extendLR,Brush#30008000");
            FormulaData FILLRGNsg9 = FILLRGN(mn >= 1, mn, 1); FILLRGNsg9.SetAttrs("extendLR,Brush#30008000");
            // At level 0 the fill runs from mn down to 0, so a bar whose lower value is exactly 0
            // draws a zero-height region.
            FormulaData FILLRGNsg10 = FILLRGN(mn >= 0, mn, 0); FILLRGNsg10.SetAttrs("extendLR,Brush#30008000");

            // Mirror of the stack above for negative scores: for each level k from 0 down to -9,
            // the area from mx to k is filled when mx ≤ k. E.g. Total -4 with RT -2 gives mx = -2,
            // which fills the layers for 0, -1 and -2 only.
            FormulaData FILLRGNsl1 = FILLRGN(mx <= 0, mx, 0); FILLRGNsl1.SetAttrs("extendLR,Brush#308B008B");
            FormulaData FILLRGNsl2 = FILLRGN(mx <= -1, mx, -1); FILLRGNsl2.SetAttrs("extendLR,Brush#308B008B");
            FormulaData FILLRGNsl3 = FILLRGN(mx <= -2, mx, -2); FILLRGNsl3.SetAttrs("extendLR,Brush#308B008B");
            FormulaData FILLRGNsl4 = FILLRGN(mx <= -3, mx, -3); FILLRGNsl4.SetAttrs("extendLR,Brush#308B008B");
            FormulaData FILLRGNsl5 = FILLRGN(mx <= -4, mx, -4); FILLRGNsl5.SetAttrs("extendLR,Brush#308B008B");
            FormulaData FILLRGNsl6 = FILLRGN(mx <= -5, mx, -5); FILLRGNsl6.SetAttrs("extendLR,Brush#308B008B");
            FormulaData FILLRGNsl7 = FILLRGN(mx <= -6, mx, -6); FILLRGNsl7.SetAttrs("extendLR,Brush#308B008B");
            FormulaData FILLRGNsl8 = FILLRGN(mx <= -7, mx, -7); FILLRGNsl8.SetAttrs("extendLR,Brush#308B008B");
            FormulaData FILLRGNsl9 = FILLRGN(mx <= -8, mx, -8); FILLRGNsl9.SetAttrs("extendLR,Brush#308B008B");
            // No layer at -10 is drawn, just as the positive stack stops at 9. A score of ±10 adds
            // no layer beyond those for ±9.
            FormulaData FILLRGNsl10 = FILLRGN(mx <= -9, mx, -9); FILLRGNsl10.SetAttrs("extendLR,Brush#308B008B");

            // The list of series that get drawn: the two score lines, the two gap fills, and the
            // ten positive and ten negative level fills. The intermediate bands, states and rank
            // terms are not in the list.
            return new FormulaPackage(new FormulaData[] { total, RT, FILLRGNdn, FILLRGNup, FILLRGNsg1, FILLRGNsg2, FILLRGNsg3,
                FILLRGNsg4, FILLRGNsg5, FILLRGNsg6, FILLRGNsg7, FILLRGNsg8, FILLRGNsg9, FILLRGNsg10,
                FILLRGNsl1, FILLRGNsl2, FILLRGNsl3, FILLRGNsl4, FILLRGNsl5, FILLRGNsl6, FILLRGNsl7,
                FILLRGNsl8, FILLRGNsl9, FILLRGNsl10 }, "");
        }
    }
}
