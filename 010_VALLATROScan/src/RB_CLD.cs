/*
 * Flags bars whose high is below the swing line, so the whole range lies under it, and returns
 * that series with a display name set.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.Scan
{
/// <summary>
/// Clearing Bar Down
/// </summary>
[UserCategory("TASC")]
    public class RB_CLD : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The test is strict: a high exactly on the swing line does not count as a clearing
            // bar.
            var Event = H < SWINGLINE();
            Event.Name = "event";
            SETNAME("Clearing Bar Dn");
            return new FormulaPackage(new[] { Event }, "");
        }

        public override string LongName => "Clearing Bar Dn";

        public override string Description => "A bearish clearing bar based on Ron Black's Clear method";
    }
}
