/*
 * Outputs the inherited per-bar MONTH series unchanged as this indicator's only result.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Date Indicators")]
    public class MONTH : FormulaBase
    {
        public MONTH()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // MONTH resolves to the base-class member rather than to this class of the same name.
            FormulaData OUTPUT = MONTH;
            return new FormulaPackage(new FormulaData[] { OUTPUT }, "");
        }

        public override string LongName { get { return "Month"; } }
        public override string Description { get { return ""; } }
    }
}
