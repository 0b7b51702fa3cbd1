/*
 * Outputs the inherited per-bar WEEKOFYEAR series unchanged as this indicator's only result.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Date Indicators")]
    public class WEEKOFYEAR : FormulaBase
    {
        public WEEKOFYEAR()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // WEEKOFYEAR resolves to the base-class member rather than to this class of the same
            // name.
            FormulaData OUTPUT = WEEKOFYEAR;
            return new FormulaPackage(new FormulaData[] { OUTPUT }, "");
        }

        public override string LongName { get { return "Week of year"; } }
        public override string Description { get { return ""; } }
    }
}
