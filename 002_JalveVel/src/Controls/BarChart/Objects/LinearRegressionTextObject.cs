/*
 * Fits a least-squares line to the CLOSE series between the bars of the two control points and
 * draws it from the first bar to the last, labelled with its slope. Fit turns the points' dates
 * into bar indexes and returns the line with its largest residuals. Draw uses these for the line
 * and, when Channel is set, for two dashed parallels.
 */
using System;
using System.Drawing;

namespace JalveVel.Controls.BarChart.Objects
{
    /// <summary>
    /// The least-squares line of the closes between the two points' bars, with its change per bar
    /// written at its end; as a channel (InitConsistencyChannel) it also draws the parallels
    /// through the closes furthest above and below it.
    /// </summary>
    public class LinearRegressionTextObject : BaseObject
    {
        public bool Channel { get; set; }
        public Font TextFont { get; set; } = new Font(FontFamily.GenericSansSerif, 7.5f);

        public void InitConsistencyChannel()
        {
            Channel = true;
            LinePen = new PenMapper { Color = Color.DarkOrange, Width = 1.5f };
        }

        /// <summary>Fits close = a + b * (bar - first) over the bars from first to last; false when there are no closes.</summary>
        public bool Fit(out int first, out int last, out double a, out double b, out double above, out double below)
        {
            FormulaChart chart = Area.Chart;
            // Control point X values hold OLE Automation dates. The order of the two points does
            // not matter, since first and last take the lower and the higher index.
            int i0 = chart.DateToIndex(DateTime.FromOADate(ControlPoints[0].X));
            int i1 = chart.DateToIndex(DateTime.FromOADate(ControlPoints[1].X));
            first = Math.Min(i0, i1);
            last = Math.Max(i0, i1);
            a = b = above = below = 0;
            double[] close = chart.DataProvider?["CLOSE"];
            // A missing series, a last bar past the data, or fewer than two bars gives no line.
            // With two or more bars, the denominator of b below is above zero.
            if (close == null || last >= close.Length || last <= first)
            {
                return false;
            }
            int n = last - first + 1;
            double sx = 0, sy = 0, sxx = 0, sxy = 0;
            for (int i = first; i <= last; i++)
            {
                // x is counted from first, so a is the fitted close at the first bar. For closes
                // 10, 12, 14: n = 3, sx = 3, sy = 36, sxx = 5, sxy = 40, so b = (120 - 108) / 6 =
                // 2 and a = (36 - 6) / 3 = 10.
                double x = i - first, y = close[i];
                sx += x; sy += y; sxx += x * x; sxy += x * y;
            }
            b = (n * sxy - sx * sy) / (n * sxx - sx * sx);
            a = (sy - b * sx) / n;
            for (int i = first; i <= last; i++)
            {
                double d = close[i] - (a + b * (i - first));
                // above and below start at 0, so above is never negative and below is never
                // positive.
                above = Math.Max(above, d);
                below = Math.Min(below, d);
            }
            return true;
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);
            if (!Fit(out int first, out int last, out double a, out double b, out double above, out double below))
            {
                return;
            }
            FormulaChart chart = Area.Chart;
            float x1 = chart.BarToX(first), x2 = chart.BarToX(last);
            double y2 = a + b * (last - first);
            using (Pen pen = LinePen.GetPen(DpiScale))
            using (Brush text = new SolidBrush(LinePen.Color))
            {
                g.DrawLine(pen, x1, Area.ValueToY(a), x2, Area.ValueToY(y2));
                if (Channel)
                {
                    // The dash style is set only after the solid fitted line has been drawn.
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    g.DrawLine(pen, x1, Area.ValueToY(a + above), x2, Area.ValueToY(y2 + above));
                    g.DrawLine(pen, x1, Area.ValueToY(a + below), x2, Area.ValueToY(y2 + below));
                }
                g.DrawString(FormulaHelperText(b), TextFont, text, x2 + 2, Area.ValueToY(y2));
            }
        }

        private static string FormulaHelperText(double slope)
        {
            return JalveVel.Edge.DataProviders.FormulaHelper.FormatDouble(slope, "f3") + "/bar";
        }
    }
}
