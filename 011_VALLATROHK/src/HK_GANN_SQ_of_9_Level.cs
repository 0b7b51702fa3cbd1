/*
 * Builds 25 price levels around the close. The base G is the square of one less than the floored
 * square root of C. Each other level squares the root of G plus a multiple of 0.125, from 0 to 3.
 * For any close of at least 1, S8 and S16 are the perfect squares that bracket it, so eight levels
 * sit below that band and eight above it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_GANN_SQ_of_9_Level : FormulaBase
    {
        public HK_GANN_SQ_of_9_Level()
        {
        }

        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Example: C = 150 gives FLOOR(SQRT(C)) = 12, so G = 11 * 11 = 121; a close below 1
            // gives FLOOR = 0, so G = 1.
            var G = (FLOOR(SQRT(C)) - 1) * (FLOOR(SQRT(C)) - 1);
            G.Name = "G";

            var S0 = G;
            // Each step adds 0.125 to the root: with G = 121, S4 = 11.5 * 11.5 = 132.25 and S8 =
            // 12 * 12 = 144.
            var S1 = (SQRT(G) + 0.125) * (SQRT(G) + 0.125);
            var S2 = (SQRT(G) + 0.25) * (SQRT(G) + 0.25);
            var S3 = (SQRT(G) + 0.375) * (SQRT(G) + 0.375);
            var S4 = (SQRT(G) + 0.5) * (SQRT(G) + 0.5);
            var S5 = (SQRT(G) + 0.625) * (SQRT(G) + 0.625);
            var S6 = (SQRT(G) + 0.75) * (SQRT(G) + 0.75);
            var S7 = (SQRT(G) + 0.875) * (SQRT(G) + 0.875);
            var S8 = (SQRT(G) + 1) * (SQRT(G) + 1);
            var S9 = (SQRT(G) + 1.125) * (SQRT(G) + 1.125);
            var S10 = (SQRT(G) + 1.25) * (SQRT(G) + 1.25);
            var S11 = (SQRT(G) + 1.375) * (SQRT(G) + 1.375);
            var S12 = (SQRT(G) + 1.5) * (SQRT(G) + 1.5);
            var S13 = (SQRT(G) + 1.625) * (SQRT(G) + 1.625);
            var S14 = (SQRT(G) + 1.75) * (SQRT(G) + 1.75);
            var S15 = (SQRT(G) + 1.875) * (SQRT(G) + 1.875);
            var S16 = (SQRT(G) + 2) * (SQRT(G) + 2);
            var S17 = (SQRT(G) + 2.125) * (SQRT(G) + 2.125);
            var S18 = (SQRT(G) + 2.25) * (SQRT(G) + 2.25);
            var S19 = (SQRT(G) + 2.375) * (SQRT(G) + 2.375);
            var S20 = (SQRT(G) + 2.5) * (SQRT(G) + 2.5);
            var S21 = (SQRT(G) + 2.625) * (SQRT(G) + 2.625);
            var S22 = (SQRT(G) + 2.75) * (SQRT(G) + 2.75);
            var S23 = (SQRT(G) + 2.875) * (SQRT(G) + 2.875);
            var S24 = (SQRT(G) + 3) * (SQRT(G) + 3);
            // S0 is the same series as G, so the first plot is named G, and the other 24 get no
            // name here.
            return new FormulaPackage(new FormulaData[] { S0, S1, S2, S3, S4, S5, S6, S7, S8, S9, S10, S11, S12, S13, S14, S15, S16, S17, S18, S19, S20, S21, S22, S23, S24 }, "");
        }

        public override string LongName
        {
            get
            {
                return "Plot";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
        #endregion
    }
}
