using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Raw Relative strength weights the percent change over the last four quarters giving the most recent quarter 40% of the weight and the three earlier quarters 20% each. 
    /// </summary>
    [UserCategory("Relative Strength")]
    [Timeframes(Expression = ">=D")]
    [PanePlacement(Overlay = false)]
    public class RawRS : FormulaBase
    {
        /// <summary>
        /// Constructor.  Define set up any parameters in the constructor
        /// </summary>
        public RawRS()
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
            // The 240 bar lookback is meant as trading days, so intraday timeframes are excluded.
            TIMEFRAMES(">=D");
            // Until 240 bars of history exist, the oldest reference is missing and the total has
            // no value.
            FormulaData C240 = REF(C, 240);
            C240.Name = "C240";
            FormulaData C180 = REF(C, 180);
            C180.Name = "C180";
            FormulaData C120 = REF(C, 120);
            C120.Name = "C120";
            FormulaData C60 = REF(C, 60);
            C60.Name = "C60";
            // Each segment is a chained quarter-to-quarter change, not a change measured from
            // today. For example, closes of 110 now and 100 sixty bars ago give 0.1*40 = 4.
            FormulaData SEG1 = (C - C60) / C60 * 40;
            SEG1.Name = "SEG1";
            FormulaData SEG2 = (C60 - C120) / C120 * 20;
            SEG2.Name = "SEG2";
            FormulaData SEG3 = (C120 - C180) / C180 * 20;
            SEG3.Name = "SEG3";
            FormulaData SEG4 = (C180 - C240) / C240 * 20;
            SEG4.Name = "SEG4";
            // The weights are 40+20+20+20 = 100, so a uniform 10% move in every quarter sums to
            // 10.
            FormulaData Value = SEG1 + SEG2 + SEG3 + SEG4;
            Value.Name = "Value";

            return new FormulaPackage(new FormulaData[] { Value }, "");
        }

        /// <summary>
        /// Describes the formula in a longer (several word) name.  Example: The longer name for the RSI formula is "Relative Strength Index".  If not set, will default to using the shorter name.
        /// </summary>
        public override string LongName => "Raw Relative Strength";

        /// <summary>
        /// Describes the formula in 2-4 sentences. This description will show up in help windows and status bars when this formula is selected. 
        /// </summary>
        public override string Description => "The raw RS number is the result of calculating a positive or negative change in the price of a security over the last 240 trading days. Weightings are applied to each quarter (60 days) as follows:\n\nMost recent 60 days: 40%\n2nd Most recent 60 days: 20%\n3rd Most recent 60 days: 20%\nearliest 60 days: 20%\n2nd most recent";
    }
}
