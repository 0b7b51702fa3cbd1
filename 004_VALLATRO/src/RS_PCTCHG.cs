using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// This formula calculates the relative strength of the instrument as a percent change from Close. The N parameter specifies the number of bars prior to use in calculating the percent change.
    /// </summary>
    [UserCategory("Relative Strength")]
    [PanePlacement(Overlay = false)]
    public class RS_PCTCHG : FormulaBase
    {
        /// <summary>Parameter: Number of bars to calculate</summary>
        public double N;

        /// <summary>
        /// Constructor.  Define set up any parameters in the constructor
        /// </summary>
        public RS_PCTCHG()
        {
            // The default of 1 gives the change from the previous bar.
            AddParam("N", "1", "1", "10000", "Period");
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
            // The result is a fraction, not a percent. For example, 102 against 100 gives 0.02.
            FormulaData Value = (C - REF(C, N)) / REF(C, N);
            Value.Name = "RS";

            return new FormulaPackage(new FormulaData[] { Value }, "");
        }

        /// <summary>
        /// Describes the formula in a longer (several word) name.  Example: The longer name for the RSI formula is "Relative Strength Index".  If not set, will default to using the shorter name.
        /// </summary>
        public override string LongName => "Relative Strength Based on % Change";

        /// <summary>
        /// Describes the formula in 2-4 sentences. This description will show up in help windows and status bars when this formula is selected. 
        /// </summary>
        public override string Description => "Gives a relative strength value using the % Change in Close price from N Bars Prior";
    }
}
