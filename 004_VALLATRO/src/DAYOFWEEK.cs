/*
 * Outputs the inherited per-bar DAYOFWEEK series unchanged as this indicator's only result.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Date Indicators")]
    public class DAYOFWEEK : FormulaBase
    {
        public DAYOFWEEK()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // DAYOFWEEK resolves to the base-class member rather than to this class of the same
            // name.
            FormulaData OUTPUT = DAYOFWEEK;
            return new FormulaPackage(new FormulaData[] { OUTPUT }, "");
        }

        public override string LongName { get { return "Day of week"; } }
        public override string Description { get { return ""; } }
    }
}
