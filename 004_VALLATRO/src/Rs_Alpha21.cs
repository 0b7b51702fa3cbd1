using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Alpha21 Relative Strength uses the percent change over the last 5, 10, 15 and 21 time periods with equal weighting given to each.
    /// </summary>
    [UserCategory("Relative Strength")]
    [Timeframes(Expression = ">=D")]
    [PanePlacement(Overlay = false)]
    public class RS_Alpha21 : FormulaBase
    {
        /// <summary>
        /// Constructor.  Define set up any parameters in the constructor
        /// </summary>
        public RS_Alpha21()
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
            // These lookbacks of 5, 10, 15 and 21 bars all end at the current close.
            FormulaData C5 = REF(C, 5);
            C5.Name = "C5";
            FormulaData C10 = REF(C, 10);
            C10.Name = "C10";
            FormulaData C15 = REF(C, 15);
            C15.Name = "C15";
            FormulaData C21 = REF(C, 21);
            C21.Name = "C21";
            // Each segment uses an equal weight of 25. For example, a 4% change gives 1.
            FormulaData SEG1 = (C - C5) / C5 * 25;
            SEG1.Name = "SEG1";
            FormulaData SEG2 = (C - C10) / C10 * 25;
            SEG2.Name = "SEG2";
            FormulaData SEG3 = (C - C15) / C15 * 25;
            SEG3.Name = "SEG3";
            FormulaData SEG4 = (C - C21) / C21 * 25;
            SEG4.Name = "SEG4";
            // With weights summing to 100, an identical 4% change over every window gives a total
            // of 4.
            FormulaData Value = SEG1 + SEG2 + SEG3 + SEG4;
            // The output is named "RS" like the other RS_ formulas, so they can be used
            // interchangeably by name.
            Value.Name = "RS";

            return new FormulaPackage(new FormulaData[] { Value }, "");
        }

        /// <summary>
        /// Describes the formula in a longer (several word) name.  Example: The longer name for the RSI formula is "Relative Strength Index".  If not set, will default to using the shorter name.
        /// </summary>
        public override string LongName => "Alpha 21 Relative Strength Function";

        /// <summary>
        /// Describes the formula in 2-4 sentences. This description will show up in help windows and status bars when this formula is selected. 
        /// </summary>
        public override string Description => "Alpha 21 Relative Strength Function. Gives a relative strength value based on % Change over 4 time periods: 5, 10, 15 and 21.";
    }
}
