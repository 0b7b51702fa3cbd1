// Stand-in for DevExpress (DevExpress.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils
{
    /// <summary>SVG pictures by name.</summary>
    public class SvgImageCollection : System.Collections.ObjectModel.Collection<DevExpress.Utils.Svg.SvgImage>, System.ComponentModel.ISupportInitialize
    {
        private readonly Dictionary<string, DevExpress.Utils.Svg.SvgImage> _byName = new Dictionary<string, DevExpress.Utils.Svg.SvgImage>();

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public SvgImageCollection() { }
        public SvgImageCollection(System.ComponentModel.IContainer container) { }

        public void Add(string name, DevExpress.Utils.Svg.SvgImage image)
        {
            _byName[name] = image;
            Add(image);
        }

        /// <summary>The picture of that name (null when there is none).</summary>
        public DevExpress.Utils.Svg.SvgImage this[string name] => name != null && _byName.TryGetValue(name, out var image) ? image : null;
    }

}
