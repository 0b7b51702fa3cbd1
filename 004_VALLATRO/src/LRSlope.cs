/*
 * Plots the raw N-bar linear regression slope of the close in a sub pane, without the percent or
 * 252 scaling used by the annualized indicators.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    //LRSlope
    //Adds the Linear Regression Slope of an N bar line
    [UserCategory("Linear Regression")]
    [PanePlacement(Overlay = false)]
    public class LRSlope : FormulaBase
    {
        public double N = 0;
        public LRSlope()
        {
            AddParam("N", "20", "1", "10000", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");

            // SLOPELR gives the rise over run of the fitted line; N is an INT parameter from 1 to
            // 10000, default 20.
            FormulaData OUTPUT = SLOPELR(C, N);

            return new FormulaPackage(new FormulaData[] { OUTPUT }, "");
        }

        public override string LongName { get { return "Linear Regression Slope"; } }
        public override string Description { get { return "The slope (Rise over Run) of the N Bar linear regression"; } }
    }
}
