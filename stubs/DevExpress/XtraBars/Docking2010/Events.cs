// Stand-in for DevExpress (DevExpress.XtraBars.Docking2010): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking2010
{
    public class BaseButtonEventArgs : EventArgs
    {
        public BaseButtonEventArgs(DevExpress.XtraEditors.ButtonPanel.IBaseButton button) { Button = button; }
        public DevExpress.XtraEditors.ButtonPanel.IBaseButton Button { get; }
    }

    public delegate void BaseButtonEventHandler(object sender, BaseButtonEventArgs e);

    public class DocumentsHostWindowEventArgs : EventArgs
    {

    }

    public delegate void DocumentsHostWindowEventHandler(object sender, DocumentsHostWindowEventArgs e);

}
