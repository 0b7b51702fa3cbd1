/// <summary>
/// Commodity Channel Index
/// </summary>
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Plots the Commodity Channel Index in its own pane. It adds gray guide lines at plus and
    /// minus 100 and shades wherever the index lies beyond them.
    /// </summary>
    [PanePlacement(Overlay = false)]
    [UserCategory("Momentum Indicators")]
    public class CCI : FormulaBase
    {
        /// <summary>
        /// Lookback for both the average and the mean deviation; default 14, bounds 2 to 100.
        /// </summary>
        public double N;

        public CCI()
        {
            AddParam("N", "14", "2", "100", "");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            PANE("SUB");

            // Typical price is the mean of HIGH, LOW and CLOSE for each bar.
            FormulaData TYP = (HIGH + LOW + CLOSE) / 3.0;
            TYP.Name = "TYP";

            // Distance of typical price from its N-bar average, divided by 0.015 times the N-bar
            // average deviation. Example: typical 10.5, average 10 and deviation 0.2 give 0.5 /
            // 0.003, about 167, which lands in the upper shaded region.
            FormulaData CCI = (TYP - MA(TYP, N)) / (0.015 * AVEDEV(TYP, N));
            CCI.Name = "CCI";

            // A constant series drawn as a gray guide line without a value label; the -100 line
            // uses the same attributes.
            FormulaData h100 = 100;
            h100.SetAttrs("Color#808080,NoValueLabel");

            FormulaData h100n = -100;
            h100n.SetAttrs("Color#808080,NoValueLabel");

            // FILLRGN shades between CCI and 100 only on bars where CCI exceeds 100. The lower
            // region mirrors this against -100 with the same brush.
            FormulaData h100rgn = FILLRGN(CCI > 100, CCI, 100);
            h100rgn.SetAttrs("Brush#20808000");

            FormulaData h100nrgn = FILLRGN(CCI < -100, CCI, -100);
            h100nrgn.SetAttrs("Brush#20808000");

            // The index comes first in the package, then the two guide lines, then the two fill
            // regions.
            return new FormulaPackage(new FormulaData[] { CCI, h100, h100n, h100rgn, h100nrgn }, "");
        }

        public override string LongName
        {
            get
            {
                return "Commodity Channel Index";
            }
        }

        public override string Description
        {
            get
            {
                return "The Commodity Channel Index was developed by Donald Lambert and is outlined " +
                    "in his book Commodities Channel Index: Tools for Trading Cyclic Trends. The " +
                    "Commodity Channel Index measures the position of price in relation to its " +
                    "moving average. This can be used to highlight when the market is " +
                    "overbought/oversold or to signal when a trend is weakening. The indicator is " +
                    "similar in concept to Bollinger Bands but is presented as an indicator line " +
                    "rather than as overbought/oversold levels.";
            }

        }

    }
}
