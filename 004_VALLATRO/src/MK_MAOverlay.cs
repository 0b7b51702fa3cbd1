/*
 * Overlays three simple and two exponential moving averages of the close on the price pane, each
 * in a fixed colour. The periods come from five parameters with defaults 10, 50 and 200 for the
 * simple averages and 20 and 65 for the exponential ones. All five are bounded to 1 through 1000.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Morales and Kacher")]
    [PanePlacement(Overlay = true)]
    public class MK_MAOverlay : FormulaBase
    {
        public double MA1;
        public double MA2;
        public double MA3;
        public double EMA1;
        public double EMA2;

        public MK_MAOverlay()
        {
            this.AddParam("MA1", "10", "1", "1000", "", FormulaParamType.Generic);
            this.AddParam("MA2", "50", "1", "1000", "", FormulaParamType.Generic);
            this.AddParam("MA3", "200", "1", "1000", "", FormulaParamType.Generic);
            this.AddParam("EMA1", "20", "1", "1000", "", FormulaParamType.Generic);
            this.AddParam("EMA2", "65", "1", "1000", "", FormulaParamType.Generic);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Together with the Overlay placement attribute, this sends the averages to the main
            // price pane rather than a sub-pane.
            this.PANE("MAIN");

            FormulaData R1 = MA(C, MA1);

            R1.SetAttrs("ColorPurple");

            FormulaData R2 = MA(C, MA2);

            R2.SetAttrs("ColorBlue");

            FormulaData R3 = MA(C, MA3);

            R3.SetAttrs("ColorRed");

            FormulaData EMA11 = EMA(C, EMA1);

            EMA11.SetAttrs("ColorGreen");

            FormulaData EMA22 = EMA(C, EMA2);

            EMA22.SetAttrs("ColorBlack");

           
            // Output order is the three simple averages followed by the two exponential ones;
            // colours travel with each series through SetAttrs.
            return new FormulaPackage(new FormulaData[] { R1, R2, R3, EMA11, EMA22 }, "");

        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
    
}
