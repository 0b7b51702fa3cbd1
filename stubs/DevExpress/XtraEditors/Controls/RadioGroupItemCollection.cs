// Stand-in for DevExpress (DevExpress.XtraEditors.Controls): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Controls
{
    public class RadioGroupItemCollection : System.Collections.ObjectModel.Collection<RadioGroupItem>
    {
        public void AddRange(RadioGroupItem[] p0) { foreach (var item in p0) Add(item); }
    }

}
