/// <summary>
/// Full stochastic oscillator
/// </summary>
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Builds the stochastic in three stages. The raw value over N bars is averaged over M1 bars to
    /// give the plotted K, and K is averaged again over M2 bars to give D.
    /// </summary>
    [PanePlacement(Overlay = false)]
    [UserCategory("Momentum Indicators")]
    public class FullSTO : FormulaBase
    {
        /// <summary>
        /// All three lengths are limited to 1 through 100.
        /// </summary>
        public double N;
        public double M1;
        public double M2;

        public FullSTO()
        {
            AddParam("N", "14", "1", "100", "");
            AddParam("M1", "3", "1", "100", "");
            AddParam("M2", "3", "1", "100", "");

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            PANE("SUB");

            // Same raw formula as FastSTO; for example, low 10, high 20 and close 18 yield 80.
            FormulaData KFast = (CLOSE - LLV(LOW, N)) / (HHV(HIGH, N) - LLV(LOW, N)) * 100;
            KFast.Name = "KFast";

            // This series is named K although it is already smoothed. With M1 = 1 it equals the
            // raw value, which reproduces FastSTO's K.
            FormulaData K1 = MA(KFast, M1);
            K1.Name = "K";

            // D smooths K1 rather than KFast, so both smoothing stages feed into it.
            FormulaData D2 = MA(K1, M2);
            D2.Name = "D";

            SETHLINE(new double[]{ 20, 50, 80 });
            SETNAME("Full Stochastic", true);

            // KFast stays internal; only the smoothed K and D are returned.
            return new FormulaPackage(new FormulaData[]{ K1, D2 }, "");
        }

        public override string LongName
        {
            get
            {
                return "Full Stochastic";
            }
        }

        public override string Description
        {
            get
            {
                return "The Full Stochastic is an advanced form of the fast and slow stochastic " +
                    "indicators. It  provides parameters to adjust the initial number of periods " +
                    "to calculate the %K line, the smoothing period to plot that line and a further " +
                    "smoothing period to plot the %D line. The full stochastic can be used in place " +
                    "of the fast and slow stochastic provided these extra parameters are given.";
            }

        }
    }
}
