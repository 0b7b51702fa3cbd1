// Stand-in for DevExpress (DevExpress.XtraBars.Docking2010.Views): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking2010.Views
{
    /// <summary>
    /// Event data and delegates for document events; a CustomDocumentsHostWindow handler sets
    /// Constructor to build the floating window.
    /// </summary>
    public class CustomDocumentsHostWindowEventArgs : EventArgs
    {
        public Func<IDocumentsHostWindow> Constructor { get; set; }
    }

    public class DocumentCancelEventArgs : DocumentEventArgs
    {
        public DocumentCancelEventArgs() { }
        public DocumentCancelEventArgs(BaseDocument document) : base(document) { }
        public bool Cancel { get; set; }
    }

    public delegate void DocumentCancelEventHandler(object sender, DocumentCancelEventArgs e);

    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs() { }
        public DocumentEventArgs(BaseDocument document) { Document = document; }
        public BaseDocument Document { get; set; }
    }

    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

    public delegate void CustomDocumentsHostWindowEventHandler(object sender, CustomDocumentsHostWindowEventArgs e);

    public enum FloatingDocumentContainer
    {
        Default,
        SingleDocument,
        DocumentsHost
    }

}
