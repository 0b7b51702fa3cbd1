// Stand-in for DevExpress (DevExpress.XtraVerticalGrid.Rows): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class BaseRow
    {
        public string Name { get; set; }
        private VGridRows _childRows;
        public VGridRows ChildRows { get => _childRows ??= new VGridRows(); set => _childRows = value; }
    }

}
