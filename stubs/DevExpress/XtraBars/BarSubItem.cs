// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    /// <summary>A sub-menu: a drop-down of the items of its links.</summary>
    public class BarSubItem : BarCustomContainerItem
    {
        public BarSubItem() { }
        private LinksInfo _linksPersistInfo;
        public LinksInfo LinksPersistInfo { get => _linksPersistInfo ??= new LinksInfo(); set => _linksPersistInfo = value; }

        /// <summary>Adds an item to the sub-menu.</summary>
        public void AddItem(BarItem item) => LinksPersistInfo.Add(new LinkPersistInfo(item));

        protected override ToolStripItem CreateToolStripItem(bool inMenu)
        {
            ToolStripDropDownItem view = inMenu ? new ToolStripMenuItem() : new ToolStripDropDownButton();
            LinksInfo.Fill(view.DropDownItems, LinksPersistInfo, true);
            // The items are made anew each time the menu opens, so later changes to the links show.
            view.DropDownOpening += (s, e) => LinksInfo.Fill(view.DropDownItems, LinksPersistInfo, true);
            view.Click += (s, e) => OnClick(view.Tag as BarItemLink);
            return view;
        }
    }

}
