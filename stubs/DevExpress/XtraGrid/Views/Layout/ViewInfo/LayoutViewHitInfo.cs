// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Layout.ViewInfo): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    public class LayoutViewHitInfo
    {
        public bool InCard { get; set; }
        private LayoutViewHitInfoHitCard _hitCard;
        public LayoutViewHitInfoHitCard HitCard { get => _hitCard ??= new LayoutViewHitInfoHitCard(); set => _hitCard = value; }
        public int RowHandle { get; set; }
        public Point HitPoint { get; set; }
    }

    public class LayoutViewHitInfoHitCard
    {
        public int RowHandle { get; set; }
    }

}
