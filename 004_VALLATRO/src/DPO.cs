/// <summary>
/// Detrended Price Indicator
/// </summary>
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Plots C minus an N-bar moving average of CLOSE taken from an earlier bar, in its own pane.
    /// </summary>
    [PanePlacement(Overlay = false)]
    [UserCategory("Momentum Indicators")]
    public class DPO : FormulaBase
    {
        /// <summary>
        /// Sets both the average length and the basis of the shift; default 20, bounds 1 to 1000.
        /// </summary>
        public double N;

        public DPO()
        {
            AddParam("N", "20", "1", "1000", "");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            PANE("SUB");
            // The average is shifted back by N / 2 + 1 bars before subtracting; with N = 20 that
            // is 11 bars. N is a double, so an odd N such as 21 gives a fractional shift of 11.5,
            // which is passed to REF as is.
            FormulaData DPO = C - REF(MA(CLOSE, N), N / 2 + 1);
            DPO.Name = "DPO";

            // One series is returned, with no guide lines or SETNAME call.
            return new FormulaPackage(new FormulaData[] { DPO }, "");
        }
        public override string LongName
        {
            get
            {
                return "Detrended Price Oscillator";
            }
        }
        public override string Description
        {
            get
            {
                return "The Detrended Price Oscillator compares closing price to a prior " +
                    "moving average, eliminating cycles longer than the moving average. The real " +
                    "power of the Detrended Price Oscillator is in identifying turning points in " +
                    "longer cycles:\nWhen Detrended Price Oscillator shows a higher trough - expect " +
                    "an upturn in the intermediate cycle;\nWhen Detrended Price Oscillator " +
                    "experiences a lower peak - expect a downturn.";
            }

        }

    }
}
