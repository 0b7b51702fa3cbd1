// Stand-in for DevExpress (DevExpress.XtraGrid.Columns): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnCollection : System.Collections.ObjectModel.Collection<GridColumn>
    {
        public void AddRange(object p0) { }
        public GridColumn this[string index] { get => default; set { } }
        public GridColumn AddField(string p0) => default;
        public GridColumn ColumnByFieldName(string p0) => default;
    }

}
