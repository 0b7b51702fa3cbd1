using System;
using System.Globalization;
using System.Linq;
using DevExpress.XtraEditors;
using JalveVel.Reports;

namespace JalveVel.Controls.BarChart.Win
{
    /// <summary>
    /// The histogram of a HistogramStrategy: a bar for the count in each bucket (HistogramX the
    /// buckets' values, HistogramY their counts), the normal curve of the same mean and deviation
    /// over it, and the mean, median, trimmed mean and deviation written above.
    /// </summary>
    internal class HistogramControl : XtraUserControl
    {
        private HistogramStrategy strategy;

        public HistogramControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public void UpdateChart(HistogramStrategy strategy)
        {
            this.strategy = strategy;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(Color.White);
            if (strategy?.HistogramX == null || strategy.HistogramY == null || strategy.HistogramX.Count == 0)
            {
                return;
            }
            int n = Math.Min(strategy.HistogramX.Count, strategy.HistogramY.Count);
            Rectangle plot = new Rectangle(50, 30, Math.Max(1, Width - 70), Math.Max(1, Height - 60));
            double maxY = Math.Max(1, strategy.HistogramY.Take(n).Max());
            float w = (float)plot.Width / n;
            using (Brush bar = new SolidBrush(Color.SteelBlue))
            using (Pen curve = new Pen(Color.Firebrick, 2))
            {
                for (int i = 0; i < n; i++)
                {
                    float h = (float)(strategy.HistogramY[i] / maxY * plot.Height);
                    g.FillRectangle(bar, plot.Left + i * w + 1, plot.Bottom - h, Math.Max(1, w - 2), h);
                    if (n <= 30 || i % (n / 10) == 0)
                    {
                        g.DrawString(strategy.HistogramX[i].ToString("0.##", CultureInfo.CurrentCulture), Font, Brushes.Black, plot.Left + i * w, plot.Bottom + 2);
                    }
                }
                var normal = strategy.NormalDistributionY;
                if (normal != null && normal.Count >= n && n > 1)
                {
                    double maxN = normal.Take(n).Max();
                    if (maxN > 0)
                    {
                        PointF[] points = Enumerable.Range(0, n).Select(i => new PointF(plot.Left + (i + 0.5f) * w, (float)(plot.Bottom - normal[i] / maxN * plot.Height))).ToArray();
                        g.DrawLines(curve, points);
                    }
                }
            }
            g.DrawLine(Pens.Gray, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            g.DrawLine(Pens.Gray, plot.Left, plot.Top, plot.Left, plot.Bottom);
            g.DrawString(maxY.ToString("0", CultureInfo.CurrentCulture), Font, Brushes.Black, 2, plot.Top);
            string stats = string.Format(CultureInfo.CurrentCulture, "Mean {0:0.###}   Median {1:0.###}   Trimmed Mean {2:0.###}   Std Dev {3:0.###}   Min {4:0.###}   Max {5:0.###}",
                strategy.Mean, strategy.Median, strategy.TrimMean, strategy.StandardDeviation, strategy.Min, strategy.Max);
            g.DrawString(stats, Font, Brushes.Black, plot.Left, 6);
        }
    }
}
