// Stand-in for DevExpress (DevExpress.XtraVerticalGrid.Rows): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraVerticalGrid.Rows
{
    /// <summary>A read-only list of grid rows; derived lists fill it through the protected Add.</summary>
    public class GridRowReadOnlyCollection : System.Collections.ReadOnlyCollectionBase, IEnumerable<BaseRow>
    {
        public BaseRow this[int index] => (BaseRow)InnerList[index];

        protected virtual int Add(BaseRow row) => InnerList.Add(row);

        protected virtual void Clear() => InnerList.Clear();

        /// <summary>Adds a row through the (overridable) Add, for the grid that owns the list.</summary>
        internal void AddRow(BaseRow row) => Add(row);
        internal void ClearRows() => Clear();

        public bool Contains(BaseRow row) => InnerList.Contains(row);
        public int IndexOf(BaseRow row) => InnerList.IndexOf(row);

        IEnumerator<BaseRow> IEnumerable<BaseRow>.GetEnumerator() => InnerList.Cast<BaseRow>().GetEnumerator();
    }
}
