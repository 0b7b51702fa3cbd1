// Stand-in for DevExpress (DevExpress.XtraBars.Docking2010.Views): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking2010.Views
{
    public class CustomDocumentsHostWindowEventArgs : EventArgs
    {
        public object Constructor { get; set; }
    }

    public class DocumentCancelEventArgs : DocumentEventArgs
    {
        public bool Cancel { get; set; }
    }

    public delegate void DocumentCancelEventHandler(object sender, DocumentCancelEventArgs e);

    public class DocumentEventArgs : EventArgs
    {
        private BaseDocument _document;
        public BaseDocument Document { get => _document ??= new BaseDocument(); set => _document = value; }
    }

    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

    public delegate void CustomDocumentsHostWindowEventHandler(object sender, CustomDocumentsHostWindowEventArgs e);

}
