/// <summary>
/// Slow stochastic oscillator
/// </summary>
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// First averages the raw stochastic over a fixed 3 bars to form K, then averages K over M bars
    /// to form D.
    /// </summary>
    [PanePlacement(Overlay = false)]
    [UserCategory("Momentum Indicators")]
    public class SlowSTO : FormulaBase
    {
        /// <summary>
        /// N is the high/low lookback and M the length of the D average, both within 1 to 10000.
        /// The first smoothing length is not a parameter.
        /// </summary>
        public double N;
        public double M;

        public SlowSTO()
        {
            AddParam("N", "14", "1", "10000", "");
            AddParam("M", "3", "1", "10000", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            PANE("SUB");

            FormulaData KFast = (CLOSE - LLV(LOW, N)) / (HHV(HIGH, N) - LLV(LOW, N)) * 100;
            KFast.Name = "KFast";

            // The fixed length 3 makes this match FullSTO with M1 set to 3.
            FormulaData K = MA(KFast, 3);
            K.Name = "K";

            FormulaData D = MA(K, M);
            D.Name = "D";

            SETHLINE(new double[]{ 20, 50, 80 });
            SETNAME("Slow Stochastic", true);

            // KFast is intermediate; only K and D are plotted.
            return new FormulaPackage(new FormulaData[]{ K, D }, "");
        }

        public override string LongName
        {
            get
            {
                return "Slow Stochastic";
            }
        }

        public override string Description
        {
            get
            {
                return "The Slow Stochastic applies further smoothing to the Fast Stochastic oscillator, to reduce volatility and improve signal accuracy.";
            }

        }
    }
}
