// Stand-in for DevExpress (DevExpress.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils
{
    public class ImageCollectionImages : System.Collections.ObjectModel.Collection<Image>
    {
        public void SetKeyName(int p0, string p1) { }
    }

}
