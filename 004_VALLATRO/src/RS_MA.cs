using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// This formula calculates the relative strength of the instrument as a percentage change from its moving average. The period used to calculate the moving average can be specified in the N parameter. The formula then takes a ratio between the instruments close value and its moving average value. 
    /// </summary>
    [UserCategory("Relative Strength")]
    [PanePlacement(Overlay = false)]
    public class RS_MA : FormulaBase
    {
        /// <summary>Parameter: Number of bars to calculate</summary>
        public double N;

        /// <summary>
        /// Constructor.  Define set up any parameters in the constructor
        /// </summary>
        public RS_MA()
        {
            AddParam("N", "50", "1", "10000", "Moving average period");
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
            // This is a simple N bar average, 50 by default. No value appears until N bars exist.
            FormulaData MOVA = MA(C, N);
            MOVA.Name = "MOVA";
            // The result is a fraction, not a percent. For example, a close of 110 with an average
            // of 100 gives 0.1.
            FormulaData RW = (C - MOVA) / MOVA;
            RW.Name = "RS";
            return new FormulaPackage(new FormulaData[] { RW }, "");
        }

        /// <summary>
        /// Describes the formula in a longer (several word) name.  Example: The longer name for the RSI formula is "Relative Strength Index".  If not set, will default to using the shorter name.
        /// </summary>
        public override string LongName => "Moving Average Relative Strength";

        /// <summary>
        /// Describes the formula in 2-4 sentences. This description will show up in help windows and status bars when this formula is selected. 
        /// </summary>
        public override string Description => "Gives a relative strength value based on Close % above a specified moving average";
    }
}
