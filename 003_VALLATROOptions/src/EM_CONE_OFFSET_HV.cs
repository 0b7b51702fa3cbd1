using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
    //
    // Script to calculate an expected move cone based on HV (same as P_EMC but uses a fixed value of 20, not implied
    // volatility). 
    // It sets the initial price for the start date would be the value of the close on the Bar on N Bars from the final bar. 
    // The EM Cone will be calculated forward from the Time Period of that bar until the IV prediction in days (day at 50% probability of touching formula)
    // Parameters are: BARS_OFFSET as the number of bars you want to skip backwards from the last bar.
    /// <summary>
    /// Script to calculate an expected move cone based on HV (same as P_EMC) but uses a fixed value of 20 as opposed to implied volatility. 
    /// It sets the initial price for the start date would be the value of the close on the Bar on N Bars from the final bar. <br />
    /// The EM Cone will be calculated forward from the Time Period of that bar until the IV prediction in days (day at 50% prob of touching formula) <br />
    /// Parameters are: BARS_OFFSET as the number of bars you want to skip backwards from the last bar.
    /// </summary>
    [UserCategory("Options")]
    [RequiresFutureBars(DefaultBars = 30)]
    [PremiumScript]
    [Timeframes(Expression = ">=D")]
    
public class EM_CONE_OFFSET_HV : FormulaBase
    {
        /// <summary>
        /// Bars counted back from the last bar to the cone's start bar. The range is 0 to 10000,
        /// and 0 means the last bar.
        /// </summary>
        public double BARS_OFFSET;
        
        public EM_CONE_OFFSET_HV()
            : base()
        {
            // The defaults should always be a valid range
            AddParam("BARS_OFFSET", "30", "0", "10000", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {

            // Initialize and validate inputs
            DataProvider = DP;
            PREMIUM();
            TIMEFRAMES(">=D");

            // Set up the chart outputs
            FormulaData upper = REF(C, 1);
            upper.Name = "EM_UPPER";
            upper.SetAttrs("colorgreen,width2");
            FormulaData lower = REF(C, 1);
            lower.Name = "EM_LOWER";
            lower.SetAttrs("colorgreen,width2");
            // The returned "EM" series is named but not returned; only the two bands are plotted.
            FormulaData EM = EM_CONE_OFFSET_HV(BARS_OFFSET, lower, upper);
            EM.Name = "EM";
            // Thirty future bars are reserved to match the class attribute, so the forward cone
            // has space to draw.
            REQUIRESFUTUREBARS(30);
            return new FormulaPackage(upper, lower);
        }

        public override string LongName
        {
            get { return "Expected Move Cone based on HV Offset N Bars From Last Bar";  }
        }
        public override string Description
        {
            get { return ""; }
        }

    }
}
