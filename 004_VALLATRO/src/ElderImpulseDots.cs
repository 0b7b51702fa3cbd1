using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// This formula plots a green, red of blue dot for elder impulse system Up, Down and Neutral conditions.
    /// </summary>
    [UserCategory("Elder Impulse System")]
    public class ElderImpulseDots : FormulaBase
    {
        /// <summary>
        /// Constructor.  Define set up any parameters in the constructor
        /// </summary>
        public ElderImpulseDots()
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
            // Dots are drawn at 95% of the low so they sit under the bar. For example, a low of 50
            // puts the dot at 47.5.
            FormulaData PlotVal = LOW * 0.95;
            PlotVal.Name = "PlotVal";
            // NaN leaves a gap, so each series plots only on bars in its own state, and only one
            // dot colour shows per bar.
            FormulaData Up = IF(FML("ElderImpulse()[Up]"), PlotVal, double.NaN);
            Up.Name = "Up";
            Up.SetAttrs("PointDot,ColorGreen");
            FormulaData Down = IF(FML("ElderImpulse()[Down]"), PlotVal, double.NaN);
            Down.Name = "Down";
            Down.SetAttrs("PointDot,ColorRed");
            FormulaData Neutral = IF(FML("ElderImpulse()[Neutral]"), PlotVal, double.NaN);
            Neutral.Name = "Neutral";
            Neutral.SetAttrs("PointDot,ColorBlue");

            // These depend on the output names of ElderImpulse. A rename there would make these
            // lookups fail.
            return new FormulaPackage(new FormulaData[] { Up, Down, Neutral }, "");
        }

        /// <summary>
        /// Describes the formula in a longer (several word) name.  Example: The longer name for the RSI formula is "Relative Strength Index".  If not set, will default to using the shorter name.
        /// </summary>
        public override string LongName => "Elder Impulse Dots";

        /// <summary>
        /// Describes the formula in 2-4 sentences. This description will show up in help windows and status bars when this formula is selected. 
        /// </summary>
        public override string Description => "Colored dots are added below the candlesticks in the main chart area. Green for Up, Red for Down and Blue for Neutral.";
    }
}
