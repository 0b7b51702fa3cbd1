// Stand-in for DevExpress (DevExpress.XtraBars.Docking): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking
{
    public class DockPanelCollection : DevExpress.Utils.StandInCollection<DockPanel>
    {
        public void AddRange(DockPanel[] panels) { foreach (var panel in panels) Add(panel); }
    }

}
