/// <summary>
/// CCI with zero line and shaded areas above and below zero
/// </summary>
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Uses the same index calculation as CCI, but splits the shading at zero instead of at plus
    /// and minus 100. Bars above zero and bars below zero get different brushes.
    /// </summary>
    [PanePlacement(Overlay = false)]
    [UserCategory("Momentum Indicators")]
    public class CCIZero : FormulaBase
    {
        /// <summary>
        /// Lookback for the average and the mean deviation; default 14, bounds 2 to 100.
        /// </summary>
        public double N;
        public CCIZero()
        {
            AddParam("N", "14", "2", "100", "");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            PANE("SUB");

            FormulaData TYP = (HIGH + LOW + CLOSE) / 3.0;
            TYP.Name = "TYP";

            // This formula is identical to the one in the CCI class, so any change to it has to be
            // made in both.
            FormulaData CCI = (TYP - MA(TYP, N)) / (0.015 * AVEDEV(TYP, N));
            CCI.Name = "CCI";

            // Shades between the index and zero on bars above zero. The next region covers bars
            // below zero, so a bar exactly at zero gets neither.
            FormulaData h0rgn = FILLRGN(CCI > 0, CCI, 0);
            h0rgn.SetAttrs("Brush#20008000");

            FormulaData h0nrgn = FILLRGN(CCI < 0, CCI, 0);
            h0nrgn.SetAttrs("Brush#20800000");

            // Only the index and the two regions are returned; no constant zero series is created.
            return new FormulaPackage(new FormulaData[] { CCI, h0rgn, h0nrgn }, "");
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
                return "CCI with zero line and shaded areas above and below zero";
            }

        }

    }
}
