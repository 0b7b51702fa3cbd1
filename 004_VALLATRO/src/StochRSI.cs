/// <summary>
/// StochRSI: oscillates between 0 and 1
/// </summary>
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Applies the stochastic formula to Wilder's RSI. It places RSI within its own N-bar range,
    /// giving a value from 0 to 1, with guide lines at 0.2 and 0.8 and shading beyond them.
    /// </summary>
    [PanePlacement(Overlay = false)]
    [UserCategory("Momentum Indicators")]
    public class StochRSI : FormulaBase
    {
        /// <summary>
        /// Used both as the RSI length and as the lookback for the RSI's highest and lowest values;
        /// default 14, bounds 1 to 100.
        /// </summary>
        public double N;

        public StochRSI()
        {
            AddParam("N", "14", "1", "100", "");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            PANE("SUB");

            // As in the RSI class, the local named RSI hides the inherited method, so the call has
            // to go through base.
            FormulaData RSI = base.RSI(CLOSE, N);
            RSI.Name = "WRSI";

            // The result is not multiplied by 100, so it stays on a 0 to 1 scale. Example: RSI 60
            // with an N-bar low of 40 and high of 80 gives 20 / 40 = 0.5. A flat RSI window makes
            // the denominator zero.
            FormulaData StochRSI = (RSI - LLV(RSI, N)) / (HHV(RSI, N) - LLV(RSI, N));
            StochRSI.Name = "STOCHRSI";

            FormulaData h_2 = 0.2;
            h_2.SetAttrs("Color#808080,NoValueLabel");

            FormulaData h_8 = 0.8;
            h_8.SetAttrs("Color#808080,NoValueLabel");

            // One region fills between StochRSI and 0.8 while StochRSI is above it; the other
            // fills between StochRSI and 0.2 while it is below.
            FormulaData h_8rgn = FILLRGN(StochRSI > 0.8, StochRSI, 0.8);
            h_8rgn.SetAttrs("Brush#20808000");

            FormulaData h_2nrgn = FILLRGN(StochRSI < 0.2, StochRSI, 0.2);
            h_2nrgn.SetAttrs("Brush#20800000");

            // Pins the pane's vertical range to 0 through 1 to match the output scale, with
            // horizontal lines inside that range.
            SETHLINE(new double[] { 0.2, 0.5, 0.8, 1 });
            SETYMINMAX(0, 1);

            // The WRSI series used as input is not returned.
            return new FormulaPackage(new FormulaData[] { StochRSI, h_2, h_8, h_8rgn, h_2nrgn }, "");
        }

        public override string LongName
        {
            get
            {
                return "StochRSI";
            }
        }

        public override string Description
        {
            get
            {
                return "StochRSI was developed by Tushard Chande and Stanley Kroll. " +
                    "It is an oscillator that measures the level of Wilder's RSI relative " +
                    "to its range, over a set period of time. The indicator " +
                    "applies the stochastics formula to the RSI indicator. The result " +
                    "is an oscillator that fluctuates between 0 and 1.";
            }

        }
    }

}
