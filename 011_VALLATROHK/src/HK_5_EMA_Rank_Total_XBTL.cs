/*
 * Scores how five exponential moving averages of each bar's mean price are stacked, and signals
 * when that score falls below a threshold. Run averages open, high, low and close, smooths that
 * series with EMA at the periods N1 to N5, then tests the five results against fixed strict
 * orderings, each worth a score from +10 down to -10. Orderings that share a score are added into
 * a group series, the twenty groups are added into Total, and CROSSBELOW of Total against TL is
 * the only series returned. The periods and TL come from the instance fields as they stand when
 * Run executes.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the HK category. The O, H, L and C series and the EMA, IF and CROSSBELOW
    /// helpers used in Run are not declared here, so they come from FormulaBase.
    /// </summary>
    [UserCategory("HK")]
    public class HK_5_EMA_Rank_Total_XBTL : FormulaBase
    {
        
        /// <summary>
        /// EMA periods for the five smoothed series, read by Run. They start at 0 here. The
        /// constructor registers parameters under the same names, with second arguments 3, 5, 8, 13
        /// and 21.
        /// </summary>
        public double N1 = 0;
        public double N2 = 0;
        public double N3 = 0;
        public double N4 = 0;
        public double N5 = 0;
		/// <summary>
		/// Threshold for the final CROSSBELOW. Total only takes whole-number scores, so TL decides
		/// which scores count as below; with TL 0, a step from +1 to -1 passes it.
		/// </summary>
		public double TL = 0;

        /// <summary>
        /// Registers the six user parameters and does no calculation. Each registered name matches
        /// a public field that Run reads.
        /// </summary>
        public HK_5_EMA_Rank_Total_XBTL()
        {
            // The second arguments rise from 3 for N1 to 21 for N5. At those settings SMA1 has the
            // shortest period and follows price most closely, so the +10 ordering puts the fastest
            // average on top.
            AddParam("N1", "3", "0", "100", "", FormulaParamType.Int);
            AddParam("N2", "5", "0", "200", "", FormulaParamType.Int);
            AddParam("N3", "8", "0", "300", "", FormulaParamType.Int);
            AddParam("N4", "13", "0", "400", "", FormulaParamType.Int);
            AddParam("N5", "21", "0", "300", "", FormulaParamType.Int);
            // TL is registered with 0 as its second argument, which separates positive Total
            // scores from negative ones.
            AddParam("TL", "0", "-9.5", "9.5", "", FormulaParamType.Int);
        }

        /// <summary>
        /// Builds every series for the bars DP supplies and returns a package that holds only
        /// Event. The price average, the five averages, the per-ordering conditions, the group sums
        /// and Total are all intermediate.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {

			// Stored before any price series is used, so the O, H, L and C reads on the next line
			// refer to this call's data.
			DataProvider = DP;
            // Mean of open, high, low and close. For a bar of 10, 12, 9 and 11 this gives 42 / 4 =
            // 10.5. The 4d literal is a double, so the division is floating point.
            FormulaData C1 = (O + H + L + C)/4d; C1.Name="Price";

            // Despite the SMA names, all five series are EMAs of C1, at periods N1 to N5. The
            // scoring below uses only their relative order on each bar, never how far apart they
            // are.
            FormulaData SMA1 = FormulaBase.EMA(C1, N1); SMA1.Name="SMA1";
			FormulaData SMA2 = FormulaBase.EMA(C1, N2); SMA2.Name="SMA2";
            FormulaData SMA3 = FormulaBase.EMA(C1, N3); SMA3.Name="SMA3";
            FormulaData SMA4 = FormulaBase.EMA(C1, N4); SMA4.Name="SMA4";
            FormulaData SMA5 = FormulaBase.EMA(C1, N5); SMA5.Name="SMA5";


            // Top score: the averages strictly descending from SMA1 to SMA5. Every comparison in
            // the file is strict. If any two averages are equal, no chain of four strict steps
            // over all five can hold, so every condition is 0 and Total is 0.
            FormulaData P10 = FormulaBase.IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5),10d,0d); P10.Name="P10";

            // Each Con entry is one full ordering of the five averages, written as a chain of four
            // strict comparisons. IF gives the score on bars where the chain holds and 0
            // elsewhere. Each 9-point ordering differs from the top one by swapping one adjacent
            // pair; in Con9C, for example, SMA2 sits above SMA1.
            FormulaData Con9A = FormulaBase.IF( (SMA1>SMA2)&(SMA2>SMA3)&(SMA3>SMA5)&(SMA5>SMA4),9d,0d); Con9A.Name="Con9A";
            FormulaData Con9B = FormulaBase.IF((SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA5),9d,0d); Con9B.Name="Con9B";
            FormulaData Con9C = FormulaBase.IF( (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 9d, 0d); Con9C.Name="Con9C";
            FormulaData Con9D = FormulaBase.IF((SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA5),9d,0d); Con9D.Name="Con9D";

            // The four orderings here are distinct. On distinct values only one of them can hold
            // on a bar, so adding them yields 9 or 0 and never 18.
            FormulaData P9 = Con9A+Con9B+Con9C+Con9D; P9.Name="P9";

            // The chains from here on drop the parentheses. In C#, > binds tighter than &, so SMA1
            // > SMA3 & SMA3 > SMA2 still reads as (SMA1 > SMA3) & (SMA3 > SMA2), the same form as
            // the lines above.
            FormulaData Con8A = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8d, 0d); Con8A.Name="Con8A";
            FormulaData Con8B = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8d, 0d); Con8B.Name="Con8B";
            FormulaData Con8C = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8d, 0d); Con8C.Name="Con8C";

            // Same pattern as P9, with three orderings worth 8 each.
            FormulaData P8 = Con8A+Con8B+Con8C; P8.Name="P8";

            FormulaData Con7A = FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7d, 0d); Con7A.Name="Con7A";
            FormulaData Con7B = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7d, 0d); Con7B.Name="Con7B";
            FormulaData Con7C = FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7d, 0d); Con7C.Name="Con7C";
            FormulaData Con7D = FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7d, 0d); Con7D.Name="Con7D";
            FormulaData Con7E = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7d, 0d); Con7E.Name="Con7E";
            FormulaData Con7F = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7d, 0d); Con7F.Name="Con7F";

            // Six orderings worth 7. Group sizes differ from score to score; only the listed
            // chains decide which orderings earn a score.
            FormulaData P7 = Con7A+Con7B+Con7C+Con7D+Con7E+Con7F; P7.Name="P7";

            FormulaData Con6A = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6d, 0d); Con6A.Name="Con6A";
            FormulaData Con6B = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6d, 0d); Con6B.Name="Con6B";
            FormulaData Con6C = FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6d, 0d); Con6C.Name="Con6C";
            FormulaData Con6D = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6d, 0d); Con6D.Name="Con6D";
            FormulaData Con6E = FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6d, 0d); Con6E.Name="Con6E";
            FormulaData Con6F = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6d, 0d); Con6F.Name="Con6F";
            FormulaData Con6G = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6d, 0d); Con6G.Name="Con6G";

            // Seven orderings worth 6, added the same way. Reordering the additions changes
            // nothing, since Total adds every group anyway.
            FormulaData P6 = Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G; P6.Name="P6";

            FormulaData Con5A = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5d, 0d); Con5A.Name="Con5A";
            FormulaData Con5B = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5d, 0d); Con5B.Name="Con5B";
            FormulaData Con5C = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5d, 0d); Con5C.Name="Con5C";
            FormulaData Con5D = FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5d, 0d); Con5D.Name="Con5D";
            FormulaData Con5E = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5d, 0d); Con5E.Name="Con5E";
            FormulaData Con5F = FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5d, 0d); Con5F.Name="Con5F";

            FormulaData P5 = Con5A+Con5B+Con5C+Con5D+Con5E+Con5F; P5.Name="P5";

            FormulaData Con4A = FormulaBase.IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4d, 0d); Con4A.Name="Con4A";
            FormulaData Con4B = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4d, 0d); Con4B.Name="Con4B";
            FormulaData Con4C = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4d, 0d); Con4C.Name="Con4C";
            FormulaData Con4D = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4d, 0d); Con4D.Name="Con4D";


            FormulaData P4 = Con4A+Con4B+Con4C+Con4D; P4.Name="P4";

            FormulaData Con3A = FormulaBase.IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3d, 0d); Con3A.Name="Con3A";
            FormulaData Con3B = FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3d, 0d); Con3B.Name="Con3B";
            FormulaData Con3C = FormulaBase.IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3d, 0d); Con3C.Name="Con3C";
            FormulaData Con3D = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3d, 0d); Con3D.Name="Con3D";
            FormulaData Con3E = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3d, 0d); Con3E.Name="Con3E";
            FormulaData Con3F = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3d, 0d); Con3F.Name="Con3F";
            FormulaData Con3G = FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3d, 0d); Con3G.Name="Con3G";
            FormulaData Con3H = FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3d, 0d); Con3H.Name="Con3H";
            FormulaData Con3I = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3d, 0d); Con3I.Name="Con3I";
            FormulaData Con3J = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3d, 0d); Con3J.Name="Con3J";


            // Ten orderings worth 3. A bar matching one of them gives P3 = 3, and a bar matching
            // none gives 0.
            FormulaData P3 = Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J; P3.Name="P3";

            FormulaData Con2A = FormulaBase.IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2d, 0d); Con2A.Name="Con2A";
            FormulaData Con2B = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2d, 0d); Con2B.Name="Con2B";
            FormulaData Con2C = FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2d, 0d); Con2C.Name="Con2C";
            FormulaData Con2D = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2d, 0d); Con2D.Name="Con2D";
            FormulaData Con2E = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2d, 0d); Con2E.Name="Con2E";
            FormulaData Con2F = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2d, 0d); Con2F.Name="Con2F";

            FormulaData P2 = Con2A+Con2B+Con2C+Con2D+Con2E+Con2F; P2.Name="P2";

            FormulaData Con1A = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1d, 0d); Con1A.Name="Con1A";
            FormulaData Con1B = FormulaBase.IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1d, 0d); Con1B.Name="Con1B";
            FormulaData Con1C = FormulaBase.IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1d, 0d); Con1C.Name="Con1C";
            FormulaData Con1D = FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1d, 0d); Con1D.Name="Con1D";
            FormulaData Con1E = FormulaBase.IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1d, 0d); Con1E.Name="Con1E";
            FormulaData Con1F = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1d, 0d); Con1F.Name="Con1F";
            FormulaData Con1G = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1d, 0d); Con1G.Name="Con1G";
            FormulaData Con1H = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1d, 0d); Con1H.Name="Con1H";
            FormulaData Con1I = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1d, 0d); Con1I.Name="Con1I";
            FormulaData Con1J = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1d, 0d); Con1J.Name="Con1J";

            // When moving an ordering to a different score, delete it from its old group. An
            // ordering listed in two groups would add both scores into Total on the bars where it
            // holds.
            FormulaData P1 = Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J; P1.Name="P1";

            // Negative scores start here. Bars whose order matches these chains pull Total below
            // 0, the side that the default TL of 0 watches.
            FormulaData ConM1A = FormulaBase.IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1d, 0d); ConM1A.Name="ConM1A";
            FormulaData ConM1B = FormulaBase.IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1d, 0d); ConM1B.Name="ConM1B";
            FormulaData ConM1C = FormulaBase.IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1d, 0d); ConM1C.Name="ConM1C";
            FormulaData ConM1D = FormulaBase.IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1d, 0d); ConM1D.Name="ConM1D";
            FormulaData ConM1E = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1d, 0d); ConM1E.Name="ConM1E";
            FormulaData ConM1F = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1d, 0d); ConM1F.Name="ConM1F";
            FormulaData ConM1G = FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1d, 0d); ConM1G.Name="ConM1G";
            FormulaData ConM1H = FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1d, 0d); ConM1H.Name="ConM1H";
            FormulaData ConM1I = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1d, 0d); ConM1I.Name="ConM1I";
            FormulaData ConM1J = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1d, 0d); ConM1J.Name="ConM1J";

            // M1 is -1 on a bar matching one of its ten chains, and 0 otherwise.
            FormulaData M1 = ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J; M1.Name="M1";

            FormulaData ConM2A = FormulaBase.IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2d, 0d); ConM2A.Name="ConM2A";
            FormulaData ConM2B = FormulaBase.IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2d, 0d); ConM2B.Name="ConM2B";
            FormulaData ConM2C = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2d, 0d); ConM2C.Name="ConM2C";
            FormulaData ConM2D = FormulaBase.IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2d, 0d); ConM2D.Name="ConM2D";
            FormulaData ConM2E = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2d, 0d); ConM2E.Name="ConM2E";
            FormulaData ConM2F = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2d, 0d); ConM2F.Name="ConM2F";

            FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F; M2.Name="M2";

            FormulaData ConM3A = FormulaBase.IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3d, 0d); ConM3A.Name="ConM3A";
            FormulaData ConM3B = FormulaBase.IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3d, 0d); ConM3B.Name="ConM3B";
            FormulaData ConM3C = FormulaBase.IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3d, 0d); ConM3C.Name="ConM3C";
            FormulaData ConM3D = FormulaBase.IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3d, 0d); ConM3D.Name="ConM3D";
            FormulaData ConM3E = FormulaBase.IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3d, 0d); ConM3E.Name="ConM3E";
            FormulaData ConM3F = FormulaBase.IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3d, 0d); ConM3F.Name="ConM3F";
            FormulaData ConM3G = FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3d, 0d); ConM3G.Name="ConM3G";
            FormulaData ConM3H = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3d, 0d); ConM3H.Name="ConM3H";
            FormulaData ConM3I = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3d, 0d); ConM3I.Name="ConM3I";
            FormulaData ConM3J = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3d, 0d); ConM3J.Name="ConM3J";

            FormulaData M3 = ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J; M3.Name="M3";

            // M4's four orderings are P4's read in reverse; for example, Con4D's 4>1>2>3>5 becomes
            // ConM4A's 5>3>2>1>4. The same mirroring holds between P8, P9 and P10 and M8, M9 and
            // M10. For instance, Con9C's 2>1>3>4>5 reversed is ConM9C's 5>4>3>1>2.
            FormulaData ConM4A = FormulaBase.IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4d, 0d); ConM4A.Name="ConM4A";
            FormulaData ConM4B = FormulaBase.IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4d, 0d); ConM4B.Name="ConM4B";
            FormulaData ConM4C = FormulaBase.IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4d, 0d); ConM4C.Name="ConM4C";
            FormulaData ConM4D = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4d, 0d); ConM4D.Name="ConM4D";

            FormulaData M4 = ConM4A+ConM4B+ConM4C+ConM4D; M4.Name="M4";

            FormulaData ConM5A = FormulaBase.IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5d, 0d); ConM5A.Name="ConM5A";
            FormulaData ConM5B = FormulaBase.IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5d, 0d); ConM5B.Name="ConM5B";
            FormulaData ConM5C = FormulaBase.IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5d, 0d); ConM5C.Name="ConM5C";
            FormulaData ConM5D = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5d, 0d); ConM5D.Name="ConM5D";
            FormulaData ConM5E = FormulaBase.IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5d, 0d); ConM5E.Name="ConM5E";
            FormulaData ConM5F = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5d, 0d); ConM5F.Name="ConM5F";

            FormulaData M5 = ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F; M5.Name="M5";

            FormulaData ConM6A = FormulaBase.IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6d, 0d); ConM6A.Name="ConM6A";
            FormulaData ConM6B = FormulaBase.IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6d, 0d); ConM6B.Name="ConM6B";
            FormulaData ConM6C = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6d, 0d); ConM6C.Name="ConM6C";
            FormulaData ConM6D = FormulaBase.IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6d, 0d); ConM6D.Name="ConM6D";
            FormulaData ConM6E = FormulaBase.IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6d, 0d); ConM6E.Name="ConM6E";
            FormulaData ConM6F = FormulaBase.IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6d, 0d); ConM6F.Name="ConM6F";
            FormulaData ConM6G = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6d, 0d); ConM6G.Name="ConM6G";

            FormulaData M6 = ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G; M6.Name="M6";

            FormulaData ConM7A = FormulaBase.IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7d, 0d); ConM7A.Name="ConM7A";
            FormulaData ConM7B = FormulaBase.IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7d, 0d); ConM7B.Name="ConM7B";
            FormulaData ConM7C = FormulaBase.IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7d, 0d); ConM7C.Name="ConM7C";
            FormulaData ConM7D = FormulaBase.IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7d, 0d); ConM7D.Name="ConM7D";
            FormulaData ConM7E = FormulaBase.IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7d, 0d); ConM7E.Name="ConM7E";
            FormulaData ConM7F = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7d, 0d); ConM7F.Name="ConM7F";

            FormulaData M7 = ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F; M7.Name="M7";

            FormulaData ConM8A = FormulaBase.IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8d, 0d); ConM8A.Name="ConM8A";
            FormulaData ConM8B = FormulaBase.IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8d, 0d); ConM8B.Name="ConM8B";
            FormulaData ConM8C = FormulaBase.IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8d, 0d); ConM8C.Name="ConM8C";

            FormulaData M8 = ConM8A+ConM8B+ConM8C; M8.Name="M8";

            FormulaData ConM9A = FormulaBase.IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9d, 0d); ConM9A.Name="ConM9A";
            FormulaData ConM9B = FormulaBase.IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9d, 0d); ConM9B.Name="ConM9B";
            FormulaData ConM9C = FormulaBase.IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9d, 0d); ConM9C.Name="ConM9C";
            FormulaData ConM9D = FormulaBase.IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9d, 0d); ConM9D.Name="ConM9D";

            FormulaData M9 = ConM9A+ConM9B+ConM9C+ConM9D; M9.Name="M9";

            // Bottom score: the exact reverse of P10, with SMA5 highest down to SMA1 lowest. For
            // example, SMA1 to SMA5 at 101, 102, 103, 104 and 105 give -10.
            FormulaData M10 = FormulaBase.IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10d, 0d); M10.Name="M10";

            // Adds all twenty group series. SMA1 to SMA5 at 105, 104, 103, 102 and 101 give P10 =
            // 10 and 0 in every other group, so Total is 10. Swapping the top two, as in 104, 105,
            // 103, 102, 101, matches only Con9C and gives 9. A bar that matches no listed chain
            // scores 0. SetAttrs sets width and colour attributes on Total.
            FormulaData Total = P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1; Total.Name="Total"; Total.SetAttrs("Width2,  ColorBlack");

            // Marks the bars where Total crosses below TL. With TL 0, Total going from 3 on one
            // bar to -2 on the next is such a crossing.
            FormulaData Event = FormulaBase.CROSSBELOW(Total, TL); Event.Name="Event";

            // Event is the only series in the package, so callers receive the crossing signal but
            // not Total or any group score.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// Name reported for the formula; it is the same text as the Event series name set in Run.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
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
