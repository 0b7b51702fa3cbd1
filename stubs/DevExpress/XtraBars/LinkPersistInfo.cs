// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    /// <summary>One link of a bar or menu: the item and whether a group starts at it.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo() { }
        public LinkPersistInfo(BarItem item) { Item = item; }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed, int width, object glyph, BarItemPaintStyle paintStyle)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; set; }
        public bool BeginGroup { get; set; }
    }

}
