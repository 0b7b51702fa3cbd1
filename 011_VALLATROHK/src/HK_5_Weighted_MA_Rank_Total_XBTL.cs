/*
 * Scores how five weighted moving averages of each bar's OHLC average are stacked, and turns that
 * score into an event series. Run builds Price, then five averages with periods N1 to N5. It tests
 * 114 complete strict orderings of those averages: 57 score from +1 to +10 and 57 from -1 to -10.
 * Each ordering is a series that holds its score on matching bars and 0 elsewhere. The orderings
 * are summed into Total, and CROSSBELOW of Total against TL becomes the only series in the
 * returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator whose output is the crossing event, not the score: Total is computed and given
    /// display attributes, but only Event leaves Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_5_Weighted_MA_Rank_Total_XBTL : FormulaBase
    {        
        /*----------------------インジケータ変数 ここから---------------------------*/
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        /// <summary>
        /// Threshold that Total is tested against for Event. Total only takes whole values, so a
        /// fractional TL such as 2.5 lies strictly between two possible scores and can never equal
        /// one.
        /// </summary>
        public double TL;
        /*----------------------インジケータ変数 ここまで---------------------------*/

        public HK_5_Weighted_MA_Rank_Total_XBTL()
            : base()
        {
            /*----------------------パラメータ定義 ここから---------------------------*/
            AddParam("N1", "3", "0", "100", "", FormulaParamType.Double);
            // The second argument of each call runs 3, 5, 8, 13, 21 for N1 to N5. With those
            // values SMA1 is the shortest average and SMA5 the longest, so the +10 ordering puts
            // the shortest average on top.
            AddParam("N2", "5", "0", "200", "", FormulaParamType.Double);
            AddParam("N3", "8", "0", "300", "", FormulaParamType.Double);
            AddParam("N4", "13", "0", "400", "", FormulaParamType.Double);
            AddParam("N5", "21", "0", "300", "", FormulaParamType.Double);
            // TL starts at 0 and stays within -9.5 to 9.5, which lies inside the -10 to 10 span
            // that Total can reach.
            AddParam("TL", "0", "-9.5", "9.5", "", FormulaParamType.Double);
            /*----------------------パラメータ定義 ここまで---------------------------*/
        }

        /// <summary>
        /// Rebuilds the whole chain for the provider passed in. IF and &amp; work on whole series,
        /// so every ConXX, group sum and Total below is a per-bar series, not a single number.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before anything else, so that O, H, L and C in the next step come from DP.
            DataProvider = DP;

            //*--------------------インジケータ計算式  ここから---------------------------*/

            var Price = (O+H+L+C)/4.0; Price.Name="Price";
            // Despite the SMA prefix, each of these is a WEIGHTEDMA of Price. Everything below
            // uses only the order of the five values, never the distances between them.
            var SMA1 = WEIGHTEDMA(Price,N1); SMA1.Name="SMA1";
            var SMA2 = WEIGHTEDMA(Price,N2); SMA2.Name="SMA2";
            var SMA3 = WEIGHTEDMA(Price,N3); SMA3.Name="SMA3";
            var SMA4 = WEIGHTEDMA(Price,N4); SMA4.Name="SMA4";
            var SMA5 = WEIGHTEDMA(Price,N5); SMA5.Name="SMA5";

            // +10 needs SMA1>SMA2>SMA3>SMA4>SMA5, for example 105, 104, 103, 102, 101. Because >
            // is strict, a tie between any two averages fails this and every other condition, so
            // Total is 0 on such a bar.
            var P10 = FormulaBase.IF((SMA1>SMA2)&(SMA2>SMA3)&(SMA3>SMA4)&(SMA4>SMA5), 10.0, 0.0); P10.Name="P10";

            // Each condition fixes one complete strict order of all five averages, so conditions
            // with different orders cannot both be true on the same bar. The four +9 orders are
            // the +10 order with one adjacent pair swapped: Con9A swaps SMA4/SMA5, Con9B
            // SMA2/SMA3, Con9C SMA1/SMA2 and Con9D SMA3/SMA4.
            var Con9A = FormulaBase.IF((SMA1>SMA2)&(SMA2>SMA3)&(SMA3>SMA5)&(SMA5>SMA4), 9.0, 0.0); Con9A.Name="Con9A";
            var Con9B = FormulaBase.IF((SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA5), 9.0, 0.0); Con9B.Name="Con9B";
            var Con9C = FormulaBase.IF((SMA2>SMA1)&(SMA1>SMA3)&(SMA3>SMA4)&(SMA4>SMA5), 9.0, 0.0); Con9C.Name="Con9C";
            var Con9D = FormulaBase.IF((SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA5), 9.0, 0.0); Con9D.Name="Con9D";
            // Because the four orders exclude each other, P9 is 9 on a bar matching one of them
            // and 0 otherwise, never 18 or more.
            var P9 = Con9A+Con9B+Con9C+Con9D; P9.Name="P9";

            // Each +8 order swaps two non-overlapping adjacent pairs of the +10 order. For
            // example, Con8A exchanges SMA2/SMA3 and SMA4/SMA5, and Con8B exchanges SMA1/SMA2 and
            // SMA4/SMA5. Con8C covers the third such pairing.
            var Con8A = FormulaBase.IF((SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA5)&(SMA5>SMA4), 8.0, 0.0); Con8A.Name="Con8A";
            var Con8B = FormulaBase.IF((SMA2>SMA1)&(SMA1>SMA3)&(SMA3>SMA5)&(SMA5>SMA4), 8.0, 0.0); Con8B.Name="Con8B";
            var Con8C = FormulaBase.IF((SMA2>SMA1)&(SMA1>SMA4)&(SMA4>SMA3)&(SMA3>SMA5), 8.0, 0.0); Con8C.Name="Con8C";
            var P8 = Con8A+Con8B+Con8C; P8.Name="P8";

            // From +7 down, no shown rule derives which order gets which score. Changing a score
            // means editing the value in the matching IF, and the order itself lives only in its
            // four comparisons.
            var Con7A = FormulaBase.IF((SMA1>SMA2)&(SMA2>SMA5)&(SMA5>SMA3)&(SMA3>SMA4), 7.0, 0.0); Con7A.Name="Con7A";
            var Con7B = FormulaBase.IF((SMA2>SMA3)&(SMA3>SMA1)&(SMA1>SMA4)&(SMA4>SMA5), 7.0, 0.0); Con7B.Name="Con7B";
            var Con7C = FormulaBase.IF((SMA3>SMA1)&(SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA5), 7.0, 0.0); Con7C.Name="Con7C";
            var Con7D = FormulaBase.IF((SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA5)&(SMA5>SMA3), 7.0, 0.0); Con7D.Name="Con7D";
            var Con7E = FormulaBase.IF((SMA1>SMA3)&(SMA3>SMA4)&(SMA4>SMA2)&(SMA2>SMA5), 7.0, 0.0); Con7E.Name="Con7E";
            var Con7F = FormulaBase.IF((SMA1>SMA4)&(SMA4>SMA2)&(SMA2>SMA3)&(SMA3>SMA5), 7.0, 0.0); Con7F.Name="Con7F";
            // Like the other group sums, P7 is either 7 or 0 on a bar, because its six orders are
            // all different.
            var P7 = Con7A+Con7B+Con7C+Con7D+Con7E+Con7F; P7.Name="P7";

            // Each condition chains four comparisons, and the four together pin down all five
            // positions. Dropping one comparison would let the condition match several orders and
            // overlap other groups.
            var Con6A = FormulaBase.IF((SMA2>SMA1)&(SMA1>SMA5)&(SMA5>SMA3)&(SMA3>SMA4), 6.0, 0.0); Con6A.Name="Con6A";
            var Con6B = FormulaBase.IF((SMA2>SMA3)&(SMA3>SMA1)&(SMA1>SMA5)&(SMA5>SMA4), 6.0, 0.0); Con6B.Name="Con6B";
            var Con6C = FormulaBase.IF((SMA3>SMA1)&(SMA1>SMA2)&(SMA2>SMA5)&(SMA5>SMA4), 6.0, 0.0); Con6C.Name="Con6C";
            var Con6D = FormulaBase.IF((SMA3>SMA2)&(SMA2>SMA1)&(SMA1>SMA4)&(SMA4>SMA5), 6.0, 0.0); Con6D.Name="Con6D";
            var Con6E = FormulaBase.IF((SMA1>SMA2)&(SMA2>SMA5)&(SMA5>SMA4)&(SMA4>SMA3), 6.0, 0.0); Con6E.Name="Con6E";
            var Con6F = FormulaBase.IF((SMA1>SMA4)&(SMA4>SMA3)&(SMA3>SMA2)&(SMA2>SMA5), 6.0, 0.0); Con6F.Name="Con6F";
            var Con6G = FormulaBase.IF((SMA2>SMA1)&(SMA1>SMA4)&(SMA4>SMA5)&(SMA5>SMA3), 6.0, 0.0); Con6G.Name="Con6G";
            // Seven orders score +6; only P6 and M6 have seven terms.
            var P6 = Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G; P6.Name="P6";

            // Con5A, for example, reads SMA1 highest, then SMA3, SMA5, SMA2 and SMA4 lowest.
            var Con5A = FormulaBase.IF((SMA1>SMA3)&(SMA3>SMA5)&(SMA5>SMA2)&(SMA2>SMA4), 5.0, 0.0); Con5A.Name="Con5A";
            var Con5B = FormulaBase.IF((SMA3>SMA2)&(SMA2>SMA1)&(SMA1>SMA5)&(SMA5>SMA4), 5.0, 0.0); Con5B.Name="Con5B";
            var Con5C = FormulaBase.IF((SMA2>SMA1)&(SMA1>SMA5)&(SMA5>SMA4)&(SMA4>SMA3), 5.0, 0.0); Con5C.Name="Con5C";
            var Con5D = FormulaBase.IF((SMA3>SMA1)&(SMA1>SMA4)&(SMA4>SMA2)&(SMA2>SMA5), 5.0, 0.0); Con5D.Name="Con5D";
            var Con5E = FormulaBase.IF((SMA1>SMA4)&(SMA4>SMA2)&(SMA2>SMA5)&(SMA5>SMA3), 5.0, 0.0); Con5E.Name="Con5E";
            var Con5F = FormulaBase.IF((SMA2>SMA4)&(SMA4>SMA1)&(SMA1>SMA3)&(SMA3>SMA5), 5.0, 0.0); Con5F.Name="Con5F";
            // Six +5 orders are summed; each term is 5 or 0.
            var P5 = Con5A+Con5B+Con5C+Con5D+Con5E+Con5F; P5.Name="P5";

            // Con4A lifts SMA5 from the bottom of the +10 order to second place while keeping the
            // other four in order.
            var Con4A = FormulaBase.IF((SMA1>SMA5)&(SMA5>SMA2)&(SMA2>SMA3)&(SMA3>SMA4), 4.0, 0.0); Con4A.Name="Con4A";
            var Con4B = FormulaBase.IF((SMA1>SMA3)&(SMA3>SMA4)&(SMA4>SMA5)&(SMA5>SMA2), 4.0, 0.0); Con4B.Name="Con4B";
            var Con4C = FormulaBase.IF((SMA2>SMA3)&(SMA3>SMA4)&(SMA4>SMA1)&(SMA1>SMA5), 4.0, 0.0); Con4C.Name="Con4C";
            var Con4D = FormulaBase.IF((SMA4>SMA1)&(SMA1>SMA2)&(SMA2>SMA3)&(SMA3>SMA5), 4.0, 0.0); Con4D.Name="Con4D";
            // Four +4 orders are summed; each term is 4 or 0.
            var P4 = Con4A+Con4B+Con4C+Con4D; P4.Name="P4";

            // P3 and P1 have ten orders each, the largest groups. Each term is either its score or
            // 0, so a larger group widens the set of matching orders, not the value.
            var Con3A = FormulaBase.IF((SMA1>SMA5)&(SMA5>SMA3)&(SMA3>SMA2)&(SMA2>SMA4), 3.0, 0.0); Con3A.Name="Con3A";
            var Con3B = FormulaBase.IF((SMA3>SMA1)&(SMA1>SMA5)&(SMA5>SMA2)&(SMA2>SMA4), 3.0, 0.0); Con3B.Name="Con3B";
            var Con3C = FormulaBase.IF((SMA1>SMA5)&(SMA5>SMA2)&(SMA2>SMA4)&(SMA4>SMA3), 3.0, 0.0); Con3C.Name="Con3C";
            var Con3D = FormulaBase.IF((SMA1>SMA3)&(SMA3>SMA5)&(SMA5>SMA4)&(SMA4>SMA2), 3.0, 0.0); Con3D.Name="Con3D";
            var Con3E = FormulaBase.IF((SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA1)&(SMA1>SMA5), 3.0, 0.0); Con3E.Name="Con3E";
            var Con3F = FormulaBase.IF((SMA1>SMA4)&(SMA4>SMA3)&(SMA3>SMA5)&(SMA5>SMA2), 3.0, 0.0); Con3F.Name="Con3F";
            var Con3G = FormulaBase.IF((SMA2>SMA4)&(SMA4>SMA1)&(SMA1>SMA5)&(SMA5>SMA3), 3.0, 0.0); Con3G.Name="Con3G";
            var Con3H = FormulaBase.IF((SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA1)&(SMA1>SMA5), 3.0, 0.0); Con3H.Name="Con3H";
            var Con3I = FormulaBase.IF((SMA4>SMA1)&(SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA5), 3.0, 0.0); Con3I.Name="Con3I";
            var Con3J = FormulaBase.IF((SMA4>SMA2)&(SMA2>SMA1)&(SMA1>SMA3)&(SMA3>SMA5), 3.0, 0.0); Con3J.Name="Con3J";
            // Ten +3 orders are summed; on any bar the result is 3 or 0.
            var P3 = Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J; P3.Name="P3";

            // Con2A, for example, puts SMA2 on top and SMA4 at the bottom.
            var Con2A = FormulaBase.IF((SMA2>SMA5)&(SMA5>SMA1)&(SMA1>SMA3)&(SMA3>SMA4), 2.0, 0.0); Con2A.Name="Con2A";
            var Con2B = FormulaBase.IF((SMA2>SMA3)&(SMA3>SMA5)&(SMA5>SMA1)&(SMA1>SMA4), 2.0, 0.0); Con2B.Name="Con2B";
            var Con2C = FormulaBase.IF((SMA3>SMA1)&(SMA1>SMA4)&(SMA4>SMA5)&(SMA5>SMA2), 2.0, 0.0); Con2C.Name="Con2C";
            var Con2D = FormulaBase.IF((SMA1>SMA4)&(SMA4>SMA5)&(SMA5>SMA2)&(SMA2>SMA3), 2.0, 0.0); Con2D.Name="Con2D";
            var Con2E = FormulaBase.IF((SMA3>SMA4)&(SMA4>SMA1)&(SMA1>SMA2)&(SMA2>SMA5), 2.0, 0.0); Con2E.Name="Con2E";
            var Con2F = FormulaBase.IF((SMA4>SMA1)&(SMA1>SMA2)&(SMA2>SMA5)&(SMA5>SMA3), 2.0, 0.0); Con2F.Name="Con2F";
            // Six +2 orders are summed; each term is 2 or 0.
            var P2 = Con2A+Con2B+Con2C+Con2D+Con2E+Con2F; P2.Name="P2";

            // Con1A, for example, puts SMA3 on top and SMA4 at the bottom.
            var Con1A = FormulaBase.IF((SMA3>SMA2)&(SMA2>SMA5)&(SMA5>SMA1)&(SMA1>SMA4), 1.0, 0.0); Con1A.Name="Con1A";
            var Con1B = FormulaBase.IF((SMA1>SMA5)&(SMA5>SMA3)&(SMA3>SMA4)&(SMA4>SMA2), 1.0, 0.0); Con1B.Name="Con1B";
            var Con1C = FormulaBase.IF((SMA2>SMA5)&(SMA5>SMA1)&(SMA1>SMA4)&(SMA4>SMA3), 1.0, 0.0); Con1C.Name="Con1C";
            var Con1D = FormulaBase.IF((SMA3>SMA1)&(SMA1>SMA5)&(SMA5>SMA4)&(SMA4>SMA2), 1.0, 0.0); Con1D.Name="Con1D";
            var Con1E = FormulaBase.IF((SMA1>SMA5)&(SMA5>SMA4)&(SMA4>SMA2)&(SMA2>SMA3), 1.0, 0.0); Con1E.Name="Con1E";
            var Con1F = FormulaBase.IF((SMA1>SMA4)&(SMA4>SMA5)&(SMA5>SMA3)&(SMA3>SMA2), 1.0, 0.0); Con1F.Name="Con1F";
            var Con1G = FormulaBase.IF((SMA3>SMA4)&(SMA4>SMA2)&(SMA2>SMA1)&(SMA1>SMA5), 1.0, 0.0); Con1G.Name="Con1G";
            var Con1H = FormulaBase.IF((SMA4>SMA2)&(SMA2>SMA1)&(SMA1>SMA5)&(SMA5>SMA3), 1.0, 0.0); Con1H.Name="Con1H";
            var Con1I = FormulaBase.IF((SMA4>SMA2)&(SMA2>SMA3)&(SMA3>SMA1)&(SMA1>SMA5), 1.0, 0.0); Con1I.Name="Con1I";
            var Con1J = FormulaBase.IF((SMA4>SMA3)&(SMA3>SMA1)&(SMA1>SMA2)&(SMA2>SMA5), 1.0, 0.0); Con1J.Name="Con1J";
            // With P1 the positive side is complete: 57 distinct orders scoring from +1 to +10.
            var P1 = Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J; P1.Name="P1";

            // Negative scores pair with reversed positive orders. For example, ConM1A's
            // SMA5>SMA1>SMA3>SMA2>SMA4 read backwards is Con1I's SMA4>SMA2>SMA3>SMA1>SMA5, and the
            // score flips from +1 to -1.
            var ConM1A = FormulaBase.IF((SMA5>SMA1)&(SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA4), -1.0, 0.0); ConM1A.Name="ConM1A";
            var ConM1B = FormulaBase.IF((SMA5>SMA2)&(SMA2>SMA1)&(SMA1>SMA3)&(SMA3>SMA4), -1.0, 0.0); ConM1B.Name="ConM1B";
            var ConM1C = FormulaBase.IF((SMA3>SMA5)&(SMA5>SMA1)&(SMA1>SMA2)&(SMA2>SMA4), -1.0, 0.0); ConM1C.Name="ConM1C";
            var ConM1D = FormulaBase.IF((SMA5>SMA1)&(SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA3), -1.0, 0.0); ConM1D.Name="ConM1D";
            var ConM1E = FormulaBase.IF((SMA2>SMA3)&(SMA3>SMA5)&(SMA5>SMA4)&(SMA4>SMA1), -1.0, 0.0); ConM1E.Name="ConM1E";
            var ConM1F = FormulaBase.IF((SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA5)&(SMA5>SMA1), -1.0, 0.0); ConM1F.Name="ConM1F";
            var ConM1G = FormulaBase.IF((SMA2>SMA4)&(SMA4>SMA5)&(SMA5>SMA1)&(SMA1>SMA3), -1.0, 0.0); ConM1G.Name="ConM1G";
            var ConM1H = FormulaBase.IF((SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA5)&(SMA5>SMA1), -1.0, 0.0); ConM1H.Name="ConM1H";
            var ConM1I = FormulaBase.IF((SMA3>SMA4)&(SMA4>SMA1)&(SMA1>SMA5)&(SMA5>SMA2), -1.0, 0.0); ConM1I.Name="ConM1I";
            var ConM1J = FormulaBase.IF((SMA4>SMA1)&(SMA1>SMA5)&(SMA5>SMA2)&(SMA2>SMA3), -1.0, 0.0); ConM1J.Name="ConM1J";
            // Ten -1 orders are summed; the result is -1 or 0.
            var M1 = ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J; M1.Name="M1";

            // ConM2A, for example, is Con2F's order read backwards.
            var ConM2A = FormulaBase.IF((SMA5>SMA2)&(SMA2>SMA1)&(SMA1>SMA4)&(SMA4>SMA3), -2.0, 0.0); ConM2A.Name="ConM2A";
            var ConM2B = FormulaBase.IF((SMA3>SMA5)&(SMA5>SMA2)&(SMA2>SMA1)&(SMA1>SMA4), -2.0, 0.0); ConM2B.Name="ConM2B";
            var ConM2C = FormulaBase.IF((SMA3>SMA2)&(SMA2>SMA5)&(SMA5>SMA4)&(SMA4>SMA1), -2.0, 0.0); ConM2C.Name="ConM2C";
            var ConM2D = FormulaBase.IF((SMA2>SMA5)&(SMA5>SMA4)&(SMA4>SMA1)&(SMA1>SMA3), -2.0, 0.0); ConM2D.Name="ConM2D";
            var ConM2E = FormulaBase.IF((SMA4>SMA1)&(SMA1>SMA5)&(SMA5>SMA3)&(SMA3>SMA2), -2.0, 0.0); ConM2E.Name="ConM2E";
            var ConM2F = FormulaBase.IF((SMA4>SMA3)&(SMA3>SMA1)&(SMA1>SMA5)&(SMA5>SMA2), -2.0, 0.0); ConM2F.Name="ConM2F";
            // Six -2 orders are summed; each term is -2 or 0.
            var M2 = ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F; M2.Name="M2";

            // ConM3J reads Con3A backwards: SMA4>SMA2>SMA3>SMA5>SMA1 against
            // SMA1>SMA5>SMA3>SMA2>SMA4.
            var ConM3A = FormulaBase.IF((SMA5>SMA2)&(SMA2>SMA3)&(SMA3>SMA1)&(SMA1>SMA4), -3.0, 0.0); ConM3A.Name="ConM3A";
            var ConM3B = FormulaBase.IF((SMA5>SMA3)&(SMA3>SMA1)&(SMA1>SMA2)&(SMA2>SMA4), -3.0, 0.0); ConM3B.Name="ConM3B";
            var ConM3C = FormulaBase.IF((SMA5>SMA1)&(SMA1>SMA3)&(SMA3>SMA4)&(SMA4>SMA2), -3.0, 0.0); ConM3C.Name="ConM3C";
            var ConM3D = FormulaBase.IF((SMA2>SMA5)&(SMA5>SMA3)&(SMA3>SMA4)&(SMA4>SMA1), -3.0, 0.0); ConM3D.Name="ConM3D";
            var ConM3E = FormulaBase.IF((SMA3>SMA5)&(SMA5>SMA1)&(SMA1>SMA4)&(SMA4>SMA2), -3.0, 0.0); ConM3E.Name="ConM3E";
            var ConM3F = FormulaBase.IF((SMA5>SMA1)&(SMA1>SMA4)&(SMA4>SMA2)&(SMA2>SMA3), -3.0, 0.0); ConM3F.Name="ConM3F";
            var ConM3G = FormulaBase.IF((SMA2>SMA4)&(SMA4>SMA5)&(SMA5>SMA3)&(SMA3>SMA1), -3.0, 0.0); ConM3G.Name="ConM3G";
            var ConM3H = FormulaBase.IF((SMA3>SMA4)&(SMA4>SMA2)&(SMA2>SMA5)&(SMA5>SMA1), -3.0, 0.0); ConM3H.Name="ConM3H";
            var ConM3I = FormulaBase.IF((SMA4>SMA2)&(SMA2>SMA5)&(SMA5>SMA1)&(SMA1>SMA3), -3.0, 0.0); ConM3I.Name="ConM3I";
            var ConM3J = FormulaBase.IF((SMA4>SMA2)&(SMA2>SMA3)&(SMA3>SMA5)&(SMA5>SMA1), -3.0, 0.0); ConM3J.Name="ConM3J";
            // Ten -3 orders are summed; the result is -3 or 0.
            var M3 = ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J; M3.Name="M3";

            // ConM4A reads Con4D backwards: SMA5>SMA3>SMA2>SMA1>SMA4 against
            // SMA4>SMA1>SMA2>SMA3>SMA5.
            var ConM4A = FormulaBase.IF((SMA5>SMA3)&(SMA3>SMA2)&(SMA2>SMA1)&(SMA1>SMA4), -4.0, 0.0); ConM4A.Name="ConM4A";
            var ConM4B = FormulaBase.IF((SMA5>SMA1)&(SMA1>SMA4)&(SMA4>SMA3)&(SMA3>SMA2), -4.0, 0.0); ConM4B.Name="ConM4B";
            var ConM4C = FormulaBase.IF((SMA2>SMA5)&(SMA5>SMA4)&(SMA4>SMA3)&(SMA3>SMA1), -4.0, 0.0); ConM4C.Name="ConM4C";
            var ConM4D = FormulaBase.IF((SMA4>SMA3)&(SMA3>SMA2)&(SMA2>SMA5)&(SMA5>SMA1), -4.0, 0.0); ConM4D.Name="ConM4D";
            // Four -4 orders are summed; each term is -4 or 0.
            var M4 = ConM4A+ConM4B+ConM4C+ConM4D; M4.Name="M4";

            // ConM5A reads Con5F backwards, matching it at -5 against +5.
            var ConM5A = FormulaBase.IF((SMA5>SMA3)&(SMA3>SMA1)&(SMA1>SMA4)&(SMA4>SMA2), -5.0, 0.0); ConM5A.Name="ConM5A";
            var ConM5B = FormulaBase.IF((SMA3>SMA5)&(SMA5>SMA2)&(SMA2>SMA4)&(SMA4>SMA1), -5.0, 0.0); ConM5B.Name="ConM5B";
            var ConM5C = FormulaBase.IF((SMA5>SMA2)&(SMA2>SMA4)&(SMA4>SMA1)&(SMA1>SMA3), -5.0, 0.0); ConM5C.Name="ConM5C";
            var ConM5D = FormulaBase.IF((SMA3>SMA4)&(SMA4>SMA5)&(SMA5>SMA1)&(SMA1>SMA2), -5.0, 0.0); ConM5D.Name="ConM5D";
            var ConM5E = FormulaBase.IF((SMA4>SMA5)&(SMA5>SMA1)&(SMA1>SMA2)&(SMA2>SMA3), -5.0, 0.0); ConM5E.Name="ConM5E";
            var ConM5F = FormulaBase.IF((SMA4>SMA2)&(SMA2>SMA5)&(SMA5>SMA3)&(SMA3>SMA1), -5.0, 0.0); ConM5F.Name="ConM5F";
            // Six -5 orders are summed; each term is -5 or 0.
            var M5 = ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F; M5.Name="M5";

            // Seven -6 orders follow, matching the seven orders that make up P6.
            var ConM6A = FormulaBase.IF((SMA5>SMA2)&(SMA2>SMA3)&(SMA3>SMA4)&(SMA4>SMA1), -6.0, 0.0); ConM6A.Name="ConM6A";
            var ConM6B = FormulaBase.IF((SMA3>SMA5)&(SMA5>SMA4)&(SMA4>SMA1)&(SMA1>SMA2), -6.0, 0.0); ConM6B.Name="ConM6B";
            var ConM6C = FormulaBase.IF((SMA3>SMA4)&(SMA4>SMA5)&(SMA5>SMA2)&(SMA2>SMA1), -6.0, 0.0); ConM6C.Name="ConM6C";
            var ConM6D = FormulaBase.IF((SMA5>SMA4)&(SMA4>SMA1)&(SMA1>SMA2)&(SMA2>SMA3), -6.0, 0.0); ConM6D.Name="ConM6D";
            var ConM6E = FormulaBase.IF((SMA4>SMA5)&(SMA5>SMA1)&(SMA1>SMA3)&(SMA3>SMA2), -6.0, 0.0); ConM6E.Name="ConM6E";
            var ConM6F = FormulaBase.IF((SMA4>SMA5)&(SMA5>SMA2)&(SMA2>SMA1)&(SMA1>SMA3), -6.0, 0.0); ConM6F.Name="ConM6F";
            var ConM6G = FormulaBase.IF((SMA4>SMA3)&(SMA3>SMA5)&(SMA5>SMA1)&(SMA1>SMA2), -6.0, 0.0); ConM6G.Name="ConM6G";
            // Seven -6 orders are summed; each term is -6 or 0.
            var M6 = ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G; M6.Name="M6";

            // ConM7F reads Con7A backwards: SMA4>SMA3>SMA5>SMA2>SMA1 against
            // SMA1>SMA2>SMA5>SMA3>SMA4.
            var ConM7A = FormulaBase.IF((SMA5>SMA3)&(SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA1), -7.0, 0.0); ConM7A.Name="ConM7A";
            var ConM7B = FormulaBase.IF((SMA5>SMA2)&(SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA1), -7.0, 0.0); ConM7B.Name="ConM7B";
            var ConM7C = FormulaBase.IF((SMA3>SMA5)&(SMA5>SMA4)&(SMA4>SMA2)&(SMA2>SMA1), -7.0, 0.0); ConM7C.Name="ConM7C";
            var ConM7D = FormulaBase.IF((SMA5>SMA4)&(SMA4>SMA1)&(SMA1>SMA3)&(SMA3>SMA2), -7.0, 0.0); ConM7D.Name="ConM7D";
            var ConM7E = FormulaBase.IF((SMA5>SMA4)&(SMA4>SMA2)&(SMA2>SMA1)&(SMA1>SMA3), -7.0, 0.0); ConM7E.Name="ConM7E";
            var ConM7F = FormulaBase.IF((SMA4>SMA3)&(SMA3>SMA5)&(SMA5>SMA2)&(SMA2>SMA1), -7.0, 0.0); ConM7F.Name="ConM7F";
            // Six -7 orders are summed; each term is -7 or 0.
            var M7 = ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F; M7.Name="M7";

            // Three -8 orders follow, the same count as P8.
            var ConM8A = FormulaBase.IF((SMA5>SMA3)&(SMA3>SMA4)&(SMA4>SMA1)&(SMA1>SMA2), -8.0, 0.0); ConM8A.Name="ConM8A";
            var ConM8B = FormulaBase.IF((SMA4>SMA5)&(SMA5>SMA2)&(SMA2>SMA3)&(SMA3>SMA1), -8.0, 0.0); ConM8B.Name="ConM8B";
            var ConM8C = FormulaBase.IF((SMA4>SMA5)&(SMA5>SMA3)&(SMA3>SMA1)&(SMA1>SMA2), -8.0, 0.0); ConM8C.Name="ConM8C";
            // Three -8 orders are summed; each term is -8 or 0.
            var M8 = ConM8A+ConM8B+ConM8C; M8.Name="M8";

            // The four -9 orders are the -10 order with one adjacent pair swapped, for example
            // ConM9A swaps SMA4 and SMA3. This mirrors how P9 relates to P10.
            var ConM9A = FormulaBase.IF((SMA5>SMA3)&(SMA3>SMA4)&(SMA4>SMA2)&(SMA2>SMA1), -9.0, 0.0); ConM9A.Name="ConM9A";
            var ConM9B = FormulaBase.IF((SMA5>SMA4)&(SMA4>SMA2)&(SMA2>SMA3)&(SMA3>SMA1), -9.0, 0.0); ConM9B.Name="ConM9B";
            var ConM9C = FormulaBase.IF((SMA5>SMA4)&(SMA4>SMA3)&(SMA3>SMA1)&(SMA1>SMA2), -9.0, 0.0); ConM9C.Name="ConM9C";
            var ConM9D = FormulaBase.IF((SMA4>SMA5)&(SMA5>SMA3)&(SMA3>SMA2)&(SMA2>SMA1), -9.0, 0.0); ConM9D.Name="ConM9D";
            // Four -9 orders are summed; each term is -9 or 0.
            var M9 = ConM9A+ConM9B+ConM9C+ConM9D; M9.Name="M9";

            // The -10 order is the +10 order fully reversed, SMA5 highest down to SMA1 lowest. It
            // is a single IF because only one order fits.
            var M10 = FormulaBase.IF((SMA5>SMA4)&(SMA4>SMA3)&(SMA3>SMA2)&(SMA2>SMA1), -10.0, 0.0); M10.Name="M10";

            // Adds all twenty group series, so Total is the score listed for the bar's order. For
            // example, averages 105, 104, 103, 101, 102 for SMA1 to SMA5 match only Con9A and give
            // 9. A tie, or one of the 6 strict orders out of 120 that no condition lists, leaves
            // 0.
            var Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total";

            // Display attributes for Total. Total itself is not in the package returned below;
            // only Event is.
            Total.SetAttrs("Width2,  ColorBlack");

            /*----------------------インジケータ計算式  ここまで---------------------------*/


            /*----------------------相場状況表照合式 ここから------------------------------*/
             var Event = FormulaBase.CROSSBELOW(Total, TL); Event.Name="Event";
           
            /*----------------------相場状況表照合式 ここまで------------------------------*/
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// Returns the same text as the name given to the Event series in Run.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        /// <summary>
        /// Empty, like the second argument passed to FormulaPackage in Run.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
