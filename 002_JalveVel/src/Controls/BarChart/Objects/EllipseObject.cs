/*
 * Draws an ellipse from two control points. The first point gives the left edge and the vertical
 * center, and the second gives the horizontal center and the top edge, so the bounding box is
 * twice their offsets. Draw, GetMaxRect and InObject all derive the same offsets.
 */
using JalveVel.Controls.BarChart;
using System.Drawing;

namespace JalveVel.Controls.BarChart.Objects
{
    internal class EllipseObject : BaseObject
    {
        public override void Draw(Graphics g)
        {
            base.Draw(g);
            PointF start = ToPointF(ControlPoints[0]);
            PointF end = ToPointF(ControlPoints[1]);
            float width = end.X - start.X, height = start.Y - end.Y;
            // For example, start (10,50) and end (30,20) give width 20 and height 30, so the box
            // sits at (10,20), is 40 by 60, and is centered on (30,50).
            g.DrawEllipse(LinePen.GetPen(DpiScale), start.X, end.Y, width * 2, height * 2);
        }

        public override RectangleF GetMaxRect()
        {
            PointF start = ToPointF(ControlPoints[0]);
            PointF end = ToPointF(ControlPoints[1]);
            float width = end.X - start.X, height = start.Y - end.Y;
            float x = start.X, y = end.Y;
            // When an offset is negative the box is flipped, so that x and y end up at its
            // top-left corner before padding is added.
            if (width < 0)
            {
                x = x + width * 2;
                width = -width;
            }
            if (height < 0)
            {
                y = y + height * 2;
                height = -height;
            }
            int fill = (int)((LinePen.Width + 6) * DpiScale);
            return new RectangleF(x - fill, y - fill, width * 2 + fill * 2, height * 2 + fill * 2);
        }

        public override bool InObject(int X, int Y)
        {
            PointF start = ToPointF(ControlPoints[0]);
            PointF end = ToPointF(ControlPoints[1]);
            float width = end.X - start.X, height = start.Y - end.Y;
            return PointInEllipse(X, Y, end.X, start.Y, width, height, (int)(LinePen.Width * DpiScale) + 1);
        }
    }
}
