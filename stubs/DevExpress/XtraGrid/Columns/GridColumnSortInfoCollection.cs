// Stand-in for DevExpress (DevExpress.XtraGrid.Columns): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnSortInfoCollection : System.Collections.ObjectModel.Collection<GridColumnSortInfo>
    {
        public void AddRange(GridColumnSortInfo[] p0) { foreach (var item in p0) Add(item); }
        public void ClearAndAddRange(GridColumnSortInfo[] sortInfos) { Clear(); AddRange(sortInfos); }
    }

}
