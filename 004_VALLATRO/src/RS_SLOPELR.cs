using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// This formula calculates the relative strength of the instrument as a percent slope of a N bar linear regression line. The N parameter specifies the number of bars to use in calculating the linear regression line.
    /// </summary>
    [UserCategory("Relative Strength")]
    [PanePlacement(Overlay = false)]
    public class RS_SLOPELR : FormulaBase
    {
        /// <summary>Parameter: Number of bars to calculate</summary>
        public double N;

        /// <summary>
        /// Constructor.  Define set up any parameters in the constructor
        /// </summary>
        public RS_SLOPELR()
        {
            // A regression line needs at least 2 points, hence the minimum of 2.
            AddParam("N", "20", "2", "10000", "Period");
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
            // SLOPELRP over N bars of the close, 20 by default, provides the percent slope.
            FormulaData Value = SLOPELRP(C, N);
            Value.Name = "RS";

            return new FormulaPackage(new FormulaData[] { Value }, "");
        }

        /// <summary>
        /// Describes the formula in a longer (several word) name.  Example: The longer name for the RSI formula is "Relative Strength Index".  If not set, will default to using the shorter name.
        /// </summary>
        public override string LongName => "Relative Strength Based on Slope of Linear Regression Line";

        /// <summary>
        /// Describes the formula in 2-4 sentences. This description will show up in help windows and status bars when this formula is selected. 
        /// </summary>
        public override string Description => "Gives a relative strength value using the % Slope of the N Bar Linear Regession Line";
    }
}
