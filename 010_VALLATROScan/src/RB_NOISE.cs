/*
 * Flags bars that straddle the swing line, with the high above it and the low below it, and
 * returns that series under the name Noise.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.Scan
{
/// <summary>
/// Ron Black Noise
/// </summary>
[UserCategory("TASC")]
    public class RB_NOISE : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var SL = FML($"SwingLine()");
            SL.Name = "SL";

            // Both tests are strict. A bar whose high equals SL while its low is below SL is
            // therefore neither a noise bar nor a clearing bar up or down.
            var Event = H > SL & L < SL;
            Event.Name = "event";
            SETNAME("Noise");
            return new FormulaPackage(new[] { Event }, "");
        }

        public override string LongName => "Noise Bar";

        public override string Description => "Noise bar as defined by Ron Black";
    }
}
