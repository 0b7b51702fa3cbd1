// Stand-in for DevExpress (DevExpress.XtraEditors.Repository): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public RepositoryItemPictureEdit() { }
        public Bitmap InitialImage { get; set; }
        private RepositoryItemPictureEditInitialImageOptions _initialImageOptions;
        public RepositoryItemPictureEditInitialImageOptions InitialImageOptions { get => _initialImageOptions ??= new RepositoryItemPictureEditInitialImageOptions(); set => _initialImageOptions = value; }
        private DevExpress.XtraEditors.Controls.PictureSizeMode _sizeMode;
        public DevExpress.XtraEditors.Controls.PictureSizeMode SizeMode { get => _sizeMode; set { _sizeMode = value; OnPropertiesChanged(); } }
        public bool AllowFocused { get; set; }
        private DevExpress.Utils.AppearanceObject _appearance;
        public DevExpress.Utils.AppearanceObject Appearance { get => _appearance ??= new DevExpress.Utils.AppearanceObject(); set => _appearance = value; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public bool ShowMenu { get; set; }
        public DevExpress.Utils.SvgImageColorizationMode SvgImageColorizationMode { get; set; }
        public DevExpress.XtraEditors.Controls.CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
    }

    public class RepositoryItemPictureEditInitialImageOptions
    {
        public Image Image { get; set; }
    }

}
