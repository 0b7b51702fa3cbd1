// Stand-in for DevExpress (DevExpress.XtraBars.Docking): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking
{
    /// <summary>
    /// Event data and delegates for dock panel, sizing and popup-menu events; data only.
    /// </summary>
    public class DockPanelCancelEventArgs : System.ComponentModel.CancelEventArgs
    {
        public DockPanel Panel { get; set; }
    }

    public class DockPanelEventArgs : EventArgs
    {
        public DockPanel Panel { get; set; }
    }

    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);

    public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);

    public class EndSizingEventArgs : EventArgs
    {

    }

    public delegate void EndSizingEventHandler(object sender, EndSizingEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
        public object Menu { get; set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

}
