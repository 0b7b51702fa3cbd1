// Stand-in for DevExpress (DevExpress.XtraTreeList.Columns): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn : System.ComponentModel.Component
    {
        public TreeListColumn() { }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        private DevExpress.Utils.AppearanceObject _appearanceCell;
        public DevExpress.Utils.AppearanceObject AppearanceCell { get => _appearanceCell ??= new DevExpress.Utils.AppearanceObject(); set => _appearanceCell = value; }
        private DevExpress.Utils.AppearanceObject _appearanceHeader;
        public DevExpress.Utils.AppearanceObject AppearanceHeader { get => _appearanceHeader ??= new DevExpress.Utils.AppearanceObject(); set => _appearanceHeader = value; }
        private TreeListColumnOptionsColumn _optionsColumn;
        public TreeListColumnOptionsColumn OptionsColumn { get => _optionsColumn ??= new TreeListColumnOptionsColumn(); set => _optionsColumn = value; }
        public int MinWidth { get; set; }
        public int Width { get; set; }
        public object Fixed { get; set; }
    }

    public class TreeListColumnOptionsColumn
    {
        public bool AllowEdit { get; set; }
    }

}
