// Stand-in for DevExpress (DevExpress.Skins): plain Windows Forms in place of the vendor library.

namespace DevExpress.Skins
{
    public interface ISkinProvider
    {

    }

}
