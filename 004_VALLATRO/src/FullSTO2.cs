/// <summary>
/// Example shows how to color indiviual sections of a line, using PARTLINE.
/// </summary>
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// A full stochastic that draws K twice. A dark green line covers every bar, and a red part
    /// line covers only the bars where K is at or above D.
    /// </summary>
    [PanePlacement(Overlay = false)]
    [UserCategory("Momentum Indicators")]
    public class FullSTO2 : FormulaBase
    {
        /// <summary>
        /// N defaults to 14 within 1 to 100. M1 and M2 default to 3 and 9 within 1 to 50.
        /// </summary>
        public double N;
        public double M1;
        public double M2;

        public FullSTO2()
        {
            AddParam("N", "14", "1", "100", "");

            AddParam("M1", "3", "1", "50", "");
            AddParam("M2", "9", "1", "50", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            PANE("SUB");

            FormulaData KFast = (CLOSE - LLV(LOW, N)) / (HHV(HIGH, N) - LLV(LOW, N)) * 100;
            KFast.Name = "KFast";

            FormulaData K = MA(KFast, M1);
            K.Name = "K";
            // Base styling for K; the red K2 line built below shares its values.
            K.SetAttrs(",ColorDarkGreen,Width2,HighQuality");

            FormulaData D = MA(K, M2);
            D.Name = "D";

            // PARTLINE keeps K only where K >= D, so a bar where K equals D also gets the red
            // styling.
            FormulaData K2 = PARTLINE(K >= D, K);
            K2.SetAttrs("ColorRed,Width2,HighQuality");

            SETHLINE(new double[]{ 20, 50, 80 });
            SETNAME("Full Stochastic", true);

            // The package order is K, D, then K2. D carries no explicit attributes.
            return new FormulaPackage(new FormulaData[] { K, D, K2 }, "");
        }

        public override string LongName
        {
            get
            {
                return "Full Stochastic 2";
            }
        }

        public override string Description
        {
            get
            {
                return "An alternate rendering of the FullSTO indicator. Different colors are " +
                    "used to color the lines when they cross.";
            }

        }

    }
}
