// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    /// <summary>A panel with a border style of the editors' kind.</summary>
    public class PanelControl : Panel, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        private DevExpress.XtraEditors.Controls.BorderStyles _borderStyle;

        public PanelControl() { }

        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
        {
            get => _borderStyle;
            set
            {
                _borderStyle = value;
                base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Appearance.ApplyTo(this);
        }
    }
}
