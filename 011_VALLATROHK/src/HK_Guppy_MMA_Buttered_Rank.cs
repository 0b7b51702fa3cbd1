/*
 * Smooths the midpoint of open and close into ten two-pole Butterworth lines: a fast group
 * (periods 3–12) and a slow group (periods 30–50). For each group it scores, bar by bar, the exact
 * vertical order of its five lines. A weight of +10 goes to shortest-period-on-top, −10 to the
 * full reverse, and listed orders in between get weights in between. The fast score is Total, the
 * slow score (weights times ten) is Totalb, and CombT adds them. Shaded regions are then built
 * around CombT and Totalb. Everything happens in one Run call, where each statement depends on
 * series built before it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator formula whose whole calculation lives in Run; the class declares no fields, so
    /// every Run call rebuilds all series from the provider it is handed.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Guppy_MMA_Buttered_Rank : FormulaBase
    {
        /// <summary>
        /// Name reported for the formula; Description below returns an empty string, so no extra
        /// text goes with it.
        /// </summary>
        public override string LongName => "Rank";

        public override string Description => "";

        /// <summary>
        /// Works on whole series: every comparison, IF, sum and fill below produces one value per
        /// bar, not a single flag. The steps are smoothing, two ranking blocks built from strict
        /// order chains, the combined line, and the fills. It returns Totalb, CombT and the 24 fill
        /// regions f, g and s1 to s22.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // OPEN and CLOSE below are base-class members read after this point, so the provider
            // is stored first; moving any series line above this assignment would read before the
            // provider for this run is set.
            DataProvider = DP;
            // Input is the bar midpoint (OPEN + CLOSE) / 2, e.g. open 100 and close 104 give 102.
            // Gd1 to Gd5 filter it with periods 3, 5, 8, 10 and 12 and form the fast group.
            FormulaData Gd1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3);
            Gd1.Name = "A1";
            Gd1.SetAttrs("width2,ColorBlue");
            FormulaData Gd2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5);
            Gd2.Name = "A2";
            Gd2.SetAttrs("width2,ColorBlue");
            FormulaData Gd3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
            Gd3.Name = "A3";
            Gd3.SetAttrs("width2,ColorBlue");
            FormulaData Gd4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10);
            Gd4.Name = "A4";
            Gd4.SetAttrs("width2,ColorBlue");
            FormulaData Gd5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
            Gd5.Name = "A5";
            Gd5.SetAttrs("width2,ColorBlue");
            // Slow group: the same midpoint input with periods 30, 35, 40, 45 and 50, named B1 to
            // B5 and styled red. These feed the b-suffixed ranking block further down.
            FormulaData Gd6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
            Gd6.Name = "B1";
            Gd6.SetAttrs("width2,ColorRed");
            FormulaData Gd7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35);
            Gd7.Name = "B2";
            Gd7.SetAttrs("width2,ColorRed");
            FormulaData Gd8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
            Gd8.Name = "B3";
            Gd8.SetAttrs("width2,ColorRed");
            FormulaData Gd9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
            Gd9.Name = "B4";
            Gd9.SetAttrs("width2,ColorRed");
            FormulaData Gd10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50);
            Gd10.Name = "B5";
            Gd10.SetAttrs("width2,ColorRed");
            // The ranking reads these SMA-named series, not the Gd variables. SMA1 to SMA5 follow
            // Gd1 to Gd5 in period order, so slot 1 is period 3 and slot 5 is period 12.
            // Reassigning a slot here changes which line every chain below compares.
            FormulaData SMA1 = (Gd1.Clone());
            SMA1.Name = "SMA1";
            FormulaData SMA2 = Gd2.Clone();
            SMA2.Name = "SMA2";
            FormulaData SMA3 = Gd3.Clone();
            SMA3.Name = "SMA3";
            FormulaData SMA4 = Gd4.Clone();
            SMA4.Name = "SMA4";
            FormulaData SMA5 = Gd5.Clone();
            SMA5.Name = "SMA5";
            // SMA1b to SMA5b follow Gd6 to Gd10 in the same way, from period 30 up to 50. Swapping
            // two of these assignments would change the score on every bar without any error.
            FormulaData SMA1b = Gd6.Clone();
            SMA1b.Name = "SMA1b";
            FormulaData SMA2b = Gd7.Clone();
            SMA2b.Name = "SMA2b";
            FormulaData SMA3b = Gd8.Clone();
            SMA3b.Name = "SMA3b";
            FormulaData SMA4b = Gd9.Clone();
            SMA4b.Name = "SMA4b";
            FormulaData SMA5b = Gd10.Clone();
            SMA5b.Name = "SMA5b";
            //logic
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            // Every comparison in the chains is strict. On a bar where any two of the five lines
            // are equal, one chain link is false, so all chains fail and that bar's ranking is 0.
            P10.Name = "P10";
            // Each condition in this block is a strict chain through all five fast lines, so it
            // holds only when they stand in exactly that order; IF then yields the weight or 0 per
            // bar. Each of the four P9 chains swaps one adjacent pair of P10's order. Con9A swaps
            // SMA4 and SMA5: values 9, 8, 7, 5, 6 for SMA1 to SMA5 satisfy it.
            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";
            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";
            // The four P9 orders differ from each other, so at most one holds on a bar and P9 is 9
            // or 0. Every P and M group below is summed the same way from its own chains.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";
            // The three P8 chains are all the ways to swap two non-overlapping adjacent pairs of
            // P10's order: 2–3 with 4–5 here, then 1–2 with 4–5, then 1–2 with 3–4.
            FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name = "Con8C";
            // The three P8 orders are distinct, so P8 is 8 on a bar matching one of them and 0
            // otherwise.
            FormulaData P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";
            // From P7 onward the code follows no stated pattern: each chain is one specific order
            // given its own weight. Moving a chain to another group changes the score only on bars
            // in that order. Con7A, for example, needs SMA5 to sit between SMA2 and SMA3.
            FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
            Con7F.Name = "Con7F";
            // Six weight-7 chains; a bar in none of these orders adds nothing here.
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";
            // Con6A example: SMA1 to SMA5 = 10, 11, 7, 6, 8 gives SMA2 > SMA1 > SMA5 > SMA3 >
            // SMA4, so Con6A is 6 and P6 is 6 on that bar.
            FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
            Con6G.Name = "Con6G";
            // Seven weight-6 chains are added; this group holds the most chains among P6 to P10.
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";
            // Weight-5 orders. Con5B, for example, puts SMA3 on top and the longest-period line
            // SMA4 or SMA5 at the bottom, and still scores positive because the short periods
            // lead.
            FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
            Con5F.Name = "Con5F";
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";
            // Con4A needs SMA5, the longest fast period, directly under SMA1. That one
            // displacement costs six points relative to P10.
            FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
            Con4D.Name = "Con4D";
            FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";
            // P3 has ten chains, the largest positive group alongside P1. Any order listed here
            // adds 3 to Total on bars where it holds.
            FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
            Con3C.Name = "Con3C";
            FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
            Con3D.Name = "Con3D";
            FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3E.Name = "Con3E";
            FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
            Con3F.Name = "Con3F";
            FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
            Con3G.Name = "Con3G";
            FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3H.Name = "Con3H";
            FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
            Con3I.Name = "Con3I";
            FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
            Con3J.Name = "Con3J";
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";
            // Con2A example: SMA1 to SMA5 = 8, 10, 7, 6, 9 gives SMA2 > SMA5 > SMA1 > SMA3 > SMA4,
            // so P2 is 2.
            FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
            Con2F.Name = "Con2F";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";
            // Lowest positive weight. These ten orders add 1 each and often place SMA1 below the
            // top, e.g. Con1A has SMA3 highest and SMA4 lowest.
            FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1D.Name = "Con1D";
            FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
            Con1E.Name = "Con1E";
            FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1F.Name = "Con1F";
            FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1G.Name = "Con1G";
            FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
            Con1H.Name = "Con1H";
            FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1I.Name = "Con1I";
            FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
            Con1J.Name = "Con1J";
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";
            // Negative weights start here. An order in an M group subtracts from Total, down to
            // M10 at −10 for the full reverse of P10.
            FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
            ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
            ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
            ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1J.Name = "ConM1J";
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";
            // Weight −2 chains. ConM2A, for example, has SMA5 on top and SMA3 at the bottom.
            FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
            ConM2F.Name = "ConM2F";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";
            // Ten chains at −3, matching P3 in size.
            FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
            ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
            ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
            ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
            ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
            ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
            ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3J.Name = "ConM3J";
            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";
            // Four chains at −4, matching P4 in size; each has SMA5 or SMA4 leading or SMA1 near
            // the bottom.
            FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
            ConM4D.Name = "ConM4D";
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";
            // Six chains at −5. ConM5A example: values 7, 3, 8, 5, 9 for SMA1 to SMA5 give SMA5 >
            // SMA3 > SMA1 > SMA4 > SMA2, so M5 is −5.
            FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
            ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
            ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
            ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
            ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
            ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
            ConM5F.Name = "ConM5F";
            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";
            // Seven chains at −6, as many as P6.
            FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
            ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
            ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
            ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
            ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
            ConM6G.Name = "ConM6G";
            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";
            // Six chains at −7, as many as P7.
            FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
            ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
            ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
            ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
            ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7F.Name = "ConM7F";
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";
            // The three M8 chains are the P8 chains read backwards, e.g. ConM8B (4, 5, 2, 3, 1)
            // reverses Con8A (1, 3, 2, 5, 4).
            FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8C.Name = "ConM8C";
            FormulaData M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";
            // The four M9 chains are the P9 chains read backwards: ConM9A reverses Con9D, ConM9B
            // Con9B, ConM9C Con9C, and ConM9D Con9A.
            FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
            ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
            ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9D.Name = "ConM9D";
            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";
            // The exact reverse of P10: longest fast period on top down to the shortest.
            FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            M10.Name = "M10";
            // Sum of all twenty groups. On a bar where one chain holds, Total equals that chain's
            // weight; with no matching order or any tie, it is 0. Example: SMA1 to SMA5 = 5, 4, 3,
            // 2, 1 gives P10 = 10, every other group 0, so Total is 10.
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,  ColorBlack");
            // The slow block repeats the fast block's chains in the same order over SMA1b to
            // SMA5b, with each weight multiplied by ten. Every weight is a multiple of 10, so
            // Totalb is always a multiple of 10, and a slow ranking step outweighs the whole fast
            // range.
            FormulaData P10b = IF(SMA1b > SMA2b & SMA2b > SMA3b & SMA3b > SMA4b & SMA4b > SMA5b, 100, 0);
            P10b.Name = "P10b";
            // Same single-adjacent-swap orders as Con9A to Con9D, worth 90 each.
            FormulaData Con9Ab = IF(SMA1b > SMA2b & SMA2b > SMA3b & SMA3b > SMA5b & SMA5b > SMA4b, 90, 0);
            Con9Ab.Name = "Con9Ab";
            FormulaData Con9Bb = IF(SMA1b > SMA3b & SMA3b > SMA2b & SMA2b > SMA4b & SMA4b > SMA5b, 90, 0);
            Con9Bb.Name = "Con9Bb";
            FormulaData Con9Cb = IF(SMA2b > SMA1b & SMA1b > SMA3b & SMA3b > SMA4b & SMA4b > SMA5b, 90, 0);
            Con9Cb.Name = "Con9Cb";
            FormulaData Con9Db = IF(SMA1b > SMA2b & SMA2b > SMA4b & SMA4b > SMA3b & SMA3b > SMA5b, 90, 0);
            Con9Db.Name = "Con9Db";
            // Same rule as P9: the four orders differ, so P9b is 90 or 0.
            FormulaData P9b = Con9Ab + Con9Bb + Con9Cb + Con9Db;
            P9b.Name = "P9b";
            FormulaData Con8Ab = IF(SMA1b > SMA3b & SMA3b > SMA2b & SMA2b > SMA5b & SMA5b > SMA4b, 80, 0);
            Con8Ab.Name = "Con8Ab";
            FormulaData Con8Bb = IF(SMA2b > SMA1b & SMA1b > SMA3b & SMA3b > SMA5b & SMA5b > SMA4b, 80, 0);
            Con8Bb.Name = "Con8Bb";
            FormulaData Con8Cb = IF(SMA2b > SMA1b & SMA1b > SMA4b & SMA4b > SMA3b & SMA3b > SMA5b, 80, 0);
            Con8Cb.Name = "Con8Cb";
            FormulaData P8b = Con8Ab + Con8Bb + Con8Cb;
            P8b.Name = "P8b";
            // Weight-70 chains match Con7A to Con7F order for order.
            FormulaData Con7Ab = IF(SMA1b > SMA2b & SMA2b > SMA5b & SMA5b > SMA3b & SMA3b > SMA4b, 70, 0);
            Con7Ab.Name = "Con7Ab";
            FormulaData Con7Bb = IF(SMA2b > SMA3b & SMA3b > SMA1b & SMA1b > SMA4b & SMA4b > SMA5b, 70, 0);
            Con7Bb.Name = "Con7Bb";
            FormulaData Con7Cb = IF(SMA3b > SMA1b & SMA1b > SMA2b & SMA2b > SMA4b & SMA4b > SMA5b, 70, 0);
            Con7Cb.Name = "Con7Cb";
            FormulaData Con7Db = IF(SMA1b > SMA2b & SMA2b > SMA4b & SMA4b > SMA5b & SMA5b > SMA3b, 70, 0);
            Con7Db.Name = "Con7Db";
            FormulaData Con7Eb = IF(SMA1b > SMA3b & SMA3b > SMA4b & SMA4b > SMA2b & SMA2b > SMA5b, 70, 0);
            Con7Eb.Name = "Con7Eb";
            FormulaData Con7Fb = IF(SMA1b > SMA4b & SMA4b > SMA2b & SMA2b > SMA3b & SMA3b > SMA5b, 70, 0);
            Con7Fb.Name = "Con7Fb";
            FormulaData P7b = Con7Ab + Con7Bb + Con7Cb + Con7Db + Con7Eb + Con7Fb;
            P7b.Name = "P7b";
            FormulaData Con6Ab = IF(SMA2b > SMA1b & SMA1b > SMA5b & SMA5b > SMA3b & SMA3b > SMA4b, 60, 0);
            Con6Ab.Name = "Con6Ab";
            FormulaData Con6Bb = IF(SMA2b > SMA3b & SMA3b > SMA1b & SMA1b > SMA5b & SMA5b > SMA4b, 60, 0);
            Con6Bb.Name = "Con6Bb";
            FormulaData Con6Cb = IF(SMA3b > SMA1b & SMA1b > SMA2b & SMA2b > SMA5b & SMA5b > SMA4b, 60, 0);
            Con6Cb.Name = "Con6Cb";
            FormulaData Con6Db = IF(SMA3b > SMA2b & SMA2b > SMA1b & SMA1b > SMA4b & SMA4b > SMA5b, 60, 0);
            Con6Db.Name = "Con6Db";
            FormulaData Con6Eb = IF(SMA1b > SMA2b & SMA2b > SMA5b & SMA5b > SMA4b & SMA4b > SMA3b, 60, 0);
            Con6Eb.Name = "Con6Eb";
            FormulaData Con6Fb = IF(SMA1b > SMA4b & SMA4b > SMA3b & SMA3b > SMA2b & SMA2b > SMA5b, 60, 0);
            Con6Fb.Name = "Con6Fb";
            FormulaData Con6Gb = IF(SMA2b > SMA1b & SMA1b > SMA4b & SMA4b > SMA5b & SMA5b > SMA3b, 60, 0);
            Con6Gb.Name = "Con6Gb";
            FormulaData P6b = Con6Ab + Con6Bb + Con6Cb + Con6Db + Con6Eb + Con6Fb + Con6Gb;
            P6b.Name = "P6b";
            FormulaData Con5Ab = IF(SMA1b > SMA3b & SMA3b > SMA5b & SMA5b > SMA2b & SMA2b > SMA4b, 50, 0);
            Con5Ab.Name = "Con5Ab";
            FormulaData Con5Bb = IF(SMA3b > SMA2b & SMA2b > SMA1b & SMA1b > SMA5b & SMA5b > SMA4b, 50, 0);
            Con5Bb.Name = "Con5Bb";
            FormulaData Con5Cb = IF(SMA2b > SMA1b & SMA1b > SMA5b & SMA5b > SMA4b & SMA4b > SMA3b, 50, 0);
            Con5Cb.Name = "Con5Cb";
            FormulaData Con5Db = IF(SMA3b > SMA1b & SMA1b > SMA4b & SMA4b > SMA2b & SMA2b > SMA5b, 50, 0);
            Con5Db.Name = "Con5Db";
            FormulaData Con5Eb = IF(SMA1b > SMA4b & SMA4b > SMA2b & SMA2b > SMA5b & SMA5b > SMA3b, 50, 0);
            Con5Eb.Name = "Con5Eb";
            FormulaData Con5Fb = IF(SMA2b > SMA4b & SMA4b > SMA1b & SMA1b > SMA3b & SMA3b > SMA5b, 50, 0);
            Con5Fb.Name = "Con5Fb";
            FormulaData P5b = Con5Ab + Con5Bb + Con5Cb + Con5Db + Con5Eb + Con5Fb;
            P5b.Name = "P5b";
            // Weight-40 chains match Con4A to Con4D.
            FormulaData Con4Ab = IF(SMA1b > SMA5b & SMA5b > SMA2b & SMA2b > SMA3b & SMA3b > SMA4b, 40, 0);
            Con4Ab.Name = "Con4Ab";
            FormulaData Con4Bb = IF(SMA1b > SMA3b & SMA3b > SMA4b & SMA4b > SMA5b & SMA5b > SMA2b, 40, 0);
            Con4Bb.Name = "Con4Bb";
            FormulaData Con4Cb = IF(SMA2b > SMA3b & SMA3b > SMA4b & SMA4b > SMA1b & SMA1b > SMA5b, 40, 0);
            Con4Cb.Name = "Con4Cb";
            FormulaData Con4Db = IF(SMA4b > SMA1b & SMA1b > SMA2b & SMA2b > SMA3b & SMA3b > SMA5b, 40, 0);
            Con4Db.Name = "Con4Db";
            FormulaData P4b = Con4Ab + Con4Bb + Con4Cb + Con4Db;
            P4b.Name = "P4b";
            FormulaData Con3Ab = IF(SMA1b > SMA5b & SMA5b > SMA3b & SMA3b > SMA2b & SMA2b > SMA4b, 30, 0);
            Con3Ab.Name = "Con3Ab";
            FormulaData Con3Bb = IF(SMA3b > SMA1b & SMA1b > SMA5b & SMA5b > SMA2b & SMA2b > SMA4b, 30, 0);
            Con3Bb.Name = "Con3Bb";
            FormulaData Con3Cb = IF(SMA1b > SMA5b & SMA5b > SMA2b & SMA2b > SMA4b & SMA4b > SMA3b, 30, 0);
            Con3Cb.Name = "Con3Cb";
            FormulaData Con3Db = IF(SMA1b > SMA3b & SMA3b > SMA5b & SMA5b > SMA4b & SMA4b > SMA2b, 30, 0);
            Con3Db.Name = "Con3Db";
            FormulaData Con3Eb = IF(SMA3b > SMA2b & SMA2b > SMA4b & SMA4b > SMA1b & SMA1b > SMA5b, 30, 0);
            Con3Eb.Name = "Con3Eb";
            FormulaData Con3Fb = IF(SMA1b > SMA4b & SMA4b > SMA3b & SMA3b > SMA5b & SMA5b > SMA2b, 30, 0);
            Con3Fb.Name = "Con3Fb";
            FormulaData Con3Gb = IF(SMA2b > SMA4b & SMA4b > SMA1b & SMA1b > SMA5b & SMA5b > SMA3b, 30, 0);
            Con3Gb.Name = "Con3Gb";
            FormulaData Con3Hb = IF(SMA2b > SMA4b & SMA4b > SMA3b & SMA3b > SMA1b & SMA1b > SMA5b, 30, 0);
            Con3Hb.Name = "Con3Hb";
            FormulaData Con3Ib = IF(SMA4b > SMA1b & SMA1b > SMA3b & SMA3b > SMA2b & SMA2b > SMA5b, 30, 0);
            Con3Ib.Name = "Con3Ib";
            FormulaData Con3Jb = IF(SMA4b > SMA2b & SMA2b > SMA1b & SMA1b > SMA3b & SMA3b > SMA5b, 30, 0);
            Con3Jb.Name = "Con3Jb";
            // Ten chains at 30, the counterpart of P3.
            FormulaData P3b = Con3Ab + Con3Bb + Con3Cb + Con3Db + Con3Eb + Con3Fb + Con3Gb + Con3Hb + Con3Ib + Con3Jb;
            P3b.Name = "P3b";
            FormulaData Con2Ab = IF(SMA2b > SMA5b & SMA5b > SMA1b & SMA1b > SMA3b & SMA3b > SMA4b, 20, 0);
            Con2Ab.Name = "Con2Ab";
            FormulaData Con2Bb = IF(SMA2b > SMA3b & SMA3b > SMA5b & SMA5b > SMA1b & SMA1b > SMA4b, 20, 0);
            Con2Bb.Name = "Con2Bb";
            FormulaData Con2Cb = IF(SMA3b > SMA1b & SMA1b > SMA4b & SMA4b > SMA5b & SMA5b > SMA2b, 20, 0);
            Con2Cb.Name = "Con2Cb";
            FormulaData Con2Db = IF(SMA1b > SMA4b & SMA4b > SMA5b & SMA5b > SMA2b & SMA2b > SMA3b, 20, 0);
            Con2Db.Name = "Con2Db";
            FormulaData Con2Eb = IF(SMA3b > SMA4b & SMA4b > SMA1b & SMA1b > SMA2b & SMA2b > SMA5b, 20, 0);
            Con2Eb.Name = "Con2Eb";
            FormulaData Con2Fb = IF(SMA4b > SMA1b & SMA1b > SMA2b & SMA2b > SMA5b & SMA5b > SMA3b, 20, 0);
            Con2Fb.Name = "Con2Fb";
            FormulaData P2b = Con2Ab + Con2Bb + Con2Cb + Con2Db + Con2Eb + Con2Fb;
            P2b.Name = "P2b";
            FormulaData Con1Ab = IF(SMA3b > SMA2b & SMA2b > SMA5b & SMA5b > SMA1b & SMA1b > SMA4b, 10, 0);
            Con1Ab.Name = "Con1Ab";
            FormulaData Con1Bb = IF(SMA1b > SMA5b & SMA5b > SMA3b & SMA3b > SMA4b & SMA4b > SMA2b, 10, 0);
            Con1Bb.Name = "Con1Bb";
            FormulaData Con1Cb = IF(SMA2b > SMA5b & SMA5b > SMA1b & SMA1b > SMA4b & SMA4b > SMA3b, 10, 0);
            Con1Cb.Name = "Con1Cb";
            FormulaData Con1Db = IF(SMA3b > SMA1b & SMA1b > SMA5b & SMA5b > SMA4b & SMA4b > SMA2b, 10, 0);
            Con1Db.Name = "Con1Db";
            FormulaData Con1Eb = IF(SMA1b > SMA5b & SMA5b > SMA4b & SMA4b > SMA2b & SMA2b > SMA3b, 10, 0);
            Con1Eb.Name = "Con1Eb";
            FormulaData Con1Fb = IF(SMA1b > SMA4b & SMA4b > SMA5b & SMA5b > SMA3b & SMA3b > SMA2b, 10, 0);
            Con1Fb.Name = "Con1Fb";
            FormulaData Con1Gb = IF(SMA3b > SMA4b & SMA4b > SMA2b & SMA2b > SMA1b & SMA1b > SMA5b, 10, 0);
            Con1Gb.Name = "Con1Gb";
            FormulaData Con1Hb = IF(SMA4b > SMA2b & SMA2b > SMA1b & SMA1b > SMA5b & SMA5b > SMA3b, 10, 0);
            Con1Hb.Name = "Con1Hb";
            FormulaData Con1Ib = IF(SMA4b > SMA2b & SMA2b > SMA3b & SMA3b > SMA1b & SMA1b > SMA5b, 10, 0);
            Con1Ib.Name = "Con1Ib";
            FormulaData Con1Jb = IF(SMA4b > SMA3b & SMA3b > SMA1b & SMA1b > SMA2b & SMA2b > SMA5b, 10, 0);
            Con1Jb.Name = "Con1Jb";
            FormulaData P1b = Con1Ab + Con1Bb + Con1Cb + Con1Db + Con1Eb + Con1Fb + Con1Gb + Con1Hb + Con1Ib + Con1Jb;
            P1b.Name = "P1b";
            // Negative slow weights start here at −10, so one M1b match cancels a full P10 in the
            // fast block once the two totals are added.
            FormulaData ConM1Ab = IF(SMA5b > SMA1b & SMA1b > SMA3b & SMA3b > SMA2b & SMA2b > SMA4b, -10, 0);
            ConM1Ab.Name = "ConM1Ab";
            FormulaData ConM1Bb = IF(SMA5b > SMA2b & SMA2b > SMA1b & SMA1b > SMA3b & SMA3b > SMA4b, -10, 0);
            ConM1Bb.Name = "ConM1Bb";
            FormulaData ConM1Cb = IF(SMA3b > SMA5b & SMA5b > SMA1b & SMA1b > SMA2b & SMA2b > SMA4b, -10, 0);
            ConM1Cb.Name = "ConM1Cb";
            FormulaData ConM1Db = IF(SMA5b > SMA1b & SMA1b > SMA2b & SMA2b > SMA4b & SMA4b > SMA3b, -10, 0);
            ConM1Db.Name = "ConM1Db";
            FormulaData ConM1Eb = IF(SMA2b > SMA3b & SMA3b > SMA5b & SMA5b > SMA4b & SMA4b > SMA1b, -10, 0);
            ConM1Eb.Name = "ConM1Eb";
            FormulaData ConM1Fb = IF(SMA3b > SMA2b & SMA2b > SMA4b & SMA4b > SMA5b & SMA5b > SMA1b, -10, 0);
            ConM1Fb.Name = "ConM1Fb";
            FormulaData ConM1Gb = IF(SMA2b > SMA4b & SMA4b > SMA5b & SMA5b > SMA1b & SMA1b > SMA3b, -10, 0);
            ConM1Gb.Name = "ConM1Gb";
            FormulaData ConM1Hb = IF(SMA2b > SMA4b & SMA4b > SMA3b & SMA3b > SMA5b & SMA5b > SMA1b, -10, 0);
            ConM1Hb.Name = "ConM1Hb";
            FormulaData ConM1Ib = IF(SMA3b > SMA4b & SMA4b > SMA1b & SMA1b > SMA5b & SMA5b > SMA2b, -10, 0);
            ConM1Ib.Name = "ConM1Ib";
            FormulaData ConM1Jb = IF(SMA4b > SMA1b & SMA1b > SMA5b & SMA5b > SMA2b & SMA2b > SMA3b, -10, 0);
            ConM1Jb.Name = "ConM1Jb";
            FormulaData M1b = ConM1Ab + ConM1Bb + ConM1Cb + ConM1Db + ConM1Eb + ConM1Fb + ConM1Gb + ConM1Hb + ConM1Ib + ConM1Jb;
            M1b.Name = "M1b";
            FormulaData ConM2Ab = IF(SMA5b > SMA2b & SMA2b > SMA1b & SMA1b > SMA4b & SMA4b > SMA3b, -20, 0);
            ConM2Ab.Name = "ConM2Ab";
            FormulaData ConM2Bb = IF(SMA3b > SMA5b & SMA5b > SMA2b & SMA2b > SMA1b & SMA1b > SMA4b, -20, 0);
            ConM2Bb.Name = "ConM2Bb";
            FormulaData ConM2Cb = IF(SMA3b > SMA2b & SMA2b > SMA5b & SMA5b > SMA4b & SMA4b > SMA1b, -20, 0);
            ConM2Cb.Name = "ConM2Cb";
            FormulaData ConM2Db = IF(SMA2b > SMA5b & SMA5b > SMA4b & SMA4b > SMA1b & SMA1b > SMA3b, -20, 0);
            ConM2Db.Name = "ConM2Db";
            FormulaData ConM2Eb = IF(SMA4b > SMA1b & SMA1b > SMA5b & SMA5b > SMA3b & SMA3b > SMA2b, -20, 0);
            ConM2Eb.Name = "ConM2Eb";
            FormulaData ConM2Fb = IF(SMA4b > SMA3b & SMA3b > SMA1b & SMA1b > SMA5b & SMA5b > SMA2b, -20, 0);
            ConM2Fb.Name = "ConM2Fb";
            FormulaData M2b = ConM2Ab + ConM2Bb + ConM2Cb + ConM2Db + ConM2Eb + ConM2Fb;
            M2b.Name = "M2b";
            FormulaData ConM3Ab = IF(SMA5b > SMA2b & SMA2b > SMA3b & SMA3b > SMA1b & SMA1b > SMA4b, -30, 0);
            ConM3Ab.Name = "ConM3Ab";
            FormulaData ConM3Bb = IF(SMA5b > SMA3b & SMA3b > SMA1b & SMA1b > SMA2b & SMA2b > SMA4b, -30, 0);
            ConM3Bb.Name = "ConM3Bb";
            FormulaData ConM3Cb = IF(SMA5b > SMA1b & SMA1b > SMA3b & SMA3b > SMA4b & SMA4b > SMA2b, -30, 0);
            ConM3Cb.Name = "ConM3Cb";
            FormulaData ConM3Db = IF(SMA2b > SMA5b & SMA5b > SMA3b & SMA3b > SMA4b & SMA4b > SMA1b, -30, 0);
            ConM3Db.Name = "ConM3Db";
            FormulaData ConM3Eb = IF(SMA3b > SMA5b & SMA5b > SMA1b & SMA1b > SMA4b & SMA4b > SMA2b, -30, 0);
            ConM3Eb.Name = "ConM3Eb";
            FormulaData ConM3Fb = IF(SMA5b > SMA1b & SMA1b > SMA4b & SMA4b > SMA2b & SMA2b > SMA3b, -30, 0);
            ConM3Fb.Name = "ConM3Fb";
            FormulaData ConM3Gb = IF(SMA2b > SMA4b & SMA4b > SMA5b & SMA5b > SMA3b & SMA3b > SMA1b, -30, 0);
            ConM3Gb.Name = "ConM3Gb";
            FormulaData ConM3Hb = IF(SMA3b > SMA4b & SMA4b > SMA2b & SMA2b > SMA5b & SMA5b > SMA1b, -30, 0);
            ConM3Hb.Name = "ConM3Hb";
            FormulaData ConM3Ib = IF(SMA4b > SMA2b & SMA2b > SMA5b & SMA5b > SMA1b & SMA1b > SMA3b, -30, 0);
            ConM3Ib.Name = "ConM3Ib";
            FormulaData ConM3Jb = IF(SMA4b > SMA2b & SMA2b > SMA3b & SMA3b > SMA5b & SMA5b > SMA1b, -30, 0);
            ConM3Jb.Name = "ConM3Jb";
            FormulaData M3b = ConM3Ab + ConM3Bb + ConM3Cb + ConM3Db + ConM3Eb + ConM3Fb + ConM3Gb + ConM3Hb + ConM3Ib + ConM3Jb;
            M3b.Name = "M3b";
            // −40 chains match ConM4A to ConM4D order for order.
            FormulaData ConM4Ab = IF(SMA5b > SMA3b & SMA3b > SMA2b & SMA2b > SMA1b & SMA1b > SMA4b, -40, 0);
            ConM4Ab.Name = "ConM4Ab";
            FormulaData ConM4Bb = IF(SMA5b > SMA1b & SMA1b > SMA4b & SMA4b > SMA3b & SMA3b > SMA2b, -40, 0);
            ConM4Bb.Name = "ConM4Bb";
            FormulaData ConM4Cb = IF(SMA2b > SMA5b & SMA5b > SMA4b & SMA4b > SMA3b & SMA3b > SMA1b, -40, 0);
            ConM4Cb.Name = "ConM4Cb";
            FormulaData ConM4Db = IF(SMA4b > SMA3b & SMA3b > SMA2b & SMA2b > SMA5b & SMA5b > SMA1b, -40, 0);
            ConM4Db.Name = "ConM4Db";
            FormulaData M4b = ConM4Ab + ConM4Bb + ConM4Cb + ConM4Db;
            M4b.Name = "M4b";
            FormulaData ConM5Ab = IF(SMA5b > SMA3b & SMA3b > SMA1b & SMA1b > SMA4b & SMA4b > SMA2b, -50, 0);
            ConM5Ab.Name = "ConM5Ab";
            FormulaData ConM5Bb = IF(SMA3b > SMA5b & SMA5b > SMA2b & SMA2b > SMA4b & SMA4b > SMA1b, -50, 0);
            ConM5Bb.Name = "ConM5Bb";
            FormulaData ConM5Cb = IF(SMA5b > SMA2b & SMA2b > SMA4b & SMA4b > SMA1b & SMA1b > SMA3b, -50, 0);
            ConM5Cb.Name = "ConM5Cb";
            FormulaData ConM5Db = IF(SMA3b > SMA4b & SMA4b > SMA5b & SMA5b > SMA1b & SMA1b > SMA2b, -50, 0);
            ConM5Db.Name = "ConM5Db";
            FormulaData ConM5Eb = IF(SMA4b > SMA5b & SMA5b > SMA1b & SMA1b > SMA2b & SMA2b > SMA3b, -50, 0);
            ConM5Eb.Name = "ConM5Eb";
            FormulaData ConM5Fb = IF(SMA4b > SMA2b & SMA2b > SMA5b & SMA5b > SMA3b & SMA3b > SMA1b, -50, 0);
            ConM5Fb.Name = "ConM5Fb";
            FormulaData M5b = ConM5Ab + ConM5Bb + ConM5Cb + ConM5Db + ConM5Eb + ConM5Fb;
            M5b.Name = "M5b";
            FormulaData ConM6Ab = IF(SMA5b > SMA2b & SMA2b > SMA3b & SMA3b > SMA4b & SMA4b > SMA1b, -60, 0);
            ConM6Ab.Name = "ConM6Ab";
            FormulaData ConM6Bb = IF(SMA3b > SMA5b & SMA5b > SMA4b & SMA4b > SMA1b & SMA1b > SMA2b, -60, 0);
            ConM6Bb.Name = "ConM6Bb";
            FormulaData ConM6Cb = IF(SMA3b > SMA4b & SMA4b > SMA5b & SMA5b > SMA2b & SMA2b > SMA1b, -60, 0);
            ConM6Cb.Name = "ConM6Cb";
            FormulaData ConM6Db = IF(SMA5b > SMA4b & SMA4b > SMA1b & SMA1b > SMA2b & SMA2b > SMA3b, -60, 0);
            ConM6Db.Name = "ConM6Db";
            FormulaData ConM6Eb = IF(SMA4b > SMA5b & SMA5b > SMA1b & SMA1b > SMA3b & SMA3b > SMA2b, -60, 0);
            ConM6Eb.Name = "ConM6Eb";
            FormulaData ConM6Fb = IF(SMA4b > SMA3b & SMA3b > SMA5b & SMA5b > SMA1b & SMA1b > SMA2b, -60, 0);
            ConM6Fb.Name = "ConM6Fb";
            FormulaData ConM6Gb = IF(SMA4b > SMA5b & SMA5b > SMA2b & SMA2b > SMA1b & SMA1b > SMA3b, -60, 0);
            ConM6Gb.Name = "ConM6Gb";
            FormulaData M6b = ConM6Ab + ConM6Bb + ConM6Cb + ConM6Db + ConM6Eb + ConM6Fb + ConM6Gb;
            M6b.Name = "M6b";
            FormulaData ConM7Ab = IF(SMA5b > SMA3b & SMA3b > SMA2b & SMA2b > SMA4b & SMA4b > SMA1b, -70, 0);
            ConM7Ab.Name = "ConM7Ab";
            FormulaData ConM7Bb = IF(SMA5b > SMA2b & SMA2b > SMA4b & SMA4b > SMA3b & SMA3b > SMA1b, -70, 0);
            ConM7Bb.Name = "ConM7Bb";
            FormulaData ConM7Cb = IF(SMA3b > SMA5b & SMA5b > SMA4b & SMA4b > SMA2b & SMA2b > SMA1b, -70, 0);
            ConM7Cb.Name = "ConM7Cb";
            FormulaData ConM7Db = IF(SMA5b > SMA4b & SMA4b > SMA1b & SMA1b > SMA3b & SMA3b > SMA2b, -70, 0);
            ConM7Db.Name = "ConM7Db";
            FormulaData ConM7Eb = IF(SMA5b > SMA4b & SMA4b > SMA2b & SMA2b > SMA1b & SMA1b > SMA3b, -70, 0);
            ConM7Eb.Name = "ConM7Eb";
            FormulaData ConM7Fb = IF(SMA4b > SMA3b & SMA3b > SMA5b & SMA5b > SMA2b & SMA2b > SMA1b, -70, 0);
            ConM7Fb.Name = "ConM7Fb";
            FormulaData M7b = ConM7Ab + ConM7Bb + ConM7Cb + ConM7Db + ConM7Eb + ConM7Fb;
            M7b.Name = "M7b";
            FormulaData ConM8Ab = IF(SMA5b > SMA3b & SMA3b > SMA4b & SMA4b > SMA1b & SMA1b > SMA2b, -80, 0);
            ConM8Ab.Name = "ConM8Ab";
            FormulaData ConM8Bb = IF(SMA4b > SMA5b & SMA5b > SMA2b & SMA2b > SMA3b & SMA3b > SMA1b, -80, 0);
            ConM8Bb.Name = "ConM8Bb";
            FormulaData ConM8Cb = IF(SMA4b > SMA5b & SMA5b > SMA3b & SMA3b > SMA1b & SMA1b > SMA2b, -80, 0);
            ConM8Cb.Name = "ConM8Cb";
            FormulaData M8b = ConM8Ab + ConM8Bb + ConM8Cb;
            M8b.Name = "M8b";
            // Reverses of the P9b chains, at −90 each.
            FormulaData ConM9Ab = IF(SMA5b > SMA3b & SMA3b > SMA4b & SMA4b > SMA2b & SMA2b > SMA1b, -90, 0);
            ConM9Ab.Name = "ConM9Ab";
            FormulaData ConM9Bb = IF(SMA5b > SMA4b & SMA4b > SMA2b & SMA2b > SMA3b & SMA3b > SMA1b, -90, 0);
            ConM9Bb.Name = "ConM9Bb";
            FormulaData ConM9Cb = IF(SMA5b > SMA4b & SMA4b > SMA3b & SMA3b > SMA1b & SMA1b > SMA2b, -90, 0);
            ConM9Cb.Name = "ConM9Cb";
            FormulaData ConM9Db = IF(SMA4b > SMA5b & SMA5b > SMA3b & SMA3b > SMA2b & SMA2b > SMA1b, -90, 0);
            ConM9Db.Name = "ConM9Db";
            FormulaData M9b = ConM9Ab + ConM9Bb + ConM9Cb + ConM9Db;
            M9b.Name = "M9b";
            // Full reverse of P10b: longest slow period on top, worth −100.
            FormulaData M10b = IF(SMA5b > SMA4b & SMA4b > SMA3b & SMA3b > SMA2b & SMA2b > SMA1b, -100, 0);
            M10b.Name = "M10b";
            // Sum of all slow groups. On a bar where one chain holds, it equals that weight; ties
            // or unlisted orders give 0. Example: SMA1b to SMA5b rising from 30 to 50 in period
            // order (SMA5b highest) gives M10b, so Totalb is −100.
            FormulaData Totalb = P10b + P9b + P8b + P7b + P6b + P5b + P4b + P3b + P2b + P1b + M10b + M9b + M8b + M7b + M6b + M5b + M4b + M3b + M2b + M1b;
            Totalb.Name = "Totalb";
            Totalb.SetAttrs("Width2,ColorRed");
            // Puts the fast score on top of the slow one. Example: Totalb 60 and Total −4 give
            // CombT 56. The gap between CombT and Totalb is always Total itself.
            FormulaData CombT = Total + Totalb;
            CombT.Name = "CombT";
            CombT.SetAttrs("width2,ColorBlack");
            // CombT > Totalb holds exactly when Total > 0, so f shades between the two lines where
            // the fast ranking is positive. Example: Totalb −30 and Total 7 give CombT −23, filled
            // between −23 and −30.
            FormulaData f = FILLRGN(CombT > Totalb, CombT, Totalb);
            f.SetAttrs("Brush#FF00FFFF");
            // The mirror case: g shades where Total < 0. Bars with Total exactly 0 match neither
            // condition and get no fill between the lines.
            FormulaData g = FILLRGN((CombT < Totalb), CombT, Totalb);
            g.SetAttrs("Brush#FFFF00FF");
            // MNR is the lower of the two plotted lines on each bar. The positive bands key off
            // it, so they shade only while both lines are at or above a level.
            FormulaData MNR = MIN(Totalb, CombT);
            MNR.Name = "MNR";
            // MXR is the higher line. The negative bands key off it, so both lines must be at or
            // below a level before it shades.
            FormulaData MXR = MAX(Totalb, CombT);
            MXR.Name = "MXR";
            // Eleven fills at levels 100, 90 … 0, each from the level up to MNR while MNR is at or
            // above it, all with one brush. They overlap, so shading stacks toward the line. With
            // MNR = 55, s6 to s11 fire: the strip from 50 to 55 is painted six times, 0 to 10 only
            // once.
            FormulaData s1 = FILLRGN((MNR >= 100), MNR, 100);
            s1.SetAttrs("Brush#30008000");
            FormulaData s2 = FILLRGN((MNR >= 90), MNR, 90);
            s2.SetAttrs("Brush#30008000");
            FormulaData s3 = FILLRGN((MNR >= 80), MNR, 80);
            s3.SetAttrs("Brush#30008000");
            FormulaData s4 = FILLRGN((MNR >= 70), MNR, 70);
            s4.SetAttrs("Brush#30008000");
            FormulaData s5 = FILLRGN((MNR >= 60), MNR, 60);
            s5.SetAttrs("Brush#30008000");
            FormulaData s6 = FILLRGN((MNR >= 50), MNR, 50);
            s6.SetAttrs("Brush#30008000");
            FormulaData s7 = FILLRGN((MNR >= 40), MNR, 40);
            s7.SetAttrs("Brush#30008000");
            FormulaData s8 = FILLRGN((MNR >= 30), MNR, 30);
            s8.SetAttrs("Brush#30008000");
            FormulaData s9 = FILLRGN((MNR >= 20), MNR, 20);
            s9.SetAttrs("Brush#30008000");
            FormulaData s10 = FILLRGN((MNR >= 10), MNR, 10);
            s10.SetAttrs("Brush#30008000");
            // Equality counts, so a bar with MNR exactly on a level, here 0, fires that fill with
            // zero height; the same applies to s1 at exactly 100.
            FormulaData s11 = FILLRGN((MNR >= 0), MNR, 0);
            s11.SetAttrs("Brush#30008000");
            // Negative bands mirror the positive ones: s12 to s22 fill from each level 0, −10 …
            // −100 down to MXR while MXR is at or below it. Example: Totalb −40 and Total −6 give
            // MXR −40, so s12 to s16 fire and s16 has zero height.
            FormulaData s12 = FILLRGN((MXR <= 0), MXR, 0);
            s12.SetAttrs("Brush#308B008B");
            FormulaData s13 = FILLRGN((MXR <= -10), MXR, -10);
            s13.SetAttrs("Brush#308B008B");
            FormulaData s14 = FILLRGN((MXR <= -20), MXR, -20);
            s14.SetAttrs("Brush#308B008B");
            FormulaData s15 = FILLRGN((MXR <= -30), MXR, -30);
            s15.SetAttrs("Brush#308B008B");
            FormulaData s16 = FILLRGN((MXR <= -40), MXR, -40);
            s16.SetAttrs("Brush#308B008B");
            FormulaData s17 = FILLRGN((MXR <= -50), MXR, -50);
            s17.SetAttrs("Brush#308B008B");
            FormulaData s18 = FILLRGN((MXR <= -60), MXR, -60);
            s18.SetAttrs("Brush#308B008B");
            FormulaData s19 = FILLRGN((MXR <= -70), MXR, -70);
            s19.SetAttrs("Brush#308B008B");
            FormulaData s20 = FILLRGN((MXR <= -80), MXR, -80);
            s20.SetAttrs("Brush#308B008B");
            FormulaData s21 = FILLRGN((MXR <= -90), MXR, -90);
            s21.SetAttrs("Brush#308B008B");
            // When the two lines straddle zero, MNR < 0 stops every positive band and MXR > 0
            // stops every negative band. Those bars get only the f or g fill.
            FormulaData s22 = FILLRGN((MXR <= -100), MXR, -100);
            s22.SetAttrs("Brush#308B008B");
            // Turns off value text for the two output lines; the fills carry no names, so only
            // these two series are set.
            SETTEXTVISIBLE(Totalb, false);
            SETTEXTVISIBLE(CombT, false);
            // Only these series are handed back: Totalb and CombT as lines, then the 24 fills. The
            // filter lines, Total, MNR and MXR feed them but are not in the package, and the empty
            // string gives the package no extra text.
            return new FormulaPackage(new FormulaData[] { Totalb, CombT,
                                                   f, g, s1, s2, s3, s4, s5, s6, s7, s8, s9, s10, s11, s12, s13, s14, s15, s16, s17, s18, s19, s20, s21, s22 }, "");
        }
    }
}
