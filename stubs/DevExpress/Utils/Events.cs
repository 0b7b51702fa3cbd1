// Stand-in for DevExpress (DevExpress.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils
{
    /// <summary>
    /// Event data and delegates for allowing a layout (allowed by default) and for handlers setting
    /// the tip under the mouse.
    /// </summary>
    public class LayoutAllowEventArgs : EventArgs
    {
        public LayoutAllowEventArgs() { }
        public LayoutAllowEventArgs(string previousVersion) { PreviousVersion = previousVersion; }
        /// <summary>The version the layout was saved with.</summary>
        public string PreviousVersion { get; set; }
        public bool Allow { get; set; } = true;
    }

    public delegate void LayoutAllowEventHandler(object sender, LayoutAllowEventArgs e);

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control selectedControl, Point controlMousePosition)
        {
            SelectedControl = selectedControl;
            ControlMousePosition = controlMousePosition;
        }

        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

}
