// Stand-in for DevExpress (DevExpress.XtraEditors.Repository): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private DevExpress.XtraEditors.Controls.RadioGroupItemCollection _items;
        public DevExpress.XtraEditors.Controls.RadioGroupItemCollection Items { get => _items ??= new DevExpress.XtraEditors.Controls.RadioGroupItemCollection(); set => _items = value; }
        public int Columns { get; set; }
        public RepositoryItemRadioGroup() { }
        public string Name { get; set; }
    }

}
