// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Shows a link (<see cref="BaseEdit.EditValue"/>) that opens when clicked.</summary>
    public class HyperLinkEdit : ButtonEdit
    {
        private LinkLabel Link => (LinkLabel)InnerControl;

        public HyperLinkEdit()
        {
            Link.LinkClicked += (s, e) => OpenLink();
        }

        protected override Control CreateEditorControl() => new LinkLabel { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
        protected override bool ShowsEditorButtons => false;

        public new RepositoryItemHyperLinkEdit Properties => (RepositoryItemHyperLinkEdit)RepositoryItem;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemHyperLinkEdit();

        protected override object ParseEditText(string text) => EditValue;

        protected override void ShowEditValue()
        {
            Link.Text = string.IsNullOrEmpty(Properties.Caption) ? Convert.ToString(EditValue) : Properties.Caption;
        }

        /// <summary>Opens the link in the browser.</summary>
        public void OpenLink()
        {
            string target = Convert.ToString(EditValue);
            if (string.IsNullOrEmpty(target))
                return;
            if (!target.Contains("://"))
                target = "http://" + target;
            try
            {
                System.Diagnostics.Process.Start(target);
            }
            catch (Exception)
            {
                // No browser to open it in.
            }
        }
    }
}
