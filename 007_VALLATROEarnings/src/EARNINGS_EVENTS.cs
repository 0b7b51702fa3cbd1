/*
 * Exposes the base class's earnings event series, unchanged, as one chart output named "event" on
 * daily or longer timeframes. Run first binds the data provider and runs the premium, timeframe
 * and future-bar checks, then builds the series.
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
    public class EARNINGS_EVENTS : FormulaBase
    {
        public EARNINGS_EVENTS() : base()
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
            //  EARNINGS_EVENTS()
            //============================================================

            var event_ = base.EARNINGS_EVENTS();
            // The name set here is the label this output carries in the returned package.
            event_.Name = "event";

            // The package holds this one series plus an empty string as its second argument.
            return new FormulaPackage(new[] {
                event_,
            }, string.Empty);
        }

        public override string LongName
        {
            get
            {
                return @"";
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
