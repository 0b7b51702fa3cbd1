// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    /// <summary>A panel of controls shown as the drop-down of a bar button.</summary>
    public class PopupControlContainer : Panel, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public PopupControlContainer() { }
        public PopupControlContainer(System.ComponentModel.IContainer container) { }
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get; set; }
        public BarManager Manager { get; set; }
        public event EventHandler CloseUp;

        internal void RaiseCloseUp() => CloseUp?.Invoke(this, EventArgs.Empty);

        /// <summary>Shows the panel as a drop-down at the screen point.</summary>
        public void ShowPopup(Point screenPoint)
        {
            ToolStripDropDown dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            Visible = true;
            dropDown.Items.Add(new ToolStripControlHost(this) { AutoSize = false, Size = Size, Margin = Padding.Empty, Padding = Padding.Empty });
            dropDown.Closed += (s, e) => RaiseCloseUp();
            dropDown.Show(screenPoint);
        }

        public void HidePopup() => (Parent as ToolStripDropDown)?.Close();
    }

}
