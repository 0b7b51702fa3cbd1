// Stand-in for DevExpress (DevExpress.XtraEditors.Repository): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Repository
{
    public class BaseRepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption = "Check";
        public string Caption { get => _caption; set { _caption = value; OnPropertiesChanged(); } }
    }
}
