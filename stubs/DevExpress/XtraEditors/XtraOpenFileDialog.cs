// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    /// <summary>The file-open dialog: the Windows Forms <see cref="OpenFileDialog"/>.</summary>
    public class XtraOpenFileDialog : System.ComponentModel.Component
    {
        private readonly OpenFileDialog _dialog = new OpenFileDialog();

        public XtraOpenFileDialog() { }
        public XtraOpenFileDialog(System.ComponentModel.IContainer container) : this() { container?.Add(this); }

        public string FileName { get => _dialog.FileName; set => _dialog.FileName = value; }
        public string[] FileNames => _dialog.FileNames;
        public string InitialDirectory { get => _dialog.InitialDirectory; set => _dialog.InitialDirectory = value; }
        public string Filter { get => _dialog.Filter; set => _dialog.Filter = value; }
        public int FilterIndex { get => _dialog.FilterIndex; set => _dialog.FilterIndex = value; }
        public string Title { get => _dialog.Title; set => _dialog.Title = value; }
        public bool Multiselect { get => _dialog.Multiselect; set => _dialog.Multiselect = value; }
        public bool CheckFileExists { get => _dialog.CheckFileExists; set => _dialog.CheckFileExists = value; }
        public bool RestoreDirectory { get => _dialog.RestoreDirectory; set => _dialog.RestoreDirectory = value; }
        /// <summary>
        /// StartPosition is stored but never handed to the Windows Forms dialog in this stub,
        /// whereas DevExpress places its dialog by it.
        /// </summary>
        public FormStartPosition StartPosition { get; set; }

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
