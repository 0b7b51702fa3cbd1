using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// This formula is used by the Events used for Ranking stocks in the UI. This allows you to save and use the 'RawRS' function as a ranking formula.
    /// </summary>
    [UserCategory("Relative Strength")]
    [Timeframes(Expression = ">=D")]
    [PanePlacement(Overlay = false)]
    public class RawRSForRanking : FormulaBase
    {
        /// <summary>
        /// Constructor.  Define set up any parameters in the constructor
        /// </summary>
        public RawRSForRanking()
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
            // This reuses RawRS by name, so both formulas always rank on the same value.
            FormulaData RawRSValue = FML("RawRS()");
            RawRSValue.Name = "RawRS";
            // Don't remove this... neccessary for Ranking
            FormulaData Event = SERIES(1);
            Event.Name = "Event";
            // Both outputs are required. Dropping Event leaves nothing for ranking to use.
            return new FormulaPackage(new FormulaData[] { RawRSValue, Event}, "");
        }

        /// <summary>
        /// Describes the formula in a longer (several word) name.  Example: The longer name for the RSI formula is "Relative Strength Index".  If not set, will default to using the shorter name.
        /// </summary>
        public override string LongName { get { return ""; } }

        /// <summary>
        /// Describes the formula in 2-4 sentences. This description will show up in help windows and status bars when this formula is selected. 
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
