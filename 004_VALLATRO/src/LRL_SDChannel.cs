/*
 * Overlays an N-bar regression line of the close that ends X bars ago, with bands P times a
 * standard deviation value above and below it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    //LRL_SDChannel
    //Adds 3 Bollinger bands to chart showing Upper and Lower P standard deviations from a central N Bar Line Regression, ending X  bars ago
    [UserCategory("Linear Regression")]
    [PanePlacement(Overlay = true)]
    public class LRL_SDChannel : FormulaBase
    {
        public double N = 0;
        public double P = 0;
        public double X = 0;
        public LRL_SDChannel()
        {

            AddParam("N", "20", "1", "10000", "", FormulaParamType.INT);
            // P is registered as an INT parameter, so it takes whole values.
            AddParam("P", "1", ".1", "100", "", FormulaParamType.INT);
            AddParam("X", "0", "0", "10000", "Plot ending X bars ago", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("MAIN");

            FormulaData Mid = LRL(C, N, X); Mid.Name = "Mid";

            FormulaData SDVal = C; SDVal.Name = "SD";
            // LR itself is not returned, but this call is what passes SDVal into LRCWSD before SDX
            // reads it.
            FormulaData LR = REF(LRCWSD(C, N, SDVal), X); LR.Name = "LR";
            FormulaData SDX = REF(SDVal, X); SDX.Name = "SDX";
            // SDX.LASTVALUE is SDVal as it stood X bars before the last bar, taken as one
            // constant; with Mid at 100, P at 1 and that value at 2.5, the bands are 102.5 and
            // 97.5.
            FormulaData Upper = Mid + (P * SDX.LASTVALUE); Upper.Name = "Upper";
            FormulaData Lower = Mid - (P * SDX.LASTVALUE); Lower.Name = "Lower";

            return new FormulaPackage(new FormulaData[] { Mid, Upper, Lower }, "");
        }

        public override string LongName { get { return "Linear Regression Line Standard Deviation Channel"; } }
        public override string Description { get { return "Standard Deviation channels around an N bar Linear Regression, ending X bars ago."; } }
    }
    
}
