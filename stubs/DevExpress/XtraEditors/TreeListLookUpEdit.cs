// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraEditors
{
    /// <summary>An editor whose value is picked from a tree list dropped down under it: the edit value is the picked
    /// node's <see cref="RepositoryItemTreeListLookUpEdit.ValueMember"/>, the text its <see cref="RepositoryItemTreeListLookUpEdit.DisplayMember"/>.
    /// Clicking a node picks it and closes the drop-down unless QueryCloseUp cancels.</summary>
    public class TreeListLookUpEdit : PopupBaseEdit
    {
        private ToolStripDropDown _dropDown;
        private TreeList _hookedTree;

        public TreeListLookUpEdit()
        {
            Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
        }

        public new RepositoryItemTreeListLookUpEdit Properties => (RepositoryItemTreeListLookUpEdit)RepositoryItem;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTreeListLookUpEdit();

        public override void PerformButtonClick(DevExpress.XtraEditors.Controls.EditorButton button)
        {
            base.PerformButtonClick(button);
            ShowPopup();
        }

        public override void ShowPopup()
        {
            if (!RaiseQueryPopUp())
                return;
            TreeList tree = Properties.TreeList;
            HookTree(tree);
            if (_dropDown == null)
            {
                _dropDown = new ToolStripDropDown { Padding = Padding.Empty, AutoClose = true };
                _dropDown.Closed += (s, e) => RaiseClosed();
            }
            _dropDown.Items.Clear();
            // The drop-down is as wide as the editor, but at least 250 pixels wide and always 300
            // high, whereas DevExpress takes the popup size from the repository item's popup form
            // settings.
            tree.Size = new Size(Math.Max(Width, 250), 300);
            _dropDown.Items.Add(new ToolStripControlHost(tree) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = tree.Size });
            TreeListNode current = Properties.FindNodeByValue(EditValue);
            if (current != null)
                tree.FocusedNode = current;
            _dropDown.Show(this, new Point(0, Height));
        }

        public override void ClosePopup()
        {
            if (_dropDown != null && _dropDown.Visible)
                _dropDown.Close();
        }

        private void HookTree(TreeList tree)
        {
            if (_hookedTree == tree)
                return;
            if (_hookedTree != null)
                _hookedTree.NodeMouseClick -= Tree_NodeMouseClick;
            _hookedTree = tree;
            tree.NodeMouseClick += Tree_NodeMouseClick;
        }

        private void Tree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != MouseButtons.Left || !(e.Node is TreeListNode node))
                return;
            if (!RaiseQueryCloseUp())
                return;
            EditValue = string.IsNullOrEmpty(Properties.ValueMember) ? Properties.TreeList.GetDataRecordByNode(node) : node.GetValue(Properties.ValueMember);
            ClosePopup();
        }

        protected override object ParseEditText(string text) => EditValue;

        protected override string FormatEditValue(object value)
        {
            TreeListNode node = Properties.FindNodeByValue(value);
            if (node == null)
                return string.Empty;
            object display = string.IsNullOrEmpty(Properties.DisplayMember) ? node.Text : node.GetValue(Properties.DisplayMember);
            return display?.ToString() ?? string.Empty;
        }
    }

}
