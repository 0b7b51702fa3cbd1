// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    /// <summary>A push button with font and colours from <see cref="Appearance"/> and an image from <see cref="ImageOptions"/>.</summary>
    public class SimpleButton : BaseButton
    {
        public SimpleButton()
        {
            UseVisualStyleBackColor = true;
        }

        public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        private DevExpress.Utils.SuperToolTip _superTip;
        public DevExpress.Utils.SuperToolTip SuperTip { get => _superTip; set { _superTip = value; DevExpress.Utils.ToolTipController.DefaultController.SetSuperTip(this, value); } }
        private string _toolTip;
        public string ToolTip { get => _toolTip; set { _toolTip = value; DevExpress.Utils.ToolTipController.DefaultController.SetToolTipText(this, value); } }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Appearance.ApplyTo(this);
            Image image = ImageOptions.Image ?? ImageOptions.SvgImage?.Render(ImageOptions.SvgImageSize);
            if (image != null)
            {
                Image = image;
                ImageAlign = ContentAlignment.MiddleLeft;
                TextImageRelation = TextImageRelation.ImageBeforeText;
            }
        }
    }
}
