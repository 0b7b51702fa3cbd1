/*
 * Scores each bar by how five simple moving averages of the open-close midpoint are ordered
 * against one another, then draws that score as a line with filled bands. The constructor
 * registers the five periods. Run builds the price, the five averages and a long run of
 * conditions. Each condition matches only when the averages stand in one exact strict order, and
 * it then yields a fixed score from 10 down to -10. The scores are summed into one Total series,
 * which is compared with its own previous bar and shaded with stacked regions above and below
 * zero. Only the total, its one-bar lag and the fills reach the chart; every intermediate
 * condition series exists only to feed the sum.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_5_SMA_Barchart_RanK : FormulaBase
    {
        /// <summary>
        /// Period of SMA1; N2 to N5 set SMA2 to SMA5 the same way. The scoring conditions refer to
        /// SMA1 to SMA5 by index, not by period, so changing which period is longer changes which
        /// real ordering earns which score. With the defaults 12, 24, 36, 120, 250, index and
        /// period length rise together.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;

        /// <summary>
        /// Registers each period as a Double parameter whose arguments are name, default, minimum,
        /// maximum, an empty string and the type. The names match the fields N1 to N5 that Run
        /// passes to MA.
        /// </summary>
        public HK_5_SMA_Barchart_RanK()
        {
            AddParam("N1", "12", "0", "200", "", FormulaParamType.Double);
            AddParam("N2", "24", "0", "200", "", FormulaParamType.Double);
            AddParam("N3", "36", "0", "200", "", FormulaParamType.Double);
            // The two long periods may go up to 500, the three short ones up to 200, and every
            // lower bound is 0.
            AddParam("N4", "120", "0", "500", "", FormulaParamType.Double);
            AddParam("N5", "250", "0", "500", "", FormulaParamType.Double);
        }

        /// <summary>
        /// Builds every series for the supplied data as a straight sequence of declarations. Each
        /// series must be declared before a later expression uses it, and the order of the sum and
        /// of the returned array sets what is drawn.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any series is built; every series below is created after this point.
            DataProvider = DP;

            // The averaged price is the midpoint of open and close, not the close alone. For
            // example, open 100 and close 104 give 102.
            FormulaData P = (O + C)/2;
            P.Name = "Price";

            // All five averages take the same midpoint series; only the period differs.
            FormulaData SMA1 = MA(P, N1);
            SMA1.Name = "SMA1";

            FormulaData SMA2 = MA(P, N2);
            SMA2.Name = "SMA2";

            FormulaData SMA3 = MA(P, N3);
            SMA3.Name = "SMA3";

            FormulaData SMA4 = MA(P, N4);
            SMA4.Name = "SMA4";

            FormulaData SMA5 = MA(P, N5);
            SMA5.Name = "SMA5";

            // Each score series is an IF over a chain of four strict comparisons joined with &. It
            // equals its score only on bars where all five averages are distinct and stand in
            // exactly that order, and 0 otherwise. Here the averages fall from SMA1 to SMA5, the
            // single ordering worth 10: SMA1 to SMA5 of 105, 103, 101, 98, 95 give P10 = 10.
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            P10.Name = "P10";
            // The four 9-point orderings each swap one pair of neighbours in the top ordering.
            // Con9A swaps SMA4 and SMA5, so 105, 103, 101, 95, 98 scores 9 here and 0 in P10.
            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";
            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";
            // The four orderings in this group differ, and two different strict orderings cannot
            // hold on one bar. So P9 is 9 on a matching bar and 0 elsewhere, never a multiple of
            // 9. The other groups are summed the same way.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";
            FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name = "Con8C";
            FormulaData P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";
            FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
            Con7F.Name = "Con7F";
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";
            FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
            Con6G.Name = "Con6G";
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";
            FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
            Con5F.Name = "Con5F";
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";
            FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
            Con4D.Name = "Con4D";
            FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";
            FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
            Con3C.Name = "Con3C";
            FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
            Con3D.Name = "Con3D";
            FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3E.Name = "Con3E";
            FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
            Con3F.Name = "Con3F";
            FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
            Con3G.Name = "Con3G";
            FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3H.Name = "Con3H";
            FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
            Con3I.Name = "Con3I";
            FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
            Con3J.Name = "Con3J";
            // This group and P1 are the largest, with ten orderings each.
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";
            FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
            Con2F.Name = "Con2F";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";
            FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1D.Name = "Con1D";
            FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
            Con1E.Name = "Con1E";
            FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1F.Name = "Con1F";
            FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1G.Name = "Con1G";
            FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
            Con1H.Name = "Con1H";
            FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1I.Name = "Con1I";
            FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
            Con1J.Name = "Con1J";
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";
            // The negative groups run from -1 down to -10 and are built like the positive ones,
            // with the same number of orderings at each magnitude.
            FormulaData Min1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
            Min1A.Name = "ConM1A";
            FormulaData Min1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
            Min1B.Name = "ConM1B";
            FormulaData Min1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
            Min1C.Name = "ConM1C";
            FormulaData Min1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
            Min1D.Name = "ConM1D";
            FormulaData Min1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
            Min1E.Name = "ConM1E";
            FormulaData Min1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
            Min1F.Name = "ConM1F";
            FormulaData Min1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
            Min1G.Name = "ConM1G";
            FormulaData Min1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
            Min1H.Name = "ConM1H";
            FormulaData Min1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
            Min1I.Name = "ConM1I";
            FormulaData Min1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
            Min1J.Name = "ConM1J";
            FormulaData M1 = Min1A + Min1B + Min1C + Min1D + Min1E + Min1F + Min1G + Min1H + Min1I + Min1J;
            M1.Name = "M1";
            FormulaData Min2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
            Min2A.Name = "ConM2A";
            FormulaData Min2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
            Min2B.Name = "ConM2B";
            FormulaData Min2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
            Min2C.Name = "ConM2C";
            FormulaData Min2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
            Min2D.Name = "ConM2D";
            FormulaData Min2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
            Min2E.Name = "ConM2E";
            FormulaData Min2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
            Min2F.Name = "ConM2F";
            FormulaData M2 = Min2A + Min2B + Min2C + Min2D + Min2E + Min2F;
            M2.Name = "M2";
            FormulaData Min3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
            Min3A.Name = "ConM3A";
            FormulaData Min3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
            Min3B.Name = "ConM3B";
            FormulaData Min3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
            Min3C.Name = "ConM3C";
            FormulaData Min3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
            Min3D.Name = "ConM3D";
            FormulaData Min3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
            Min3E.Name = "ConM3E";
            FormulaData Min3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
            Min3F.Name = "ConM3F";
            FormulaData Min3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
            Min3G.Name = "ConM3G";
            FormulaData Min3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
            Min3H.Name = "ConM3H";
            FormulaData Min3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
            Min3I.Name = "ConM3I";
            FormulaData Min3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
            Min3J.Name = "ConM3J";
            FormulaData M3 = Min3A + Min3B + Min3C + Min3D + Min3E + Min3F + Min3G + Min3H + Min3I + Min3J;
            M3.Name = "M3";
            FormulaData Min4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
            Min4A.Name = "ConM4A";
            FormulaData Min4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
            Min4B.Name = "ConM4B";
            FormulaData Min4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
            Min4C.Name = "ConM4C";
            FormulaData Min4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
            Min4D.Name = "ConM4D";
            FormulaData M4 = Min4A + Min4B + Min4C + Min4D;
            M4.Name = "M4";
            FormulaData Min5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
            Min5A.Name = "ConM5A";
            FormulaData Min5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
            Min5B.Name = "ConM5B";
            FormulaData Min5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
            Min5C.Name = "ConM5C";
            FormulaData Min5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
            Min5D.Name = "ConM5D";
            FormulaData Min5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
            Min5E.Name = "ConM5E";
            FormulaData Min5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
            Min5F.Name = "ConM5F";
            FormulaData M5 = Min5A + Min5B + Min5C + Min5D + Min5E + Min5F;
            M5.Name = "M5";
            FormulaData Min6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
            Min6A.Name = "ConM6A";
            FormulaData Min6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
            Min6B.Name = "ConM6B";
            FormulaData Min6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
            Min6C.Name = "ConM6C";
            FormulaData Min6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
            Min6D.Name = "ConM6D";
            FormulaData Min6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
            Min6E.Name = "ConM6E";
            FormulaData Min6F = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
            Min6F.Name = "ConM6F";
            FormulaData Min6G = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
            Min6G.Name = "ConM6G";
            FormulaData M6 = Min6A + Min6B + Min6C + Min6D + Min6E + Min6F + Min6G;
            M6.Name = "M6";
            FormulaData Min7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
            Min7A.Name = "ConM7A";
            FormulaData Min7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
            Min7B.Name = "ConM7B";
            FormulaData Min7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
            Min7C.Name = "ConM7C";
            FormulaData Min7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
            Min7D.Name = "ConM7D";
            FormulaData Min7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
            Min7E.Name = "ConM7E";
            FormulaData Min7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
            Min7F.Name = "ConM7F";
            FormulaData M7 = Min7A + Min7B + Min7C + Min7D + Min7E + Min7F;
            M7.Name = "M7";
            FormulaData Min8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            Min8A.Name = "ConM8A";
            FormulaData Min8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            Min8B.Name = "ConM8B";
            FormulaData Min8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            Min8C.Name = "ConM8C";
            FormulaData M8 = Min8A + Min8B + Min8C;
            M8.Name = "M8";
            // Each -9 ordering reverses a +9 ordering. Con9A (1>2>3>5>4) read backwards is Min9D
            // (4>5>3>2>1), and Con9B (1>3>2>4>5) backwards is Min9B (5>4>2>3>1).
            FormulaData Min9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
            Min9A.Name = "ConM9A";
            FormulaData Min9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
            Min9B.Name = "ConM9B";
            FormulaData Min9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
            Min9C.Name = "ConM9C";
            FormulaData Min9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
            Min9D.Name = "ConM9D";
            FormulaData M9 = Min9A + Min9B + Min9C + Min9D;
            M9.Name = "M9";
            // The full reverse of the P10 ordering, SMA5 highest down to SMA1 lowest, is the
            // single ordering worth -10. It has no group, so it joins the sum directly, under the
            // name M10.
            FormulaData Min10A = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            Min10A.Name = "M10";
            // Sum of all twenty score series. The positive groups hold 57 orderings and the
            // negative groups 57, so 114 of the 120 possible orders of five values are listed. A
            // bar with a tie between any two averages, or with one of the six unlisted orders,
            // scores 0. When exactly one condition matches, Total equals its score, between -10
            // and 10.
            FormulaData Min = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + Min10A + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Min.Name = "Total";
            // Total is drawn as a width-2 black line, and RT below as a width-2 blue line.
            Min.SetAttrs("Width2,ColorBlack");
            // Total shifted back one bar, so at each bar RT holds the previous bar's score. For
            // example, totals 3 then 7 give RT = 3 on the second bar.
            FormulaData RT = REF(Min, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            // Hides the value text for both line series; the fills are not passed to
            // SETTEXTVISIBLE.
            SETTEXTVISIBLE(Min, false);
            SETTEXTVISIBLE(RT, false);
            // Fills between Total and RT where the score rose since the previous bar. FILL2 fills
            // where it fell, with a different brush. Where Total equals RT, neither fills.
            FormulaData FILL1 = FILLRGN(Min > RT, Min, RT);
            FILL1.SetAttrs("Brush#FF0000FF");
            FormulaData FILL2 = FILLRGN(Min < RT, Min, RT);
            FILL2.SetAttrs("Brush#FFFF0000");

            // mx and mn are the higher and lower of this bar's total and the previous one. The
            // positive bands test mn and the negative bands test mx, so a band appears only where
            // both bars are at or beyond its level.
            FormulaData mx = MAX(Min, RT);
            mx.Name = "mx";
            FormulaData mn = MIN(Min, RT);
            mn.Name = "mn";

            // Stacked positive bands: for each level k from 9 down to 0 where mn >= k, the region
            // from mn down to k is filled with one shared brush. Overlaps build up toward mn. For
            // example, totals 5 and 7 give mn 5, so FILL7 to FILL12 fire. The strip between 4 and
            // 5 is then covered by five fills, while the strip between 0 and 1 is covered by one.
            FormulaData FILL3 = FILLRGN(mn >= 9, mn, 9);
            FILL3.SetAttrs("extendR,Brush#30008000");
            // From here down to FILL12 the bands carry extendLR, where FILL3 carries extendR; each
            // level differs only in its threshold.
            FormulaData FILL4 = FILLRGN(mn >= 8, mn, 8);
            FILL4.SetAttrs("extendLR,Brush#30008000");
            FormulaData FILL5 = FILLRGN(mn >= 7, mn, 7);
            FILL5.SetAttrs("extendLR,Brush#30008000");
            FormulaData FILL6 = FILLRGN(mn >= 6, mn, 6);
            FILL6.SetAttrs("extendLR,Brush#30008000");
            FormulaData FILL7 = FILLRGN(mn >= 5, mn, 5);
            FILL7.SetAttrs("extendLR,Brush#30008000");
            FormulaData FILL8 = FILLRGN(mn >= 4, mn, 4);
            FILL8.SetAttrs("extendLR,Brush#30008000");
            FormulaData FILL9 = FILLRGN(mn >= 3, mn, 3);
            FILL9.SetAttrs("extendLR,Brush#30008000");
            FormulaData FILL10 = FILLRGN(mn >= 2, mn, 2);
            FILL10.SetAttrs("extendLR,Brush#30008000");
            FormulaData FILL11 = FILLRGN(mn >= 1, mn, 1);
            FILL11.SetAttrs("extendLR,Brush#30008000");
            // The level-0 band fires whenever both bars are at or above zero, including two zero
            // scores, which gives a region of zero height.
            FormulaData FILL12 = FILLRGN(mn >= 0, mn, 0);
            FILL12.SetAttrs("extendLR,Brush#30008000");

            // Mirror of the positive bands: for each level k from 0 down to -9 where mx <= k, the
            // region from mx up to k is filled, so both bars must be at or below k. For example,
            // totals -3 and -6 give mx -3, which fires FILL13 to FILL16.
            FormulaData FILL13 = FILLRGN(mx <= 0, mx, 0);
            FILL13.SetAttrs("extendLR,Brush#308B008B");
            FormulaData FILL14 = FILLRGN(mx <= -1, mx, -1);
            FILL14.SetAttrs("extendLR,Brush#308B008B");
            FormulaData FILL15 = FILLRGN(mx <= -2, mx, -2);
            FILL15.SetAttrs("extendLR,Brush#308B008B");
            FormulaData FILL16 = FILLRGN(mx <= -3, mx, -3);
            FILL16.SetAttrs("extendLR,Brush#308B008B");
            FormulaData FILL17 = FILLRGN(mx <= -4, mx, -4);
            FILL17.SetAttrs("extendLR,Brush#308B008B");
            FormulaData FILL18 = FILLRGN(mx <= -5, mx, -5);
            FILL18.SetAttrs("extendLR,Brush#308B008B");
            FormulaData FILL19 = FILLRGN(mx <= -6, mx, -6);
            FILL19.SetAttrs("extendLR,Brush#308B008B");
            FormulaData FILL20 = FILLRGN(mx <= -7, mx, -7);
            FILL20.SetAttrs("extendLR,Brush#308B008B");
            FormulaData FILL21 = FILLRGN(mx <= -8, mx, -8);
            FILL21.SetAttrs("extendLR,Brush#308B008B");
            // The lowest band level is -9, just as the highest positive one is 9. A pair of bars
            // both at -10 fills from -10 up to each level, as above.
            FormulaData FILL22 = FILLRGN(mx <= -9, mx, -9);
            FILL22.SetAttrs("extendLR,Brush#308B008B");
            // Returns Total, RT and the 22 fills in this order, with an empty string as the second
            // argument. The named condition and group series are not returned; they serve only to
            // build Total.
            return new FormulaPackage(new FormulaData[] { Min, RT, FILL1, FILL2, FILL3, FILL4, FILL5, FILL6, FILL7, FILL8, FILL9, FILL10, FILL11, FILL12, FILL13, FILL14, FILL15, FILL16, FILL17, FILL18, FILL19, FILL20, FILL21, FILL22 }, "");
        }


        /// <summary>
        /// Display name of the indicator.
        /// </summary>
        public override string LongName
        {
            get { return "Rank"; }
        }


        /// <summary>
        /// The description is an empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
