using System.Drawing;

namespace JalveVel.Controls.BarChart.Objects
{
    /// <summary>A trend line through two points; with OpenEnd it runs on to the right edge of the area.</summary>
    public class LineObject : BaseObject
    {
        public bool OpenEnd { get; set; }

        public void InitOpenEnd()
        {
            OpenEnd = true;
            LinePen = new PenMapper { Color = Color.RoyalBlue, Width = 1.5f };
        }

        /// <summary>The end of the drawn line: the second point, or where the line meets the area's right edge.</summary>
        protected PointF EndPoint(PointF a, PointF b)
        {
            if (!OpenEnd || b.X == a.X || Area == null)
            {
                return b;
            }
            float right = Area.Rect.Right;
            if ((b.X > a.X) != (right > a.X))
            {
                return b;
            }
            return new PointF(right, a.Y + (b.Y - a.Y) * (right - a.X) / (b.X - a.X));
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);
            PointF a = ToPointF(ControlPoints[0]);
            PointF b = ToPointF(ControlPoints[1]);
            using (Pen pen = LinePen.GetPen(DpiScale))
            {
                g.DrawLine(pen, a, EndPoint(a, b));
            }
        }

        public override RectangleF GetMaxRect()
        {
            PointF a = ToPointF(ControlPoints[0]);
            return GetMaxRect(new[] { a, EndPoint(a, ToPointF(ControlPoints[1])) });
        }
    }
}
