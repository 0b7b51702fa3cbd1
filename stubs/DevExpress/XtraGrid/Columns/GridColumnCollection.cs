// Stand-in for DevExpress (DevExpress.XtraGrid.Columns): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>The columns of a grid view; a change shows in the grid.</summary>
    public class GridColumnCollection : DevExpress.Utils.StandInCollection<GridColumn>
    {
        private readonly DevExpress.XtraGrid.Views.Grid.GridView _view;

        public GridColumnCollection() { }

        public GridColumnCollection(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            _view = view;
            ItemAdded += column =>
            {
                column.View = view;
                if (column.VisibleIndex < 0 && column.Visible)
                    column.VisibleIndex = Count - 1;
            };
            Changed += (s, e) => _view?.ApplyColumns();
        }

        public void AddRange(GridColumn[] columns) => base.AddRange(columns);

        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName) ?? this.FirstOrDefault(c => c.Name == fieldName);

        public GridColumn AddField(string fieldName)
        {
            // AddField shows the new column in this stub; in DevExpress it adds a hidden column,
            // and only AddVisible shows one.
            GridColumn column = new GridColumn { FieldName = fieldName, Visible = true };
            Add(column);
            return column;
        }

        public GridColumn AddVisible(string fieldName, string caption)
        {
            GridColumn column = AddField(fieldName);
            column.Caption = caption;
            return column;
        }

        public GridColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => c.FieldName == fieldName);
        public GridColumn ColumnByName(string name) => this.FirstOrDefault(c => c.Name == name);
    }
}
