// Stand-in for DevExpress (DevExpress.XtraBars.Docking2010.Views.Tabbed): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public class TabbedView : DevExpress.XtraBars.Docking2010.Views.BaseView, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public TabbedView() { }
        public TabbedView(System.ComponentModel.IContainer p0) { }
        private TabbedViewDocumentGroupProperties _documentGroupProperties;
        public TabbedViewDocumentGroupProperties DocumentGroupProperties { get => _documentGroupProperties ??= new TabbedViewDocumentGroupProperties(); set => _documentGroupProperties = value; }
        private TabbedViewDocuments _documents;
        public TabbedViewDocuments Documents { get => _documents ??= new TabbedViewDocuments(); set => _documents = value; }
        public object FloatingDocumentContainer { get; set; }
        public void ActivateDocument(object p0) { }
        public DevExpress.XtraBars.Docking2010.Views.BaseDocument AddDocument(object p0) => default;
        private DevExpress.XtraBars.Docking2010.Views.BaseDocument _activeDocument;
        public DevExpress.XtraBars.Docking2010.Views.BaseDocument ActiveDocument { get => _activeDocument ??= new DevExpress.XtraBars.Docking2010.Views.BaseDocument(); set => _activeDocument = value; }
        public DevExpress.XtraBars.Docking2010.Views.BaseDocument AddFloatDocument(Control p0, object p1) => default;
        public DevExpress.XtraBars.Docking2010.Views.BaseDocument AddDocument(Control p0, object p1) => default;
        private TabbedViewDocumentProperties _documentProperties;
        public TabbedViewDocumentProperties DocumentProperties { get => _documentProperties ??= new TabbedViewDocumentProperties(); set => _documentProperties = value; }
        private TabbedViewLoadingIndicatorProperties _loadingIndicatorProperties;
        public TabbedViewLoadingIndicatorProperties LoadingIndicatorProperties { get => _loadingIndicatorProperties ??= new TabbedViewLoadingIndicatorProperties(); set => _loadingIndicatorProperties = value; }
        public event DevExpress.XtraBars.Docking2010.Views.DocumentEventHandler DocumentActivated;
        public event DevExpress.XtraBars.Docking2010.Views.DocumentCancelEventHandler DocumentClosing;
        public event DevExpress.XtraBars.Docking2010.Views.DocumentEventHandler DocumentClosed;
        public event DevExpress.XtraBars.Docking2010.Views.DocumentEventHandler EndFloating;
        public event DevExpress.XtraBars.Docking2010.Views.DocumentEventHandler EndDocking;
        public event DevExpress.XtraBars.Docking2010.DocumentsHostWindowEventHandler RegisterDocumentsHostWindow;
        public Orientation Orientation { get; set; }
        private TabbedViewRootContainer _rootContainer;
        public TabbedViewRootContainer RootContainer { get => _rootContainer ??= new TabbedViewRootContainer(); set => _rootContainer = value; }
    }

    public class TabbedViewDocumentGroupProperties
    {
        public bool ShowTabHeader { get; set; }
        public DevExpress.XtraTab.TabHeaderLocation HeaderLocation { get; set; }
    }

    public class TabbedViewDocumentProperties
    {
        public int MaxTabWidth { get; set; }
        public int TabWidth { get; set; }
    }

    public class TabbedViewDocuments : System.Collections.ObjectModel.Collection<object>
    {

    }

    public class TabbedViewLoadingIndicatorProperties
    {
        public string Caption { get; set; }
    }

    public class TabbedViewRootContainer
    {
        public Orientation Orientation { get; set; }
    }

}
