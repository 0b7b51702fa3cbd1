// Stand-in for DevExpress (DevExpress.XtraEditors.Controls): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Controls
{
    public class ComboBoxItemCollection : DevExpress.Utils.StandInCollection<object>
    {
        public void AddRange(System.Collections.ICollection items)
        {
            foreach (object item in items)
                Add(item);
        }
    }
}
