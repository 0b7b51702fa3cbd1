/*
 * Returns one series, pct, the fractional change in close from the bar P1 back to the bar P2 back,
 * computed as (c2 - c1) / c1.
 */
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO
{
    [UserCategory("Template Vals")]
    public class TMPL_PctChgPeriod : FormulaBase
    {
        public double P1;
        public double P2;

        /// <summary>
        /// With the defaults P1 = 1 and P2 = 0, the previous close is compared with the current
        /// one; both parameters are bounded 0 to 10000.
        /// </summary>
        public TMPL_PctChgPeriod()
        {
            AddParam("P1","1","0","10000","",FormulaParamType.Integer);
            AddParam("P2", "0", "0", "10000", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            /********* Formula Data Definitions *********/
            var c1 = REF(C, P1); c1.Name = "c1";
            var c2 = REF(C, P2); c2.Name = "c2";
            // With c1 = 100 and c2 = 104, pct is 4 / 100 = 0.04. Swapping P1 and P2 changes the
            // base as well as the sign.
            var pct = (c2 - c1) / c1; pct.Name = "pct";

            /********* Return *********/
            return new FormulaPackage(new FormulaData[]
            {
                pct
            });
        }

        public override string LongName { get => ""; }
        public override string Description { get => ""; }
    }
}
