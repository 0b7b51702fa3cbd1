/*
 * Builds one bar-by-bar signal series from price data. Each bar's open, high, low and close are
 * averaged, ten exponential averages of that value are taken, and the ordering of the fast five
 * and of the slow five is scored. Each group's score is a sum of IF terms, one per listed strict
 * ordering of its five averages, weighted from 10 down to -10 for the fast group and from 100 down
 * to -100 for the slow group. The sign of the fast score then gates two candle-wick tests into a
 * series A, and Run returns only the bars where A crosses above 0.05. State is limited to the ten
 * period fields and the local series each Run call builds.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK {
    /// <summary>
    /// Formula placed under the "HK" category. It holds no state between runs except the ten period
    /// fields. Run rebuilds every intermediate series from the data provider it is handed.
    /// </summary>
    [UserCategory("HK")]
    public class HK_10_EMA_Rank_Accum_DT : FormulaBase {
        /// <summary>
        /// EMA periods read by Run. N1 to N5 feed the fast group (SMA1 to SMA5) and N6 to N10 feed
        /// the slow group (SMA1z to SMA5z). The constructor registers a parameter under each of
        /// these exact names, so renaming a field without changing the matching AddParam string
        /// breaks the pairing.
        /// </summary>
        public double N1, N10, N2, N3, N4, N5, N6, N7, N8, N9;

        /// <summary>
        /// Registers one parameter per period field. The second argument of each call runs 3, 5, 8,
        /// 13, 21, 34, 55, 89, 144, 233 when read from N1 to N10, so with these values each EMA in
        /// a group is longer than the one before it. The ordering tests in Run only mean "shorter
        /// period on top" under that assumption.
        /// </summary>
        public HK_10_EMA_Rank_Accum_DT() {
            AddParam("N1", "3", "2", "100", "", FormulaParamType.Normal);
            // N10 is registered second, out of numeric order. Nothing in Run depends on
            // registration order, because every field is read by name.
            AddParam("N10", "233", "11", "750", "", FormulaParamType.Normal);
            AddParam("N2", "5", "3", "200", "", FormulaParamType.Normal);
            AddParam("N3", "8", "4", "300", "", FormulaParamType.Normal);
            AddParam("N4", "13", "5", "400", "", FormulaParamType.Normal);
            AddParam("N5", "21", "6", "500", "", FormulaParamType.Normal);
            AddParam("N6", "34", "7", "550", "", FormulaParamType.Normal);
            AddParam("N7", "55", "8", "600", "", FormulaParamType.Normal);
            AddParam("N8", "89", "9", "650", "", FormulaParamType.Normal);
            AddParam("N9", "144", "10", "700", "", FormulaParamType.Normal);
        }

        /// <summary>
        /// Computes the whole chain in one pass over series values rather than per-bar loops. Every
        /// operator and IF below works element-wise on FormulaData series. The method builds Price,
        /// then ten EMAs, then two ordering scores, then candle tests, and wraps only the final
        /// Event series in the returned package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Set before O, H, L or C are read below, so every series in this run is built after
            // the provider for this call is in place.
            DataProvider = DP;

            // Typical-bar value averaged from all four prices. For example, O=10, H=12, L=9, C=11
            // gives 42/4 = 10.5. All ten averages below are taken from this series, not from the
            // close alone.
            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";

            // Fast group. Despite the SMA names, all five are built with EMA over Price, using
            // periods N1 to N5 (3 to 21 with the registered values).
            FormulaData SMA1 = EMA(Price, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = EMA(Price, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = EMA(Price, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = EMA(Price, N4);
            SMA4.Name = "SMA4";
            FormulaData SMA5 = EMA(Price, N5);
            SMA5.Name = "SMA5";
            // Slow group, with the same Price input and periods N6 to N10. The z suffix marks
            // every series derived from this group below, including its own copy of all the
            // ordering tests.
            FormulaData SMA1z = EMA(Price, N6);
            SMA1z.Name = "SMA1z";
            FormulaData SMA2z = EMA(Price, N7);
            SMA2z.Name = "SMA2z";
            FormulaData SMA3z = EMA(Price, N8);
            SMA3z.Name = "SMA3z";
            FormulaData SMA4z = EMA(Price, N9);
            SMA4z.Name = "SMA4z";
            FormulaData SMA5z = EMA(Price, N10);
            SMA5z.Name = "SMA5z";

            // Fully fanned fast order, with the shortest EMA highest and each longer EMA below the
            // previous one, scored 10. Comparisons are strict, so any tie between two averages
            // makes this and every other test naming that pair yield 0. If no listed ordering
            // holds, Total is 0.
            FormulaData P10 = IF((SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5), 10, 0); P10.Name = "P10";
            // Each Con term tests one complete strict ordering of all five fast averages, chained
            // with & so that all four comparisons must hold on the same bar. Without ties a bar
            // has exactly one such ordering. The weight says how close that ordering is judged to
            // the fully fanned one.
            FormulaData P9 = IF((SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4), 9, 0);
            FormulaData Con9B = IF((SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5), 9, 0);
            FormulaData Con9C = IF((SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5), 9, 0);
            FormulaData Con9D = IF((SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5), 9, 0);
            // P9 still holds only the first pattern at this point, so it is named Con9A. The
            // following reassignment creates a new series for the sum, which then receives the
            // name P9.
            P9.Name = "Con9A"; Con9B.Name = "Con9B"; Con9C.Name = "Con9C"; Con9D.Name = "Con9D";
            // Sums the four weight-9 patterns. Because each is either 9 or 0, P9 is 9 on a bar
            // that matches any one of them.
            P9 = P9 + Con9B + Con9C + Con9D;
            P9.Name = "P9";

            // Weight-8 patterns. Con8A (1>3>2>5>4) differs from the fanned order by two swaps of
            // neighbouring averages, while each weight-9 pattern differs by one.
            FormulaData Con8A = IF((SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4), 8, 0);
            FormulaData Con8B = IF((SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4), 8, 0);
            FormulaData Con8C = IF((SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5), 8, 0);
            Con8A.Name = "Con8A"; Con8B.Name = "Con8B"; Con8C.Name = "Con8C";
            FormulaData P8 = Con8A + Con8B + Con8C; P8.Name = "P8";

            // Six weight-7 patterns. Their sum P7 is 7 when the bar's ordering is any of them,
            // else 0.
            FormulaData Con7A = IF((SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4), 7, 0);
            FormulaData Con7B = IF((SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5), 7, 0);
            FormulaData Con7C = IF((SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5), 7, 0);
            FormulaData Con7D = IF((SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3), 7, 0);
            FormulaData Con7E = IF((SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5), 7, 0);
            FormulaData Con7F = IF((SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5), 7, 0);
            Con7A.Name = "Con7A"; Con7B.Name = "Con7B"; Con7C.Name = "Con7C"; Con7D.Name = "Con7D"; Con7E.Name = "Con7E"; Con7F.Name = "Con7F";
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F; P7.Name = "P7";

            // Seven weight-6 patterns, the largest positive group except the ten-term groups at
            // weights 3 and 1.
            FormulaData Con6A = IF((SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4), 6, 0);
            FormulaData Con6B = IF((SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4), 6, 0);
            FormulaData Con6C = IF((SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4), 6, 0);
            FormulaData Con6D = IF((SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5), 6, 0);
            FormulaData Con6E = IF((SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3), 6, 0);
            FormulaData Con6F = IF((SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5), 6, 0);
            FormulaData Con6G = IF((SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3), 6, 0);
            Con6A.Name = "Con6A"; Con6B.Name = "Con6B"; Con6C.Name = "Con6C"; Con6D.Name = "Con6D"; Con6E.Name = "Con6E"; Con6F.Name = "Con6F"; Con6G.Name = "Con6G";
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G; P6.Name = "P6";

            // Six weight-5 patterns. As in every group, each term is an IF returning the weight or
            // 0, so group sums stay whole numbers.
            FormulaData Con5A = IF((SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4), 5, 0);
            FormulaData Con5B = IF((SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4), 5, 0);
            FormulaData Con5C = IF((SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3), 5, 0);
            FormulaData Con5D = IF((SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5), 5, 0);
            FormulaData Con5E = IF((SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3), 5, 0);
            FormulaData Con5F = IF((SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5), 5, 0);
            Con5A.Name = "Con5A"; Con5B.Name = "Con5B"; Con5C.Name = "Con5C"; Con5D.Name = "Con5D"; Con5E.Name = "Con5E"; Con5F.Name = "Con5F";
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; P5.Name = "P5";

            // Four weight-4 patterns. Con4A (1>5>2>3>4) keeps SMA1 to SMA4 in fanned order and
            // only lifts SMA5 to second place.
            FormulaData Con4A = IF((SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4), 4, 0);
            FormulaData Con4B = IF((SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2), 4, 0);
            FormulaData Con4C = IF((SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5), 4, 0);
            FormulaData Con4D = IF((SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5), 4, 0);
            Con4A.Name = "Con4A"; Con4B.Name = "Con4B"; Con4C.Name = "Con4C"; Con4D.Name = "Con4D";
            FormulaData P4 = Con4A + Con4B + Con4C + Con4D; P4.Name = "P4";

            // Ten weight-3 patterns summed into P3.
            FormulaData Con3A = IF((SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4), 3, 0);
            FormulaData Con3B = IF((SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4), 3, 0);
            FormulaData Con3C = IF((SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3), 3, 0);
            FormulaData Con3D = IF((SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2), 3, 0);
            FormulaData Con3E = IF((SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5), 3, 0);
            FormulaData Con3F = IF((SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2), 3, 0);
            FormulaData Con3G = IF((SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3), 3, 0);
            FormulaData Con3H = IF((SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5), 3, 0);
            FormulaData Con3I = IF((SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5), 3, 0);
            FormulaData Con3J = IF((SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5), 3, 0);
            Con3A.Name = "Con3A"; Con3B.Name = "Con3B"; Con3C.Name = "Con3C"; Con3D.Name = "Con3D"; Con3E.Name = "Con3E"; Con3F.Name = "Con3F"; Con3G.Name = "Con3G"; Con3H.Name = "Con3H"; Con3I.Name = "Con3I"; Con3J.Name = "Con3J";
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J; P3.Name = "P3";

            // Six weight-2 patterns summed into P2.
            FormulaData Con2A = IF((SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4), 2, 0);
            FormulaData Con2B = IF((SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4), 2, 0);
            FormulaData Con2C = IF((SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2), 2, 0);
            FormulaData Con2D = IF((SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3), 2, 0);
            FormulaData Con2E = IF((SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5), 2, 0);
            FormulaData Con2F = IF((SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3), 2, 0);
            Con2A.Name = "Con2A"; Con2B.Name = "Con2B"; Con2C.Name = "Con2C"; Con2D.Name = "Con2D"; Con2E.Name = "Con2E"; Con2F.Name = "Con2F";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F; P2.Name = "P2";

            // Ten weight-1 patterns, the lowest positive score. Orderings that appear in no group,
            // positive or negative, leave every term at 0.
            FormulaData Con1A = IF((SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4), 1, 0);
            FormulaData Con1B = IF((SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2), 1, 0);
            FormulaData Con1C = IF((SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3), 1, 0);
            FormulaData Con1D = IF((SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2), 1, 0);
            FormulaData Con1E = IF((SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3), 1, 0);
            FormulaData Con1F = IF((SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2), 1, 0);
            FormulaData Con1G = IF((SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5), 1, 0);
            FormulaData Con1H = IF((SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3), 1, 0);
            FormulaData Con1I = IF((SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5), 1, 0);
            FormulaData Con1J = IF((SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5), 1, 0);
            Con1A.Name = "Con1A"; Con1B.Name = "Con1B"; Con1C.Name = "Con1C"; Con1D.Name = "Con1D"; Con1E.Name = "Con1E"; Con1F.Name = "Con1F"; Con1G.Name = "Con1G"; Con1H.Name = "Con1H"; Con1I.Name = "Con1I"; Con1J.Name = "Con1J";
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J; P1.Name = "P1";

            // Negative side begins. Each pattern here reverses a weight-1 pattern: Con1A is
            // 3>2>5>1>4 and ConM1J is its reverse, 4>1>5>2>3. The same mirror holds between Con9A
            // and ConM9D, Con8A and ConM8B, Con7A and ConM7F, and similar pairs at the other
            // weights.
            FormulaData ConM1A = IF((SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4), -1, 0);
            FormulaData ConM1B = IF((SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4), -1, 0);
            FormulaData ConM1C = IF((SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4), -1, 0);
            FormulaData ConM1D = IF((SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3), -1, 0);
            FormulaData ConM1E = IF((SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1), -1, 0);
            FormulaData ConM1F = IF((SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1), -1, 0);
            FormulaData ConM1G = IF((SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3), -1, 0);
            FormulaData ConM1H = IF((SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1), -1, 0);
            FormulaData ConM1I = IF((SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2), -1, 0);
            FormulaData ConM1J = IF((SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3), -1, 0);
            ConM1A.Name = "ConM1A"; ConM1B.Name = "ConM1B"; ConM1C.Name = "ConM1C"; ConM1D.Name = "ConM1D"; ConM1E.Name = "ConM1E"; ConM1F.Name = "ConM1F"; ConM1G.Name = "ConM1G"; ConM1H.Name = "ConM1H"; ConM1I.Name = "ConM1I"; ConM1J.Name = "ConM1J";
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J; M1.Name = "M1";

            // Weight -2 patterns. ConM2F (4>3>1>5>2) is the reverse of Con2A (2>5>1>3>4).
            FormulaData ConM2A = IF((SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3), -2, 0);
            FormulaData ConM2B = IF((SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4), -2, 0);
            FormulaData ConM2C = IF((SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1), -2, 0);
            FormulaData ConM2D = IF((SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3), -2, 0);
            FormulaData ConM2E = IF((SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2), -2, 0);
            FormulaData ConM2F = IF((SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2), -2, 0);
            ConM2A.Name = "ConM2A"; ConM2B.Name = "ConM2B"; ConM2C.Name = "ConM2C"; ConM2D.Name = "ConM2D"; ConM2E.Name = "ConM2E"; ConM2F.Name = "ConM2F";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F; M2.Name = "M2";

            // Weight -3 patterns. ConM3J (4>2>3>5>1) reverses Con3A (1>5>3>2>4).
            FormulaData ConM3A = IF((SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4), -3, 0);
            FormulaData ConM3B = IF((SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4), -3, 0);
            FormulaData ConM3C = IF((SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2), -3, 0);
            FormulaData ConM3D = IF((SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1), -3, 0);
            FormulaData ConM3E = IF((SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2), -3, 0);
            FormulaData ConM3F = IF((SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3), -3, 0);
            FormulaData ConM3G = IF((SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1), -3, 0);
            FormulaData ConM3H = IF((SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1), -3, 0);
            FormulaData ConM3I = IF((SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3), -3, 0);
            FormulaData ConM3J = IF((SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1), -3, 0);
            ConM3A.Name = "ConM3A"; ConM3B.Name = "ConM3B"; ConM3C.Name = "ConM3C"; ConM3D.Name = "ConM3D"; ConM3E.Name = "ConM3E"; ConM3F.Name = "ConM3F"; ConM3G.Name = "ConM3G"; ConM3H.Name = "ConM3H"; ConM3I.Name = "ConM3I"; ConM3J.Name = "ConM3J";
            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J; M3.Name = "M3";

            // Weight -4 patterns. ConM4D (4>3>2>5>1) reverses Con4A (1>5>2>3>4).
            FormulaData ConM4A = IF((SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4), -4, 0);
            FormulaData ConM4B = IF((SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2), -4, 0);
            FormulaData ConM4C = IF((SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1), -4, 0);
            FormulaData ConM4D = IF((SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1), -4, 0);
            ConM4A.Name = "ConM4A"; ConM4B.Name = "ConM4B"; ConM4C.Name = "ConM4C"; ConM4D.Name = "ConM4D";
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D; M4.Name = "M4";

            // Weight -5 patterns. ConM5F (4>2>5>3>1) reverses Con5A (1>3>5>2>4).
            FormulaData ConM5A = IF((SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2), -5, 0);
            FormulaData ConM5B = IF((SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1), -5, 0);
            FormulaData ConM5C = IF((SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3), -5, 0);
            FormulaData ConM5D = IF((SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2), -5, 0);
            FormulaData ConM5E = IF((SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3), -5, 0);
            FormulaData ConM5F = IF((SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1), -5, 0);
            ConM5A.Name = "ConM5A"; ConM5B.Name = "ConM5B"; ConM5C.Name = "ConM5C"; ConM5D.Name = "ConM5D"; ConM5E.Name = "ConM5E"; ConM5F.Name = "ConM5F";
            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F; M5.Name = "M5";

            // Weight -6 patterns. ConM6G (4>3>5>1>2) reverses Con6A (2>1>5>3>4).
            FormulaData ConM6A = IF((SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1), -6, 0);
            FormulaData ConM6B = IF((SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2), -6, 0);
            FormulaData ConM6C = IF((SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1), -6, 0);
            FormulaData ConM6D = IF((SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3), -6, 0);
            FormulaData ConM6E = IF((SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2), -6, 0);
            FormulaData ConM6F = IF((SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3), -6, 0);
            FormulaData ConM6G = IF((SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2), -6, 0);
            ConM6A.Name = "ConM6A"; ConM6B.Name = "ConM6B"; ConM6C.Name = "ConM6C"; ConM6D.Name = "ConM6D"; ConM6E.Name = "ConM6E"; ConM6F.Name = "ConM6F"; ConM6G.Name = "ConM6G";
            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G; M6.Name = "M6";

            // Weight -7 patterns. ConM7F (4>3>5>2>1) reverses Con7A (1>2>5>3>4).
            FormulaData ConM7A = IF((SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1), -7, 0);
            FormulaData ConM7B = IF((SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1), -7, 0);
            FormulaData ConM7C = IF((SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1), -7, 0);
            FormulaData ConM7D = IF((SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2), -7, 0);
            FormulaData ConM7E = IF((SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3), -7, 0);
            FormulaData ConM7F = IF((SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1), -7, 0);
            ConM7A.Name = "ConM7A"; ConM7B.Name = "ConM7B"; ConM7C.Name = "ConM7C"; ConM7D.Name = "ConM7D"; ConM7E.Name = "ConM7E"; ConM7F.Name = "ConM7F";
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F; M7.Name = "M7";

            // Weight -8 patterns. ConM8B (4>5>2>3>1) reverses Con8A (1>3>2>5>4).
            FormulaData ConM8A = IF((SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2), -8, 0);
            FormulaData ConM8B = IF((SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1), -8, 0);
            FormulaData ConM8C = IF((SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2), -8, 0);
            ConM8A.Name = "ConM8A"; ConM8B.Name = "ConM8B"; ConM8C.Name = "ConM8C";
            FormulaData M8 = ConM8A + ConM8B + ConM8C; M8.Name = "M8";

            // Weight -9 patterns. ConM9D (4>5>3>2>1) reverses Con9A (1>2>3>5>4).
            FormulaData ConM9A = IF((SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1), -9, 0);
            FormulaData ConM9B = IF((SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1), -9, 0);
            FormulaData ConM9C = IF((SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2), -9, 0);
            FormulaData ConM9D = IF((SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1), -9, 0);
            ConM9A.Name = "ConM9A"; ConM9B.Name = "ConM9B"; ConM9C.Name = "ConM9C"; ConM9D.Name = "ConM9D";
            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D; M9.Name = "M9";

            // Exact reverse of P10, with the longest EMA highest and the shortest lowest, scored
            // -10. It is a single IF, so it is named M10 directly.
            FormulaData ConM10 = IF((SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1), -10, 0); ConM10.Name = "M10";

            // Fast ordering score: the sum of the weights of every listed pattern that holds on
            // the bar. For example, SMA1=105, SMA2=104, SMA3=103, SMA4=101, SMA5=102 is the
            // ordering 1>2>3>5>4, which is the Con9A pattern, so P9 contributes 9 and Total is 9.
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + ConM10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total"; Total.SetAttrs("Width2,  ColorBlack");

            // Slow group scored with the same patterns as the fast group but with weights ten
            // times larger, from 100 down to -100. A bar scoring 9 on the fast group would score
            // 90 here if the slow averages sat in the same relative order.
            FormulaData P10z = IF((SMA1z > SMA2z & SMA2z > SMA3z & SMA3z > SMA4z & SMA4z > SMA5z), 100, 0); P10z.Name = "P10z";
            FormulaData P9z = IF((SMA1z > SMA2z & SMA2z > SMA3z & SMA3z > SMA5z & SMA5z > SMA4z), 90, 0);
            FormulaData Con9Bz = IF((SMA1z > SMA3z & SMA3z > SMA2z & SMA2z > SMA4z & SMA4z > SMA5z), 90, 0);
            FormulaData Con9Cz = IF((SMA2z > SMA1z & SMA1z > SMA3z & SMA3z > SMA4z & SMA4z > SMA5z), 90, 0);
            FormulaData Con9Dz = IF((SMA1z > SMA2z & SMA2z > SMA4z & SMA4z > SMA3z & SMA3z > SMA5z), 90, 0);
            // As with P9 above, the first weight-90 pattern is named Con9Az before P9z is
            // reassigned to the group sum.
            P9z.Name = "Con9Az"; Con9Bz.Name = "Con9Bz"; Con9Cz.Name = "Con9Cz"; Con9Dz.Name = "Con9Dz";
            P9z = P9z + Con9Bz + Con9Cz + Con9Dz;
            P9z.Name = "P9z";

            // Weight-80 slow patterns, matching the orderings of Con8A to Con8C.
            FormulaData Con8Az = IF((SMA1z > SMA3z & SMA3z > SMA2z & SMA2z > SMA5z & SMA5z > SMA4z), 80, 0);
            FormulaData Con8Bz = IF((SMA2z > SMA1z & SMA1z > SMA3z & SMA3z > SMA5z & SMA5z > SMA4z), 80, 0);
            FormulaData Con8Cz = IF((SMA2z > SMA1z & SMA1z > SMA4z & SMA4z > SMA3z & SMA3z > SMA5z), 80, 0);
            Con8Az.Name = "Con8Az"; Con8Bz.Name = "Con8Bz"; Con8Cz.Name = "Con8Cz";
            FormulaData P8z = Con8Az + Con8Bz + Con8Cz; P8z.Name = "P8z";

            // Weight-70 slow patterns, matching Con7A to Con7F.
            FormulaData Con7Az = IF((SMA1z > SMA2z & SMA2z > SMA5z & SMA5z > SMA3z & SMA3z > SMA4z), 70, 0);
            FormulaData Con7Bz = IF((SMA2z > SMA3z & SMA3z > SMA1z & SMA1z > SMA4z & SMA4z > SMA5z), 70, 0);
            FormulaData Con7Cz = IF((SMA3z > SMA1z & SMA1z > SMA2z & SMA2z > SMA4z & SMA4z > SMA5z), 70, 0);
            FormulaData Con7Dz = IF((SMA1z > SMA2z & SMA2z > SMA4z & SMA4z > SMA5z & SMA5z > SMA3z), 70, 0);
            FormulaData Con7Ez = IF((SMA1z > SMA3z & SMA3z > SMA4z & SMA4z > SMA2z & SMA2z > SMA5z), 70, 0);
            FormulaData Con7Fz = IF((SMA1z > SMA4z & SMA4z > SMA2z & SMA2z > SMA3z & SMA3z > SMA5z), 70, 0);
            Con7Az.Name = "Con7Az"; Con7Bz.Name = "Con7Bz"; Con7Cz.Name = "Con7Cz"; Con7Dz.Name = "Con7Dz"; Con7Ez.Name = "Con7Ez"; Con7Fz.Name = "Con7Fz";
            FormulaData P7z = Con7Az + Con7Bz + Con7Cz + Con7Dz + Con7Ez + Con7Fz; P7z.Name = "P7z";

            // Weight-60 slow patterns, matching Con6A to Con6G.
            FormulaData Con6Az = IF((SMA2z > SMA1z & SMA1z > SMA5z & SMA5z > SMA3z & SMA3z > SMA4z), 60, 0);
            FormulaData Con6Bz = IF((SMA2z > SMA3z & SMA3z > SMA1z & SMA1z > SMA5z & SMA5z > SMA4z), 60, 0);
            FormulaData Con6Cz = IF((SMA3z > SMA1z & SMA1z > SMA2z & SMA2z > SMA5z & SMA5z > SMA4z), 60, 0);
            FormulaData Con6Dz = IF((SMA3z > SMA2z & SMA2z > SMA1z & SMA1z > SMA4z & SMA4z > SMA5z), 60, 0);
            FormulaData Con6Ez = IF((SMA1z > SMA2z & SMA2z > SMA5z & SMA5z > SMA4z & SMA4z > SMA3z), 60, 0);
            FormulaData Con6Fz = IF((SMA1z > SMA4z & SMA4z > SMA3z & SMA3z > SMA2z & SMA2z > SMA5z), 60, 0);
            FormulaData Con6Gz = IF((SMA2z > SMA1z & SMA1z > SMA4z & SMA4z > SMA5z & SMA5z > SMA3z), 60, 0);
            Con6Az.Name = "Con6Az"; Con6Bz.Name = "Con6Bz"; Con6Cz.Name = "Con6Cz"; Con6Dz.Name = "Con6Dz"; Con6Ez.Name = "Con6Ez"; Con6Fz.Name = "Con6Fz"; Con6Gz.Name = "Con6Gz";
            FormulaData P6z = Con6Az + Con6Bz + Con6Cz + Con6Dz + Con6Ez + Con6Fz + Con6Gz; P6z.Name = "P6z";

            // Weight-50 slow patterns, matching Con5A to Con5F.
            FormulaData Con5Az = IF((SMA1z > SMA3z & SMA3z > SMA5z & SMA5z > SMA2z & SMA2z > SMA4z), 50, 0);
            FormulaData Con5Bz = IF((SMA3z > SMA2z & SMA2z > SMA1z & SMA1z > SMA5z & SMA5z > SMA4z), 50, 0);
            FormulaData Con5Cz = IF((SMA2z > SMA1z & SMA1z > SMA5z & SMA5z > SMA4z & SMA4z > SMA3z), 50, 0);
            FormulaData Con5Dz = IF((SMA3z > SMA1z & SMA1z > SMA4z & SMA4z > SMA2z & SMA2z > SMA5z), 50, 0);
            FormulaData Con5Ez = IF((SMA1z > SMA4z & SMA4z > SMA2z & SMA2z > SMA5z & SMA5z > SMA3z), 50, 0);
            FormulaData Con5Fz = IF((SMA2z > SMA4z & SMA4z > SMA1z & SMA1z > SMA3z & SMA3z > SMA5z), 50, 0);
            Con5Az.Name = "Con5Az"; Con5Bz.Name = "Con5Bz"; Con5Cz.Name = "Con5Cz"; Con5Dz.Name = "Con5Dz"; Con5Ez.Name = "Con5Ez"; Con5Fz.Name = "Con5Fz";
            FormulaData P5z = Con5Az + Con5Bz + Con5Cz + Con5Dz + Con5Ez + Con5Fz; P5z.Name = "P5z";

            // Weight-40 slow patterns, matching Con4A to Con4D.
            FormulaData Con4Az = IF((SMA1z > SMA5z & SMA5z > SMA2z & SMA2z > SMA3z & SMA3z > SMA4z), 40, 0);
            FormulaData Con4Bz = IF((SMA1z > SMA3z & SMA3z > SMA4z & SMA4z > SMA5z & SMA5z > SMA2z), 40, 0);
            FormulaData Con4Cz = IF((SMA2z > SMA3z & SMA3z > SMA4z & SMA4z > SMA1z & SMA1z > SMA5z), 40, 0);
            FormulaData Con4Dz = IF((SMA4z > SMA1z & SMA1z > SMA2z & SMA2z > SMA3z & SMA3z > SMA5z), 40, 0);
            Con4Az.Name = "Con4Az"; Con4Bz.Name = "Con4Bz"; Con4Cz.Name = "Con4Cz"; Con4Dz.Name = "Con4Dz";
            FormulaData P4z = Con4Az + Con4Bz + Con4Cz + Con4Dz; P4z.Name = "P4z";

            // Weight-30 slow patterns, matching Con3A to Con3J.
            FormulaData Con3Az = IF((SMA1z > SMA5z & SMA5z > SMA3z & SMA3z > SMA2z & SMA2z > SMA4z), 30, 0);
            FormulaData Con3Bz = IF((SMA3z > SMA1z & SMA1z > SMA5z & SMA5z > SMA2z & SMA2z > SMA4z), 30, 0);
            FormulaData Con3Cz = IF((SMA1z > SMA5z & SMA5z > SMA2z & SMA2z > SMA4z & SMA4z > SMA3z), 30, 0);
            FormulaData Con3Dz = IF((SMA1z > SMA3z & SMA3z > SMA5z & SMA5z > SMA4z & SMA4z > SMA2z), 30, 0);
            FormulaData Con3Ez = IF((SMA3z > SMA2z & SMA2z > SMA4z & SMA4z > SMA1z & SMA1z > SMA5z), 30, 0);
            FormulaData Con3Fz = IF((SMA1z > SMA4z & SMA4z > SMA3z & SMA3z > SMA5z & SMA5z > SMA2z), 30, 0);
            FormulaData Con3Gz = IF((SMA2z > SMA4z & SMA4z > SMA1z & SMA1z > SMA5z & SMA5z > SMA3z), 30, 0);
            FormulaData Con3Hz = IF((SMA2z > SMA4z & SMA4z > SMA3z & SMA3z > SMA1z & SMA1z > SMA5z), 30, 0);
            FormulaData Con3Iz = IF((SMA4z > SMA1z & SMA1z > SMA3z & SMA3z > SMA2z & SMA2z > SMA5z), 30, 0);
            FormulaData Con3Jz = IF((SMA4z > SMA2z & SMA2z > SMA1z & SMA1z > SMA3z & SMA3z > SMA5z), 30, 0);
            Con3Az.Name = "Con3Az"; Con3Bz.Name = "Con3Bz"; Con3Cz.Name = "Con3Cz"; Con3Dz.Name = "Con3Dz"; Con3Ez.Name = "Con3Ez"; Con3Fz.Name = "Con3Fz"; Con3Gz.Name = "Con3Gz"; Con3Hz.Name = "Con3Hz"; Con3Iz.Name = "Con3Iz"; Con3Jz.Name = "Con3Jz";
            FormulaData P3z = Con3Az + Con3Bz + Con3Cz + Con3Dz + Con3Ez + Con3Fz + Con3Gz + Con3Hz + Con3Iz + Con3Jz; P3z.Name = "P3z";

            // Weight-20 slow patterns, matching Con2A to Con2F.
            FormulaData Con2Az = IF((SMA2z > SMA5z & SMA5z > SMA1z & SMA1z > SMA3z & SMA3z > SMA4z), 20, 0);
            FormulaData Con2Bz = IF((SMA2z > SMA3z & SMA3z > SMA5z & SMA5z > SMA1z & SMA1z > SMA4z), 20, 0);
            FormulaData Con2Cz = IF((SMA3z > SMA1z & SMA1z > SMA4z & SMA4z > SMA5z & SMA5z > SMA2z), 20, 0);
            FormulaData Con2Dz = IF((SMA1z > SMA4z & SMA4z > SMA5z & SMA5z > SMA2z & SMA2z > SMA3z), 20, 0);
            FormulaData Con2Ez = IF((SMA3z > SMA4z & SMA4z > SMA1z & SMA1z > SMA2z & SMA2z > SMA5z), 20, 0);
            FormulaData Con2Fz = IF((SMA4z > SMA1z & SMA1z > SMA2z & SMA2z > SMA5z & SMA5z > SMA3z), 20, 0);
            Con2Az.Name = "Con2Az"; Con2Bz.Name = "Con2Bz"; Con2Cz.Name = "Con2Cz"; Con2Dz.Name = "Con2Dz"; Con2Ez.Name = "Con2Ez"; Con2Fz.Name = "Con2Fz";
            FormulaData P2z = Con2Az + Con2Bz + Con2Cz + Con2Dz + Con2Ez + Con2Fz; P2z.Name = "P2z";

            // Weight-10 slow patterns, matching Con1A to Con1J.
            FormulaData Con1Az = IF((SMA3z > SMA2z & SMA2z > SMA5z & SMA5z > SMA1z & SMA1z > SMA4z), 10, 0);
            FormulaData Con1Bz = IF((SMA1z > SMA5z & SMA5z > SMA3z & SMA3z > SMA4z & SMA4z > SMA2z), 10, 0);
            FormulaData Con1Cz = IF((SMA2z > SMA5z & SMA5z > SMA1z & SMA1z > SMA4z & SMA4z > SMA3z), 10, 0);
            FormulaData Con1Dz = IF((SMA3z > SMA1z & SMA1z > SMA5z & SMA5z > SMA4z & SMA4z > SMA2z), 10, 0);
            FormulaData Con1Ez = IF((SMA1z > SMA5z & SMA5z > SMA4z & SMA4z > SMA2z & SMA2z > SMA3z), 10, 0);
            FormulaData Con1Fz = IF((SMA1z > SMA4z & SMA4z > SMA5z & SMA5z > SMA3z & SMA3z > SMA2z), 10, 0);
            FormulaData Con1Gz = IF((SMA3z > SMA4z & SMA4z > SMA2z & SMA2z > SMA1z & SMA1z > SMA5z), 10, 0);
            FormulaData Con1Hz = IF((SMA4z > SMA2z & SMA2z > SMA1z & SMA1z > SMA5z & SMA5z > SMA3z), 10, 0);
            FormulaData Con1Iz = IF((SMA4z > SMA2z & SMA2z > SMA3z & SMA3z > SMA1z & SMA1z > SMA5z), 10, 0);
            FormulaData Con1Jz = IF((SMA4z > SMA3z & SMA3z > SMA1z & SMA1z > SMA2z & SMA2z > SMA5z), 10, 0);
            Con1Az.Name = "Con1Az"; Con1Bz.Name = "Con1Bz"; Con1Cz.Name = "Con1Cz"; Con1Dz.Name = "Con1Dz"; Con1Ez.Name = "Con1Ez"; Con1Fz.Name = "Con1Fz"; Con1Gz.Name = "Con1Gz"; Con1Hz.Name = "Con1Hz"; Con1Iz.Name = "Con1Iz"; Con1Jz.Name = "Con1Jz";
            FormulaData P1z = Con1Az + Con1Bz + Con1Cz + Con1Dz + Con1Ez + Con1Fz + Con1Gz + Con1Hz + Con1Iz + Con1Jz; P1z.Name = "P1z";

            // Weight -10 slow patterns, matching ConM1A to ConM1J. Note that -10 here is a slow
            // weight-1 score and is unrelated to the fast M10 value of -10.
            FormulaData ConM1Az = IF((SMA5z > SMA1z & SMA1z > SMA3z & SMA3z > SMA2z & SMA2z > SMA4z), -10, 0);
            FormulaData ConM1Bz = IF((SMA5z > SMA2z & SMA2z > SMA1z & SMA1z > SMA3z & SMA3z > SMA4z), -10, 0);
            FormulaData ConM1Cz = IF((SMA3z > SMA5z & SMA5z > SMA1z & SMA1z > SMA2z & SMA2z > SMA4z), -10, 0);
            FormulaData ConM1Dz = IF((SMA5z > SMA1z & SMA1z > SMA2z & SMA2z > SMA4z & SMA4z > SMA3z), -10, 0);
            FormulaData ConM1Ez = IF((SMA2z > SMA3z & SMA3z > SMA5z & SMA5z > SMA4z & SMA4z > SMA1z), -10, 0);
            FormulaData ConM1Fz = IF((SMA3z > SMA2z & SMA2z > SMA4z & SMA4z > SMA5z & SMA5z > SMA1z), -10, 0);
            FormulaData ConM1Gz = IF((SMA2z > SMA4z & SMA4z > SMA5z & SMA5z > SMA1z & SMA1z > SMA3z), -10, 0);
            FormulaData ConM1Hz = IF((SMA2z > SMA4z & SMA4z > SMA3z & SMA3z > SMA5z & SMA5z > SMA1z), -10, 0);
            FormulaData ConM1Iz = IF((SMA3z > SMA4z & SMA4z > SMA1z & SMA1z > SMA5z & SMA5z > SMA2z), -10, 0);
            FormulaData ConM1Jz = IF((SMA4z > SMA1z & SMA1z > SMA5z & SMA5z > SMA2z & SMA2z > SMA3z), -10, 0);
            ConM1Az.Name = "ConM1Az"; ConM1Bz.Name = "ConM1Bz"; ConM1Cz.Name = "ConM1Cz"; ConM1Dz.Name = "ConM1Dz"; ConM1Ez.Name = "ConM1Ez"; ConM1Fz.Name = "ConM1Fz"; ConM1Gz.Name = "ConM1Gz"; ConM1Hz.Name = "ConM1Hz"; ConM1Iz.Name = "ConM1Iz"; ConM1Jz.Name = "ConM1Jz";
            FormulaData M1z = ConM1Az + ConM1Bz + ConM1Cz + ConM1Dz + ConM1Ez + ConM1Fz + ConM1Gz + ConM1Hz + ConM1Iz + ConM1Jz; M1z.Name = "M1z";

            // Weight -20 slow patterns, matching ConM2A to ConM2F.
            FormulaData ConM2Az = IF((SMA5z > SMA2z & SMA2z > SMA1z & SMA1z > SMA4z & SMA4z > SMA3z), -20, 0);
            FormulaData ConM2Bz = IF((SMA3z > SMA5z & SMA5z > SMA2z & SMA2z > SMA1z & SMA1z > SMA4z), -20, 0);
            FormulaData ConM2Cz = IF((SMA3z > SMA2z & SMA2z > SMA5z & SMA5z > SMA4z & SMA4z > SMA1z), -20, 0);
            FormulaData ConM2Dz = IF((SMA2z > SMA5z & SMA5z > SMA4z & SMA4z > SMA1z & SMA1z > SMA3z), -20, 0);
            FormulaData ConM2Ez = IF((SMA4z > SMA1z & SMA1z > SMA5z & SMA5z > SMA3z & SMA3z > SMA2z), -20, 0);
            FormulaData ConM2Fz = IF((SMA4z > SMA3z & SMA3z > SMA1z & SMA1z > SMA5z & SMA5z > SMA2z), -20, 0);
            ConM2Az.Name = "ConM2Az"; ConM2Bz.Name = "ConM2Bz"; ConM2Cz.Name = "ConM2Cz"; ConM2Dz.Name = "ConM2Dz"; ConM2Ez.Name = "ConM2Ez"; ConM2Fz.Name = "ConM2Fz";
            FormulaData M2z = ConM2Az + ConM2Bz + ConM2Cz + ConM2Dz + ConM2Ez + ConM2Fz; M2z.Name = "M2z";

            // Weight -30 slow patterns, matching ConM3A to ConM3J.
            FormulaData ConM3Az = IF((SMA5z > SMA2z & SMA2z > SMA3z & SMA3z > SMA1z & SMA1z > SMA4z), -30, 0);
            FormulaData ConM3Bz = IF((SMA5z > SMA3z & SMA3z > SMA1z & SMA1z > SMA2z & SMA2z > SMA4z), -30, 0);
            FormulaData ConM3Cz = IF((SMA5z > SMA1z & SMA1z > SMA3z & SMA3z > SMA4z & SMA4z > SMA2z), -30, 0);
            FormulaData ConM3Dz = IF((SMA2z > SMA5z & SMA5z > SMA3z & SMA3z > SMA4z & SMA4z > SMA1z), -30, 0);
            FormulaData ConM3Ez = IF((SMA3z > SMA5z & SMA5z > SMA1z & SMA1z > SMA4z & SMA4z > SMA2z), -30, 0);
            FormulaData ConM3Fz = IF((SMA5z > SMA1z & SMA1z > SMA4z & SMA4z > SMA2z & SMA2z > SMA3z), -30, 0);
            FormulaData ConM3Gz = IF((SMA2z > SMA4z & SMA4z > SMA5z & SMA5z > SMA3z & SMA3z > SMA1z), -30, 0);
            FormulaData ConM3Hz = IF((SMA3z > SMA4z & SMA4z > SMA2z & SMA2z > SMA5z & SMA5z > SMA1z), -30, 0);
            FormulaData ConM3Iz = IF((SMA4z > SMA2z & SMA2z > SMA5z & SMA5z > SMA1z & SMA1z > SMA3z), -30, 0);
            FormulaData ConM3Jz = IF((SMA4z > SMA2z & SMA2z > SMA3z & SMA3z > SMA5z & SMA5z > SMA1z), -30, 0);
            ConM3Az.Name = "ConM3Az"; ConM3Bz.Name = "ConM3Bz"; ConM3Cz.Name = "ConM3Cz"; ConM3Dz.Name = "ConM3Dz"; ConM3Ez.Name = "ConM3Ez"; ConM3Fz.Name = "ConM3Fz"; ConM3Gz.Name = "ConM3Gz"; ConM3Hz.Name = "ConM3Hz"; ConM3Iz.Name = "ConM3Iz"; ConM3Jz.Name = "ConM3Jz";
            FormulaData M3z = ConM3Az + ConM3Bz + ConM3Cz + ConM3Dz + ConM3Ez + ConM3Fz + ConM3Gz + ConM3Hz + ConM3Iz + ConM3Jz; M3z.Name = "M3z";

            // Weight -40 slow patterns, matching ConM4A to ConM4D.
            FormulaData ConM4Az = IF((SMA5z > SMA3z & SMA3z > SMA2z & SMA2z > SMA1z & SMA1z > SMA4z), -40, 0);
            FormulaData ConM4Bz = IF((SMA5z > SMA1z & SMA1z > SMA4z & SMA4z > SMA3z & SMA3z > SMA2z), -40, 0);
            FormulaData ConM4Cz = IF((SMA2z > SMA5z & SMA5z > SMA4z & SMA4z > SMA3z & SMA3z > SMA1z), -40, 0);
            FormulaData ConM4Dz = IF((SMA4z > SMA3z & SMA3z > SMA2z & SMA2z > SMA5z & SMA5z > SMA1z), -40, 0);
            ConM4Az.Name = "ConM4Az"; ConM4Bz.Name = "ConM4Bz"; ConM4Cz.Name = "ConM4Cz"; ConM4Dz.Name = "ConM4Dz";
            FormulaData M4z = ConM4Az + ConM4Bz + ConM4Cz + ConM4Dz; M4z.Name = "M4z";

            // Weight -50 slow patterns, matching ConM5A to ConM5F.
            FormulaData ConM5Az = IF((SMA5z > SMA3z & SMA3z > SMA1z & SMA1z > SMA4z & SMA4z > SMA2z), -50, 0);
            FormulaData ConM5Bz = IF((SMA3z > SMA5z & SMA5z > SMA2z & SMA2z > SMA4z & SMA4z > SMA1z), -50, 0);
            FormulaData ConM5Cz = IF((SMA5z > SMA2z & SMA2z > SMA4z & SMA4z > SMA1z & SMA1z > SMA3z), -50, 0);
            FormulaData ConM5Dz = IF((SMA3z > SMA4z & SMA4z > SMA5z & SMA5z > SMA1z & SMA1z > SMA2z), -50, 0);
            FormulaData ConM5Ez = IF((SMA4z > SMA5z & SMA5z > SMA1z & SMA1z > SMA2z & SMA2z > SMA3z), -50, 0);
            FormulaData ConM5Fz = IF((SMA4z > SMA2z & SMA2z > SMA5z & SMA5z > SMA3z & SMA3z > SMA1z), -50, 0);
            ConM5Az.Name = "ConM5Az"; ConM5Bz.Name = "ConM5Bz"; ConM5Cz.Name = "ConM5Cz"; ConM5Dz.Name = "ConM5Dz"; ConM5Ez.Name = "ConM5Ez"; ConM5Fz.Name = "ConM5Fz";
            FormulaData M5z = ConM5Az + ConM5Bz + ConM5Cz + ConM5Dz + ConM5Ez + ConM5Fz; M5z.Name = "M5z";

            // Weight -60 slow patterns, matching ConM6A to ConM6G.
            FormulaData ConM6Az = IF((SMA5z > SMA2z & SMA2z > SMA3z & SMA3z > SMA4z & SMA4z > SMA1z), -60, 0);
            FormulaData ConM6Bz = IF((SMA3z > SMA5z & SMA5z > SMA4z & SMA4z > SMA1z & SMA1z > SMA2z), -60, 0);
            FormulaData ConM6Cz = IF((SMA3z > SMA4z & SMA4z > SMA5z & SMA5z > SMA2z & SMA2z > SMA1z), -60, 0);
            FormulaData ConM6Dz = IF((SMA5z > SMA4z & SMA4z > SMA1z & SMA1z > SMA2z & SMA2z > SMA3z), -60, 0);
            FormulaData ConM6Ez = IF((SMA4z > SMA5z & SMA5z > SMA1z & SMA1z > SMA3z & SMA3z > SMA2z), -60, 0);
            FormulaData ConM6Fz = IF((SMA4z > SMA5z & SMA5z > SMA2z & SMA2z > SMA1z & SMA1z > SMA3z), -60, 0);
            FormulaData ConM6Gz = IF((SMA4z > SMA3z & SMA3z > SMA5z & SMA5z > SMA1z & SMA1z > SMA2z), -60, 0);
            ConM6Az.Name = "ConM6Az"; ConM6Bz.Name = "ConM6Bz"; ConM6Cz.Name = "ConM6Cz"; ConM6Dz.Name = "ConM6Dz"; ConM6Ez.Name = "ConM6Ez"; ConM6Fz.Name = "ConM6Fz"; ConM6Gz.Name = "ConM6Gz";
            FormulaData M6z = ConM6Az + ConM6Bz + ConM6Cz + ConM6Dz + ConM6Ez + ConM6Fz + ConM6Gz; M6z.Name = "M6z";

            // Weight -70 slow patterns, matching ConM7A to ConM7F.
            FormulaData ConM7Az = IF((SMA5z > SMA3z & SMA3z > SMA2z & SMA2z > SMA4z & SMA4z > SMA1z), -70, 0);
            FormulaData ConM7Bz = IF((SMA5z > SMA2z & SMA2z > SMA4z & SMA4z > SMA3z & SMA3z > SMA1z), -70, 0);
            FormulaData ConM7Cz = IF((SMA3z > SMA5z & SMA5z > SMA4z & SMA4z > SMA2z & SMA2z > SMA1z), -70, 0);
            FormulaData ConM7Dz = IF((SMA5z > SMA4z & SMA4z > SMA1z & SMA1z > SMA3z & SMA3z > SMA2z), -70, 0);
            FormulaData ConM7Ez = IF((SMA5z > SMA4z & SMA4z > SMA2z & SMA2z > SMA1z & SMA1z > SMA3z), -70, 0);
            FormulaData ConM7Fz = IF((SMA4z > SMA3z & SMA3z > SMA5z & SMA5z > SMA2z & SMA2z > SMA1z), -70, 0);
            ConM7Az.Name = "ConM7Az"; ConM7Bz.Name = "ConM7Bz"; ConM7Cz.Name = "ConM7Cz"; ConM7Dz.Name = "ConM7Dz"; ConM7Ez.Name = "ConM7Ez"; ConM7Fz.Name = "ConM7Fz";
            FormulaData M7z = ConM7Az + ConM7Bz + ConM7Cz + ConM7Dz + ConM7Ez + ConM7Fz; M7z.Name = "M7z";

            // Weight -80 slow patterns, matching ConM8A to ConM8C.
            FormulaData ConM8Az = IF((SMA5z > SMA3z & SMA3z > SMA4z & SMA4z > SMA1z & SMA1z > SMA2z), -80, 0);
            FormulaData ConM8Bz = IF((SMA4z > SMA5z & SMA5z > SMA2z & SMA2z > SMA3z & SMA3z > SMA1z), -80, 0);
            FormulaData ConM8Cz = IF((SMA4z > SMA5z & SMA5z > SMA3z & SMA3z > SMA1z & SMA1z > SMA2z), -80, 0);
            ConM8Az.Name = "ConM8Az"; ConM8Bz.Name = "ConM8Bz"; ConM8Cz.Name = "ConM8Cz";
            FormulaData M8z = ConM8Az + ConM8Bz + ConM8Cz; M8z.Name = "M8z";

            // Weight -90 slow patterns, matching ConM9A to ConM9D.
            FormulaData ConM9Az = IF((SMA5z > SMA3z & SMA3z > SMA4z & SMA4z > SMA2z & SMA2z > SMA1z), -90, 0);
            FormulaData ConM9Bz = IF((SMA5z > SMA4z & SMA4z > SMA2z & SMA2z > SMA3z & SMA3z > SMA1z), -90, 0);
            FormulaData ConM9Cz = IF((SMA5z > SMA4z & SMA4z > SMA3z & SMA3z > SMA1z & SMA1z > SMA2z), -90, 0);
            FormulaData ConM9Dz = IF((SMA4z > SMA5z & SMA5z > SMA3z & SMA3z > SMA2z & SMA2z > SMA1z), -90, 0);
            ConM9Az.Name = "ConM9Az"; ConM9Bz.Name = "ConM9Bz"; ConM9Cz.Name = "ConM9Cz"; ConM9Dz.Name = "ConM9Dz";
            FormulaData M9z = ConM9Az + ConM9Bz + ConM9Cz + ConM9Dz; M9z.Name = "M9z";

            // Slow group fully reversed, with SMA5z highest, scored -100.
            FormulaData ConM10z = IF((SMA5z > SMA4z & SMA4z > SMA3z & SMA3z > SMA2z & SMA2z > SMA1z), -100, 0); ConM10z.Name = "M10z";

            // Slow ordering score, built the same way as Total. All terms are multiples of 10, so
            // Totalz is a multiple of 10 and is 0 on ties or unlisted orderings.
            FormulaData Totalz = P10z + P9z + P8z + P7z + P6z + P5z + P4z + P3z + P2z + P1z + ConM10z + M9z + M8z + M7z + M6z + M5z + M4z + M3z + M2z + M1z;
            Totalz.Name = "Totalz"; Totalz.SetAttrs("Width2,  ColorBlack");

            // Combined score. For example, Total=9 and Totalz=-30 give TotalC=-21. Since the slow
            // weights are ten times the fast ones, the slow part dominates TotalC's size.
            FormulaData TotalC = Total + Totalz; TotalC.Name = "TotalC";

            // Bar's full high-to-low span, used as the denominator for both wick tests.
            FormulaData Range = H - L; Range.Name = "Range";
            // Lower-wick test. The IF picks the lower of open and close (open when C equals O,
            // which gives the same value) and measures its distance down to the low. By precedence
            // the division runs before >=. For example, O=10, C=9.8, H=10.2, L=9.0: C<O, so
            // 0.8/1.2 ≈ 0.67 ≥ 0.45, which is true.
            FormulaData ACCumDT = IF((C < O), C - L, O - L) / Range >= 0.45; ACCumDT.Name = "ACCumDT";
            // Upper-wick test, mirroring the one above: the distance from the higher of open and
            // close up to the high, as a share of Range. For example, O=10, C=10.1, H=11, L=9.9:
            // C>O, so 0.9/1.1 ≈ 0.82 ≥ 0.45, which is true.
            FormulaData DistUT = IF((C > O), H - C, H - O) / Range >= 0.45; DistUT.Name = "DistUT";
            // Because TotalC is Total + Totalz, this comparison holds exactly when Total > 0.
            // Totalz cancels out, so only the fast ordering decides it. For example, TotalC=-21
            // against Totalz=-30 is true, matching Total=9 > 0.
            FormulaData TrendUp = TotalC > Totalz; TrendUp.Name = "TrendUp";
            // Likewise holds exactly when Total < 0. When Total is 0, neither TrendUp nor TrendDn
            // holds and A is 0.
            FormulaData TrendDn = TotalC < Totalz; TrendDn.Name = "TrendDn";
            // Yields 1 on a long-lower-wick bar while the fast score is negative, and -1 on a
            // long-upper-wick bar while it is positive, else 0. The first branch wins if both wick
            // tests hold, but TrendDn and TrendUp cannot both be true on one bar, so the two
            // non-zero cases never compete.
            FormulaData A = IF(ACCumDT & TrendDn, 1, IF(DistUT & TrendUp, -1, 0)); A.Name = "A"; A.SetAttrs("Width2,ColorBlack");
            // A only takes the values -1, 0 and 1, so the 0.05 level sits between 0 and 1. Under
            // the usual cross-above meaning, Event marks bars where A becomes 1 after a bar where
            // it was 0 or -1.
            FormulaData Event = CROSSABOVE(A, 0.05); Event.Name = "Event"; Event.SetAttrs("Width2,ColorBlue");

            // Only Event is placed in the returned package. Every other series above exists to
            // feed it, and their names and attributes travel with them only as intermediates.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// Display name of the formula, which matches the name given to the single returned series.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "";
    }
}
