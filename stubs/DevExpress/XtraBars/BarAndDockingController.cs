// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    /// <summary>Look settings shared by bars and dock panels (plain properties).</summary>
    public class BarAndDockingController : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public BarAndDockingController() { }
        public BarAndDockingController(System.ComponentModel.IContainer container) { }
        private BarAndDockingControllerPropertiesBar _propertiesBar;
        public BarAndDockingControllerPropertiesBar PropertiesBar { get => _propertiesBar ??= new BarAndDockingControllerPropertiesBar(); set => _propertiesBar = value; }
        private BarAndDockingControllerPropertiesDocking _propertiesDocking;
        public BarAndDockingControllerPropertiesDocking PropertiesDocking { get => _propertiesDocking ??= new BarAndDockingControllerPropertiesDocking(); set => _propertiesDocking = value; }
        public BarAppearances AppearancesBar { get; } = new BarAppearances();

        /// <summary>The controller of bars that name none.</summary>
        public static BarAndDockingController Default { get; } = new BarAndDockingController();
    }

    public class BarAppearances
    {
        /// <summary>The font bar items are drawn with.</summary>
        public Font ItemsFont { get; set; } = SystemFonts.MenuFont;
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
