using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Relative strength value from the average of a 3 bar RSI, a 2 bar RSI of the streak and the 100 bar percent rank of the one bar change.
    /// </summary>
    [UserCategory("Relative Strength")]
    [PanePlacement(Overlay = false)]
    public class RS_CONNORSRSI : FormulaBase
    {
        /// <summary>
        /// Constructor.  Define set up any parameters in the constructor
        /// </summary>
        public RS_CONNORSRSI()
        {
            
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
            // The fixed periods are 3, 2 and 100, and there are no parameters.
            FormulaData RSI3 = RSI(C, 3);
            RSI3.Name = "RSI3";
            // This is an RSI over the up and down streak series, not over price.
            FormulaData RSISTREAK = RSI(STREAK(C), 2);
            RSISTREAK.Name = "RSISTREAK";
            FormulaData PCTCHG = 100 * (C - REF(C, 1)) / REF(C, 1);
            PCTCHG.Name = "PCTCHG";
            // The percent rank looks back 100 bars, so early bars have no value.
            FormulaData PRANK = PCTRANK(PCTCHG, 100);
            PRANK.Name = "PRANK";
            // The plain mean of three components gives each one a third of the weight.
            FormulaData Value = (RSI3 + RSISTREAK + PRANK) / 3;
            Value.Name = "RS";

            return new FormulaPackage(new FormulaData[] { Value }, "");
        }

        /// <summary>
        /// Describes the formula in a longer (several word) name.  Example: The longer name for the RSI formula is "Relative Strength Index".  If not set, will default to using the shorter name.
        /// </summary>
        public override string LongName => "Connors RSI Relative Strength Function";

        /// <summary>
        /// Describes the formula in 2-4 sentences. This description will show up in help windows and status bars when this formula is selected. 
        /// </summary>
        public override string Description => "Gives a relative strength value using the ConnorsRSI(3,2,100) indicator";
    }
}
