// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    /// <summary>A text label whose font and colours come from <see cref="Appearance"/>.</summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode _autoSizeMode;

        public LabelControl()
        {
            AutoSize = true;
        }

        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        public IStyleController StyleController { get; set; }

        public new LabelAutoSizeMode AutoSizeMode
        {
            get => _autoSizeMode;
            set
            {
                _autoSizeMode = value;
                // Vertical turns AutoSize off, so the height never grows to fit wrapped text, as
                // it does in DevExpress; the MaximumSize set below only caps the width.
                AutoSize = value != LabelAutoSizeMode.None && value != LabelAutoSizeMode.Vertical;
                if (value == LabelAutoSizeMode.Vertical)
                    MaximumSize = new Size(Width, 0);
            }
        }

        private DevExpress.Utils.SuperToolTip _superTip;
        public DevExpress.Utils.SuperToolTip SuperTip { get => _superTip; set { _superTip = value; DevExpress.Utils.ToolTipController.DefaultController.SetSuperTip(this, value); } }
        private string _toolTip;
        public string ToolTip { get => _toolTip; set { _toolTip = value; DevExpress.Utils.ToolTipController.DefaultController.SetToolTipText(this, value); } }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Appearance.ApplyTo(this);
            TextAlign = Appearance.GetContentAlignment(TextAlign);
            if (Appearance.Image != null)
                Image = Appearance.Image;
        }
    }
}
