// Stand-in for DevExpress (DevExpress.XtraVerticalGrid.Rows): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class CategoryRow : BaseRow
    {
        public CategoryRow(string p0) { }
        private CategoryRowChildRows _childRows;
        public CategoryRowChildRows ChildRows { get => _childRows ??= new CategoryRowChildRows(); set => _childRows = value; }
        public CategoryRow() { }
    }

    public class CategoryRowChildRows : System.Collections.ObjectModel.Collection<BaseRow>
    {
        public void AddRange(BaseRow[] p0) { foreach (var item in p0) Add(item); }
    }

}
