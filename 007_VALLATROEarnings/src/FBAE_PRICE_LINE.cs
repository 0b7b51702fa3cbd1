/*
 * Draws the close on each first bar after earnings and puts a purple circle at that close, leaving
 * other bars empty. Run binds the provider and runs the premium, timeframe and future-bar checks,
 * then returns the price series and the shape series.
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
    public class FBAE_PRICE_LINE : FormulaBase
    {
        public FBAE_PRICE_LINE() : base()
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
            //  FBAE_PRICE_LINE
            //============================================================

            var event_ = EARNINGS_FIRST_BAR_AFTER();
            event_.Name = "event";

            // NaN rather than 0 on non-event bars keeps those bars from plotting at zero.
            var val = IF(event_, CLOSE, double.NaN);
            val.Name = "val";

            // The circle sits at C on bars where the flag is set. The other numeric and boolean
            // arguments go to DRAWSHAPE as written.
            var circle = DRAWSHAPE(event_, C, 0, false, 0, "CIRCLE", 3, "PURPLE", "PURPLE");

            SETNAME("First Bar After Earnings Price Line");
            // Value text is turned off for this indicator, so no numbers appear in its label.
            SETVALUETEXTMODE("None");

            return new FormulaPackage(new[] {
                val,
                circle
            }, string.Empty);
        }

        public override string LongName
        {
            get
            {
                return @"First Bar After Earnings Price Line";
            }
        }

        public override string Description
        {
            get
            {
                return @"Displays a straight line between sequential first bar after earnings events";
            }
        }
    }
}
