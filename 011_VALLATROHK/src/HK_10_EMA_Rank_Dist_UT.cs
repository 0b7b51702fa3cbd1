/*
 * Ranks ten exponential moving averages of the bar's mean price and flags bars where a long upper
 * shadow appears while the five shorter averages score positive. Run builds everything as chained
 * series in one pass. The price mean feeds ten EMAs. The first five and the last five are each
 * matched against lists of strict orderings, giving the weighted scores Total and Totalz. The sign
 * of Total then decides which shadow test counts toward the -1/0/1 signal A. A cross of A below
 * -0.05 becomes Event, the only series returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    /// <summary>
    /// A FormulaBase subclass tagged with the user category "HK". Besides Run, only LongName and
    /// Description are overridden, and both return fixed strings.
    /// </summary>
    [UserCategory("HK")]
    public class HK_10_EMA_Rank_Dist_UT : FormulaBase
    {
        #region _EMA_Rank_Segments

        /// <summary>
        /// Periods for the ten EMAs that Run builds. N1–N5 feed sma1–sma5, which are scored into
        /// Total. N6–N10 feed sma6–sma10, which are scored into Totalz. With the values listed in
        /// the constructor, every period in the first five is below every period in the last five.
        /// </summary>
        public double N1, N2, N3, N4, N5, N6, N7, N8, N9, N10;

        /// <summary>
        /// Registers one Double parameter for each of the ten period fields, under the same names
        /// the fields carry.
        /// </summary>
        public HK_10_EMA_Rank_Dist_UT()
        {

            // The first value after each name runs 3, 5, 8, 13, 21, 34, 55, 89, 144, 233 for N1 to
            // N10. From N3 on, each is the sum of the two before it (3+5=8, 5+8=13), so the ten
            // averages run from fast to slow.
            AddParam("N1", "3", "2", "100", "", FormulaParamType.Double);
            // N10 is registered second because the calls follow text order, where "N10" sorts
            // between "N1" and "N2". Its values 233, 11 and 750 belong to N10.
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
        /// Builds every series as an expression over the whole bar history, declaring each one
        /// after the series it reads. Only Event leaves the method; all the named intermediate
        /// series stay internal.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider on the base class before O, H, L and C are read on the following
            // lines.
            DataProvider = DP;

            // Mean of open, high, low and close for each bar. For O=10, H=12, L=8, C=11 it is 41/4
            // = 10.25. All ten averages are taken of this one series.
            FormulaData PP = (O + H + L + C) / 4; PP.Name = "Price";

            // sma1–sma5 are EMA(PP, N1) to EMA(PP, N5), which are 3 to 21 bars with the listed
            // values. Only these five enter Total.
            FormulaData sma1 = EMA(PP, N1); sma1.Name = "SMA1";
            FormulaData sma2 = EMA(PP, N2); sma2.Name = "SMA2";
            FormulaData sma3 = EMA(PP, N3); sma3.Name = "SMA3";
            FormulaData sma4 = EMA(PP, N4); sma4.Name = "SMA4";
            FormulaData sma5 = EMA(PP, N5); sma5.Name = "SMA5";
            // The slower five, with periods N6–N10 (34 to 233 with the listed values), carry names
            // ending in z. They are used only by the z-suffixed scores further down.
            FormulaData sma6 = EMA(PP, N6); sma6.Name = "SMA1z";
            FormulaData sma7 = EMA(PP, N7); sma7.Name = "SMA2z";
            FormulaData sma8 = EMA(PP, N8); sma8.Name = "SMA3z";
            FormulaData sma9 = EMA(PP, N9); sma9.Name = "SMA4z";
            FormulaData sma10 = EMA(PP, N10); sma10.Name = "SMA5z";

            // Each scoring term below chains four strict comparisons that cover all five averages,
            // joined per bar by &. A term is therefore nonzero only on bars where the five stand
            // in exactly that order. A tie between any two averages breaks every chain, so all
            // terms are 0 on such a bar. P10 is the fully ordered case sma1 > sma2 > sma3 > sma4 >
            // sma5, scored 10.
            FormulaData P10 = IF(sma1 > sma2 & sma2 > sma3 & sma3 > sma4 & sma4 > sma5, 10, 0); P10.Name = "P10";
            // The four Con9 orders are the P10 order with one neighbouring pair swapped. Con9A
            // swaps sma4/sma5, Con9B swaps sma2/sma3, Con9C swaps sma1/sma2 and Con9D swaps
            // sma3/sma4.
            FormulaData Con9A = IF(sma1 > sma2 & sma2 > sma3 & sma3 > sma5 & sma5 > sma4, 9, 0); Con9A.Name = "Con9A";
            FormulaData Con9B = IF(sma1 > sma3 & sma3 > sma2 & sma2 > sma4 & sma4 > sma5, 9, 0); Con9B.Name = "Con9B";
            FormulaData Con9C = IF(sma2 > sma1 & sma1 > sma3 & sma3 > sma4 & sma4 > sma5, 9, 0); Con9C.Name = "Con9C";
            FormulaData Con9D = IF(sma1 > sma2 & sma2 > sma4 & sma4 > sma3 & sma3 > sma5, 9, 0); Con9D.Name = "Con9D";
            // Five distinct values satisfy exactly one ordering, and the four Con9 orders all
            // differ, so P9 is either 9 or 0 on any bar, never 18 or more.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D; P9.Name = "P9";

            // Each Con8 order applies two separate neighbouring swaps to the P10 order: sma2/sma3
            // plus sma4/sma5, sma1/sma2 plus sma4/sma5, and sma1/sma2 plus sma3/sma4. As with P9,
            // P8 is 8 or 0.
            FormulaData Con8A = IF(sma1 > sma3 & sma3 > sma2 & sma2 > sma5 & sma5 > sma4, 8, 0); Con8A.Name = "Con8A";
            FormulaData Con8B = IF(sma2 > sma1 & sma1 > sma3 & sma3 > sma5 & sma5 > sma4, 8, 0); Con8B.Name = "Con8B";
            FormulaData Con8C = IF(sma2 > sma1 & sma1 > sma4 & sma4 > sma3 & sma3 > sma5, 8, 0); Con8C.Name = "Con8C";
            FormulaData P8 = Con8A + Con8B + Con8C; P8.Name = "P8";

            // Each Con7 order has exactly two pairs out of P10 order. For Con7A (sma1 > sma2 >
            // sma5 > sma3 > sma4) those pairs are sma5 over sma3 and sma5 over sma4. Together with
            // the three Con8 orders, they make up all nine orders of five values with two such
            // pairs.
            FormulaData Con7A = IF(sma1 > sma2 & sma2 > sma5 & sma5 > sma3 & sma3 > sma4, 7, 0); Con7A.Name = "Con7A";
            FormulaData Con7B = IF(sma2 > sma3 & sma3 > sma1 & sma1 > sma4 & sma4 > sma5, 7, 0); Con7B.Name = "Con7B";
            FormulaData Con7C = IF(sma3 > sma1 & sma1 > sma2 & sma2 > sma4 & sma4 > sma5, 7, 0); Con7C.Name = "Con7C";
            FormulaData Con7D = IF(sma1 > sma2 & sma2 > sma4 & sma4 > sma5 & sma5 > sma3, 7, 0); Con7D.Name = "Con7D";
            FormulaData Con7E = IF(sma1 > sma3 & sma3 > sma4 & sma4 > sma2 & sma2 > sma5, 7, 0); Con7E.Name = "Con7E";
            FormulaData Con7F = IF(sma1 > sma4 & sma4 > sma2 & sma2 > sma3 & sma3 > sma5, 7, 0); Con7F.Name = "Con7F";
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F; P7.Name = "P7";

            // Each of the seven Con6 orders has exactly three pairs out of P10 order. In Con6A
            // (sma2 > sma1 > sma5 > sma3 > sma4) these are sma2 over sma1, sma5 over sma3 and sma5
            // over sma4.
            FormulaData Con6A = IF(sma2 > sma1 & sma1 > sma5 & sma5 > sma3 & sma3 > sma4, 6, 0); Con6A.Name = "Con6A";
            FormulaData Con6B = IF(sma2 > sma3 & sma3 > sma1 & sma1 > sma5 & sma5 > sma4, 6, 0); Con6B.Name = "Con6B";
            FormulaData Con6C = IF(sma3 > sma1 & sma1 > sma2 & sma2 > sma5 & sma5 > sma4, 6, 0); Con6C.Name = "Con6C";
            FormulaData Con6D = IF(sma3 > sma2 & sma2 > sma1 & sma1 > sma4 & sma4 > sma5, 6, 0); Con6D.Name = "Con6D";
            FormulaData Con6E = IF(sma1 > sma2 & sma2 > sma5 & sma5 > sma4 & sma4 > sma3, 6, 0); Con6E.Name = "Con6E";
            FormulaData Con6F = IF(sma1 > sma4 & sma4 > sma3 & sma3 > sma2 & sma2 > sma5, 6, 0); Con6F.Name = "Con6F";
            FormulaData Con6G = IF(sma2 > sma1 & sma1 > sma4 & sma4 > sma5 & sma5 > sma3, 6, 0); Con6G.Name = "Con6G";
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G; P6.Name = "P6";

            // From here down to P1 the orders move further from the P10 order, and the weight
            // falls by one per level. Con5B, for example, already needs sma3 > sma2 > sma1 at the
            // top.
            FormulaData Con5A = IF(sma1 > sma3 & sma3 > sma5 & sma5 > sma2 & sma2 > sma4, 5, 0); Con5A.Name = "Con5A";
            FormulaData Con5B = IF(sma3 > sma2 & sma2 > sma1 & sma1 > sma5 & sma5 > sma4, 5, 0); Con5B.Name = "Con5B";
            FormulaData Con5C = IF(sma2 > sma1 & sma1 > sma5 & sma5 > sma4 & sma4 > sma3, 5, 0); Con5C.Name = "Con5C";
            FormulaData Con5D = IF(sma3 > sma1 & sma1 > sma4 & sma4 > sma2 & sma2 > sma5, 5, 0); Con5D.Name = "Con5D";
            FormulaData Con5E = IF(sma1 > sma4 & sma4 > sma2 & sma2 > sma5 & sma5 > sma3, 5, 0); Con5E.Name = "Con5E";
            FormulaData Con5F = IF(sma2 > sma4 & sma4 > sma1 & sma1 > sma3 & sma3 > sma5, 5, 0); Con5F.Name = "Con5F";
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; P5.Name = "P5";

            // Each Con4 order moves one average three places away from the P10 order. Con4A lifts
            // sma5 to second, Con4B drops sma2 to last, Con4C drops sma1 to fourth and Con4D lifts
            // sma4 to first.
            FormulaData Con4A = IF(sma1 > sma5 & sma5 > sma2 & sma2 > sma3 & sma3 > sma4, 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(sma1 > sma3 & sma3 > sma4 & sma4 > sma5 & sma5 > sma2, 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(sma2 > sma3 & sma3 > sma4 & sma4 > sma1 & sma1 > sma5, 4, 0); Con4C.Name = "Con4C";
            FormulaData Con4D = IF(sma4 > sma1 & sma1 > sma2 & sma2 > sma3 & sma3 > sma5, 4, 0); Con4D.Name = "Con4D";
            FormulaData P4 = Con4A + Con4B + Con4C + Con4D; P4.Name = "P4";

            // Ten orders share weight 3. As at every level, their sum P3 adds to Total only on
            // bars matching one of them.
            FormulaData Con3A = IF(sma1 > sma5 & sma5 > sma3 & sma3 > sma2 & sma2 > sma4, 3, 0); Con3A.Name = "Con3A";
            FormulaData Con3B = IF(sma3 > sma1 & sma1 > sma5 & sma5 > sma2 & sma2 > sma4, 3, 0); Con3B.Name = "Con3B";
            FormulaData Con3C = IF(sma1 > sma5 & sma5 > sma2 & sma2 > sma4 & sma4 > sma3, 3, 0); Con3C.Name = "Con3C";
            FormulaData Con3D = IF(sma1 > sma3 & sma3 > sma5 & sma5 > sma4 & sma4 > sma2, 3, 0); Con3D.Name = "Con3D";
            FormulaData Con3E = IF(sma3 > sma2 & sma2 > sma4 & sma4 > sma1 & sma1 > sma5, 3, 0); Con3E.Name = "Con3E";
            FormulaData Con3F = IF(sma1 > sma4 & sma4 > sma3 & sma3 > sma5 & sma5 > sma2, 3, 0); Con3F.Name = "Con3F";
            FormulaData Con3G = IF(sma2 > sma4 & sma4 > sma1 & sma1 > sma5 & sma5 > sma3, 3, 0); Con3G.Name = "Con3G";
            FormulaData Con3H = IF(sma2 > sma4 & sma4 > sma3 & sma3 > sma1 & sma1 > sma5, 3, 0); Con3H.Name = "Con3H";
            FormulaData Con3I = IF(sma4 > sma1 & sma1 > sma3 & sma3 > sma2 & sma2 > sma5, 3, 0); Con3I.Name = "Con3I";
            FormulaData Con3J = IF(sma4 > sma2 & sma2 > sma1 & sma1 > sma3 & sma3 > sma5, 3, 0); Con3J.Name = "Con3J";
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J; P3.Name = "P3";

            // Six orders score 2. In most of them sma1 is no longer at the top, or the slowest of
            // the five averages sits high.
            FormulaData Con2A = IF(sma2 > sma5 & sma5 > sma1 & sma1 > sma3 & sma3 > sma4, 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(sma2 > sma3 & sma3 > sma5 & sma5 > sma1 & sma1 > sma4, 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(sma3 > sma1 & sma1 > sma4 & sma4 > sma5 & sma5 > sma2, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(sma1 > sma4 & sma4 > sma5 & sma5 > sma2 & sma2 > sma3, 2, 0); Con2D.Name = "Con2D";
            FormulaData Con2E = IF(sma3 > sma4 & sma4 > sma1 & sma1 > sma2 & sma2 > sma5, 2, 0); Con2E.Name = "Con2E";
            FormulaData Con2F = IF(sma4 > sma1 & sma1 > sma2 & sma2 > sma5 & sma5 > sma3, 2, 0); Con2F.Name = "Con2F";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F; P2.Name = "P2";

            // Ten orders score 1, the weakest positive level.
            FormulaData Con1A = IF(sma3 > sma2 & sma2 > sma5 & sma5 > sma1 & sma1 > sma4, 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(sma1 > sma5 & sma5 > sma3 & sma3 > sma4 & sma4 > sma2, 1, 0); Con1B.Name = "Con1B";
            FormulaData Con1C = IF(sma2 > sma5 & sma5 > sma1 & sma1 > sma4 & sma4 > sma3, 1, 0); Con1C.Name = "Con1C";
            FormulaData Con1D = IF(sma3 > sma1 & sma1 > sma5 & sma5 > sma4 & sma4 > sma2, 1, 0); Con1D.Name = "Con1D";
            FormulaData Con1E = IF(sma1 > sma5 & sma5 > sma4 & sma4 > sma2 & sma2 > sma3, 1, 0); Con1E.Name = "Con1E";
            FormulaData Con1F = IF(sma1 > sma4 & sma4 > sma5 & sma5 > sma3 & sma3 > sma2, 1, 0); Con1F.Name = "Con1F";
            FormulaData Con1G = IF(sma3 > sma4 & sma4 > sma2 & sma2 > sma1 & sma1 > sma5, 1, 0); Con1G.Name = "Con1G";
            FormulaData Con1H = IF(sma4 > sma2 & sma2 > sma1 & sma1 > sma5 & sma5 > sma3, 1, 0); Con1H.Name = "Con1H";
            FormulaData Con1I = IF(sma4 > sma2 & sma2 > sma3 & sma3 > sma1 & sma1 > sma5, 1, 0); Con1I.Name = "Con1I";
            FormulaData Con1J = IF(sma4 > sma3 & sma3 > sma1 & sma1 > sma2 & sma2 > sma5, 1, 0); Con1J.Name = "Con1J";
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J; P1.Name = "P1";

            // The negative side mirrors the positive one. Orders leaning toward sma5 > sma4 > sma3
            // > sma2 > sma1 get weights -1 to -10, and the number of orders at each level, counted
            // from ±10 down to ±1, is 1, 4, 3, 6, 7, 6, 4, 10, 6, 10 on both sides. That makes 114
            // chains for the 120 possible orders of five distinct values, so at least six such
            // orders leave Total at 0.
            FormulaData ConM1A = IF(sma5 > sma1 & sma1 > sma3 & sma3 > sma2 & sma2 > sma4, -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(sma5 > sma2 & sma2 > sma1 & sma1 > sma3 & sma3 > sma4, -1, 0); ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF(sma3 > sma5 & sma5 > sma1 & sma1 > sma2 & sma2 > sma4, -1, 0); ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF(sma5 > sma1 & sma1 > sma2 & sma2 > sma4 & sma4 > sma3, -1, 0); ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF(sma2 > sma3 & sma3 > sma5 & sma5 > sma4 & sma4 > sma1, -1, 0); ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF(sma3 > sma2 & sma2 > sma4 & sma4 > sma5 & sma5 > sma1, -1, 0); ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF(sma2 > sma4 & sma4 > sma5 & sma5 > sma1 & sma1 > sma3, -1, 0); ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF(sma2 > sma4 & sma4 > sma3 & sma3 > sma5 & sma5 > sma1, -1, 0); ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF(sma3 > sma4 & sma4 > sma1 & sma1 > sma5 & sma5 > sma2, -1, 0); ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF(sma4 > sma1 & sma1 > sma5 & sma5 > sma2 & sma2 > sma3, -1, 0); ConM1J.Name = "ConM1J";
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J; M1.Name = "M1";

            // Six orders score -2.
            FormulaData ConM2A = IF(sma5 > sma2 & sma2 > sma1 & sma1 > sma4 & sma4 > sma3, -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(sma3 > sma5 & sma5 > sma2 & sma2 > sma1 & sma1 > sma4, -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(sma3 > sma2 & sma2 > sma5 & sma5 > sma4 & sma4 > sma1, -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(sma2 > sma5 & sma5 > sma4 & sma4 > sma1 & sma1 > sma3, -2, 0); ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF(sma4 > sma1 & sma1 > sma5 & sma5 > sma3 & sma3 > sma2, -2, 0); ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF(sma4 > sma3 & sma3 > sma1 & sma1 > sma5 & sma5 > sma2, -2, 0); ConM2F.Name = "ConM2F";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F; M2.Name = "M2";

            // Ten orders score -3.
            FormulaData ConM3A = IF(sma5 > sma2 & sma2 > sma3 & sma3 > sma1 & sma1 > sma4, -3, 0); ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF(sma5 > sma3 & sma3 > sma1 & sma1 > sma2 & sma2 > sma4, -3, 0); ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF(sma5 > sma1 & sma1 > sma3 & sma3 > sma4 & sma4 > sma2, -3, 0); ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF(sma2 > sma5 & sma5 > sma3 & sma3 > sma4 & sma4 > sma1, -3, 0); ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF(sma3 > sma5 & sma5 > sma1 & sma1 > sma4 & sma4 > sma2, -3, 0); ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF(sma5 > sma1 & sma1 > sma4 & sma4 > sma2 & sma2 > sma3, -3, 0); ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF(sma2 > sma4 & sma4 > sma5 & sma5 > sma3 & sma3 > sma1, -3, 0); ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF(sma3 > sma4 & sma4 > sma2 & sma2 > sma5 & sma5 > sma1, -3, 0); ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF(sma4 > sma2 & sma2 > sma5 & sma5 > sma1 & sma1 > sma3, -3, 0); ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF(sma4 > sma2 & sma2 > sma3 & sma3 > sma5 & sma5 > sma1, -3, 0); ConM3J.Name = "ConM3J";
            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J; M3.Name = "M3";

            // Each ConM4 order moves one average three places from the fully reversed order.
            // ConM4A drops sma4 to last, ConM4B lifts sma1 to second, ConM4C lifts sma2 to first
            // and ConM4D drops sma5 to fourth.
            FormulaData ConM4A = IF(sma5 > sma3 & sma3 > sma2 & sma2 > sma1 & sma1 > sma4, -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(sma5 > sma1 & sma1 > sma4 & sma4 > sma3 & sma3 > sma2, -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(sma2 > sma5 & sma5 > sma4 & sma4 > sma3 & sma3 > sma1, -4, 0); ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF(sma4 > sma3 & sma3 > sma2 & sma2 > sma5 & sma5 > sma1, -4, 0); ConM4D.Name = "ConM4D";
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D; M4.Name = "M4";

            // Six orders score -5.
            FormulaData ConM5A = IF(sma5 > sma3 & sma3 > sma1 & sma1 > sma4 & sma4 > sma2, -5, 0); ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF(sma3 > sma5 & sma5 > sma2 & sma2 > sma4 & sma4 > sma1, -5, 0); ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF(sma5 > sma2 & sma2 > sma4 & sma4 > sma1 & sma1 > sma3, -5, 0); ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF(sma3 > sma4 & sma4 > sma5 & sma5 > sma1 & sma1 > sma2, -5, 0); ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF(sma4 > sma5 & sma5 > sma1 & sma1 > sma2 & sma2 > sma3, -5, 0); ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF(sma4 > sma2 & sma2 > sma5 & sma5 > sma3 & sma3 > sma1, -5, 0); ConM5F.Name = "ConM5F";
            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F; M5.Name = "M5";

            // Each of the seven ConM6 orders has exactly three pairs in rising order. In ConM6A
            // (sma5 > sma2 > sma3 > sma4 > sma1) these are sma2/sma3, sma2/sma4 and sma3/sma4.
            FormulaData ConM6A = IF(sma5 > sma2 & sma2 > sma3 & sma3 > sma4 & sma4 > sma1, -6, 0); ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF(sma3 > sma5 & sma5 > sma4 & sma4 > sma1 & sma1 > sma2, -6, 0); ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF(sma3 > sma4 & sma4 > sma5 & sma5 > sma2 & sma2 > sma1, -6, 0); ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF(sma5 > sma4 & sma4 > sma1 & sma1 > sma2 & sma2 > sma3, -6, 0); ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF(sma4 > sma5 & sma5 > sma1 & sma1 > sma3 & sma3 > sma2, -6, 0); ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF(sma4 > sma5 & sma5 > sma2 & sma2 > sma1 & sma1 > sma3, -6, 0); ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF(sma4 > sma3 & sma3 > sma5 & sma5 > sma1 & sma1 > sma2, -6, 0); ConM6G.Name = "ConM6G";
            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G; M6.Name = "M6";

            // Each ConM7 order has exactly two pairs in rising order. In ConM7A these are sma3
            // below sma4 and sma2 below sma4.
            FormulaData ConM7A = IF(sma5 > sma3 & sma3 > sma2 & sma2 > sma4 & sma4 > sma1, -7, 0); ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF(sma5 > sma2 & sma2 > sma4 & sma4 > sma3 & sma3 > sma1, -7, 0); ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF(sma3 > sma5 & sma5 > sma4 & sma4 > sma2 & sma2 > sma1, -7, 0); ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF(sma5 > sma4 & sma4 > sma1 & sma1 > sma3 & sma3 > sma2, -7, 0); ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF(sma5 > sma4 & sma4 > sma2 & sma2 > sma1 & sma1 > sma3, -7, 0); ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF(sma4 > sma3 & sma3 > sma5 & sma5 > sma2 & sma2 > sma1, -7, 0); ConM7F.Name = "ConM7F";
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F; M7.Name = "M7";

            // Each ConM8 order applies two separate neighbouring swaps to the reversed order:
            // sma4/sma3 plus sma2/sma1, sma5/sma4 plus sma3/sma2, and sma5/sma4 plus sma2/sma1.
            FormulaData ConM8A = IF(sma5 > sma3 & sma3 > sma4 & sma4 > sma1 & sma1 > sma2, -8, 0); ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(sma4 > sma5 & sma5 > sma2 & sma2 > sma3 & sma3 > sma1, -8, 0); ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(sma4 > sma5 & sma5 > sma3 & sma3 > sma1 & sma1 > sma2, -8, 0); ConM8C.Name = "ConM8C";
            FormulaData M8 = ConM8A + ConM8B + ConM8C; M8.Name = "M8";

            // Each ConM9 order is the reversed order with one neighbouring pair swapped, so M9 is
            // -9 or 0.
            FormulaData ConM9A = IF(sma5 > sma3 & sma3 > sma4 & sma4 > sma2 & sma2 > sma1, -9, 0); ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(sma5 > sma4 & sma4 > sma2 & sma2 > sma3 & sma3 > sma1, -9, 0); ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF(sma5 > sma4 & sma4 > sma3 & sma3 > sma1 & sma1 > sma2, -9, 0); ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(sma4 > sma5 & sma5 > sma3 & sma3 > sma2 & sma2 > sma1, -9, 0); ConM9D.Name = "ConM9D";
            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D; M9.Name = "M9";

            // Fully reversed order, where the slowest of the five averages is highest, scored -10.
            FormulaData M10 = IF(sma5 > sma4 & sma4 > sma3 & sma3 > sma2 & sma2 > sma1, -10, 0); M10.Name = "M10";

            // Sums all twenty level series. Only the sign of Total is used later, through TrendUp
            // and TrendDn. On a bar ordered sma1 > sma2 > sma3 > sma5 > sma4, Con9A makes P9 equal
            // to 9, and Total includes that 9.
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total";
            Total.SetAttrs("Width2,  ColorBlack");

            // The z block scores sma6–sma10 with the same orderings as the first block, shifted by
            // five, and with every weight ten times larger. P10z is 100 for sma6 > sma7 > sma8 >
            // sma9 > sma10.
            FormulaData P10z = IF(sma6 > sma7 & sma7 > sma8 & sma8 > sma9 & sma9 > sma10, 100, 0); P10z.Name = "P10z";
            FormulaData Con9Az = IF(sma6 > sma7 & sma7 > sma8 & sma8 > sma10 & sma10 > sma9, 90, 0); Con9Az.Name = "Con9Az";
            FormulaData Con9Bz = IF(sma6 > sma8 & sma8 > sma7 & sma7 > sma9 & sma9 > sma10, 90, 0); Con9Bz.Name = "Con9Bz";
            FormulaData Con9Cz = IF(sma7 > sma6 & sma6 > sma8 & sma8 > sma9 & sma9 > sma10, 90, 0); Con9Cz.Name = "Con9Cz";
            FormulaData Con9Dz = IF(sma6 > sma7 & sma7 > sma9 & sma9 > sma8 & sma8 > sma10, 90, 0); Con9Dz.Name = "Con9Dz";
            // The neighbouring-swap orders of sma6–sma10; P9z is 90 or 0.
            FormulaData P9z = Con9Az + Con9Bz + Con9Cz + Con9Dz; P9z.Name = "P9z";

            // The three double-swap orders of the z block, scored 80.
            FormulaData Con8Az = IF(sma6 > sma8 & sma8 > sma7 & sma7 > sma10 & sma10 > sma9, 80, 0); Con8Az.Name = "Con8Az";
            FormulaData Con8Bz = IF(sma7 > sma6 & sma6 > sma8 & sma8 > sma10 & sma10 > sma9, 80, 0); Con8Bz.Name = "Con8Bz";
            FormulaData Con8Cz = IF(sma7 > sma6 & sma6 > sma9 & sma9 > sma8 & sma8 > sma10, 80, 0); Con8Cz.Name = "Con8Cz";
            FormulaData P8z = Con8Az + Con8Bz + Con8Cz; P8z.Name = "P8z";

            // The six remaining two-pair orders of the z block, scored 70.
            FormulaData Con7Az = IF(sma6 > sma7 & sma7 > sma10 & sma10 > sma8 & sma8 > sma9, 70, 0); Con7Az.Name = "Con7Az";
            FormulaData Con7Bz = IF(sma7 > sma8 & sma8 > sma6 & sma6 > sma9 & sma9 > sma10, 70, 0); Con7Bz.Name = "Con7Bz";
            FormulaData Con7Cz = IF(sma8 > sma6 & sma6 > sma7 & sma7 > sma9 & sma9 > sma10, 70, 0); Con7Cz.Name = "Con7Cz";
            FormulaData Con7Dz = IF(sma6 > sma7 & sma7 > sma9 & sma9 > sma10 & sma10 > sma8, 70, 0); Con7Dz.Name = "Con7Dz";
            FormulaData Con7Ez = IF(sma6 > sma8 & sma8 > sma9 & sma9 > sma7 & sma7 > sma10, 70, 0); Con7Ez.Name = "Con7Ez";
            FormulaData Con7Fz = IF(sma6 > sma9 & sma9 > sma7 & sma7 > sma8 & sma8 > sma10, 70, 0); Con7Fz.Name = "Con7Fz";
            FormulaData P7z = Con7Az + Con7Bz + Con7Cz + Con7Dz + Con7Ez + Con7Fz; P7z.Name = "P7z";

            // Seven orders of sma6–sma10, each with three pairs out of order, scored 60.
            FormulaData Con6Az = IF(sma7 > sma6 & sma6 > sma10 & sma10 > sma8 & sma8 > sma9, 60, 0); Con6Az.Name = "Con6Az";
            FormulaData Con6Bz = IF(sma7 > sma8 & sma8 > sma6 & sma6 > sma10 & sma10 > sma9, 60, 0); Con6Bz.Name = "Con6Bz";
            FormulaData Con6Cz = IF(sma8 > sma6 & sma6 > sma7 & sma7 > sma10 & sma10 > sma9, 60, 0); Con6Cz.Name = "Con6Cz";
            FormulaData Con6Dz = IF(sma8 > sma7 & sma7 > sma6 & sma6 > sma9 & sma9 > sma10, 60, 0); Con6Dz.Name = "Con6Dz";
            FormulaData Con6Ez = IF(sma6 > sma7 & sma7 > sma10 & sma10 > sma9 & sma9 > sma8, 60, 0); Con6Ez.Name = "Con6Ez";
            FormulaData Con6Fz = IF(sma6 > sma9 & sma9 > sma8 & sma8 > sma7 & sma7 > sma10, 60, 0); Con6Fz.Name = "Con6Fz";
            FormulaData Con6Gz = IF(sma7 > sma6 & sma6 > sma9 & sma9 > sma10 & sma10 > sma8, 60, 0); Con6Gz.Name = "Con6Gz";
            FormulaData P6z = Con6Az + Con6Bz + Con6Cz + Con6Dz + Con6Ez + Con6Fz + Con6Gz; P6z.Name = "P6z";

            // Six orders scored 50.
            FormulaData Con5Az = IF(sma6 > sma8 & sma8 > sma10 & sma10 > sma7 & sma7 > sma9, 50, 0); Con5Az.Name = "Con5Az";
            FormulaData Con5Bz = IF(sma8 > sma7 & sma7 > sma6 & sma6 > sma10 & sma10 > sma9, 50, 0); Con5Bz.Name = "Con5Bz";
            FormulaData Con5Cz = IF(sma7 > sma6 & sma6 > sma10 & sma10 > sma9 & sma9 > sma8, 50, 0); Con5Cz.Name = "Con5Cz";
            FormulaData Con5Dz = IF(sma8 > sma6 & sma6 > sma9 & sma9 > sma7 & sma7 > sma10, 50, 0); Con5Dz.Name = "Con5Dz";
            FormulaData Con5Ez = IF(sma6 > sma9 & sma9 > sma7 & sma7 > sma10 & sma10 > sma8, 50, 0); Con5Ez.Name = "Con5Ez";
            FormulaData Con5Fz = IF(sma7 > sma9 & sma9 > sma6 & sma6 > sma8 & sma8 > sma10, 50, 0); Con5Fz.Name = "Con5Fz";
            FormulaData P5z = Con5Az + Con5Bz + Con5Cz + Con5Dz + Con5Ez + Con5Fz; P5z.Name = "P5z";

            // Orders where one slow average moves three places from the P10z order, scored 40.
            FormulaData Con4Az = IF(sma6 > sma10 & sma10 > sma7 & sma7 > sma8 & sma8 > sma9, 40, 0); Con4Az.Name = "Con4Az";
            FormulaData Con4Bz = IF(sma6 > sma8 & sma8 > sma9 & sma9 > sma10 & sma10 > sma7, 40, 0); Con4Bz.Name = "Con4Bz";
            FormulaData Con4Cz = IF(sma7 > sma8 & sma8 > sma9 & sma9 > sma6 & sma6 > sma10, 40, 0); Con4Cz.Name = "Con4Cz";
            FormulaData Con4Dz = IF(sma9 > sma6 & sma6 > sma7 & sma7 > sma8 & sma8 > sma10, 40, 0); Con4Dz.Name = "Con4Dz";
            FormulaData P4z = Con4Az + Con4Bz + Con4Cz + Con4Dz; P4z.Name = "P4z";

            // Ten orders scored 30.
            FormulaData Con3Az = IF(sma6 > sma10 & sma10 > sma8 & sma8 > sma7 & sma7 > sma9, 30, 0); Con3Az.Name = "Con3Az";
            FormulaData Con3Bz = IF(sma8 > sma6 & sma6 > sma10 & sma10 > sma7 & sma7 > sma9, 30, 0); Con3Bz.Name = "Con3Bz";
            FormulaData Con3Cz = IF(sma6 > sma10 & sma10 > sma7 & sma7 > sma9 & sma9 > sma8, 30, 0); Con3Cz.Name = "Con3Cz";
            FormulaData Con3Dz = IF(sma6 > sma8 & sma8 > sma10 & sma10 > sma9 & sma9 > sma7, 30, 0); Con3Dz.Name = "Con3Dz";
            FormulaData Con3Ez = IF(sma8 > sma7 & sma7 > sma9 & sma9 > sma6 & sma6 > sma10, 30, 0); Con3Ez.Name = "Con3Ez";
            FormulaData Con3Fz = IF(sma6 > sma9 & sma9 > sma8 & sma8 > sma10 & sma10 > sma7, 30, 0); Con3Fz.Name = "Con3Fz";
            FormulaData Con3Gz = IF(sma7 > sma9 & sma9 > sma6 & sma6 > sma10 & sma10 > sma8, 30, 0); Con3Gz.Name = "Con3Gz";
            FormulaData Con3Hz = IF(sma7 > sma9 & sma9 > sma8 & sma8 > sma6 & sma6 > sma10, 30, 0); Con3Hz.Name = "Con3Hz";
            FormulaData Con3Iz = IF(sma9 > sma6 & sma6 > sma8 & sma8 > sma7 & sma7 > sma10, 30, 0); Con3Iz.Name = "Con3Iz";
            FormulaData Con3Jz = IF(sma9 > sma7 & sma7 > sma6 & sma6 > sma8 & sma8 > sma10, 30, 0); Con3Jz.Name = "Con3Jz";
            FormulaData P3z = Con3Az + Con3Bz + Con3Cz + Con3Dz + Con3Ez + Con3Fz + Con3Gz + Con3Hz + Con3Iz + Con3Jz; P3z.Name = "P3z";

            // Six orders scored 20.
            FormulaData Con2Az = IF(sma7 > sma10 & sma10 > sma6 & sma6 > sma8 & sma8 > sma9, 20, 0); Con2Az.Name = "Con2Az";
            FormulaData Con2Bz = IF(sma7 > sma8 & sma8 > sma10 & sma10 > sma6 & sma6 > sma9, 20, 0); Con2Bz.Name = "Con2Bz";
            FormulaData Con2Cz = IF(sma8 > sma6 & sma6 > sma9 & sma9 > sma10 & sma10 > sma7, 20, 0); Con2Cz.Name = "Con2Cz";
            FormulaData Con2Dz = IF(sma6 > sma9 & sma9 > sma10 & sma10 > sma7 & sma7 > sma8, 20, 0); Con2Dz.Name = "Con2Dz";
            FormulaData Con2Ez = IF(sma8 > sma9 & sma9 > sma6 & sma6 > sma7 & sma7 > sma10, 20, 0); Con2Ez.Name = "Con2Ez";
            FormulaData Con2Fz = IF(sma9 > sma6 & sma6 > sma7 & sma7 > sma10 & sma10 > sma8, 20, 0); Con2Fz.Name = "Con2Fz";
            FormulaData P2z = Con2Az + Con2Bz + Con2Cz + Con2Dz + Con2Ez + Con2Fz; P2z.Name = "P2z";

            // Ten orders scored 10, the lowest positive z level.
            FormulaData Con1Az = IF(sma8 > sma7 & sma7 > sma10 & sma10 > sma6 & sma6 > sma9, 10, 0); Con1Az.Name = "Con1Az";
            FormulaData Con1Bz = IF(sma6 > sma10 & sma10 > sma8 & sma8 > sma9 & sma9 > sma7, 10, 0); Con1Bz.Name = "Con1Bz";
            FormulaData Con1Cz = IF(sma7 > sma10 & sma10 > sma6 & sma6 > sma9 & sma9 > sma8, 10, 0); Con1Cz.Name = "Con1Cz";
            FormulaData Con1Dz = IF(sma8 > sma6 & sma6 > sma10 & sma10 > sma9 & sma9 > sma7, 10, 0); Con1Dz.Name = "Con1Dz";
            FormulaData Con1Ez = IF(sma6 > sma10 & sma10 > sma9 & sma9 > sma7 & sma7 > sma8, 10, 0); Con1Ez.Name = "Con1Ez";
            FormulaData Con1Fz = IF(sma6 > sma9 & sma9 > sma10 & sma10 > sma8 & sma8 > sma7, 10, 0); Con1Fz.Name = "Con1Fz";
            FormulaData Con1Gz = IF(sma8 > sma9 & sma9 > sma7 & sma7 > sma6 & sma6 > sma10, 10, 0); Con1Gz.Name = "Con1Gz";
            FormulaData Con1Hz = IF(sma9 > sma7 & sma7 > sma6 & sma6 > sma10 & sma10 > sma8, 10, 0); Con1Hz.Name = "Con1Hz";
            FormulaData Con1Iz = IF(sma9 > sma7 & sma7 > sma8 & sma8 > sma6 & sma6 > sma10, 10, 0); Con1Iz.Name = "Con1Iz";
            FormulaData Con1Jz = IF(sma9 > sma8 & sma8 > sma6 & sma6 > sma7 & sma7 > sma10, 10, 0); Con1Jz.Name = "Con1Jz";
            FormulaData P1z = Con1Az + Con1Bz + Con1Cz + Con1Dz + Con1Ez + Con1Fz + Con1Gz + Con1Hz + Con1Iz + Con1Jz; P1z.Name = "P1z";

            // The negative z levels follow, from -10 down to -100, with the same order counts as
            // the first block's negative side.
            FormulaData ConM1Az = IF(sma10 > sma6 & sma6 > sma8 & sma8 > sma7 & sma7 > sma9, -10, 0); ConM1Az.Name = "ConM1Az";
            FormulaData ConM1Bz = IF(sma10 > sma7 & sma7 > sma6 & sma6 > sma8 & sma8 > sma9, -10, 0); ConM1Bz.Name = "ConM1Bz";
            FormulaData ConM1Cz = IF(sma8 > sma10 & sma10 > sma6 & sma6 > sma7 & sma7 > sma9, -10, 0); ConM1Cz.Name = "ConM1Cz";
            FormulaData ConM1Dz = IF(sma10 > sma6 & sma6 > sma7 & sma7 > sma9 & sma9 > sma8, -10, 0); ConM1Dz.Name = "ConM1Dz";
            FormulaData ConM1Ez = IF(sma7 > sma8 & sma8 > sma10 & sma10 > sma9 & sma9 > sma6, -10, 0); ConM1Ez.Name = "ConM1Ez";
            FormulaData ConM1Fz = IF(sma8 > sma7 & sma7 > sma9 & sma9 > sma10 & sma10 > sma6, -10, 0); ConM1Fz.Name = "ConM1Fz";
            FormulaData ConM1Gz = IF(sma7 > sma9 & sma9 > sma10 & sma10 > sma6 & sma6 > sma8, -10, 0); ConM1Gz.Name = "ConM1Gz";
            FormulaData ConM1Hz = IF(sma7 > sma9 & sma9 > sma8 & sma8 > sma10 & sma10 > sma6, -10, 0); ConM1Hz.Name = "ConM1Hz";
            FormulaData ConM1Iz = IF(sma8 > sma9 & sma9 > sma6 & sma6 > sma10 & sma10 > sma7, -10, 0); ConM1Iz.Name = "ConM1Iz";
            FormulaData ConM1Jz = IF(sma9 > sma6 & sma6 > sma10 & sma10 > sma7 & sma7 > sma8, -10, 0); ConM1Jz.Name = "ConM1Jz";
            FormulaData M1z = ConM1Az + ConM1Bz + ConM1Cz + ConM1Dz + ConM1Ez + ConM1Fz + ConM1Gz + ConM1Hz + ConM1Iz + ConM1Jz; M1z.Name = "M1z";

            FormulaData ConM2Az = IF(sma10 > sma7 & sma7 > sma6 & sma6 > sma9 & sma9 > sma8, -20, 0); ConM2Az.Name = "ConM2Az";
            FormulaData ConM2Bz = IF(sma8 > sma10 & sma10 > sma7 & sma7 > sma6 & sma6 > sma9, -20, 0); ConM2Bz.Name = "ConM2Bz";
            FormulaData ConM2Cz = IF(sma8 > sma7 & sma7 > sma10 & sma10 > sma9 & sma9 > sma6, -20, 0); ConM2Cz.Name = "ConM2Cz";
            FormulaData ConM2Dz = IF(sma7 > sma10 & sma10 > sma9 & sma9 > sma6 & sma6 > sma8, -20, 0); ConM2Dz.Name = "ConM2Dz";
            FormulaData ConM2Ez = IF(sma9 > sma6 & sma6 > sma10 & sma10 > sma8 & sma8 > sma7, -20, 0); ConM2Ez.Name = "ConM2Ez";
            FormulaData ConM2Fz = IF(sma9 > sma8 & sma8 > sma6 & sma6 > sma10 & sma10 > sma7, -20, 0); ConM2Fz.Name = "ConM2Fz";
            FormulaData M2z = ConM2Az + ConM2Bz + ConM2Cz + ConM2Dz + ConM2Ez + ConM2Fz; M2z.Name = "M2z";

            FormulaData ConM3Az = IF(sma10 > sma7 & sma7 > sma8 & sma8 > sma6 & sma6 > sma9, -30, 0); ConM3Az.Name = "ConM3Az";
            FormulaData ConM3Bz = IF(sma10 > sma8 & sma8 > sma6 & sma6 > sma7 & sma7 > sma9, -30, 0); ConM3Bz.Name = "ConM3Bz";
            FormulaData ConM3Cz = IF(sma10 > sma6 & sma6 > sma8 & sma8 > sma9 & sma9 > sma7, -30, 0); ConM3Cz.Name = "ConM3Cz";
            FormulaData ConM3Dz = IF(sma7 > sma10 & sma10 > sma8 & sma8 > sma9 & sma9 > sma6, -30, 0); ConM3Dz.Name = "ConM3Dz";
            FormulaData ConM3Ez = IF(sma8 > sma10 & sma10 > sma6 & sma6 > sma9 & sma9 > sma7, -30, 0); ConM3Ez.Name = "ConM3Ez";
            FormulaData ConM3Fz = IF(sma10 > sma6 & sma6 > sma9 & sma9 > sma7 & sma7 > sma8, -30, 0); ConM3Fz.Name = "ConM3Fz";
            FormulaData ConM3Gz = IF(sma7 > sma9 & sma9 > sma10 & sma10 > sma8 & sma8 > sma6, -30, 0); ConM3Gz.Name = "ConM3Gz";
            FormulaData ConM3Hz = IF(sma8 > sma9 & sma9 > sma7 & sma7 > sma10 & sma10 > sma6, -30, 0); ConM3Hz.Name = "ConM3Hz";
            FormulaData ConM3Iz = IF(sma9 > sma7 & sma7 > sma10 & sma10 > sma6 & sma6 > sma8, -30, 0); ConM3Iz.Name = "ConM3Iz";
            FormulaData ConM3Jz = IF(sma9 > sma7 & sma7 > sma8 & sma8 > sma10 & sma10 > sma6, -30, 0); ConM3Jz.Name = "ConM3Jz";
            FormulaData M3z = ConM3Az + ConM3Bz + ConM3Cz + ConM3Dz + ConM3Ez + ConM3Fz + ConM3Gz + ConM3Hz + ConM3Iz + ConM3Jz; M3z.Name = "M3z";

            // Orders where one average moves three places from the reversed z order, scored -40.
            FormulaData ConM4Az = IF(sma10 > sma8 & sma8 > sma7 & sma7 > sma6 & sma6 > sma9, -40, 0); ConM4Az.Name = "ConM4Az";
            FormulaData ConM4Bz = IF(sma10 > sma6 & sma6 > sma9 & sma9 > sma8 & sma8 > sma7, -40, 0); ConM4Bz.Name = "ConM4Bz";
            FormulaData ConM4Cz = IF(sma7 > sma10 & sma10 > sma9 & sma9 > sma8 & sma8 > sma6, -40, 0); ConM4Cz.Name = "ConM4Cz";
            FormulaData ConM4Dz = IF(sma9 > sma8 & sma8 > sma7 & sma7 > sma10 & sma10 > sma6, -40, 0); ConM4Dz.Name = "ConM4Dz";
            FormulaData M4z = ConM4Az + ConM4Bz + ConM4Cz + ConM4Dz; M4z.Name = "M4z";

            FormulaData ConM5Az = IF(sma10 > sma8 & sma8 > sma6 & sma6 > sma9 & sma9 > sma7, -50, 0); ConM5Az.Name = "ConM5Az";
            FormulaData ConM5Bz = IF(sma8 > sma10 & sma10 > sma7 & sma7 > sma9 & sma9 > sma6, -50, 0); ConM5Bz.Name = "ConM5Bz";
            FormulaData ConM5Cz = IF(sma10 > sma7 & sma7 > sma9 & sma9 > sma6 & sma6 > sma8, -50, 0); ConM5Cz.Name = "ConM5Cz";
            FormulaData ConM5Dz = IF(sma8 > sma9 & sma9 > sma10 & sma10 > sma6 & sma6 > sma7, -50, 0); ConM5Dz.Name = "ConM5Dz";
            FormulaData ConM5Ez = IF(sma9 > sma10 & sma10 > sma6 & sma6 > sma7 & sma7 > sma8, -50, 0); ConM5Ez.Name = "ConM5Ez";
            FormulaData ConM5Fz = IF(sma9 > sma7 & sma7 > sma10 & sma10 > sma8 & sma8 > sma6, -50, 0); ConM5Fz.Name = "ConM5Fz";
            FormulaData M5z = ConM5Az + ConM5Bz + ConM5Cz + ConM5Dz + ConM5Ez + ConM5Fz; M5z.Name = "M5z";

            FormulaData ConM6Az = IF(sma10 > sma7 & sma7 > sma8 & sma8 > sma9 & sma9 > sma6, -60, 0); ConM6Az.Name = "ConM6Az";
            FormulaData ConM6Bz = IF(sma8 > sma10 & sma10 > sma9 & sma9 > sma6 & sma6 > sma7, -60, 0); ConM6Bz.Name = "ConM6Bz";
            FormulaData ConM6Cz = IF(sma8 > sma9 & sma9 > sma10 & sma10 > sma7 & sma7 > sma6, -60, 0); ConM6Cz.Name = "ConM6Cz";
            FormulaData ConM6Dz = IF(sma10 > sma9 & sma9 > sma6 & sma6 > sma7 & sma7 > sma8, -60, 0); ConM6Dz.Name = "ConM6Dz";
            FormulaData ConM6Ez = IF(sma9 > sma10 & sma10 > sma6 & sma6 > sma8 & sma8 > sma7, -60, 0); ConM6Ez.Name = "ConM6Ez";
            FormulaData ConM6Fz = IF(sma9 > sma10 & sma10 > sma7 & sma7 > sma6 & sma6 > sma8, -60, 0); ConM6Fz.Name = "ConM6Fz";
            FormulaData ConM6Gz = IF(sma9 > sma8 & sma8 > sma10 & sma10 > sma6 & sma6 > sma7, -60, 0); ConM6Gz.Name = "ConM6Gz";
            FormulaData M6z = ConM6Az + ConM6Bz + ConM6Cz + ConM6Dz + ConM6Ez + ConM6Fz + ConM6Gz; M6z.Name = "M6z";

            FormulaData ConM7Az = IF(sma10 > sma8 & sma8 > sma7 & sma7 > sma9 & sma9 > sma6, -70, 0); ConM7Az.Name = "ConM7Az";
            FormulaData ConM7Bz = IF(sma10 > sma7 & sma7 > sma9 & sma9 > sma8 & sma8 > sma6, -70, 0); ConM7Bz.Name = "ConM7Bz";
            FormulaData ConM7Cz = IF(sma8 > sma10 & sma10 > sma9 & sma9 > sma7 & sma7 > sma6, -70, 0); ConM7Cz.Name = "ConM7Cz";
            FormulaData ConM7Dz = IF(sma10 > sma9 & sma9 > sma6 & sma6 > sma8 & sma8 > sma7, -70, 0); ConM7Dz.Name = "ConM7Dz";
            FormulaData ConM7Ez = IF(sma10 > sma9 & sma9 > sma7 & sma7 > sma6 & sma6 > sma8, -70, 0); ConM7Ez.Name = "ConM7Ez";
            FormulaData ConM7Fz = IF(sma9 > sma8 & sma8 > sma10 & sma10 > sma7 & sma7 > sma6, -70, 0); ConM7Fz.Name = "ConM7Fz";
            FormulaData M7z = ConM7Az + ConM7Bz + ConM7Cz + ConM7Dz + ConM7Ez + ConM7Fz; M7z.Name = "M7z";

            // The double-swap orders of the reversed z order, scored -80.
            FormulaData ConM8Az = IF(sma10 > sma8 & sma8 > sma9 & sma9 > sma6 & sma6 > sma7, -80, 0); ConM8Az.Name = "ConM8Az";
            FormulaData ConM8Bz = IF(sma9 > sma10 & sma10 > sma7 & sma7 > sma8 & sma8 > sma6, -80, 0); ConM8Bz.Name = "ConM8Bz";
            FormulaData ConM8Cz = IF(sma9 > sma10 & sma10 > sma8 & sma8 > sma6 & sma6 > sma7, -80, 0); ConM8Cz.Name = "ConM8Cz";
            FormulaData M8z = ConM8Az + ConM8Bz + ConM8Cz; M8z.Name = "M8z";

            // The neighbouring-swap orders of the reversed z order, scored -90.
            FormulaData ConM9Az = IF(sma10 > sma8 & sma8 > sma9 & sma9 > sma7 & sma7 > sma6, -90, 0); ConM9Az.Name = "ConM9Az";
            FormulaData ConM9Bz = IF(sma10 > sma9 & sma9 > sma7 & sma7 > sma8 & sma8 > sma6, -90, 0); ConM9Bz.Name = "ConM9Bz";
            FormulaData ConM9Cz = IF(sma10 > sma9 & sma9 > sma8 & sma8 > sma6 & sma6 > sma7, -90, 0); ConM9Cz.Name = "ConM9Cz";
            FormulaData ConM9Dz = IF(sma9 > sma10 & sma10 > sma8 & sma8 > sma7 & sma7 > sma6, -90, 0); ConM9Dz.Name = "ConM9Dz";
            FormulaData M9z = ConM9Az + ConM9Bz + ConM9Cz + ConM9Dz; M9z.Name = "M9z";

            // Fully reversed slow order, sma10 highest down to sma6 lowest, scored -100.
            FormulaData M10z = IF(sma10 > sma9 & sma9 > sma8 & sma8 > sma7 & sma7 > sma6, -100, 0); M10z.Name = "M10z";
        


        // Every z weight is a multiple of ten, so Totalz is too. On a bar where only Con7Az holds,
        // Totalz is 70.
        FormulaData Totalz = P10z + P9z + P8z + P7z + P6z + P5z + P4z + P3z + P2z + P1z + M10z + M9z + M8z + M7z + M6z + M5z + M4z + M3z + M2z + M1z; Totalz.Name = "Totalz";
            Totalz.SetAttrs("Width2,  ColorBlack");
        
            // Fast and slow scores added together. For example, Totalz 70 with Total 3 gives 73.
            FormulaData TotalC = Total + Totalz; TotalC.Name = "TotalC";

        // >=.45 of the day
        FormulaData range = H - L; range.Name = "Range";
        // Share of the bar's range below the body. The body's lower end is C on a down bar and O
        // otherwise. For O=10, C=10.5, H=11, L=9 the range is 2 and O-L is 1, so 0.5 >= 0.45 makes
        // the test true.
        FormulaData ACCumDT = IF(C < O, C - L, O - L) / range >= .45; ACCumDT.Name = "ACCumDT"; // hammer
        // Share of the range above the body. The body's top is C on an up bar and O otherwise,
        // including O = C. For the same bar, H-C is 0.5, so 0.25 fails. Both tests pass at once
        // only when the body spans at most a tenth of the range.
        FormulaData DistUT = IF(C > O, H - C, H - O) / range >= .45; DistUT.Name = "DistUT"; // umbrella or inverted hammer

        // Because TotalC is Totalz + Total, this comparison reduces to Total > 0. The slow score
        // cancels out of both trend tests, and neither test is true when Total is 0.
        FormulaData TrendUp = TotalC > Totalz; TrendUp.Name = "TrendUp";
        // True only when Total < 0, so TrendUp and TrendDn never hold on the same bar.
        FormulaData TrendDn = TotalC < Totalz; TrendDn.Name = "TrendDn";

        // Gives 1 for a long lower shadow under a negative Total, -1 for a long upper shadow under
        // a positive Total, and 0 otherwise. The outer IF is tested first, but since the two trend
        // tests exclude each other, that order never changes the result, even on bars where both
        // shadow tests pass.
        FormulaData A = IF(ACCumDT & TrendDn , 1,
                     IF(DistUT & TrendUp, -1,  0 )); A.Name = "A"; A.SetAttrs("Width2,ColorBlack");

            // A only takes -1, 0 and 1, so the -0.05 level lies between 0 and -1. A cross below it
            // can only come from A moving from 0 or 1 to -1, meaning a long upper shadow while
            // Total is positive.
            FormulaData B = CROSSBELOW(A, -.05); B.Name = "Event"; B.SetAttrs("Width2,ColorRed");

            // B is the only series placed in the package, so it is the formula's single output.
            // Total, Totalz, A and the rest are intermediate.
            FormulaPackage FP = new FormulaPackage(new FormulaData[] { B }, "");

            return FP;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Matches the Name given to the returned series B.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        /// <summary>
        /// Returns an empty string, so no description text is supplied.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}
