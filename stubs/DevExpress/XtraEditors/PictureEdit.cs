// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Shows a picture (an <see cref="System.Drawing.Image"/> or its bytes as <see cref="BaseEdit.EditValue"/>) in a <see cref="PictureBox"/>.</summary>
    public class PictureEdit : BaseEdit
    {
        private readonly PictureBox _pictureBox = new PictureBox { SizeMode = PictureBoxSizeMode.Normal };

        public PictureEdit()
        {
            HostInnerControl(_pictureBox);
        }

        protected internal override Control InnerControl => _pictureBox;

        public RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)RepositoryItem;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPictureEdit();

        public Image Image
        {
            get => _pictureBox.Image;
            set => EditValue = value;
        }

        protected override void ShowEditValue()
        {
            Image image = EditValue as Image;
            if (image == null && EditValue is byte[] bytes && bytes.Length > 0)
            {
                try
                {
                    image = Image.FromStream(new System.IO.MemoryStream(bytes));
                }
                catch (ArgumentException)
                {
                    image = null;
                }
            }
            _pictureBox.Image = image ?? Properties.InitialImageOptions.Image;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            switch (Properties.SizeMode)
            {
                case PictureSizeMode.Stretch: _pictureBox.SizeMode = PictureBoxSizeMode.StretchImage; break;
                case PictureSizeMode.Zoom:
                // Squeeze and StretchVertical are both drawn as Zoom here, so a small picture is
                // enlarged to fill the box, whereas DevExpress Squeeze shows a picture that fits
                // at its own size.
                case PictureSizeMode.Squeeze:
                case PictureSizeMode.StretchVertical: _pictureBox.SizeMode = PictureBoxSizeMode.Zoom; break;
                default: _pictureBox.SizeMode = PictureBoxSizeMode.CenterImage; break;
            }
            if (Properties.Appearance.BackColor != Color.Empty)
                _pictureBox.BackColor = Properties.Appearance.BackColor;
            ShowEditValue();
        }
    }
}
