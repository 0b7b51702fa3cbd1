/*
 * Outputs the inherited per-bar DAY series unchanged as this indicator's only result.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Date Indicators")]
    public class DAY : FormulaBase
    {
        public DAY()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // DAY resolves to the base-class member rather than to this class of the same name.
            FormulaData OUTPUT = DAY;
            return new FormulaPackage(new FormulaData[] { OUTPUT }, "");
        }

        public override string LongName { get { return "Day"; } }
        public override string Description { get { return ""; } }
    }
}
