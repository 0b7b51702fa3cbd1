/// <summary>
/// Wilder's RSI
/// </summary>
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Plots Wilder's RSI of CLOSE over N bars in a sub-pane. It adds gray guide lines at 30 and 70
    /// and shades where RSI goes past either.
    /// </summary>
    [PanePlacement(Overlay = false)]
    [UserCategory("Momentum Indicators")]
    public class RSI : FormulaBase
    {
        /// <summary>
        /// RSI length; default 14, bounds 2 to 100.
        /// </summary>
        public double N;

        public RSI()
        {
            AddParam("N", "14", "2", "100", "");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            PANE("SUB");

            // The local named RSI hides the inherited method of the same name, so the call has to
            // go through base.
            FormulaData RSI = base.RSI(CLOSE, N);
            RSI.Name = "PlotRSI";

            // The series is named PlotRSI internally, and SETNAME labels it RSI.
            SETNAME(RSI, "RSI");

            // Constant 30 and 70 series drawn as gray lines without value labels.
            FormulaData h30 = 30;
            h30.SetAttrs(" Color#808080,NoValueLabel");

            FormulaData h70 = 70;
            h70.SetAttrs(" Color#808080,NoValueLabel");

            // The upper region fills between RSI and 70 only while RSI is above 70. The lower
            // region fills between RSI and 30 while RSI is below 30, and each region has its own
            // brush.
            FormulaData h70rgn = FILLRGN(RSI > 70, RSI, 70);
            h70rgn.SetAttrs("Brush#20808000");

            FormulaData h30nrgn = FILLRGN(RSI < 30, RSI, 30);
            h30nrgn.SetAttrs("Brush#20800000");

            return new FormulaPackage(new FormulaData[] { RSI, h30, h70, h70rgn, h30nrgn }, "");

        }
        public override string LongName
        {
            get
            {
                return "Wilder's Relative Strength Index";
            }
        }
        public override string Description
        {
            get
            {
                return "The Relative Strength Index was introduced by Welles Wilder. " +
                    "The Relative Strength Index compares upward movements in closing price to " +
                    "downward movements over a selected period. The RSI should not be confused with " +
                    "the relative strength indicator which is used to compare stocks.";
            }

        }
    }
}
