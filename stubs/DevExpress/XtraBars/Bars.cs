// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    public class Bars : DevExpress.Utils.StandInCollection<Bar>
    {
        public void AddRange(Bar[] bars) { foreach (var bar in bars) Add(bar); }
        public Bar this[string name] => this.FirstOrDefault(b => b.BarName == name);
    }

}
