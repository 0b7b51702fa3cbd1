/*
 * Scores the trend from how five moving averages of the bar's mean price are ordered, then builds
 * volatility-based bands on the side the score points to. Run averages open, high, low and close
 * into one price, takes moving averages of it over the periods N1 to N5, and tests strict
 * orderings of the five averages, each worth a fixed score from 10 down to -10; the scores that
 * hold add up to Total. A 20-bar mean and standard deviation of the two-bar high-low range then
 * place six offset lines, below the highs when Total is positive and above the lows otherwise. Ten
 * filled regions between neighbouring lines make up the returned package, five active on positive
 * Total and five on negative. The constructor registers parameters under the names of the N fields
 * that Run reads as averaging periods.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using JalveVel.Edge;

    [UserCategory("HK")]
    public class HK_Dev_Stop_w_5_MA_Rank : FormulaBase
    { 
        /// <summary>
        /// Averaging periods for SMA1X to SMA5X in Run, in index order. The ordering tests compare
        /// averages only by index, so the scores read as "short above long" only while N1 is the
        /// shortest period and N5 the longest.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;

        public HK_Dev_Stop_w_5_MA_Rank() :
            base()
        {
            // Each call registers one integer parameter under the exact name of a field above. For
            // N1 to N5 the second arguments rise 3, 5, 8, 13, 21, which keeps the index order and
            // the period order the same.
            this.AddParam("N1", "3", "0", "100", "", FormulaParamType.Integer);
            this.AddParam("N2", "5", "0", "200", "", FormulaParamType.Integer);
            this.AddParam("N3", "8", "0", "300", "", FormulaParamType.Integer);
            this.AddParam("N4", "13", "0", "400", "", FormulaParamType.Integer);
            this.AddParam("N5", "21", "0", "300", "", FormulaParamType.Integer);
            
        }

        /// <param name="DP">The DataProvider.</param>
        public override FormulaPackage Run(IDataProvider DP)
        {
             // Assigned before any series expression below, since the O, H, L and C series and the
             // helper functions used afterwards belong to the base class.
             this.DataProvider = DP;
             // Mean of the four prices on each bar, e.g. O=10, H=12, L=9, C=11 gives 10.5. All
             // five averages are built from this series rather than from the close.
             FormulaData Price = (O + H + L + C) / 4;
			 Price.Name = "Price";
			 // SMA1X to SMA5X use N1 to N5 in turn. Every ordering test below refers to them by
			 // these index numbers.
			 FormulaData SMA1X = MA(Price, N1);
			 SMA1X.Name = "SMA1";
			 FormulaData SMA2X = MA(Price, N2);
			 SMA2X.Name = "SMA2";
			 FormulaData SMA3X = MA(Price, N3);
			 SMA3X.Name = "SMA3";
			 FormulaData SMA4X = MA(Price, N4);
			 SMA4X.Name = "SMA4";
			 FormulaData SMA5X = MA(Price, N5);
			 SMA5X.Name = "SMA5";
			 // In C# the relational operators bind tighter than &, so each condition reads as a
			 // chain of pairwise comparisons joined by &. The chain holds only when all four
			 // comparisons hold, which fixes one strict order of all five averages. Here the order
			 // is 1 > 2 > 3 > 4 > 5, e.g. 105, 104, 103, 102, 101, which scores 10.
			 FormulaData P10 = IF(SMA1X > SMA2X & SMA2X > SMA3X & SMA3X > SMA4X & SMA4X > SMA5X, 10, 0);
			 P10.Name = "P10";
			 // The four score-9 orderings are exactly the adjacent swaps of the top ordering: 9A
			 // swaps 4 and 5, 9B swaps 2 and 3, 9C swaps 1 and 2, and 9D swaps 3 and 4.
			 FormulaData Con9A = IF(SMA1X > SMA2X & SMA2X > SMA3X & SMA3X > SMA5X & SMA5X > SMA4X, 9, 0);
			 Con9A.Name = "Con9A";
			 FormulaData Con9B = IF(SMA1X > SMA3X & SMA3X > SMA2X & SMA2X > SMA4X & SMA4X > SMA5X, 9, 0);
			 Con9B.Name = "Con9B";
			 FormulaData Con9C = IF(SMA2X > SMA1X & SMA1X > SMA3X & SMA3X > SMA4X & SMA4X > SMA5X, 9, 0);
			 Con9C.Name = "Con9C";
			 FormulaData Con9D = IF(SMA1X > SMA2X & SMA2X > SMA4X & SMA4X > SMA3X & SMA3X > SMA5X, 9, 0);
			 Con9D.Name = "Con9D";
			 // The four orderings are distinct strict orders and cannot hold together, so P9 is
			 // either 9 or 0 on any bar, never 18 or more.
			 FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
			 P9.Name = "P9";
			 // Each score-8 ordering is two swaps away from the top ordering. For example, 8A is 1
			 // > 3 > 2 > 5 > 4, which swaps 2 with 3 and 4 with 5.
			 FormulaData Con8A = IF(SMA1X > SMA3X & SMA3X > SMA2X & SMA2X > SMA5X & SMA5X > SMA4X, 8, 0);
			 Con8A.Name = "Con8A";
			 FormulaData Con8B = IF(SMA2X > SMA1X & SMA1X > SMA3X & SMA3X > SMA5X & SMA5X > SMA4X, 8, 0);
			 Con8B.Name = "Con8B";
			 FormulaData Con8C = IF(SMA2X > SMA1X & SMA1X > SMA4X & SMA4X > SMA3X & SMA3X > SMA5X, 8, 0);
			 Con8C.Name = "Con8C";
			 // The three orderings 13254, 21354 and 21435 are distinct, so P8 is 8 or 0.
			 FormulaData P8 = Con8A + Con8B + Con8C;
			 P8.Name = "P8";
			 // From here down to P1, each group lists orderings that drift further from 1 > 2 > 3
			 // > 4 > 5. Every condition yields its group's score or 0, and the group's sum adds
			 // those values.
			 FormulaData Con7A = IF(SMA1X > SMA2X & SMA2X > SMA5X & SMA5X > SMA3X & SMA3X > SMA4X, 7, 0);
			 Con7A.Name = "Con7A";
			 FormulaData Con7B = IF(SMA2X > SMA3X & SMA3X > SMA1X & SMA1X > SMA4X & SMA4X > SMA5X, 7, 0);
			 Con7B.Name = "Con7B";
			 FormulaData Con7C = IF(SMA3X > SMA1X & SMA1X > SMA2X & SMA2X > SMA4X & SMA4X > SMA5X, 7, 0);
			 Con7C.Name = "Con7C";
			 FormulaData Con7D = IF(SMA1X > SMA2X & SMA2X > SMA4X & SMA4X > SMA5X & SMA5X > SMA3X, 7, 0);
			 Con7D.Name = "Con7D";
			 FormulaData Con7E = IF(SMA1X > SMA3X & SMA3X > SMA4X & SMA4X > SMA2X & SMA2X > SMA5X, 7, 0);
			 Con7E.Name = "Con7E";
			 FormulaData Con7F = IF(SMA1X > SMA4X & SMA4X > SMA2X & SMA2X > SMA3X & SMA3X > SMA5X, 7, 0);
			 Con7F.Name = "Con7F";
			 FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
			 P7.Name = "P7";
			 FormulaData Con6A = IF(SMA2X > SMA1X & SMA1X > SMA5X & SMA5X > SMA3X & SMA3X > SMA4X, 6, 0);
			 Con6A.Name = "Con6A";
			 FormulaData Con6B = IF(SMA2X > SMA3X & SMA3X > SMA1X & SMA1X > SMA5X & SMA5X > SMA4X, 6, 0);
			 Con6B.Name = "Con6B";
			 FormulaData Con6C = IF(SMA3X > SMA1X & SMA1X > SMA2X & SMA2X > SMA5X & SMA5X > SMA4X, 6, 0);
			 Con6C.Name = "Con6C";
			 FormulaData Con6D = IF(SMA3X > SMA2X & SMA2X > SMA1X & SMA1X > SMA4X & SMA4X > SMA5X, 6, 0);
			 Con6D.Name = "Con6D";
			 FormulaData Con6E = IF(SMA1X > SMA2X & SMA2X > SMA5X & SMA5X > SMA4X & SMA4X > SMA3X, 6, 0);
			 Con6E.Name = "Con6E";
			 FormulaData Con6F = IF(SMA1X > SMA4X & SMA4X > SMA3X & SMA3X > SMA2X & SMA2X > SMA5X, 6, 0);
			 Con6F.Name = "Con6F";
			 FormulaData Con6G = IF(SMA2X > SMA1X & SMA1X > SMA4X & SMA4X > SMA5X & SMA5X > SMA3X, 6, 0);
			 Con6G.Name = "Con6G";
			 FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
			 P6.Name = "P6";
			 FormulaData Con5A = IF(SMA1X > SMA3X & SMA3X > SMA5X & SMA5X > SMA2X & SMA2X > SMA4X, 5, 0);
			 Con5A.Name = "Con5A";
			 FormulaData Con5B = IF(SMA3X > SMA2X & SMA2X > SMA1X & SMA1X > SMA5X & SMA5X > SMA4X, 5, 0);
			 Con5B.Name = "Con5B";
			 FormulaData Con5C = IF(SMA2X > SMA1X & SMA1X > SMA5X & SMA5X > SMA4X & SMA4X > SMA3X, 5, 0);
			 Con5C.Name = "Con5C";
			 FormulaData Con5D = IF(SMA3X > SMA1X & SMA1X > SMA4X & SMA4X > SMA2X & SMA2X > SMA5X, 5, 0);
			 Con5D.Name = "Con5D";
			 FormulaData Con5E = IF(SMA1X > SMA4X & SMA4X > SMA2X & SMA2X > SMA5X & SMA5X > SMA3X, 5, 0);
			 Con5E.Name = "Con5E";
			 FormulaData Con5F = IF(SMA2X > SMA4X & SMA4X > SMA1X & SMA1X > SMA3X & SMA3X > SMA5X, 5, 0);
			 Con5F.Name = "Con5F";
			 FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
			 P5.Name = "P5";
			 FormulaData Con4A = IF(SMA1X > SMA5X & SMA5X > SMA2X & SMA2X > SMA3X & SMA3X > SMA4X, 4, 0);
			 Con4A.Name = "Con4A";
			 FormulaData Con4B = IF(SMA1X > SMA3X & SMA3X > SMA4X & SMA4X > SMA5X & SMA5X > SMA2X, 4, 0);
			 Con4B.Name = "Con4B";
			 FormulaData Con4C = IF(SMA2X > SMA3X & SMA3X > SMA4X & SMA4X > SMA1X & SMA1X > SMA5X, 4, 0);
			 Con4C.Name = "Con4C";
			 FormulaData Con4D = IF(SMA4X > SMA1X & SMA1X > SMA2X & SMA2X > SMA3X & SMA3X > SMA5X, 4, 0);
			 Con4D.Name = "Con4D";
			 FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
			 P4.Name = "P4";
			 FormulaData Con3A = IF(SMA1X > SMA5X & SMA5X > SMA3X & SMA3X > SMA2X & SMA2X > SMA4X, 3, 0);
			 Con3A.Name = "Con3A";
			 FormulaData Con3B = IF(SMA3X > SMA1X & SMA1X > SMA5X & SMA5X > SMA2X & SMA2X > SMA4X, 3, 0);
			 Con3B.Name = "Con3B";
			 FormulaData Con3C = IF(SMA1X > SMA5X & SMA5X > SMA2X & SMA2X > SMA4X & SMA4X > SMA3X, 3, 0);
			 Con3C.Name = "Con3C";
			 FormulaData Con3D = IF(SMA1X > SMA3X & SMA3X > SMA5X & SMA5X > SMA4X & SMA4X > SMA2X, 3, 0);
			 Con3D.Name = "Con3D";
			 FormulaData Con3E = IF(SMA3X > SMA2X & SMA2X > SMA4X & SMA4X > SMA1X & SMA1X > SMA5X, 3, 0);
			 Con3E.Name = "Con3E";
			 FormulaData Con3F = IF(SMA1X > SMA4X & SMA4X > SMA3X & SMA3X > SMA5X & SMA5X > SMA2X, 3, 0);
			 Con3F.Name = "Con3F";
			 FormulaData Con3G = IF(SMA2X > SMA4X & SMA4X > SMA1X & SMA1X > SMA5X & SMA5X > SMA3X, 3, 0);
			 Con3G.Name = "Con3G";
			 FormulaData Con3H = IF(SMA2X > SMA4X & SMA4X > SMA3X & SMA3X > SMA1X & SMA1X > SMA5X, 3, 0);
			 Con3H.Name = "Con3H";
			 FormulaData Con3I = IF(SMA4X > SMA1X & SMA1X > SMA3X & SMA3X > SMA2X & SMA2X > SMA5X, 3, 0);
			 Con3I.Name = "Con3I";
			 FormulaData Con3J = IF(SMA4X > SMA2X & SMA2X > SMA1X & SMA1X > SMA3X & SMA3X > SMA5X, 3, 0);
			 Con3J.Name = "Con3J";
			 // P3 sums ten conditions of 3 or 0. If a new ordering is added to any group, check
			 // that it does not already appear elsewhere, or that ordering would add two scores.
			 FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
			 P3.Name = "P3";
			 FormulaData Con2A = IF(SMA2X > SMA5X & SMA5X > SMA1X & SMA1X > SMA3X & SMA3X > SMA4X, 2, 0);
			 Con2A.Name = "Con2A";
			 FormulaData Con2B = IF(SMA2X > SMA3X & SMA3X > SMA5X & SMA5X > SMA1X & SMA1X > SMA4X, 2, 0);
			 Con2B.Name = "Con2B";
			 FormulaData Con2C = IF(SMA3X > SMA1X & SMA1X > SMA4X & SMA4X > SMA5X & SMA5X > SMA2X, 2, 0);
			 Con2C.Name = "Con2C";
			 FormulaData Con2D = IF(SMA1X > SMA4X & SMA4X > SMA5X & SMA5X > SMA2X & SMA2X > SMA3X, 2, 0);
			 Con2D.Name = "Con2D";
			 FormulaData Con2E = IF(SMA3X > SMA4X & SMA4X > SMA1X & SMA1X > SMA2X & SMA2X > SMA5X, 2, 0);
			 Con2E.Name = "Con2E";
			 FormulaData Con2F = IF(SMA4X > SMA1X & SMA1X > SMA2X & SMA2X > SMA5X & SMA5X > SMA3X, 2, 0);
			 Con2F.Name = "Con2F";
			 FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
			 P2.Name = "P2";
			 FormulaData Con1A = IF(SMA3X > SMA2X & SMA2X > SMA5X & SMA5X > SMA1X & SMA1X > SMA4X, 1, 0);
			 Con1A.Name = "Con1A";
			 FormulaData Con1B = IF(SMA1X > SMA5X & SMA5X > SMA3X & SMA3X > SMA4X & SMA4X > SMA2X, 1, 0);
			 Con1B.Name = "Con1B";
			 FormulaData Con1C = IF(SMA2X > SMA5X & SMA5X > SMA1X & SMA1X > SMA4X & SMA4X > SMA3X, 1, 0);
			 Con1C.Name = "Con1C";
			 FormulaData Con1D = IF(SMA3X > SMA1X & SMA1X > SMA5X & SMA5X > SMA4X & SMA4X > SMA2X, 1, 0);
			 Con1D.Name = "Con1D";
			 FormulaData Con1E = IF(SMA1X > SMA5X & SMA5X > SMA4X & SMA4X > SMA2X & SMA2X > SMA3X, 1, 0);
			 Con1E.Name = "Con1E";
			 FormulaData Con1F = IF(SMA1X > SMA4X & SMA4X > SMA5X & SMA5X > SMA3X & SMA3X > SMA2X, 1, 0);
			 Con1F.Name = "Con1F";
			 FormulaData Con1G = IF(SMA3X > SMA4X & SMA4X > SMA2X & SMA2X > SMA1X & SMA1X > SMA5X, 1, 0);
			 Con1G.Name = "Con1G";
			 FormulaData Con1H = IF(SMA4X > SMA2X & SMA2X > SMA1X & SMA1X > SMA5X & SMA5X > SMA3X, 1, 0);
			 Con1H.Name = "Con1H";
			 FormulaData Con1I = IF(SMA4X > SMA2X & SMA2X > SMA3X & SMA3X > SMA1X & SMA1X > SMA5X, 1, 0);
			 Con1I.Name = "Con1I";
			 FormulaData Con1J = IF(SMA4X > SMA3X & SMA3X > SMA1X & SMA1X > SMA2X & SMA2X > SMA5X, 1, 0);
			 Con1J.Name = "Con1J";
			 FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
			 P1.Name = "P1";
			 // The negative groups score orderings in which the longer-period averages sit higher,
			 // down to -10. ConM1A, for example, is 5 > 1 > 3 > 2 > 4.
			 FormulaData ConM1A = IF(SMA5X > SMA1X & SMA1X > SMA3X & SMA3X > SMA2X & SMA2X > SMA4X, -1, 0);
			 ConM1A.Name = "ConM1A";
			 FormulaData ConM1B = IF(SMA5X > SMA2X & SMA2X > SMA1X & SMA1X > SMA3X & SMA3X > SMA4X, -1, 0);
			 ConM1B.Name = "ConM1B";
			 FormulaData ConM1C = IF(SMA3X > SMA5X & SMA5X > SMA1X & SMA1X > SMA2X & SMA2X > SMA4X, -1, 0);
			 ConM1C.Name = "ConM1C";
			 FormulaData ConM1D = IF(SMA5X > SMA1X & SMA1X > SMA2X & SMA2X > SMA4X & SMA4X > SMA3X, -1, 0);
			 ConM1D.Name = "ConM1D";
			 FormulaData ConM1E = IF(SMA2X > SMA3X & SMA3X > SMA5X & SMA5X > SMA4X & SMA4X > SMA1X, -1, 0);
			 ConM1E.Name = "ConM1E";
			 FormulaData ConM1F = IF(SMA3X > SMA2X & SMA2X > SMA4X & SMA4X > SMA5X & SMA5X > SMA1X, -1, 0);
			 ConM1F.Name = "ConM1F";
			 FormulaData ConM1G = IF(SMA2X > SMA4X & SMA4X > SMA5X & SMA5X > SMA1X & SMA1X > SMA3X, -1, 0);
			 ConM1G.Name = "ConM1G";
			 FormulaData ConM1H = IF(SMA2X > SMA4X & SMA4X > SMA3X & SMA3X > SMA5X & SMA5X > SMA1X, -1, 0);
			 ConM1H.Name = "ConM1H";
			 FormulaData ConM1I = IF(SMA3X > SMA4X & SMA4X > SMA1X & SMA1X > SMA5X & SMA5X > SMA2X, -1, 0);
			 ConM1I.Name = "ConM1I";
			 FormulaData ConM1J = IF(SMA4X > SMA1X & SMA1X > SMA5X & SMA5X > SMA2X & SMA2X > SMA3X, -1, 0);
			 ConM1J.Name = "ConM1J";
			 FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
			 M1.Name = "M1";
			 FormulaData ConM2A = IF(SMA5X > SMA2X & SMA2X > SMA1X & SMA1X > SMA4X & SMA4X > SMA3X, -2, 0);
			 ConM2A.Name = "ConM2A";
			 FormulaData ConM2B = IF(SMA3X > SMA5X & SMA5X > SMA2X & SMA2X > SMA1X & SMA1X > SMA4X, -2, 0);
			 ConM2B.Name = "ConM2B";
			 FormulaData ConM2C = IF(SMA3X > SMA2X & SMA2X > SMA5X & SMA5X > SMA4X & SMA4X > SMA1X, -2, 0);
			 ConM2C.Name = "ConM2C";
			 FormulaData ConM2D = IF(SMA2X > SMA5X & SMA5X > SMA4X & SMA4X > SMA1X & SMA1X > SMA3X, -2, 0);
			 ConM2D.Name = "ConM2D";
			 FormulaData ConM2E = IF(SMA4X > SMA1X & SMA1X > SMA5X & SMA5X > SMA3X & SMA3X > SMA2X, -2, 0);
			 ConM2E.Name = "ConM2E";
			 FormulaData ConM2F = IF(SMA4X > SMA3X & SMA3X > SMA1X & SMA1X > SMA5X & SMA5X > SMA2X, -2, 0);
			 ConM2F.Name = "ConM2F";
			 FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
			 M2.Name = "M2";
			 FormulaData ConM3A = IF(SMA5X > SMA2X & SMA2X > SMA3X & SMA3X > SMA1X & SMA1X > SMA4X, -3, 0);
			 ConM3A.Name = "ConM3A";
			 FormulaData ConM3B = IF(SMA5X > SMA3X & SMA3X > SMA1X & SMA1X > SMA2X & SMA2X > SMA4X, -3, 0);
			 ConM3B.Name = "ConM3B";
			 FormulaData ConM3C = IF(SMA5X > SMA1X & SMA1X > SMA3X & SMA3X > SMA4X & SMA4X > SMA2X, -3, 0);
			 ConM3C.Name = "ConM3C";
			 FormulaData ConM3D = IF(SMA2X > SMA5X & SMA5X > SMA3X & SMA3X > SMA4X & SMA4X > SMA1X, -3, 0);
			 ConM3D.Name = "ConM3D";
			 FormulaData ConM3E = IF(SMA3X > SMA5X & SMA5X > SMA1X & SMA1X > SMA4X & SMA4X > SMA2X, -3, 0);
			 ConM3E.Name = "ConM3E";
			 FormulaData ConM3F = IF(SMA5X > SMA1X & SMA1X > SMA4X & SMA4X > SMA2X & SMA2X > SMA3X, -3, 0);
			 ConM3F.Name = "ConM3F";
			 FormulaData ConM3G = IF(SMA2X > SMA4X & SMA4X > SMA5X & SMA5X > SMA3X & SMA3X > SMA1X, -3, 0);
			 ConM3G.Name = "ConM3G";
			 FormulaData ConM3H = IF(SMA3X > SMA4X & SMA4X > SMA2X & SMA2X > SMA5X & SMA5X > SMA1X, -3, 0);
			 ConM3H.Name = "ConM3H";
			 FormulaData ConM3I = IF(SMA4X > SMA2X & SMA2X > SMA5X & SMA5X > SMA1X & SMA1X > SMA3X, -3, 0);
			 ConM3I.Name = "ConM3I";
			 FormulaData ConM3J = IF(SMA4X > SMA2X & SMA2X > SMA3X & SMA3X > SMA5X & SMA5X > SMA1X, -3, 0);
			 ConM3J.Name = "ConM3J";
			 FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
			 M3.Name = "M3";
			 FormulaData ConM4A = IF(SMA5X > SMA3X & SMA3X > SMA2X & SMA2X > SMA1X & SMA1X > SMA4X, -4, 0);
			 ConM4A.Name = "ConM4A";
			 FormulaData ConM4B = IF(SMA5X > SMA1X & SMA1X > SMA4X & SMA4X > SMA3X & SMA3X > SMA2X, -4, 0);
			 ConM4B.Name = "ConM4B";
			 FormulaData ConM4C = IF(SMA2X > SMA5X & SMA5X > SMA4X & SMA4X > SMA3X & SMA3X > SMA1X, -4, 0);
			 ConM4C.Name = "ConM4C";
			 FormulaData ConM4D = IF(SMA4X > SMA3X & SMA3X > SMA2X & SMA2X > SMA5X & SMA5X > SMA1X, -4, 0);
			 ConM4D.Name = "ConM4D";
			 FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
			 M4.Name = "M4";
			 FormulaData ConM5A = IF(SMA5X > SMA3X & SMA3X > SMA1X & SMA1X > SMA4X & SMA4X > SMA2X, -5, 0);
			 ConM5A.Name = "ConM5A";
			 FormulaData ConM5B = IF(SMA3X > SMA5X & SMA5X > SMA2X & SMA2X > SMA4X & SMA4X > SMA1X, -5, 0);
			 ConM5B.Name = "ConM5B";
			 FormulaData ConM5C = IF(SMA5X > SMA2X & SMA2X > SMA4X & SMA4X > SMA1X & SMA1X > SMA3X, -5, 0);
			 ConM5C.Name = "ConM5C";
			 FormulaData ConM5D = IF(SMA3X > SMA4X & SMA4X > SMA5X & SMA5X > SMA1X & SMA1X > SMA2X, -5, 0);
			 ConM5D.Name = "ConM5D";
			 FormulaData ConM5E = IF(SMA4X > SMA5X & SMA5X > SMA1X & SMA1X > SMA2X & SMA2X > SMA3X, -5, 0);
			 ConM5E.Name = "ConM5E";
			 FormulaData ConM5F = IF(SMA4X > SMA2X & SMA2X > SMA5X & SMA5X > SMA3X & SMA3X > SMA1X, -5, 0);
			 ConM5F.Name = "ConM5F";
			 FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
			 M5.Name = "M5";
			 FormulaData ConM6A = IF(SMA5X > SMA2X & SMA2X > SMA3X & SMA3X > SMA4X & SMA4X > SMA1X, -6, 0);
			 ConM6A.Name = "ConM6A";
			 FormulaData ConM6B = IF(SMA3X > SMA5X & SMA5X > SMA4X & SMA4X > SMA1X & SMA1X > SMA2X, -6, 0);
			 ConM6B.Name = "ConM6B";
			 FormulaData ConM6C = IF(SMA3X > SMA4X & SMA4X > SMA5X & SMA5X > SMA2X & SMA2X > SMA1X, -6, 0);
			 ConM6C.Name = "ConM6C";
			 FormulaData ConM6D = IF(SMA5X > SMA4X & SMA4X > SMA1X & SMA1X > SMA2X & SMA2X > SMA3X, -6, 0);
			 ConM6D.Name = "ConM6D";
			 FormulaData ConM6E = IF(SMA4X > SMA5X & SMA5X > SMA1X & SMA1X > SMA3X & SMA3X > SMA2X, -6, 0);
			 ConM6E.Name = "ConM6E";
			 FormulaData ConM6F = IF(SMA4X > SMA5X & SMA5X > SMA2X & SMA2X > SMA1X & SMA1X > SMA3X, -6, 0);
			 ConM6F.Name = "ConM6F";
			 FormulaData ConM6G = IF(SMA4X > SMA3X & SMA3X > SMA5X & SMA5X > SMA1X & SMA1X > SMA2X, -6, 0);
			 ConM6G.Name = "ConM6G";
			 FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
			 M6.Name = "M6";
			 FormulaData ConM7A = IF(SMA5X > SMA3X & SMA3X > SMA2X & SMA2X > SMA4X & SMA4X > SMA1X, -7, 0);
			 ConM7A.Name = "ConM7A";
			 FormulaData ConM7B = IF(SMA5X > SMA2X & SMA2X > SMA4X & SMA4X > SMA3X & SMA3X > SMA1X, -7, 0);
			 ConM7B.Name = "ConM7B";
			 FormulaData ConM7C = IF(SMA3X > SMA5X & SMA5X > SMA4X & SMA4X > SMA2X & SMA2X > SMA1X, -7, 0);
			 ConM7C.Name = "ConM7C";
			 FormulaData ConM7D = IF(SMA5X > SMA4X & SMA4X > SMA1X & SMA1X > SMA3X & SMA3X > SMA2X, -7, 0);
			 ConM7D.Name = "ConM7D";
			 FormulaData ConM7E = IF(SMA5X > SMA4X & SMA4X > SMA2X & SMA2X > SMA1X & SMA1X > SMA3X, -7, 0);
			 ConM7E.Name = "ConM7E";
			 FormulaData ConM7F = IF(SMA4X > SMA3X & SMA3X > SMA5X & SMA5X > SMA2X & SMA2X > SMA1X, -7, 0);
			 ConM7F.Name = "ConM7F";
			 FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
			 M7.Name = "M7";
			 FormulaData ConM8A = IF(SMA5X > SMA3X & SMA3X > SMA4X & SMA4X > SMA1X & SMA1X > SMA2X, -8, 0);
			 ConM8A.Name = "ConM8A";
			 FormulaData ConM8B = IF(SMA4X > SMA5X & SMA5X > SMA2X & SMA2X > SMA3X & SMA3X > SMA1X, -8, 0);
			 ConM8B.Name = "ConM8B";
			 FormulaData ConM8C = IF(SMA4X > SMA5X & SMA5X > SMA3X & SMA3X > SMA1X & SMA1X > SMA2X, -8, 0);
			 ConM8C.Name = "ConM8C";
			 FormulaData M8 = ConM8A + ConM8B + ConM8C;
			 M8.Name = "M8";
			 // The score -9 orderings are the mirrors of the score 9 orderings. ConM9D, 4 > 5 > 3
			 // > 2 > 1, is the reverse of Con9A.
			 FormulaData ConM9A = IF(SMA5X > SMA3X & SMA3X > SMA4X & SMA4X > SMA2X & SMA2X > SMA1X, -9, 0);
			 ConM9A.Name = "ConM9A";
			 FormulaData ConM9B = IF(SMA5X > SMA4X & SMA4X > SMA2X & SMA2X > SMA3X & SMA3X > SMA1X, -9, 0);
			 ConM9B.Name = "ConM9B";
			 FormulaData ConM9C = IF(SMA5X > SMA4X & SMA4X > SMA3X & SMA3X > SMA1X & SMA1X > SMA2X, -9, 0);
			 ConM9C.Name = "ConM9C";
			 FormulaData ConM9D = IF(SMA4X > SMA5X & SMA5X > SMA3X & SMA3X > SMA2X & SMA2X > SMA1X, -9, 0);
			 ConM9D.Name = "ConM9D";
			 FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
			 M9.Name = "M9";
			 // M10 is the exact reverse of P10: every longer average sits above every shorter one.
			 FormulaData M10 = IF(SMA5X > SMA4X & SMA4X > SMA3X & SMA3X > SMA2X & SMA2X > SMA1X, -10, 0);
			 M10.Name = "M10";
			 // Every term demands strict inequalities between all five averages. A tie between any
			 // two averages therefore fails every test, and so does an ordering that appears in no
			 // group; either way Total is 0. If only 1 > 2 > 3 > 4 > 5 holds, Total is 10. The
			 // band lines below test only Total > 0, so a zero Total is handled like a negative
			 // one there.
			 FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
			 Total.Name = "Total";
			 Total.SetAttrs("Width2,  ColorBlack");
			 // HHV(H,2) - LLV(L,2) is the span of the current and previous bar together. For
			 // example, highs 12 and 13 with lows 9 and 10 give 4. AVTR is the 20-bar average of
			 // that span.
			 FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
			 AVTR.Name = "AVTR";
			 // Standard deviation of the same two-bar span over 20 bars. It is never negative,
			 // which keeps the six lines below in a fixed order.
			 FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
			 SD.Name = "SD";
			 // Val6 lies farthest from price. When Total > 0 it is the highest value over 20 bars
			 // of H - AVTR - 4*SD, so it sits below the highs. Otherwise it is the lowest value
			 // over 20 bars of L + AVTR + 4*SD, so it sits above the lows. A zero Total takes the
			 // second branch.
			 FormulaData Val6 = IF (Total > 0, HHV(H - AVTR - 4*SD, 20), LLV(L + AVTR + 4*SD, 20));
			 Val6.Name = "Val6";
			 Val6.SetAttrs("crossdot");
			 // Val5 to Val2 step the SD multiple down from 3 to 0. Each step moves its line one SD
			 // closer to price.
			 FormulaData Val5 = IF (Total > 0, HHV(H - AVTR - 3*SD, 20), LLV(L + AVTR + 3*SD, 20));
			 Val5.Name = "Val5";
			 Val5.SetAttrs("crossdot");
			 FormulaData Val4 = IF (Total > 0, HHV(H - AVTR - 2*SD, 20), LLV(L + AVTR + 2*SD, 20));
			 Val4.Name = "Val4";
			 Val4.SetAttrs("crossdot");
			 FormulaData Val3 = IF (Total > 0, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20));
			 Val3.Name = "Val3";
			 Val3.SetAttrs("crossdot");
			 FormulaData Val2 = IF (Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20));
			 Val2.Name = "Val2";
			 Val2.SetAttrs("crossdot");
			 // Val1 reverses the sign of SD, so it sits closest to price. Take H=100, AVTR=2 and
			 // SD=0.5 held for 20 bars with Total > 0: Val1 to Val6 are 98.5, 98, 97.5, 97, 96.5
			 // and 96. With L=90 and Total <= 0, the same settings give 91.5, 92, 92.5, 93, 93.5
			 // and 94.
			 FormulaData Val1 = IF (Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20));
			 Val1.Name = "Val1";
			 Val1.SetAttrs("crossdot");
			 // Each FILLRGN fills between two lines on bars where its condition holds. r1 to r5
			 // pair neighbouring lines from Val1 to Val6, so together they cover that span without
			 // gaps when Total is positive.
			 FormulaData r1 = FILLRGN (Total > 0, Val1, Val2);
			 r1.SetAttrs("ExtendLR,Brush#5000FFFF");
			 FormulaData r2 = FILLRGN (Total > 0, Val2, Val3);
			 r2.SetAttrs("ExtendLR,Brush#50C0C0C0");
			 FormulaData r3 = FILLRGN (Total > 0, Val3, Val4);
			 r3.SetAttrs("ExtendLR,Brush#50FFFF00");
			 FormulaData r4 = FILLRGN (Total > 0, Val4, Val5);
			 r4.SetAttrs("ExtendLR,Brush#50ADFF2F");
			 FormulaData r5 = FILLRGN (Total > 0, Val5, Val6);
			 r5.SetAttrs("ExtendLR,Brush#35FF0000");
			 // r6 to r10 repeat the same line pairs under Total < 0, each with its own brush
			 // string. A bar with Total exactly 0 gets no fill from either set, even though its
			 // Val lines take the LLV branch.
			 FormulaData r6 = FILLRGN (Total < 0, Val1, Val2);
			 r6.SetAttrs("ExtendLR,Brush#8500FFFF");
			 FormulaData r7 = FILLRGN (Total < 0, Val2, Val3);
			 r7.SetAttrs("ExtendLR,Brush#85C0C0C0");
			 FormulaData r8 = FILLRGN (Total < 0, Val3, Val4);
			 r8.SetAttrs("ExtendLR,Brush#85FFFF00");
			 FormulaData r9 = FILLRGN (Total < 0, Val4, Val5);
			 r9.SetAttrs("ExtendLR,Brush#85ADFF2F");
			 FormulaData r10 = FILLRGN (Total < 0, Val5, Val6);
			 r10.SetAttrs("ExtendLR,Brush#85FF0000");
			 
			// Only the ten fill regions are packaged, in the order r1 to r10, so the positive-side
			// bands come first.
			return new FormulaPackage(r1,r2,r3,r4,r5,r6,r7,r8,r9,r10, "");
            
        }

        /// <summary>
        /// Display name of the formula. The class name is not used for this.
        /// </summary>
        public override string LongName
        {
            get { return "Dev Stop"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
