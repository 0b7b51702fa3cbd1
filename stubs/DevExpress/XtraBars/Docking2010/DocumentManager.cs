// Stand-in for DevExpress (DevExpress.XtraBars.Docking2010): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking2010
{
    public class DocumentManager : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public DocumentManager(System.ComponentModel.IContainer p0) { }
        public object ClientControl { get; set; }
        public DevExpress.XtraBars.Docking2010.Views.BaseView View { get; set; }
        private DocumentManagerViewCollection _viewCollection;
        public DocumentManagerViewCollection ViewCollection { get => _viewCollection ??= new DocumentManagerViewCollection(); set => _viewCollection = value; }
        public DocumentManager() { }
        public ContainerControl ContainerControl { get; set; }
        public DevExpress.XtraBars.Docking2010.Views.BaseDocument GetDocument(object p0) => default;
        public DevExpress.Utils.DPIAwareImageCollection Images { get; set; }
        public object RibbonAndBarsMergeStyle { get; set; }
        public DevExpress.XtraBars.BarAndDockingController BarAndDockingController { get; set; }
        public DevExpress.XtraBars.Ribbon.RibbonControl MenuManager { get; set; }
    }

    public class DocumentManagerViewCollection : System.Collections.ObjectModel.Collection<DevExpress.XtraBars.Docking2010.Views.BaseView>
    {
        public void AddRange(DevExpress.XtraBars.Docking2010.Views.BaseView[] p0) { foreach (var item in p0) Add(item); }
    }

}
