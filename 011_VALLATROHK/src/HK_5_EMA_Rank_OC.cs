/*
 * Scores each bar by how five exponential averages of the open-close midpoint are stacked relative
 * to one another. Run builds the five averages, then tests many strict full orderings of them.
 * Each ordering carries a fixed score from 10 down to 1 or from -1 down to -10, and the scores of
 * whichever orderings hold are added into Total. Run also returns one shaded band per score level,
 * so the chart shows both the Total line and the level reached. Run must set DataProvider before
 * any price series such as O or C is read.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Registered under the "HK" category; LongName and Description below supply the display text.
    /// </summary>
    [UserCategory("HK")]
    public class HK_5_EMA_Rank_OC : FormulaBase
    {
        /// <summary>
        /// Periods of the five averages, one per field; the constructor registers a parameter under
        /// each field's name.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public HK_5_EMA_Rank_OC()
        {
            // Each call passes the field name, a default, a lower and an upper bound, and the
            // Integer type, so the defaults give periods 3, 5, 8, 13 and 21.
            AddParam("N1", "3", "0", "100", "", FormulaParamType.Integer);
            AddParam("N2", "5", "0", "200", "", FormulaParamType.Integer);
            AddParam("N3", "8", "0", "300", "", FormulaParamType.Integer);
            AddParam("N4", "13", "0", "400", "", FormulaParamType.Integer);
            AddParam("N5", "21", "0", "300", "", FormulaParamType.Integer);
        }

        /// <summary>
        /// Computes everything as whole-series FormulaData expressions, so each comparison and IF
        /// below is evaluated bar by bar rather than once. The returned package lists Total first,
        /// followed by the ten positive and the ten negative fill bands.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must come first: O and C below read their bars through this provider.
            DataProvider = DP;
            // Midpoint of open and close, for example open 100 and close 104 give 102; all five
            // averages smooth this series instead of the close alone.
            FormulaData Price = (O + C) / 2;
            Price.Name = "Price";

            // Despite the SMA names, all five series are exponential averages of Price. The names
            // SMA1 to SMA5 are what every condition below refers to, so renaming one means editing
            // every condition.
            FormulaData SMA1 = EMA(Price, N1); SMA1.Name = "SMA1";
            FormulaData SMA2 = EMA(Price, N2); SMA2.Name = "SMA2";
            FormulaData SMA3 = EMA(Price, N3); SMA3.Name = "SMA3";
            FormulaData SMA4 = EMA(Price, N4); SMA4.Name = "SMA4";
            FormulaData SMA5 = EMA(Price, N5); SMA5.Name = "SMA5";

            // Top score: the averages fall strictly in the order 1, 2, 3, 4, 5. With defaults, if
            // SMA1=105, SMA2=104, SMA3=103, SMA4=102 and SMA5=101, only this test holds and Total
            // is 10. Because & joins strict > tests, any tie between two averages fails every full
            // chain, so on such a bar every condition here and below gives 0.
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0); P10.Name = "P10";
            // Each of the four tests demands a different complete order of all five averages. Two
            // different complete orders cannot both hold on one bar, and here at most one of these
            // four does. For example, SMA2=105, SMA1=104, SMA3=103, SMA4=102, SMA5=101 satisfies
            // only Con9C.
            FormulaData P9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0); P9A.Name = "Con9A";
            FormulaData P9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0); P9B.Name = "Con9B";
            FormulaData P9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0); P9C.Name = "Con9C";
            FormulaData P9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0); P9D.Name = "Con9D";
            // Group sum for score 9. It stays 0 when none of the four orderings holds, which is
            // what the P29 band tests against.
            FormulaData P9 = P9A + P9B + P9C + P9D; P9.Name = "P9";

            // Three orderings score 8. Like every group, each is a strict chain through all five
            // averages, so the group sum is 8 on a bar where one of them holds.
            FormulaData P8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0); P8A.Name = "Con8A";
            FormulaData P8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0); P8B.Name = "Con8B";
            FormulaData P8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0); P8C.Name = "Con8C";
            FormulaData P8 = P8A + P8B + P8C; P8.Name = "P8";

            // Six orderings score 7; they are added into P7 below.
            FormulaData P7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0); P7A.Name = "Con7A";
            FormulaData P7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0); P7B.Name = "Con7B";
            FormulaData P7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0); P7C.Name = "Con7C";
            FormulaData P7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0); P7D.Name = "Con7D";
            FormulaData P7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0); P7E.Name = "Con7E";
            FormulaData P7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0); P7F.Name = "Con7F";
            FormulaData P7 = P7A + P7B + P7C + P7D + P7E + P7F; P7.Name = "P7";

            // Seven orderings score 6. Group sizes vary from level to level, so adding or moving
            // an ordering means editing both its IF and the group sum line.
            FormulaData P6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0); P6A.Name = "Con6A";
            FormulaData P6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0); P6B.Name = "Con6B";
            FormulaData P6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0); P6C.Name = "Con6C";
            FormulaData P6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0); P6D.Name = "Con6D";
            FormulaData P6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0); P6E.Name = "Con6E";
            FormulaData P6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0); P6F.Name = "Con6F";
            FormulaData P6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0); P6G.Name = "Con6G";
            FormulaData P6 = P6A + P6B + P6C + P6D + P6E + P6F + P6G; P6.Name = "P6";

            // Six orderings score 5.
            FormulaData P5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0); P5A.Name = "Con5A";
            FormulaData P5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0); P5B.Name = "Con5B";
            FormulaData P5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0); P5C.Name = "Con5C";
            FormulaData P5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0); P5D.Name = "Con5D";
            FormulaData P5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0); P5E.Name = "Con5E";
            FormulaData P5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0); P5F.Name = "Con5F";
            FormulaData P5 = P5A + P5B + P5C + P5D + P5E + P5F; P5.Name = "P5";

            // Four orderings score 4.
            FormulaData P4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0); P4A.Name = "Con4A";
            FormulaData P4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0); P4B.Name = "Con4B";
            FormulaData P4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0); P4C.Name = "Con4C";
            FormulaData P4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0); P4D.Name = "Con4D";
            FormulaData P4 = P4A + P4B + P4C + P4D; P4.Name = "P4";

            // Ten orderings score 3, the largest positive group along with score 1.
            FormulaData P3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0); P3A.Name = "Con3A";
            FormulaData P3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0); P3B.Name = "Con3B";
            FormulaData P3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0); P3C.Name = "Con3C";
            FormulaData P3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0); P3D.Name = "Con3D";
            FormulaData P3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0); P3E.Name = "Con3E";
            FormulaData P3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0); P3F.Name = "Con3F";
            FormulaData P3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0); P3G.Name = "Con3G";
            FormulaData P3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0); P3H.Name = "Con3H";
            FormulaData P3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0); P3I.Name = "Con3I";
            FormulaData P3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0); P3J.Name = "Con3J";
            FormulaData P3 = P3A + P3B + P3C + P3D + P3E + P3F + P3G + P3H + P3I + P3J; P3.Name = "P3";

            // Six orderings score 2.
            FormulaData P2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0); P2A.Name = "Con2A";
            FormulaData P2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0); P2B.Name = "Con2B";
            FormulaData P2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0); P2C.Name = "Con2C";
            FormulaData P2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0); P2D.Name = "Con2D";
            FormulaData P2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0); P2E.Name = "Con2E";
            FormulaData P2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0); P2F.Name = "Con2F";
            FormulaData P2 = P2A + P2B + P2C + P2D + P2E + P2F; P2.Name = "P2";

            // Ten orderings score 1. Any complete order that appears in no group adds nothing to
            // Total, so on such a bar Total is 0, the same as on a tie.
            FormulaData P1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0); P1A.Name = "Con1A";
            FormulaData P1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0); P1B.Name = "Con1B";
            FormulaData P1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0); P1C.Name = "Con1C";
            FormulaData P1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0); P1D.Name = "Con1D";
            FormulaData P1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0); P1E.Name = "Con1E";
            FormulaData P1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0); P1F.Name = "Con1F";
            FormulaData P1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0); P1G.Name = "Con1G";
            FormulaData P1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0); P1H.Name = "Con1H";
            FormulaData P1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0); P1I.Name = "Con1I";
            FormulaData P1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0); P1J.Name = "Con1J";
            FormulaData P1 = P1A + P1B + P1C + P1D + P1E + P1F + P1G + P1H + P1I + P1J; P1.Name = "P1";

            // Negative side: ten orderings score -1, added into M1. The M groups use the same IF
            // form with negative scores, and their sizes mirror the positive side level for level.
            FormulaData M1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0); M1A.Name = "ConM1A";
            FormulaData M1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0); M1B.Name = "ConM1B";
            FormulaData M1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0); M1C.Name = "ConM1C";
            FormulaData M1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0); M1D.Name = "ConM1D";
            FormulaData M1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0); M1E.Name = "ConM1E";
            FormulaData M1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0); M1F.Name = "ConM1F";
            FormulaData M1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0); M1G.Name = "ConM1G";
            FormulaData M1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0); M1H.Name = "ConM1H";
            FormulaData M1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0); M1I.Name = "ConM1I";
            FormulaData M1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0); M1J.Name = "ConM1J";
            FormulaData M1 = M1A + M1B + M1C + M1D + M1E + M1F + M1G + M1H + M1I + M1J; M1.Name = "M1";

            // Six orderings score -2.
            FormulaData M2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0); M2A.Name = "ConM2A";
            FormulaData M2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0); M2B.Name = "ConM2B";
            FormulaData M2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0); M2C.Name = "ConM2C";
            FormulaData M2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0); M2D.Name = "ConM2D";
            FormulaData M2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0); M2E.Name = "ConM2E";
            FormulaData M2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0); M2F.Name = "ConM2F";
            FormulaData M2 = M2A + M2B + M2C + M2D + M2E + M2F; M2.Name = "M2";

            // Ten orderings score -3.
            FormulaData M3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0); M3A.Name = "ConM3A";
            FormulaData M3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0); M3B.Name = "ConM3B";
            FormulaData M3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0); M3C.Name = "ConM3C";
            FormulaData M3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0); M3D.Name = "ConM3D";
            FormulaData M3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0); M3E.Name = "ConM3E";
            FormulaData M3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0); M3F.Name = "ConM3F";
            FormulaData M3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0); M3G.Name = "ConM3G";
            FormulaData M3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0); M3H.Name = "ConM3H";
            FormulaData M3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0); M3I.Name = "ConM3I";
            FormulaData M3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0); M3J.Name = "ConM3J";
            FormulaData M3 = M3A + M3B + M3C + M3D + M3E + M3F + M3G + M3H + M3I + M3J; M3.Name = "M3";

            // Four orderings score -4.
            FormulaData M4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0); M4A.Name = "ConM4A";
            FormulaData M4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0); M4B.Name = "ConM4B";
            FormulaData M4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0); M4C.Name = "ConM4C";
            FormulaData M4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0); M4D.Name = "ConM4D";
            FormulaData M4 = M4A + M4B + M4C + M4D; M4.Name = "M4";

            // Six orderings score -5.
            FormulaData M5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0); M5A.Name = "ConM5A";
            FormulaData M5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0); M5B.Name = "ConM5B";
            FormulaData M5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0); M5C.Name = "ConM5C";
            FormulaData M5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0); M5D.Name = "ConM5D";
            FormulaData M5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0); M5E.Name = "ConM5E";
            FormulaData M5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0); M5F.Name = "ConM5F";
            FormulaData M5 = M5A + M5B + M5C + M5D + M5E + M5F; M5.Name = "M5";

            // Seven orderings score -6.
            FormulaData M6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0); M6A.Name = "ConM6A";
            FormulaData M6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0); M6B.Name = "ConM6B";
            FormulaData M6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0); M6C.Name = "ConM6C";
            FormulaData M6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0); M6D.Name = "ConM6D";
            FormulaData M6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0); M6E.Name = "ConM6E";
            FormulaData M6F = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0); M6F.Name = "ConM6F";
            FormulaData M6G = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0); M6G.Name = "ConM6G";
            FormulaData M6 = M6A + M6B + M6C + M6D + M6E + M6F + M6G; M6.Name = "M6";

            // Six orderings score -7.
            FormulaData M7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0); M7A.Name = "ConM7A";
            FormulaData M7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0); M7B.Name = "ConM7B";
            FormulaData M7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0); M7C.Name = "ConM7C";
            FormulaData M7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0); M7D.Name = "ConM7D";
            FormulaData M7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0); M7E.Name = "ConM7E";
            FormulaData M7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0); M7F.Name = "ConM7F";
            FormulaData M7 = M7A + M7B + M7C + M7D + M7E + M7F; M7.Name = "M7";

            // Three orderings score -8.
            FormulaData M8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0); M8A.Name = "ConM8A";
            FormulaData M8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0); M8B.Name = "ConM8B";
            FormulaData M8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0); M8C.Name = "ConM8C";
            FormulaData M8 = M8A + M8B + M8C; M8.Name = "M8";

            // Four orderings score -9.
            FormulaData M9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0); M9A.Name = "ConM9A";
            FormulaData M9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0); M9B.Name = "ConM9B";
            FormulaData M9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0); M9C.Name = "ConM9C";
            FormulaData M9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0); M9D.Name = "ConM9D";
            FormulaData M9 = M9A + M9B + M9C + M9D; M9.Name = "M9";

            // Lowest score: the averages fall strictly in the order 5, 4, 3, 2, 1, the exact
            // reverse of the P10 chain. It is a single test, so it needs no group sum.
            FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0); M10.Name = "M10";

            // Adds every group sum. On a bar where exactly one listed ordering holds, Total equals
            // that ordering's score. For example, the Con9C bar above gives 0+0+0+0+0+0+0+0+9+0 on
            // the positive side and 0 on every negative group, so Total is 9.
            FormulaData Total = P1 + P2 + P3 + P4 + P5 + P6 + P7 + P8 + P9 + P10 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total";
            // Total is the only line output, drawn wider and in black; the other outputs are
            // fills.
            Total.SetAttrs("Width2,  ColorBlack");

            // Each positive band is shaded from 0 up to its score on bars where that group's sum
            // equals its score. On the Con9C bar, only P29 shades, from 0 to 9. The brush strings
            // on this side differ only in their leading two digits, which rise with the score.
            FormulaData P21 = FILLRGN(P1 == 1, 0, 1); P21.SetAttrs("ExtendLR,Brush#10006400");
            FormulaData P22 = FILLRGN(P2 == 2, 0, 2); P22.SetAttrs("ExtendLR,Brush#20006400");
            FormulaData P23 = FILLRGN(P3 == 3, 0, 3); P23.SetAttrs("ExtendLR,Brush#30006400");
            FormulaData P24 = FILLRGN(P4 == 4, 0, 4); P24.SetAttrs("ExtendLR,Brush#40006400");
            FormulaData P25 = FILLRGN(P5 == 5, 0, 5); P25.SetAttrs("ExtendLR,Brush#50006400");
            FormulaData P26 = FILLRGN(P6 == 6, 0, 6); P26.SetAttrs("ExtendLR,Brush#60006400");
            FormulaData P27 = FILLRGN(P7 == 7, 0, 7); P27.SetAttrs("ExtendLR,Brush#70006400");
            FormulaData P28 = FILLRGN(P8 == 8, 0, 8); P28.SetAttrs("ExtendLR,Brush#80006400");
            FormulaData P29 = FILLRGN(P9 == 9, 0, 9); P29.SetAttrs("ExtendLR,Brush#90006400");
            FormulaData P210 = FILLRGN(P10 == 10, 0, 10); P210.SetAttrs("ExtendLR,Brush#99006400");
            // Negative bands mirror the positive ones: each shades from its score up to 0 on bars
            // where that group's sum equals its negative score. They use a second brush family
            // whose leading two digits again rise with the size of the score.
            FormulaData M21 = FILLRGN(M1 == -1, -1, 0); M21.SetAttrs("ExtendLR,Brush#10800080");
            FormulaData M22 = FILLRGN(M2 == -2, -2, 0); M22.SetAttrs("ExtendLR,Brush#20800080");
            FormulaData M23 = FILLRGN(M3 == -3, -3, 0); M23.SetAttrs("ExtendLR,Brush#30800080");
            FormulaData M24 = FILLRGN(M4 == -4, -4, 0); M24.SetAttrs("ExtendLR,Brush#40800080");
            FormulaData M25 = FILLRGN(M5 == -5, -5, 0); M25.SetAttrs("ExtendLR,Brush#50800080");
            FormulaData M26 = FILLRGN(M6 == -6, -6, 0); M26.SetAttrs("ExtendLR,Brush#60800080");
            FormulaData M27 = FILLRGN(M7 == -7, -7, 0); M27.SetAttrs("ExtendLR,Brush#70800080");
            FormulaData M28 = FILLRGN(M8 == -8, -8, 0); M28.SetAttrs("ExtendLR,Brush#80800080");
            FormulaData M29 = FILLRGN(M9 == -9, -9, 0); M29.SetAttrs("ExtendLR,Brush#90800080");
            FormulaData M210 = FILLRGN(M10 == -10, -10, 0); M210.SetAttrs("ExtendLR,Brush#99800080");
            // The output order here is the order the package hands back: Total first, then levels
            // 1 to 10, then -1 to -10. The empty second argument goes along with the series list.
            return new FormulaPackage(new FormulaData[] { Total, P21, P22, P23, P24, P25, P26, P27, P28, P29, P210, M21, M22, M23, M24, M25, M26, M27, M28, M29, M210 }, "");
        }

        /// <summary>
        /// Display name shown for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Rank";
            }
        }

        /// <summary>
        /// Returns an empty description.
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
