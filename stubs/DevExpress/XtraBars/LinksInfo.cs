// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    /// <summary>The links (items, each possibly starting a group) of a bar, sub-menu or popup menu.</summary>
    public class LinksInfo : DevExpress.Utils.StandInCollection<LinkPersistInfo>
    {
        public void AddRange(LinkPersistInfo[] links) { foreach (var link in links) Add(link); }

        /// <summary>Fills the tool strip items with one item a link, a separator before each group.</summary>
        internal static void Fill(ToolStripItemCollection target, IEnumerable<LinkPersistInfo> links, bool inMenu)
        {
            foreach (ToolStripItem old in target.Cast<ToolStripItem>().ToList())
                old.Dispose();
            target.Clear();
            foreach (LinkPersistInfo link in links)
            {
                if (link.Item == null)
                    continue;
                if (link.BeginGroup && target.Count > 0)
                    target.Add(new ToolStripSeparator());
                target.Add(link.Item.CreateView(inMenu));
            }
        }
    }

}
