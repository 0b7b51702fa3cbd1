/*
 * Overlays a regression curve of the close on the price pane, with bands P times SDVal above and
 * below it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{  
    //LRC_SDChannel
    //Adds 3 Bollinger bands to chart showing average +/-P standard deviations from an N day linear regression
    [UserCategory("Linear Regression")]
    [PanePlacement(Overlay = true)]
    public class LRC_SDChannel : FormulaBase
    {
        public double N = 0;
        /// <summary>
        /// N ranges from 0 to 10000, and P is a whole number from 1 to 1000.
        /// </summary>
        public double P = 0;

        public LRC_SDChannel()
        {
            AddParam("N", "20", "0", "10000", "", FormulaParamType.INT);
            AddParam("P", "1", "1", "1000", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("MAIN");

            // SDVal starts as the close series and is handed to LRCWSD; the bands are then built
            // from whatever SDVal holds after that call.
            FormulaData SDVal = C; SDVal.Name = "SD";
            FormulaData Mid = LRCWSD(C, N, SDVal); Mid.Name = "Mid";

            // With P = 2, Mid at 100 and SDVal at 3, Upper is 106 and Lower is 94.
            FormulaData Upper = Mid + (P * SDVal); Upper.Name = "Upper";
            FormulaData Lower = Mid - (P * SDVal); Lower.Name = "Lower";

            return new FormulaPackage(new FormulaData[] { Mid, Upper, Lower }, "");
        }

        public override string LongName { get { return "Linear Regression Curve Standard Deviation Channel"; } }
        public override string Description { get { return "The lower, mid and upper values of the N Bar linear regression channel."; } }

    }
}
