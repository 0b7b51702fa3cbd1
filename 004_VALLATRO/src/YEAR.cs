/*
 * Outputs the inherited per-bar YEAR series unchanged as this indicator's only result.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Date Indicators")]
    public class YEAR : FormulaBase
    {
        public YEAR()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // YEAR resolves to the base-class member rather than to this class of the same name.
            FormulaData OUTPUT = YEAR;
            return new FormulaPackage(new FormulaData[] { OUTPUT }, "");
        }

        public override string LongName { get { return "Year"; } }
        public override string Description { get { return ""; } }
    }
}
