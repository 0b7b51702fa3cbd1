/*
 * Marks the bar just before each first bar after earnings with a dashed blue vertical line and an
 * E badge. The flag does not come from the last-bar-before series; it is made by offsetting the
 * first-bar-after series by -1. The close-to-close move indicator does it differently and calls
 * the last-bar-before series directly.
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
    public class LBBE : FormulaBase
    {
        public LBBE() : base()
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
            //  LBBE(LastBarBeforeEarningsDate)
            // 
            //  Last Bar Before Earnings
            //============================================================

            var event_ = REF(EARNINGS_FIRST_BAR_AFTER(), -1);
            event_.Name = "event";
            // width2 makes this line thicker than the green first-bar-after line, which sets no
            // width.
            event_.SetAttrs("colorblue,vertline,alpha128,styledash,width2,badgeE");

            SETNAME("Last Bar Before Earnings");
            // The value text is hidden, so only the line and the badge show.
            SETTEXTVISIBLE(event_, false);

            return new FormulaPackage(new[] {
                event_
            }, string.Empty);
        }

        public override string LongName
        {
            get
            {
                return @"Last Bar Before Earnings";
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
