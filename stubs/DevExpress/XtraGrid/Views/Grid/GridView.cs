// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Grid): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Views.Grid
{
    public partial class GridView : DevExpress.XtraGrid.Views.Base.ColumnView, System.ComponentModel.ISupportInitialize
    {
        /// <summary>
        /// Both calls do nothing here. In DevExpress this pair holds the view's updates back until
        /// EndInit.
        /// </summary>
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public string Name { get; set; }
        private GridViewOptionsCustomization _optionsCustomization;
        public GridViewOptionsCustomization OptionsCustomization { get => _optionsCustomization ??= new GridViewOptionsCustomization(); set => _optionsCustomization = value; }
        private GridViewOptionsView _optionsView;
        public GridViewOptionsView OptionsView { get => _optionsView ??= new GridViewOptionsView(); set => _optionsView = value; }
        public string ViewCaption { get; set; }
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public void CloseEditor() => Grid?.EndEdit();
        /// <summary>Saves the value being edited to the row (the row stays in its edit).</summary>
        public void PostEditor() => Grid?.CommitEdit(DataGridViewDataErrorContexts.Commit);
        public event DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler CustomColumnSort;
        /// <summary>
        /// Does nothing here, unlike DevExpress, which expands every group row.
        /// </summary>
        public void ExpandAllGroups() { }
        public int GroupCount { get; set; }
        public string GroupFormat { get; set; }
        private GridViewOptionsBehavior _optionsBehavior;
        public GridViewOptionsBehavior OptionsBehavior { get => _optionsBehavior ??= new GridViewOptionsBehavior(); set => _optionsBehavior = value; }
        private DevExpress.XtraGrid.Columns.GridColumnSortInfoCollection _sortInfo;
        public DevExpress.XtraGrid.Columns.GridColumnSortInfoCollection SortInfo { get => _sortInfo ??= new DevExpress.XtraGrid.Columns.GridColumnSortInfoCollection(); set => _sortInfo = value; }
        private GridViewOptionsSelection _optionsSelection;
        public GridViewOptionsSelection OptionsSelection { get => _optionsSelection ??= new GridViewOptionsSelection(); set => _optionsSelection = value; }
        public event System.ComponentModel.CancelEventHandler ShowingEditor;
        /// <summary>
        /// This and the group-row members below return zero, false or null for any handle and
        /// change nothing. In DevExpress they read and change the view's group rows.
        /// </summary>
        public bool GetRowExpanded(int p0) => default;
        public string GetGroupRowDisplayText(int p0, bool p1) => default;
        public void SetRowExpanded(int p0, bool p1) { }
        public int GetRowLevel(int p0) => default;
        public int GetParentRowHandle(int p0) => default;
        public void BeginSelection() { }
        public void EndSelection() { }
        public int GetChildRowCount(int p0) => default;
        public int GetChildRowHandle(int p0, int p1) => default;
        public void ExpandGroupRow(int p0) { }
        private GridViewOptionsFind _optionsFind;
        public GridViewOptionsFind OptionsFind { get => _optionsFind ??= new GridViewOptionsFind(); set => _optionsFind = value; }
        public int DetailHeight { get; set; }
        private GridViewOptionsEditForm _optionsEditForm;
        public GridViewOptionsEditForm OptionsEditForm { get => _optionsEditForm ??= new GridViewOptionsEditForm(); set => _optionsEditForm = value; }
        /// <summary>Reloads the edited cell's value from its source (a check box cell edits without an editing control).</summary>
        public void RefreshEditor(bool p0)
        {
            if (Grid?.CurrentCell is IDataGridViewEditingCell cell && Grid.EditingControl == null)
            {
                cell.EditingCellFormattedValue = Grid.CurrentCell.FormattedValue;
                cell.EditingCellValueChanged = false;
                Grid.InvalidateCell(Grid.CurrentCell);
            }
            else
                Grid?.RefreshEdit();
        }
        public DevExpress.Utils.DPIAwareImageCollection Images { get; set; }
        public int RowHeight { get; set; }
    }

    public class GridViewOptionsBehavior
    {
        public bool AllowIncrementalSearch { get; set; }
        public bool Editable { get; set; } = true;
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
        public bool ColumnAutoWidth { get; set; } = true;
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
    }

}
