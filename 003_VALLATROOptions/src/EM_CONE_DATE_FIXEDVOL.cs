using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
    //
    // Script to calculate an expected move cone based on Fixed Volatility (same as P_EMC but uses a fixed value instead of
    // Implied Volatility)
    // Date is specified by YYYY MM DD.  Can use any date, including a date in the past, or a future date  further than the
    // IV DTE options available from ER.
    // 
    /// <summary>
    /// Script to calculate an expected move cone based on Fixed Volatility (same as P_EMC but uses a fixed value instead of Implied Volatility) <br />
    /// Date is specified by YYYY MM DD.  Can use any date, including a date in the past, or a future date  further than the
    /// IV DTE options available from ER.
    /// </summary>
    [UserCategory("Options")]
    [RequiresFutureBars(DefaultBars = 30)]
    [PremiumScript]
    [Timeframes(Expression = ">=D")]
    
public class EM_CONE_DATE_FIXEDVOL : FormulaBase
    {
        public double YYYY;
        public double MM;
        public double DD;
        public double FIXEDVOL;
        
        public EM_CONE_DATE_FIXEDVOL()
            : base()
        {
            // The defaults should always be a valid range
            AddParam("YYYY", "2020", "0", "10000", "", FormulaParamType.Integer);
            AddParam("MM", "1", "1", "12", "", FormulaParamType.Integer);
            AddParam("DD", "1", "1", "31", "", FormulaParamType.Integer);
            // Volatility replaces implied volatility for this cone. The default is 20 and the
            // range runs from 0 to 10000.
            AddParam("FIXEDVOL", "20", "0", "10000");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {

            // Initialize and validate inputs
            DataProvider = DP;
            PREMIUM();
            TIMEFRAMES(">=D");
            // The date parameters become the cone's start date. Any date is accepted, including
            // past dates or dates beyond the available IV expiries.
            FormulaData ctxtDate = OADATE(YYYY, MM, DD);
            ctxtDate.Name = "ContextDate";

            // Set up the chart outputs
            FormulaData upper = REF(C, 1);
            upper.Name = "EM_UPPER";
            upper.SetAttrs("colorblack,width2");
            FormulaData lower = REF(C, 1);
            lower.Name = "EM_LOWER";
            lower.SetAttrs("colorblack,width2");
            FormulaData EM = EM_CONE_DATE_FIXEDVOL(ctxtDate, FIXEDVOL, lower, upper);
            EM.Name = "EM";
            // Thirty future bars are reserved, matching the attribute, for the cone's forward
            // projection.
            REQUIRESFUTUREBARS(30);
            return new FormulaPackage(upper, lower);
        }

        public override string LongName
        {
            get { return "Expected Move Cone for a specific date based on Fixed Volatility ";  }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
