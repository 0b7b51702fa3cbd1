// Stand-in for DevExpress (DevExpress.XtraVerticalGrid.Rows): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class GridRowReadOnlyCollection : System.Collections.ObjectModel.Collection<object>
    {
        public virtual void Add(BaseRow p0) { }
    }

}
