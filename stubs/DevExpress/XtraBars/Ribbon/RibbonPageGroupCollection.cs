// Stand-in for DevExpress (DevExpress.XtraBars.Ribbon): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageGroupCollection : DevExpress.Utils.StandInCollection<RibbonPageGroup>
    {
        public void AddRange(RibbonPageGroup[] groups) { foreach (var group in groups) Add(group); }
    }

}
