/*
 * Outputs the inherited DATEYMD series unchanged as the single result; the name resolves to the
 * base-class member, not this class.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Date Indicators")]
    public class DATEYMD : FormulaBase
    {
        public DATEYMD()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData OUTPUT = DATEYMD;
            return new FormulaPackage(new FormulaData[] { OUTPUT }, "");
        }

        public override string LongName { get { return "Date YMD"; } }
        /// <summary>
        /// Under this layout a bar in year Y, month 3, day 5 reads Y*10000 + 305, so the last four
        /// digits hold month and day.
        /// </summary>
        public override string Description { get { return "The format is (Year*10000) + (Month*100) + Day"; } }
    }
}
