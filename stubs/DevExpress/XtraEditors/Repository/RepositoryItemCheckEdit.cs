// Stand-in for DevExpress (DevExpress.XtraEditors.Repository): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : BaseRepositoryItemCheckEdit
    {
        public RepositoryItemCheckEdit() { }
        public object ValueUnchecked { get; set; } = false;
        public object ValueChecked { get; set; } = true;
        public object ValueGrayed { get; set; }
        public bool AllowGrayed { get; set; }
        /// <summary>
        /// CreateViewInfo and CreatePainter give null in this stub, whereas DevExpress returns the
        /// editor's view-info and painter objects.
        /// </summary>
        public object CreateViewInfo() => null;
        public object CreatePainter() => null;
        private DevExpress.Utils.AppearanceObject _appearance;
        public DevExpress.Utils.AppearanceObject Appearance { get => _appearance ??= new DevExpress.Utils.AppearanceObject(); set => _appearance = value; }
        public bool AutoWidth { get; set; }
        private RepositoryItemCheckEditCheckBoxOptions _checkBoxOptions;
        public RepositoryItemCheckEditCheckBoxOptions CheckBoxOptions { get => _checkBoxOptions ??= new RepositoryItemCheckEditCheckBoxOptions(); set => _checkBoxOptions = value; }
        public DevExpress.XtraEditors.Controls.CheckStyles CheckStyle { get; set; }
        private RepositoryItemCheckEditImageOptions _imageOptions;
        public RepositoryItemCheckEditImageOptions ImageOptions { get => _imageOptions ??= new RepositoryItemCheckEditImageOptions(); set => _imageOptions = value; }
        /// <summary>Check editors of one container with the same index >= 0 act as radio buttons.</summary>
        public int RadioGroupIndex { get; set; } = -1;
        public DevExpress.Utils.HorzAlignment GlyphAlignment { get; set; }
    }

    public class RepositoryItemCheckEditCheckBoxOptions
    {
        public DevExpress.XtraEditors.Controls.CheckBoxStyle Style { get; set; }
    }

    public class RepositoryItemCheckEditImageOptions
    {
        public int ImageIndexChecked { get; set; } = -1;
        public int ImageIndexUnchecked { get; set; } = -1;
        public DevExpress.Utils.DPIAwareImageCollection Images { get; set; }
    }
}
