// Stand-in for DevExpress (DevExpress.XtraTreeList): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTreeList
{
    public class TreeList : TreeView
    {
        private DevExpress.XtraTreeList.Columns.TreeListColumnCollection _columns;
        public DevExpress.XtraTreeList.Columns.TreeListColumnCollection Columns { get => _columns ??= new DevExpress.XtraTreeList.Columns.TreeListColumnCollection(); set => _columns = value; }
        public void SetNodeIndex(DevExpress.XtraTreeList.Nodes.TreeListNode p0, object p1) { }
        public int GetNodeIndex(object p0) => default;
        public void DeleteNode(object p0) { }
        public DevExpress.XtraTreeList.Nodes.TreeListNode FocusedNode { get; set; }
        private TreeListOptionsDragAndDrop _optionsDragAndDrop;
        public TreeListOptionsDragAndDrop OptionsDragAndDrop { get => _optionsDragAndDrop ??= new TreeListOptionsDragAndDrop(); set => _optionsDragAndDrop = value; }
        public event BeforeDragNodeEventHandler BeforeDragNode;
        public event AfterDragNodeEventHandler AfterDragNode;
        public event BeforeDropNodeEventHandler BeforeDropNode;
        public event AfterDropNodeEventHandler AfterDropNode;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event NodeEventHandler AfterFocusNode;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event CustomizeNewNodeFromOuterDataEventHandler CustomizeNewNodeFromOuterData;
        private TreeListOptionsBehavior _optionsBehavior;
        public TreeListOptionsBehavior OptionsBehavior { get => _optionsBehavior ??= new TreeListOptionsBehavior(); set => _optionsBehavior = value; }
        private TreeListOptionsFind _optionsFind;
        public TreeListOptionsFind OptionsFind { get => _optionsFind ??= new TreeListOptionsFind(); set => _optionsFind = value; }
        public event CustomRowFilterEventHandler CustomRowFilter;
        public DevExpress.XtraTreeList.Nodes.TreeListNode FindNode(Delegate p0) => default;
        public DevExpress.XtraTreeList.Nodes.TreeListNode MoveFirst() => default;
        public void BeginUnboundLoad() { }
        public void ClearNodes() { }
        public void ExpandToLevel(int p0) { }
        public void EndUnboundLoad() { }
        public DevExpress.XtraTreeList.Nodes.TreeListNode AppendNode(object[] p0, object p1) => default;
        public TreeList() { }
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        private TreeListOptionsView _optionsView;
        public TreeListOptionsView OptionsView { get => _optionsView ??= new TreeListOptionsView(); set => _optionsView = value; }
        public int TreeLevelWidth { get; set; }
        public TreeListHitInfo CalcHitInfo(Point p0) => default;
        public event EventHandler CustomDrawNodeCell;
        public string ChildListFieldName { get; set; }
        public string CheckBoxFieldName { get; set; }
        public string KeyFieldName { get; set; }
        public event CustomDrawNodeCheckBoxEventHandler CustomDrawNodeCheckBox;
        private TreeListOptionsSelection _optionsSelection;
        public TreeListOptionsSelection OptionsSelection { get => _optionsSelection ??= new TreeListOptionsSelection(); set => _optionsSelection = value; }
        public event CalcNodeDragImageIndexEventHandler CalcNodeDragImageIndex;
        public event NodeChangedEventHandler NodeChanged;
        public object GetDataRecordByNode(DevExpress.XtraTreeList.Nodes.TreeListNode p0) => default;
    }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; }
        public bool AutoPopulateColumns { get; set; }
        public TreeListEditingMode EditingMode { get; set; }
    }

    public class TreeListOptionsDragAndDrop
    {
        public DragNodesMode DragNodesMode { get; set; }
        public DropNodesMode DropNodesMode { get; set; }
        public bool AcceptOuterNodes { get; set; }
        public bool CanCloneNodesOnDrop { get; set; }
    }

    public class TreeListOptionsFind
    {
        public bool AllowFindPanel { get; set; }
        public bool AlwaysVisible { get; set; }
        public FindMode FindMode { get; set; }
        public string FindFilterColumns { get; set; }
        public bool ShowClearButton { get; set; }
        public bool ShowCloseButton { get; set; }
        public string FindNullPrompt { get; set; }
        public bool HighlightFindResults { get; set; }
        public int FindDelay { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public bool MultiSelect { get; set; }
    }

    public class TreeListOptionsView
    {
        public bool AllowGlyphSkinning { get; set; }
        public TreeListBestFitMode BestFitMode { get; set; }
        public DefaultNodeCheckBoxStyle CheckBoxStyle { get; set; }
        public NodeCheckBoxStyle RootCheckBoxStyle { get; set; }
        public bool ShowFirstLines { get; set; }
        public bool ShowIndentAsRowStyle { get; set; }
        public bool ShowVertLines { get; set; }
    }

}
