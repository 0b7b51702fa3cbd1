/*
 * Marks the first bar after each earnings release with a dashed green vertical line carrying an E
 * badge, on daily or longer charts. Run binds the provider and runs the premium, timeframe and
 * future-bar checks before it builds the single flag series that it returns.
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
    public class FBAE : FormulaBase
    {
        public FBAE() : base()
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
            //  FBAE(FirstBarAfterEarnings)
            // 
            //  First Bar After Earnings
            //============================================================

            var event_ = EARNINGS_FIRST_BAR_AFTER();
            event_.Name = "event";
            // One comma-separated attribute string sets the color, the vertical-line style, the
            // transparency, the dash and the badge together.
            event_.SetAttrs("colorgreen,vertline,alpha128,styledash,badgeE");

            // Hiding the value text keeps the raw flag number out of the chart label, and the
            // vertical line still draws.
            SETTEXTVISIBLE(event_, false);
            SETNAME("First Bar After Earnings");

            return new FormulaPackage(new[] {
                event_
            }, string.Empty);
        }

        public override string LongName
        {
            get
            {
                return @"First Bar After Earnings";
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
