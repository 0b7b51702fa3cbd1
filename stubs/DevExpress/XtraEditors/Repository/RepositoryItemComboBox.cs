// Stand-in for DevExpress (DevExpress.XtraEditors.Repository): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox()
        {
            Items.Changed += (s, e) => OnPropertiesChanged();
        }

        public DevExpress.XtraEditors.Controls.ComboBoxItemCollection Items { get; } = new DevExpress.XtraEditors.Controls.ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
        public bool ImmediatePopup { get; set; }
        public bool UseCtrlScroll { get; set; }

        public event EventHandler SelectedIndexChanged;
        internal void RaiseSelectedIndexChanged(object sender)
        {
            if (!IsLoading)
                SelectedIndexChanged?.Invoke(sender, EventArgs.Empty);
        }
    }
}
