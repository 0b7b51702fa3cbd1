// Stand-in for DevExpress (DevExpress.XtraBars.Docking2010): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking2010
{
    public interface IDocumentsHostWindow
    {
        DocumentManager DocumentManager { get; }
        bool DestroyOnRemovingChildren { get; }
        void Show();
        void Hide();
        void Close();
        event System.ComponentModel.CancelEventHandler Closing;
        event EventHandler Closed;
    }

}
