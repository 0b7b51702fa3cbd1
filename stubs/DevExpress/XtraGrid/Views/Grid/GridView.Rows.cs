// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Grid): plain Windows Forms in place of the vendor library.

using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// The table view of a <see cref="GridControl"/>: the grid control's <see cref="DataGridView"/> shows the bound rows
    /// in the view's columns. A row handle is the index of a row as shown (after sorting); there are no group rows.
    /// </summary>
    public partial class GridView
    {
        private GridControl _gridControl;
        private int _updateCount;
        private bool _rebinding;
        private int _lastFocusedRowHandle = GridControl.InvalidRowHandle;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
        }

        public GridView(GridControl gridControl) : this()
        {
            GridControl = gridControl;
        }

        public GridColumnCollection Columns { get; }
        /// <summary>
        /// FocusRectStyle is stored but never applied to the table here, unlike DevExpress, where
        /// it sets how the focused cell or row is outlined.
        /// </summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public GridControl GridControl
        {
            get => _gridControl;
            set
            {
                _gridControl = value;
                if (value != null && value.MainView != this)
                    value.MainView = this;
            }
        }

        private DataGridView Grid => _gridControl?.Grid;

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event EventHandler StartSorting;
        public event EventHandler EndSorting;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event RowClickEventHandler RowClick;
        public event CellValueChangedEventHandler CellValueChanged;
        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseMove;

        /// <summary>Wires the view to the grid control's table (called when it becomes the main view).</summary>
        internal void Attach(DataGridView grid)
        {
            grid.CurrentCellChanged += (s, e) => OnFocusChanged();
            // As DevExpress, clicks come with the mouse position in the view (the handlers hit-test it).
            grid.MouseClick += (s, e) => Click?.Invoke(this, e);
            grid.CellMouseClick += (s, e) =>
            {
                if (e.RowIndex < 0)
                    return;
                // The cell's event gives the point in the cell; the view's gives it in the grid.
                Rectangle cell = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                RowClick?.Invoke(this, new RowClickEventArgs(new MouseEventArgs(e.Button, e.Clicks, cell.X + e.X, cell.Y + e.Y, e.Delta), e.RowIndex));
            };
            grid.MouseDoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
            grid.CellValueChanged += (s, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                    CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, ColumnOf(grid.Columns[e.ColumnIndex]), grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
            };
            // As DevExpress, ticking a check box raises its repository item's EditValueChanged at once (the
            // table has toggled the box it was clicked in before it reports the content click).
            grid.CellContentClick += (s, e) =>
            {
                if (grid.CurrentCell is IDataGridViewEditingCell cell && cell.EditingCellValueChanged && ColumnOf(grid.CurrentCell.OwningColumn)?.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit edit)
                    edit.RaiseEditValueChanged(this);
            };
            grid.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
            grid.MouseDown += (s, e) => MouseDown?.Invoke(this, e);
            grid.MouseMove += (s, e) => MouseMove?.Invoke(this, e);
            // StartSorting fires on every header click here, even on a column that does not sort,
            // so it can come without a matching EndSorting; DevExpress raises it only when sorting
            // starts.
            grid.ColumnHeaderMouseClick += (s, e) => StartSorting?.Invoke(this, EventArgs.Empty);
            grid.Sorted += (s, e) => EndSorting?.Invoke(this, EventArgs.Empty);
            grid.DataBindingComplete += (s, e) => ApplyColumns();
            // A row without an image shows none (Mono's table fails to convert the source's DBNull to an image).
            grid.CellFormatting += (s, e) =>
            {
                if (e.Value is DBNull && e.ColumnIndex >= 0 && grid.Columns[e.ColumnIndex] is DataGridViewImageColumn)
                {
                    e.Value = null;
                    e.FormattingApplied = true;
                }
            };
            ApplyColumns();
        }

        private GridColumn ColumnOf(DataGridViewColumn column) => column?.Tag as GridColumn ?? Columns.ColumnByFieldName(column?.DataPropertyName);

        /// <summary>Makes the table show the view's columns (or the data's own columns when the view has none).</summary>
        internal void ApplyColumns()
        {
            DataGridView grid = Grid;
            if (grid == null || _updateCount > 0 || _rebinding)
                return;
            grid.ReadOnly = !OptionsBehavior.Editable;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            grid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            if (Columns.Count == 0)
            {
                grid.AutoGenerateColumns = true;
                return;
            }
            grid.AutoGenerateColumns = false;
            // As in DevExpress, the columns the rows are grouped by are not shown among the columns.
            List<GridColumn> grouped = SortInfo.Take(GroupCount).Select(i => i.Column).ToList();
            List<GridColumn> shown = Columns.Where(c => c.Visible && !grouped.Contains(c)).OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex).ToList();
            // The table's columns are rebuilt only when they are not the view's (or an editor changed between
            // check box, image and text): rebinding while the table reports a binding (rows added to the source)
            // drops rows under Mono.
            bool rebuild = grid.Columns.Count != shown.Count || shown.Where((c, i) => grid.Columns[i].Tag != c || grid.Columns[i].GetType() != TableColumnType(c)).Any();
            // A column added to a bound table can report the binding complete, which would rebuild the
            // columns again half way: not while they are rebuilt here.
            _rebinding = true;
            try
            {
                if (rebuild)
                    grid.Columns.Clear();
                for (int i = 0; i < shown.Count; i++)
                {
                    GridColumn column = shown[i];
                    DataGridViewColumn gridColumn = !rebuild ? grid.Columns[i] : (DataGridViewColumn)Activator.CreateInstance(TableColumnType(column));
                    gridColumn.Name = column.Name ?? column.FieldName;
                    gridColumn.DataPropertyName = column.FieldName;
                    gridColumn.HeaderText = column.GetTextCaption();
                    gridColumn.Tag = column;
                    gridColumn.ReadOnly = column.OptionsColumn.ReadOnly || !column.OptionsColumn.AllowEdit;
                    // With ColumnAutoWidth the columns share the width as their widths do; a fixed-width column keeps its own.
                    if (rebuild && column.Width > 0)
                        gridColumn.Width = (int)(gridColumn.FillWeight = column.Width);
                    gridColumn.AutoSizeMode = column.OptionsColumn.FixedWidth ? DataGridViewAutoSizeColumnMode.None : DataGridViewAutoSizeColumnMode.NotSet;
                    if (column.MinWidth > 0)
                        gridColumn.MinimumWidth = column.MinWidth;
                    gridColumn.SortMode = column.OptionsColumn.AllowSort == DevExpress.Utils.DefaultBoolean.False ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Automatic;
                    if (!string.IsNullOrEmpty(column.DisplayFormat.FormatString))
                        gridColumn.DefaultCellStyle.Format = column.DisplayFormat.FormatString;
                    gridColumn.ToolTipText = column.ToolTip;
                    if (rebuild)
                        grid.Columns.Add(gridColumn);
                }
                // Clearing the columns dropped the bound rows: bind again so they come back in the new columns.
                if (rebuild && grid.DataSource != null)
                {
                    object source = grid.DataSource;
                    string member = grid.DataMember;
                    grid.DataSource = null;
                    GridControl.BindTable(grid, source, member);
                }
            }
            finally
            {
                _rebinding = false;
            }
        }

        /// <summary>The table's column for a view's column: a check box or an image for those editors, else text.</summary>
        private static Type TableColumnType(GridColumn column) => column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ? typeof(DataGridViewCheckBoxColumn)
            : column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit ? typeof(DataGridViewImageColumn) : typeof(DataGridViewTextBoxColumn);

        private void OnFocusChanged()
        {
            int handle = FocusedRowHandle;
            if (handle == _lastFocusedRowHandle)
                return;
            int previous = _lastFocusedRowHandle;
            _lastFocusedRowHandle = handle;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, handle));
        }

        public void BeginUpdate() => _updateCount++;

        public void EndUpdate()
        {
            if (_updateCount > 0)
                _updateCount--;
            ApplyColumns();
            if (_updateCount == 0 && _gridControl != null && _gridControl.Resort())
                EndSorting?.Invoke(this, EventArgs.Empty);
        }

        internal bool Updating => _updateCount > 0;

        /// <summary>
        /// The rows of a list in the view's order, as DevExpress sorts them: by the sort info's columns (the
        /// grouped ones first), then by the other columns given a sort order; a column whose sort mode is
        /// Custom is compared by the CustomColumnSort handlers. Null when the view sorts by nothing.
        /// </summary>
        internal List<object> SortedRows(System.Collections.IList list)
        {
            List<GridColumnSortInfo> keys = SortInfo.Concat(Columns.Where(c => c.SortOrder != DevExpress.Data.ColumnSortOrder.None && !SortInfo.Any(i => i.Column == c))
                .OrderBy(c => c.SortIndex).Select(c => new GridColumnSortInfo(c, c.SortOrder))).Where(k => k.Column != null && k.SortOrder != DevExpress.Data.ColumnSortOrder.None).ToList();
            if (list == null || keys.Count == 0)
                return null;
            System.ComponentModel.PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(list);
            List<int> order = Enumerable.Range(0, list.Count).ToList();
            order.Sort((a, b) =>
            {
                foreach (GridColumnSortInfo key in keys)
                {
                    int result = CompareRows(list, properties, key.Column, a, b);
                    if (result != 0)
                        return key.SortOrder == DevExpress.Data.ColumnSortOrder.Descending ? -result : result;
                }
                return a.CompareTo(b);
            });
            return order.Select(i => list[i]).ToList();
        }

        private int CompareRows(System.Collections.IList list, System.ComponentModel.PropertyDescriptorCollection properties, GridColumn column, int a, int b)
        {
            if (column.SortMode == ColumnSortMode.Custom && CustomColumnSort != null)
            {
                CustomColumnSortEventArgs e = new CustomColumnSortEventArgs { Column = column, ListSourceRowIndex1 = a, ListSourceRowIndex2 = b, RowObject1 = list[a], RowObject2 = list[b] };
                CustomColumnSort(this, e);
                if (e.Handled)
                    return e.Result;
            }
            System.ComponentModel.PropertyDescriptor property = properties.Find(column.FieldName ?? string.Empty, true);
            object x = property?.GetValue(list[a]), y = property?.GetValue(list[b]);
            return System.Collections.Comparer.Default.Compare(x is DBNull ? null : x, y is DBNull ? null : y);
        }

        public void BeginDataUpdate() => BeginUpdate();
        public void EndDataUpdate() => EndUpdate();

        public int RowCount => Grid?.Rows.Count ?? 0;
        public int DataRowCount => Grid == null ? 0 : Grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);

        public int FocusedRowHandle
        {
            get => Grid?.CurrentCell?.RowIndex ?? GridControl.InvalidRowHandle;
            set
            {
                DataGridView grid = Grid;
                if (grid == null || value < 0 || value >= grid.Rows.Count)
                    return;
                DataGridViewColumn column = grid.CurrentCell?.OwningColumn ?? grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
                if (column != null)
                    grid.CurrentCell = grid.Rows[value].Cells[column.Index];
                OnFocusChanged();
            }
        }

        public GridColumn FocusedColumn
        {
            get => ColumnOf(Grid?.CurrentCell?.OwningColumn);
            set
            {
                DataGridView grid = Grid;
                int row = FocusedRowHandle;
                DataGridViewColumn column = grid?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => ColumnOf(c) == value);
                if (column != null && row >= 0)
                    grid.CurrentCell = grid.Rows[row].Cells[column.Index];
            }
        }

        public bool IsValidRowHandle(int rowHandle) => Grid != null && rowHandle >= 0 && rowHandle < Grid.Rows.Count;
        public bool IsDataRow(int rowHandle) => IsValidRowHandle(rowHandle) && !Grid.Rows[rowHandle].IsNewRow;
        /// <summary>
        /// Always false in this stub, which makes no group rows; in DevExpress group rows have
        /// negative handles and give true.
        /// </summary>
        public bool IsGroupRow(int rowHandle) => false;

        /// <summary>The bound object of a row (a DataRowView for a table).</summary>
        public object GetRow(int rowHandle) => IsValidRowHandle(rowHandle) ? Grid.Rows[rowHandle].DataBoundItem : null;

        public DataRow GetDataRow(int rowHandle) => (GetRow(rowHandle) as DataRowView)?.Row;
        public DataRow GetFocusedDataRow() => GetDataRow(FocusedRowHandle);
        public object GetFocusedRow() => GetRow(FocusedRowHandle);

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            object row = GetRow(rowHandle);
            if (row is DataRowView view)
                return view.Row.Table.Columns.Contains(fieldName) ? view.Row[fieldName] : null;
            if (row != null)
            {
                System.ComponentModel.PropertyDescriptor property = System.ComponentModel.TypeDescriptor.GetProperties(row).Find(fieldName, false);
                if (property != null)
                    return property.GetValue(row);
            }
            if (IsValidRowHandle(rowHandle) && Grid.Columns.Contains(fieldName))
                return Grid.Rows[rowHandle].Cells[fieldName].Value;
            return null;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column) => column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        public object GetFocusedRowCellValue(string fieldName) => GetRowCellValue(FocusedRowHandle, fieldName);
        public object GetFocusedRowCellValue(GridColumn column) => GetRowCellValue(FocusedRowHandle, column);

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            object row = GetRow(rowHandle);
            if (row is DataRowView view)
                view.Row[fieldName] = value ?? DBNull.Value;
            else if (row != null)
                System.ComponentModel.TypeDescriptor.GetProperties(row).Find(fieldName, false)?.SetValue(row, value);
            Grid?.InvalidateRow(rowHandle);
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value) => SetRowCellValue(rowHandle, column.FieldName, value);

        public object GetListSourceRowCellValue(int listSourceRowIndex, string fieldName)
        {
            System.Collections.IList list = _gridControl?.SourceList;
            if (list == null || listSourceRowIndex < 0 || listSourceRowIndex >= list.Count)
                return null;
            object row = list[listSourceRowIndex];
            if (row is DataRowView view)
                return view.Row[fieldName];
            return System.ComponentModel.TypeDescriptor.GetProperties(row).Find(fieldName, false)?.GetValue(row);
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            object value = GetRowCellValue(rowHandle, column);
            return column == null ? string.Empty : column.DisplayFormat.Format(value);
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName) => GetRowCellDisplayText(rowHandle, Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName });

        /// <summary>The handle of the first row whose field has the value (InvalidRowHandle when none).</summary>
        public int LocateByValue(string fieldName, object value)
        {
            for (int i = 0; i < RowCount; i++)
            {
                object cell = GetRowCellValue(i, fieldName);
                if (Equals(cell, value) || cell != null && value != null && cell.ToString() == value.ToString())
                    return i;
            }
            return GridControl.InvalidRowHandle;
        }

        /// <summary>
        /// startRowHandle is ignored here and the search always begins at the first row, unlike
        /// DevExpress, which starts at the given handle.
        /// </summary>
        public int LocateByValue(int startRowHandle, GridColumn column, object value) => LocateByValue(column.FieldName, value);

        public int[] GetSelectedRows() => Grid == null ? new int[0] :
            Grid.SelectedRows.Count > 0 ? Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray()
            : Grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Distinct().OrderBy(i => i).ToArray();

        public int SelectedRowsCount => GetSelectedRows().Length;

        public void SelectRow(int rowHandle)
        {
            if (IsValidRowHandle(rowHandle))
                Grid.Rows[rowHandle].Selected = true;
        }

        public void UnselectRow(int rowHandle)
        {
            if (IsValidRowHandle(rowHandle))
                Grid.Rows[rowHandle].Selected = false;
        }

        public void SelectAll() => Grid?.SelectAll();
        public void ClearSelection() => Grid?.ClearSelection();

        public void MakeRowVisible(int rowHandle)
        {
            if (IsValidRowHandle(rowHandle) && !Grid.Rows[rowHandle].Displayed)
                Grid.FirstDisplayedScrollingRowIndex = rowHandle;
        }

        public void DeleteRow(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row is DataRowView view)
                view.Delete();
            else if (IsValidRowHandle(rowHandle) && !Grid.Rows[rowHandle].IsNewRow)
                Grid.Rows.RemoveAt(rowHandle);
        }

        /// <summary>
        /// RefreshData only repaints the table in this stub; DevExpress reloads the rows from the
        /// data source.
        /// </summary>
        public void RefreshData() => Grid?.Refresh();
        public void RefreshRow(int rowHandle) => Grid?.InvalidateRow(rowHandle);
        public void Invalidate() => Grid?.Invalidate();
        public void Focus() => Grid?.Focus();
        public void LayoutChanged() => ApplyColumns();

        public void BestFitColumns() => Grid?.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

        public GridHitInfo CalcHitInfo(Point point)
        {
            GridHitInfo info = new GridHitInfo { HitPoint = point };
            DataGridView grid = Grid;
            if (grid == null)
                return info;
            DataGridView.HitTestInfo hit = grid.HitTest(point.X, point.Y);
            info.RowHandle = hit.RowIndex >= 0 ? hit.RowIndex : GridControl.InvalidRowHandle;
            info.Column = hit.ColumnIndex >= 0 ? ColumnOf(grid.Columns[hit.ColumnIndex]) : null;
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell:
                    info.HitTest = GridHitTest.RowCell;
                    break;
                case DataGridViewHitTestType.ColumnHeader:
                    info.HitTest = GridHitTest.Column;
                    break;
                case DataGridViewHitTestType.RowHeader:
                    info.HitTest = GridHitTest.RowIndicator;
                    break;
                default:
                    info.HitTest = hit.RowIndex < 0 && point.Y > 0 ? GridHitTest.EmptyRow : GridHitTest.None;
                    break;
            }
            return info;
        }

        public GridHitInfo CalcHitInfo(int x, int y) => CalcHitInfo(new Point(x, y));

        /// <summary>Saves the columns' order, width, visibility and sorting as XML.</summary>
        public void SaveLayoutToXml(string path)
        {
            // The file holds only these column attributes, in this stub's own elements;
            // DevExpress's layout XML has another form and also keeps the view's options.
            System.Xml.Linq.XElement xml = new System.Xml.Linq.XElement("GridView",
                Columns.Select(c => new System.Xml.Linq.XElement("Column",
                    new System.Xml.Linq.XAttribute("Name", c.Name ?? c.FieldName ?? string.Empty),
                    new System.Xml.Linq.XAttribute("FieldName", c.FieldName ?? string.Empty),
                    new System.Xml.Linq.XAttribute("Visible", c.Visible),
                    new System.Xml.Linq.XAttribute("VisibleIndex", c.VisibleIndex),
                    new System.Xml.Linq.XAttribute("Width", c.Width),
                    new System.Xml.Linq.XAttribute("SortOrder", c.SortOrder))));
            xml.Save(path);
        }

        public void RestoreLayoutFromXml(string path)
        {
            System.Xml.Linq.XElement xml = System.Xml.Linq.XElement.Load(path);
            foreach (System.Xml.Linq.XElement e in xml.Elements("Column"))
            {
                GridColumn column = Columns.FirstOrDefault(c => (c.Name ?? c.FieldName) == (string)e.Attribute("Name")) ?? Columns.ColumnByFieldName((string)e.Attribute("FieldName"));
                if (column == null)
                    continue;
                column.Visible = (bool)e.Attribute("Visible");
                column.VisibleIndex = (int)e.Attribute("VisibleIndex");
                column.Width = (int)e.Attribute("Width");
                if (Enum.TryParse((string)e.Attribute("SortOrder"), out DevExpress.Data.ColumnSortOrder order))
                    column.SortOrder = order;
            }
            ApplyColumns();
        }
    }
}
