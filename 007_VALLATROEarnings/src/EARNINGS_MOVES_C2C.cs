/*
 * Plots the close-to-close percentage move across each earnings release as a stick on the first
 * bar after earnings, and zero on other bars. VALUEWHEN captures the close on the last bar before
 * and on the first bar after each event. The two closes are divided, and the result is gated by
 * the after flag. A gray zero line and reference lines at -10, 0 and 10 frame the result.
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
    public class EARNINGS_MOVES_C2C : FormulaBase
    {
        public EARNINGS_MOVES_C2C() : base()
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
            //  EARNINGS_MOVES_C2C
            //============================================================

            var LBBE_EVENT = EARNINGS_LAST_BAR_BEFORE();
            LBBE_EVENT.Name = "LBBE_EVENT";

            var FBAE_EVENT = EARNINGS_FIRST_BAR_AFTER();
            FBAE_EVENT.Name = "FBAE_EVENT";

            // CBE keeps the close from the most recent last-bar-before flag, so on the next
            // first-bar-after bar it still holds the pre-event close.
            var CBE = VALUEWHEN(C, LBBE_EVENT);
            CBE.Name = "CBE";

            var CAE = VALUEWHEN(C, FBAE_EVENT);
            CAE.Name = "CAE";

            // Example: CBE 50 and CAE 55 give 100 * (55 / 50 - 1) = 100 * 0.1 = 10, a 10 % move.
            var VALPCT = 100 * (CAE / CBE - 1);
            VALPCT.Name = "VALPCT";

            // Off event bars PCT is 0 rather than the carried ratio, so sticks appear only on
            // first-bar-after bars.
            var PCT = IF(FBAE_EVENT, VALPCT, 0);
            PCT.Name = "PCT";
            PCT.SetAttrs("colorstick");

            FormulaData ZeroLine = 0;
            ZeroLine.Name = "ZeroLine";
            ZeroLine.SetAttrs("colorgray,width2");

            // SETHLINE draws reference lines at -10, 0 and 10. ZeroLine keeps its value text
            // hidden so the constant does not clutter the label.
            SETHLINE(-10, 0, 10);
            SETNAME("Earnings Moves, Close to Close %");
            SETTEXTVISIBLE(ZeroLine, false);

            return new FormulaPackage(new[] {
                PCT,
                ZeroLine
            }, string.Empty);
        }

        public override string LongName
        {
            get
            {
                return @"% Move from close before to close after earnings";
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
