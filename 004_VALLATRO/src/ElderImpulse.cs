using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// This formula calculates the condition of the stock based on the value of the 13 period EMA of the Close price plus the value of the MACD Histogram. Up when both are increasing, Down when both are going down and Neutral when one is up and one is down.
    /// </summary>
    [UserCategory("Elder Impulse System")]
    public class ElderImpulse : FormulaBase
    {
        /// <summary>
        /// Constructor.  Define set up any parameters in the constructor
        /// </summary>
        public ElderImpulse()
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
            // Both tests below compare a bar with the previous one through REF(...,1), so the
            // first bar has nothing to compare against.
            FormulaData EMA13 = EMA(C,13);
            EMA13.Name = "EMA13";
            // The standard 12, 26, 9 MACD histogram is read by its bracket label.
            FormulaData MacdHist = FML("MACD(12,26,9)[HIST]");
            MacdHist.Name = "MacdHist";

            FormulaData Up;
            FormulaData Down;
            FormulaData Neutral;
            // Up needs both series rising. Equal values count as neither up nor down.
            Up = (EMA13 > REF(EMA13, 1)) & (MacdHist > REF(MacdHist, 1));
            Up.Name = "Up";
            Up.SetAttrs("ColorGreen");
            // Down needs both series falling, so Up and Down can never be true on the same bar.
            Down = (EMA13 < REF(EMA13, 1)) & (MacdHist < REF(MacdHist, 1));
            Down.Name = "Down";
            Down.SetAttrs("ColorRed");
            // Neutral is everything else, so exactly one of the three states holds on each bar.
            // Flat or mixed moves land here.
            Neutral = NOT(Up) & NOT(Down);
            Neutral.Name = "Neutral";
            Neutral.SetAttrs("ColorBlue");

            // The names Up, Down and Neutral are what ElderImpulseDots reads by bracket label, so
            // they must not change.
            return new FormulaPackage(new FormulaData[] { Up, Down, Neutral }, "");
        }

        /// <summary>
        /// Describes the formula in a longer (several word) name.  Example: The longer name for the RSI formula is "Relative Strength Index".  If not set, will default to using the shorter name.
        /// </summary>
        public override string LongName => "Elder Impulse System";

        /// <summary>
        /// Describes the formula in 2-4 sentences. This description will show up in help windows and status bars when this formula is selected. 
        /// </summary>
        public override string Description => "Alexander Elder's impulse system calculations for the Up, Down and Neutral states";
    }
}
