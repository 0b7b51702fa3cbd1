using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
    /// <summary>
    /// Script to calculate an expected move cone based on Implied Volatility. It sets the initial price for the start date 
    /// would be the value of the close on the Bar on N Bars from the final bar. IV type is IV30Close.
    /// The EM Cone will be calculated forward from the Time Period of that bar until the IV prediction in days (day at 50% probability of touching formula)
    /// Parameters are: BARS_OFFSET as the number of bars you want to skip backwards from the last bar.
    /// </summary>
    [UserCategory("Options")]
    [RequiresFutureBars(DefaultBars = 30)]
    [PremiumScript]
    [Timeframes(Expression = ">=D")]
    
    public class EM_CONE_OFFSET : FormulaBase
    {
        /// <summary>
        /// Bars counted back from the last bar to the bar whose close starts the cone. Zero starts
        /// it at the last bar.
        /// </summary>
        public double BARS_OFFSET;
        public EM_CONE_OFFSET()
            : base()
        {
            // The defaults should always be a valid range
            AddParam("BARS_OFFSET", "30", "0", "10000");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Initialize and validate inputs
            DataProvider = DP;
            PREMIUM();
            TIMEFRAMES(">=D");

            // Set up the chart outputs
            FormulaData EM_UPPER = C;
            EM_UPPER.Name = "EM_UPPER";
            EM_UPPER.SetAttrs("colorpurple,width2");
            FormulaData EM_LOWER = C;
            EM_LOWER.Name = "EM_LOWER";
            EM_LOWER.SetAttrs("colorpurple,width2");
            FormulaData EM = EM_CONE_OFFSET(BARS_OFFSET, EM_LOWER, EM_UPPER);
            EM.Name = "EM";
            // This matches the attribute's default of 30 future bars so the cone can extend past
            // the last bar.
            REQUIRESFUTUREBARS(30);
            return new FormulaPackage(EM_UPPER, EM_LOWER);
        }

        public override string LongName
        {
            get { return "Expected Move Cone based on IV Offset N Bars From Last Bar"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
