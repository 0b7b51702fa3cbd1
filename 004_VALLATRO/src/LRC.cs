/*
 * Draws the N-bar linear regression curve of the close over the main price pane.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    //LRC
    //Adds the Linear Regression Curve of an N bar line
    [UserCategory("Linear Regression")]
    [PanePlacement(Overlay = true)]
    public class LRC : FormulaBase
    {
        /// <summary>
        /// INT parameter from 1 to 10000, default 20; it sets the regression length.
        /// </summary>
        public double N = 0;
        public LRC()
        {
            AddParam("N", "20", "1", "10000", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("MAIN");

            // C is the inherited close series, and this curve is the only output.
            FormulaData OUTPUT = LRC(C, N);

            return new FormulaPackage(new FormulaData[] { OUTPUT }, "");
        }

        public override string LongName { get { return "Linear Regression Curve" ; } }
        public override string Description { get { return "" ; } }
    }
}
