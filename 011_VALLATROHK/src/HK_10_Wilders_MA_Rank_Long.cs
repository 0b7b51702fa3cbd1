/*
 * Turns one price series into a single event signal by scoring how ten moving averages are
 * stacked. Run averages open, high, low and close into one price and smooths it with the WMA
 * function at the ten periods held in N1 to N10. It then splits the ten smoothed series into two
 * groups of five. For each group it tests strict orderings of the five averages and gives each
 * ordering a fixed signed score. The score is highest when the first average sits above the
 * second, and so on down to the fifth, and lowest in the reverse order. The first group scores
 * from -10 to 10, and the second group scores ten times as much, from -100 to 100. The two scores
 * are added, and the returned package carries only the bars where that sum crosses above the
 * second group's score.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// The attribute files the formula under the category string HK. The class declares the ten
    /// period fields that the constructor registers, and one Run override that builds every series
    /// again on each call. No other field is declared here, so Run reads nothing that an earlier
    /// call of Run produced.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_10_Wilders_MA_Rank_Long : FormulaBase
    {
        /// <summary>
        /// This is the period of SMA1, the first average of the first group; its default string is
        /// 3. Each field is a public double whose name equals the string passed for it to AddParam,
        /// and Run passes the field straight to WMA as a period. Until something assigns it, the
        /// field holds the C# default of 0.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        /// <summary>
        /// N6 to N10 set the periods of the second group, SMA1z to SMA5z, while N1 to N5 set the
        /// first group. Moving a period from one group to the other changes which score it affects:
        /// T counts in single units and TZ in tens.
        /// </summary>
        public double N6;
        public double N7;
        public double N8;
        public double N9;
        /// <summary>
        /// N10 has the largest default string, 233, and is the period of SMA5z, the last average of
        /// the second group. With the defaults, SMA5z is the bottom member when the second group is
        /// in its full +100 order.
        /// </summary>
        public double N10;

        /// <summary>
        /// The constructor only registers the ten parameters. Each call passes the parameter name,
        /// three numeric strings, an empty string and FormulaParamType.Double. The first numeric
        /// strings run 3, 5, 8, 13, 21, 34, 55, 89, 144 and 233 from N1 to N10, each being the sum
        /// of the two before it. With those defaults, every average in a group has a shorter period
        /// than the one after it.
        /// </summary>
        public HK_10_Wilders_MA_Rank_Long()
        {
            // For N1 the three numeric strings are 3, 2 and 100. For each later parameter the
            // middle string goes up by one, from 3 for N2 to 11 for N10.
            AddParam("N1", "3", "2", "100", "", FormulaParamType.Double);
            // N10 is registered second, before N2, so the calls are not in name order. Run names
            // each field directly, so the order of these calls does not decide which period feeds
            // which average.
            AddParam("N10", "233", "11", "750", "", FormulaParamType.Double);
            AddParam("N2", "5", "3", "200", "", FormulaParamType.Double);
            AddParam("N3", "8", "4", "300", "", FormulaParamType.Double);
            AddParam("N4", "13", "5", "400", "", FormulaParamType.Double);
            AddParam("N5", "21", "6", "500", "", FormulaParamType.Double);
            AddParam("N6", "34", "7", "550", "", FormulaParamType.Double);
            AddParam("N7", "55", "8", "600", "", FormulaParamType.Double);
            AddParam("N8", "89", "9", "650", "", FormulaParamType.Double);
            AddParam("N9", "144", "10", "700", "", FormulaParamType.Double);
        }

        /// <summary>
        /// Run computes the whole pipeline in one pass. The steps are: typical price, then ten
        /// averages, then a score series for each ordering, then group sums P10 to M10 and P10z to
        /// M10z, then the totals T and TZ, then TotalC, and finally the crossing event. Every value
        /// is a whole FormulaData series combined element by element, so there is no loop over bars
        /// in this method. Only the Event series is placed in the returned package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any price series or function such as WMA is used, and
            // Run builds every series from it again on each call.
            DataProvider = DP;

            // Each bar's price is the mean of its four prices. For example, O 10, H 12, L 8 and C
            // 11 give 41 / 4 = 10.25. All ten averages below are taken of this one series, so they
            // differ only by period.
            FormulaData p = (O + H + L + C) / 4;
            p.Name = "Price";
            // These are the first group of averages, named SMA1 to SMA5 and computed with WMA at
            // periods N1 to N5. With the defaults these periods are 3, 5, 8, 13 and 21.
            FormulaData SMA1 = WMA(p, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = WMA(p, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = WMA(p, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = WMA(p, N4);
            SMA4.Name = "SMA4";
            FormulaData SMA5 = WMA(p, N5);
            SMA5.Name = "SMA5";
            // These are the second group of averages, at periods N6 to N10, which default to 34,
            // 55, 89, 144 and 233. The z suffix marks this group in every name below, and its
            // scores are scaled by ten.
            FormulaData SMA1z = WMA(p, N6);
            SMA1z.Name = "SMA1z";
            FormulaData SMA2z = WMA(p, N7);
            SMA2z.Name = "SMA2z";
            FormulaData SMA3z = WMA(p, N8);
            SMA3z.Name = "SMA3z";
            FormulaData SMA4z = WMA(p, N9);
            SMA4z.Name = "SMA4z";
            FormulaData SMA5z = WMA(p, N10);
            SMA5z.Name = "SMA5z";

            // This condition scores 10 when SMA1 > SMA2 > SMA3 > SMA4 > SMA5 holds strictly. Each
            // IF in this method joins four strict comparisons with & into one full ordering of the
            // five averages, and gives its score on bars where the chain holds and 0 elsewhere.
            // With the defaults, it fires when the 3-period average is above the 5, 8, 13 and
            // 21-period ones in that order. If any two averages in the chain are equal, a
            // comparison fails and the result is 0.
            FormulaData p10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            p10.Name = "P10";

            // Each score-9 ordering differs from the +10 order by one swap of neighbours. Con9A
            // swaps SMA4 and SMA5, Con9B swaps SMA2 and SMA3, Con9C swaps SMA1 and SMA2, and Con9D
            // swaps SMA3 and SMA4. Every condition fixes the full order of all five values, so two
            // conditions that name different orders cannot both be true on the same bar.
            FormulaData con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            con9A.Name = "Con9A";
            FormulaData con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            con9B.Name = "Con9B";
            FormulaData con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            con9C.Name = "Con9C";
            FormulaData con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            con9D.Name = "Con9D";
            // P9 is a sum of four series, but its four orderings differ and can never hold
            // together. At most one term is nonzero on a bar, so P9 is 9 or 0, never 18 or more.
            FormulaData p9 = con9A + con9B + con9C + con9D;
            p9.Name = "P9";

            // Each score-8 ordering swaps two separate pairs of neighbours in the +10 order. Con8A
            // swaps SMA2/SMA3 and SMA4/SMA5, Con8B swaps SMA1/SMA2 and SMA4/SMA5, and Con8C swaps
            // SMA1/SMA2 and SMA3/SMA4.
            FormulaData con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            con8A.Name = "Con8A";
            FormulaData con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            con8B.Name = "Con8B";
            FormulaData con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            con8C.Name = "Con8C";
            FormulaData p8 = con8A + con8B + con8C;
            p8.Name = "P8";

            // From here down, no formula in the code derives a score from an ordering. Each score
            // is the literal second argument of its IF. To change how an ordering ranks, edit that
            // IF and move it to the matching group sum, so that the group names P7, P6 and so on
            // still describe what they add.
            FormulaData con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
            con7A.Name = "Con7A";
            FormulaData con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
            con7B.Name = "Con7B";
            FormulaData con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
            con7C.Name = "Con7C";
            FormulaData con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
            con7D.Name = "Con7D";
            FormulaData con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
            con7E.Name = "Con7E";
            FormulaData con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
            con7F.Name = "Con7F";
            FormulaData p7 = con7A + con7B + con7C + con7D + con7E + con7F;
            p7.Name = "P7";

            // These are the score-6 orderings. SMA4 or SMA5 now reaches the middle or SMA3 reaches
            // the top, for example Con6D has SMA3 > SMA2 > SMA1 > SMA4 > SMA5.
            FormulaData con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
            con6A.Name = "Con6A";
            FormulaData con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
            con6B.Name = "Con6B";
            FormulaData con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
            con6C.Name = "Con6C";
            FormulaData con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
            con6D.Name = "Con6D";
            FormulaData con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
            con6E.Name = "Con6E";
            FormulaData con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
            con6F.Name = "Con6F";
            FormulaData con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
            con6G.Name = "Con6G";
            // P6 adds seven series, and at most one of them is 6 on a given bar.
            FormulaData p6 = con6A + con6B + con6C + con6D + con6E + con6F + con6G;
            p6.Name = "P6";

            // These are the score-5 orderings. Con5A, for example, has SMA1 > SMA3 > SMA5 > SMA2 >
            // SMA4, so the first average still leads while the lower positions are mixed.
            FormulaData con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
            con5A.Name = "Con5A";
            FormulaData con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
            con5B.Name = "Con5B";
            FormulaData con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
            con5C.Name = "Con5C";
            FormulaData con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
            con5D.Name = "Con5D";
            FormulaData con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
            con5E.Name = "Con5E";
            FormulaData con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
            con5F.Name = "Con5F";
            FormulaData p5 = con5A + con5B + con5C + con5D + con5E + con5F;
            p5.Name = "P5";

            // These are the score-4 orderings. In Con4D, SMA4 sits on top of otherwise ordered
            // SMA1 > SMA2 > SMA3 > SMA5.
            FormulaData con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            con4A.Name = "Con4A";
            FormulaData con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
            con4B.Name = "Con4B";
            FormulaData con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
            con4C.Name = "Con4C";
            FormulaData con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
            con4D.Name = "Con4D";
            FormulaData p4 = con4A + con4B + con4C + con4D;
            p4.Name = "P4";

            // These are the score-3 orderings. This group and the score-1 group each list ten
            // conditions, more than any higher score.
            FormulaData con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
            con3A.Name = "Con3A";
            FormulaData con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
            con3B.Name = "Con3B";
            FormulaData con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
            con3C.Name = "Con3C";
            FormulaData con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
            con3D.Name = "Con3D";
            FormulaData con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
            con3E.Name = "Con3E";
            FormulaData con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
            con3F.Name = "Con3F";
            FormulaData con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
            con3G.Name = "Con3G";
            FormulaData con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
            con3H.Name = "Con3H";
            FormulaData con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
            con3I.Name = "Con3I";
            FormulaData con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
            con3J.Name = "Con3J";
            // P3 is 3 on the bar whose ordering matches one of the ten conditions above, and 0
            // otherwise.
            FormulaData p3 = con3A + con3B + con3C + con3D + con3E + con3F + con3G + con3H + con3I + con3J;
            p3.Name = "P3";

            // These are the score-2 orderings. Con2A, for example, has SMA2 > SMA5 > SMA1 > SMA3 >
            // SMA4.
            FormulaData con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
            con2A.Name = "Con2A";
            FormulaData con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
            con2B.Name = "Con2B";
            FormulaData con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
            con2C.Name = "Con2C";
            FormulaData con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
            con2D.Name = "Con2D";
            FormulaData con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
            con2E.Name = "Con2E";
            FormulaData con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
            con2F.Name = "Con2F";
            FormulaData p2 = con2A + con2B + con2C + con2D + con2E + con2F;
            p2.Name = "P2";

            // These are the score-1 orderings, the weakest positive ranks. In Con1A, SMA3 > SMA2 >
            // SMA5 > SMA1 > SMA4.
            FormulaData con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
            con1A.Name = "Con1A";
            FormulaData con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
            con1B.Name = "Con1B";
            FormulaData con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
            con1C.Name = "Con1C";
            FormulaData con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
            con1D.Name = "Con1D";
            FormulaData con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
            con1E.Name = "Con1E";
            FormulaData con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
            con1F.Name = "Con1F";
            FormulaData con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
            con1G.Name = "Con1G";
            FormulaData con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
            con1H.Name = "Con1H";
            FormulaData con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
            con1I.Name = "Con1I";
            FormulaData con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
            con1J.Name = "Con1J";
            FormulaData p1 = con1A + con1B + con1C + con1D + con1E + con1F + con1G + con1H + con1I + con1J;
            p1.Name = "P1";

            // Negative scores mirror the positive ones: reading a positive ordering from the
            // bottom up gives an ordering with the opposite score. For example, Con1A (SMA3 > SMA2
            // > SMA5 > SMA1 > SMA4) reversed is SMA4 > SMA1 > SMA5 > SMA2 > SMA3, which ConM1J
            // scores -1.
            FormulaData conM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
            conM1A.Name = "ConM1A";
            FormulaData conM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
            conM1B.Name = "ConM1B";
            FormulaData conM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
            conM1C.Name = "ConM1C";
            FormulaData conM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
            conM1D.Name = "ConM1D";
            FormulaData conM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
            conM1E.Name = "ConM1E";
            FormulaData conM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
            conM1F.Name = "ConM1F";
            FormulaData conM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
            conM1G.Name = "ConM1G";
            FormulaData conM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
            conM1H.Name = "ConM1H";
            FormulaData conM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
            conM1I.Name = "ConM1I";
            FormulaData conM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
            conM1J.Name = "ConM1J";
            // M1 is -1 or 0 on each bar. Like every group sum, it can take only one nonzero term
            // at a time.
            FormulaData m1 = conM1A + conM1B + conM1C + conM1D + conM1E + conM1F + conM1G + conM1H + conM1I + conM1J;
            m1.Name = "M1";

            // These are the score -2 orderings. ConM2A (SMA5 > SMA2 > SMA1 > SMA4 > SMA3) is Con2A
            // (SMA2 > SMA5 > SMA1 > SMA3 > SMA4) read in reverse... reversed gives SMA3 > SMA4 >
            // SMA1 > SMA5 > SMA2, so each negative condition is best checked against its positive
            // mirror rather than against its neighbour.
            FormulaData conM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
            conM2A.Name = "ConM2A";
            FormulaData conM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
            conM2B.Name = "ConM2B";
            FormulaData conM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
            conM2C.Name = "ConM2C";
            FormulaData conM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
            conM2D.Name = "ConM2D";
            FormulaData conM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
            conM2E.Name = "ConM2E";
            FormulaData conM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
            conM2F.Name = "ConM2F";
            FormulaData m2 = conM2A + conM2B + conM2C + conM2D + conM2E + conM2F;
            m2.Name = "M2";

            // These are the score -3 orderings. SMA5 or SMA4 now sits near the top in most of
            // them, for example ConM3A has SMA5 > SMA2 > SMA3 > SMA1 > SMA4.
            FormulaData conM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
            conM3A.Name = "ConM3A";
            FormulaData conM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
            conM3B.Name = "ConM3B";
            FormulaData conM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
            conM3C.Name = "ConM3C";
            FormulaData conM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
            conM3D.Name = "ConM3D";
            FormulaData conM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
            conM3E.Name = "ConM3E";
            FormulaData conM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
            conM3F.Name = "ConM3F";
            FormulaData conM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
            conM3G.Name = "ConM3G";
            FormulaData conM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
            conM3H.Name = "ConM3H";
            FormulaData conM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
            conM3I.Name = "ConM3I";
            FormulaData conM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
            conM3J.Name = "ConM3J";
            FormulaData m3 = conM3A + conM3B + conM3C + conM3D + conM3E + conM3F + conM3G + conM3H + conM3I + conM3J;
            m3.Name = "M3";

            // These are the score -4 orderings. ConM4A (SMA5 > SMA3 > SMA2 > SMA1 > SMA4) is Con4B
            // (SMA1 > SMA3 > SMA4 > SMA5 > SMA2) reversed... reversed gives SMA2 > SMA5 > SMA4 >
            // SMA3 > SMA1, which is ConM4C.
            FormulaData conM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
            conM4A.Name = "ConM4A";
            FormulaData conM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
            conM4B.Name = "ConM4B";
            FormulaData conM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
            conM4C.Name = "ConM4C";
            FormulaData conM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
            conM4D.Name = "ConM4D";
            FormulaData m4 = conM4A + conM4B + conM4C + conM4D;
            m4.Name = "M4";

            // These are the score -5 orderings. In ConM5A, SMA5 > SMA3 > SMA1 > SMA4 > SMA2.
            FormulaData conM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
            conM5A.Name = "ConM5A";
            FormulaData conM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
            conM5B.Name = "ConM5B";
            FormulaData conM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
            conM5C.Name = "ConM5C";
            FormulaData conM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
            conM5D.Name = "ConM5D";
            FormulaData conM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
            conM5E.Name = "ConM5E";
            FormulaData conM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
            conM5F.Name = "ConM5F";
            FormulaData m5 = conM5A + conM5B + conM5C + conM5D + conM5E + conM5F;
            m5.Name = "M5";

            // These are the score -6 orderings. ConM6A has SMA5 on top and SMA1 at the bottom,
            // with SMA2, SMA3 and SMA4 in order between them.
            FormulaData conM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
            conM6A.Name = "ConM6A";
            FormulaData conM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
            conM6B.Name = "ConM6B";
            FormulaData conM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
            conM6C.Name = "ConM6C";
            FormulaData conM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
            conM6D.Name = "ConM6D";
            FormulaData conM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
            conM6E.Name = "ConM6E";
            FormulaData conM6F = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
            conM6F.Name = "ConM6F";
            FormulaData conM6G = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
            conM6G.Name = "ConM6G";
            FormulaData m6 = conM6A + conM6B + conM6C + conM6D + conM6E + conM6F + conM6G;
            m6.Name = "M6";

            // These are the score -7 orderings. In ConM7A, SMA5 > SMA3 > SMA2 > SMA4 > SMA1.
            FormulaData conM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
            conM7A.Name = "ConM7A";
            FormulaData conM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
            conM7B.Name = "ConM7B";
            FormulaData conM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
            conM7C.Name = "ConM7C";
            FormulaData conM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
            conM7D.Name = "ConM7D";
            FormulaData conM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
            conM7E.Name = "ConM7E";
            FormulaData conM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
            conM7F.Name = "ConM7F";
            FormulaData m7 = conM7A + conM7B + conM7C + conM7D + conM7E + conM7F;
            m7.Name = "M7";

            // Each score -8 ordering is the reverse of one score-8 ordering. ConM8A is SMA5 > SMA3
            // > SMA4 > SMA1 > SMA2, which is Con8C read from the bottom up.
            FormulaData conM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            conM8A.Name = "ConM8A";
            FormulaData conM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            conM8B.Name = "ConM8B";
            FormulaData conM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            conM8C.Name = "ConM8C";
            FormulaData m8 = conM8A + conM8B + conM8C;
            m8.Name = "M8";

            // Each score -9 ordering is one swap of neighbours away from the full reverse order.
            // ConM9D, for example, swaps SMA4 and SMA5.
            FormulaData conM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
            conM9A.Name = "ConM9A";
            FormulaData conM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
            conM9B.Name = "ConM9B";
            FormulaData conM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
            conM9C.Name = "ConM9C";
            FormulaData conM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
            conM9D.Name = "ConM9D";
            FormulaData m9 = conM9A + conM9B + conM9C + conM9D;
            m9.Name = "M9";
            // This condition scores -10 when SMA5 > SMA4 > SMA3 > SMA2 > SMA1 holds strictly. With
            // the defaults, the 21-period average is then on top and the 3-period average at the
            // bottom. It is a single condition, so it needs no group sum.
            FormulaData m10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            m10.Name = "M10";

            // T is the first group's score. Only one ordering can hold on a bar, so T equals that
            // ordering's score, from -10 to 10. T is 0 when the current order has no IF above or
            // when any two of the five averages are equal. For example, SMA2 > SMA1 > SMA3 > SMA4
            // > SMA5 fires only Con9C, so T = 9 and the other nineteen group sums add 0.
            FormulaData T = p10 + p9 + p8 + p7 + p6 + p5 + p4 + p3 + p2 + p1
                + m10 + m9 + m8 + m7 + m6 + m5 + m4 + m3 + m2 + m1;

            T.Name = "Total";
            // The attribute string sets a width of 2 and the colour black for this series.
            T.SetAttrs("Width2,  ColorBlack");

            // The second group follows the same orderings as the first, condition by condition and
            // with the same letters, but on SMA1z to SMA5z and with every score multiplied by ten.
            // This condition gives 100 when SMA1z > SMA2z > SMA3z > SMA4z > SMA5z holds strictly.
            FormulaData P10Z = IF(SMA1z > SMA2z & SMA2z > SMA3z & SMA3z > SMA4z & SMA4z > SMA5z, 100, 0);
            P10Z.Name = "P10z";

            // These are the score-90 orderings, which match Con9A to Con9D. The strict >
            // comparisons again make any tie yield 0.
            FormulaData Con9Az = IF(SMA1z > SMA2z & SMA2z > SMA3z & SMA3z > SMA5z & SMA5z > SMA4z, 90, 0);
            Con9Az.Name = "Con9Az";
            FormulaData Con9Bz = IF(SMA1z > SMA3z & SMA3z > SMA2z & SMA2z > SMA4z & SMA4z > SMA5z, 90, 0);
            Con9Bz.Name = "Con9Bz";
            FormulaData Con9Cz = IF(SMA2z > SMA1z & SMA1z > SMA3z & SMA3z > SMA4z & SMA4z > SMA5z, 90, 0);
            Con9Cz.Name = "Con9Cz";
            FormulaData Con9Dz = IF(SMA1z > SMA2z & SMA2z > SMA4z & SMA4z > SMA3z & SMA3z > SMA5z, 90, 0);
            Con9Dz.Name = "Con9Dz";
            // P9Z is 90 or 0, for the same reason that P9 is 9 or 0.
            FormulaData P9Z = Con9Az + Con9Bz + Con9Cz + Con9Dz;
            P9Z.Name = "P9z";

            FormulaData Con8Az = IF(SMA1z > SMA3z & SMA3z > SMA2z & SMA2z > SMA5z & SMA5z > SMA4z, 80, 0);
            Con8Az.Name = "Con8Az";
            FormulaData Con8Bz = IF(SMA2z > SMA1z & SMA1z > SMA3z & SMA3z > SMA5z & SMA5z > SMA4z, 80, 0);
            Con8Bz.Name = "Con8Bz";
            FormulaData Con8Cz = IF(SMA2z > SMA1z & SMA1z > SMA4z & SMA4z > SMA3z & SMA3z > SMA5z, 80, 0);
            Con8Cz.Name = "Con8Cz";
            FormulaData P8Z = Con8Az + Con8Bz + Con8Cz;
            P8Z.Name = "P8z";

            // These are the score-70 orderings. To keep the two groups comparable, an edit to a
            // score-7 condition above needs the same edit here with the score scaled by ten.
            FormulaData Con7Az = IF(SMA1z > SMA2z & SMA2z > SMA5z & SMA5z > SMA3z & SMA3z > SMA4z, 70, 0);
            Con7Az.Name = "Con7Az";
            FormulaData Con7Bz = IF(SMA2z > SMA3z & SMA3z > SMA1z & SMA1z > SMA4z & SMA4z > SMA5z, 70, 0);
            Con7Bz.Name = "Con7Bz";
            FormulaData Con7Cz = IF(SMA3z > SMA1z & SMA1z > SMA2z & SMA2z > SMA4z & SMA4z > SMA5z, 70, 0);
            Con7Cz.Name = "Con7Cz";
            FormulaData Con7Dz = IF(SMA1z > SMA2z & SMA2z > SMA4z & SMA4z > SMA5z & SMA5z > SMA3z, 70, 0);
            Con7Dz.Name = "Con7Dz";
            FormulaData Con7Ez = IF(SMA1z > SMA3z & SMA3z > SMA4z & SMA4z > SMA2z & SMA2z > SMA5z, 70, 0);
            Con7Ez.Name = "Con7Ez";
            FormulaData Con7Fz = IF(SMA1z > SMA4z & SMA4z > SMA2z & SMA2z > SMA3z & SMA3z > SMA5z, 70, 0);
            Con7Fz.Name = "Con7Fz";
            FormulaData P7Z = Con7Az + Con7Bz + Con7Cz + Con7Dz + Con7Ez + Con7Fz;
            P7Z.Name = "P7z";

            FormulaData Con6Az = IF(SMA2z > SMA1z & SMA1z > SMA5z & SMA5z > SMA3z & SMA3z > SMA4z, 60, 0);
            Con6Az.Name = "Con6Az";
            FormulaData Con6Bz = IF(SMA2z > SMA3z & SMA3z > SMA1z & SMA1z > SMA5z & SMA5z > SMA4z, 60, 0);
            Con6Bz.Name = "Con6Bz";
            FormulaData Con6Cz = IF(SMA3z > SMA1z & SMA1z > SMA2z & SMA2z > SMA5z & SMA5z > SMA4z, 60, 0);
            Con6Cz.Name = "Con6Cz";
            FormulaData Con6Dz = IF(SMA3z > SMA2z & SMA2z > SMA1z & SMA1z > SMA4z & SMA4z > SMA5z, 60, 0);
            Con6Dz.Name = "Con6Dz";
            FormulaData Con6Ez = IF(SMA1z > SMA2z & SMA2z > SMA5z & SMA5z > SMA4z & SMA4z > SMA3z, 60, 0);
            Con6Ez.Name = "Con6Ez";
            FormulaData Con6Fz = IF(SMA1z > SMA4z & SMA4z > SMA3z & SMA3z > SMA2z & SMA2z > SMA5z, 60, 0);
            Con6Fz.Name = "Con6Fz";
            FormulaData Con6Gz = IF(SMA2z > SMA1z & SMA1z > SMA4z & SMA4z > SMA5z & SMA5z > SMA3z, 60, 0);
            Con6Gz.Name = "Con6Gz";
            FormulaData P6Z = Con6Az + Con6Bz + Con6Cz + Con6Dz + Con6Ez + Con6Fz + Con6Gz;
            P6Z.Name = "P6z";

            // These are the score-50 orderings, which match Con5A to Con5F.
            FormulaData Con5Az = IF(SMA1z > SMA3z & SMA3z > SMA5z & SMA5z > SMA2z & SMA2z > SMA4z, 50, 0);
            Con5Az.Name = "Con5Az";
            FormulaData Con5Bz = IF(SMA3z > SMA2z & SMA2z > SMA1z & SMA1z > SMA5z & SMA5z > SMA4z, 50, 0);
            Con5Bz.Name = "Con5Bz";
            FormulaData Con5Cz = IF(SMA2z > SMA1z & SMA1z > SMA5z & SMA5z > SMA4z & SMA4z > SMA3z, 50, 0);
            Con5Cz.Name = "Con5Cz";
            FormulaData Con5Dz = IF(SMA3z > SMA1z & SMA1z > SMA4z & SMA4z > SMA2z & SMA2z > SMA5z, 50, 0);
            Con5Dz.Name = "Con5Dz";
            FormulaData Con5Ez = IF(SMA1z > SMA4z & SMA4z > SMA2z & SMA2z > SMA5z & SMA5z > SMA3z, 50, 0);
            Con5Ez.Name = "Con5Ez";
            FormulaData Con5Fz = IF(SMA2z > SMA4z & SMA4z > SMA1z & SMA1z > SMA3z & SMA3z > SMA5z, 50, 0);
            Con5Fz.Name = "Con5Fz";
            FormulaData P5Z = Con5Az + Con5Bz + Con5Cz + Con5Dz + Con5Ez + Con5Fz;
            P5Z.Name = "P5z";

            FormulaData Con4Az = IF(SMA1z > SMA5z & SMA5z > SMA2z & SMA2z > SMA3z & SMA3z > SMA4z, 40, 0);
            Con4Az.Name = "Con4Az";
            FormulaData Con4Bz = IF(SMA1z > SMA3z & SMA3z > SMA4z & SMA4z > SMA5z & SMA5z > SMA2z, 40, 0);
            Con4Bz.Name = "Con4Bz";
            FormulaData Con4Cz = IF(SMA2z > SMA3z & SMA3z > SMA4z & SMA4z > SMA1z & SMA1z > SMA5z, 40, 0);
            Con4Cz.Name = "Con4Cz";
            FormulaData Con4Dz = IF(SMA4z > SMA1z & SMA1z > SMA2z & SMA2z > SMA3z & SMA3z > SMA5z, 40, 0);
            Con4Dz.Name = "Con4Dz";
            FormulaData P4Z = Con4Az + Con4Bz + Con4Cz + Con4Dz;
            P4Z.Name = "P4z";

            // These are the score-30 orderings, ten conditions matching Con3A to Con3J.
            FormulaData Con3Az = IF(SMA1z > SMA5z & SMA5z > SMA3z & SMA3z > SMA2z & SMA2z > SMA4z, 30, 0);
            Con3Az.Name = "Con3Az";
            FormulaData Con3Bz = IF(SMA3z > SMA1z & SMA1z > SMA5z & SMA5z > SMA2z & SMA2z > SMA4z, 30, 0);
            Con3Bz.Name = "Con3Bz";
            FormulaData Con3Cz = IF(SMA1z > SMA5z & SMA5z > SMA2z & SMA2z > SMA4z & SMA4z > SMA3z, 30, 0);
            Con3Cz.Name = "Con3Cz";
            FormulaData Con3Dz = IF(SMA1z > SMA3z & SMA3z > SMA5z & SMA5z > SMA4z & SMA4z > SMA2z, 30, 0);
            Con3Dz.Name = "Con3Dz";
            FormulaData Con3Ez = IF(SMA3z > SMA2z & SMA2z > SMA4z & SMA4z > SMA1z & SMA1z > SMA5z, 30, 0);
            Con3Ez.Name = "Con3Ez";
            FormulaData Con3Fz = IF(SMA1z > SMA4z & SMA4z > SMA3z & SMA3z > SMA5z & SMA5z > SMA2z, 30, 0);
            Con3Fz.Name = "Con3Fz";
            FormulaData Con3Gz = IF(SMA2z > SMA4z & SMA4z > SMA1z & SMA1z > SMA5z & SMA5z > SMA3z, 30, 0);
            Con3Gz.Name = "Con3Gz";
            FormulaData Con3Hz = IF(SMA2z > SMA4z & SMA4z > SMA3z & SMA3z > SMA1z & SMA1z > SMA5z, 30, 0);
            Con3Hz.Name = "Con3Hz";
            FormulaData Con3Iz = IF(SMA4z > SMA1z & SMA1z > SMA3z & SMA3z > SMA2z & SMA2z > SMA5z, 30, 0);
            Con3Iz.Name = "Con3Iz";
            FormulaData Con3Jz = IF(SMA4z > SMA2z & SMA2z > SMA1z & SMA1z > SMA3z & SMA3z > SMA5z, 30, 0);
            Con3Jz.Name = "Con3Jz";
            FormulaData P3Z = Con3Az + Con3Bz + Con3Cz + Con3Dz + Con3Ez + Con3Fz + Con3Gz + Con3Hz + Con3Iz + Con3Jz;
            P3Z.Name = "P3z";

            FormulaData Con2Az = IF(SMA2z > SMA5z & SMA5z > SMA1z & SMA1z > SMA3z & SMA3z > SMA4z, 20, 0);
            Con2Az.Name = "Con2Az";
            FormulaData Con2Bz = IF(SMA2z > SMA3z & SMA3z > SMA5z & SMA5z > SMA1z & SMA1z > SMA4z, 20, 0);
            Con2Bz.Name = "Con2Bz";
            FormulaData Con2Cz = IF(SMA3z > SMA1z & SMA1z > SMA4z & SMA4z > SMA5z & SMA5z > SMA2z, 20, 0);
            Con2Cz.Name = "Con2Cz";
            FormulaData Con2Dz = IF(SMA1z > SMA4z & SMA4z > SMA5z & SMA5z > SMA2z & SMA2z > SMA3z, 20, 0);
            Con2Dz.Name = "Con2Dz";
            FormulaData Con2Ez = IF(SMA3z > SMA4z & SMA4z > SMA1z & SMA1z > SMA2z & SMA2z > SMA5z, 20, 0);
            Con2Ez.Name = "Con2Ez";
            FormulaData Con2Fz = IF(SMA4z > SMA1z & SMA1z > SMA2z & SMA2z > SMA5z & SMA5z > SMA3z, 20, 0);
            Con2Fz.Name = "Con2Fz";
            FormulaData P2Z = Con2Az + Con2Bz + Con2Cz + Con2Dz + Con2Ez + Con2Fz;
            P2Z.Name = "P2z";

            // These are the score-10 orderings. Their value equals P10 in the first group, so one
            // step of TZ is as large as the whole range of T from 0 to 10.
            FormulaData Con1Az = IF(SMA3z > SMA2z & SMA2z > SMA5z & SMA5z > SMA1z & SMA1z > SMA4z, 10, 0);
            Con1Az.Name = "Con1Az";
            FormulaData Con1Bz = IF(SMA1z > SMA5z & SMA5z > SMA3z & SMA3z > SMA4z & SMA4z > SMA2z, 10, 0);
            Con1Bz.Name = "Con1Bz";
            FormulaData Con1Cz = IF(SMA2z > SMA5z & SMA5z > SMA1z & SMA1z > SMA4z & SMA4z > SMA3z, 10, 0);
            Con1Cz.Name = "Con1Cz";
            FormulaData Con1Dz = IF(SMA3z > SMA1z & SMA1z > SMA5z & SMA5z > SMA4z & SMA4z > SMA2z, 10, 0);
            Con1Dz.Name = "Con1Dz";
            FormulaData Con1Ez = IF(SMA1z > SMA5z & SMA5z > SMA4z & SMA4z > SMA2z & SMA2z > SMA3z, 10, 0);
            Con1Ez.Name = "Con1Ez";
            FormulaData Con1Fz = IF(SMA1z > SMA4z & SMA4z > SMA5z & SMA5z > SMA3z & SMA3z > SMA2z, 10, 0);
            Con1Fz.Name = "Con1Fz";
            FormulaData Con1Gz = IF(SMA3z > SMA4z & SMA4z > SMA2z & SMA2z > SMA1z & SMA1z > SMA5z, 10, 0);
            Con1Gz.Name = "Con1Gz";
            FormulaData Con1Hz = IF(SMA4z > SMA2z & SMA2z > SMA1z & SMA1z > SMA5z & SMA5z > SMA3z, 10, 0);
            Con1Hz.Name = "Con1Hz";
            FormulaData Con1Iz = IF(SMA4z > SMA2z & SMA2z > SMA3z & SMA3z > SMA1z & SMA1z > SMA5z, 10, 0);
            Con1Iz.Name = "Con1Iz";
            FormulaData Con1Jz = IF(SMA4z > SMA3z & SMA3z > SMA1z & SMA1z > SMA2z & SMA2z > SMA5z, 10, 0);
            Con1Jz.Name = "Con1Jz";
            FormulaData P1Z = Con1Az + Con1Bz + Con1Cz + Con1Dz + Con1Ez + Con1Fz + Con1Gz + Con1Hz + Con1Iz + Con1Jz;
            P1Z.Name = "P1z";

            // These are the score -10 orderings, the mirrors of the score-10 ones, with SMA5z on
            // top in ConM1Az.
            FormulaData conM1Az = IF(SMA5z > SMA1z & SMA1z > SMA3z & SMA3z > SMA2z & SMA2z > SMA4z, -10, 0);
            conM1Az.Name = "ConM1Az";
            FormulaData conM1Bz = IF(SMA5z > SMA2z & SMA2z > SMA1z & SMA1z > SMA3z & SMA3z > SMA4z, -10, 0);
            conM1Bz.Name = "ConM1Bz";
            FormulaData conM1Cz = IF(SMA3z > SMA5z & SMA5z > SMA1z & SMA1z > SMA2z & SMA2z > SMA4z, -10, 0);
            conM1Cz.Name = "ConM1Cz";
            FormulaData conM1Dz = IF(SMA5z > SMA1z & SMA1z > SMA2z & SMA2z > SMA4z & SMA4z > SMA3z, -10, 0);
            conM1Dz.Name = "ConM1Dz";
            FormulaData conM1Ez = IF(SMA2z > SMA3z & SMA3z > SMA5z & SMA5z > SMA4z & SMA4z > SMA1z, -10, 0);
            conM1Ez.Name = "ConM1Ez";
            FormulaData conM1Fz = IF(SMA3z > SMA2z & SMA2z > SMA4z & SMA4z > SMA5z & SMA5z > SMA1z, -10, 0);
            conM1Fz.Name = "ConM1Fz";
            FormulaData conM1Gz = IF(SMA2z > SMA4z & SMA4z > SMA5z & SMA5z > SMA1z & SMA1z > SMA3z, -10, 0);
            conM1Gz.Name = "ConM1Gz";
            FormulaData conM1Hz = IF(SMA2z > SMA4z & SMA4z > SMA3z & SMA3z > SMA5z & SMA5z > SMA1z, -10, 0);
            conM1Hz.Name = "ConM1Hz";
            FormulaData conM1Iz = IF(SMA3z > SMA4z & SMA4z > SMA1z & SMA1z > SMA5z & SMA5z > SMA2z, -10, 0);
            conM1Iz.Name = "ConM1Iz";
            FormulaData conM1Jz = IF(SMA4z > SMA1z & SMA1z > SMA5z & SMA5z > SMA2z & SMA2z > SMA3z, -10, 0);
            conM1Jz.Name = "ConM1Jz";
            FormulaData M1Z = conM1Az + conM1Bz + conM1Cz + conM1Dz + conM1Ez + conM1Fz + conM1Gz + conM1Hz + conM1Iz + conM1Jz;
            M1Z.Name = "M1z";

            // These are the score -20 orderings, which match ConM2A to ConM2F.
            FormulaData conM2Az = IF(SMA5z > SMA2z & SMA2z > SMA1z & SMA1z > SMA4z & SMA4z > SMA3z, -20, 0);
            conM2Az.Name = "ConM2Az";
            FormulaData conM2Bz = IF(SMA3z > SMA5z & SMA5z > SMA2z & SMA2z > SMA1z & SMA1z > SMA4z, -20, 0);
            conM2Bz.Name = "ConM2Bz";
            FormulaData conM2Cz = IF(SMA3z > SMA2z & SMA2z > SMA5z & SMA5z > SMA4z & SMA4z > SMA1z, -20, 0);
            conM2Cz.Name = "ConM2Cz";
            FormulaData conM2Dz = IF(SMA2z > SMA5z & SMA5z > SMA4z & SMA4z > SMA1z & SMA1z > SMA3z, -20, 0);
            conM2Dz.Name = "ConM2Dz";
            FormulaData conM2Ez = IF(SMA4z > SMA1z & SMA1z > SMA5z & SMA5z > SMA3z & SMA3z > SMA2z, -20, 0);
            conM2Ez.Name = "ConM2Ez";
            FormulaData conM2Fz = IF(SMA4z > SMA3z & SMA3z > SMA1z & SMA1z > SMA5z & SMA5z > SMA2z, -20, 0);
            conM2Fz.Name = "ConM2Fz";
            FormulaData M2Z = conM2Az + conM2Bz + conM2Cz + conM2Dz + conM2Ez + conM2Fz;
            M2Z.Name = "M2z";

            // These are the score -30 orderings, ten conditions matching ConM3A to ConM3J.
            FormulaData conM3Az = IF(SMA5z > SMA2z & SMA2z > SMA3z & SMA3z > SMA1z & SMA1z > SMA4z, -30, 0);
            conM3Az.Name = "ConM3Az";
            FormulaData conM3Bz = IF(SMA5z > SMA3z & SMA3z > SMA1z & SMA1z > SMA2z & SMA2z > SMA4z, -30, 0);
            conM3Bz.Name = "ConM3Bz";
            FormulaData conM3Cz = IF(SMA5z > SMA1z & SMA1z > SMA3z & SMA3z > SMA4z & SMA4z > SMA2z, -30, 0);
            conM3Cz.Name = "ConM3Cz";
            FormulaData conM3Dz = IF(SMA2z > SMA5z & SMA5z > SMA3z & SMA3z > SMA4z & SMA4z > SMA1z, -30, 0);
            conM3Dz.Name = "ConM3Dz";
            FormulaData conM3Ez = IF(SMA3z > SMA5z & SMA5z > SMA1z & SMA1z > SMA4z & SMA4z > SMA2z, -30, 0);
            conM3Ez.Name = "ConM3Ez";
            FormulaData conM3Fz = IF(SMA5z > SMA1z & SMA1z > SMA4z & SMA4z > SMA2z & SMA2z > SMA3z, -30, 0);
            conM3Fz.Name = "ConM3Fz";
            FormulaData conM3Gz = IF(SMA2z > SMA4z & SMA4z > SMA5z & SMA5z > SMA3z & SMA3z > SMA1z, -30, 0);
            conM3Gz.Name = "ConM3Gz";
            FormulaData conM3Hz = IF(SMA3z > SMA4z & SMA4z > SMA2z & SMA2z > SMA5z & SMA5z > SMA1z, -30, 0);
            conM3Hz.Name = "ConM3Hz";
            FormulaData conM3Iz = IF(SMA4z > SMA2z & SMA2z > SMA5z & SMA5z > SMA1z & SMA1z > SMA3z, -30, 0);
            conM3Iz.Name = "ConM3Iz";
            FormulaData conM3Jz = IF(SMA4z > SMA2z & SMA2z > SMA3z & SMA3z > SMA5z & SMA5z > SMA1z, -30, 0);
            conM3Jz.Name = "ConM3Jz";
            FormulaData M3Z = conM3Az + conM3Bz + conM3Cz + conM3Dz + conM3Ez + conM3Fz + conM3Gz + conM3Hz + conM3Iz + conM3Jz;
            M3Z.Name = "M3z";

            // These are the score -40 orderings, which match ConM4A to ConM4D.
            FormulaData conM4Az = IF(SMA5z > SMA3z & SMA3z > SMA2z & SMA2z > SMA1z & SMA1z > SMA4z, -40, 0);
            conM4Az.Name = "ConM4Az";
            FormulaData conM4Bz = IF(SMA5z > SMA1z & SMA1z > SMA4z & SMA4z > SMA3z & SMA3z > SMA2z, -40, 0);
            conM4Bz.Name = "ConM4Bz";
            FormulaData conM4Cz = IF(SMA2z > SMA5z & SMA5z > SMA4z & SMA4z > SMA3z & SMA3z > SMA1z, -40, 0);
            conM4Cz.Name = "ConM4Cz";
            FormulaData conM4Dz = IF(SMA4z > SMA3z & SMA3z > SMA2z & SMA2z > SMA5z & SMA5z > SMA1z, -40, 0);
            conM4Dz.Name = "ConM4Dz";
            FormulaData M4Z = conM4Az + conM4Bz + conM4Cz + conM4Dz;
            M4Z.Name = "M4z";

            FormulaData conM5Az = IF(SMA5z > SMA3z & SMA3z > SMA1z & SMA1z > SMA4z & SMA4z > SMA2z, -50, 0);
            conM5Az.Name = "ConM5Az";
            FormulaData conM5Bz = IF(SMA3z > SMA5z & SMA5z > SMA2z & SMA2z > SMA4z & SMA4z > SMA1z, -50, 0);
            conM5Bz.Name = "ConM5Bz";
            FormulaData conM5Cz = IF(SMA5z > SMA2z & SMA2z > SMA4z & SMA4z > SMA1z & SMA1z > SMA3z, -50, 0);
            conM5Cz.Name = "ConM5Cz";
            FormulaData conM5Dz = IF(SMA3z > SMA4z & SMA4z > SMA5z & SMA5z > SMA1z & SMA1z > SMA2z, -50, 0);
            conM5Dz.Name = "ConM5Dz";
            FormulaData conM5Ez = IF(SMA4z > SMA5z & SMA5z > SMA1z & SMA1z > SMA2z & SMA2z > SMA3z, -50, 0);
            conM5Ez.Name = "ConM5Ez";
            FormulaData conM5Fz = IF(SMA4z > SMA2z & SMA2z > SMA5z & SMA5z > SMA3z & SMA3z > SMA1z, -50, 0);
            conM5Fz.Name = "ConM5Fz";
            FormulaData M5Z = conM5Az + conM5Bz + conM5Cz + conM5Dz + conM5Ez + conM5Fz;
            M5Z.Name = "M5z";

            // These are the score -60 orderings, seven conditions like the score -6 group.
            FormulaData conM6Az = IF(SMA5z > SMA2z & SMA2z > SMA3z & SMA3z > SMA4z & SMA4z > SMA1z, -60, 0);
            conM6Az.Name = "ConM6Az";
            FormulaData conM6Bz = IF(SMA3z > SMA5z & SMA5z > SMA4z & SMA4z > SMA1z & SMA1z > SMA2z, -60, 0);
            conM6Bz.Name = "ConM6Bz";
            FormulaData conM6Cz = IF(SMA3z > SMA4z & SMA4z > SMA5z & SMA5z > SMA2z & SMA2z > SMA1z, -60, 0);
            conM6Cz.Name = "ConM6Cz";
            FormulaData conM6Dz = IF(SMA5z > SMA4z & SMA4z > SMA1z & SMA1z > SMA2z & SMA2z > SMA3z, -60, 0);
            conM6Dz.Name = "ConM6Dz";
            FormulaData conM6Ez = IF(SMA4z > SMA5z & SMA5z > SMA1z & SMA1z > SMA3z & SMA3z > SMA2z, -60, 0);
            conM6Ez.Name = "ConM6Ez";
            FormulaData conM6Fz = IF(SMA4z > SMA5z & SMA5z > SMA2z & SMA2z > SMA1z & SMA1z > SMA3z, -60, 0);
            conM6Fz.Name = "ConM6Fz";
            FormulaData conM6Gz = IF(SMA4z > SMA3z & SMA3z > SMA5z & SMA5z > SMA1z & SMA1z > SMA2z, -60, 0);
            conM6Gz.Name = "ConM6Gz";
            FormulaData M6Z = conM6Az + conM6Bz + conM6Cz + conM6Dz + conM6Ez + conM6Fz + conM6Gz;
            M6Z.Name = "M6z";

            FormulaData conM7Az = IF(SMA5z > SMA3z & SMA3z > SMA2z & SMA2z > SMA4z & SMA4z > SMA1z, -70, 0);
            conM7Az.Name = "ConM7Az";
            FormulaData conM7Bz = IF(SMA5z > SMA2z & SMA2z > SMA4z & SMA4z > SMA3z & SMA3z > SMA1z, -70, 0);
            conM7Bz.Name = "ConM7Bz";
            FormulaData conM7Cz = IF(SMA3z > SMA5z & SMA5z > SMA4z & SMA4z > SMA2z & SMA2z > SMA1z, -70, 0);
            conM7Cz.Name = "ConM7Cz";
            FormulaData conM7Dz = IF(SMA5z > SMA4z & SMA4z > SMA1z & SMA1z > SMA3z & SMA3z > SMA2z, -70, 0);
            conM7Dz.Name = "ConM7Dz";
            FormulaData conM7Ez = IF(SMA5z > SMA4z & SMA4z > SMA2z & SMA2z > SMA1z & SMA1z > SMA3z, -70, 0);
            conM7Ez.Name = "ConM7Ez";
            FormulaData conM7Fz = IF(SMA4z > SMA3z & SMA3z > SMA5z & SMA5z > SMA2z & SMA2z > SMA1z, -70, 0);
            conM7Fz.Name = "ConM7Fz";
            FormulaData M7Z = conM7Az + conM7Bz + conM7Cz + conM7Dz + conM7Ez + conM7Fz;
            M7Z.Name = "M7z";

            // These are the score -80 orderings, three conditions matching ConM8A to ConM8C.
            FormulaData conM8Az = IF(SMA5z > SMA3z & SMA3z > SMA4z & SMA4z > SMA1z & SMA1z > SMA2z, -80, 0);
            conM8Az.Name = "ConM8Az";
            FormulaData conM8Bz = IF(SMA4z > SMA5z & SMA5z > SMA2z & SMA2z > SMA3z & SMA3z > SMA1z, -80, 0);
            conM8Bz.Name = "ConM8Bz";
            FormulaData conM8Cz = IF(SMA4z > SMA5z & SMA5z > SMA3z & SMA3z > SMA1z & SMA1z > SMA2z, -80, 0);
            conM8Cz.Name = "ConM8Cz";
            FormulaData M8Z = conM8Az + conM8Bz + conM8Cz;
            M8Z.Name = "M8z";

            // These are the score -90 orderings, each one swap of neighbours away from the full
            // reverse order of the second group.
            FormulaData conM9Az = IF(SMA5z > SMA3z & SMA3z > SMA4z & SMA4z > SMA2z & SMA2z > SMA1z, -90, 0);
            conM9Az.Name = "ConM9Az";
            FormulaData conM9Bz = IF(SMA5z > SMA4z & SMA4z > SMA2z & SMA2z > SMA3z & SMA3z > SMA1z, -90, 0);
            conM9Bz.Name = "ConM9Bz";
            FormulaData conM9Cz = IF(SMA5z > SMA4z & SMA4z > SMA3z & SMA3z > SMA1z & SMA1z > SMA2z, -90, 0);
            conM9Cz.Name = "ConM9Cz";
            FormulaData conM9Dz = IF(SMA4z > SMA5z & SMA5z > SMA3z & SMA3z > SMA2z & SMA2z > SMA1z, -90, 0);
            conM9Dz.Name = "ConM9Dz";
            FormulaData M9Z = conM9Az + conM9Bz + conM9Cz + conM9Dz;
            M9Z.Name = "M9z";

            // This condition scores -100 when SMA5z > SMA4z > SMA3z > SMA2z > SMA1z holds
            // strictly. With the defaults, the 233-period average is then on top.
            FormulaData M10Z = IF(SMA5z > SMA4z & SMA4z > SMA3z & SMA3z > SMA2z & SMA2z > SMA1z, -100, 0);
            M10Z.Name = "M10z";

            // TZ is the second group's score: -100 to 100 in steps of 10, or 0 when no listed
            // ordering holds or two of SMA1z to SMA5z are equal. For example, if only Con4Dz
            // holds, TZ = 40.
            FormulaData TZ = P10Z + P9Z + P8Z + P7Z + P6Z + P5Z + P4Z + P3Z + P2Z + P1Z
                + M10Z + M9Z + M8Z + M7Z + M6Z + M5Z + M4Z + M3Z + M2Z + M1Z;

            TZ.Name = "Totalz";
            // These are the same width and colour attributes as T.
            TZ.SetAttrs("Width2,  ColorBlack");

            // TotalC adds the two scores, so it ranges from -110 to 110. For example, T = 3 and TZ
            // = -40 give -37. Because TotalC minus TZ is exactly T, TotalC lies above TZ on a bar
            // only when T > 0, equals it when T = 0, and lies below it when T < 0.
            FormulaData TotalC = T + TZ;
            TotalC.Name = "TotalC";
            // The attribute string sets a width of 2 and the colour blue.
            TotalC.SetAttrs("Width2,ColorBlue");

            // Because TotalC minus TZ is T, a crossing of TotalC above TZ depends only on the
            // first group's score; TZ shifts both lines by the same amount. For example, on the
            // earlier bar T = -2 and TZ = 40, so TotalC is 38, below 40. On the current bar T = 7
            // and TZ = 50, so TotalC is 57, above 50. That pair of bars counts as a cross, even
            // though TZ rose between them.
            FormulaData Event = CROSSABOVE(TotalC, TZ);
            Event.Name = "Event";

            // Only Event goes into the returned package; T, TZ, TotalC and the group sums are
            // built for it but not returned. The second argument is an empty string.
            return new FormulaPackage(new[] { Event }, "");

        }

        /// <summary>
        /// The long name is the same string as the name of the single returned series, Event.
        /// </summary>
        public override string LongName => "Event";

        /// <summary>
        /// The description is an empty string.
        /// </summary>
        public override string Description => "";
    }
}
