// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    /// <summary>A user control; scaling of its children can be switched off by derived controls.</summary>
    public class XtraUserControl : UserControl
    {
        public XtraUserControl() { }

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

        /// <summary>Whether child controls are scaled with this control (the stand-in always allows it).</summary>
        protected virtual bool IsChildControlsRequiredScalingEnabled() => true;

        /// <summary>Scales the minimum and maximum size by the factors.</summary>
        protected virtual void ScaleMinMaxSize(float xScaleFactor, float yScaleFactor, bool updateContainerSize = true)
        {
            if (MinimumSize != Size.Empty)
                MinimumSize = new Size((int)Math.Round(MinimumSize.Width * xScaleFactor), (int)Math.Round(MinimumSize.Height * yScaleFactor));
            if (MaximumSize != Size.Empty)
                MaximumSize = new Size((int)Math.Round(MaximumSize.Width * xScaleFactor), (int)Math.Round(MaximumSize.Height * yScaleFactor));
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            ScaleMinMaxSize(factor.Width, factor.Height);
            base.ScaleControl(factor, specified);
        }

        protected override void OnLoad(EventArgs e)
        {
            if (Appearance.Options.UseFont || Appearance.Options.UseForeColor || Appearance.Options.UseBackColor)
                Appearance.ApplyTo(this);
            base.OnLoad(e);
        }
    }
}
