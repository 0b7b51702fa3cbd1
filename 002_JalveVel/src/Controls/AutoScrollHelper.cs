using DevExpress.XtraGrid.Views.Layout;

namespace JalveVel.Controls
{
    /// <summary>
    /// Scrolls a card view while something is dragged near its top or bottom edge, so a card can
    /// be dropped on cards out of sight.
    /// </summary>
    internal class AutoScrollHelper
    {
        // How close to an edge (pixels) the mouse must be to scroll.
        private const int EdgeBand = 20;

        private readonly LayoutView view;

        public AutoScrollHelper(LayoutView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Brings the card before (near the top edge) or after (near the bottom edge) the card
        /// under the mouse into view.
        /// </summary>
        public void ScrollIfNeeded()
        {
            var grid = view.GridControl;
            if (grid == null)
                return;
            Point pt = grid.PointToClient(Control.MousePosition);
            int rowHandle = view.CalcHitInfo(pt).RowHandle;
            if (rowHandle < 0)
                return;
            if (pt.Y < EdgeBand && rowHandle > 0)
                view.MakeRowVisible(rowHandle - 1);
            else if (pt.Y > grid.ClientSize.Height - EdgeBand && rowHandle < view.RowCount - 1)
                view.MakeRowVisible(rowHandle + 1);
        }
    }
}
