/*
 * Plots the N-bar linear regression slope percent of the close, times 252, in a sub pane, and runs
 * only on daily or longer bars.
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
    public class LRPctAnnSlope : FormulaBase
    {
        public double N = 0;
        public LRPctAnnSlope()
        {
            AddParam("N", "20", "1", "10000", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            TIMEFRAMES(">=D");
            // A per-bar slope percent of 0.2 becomes 50.4 after multiplying by the 252 trading
            // days in a year.
            FormulaData OUTPUT = SLOPELRP(C, N) * 252;
            // Passes -1, 0 and 1 as horizontal reference levels.
            SETHLINE(-1,0,1);
            return new FormulaPackage(new FormulaData[] { OUTPUT }, "");
        }

        public override string LongName { get { return "Linear Regression % Annualized Slope"; } }
        public override string Description { get { return "The slope % (Rise over Run) of the N Bar linear regression, annualized."; } }
    }
   
}
