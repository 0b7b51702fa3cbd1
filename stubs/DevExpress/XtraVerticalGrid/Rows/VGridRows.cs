// Stand-in for DevExpress (DevExpress.XtraVerticalGrid.Rows): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class VGridRows : System.Collections.ObjectModel.Collection<BaseRow>
    {
        public object Add(CategoryRow p0) => default;
        public void AddRange(BaseRow[] p0) { foreach (var item in p0) Add(item); }
    }

}
