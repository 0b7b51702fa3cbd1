// Stand-in for DevExpress (DevExpress.Utils.Menu): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils.Menu
{
    /// <summary>A command of a context menu; clicking it raises <see cref="Click"/> with the item as sender.</summary>
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) : this(caption) { if (click != null) Click += click; }
        public DXMenuItem(string caption, EventHandler click, object image) : this(caption, click) { Image = image as Image; }
        public string Caption { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public bool BeginGroup { get; set; }
        public event EventHandler Click;

        /// <summary>Clicks the item.</summary>
        public void GenerateClickEvent() => Click?.Invoke(this, EventArgs.Empty);

        /// <summary>The item as a Windows Forms menu item.</summary>
        internal virtual ToolStripItem CreateToolStripItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Visible = Visible };
            item.Click += (s, e) => GenerateClickEvent();
            return item;
        }
    }

}
