// Stand-in for DevExpress (DevExpress.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils
{
    public class SvgImageCollection : System.Collections.ObjectModel.Collection<object>
    {
        public SvgImageCollection() { }
        public SvgImageCollection(System.ComponentModel.IContainer p0) { }
        public void Add(string p0, DevExpress.Utils.Svg.SvgImage p1) { }
        public object this[string index] { get => default; set { } }
    }

}
