// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>An editor whose drop-down shows Properties.PopupControl: its button opens it, closing it raises CloseUp
    /// (an accepted value becomes the edit value) and hides the container again.</summary>
    public class PopupContainerEdit : PopupBaseEdit
    {
        private ToolStripDropDown _dropDown;

        public PopupContainerEdit() { }
        public new RepositoryItemPopupContainerEdit Properties => (RepositoryItemPopupContainerEdit)RepositoryItem;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPopupContainerEdit();
        public event DevExpress.XtraEditors.Controls.CloseUpEventHandler CloseUp;
        /// <summary>
        /// This stub never raises QueryDisplayText or QueryResultValue, whereas DevExpress raises
        /// them to get the shown text and, on closing, the result value.
        /// </summary>
        public event DevExpress.XtraEditors.Controls.QueryDisplayTextEventHandler QueryDisplayText;
        public event DevExpress.XtraEditors.Controls.QueryResultValueEventHandler QueryResultValue;

        /// <summary>Whether the drop-down is open.</summary>
        public bool IsPopupOpen => _dropDown != null && _dropDown.Visible;

        public override void PerformButtonClick(DevExpress.XtraEditors.Controls.EditorButton button)
        {
            base.PerformButtonClick(button);
            ShowPopup();
        }

        public override void ShowPopup()
        {
            PopupContainerControl container = Properties.PopupControl;
            if (container == null || IsPopupOpen || !RaiseQueryPopUp())
                return;
            if (_dropDown == null)
            {
                _dropDown = new ToolStripDropDown { Padding = Padding.Empty, AutoClose = true };
                _dropDown.Closed += (s, e) => OnPopupClosed();
            }
            _dropDown.Items.Clear();
            container.Visible = true;
            _dropDown.Items.Add(new ToolStripControlHost(container) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = container.Size });
            _dropDown.Show(this, new Point(0, Height));
        }

        public override void ClosePopup()
        {
            if (IsPopupOpen)
                _dropDown.Close();
        }

        private void OnPopupClosed()
        {
            Properties.PopupControl.Visible = false;
            DevExpress.XtraEditors.Controls.CloseUpEventArgs e = new DevExpress.XtraEditors.Controls.CloseUpEventArgs { Value = EditValue?.ToString(), AcceptValue = true };
            CloseUp?.Invoke(this, e);
            if (e.AcceptValue)
                EditValue = e.Value;
            RaiseClosed();
        }
    }

}
