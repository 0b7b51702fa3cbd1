/*
 * Draws an open or closed line through the control points, three by default, in pixel space.
 */
using System.Drawing;
using System.Linq;

namespace JalveVel.Controls.BarChart.Objects
{
    /// <summary>Lines through the control points, closed back to the first when Closed.</summary>
    public class PolygonObject : BaseObject
    {
        protected PointF[] AllPoints = new PointF[0];

        public override int ControlPointNum => 3;

        public virtual bool Closed => false;

        public override void Draw(Graphics g)
        {
            base.Draw(g);
            // AllPoints is refreshed on every Draw, so subclasses see the pixels of the last
            // paint. With fewer than two points, nothing is drawn.
            AllPoints = ControlPoints.Select(ToPointF).ToArray();
            if (AllPoints.Length < 2)
            {
                return;
            }
            using (Pen pen = LinePen.GetPen(DpiScale))
            {
                if (Closed)
                {
                    g.DrawPolygon(pen, AllPoints);
                }
                else
                {
                    g.DrawLines(pen, AllPoints);
                }
            }
        }

        public override RectangleF GetMaxRect()
        {
            // The bounds come from freshly computed pixel positions, not from AllPoints.
            return GetMaxRect(ControlPoints.Select(ToPointF).ToArray());
        }
    }
}
