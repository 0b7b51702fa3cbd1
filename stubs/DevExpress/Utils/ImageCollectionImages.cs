// Stand-in for DevExpress (DevExpress.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils
{
    public class ImageCollectionImages : System.Collections.ObjectModel.Collection<Image>
    {
        public void SetKeyName(int p0, string p1) { }

        /// <summary>
        /// The image at the index; the vendor's image streams are not in the forms' resources, so
        /// an image the collection lacks is a blank 16x16 placeholder.
        /// </summary>
        public new Image this[int index]
        {
            get => index >= 0 && index < Count ? base[index] : new Bitmap(16, 16);
            set => base[index] = value;
        }
    }

}
