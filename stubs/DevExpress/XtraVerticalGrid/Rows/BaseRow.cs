// Stand-in for DevExpress (DevExpress.XtraVerticalGrid.Rows): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraVerticalGrid.Rows
{
    /// <summary>A row of a vertical grid and the rows under it.</summary>
    public class BaseRow
    {
        public string Name { get; set; }
        private VGridRows _childRows;
        public VGridRows ChildRows { get => _childRows ??= new VGridRows(); set => _childRows = value; }
        public bool Expanded { get; set; } = true;
    }

}
