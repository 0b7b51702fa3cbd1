// Stand-in for DevExpress (DevExpress.XtraBars.Docking2010.Views): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking2010.Views
{
    public class BaseView : System.ComponentModel.Component
    {
        public object FloatingDocumentContainer { get; set; }
        public event CustomDocumentsHostWindowEventHandler CustomDocumentsHostWindow;
        public void RemoveDocument(Control p0) { }
        public System.Collections.IEnumerable Documents { get; set; }
        public void ActivateDocument(object p0) { }
    }

}
