// Stand-in for DevExpress (DevExpress.XtraGrid.Columns): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn : System.ComponentModel.Component
    {
        public GridColumn() { }
        public string Caption { get; set; }
        public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }
        public string FieldName { get; set; }
        public int MaxWidth { get; set; }
        public int MinWidth { get; set; }
        public string Name { get; set; }
        private GridColumnOptionsColumn _optionsColumn;
        public GridColumnOptionsColumn OptionsColumn { get => _optionsColumn ??= new GridColumnOptionsColumn(); set => _optionsColumn = value; }
        /// <summary>
        /// Visible starts true and is kept apart from VisibleIndex in this stub; in DevExpress a
        /// new column is hidden, and Visible is true exactly when VisibleIndex is not negative.
        /// </summary>
        private bool _visible = true;
        private int _visibleIndex = -1;
        public bool Visible { get => _visible; set { _visible = value; (View as DevExpress.XtraGrid.Views.Grid.GridView)?.ApplyColumns(); } }
        public int VisibleIndex { get => _visibleIndex; set { _visibleIndex = value; (View as DevExpress.XtraGrid.Views.Grid.GridView)?.ApplyColumns(); } }
        public int Width { get; set; }
        private GridColumnSummary _summary;
        public GridColumnSummary Summary { get => _summary ??= new GridColumnSummary(); set => _summary = value; }
        public DevExpress.XtraGrid.ColumnSortMode SortMode { get; set; }
        public string GetTextCaption() => Caption ?? FieldName ?? Name;
        public string GetCaption() => GetTextCaption();
        private DevExpress.Utils.FormatInfo _displayFormat;
        public DevExpress.Utils.FormatInfo DisplayFormat { get => _displayFormat ??= new DevExpress.Utils.FormatInfo(); set => _displayFormat = value; }
        public FixedStyle Fixed { get; set; }
        private GridColumnOptionsFilter _optionsFilter;
        public GridColumnOptionsFilter OptionsFilter { get => _optionsFilter ??= new GridColumnOptionsFilter(); set => _optionsFilter = value; }
        public string ToolTip { get; set; }
        public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
        private DevExpress.Utils.AppearanceObject _appearanceHeader;
        public DevExpress.Utils.AppearanceObject AppearanceHeader { get => _appearanceHeader ??= new DevExpress.Utils.AppearanceObject(); set => _appearanceHeader = value; }
        private GridColumnImageOptions _imageOptions;
        public GridColumnImageOptions ImageOptions { get => _imageOptions ??= new GridColumnImageOptions(); set => _imageOptions = value; }
        public int SortIndex { get; set; }
        public DevExpress.Data.UnboundColumnType UnboundType { get; set; }
        public DevExpress.XtraGrid.Views.Base.ColumnView View { get; internal set; }
    }

    public class GridColumnImageOptions
    {
        public StringAlignment Alignment { get; set; }
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
    }

    public class GridColumnOptionsColumn
    {
        /// <summary>
        /// AllowSize and ShowCaption start false in this stub, while DevExpress defaults both to
        /// true.
        /// </summary>
        public bool AllowSize { get; set; }
        public DevExpress.Utils.DefaultBoolean AllowSort { get; set; }
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; }
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class GridColumnOptionsFilter
    {
        /// <summary>
        /// Both filter options start false here; DevExpress defaults them to true.
        /// </summary>
        public bool AllowAutoFilter { get; set; }
        public bool AllowFilter { get; set; }
    }

    public class GridColumnSummary : System.Collections.ObjectModel.Collection<DevExpress.XtraGrid.GridSummaryItem>
    {
        public void AddRange(DevExpress.XtraGrid.GridSummaryItem[] p0) { foreach (var item in p0) Add(item); }
    }

}
