using System.Drawing;
using System.Drawing.Drawing2D;

namespace JalveVel.Controls.BarChart.Objects
{
    /// <summary>The pen of an object as it is saved with the layout: colour, width and dash.</summary>
    public class PenMapper
    {
        public Color Color { get; set; } = Color.Black;
        public float Width { get; set; } = 1;
        public DashStyle DashStyle { get; set; } = DashStyle.Solid;
        public int Alpha { get; set; } = 255;

        /// <summary>A new pen, its width scaled for the screen's DPI.</summary>
        public Pen GetPen(float dpiScale)
        {
            return new Pen(Color.FromArgb(Alpha, Color), Width * dpiScale) { DashStyle = DashStyle };
        }
    }
}
