// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>An editor that opens a drop-down.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)RepositoryItem;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPopupBase();

        public event System.ComponentModel.CancelEventHandler QueryPopUp;
        public event EventHandler Popup;
        public event EventHandler QueryCloseUp;
        public event DevExpress.XtraEditors.Controls.ClosedEventHandler Closed;

        /// <summary>Asks whether the drop-down may open; true when nobody cancelled.</summary>
        protected bool RaiseQueryPopUp()
        {
            System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
            QueryPopUp?.Invoke(this, e);
            Properties.RaiseQueryPopUp(this);
            if (!e.Cancel)
                Popup?.Invoke(this, EventArgs.Empty);
            return !e.Cancel;
        }

        protected void RaiseClosed()
        {
            QueryCloseUp?.Invoke(this, EventArgs.Empty);
            Closed?.Invoke(this, new DevExpress.XtraEditors.Controls.ClosedEventArgs());
        }

        public virtual void ShowPopup() => RaiseQueryPopUp();
        public virtual void ClosePopup() => RaiseClosed();
    }
}
