// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Base): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : System.ComponentModel.Component
    {

    }

}
