// Stand-in for DevExpress (DevExpress.XtraVerticalGrid.Rows): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class VGridRows : System.Collections.ObjectModel.Collection<BaseRow>
    {
        /// <summary>Adds the category row and returns it.</summary>
        public CategoryRow Add(CategoryRow row)
        {
            base.Add(row);
            return row;
        }
        public void AddRange(BaseRow[] rows) { foreach (var row in rows) Add(row); }
    }

}
