// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    /// <summary>A panel with a caption bar at its top (the caption is <see cref="Control.Text"/>).</summary>
    public class GroupControl : PanelControl, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        private bool _showCaption = true;

        public GroupControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            base.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            UpdateCaptionPadding();
        }

        public DevExpress.Utils.AppearanceObject AppearanceCaption { get; } = new DevExpress.Utils.AppearanceObject();

        public bool ShowCaption
        {
            get => _showCaption;
            set { _showCaption = value; UpdateCaptionPadding(); Invalidate(); }
        }

        private int CaptionHeight => _showCaption ? AppearanceCaption.GetFont(Font).Height + 6 : 0;

        private void UpdateCaptionPadding()
        {
            Padding = new Padding(2, CaptionHeight + 2, 2, 2);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateCaptionPadding();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!_showCaption)
                return;
            Rectangle caption = new Rectangle(0, 0, Width - 1, CaptionHeight);
            using (Brush back = new SolidBrush(AppearanceCaption.BackColor != Color.Empty ? AppearanceCaption.BackColor : SystemColors.ControlLight))
                e.Graphics.FillRectangle(back, caption);
            TextRenderer.DrawText(e.Graphics, Text, AppearanceCaption.GetFont(Font), new Rectangle(4, 0, Width - 8, CaptionHeight),
                AppearanceCaption.ForeColor != Color.Empty ? AppearanceCaption.ForeColor : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            // The border is drawn whatever BorderStyle holds, while DevExpress draws none for
            // NoBorder.
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }
}
