// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    /// <summary>The folder dialog: the Windows Forms <see cref="FolderBrowserDialog"/>.</summary>
    public class XtraFolderBrowserDialog : System.ComponentModel.Component
    {
        private readonly FolderBrowserDialog _dialog = new FolderBrowserDialog();

        public XtraFolderBrowserDialog() { }
        public XtraFolderBrowserDialog(System.ComponentModel.IContainer container) : this() { container?.Add(this); }

        public string SelectedPath { get => _dialog.SelectedPath; set => _dialog.SelectedPath = value; }
        public string Description { get => _dialog.Description; set => _dialog.Description = value; }
        public bool ShowNewFolderButton { get => _dialog.ShowNewFolderButton; set => _dialog.ShowNewFolderButton = value; }
        /// <summary>
        /// ShowDialog gives neither StartPosition nor DialogStyle to the Windows Forms dialog,
        /// whereas DevExpress uses them for where its dialog opens and how it looks.
        /// </summary>
        public FormStartPosition StartPosition { get; set; }
        public DevExpress.Utils.CommonDialogs.FolderBrowserDialogStyle DialogStyle { get; set; }

        public DialogResult ShowDialog() => _dialog.ShowDialog();
        public DialogResult ShowDialog(IWin32Window owner) => _dialog.ShowDialog(owner);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _dialog.Dispose();
            base.Dispose(disposing);
        }
    }
}
