// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Grid): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Views.Grid
{
    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        private DevExpress.XtraGrid.Columns.GridColumn _column;
        /// <summary>
        /// Column, Info, Painter and Cache that were never set each give a new, empty object in
        /// this stub, whereas DevExpress fills them with the header being drawn and its drawing
        /// tools.
        /// </summary>
        public DevExpress.XtraGrid.Columns.GridColumn Column { get => _column ??= new DevExpress.XtraGrid.Columns.GridColumn(); set => _column = value; }
        private ColumnHeaderCustomDrawEventArgsInfo _info;
        public ColumnHeaderCustomDrawEventArgsInfo Info { get => _info ??= new ColumnHeaderCustomDrawEventArgsInfo(); set => _info = value; }
        private ColumnHeaderCustomDrawEventArgsPainter _painter;
        public ColumnHeaderCustomDrawEventArgsPainter Painter { get => _painter ??= new ColumnHeaderCustomDrawEventArgsPainter(); set => _painter = value; }
        private ColumnHeaderCustomDrawEventArgsCache _cache;
        public ColumnHeaderCustomDrawEventArgsCache Cache { get => _cache ??= new ColumnHeaderCustomDrawEventArgsCache(); set => _cache = value; }
        public Rectangle Bounds { get; set; }
        public bool Handled { get; set; }
    }

    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
    }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

}
