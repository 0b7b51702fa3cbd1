// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    public class BarBaseButtonItem : BarItem
    {
        public event ItemClickEventHandler ItemClick;
        public bool Enabled { get; set; }
        public object ButtonStyle { get; set; }
        public bool Down { get; set; }
        /// <summary>Raises ItemClick, as a click on the item does.</summary>
        public void PerformClick() => ItemClick?.Invoke(this, new ItemClickEventArgs { Item = this });
    }

}
