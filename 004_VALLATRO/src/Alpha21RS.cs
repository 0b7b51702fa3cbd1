using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// This formula calculates a weighted relative strength value using the percent change over the last 5, 10, 15 and 21 time periods. 
    /// </summary>
    [UserCategory("Relative Strength")]
    [Timeframes(Expression = ">=D")]
    [PanePlacement(Overlay = false)]
    public class Alpha21RS : FormulaBase
    {
        /// <summary>
        /// Constructor.  Define set up any parameters in the constructor
        /// </summary>
        public Alpha21RS()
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
            // All four lookbacks end at the current close, so the windows overlap rather than
            // chaining like RawRS.
            FormulaData C5 = REF(C, 5);
            C5.Name = "C5";
            FormulaData C10 = REF(C, 10);
            C10.Name = "C10";
            FormulaData C15 = REF(C, 15);
            C15.Name = "C15";
            FormulaData C21 = REF(C, 21);
            C21.Name = "C21";
            // The four weights of 25 sum to 100. For example, close 105 against 100 five bars ago
            // gives 0.05*25 = 1.25.
            FormulaData SEG1 = (C - C5) / C5 * 25;
            SEG1.Name = "SEG1";
            FormulaData SEG2 = (C - C10) / C10 * 25;
            SEG2.Name = "SEG2";
            FormulaData SEG3 = (C - C15) / C15 * 25;
            SEG3.Name = "SEG3";
            FormulaData SEG4 = (C - C21) / C21 * 25;
            SEG4.Name = "SEG4";
            // A value appears only once 21 bars of history exist. Before that, the C21 reference
            // is missing.
            FormulaData Alpha21 = SEG1 + SEG2 + SEG3 + SEG4;
            Alpha21.Name = "Alpha21";

            return new FormulaPackage(new FormulaData[] { Alpha21 }, "");
        }

        /// <summary>
        /// Describes the formula in a longer (several word) name.  Example: The longer name for the RSI formula is "Relative Strength Index".  If not set, will default to using the shorter name.
        /// </summary>
        public override string LongName => "Alpha21 Relative Strength";

        /// <summary>
        /// Describes the formula in 2-4 sentences. This description will show up in help windows and status bars when this formula is selected. 
        /// </summary>
        public override string Description => "";
    }
}
