// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    public class RadioGroup : BaseEdit
    {
        public RadioGroup() { }
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup _properties;
        public DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup Properties { get => _properties ??= new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup(); set => _properties = value; }
        public DevExpress.XtraLayout.LayoutControl StyleController { get; set; }
        public event EventHandler SelectedIndexChanged;
        public bool AutoSizeInLayoutControl { get; set; }
        public DevExpress.Utils.SuperToolTip SuperTip { get; set; }
    }

}
