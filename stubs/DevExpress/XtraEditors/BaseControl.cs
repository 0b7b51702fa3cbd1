// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    /// <summary>Base of the editors: a plain control that hosts one Windows Forms control filling it.</summary>
    public class BaseControl : Control
    {
        private DevExpress.Utils.SuperToolTip _superTip;
        private string _toolTip;

        public IStyleController StyleController { get; set; }
        public DevExpress.Utils.SuperToolTip SuperTip { get => _superTip; set { _superTip = value; UpdateToolTip(); } }
        public string ToolTip { get => _toolTip; set { _toolTip = value; UpdateToolTip(); } }

        /// <summary>The Windows Forms control that shows the value (null for controls that draw themselves).</summary>
        protected internal virtual Control InnerControl => null;

        private void UpdateToolTip()
        {
            string text = _superTip != null ? _superTip.GetText() : _toolTip;
            DevExpress.Utils.ToolTipController.DefaultController.SetToolTipText(this, text);
            if (InnerControl != null)
                DevExpress.Utils.ToolTipController.DefaultController.SetToolTipText(InnerControl, text);
        }

        /// <summary>Puts the inner control in and passes its focus, key and mouse events on as the editor's own.</summary>
        protected void HostInnerControl(Control inner)
        {
            inner.Dock = DockStyle.Fill;
            Controls.Add(inner);
            inner.GotFocus += (s, e) => OnGotFocus(e);
            inner.LostFocus += (s, e) => OnLostFocus(e);
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.MouseDown += (s, e) => OnMouseDown(e);
            inner.MouseUp += (s, e) => OnMouseUp(e);
            inner.Click += (s, e) => OnClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (InnerControl != null && !InnerControl.Focused)
                InnerControl.Focus();
        }
    }
}
