// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    public class BarItems : DevExpress.Utils.StandInCollection<BarItem>
    {
        public void AddRange(BarItem[] items) { foreach (var item in items) Add(item); }
        public BarItem this[string name] => this.FirstOrDefault(i => i.Name == name);
    }

}
