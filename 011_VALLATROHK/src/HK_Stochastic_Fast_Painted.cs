/*
 * Draws a stochastic oscillator with its average and shades the gap between them. Run builds K
 * from close, high and low over LB bars and averages it over N1 bars into D. It adds flat guide
 * lines at 80 and 20. The gap between K and D is filled with one brush while K is above D and
 * another while K is below. All six series go back in one package, in drawing order K, D, L80,
 * L20, G0, L0.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Stochastic_Fast_Painted : FormulaBase
    {
        /// <summary>
        /// Auto-Generated Variable
        /// </summary>
        public double LB = 0;

        public override string LongName => "OSC";
        /// <summary>
        /// Auto-Generated Variable
        /// </summary>
        public double N1 = 0;

        public override string Description
        {
            get { return ""; }
        }

        public HK_Stochastic_Fast_Painted()
        {
            AddParam("LB", "14", "0", "300", "");
            AddParam("N1", "3", "0", "100", "");

        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            #region Formula
            FormulaData K = new FormulaData(); K = (CLOSE - LLV(LOW, LB)) / (HHV(H, LB) - LLV(LOW, LB)) * 100;
            K.Name = "K";
            K.SetAttrs("Width2,ColorBlue");
            FormulaData D = MA(K, N1); D.Name = "D";
            D.SetAttrs("Width2,ColorRed");


            FormulaData L80 = new FormulaData(); L80 = 80;
            L80.Name = "L80";
            L80.SetAttrs("Width2,ColorBlack");
            FormulaData L20 = new FormulaData(); L20 = 20;
            L20.Name = "L20";
            L20.SetAttrs("Width2,ColorBlack");

            // The two fills use opposite strict tests, so on a bar where K equals D neither region
            // is shaded.
            FormulaData G0 = FILLRGN(K > D, K, D);
            G0.SetAttrs("ExtendLR,Brush#5000FFFF");

            FormulaData L0 = FILLRGN(K < D, K, D);
            L0.SetAttrs("ExtendLR,Brush#50FF4500");

            #endregion

            return new FormulaPackage(new[] { K, D, L80, L20, G0, L0 }, "");  // Returns the equation wrapped up in a package
        }



    }
}
