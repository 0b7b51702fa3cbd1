// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    /// <summary>The strip of a form side that holds the bars docked there; its height follows the bars.</summary>
    public class BarDockControl : Control
    {
        private BarManager _manager;

        public BarDockControl() { }

        public BarManager Manager
        {
            get => _manager;
            set
            {
                _manager = value;
                if (value != null && !value.DockControls.Contains(this))
                    value.DockControls.Add(this);
            }
        }

        /// <summary>The bar side this control holds.</summary>
        internal virtual BarDockStyle BarDockStyle
        {
            get
            {
                switch (Dock)
                {
                    case DockStyle.Bottom: return BarDockStyle.Bottom;
                    case DockStyle.Left: return BarDockStyle.Left;
                    case DockStyle.Right: return BarDockStyle.Right;
                    default: return BarDockStyle.Top;
                }
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Manager?.LayoutBars();
        }

        /// <summary>Sizes the control to the bars it holds (nothing when it holds none).</summary>
        internal virtual void FitToBars()
        {
            // The bars' own visibility: a strip's Visible reads false while its window is still hidden.
            List<ToolStrip> strips = Controls.OfType<ToolStrip>().Where(s => Manager?.Bars.FirstOrDefault(b => b.HasStrip && b.Strip == s)?.Visible ?? s.Visible).ToList();
            if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
                Height = strips.Sum(s => s.Height);
            else if (Dock == DockStyle.Left || Dock == DockStyle.Right)
                Width = strips.Sum(s => s.Width);
        }
    }

}
