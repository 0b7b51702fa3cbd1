/// <summary>
/// Fast Stochastic Oscillator
/// </summary>
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Computes the raw stochastic K over N bars and its M-bar average D. Both are plotted in a
    /// sub-pane with horizontal lines at 20, 50 and 80.
    /// </summary>
    [PanePlacement(Overlay = false)]
    [UserCategory("Momentum Indicators")]
    public class FastSTO : FormulaBase
    {
        /// <summary>
        /// N is the lookback for the lowest low and highest high, and M is the averaging length for
        /// D; both are bounded 1 to 10000.
        /// </summary>
        public double N;
        public double M;

        public FastSTO()
        {
            AddParam("N", "14", "1", "10000", "");
            AddParam("M", "3", "1", "10000", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            PANE("SUB");

            // Places the close within the N-bar range from lowest LOW to highest HIGH, scaled to 0
            // to 100. Example: low 10, high 20 and close 15 give 50. On a flat range the
            // denominator is zero.
            FormulaData K = (CLOSE - LLV(LOW, N)) / (HHV(HIGH, N) - LLV(LOW, N)) * 100;
            K.Name = "K";

            // D averages K over M bars, so it follows K with a lag.
            FormulaData D = MA(K, M);
            D.Name = "D";

            // Horizontal lines and the pane name are set before the package is built; SETNAME's
            // second argument is true.
            SETHLINE(new double[]    {    20, 50, 80    });
            SETNAME("Fast Stochastic", true);

            return new FormulaPackage(new FormulaData[]    {    K, D    }, "");
        }

        public override string LongName
        {
            get
            {
                return "Fast Stochastic";
            }
        }

        public override string Description
        {
            get
            {
                return "The Stochastic Oscillator was introduced by Dr. George C. Land in " +
                    "the 1950s. The Stochastics oscillator finds the range between an asset’s " +
                    "high and low price during a given period of time. The current securities price " +
                    "is then expressed as a percentage of this range with 0% indicating the " +
                    "bottom of the range and 100% indicating the upper limits of the range over " +
                    "the time period covered. The idea behind this indicator is that prices tend " +
                    "to close near the extremes of the recent range before turning points.";
            }

        }
    }
}
