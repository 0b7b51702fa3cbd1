/*
 * Outputs the inherited per-bar WEEKOFMONTH series unchanged as this indicator's only result.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Date Indicators")]
    public class WEEKOFMONTH : FormulaBase
    {
        public WEEKOFMONTH()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // WEEKOFMONTH resolves to the base-class member rather than to this class of the same
            // name.
            FormulaData OUTPUT = WEEKOFMONTH;
            return new FormulaPackage(new FormulaData[] { OUTPUT }, "");
        }

        public override string LongName { get { return "Week of month"; } }
        public override string Description { get { return ""; } }
    }
}
