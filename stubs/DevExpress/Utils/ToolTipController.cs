// Stand-in for DevExpress (DevExpress.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils
{
    /// <summary>Shows tool tips: fixed texts per control, or texts the owner supplies in <see cref="GetActiveObjectInfo"/> as the mouse moves.</summary>
    public class ToolTipController : System.ComponentModel.Component
    {
        private readonly ToolTip _toolTip = new ToolTip { ShowAlways = true };
        private readonly HashSet<Control> _attached = new HashSet<Control>();

        public ToolTipController() { }
        public ToolTipController(System.ComponentModel.IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>The controller of the editors' own tool tips.</summary>
        public static ToolTipController DefaultController { get; } = new ToolTipController();

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
        public ToolTipType ToolTipType { get; set; }
        public int InitialDelay { get => _toolTip.InitialDelay; set => _toolTip.InitialDelay = value; }
        public int AutoPopDelay { get => _toolTip.AutoPopDelay; set => _toolTip.AutoPopDelay = value; }

        /// <summary>The object whose tip shows now (null when none).</summary>
        public ToolTipControlInfo ActiveObjectInfo { get; private set; }

        /// <summary>Gives a control a fixed tool tip text (none when empty).</summary>
        public void SetToolTipText(Control control, string text) => _toolTip.SetToolTip(control, string.IsNullOrEmpty(text) ? null : text);

        public void SetSuperTip(Control control, SuperToolTip superTip) => SetToolTipText(control, superTip?.GetText());

        public void HideHint()
        {
            if (ActiveObjectInfo != null && ActiveObjectInfo.Control != null)
                _toolTip.Hide(ActiveObjectInfo.Control);
            ActiveObjectInfo = null;
        }

        /// <summary>Asks <see cref="GetActiveObjectInfo"/> for the tip of a control as the mouse moves over it.</summary>
        internal void Attach(Control control)
        {
            if (control == null || !_attached.Add(control))
                return;
            control.MouseMove += (s, e) => UpdateHint(control, e.Location);
            control.MouseLeave += (s, e) => HideHint();
        }

        internal void Detach(Control control) => _attached.Remove(control);

        private void UpdateHint(Control control, Point location)
        {
            if (GetActiveObjectInfo == null)
                return;
            ToolTipControllerGetActiveObjectInfoEventArgs e = new ToolTipControllerGetActiveObjectInfoEventArgs(control, location);
            GetActiveObjectInfo(this, e);
            ToolTipControlInfo info = e.Info;
            if (info == null)
            {
                HideHint();
                return;
            }
            if (ActiveObjectInfo != null && Equals(ActiveObjectInfo.Object, info.Object) && ActiveObjectInfo.Text == info.Text)
                return;
            info.Control = control;
            ActiveObjectInfo = info;
            string text = string.IsNullOrEmpty(info.Title) ? info.Text : info.Title + Environment.NewLine + info.Text;
            if (info.SuperTip != null)
                text = info.SuperTip.GetText();
            _toolTip.Show(text ?? string.Empty, control, location.X + 12, location.Y + 18, _toolTip.AutoPopDelay);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
