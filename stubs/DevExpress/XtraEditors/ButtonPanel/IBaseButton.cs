// Stand-in for DevExpress (DevExpress.XtraEditors.ButtonPanel): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.ButtonPanel
{
    public interface IBaseButton
    {

    }

}
