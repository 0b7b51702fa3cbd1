/// <summary>
/// Rate of Change
/// </summary>
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Computes the percentage change of CLOSE over N bars and plots it with its M-bar moving
    /// average in a sub-pane.
    /// </summary>
    [PanePlacement(Overlay = false)]
    [UserCategory("Momentum Indicators")]
    public class ROC : FormulaBase
    {
        /// <summary>
        /// N is how many bars back to compare (default 12, within 1 to 100); M is the averaging
        /// length (default 6, within 1 to 50).
        /// </summary>
        public double N;
        public double M;
        public ROC()
        {
            AddParam("N", "12", "1", "100", "");
            AddParam("M", "6", "1", "50", "");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            PANE("SUB");

            // Example: a close of 110 against 100 twelve bars earlier gives (110 - 100) / 100 *
            // 100 = 10. A zero close N bars back makes the divisor zero.
            FormulaData ROC = (CLOSE - REF(CLOSE, N)) / REF(CLOSE, N) * 100;
            ROC.Name = "ROC";

            // The signal line averages the percentage series, not the price.
            FormulaData ROCMA = MA(ROC, M);
            ROCMA.Name = "ROCMA";

            return new FormulaPackage(new FormulaData[] { ROC, ROCMA }, "");
        }
        public override string LongName
        {
            get
            {
                return "Price Rate of Change";
            }
        }
        public override string Description
        {
            get
            {
                return "ROC is a refinement of the Momentum indicator - readings " +
                    "fluctuate as percentages around the zero line.\n" +
                    "The Rate of Change indicator is used to find overbought and oversold levels, " +
                    "to analyze trend strength and to find trend changes.";
            }

        }
    }
}
