/*
 * Computes a trend score from how five weighted moving averages of the bar's mean price are
 * ordered, then shades a band between two volatility-based stop levels on the side that the score
 * points to. The constructor registers the five averaging periods as double parameters, and Run
 * builds every series from the provider's open, high, low and close. Run scores fixed orderings of
 * the averages and sums the scores into Total. It then turns a 20-bar average and standard
 * deviation of the two-bar range into six levels below highs or above lows, depending on the sign
 * of Total.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory( "HK" )]
    public class HK_Dev_Stop_w_5_Wilders_MA_Rank_2_3: FormulaBase {
        /// <summary>
        /// Averaging periods passed straight to WMA in Run: N1 feeds V2 and N5 feeds V6, so the
        /// ordering tests treat V2 as the N1 average through V6 as the N5 average.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;

        /// <summary>
        /// Each AddParam call uses the name of the matching field. The strings after the name are
        /// "3", "5", "8", "13" and "21" in turn, each followed by "0" and an upper value, and each
        /// parameter is registered as a double.
        /// </summary>
        public HK_Dev_Stop_w_5_Wilders_MA_Rank_2_3()
            : base() {
            AddParam( "N1", "3", "0", "100", "", FormulaParamType.Double );
            AddParam( "N2", "5", "0", "200", "", FormulaParamType.Double );
            AddParam( "N3", "8", "0", "300", "", FormulaParamType.Double );
            AddParam( "N4", "13", "0", "400", "", FormulaParamType.Double );
            AddParam( "N5", "21", "0", "300", "", FormulaParamType.Double );
        }

        /// <summary>
        /// All work is done on whole series: each line combines bar-by-bar values, so every name
        /// below holds one value per bar rather than a single number.
        /// </summary>
        public override FormulaPackage Run( IDataProvider DP ) {
            // Assigned before anything else, because every series below starts from O, H, L and C,
            // which are read only after this assignment.
            DataProvider = DP;
            // Mean of the bar's four prices; for example, O 10, H 12, L 9 and C 11 give 42 / 4 =
            // 10.5.
            FormulaData V1 = ( O + H + L + C ) / 4;
            V1.Name = "Price";
            // All five averages are weighted averages of the same mean price and differ only in
            // period.
            FormulaData V2 = WMA( V1, N1 ); V2.Name = "SMA1";
            FormulaData V3 = WMA( V1, N2 ); V3.Name = "SMA2";
            FormulaData V4 = WMA( V1, N3 ); V4.Name = "SMA3";
            FormulaData V5 = WMA( V1, N4 ); V5.Name = "SMA4";
            FormulaData V6 = WMA( V1, N5 ); V6.Name = "SMA5";
            // Each condition below chains four comparisons into one strict ordering of all five
            // averages and yields its score on bars where every comparison holds, 0 otherwise.
            // This full stack, with V2 above V3 above V4 above V5 above V6, scores 10; with V2 =
            // 5, V3 = 4, V4 = 3, V5 = 2 and V6 = 1, P10 is 10 on that bar.
            FormulaData P10 = IF(V2 > V3 & V3 > V4 & V4 > V5 & V5 > V6, 10, 0); P10.Name = "P10";
            // The four orderings scoring 9 each differ from the full stack by one swap of
            // neighbouring averages: V5 and V6 here, then V3 and V4, V2 and V3, and V4 and V5.
            FormulaData Con9A = IF(V2 > V3 & V3 > V4 & V4 > V6 & V6 > V5, 9, 0); Con9A.Name = "Con9A";
            FormulaData Con9B = IF(V2 > V4 & V4 > V3 & V3 > V5 & V5 > V6, 9, 0); Con9B.Name = "Con9B";
            FormulaData Con9C = IF(V3 > V2 & V2 > V4 & V4 > V5 & V5 > V6, 9, 0); Con9C.Name = "Con9C";
            FormulaData Con9D = IF(V2 > V3 & V3 > V5 & V5 > V4 & V4 > V6, 9, 0); Con9D.Name = "Con9D";
            // Summing the condition series gives one series per score level; a bar where none of
            // its orderings hold contributes 0.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D; P9.Name = "P9";
            // Scores fall from 8 to 1 as the orderings move further from the full stack, but the
            // list at each level is fixed by the conditions written out here rather than by a
            // counting rule.
            FormulaData Con8A = IF(V2 > V4 & V4 > V3 & V3 > V6 & V6 > V5, 8, 0); Con8A.Name = "Con8A";
            FormulaData Con8B = IF(V3 > V2 & V2 > V4 & V4 > V6 & V6 > V5, 8, 0); Con8B.Name = "Con8B";
            FormulaData Con8C = IF(V3 > V2 & V2 > V5 & V5 > V4 & V4 > V6, 8, 0); Con8C.Name = "Con8C";
            FormulaData P8 = Con8A + Con8B + Con8C; P8.Name = "P8";
            FormulaData Con7A = IF(V2 > V3 & V3 > V6 & V6 > V4 & V4 > V5, 7, 0); Con7A.Name = "Con7A";
            FormulaData Con7B = IF(V3 > V4 & V4 > V2 & V2 > V5 & V5 > V6, 7, 0); Con7B.Name = "Con7B";
            FormulaData Con7C = IF(V4 > V2 & V2 > V3 & V3 > V5 & V5 > V6, 7, 0); Con7C.Name = "Con7C";
            FormulaData Con7D = IF(V2 > V3 & V3 > V5 & V5 > V6 & V6 > V4, 7, 0); Con7D.Name = "Con7D";
            FormulaData Con7E = IF(V2 > V4 & V4 > V5 & V5 > V3 & V3 > V6, 7, 0); Con7E.Name = "Con7E";
            FormulaData Con7F = IF(V2 > V5 & V5 > V3 & V3 > V4 & V4 > V6, 7, 0); Con7F.Name = "Con7F";
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F; P7.Name = "P7";
            FormulaData Con6A = IF(V3 > V2 & V2 > V6 & V6 > V4 & V4 > V5, 6, 0); Con6A.Name = "Con6A";
            FormulaData Con6B = IF(V3 > V4 & V4 > V2 & V2 > V6 & V6 > V5, 6, 0); Con6B.Name = "Con6B";
            FormulaData Con6C = IF(V4 > V2 & V2 > V3 & V3 > V6 & V6 > V5, 6, 0); Con6C.Name = "Con6C";
            FormulaData Con6D = IF(V4 > V3 & V3 > V2 & V2 > V5 & V5 > V6, 6, 0); Con6D.Name = "Con6D";
            FormulaData Con6E = IF(V2 > V3 & V3 > V6 & V6 > V5 & V5 > V4, 6, 0); Con6E.Name = "Con6E";
            FormulaData Con6F = IF(V2 > V5 & V5 > V4 & V4 > V3 & V3 > V6, 6, 0); Con6F.Name = "Con6F";
            FormulaData Con6G = IF(V3 > V2 & V2 > V5 & V5 > V6 & V6 > V4, 6, 0); Con6G.Name = "Con6G";
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G; P6.Name = "P6";
            FormulaData Con5A = IF(V2 > V4 & V4 > V6 & V6 > V3 & V3 > V5, 5, 0); Con5A.Name = "Con5A";
            FormulaData Con5B = IF(V4 > V3 & V3 > V2 & V2 > V6 & V6 > V5, 5, 0); Con5B.Name = "Con5B";
            FormulaData Con5C = IF(V3 > V2 & V2 > V6 & V6 > V5 & V5 > V4, 5, 0); Con5C.Name = "Con5C";
            FormulaData Con5D = IF(V4 > V2 & V2 > V5 & V5 > V3 & V3 > V6, 5, 0); Con5D.Name = "Con5D";
            FormulaData Con5E = IF(V2 > V5 & V5 > V3 & V3 > V6 & V6 > V4, 5, 0); Con5E.Name = "Con5E";
            FormulaData Con5F = IF(V3 > V5 & V5 > V2 & V2 > V4 & V4 > V6, 5, 0); Con5F.Name = "Con5F";
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; P5.Name = "P5";
            FormulaData Con4A = IF(V2 > V6 & V6 > V3 & V3 > V4 & V4 > V5, 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(V2 > V4 & V4 > V5 & V5 > V6 & V6 > V3, 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(V3 > V4 & V4 > V5 & V5 > V2 & V2 > V6, 4, 0); Con4C.Name = "Con4C";
            FormulaData Con4D = IF(V5 > V2 & V2 > V3 & V3 > V4 & V4 > V6, 4, 0); Con4D.Name = "Con4D";
            FormulaData P4 = Con4A + Con4B + Con4C + Con4D; P4.Name = "P4";
            FormulaData Con3A = IF(V2 > V6 & V6 > V4 & V4 > V3 & V3 > V5, 3, 0); Con3A.Name = "Con3A";
            FormulaData Con3B = IF(V4 > V2 & V2 > V6 & V6 > V3 & V3 > V5, 3, 0); Con3B.Name = "Con3B";
            FormulaData Con3C = IF(V2 > V6 & V6 > V3 & V3 > V5 & V5 > V4, 3, 0); Con3C.Name = "Con3C";
            FormulaData Con3D = IF(V2 > V4 & V4 > V6 & V6 > V5 & V5 > V3, 3, 0); Con3D.Name = "Con3D";
            FormulaData Con3E = IF(V4 > V3 & V3 > V5 & V5 > V2 & V2 > V6, 3, 0); Con3E.Name = "Con3E";
            FormulaData Con3F = IF(V2 > V5 & V5 > V4 & V4 > V6 & V6 > V3, 3, 0); Con3F.Name = "Con3F";
            FormulaData Con3G = IF(V3 > V5 & V5 > V2 & V2 > V6 & V6 > V4, 3, 0); Con3G.Name = "Con3G";
            FormulaData Con3H = IF(V3 > V5 & V5 > V4 & V4 > V2 & V2 > V6, 3, 0); Con3H.Name = "Con3H";
            FormulaData Con3I = IF(V5 > V2 & V2 > V4 & V4 > V3 & V3 > V6, 3, 0); Con3I.Name = "Con3I";
            FormulaData Con3J = IF(V5 > V3 & V3 > V2 & V2 > V4 & V4 > V6, 3, 0); Con3J.Name = "Con3J";
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J; P3.Name = "P3";
            FormulaData Con2A = IF(V3 > V6 & V6 > V2 & V2 > V4 & V4 > V5, 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(V3 > V4 & V4 > V6 & V6 > V2 & V2 > V5, 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(V4 > V2 & V2 > V5 & V5 > V6 & V6 > V3, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(V2 > V5 & V5 > V6 & V6 > V3 & V3 > V4, 2, 0); Con2D.Name = "Con2D";
            FormulaData Con2E = IF(V4 > V5 & V5 > V2 & V2 > V3 & V3 > V6, 2, 0); Con2E.Name = "Con2E";
            FormulaData Con2F = IF(V5 > V2 & V2 > V3 & V3 > V6 & V6 > V4, 2, 0); Con2F.Name = "Con2F";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F; P2.Name = "P2";
            FormulaData Con1A = IF(V4 > V3 & V3 > V6 & V6 > V2 & V2 > V5, 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(V2 > V6 & V6 > V4 & V4 > V5 & V5 > V3, 1, 0); Con1B.Name = "Con1B";
            FormulaData Con1C = IF(V3 > V6 & V6 > V2 & V2 > V5 & V5 > V4, 1, 0); Con1C.Name = "Con1C";
            FormulaData Con1D = IF(V4 > V2 & V2 > V6 & V6 > V5 & V5 > V3, 1, 0); Con1D.Name = "Con1D";
            FormulaData Con1E = IF(V2 > V6 & V6 > V5 & V5 > V3 & V3 > V4, 1, 0); Con1E.Name = "Con1E";
            FormulaData Con1F = IF(V2 > V5 & V5 > V6 & V6 > V4 & V4 > V3, 1, 0); Con1F.Name = "Con1F";
            FormulaData Con1G = IF(V4 > V5 & V5 > V3 & V3 > V2 & V2 > V6, 1, 0); Con1G.Name = "Con1G";
            FormulaData Con1H = IF(V5 > V3 & V3 > V2 & V2 > V6 & V6 > V4, 1, 0); Con1H.Name = "Con1H";
            FormulaData Con1I = IF(V5 > V3 & V3 > V4 & V4 > V2 & V2 > V6, 1, 0); Con1I.Name = "Con1I";
            FormulaData Con1J = IF(V5 > V4 & V4 > V2 & V2 > V3 & V3 > V6, 1, 0); Con1J.Name = "Con1J";
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J; P1.Name = "P1";
            // The negative levels follow the same shape, with the roles reversed: orderings close
            // to V6 above V5 above V4 above V3 above V2 score near -10.
            FormulaData ConM1A = IF(V6 > V2 & V2 > V4 & V4 > V3 & V3 > V5, -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(V6 > V3 & V3 > V2 & V2 > V4 & V4 > V5, -1, 0); ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF(V4 > V6 & V6 > V2 & V2 > V3 & V3 > V5, -1, 0); ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF(V6 > V2 & V2 > V3 & V3 > V5 & V5 > V4, -1, 0); ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF(V3 > V4 & V4 > V6 & V6 > V5 & V5 > V2, -1, 0); ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF(V4 > V3 & V3 > V5 & V5 > V6 & V6 > V2, -1, 0); ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF(V3 > V5 & V5 > V6 & V6 > V2 & V2 > V4, -1, 0); ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF(V3 > V5 & V5 > V4 & V4 > V6 & V6 > V2, -1, 0); ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF(V4 > V5 & V5 > V2 & V2 > V6 & V6 > V3, -1, 0); ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF(V5 > V2 & V2 > V6 & V6 > V3 & V3 > V4, -1, 0); ConM1J.Name = "ConM1J";
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J; M1.Name = "M1";
            FormulaData ConM2A = IF(V6 > V3 & V3 > V2 & V2 > V5 & V5 > V4, -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(V4 > V6 & V6 > V3 & V3 > V2 & V2 > V5, -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(V4 > V3 & V3 > V6 & V6 > V5 & V5 > V2, -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(V3 > V6 & V6 > V5 & V5 > V2 & V2 > V4, -2, 0); ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF(V5 > V2 & V2 > V6 & V6 > V4 & V4 > V3, -2, 0); ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF(V5 > V4 & V4 > V2 & V2 > V6 & V6 > V3, -2, 0); ConM2F.Name = "ConM2F";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F; M2.Name = "M2";
            FormulaData ConM3A = IF(V6 > V3 & V3 > V4 & V4 > V2 & V2 > V5, -3, 0); ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF(V6 > V4 & V4 > V2 & V2 > V3 & V3 > V5, -3, 0); ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF(V6 > V2 & V2 > V4 & V4 > V5 & V5 > V3, -3, 0); ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF(V3 > V6 & V6 > V4 & V4 > V5 & V5 > V2, -3, 0); ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF(V4 > V6 & V6 > V2 & V2 > V5 & V5 > V3, -3, 0); ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF(V6 > V2 & V2 > V5 & V5 > V3 & V3 > V4, -3, 0); ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF(V3 > V5 & V5 > V6 & V6 > V4 & V4 > V2, -3, 0); ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF(V4 > V5 & V5 > V3 & V3 > V6 & V6 > V2, -3, 0); ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF(V5 > V3 & V3 > V6 & V6 > V2 & V2 > V4, -3, 0); ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF(V5 > V3 & V3 > V4 & V4 > V6 & V6 > V2, -3, 0); ConM3J.Name = "ConM3J";
            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J; M3.Name = "M3";
            FormulaData ConM4A = IF(V6 > V4 & V4 > V3 & V3 > V2 & V2 > V5, -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(V6 > V2 & V2 > V5 & V5 > V4 & V4 > V3, -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(V3 > V6 & V6 > V5 & V5 > V4 & V4 > V2, -4, 0); ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF(V5 > V4 & V4 > V3 & V3 > V6 & V6 > V2, -4, 0); ConM4D.Name = "ConM4D";
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D; M4.Name = "M4";
            FormulaData ConM5A = IF(V6 > V4 & V4 > V2 & V2 > V5 & V5 > V3, -5, 0); ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF(V4 > V6 & V6 > V3 & V3 > V5 & V5 > V2, -5, 0); ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF(V6 > V3 & V3 > V5 & V5 > V2 & V2 > V4, -5, 0); ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF(V4 > V5 & V5 > V6 & V6 > V2 & V2 > V3, -5, 0); ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF(V5 > V6 & V6 > V2 & V2 > V3 & V3 > V4, -5, 0); ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF(V5 > V3 & V3 > V6 & V6 > V4 & V4 > V2, -5, 0); ConM5F.Name = "ConM5F";
            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F; M5.Name = "M5";
            FormulaData ConM6A = IF(V6 > V3 & V3 > V4 & V4 > V5 & V5 > V2, -6, 0); ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF(V4 > V6 & V6 > V5 & V5 > V2 & V2 > V3, -6, 0); ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF(V4 > V5 & V5 > V6 & V6 > V3 & V3 > V2, -6, 0); ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF(V6 > V5 & V5 > V2 & V2 > V3 & V3 > V4, -6, 0); ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF(V5 > V6 & V6 > V2 & V2 > V4 & V4 > V3, -6, 0); ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF(V5 > V6 & V6 > V3 & V3 > V2 & V2 > V4, -6, 0); ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF(V5 > V4 & V4 > V6 & V6 > V2 & V2 > V3, -6, 0); ConM6G.Name = "ConM6G";
            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G; M6.Name = "M6";
            FormulaData ConM7A = IF(V6 > V4 & V4 > V3 & V3 > V5 & V5 > V2, -7, 0); ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF(V6 > V3 & V3 > V5 & V5 > V4 & V4 > V2, -7, 0); ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF(V4 > V6 & V6 > V5 & V5 > V3 & V3 > V2, -7, 0); ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF(V6 > V5 & V5 > V2 & V2 > V4 & V4 > V3, -7, 0); ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF(V6 > V5 & V5 > V3 & V3 > V2 & V2 > V4, -7, 0); ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF(V5 > V4 & V4 > V6 & V6 > V3 & V3 > V2, -7, 0); ConM7F.Name = "ConM7F";
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F; M7.Name = "M7";
            FormulaData ConM8A = IF(V6 > V4 & V4 > V5 & V5 > V2 & V2 > V3, -8, 0); ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(V5 > V6 & V6 > V3 & V3 > V4 & V4 > V2, -8, 0); ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(V5 > V6 & V6 > V4 & V4 > V2 & V2 > V3, -8, 0); ConM8C.Name = "ConM8C";
            FormulaData M8 = ConM8A + ConM8B + ConM8C; M8.Name = "M8";
            // Each ordering scoring -9 differs from the full reversed stack by one swap of
            // neighbouring averages, as the 9 orderings do for the forward stack.
            FormulaData ConM9A = IF(V6 > V4 & V4 > V5 & V5 > V3 & V3 > V2, -9, 0); ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(V6 > V5 & V5 > V3 & V3 > V4 & V4 > V2, -9, 0); ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF(V6 > V5 & V5 > V4 & V4 > V2 & V2 > V3, -9, 0); ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(V5 > V6 & V6 > V4 & V4 > V3 & V3 > V2, -9, 0); ConM9D.Name = "ConM9D";
            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D; M9.Name = "M9";
            // Full reversed stack: slowest average on top down to fastest at the bottom scores
            // -10.
            FormulaData M10 = IF((V6 > V5 & V5 > V4 & V4 > V3 & V3 > V2), (-10), 0); M10.Name = "M10";
            // Only the sign of Total is used below. A bar where the averages tie, or where their
            // ordering is not among the listed conditions, adds nothing to Total and can leave it
            // at 0.
            var Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total";
            // Display attributes for Total as a line.
            Total.SetAttrs("Width2,  ColorBlack");
            // HHV(H, 2) - LLV(L, 2) is the range covered by the current and previous bar; a high
            // of 13 on the previous bar and a low of 9 now gives 4. AVTR averages that range over
            // 20 bars.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
            // Standard deviation of the same two-bar range over the same 20 bars, used as the step
            // between the six levels.
            FormulaData SD = STD( HHV( H, 2 ) - LLV( L, 2 ), 20 ); SD.Name = "SD";
            // With Total above 0 the level is the 20-bar highest of H minus AVTR minus 4 SD,
            // sitting under recent highs. Otherwise, including Total equal to 0, it is the 20-bar
            // lowest of L plus AVTR plus 4 SD, sitting over recent lows.
            FormulaData Val6 = IF( Total > 0, HHV( H - AVTR - 4 * SD, 20 ), LLV( L + AVTR + 4 * SD, 20 ) ); Val6.Name = "Val6"; Val6.SetAttrs( "crossdot" );
            // Val6 to Val1 differ only in the SD multiple: 4, 3, 2, 1, 0 and -1. With H 100, AVTR
            // 4 and SD 1 the per-bar values before HHV are 92, 93, 94, 95, 96 and 97, so Val1 lies
            // nearest price and Val6 farthest.
            FormulaData Val5 = IF( Total > 0, HHV( H - AVTR - 3 * SD, 20 ), LLV( L + AVTR + 3 * SD, 20 ) ); Val5.Name = "Val5"; Val5.SetAttrs( "crossdot" );
            FormulaData Val4 = IF( Total > 0, HHV( H - AVTR - 2 * SD, 20 ), LLV( L + AVTR + 2 * SD, 20 ) ); Val4.Name = "Val4"; Val4.SetAttrs( "crossdot" );
            FormulaData Val3 = IF( Total > 0, HHV( H - AVTR - SD, 20 ), LLV( L + AVTR + SD, 20 ) ); Val3.Name = "Val3"; Val3.SetAttrs( "crossdot" );
            FormulaData Val2 = IF( Total > 0, HHV( H - AVTR, 20 ), LLV( L + AVTR, 20 ) ); Val2.Name = "Val2"; Val2.SetAttrs( "crossdot" );
            // SD is added on the high side and subtracted on the low side here, so in both
            // branches Val1 lies one SD closer to price than Val2.
            FormulaData Val1 = IF( Total > 0, HHV( H - AVTR + SD, 20 ), LLV( L + AVTR - SD, 20 ) ); Val1.Name = "Val1"; Val1.SetAttrs( "crossdot" );
            // Shades between Val2 and Val3, the levels at zero and one SD beyond AVTR, on bars
            // where Total is positive.
            FormulaData Green = FILLRGN( Total > 0, Val2, Val3 ); Green.SetAttrs( "ExtendLR,Brush#40C0C0C0" );
            // Same band on bars where Total is negative; a bar with Total at 0 gets neither fill,
            // though the levels still use the low-side branch there. The two fills differ only in
            // their brush attribute string.
            FormulaData Red = FILLRGN( Total < 0, Val2, Val3 ); Red.SetAttrs( "ExtendLR,Brush#60C0C0C0" );
            // Green and Red are the series placed in the returned package, in that order, with an
            // empty string as the second argument.
            return new FormulaPackage( new FormulaData[] { Green, Red }, "" );
        }

        /// <summary>
        /// Display name shown for the formula.
        /// </summary>
        public override string LongName { get { return "Dev Stop"; } }

        /// <summary>
        /// No description text is supplied.
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
