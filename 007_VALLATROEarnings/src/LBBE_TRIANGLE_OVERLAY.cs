/*
 * Overlays blue triangles on the bar before each first bar after earnings, pointing up at the low
 * and down at the high. Both shapes use the same flag, made by offsetting the first-bar-after
 * series by -1. The two shapes are the only outputs.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Earnings
{
    [UserCategory("Earnings")]
    [PremiumScript]
    [Timeframes(Expression = ">=D")]
    [RequiresFutureBars(DefaultBars = 30)]
    public class LBBE_TRIANGLE_OVERLAY : FormulaBase
    {
        public LBBE_TRIANGLE_OVERLAY() : base()
        {
            return;
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set DataProvider
            DataProvider = DP;
            // Check Premium Script
            PREMIUM();
            // Check Valid Timeframes
            TIMEFRAMES(">=D");
            // Required Future Bars
            REQUIRESFUTUREBARS(30);

            //============================================================
            //  LastBarBeforeEarningsTriangles()
            //============================================================

            var event_ = REF(EARNINGS_FIRST_BAR_AFTER(), -1);
            event_.Name = "event";

            // The two calls differ in price (L or H), in shape, and in the boolean argument: false
            // for the low triangle, true for the high one. Both pass 1 and 10 in the same
            // positions.
            var ltri = DRAWSHAPE(event_, L, 1, false, 10, "TRIANGLEUP", 3, "BLUE", "BLUE");
            var htri = DRAWSHAPE(event_, H, 1, true, 10, "TRIANGLEDN", 3, "BLUE", "BLUE");

            // The flag series is not in the package, so it plots no value of its own.
            return new FormulaPackage(new[] {
                ltri,
                htri
            }, string.Empty);
        }

        public override string LongName
        {
            get
            {
                return @"Last Bar Before Earnings Triangles Overlay";
            }
        }

        public override string Description
        {
            get
            {
                return @"";
            }
        }
    }
}
