// Stand-in for DevExpress (DevExpress.XtraTreeList.Columns): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn : System.ComponentModel.Component
    {
        public TreeListColumn() { }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        /// <summary>A column shows when its visible index is zero or more.</summary>
        public bool Visible
        {
            get => VisibleIndex >= 0;
            set
            {
                if (value && VisibleIndex < 0)
                    VisibleIndex = 0;
                else if (!value)
                    VisibleIndex = -1;
            }
        }
        public int VisibleIndex { get; set; } = -1;
        /// <summary>
        /// Sort order, appearances, options, widths and Fixed are only stored. The stub's tree
        /// sorts nothing and draws no columns, unlike DevExpress.
        /// </summary>
        public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
        private DevExpress.Utils.AppearanceObject _appearanceCell;
        public DevExpress.Utils.AppearanceObject AppearanceCell { get => _appearanceCell ??= new DevExpress.Utils.AppearanceObject(); set => _appearanceCell = value; }
        private DevExpress.Utils.AppearanceObject _appearanceHeader;
        public DevExpress.Utils.AppearanceObject AppearanceHeader { get => _appearanceHeader ??= new DevExpress.Utils.AppearanceObject(); set => _appearanceHeader = value; }
        private TreeListColumnOptionsColumn _optionsColumn;
        public TreeListColumnOptionsColumn OptionsColumn { get => _optionsColumn ??= new TreeListColumnOptionsColumn(); set => _optionsColumn = value; }
        public int MinWidth { get; set; }
        public int Width { get; set; }
        public FixedStyle Fixed { get; set; }
    }

    public class TreeListColumnOptionsColumn
    {
        public bool AllowEdit { get; set; }
    }

}
