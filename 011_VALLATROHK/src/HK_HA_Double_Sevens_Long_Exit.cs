/*
 * Marks the first bar of a long exit, the mirror of the long-entry formula. It uses the same
 * 200-bar midpoint filter and the same seven-bar breaks. The exit is on when the latest qualifying
 * new high is more recent than the latest qualifying new low. The output is 1 only on the bar that
 * state begins.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_Double_Sevens_Long_Exit : FormulaBase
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
            FormulaData aboveAverage = price > FormulaBase.SMA(price, 200.0);
            aboveAverage.Name = "A";
            FormulaData newLow = aboveAverage == 1.0 & haLow < FormulaBase.REF(FormulaBase.LLV(haLow, 7.0), 1.0);
            newLow.Name = "NL";
            FormulaData newHigh = aboveAverage == 1.0 & haHigh > FormulaBase.REF(FormulaBase.HHV(haHigh, 7.0), 1.0);
            newHigh.Name = "NH";
            // The comparison is the reverse of the entry's. On a bar where a new high and a new
            // low both fire, the two counts are equal, so neither LE nor LX is 1.
            FormulaData longExit = FormulaBase.BARSSINCE(newHigh) < FormulaBase.BARSSINCE(newLow);
            longExit.Name = "LX";
            // A rising edge only: LX values 1,1 give no further signal after the first bar.
            FormulaData signal = longExit == 1.0 & FormulaBase.REF(longExit, 1.0) == 0.0;
            signal.Name = "Event";
            signal.SetAttrs("ColorRed");
            return new FormulaPackage(new FormulaData[1]
            {
                signal
            }, "");
        }

        public override string LongName => "Binary System";

        public override string Description => "";
    }
}
