/*
 * Builds a chart indicator that scores how five exponential averages of each bar's mean price are
 * ordered, then shades stepped volatility levels on the side that score points to. Run first takes
 * the data provider and computes the averages with the periods held in N1 to N5. It then turns
 * strict orderings of those averages into signed scores whose sum, Total, is positive for orders
 * led by SMA1 and negative for orders led by SMA5. A 20-bar mean and standard deviation of the
 * two-bar range offset the 20-bar highest high or lowest low to give nine levels, Val1 to Val9.
 * Only the sixteen shaded bands between neighbouring levels are returned: eight for bars with
 * Total above zero and eight for bars below.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Dev_Stop_Complete_w_5_EMA_Rank : FormulaBase
    {
        /// <summary>
        /// Period of the first average, read by Run. The constructor registers it as a storevar
        /// parameter under this same field name, and N2 to N5 below follow the same pattern.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;

        /// <summary>
        /// Registers the five periods. The first numbers passed, 3, 5, 8, 13 and 21, grow from N1
        /// to N5, so with those values SMA1 reacts fastest to price and SMA5 slowest.
        /// </summary>
        public HK_Dev_Stop_Complete_w_5_EMA_Rank()
        {
            this.AddParam("N1", "3", "0", "100", "", FormulaParamType.storevar);
            this.AddParam("N2", "5", "0", "200", "", FormulaParamType.storevar);
            this.AddParam("N3", "8", "0", "300", "", FormulaParamType.storevar);
            this.AddParam("N4", "13", "0", "400", "", FormulaParamType.storevar);
            this.AddParam("N5", "21", "0", "500", "", FormulaParamType.storevar);
        }

        public override string Description =>
            "";

        /// <summary>
        /// Builds every series bar by bar with the base class's series operators. It ends by
        /// returning only the sixteen fill series; the averages, the condition series, Total and
        /// the Val lines are all intermediate inputs to those fills.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, because the O, H, L and C series used on the next
            // line come from the base class rather than from DP directly.
            base.DataProvider = DP;
            // Per-bar mean of open, high, low and close. For example, O 10, H 12, L 8 and C 11
            // give 41 / 4 = 10.25.
            FormulaData price = (O + H + L + C) / 4.0;
            price.Name="Price";
            // Each of the five averages is an EMA of Price; the SMA names are only labels. Their
            // relative order is all the scoring below looks at, not their size.
            FormulaData sma1 = EMA(price, this.N1);
            sma1.Name="SMA1";
            FormulaData sma2 = EMA(price, this.N2);
            sma2.Name="SMA2";
            FormulaData sma3 = EMA(price, this.N3);
            sma3.Name="SMA3";
            FormulaData sma4 = EMA(price, this.N4);
            sma4.Name="SMA4";
            FormulaData sma5 = EMA(price, this.N5);
            sma5.Name="SMA5";
            // Scores 10 only when the five averages are in strict descending order from SMA1 to
            // SMA5. The & joins the four comparisons per bar, so any tie or any single
            // out-of-place pair leaves this series at 0 on that bar.
            FormulaData p10 = IF(sma1 > sma2 & sma2 > sma3 & sma3 > sma4 & sma4 > sma5, 10.0, 0.0);
            p10.Name="P10";
            // Each P9 case is the P10 order with one neighbouring pair swapped: 4 and 5 here, 2
            // and 3 in Con9B, 1 and 2 in Con9C, 3 and 4 in Con9D.
            FormulaData con9A = IF(sma1 > sma2 & sma2 > sma3 & sma3 > sma5 & sma5 > sma4, 9.0, 0.0);
            con9A.Name="Con9A";
            FormulaData con9B = IF(sma1 > sma3 & sma3 > sma2 & sma2 > sma4 & sma4 > sma5, 9.0, 0.0);
            con9B.Name="Con9B";
            FormulaData con9C = IF(sma2 > sma1 & sma1 > sma3 & sma3 > sma4 & sma4 > sma5, 9.0, 0.0);
            con9C.Name="Con9C";
            FormulaData con9D = IF(sma1 > sma2 & sma2 > sma4 & sma4 > sma3 & sma3 > sma5, 9.0, 0.0);
            con9D.Name="Con9D";
            // Adding the cases merges them into one series. On a bar whose order is Con9A's, the
            // other three cases are 0, so P9 is 9.
            FormulaData p9 = con9A + con9B + con9C + con9D;
            p9.Name="P9";
            // P8 cases are orderings with two neighbouring pairs out of place. This one is the P10
            // order with 2 and 3 swapped and 4 and 5 swapped.
            FormulaData con8A = IF(sma1 > sma3 & sma3 > sma2 & sma2 > sma5 & sma5 > sma4, 8.0, 0.0);
            con8A.Name="Con8A";
            FormulaData con8B = IF(sma2 > sma1 & sma1 > sma3 & sma3 > sma5 & sma5 > sma4, 8.0, 0.0);
            con8B.Name="Con8B";
            FormulaData con8C = IF(sma2 > sma1 & sma1 > sma4 & sma4 > sma3 & sma3 > sma5, 8.0, 0.0);
            con8C.Name="Con8C";
            // Group series such as P8 exist only to be summed into Total. Nothing else reads them.
            FormulaData p8 = con8A + con8B + con8C;
            p8.Name="P8";
            // The positive groups continue down to P1. Each case requires one complete strict
            // order of all five averages and scores the group's value when that order holds.
            FormulaData con7A = IF(sma1 > sma2 & sma2 > sma5 & sma5 > sma3 & sma3 > sma4, 7.0, 0.0);
            con7A.Name="Con7A";
            FormulaData con7B = IF(sma2 > sma3 & sma3 > sma1 & sma1 > sma4 & sma4 > sma5, 7.0, 0.0);
            con7B.Name="Con7B";
            FormulaData con7C = IF(sma3 > sma1 & sma1 > sma2 & sma2 > sma4 & sma4 > sma5, 7.0, 0.0);
            con7C.Name="Con7C";
            FormulaData con7D = IF(sma1 > sma2 & sma2 > sma4 & sma4 > sma5 & sma5 > sma3, 7.0, 0.0);
            con7D.Name="Con7D";
            FormulaData con7E = IF(sma1 > sma3 & sma3 > sma4 & sma4 > sma2 & sma2 > sma5, 7.0, 0.0);
            con7E.Name="Con7E";
            FormulaData con7F = IF(sma1 > sma4 & sma4 > sma2 & sma2 > sma3 & sma3 > sma5, 7.0, 0.0);
            con7F.Name="Con7F";
            // All six cases carry 7, so this sum is 7 on a bar matching any one of them and 0
            // otherwise.
            FormulaData p7 = con7A + con7B + con7C + con7D + con7E + con7F;
            p7.Name="P7";
            // Same scheme at 6. Cases in these middle groups mix orders led by SMA1, SMA2 or SMA3.
            FormulaData con6A = IF(sma2 > sma1 & sma1 > sma5 & sma5 > sma3 & sma3 > sma4, 6.0, 0.0);
            con6A.Name="Con6A";
            FormulaData con6B = IF(sma2 > sma3 & sma3 > sma1 & sma1 > sma5 & sma5 > sma4, 6.0, 0.0);
            con6B.Name="Con6B";
            FormulaData con6C = IF(sma3 > sma1 & sma1 > sma2 & sma2 > sma5 & sma5 > sma4, 6.0, 0.0);
            con6C.Name="Con6C";
            FormulaData con6D = IF(sma3 > sma2 & sma2 > sma1 & sma1 > sma4 & sma4 > sma5, 6.0, 0.0);
            con6D.Name="Con6D";
            FormulaData con6E = IF(sma1 > sma2 & sma2 > sma5 & sma5 > sma4 & sma4 > sma3, 6.0, 0.0);
            con6E.Name="Con6E";
            FormulaData con6F = IF(sma1 > sma4 & sma4 > sma3 & sma3 > sma2 & sma2 > sma5, 6.0, 0.0);
            con6F.Name="Con6F";
            FormulaData con6G = IF(sma2 > sma1 & sma1 > sma4 & sma4 > sma5 & sma5 > sma3, 6.0, 0.0);
            con6G.Name="Con6G";
            FormulaData p6 = con6A + con6B + con6C + con6D + con6E + con6F + con6G;
            p6.Name="P6";
            // Same scheme at 5. Every comparison in these groups is strict, so equal averages
            // never match any case.
            FormulaData con5A = IF(sma1 > sma3 & sma3 > sma5 & sma5 > sma2 & sma2 > sma4, 5.0, 0.0);
            con5A.Name="Con5A";
            FormulaData con5B = IF(sma3 > sma2 & sma2 > sma1 & sma1 > sma5 & sma5 > sma4, 5.0, 0.0);
            con5B.Name="Con5B";
            FormulaData con5C = IF(sma2 > sma1 & sma1 > sma5 & sma5 > sma4 & sma4 > sma3, 5.0, 0.0);
            con5C.Name="Con5C";
            FormulaData con5D = IF(sma3 > sma1 & sma1 > sma4 & sma4 > sma2 & sma2 > sma5, 5.0, 0.0);
            con5D.Name="Con5D";
            FormulaData con5E = IF(sma1 > sma4 & sma4 > sma2 & sma2 > sma5 & sma5 > sma3, 5.0, 0.0);
            con5E.Name="Con5E";
            FormulaData con5F = IF(sma2 > sma4 & sma4 > sma1 & sma1 > sma3 & sma3 > sma5, 5.0, 0.0);
            con5F.Name="Con5F";
            FormulaData p5 = con5A + con5B + con5C + con5D + con5E + con5F;
            p5.Name="P5";
            // Same scheme at 4. Con4D, for instance, puts SMA4 on top but keeps 1 above 2 above 3
            // above 5.
            FormulaData con4A = IF(sma1 > sma5 & sma5 > sma2 & sma2 > sma3 & sma3 > sma4, 4.0, 0.0);
            con4A.Name="Con4A";
            FormulaData con4B = IF(sma1 > sma3 & sma3 > sma4 & sma4 > sma5 & sma5 > sma2, 4.0, 0.0);
            con4B.Name="Con4B";
            FormulaData con4C = IF(sma2 > sma3 & sma3 > sma4 & sma4 > sma1 & sma1 > sma5, 4.0, 0.0);
            con4C.Name="Con4C";
            FormulaData con4D = IF(sma4 > sma1 & sma1 > sma2 & sma2 > sma3 & sma3 > sma5, 4.0, 0.0);
            con4D.Name="Con4D";
            FormulaData p4 = con4A + con4B + con4C + con4D;
            p4.Name="P4";
            // Same scheme at 3, with ten cases.
            FormulaData con3A = IF(sma1 > sma5 & sma5 > sma3 & sma3 > sma2 & sma2 > sma4, 3.0, 0.0);
            con3A.Name="Con3A";
            FormulaData con3B = IF(sma3 > sma1 & sma1 > sma5 & sma5 > sma2 & sma2 > sma4, 3.0, 0.0);
            con3B.Name="Con3B";
            FormulaData con3C = IF(sma1 > sma5 & sma5 > sma2 & sma2 > sma4 & sma4 > sma3, 3.0, 0.0);
            con3C.Name="Con3C";
            FormulaData con3D = IF(sma1 > sma3 & sma3 > sma5 & sma5 > sma4 & sma4 > sma2, 3.0, 0.0);
            con3D.Name="Con3D";
            FormulaData con3E = IF(sma3 > sma2 & sma2 > sma4 & sma4 > sma1 & sma1 > sma5, 3.0, 0.0);
            con3E.Name="Con3E";
            FormulaData con3F = IF(sma1 > sma4 & sma4 > sma3 & sma3 > sma5 & sma5 > sma2, 3.0, 0.0);
            con3F.Name="Con3F";
            FormulaData con3G = IF(sma2 > sma4 & sma4 > sma1 & sma1 > sma5 & sma5 > sma3, 3.0, 0.0);
            con3G.Name="Con3G";
            FormulaData con3H = IF(sma2 > sma4 & sma4 > sma3 & sma3 > sma1 & sma1 > sma5, 3.0, 0.0);
            con3H.Name="Con3H";
            FormulaData con3I = IF(sma4 > sma1 & sma1 > sma3 & sma3 > sma2 & sma2 > sma5, 3.0, 0.0);
            con3I.Name="Con3I";
            FormulaData con3J = IF(sma4 > sma2 & sma2 > sma1 & sma1 > sma3 & sma3 > sma5, 3.0, 0.0);
            con3J.Name="Con3J";
            FormulaData p3 = con3A + con3B + con3C + con3D + con3E + con3F + con3G + con3H + con3I + con3J;
            p3.Name="P3";
            // Same scheme at 2.
            FormulaData con2A = IF(sma2 > sma5 & sma5 > sma1 & sma1 > sma3 & sma3 > sma4, 2.0, 0.0);
            con2A.Name="Con2A";
            FormulaData con2B = IF(sma2 > sma3 & sma3 > sma5 & sma5 > sma1 & sma1 > sma4, 2.0, 0.0);
            con2B.Name="Con2B";
            FormulaData con2C = IF(sma3 > sma1 & sma1 > sma4 & sma4 > sma5 & sma5 > sma2, 2.0, 0.0);
            con2C.Name="Con2C";
            FormulaData con2D = IF(sma1 > sma4 & sma4 > sma5 & sma5 > sma2 & sma2 > sma3, 2.0, 0.0);
            con2D.Name="Con2D";
            FormulaData con2E = IF(sma3 > sma4 & sma4 > sma1 & sma1 > sma2 & sma2 > sma5, 2.0, 0.0);
            con2E.Name="Con2E";
            FormulaData con2F = IF(sma4 > sma1 & sma1 > sma2 & sma2 > sma5 & sma5 > sma3, 2.0, 0.0);
            con2F.Name="Con2F";
            FormulaData p2 = con2A + con2B + con2C + con2D + con2E + con2F;
            p2.Name="P2";
            // Same scheme at 1, the smallest positive score.
            FormulaData con1A = IF(sma3 > sma2 & sma2 > sma5 & sma5 > sma1 & sma1 > sma4, 1.0, 0.0);
            con1A.Name="Con1A";
            FormulaData con1B = IF(sma1 > sma5 & sma5 > sma3 & sma3 > sma4 & sma4 > sma2, 1.0, 0.0);
            con1B.Name="Con1B";
            FormulaData con1C = IF(sma2 > sma5 & sma5 > sma1 & sma1 > sma4 & sma4 > sma3, 1.0, 0.0);
            con1C.Name="Con1C";
            FormulaData con1D = IF(sma3 > sma1 & sma1 > sma5 & sma5 > sma4 & sma4 > sma2, 1.0, 0.0);
            con1D.Name="Con1D";
            FormulaData con1E = IF(sma1 > sma5 & sma5 > sma4 & sma4 > sma2 & sma2 > sma3, 1.0, 0.0);
            con1E.Name="Con1E";
            FormulaData con1F = IF(sma1 > sma4 & sma4 > sma5 & sma5 > sma3 & sma3 > sma2, 1.0, 0.0);
            con1F.Name="Con1F";
            FormulaData con1G = IF(sma3 > sma4 & sma4 > sma2 & sma2 > sma1 & sma1 > sma5, 1.0, 0.0);
            con1G.Name="Con1G";
            FormulaData con1H = IF(sma4 > sma2 & sma2 > sma1 & sma1 > sma5 & sma5 > sma3, 1.0, 0.0);
            con1H.Name="Con1H";
            FormulaData con1I = IF(sma4 > sma2 & sma2 > sma3 & sma3 > sma1 & sma1 > sma5, 1.0, 0.0);
            con1I.Name="Con1I";
            FormulaData con1J = IF(sma4 > sma3 & sma3 > sma1 & sma1 > sma2 & sma2 > sma5, 1.0, 0.0);
            con1J.Name="Con1J";
            FormulaData p1 = con1A + con1B + con1C + con1D + con1E + con1F + con1G + con1H + con1I + con1J;
            p1.Name="P1";
            // The negative groups mirror the positive ones. M10 is the full reverse of P10, each
            // M9 case is the reverse of a P9 case, and this case reversed gives Con1I.
            FormulaData conM1A = IF(sma5 > sma1 & sma1 > sma3 & sma3 > sma2 & sma2 > sma4, -1.0, 0.0);
            conM1A.Name="ConM1A";
            FormulaData conM1B = IF(sma5 > sma2 & sma2 > sma1 & sma1 > sma3 & sma3 > sma4, -1.0, 0.0);
            conM1B.Name="ConM1B";
            FormulaData conM1C = IF(sma3 > sma5 & sma5 > sma1 & sma1 > sma2 & sma2 > sma4, -1.0, 0.0);
            conM1C.Name="ConM1C";
            FormulaData conM1D = IF(sma5 > sma1 & sma1 > sma2 & sma2 > sma4 & sma4 > sma3, -1.0, 0.0);
            conM1D.Name="ConM1D";
            FormulaData conM1E = IF(sma2 > sma3 & sma3 > sma5 & sma5 > sma4 & sma4 > sma1, -1.0, 0.0);
            conM1E.Name="ConM1E";
            FormulaData conM1F = IF(sma3 > sma2 & sma2 > sma4 & sma4 > sma5 & sma5 > sma1, -1.0, 0.0);
            conM1F.Name="ConM1F";
            FormulaData conM1G = IF(sma2 > sma4 & sma4 > sma5 & sma5 > sma1 & sma1 > sma3, -1.0, 0.0);
            conM1G.Name="ConM1G";
            FormulaData conM1H = IF(sma2 > sma4 & sma4 > sma3 & sma3 > sma5 & sma5 > sma1, -1.0, 0.0);
            conM1H.Name="ConM1H";
            FormulaData conM1I = IF(sma3 > sma4 & sma4 > sma1 & sma1 > sma5 & sma5 > sma2, -1.0, 0.0);
            conM1I.Name="ConM1I";
            FormulaData conM1J = IF(sma4 > sma1 & sma1 > sma5 & sma5 > sma2 & sma2 > sma3, -1.0, 0.0);
            conM1J.Name="ConM1J";
            FormulaData m1 = conM1A + conM1B + conM1C + conM1D + conM1E + conM1F + conM1G + conM1H + conM1I + conM1J;
            m1.Name="M1";
            // Same scheme at -2. A match pulls Total below zero, which later selects the
            // lowest-low side for the Val lines.
            FormulaData conM2A = IF(sma5 > sma2 & sma2 > sma1 & sma1 > sma4 & sma4 > sma3, -2.0, 0.0);
            conM2A.Name="ConM2A";
            FormulaData conM2B = IF(sma3 > sma5 & sma5 > sma2 & sma2 > sma1 & sma1 > sma4, -2.0, 0.0);
            conM2B.Name="ConM2B";
            FormulaData conM2C = IF(sma3 > sma2 & sma2 > sma5 & sma5 > sma4 & sma4 > sma1, -2.0, 0.0);
            conM2C.Name="ConM2C";
            FormulaData conM2D = IF(sma2 > sma5 & sma5 > sma4 & sma4 > sma1 & sma1 > sma3, -2.0, 0.0);
            conM2D.Name="ConM2D";
            FormulaData conM2E = IF(sma4 > sma1 & sma1 > sma5 & sma5 > sma3 & sma3 > sma2, -2.0, 0.0);
            conM2E.Name="ConM2E";
            FormulaData conM2F = IF(sma4 > sma3 & sma3 > sma1 & sma1 > sma5 & sma5 > sma2, -2.0, 0.0);
            conM2F.Name="ConM2F";
            FormulaData m2 = conM2A + conM2B + conM2C + conM2D + conM2E + conM2F;
            m2.Name="M2";
            // Same scheme at -3.
            FormulaData conM3A = IF(sma5 > sma2 & sma2 > sma3 & sma3 > sma1 & sma1 > sma4, -3.0, 0.0);
            conM3A.Name="ConM3A";
            FormulaData conM3B = IF(sma5 > sma3 & sma3 > sma1 & sma1 > sma2 & sma2 > sma4, -3.0, 0.0);
            conM3B.Name="ConM3B";
            FormulaData conM3C = IF(sma5 > sma1 & sma1 > sma3 & sma3 > sma4 & sma4 > sma2, -3.0, 0.0);
            conM3C.Name="ConM3C";
            FormulaData conM3D = IF(sma2 > sma5 & sma5 > sma3 & sma3 > sma4 & sma4 > sma1, -3.0, 0.0);
            conM3D.Name="ConM3D";
            FormulaData conM3E = IF(sma3 > sma5 & sma5 > sma1 & sma1 > sma4 & sma4 > sma2, -3.0, 0.0);
            conM3E.Name="ConM3E";
            FormulaData conM3F = IF(sma5 > sma1 & sma1 > sma4 & sma4 > sma2 & sma2 > sma3, -3.0, 0.0);
            conM3F.Name="ConM3F";
            FormulaData conM3G = IF(sma2 > sma4 & sma4 > sma5 & sma5 > sma3 & sma3 > sma1, -3.0, 0.0);
            conM3G.Name="ConM3G";
            FormulaData conM3H = IF(sma3 > sma4 & sma4 > sma2 & sma2 > sma5 & sma5 > sma1, -3.0, 0.0);
            conM3H.Name="ConM3H";
            FormulaData conM3I = IF(sma4 > sma2 & sma2 > sma5 & sma5 > sma1 & sma1 > sma3, -3.0, 0.0);
            conM3I.Name="ConM3I";
            FormulaData conM3J = IF(sma4 > sma2 & sma2 > sma3 & sma3 > sma5 & sma5 > sma1, -3.0, 0.0);
            conM3J.Name="ConM3J";
            FormulaData m3 = conM3A + conM3B + conM3C + conM3D + conM3E + conM3F + conM3G + conM3H + conM3I + conM3J;
            m3.Name="M3";
            // Same scheme at -4.
            FormulaData conM4A = IF(sma5 > sma3 & sma3 > sma2 & sma2 > sma1 & sma1 > sma4, -4.0, 0.0);
            conM4A.Name="ConM4A";
            FormulaData conM4B = IF(sma5 > sma1 & sma1 > sma4 & sma4 > sma3 & sma3 > sma2, -4.0, 0.0);
            conM4B.Name="ConM4B";
            FormulaData conM4C = IF(sma2 > sma5 & sma5 > sma4 & sma4 > sma3 & sma3 > sma1, -4.0, 0.0);
            conM4C.Name="ConM4C";
            FormulaData conM4D = IF(sma4 > sma3 & sma3 > sma2 & sma2 > sma5 & sma5 > sma1, -4.0, 0.0);
            conM4D.Name="ConM4D";
            FormulaData m4 = conM4A + conM4B + conM4C + conM4D;
            m4.Name="M4";
            // Same scheme at -5.
            FormulaData conM5A = IF(sma5 > sma3 & sma3 > sma1 & sma1 > sma4 & sma4 > sma2, -5.0, 0.0);
            conM5A.Name="ConM5A";
            FormulaData conM5B = IF(sma3 > sma5 & sma5 > sma2 & sma2 > sma4 & sma4 > sma1, -5.0, 0.0);
            conM5B.Name="ConM5B";
            FormulaData conM5C = IF(sma5 > sma2 & sma2 > sma4 & sma4 > sma1 & sma1 > sma3, -5.0, 0.0);
            conM5C.Name="ConM5C";
            FormulaData conM5D = IF(sma3 > sma4 & sma4 > sma5 & sma5 > sma1 & sma1 > sma2, -5.0, 0.0);
            conM5D.Name="ConM5D";
            FormulaData conM5E = IF(sma4 > sma5 & sma5 > sma1 & sma1 > sma2 & sma2 > sma3, -5.0, 0.0);
            conM5E.Name="ConM5E";
            FormulaData conM5F = IF(sma4 > sma2 & sma2 > sma5 & sma5 > sma3 & sma3 > sma1, -5.0, 0.0);
            conM5F.Name="ConM5F";
            FormulaData m5 = conM5A + conM5B + conM5C + conM5D + conM5E + conM5F;
            m5.Name="M5";
            // Same scheme at -6.
            FormulaData conM6A = IF(sma5 > sma2 & sma2 > sma3 & sma3 > sma4 & sma4 > sma1, -6.0, 0.0);
            conM6A.Name="ConM6A";
            FormulaData conM6B = IF(sma3 > sma5 & sma5 > sma4 & sma4 > sma1 & sma1 > sma2, -6.0, 0.0);
            conM6B.Name="ConM6B";
            FormulaData conM6C = IF(sma3 > sma4 & sma4 > sma5 & sma5 > sma2 & sma2 > sma1, -6.0, 0.0);
            conM6C.Name="ConM6C";
            FormulaData conM6D = IF(sma5 > sma4 & sma4 > sma1 & sma1 > sma2 & sma2 > sma3, -6.0, 0.0);
            conM6D.Name="ConM6D";
            FormulaData conM6E = IF(sma4 > sma5 & sma5 > sma1 & sma1 > sma3 & sma3 > sma2, -6.0, 0.0);
            conM6E.Name="ConM6E";
            FormulaData conM6F = IF(sma4 > sma5 & sma5 > sma2 & sma2 > sma1 & sma1 > sma3, -6.0, 0.0);
            conM6F.Name="ConM6F";
            FormulaData conM6G = IF(sma4 > sma3 & sma3 > sma5 & sma5 > sma1 & sma1 > sma2, -6.0, 0.0);
            conM6G.Name="ConM6G";
            FormulaData m6 = conM6A + conM6B + conM6C + conM6D + conM6E + conM6F + conM6G;
            m6.Name="M6";
            // Same scheme at -7.
            FormulaData conM7A = IF(sma5 > sma3 & sma3 > sma2 & sma2 > sma4 & sma4 > sma1, -7.0, 0.0);
            conM7A.Name="ConM7A";
            FormulaData conM7B = IF(sma5 > sma2 & sma2 > sma4 & sma4 > sma3 & sma3 > sma1, -7.0, 0.0);
            conM7B.Name="ConM7B";
            FormulaData conM7C = IF(sma3 > sma5 & sma5 > sma4 & sma4 > sma2 & sma2 > sma1, -7.0, 0.0);
            conM7C.Name="ConM7C";
            FormulaData conM7D = IF(sma5 > sma4 & sma4 > sma1 & sma1 > sma3 & sma3 > sma2, -7.0, 0.0);
            conM7D.Name="ConM7D";
            FormulaData conM7E = IF(sma5 > sma4 & sma4 > sma2 & sma2 > sma1 & sma1 > sma3, -7.0, 0.0);
            conM7E.Name="ConM7E";
            FormulaData conM7F = IF(sma4 > sma3 & sma3 > sma5 & sma5 > sma2 & sma2 > sma1, -7.0, 0.0);
            conM7F.Name="ConM7F";
            FormulaData m7 = conM7A + conM7B + conM7C + conM7D + conM7E + conM7F;
            m7.Name="M7";
            // Same scheme at -8.
            FormulaData conM8A = IF(sma5 > sma3 & sma3 > sma4 & sma4 > sma1 & sma1 > sma2, -8.0, 0.0);
            conM8A.Name="ConM8A";
            FormulaData conM8B = IF(sma4 > sma5 & sma5 > sma2 & sma2 > sma3 & sma3 > sma1, -8.0, 0.0);
            conM8B.Name="ConM8B";
            FormulaData conM8C = IF(sma4 > sma5 & sma5 > sma3 & sma3 > sma1 & sma1 > sma2, -8.0, 0.0);
            conM8C.Name="ConM8C";
            FormulaData m8 = conM8A + conM8B + conM8C;
            m8.Name="M8";
            // Each M9 case is the M10 order with one neighbouring pair swapped. For example, here
            // 3 and 4 are swapped in 5, 4, 3, 2, 1.
            FormulaData conM9A = IF(sma5 > sma3 & sma3 > sma4 & sma4 > sma2 & sma2 > sma1, -9.0, 0.0);
            conM9A.Name="ConM9A";
            FormulaData conM9B = IF(sma5 > sma4 & sma4 > sma2 & sma2 > sma3 & sma3 > sma1, -9.0, 0.0);
            conM9B.Name="ConM9B";
            FormulaData conM9C = IF(sma5 > sma4 & sma4 > sma3 & sma3 > sma1 & sma1 > sma2, -9.0, 0.0);
            conM9C.Name="ConM9C";
            FormulaData conM9D = IF(sma4 > sma5 & sma5 > sma3 & sma3 > sma2 & sma2 > sma1, -9.0, 0.0);
            conM9D.Name="ConM9D";
            FormulaData m9 = conM9A + conM9B + conM9C + conM9D;
            m9.Name="M9";
            // Scores -10 only when the averages rise strictly from SMA1 up to SMA5, the exact
            // reverse of P10.
            FormulaData m10 = IF(sma5 > sma4 & sma4 > sma3 & sma3 > sma2 & sma2 > sma1, -10.0, 0.0);
            m10.Name="M10";
            // Sum of every group. A bar matching only Con9A gets 9, and a bar matching only M10
            // gets -10. A bar with tied averages, or whose order none of the listed cases names,
            // gets 0. That zero feeds the else branch of every Val line but draws neither the up
            // nor the down fills.
            FormulaData total = p10 + p9 + p8 + p7 + p6 + p5 + p4 + p3 + p2 + p1 + m10 + m9 + m8 + m7 + m6 + m5 + m4 + m3 + m2 + m1;
            total.Name="Total";
            // Display attributes for Total. Total itself is not in the returned package.
            total.SetAttrs("Width2,  ColorBlack");
            // The inner range spans the current and previous bar: highs 12 and 13 with lows 9 and
            // 10 give 13 - 9 = 4. AVTR is the 20-bar MA of that range.
            FormulaData avtr = MA(HHV(H, 2.0) - LLV(L, 2.0), 20.0);
            avtr.Name="AVTR";
            // Standard deviation of the same two-bar range over 20 bars. It cannot be negative,
            // which keeps the Val lines below in a fixed order. When it is 0, all nine lines meet
            // and the bands have no width.
            FormulaData sd = STD(HHV(H, 2.0) - LLV(L, 2.0), 20.0);
            sd.Name="SD";
            // With Total above zero, the level is the 20-bar highest of the high minus AVTR and 4
            // SD. Because it is a highest value over the window, it holds for up to 20 bars after
            // a peak instead of dropping with each lower high. At zero or below, it is the 20-bar
            // lowest of the low plus AVTR and 4 SD.
            FormulaData val9 = IF(total > 0.0, HHV(H - avtr - 4.0 * sd, 20.0), LLV(L + avtr + 4.0 * sd, 20.0));
            val9.Name="Val9";
            val9.SetAttrs("crossdot");
            FormulaData val8 = IF(total > 0.0, HHV(H - avtr - 3.0 * sd, 20.0), LLV(L + avtr + 3.0 * sd, 20.0));
            val8.Name="Val8";
            val8.SetAttrs("crossdot");
            FormulaData val7 = IF(total > 0.0, HHV(H - avtr - 2.0 * sd, 20.0), LLV(L + avtr + 2.0 * sd, 20.0));
            val7.Name="Val7";
            val7.SetAttrs("crossdot");
            // The SD multiplier steps by one from each line to the next. On the up side it
            // subtracts less going from Val9 toward Val5; on the down side it adds less.
            FormulaData val6 = IF(total > 0.0, HHV(H - avtr - sd, 20.0), LLV(L + avtr + sd, 20.0));
            val6.Name="Val6";
            val6.SetAttrs("crossdot");
            // Middle level with no SD term: the 20-bar highest of H minus AVTR, or the 20-bar
            // lowest of L plus AVTR. For example, with H steady at 100, AVTR 2 and SD 0.5, this is
            // 98, Val1 is 100 and Val9 is 96.
            FormulaData val5 = IF(total > 0.0, HHV(H - avtr, 20.0), LLV(L + avtr, 20.0));
            val5.Name="Val5";
            val5.SetAttrs("crossdot");
            // Beyond Val5 the SD term changes sign, so the lines continue past the middle level
            // toward the price itself.
            FormulaData val4 = IF(total > 0.0, HHV(H - avtr + sd, 20.0), LLV(L + avtr - sd, 20.0));
            val4.Name="Val4";
            val4.SetAttrs("crossdot");
            FormulaData val3 = IF(total > 0.0, HHV(H - avtr + 2.0 * sd, 20.0), LLV(L + avtr - 2.0 * sd, 20.0));
            val3.Name="Val3";
            val3.SetAttrs("crossdot");
            FormulaData val2 = IF(total > 0.0, HHV(H - avtr + 3.0 * sd, 20.0), LLV(L + avtr - 3.0 * sd, 20.0));
            val2.Name="Val2";
            val2.SetAttrs("crossdot");
            // Outermost line. Each bar's input here is never below the Val2 input on the up side
            // and never above it on the down side. So on the up side, Val1 down to Val9 never
            // rise, and on the down side they never fall. With L steady at 90, AVTR 2 and SD 0.5,
            // the down case gives Val1 90, Val5 92 and Val9 94.
            FormulaData val1 = IF(total > 0.0, HHV(H - avtr + 4.0 * sd, 20.0), LLV(L + avtr - 4.0 * sd, 20.0));
            val1.Name="Val1";
            val1.SetAttrs("crossdot");
            // Shades between Val1 and Val2 on bars where Total is positive. Up fills 1 to 8 each
            // cover one gap between neighbouring lines, from the line nearest the price out to
            // Val9.
            FormulaData upFill1 = FILLRGN(total > 0.0, val1, val2);
            // The brush strings pair symmetrically about the middle: fill 1 and fill 8 share their
            // last six digits, as do 2 and 7, 3 and 6, and 4 and 5.
            upFill1.SetAttrs("ExtendLR,Brush#3500FFFF");
            FormulaData upFill2 = FILLRGN(total > 0.0, val2, val3);
            upFill2.SetAttrs("ExtendLR,Brush#35FF1493");
            FormulaData upFill3 = FILLRGN(total > 0.0, val3, val4);
            upFill3.SetAttrs("ExtendLR,Brush#3500FF00");
            FormulaData upFill4 = FILLRGN(total > 0.0, val4, val5);
            upFill4.SetAttrs("ExtendLR,Brush#35FFD700");
            FormulaData upFill5 = FILLRGN(total > 0.0, val5, val6);
            // Fills 5 to 8 use 70 as the first two digits of their brush, and fills 1 to 4 use 35.
            // That is the only difference within each mirrored pair.
            upFill5.SetAttrs("ExtendLR,Brush#70FFD700");
            FormulaData upFill6 = FILLRGN(total > 0.0, val6, val7);
            upFill6.SetAttrs("ExtendLR,Brush#7000FF00");
            FormulaData upFill7 = FILLRGN(total > 0.0, val7, val8);
            upFill7.SetAttrs("ExtendLR,Brush#70FF1493");
            FormulaData upFill8 = FILLRGN(total > 0.0, val8, val9);
            upFill8.SetAttrs("ExtendLR,Brush#7000FFFF");
            // Down fills use the same line pairs and brushes as the up fills but need Total
            // strictly below zero. The two sets never draw on the same bar, and a bar with Total
            // at 0 gets neither.
            FormulaData downFill1 = FILLRGN(total < 0.0, val1, val2);
            downFill1.SetAttrs("ExtendLR,Brush#3500FFFF");
            FormulaData downFill2 = FILLRGN(total < 0.0, val2, val3);
            downFill2.SetAttrs("ExtendLR,Brush#35FF1493");
            FormulaData downFill3 = FILLRGN(total < 0.0, val3, val4);
            downFill3.SetAttrs("ExtendLR,Brush#3500FF00");
            FormulaData downFill4 = FILLRGN(total < 0.0, val4, val5);
            downFill4.SetAttrs("ExtendLR,Brush#35FFD700");
            FormulaData downFill5 = FILLRGN(total < 0.0, val5, val6);
            downFill5.SetAttrs("ExtendLR,Brush#70FFD700");
            FormulaData downFill6 = FILLRGN(total < 0.0, val6, val7);
            downFill6.SetAttrs("ExtendLR,Brush#7000FF00");
            FormulaData downFill7 = FILLRGN(total < 0.0, val7, val8);
            downFill7.SetAttrs("ExtendLR,Brush#70FF1493");
            FormulaData downFill8 = FILLRGN(total < 0.0, val8, val9);
            downFill8.SetAttrs("ExtendLR,Brush#7000FFFF");
            // Up fills come first and down fills second, each in order from Val1-Val2 to
            // Val8-Val9.
            return new FormulaPackage(new FormulaData[] { upFill1, upFill2, upFill3, upFill4, upFill5, upFill6, upFill7, upFill8, downFill1, downFill2, downFill3, downFill4, downFill5, downFill6, downFill7, downFill8 }, "");
        }

        public override string LongName =>
            "Dev Stop";
    }
}
