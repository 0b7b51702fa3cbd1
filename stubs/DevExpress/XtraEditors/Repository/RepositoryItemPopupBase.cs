// Stand-in for DevExpress (DevExpress.XtraEditors.Repository): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public event System.ComponentModel.CancelEventHandler QueryPopUp;
        public event EventHandler BeforePopup;
        internal void RaiseQueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            BeforePopup?.Invoke(sender, EventArgs.Empty);
            QueryPopUp?.Invoke(sender, e);
        }
    }
}
