using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Difference between the rate of change of the close and that of a comparison symbol, with a moving average of the difference.
    /// </summary>
    [UserCategory("Relative Strength")]
    [PanePlacement(Overlay = false)]
    public class ROCRS : FormulaBase
    {
        /// <summary>Parameter: Number of bars to calculate</summary>
        public double P1;
        public double P2;
        public string SYM = "";

        /// <summary>
        /// Constructor.  Define set up any parameters in the constructor
        /// </summary>
        public ROCRS()
        {
            AddParam("SYM", "SPY", "0", "0", "Comparision Symbol", FormulaParamType.STRING);
            AddParam("P1", "20", "1", "10000", "ROC Period");
            AddParam("P2", "10", "1", "10000", "Moving Average Period");
        }

        /// <summary>
        /// Implementation of the formula.
        /// </summary>
        /// <param name="DP">The data that the formula operates on.</param>
        /// <returns>The FormulaPackage that is returned from the formula to the display engine.  Has all of the data series and attributes for the rendering objects to draw.</returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            // The horizontal guide lines at -20, 0 and 20 are only visual reference levels.
            SETHLINE(-20, 0, 20);
            // This is the percent change over P1 bars. For example, 110 against 100 twenty bars
            // back gives 10.
            FormulaData ROC = 100 * (C - REF(C, P1)) / REF(C, P1);
            ROC.Name = "ROC";

            FormulaData C2 = FML(SYM, "C");
            C2.Name = "C2";
            // The comparison symbol uses the same P1, so both rates of change cover the same
            // window.
            FormulaData ROC2 = 100 * (C2 - REF(C2, P1)) / REF(C2, P1);
            ROC2.Name = "ROC2";

            // A positive value means the stock outperformed. For example, 10 minus 4 gives 6
            // percentage points.
            FormulaData RWVal = ROC - ROC2;
            RWVal.Name = "ROCRS";

            // The P2 bar average, 10 bars by default, smooths the difference.
            FormulaData RSMAVal = MA(RWVal, P2);
            RSMAVal.Name = "MA_ROCRS";

            return new FormulaPackage(new FormulaData[] { RWVal, RSMAVal }, "");
        }

        /// <summary>
        /// Describes the formula in a longer (several word) name.  Example: The longer name for the RSI formula is "Relative Strength Index".  If not set, will default to using the shorter name.
        /// </summary>
        public override string LongName => "Rate Of Change Relative Strength";

        /// <summary>
        /// Describes the formula in 2-4 sentences. This description will show up in help windows and status bars when this formula is selected. 
        /// </summary>
        public override string Description => "The difference between the stocks ROC and a comparision symbols ROC over a give time frame";
    }
}
