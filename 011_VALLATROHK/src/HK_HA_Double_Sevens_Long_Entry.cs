/*
 * Marks the first bar of a long setup on Heikin-Ashi candles. A setup starts when the latest
 * breakdown below the prior seven-bar low is more recent than the latest breakout above the prior
 * seven-bar high. Both breaks only count while the open/close midpoint is above its 200-bar simple
 * average. The single output is 1 on the bar the setup begins and 0 on every other bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_Double_Sevens_Long_Entry : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData haClose = this.STOCKHEIKINASHI;
            haClose.Name = "HC";
            FormulaData haOpen = haClose["O"];
            haOpen.Name = "HO";
            FormulaData haHigh = haClose["H"];
            haHigh.Name = "HH";
            FormulaData haLow = haClose["L"];
            haLow.Name = "HL";
            FormulaData price = (haOpen + haClose) / (FormulaData) 2.0;
            price.Name = "Price";
            // Gives 1 while the midpoint is above its 200-bar average. Both the new-low and
            // new-high tests require this.
            FormulaData aboveAverage = price > FormulaBase.SMA(price, 200.0);
            aboveAverage.Name = "A";
            // REF shifts the seven-bar lowest low back one bar, so the current low is compared
            // only with earlier bars. The same shift is applied to the highest high on the next
            // line.
            FormulaData newLow = aboveAverage == 1.0 & haLow < FormulaBase.REF(FormulaBase.LLV(haLow, 7.0), 1.0);
            newLow.Name = "NL";
            FormulaData newHigh = aboveAverage == 1.0 & haHigh > FormulaBase.REF(FormulaBase.HHV(haHigh, 7.0), 1.0);
            newHigh.Name = "NH";
            // Gives 1 when fewer bars have passed since the last qualifying new low than since the
            // last qualifying new high.
            FormulaData longEntry = FormulaBase.BARSSINCE(newLow) < FormulaBase.BARSSINCE(newHigh);
            longEntry.Name = "LE";
            // Keeps only the bar where LE turns on. LE values 0,1,1,0 give 1 on the second bar
            // only.
            FormulaData signal = longEntry == 1.0 & FormulaBase.REF(longEntry, 1.0) == 0.0;
            signal.Name = "Event";
            signal.SetAttrs("ColorGreen");
            return new FormulaPackage(new FormulaData[1]
            {
                signal
            }, "");
        }

        public override string LongName => "Binary System";

        public override string Description => "";
    }
}
