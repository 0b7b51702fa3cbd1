using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Rise over run of the N bar EMA of the close, plotted with a zero line.
    /// </summary>
    [UserCategory("MINOZO Indicators")]
    [PanePlacement(Overlay = false)]
    public class MINOZO_Slope : FormulaBase
    {
        /// <summary>Parameter: Number of bars to calculate</summary>
        public double N;

        /// <summary>
        /// Constructor.  Define set up any parameters in the constructor
        /// </summary>
        public MINOZO_Slope()
        {
            // The EMA period defaults to 22 and is capped at 1000.
            AddParam("N", "22", "1", "1000", "The period for the EMA to find the slope for");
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

            FormulaData EMAData = EMA(C, N);
            EMAData.Name = "EMA1";
            // ROR uses 2.0 as its second argument.
            FormulaData SLOPE = ROR(EMAData, 2.0);
            SLOPE.Name = "SLOPE1";

            // A constant zero series gives a reference line for the sign of the slope.
            FormulaData ZeroLine = 0;
            ZeroLine.Name = "ZeroLine";
            ZeroLine.SetAttrs(" Color#880000");
            // This hides the zero line's value label so only the line is drawn.
            SETTEXTVISIBLE(ZeroLine, false);

            return new FormulaPackage(new FormulaData[] { SLOPE, ZeroLine }, "");
        }

        /// <summary>
        /// Describes the formula in a longer (several word) name.  Example: The longer name for the RSI formula is "Relative Strength Index".  If not set, will default to using the shorter name.
        /// </summary>
        public override string LongName => "MINOZO Slope";

        /// <summary>
        /// Describes the formula in 2-4 sentences. This description will show up in help windows and status bars when this formula is selected. 
        /// </summary>
        public override string Description => "The rise over run (slope) of the EMA between current and previous bar";
    }

}
