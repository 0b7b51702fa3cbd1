/*
 * Flags a bar that sits inside the previous bar's range and closes exactly at the previous close,
 * provided a TRPCT threshold also passes. All three named tests are combined with a logical AND.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.Scan
{
/// <summary>
/// Inside Range Equal Close
/// </summary>
[UserCategory("Larry Williams")]
    public class LW_INRANGE_EQCLOSE : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Both bounds are inclusive, so a bar with the same high and low as the previous bar
            // counts as inside.
            var INRANGE = H <= REF(H, 1) & L >= REF(L, 1);
            INRANGE.Name = "INRANGE";

            var EQCLOSE = C == REF(C, 1);
            EQCLOSE.Name = "EQCLOSE";

            // The formula text refers to N by name, matching the parameter registered in the
            // constructor.
            var TRPCT = FML("TRPCT(N)");
            TRPCT.Name = "TRPCT";

            // At the default R of -1, any TRPCT value of -1 or more passes this test.
            var RANGEOK = TRPCT >= R;
            RANGEOK.Name = "RANGEOK";

            var Event = INRANGE & EQCLOSE & RANGEOK;
            Event.Name = "event";
            return new FormulaPackage(new[] { Event }, "");
        }

        public double N;
        public double R;

        public LW_INRANGE_EQCLOSE()
        {
            AddParam("N", "14", "0", "10000", "", FormulaParamType.Num);
            AddParam("R", "-1", "-1", "10", "", FormulaParamType.Num);
        }

        public override string LongName => "Inside Range EqualClose";

        public override string Description => "";
    }
}
