// Stand-in for DevExpress (DevExpress.XtraEditors.Repository): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : RepositoryItem
    {
        public RepositoryItemTextEdit() { }
        private DevExpress.Utils.AppearanceObject _appearance;
        public DevExpress.Utils.AppearanceObject Appearance { get => _appearance ??= new DevExpress.Utils.AppearanceObject(); set => _appearance = value; }
        private DevExpress.XtraEditors.Mask.MaskProperties _mask;
        public DevExpress.XtraEditors.Mask.MaskProperties Mask { get => _mask ??= new DevExpress.XtraEditors.Mask.MaskProperties(); set => _mask = value; }
        private DevExpress.Data.Mask.Internal.MaskSettings _maskSettings;
        public DevExpress.Data.Mask.Internal.MaskSettings MaskSettings { get => _maskSettings ??= new DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>(); set => _maskSettings = value; }
        public CharacterCasing CharacterCasing { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public string NullValuePrompt { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
        public DevExpress.Utils.DefaultBoolean AllowNullInput { get; set; }
        public string NullText { get; set; }
    }
}
