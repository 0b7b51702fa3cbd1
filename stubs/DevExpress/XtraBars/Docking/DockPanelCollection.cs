// Stand-in for DevExpress (DevExpress.XtraBars.Docking): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking
{
    public class DockPanelCollection : System.Collections.ObjectModel.Collection<DockPanel>
    {
        public void AddRange(DockPanel[] p0) { foreach (var item in p0) Add(item); }
    }

}
