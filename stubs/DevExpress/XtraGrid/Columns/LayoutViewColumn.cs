// Stand-in for DevExpress (DevExpress.XtraGrid.Columns): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Columns
{
    public class LayoutViewColumn : GridColumn
    {
        public LayoutViewColumn() { }
        public DevExpress.XtraGrid.Views.Layout.LayoutViewField LayoutViewField { get; set; }
        public DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit ColumnEdit { get; set; }
    }

}
