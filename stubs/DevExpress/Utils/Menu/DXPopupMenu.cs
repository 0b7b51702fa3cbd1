// Stand-in for DevExpress (DevExpress.Utils.Menu): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils.Menu
{
    /// <summary>A context menu, shown as a Windows Forms context menu strip.</summary>
    public class DXPopupMenu : DXSubMenuItem
    {
        /// <summary>Shows the visible items at the point of the control (nothing when there are none).</summary>
        public void ShowPopup(Control control, Point point)
        {
            if (!Items.Any(item => item.Visible))
                return;
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (DXMenuItem item in Items)
            {
                if (item.BeginGroup && strip.Items.Count > 0)
                    strip.Items.Add(new ToolStripSeparator());
                strip.Items.Add(item.CreateToolStripItem());
            }
            strip.Closed += (s, e) => control.BeginInvoke(new Action(strip.Dispose));
            strip.Show(control, point);
        }
    }

}
