using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// The +DI value is used as a signal in various directional movement index system calculations.
    /// </summary>
    [UserCategory("Directional Movement Index")]
    [PanePlacement(Overlay = false)]
    public class DIPlus : FormulaBase
    {
        /// <summary>Parameter: Number of bars to calculate</summary>
        public double N;

        /// <summary>
        /// Constructor.  Define set up any parameters in the constructor
        /// </summary>
        public DIPlus()
        {
            // The default of 14 bars sits inside the allowed range of 1 to 100, and the value is
            // passed through unchanged to the DMI call below.
            AddParam("N", "14", "1", "100", "Number of bars to calculate");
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
            // This reads the +DI output of the DMI formula by name and bracket label, so renaming
            // that line in DMI would break it.
            FormulaData DIPlus = FML(DP, "DMI(N)[+DI]");
            DIPlus.Name = "DIPlus";

            // Only the +DI line is returned. The other DMI outputs are computed and then dropped.
            return new FormulaPackage(new FormulaData[] { DIPlus }, "");
        }

        /// <summary>
        /// Describes the formula in a longer (several word) name.  Example: The longer name for the RSI formula is "Relative Strength Index".  If not set, will default to using the shorter name.
        /// </summary>
        public override string LongName => "+DI";

        /// <summary>
        /// Describes the formula in 2-4 sentences. This description will show up in help windows and status bars when this formula is selected. 
        /// </summary>
        public override string Description => 
            "The Positive Directional Indicator measures the force of the up moves over a set number of bars";
    }
}
