/*
 * Scores how five fast and five slow exponential averages of a Heikin-Ashi body midpoint are
 * stacked, and marks bars where the combined score crosses below the slow score. Run takes the
 * Heikin-Ashi open and close through the data provider, averages them into one price series, and
 * builds ten EMAs whose periods come from the fields N1 to N10. On each bar, each group's order is
 * tested against lists of strict five-way orderings, each worth a fixed signed value, and the
 * matching values are summed per group. Fast conditions are worth from -10 to 10 and slow ones ten
 * times that. The returned package holds only the crossing event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK {
    /// <summary>
    /// Attribute from the platform library, filing this formula under the HK user category.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_HA_10_EMA_Rank_OC_Short : FormulaBase
    {
        /// <summary>
        /// Periods handed to EMA in Run: N1 to N5 feed the fast group SMA1 to SMA5, N6 to N10 the
        /// slow group SMA1z to SMA5z. They are declared double although the constructor registers
        /// them as Integer parameters.
        /// </summary>
        public double N1;
        public double N10;
        public double N2;
        public double N3;
        public double N4;
        /// <summary>
        /// Longest fast period: its EMA, SMA5, has to sit lowest of the fast five for the fast
        /// group's top value of 10.
        /// </summary>
        public double N5;
        /// <summary>
        /// First slow period: SMA1z uses it, and SMA1z has to sit highest of the slow five for the
        /// slow group's top value of 100.
        /// </summary>
        public double N6;
        public double N7;
        public double N8;
        public double N9;
        /// <summary>
        /// Registers one Integer parameter per period field, using each field's own name. Read in
        /// N1 to N10 order, the first numeric strings rise 3, 5, 8, 13, 21, 34, 55, 89, 144, 233,
        /// and the second and third strings rise as well (2 to 11, 100 to 750).
        /// </summary>
        public HK_HA_10_EMA_Rank_OC_Short()
        {
            AddParam("N1", "3", "2", "100", "", FormulaParamType.Integer);
            // N10 is registered second here, between N1 and N2, not after N9; its strings 233, 11
            // and 750 are the largest of the ten.
            AddParam("N10", "233", "11", "750", "", FormulaParamType.Integer);
            AddParam("N2", "5", "3", "200", "", FormulaParamType.Integer);
            AddParam("N3", "8", "4", "300", "", FormulaParamType.Integer);
            AddParam("N4", "13", "5", "400", "", FormulaParamType.Integer);
            AddParam("N5", "21", "6", "500", "", FormulaParamType.Integer);
            AddParam("N6", "34", "7", "550", "", FormulaParamType.Integer);
            AddParam("N7", "55", "8", "600", "", FormulaParamType.Integer);
            AddParam("N8", "89", "9", "650", "", FormulaParamType.Integer);
            AddParam("N9", "144", "10", "700", "", FormulaParamType.Integer);
        }
        /// <summary>
        /// Builds every series over the provider's whole history in one pass and returns only the
        /// crossing event. Apart from the DataProvider assignment, nothing is stored on the
        /// instance.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before the first series is read on the next line.
            DataProvider = DP;
            // The Heikin-Ashi series itself serves as the close and is named HC; indexing it with
            // O, H and L gives the matching open, high and low series.
            FormulaData STOCKHK = STOCKHEIKINASHI; STOCKHK.Name = "HC";
            FormulaData STOCKHO = STOCKHK["O"]; STOCKHO.Name = "HO";
            FormulaData STOCKHH = STOCKHK["H"]; STOCKHH.Name = "HH";
            FormulaData STOCKHL = STOCKHK["L"]; STOCKHL.Name = "HL";
            // Body midpoint of each Heikin-Ashi candle, and the only price the EMAs below use. For
            // example, HO 10 and HC 12 give 11. The 2 is cast to FormulaData so the division works
            // bar by bar on the series.
            FormulaData CLOSE = (STOCKHO + STOCKHK) / (FormulaData)2D; CLOSE.Name = "Price";

            // Fast group. Despite the SMA names, all ten averages are EMAs of the midpoint. On a
            // steady climb, shorter periods track price more closely and sit higher, so a rising
            // trend tends toward SMA1 > SMA2 > SMA3 > SMA4 > SMA5.
            FormulaData SMA1 = EMA(CLOSE, N1); SMA1.Name = "SMA1";
            FormulaData SMA2 = EMA(CLOSE, N2); SMA2.Name = "SMA2";
            FormulaData SMA3 = EMA(CLOSE, N3); SMA3.Name = "SMA3";
            FormulaData SMA4 = EMA(CLOSE, N4); SMA4.Name = "SMA4";
            FormulaData SMA5 = EMA(CLOSE, N5); SMA5.Name = "SMA5";
            // Slow group, periods N6 to N10. It is scored separately below, with every value ten
            // times the matching fast value.
            FormulaData SMA1z = EMA(CLOSE, N6); SMA1z.Name = "SMA1z";
            FormulaData SMA2z = EMA(CLOSE, N7); SMA2z.Name = "SMA2z";
            FormulaData SMA3z = EMA(CLOSE, N8); SMA3z.Name = "SMA3z";
            FormulaData SMA4z = EMA(CLOSE, N9); SMA4z.Name = "SMA4z";
            FormulaData SMA5z = EMA(CLOSE, N10); SMA5z.Name = "SMA5z";

            // The fully stacked order 1>2>3>4>5 is worth 10. C# binds > tighter than &, so each
            // chain reads as four comparisons joined by &. Every condition in both blocks chains
            // all five averages with strict >, so a tie between any two averages makes every
            // condition false and leaves the block at 0.
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, (FormulaData)10D, (FormulaData)0D); P10.Name = "P10";
            // The four nine-point orders are the stacked order with one neighbouring pair swapped;
            // this one swaps the last pair, 4 and 5.
            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, (FormulaData)9D, (FormulaData)0D); Con9A.Name = "Con9A";
            // Swaps the second neighbouring pair, SMA2 and SMA3.
            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, (FormulaData)9D, (FormulaData)0D); Con9B.Name = "Con9B";
            // Swaps the first pair: SMA2 has passed SMA1.
            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, (FormulaData)9D, (FormulaData)0D); Con9C.Name = "Con9C";
            // Swaps the third pair, SMA3 and SMA4.
            FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, (FormulaData)9D, (FormulaData)0D); Con9D.Name = "Con9D";
            // Two conditions that name different orders cannot hold on the same bar. So P9 is
            // either 9 or 0, never a multiple.
            FormulaData P9 = (Con9A + Con9B + Con9C + Con9D); P9.Name = "P9";
            // Eight points: the stack with two separate neighbouring pairs swapped, here 2-3 and
            // 4-5, giving 1>3>2>5>4.
            FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, (FormulaData)8D, (FormulaData)0D); Con8A.Name = "Con8A";
            // Pairs 1-2 and 4-5 swapped.
            FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, (FormulaData)8D, (FormulaData)0D); Con8B.Name = "Con8B";
            // Pairs 1-2 and 3-4 swapped. With the two lines above, this covers the three ways to
            // pick two neighbouring swaps that don't overlap.
            FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, (FormulaData)8D, (FormulaData)0D); Con8C.Name = "Con8C";
            // P8 is 8 or 0, since its three orders exclude one another.
            FormulaData P8 = (Con8A + Con8B + Con8C); P8.Name = "P8";
            // Seven points. Here SMA5 has climbed over SMA3 and SMA4 while the two shortest
            // averages stay on top.
            FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, (FormulaData)7D, (FormulaData)0D); Con7A.Name = "Con7A";
            FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, (FormulaData)7D, (FormulaData)0D); Con7B.Name = "Con7B";
            FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, (FormulaData)7D, (FormulaData)0D); Con7C.Name = "Con7C";
            FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, (FormulaData)7D, (FormulaData)0D); Con7D.Name = "Con7D";
            FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, (FormulaData)7D, (FormulaData)0D); Con7E.Name = "Con7E";
            FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, (FormulaData)7D, (FormulaData)0D); Con7F.Name = "Con7F";
            // Six distinct orders summed, so P7 is 7 or 0. Each level of the fast block below is
            // summed the same way, and each level's conditions name distinct orders.
            FormulaData P7 = (Con7A + Con7B + Con7C + Con7D + Con7E + Con7F); P7.Name = "P7";
            // Six points, seven orders. Here the two shortest averages are swapped on top and SMA5
            // sits above SMA3 and SMA4.
            FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, (FormulaData)6D, (FormulaData)0D); Con6A.Name = "Con6A";
            FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, (FormulaData)6D, (FormulaData)0D); Con6B.Name = "Con6B";
            FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, (FormulaData)6D, (FormulaData)0D); Con6C.Name = "Con6C";
            FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, (FormulaData)6D, (FormulaData)0D); Con6D.Name = "Con6D";
            FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, (FormulaData)6D, (FormulaData)0D); Con6E.Name = "Con6E";
            FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, (FormulaData)6D, (FormulaData)0D); Con6F.Name = "Con6F";
            FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, (FormulaData)6D, (FormulaData)0D); Con6G.Name = "Con6G";
            // P6 is 6 or 0.
            FormulaData P6 = (Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G); P6.Name = "P6";
            // Five points, six orders. Here the shortest average keeps the top place while the
            // other four are interleaved.
            FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, (FormulaData)5D, (FormulaData)0D); Con5A.Name = "Con5A";
            FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, (FormulaData)5D, (FormulaData)0D); Con5B.Name = "Con5B";
            FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, (FormulaData)5D, (FormulaData)0D); Con5C.Name = "Con5C";
            FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, (FormulaData)5D, (FormulaData)0D); Con5D.Name = "Con5D";
            FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, (FormulaData)5D, (FormulaData)0D); Con5E.Name = "Con5E";
            FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, (FormulaData)5D, (FormulaData)0D); Con5F.Name = "Con5F";
            // P5 is 5 or 0.
            FormulaData P5 = (Con5A + Con5B + Con5C + Con5D + Con5E + Con5F); P5.Name = "P5";
            // Four points. This first order is the stack with SMA5 lifted from last to second.
            FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, (FormulaData)4D, (FormulaData)0D); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, (FormulaData)4D, (FormulaData)0D); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, (FormulaData)4D, (FormulaData)0D); Con4C.Name = "Con4C";
            FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, (FormulaData)4D, (FormulaData)0D); Con4D.Name = "Con4D";
            // P4 is 4 or 0.
            FormulaData P4 = (Con4A + Con4B + Con4C + Con4D); P4.Name = "P4";
            // Three points, ten orders. This one keeps SMA1 on top but puts SMA5 second and SMA4
            // last.
            FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, (FormulaData)3D, (FormulaData)0D); Con3A.Name = "Con3A";
            FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, (FormulaData)3D, (FormulaData)0D); Con3B.Name = "Con3B";
            FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, (FormulaData)3D, (FormulaData)0D); Con3C.Name = "Con3C";
            FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, (FormulaData)3D, (FormulaData)0D); Con3D.Name = "Con3D";
            FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, (FormulaData)3D, (FormulaData)0D); Con3E.Name = "Con3E";
            FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, (FormulaData)3D, (FormulaData)0D); Con3F.Name = "Con3F";
            FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, (FormulaData)3D, (FormulaData)0D); Con3G.Name = "Con3G";
            FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, (FormulaData)3D, (FormulaData)0D); Con3H.Name = "Con3H";
            FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, (FormulaData)3D, (FormulaData)0D); Con3I.Name = "Con3I";
            FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, (FormulaData)3D, (FormulaData)0D); Con3J.Name = "Con3J";
            // Ten exclusive terms, so P3 is 3 or 0.
            FormulaData P3 = (Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J); P3.Name = "P3";
            // Two points, six orders. In this one the longest fast average already sits second.
            FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, (FormulaData)2D, (FormulaData)0D); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, (FormulaData)2D, (FormulaData)0D); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, (FormulaData)2D, (FormulaData)0D); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, (FormulaData)2D, (FormulaData)0D); Con2D.Name = "Con2D";
            FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, (FormulaData)2D, (FormulaData)0D); Con2E.Name = "Con2E";
            FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, (FormulaData)2D, (FormulaData)0D); Con2F.Name = "Con2F";
            // P2 is 2 or 0.
            FormulaData P2 = (Con2A + Con2B + Con2C + Con2D + Con2E + Con2F); P2.Name = "P2";
            // One point, ten orders. SMA1 has slipped to fourth here, yet the order still counts
            // on the positive side.
            FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, (FormulaData)1D, (FormulaData)0D); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, (FormulaData)1D, (FormulaData)0D); Con1B.Name = "Con1B";
            FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, (FormulaData)1D, (FormulaData)0D); Con1C.Name = "Con1C";
            FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, (FormulaData)1D, (FormulaData)0D); Con1D.Name = "Con1D";
            FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, (FormulaData)1D, (FormulaData)0D); Con1E.Name = "Con1E";
            FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, (FormulaData)1D, (FormulaData)0D); Con1F.Name = "Con1F";
            FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, (FormulaData)1D, (FormulaData)0D); Con1G.Name = "Con1G";
            FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, (FormulaData)1D, (FormulaData)0D); Con1H.Name = "Con1H";
            FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, (FormulaData)1D, (FormulaData)0D); Con1I.Name = "Con1I";
            FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, (FormulaData)1D, (FormulaData)0D); Con1J.Name = "Con1J";
            // P1 is 1 or 0 and is the last positive level; from here on, the fast values are
            // negative.
            FormulaData P1 = (Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J); P1.Name = "P1";
            // Minus one, ten orders. In this first one the longest fast average, SMA5, is on top.
            FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, (FormulaData)(-1D), (FormulaData)0D); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, (FormulaData)(-1D), (FormulaData)0D); ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, (FormulaData)(-1D), (FormulaData)0D); ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, (FormulaData)(-1D), (FormulaData)0D); ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, (FormulaData)(-1D), (FormulaData)0D); ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, (FormulaData)(-1D), (FormulaData)0D); ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, (FormulaData)(-1D), (FormulaData)0D); ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, (FormulaData)(-1D), (FormulaData)0D); ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, (FormulaData)(-1D), (FormulaData)0D); ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, (FormulaData)(-1D), (FormulaData)0D); ConM1J.Name = "ConM1J";
            // M1 is -1 or 0.
            FormulaData M1 = (ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J); M1.Name = "M1";
            // Minus two, six orders, starting with 5>2>1>4>3.
            FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, (FormulaData)(-2D), (FormulaData)0D); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, (FormulaData)(-2D), (FormulaData)0D); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, (FormulaData)(-2D), (FormulaData)0D); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, (FormulaData)(-2D), (FormulaData)0D); ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, (FormulaData)(-2D), (FormulaData)0D); ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, (FormulaData)(-2D), (FormulaData)0D); ConM2F.Name = "ConM2F";
            // M2 is -2 or 0.
            FormulaData M2 = (ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F); M2.Name = "M2";
            // Minus three, ten orders. Here SMA5 leads and SMA4 is last.
            FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, (FormulaData)(-3D), (FormulaData)0D); ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, (FormulaData)(-3D), (FormulaData)0D); ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, (FormulaData)(-3D), (FormulaData)0D); ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, (FormulaData)(-3D), (FormulaData)0D); ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, (FormulaData)(-3D), (FormulaData)0D); ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, (FormulaData)(-3D), (FormulaData)0D); ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, (FormulaData)(-3D), (FormulaData)0D); ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, (FormulaData)(-3D), (FormulaData)0D); ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, (FormulaData)(-3D), (FormulaData)0D); ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, (FormulaData)(-3D), (FormulaData)0D); ConM3J.Name = "ConM3J";
            // M3 is -3 or 0.
            FormulaData M3 = (ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J); M3.Name = "M3";
            // Minus four. This order is 1>2>3>5>4 with its first four places reversed and SMA4
            // left last.
            FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, (FormulaData)(-4D), (FormulaData)0D); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, (FormulaData)(-4D), (FormulaData)0D); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, (FormulaData)(-4D), (FormulaData)0D); ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, (FormulaData)(-4D), (FormulaData)0D); ConM4D.Name = "ConM4D";
            // M4 is -4 or 0.
            FormulaData M4 = (ConM4A + ConM4B + ConM4C + ConM4D); M4.Name = "M4";
            // Minus five, six orders, starting with 5>3>1>4>2.
            FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, (FormulaData)(-5D), (FormulaData)0D); ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, (FormulaData)(-5D), (FormulaData)0D); ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, (FormulaData)(-5D), (FormulaData)0D); ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, (FormulaData)(-5D), (FormulaData)0D); ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, (FormulaData)(-5D), (FormulaData)0D); ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, (FormulaData)(-5D), (FormulaData)0D); ConM5F.Name = "ConM5F";
            // M5 is -5 or 0.
            FormulaData M5 = (ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F); M5.Name = "M5";
            // Minus six, seven orders. In this first one SMA5 is on top and SMA1 at the bottom.
            FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, (FormulaData)(-6D), (FormulaData)0D); ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, (FormulaData)(-6D), (FormulaData)0D); ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, (FormulaData)(-6D), (FormulaData)0D); ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, (FormulaData)(-6D), (FormulaData)0D); ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, (FormulaData)(-6D), (FormulaData)0D); ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, (FormulaData)(-6D), (FormulaData)0D); ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, (FormulaData)(-6D), (FormulaData)0D); ConM6G.Name = "ConM6G";
            // M6 is -6 or 0.
            FormulaData M6 = (ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G); M6.Name = "M6";
            // Minus seven, six orders; every one of them puts SMA1 or SMA2 last.
            FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, (FormulaData)(-7D), (FormulaData)0D); ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, (FormulaData)(-7D), (FormulaData)0D); ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, (FormulaData)(-7D), (FormulaData)0D); ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, (FormulaData)(-7D), (FormulaData)0D); ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, (FormulaData)(-7D), (FormulaData)0D); ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, (FormulaData)(-7D), (FormulaData)0D); ConM7F.Name = "ConM7F";
            // M7 is -7 or 0.
            FormulaData M7 = (ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F); M7.Name = "M7";
            // Minus eight. Each of the three orders is the reverse of one eight-point order; for
            // example, 5>3>4>1>2 reverses Con8C's 2>1>4>3>5.
            FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, (FormulaData)(-8D), (FormulaData)0D); ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, (FormulaData)(-8D), (FormulaData)0D); ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, (FormulaData)(-8D), (FormulaData)0D); ConM8C.Name = "ConM8C";
            // M8 is -8 or 0.
            FormulaData M8 = (ConM8A + ConM8B + ConM8C); M8.Name = "M8";
            // Minus nine: the four nine-point orders reversed, which is the fully inverted stack
            // with one neighbouring pair swapped. For example, 5>3>4>2>1 reverses Con9D's
            // 1>2>4>3>5.
            FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, (FormulaData)(-9D), (FormulaData)0D); ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, (FormulaData)(-9D), (FormulaData)0D); ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, (FormulaData)(-9D), (FormulaData)0D); ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, (FormulaData)(-9D), (FormulaData)0D); ConM9D.Name = "ConM9D";
            // M9 is -9 or 0.
            FormulaData M9 = (ConM9A + ConM9B + ConM9C + ConM9D); M9.Name = "M9";
            // Minus ten: the exact reverse of P10, with the longest fast average highest and the
            // shortest lowest.
            FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, (FormulaData)(-10D), (FormulaData)0D); M10.Name = "M10";
            // Slow block, tested on SMA1z to SMA5z. Each level's value is ten times the fast level
            // of the same name, so P10z is 100 where P10 is 10. A tie among the slow averages
            // leaves the whole block at 0.
            FormulaData P10z = IF(SMA1z > SMA2z & SMA2z > SMA3z & SMA3z > SMA4z & SMA4z > SMA5z, (FormulaData)100D, (FormulaData)0D); P10z.Name = "P10z";
            // Ninety points: only SMA4z and SMA5z are out of place.
            FormulaData Con9Az = IF(SMA1z > SMA2z & SMA2z > SMA3z & SMA3z > SMA5z & SMA5z > SMA4z, (FormulaData)90D, (FormulaData)0D); Con9Az.Name = "Con9Az";
            FormulaData Con9Bz = IF(SMA1z > SMA3z & SMA3z > SMA2z & SMA2z > SMA4z & SMA4z > SMA5z, (FormulaData)90D, (FormulaData)0D); Con9Bz.Name = "Con9Bz";
            FormulaData Con9Cz = IF(SMA2z > SMA1z & SMA1z > SMA3z & SMA3z > SMA4z & SMA4z > SMA5z, (FormulaData)90D, (FormulaData)0D); Con9Cz.Name = "Con9Cz";
            FormulaData Con9Dz = IF(SMA1z > SMA2z & SMA2z > SMA4z & SMA4z > SMA3z & SMA3z > SMA5z, (FormulaData)90D, (FormulaData)0D); Con9Dz.Name = "Con9Dz";
            // P9z is 90 or 0.
            FormulaData P9z = (Con9Az + Con9Bz + Con9Cz + Con9Dz); P9z.Name = "P9z";
            // Eighty points, for the stack with two separate neighbouring pairs swapped.
            FormulaData Con8Az = IF(SMA1z > SMA3z & SMA3z > SMA2z & SMA2z > SMA5z & SMA5z > SMA4z, (FormulaData)80D, (FormulaData)0D); Con8Az.Name = "Con8Az";
            FormulaData Con8Bz = IF(SMA2z > SMA1z & SMA1z > SMA3z & SMA3z > SMA5z & SMA5z > SMA4z, (FormulaData)80D, (FormulaData)0D); Con8Bz.Name = "Con8Bz";
            FormulaData Con8Cz = IF(SMA2z > SMA1z & SMA1z > SMA4z & SMA4z > SMA3z & SMA3z > SMA5z, (FormulaData)80D, (FormulaData)0D); Con8Cz.Name = "Con8Cz";
            // P8z is 80 or 0.
            FormulaData P8z = (Con8Az + Con8Bz + Con8Cz); P8z.Name = "P8z";
            // Seventy points. Here SMA5z has climbed over SMA3z and SMA4z.
            FormulaData Con7Az = IF(SMA1z > SMA2z & SMA2z > SMA5z & SMA5z > SMA3z & SMA3z > SMA4z, (FormulaData)70D, (FormulaData)0D); Con7Az.Name = "Con7Az";
            FormulaData Con7Bz = IF(SMA2z > SMA3z & SMA3z > SMA1z & SMA1z > SMA4z & SMA4z > SMA5z, (FormulaData)70D, (FormulaData)0D); Con7Bz.Name = "Con7Bz";
            FormulaData Con7Cz = IF(SMA3z > SMA1z & SMA1z > SMA2z & SMA2z > SMA4z & SMA4z > SMA5z, (FormulaData)70D, (FormulaData)0D); Con7Cz.Name = "Con7Cz";
            FormulaData Con7Dz = IF(SMA1z > SMA2z & SMA2z > SMA4z & SMA4z > SMA5z & SMA5z > SMA3z, (FormulaData)70D, (FormulaData)0D); Con7Dz.Name = "Con7Dz";
            FormulaData Con7Ez = IF(SMA1z > SMA3z & SMA3z > SMA4z & SMA4z > SMA2z & SMA2z > SMA5z, (FormulaData)70D, (FormulaData)0D); Con7Ez.Name = "Con7Ez";
            FormulaData Con7Fz = IF(SMA1z > SMA4z & SMA4z > SMA2z & SMA2z > SMA3z & SMA3z > SMA5z, (FormulaData)70D, (FormulaData)0D); Con7Fz.Name = "Con7Fz";
            // P7z is 70 or 0.
            FormulaData P7z = (Con7Az + Con7Bz + Con7Cz + Con7Dz + Con7Ez + Con7Fz); P7z.Name = "P7z";
            // Sixty points, seven orders.
            FormulaData Con6Az = IF(SMA2z > SMA1z & SMA1z > SMA5z & SMA5z > SMA3z & SMA3z > SMA4z, (FormulaData)60D, (FormulaData)0D); Con6Az.Name = "Con6Az";
            FormulaData Con6Bz = IF(SMA2z > SMA3z & SMA3z > SMA1z & SMA1z > SMA5z & SMA5z > SMA4z, (FormulaData)60D, (FormulaData)0D); Con6Bz.Name = "Con6Bz";
            FormulaData Con6Cz = IF(SMA3z > SMA1z & SMA1z > SMA2z & SMA2z > SMA5z & SMA5z > SMA4z, (FormulaData)60D, (FormulaData)0D); Con6Cz.Name = "Con6Cz";
            FormulaData Con6Dz = IF(SMA3z > SMA2z & SMA2z > SMA1z & SMA1z > SMA4z & SMA4z > SMA5z, (FormulaData)60D, (FormulaData)0D); Con6Dz.Name = "Con6Dz";
            FormulaData Con6Ez = IF(SMA1z > SMA2z & SMA2z > SMA5z & SMA5z > SMA4z & SMA4z > SMA3z, (FormulaData)60D, (FormulaData)0D); Con6Ez.Name = "Con6Ez";
            FormulaData Con6Fz = IF(SMA1z > SMA4z & SMA4z > SMA3z & SMA3z > SMA2z & SMA2z > SMA5z, (FormulaData)60D, (FormulaData)0D); Con6Fz.Name = "Con6Fz";
            FormulaData Con6Gz = IF(SMA2z > SMA1z & SMA1z > SMA4z & SMA4z > SMA5z & SMA5z > SMA3z, (FormulaData)60D, (FormulaData)0D); Con6Gz.Name = "Con6Gz";
            // P6z is 60 or 0.
            FormulaData P6z = (Con6Az + Con6Bz + Con6Cz + Con6Dz + Con6Ez + Con6Fz + Con6Gz); P6z.Name = "P6z";
            // Fifty points. The shortest slow average keeps the top place here.
            FormulaData Con5Az = IF(SMA1z > SMA3z & SMA3z > SMA5z & SMA5z > SMA2z & SMA2z > SMA4z, (FormulaData)50D, (FormulaData)0D); Con5Az.Name = "Con5Az";
            FormulaData Con5Bz = IF(SMA3z > SMA2z & SMA2z > SMA1z & SMA1z > SMA5z & SMA5z > SMA4z, (FormulaData)50D, (FormulaData)0D); Con5Bz.Name = "Con5Bz";
            FormulaData Con5Cz = IF(SMA2z > SMA1z & SMA1z > SMA5z & SMA5z > SMA4z & SMA4z > SMA3z, (FormulaData)50D, (FormulaData)0D); Con5Cz.Name = "Con5Cz";
            FormulaData Con5Dz = IF(SMA3z > SMA1z & SMA1z > SMA4z & SMA4z > SMA2z & SMA2z > SMA5z, (FormulaData)50D, (FormulaData)0D); Con5Dz.Name = "Con5Dz";
            FormulaData Con5Ez = IF(SMA1z > SMA4z & SMA4z > SMA2z & SMA2z > SMA5z & SMA5z > SMA3z, (FormulaData)50D, (FormulaData)0D); Con5Ez.Name = "Con5Ez";
            FormulaData Con5Fz = IF(SMA2z > SMA4z & SMA4z > SMA1z & SMA1z > SMA3z & SMA3z > SMA5z, (FormulaData)50D, (FormulaData)0D); Con5Fz.Name = "Con5Fz";
            // P5z is 50 or 0.
            FormulaData P5z = (Con5Az + Con5Bz + Con5Cz + Con5Dz + Con5Ez + Con5Fz); P5z.Name = "P5z";
            // Forty points. This order is the slow stack with SMA5z lifted to second.
            FormulaData Con4Az = IF(SMA1z > SMA5z & SMA5z > SMA2z & SMA2z > SMA3z & SMA3z > SMA4z, (FormulaData)40D, (FormulaData)0D); Con4Az.Name = "Con4Az";
            FormulaData Con4Bz = IF(SMA1z > SMA3z & SMA3z > SMA4z & SMA4z > SMA5z & SMA5z > SMA2z, (FormulaData)40D, (FormulaData)0D); Con4Bz.Name = "Con4Bz";
            FormulaData Con4Cz = IF(SMA2z > SMA3z & SMA3z > SMA4z & SMA4z > SMA1z & SMA1z > SMA5z, (FormulaData)40D, (FormulaData)0D); Con4Cz.Name = "Con4Cz";
            FormulaData Con4Dz = IF(SMA4z > SMA1z & SMA1z > SMA2z & SMA2z > SMA3z & SMA3z > SMA5z, (FormulaData)40D, (FormulaData)0D); Con4Dz.Name = "Con4Dz";
            // P4z is 40 or 0.
            FormulaData P4z = (Con4Az + Con4Bz + Con4Cz + Con4Dz); P4z.Name = "P4z";
            // Thirty points, ten orders.
            FormulaData Con3Az = IF(SMA1z > SMA5z & SMA5z > SMA3z & SMA3z > SMA2z & SMA2z > SMA4z, (FormulaData)30D, (FormulaData)0D); Con3Az.Name = "Con3Az";
            FormulaData Con3Bz = IF(SMA3z > SMA1z & SMA1z > SMA5z & SMA5z > SMA2z & SMA2z > SMA4z, (FormulaData)30D, (FormulaData)0D); Con3Bz.Name = "Con3Bz";
            FormulaData Con3Cz = IF(SMA1z > SMA5z & SMA5z > SMA2z & SMA2z > SMA4z & SMA4z > SMA3z, (FormulaData)30D, (FormulaData)0D); Con3Cz.Name = "Con3Cz";
            FormulaData Con3Dz = IF(SMA1z > SMA3z & SMA3z > SMA5z & SMA5z > SMA4z & SMA4z > SMA2z, (FormulaData)30D, (FormulaData)0D); Con3Dz.Name = "Con3Dz";
            FormulaData Con3Ez = IF(SMA3z > SMA2z & SMA2z > SMA4z & SMA4z > SMA1z & SMA1z > SMA5z, (FormulaData)30D, (FormulaData)0D); Con3Ez.Name = "Con3Ez";
            FormulaData Con3Fz = IF(SMA1z > SMA4z & SMA4z > SMA3z & SMA3z > SMA5z & SMA5z > SMA2z, (FormulaData)30D, (FormulaData)0D); Con3Fz.Name = "Con3Fz";
            FormulaData Con3Gz = IF(SMA2z > SMA4z & SMA4z > SMA1z & SMA1z > SMA5z & SMA5z > SMA3z, (FormulaData)30D, (FormulaData)0D); Con3Gz.Name = "Con3Gz";
            FormulaData Con3Hz = IF(SMA2z > SMA4z & SMA4z > SMA3z & SMA3z > SMA1z & SMA1z > SMA5z, (FormulaData)30D, (FormulaData)0D); Con3Hz.Name = "Con3Hz";
            FormulaData Con3Iz = IF(SMA4z > SMA1z & SMA1z > SMA3z & SMA3z > SMA2z & SMA2z > SMA5z, (FormulaData)30D, (FormulaData)0D); Con3Iz.Name = "Con3Iz";
            FormulaData Con3Jz = IF(SMA4z > SMA2z & SMA2z > SMA1z & SMA1z > SMA3z & SMA3z > SMA5z, (FormulaData)30D, (FormulaData)0D); Con3Jz.Name = "Con3Jz";
            // P3z is 30 or 0.
            FormulaData P3z = (Con3Az + Con3Bz + Con3Cz + Con3Dz + Con3Ez + Con3Fz + Con3Gz + Con3Hz + Con3Iz + Con3Jz); P3z.Name = "P3z";
            // Twenty points. The longest slow average already sits second here.
            FormulaData Con2Az = IF(SMA2z > SMA5z & SMA5z > SMA1z & SMA1z > SMA3z & SMA3z > SMA4z, (FormulaData)20D, (FormulaData)0D); Con2Az.Name = "Con2Az";
            FormulaData Con2Bz = IF(SMA2z > SMA3z & SMA3z > SMA5z & SMA5z > SMA1z & SMA1z > SMA4z, (FormulaData)20D, (FormulaData)0D); Con2Bz.Name = "Con2Bz";
            FormulaData Con2Cz = IF(SMA3z > SMA1z & SMA1z > SMA4z & SMA4z > SMA5z & SMA5z > SMA2z, (FormulaData)20D, (FormulaData)0D); Con2Cz.Name = "Con2Cz";
            FormulaData Con2Dz = IF(SMA1z > SMA4z & SMA4z > SMA5z & SMA5z > SMA2z & SMA2z > SMA3z, (FormulaData)20D, (FormulaData)0D); Con2Dz.Name = "Con2Dz";
            FormulaData Con2Ez = IF(SMA3z > SMA4z & SMA4z > SMA1z & SMA1z > SMA2z & SMA2z > SMA5z, (FormulaData)20D, (FormulaData)0D); Con2Ez.Name = "Con2Ez";
            FormulaData Con2Fz = IF(SMA4z > SMA1z & SMA1z > SMA2z & SMA2z > SMA5z & SMA5z > SMA3z, (FormulaData)20D, (FormulaData)0D); Con2Fz.Name = "Con2Fz";
            // P2z is 20 or 0.
            FormulaData P2z = (Con2Az + Con2Bz + Con2Cz + Con2Dz + Con2Ez + Con2Fz); P2z.Name = "P2z";
            // Ten points, ten orders. A slow value of 10 is as large as the fast block's top
            // value.
            FormulaData Con1Az = IF(SMA3z > SMA2z & SMA2z > SMA5z & SMA5z > SMA1z & SMA1z > SMA4z, (FormulaData)10D, (FormulaData)0D); Con1Az.Name = "Con1Az";
            FormulaData Con1Bz = IF(SMA1z > SMA5z & SMA5z > SMA3z & SMA3z > SMA4z & SMA4z > SMA2z, (FormulaData)10D, (FormulaData)0D); Con1Bz.Name = "Con1Bz";
            FormulaData Con1Cz = IF(SMA2z > SMA5z & SMA5z > SMA1z & SMA1z > SMA4z & SMA4z > SMA3z, (FormulaData)10D, (FormulaData)0D); Con1Cz.Name = "Con1Cz";
            FormulaData Con1Dz = IF(SMA3z > SMA1z & SMA1z > SMA5z & SMA5z > SMA4z & SMA4z > SMA2z, (FormulaData)10D, (FormulaData)0D); Con1Dz.Name = "Con1Dz";
            FormulaData Con1Ez = IF(SMA1z > SMA5z & SMA5z > SMA4z & SMA4z > SMA2z & SMA2z > SMA3z, (FormulaData)10D, (FormulaData)0D); Con1Ez.Name = "Con1Ez";
            FormulaData Con1Fz = IF(SMA1z > SMA4z & SMA4z > SMA5z & SMA5z > SMA3z & SMA3z > SMA2z, (FormulaData)10D, (FormulaData)0D); Con1Fz.Name = "Con1Fz";
            FormulaData Con1Gz = IF(SMA3z > SMA4z & SMA4z > SMA2z & SMA2z > SMA1z & SMA1z > SMA5z, (FormulaData)10D, (FormulaData)0D); Con1Gz.Name = "Con1Gz";
            FormulaData Con1Hz = IF(SMA4z > SMA2z & SMA2z > SMA1z & SMA1z > SMA5z & SMA5z > SMA3z, (FormulaData)10D, (FormulaData)0D); Con1Hz.Name = "Con1Hz";
            FormulaData Con1Iz = IF(SMA4z > SMA2z & SMA2z > SMA3z & SMA3z > SMA1z & SMA1z > SMA5z, (FormulaData)10D, (FormulaData)0D); Con1Iz.Name = "Con1Iz";
            FormulaData Con1Jz = IF(SMA4z > SMA3z & SMA3z > SMA1z & SMA1z > SMA2z & SMA2z > SMA5z, (FormulaData)10D, (FormulaData)0D); Con1Jz.Name = "Con1Jz";
            // P1z is 10 or 0 and is the last positive slow level.
            FormulaData P1z = (Con1Az + Con1Bz + Con1Cz + Con1Dz + Con1Ez + Con1Fz + Con1Gz + Con1Hz + Con1Iz + Con1Jz); P1z.Name = "P1z";
            // Minus ten, ten times ConM1A's -1, with SMA5z on top of the slow group.
            FormulaData ConM1Az = IF(SMA5z > SMA1z & SMA1z > SMA3z & SMA3z > SMA2z & SMA2z > SMA4z, (FormulaData)(-10D), (FormulaData)0D); ConM1Az.Name = "ConM1Az";
            FormulaData ConM1Bz = IF(SMA5z > SMA2z & SMA2z > SMA1z & SMA1z > SMA3z & SMA3z > SMA4z, (FormulaData)(-10D), (FormulaData)0D); ConM1Bz.Name = "ConM1Bz";
            FormulaData ConM1Cz = IF(SMA3z > SMA5z & SMA5z > SMA1z & SMA1z > SMA2z & SMA2z > SMA4z, (FormulaData)(-10D), (FormulaData)0D); ConM1Cz.Name = "ConM1Cz";
            FormulaData ConM1Dz = IF(SMA5z > SMA1z & SMA1z > SMA2z & SMA2z > SMA4z & SMA4z > SMA3z, (FormulaData)(-10D), (FormulaData)0D); ConM1Dz.Name = "ConM1Dz";
            FormulaData ConM1Ez = IF(SMA2z > SMA3z & SMA3z > SMA5z & SMA5z > SMA4z & SMA4z > SMA1z, (FormulaData)(-10D), (FormulaData)0D); ConM1Ez.Name = "ConM1Ez";
            FormulaData ConM1Fz = IF(SMA3z > SMA2z & SMA2z > SMA4z & SMA4z > SMA5z & SMA5z > SMA1z, (FormulaData)(-10D), (FormulaData)0D); ConM1Fz.Name = "ConM1Fz";
            FormulaData ConM1Gz = IF(SMA2z > SMA4z & SMA4z > SMA5z & SMA5z > SMA1z & SMA1z > SMA3z, (FormulaData)(-10D), (FormulaData)0D); ConM1Gz.Name = "ConM1Gz";
            FormulaData ConM1Hz = IF(SMA2z > SMA4z & SMA4z > SMA3z & SMA3z > SMA5z & SMA5z > SMA1z, (FormulaData)(-10D), (FormulaData)0D); ConM1Hz.Name = "ConM1Hz";
            FormulaData ConM1Iz = IF(SMA3z > SMA4z & SMA4z > SMA1z & SMA1z > SMA5z & SMA5z > SMA2z, (FormulaData)(-10D), (FormulaData)0D); ConM1Iz.Name = "ConM1Iz";
            FormulaData ConM1Jz = IF(SMA4z > SMA1z & SMA1z > SMA5z & SMA5z > SMA2z & SMA2z > SMA3z, (FormulaData)(-10D), (FormulaData)0D); ConM1Jz.Name = "ConM1Jz";
            // M1z is -10 or 0.
            FormulaData M1z = (ConM1Az + ConM1Bz + ConM1Cz + ConM1Dz + ConM1Ez + ConM1Fz + ConM1Gz + ConM1Hz + ConM1Iz + ConM1Jz); M1z.Name = "M1z";
            // Minus twenty, starting with 5z>2z>1z>4z>3z.
            FormulaData ConM2Az = IF(SMA5z > SMA2z & SMA2z > SMA1z & SMA1z > SMA4z & SMA4z > SMA3z, (FormulaData)(-20D), (FormulaData)0D); ConM2Az.Name = "ConM2Az";
            FormulaData ConM2Bz = IF(SMA3z > SMA5z & SMA5z > SMA2z & SMA2z > SMA1z & SMA1z > SMA4z, (FormulaData)(-20D), (FormulaData)0D); ConM2Bz.Name = "ConM2Bz";
            FormulaData ConM2Cz = IF(SMA3z > SMA2z & SMA2z > SMA5z & SMA5z > SMA4z & SMA4z > SMA1z, (FormulaData)(-20D), (FormulaData)0D); ConM2Cz.Name = "ConM2Cz";
            FormulaData ConM2Dz = IF(SMA2z > SMA5z & SMA5z > SMA4z & SMA4z > SMA1z & SMA1z > SMA3z, (FormulaData)(-20D), (FormulaData)0D); ConM2Dz.Name = "ConM2Dz";
            FormulaData ConM2Ez = IF(SMA4z > SMA1z & SMA1z > SMA5z & SMA5z > SMA3z & SMA3z > SMA2z, (FormulaData)(-20D), (FormulaData)0D); ConM2Ez.Name = "ConM2Ez";
            FormulaData ConM2Fz = IF(SMA4z > SMA3z & SMA3z > SMA1z & SMA1z > SMA5z & SMA5z > SMA2z, (FormulaData)(-20D), (FormulaData)0D); ConM2Fz.Name = "ConM2Fz";
            // M2z is -20 or 0.
            FormulaData M2z = (ConM2Az + ConM2Bz + ConM2Cz + ConM2Dz + ConM2Ez + ConM2Fz); M2z.Name = "M2z";
            // Minus thirty, ten orders.
            FormulaData ConM3Az = IF(SMA5z > SMA2z & SMA2z > SMA3z & SMA3z > SMA1z & SMA1z > SMA4z, (FormulaData)(-30D), (FormulaData)0D); ConM3Az.Name = "ConM3Az";
            FormulaData ConM3Bz = IF(SMA5z > SMA3z & SMA3z > SMA1z & SMA1z > SMA2z & SMA2z > SMA4z, (FormulaData)(-30D), (FormulaData)0D); ConM3Bz.Name = "ConM3Bz";
            FormulaData ConM3Cz = IF(SMA5z > SMA1z & SMA1z > SMA3z & SMA3z > SMA4z & SMA4z > SMA2z, (FormulaData)(-30D), (FormulaData)0D); ConM3Cz.Name = "ConM3Cz";
            FormulaData ConM3Dz = IF(SMA2z > SMA5z & SMA5z > SMA3z & SMA3z > SMA4z & SMA4z > SMA1z, (FormulaData)(-30D), (FormulaData)0D); ConM3Dz.Name = "ConM3Dz";
            FormulaData ConM3Ez = IF(SMA3z > SMA5z & SMA5z > SMA1z & SMA1z > SMA4z & SMA4z > SMA2z, (FormulaData)(-30D), (FormulaData)0D); ConM3Ez.Name = "ConM3Ez";
            FormulaData ConM3Fz = IF(SMA5z > SMA1z & SMA1z > SMA4z & SMA4z > SMA2z & SMA2z > SMA3z, (FormulaData)(-30D), (FormulaData)0D); ConM3Fz.Name = "ConM3Fz";
            FormulaData ConM3Gz = IF(SMA2z > SMA4z & SMA4z > SMA5z & SMA5z > SMA3z & SMA3z > SMA1z, (FormulaData)(-30D), (FormulaData)0D); ConM3Gz.Name = "ConM3Gz";
            FormulaData ConM3Hz = IF(SMA3z > SMA4z & SMA4z > SMA2z & SMA2z > SMA5z & SMA5z > SMA1z, (FormulaData)(-30D), (FormulaData)0D); ConM3Hz.Name = "ConM3Hz";
            FormulaData ConM3Iz = IF(SMA4z > SMA2z & SMA2z > SMA5z & SMA5z > SMA1z & SMA1z > SMA3z, (FormulaData)(-30D), (FormulaData)0D); ConM3Iz.Name = "ConM3Iz";
            FormulaData ConM3Jz = IF(SMA4z > SMA2z & SMA2z > SMA3z & SMA3z > SMA5z & SMA5z > SMA1z, (FormulaData)(-30D), (FormulaData)0D); ConM3Jz.Name = "ConM3Jz";
            // M3z is -30 or 0.
            FormulaData M3z = (ConM3Az + ConM3Bz + ConM3Cz + ConM3Dz + ConM3Ez + ConM3Fz + ConM3Gz + ConM3Hz + ConM3Iz + ConM3Jz); M3z.Name = "M3z";
            // Minus forty: 1z>2z>3z>5z>4z with its first four places reversed.
            FormulaData ConM4Az = IF(SMA5z > SMA3z & SMA3z > SMA2z & SMA2z > SMA1z & SMA1z > SMA4z, (FormulaData)(-40D), (FormulaData)0D); ConM4Az.Name = "ConM4Az";
            FormulaData ConM4Bz = IF(SMA5z > SMA1z & SMA1z > SMA4z & SMA4z > SMA3z & SMA3z > SMA2z, (FormulaData)(-40D), (FormulaData)0D); ConM4Bz.Name = "ConM4Bz";
            FormulaData ConM4Cz = IF(SMA2z > SMA5z & SMA5z > SMA4z & SMA4z > SMA3z & SMA3z > SMA1z, (FormulaData)(-40D), (FormulaData)0D); ConM4Cz.Name = "ConM4Cz";
            FormulaData ConM4Dz = IF(SMA4z > SMA3z & SMA3z > SMA2z & SMA2z > SMA5z & SMA5z > SMA1z, (FormulaData)(-40D), (FormulaData)0D); ConM4Dz.Name = "ConM4Dz";
            // M4z is -40 or 0.
            FormulaData M4z = (ConM4Az + ConM4Bz + ConM4Cz + ConM4Dz); M4z.Name = "M4z";
            // Minus fifty, six orders.
            FormulaData ConM5Az = IF(SMA5z > SMA3z & SMA3z > SMA1z & SMA1z > SMA4z & SMA4z > SMA2z, (FormulaData)(-50D), (FormulaData)0D); ConM5Az.Name = "ConM5Az";
            FormulaData ConM5Bz = IF(SMA3z > SMA5z & SMA5z > SMA2z & SMA2z > SMA4z & SMA4z > SMA1z, (FormulaData)(-50D), (FormulaData)0D); ConM5Bz.Name = "ConM5Bz";
            FormulaData ConM5Cz = IF(SMA5z > SMA2z & SMA2z > SMA4z & SMA4z > SMA1z & SMA1z > SMA3z, (FormulaData)(-50D), (FormulaData)0D); ConM5Cz.Name = "ConM5Cz";
            FormulaData ConM5Dz = IF(SMA3z > SMA4z & SMA4z > SMA5z & SMA5z > SMA1z & SMA1z > SMA2z, (FormulaData)(-50D), (FormulaData)0D); ConM5Dz.Name = "ConM5Dz";
            FormulaData ConM5Ez = IF(SMA4z > SMA5z & SMA5z > SMA1z & SMA1z > SMA2z & SMA2z > SMA3z, (FormulaData)(-50D), (FormulaData)0D); ConM5Ez.Name = "ConM5Ez";
            FormulaData ConM5Fz = IF(SMA4z > SMA2z & SMA2z > SMA5z & SMA5z > SMA3z & SMA3z > SMA1z, (FormulaData)(-50D), (FormulaData)0D); ConM5Fz.Name = "ConM5Fz";
            // M5z is -50 or 0.
            FormulaData M5z = (ConM5Az + ConM5Bz + ConM5Cz + ConM5Dz + ConM5Ez + ConM5Fz); M5z.Name = "M5z";
            // Minus sixty. In this one SMA5z is on top and SMA1z at the bottom.
            FormulaData ConM6Az = IF(SMA5z > SMA2z & SMA2z > SMA3z & SMA3z > SMA4z & SMA4z > SMA1z, (FormulaData)(-60D), (FormulaData)0D); ConM6Az.Name = "ConM6Az";
            FormulaData ConM6Bz = IF(SMA3z > SMA5z & SMA5z > SMA4z & SMA4z > SMA1z & SMA1z > SMA2z, (FormulaData)(-60D), (FormulaData)0D); ConM6Bz.Name = "ConM6Bz";
            FormulaData ConM6Cz = IF(SMA3z > SMA4z & SMA4z > SMA5z & SMA5z > SMA2z & SMA2z > SMA1z, (FormulaData)(-60D), (FormulaData)0D); ConM6Cz.Name = "ConM6Cz";
            FormulaData ConM6Dz = IF(SMA5z > SMA4z & SMA4z > SMA1z & SMA1z > SMA2z & SMA2z > SMA3z, (FormulaData)(-60D), (FormulaData)0D); ConM6Dz.Name = "ConM6Dz";
            FormulaData ConM6Ez = IF(SMA4z > SMA5z & SMA5z > SMA1z & SMA1z > SMA3z & SMA3z > SMA2z, (FormulaData)(-60D), (FormulaData)0D); ConM6Ez.Name = "ConM6Ez";
            FormulaData ConM6Fz = IF(SMA4z > SMA5z & SMA5z > SMA2z & SMA2z > SMA1z & SMA1z > SMA3z, (FormulaData)(-60D), (FormulaData)0D); ConM6Fz.Name = "ConM6Fz";
            FormulaData ConM6Gz = IF(SMA4z > SMA3z & SMA3z > SMA5z & SMA5z > SMA1z & SMA1z > SMA2z, (FormulaData)(-60D), (FormulaData)0D); ConM6Gz.Name = "ConM6Gz";
            // M6z is -60 or 0.
            FormulaData M6z = (ConM6Az + ConM6Bz + ConM6Cz + ConM6Dz + ConM6Ez + ConM6Fz + ConM6Gz); M6z.Name = "M6z";
            // Minus seventy, six orders.
            FormulaData ConM7Az = IF(SMA5z > SMA3z & SMA3z > SMA2z & SMA2z > SMA4z & SMA4z > SMA1z, (FormulaData)(-70D), (FormulaData)0D); ConM7Az.Name = "ConM7Az";
            FormulaData ConM7Bz = IF(SMA5z > SMA2z & SMA2z > SMA4z & SMA4z > SMA3z & SMA3z > SMA1z, (FormulaData)(-70D), (FormulaData)0D); ConM7Bz.Name = "ConM7Bz";
            FormulaData ConM7Cz = IF(SMA3z > SMA5z & SMA5z > SMA4z & SMA4z > SMA2z & SMA2z > SMA1z, (FormulaData)(-70D), (FormulaData)0D); ConM7Cz.Name = "ConM7Cz";
            FormulaData ConM7Dz = IF(SMA5z > SMA4z & SMA4z > SMA1z & SMA1z > SMA3z & SMA3z > SMA2z, (FormulaData)(-70D), (FormulaData)0D); ConM7Dz.Name = "ConM7Dz";
            FormulaData ConM7Ez = IF(SMA5z > SMA4z & SMA4z > SMA2z & SMA2z > SMA1z & SMA1z > SMA3z, (FormulaData)(-70D), (FormulaData)0D); ConM7Ez.Name = "ConM7Ez";
            FormulaData ConM7Fz = IF(SMA4z > SMA3z & SMA3z > SMA5z & SMA5z > SMA2z & SMA2z > SMA1z, (FormulaData)(-70D), (FormulaData)0D); ConM7Fz.Name = "ConM7Fz";
            // M7z is -70 or 0.
            FormulaData M7z = (ConM7Az + ConM7Bz + ConM7Cz + ConM7Dz + ConM7Ez + ConM7Fz); M7z.Name = "M7z";
            // Minus eighty: as in the fast block, these orders reverse the eighty-point ones.
            FormulaData ConM8Az = IF(SMA5z > SMA3z & SMA3z > SMA4z & SMA4z > SMA1z & SMA1z > SMA2z, (FormulaData)(-80D), (FormulaData)0D); ConM8Az.Name = "ConM8Az";
            FormulaData ConM8Bz = IF(SMA4z > SMA5z & SMA5z > SMA2z & SMA2z > SMA3z & SMA3z > SMA1z, (FormulaData)(-80D), (FormulaData)0D); ConM8Bz.Name = "ConM8Bz";
            FormulaData ConM8Cz = IF(SMA4z > SMA5z & SMA5z > SMA3z & SMA3z > SMA1z & SMA1z > SMA2z, (FormulaData)(-80D), (FormulaData)0D); ConM8Cz.Name = "ConM8Cz";
            // M8z is -80 or 0.
            FormulaData M8z = (ConM8Az + ConM8Bz + ConM8Cz); M8z.Name = "M8z";
            // Minus ninety: the inverted slow stack with one neighbouring pair swapped.
            FormulaData ConM9Az = IF(SMA5z > SMA3z & SMA3z > SMA4z & SMA4z > SMA2z & SMA2z > SMA1z, (FormulaData)(-90D), (FormulaData)0D); ConM9Az.Name = "ConM9Az";
            FormulaData ConM9Bz = IF(SMA5z > SMA4z & SMA4z > SMA2z & SMA2z > SMA3z & SMA3z > SMA1z, (FormulaData)(-90D), (FormulaData)0D); ConM9Bz.Name = "ConM9Bz";
            FormulaData ConM9Cz = IF(SMA5z > SMA4z & SMA4z > SMA3z & SMA3z > SMA1z & SMA1z > SMA2z, (FormulaData)(-90D), (FormulaData)0D); ConM9Cz.Name = "ConM9Cz";
            FormulaData ConM9Dz = IF(SMA4z > SMA5z & SMA5z > SMA3z & SMA3z > SMA2z & SMA2z > SMA1z, (FormulaData)(-90D), (FormulaData)0D); ConM9Dz.Name = "ConM9Dz";
            // M9z is -90 or 0.
            FormulaData M9z = (ConM9Az + ConM9Bz + ConM9Cz + ConM9Dz); M9z.Name = "M9z";
            // Minus one hundred, the exact reverse of P10z and the lowest single slow value.
            FormulaData M10z = IF(SMA5z > SMA4z & SMA4z > SMA3z & SMA3z > SMA2z & SMA2z > SMA1z, (FormulaData)(-100D), (FormulaData)0D); M10z.Name = "M10z";
            // Fast score, the sum of all twenty fast levels. A fully stacked fast group gives 10,
            // a fully inverted one -10, and an order no condition names, or a tie, gives 0.
            FormulaData Total = (P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1); Total.Name = "Total";
            // Slow score, built the same way in steps of ten; for example, 100 when SMA1z > SMA2z
            // > SMA3z > SMA4z > SMA5z.
            FormulaData Totalz = (P10z + P9z + P8z + P7z + P6z + P5z + P4z + P3z + P2z + P1z + M10z + M9z + M8z + M7z + M6z + M5z + M4z + M3z + M2z + M1z); Totalz.Name = "Totalz";

            // Display attributes go in one comma-separated string: line width 2 and black for both
            // score series.
            Total.SetAttrs("Width2,  ColorBlack");
            Totalz.SetAttrs("Width2,  ColorBlack");

            // Combined score: slow value plus fast value. For example, slow 100 with fast 9 gives
            // 109, and slow 100 with fast -10 gives 90.
            FormulaData TotalC = (Total + Totalz); TotalC.Name = "TotalC";
            // Drawn wider and in blue, so it can be told apart from the two black score lines.
            TotalC.SetAttrs("Width2,ColorBlue");

            // TotalC minus Totalz is exactly Total, so TotalC falling under Totalz follows the
            // fast score dropping through zero, whatever the slow score is. Worked case: a bar
            // with Total 9 and Totalz 100 has TotalC 109, above 100. If the next bar has Total -10
            // and Totalz still 100, TotalC is 90, under 100, which is the move CROSSBELOW is given
            // to detect.
            FormulaData EVENT = CROSSBELOW(TotalC, Totalz); EVENT.Name = "Event";
            // The package holds just the EVENT series, with an empty string as its second
            // argument; the score series above exist to feed EVENT.
            return new FormulaPackage(new FormulaData[] { EVENT }, "");

        }

        /// <summary>
        /// Name the platform shows for this formula; it is the same text as the EVENT series name.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        /// <summary>
        /// Description is an empty string.
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
