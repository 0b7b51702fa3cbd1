/*
 * Scores how five weighted moving averages of each bar's mean price are ordered, then turns that
 * score into six tiered volatility stops and a signed point score. Run does everything in one
 * pass. It builds the price series and the five averages, and sums the ordering conditions into
 * Total. It then takes the 20-bar mean and deviation of the two-bar range, which set six stop
 * levels on the side given by Total's sign. Finally it scores the bar against those stops as
 * PS1–PS6 and adds shaded bands. Run reads only the parameter fields N1–N5 and the data provider
 * it assigns first.
 */
using JalveVel.Edge;
using Scripting = JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator listed under the "HK" category; its whole calculation lives in Run, and its only
    /// configuration is the five period fields.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Dev_Stop_w_5_Weighted_MA_Rank_w_PointScore : Scripting.FormulaBase
    {
        /// <summary>
        /// Periods for SMA1–SMA5 in that order. The scoring rewards SMA1 &gt; SMA2 &gt; … &gt;
        /// SMA5, so a high score means short-over-long alignment only while N1 &lt; N2 &lt; N3 &lt;
        /// N4 &lt; N5. The defaults 3, 5, 8, 13, 21 keep that order, but nothing here enforces it.
        /// </summary>
        public double N1, N2, N3, N4, N5;

        /// <summary>
        /// Registers N1–N5 by name with 3, 5, 8, 13 and 21 as their first values, followed by 0 and
        /// an upper value. Run later reads the matching public fields as the averaging periods.
        /// </summary>
        public HK_Dev_Stop_w_5_Weighted_MA_Rank_w_PointScore()
        {
            AddParam("N1", "3", "0", "100", "");
            AddParam("N2", "5", "0", "200", "");
            AddParam("N3", "8", "0", "300", "");
            AddParam("N4", "13", "0", "400", "");
            AddParam("N5", "21", "0", "300", "");
        }
        /// <summary>
        /// Builds every series bar by bar through the formula operators, so each IF, comparison and
        /// sum below is evaluated per bar rather than once. It returns only the point scores and
        /// their fill bands; the averages, Total and stop levels stay internal.
        /// </summary>
        public override Scripting.FormulaPackage Run(Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before O, H, L and C are read on the next line, so that every series below
            // comes from this provider's bars.
            DataProvider = DP;
            // Mean of the four prices per bar. For example, O=10, H=12, L=9 and C=11 give 42 / 4 =
            // 10.5.
            Scripting.FormulaData Price = (O + H + L + C) / 4.0;
            Price.Name = "Price";
            // All five averages use the same Price series and differ only in period, so on each
            // bar their relative order is what the scoring below tests.
            Scripting.FormulaData SMA1 = WEIGHTEDMA(Price, N1);
            SMA1.Name = "SMA1";
            Scripting.FormulaData SMA2 = WEIGHTEDMA(Price, N2);
            SMA2.Name = "SMA2";
            Scripting.FormulaData SMA3 = WEIGHTEDMA(Price, N3);
            SMA3.Name = "SMA3";
            Scripting.FormulaData SMA4 = WEIGHTEDMA(Price, N4);
            SMA4.Name = "SMA4";
            Scripting.FormulaData SMA5 = WEIGHTEDMA(Price, N5);
            SMA5.Name = "SMA5";

            // Each condition below is one complete strict ordering of the five averages and yields
            // its points or 0. Because the comparisons are strict, a bar where any two averages
            // are equal matches no condition and adds nothing. P10 is the fully stacked order,
            // SMA1 highest through SMA5 lowest.
            Scripting.FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            P10.Name = "P10";

            // Orderings one step away from full alignment score 9. Here SMA4 and SMA5 are swapped
            // at the bottom of the order.
            Scripting.FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";
            Scripting.FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";
            Scripting.FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";
            Scripting.FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";
           
            // The group sum is 9 when one of these orderings holds. It is 0 otherwise, since one
            // bar has only one strict ordering.
            Scripting.FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";

            // The lower positive groups follow the same pattern. Each condition names one
            // ordering, and the group's point value applies only when the averages sit in exactly
            // that sequence.
            Scripting.FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name = "Con8A";
            Scripting.FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name = "Con8B";
            Scripting.FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name = "Con8C";

            Scripting.FormulaData P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";

            Scripting.FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
            Con7A.Name = "Con7A";
            Scripting.FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7B.Name = "Con7B";
            Scripting.FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7C.Name = "Con7C";
            Scripting.FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
            Con7D.Name = "Con7D";
            Scripting.FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
            Con7E.Name = "Con7E";
            Scripting.FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
            Con7F.Name = "Con7F";

            Scripting.FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";

            Scripting.FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
            Con6A.Name = "Con6A";
            Scripting.FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6B.Name = "Con6B";
            Scripting.FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6C.Name = "Con6C";
            Scripting.FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
            Con6D.Name = "Con6D";
            Scripting.FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
            Con6E.Name = "Con6E";
            Scripting.FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
            Con6F.Name = "Con6F";
            Scripting.FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
            Con6G.Name = "Con6G";

            Scripting.FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";


            Scripting.FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
            Con5A.Name = "Con5A";
            Scripting.FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
            Con5B.Name = "Con5B";
            Scripting.FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
            Con5C.Name = "Con5C";
            Scripting.FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
            Con5D.Name = "Con5D";
            Scripting.FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
            Con5E.Name = "Con5E";
            Scripting.FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
            Con5F.Name = "Con5F";           
            
            Scripting.FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";

            Scripting.FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4A.Name = "Con4A";
            Scripting.FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
            Con4B.Name = "Con4B";
            Scripting.FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
            Con4C.Name = "Con4C";
            Scripting.FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
            Con4D.Name = "Con4D";
            
            Scripting.FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";

            // Score 3 covers ten orderings, the most of any positive group alongside score 1. The
            // tiers are not equal in size.
            Scripting.FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3A.Name = "Con3A";
            Scripting.FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3B.Name = "Con3B";
            Scripting.FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
            Con3C.Name = "Con3C";
            Scripting.FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
            Con3D.Name = "Con3D";
            Scripting.FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3E.Name = "Con3E";
            Scripting.FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
            Con3F.Name = "Con3F";
            Scripting.FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
            Con3G.Name = "Con3G";
            Scripting.FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3H.Name = "Con3H";
            Scripting.FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
            Con3I.Name = "Con3I";
            Scripting.FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
            Con3J.Name = "Con3J";

            Scripting.FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";

            Scripting.FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
            Con2A.Name = "Con2A";
            Scripting.FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2B.Name = "Con2B";
            Scripting.FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
            Con2C.Name = "Con2C";
            Scripting.FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2D.Name = "Con2D";
            Scripting.FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
            Con2E.Name = "Con2E";
            Scripting.FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
            Con2F.Name = "Con2F";

            Scripting.FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";

            // The score-1 group is the last positive tier. Below it, the M groups assign negative
            // points down to -10.
            Scripting.FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1A.Name = "Con1A";
            Scripting.FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1B.Name = "Con1B";
            Scripting.FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
            Con1C.Name = "Con1C";
            Scripting.FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1D.Name = "Con1D";
            Scripting.FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
            Con1E.Name = "Con1E";
            Scripting.FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1F.Name = "Con1F";
            Scripting.FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1G.Name = "Con1G";
            Scripting.FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
            Con1H.Name = "Con1H";
            Scripting.FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1I.Name = "Con1I";
            Scripting.FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
            Con1J.Name = "Con1J";

            Scripting.FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";
            
            // The negative groups often mirror the positive ones: reversing an ordering gives the
            // matching negative score. For example, M9D's 4>5>3>2>1 is Con9A's 1>2>3>5>4 read
            // backwards, and M10 is the reverse of P10.
            Scripting.FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1A.Name = "ConM1A";
            Scripting.FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
            ConM1B.Name = "ConM1B";
            Scripting.FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1C.Name = "ConM1C";
            Scripting.FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
            ConM1D.Name = "ConM1D";
            Scripting.FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1E.Name = "ConM1E";
            Scripting.FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1F.Name = "ConM1F";
            Scripting.FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
            ConM1G.Name = "ConM1G";
            Scripting.FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1H.Name = "ConM1H";
            Scripting.FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
            ConM1I.Name = "ConM1I";
            Scripting.FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1J.Name = "ConM1J";

            // With M1, the negative side matches the positive side in size: 57 conditions each.
            // That makes 114 conditions against the 120 possible orderings of five values, so at
            // least six strict orderings score 0.
            Scripting.FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";

            Scripting.FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
            ConM2A.Name = "ConM2A";
            Scripting.FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
            ConM2B.Name = "ConM2B";
            Scripting.FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2C.Name = "ConM2C";
            Scripting.FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            Scripting.FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2E.Name = "ConM2E";
            Scripting.FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
            ConM2F.Name = "ConM2F";

            Scripting.FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";

            Scripting.FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
            ConM3A.Name = "ConM3A";
            Scripting.FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
            ConM3B.Name = "ConM3B";
            Scripting.FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3C.Name = "ConM3C";
            Scripting.FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
            ConM3D.Name = "ConM3D";
            Scripting.FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3E.Name = "ConM3E";
            Scripting.FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
            ConM3F.Name = "ConM3F";
            Scripting.FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
            ConM3G.Name = "ConM3G";
            Scripting.FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3H.Name = "ConM3H";
            Scripting.FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
            ConM3I.Name = "ConM3I";
            Scripting.FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3J.Name = "ConM3J";

            Scripting.FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";

            Scripting.FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
            ConM4A.Name = "ConM4A";
            Scripting.FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
            ConM4B.Name = "ConM4B";
            Scripting.FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4C.Name = "ConM4C";
            Scripting.FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
            ConM4D.Name = "ConM4D";

            Scripting.FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";

            Scripting.FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
            ConM5A.Name = "ConM5A";
            Scripting.FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
            ConM5B.Name = "ConM5B";
            Scripting.FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
            ConM5C.Name = "ConM5C";
            Scripting.FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
            ConM5D.Name = "ConM5D";
            Scripting.FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
            ConM5E.Name = "ConM5E";
            Scripting.FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
            ConM5F.Name = "ConM5F";

            Scripting.FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";


            Scripting.FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
            ConM6A.Name = "ConM6A";
            Scripting.FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6B.Name = "ConM6B";
            Scripting.FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
            ConM6C.Name = "ConM6C";
            Scripting.FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
            ConM6D.Name = "ConM6D";
            Scripting.FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
            ConM6E.Name = "ConM6E";
            Scripting.FormulaData ConM6F = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
            ConM6F.Name = "ConM6F";
            Scripting.FormulaData ConM6G = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6G.Name = "ConM6G";

            Scripting.FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";

            Scripting.FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
            ConM7A.Name = "ConM7A";
            Scripting.FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
            ConM7B.Name = "ConM7B";
            Scripting.FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7C.Name = "ConM7C";
            Scripting.FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
            ConM7D.Name = "ConM7D";
            Scripting.FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
            ConM7E.Name = "ConM7E";
            Scripting.FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7F.Name = "ConM7F";

            Scripting.FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";

            Scripting.FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8A.Name = "ConM8A";
            Scripting.FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            ConM8B.Name = "ConM8B";
            Scripting.FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8C.Name = "ConM8C";

            Scripting.FormulaData M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";

            Scripting.FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9A.Name = "ConM9A";
            Scripting.FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
            ConM9B.Name = "ConM9B";
            Scripting.FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
            ConM9C.Name = "ConM9C";
            Scripting.FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9D.Name = "ConM9D";

            Scripting.FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";

            // Fully inverted stack, SMA5 highest through SMA1 lowest, for the minimum score of
            // -10.
            Scripting.FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            M10.Name = "M10";

            // On a bar with one matching ordering this equals that ordering's points. For example,
            // 1>2>3>5>4 fires Con9A, giving Total 9. Zero means no listed ordering or a tie, and
            // zero falls into the "else" branch of every stop level below.
            Scripting.FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1
                                        + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;

            Total.Name = "Total";
            Total.SetAttrs("Width2,  ColorBlack");

            // HHV(H,2) - LLV(L,2) is the range of the current and previous bar together. For
            // example, highs 105 and 103 with lows 100 and 98 give 105 - 98 = 7, and AVTR averages
            // this value over 20 bars.
            Scripting.FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";
            // Standard deviation of the same two-bar range over 20 bars. It is never negative,
            // which keeps the six levels below in a fixed order.
            Scripting.FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";

            // When Total is positive, each level is a trailing stop under price: the 20-bar
            // highest of H - AVTR - k·SD. Otherwise, including Total = 0, it is a ceiling over
            // price: the 20-bar lowest of L + AVTR + k·SD. Val6 uses k = 4, the widest offset.
            Scripting.FormulaData Val6 = IF(Total > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20));
            Val6.Name = "Val6";
            Val6.SetAttrs("crossdot");
            Scripting.FormulaData Val5 = IF(Total > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20));
            Val5.Name = "Val5";
            Val5.SetAttrs("crossdot");
            Scripting.FormulaData Val4 = IF(Total > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20));
            Val4.Name = "Val4";
            Val4.SetAttrs("crossdot");
            // Example with H=100, AVTR=3, SD=1 on the positive side: Val1 to Val6 take per-bar
            // inputs 98, 97, 96, 95, 94 and 93 before the 20-bar HHV. SD ≥ 0 makes each input no
            // lower than the next, so Val1 ≥ Val2 ≥ … ≥ Val6. On the negative side, Val1 ≤ … ≤
            // Val6.
            Scripting.FormulaData Val3 = IF(Total > 0, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20));
            Val3.Name = "Val3";
            Val3.SetAttrs("crossdot");
            Scripting.FormulaData Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20));
            Val2.Name = "Val2";
            Val2.SetAttrs("crossdot");
            // Val1 sits one deviation inside AVTR rather than outside it, which makes it the
            // tightest stop on either side.
            Scripting.FormulaData Val1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20));
            Val1.Name = "Val1";
            Val1.SetAttrs("crossdot");

            // The bar scores on the side set by Total's sign: in an up state the low must stay
            // above the stop, and in a down state the high must stay below it. Total = 0 gives 0
            // here whatever the level.
            Scripting.FormulaData PS1 = IF((Total > 0) & (L > Val1), 6, IF((Total < 0) & (H < Val1), -6, 0));
            PS1.Name = "PS1";
            Scripting.FormulaData PS2 = IF((Total > 0) & (L > Val2), 5, IF((Total < 0) & (H < Val2), -5, 0));
            PS2.Name = "PS2";
            Scripting.FormulaData PS3 = IF((Total > 0) & (L > Val3), 4, IF((Total < 0) & (H < Val3), -4, 0));
            PS3.Name = "PS3";
            Scripting.FormulaData PS4 = IF((Total > 0) & (L > Val4), 3, IF((Total < 0) & (H < Val4), -3, 0));
            PS4.Name = "PS4";
            Scripting.FormulaData PS5 = IF((Total > 0) & (L > Val5), 2, IF((Total < 0) & (H < Val5), -2, 0));
            PS5.Name = "PS5";
            // Given the level order above, clearing Val1 implies clearing every wider level. A bar
            // with PS1 = ±6 therefore also has PS2–PS6 non-zero with the same sign.
            Scripting.FormulaData PS6 = IF((Total > 0) & (L > Val6), 1, IF((Total < 0) & (H < Val6), -1, 0));
            PS6.Name = "PS6";

            // Each fill shades the band between two adjacent integer levels on bars where its PS
            // value is positive. Bands 6–5 through 1–0 stack up to the largest PS value the bar
            // reached, drawn at a fixed height and not at price.
            Scripting.FormulaData PS1BAR = FILLRGN( (PS1>0)											, 6,5);
            PS1BAR.SetAttrs("ExtendLR,Brush#2500FFFF");
            Scripting.FormulaData PS2BAR = FILLRGN( (PS2>0)											, 5,4);
            PS2BAR.SetAttrs("ExtendLR,Brush#40C0C0C0");
            Scripting.FormulaData PS3BAR = FILLRGN( (PS3>0)											, 4,3);
            PS3BAR.SetAttrs("ExtendLR,Brush#30FFFF00");
            Scripting.FormulaData PS4BAR = FILLRGN( (PS4>0)											, 3,2);
            PS4BAR.SetAttrs("ExtendLR,Brush#60ADFF2F");
            Scripting.FormulaData PS5BAR = FILLRGN( (PS5>0)											, 2,1);
            PS5BAR.SetAttrs("ExtendLR,Brush#25FF0000");
            Scripting.FormulaData PS6BAR = FILLRGN( (PS6>0)											, 1,0);
            PS6BAR.SetAttrs("ExtendLR,Brush#50FF0000");
            // These are the mirror bands for the down side, shading between -6 and 0 on bars where
            // the matching PS value is negative.
            Scripting.FormulaData NS1BAR = FILLRGN( (PS1<0)											, -6,-5);
            NS1BAR.SetAttrs("ExtendLR,Brush#4500FFFF");
            Scripting.FormulaData NS2BAR = FILLRGN( (PS2<0)											, -5,-4);
            NS2BAR.SetAttrs("ExtendLR,Brush#60C0C0C0");
            Scripting.FormulaData NS3BAR = FILLRGN( (PS3<0)											, -4,-3);
            NS3BAR.SetAttrs("ExtendLR,Brush#50FFFF00");
            Scripting.FormulaData NS4BAR = FILLRGN( (PS4<0)											, -3,-2);
            NS4BAR.SetAttrs("ExtendLR,Brush#99ADFF2F");
            Scripting.FormulaData NS5BAR = FILLRGN( (PS5<0)											, -2,-1);
            NS5BAR.SetAttrs("ExtendLR,Brush#45FF0000");
            Scripting.FormulaData NS6BAR = FILLRGN( (PS6<0)											, -1,0);
            NS6BAR.SetAttrs("ExtendLR,Brush#70FF0000");
            // The package holds the six point series and the twelve bands, in that order.
            return new Scripting.FormulaPackage( new Scripting.FormulaData[] {PS1,PS2,PS3,PS4,PS5,PS6,PS1BAR,PS2BAR,PS3BAR,PS4BAR,PS5BAR,PS6BAR,NS1BAR,NS2BAR,NS3BAR,NS4BAR,NS5BAR,NS6BAR }, "" );
        }
        /// <summary>
        /// Display name shown for the indicator; Description is left empty.
        /// </summary>
        public override string LongName { get { return "Dev Stop w PointScore"; } }
        public override string Description { get { return ""; } }
    }
}
