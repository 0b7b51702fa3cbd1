// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    /// <summary>The file-save dialog: the Windows Forms <see cref="SaveFileDialog"/>.</summary>
    public class XtraSaveFileDialog : System.ComponentModel.Component
    {
        private readonly SaveFileDialog _dialog = new SaveFileDialog();

        public XtraSaveFileDialog() { }
        public XtraSaveFileDialog(System.ComponentModel.IContainer container) : this() { container?.Add(this); }

        public string FileName { get => _dialog.FileName; set => _dialog.FileName = value; }
        public string InitialDirectory { get => _dialog.InitialDirectory; set => _dialog.InitialDirectory = value; }
        public string Filter { get => _dialog.Filter; set => _dialog.Filter = value; }
        public int FilterIndex { get => _dialog.FilterIndex; set => _dialog.FilterIndex = value; }
        public string Title { get => _dialog.Title; set => _dialog.Title = value; }
        public string DefaultExt { get => _dialog.DefaultExt; set => _dialog.DefaultExt = value; }
        public bool OverwritePrompt { get => _dialog.OverwritePrompt; set => _dialog.OverwritePrompt = value; }
        public bool SupportMultiDottedExtensions { get => _dialog.SupportMultiDottedExtensions; set => _dialog.SupportMultiDottedExtensions = value; }
        public bool ShowHelp { get => _dialog.ShowHelp; set => _dialog.ShowHelp = value; }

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
