/*
 * Outputs the inherited per-bar DATE series unchanged as the indicator's only plotted result.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Date Indicators")]
    public class DATE : FormulaBase
    {
        public DATE()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // DATE here is the inherited member, not this class, because C# finds base-class
            // members before the type's own name.
            FormulaData OUTPUT = DATE;
            return new FormulaPackage(new FormulaData[] { OUTPUT }, "");
        }

        public override string LongName { get { return "Date"; } }
        public override string Description { get { return ""; } }
    }
}
