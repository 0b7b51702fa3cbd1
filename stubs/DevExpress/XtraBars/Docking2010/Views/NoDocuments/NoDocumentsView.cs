// Stand-in for DevExpress (DevExpress.XtraBars.Docking2010.Views.NoDocuments): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking2010.Views.NoDocuments
{
    public class NoDocumentsView : DevExpress.XtraBars.Docking2010.Views.BaseView, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public NoDocumentsView() { }
        public NoDocumentsView(System.ComponentModel.IContainer p0) { }
    }

}
