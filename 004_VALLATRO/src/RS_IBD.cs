using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// IBD Relative Strength uses the percent change over the last 63, 126, 189 and 252 periods. The weighting weights the 63 period percentage change with 40% and the rest with equal weighting each getting 20%.
    /// </summary>
    [UserCategory("Relative Strength")]
    [Timeframes(Expression = ">=D")]
    [PanePlacement(Overlay = false)]
    public class RS_IBD : FormulaBase
    {
        /// <summary>
        /// Constructor.  Define set up any parameters in the constructor
        /// </summary>
        public RS_IBD()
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
            TIMEFRAMES(">=D");
            // The 63 bar multiples approximate quarters of a trading year, up to 252 bars.
            FormulaData C63 = REF(C, 63);
            C63.Name = "C63";
            FormulaData C126 = REF(C, 126);
            C126.Name = "C126";
            FormulaData C189 = REF(C, 189);
            C189.Name = "C189";
            FormulaData C252 = REF(C, 252);
            C252.Name = "C252";
            // Unlike RawRS, every segment measures from the current close. Recent moves therefore
            // count in all four segments.
            FormulaData SEG1 = (C - C63) / C63 * 40;
            SEG1.Name = "SEG1";
            FormulaData SEG2 = (C - C126) / C126 * 20;
            SEG2.Name = "SEG2";
            FormulaData SEG3 = (C - C189) / C189 * 20;
            SEG3.Name = "SEG3";
            FormulaData SEG4 = (C - C252) / C252 * 20;
            SEG4.Name = "SEG4";
            // The weights sum to 100. A value exists only after 252 bars of history.
            FormulaData Value = SEG1 + SEG2 + SEG3 + SEG4;
            Value.Name = "RS";

            return new FormulaPackage(new FormulaData[] { Value }, "");
        }

        /// <summary>
        /// Describes the formula in a longer (several word) name.  Example: The longer name for the RSI formula is "Relative Strength Index".  If not set, will default to using the shorter name.
        /// </summary>
        public override string LongName => "IBD Relative Strength Function";

        /// <summary>
        /// Describes the formula in 2-4 sentences. This description will show up in help windows and status bars when this formula is selected. 
        /// </summary>
        public override string Description => "The ranking produced by this formula closely resembles the IBD ranking formula. Gives a relative strength value based on % Change over 4 time periods: 252, 189, 126 and 63 bars with more weighting given to the 63 period % change. The daily time periods correspond to a full year, 3 quarters of a year, half a year and 1 quarter of a year.\n";
    }
}
