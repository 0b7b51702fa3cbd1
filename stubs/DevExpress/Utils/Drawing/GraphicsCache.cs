// Stand-in for DevExpress (DevExpress.Utils.Drawing): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache
    {
        public GraphicsCache() { }
        public GraphicsCache(Graphics p0) { }
        public void DrawSvgImage(object p0, Rectangle p1, object p2) { }
    }

}
