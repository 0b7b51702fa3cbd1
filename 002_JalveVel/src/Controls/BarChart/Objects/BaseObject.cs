using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Controls.BarChart.Objects
{
    /// <summary>
    /// A drawing on a chart area (line, label, channel ...): its control points in dates and
    /// prices, so that it stays on its bars when the chart scrolls or zooms, and its pen. The
    /// ObjectManager creates, draws and saves the objects.
    /// </summary>
    public class BaseObject
    {
        private ObjectPoint[] controlPoints;

        public BaseObject()
        {
            controlPoints = new ObjectPoint[ControlPointNum];
        }

        [Browsable(false)]
        public ObjectManager Manager { get; private set; }

        [Browsable(false)]
        public FormulaArea Area { get; set; }

        /// <summary>The number of points the user places to draw the object.</summary>
        [Browsable(false)]
        public virtual int ControlPointNum => 2;

        [Browsable(false)]
        public ObjectPoint[] ControlPoints
        {
            get => controlPoints;
            set => controlPoints = value;
        }

        public PenMapper LinePen { get; set; } = new PenMapper();

        public ObjectSmoothingMode SmoothingMode { get; set; } = ObjectSmoothingMode.AntiAlias;

        /// <summary>The bar price the points keep to; None keeps their own prices.</summary>
        public SnapComponent SnapComponent { get; set; } = SnapComponent.None;

        /// <summary>Put on the chart by the program (trade entries and exits, events), not by the user.</summary>
        public bool IsSystemGenerated { get; set; }

        /// <summary>Whether the object is being placed or moved with the mouse.</summary>
        [Browsable(false)]
        public bool InMove { get; internal set; }

        /// <summary>The screen's DPI over 96, for pen widths and paddings.</summary>
        [Browsable(false)]
        public float DpiScale => Manager?.DpiScale ?? 1f;

        public void SetObjectManager(ObjectManager manager)
        {
            Manager = manager;
            if (Area == null)
            {
                Area = manager?.Canvas?.Chart.MainArea;
            }
        }

        /// <summary>The kinds of this object a drawing menu offers.</summary>
        public virtual ObjectInit[] RegObject()
        {
            return new ObjectInit[] { new ObjectInit(GetType(), null) };
        }

        public virtual void Draw(Graphics g)
        {
            g.SmoothingMode = SmoothingMode == ObjectSmoothingMode.AntiAlias ? System.Drawing.Drawing2D.SmoothingMode.AntiAlias : System.Drawing.Drawing2D.SmoothingMode.Default;
        }

        /// <summary>The pixel of a control point: the centre of its bar, at its price (or the snapped bar price).</summary>
        public PointF ToPointF(ObjectPoint point)
        {
            FormulaChart chart = Area?.Chart;
            if (chart == null || chart.Count == 0)
            {
                return PointF.Empty;
            }
            int bar = chart.DateToIndex(DateTime.FromOADate(point.X));
            return new PointF(chart.BarToX(bar), Area.ValueToY(SnappedValue(bar, point.Y)));
        }

        /// <summary>The control point at a pixel of the area.</summary>
        public ObjectPoint FromPointF(PointF p)
        {
            FormulaChart chart = Area.Chart;
            int bar = Math.Max(0, Math.Min(chart.Count - 1, chart.XToBar((int)p.X)));
            return new ObjectPoint(chart.IndexToDate(bar).ToOADate(), Area.YToValue((int)p.Y));
        }

        /// <summary>The value at a bar after snapping: the bar's price named by SnapComponent, or the value itself.</summary>
        protected double SnappedValue(int bar, double value)
        {
            IDataProvider dp = Area?.Chart?.DataProvider;
            if (SnapComponent == SnapComponent.None || dp == null)
            {
                return value;
            }
            double[] column = dp[SnapComponent.ToString().ToUpperInvariant()];
            return column != null && bar >= 0 && bar < column.Length ? column[bar] : value;
        }

        /// <summary>The rectangle the object may paint in.</summary>
        public virtual RectangleF GetMaxRect()
        {
            return GetMaxRect(ControlPoints.Select(ToPointF).ToArray());
        }

        /// <summary>The bounds of the points padded by the pen.</summary>
        protected RectangleF GetMaxRect(PointF[] points)
        {
            if (points == null || points.Length == 0)
            {
                return RectangleF.Empty;
            }
            float left = points.Min(p => p.X), right = points.Max(p => p.X);
            float top = points.Min(p => p.Y), bottom = points.Max(p => p.Y);
            float pad = (LinePen.Width + 6) * DpiScale;
            return RectangleF.FromLTRB(left - pad, top - pad, right + pad, bottom + pad);
        }

        /// <summary>Whether a pixel is on the object (for picking it with the mouse).</summary>
        public virtual bool InObject(int X, int Y)
        {
            PointF[] points = ControlPoints.Select(ToPointF).ToArray();
            float tolerance = LinePen.Width * DpiScale + 3;
            for (int i = 1; i < points.Length; i++)
            {
                if (DistanceToSegment(new PointF(X, Y), points[i - 1], points[i]) <= tolerance)
                {
                    return true;
                }
            }
            return points.Length == 1 && GetMaxRect().Contains(X, Y);
        }

        /// <summary>Whether (x, y) lies within tolerance pixels of the outline of the ellipse centred at (cx, cy) with radii rx and ry.</summary>
        public static bool PointInEllipse(int x, int y, float cx, float cy, float rx, float ry, int tolerance)
        {
            rx = Math.Abs(rx);
            ry = Math.Abs(ry);
            if (rx < 1 || ry < 1)
            {
                return Math.Abs(x - cx) <= rx + tolerance && Math.Abs(y - cy) <= ry + tolerance;
            }
            double d = Math.Sqrt(Math.Pow((x - cx) / rx, 2) + Math.Pow((y - cy) / ry, 2));
            return Math.Abs(d - 1) * Math.Min(rx, ry) <= tolerance;
        }

        protected static float DistanceToSegment(PointF p, PointF a, PointF b)
        {
            float dx = b.X - a.X, dy = b.Y - a.Y;
            float len2 = dx * dx + dy * dy;
            float t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len2));
            float x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
            return (float)Math.Sqrt(x * x + y * y);
        }
    }
}
