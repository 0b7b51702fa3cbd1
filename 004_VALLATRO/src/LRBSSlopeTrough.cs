/*
 * Counts the bars since the signal from the Scan.LRSlopeTrough formula was last true, and plots
 * the count in a separate sub pane.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    //SLOPELRP_L
    //Adds the bars since the Linear Regression Slope trough of an N bar line

    [UserCategory("Linear Regression")]
    [PanePlacement(Overlay = false)]
    public class LRBSSlopeTrough : FormulaBase
    {
        /// <summary>
        /// Look-back length, an INT parameter from 1 to 10000, default 20.
        /// </summary>
        public double N = 0;
        
        public LRBSSlopeTrough()
        {
            AddParam("N", "20", "1", "10000", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            
            // FML evaluates the named formula with its argument text, and the result becomes the
            // Sig series that BARSSINCE tests on the next line.
            FormulaData SIG = FML("Scan.LRSlopeTrough(N)"); SIG.Name = "Sig";
            FormulaData COUNT = BARSSINCE(SIG); COUNT.Name = "count";

            return new FormulaPackage(new FormulaData[] { COUNT }, "");
        }

        public override string LongName { get { return "Bars Since Linear Regression Slope Trough"; } }
        public override string Description { get { return "N Bar Linear Regression Slope peak"; } }
    }
}
