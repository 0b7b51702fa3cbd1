/*
 * Carries forward the close of the first bar after each earnings release as a blue level, held
 * until the next release. The flag is made by shifting the first-bar-after series by -1, then
 * shifting it back by 1 inside VALUEWHEN. Only the carried close is returned.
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
    public class FBAE_PRICE_LEVEL : FormulaBase
    {
        public FBAE_PRICE_LEVEL() : base()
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
            //  FBAE_PRICE_LEVEL
            //============================================================

            var event_ = REF(EARNINGS_FIRST_BAR_AFTER(), -1);
            event_.Name = "event";

            // The offsets -1 and 1 add up to zero, so the VALUEWHEN condition lines up with the
            // first-bar-after flags and C is sampled on those bars.
            var val = VALUEWHEN(C, REF(event_, 1));
            val.Name = "VAL";
            val.SetAttrs("colorblue,width2");

            SETNAME("First Bar After Earnings Price Level");
            // The chart label shows only the value, not the series name.
            SETVALUETEXTMODE("ValueOnly");

            return new FormulaPackage(new[] {
                val
            }, string.Empty);
        }

        public override string LongName
        {
            get
            {
                return @"First Bar After Earnings Price Level";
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
