// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    public class BarAndDockingController : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public BarAndDockingController() { }
        public BarAndDockingController(System.ComponentModel.IContainer p0) { }
        private BarAndDockingControllerPropertiesBar _propertiesBar;
        public BarAndDockingControllerPropertiesBar PropertiesBar { get => _propertiesBar ??= new BarAndDockingControllerPropertiesBar(); set => _propertiesBar = value; }
        private BarAndDockingControllerPropertiesDocking _propertiesDocking;
        public BarAndDockingControllerPropertiesDocking PropertiesDocking { get => _propertiesDocking ??= new BarAndDockingControllerPropertiesDocking(); set => _propertiesDocking = value; }
    }

    public class BarAndDockingControllerPropertiesBar
    {
        public bool AllowLinkLighting { get; set; }
    }

    public class BarAndDockingControllerPropertiesDocking
    {
        public DevExpress.XtraBars.Docking2010.Views.DockingViewStyle ViewStyle { get; set; }
    }

}
