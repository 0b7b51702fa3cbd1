/*
 * Evaluates a user-supplied formula, the close by default, and plots its N-bar regression slope
 * percent times 252 in a sub pane, for daily or longer bars only.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    //SLOPELRP
    //Adds the Linear Regression Slope % of an N bar line, annualized
    [UserCategory("Linear Regression")]
    [PanePlacement(Overlay = false)]
    [Timeframes(Expression=">=D")]
    public class LRIndPctAnnSlope : FormulaBase
    {
        public double N = 0;
        /// <summary>
        /// Holds the formula text from the Ind parameter, which is of FORMULA type; FML evaluates
        /// it in Run.
        /// </summary>
        public string IND = "";
        public LRIndPctAnnSlope()
        {
            AddParam("Ind", "C", "0", "0", "", FormulaParamType.FORMULA);
            AddParam("N", "20", "1", "10000", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            TIMEFRAMES(">=D");
            FormulaData INDVAL = FML(IND); INDVAL.Name = "IndVal";
            // 252 is the usual count of trading days in a year, so a per-bar slope of 0.1 becomes
            // 25.2.
            FormulaData OUTPUT = SLOPELRP(INDVAL, N) * 252;
            SETHLINE(-1, 0, 1);
            return new FormulaPackage(new FormulaData[] { OUTPUT }, "");
        }

        public override string LongName { get { return "Linear Regression of Indicator % Annualized Slope"; } }
        public override string Description { get { return "The slope % (Rise over Run) of the N Bar linear regression of an indicator, annualized."; } }
    }
    
}
