// Stand-in for DevExpress (DevExpress.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils
{
    public class ImageCollection : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public ImageCollection() { }
        public ImageCollection(System.ComponentModel.IContainer p0) { }
        /// <summary>
        /// Fills no Images here; DevExpress loads the streamed images into them.
        /// </summary>
        public ImageCollectionStreamer ImageStream { get; set; }
        private ImageCollectionImages _images;
        public ImageCollectionImages Images { get => _images ??= new ImageCollectionImages(); set => _images = value; }
        public Size ImageSize { get; set; }
    }

}
