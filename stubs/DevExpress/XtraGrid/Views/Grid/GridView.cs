// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Grid): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : DevExpress.XtraGrid.Views.Base.ColumnView
    {
        public GridView() { }
        private DevExpress.XtraGrid.Columns.GridColumnCollection _columns;
        public DevExpress.XtraGrid.Columns.GridColumnCollection Columns { get => _columns ??= new DevExpress.XtraGrid.Columns.GridColumnCollection(); set => _columns = value; }
        public DevExpress.XtraGrid.GridControl GridControl { get; set; }
        public string Name { get; set; }
        private GridViewOptionsCustomization _optionsCustomization;
        public GridViewOptionsCustomization OptionsCustomization { get => _optionsCustomization ??= new GridViewOptionsCustomization(); set => _optionsCustomization = value; }
        private GridViewOptionsView _optionsView;
        public GridViewOptionsView OptionsView { get => _optionsView ??= new GridViewOptionsView(); set => _optionsView = value; }
        public string ViewCaption { get; set; }
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler FocusedRowChanged;
        public void BestFitColumns() { }
        public void SaveLayoutToXml(object p0) { }
        public void RestoreLayoutFromXml(object p0) { }
        public void CloseEditor() { }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo CalcHitInfo(object p0) => default;
        public DBNull GetRowCellValue(object p0, object p1) => default;
        public int FocusedRowHandle { get; set; }
        public void PostEditor() { }
        public object GetRow(int p0) => default;
        public void Invalidate() { }
        public void BeginDataUpdate() { }
        public void EndDataUpdate() { }
        public event DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler CustomColumnSort;
        public System.Data.DataRow GetDataRow(object p0) => default;
        public int DataRowCount { get; set; }
        public void ExpandAllGroups() { }
        public string GetRowCellDisplayText(int p0, DevExpress.XtraGrid.Columns.GridColumn p1) => default;
        public object GetListSourceRowCellValue(object p0, string p1) => default;
        public int GroupCount { get; set; }
        public string GroupFormat { get; set; }
        private GridViewOptionsBehavior _optionsBehavior;
        public GridViewOptionsBehavior OptionsBehavior { get => _optionsBehavior ??= new GridViewOptionsBehavior(); set => _optionsBehavior = value; }
        private DevExpress.XtraGrid.Columns.GridColumnSortInfoCollection _sortInfo;
        public DevExpress.XtraGrid.Columns.GridColumnSortInfoCollection SortInfo { get => _sortInfo ??= new DevExpress.XtraGrid.Columns.GridColumnSortInfoCollection(); set => _sortInfo = value; }
        private GridViewOptionsSelection _optionsSelection;
        public GridViewOptionsSelection OptionsSelection { get => _optionsSelection ??= new GridViewOptionsSelection(); set => _optionsSelection = value; }
        public event RowClickEventHandler RowClick;
        public event System.ComponentModel.CancelEventHandler ShowingEditor;
        public event EventHandler EndSorting;
        public event DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler CellValueChanged;
        public object IsValidRowHandle(int p0) => default;
        public bool IsGroupRow(int p0) => default;
        public bool GetRowExpanded(int p0) => default;
        public string GetGroupRowDisplayText(int p0, bool p1) => default;
        public void SetRowExpanded(int p0, bool p1) { }
        private DevExpress.XtraGrid.Columns.GridColumn _focusedColumn;
        public DevExpress.XtraGrid.Columns.GridColumn FocusedColumn { get => _focusedColumn ??= new DevExpress.XtraGrid.Columns.GridColumn(); set => _focusedColumn = value; }
        public int GetRowLevel(int p0) => default;
        public DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo CalcHitInfo(int p0, int p1) => default;
        public int GetParentRowHandle(int p0) => default;
        public void BeginSelection() { }
        public void ClearSelection() { }
        public void SelectRow(int p0) { }
        public void EndSelection() { }
        public int GetChildRowCount(int p0) => default;
        public int GetChildRowHandle(int p0, int p1) => default;
        public int[] GetSelectedRows() => default;
        public bool IsDataRow(object p0) => default;
        public void ExpandGroupRow(int p0) { }
        public void MakeRowVisible(int p0) { }
        private GridViewOptionsFind _optionsFind;
        public GridViewOptionsFind OptionsFind { get => _optionsFind ??= new GridViewOptionsFind(); set => _optionsFind = value; }
        public int DetailHeight { get; set; }
        public object FocusRectStyle { get; set; }
        private GridViewOptionsEditForm _optionsEditForm;
        public GridViewOptionsEditForm OptionsEditForm { get => _optionsEditForm ??= new GridViewOptionsEditForm(); set => _optionsEditForm = value; }
        public void RefreshEditor(bool p0) { }
        public DevExpress.Utils.DPIAwareImageCollection Images { get; set; }
        public int RowHeight { get; set; }
        public event EventHandler StartSorting;
        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseMove;
        public System.Data.DataRow GetFocusedDataRow() => default;
        public int LocateByValue(string p0, object p1) => default;
        public void Focus() { }
    }

    public class GridViewOptionsBehavior
    {
        public bool AllowIncrementalSearch { get; set; }
        public bool Editable { get; set; }
        public DevExpress.Utils.EditorShowMode EditorShowMode { get; set; }
        public DevExpress.Utils.DefaultBoolean AllowAddRows { get; set; }
        public DevExpress.Utils.DefaultBoolean AllowDeleteRows { get; set; }
        public bool AutoPopulateColumns { get; set; }
        public GridEditingMode EditingMode { get; set; }
    }

    public class GridViewOptionsCustomization
    {
        public bool AllowFilter { get; set; }
        public bool AllowGroup { get; set; }
    }

    public class GridViewOptionsEditForm
    {
        public int PopupEditFormWidth { get; set; }
    }

    public class GridViewOptionsFind
    {
        public bool AlwaysVisible { get; set; }
    }

    public class GridViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; }
    }

    public class GridViewOptionsView
    {
        public bool ShowFooter { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ColumnAutoWidth { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public bool ShowColumnHeaders { get; set; }
    }

}
