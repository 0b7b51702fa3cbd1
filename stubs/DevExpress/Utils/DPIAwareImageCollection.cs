// Stand-in for DevExpress (DevExpress.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils
{
    public class DPIAwareImageCollection : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public DPIAwareImageCollection() { }
        public DPIAwareImageCollection(System.ComponentModel.IContainer p0) { }
        private DPIAwareImageCollectionImages _images;
        public DPIAwareImageCollectionImages Images { get => _images ??= new DPIAwareImageCollectionImages(); set => _images = value; }
        public object Owner { get; set; }
        public DPIAwareImageCollectionStreamer Stream { get; set; }
        /// <summary>
        /// GetImage always returns null in this stub, unlike DevExpress, which returns the image
        /// stored under that name.
        /// </summary>
        public object GetImage(string p0) => default;
        public Size ImageSize { get; set; }
    }

    public class DPIAwareImageCollectionImages : System.Collections.ObjectModel.Collection<DefaultImage>
    {
        public void AddRange(DefaultImage[] p0) { foreach (var item in p0) Add(item); }
    }

}
