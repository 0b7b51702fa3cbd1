/*
 * Draws a text label in a box, joined by a line to its single control point, and reports the pixel
 * area the label covers. textRect places the box using the measured text, StickHeight scaled by
 * DpiScale, and StickAlignment. Draw and GetMaxRect both call it, so the drawn box and the
 * clickable area always match.
 */
using System.Drawing;

namespace JalveVel.Controls.BarChart.Objects
{
    /// <summary>
    /// A text in a box on a stick from one point: the box sits StickHeight pixels away from the
    /// point on the side StickAlignment names (RightBottom: right of and below it).
    /// </summary>
    public class LabelObject : BaseObject
    {
        public override int ControlPointNum => 1;

        public string Text { get; set; } = "Label";
        public int StickHeight { get; set; }
        public StickAlignment StickAlignment { get; set; } = StickAlignment.RightTop;
        public Font TextFont { get; set; } = new Font(FontFamily.GenericSansSerif, 8f);
        public Color TextColor { get; set; } = Color.Black;
        public BrushMapper BackBrush { get; set; } = new BrushMapper();

        /// <summary>The look of a new label: a pale yellow box with a thin dark border.</summary>
        public void InitLabel()
        {
            // The brush and pen are replaced with new objects rather than edited. Until this runs,
            // StickHeight is 0 and the box touches the point.
            BackBrush = new BrushMapper { BrushStyle = BrushMapperStyle.Solid, Color = Color.LightYellow };
            LinePen = new PenMapper { Color = Color.DimGray, Width = 1 };
            StickHeight = 20;
        }

        private RectangleF textRect(Graphics g, PointF p)
        {
            SizeF size = g.MeasureString(Text ?? "", TextFont);
            float stick = StickHeight * DpiScale;
            bool left = StickAlignment == StickAlignment.LeftTop || StickAlignment == StickAlignment.LeftBottom;
            bool top = StickAlignment == StickAlignment.LeftTop || StickAlignment == StickAlignment.RightTop;
            // Example: point (100, 100), StickHeight 20 at DpiScale 1, text 50 by 12, and RightTop
            // give x = 120 and y = 100 - 20 - 12 = 68, so the box is (120, 68, 52, 12). The two
            // extra pixels of width leave room for the text, which is drawn one pixel in.
            float x = left ? p.X - stick - size.Width : p.X + stick;
            float y = top ? p.Y - stick - size.Height : p.Y + stick;
            return new RectangleF(x, y, size.Width + 2, size.Height);
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);
            PointF p = ToPointF(ControlPoints[0]);
            RectangleF r = textRect(g, p);
            using (Pen pen = LinePen.GetPen(DpiScale))
            using (Brush text = new SolidBrush(TextColor))
            {
                // This is the box corner nearest the point, where the stick ends. In the RightTop
                // example, p = (100, 100) gives (120, 80), the lower left corner.
                PointF corner = new PointF(p.X < r.Left ? r.Left : r.Right, p.Y < r.Top ? r.Top : r.Bottom);
                if (StickHeight > 0)
                {
                    g.DrawLine(pen, p, corner);
                }
                if (BackBrush.BrushStyle != BrushMapperStyle.Invisible)
                {
                    using (Brush back = BackBrush.GetBrush(r))
                    {
                        g.FillRectangle(back, r);
                    }
                }
                g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                g.DrawString(Text ?? "", TextFont, text, r.X + 1, r.Y);
            }
        }

        public override RectangleF GetMaxRect()
        {
            PointF p = ToPointF(ControlPoints[0]);
            // A one-pixel bitmap supplies a Graphics for measuring the text outside of painting.
            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b))
            {
                RectangleF r = textRect(g, p);
                // A 4-pixel square around the point is added so the point can be hit even when the
                // box lies away from it.
                return RectangleF.Union(r, new RectangleF(p.X - 2, p.Y - 2, 4, 4));
            }
        }

        public override bool InObject(int X, int Y)
        {
            // Any position inside the bounding rectangle counts as a hit, including the empty
            // space between the stick and the box.
            return GetMaxRect().Contains(X, Y);
        }
    }
}
