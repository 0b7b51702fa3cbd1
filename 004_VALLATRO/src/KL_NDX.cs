/*
 * Plots where the close sits within the high-low range of the PERIOD bars before the current one,
 * scaled to 0-100, and returns constant 100 and 0 lines as reference levels.
 */
namespace VALLATRO
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("Dale Brenner")]
    public class KL_NDX: FormulaBase
    {
        public double PERIOD;
        public KL_NDX()
        {
            // Declare parameters
            AddParam("Period", "10", "1", "10000");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The range comes from REF(L,1) and REF(H,1), so the current bar is left out and the
            // close can break past either edge: with a prior range of 90 to 110, a close of 115
            // gives 125.
            FormulaData NDX = 100.0 * (C - LLV(REF(L, 1), PERIOD)) / (HHV(REF(H, 1), PERIOD) - LLV(REF(L, 1), PERIOD));
            NDX.Name = "NDX";

            FormulaData NDX100 = 100;
            NDX100.Name = "NDX100";

            FormulaData NDX0 = 0;
            NDX0.Name = "NDX0";

            return new FormulaPackage(new FormulaData[]
            {
                NDX,
                NDX100,
                NDX0
            });
        }

        public override string LongName
        {
            get
            {
                return "";
            }
        }

        public override string Description
        {
            get
            {
                return "NDX indicator";
            }
        }
    }
}
