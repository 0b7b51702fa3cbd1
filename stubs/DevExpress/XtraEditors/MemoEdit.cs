// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A multi-line text editor.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit() { }

        protected override Control CreateEditorControl() => new DevExpress.XtraEditors.Mask.TextBoxMaskBox { Multiline = true, ScrollBars = ScrollBars.Both, AcceptsReturn = true, AcceptsTab = true, WordWrap = true };

        // Mono keeps a text box at its one-line height when it is docked before it is shown, so the
        // memo sizes its text box to its own area itself.
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            MaskBox.Bounds = ClientRectangle;
        }

        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)RepositoryItem;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMemoEdit();

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            MaskBox.WordWrap = Properties.WordWrap;
            MaskBox.ScrollBars = Properties.ScrollBars == ScrollBars.None ? (Properties.WordWrap ? ScrollBars.Vertical : ScrollBars.Both) : Properties.ScrollBars;
        }
    }
}
