using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    //LRL
    //Adds the value of the Linear Regression line at the begining of an N bar line, ending X bars ago
    [UserCategory("Linear Regression")]
    [PanePlacement(Overlay = true)]
    public class LRL : FormulaBase
    {
        /// <summary>
        /// N is the regression length and X is how many bars back the line ends.
        /// </summary>
        public double N = 0;
        public double X = 0;
        public LRL()
        {
            AddParam("N", "20", "1", "10000", "", FormulaParamType.INT);
            // With X at 0 the line ends on the latest bar.
            AddParam("X", "0", "0", "10000", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("MAIN");

            // The regression of the close over N bars, ending X bars back.
            FormulaData OUTPUT = LRL(C, N, X);

            return new FormulaPackage(new FormulaData[] { OUTPUT }, "");
        }

        public override string LongName
        {
            get { return "Linear Regression Line"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
