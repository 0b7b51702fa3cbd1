/*
 * Scores how two sets of five exponential moving averages of a Heikin-Ashi midpoint are ordered,
 * and plots the scores with layered fill bands. Run takes EMAs of one midpoint series with periods
 * N1 to N5 (unsuffixed set) and N6 to N10 (z set). It tests each set against a fixed list of
 * strict five-way orderings, and every ordering that holds adds a signed weight. The z set uses
 * weights ten times larger, and the two sums are added into one combined line. Fill regions mark
 * which z-set weight group is active and whether the unsuffixed score is above or below zero.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Files the formula under the HK category. The class derives from FormulaBase, and its Run
    /// override builds every plotted series in one pass over the provider's data.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_HA_10_EMA_Rank : FormulaBase
    {
        /// <summary>
        /// Registers ten integer parameters whose names match the public fields N1 to N10, which
        /// Run uses as EMA periods. In every call the second string is below the first and the
        /// third is above it.
        /// </summary>
        public HK_HA_10_EMA_Rank() : base()
        {
            // With the first values of these calls, the unsuffixed EMAs use 3, 6, 9, 12 and 15
            // bars, and the z EMAs use 15, 30, 45, 60 and 75 bars, so each set runs from fastest
            // to slowest.
            AddParam("N1", "3", "2", "100", "", FormulaParamType.Integer);
            AddParam("N10", "75", "11", "750", "", FormulaParamType.Integer);
            AddParam("N2", "6", "3", "200", "", FormulaParamType.Integer);
            AddParam("N3", "9", "4", "300", "", FormulaParamType.Integer);
            AddParam("N4", "12", "5", "400", "", FormulaParamType.Integer);
            AddParam("N5", "15", "6", "500", "", FormulaParamType.Integer);
            // N6 starts at 15, the same as N5. With those values SMA5 and SMA1z are the same
            // average, but each ordering test compares only members of its own set, so this
            // overlap never makes two conditions in one set true together.
            AddParam("N6", "15", "7", "550", "", FormulaParamType.Integer);
            AddParam("N7", "30", "8", "600", "", FormulaParamType.Integer);
            AddParam("N8", "45", "9", "650", "", FormulaParamType.Integer);
            AddParam("N9", "60", "10", "700", "", FormulaParamType.Integer);

        }

        /// <summary>
        /// Ten periods read by Run as EMA lengths. Nothing in this class assigns them, so Run sees
        /// whatever was set on the instance beforehand, or 0.0, the default for a double field, if
        /// nothing was.
        /// </summary>
        public double N1;
        public double N10;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        public double N9;




        /// <summary>
        /// Builds every series in dependency order, because each step reads the one before it.
        /// First the midpoint, then ten EMAs. Then, for each set, one 0-or-weight series per tested
        /// ordering, which are summed into weight groups and then into a total. Last come the
        /// combined line, the fill regions and the returned package. All series are computed over
        /// whole series with overloaded operators, so no per-bar loop appears here.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // The provider is stored before any data is touched. The Heikin-Ashi series on the
            // next line and the EMA calls are read through this object after the assignment.
            this.DataProvider = DP;
            // HC is both the Heikin-Ashi container that the O, H and L columns are indexed from
            // and, on its own, an operand of the midpoint sum below.
            FormulaData HC = this.STOCKHEIKINASHI;
            HC.Name = "HC";

            // Only HO feeds later arithmetic. HH and HL are named here and are not read again in
            // this method.
            var HO = HC["O"];
            HO.Name = "HO";
            var HH = HC["H"];
            HH.Name = "HH";
            var HL = HC["L"];
            HL.Name = "HL";
            // Midpoint of the Heikin-Ashi open and HC. For example, an open of 10 and an HC value
            // of 12 give a Price of 11. All ten averages are built from this one series, so
            // changing it shifts both scoring sets together.
            var Price = (HO + HC) / 2;
            Price.Name = "Price";
            // The unsuffixed set, despite the SMA names, is made of EMA calls on Price with
            // periods N1 to N5. Every condition below compares these five against each other and
            // never against the z set.
            var SMA1 = EMA(Price, N1);
            SMA1.Name = "SMA1";
            var SMA2 = EMA(Price, N2);
            SMA2.Name = "SMA2";
            var SMA3 = EMA(Price, N3);
            SMA3.Name = "SMA3";
            var SMA4 = EMA(Price, N4);
            SMA4.Name = "SMA4";
            var SMA5 = EMA(Price, N5);
            SMA5.Name = "SMA5";

            // The z set applies the same EMA to the same Price with periods N6 to N10. It is
            // scored by an exact copy of the ordering table, only with every weight multiplied by
            // 10.
            var SMA1z = EMA(Price, N6);
            SMA1z.Name = "SMA1z";
            var SMA2z = EMA(Price, N7);
            SMA2z.Name = "SMA2z";
            var SMA3z = EMA(Price, N8);
            SMA3z.Name = "SMA3z";
            var SMA4z = EMA(Price, N9);
            SMA4z.Name = "SMA4z";
            var SMA5z = EMA(Price, N10);
            SMA5z.Name = "SMA5z";
            // In C#, > binds tighter than &, so each chain is read as (SMA1 > SMA2) & (SMA2 >
            // SMA3) and so on, evaluated on each bar. The comparisons are strict, so any tie
            // between two EMAs makes every chain that compares them false. The single fully
            // stacked ordering, SMA1 highest down to SMA5 lowest, gets the top weight of 10.
            var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            P10.Name = "P10";
            // Each of the four weight-9 orderings is the stacked order with exactly one
            // neighbouring pair swapped. Con9A swaps SMA4 and SMA5, Con9B swaps SMA2 and SMA3,
            // Con9C swaps SMA1 and SMA2, and Con9D swaps SMA3 and SMA4.
            var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";
            var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";
            var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";
            var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";
            // A group sum is 0 or a multiple of its weight. Two different strict orderings cannot
            // both hold on one bar, so P9 is 9 whenever exactly one of its four orderings matches.
            var P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";

            // The three weight-8 orderings are the stacked order with two non-overlapping
            // neighbouring swaps: SMA2/SMA3 plus SMA4/SMA5, SMA1/SMA2 plus SMA4/SMA5, and
            // SMA1/SMA2 plus SMA3/SMA4.
            var Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name = "Con8A";
            var Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name = "Con8B";
            var Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name = "Con8C";
            var P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";

            // Weight 7 covers six more orderings that are still mostly stacked. For example, EMA
            // values of 105, 104, 102, 101 and 103 for SMA1 to SMA5 satisfy Con7A (SMA1 > SMA2 >
            // SMA5 > SMA3 > SMA4), so Con7A is 7 and P7 is 7.
            var Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
            Con7A.Name = "Con7A";
            var Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7B.Name = "Con7B";
            var Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7C.Name = "Con7C";
            var Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
            Con7D.Name = "Con7D";
            var Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
            Con7E.Name = "Con7E";
            var Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
            Con7F.Name = "Con7F";
            // Summing with + keeps each condition's own weight. If one of these six orderings
            // holds, P7 contributes 7 to Total, and otherwise it contributes 0.
            var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";
            // Weight 6 lists seven orderings. The groups differ in size (1, 4, 3, 6, 7, 6, 4, 10,
            // 6 and 10 orderings from weight 10 down to 1), so adding or moving a condition
            // changes which orderings score, but not the range any single match can produce.
            var Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
            Con6A.Name = "Con6A";
            var Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6B.Name = "Con6B";
            var Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6C.Name = "Con6C";
            var Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
            Con6D.Name = "Con6D";
            var Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
            Con6E.Name = "Con6E";
            var Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
            Con6F.Name = "Con6F";
            var Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
            Con6G.Name = "Con6G";
            var P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";
            // Weight-5 orderings start moving the slower averages upward. In Con5F, SMA4 ranks
            // second and SMA1 sits in the middle, yet the score stays positive because SMA2 still
            // leads.
            var Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
            Con5A.Name = "Con5A";
            var Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
            Con5B.Name = "Con5B";
            var Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
            Con5C.Name = "Con5C";
            var Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
            Con5D.Name = "Con5D";
            var Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
            Con5E.Name = "Con5E";
            var Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
            Con5F.Name = "Con5F";
            var P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";
            // Weight 4 has four orderings. Con4D is the stacked order with SMA4 lifted to the top:
            // SMA4 > SMA1 > SMA2 > SMA3 > SMA5.
            var Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
            Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
            Con4C.Name = "Con4C";
            var Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
            Con4D.Name = "Con4D";
            var P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";
            // Weight 3 has ten orderings, as many as weight 1. Each adds 3 when matched, so a bar
            // whose EMAs fall in one of them scores the same as any other member of the group.
            var Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3A.Name = "Con3A";
            var Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3B.Name = "Con3B";
            var Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
            Con3C.Name = "Con3C";
            var Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
            Con3D.Name = "Con3D";
            var Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3E.Name = "Con3E";
            var Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
            Con3F.Name = "Con3F";
            var Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
            Con3G.Name = "Con3G";
            var Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3H.Name = "Con3H";
            var Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
            Con3I.Name = "Con3I";
            var Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
            Con3J.Name = "Con3J";
            var P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";
            // The six weight-2 orderings each mix leading and trailing averages. For example,
            // Con2A puts SMA2 first and SMA4 last with SMA5 second.
            var Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
            Con2A.Name = "Con2A";
            var Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2B.Name = "Con2B";
            var Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
            Con2C.Name = "Con2C";
            var Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2D.Name = "Con2D";
            var Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
            Con2E.Name = "Con2E";
            var Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
            Con2F.Name = "Con2F";
            var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";
            // Ten weight-1 orderings form the smallest positive step. A match here and a match in
            // ConM1 below differ by 2 in Total, the closest two matched scores of opposite sign
            // can be.
            var Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1A.Name = "Con1A";
            var Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1B.Name = "Con1B";
            var Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
            Con1C.Name = "Con1C";
            var Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1D.Name = "Con1D";
            var Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
            Con1E.Name = "Con1E";
            var Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1F.Name = "Con1F";
            var Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1G.Name = "Con1G";
            var Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
            Con1H.Name = "Con1H";
            var Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1I.Name = "Con1I";
            var Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
            Con1J.Name = "Con1J";
            // P1 is the last positive group. The negative groups that follow use the same
            // structure with weights -1 to -10.
            var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";

            // The negative weights run from -1 here to -10 for the fully reversed order. For
            // instance, ConM1A holds when SMA5 is highest, then SMA1, SMA3, SMA2 and SMA4.
            var ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
            ConM1B.Name = "ConM1B";
            var ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1C.Name = "ConM1C";
            var ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
            ConM1D.Name = "ConM1D";
            var ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1E.Name = "ConM1E";
            var ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1F.Name = "ConM1F";
            var ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
            ConM1G.Name = "ConM1G";
            var ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1H.Name = "ConM1H";
            var ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
            ConM1I.Name = "ConM1I";
            var ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1J.Name = "ConM1J";
            var M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";



            // Each ConM2 term is -2 or 0. Negative terms add into the same Total as the positive
            // ones, so a matched ConM2 ordering pulls Total to -2 when nothing else matches.
            var ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
            ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
            ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            var ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2E.Name = "ConM2E";
            var ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
            ConM2F.Name = "ConM2F";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";

            // Weight -3 has ten orderings, matching the size of the weight-3 group.
            var ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
            ConM3A.Name = "ConM3A";
            var ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
            ConM3B.Name = "ConM3B";
            var ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3C.Name = "ConM3C";
            var ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
            ConM3D.Name = "ConM3D";
            var ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3E.Name = "ConM3E";
            var ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
            ConM3F.Name = "ConM3F";
            var ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
            ConM3G.Name = "ConM3G";
            var ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3H.Name = "ConM3H";
            var ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
            ConM3I.Name = "ConM3I";
            var ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3J.Name = "ConM3J";
            var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";
            // The four weight -4 orderings give M4 a value of -4 when exactly one of them matches.
            var ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
            ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
            ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4C.Name = "ConM4C";
            var ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
            ConM4D.Name = "ConM4D";
            var M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";
            // Weight -5 has six orderings, mostly with SMA5 or SMA3 near the top, as in ConM5A:
            // SMA5 > SMA3 > SMA1 > SMA4 > SMA2.
            var ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
            ConM5A.Name = "ConM5A";
            var ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
            ConM5B.Name = "ConM5B";
            var ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
            ConM5C.Name = "ConM5C";
            var ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
            ConM5D.Name = "ConM5D";
            var ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
            ConM5E.Name = "ConM5E";
            var ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
            ConM5F.Name = "ConM5F";
            var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";


            // Weight -6 has seven orderings, the same count as the weight-6 group.
            var ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
            ConM6A.Name = "ConM6A";
            var ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6B.Name = "ConM6B";
            var ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
            ConM6C.Name = "ConM6C";
            var ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
            ConM6D.Name = "ConM6D";
            var ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
            ConM6E.Name = "ConM6E";
            var ConM6F = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
            ConM6F.Name = "ConM6F";
            var ConM6G = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6G.Name = "ConM6G";
            var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";
            // Weight -7 has six orderings, each placing the faster averages SMA1 and SMA2 in the
            // lower positions.
            var ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
            ConM7A.Name = "ConM7A";
            var ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
            ConM7B.Name = "ConM7B";
            var ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7C.Name = "ConM7C";
            var ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
            ConM7D.Name = "ConM7D";
            var ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
            ConM7E.Name = "ConM7E";
            var ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7F.Name = "ConM7F";
            var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";



            // The three weight -8 orderings are the fully reversed order with two non-overlapping
            // neighbouring swaps, mirroring the weight-8 group. ConM8A is the reverse with
            // SMA3/SMA4 and SMA1/SMA2 swapped.
            var ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8A.Name = "ConM8A";
            var ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            ConM8B.Name = "ConM8B";
            var ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8C.Name = "ConM8C";
            var M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";

            // Each weight -9 ordering is the fully reversed order with one neighbouring pair
            // swapped. ConM9D, for example, is the reverse with SMA4 and SMA5 exchanged.
            var ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9A.Name = "ConM9A";
            var ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
            ConM9B.Name = "ConM9B";
            var ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
            ConM9C.Name = "ConM9C";
            var ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9D.Name = "ConM9D";
            var M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";

            // Fully reversed stack, with SMA5 highest and SMA1 lowest, scores -10, the lowest
            // weight in the unsuffixed table.
            var M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            M10.Name = "M10";



            // Every Con term is 0 or its weight, so Total is the sum of the weights of all listed
            // orderings that hold. With one match, such as Con7A, Total is 7. With a tie, or an
            // ordering that no condition lists, every term is 0 and Total is 0. For example, a
            // flat stretch where all five EMAs are equal scores 0.
            var Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            // Sets line width 2 and black colour on Total. The attribute string is passed through
            // to the host's plotting as written, spaces included.
            Total.SetAttrs("Width2,  ColorBlack");

            // The z table repeats the unsuffixed table condition for condition, with every weight
            // times 10. The stacked z order scores 100 and the fully reversed one, at M10z, scores
            // -100.
            var P10z = IF(SMA1z > SMA2z & SMA2z > SMA3z & SMA3z > SMA4z & SMA4z > SMA5z, 100, 0);
            P10z.Name = "P10z";
            // Weight-90 orderings are again the stacked order with one neighbouring swap, on the z
            // averages.
            var Con9Az = IF(SMA1z > SMA2z & SMA2z > SMA3z & SMA3z > SMA5z & SMA5z > SMA4z, 90, 0);
            Con9Az.Name = "Con9Az";
            var Con9Bz = IF(SMA1z > SMA3z & SMA3z > SMA2z & SMA2z > SMA4z & SMA4z > SMA5z, 90, 0);
            Con9Bz.Name = "Con9Bz";
            var Con9Cz = IF(SMA2z > SMA1z & SMA1z > SMA3z & SMA3z > SMA4z & SMA4z > SMA5z, 90, 0);
            Con9Cz.Name = "Con9Cz";
            var Con9Dz = IF(SMA1z > SMA2z & SMA2z > SMA4z & SMA4z > SMA3z & SMA3z > SMA5z, 90, 0);
            Con9Dz.Name = "Con9Dz";
            var P9z = Con9Az + Con9Bz + Con9Cz + Con9Dz;
            P9z.Name = "P9z";

            // Weight-80 orderings are the three ways to make two non-overlapping neighbouring
            // swaps of the stacked z order.
            var Con8Az = IF(SMA1z > SMA3z & SMA3z > SMA2z & SMA2z > SMA5z & SMA5z > SMA4z, 80, 0);
            Con8Az.Name = "Con8Az";
            var Con8Bz = IF(SMA2z > SMA1z & SMA1z > SMA3z & SMA3z > SMA5z & SMA5z > SMA4z, 80, 0);
            Con8Bz.Name = "Con8Bz";
            var Con8Cz = IF(SMA2z > SMA1z & SMA1z > SMA4z & SMA4z > SMA3z & SMA3z > SMA5z, 80, 0);
            Con8Cz.Name = "Con8Cz";
            var P8z = Con8Az + Con8Bz + Con8Cz;
            P8z.Name = "P8z";
            // Weight 70 covers the same six orderings as the unsuffixed weight-7 group. A bar
            // matching Con7Az adds 70, and P7z must equal exactly 70 for its fill band to draw.
            var Con7Az = IF(SMA1z > SMA2z & SMA2z > SMA5z & SMA5z > SMA3z & SMA3z > SMA4z, 70, 0);
            Con7Az.Name = "Con7Az";
            var Con7Bz = IF(SMA2z > SMA3z & SMA3z > SMA1z & SMA1z > SMA4z & SMA4z > SMA5z, 70, 0);
            Con7Bz.Name = "Con7Bz";
            var Con7Cz = IF(SMA3z > SMA1z & SMA1z > SMA2z & SMA2z > SMA4z & SMA4z > SMA5z, 70, 0);
            Con7Cz.Name = "Con7Cz";
            var Con7Dz = IF(SMA1z > SMA2z & SMA2z > SMA4z & SMA4z > SMA5z & SMA5z > SMA3z, 70, 0);
            Con7Dz.Name = "Con7Dz";
            var Con7Ez = IF(SMA1z > SMA3z & SMA3z > SMA4z & SMA4z > SMA2z & SMA2z > SMA5z, 70, 0);
            Con7Ez.Name = "Con7Ez";
            var Con7Fz = IF(SMA1z > SMA4z & SMA4z > SMA2z & SMA2z > SMA3z & SMA3z > SMA5z, 70, 0);
            Con7Fz.Name = "Con7Fz";
            var P7z = Con7Az + Con7Bz + Con7Cz + Con7Dz + Con7Ez + Con7Fz;
            P7z.Name = "P7z";
            // Weight 60 has seven orderings, mirroring the weight-6 group.
            var Con6Az = IF(SMA2z > SMA1z & SMA1z > SMA5z & SMA5z > SMA3z & SMA3z > SMA4z, 60, 0);
            Con6Az.Name = "Con6Az";
            var Con6Bz = IF(SMA2z > SMA3z & SMA3z > SMA1z & SMA1z > SMA5z & SMA5z > SMA4z, 60, 0);
            Con6Bz.Name = "Con6Bz";
            var Con6Cz = IF(SMA3z > SMA1z & SMA1z > SMA2z & SMA2z > SMA5z & SMA5z > SMA4z, 60, 0);
            Con6Cz.Name = "Con6Cz";
            var Con6Dz = IF(SMA3z > SMA2z & SMA2z > SMA1z & SMA1z > SMA4z & SMA4z > SMA5z, 60, 0);
            Con6Dz.Name = "Con6Dz";
            var Con6Ez = IF(SMA1z > SMA2z & SMA2z > SMA5z & SMA5z > SMA4z & SMA4z > SMA3z, 60, 0);
            Con6Ez.Name = "Con6Ez";
            var Con6Fz = IF(SMA1z > SMA4z & SMA4z > SMA3z & SMA3z > SMA2z & SMA2z > SMA5z, 60, 0);
            Con6Fz.Name = "Con6Fz";
            var Con6Gz = IF(SMA2z > SMA1z & SMA1z > SMA4z & SMA4z > SMA5z & SMA5z > SMA3z, 60, 0);
            Con6Gz.Name = "Con6Gz";
            var P6z = Con6Az + Con6Bz + Con6Cz + Con6Dz + Con6Ez + Con6Fz + Con6Gz;
            P6z.Name = "P6z";
            // Weight 50 covers six orderings, each scored 50 when matched.
            var Con5Az = IF(SMA1z > SMA3z & SMA3z > SMA5z & SMA5z > SMA2z & SMA2z > SMA4z, 50, 0);
            Con5Az.Name = "Con5Az";
            var Con5Bz = IF(SMA3z > SMA2z & SMA2z > SMA1z & SMA1z > SMA5z & SMA5z > SMA4z, 50, 0);
            Con5Bz.Name = "Con5Bz";
            var Con5Cz = IF(SMA2z > SMA1z & SMA1z > SMA5z & SMA5z > SMA4z & SMA4z > SMA3z, 50, 0);
            Con5Cz.Name = "Con5Cz";
            var Con5Dz = IF(SMA3z > SMA1z & SMA1z > SMA4z & SMA4z > SMA2z & SMA2z > SMA5z, 50, 0);
            Con5Dz.Name = "Con5Dz";
            var Con5Ez = IF(SMA1z > SMA4z & SMA4z > SMA2z & SMA2z > SMA5z & SMA5z > SMA3z, 50, 0);
            Con5Ez.Name = "Con5Ez";
            var Con5Fz = IF(SMA2z > SMA4z & SMA4z > SMA1z & SMA1z > SMA3z & SMA3z > SMA5z, 50, 0);
            Con5Fz.Name = "Con5Fz";
            var P5z = Con5Az + Con5Bz + Con5Cz + Con5Dz + Con5Ez + Con5Fz;
            P5z.Name = "P5z";
            // Weight 40 covers four orderings, including Con4Dz, which lifts SMA4z to the top.
            var Con4Az = IF(SMA1z > SMA5z & SMA5z > SMA2z & SMA2z > SMA3z & SMA3z > SMA4z, 40, 0);
            Con4Az.Name = "Con4Az";
            var Con4Bz = IF(SMA1z > SMA3z & SMA3z > SMA4z & SMA4z > SMA5z & SMA5z > SMA2z, 40, 0);
            Con4Bz.Name = "Con4Bz";
            var Con4Cz = IF(SMA2z > SMA3z & SMA3z > SMA4z & SMA4z > SMA1z & SMA1z > SMA5z, 40, 0);
            Con4Cz.Name = "Con4Cz";
            var Con4Dz = IF(SMA4z > SMA1z & SMA1z > SMA2z & SMA2z > SMA3z & SMA3z > SMA5z, 40, 0);
            Con4Dz.Name = "Con4Dz";
            var P4z = Con4Az + Con4Bz + Con4Cz + Con4Dz;
            P4z.Name = "P4z";
            // Weight 30 has ten orderings, the largest positive z group alongside weight 10.
            var Con3Az = IF(SMA1z > SMA5z & SMA5z > SMA3z & SMA3z > SMA2z & SMA2z > SMA4z, 30, 0);
            Con3Az.Name = "Con3Az";
            var Con3Bz = IF(SMA3z > SMA1z & SMA1z > SMA5z & SMA5z > SMA2z & SMA2z > SMA4z, 30, 0);
            Con3Bz.Name = "Con3Bz";
            var Con3Cz = IF(SMA1z > SMA5z & SMA5z > SMA2z & SMA2z > SMA4z & SMA4z > SMA3z, 30, 0);
            Con3Cz.Name = "Con3Cz";
            var Con3Dz = IF(SMA1z > SMA3z & SMA3z > SMA5z & SMA5z > SMA4z & SMA4z > SMA2z, 30, 0);
            Con3Dz.Name = "Con3Dz";
            var Con3Ez = IF(SMA3z > SMA2z & SMA2z > SMA4z & SMA4z > SMA1z & SMA1z > SMA5z, 30, 0);
            Con3Ez.Name = "Con3Ez";
            var Con3Fz = IF(SMA1z > SMA4z & SMA4z > SMA3z & SMA3z > SMA5z & SMA5z > SMA2z, 30, 0);
            Con3Fz.Name = "Con3Fz";
            var Con3Gz = IF(SMA2z > SMA4z & SMA4z > SMA1z & SMA1z > SMA5z & SMA5z > SMA3z, 30, 0);
            Con3Gz.Name = "Con3Gz";
            var Con3Hz = IF(SMA2z > SMA4z & SMA4z > SMA3z & SMA3z > SMA1z & SMA1z > SMA5z, 30, 0);
            Con3Hz.Name = "Con3Hz";
            var Con3Iz = IF(SMA4z > SMA1z & SMA1z > SMA3z & SMA3z > SMA2z & SMA2z > SMA5z, 30, 0);
            Con3Iz.Name = "Con3Iz";
            var Con3Jz = IF(SMA4z > SMA2z & SMA2z > SMA1z & SMA1z > SMA3z & SMA3z > SMA5z, 30, 0);
            Con3Jz.Name = "Con3Jz";
            var P3z = Con3Az + Con3Bz + Con3Cz + Con3Dz + Con3Ez + Con3Fz + Con3Gz + Con3Hz + Con3Iz + Con3Jz;
            P3z.Name = "P3z";
            // Weight 20 covers six orderings. P2z equal to 20 is the test that later decides
            // whether the 0-to-20 band is filled.
            var Con2Az = IF(SMA2z > SMA5z & SMA5z > SMA1z & SMA1z > SMA3z & SMA3z > SMA4z, 20, 0);
            Con2Az.Name = "Con2Az";
            var Con2Bz = IF(SMA2z > SMA3z & SMA3z > SMA5z & SMA5z > SMA1z & SMA1z > SMA4z, 20, 0);
            Con2Bz.Name = "Con2Bz";
            var Con2Cz = IF(SMA3z > SMA1z & SMA1z > SMA4z & SMA4z > SMA5z & SMA5z > SMA2z, 20, 0);
            Con2Cz.Name = "Con2Cz";
            var Con2Dz = IF(SMA1z > SMA4z & SMA4z > SMA5z & SMA5z > SMA2z & SMA2z > SMA3z, 20, 0);
            Con2Dz.Name = "Con2Dz";
            var Con2Ez = IF(SMA3z > SMA4z & SMA4z > SMA1z & SMA1z > SMA2z & SMA2z > SMA5z, 20, 0);
            Con2Ez.Name = "Con2Ez";
            var Con2Fz = IF(SMA4z > SMA1z & SMA1z > SMA2z & SMA2z > SMA5z & SMA5z > SMA3z, 20, 0);
            Con2Fz.Name = "Con2Fz";
            var P2z = Con2Az + Con2Bz + Con2Cz + Con2Dz + Con2Ez + Con2Fz;
            P2z.Name = "P2z";
            // Weight 10 is the smallest positive z step and the lowest band filled above zero.
            var Con1Az = IF(SMA3z > SMA2z & SMA2z > SMA5z & SMA5z > SMA1z & SMA1z > SMA4z, 10, 0);
            Con1Az.Name = "Con1Az";
            var Con1Bz = IF(SMA1z > SMA5z & SMA5z > SMA3z & SMA3z > SMA4z & SMA4z > SMA2z, 10, 0);
            Con1Bz.Name = "Con1Bz";
            var Con1Cz = IF(SMA2z > SMA5z & SMA5z > SMA1z & SMA1z > SMA4z & SMA4z > SMA3z, 10, 0);
            Con1Cz.Name = "Con1Cz";
            var Con1Dz = IF(SMA3z > SMA1z & SMA1z > SMA5z & SMA5z > SMA4z & SMA4z > SMA2z, 10, 0);
            Con1Dz.Name = "Con1Dz";
            var Con1Ez = IF(SMA1z > SMA5z & SMA5z > SMA4z & SMA4z > SMA2z & SMA2z > SMA3z, 10, 0);
            Con1Ez.Name = "Con1Ez";
            var Con1Fz = IF(SMA1z > SMA4z & SMA4z > SMA5z & SMA5z > SMA3z & SMA3z > SMA2z, 10, 0);
            Con1Fz.Name = "Con1Fz";
            var Con1Gz = IF(SMA3z > SMA4z & SMA4z > SMA2z & SMA2z > SMA1z & SMA1z > SMA5z, 10, 0);
            Con1Gz.Name = "Con1Gz";
            var Con1Hz = IF(SMA4z > SMA2z & SMA2z > SMA1z & SMA1z > SMA5z & SMA5z > SMA3z, 10, 0);
            Con1Hz.Name = "Con1Hz";
            var Con1Iz = IF(SMA4z > SMA2z & SMA2z > SMA3z & SMA3z > SMA1z & SMA1z > SMA5z, 10, 0);
            Con1Iz.Name = "Con1Iz";
            var Con1Jz = IF(SMA4z > SMA3z & SMA3z > SMA1z & SMA1z > SMA2z & SMA2z > SMA5z, 10, 0);
            Con1Jz.Name = "Con1Jz";
            var P1z = Con1Az + Con1Bz + Con1Cz + Con1Dz + Con1Ez + Con1Fz + Con1Gz + Con1Hz + Con1Iz + Con1Jz;
            P1z.Name = "P1z";

            // The negative z weights start here at -10. Each group sum equal to its single weight,
            // such as M1z == -10, drives one fill band below zero.
            var ConM1Az = IF(SMA5z > SMA1z & SMA1z > SMA3z & SMA3z > SMA2z & SMA2z > SMA4z, -10, 0);
            ConM1Az.Name = "ConM1Az";
            var ConM1Bz = IF(SMA5z > SMA2z & SMA2z > SMA1z & SMA1z > SMA3z & SMA3z > SMA4z, -10, 0);
            ConM1Bz.Name = "ConM1Bz";
            var ConM1Cz = IF(SMA3z > SMA5z & SMA5z > SMA1z & SMA1z > SMA2z & SMA2z > SMA4z, -10, 0);
            ConM1Cz.Name = "ConM1Cz";
            var ConM1Dz = IF(SMA5z > SMA1z & SMA1z > SMA2z & SMA2z > SMA4z & SMA4z > SMA3z, -10, 0);
            ConM1Dz.Name = "ConM1Dz";
            var ConM1Ez = IF(SMA2z > SMA3z & SMA3z > SMA5z & SMA5z > SMA4z & SMA4z > SMA1z, -10, 0);
            ConM1Ez.Name = "ConM1Ez";
            var ConM1Fz = IF(SMA3z > SMA2z & SMA2z > SMA4z & SMA4z > SMA5z & SMA5z > SMA1z, -10, 0);
            ConM1Fz.Name = "ConM1Fz";
            var ConM1Gz = IF(SMA2z > SMA4z & SMA4z > SMA5z & SMA5z > SMA1z & SMA1z > SMA3z, -10, 0);
            ConM1Gz.Name = "ConM1Gz";
            var ConM1Hz = IF(SMA2z > SMA4z & SMA4z > SMA3z & SMA3z > SMA5z & SMA5z > SMA1z, -10, 0);
            ConM1Hz.Name = "ConM1Hz";
            var ConM1Iz = IF(SMA3z > SMA4z & SMA4z > SMA1z & SMA1z > SMA5z & SMA5z > SMA2z, -10, 0);
            ConM1Iz.Name = "ConM1Iz";
            var ConM1Jz = IF(SMA4z > SMA1z & SMA1z > SMA5z & SMA5z > SMA2z & SMA2z > SMA3z, -10, 0);
            ConM1Jz.Name = "ConM1Jz";
            var M1z = ConM1Az + ConM1Bz + ConM1Cz + ConM1Dz + ConM1Ez + ConM1Fz + ConM1Gz + ConM1Hz + ConM1Iz + ConM1Jz;
            M1z.Name = "M1z";

            // Each ConM2z term is -20 or 0. M2z equals -20 only when exactly one of its six
            // orderings holds.
            var ConM2Az = IF(SMA5z > SMA2z & SMA2z > SMA1z & SMA1z > SMA4z & SMA4z > SMA3z, -20, 0);
            ConM2Az.Name = "ConM2Az";
            var ConM2Bz = IF(SMA3z > SMA5z & SMA5z > SMA2z & SMA2z > SMA1z & SMA1z > SMA4z, -20, 0);
            ConM2Bz.Name = "ConM2Bz";
            var ConM2Cz = IF(SMA3z > SMA2z & SMA2z > SMA5z & SMA5z > SMA4z & SMA4z > SMA1z, -20, 0);
            ConM2Cz.Name = "ConM2Cz";
            var ConM2Dz = IF(SMA2z > SMA5z & SMA5z > SMA4z & SMA4z > SMA1z & SMA1z > SMA3z, -20, 0);
            ConM2Dz.Name = "ConM2Dz";
            var ConM2Ez = IF(SMA4z > SMA1z & SMA1z > SMA5z & SMA5z > SMA3z & SMA3z > SMA2z, -20, 0);
            ConM2Ez.Name = "ConM2Ez";
            var ConM2Fz = IF(SMA4z > SMA3z & SMA3z > SMA1z & SMA1z > SMA5z & SMA5z > SMA2z, -20, 0);
            ConM2Fz.Name = "ConM2Fz";
            var M2z = ConM2Az + ConM2Bz + ConM2Cz + ConM2Dz + ConM2Ez + ConM2Fz;
            M2z.Name = "M2z";

            // Weight -30 has ten orderings, mirroring the weight-30 group.
            var ConM3Az = IF(SMA5z > SMA2z & SMA2z > SMA3z & SMA3z > SMA1z & SMA1z > SMA4z, -30, 0);
            ConM3Az.Name = "ConM3Az";
            var ConM3Bz = IF(SMA5z > SMA3z & SMA3z > SMA1z & SMA1z > SMA2z & SMA2z > SMA4z, -30, 0);
            ConM3Bz.Name = "ConM3Bz";
            var ConM3Cz = IF(SMA5z > SMA1z & SMA1z > SMA3z & SMA3z > SMA4z & SMA4z > SMA2z, -30, 0);
            ConM3Cz.Name = "ConM3Cz";
            var ConM3Dz = IF(SMA2z > SMA5z & SMA5z > SMA3z & SMA3z > SMA4z & SMA4z > SMA1z, -30, 0);
            ConM3Dz.Name = "ConM3Dz";
            var ConM3Ez = IF(SMA3z > SMA5z & SMA5z > SMA1z & SMA1z > SMA4z & SMA4z > SMA2z, -30, 0);
            ConM3Ez.Name = "ConM3Ez";
            var ConM3Fz = IF(SMA5z > SMA1z & SMA1z > SMA4z & SMA4z > SMA2z & SMA2z > SMA3z, -30, 0);
            ConM3Fz.Name = "ConM3Fz";
            var ConM3Gz = IF(SMA2z > SMA4z & SMA4z > SMA5z & SMA5z > SMA3z & SMA3z > SMA1z, -30, 0);
            ConM3Gz.Name = "ConM3Gz";
            var ConM3Hz = IF(SMA3z > SMA4z & SMA4z > SMA2z & SMA2z > SMA5z & SMA5z > SMA1z, -30, 0);
            ConM3Hz.Name = "ConM3Hz";
            var ConM3Iz = IF(SMA4z > SMA2z & SMA2z > SMA5z & SMA5z > SMA1z & SMA1z > SMA3z, -30, 0);
            ConM3Iz.Name = "ConM3Iz";
            var ConM3Jz = IF(SMA4z > SMA2z & SMA2z > SMA3z & SMA3z > SMA5z & SMA5z > SMA1z, -30, 0);
            ConM3Jz.Name = "ConM3Jz";
            var M3z = ConM3Az + ConM3Bz + ConM3Cz + ConM3Dz + ConM3Ez + ConM3Fz + ConM3Gz + ConM3Hz + ConM3Iz + ConM3Jz;
            M3z.Name = "M3z";
            // Weight -40 has four orderings, each with SMA5z, SMA2z or SMA4z at the top.
            var ConM4Az = IF(SMA5z > SMA3z & SMA3z > SMA2z & SMA2z > SMA1z & SMA1z > SMA4z, -40, 0);
            ConM4Az.Name = "ConM4Az";
            var ConM4Bz = IF(SMA5z > SMA1z & SMA1z > SMA4z & SMA4z > SMA3z & SMA3z > SMA2z, -40, 0);
            ConM4Bz.Name = "ConM4Bz";
            var ConM4Cz = IF(SMA2z > SMA5z & SMA5z > SMA4z & SMA4z > SMA3z & SMA3z > SMA1z, -40, 0);
            ConM4Cz.Name = "ConM4Cz";
            var ConM4Dz = IF(SMA4z > SMA3z & SMA3z > SMA2z & SMA2z > SMA5z & SMA5z > SMA1z, -40, 0);
            ConM4Dz.Name = "ConM4Dz";
            var M4z = ConM4Az + ConM4Bz + ConM4Cz + ConM4Dz;
            M4z.Name = "M4z";

            // Weight -50 has six orderings that feed M5z and the -50 band.
            var ConM5Az = IF(SMA5z > SMA3z & SMA3z > SMA1z & SMA1z > SMA4z & SMA4z > SMA2z, -50, 0);
            ConM5Az.Name = "ConM5Az";
            var ConM5Bz = IF(SMA3z > SMA5z & SMA5z > SMA2z & SMA2z > SMA4z & SMA4z > SMA1z, -50, 0);
            ConM5Bz.Name = "ConM5Bz";
            var ConM5Cz = IF(SMA5z > SMA2z & SMA2z > SMA4z & SMA4z > SMA1z & SMA1z > SMA3z, -50, 0);
            ConM5Cz.Name = "ConM5Cz";
            var ConM5Dz = IF(SMA3z > SMA4z & SMA4z > SMA5z & SMA5z > SMA1z & SMA1z > SMA2z, -50, 0);
            ConM5Dz.Name = "ConM5Dz";
            var ConM5Ez = IF(SMA4z > SMA5z & SMA5z > SMA1z & SMA1z > SMA2z & SMA2z > SMA3z, -50, 0);
            ConM5Ez.Name = "ConM5Ez";
            var ConM5Fz = IF(SMA4z > SMA2z & SMA2z > SMA5z & SMA5z > SMA3z & SMA3z > SMA1z, -50, 0);
            ConM5Fz.Name = "ConM5Fz";
            var M5z = ConM5Az + ConM5Bz + ConM5Cz + ConM5Dz + ConM5Ez + ConM5Fz;
            M5z.Name = "M5z";


            // Weight -60 has seven orderings.
            var ConM6Az = IF(SMA5z > SMA2z & SMA2z > SMA3z & SMA3z > SMA4z & SMA4z > SMA1z, -60, 0);
            ConM6Az.Name = "ConM6Az";
            var ConM6Bz = IF(SMA3z > SMA5z & SMA5z > SMA4z & SMA4z > SMA1z & SMA1z > SMA2z, -60, 0);
            ConM6Bz.Name = "ConM6Bz";
            var ConM6Cz = IF(SMA3z > SMA4z & SMA4z > SMA5z & SMA5z > SMA2z & SMA2z > SMA1z, -60, 0);
            ConM6Cz.Name = "ConM6Cz";
            var ConM6Dz = IF(SMA5z > SMA4z & SMA4z > SMA1z & SMA1z > SMA2z & SMA2z > SMA3z, -60, 0);
            ConM6Dz.Name = "ConM6Dz";
            var ConM6Ez = IF(SMA4z > SMA5z & SMA5z > SMA1z & SMA1z > SMA3z & SMA3z > SMA2z, -60, 0);
            ConM6Ez.Name = "ConM6Ez";
            var ConM6Fz = IF(SMA4z > SMA5z & SMA5z > SMA2z & SMA2z > SMA1z & SMA1z > SMA3z, -60, 0);
            ConM6Fz.Name = "ConM6Fz";
            var ConM6Gz = IF(SMA4z > SMA3z & SMA3z > SMA5z & SMA5z > SMA1z & SMA1z > SMA2z, -60, 0);
            ConM6Gz.Name = "ConM6Gz";
            var M6z = ConM6Az + ConM6Bz + ConM6Cz + ConM6Dz + ConM6Ez + ConM6Fz + ConM6Gz;
            M6z.Name = "M6z";
            // Weight -70 has six orderings with the faster z averages in the lower positions.
            var ConM7Az = IF(SMA5z > SMA3z & SMA3z > SMA2z & SMA2z > SMA4z & SMA4z > SMA1z, -70, 0);
            ConM7Az.Name = "ConM7Az";
            var ConM7Bz = IF(SMA5z > SMA2z & SMA2z > SMA4z & SMA4z > SMA3z & SMA3z > SMA1z, -70, 0);
            ConM7Bz.Name = "ConM7Bz";
            var ConM7Cz = IF(SMA3z > SMA5z & SMA5z > SMA4z & SMA4z > SMA2z & SMA2z > SMA1z, -70, 0);
            ConM7Cz.Name = "ConM7Cz";
            var ConM7Dz = IF(SMA5z > SMA4z & SMA4z > SMA1z & SMA1z > SMA3z & SMA3z > SMA2z, -70, 0);
            ConM7Dz.Name = "ConM7Dz";
            var ConM7Ez = IF(SMA5z > SMA4z & SMA4z > SMA2z & SMA2z > SMA1z & SMA1z > SMA3z, -70, 0);
            ConM7Ez.Name = "ConM7Ez";
            var ConM7Fz = IF(SMA4z > SMA3z & SMA3z > SMA5z & SMA5z > SMA2z & SMA2z > SMA1z, -70, 0);
            ConM7Fz.Name = "ConM7Fz";
            var M7z = ConM7Az + ConM7Bz + ConM7Cz + ConM7Dz + ConM7Ez + ConM7Fz;
            M7z.Name = "M7z";



            // The three weight -80 orderings are the reversed z order with two non-overlapping
            // neighbouring swaps.
            var ConM8Az = IF(SMA5z > SMA3z & SMA3z > SMA4z & SMA4z > SMA1z & SMA1z > SMA2z, -80, 0);
            ConM8Az.Name = "ConM8Az";
            var ConM8Bz = IF(SMA4z > SMA5z & SMA5z > SMA2z & SMA2z > SMA3z & SMA3z > SMA1z, -80, 0);
            ConM8Bz.Name = "ConM8Bz";
            var ConM8Cz = IF(SMA4z > SMA5z & SMA5z > SMA3z & SMA3z > SMA1z & SMA1z > SMA2z, -80, 0);
            ConM8Cz.Name = "ConM8Cz";
            var M8z = ConM8Az + ConM8Bz + ConM8Cz;
            M8z.Name = "M8z";

            // Each weight -90 ordering is the reversed z order with one neighbouring swap.
            var ConM9Az = IF(SMA5z > SMA3z & SMA3z > SMA4z & SMA4z > SMA2z & SMA2z > SMA1z, -90, 0);
            ConM9Az.Name = "ConM9Az";
            var ConM9Bz = IF(SMA5z > SMA4z & SMA4z > SMA2z & SMA2z > SMA3z & SMA3z > SMA1z, -90, 0);
            ConM9Bz.Name = "ConM9Bz";
            var ConM9Cz = IF(SMA5z > SMA4z & SMA4z > SMA3z & SMA3z > SMA1z & SMA1z > SMA2z, -90, 0);
            ConM9Cz.Name = "ConM9Cz";
            var ConM9Dz = IF(SMA4z > SMA5z & SMA5z > SMA3z & SMA3z > SMA2z & SMA2z > SMA1z, -90, 0);
            ConM9Dz.Name = "ConM9Dz";
            var M9z = ConM9Az + ConM9Bz + ConM9Cz + ConM9Dz;
            M9z.Name = "M9z";

            // Fully reversed z stack gives the lowest z score, -100.
            var M10z = IF(SMA5z > SMA4z & SMA4z > SMA3z & SMA3z > SMA2z & SMA2z > SMA1z, -100, 0);
            M10z.Name = "M10z";



            // Sum of every z group, built the same way as Total, so one matched ordering gives a
            // multiple of 10 from -100 to 100, and ties or unlisted orderings give 0.
            var Totalz = P10z + P9z + P8z + P7z + P6z + P5z + P4z + P3z + P2z + P1z + M10z + M9z + M8z + M7z + M6z + M5z + M4z + M3z + M2z + M1z;
            Totalz.Name = "Totalz";
            // Same width and colour attributes as Total. Unlike Total, Totalz is placed in the
            // returned package.
            Totalz.SetAttrs("Width2,  ColorBlack");


            // Combined line. The z score carries ten times the weight, so its sign usually sets
            // the sign of TotalC. For example, a Total of 7 and a Totalz of -30 give -23, and a
            // Total of 10 with a Totalz of 70 gives 80.
            var TotalC = Total + Totalz;
            TotalC.Name = "TotalC";
            // Draws TotalC at width 2 in blue, so it can be told apart from the black Totalz line
            // it is filled against below.
            TotalC.SetAttrs("Width2,ColorBlue");


            // Fills the band from 0 to the group's weight whenever that z group sum is exactly its
            // weight. With one matched ordering, only one band is shaded on a bar, and its height
            // shows the positive weight group. A z group sum of 20 from two matches would leave
            // the 0-to-10 band unshaded.
            var FL10_10 = this.FILLRGN(P1z == 10, 0, 10);
            // ExtendLR and the brush are passed as host attributes. Across these bands the brush
            // strings differ only in their first two digits, which rise with the band, while the
            // rest stays the same for every upward band.
            FL10_10.SetAttrs("ExtendLR,Brush#10006400");
            var FL20_20 = this.FILLRGN(P2z == 20, 0, 20);
            FL20_20.SetAttrs("ExtendLR,Brush#20006400");
            var FL30_30 = this.FILLRGN(P3z == 30, 0, 30);
            FL30_30.SetAttrs("ExtendLR,Brush#30006400");
            var FL40_40 = this.FILLRGN(P4z == 40, 0, 40);
            FL40_40.SetAttrs("ExtendLR,Brush#40006400");
            var FL50_50 = this.FILLRGN(P5z == 50, 0, 50);
            FL50_50.SetAttrs("ExtendLR,Brush#50006400");
            var FL60_60 = this.FILLRGN(P6z == 60, 0, 60);
            FL60_60.SetAttrs("ExtendLR,Brush#60006400");
            var FL70_70 = this.FILLRGN(P7z == 70, 0, 70);
            FL70_70.SetAttrs("ExtendLR,Brush#70006400");
            var FL80_80 = this.FILLRGN(P8z == 80, 0, 80);
            FL80_80.SetAttrs("ExtendLR,Brush#80006400");
            var FL90_90 = this.FILLRGN(P9z == 90, 0, 90);
            FL90_90.SetAttrs("ExtendLR,Brush#90006400");
            // The top band keys its brush with 99 rather than continuing the step of ten, and it
            // fills 0 to 100 when the stacked z order holds.
            var FL100_100 = this.FILLRGN(P10z == 100, 0, 100);
            FL100_100.SetAttrs("ExtendLR,Brush#99006400");
            // Bearish bands fill from the negative weight up to 0, with the same lower-then-upper
            // argument order as the bands above. Their brush strings share a different common tail
            // from the upward bands.
            var FLD10_10 = this.FILLRGN(M1z == -10, -10, 0);
            FLD10_10.SetAttrs("ExtendLR,Brush#10800080");
            var FLD20_20 = this.FILLRGN(M2z == -20, -20, 0);
            FLD20_20.SetAttrs("ExtendLR,Brush#20800080");
            var FLD30_30 = this.FILLRGN(M3z == -30, -30, 0);
            FLD30_30.SetAttrs("ExtendLR,Brush#30800080");
            var FLD40_40 = this.FILLRGN(M4z == -40, -40, 0);
            FLD40_40.SetAttrs("ExtendLR,Brush#40800080");
            var FLD50_50 = this.FILLRGN(M5z == -50, -50, 0);
            FLD50_50.SetAttrs("ExtendLR,Brush#50800080");
            var FLD60_60 = this.FILLRGN(M6z == -60, -60, 0);
            FLD60_60.SetAttrs("ExtendLR,Brush#60800080");
            var FLD70_70 = this.FILLRGN(M7z == -70, -70, 0);
            FLD70_70.SetAttrs("ExtendLR,Brush#70800080");
            var FLD80_80 = this.FILLRGN(M8z == -80, -80, 0);
            FLD80_80.SetAttrs("ExtendLR,Brush#80800080");
            var FLD90_90 = this.FILLRGN(M9z == -90, -90, 0);
            FLD90_90.SetAttrs("ExtendLR,Brush#90800080");
            var FLD100_100 = this.FILLRGN(M10z == -100, -100, 0);
            FLD100_100.SetAttrs("ExtendLR,Brush#99800080");

            // TotalC minus Totalz is Total, so this fill draws exactly where the unsuffixed score
            // is positive, shading the gap between the combined line and the z line. For example,
            // a Total of 3 and a Totalz of 40 give a TotalC of 43, and the region between 43 and
            // 40 is filled.
            var FLRRED = this.FILLRGN(TotalC > Totalz, TotalC, Totalz);
            FLRRED.SetAttrs("Brush#FF0000FF");
            // The opposite case: filled where Total is negative. When Total is 0 the two lines
            // coincide and neither of the two fills draws.
            var FLRGREEN = this.FILLRGN(TotalC < Totalz, TotalC, Totalz);
            FLRGREEN.SetAttrs("Brush#FFFF0000");
            // Returns 24 series: Totalz, TotalC, the ten upward bands, the ten downward bands and
            // the two gap fills, in that order. The empty string is the package's second argument.
            return new FormulaPackage(new FormulaData[] { Totalz, TotalC, FL10_10, FL20_20, FL30_30, FL40_40, FL50_50, FL60_60, FL70_70, FL80_80, FL90_90, FL100_100, FLD10_10, FLD20_20, FLD30_30, FLD40_40, FLD50_50, FLD60_60, FLD70_70, FLD80_80, FLD90_90, FLD100_100, FLRRED, FLRGREEN }, "");
        }

        /// <summary>
        /// Name the host shows for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Rank";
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
