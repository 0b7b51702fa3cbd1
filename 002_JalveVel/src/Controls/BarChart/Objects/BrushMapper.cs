using System.Drawing;
using System.Drawing.Drawing2D;

namespace JalveVel.Controls.BarChart.Objects
{
    /// <summary>The fill of an object as it is saved with the layout: style, colour and alpha.</summary>
    public class BrushMapper
    {
        public BrushMapperStyle BrushStyle { get; set; } = BrushMapperStyle.Invisible;
        public Color Color { get; set; } = Color.Empty;
        public int Alpha { get; set; } = 255;

        /// <summary>A new brush for the rectangle the fill covers.</summary>
        public Brush GetBrush(RectangleF rect)
        {
            Color c = Color.FromArgb(Alpha, Color);
            if (BrushStyle == BrushMapperStyle.Gradient && rect.Width > 0 && rect.Height > 0)
            {
                return new LinearGradientBrush(rect, c, Color.FromArgb(Alpha, Color.White), LinearGradientMode.Vertical);
            }
            return new SolidBrush(c);
        }

        /// <summary>Whether the brush differs from a new one (so it is worth saving).</summary>
        public static bool NotDefault(BrushMapper brush)
        {
            BrushMapper d = new BrushMapper();
            return brush != null && (brush.BrushStyle != d.BrushStyle || brush.Color != d.Color || brush.Alpha != d.Alpha);
        }
    }
}
