// Stand-in for DevExpress (DevExpress.Utils.Drawing): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils.Drawing
{
    /// <summary>Drawing surface handed to custom-draw handlers: the graphics it draws on.</summary>
    public class GraphicsCache : IDisposable
    {
        public GraphicsCache() { }
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; set; }

        /// <summary>Draws the picture into the bounds (SVG pictures draw as nothing here: the stand-in has no SVG renderer).</summary>
        public void DrawSvgImage(DevExpress.Utils.Svg.SvgImage image, Rectangle bounds, DevExpress.Utils.Svg.SvgPalette palette)
        {
            Image bitmap = image?.Render(bounds.Size);
            if (bitmap != null && Graphics != null)
                Graphics.DrawImage(bitmap, bounds);
        }

        public void Dispose() { }
    }

}
