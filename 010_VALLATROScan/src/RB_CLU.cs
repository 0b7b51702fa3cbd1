/*
 * Flags bars whose low is above the swing line, so the whole range lies over it, and returns that
 * series with a display name set.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.Scan
{
/// <summary>
/// Clearing Bar Up
/// </summary>
[UserCategory("TASC")]
    public class RB_CLU : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The test is strict: a low exactly on the swing line does not count as a clearing
            // bar.
            var Event = L > SWINGLINE();
            Event.Name = "event";
            SETNAME("Clearing Bar Up");
            return new FormulaPackage(new[] { Event }, "");
        }

        public override string LongName => "Clearing Bar Up";

        public override string Description => "A bullish clearing bar based on Ron Black's Clear method";
    }
}
