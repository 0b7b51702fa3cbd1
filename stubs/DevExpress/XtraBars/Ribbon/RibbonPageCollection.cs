// Stand-in for DevExpress (DevExpress.XtraBars.Ribbon): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageCollection : DevExpress.Utils.StandInCollection<RibbonPage>
    {
        public void AddRange(RibbonPage[] pages) { foreach (var page in pages) Add(page); }
        public RibbonPage this[string text] => this.FirstOrDefault(p => p.Text == text);
    }

}
