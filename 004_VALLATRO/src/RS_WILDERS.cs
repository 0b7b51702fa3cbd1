using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// This formula calculates the relative strength of the instrument as calculated by the WildersRSI indicator as specified by J. Welles Wilder. It would sort in a similar manner to sorting by RSI(14).
    /// </summary>
    [UserCategory("Relative Strength")]
    [PanePlacement(Overlay = false)]
    public class RS_WILDERS : FormulaBase
    {
        /// <summary>Parameter: Number of bars to calculate</summary>
        public double N;

        /// <summary>
        /// Constructor.  Define set up any parameters in the constructor
        /// </summary>
        public RS_WILDERS()
        {
            // The minimum of 2 keeps the RSI period above a single bar.
            AddParam("N", "14", "2", "10000", "Period");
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
            // This is the library RSI over N bars of the close, 14 by default.
            FormulaData Value = RSI(CLOSE, N);
            Value.Name = "RS";

            return new FormulaPackage(new FormulaData[] { Value }, "");
        }

        /// <summary>
        /// Describes the formula in a longer (several word) name.  Example: The longer name for the RSI formula is "Relative Strength Index".  If not set, will default to using the shorter name.
        /// </summary>
        public override string LongName => "Wilders RSI";

        /// <summary>
        /// Describes the formula in 2-4 sentences. This description will show up in help windows and status bars when this formula is selected. 
        /// </summary>
        public override string Description => "Gives a Relative Strength Value using WildersRSI indicator";
    }
}
