using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Ratio of the close to a comparison symbol's close, with a moving average of that ratio.
    /// </summary>
    [UserCategory("Relative Strength")]
    [PanePlacement(Overlay = false)]
    public class CompRS : FormulaBase
    {
        /// <summary>Parameter: Number of bars to calculate</summary>
        public double N;
        /// <summary>
        /// This field is filled from the "CompSym" parameter, which defaults to SPY.
        /// </summary>
        public string COMPSYM = "";

        /// <summary>
        /// Constructor.  Define set up any parameters in the constructor
        /// </summary>
        public CompRS()
        {
            AddParam("CompSym", "SPY", "0", "0", "Comparision Symbol", FormulaParamType.STRING);
            AddParam("N", "21", "1", "10000", "Moving average period");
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
            // The comparison symbol's close is used bar for bar with this chart's close. Bars
            // where it has no close give no ratio.
            FormulaData C2 = FML(COMPSYM, "C");
            C2.Name = "CompC";
            // A value of 100 means equal prices. For example, 50 against 400 gives 12.5, and only
            // the direction matters.
            FormulaData CompRS = 100 * C / C2;
            CompRS.Name = "CompRS";
            // An N bar simple average of the ratio, defaulting to 21 bars, acts as a signal line.
            FormulaData RSMAVal = MA(CompRS, N);
            RSMAVal.Name = "RSMA";
            return new FormulaPackage(new FormulaData[] { CompRS, RSMAVal }, "");
        }

        /// <summary>
        /// Describes the formula in a longer (several word) name.  Example: The longer name for the RSI formula is "Relative Strength Index".  If not set, will default to using the shorter name.
        /// </summary>
        public override string LongName => "Comparative Relative Strength";

        /// <summary>
        /// Describes the formula in 2-4 sentences. This description will show up in help windows and status bars when this formula is selected. 
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
