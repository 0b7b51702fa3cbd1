// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    /// <summary>A form; its font and colours can come from <see cref="Appearance"/>.</summary>
    public class XtraForm : Form
    {
        public XtraForm() { }

        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        /// <summary>The DPI of the screen (Mono's Windows Forms has no Control.DeviceDpi).</summary>
        public new int DeviceDpi
        {
            get
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                    return (int)g.DpiX;
            }
        }
        public FormBorderEffect FormBorderEffect { get; set; }
        public bool IconOptionsShowIcon { get; set; } = true;

        protected override void OnLoad(EventArgs e)
        {
            if (Appearance.Options.UseFont || Appearance.Options.UseForeColor || Appearance.Options.UseBackColor)
                Appearance.ApplyTo(this);
            base.OnLoad(e);
        }
    }
}
