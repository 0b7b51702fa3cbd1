// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors
{
    /// <summary>An editor whose value is picked from the rows of Properties.DataSource, shown in Properties.View dropped
    /// down under it: the edit value is the picked row's ValueMember, the text its DisplayMember. Clicking a row (or
    /// Enter on the focused row) picks it unless QueryCloseUp cancels; typing a row's display text picks that row.</summary>
    public class GridLookUpEdit : GridLookUpEditBase
    {
        private ToolStripDropDown _dropDown;
        private GridView _hookedView;

        public GridLookUpEdit() { }
        public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)RepositoryItem;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemGridLookUpEdit();

        /// <summary>Whether the drop-down is open.</summary>
        public bool IsPopupOpen => _dropDown != null && _dropDown.Visible;

        public override void PerformButtonClick(DevExpress.XtraEditors.Controls.EditorButton button)
        {
            base.PerformButtonClick(button);
            ShowPopup();
        }

        public override void ShowPopup()
        {
            if (IsPopupOpen || !RaiseQueryPopUp())
                return;
            GridView view = Properties.View;
            HookView(view);
            DevExpress.XtraGrid.GridControl grid = view.GridControl;
            if (_dropDown == null)
            {
                _dropDown = new ToolStripDropDown { Padding = Padding.Empty, AutoClose = true };
                _dropDown.Closed += (s, e) => RaiseClosed();
            }
            _dropDown.Items.Clear();
            Size size = Properties.PopupFormSize;
            grid.Size = new Size(Math.Max(Math.Max(Width, Properties.PopupFormWidth), size.Width > 0 ? size.Width : 400), size.Height > 0 ? size.Height : 250);
            _dropDown.Items.Add(new ToolStripControlHost(grid) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = grid.Size });
            _dropDown.Show(this, new Point(0, Height));
            // The drop-down has no form above it: the grid binds through the editor's binding context, once shown.
            grid.BindingContext = BindingContext;
            grid.DataSource = Properties.DataSource;
            int current = Properties.Rows.IndexOf(Properties.GetRowByKeyValue(EditValue));
            for (int i = 0; current >= 0 && i < view.RowCount; i++)
                if (Equals(view.GetRow(i), Properties.Rows[current]))
                    view.FocusedRowHandle = i;
        }

        public override void ClosePopup()
        {
            if (IsPopupOpen)
                _dropDown.Close();
        }

        private void HookView(GridView view)
        {
            if (_hookedView == view)
                return;
            if (_hookedView != null)
            {
                _hookedView.RowClick -= View_RowClick;
                _hookedView.KeyDown -= View_KeyDown;
            }
            _hookedView = view;
            view.RowClick += View_RowClick;
            view.KeyDown += View_KeyDown;
        }

        private void View_RowClick(object sender, RowClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                PickRow(e.RowHandle);
        }

        private void View_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                PickRow(_hookedView.FocusedRowHandle);
        }

        private void PickRow(int rowHandle)
        {
            object row = _hookedView.GetRow(rowHandle);
            if (row == null || !RaiseQueryCloseUp())
                return;
            EditValue = Properties.FieldOf(row, Properties.ValueMember);
            ClosePopup();
        }

        /// <summary>Typed text picks the row it is the display text of; other text leaves the value as it is.</summary>
        protected override object ParseEditText(string text)
        {
            object row = Properties.Rows.Cast<object>().FirstOrDefault(r => string.Equals(Convert.ToString(Properties.FieldOf(r, Properties.DisplayMember)), text, StringComparison.CurrentCultureIgnoreCase));
            return row == null ? EditValue : Properties.FieldOf(row, Properties.ValueMember);
        }

        protected override string FormatEditValue(object value) => Convert.ToString(Properties.GetDisplayValueByKeyValue(value)) ?? string.Empty;
    }

}
