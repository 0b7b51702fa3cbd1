using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
    //
    // Script to calculate an expected move cone based on HV (same as EM_CONE_DATE but uses a fixed value of 20, not implied
    // volatility)
    // Date specified by YYYY MM DD.  Can use any date, including a date in the past, or a future date further than the
    // IV DTE options available from ER.
    /// <summary>
    /// Script to calculate an expected move cone based on HV (same as P_EMC) but uses a fixed value of 20 as opposed to implied volatility<br />
    /// Date specified by YYYY MM DD.  Can use any date, including a date in the past, or a future date further than the
    /// IV DTE options available from ER.
    /// </summary>
    [UserCategory("Options")]
    [RequiresFutureBars(DefaultBars=30)]
    [PremiumScript]
    [Timeframes(Expression = ">=D")]
   
public class EM_CONE_DATE_HV : FormulaBase
    {
        /// <summary>
        /// The three date fields are filled from the YYYY, MM and DD parameters and combined by
        /// OADATE into the cone's start date.
        /// </summary>
        public double YYYY;
        public double MM;
        public double DD;
        
        public EM_CONE_DATE_HV()
            : base()
        {
            // The defaults should always be a valid range
            AddParam("YYYY", "2026", "1", "10000", "", FormulaParamType.Integer);
            AddParam("MM", "7", "1", "12", "", FormulaParamType.Integer);
            AddParam("DD", "14", "1", "31", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Initialize and validate inputs
            DataProvider = DP;
            PREMIUM();
            TIMEFRAMES(">=D");
            // OADATE turns the three parameters into the date series the cone helper starts from.
            // The parameter ranges allow combinations such as month 2, day 31, so the helper
            // receives whatever OADATE produces for those.
            FormulaData ctxtDate = OADATE(YYYY, MM, DD);
            ctxtDate.Name = "ContextDate";

            // Set up the chart outputs
            FormulaData upper = REF(C, 1);
            upper.Name = "EM_UPPER";
            upper.SetAttrs("colorgreen,width2");
            FormulaData lower = REF(C, 1);
            lower.Name = "EM_LOWER";
            lower.SetAttrs("colorgreen,width2");

            FormulaData EM = EM_CONE_DATE_HV(ctxtDate, lower, upper);
            EM.Name = "EM";
            // This matches the RequiresFutureBars attribute so the cone has 30 bars of room past
            // the last bar.
            REQUIRESFUTUREBARS(30);
            return new FormulaPackage(upper, lower);
        }

        public override string LongName
        {
            get { return "Expected Move Cone for a specific date base on HV";  }

        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
