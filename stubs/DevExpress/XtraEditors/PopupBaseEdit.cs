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
        public event System.ComponentModel.CancelEventHandler QueryCloseUp;
        public event DevExpress.XtraEditors.Controls.ClosedEventHandler Closed;

        /// <summary>Asks whether the drop-down may open; true when nobody cancelled.</summary>
        protected bool RaiseQueryPopUp()
        {
            System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
            QueryPopUp?.Invoke(this, e);
            Properties.RaiseQueryPopUp(this, e);
            if (!e.Cancel)
                Popup?.Invoke(this, EventArgs.Empty);
            return !e.Cancel;
        }

        /// <summary>Asks whether the drop-down may close; true when nobody cancelled.</summary>
        protected bool RaiseQueryCloseUp()
        {
            System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
            QueryCloseUp?.Invoke(this, e);
            return !e.Cancel;
        }

        protected void RaiseClosed()
        {
            Closed?.Invoke(this, new DevExpress.XtraEditors.Controls.ClosedEventArgs());
        }

        public virtual void ShowPopup() => RaiseQueryPopUp();
        public virtual void ClosePopup() => RaiseClosed();
    }
}
