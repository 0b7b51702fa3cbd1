// Stand-in for DevExpress (DevExpress.XtraBars.Docking2010): documents shown as Windows Forms tabs.

namespace DevExpress.XtraBars.Docking2010
{
    /// <summary>Shows the documents of its view in its container control (a tabbed view: as tabs filling the container).</summary>
    public class DocumentManager : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() => View?.Attach(this);

        private DevExpress.XtraBars.Docking2010.Views.BaseView _view;
        private ContainerControl _containerControl;

        public DocumentManager() { View = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(); }
        public DocumentManager(System.ComponentModel.IContainer container) : this() { container?.Add(this); }

        public object ClientControl { get; set; }

        public DevExpress.XtraBars.Docking2010.Views.BaseView View
        {
            get => _view;
            set
            {
                if (_view == value)
                    return;
                _view?.Detach();
                _view = value;
                _view?.Attach(this);
            }
        }

        private DocumentManagerViewCollection _viewCollection;
        public DocumentManagerViewCollection ViewCollection { get => _viewCollection ??= new DocumentManagerViewCollection(); set => _viewCollection = value; }

        /// <summary>The control the documents show in.</summary>
        public ContainerControl ContainerControl
        {
            get => _containerControl;
            set
            {
                _containerControl = value;
                _view?.Attach(this);
            }
        }

        /// <summary>The document showing the control (null when none does).</summary>
        public DevExpress.XtraBars.Docking2010.Views.BaseDocument GetDocument(Control control) => _view?.Documents.FirstOrDefault(d => d.Control == control);

        public DevExpress.Utils.DPIAwareImageCollection Images { get; set; }
        /// <summary>
        /// Only stored in this stub, unlike DevExpress, where it decides when document ribbons and
        /// bars merge into the parent's.
        /// </summary>
        public DevExpress.XtraBars.Docking2010.Views.RibbonAndBarsMergeStyle RibbonAndBarsMergeStyle { get; set; }
        public DevExpress.XtraBars.BarAndDockingController BarAndDockingController { get; set; }
        public DevExpress.XtraBars.Ribbon.RibbonControl MenuManager { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _view?.Detach();
            base.Dispose(disposing);
        }
    }

    public class DocumentManagerViewCollection : System.Collections.ObjectModel.Collection<DevExpress.XtraBars.Docking2010.Views.BaseView>
    {
        public void AddRange(DevExpress.XtraBars.Docking2010.Views.BaseView[] views) { foreach (var view in views) Add(view); }
    }

}
