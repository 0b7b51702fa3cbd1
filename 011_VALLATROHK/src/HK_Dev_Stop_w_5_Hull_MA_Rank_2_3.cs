/*
 * Builds a chart stop band from a ranking of five Hull moving averages. Run averages open, high,
 * low and close into one price series and smooths it with Hull averages of periods N1 to N5. It
 * then scores each bar's strict ordering of those averages from +10 to -10 by summing fixed-value
 * IF terms into TOTAL. A positive TOTAL builds levels from the highest 20-bar high minus a
 * volatility offset; otherwise they come from the lowest 20-bar low plus it. The only output is
 * two shaded fills between the zero-deviation and one-deviation levels: one for a positive score,
 * one for a negative score.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Dev_Stop_w_5_Hull_MA_Rank_2_3 : FormulaBase
    {
        /// <summary>
        /// N1 to N5 are the Hull periods for SMA1 to SMA5. The ranking compares the averages by
        /// index, not by period, so +10 means fast over slow only while N1 through N5 increase. The
        /// first values given in the constructor (3, 5, 8, 13, 21) do increase.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;

        public HK_Dev_Stop_w_5_Hull_MA_Rank_2_3()
        {
            // Registers one parameter for each period field, under the same name as the field. The
            // first value after each name rises with the index, which matches the fast-to-slow
            // order the ranking expects.
            AddParam("N1", "3", "0", "100");
            AddParam("N2", "5", "0", "200");
            AddParam("N3", "8", "0", "300");
            AddParam("N4", "13", "0", "400");
            AddParam("N5", "21", "0", "300");
        }

        /// <summary>
        /// Every series here is a whole-column expression: each operator, comparison and IF works
        /// bar by bar, so there are no loops. The only member set during the call is DataProvider.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before O, H, L and C are read on the next statement, so the price series
            // used below belong to the provider passed to this run.
            DataProvider = DP;

            // Four-price average per bar. For example, O=10, H=12, L=9, C=11 gives 42 / 4 = 10.5.
            FormulaData P = (O + H + L + C) / 4;
            P.Name = "Price";

            // All five averages take the same input and differ only in period. With the
            // constructor's values, SMA1 is the 3-bar and SMA5 the 21-bar Hull average.
            var SMA1 = HULLMA(P, N1); SMA1.Name = "SMA1";
            var SMA2 = HULLMA(P, N2); SMA2.Name = "SMA2";
            var SMA3 = HULLMA(P, N3); SMA3.Name = "SMA3";
            var SMA4 = HULLMA(P, N4); SMA4.Name = "SMA4";
            var SMA5 = HULLMA(P, N5); SMA5.Name = "SMA5";

            // +10 only when the averages stand in strict descending order by index. The
            // comparisons are joined with & per bar, and a tie between any two averages fails its
            // comparison, so equal values never score here.
            FormulaData PP = IF((SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5), 10.0, 0.0); PP.Name = "P10";
            // Each level from +9 down is split into lettered conditions. Each condition names one
            // complete order of the five averages and yields the level's value or 0, and the level
            // series (P9 here) is their sum. The levels hold 4, 3, 6, 7, 6, 4, 10, 6 and 10
            // conditions for +9 down to +1.
            FormulaData CONP9A = IF((SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4), 9.0, 0.0); CONP9A.Name = "Con9A";
            FormulaData CONP9B = IF((SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5), 9.0, 0.0); CONP9B.Name = "Con9B";
            FormulaData CONP9C = IF((SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5), 9.0, 0.0); CONP9C.Name = "Con9C";
            FormulaData CONP9D = IF((SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5), 9.0, 0.0); CONP9D.Name = "Con9D";
            FormulaData P9 = CONP9A + CONP9B + CONP9C + CONP9D; P9.Name = "P9";
            FormulaData CONP8A = IF((SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4), 8.0, 0.0); CONP8A.Name = "Con8A";
            FormulaData CONP8B = IF((SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4), 8.0, 0.0); CONP8B.Name = "Con8B";
            FormulaData CONP8C = IF((SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5), 8.0, 0.0); CONP8C.Name = "Con8C";
            FormulaData P8 = CONP8A + CONP8B + CONP8C; P8.Name = "P8";
            FormulaData CONP7A = IF((SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4), 7.0, 0.0); CONP7A.Name = "Con7A";
            FormulaData CONP7B = IF((SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5), 7.0, 0.0); CONP7B.Name = "Con7B";
            FormulaData CONP7C = IF((SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5), 7.0, 0.0); CONP7C.Name = "Con7C";
            FormulaData CONP7D = IF((SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3), 7.0, 0.0); CONP7D.Name = "Con7D";
            FormulaData CONP7E = IF((SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5), 7.0, 0.0); CONP7E.Name = "Con7E";
            FormulaData CONP7F = IF((SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5), 7.0, 0.0); CONP7F.Name = "Con7F";
            FormulaData P7 = CONP7A + CONP7B + CONP7C + CONP7D + CONP7E + CONP7F; P7.Name = "P7";
            FormulaData CONP6A = IF((SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4), 6.0, 0.0); CONP6A.Name = "Con6A";
            FormulaData CONP6B = IF((SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4), 6.0, 0.0); CONP6B.Name = "Con6B";
            FormulaData CONP6C = IF((SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4), 6.0, 0.0); CONP6C.Name = "Con6C";
            FormulaData CONP6D = IF((SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5), 6.0, 0.0); CONP6D.Name = "Con6D";
            FormulaData CONP6E = IF((SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3), 6.0, 0.0); CONP6E.Name = "Con6E";
            FormulaData CONP6F = IF((SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5), 6.0, 0.0); CONP6F.Name = "Con6F";
            FormulaData CONP6G = IF((SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3), 6.0, 0.0); CONP6G.Name = "Con6G";
            FormulaData P6 = CONP6A + CONP6B + CONP6C + CONP6D + CONP6E + CONP6F + CONP6G; P6.Name = "P6";
            FormulaData CONP5A = IF((SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4), 5.0, 0.0); CONP5A.Name = "Con5A";
            FormulaData CONP5B = IF((SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4), 5.0, 0.0); CONP5B.Name = "Con5B";
            FormulaData CONP5C = IF((SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3), 5.0, 0.0); CONP5C.Name = "Con5C";
            FormulaData CONP5D = IF((SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5), 5.0, 0.0); CONP5D.Name = "Con5D";
            FormulaData CONP5E = IF((SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3), 5.0, 0.0); CONP5E.Name = "Con5E";
            FormulaData CONP5F = IF((SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5), 5.0, 0.0); CONP5F.Name = "Con5F";
            FormulaData P5 = CONP5A + CONP5B + CONP5C + CONP5D + CONP5E + CONP5F; P5.Name = "P5";
            FormulaData CONP4A = IF((SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4), 4.0, 0.0); CONP4A.Name = "Con4A";
            FormulaData CONP4B = IF((SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2), 4.0, 0.0); CONP4B.Name = "Con4B";
            FormulaData CONP4C = IF((SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5), 4.0, 0.0); CONP4C.Name = "Con4C";
            FormulaData CONP4D = IF((SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5), 4.0, 0.0); CONP4D.Name = "Con4D";
            FormulaData P4 = CONP4A + CONP4B + CONP4C + CONP4D; P4.Name = "P4";
            FormulaData CONP3A = IF((SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4), 3.0, 0.0); CONP3A.Name = "Con3A";
            FormulaData CONP3B = IF((SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4), 3.0, 0.0); CONP3B.Name = "Con3B";
            FormulaData CONP3C = IF((SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3), 3.0, 0.0); CONP3C.Name = "Con3C";
            FormulaData CONP3D = IF((SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2), 3.0, 0.0); CONP3D.Name = "Con3D";
            FormulaData CONP3E = IF((SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5), 3.0, 0.0); CONP3E.Name = "Con3E";
            FormulaData CONP3F = IF((SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2), 3.0, 0.0); CONP3F.Name = "Con3F";
            FormulaData CONP3G = IF((SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3), 3.0, 0.0); CONP3G.Name = "Con3G";
            FormulaData CONP3H = IF((SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5), 3.0, 0.0); CONP3H.Name = "Con3H";
            FormulaData CONP3I = IF((SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5), 3.0, 0.0); CONP3I.Name = "Con3I";
            FormulaData CONP3J = IF((SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5), 3.0, 0.0); CONP3J.Name = "Con3J";
            // An order's score is set only by where its condition is listed, not computed from the
            // averages. Moving a condition to another level, or editing one comparison in it,
            // changes the score for that order without any other check catching it.
            FormulaData P3 = CONP3A + CONP3B + CONP3C + CONP3D + CONP3E + CONP3F + CONP3G + CONP3H + CONP3I + CONP3J; P3.Name = "P3";
            FormulaData CONP2A = IF((SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4), 2.0, 0.0); CONP2A.Name = "Con2A";
            FormulaData CONP2B = IF((SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4), 2.0, 0.0); CONP2B.Name = "Con2B";
            FormulaData CONP2C = IF((SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2), 2.0, 0.0); CONP2C.Name = "Con2C";
            FormulaData CONP2D = IF((SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3), 2.0, 0.0); CONP2D.Name = "Con2D";
            FormulaData CONP2E = IF((SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5), 2.0, 0.0); CONP2E.Name = "Con2E";
            FormulaData CONP2F = IF((SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3), 2.0, 0.0); CONP2F.Name = "Con2F";
            FormulaData P2 = CONP2A + CONP2B + CONP2C + CONP2D + CONP2E + CONP2F; P2.Name = "P2";
            FormulaData CONP1A = IF((SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4), 1.0, 0.0); CONP1A.Name = "Con1A";
            FormulaData CONP1B = IF((SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2), 1.0, 0.0); CONP1B.Name = "Con1B";
            FormulaData CONP1C = IF((SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3), 1.0, 0.0); CONP1C.Name = "Con1C";
            FormulaData CONP1D = IF((SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2), 1.0, 0.0); CONP1D.Name = "Con1D";
            FormulaData CONP1E = IF((SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3), 1.0, 0.0); CONP1E.Name = "Con1E";
            FormulaData CONP1F = IF((SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2), 1.0, 0.0); CONP1F.Name = "Con1F";
            FormulaData CONP1G = IF((SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5), 1.0, 0.0); CONP1G.Name = "Con1G";
            FormulaData CONP1H = IF((SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3), 1.0, 0.0); CONP1H.Name = "Con1H";
            FormulaData CONP1I = IF((SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5), 1.0, 0.0); CONP1I.Name = "Con1I";
            FormulaData CONP1J = IF((SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5), 1.0, 0.0); CONP1J.Name = "Con1J";
            FormulaData P1 = CONP1A + CONP1B + CONP1C + CONP1D + CONP1E + CONP1F + CONP1G + CONP1H + CONP1I + CONP1J; P1.Name = "P1";
            // The negative levels match the positive ones in size: 10, 6, 10, 4, 6, 7, 6, 3 and 4
            // conditions for -1 down to -9, then the single -10 order. For instance, Con9A's order
            // read backwards is ConM9D's, so reversing that stack flips the sign of its score.
            FormulaData CONM1A = IF((SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4), -1.0, 0.0); CONM1A.Name = "ConM1A";
            FormulaData CONM1B = IF((SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4), -1.0, 0.0); CONM1B.Name = "ConM1B";
            FormulaData CONM1C = IF((SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4), -1.0, 0.0); CONM1C.Name = "ConM1C";
            FormulaData CONM1D = IF((SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3), -1.0, 0.0); CONM1D.Name = "ConM1D";
            FormulaData CONM1E = IF((SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1), -1.0, 0.0); CONM1E.Name = "ConM1E";
            FormulaData CONM1F = IF((SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1), -1.0, 0.0); CONM1F.Name = "ConM1F";
            FormulaData CONM1G = IF((SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3), -1.0, 0.0); CONM1G.Name = "ConM1G";
            FormulaData CONM1H = IF((SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1), -1.0, 0.0); CONM1H.Name = "ConM1H";
            FormulaData CONM1I = IF((SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2), -1.0, 0.0); CONM1I.Name = "ConM1I";
            FormulaData CONM1J = IF((SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3), -1.0, 0.0); CONM1J.Name = "ConM1J";
            FormulaData M1 = CONM1A + CONM1B + CONM1C + CONM1D + CONM1E + CONM1F + CONM1G + CONM1H + CONM1I + CONM1J; M1.Name = "M1";
            FormulaData CONM2A = IF((SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3), -2.0, 0.0); CONM2A.Name = "ConM2A";
            FormulaData CONM2B = IF((SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4), -2.0, 0.0); CONM2B.Name = "ConM2B";
            FormulaData CONM2C = IF((SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1), -2.0, 0.0); CONM2C.Name = "ConM2C";
            FormulaData CONM2D = IF((SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3), -2.0, 0.0); CONM2D.Name = "ConM2D";
            FormulaData CONM2E = IF((SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2), -2.0, 0.0); CONM2E.Name = "ConM2E";
            FormulaData CONM2F = IF((SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2), -2.0, 0.0); CONM2F.Name = "ConM2F";
            FormulaData M2 = CONM2A + CONM2B + CONM2C + CONM2D + CONM2E + CONM2F; M2.Name = "M2";
            FormulaData CONM3A = IF((SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4), -3.0, 0.0); CONM3A.Name = "ConM3A";
            FormulaData CONM3B = IF((SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4), -3.0, 0.0); CONM3B.Name = "ConM3B";
            FormulaData CONM3C = IF((SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2), -3.0, 0.0); CONM3C.Name = "ConM3C";
            FormulaData CONM3D = IF((SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1), -3.0, 0.0); CONM3D.Name = "ConM3D";
            FormulaData CONM3E = IF((SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2), -3.0, 0.0); CONM3E.Name = "ConM3E";
            FormulaData CONM3F = IF((SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3), -3.0, 0.0); CONM3F.Name = "ConM3F";
            FormulaData CONM3G = IF((SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1), -3.0, 0.0); CONM3G.Name = "ConM3G";
            FormulaData CONM3H = IF((SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1), -3.0, 0.0); CONM3H.Name = "ConM3H";
            FormulaData CONM3I = IF((SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3), -3.0, 0.0); CONM3I.Name = "ConM3I";
            FormulaData CONM3J = IF((SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1), -3.0, 0.0); CONM3J.Name = "ConM3J";
            FormulaData M3 = CONM3A + CONM3B + CONM3C + CONM3D + CONM3E + CONM3F + CONM3G + CONM3H + CONM3I + CONM3J; M3.Name = "M3";
            FormulaData CONM4A = IF((SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4), -4.0, 0.0); CONM4A.Name = "ConM4A";
            FormulaData CONM4B = IF((SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2), -4.0, 0.0); CONM4B.Name = "ConM4B";
            FormulaData CONM4C = IF((SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1), -4.0, 0.0); CONM4C.Name = "ConM4C";
            FormulaData CONM4D = IF((SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1), -4.0, 0.0); CONM4D.Name = "ConM4D";
            FormulaData M4 = CONM4A + CONM4B + CONM4C + CONM4D; M4.Name = "M4";
            FormulaData CONM5A = IF((SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2), -5.0, 0.0); CONM5A.Name = "ConM5A";
            FormulaData CONM5B = IF((SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1), -5.0, 0.0); CONM5B.Name = "ConM5B";
            FormulaData CONM5C = IF((SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3), -5.0, 0.0); CONM5C.Name = "ConM5C";
            FormulaData CONM5D = IF((SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2), -5.0, 0.0); CONM5D.Name = "ConM5D";
            FormulaData CONM5E = IF((SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3), -5.0, 0.0); CONM5E.Name = "ConM5E";
            FormulaData CONM5F = IF((SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1), -5.0, 0.0); CONM5F.Name = "ConM5F";
            FormulaData M5 = CONM5A + CONM5B + CONM5C + CONM5D + CONM5E + CONM5F; M5.Name = "M5";
            FormulaData CONM6A = IF((SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1), -6.0, 0.0); CONM6A.Name = "ConM6A";
            FormulaData CONM6B = IF((SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2), -6.0, 0.0); CONM6B.Name = "ConM6B";
            FormulaData CONM6C = IF((SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1), -6.0, 0.0); CONM6C.Name = "ConM6C";
            FormulaData CONM6D = IF((SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3), -6.0, 0.0); CONM6D.Name = "ConM6D";
            FormulaData CONM6E = IF((SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2), -6.0, 0.0); CONM6E.Name = "ConM6E";
            FormulaData CONM6F = IF((SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3), -6.0, 0.0); CONM6F.Name = "ConM6F";
            FormulaData CONM6G = IF((SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2), -6.0, 0.0); CONM6G.Name = "ConM6G";
            FormulaData M6 = CONM6A + CONM6B + CONM6C + CONM6D + CONM6E + CONM6F + CONM6G; M6.Name = "M6";
            FormulaData CONM7A = IF((SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1), -7.0, 0.0); CONM7A.Name = "ConM7A";
            FormulaData CONM7B = IF((SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1), -7.0, 0.0); CONM7B.Name = "ConM7B";
            FormulaData CONM7C = IF((SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1), -7.0, 0.0); CONM7C.Name = "ConM7C";
            FormulaData CONM7D = IF((SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2), -7.0, 0.0); CONM7D.Name = "ConM7D";
            FormulaData CONM7E = IF((SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3), -7.0, 0.0); CONM7E.Name = "ConM7E";
            FormulaData CONM7F = IF((SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1), -7.0, 0.0); CONM7F.Name = "ConM7F";
            FormulaData M7 = CONM7A + CONM7B + CONM7C + CONM7D + CONM7E + CONM7F; M7.Name = "M7";
            FormulaData CONM8A = IF((SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2), -8.0, 0.0); CONM8A.Name = "ConM8A";
            FormulaData CONM8B = IF((SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1), -8.0, 0.0); CONM8B.Name = "ConM8B";
            FormulaData CONM8C = IF((SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2), -8.0, 0.0); CONM8C.Name = "ConM8C";
            FormulaData M8 = CONM8A + CONM8B + CONM8C; M8.Name = "M8";
            FormulaData CONM9A = IF((SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1), -9.0, 0.0); CONM9A.Name = "ConM9A";
            FormulaData CONM9B = IF((SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1), -9.0, 0.0); CONM9B.Name = "ConM9B";
            FormulaData CONM9C = IF((SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2), -9.0, 0.0); CONM9C.Name = "ConM9C";
            FormulaData CONM9D = IF((SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1), -9.0, 0.0); CONM9D.Name = "ConM9D";
            FormulaData M9 = CONM9A + CONM9B + CONM9C + CONM9D; M9.Name = "M9";
            // -10 for the full reverse of the +10 order, with SMA5 on top and SMA1 at the bottom.
            FormulaData M10 = IF((SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1), -10.0, 0.0); M10.Name = "M10";
            // Each condition demands one complete strict order, so conditions naming different
            // orders cannot hold on the same bar, and TOTAL takes the score of the order that
            // matches. There are 114 conditions against the 120 possible orders of five values. A
            // bar whose order matches no condition, or that has any tie, scores 0.
            FormulaData TOTAL = PP + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1; TOTAL.Name = "Total";
            TOTAL.SetAttrs("Width2,  ColorBlack");

            // Average two-bar range. HHV(H, 2) - LLV(L, 2) spans the current and previous bar, so
            // a gap between them widens the range, and MA then smooths it over 20 bars. Example:
            // highs 12 and 11 with lows 9 and 10 give 12 - 9 = 3 for this bar.
            var Val0 = MA(HHV(H, 2) - LLV(L, 2), 20); Val0.Name = "AVTR";
            // Standard deviation of the same two-bar range over 20 bars. The stop levels step away
            // from the base offset by multiples of this value.
            var Val1 = STD(HHV(H, 2) - LLV(L, 2), 20); Val1.Name = "SD";
            var Val6 = IF(TOTAL > 0, HHV(H - Val0 - 4 * Val1, 20), LLV(L + Val0 + 4 * Val1, 20)); Val6.Name = "Val6";
            Val6.SetAttrs("crossdot");
            var Val5 = IF(TOTAL > 0, HHV(H - Val0 - 3 * Val1, 20), LLV(L + Val0 + 3 * Val1, 20)); Val5.Name = "Val5";
            Val5.SetAttrs("crossdot");
            var Val4 = IF(TOTAL > 0, HHV(H - Val0 - 2 * Val1, 20), LLV(L + Val0 + 2 * Val1, 20)); Val4.Name = "Val4";
            Val4.SetAttrs("crossdot");
            // One deviation further from price than Val2. With Val0 steady at 2, Val1 at 0.5 and
            // 20-bar extremes of 105 and 95, the level is 102.5 on the long side and 97.5 on the
            // short side. The Val2 to Val3 gap is therefore one deviation wide.
            var Val3 = IF(TOTAL > 0, HHV(H - Val0 - Val1, 20), LLV(L + Val0 + Val1, 20)); Val3.Name = "Val3";
            Val3.SetAttrs("crossdot");
            // Base level with no deviation term. When TOTAL > 0 it is the highest value over 20
            // bars of high minus average range; otherwise it is the lowest value of low plus
            // average range, so a score of exactly 0 takes the short side. Example: with Val0
            // steady at 2, a highest high of 105 gives 103 and a lowest low of 95 gives 97.
            var Val2 = IF(TOTAL > 0, HHV(H - Val0, 20), LLV(L + Val0, 20)); Val2.Name = "Val2";
            Val2.SetAttrs("crossdot");
            var Val7 = IF(TOTAL > 0, HHV(H - Val0 + Val1, 20), LLV(L + Val0 - Val1, 20)); Val7.Name = "Val1";
            Val7.SetAttrs("crossdot");

            // Shades between Val2 and Val3 on bars with a positive score; Band2 does the same
            // where the score is negative, using a different brush string. A bar scoring exactly 0
            // matches neither condition and gets no fill, even though Val2 and Val3 still hold
            // their short-side values there.
            var Band1 = FILLRGN((TOTAL > 0), Val2, Val3); Band1.SetAttrs("ExtendLR,Brush#40C0C0C0");
            var Band2 = FILLRGN((TOTAL < 0), Val2, Val3); Band2.SetAttrs("ExtendLR,Brush#60C0C0C0");

            // The package carries Band1 and Band2, so TOTAL, Val2 and Val3 reach the output only
            // through those fills.
            return new FormulaPackage(new FormulaData[] { Band1, Band2 }, "");
        }

        /// <summary>
        /// LongName and Description are fixed strings. Description returns an empty string, so the
        /// formula shows no text beyond its name.
        /// </summary>
        public override string LongName { get { return "Dev Stop"; } }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
