/*
 * Flags bars where a bullish Heikin-Ashi candle forms at a 20-bar low and closes above the
 * previous bar's low. It gives 1 when all three conditions hold on the same bar and 0 otherwise.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_GreenCandleLow : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData haClose = this.STOCKHEIKINASHI;
            haClose.Name = "HC";
            FormulaData haOpen = haClose["O"];
            haOpen.Name = "HO";
            ( haClose["H"]).Name = "HH";
            FormulaData haLow = haClose["L"];
            haLow.Name = "HL";
            // The 20-bar lowest low includes the current bar, so this is 1 whenever the current
            // low is the lowest in that window, ties included.
            FormulaData atLowestLow = haLow <= FormulaBase.LLV(haLow, 20.0);
            atLowestLow.Name = "cond1";
            // The previous bar's low is compared, not the current one, so the close must rise
            // above where the prior candle bottomed.
            FormulaData closeAbovePriorLow = haClose > FormulaBase.REF(haLow, 1.0);
            closeAbovePriorLow.Name = "cond2";
            FormulaData greenCandle = haClose > haOpen;
            greenCandle.Name = "cond3";
            // All three must be 1 for the event to fire.
            FormulaData signal = atLowestLow & closeAbovePriorLow & greenCandle;
            signal.Name = "event";
            return new FormulaPackage(new FormulaData[1]
            {
                signal
            }, "");
        }

        public override string LongName => "GCL";

        public override string Description => "";
    }
}
