using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
    //
    // Script to calculate an expected move cone based on HV (same as P_EMC) but uses a fixed value of 20 as opposed to
    // implied volatility. 
    // It sets the initial price for the start date would be the value of the close on the Bar on N Bars from the final
    // bar. 
    // The EM Cone will be calculated forward from the Time Period of that bar until the IV prediction in days (day at 50%
    // probability of touching formula)
    // Parameters are: BARS_OFFSET as the number of bars you want to skip backwards from the last bar.
    /// <summary>
    /// Script to calculate an expected move cone based on HV (same as P_EMC) but uses a fixed value of 20 as opposed to
    /// implied volatility. <br />
    /// It sets the initial price for the start date would be the value of the close on the Bar on N Bars from the final
    /// bar. <br />
    /// The EM Cone will be calculated forward from the Time Period of that bar until the IV prediction in days (day at 50%
    /// probability of touching formula) <br />
    /// Parameters are: BARS_OFFSET as the number of bars you want to skip backwards from the last bar.
    /// </summary>
    [UserCategory("Options")]
    [RequiresFutureBars(DefaultBars = 30)]
    [PremiumScript]
    [Timeframes(Expression = ">=D")]
    
public class EM_CONE_OFFSET_FIXEDVOL : FormulaBase
    {
        /// <summary>
        /// Bars skipped back from the last bar. Zero anchors the cone at the last bar.
        /// </summary>
        public double BARS_OFFSET;
        /// <summary>
        /// Volatility used in place of implied volatility. It ranges from 0 to 10000 with a default
        /// of 20, and at 0 the upper and lower bands coincide only if the helper scales by it.
        /// </summary>
        public double FIXEDVOL;
        
        public EM_CONE_OFFSET_FIXEDVOL()
            : base()
        {
            // The defaults should always be a valid range
            AddParam("BARS_OFFSET", "30", "0", "10000", "", FormulaParamType.Integer);
            AddParam("FIXEDVOL", "20", "0", "10000");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Initialize and validate inputs
            DataProvider = DP;
            PREMIUM();
            TIMEFRAMES(">=D");

            // Set up the chart outputs
            FormulaData upper = C;
            upper.Name = "EM_UPPER";
            upper.SetAttrs("colorblack,width2");
            FormulaData lower = C;
            lower.Name = "EM_LOWER";
            lower.SetAttrs("colorblack,width2");
            // FIXEDVOL is passed unscaled; any conversion such as dividing by 100 happens inside
            // the helper.
            FormulaData EM = EM_CONE_OFFSET_FIXEDVOL(BARS_OFFSET, FIXEDVOL, lower, upper);
            EM.Name = "EM";
            // This keeps 30 future bars to match the attribute, so the cone can project forward.
            REQUIRESFUTUREBARS(30);
            return new FormulaPackage(upper, lower);
        }

        public override string LongName
        {
            get { return "Expected Move Cone based on Fixed Volatility Offset N Bars From Last Bar";  }
        }
        public override string Description
        {
            get { return ""; }
        }

    }
}
