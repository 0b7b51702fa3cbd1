// Stand-in for DevExpress (DevExpress.XtraTreeList.Columns): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumnCollection : System.Collections.ObjectModel.Collection<TreeListColumn>
    {
        public TreeListColumn this[string index] { get => default; set { } }
        public void AddRange(TreeListColumn[] p0) { foreach (var item in p0) Add(item); }
    }

}
