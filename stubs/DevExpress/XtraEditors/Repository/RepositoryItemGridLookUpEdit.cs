// Stand-in for DevExpress (DevExpress.XtraEditors.Repository): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemGridLookUpEdit : RepositoryItemGridLookUpEditBase
    {
        /// <summary>The grid view the drop-down shows the rows in (the same view as <see cref="View"/>).</summary>
        public DevExpress.XtraGrid.Views.Grid.GridView PopupView { get => View; set => View = value; }
        private DevExpress.XtraGrid.Views.Grid.GridView _view;
        public DevExpress.XtraGrid.Views.Grid.GridView View { get => _view ??= withPopupGrid(new DevExpress.XtraGrid.Views.Grid.GridView()); set => _view = withPopupGrid(value); }

        /// <summary>The popup grid the view is shown in, which the editor makes for its view.</summary>
        private static DevExpress.XtraGrid.Views.Grid.GridView withPopupGrid(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            if (view != null && view.GridControl == null)
                view.GridControl = new DevExpress.XtraGrid.GridControl();
            return view;
        }
        public Size PopupFormSize { get; set; }
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        private RepositoryItemCollection _repositoryItems;
        public RepositoryItemCollection RepositoryItems { get => _repositoryItems ??= new RepositoryItemCollection(); set => _repositoryItems = value; }
        public int PopupFormWidth { get; set; }
        public RepositoryItemGridLookUpEdit() { }
        public object BestFitMode { get; set; }

        /// <summary>The data source's rows.</summary>
        internal System.Collections.IList Rows => DataSource == null ? new object[0] : ListBindingHelper.GetList(DataSource) as System.Collections.IList ?? new object[0];

        /// <summary>A field of a row of the data source (the row itself when no field is named).</summary>
        internal object FieldOf(object row, string field)
        {
            if (string.IsNullOrEmpty(field))
                return row;
            object value = ListBindingHelper.GetListItemProperties(DataSource).Find(field, true)?.GetValue(row);
            return value == DBNull.Value ? null : value;
        }

        /// <summary>The row whose <see cref="ValueMember"/> is the key value (null when none is).</summary>
        public object GetRowByKeyValue(object keyValue) =>
            keyValue == null ? null : Rows.Cast<object>().FirstOrDefault(row => Equals(FieldOf(row, ValueMember), keyValue));

        /// <summary>The <see cref="DisplayMember"/> of the row whose <see cref="ValueMember"/> is the key value.</summary>
        public object GetDisplayValueByKeyValue(object keyValue)
        {
            object row = GetRowByKeyValue(keyValue);
            return row == null ? null : FieldOf(row, DisplayMember);
        }
        public object PopupFilterMode { get; set; }
    }

}
