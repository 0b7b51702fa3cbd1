/*
 * Plots the one-bar change in the close's annualized N-bar regression slope percent in a sub pane,
 * for daily or longer bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    //LRPctSlopeXBarChg
    //Adds the Linear Regression slope % X bar change of an N bar line, annualized

    [UserCategory("Linear Regression")]
    [PanePlacement(Overlay = false)]
    [Timeframes(Expression=">=D")]
    public class LRPctAnnSlopeChg : FormulaBase
    {
        public double N = 0;
        public LRPctAnnSlopeChg()
        {
            AddParam("N", "20", "1", "10000", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            TIMEFRAMES(">=D");
            FormulaData PSLOPE = SLOPELRP(C, N) * 252; PSLOPE.Name = "PSLOPE";
            // REF with 1 gives the previous bar's annualized slope, so the change is always bar to
            // bar, whatever N is.
            FormulaData PSLOPE1 = REF(PSLOPE, 1); PSLOPE1.Name = "PSLOPE1";
            // An annualized slope of 30 today against 27.5 yesterday gives 2.5, and a zero line is
            // drawn so the sign is easy to read.
            FormulaData DIFFSLOPE = PSLOPE - PSLOPE1; DIFFSLOPE.Name = "Chg";
            SETHLINE(0);
            return new FormulaPackage(new FormulaData[] { DIFFSLOPE }, "");
        }

        public override string LongName { get { return "Linear Regression % Annualized Slope X day change"; } }
        public override string Description { get { return "N Bar Linear Regression Slope annualized % X Bar change"; } }
    }
  
}
