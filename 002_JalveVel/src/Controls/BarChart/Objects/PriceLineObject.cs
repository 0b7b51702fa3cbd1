using System;
using System.Drawing;

namespace JalveVel.Controls.BarChart.Objects
{
    /// <summary>
    /// A risk/reward grid: the first point is the entry price, the second the stop; lines are drawn
    /// at the stop, the entry and Levels multiples of the risk beyond the entry ("1R", "2R" ...),
    /// from the entry bar to the right edge of the area.
    /// </summary>
    public class PriceLineObject : BaseObject
    {
        public int Levels { get; set; } = 3;
        public Font TextFont { get; set; } = new Font(FontFamily.GenericSansSerif, 7.5f);

        public override void Draw(Graphics g)
        {
            base.Draw(g);
            PointF a = ToPointF(ControlPoints[0]);
            double entry = SnappedValue(Area.Chart.DateToIndex(DateTime.FromOADate(ControlPoints[0].X)), ControlPoints[0].Y);
            double risk = entry - ControlPoints[1].Y;
            float right = Area.Rect.Right;
            using (Pen pen = LinePen.GetPen(DpiScale))
            using (Pen stopPen = new Pen(Color.Firebrick, pen.Width))
            using (Brush text = new SolidBrush(LinePen.Color))
            {
                float ys = Area.ValueToY(ControlPoints[1].Y);
                g.DrawLine(stopPen, a.X, ys, right, ys);
                g.DrawString("Stop", TextFont, Brushes.Firebrick, a.X, ys);
                for (int k = 0; k <= Levels; k++)
                {
                    float y = Area.ValueToY(entry + k * risk);
                    g.DrawLine(pen, a.X, y, right, y);
                    g.DrawString(k == 0 ? "Entry" : k + "R", TextFont, text, a.X, y - TextFont.Height);
                }
            }
        }

        public override RectangleF GetMaxRect()
        {
            double entry = ControlPoints[0].Y, risk = entry - ControlPoints[1].Y;
            PointF a = ToPointF(ControlPoints[0]);
            return GetMaxRect(new[]
            {
                new PointF(a.X, Area.ValueToY(ControlPoints[1].Y)),
                new PointF(Area.Rect.Right, Area.ValueToY(entry + Levels * risk))
            });
        }

        public override bool InObject(int X, int Y)
        {
            return GetMaxRect().Contains(X, Y);
        }
    }
}
