// Stand-in for DevExpress (DevExpress.XtraTreeList): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTreeList
{
    /// <summary>A tree of nodes with column values, on a Windows Forms tree view: the text of a node is its value in the
    /// first visible column. Unbound nodes come from <see cref="AppendNode"/>; a bound tree builds its nodes from
    /// <see cref="DataSource"/> (children from <see cref="ChildListFieldName"/>, checks from <see cref="CheckBoxFieldName"/>).
    /// Focus changes raise BeforeFocusNode (which can refuse), FocusedNodeChanged and AfterFocusNode; nodes are dragged
    /// and dropped within the tree (or copied from another tree) with the Before/After drag and drop events.</summary>
    public class TreeList : TreeView, System.ComponentModel.ISupportInitialize
    {
        /// <summary>
        /// Empty in this stub, unlike DevExpress, where these calls bracket designer initialization
        /// and hold back setup until EndInit.
        /// </summary>
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }

        private DevExpress.XtraTreeList.Columns.TreeListColumnCollection _columns;
        private DevExpress.XtraTreeList.Nodes.TreeListNodes _nodes;
        private DevExpress.XtraTreeList.Nodes.TreeListNode _focused;
        private object _dataSource;
        private bool _moving;

        public TreeList()
        {
            HideSelection = false;
            AllowDrop = true;
        }

        public DevExpress.XtraTreeList.Columns.TreeListColumnCollection Columns
        {
            get
            {
                if (_columns == null)
                {
                    _columns = new DevExpress.XtraTreeList.Columns.TreeListColumnCollection();
                    _columns.Changed += (s, e) => RefreshNodeTexts(base.Nodes);
                }
                return _columns;
            }
        }

        /// <summary>The top-level nodes.</summary>
        public new DevExpress.XtraTreeList.Nodes.TreeListNodes Nodes => _nodes ??= new DevExpress.XtraTreeList.Nodes.TreeListNodes(base.Nodes);

        /// <summary>The focused (selected) node; setting it raises the focus events.</summary>
        public DevExpress.XtraTreeList.Nodes.TreeListNode FocusedNode
        {
            get => _focused ?? SelectedNode as DevExpress.XtraTreeList.Nodes.TreeListNode;
            set
            {
                if (value == FocusedNode)
                    return;
                SelectedNode = value;
                // Without a window the tree view raises no select events: the focus changes here.
                if (_focused != value && (value == null || SelectedNode == value))
                    ChangeFocus(value);
            }
        }

        /// <summary>The pictures of <see cref="DevExpress.XtraTreeList.Nodes.TreeListNode.StateImageIndex"/>.</summary>
        public DevExpress.Utils.DPIAwareImageCollection StateImageList { get; set; }

        public event BeforeDragNodeEventHandler BeforeDragNode;
        public event AfterDragNodeEventHandler AfterDragNode;
        public event BeforeDropNodeEventHandler BeforeDropNode;
        public event AfterDropNodeEventHandler AfterDropNode;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event NodeEventHandler AfterFocusNode;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event CustomizeNewNodeFromOuterDataEventHandler CustomizeNewNodeFromOuterData;
        public event CustomRowFilterEventHandler CustomRowFilter;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        /// <summary>
        /// This stub never raises CustomDrawNodeCell or CustomDrawNodeCheckBox, unlike DevExpress,
        /// which raises them while painting cells and check boxes.
        /// </summary>
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event CustomDrawNodeCheckBoxEventHandler CustomDrawNodeCheckBox;
        public event CalcNodeDragImageIndexEventHandler CalcNodeDragImageIndex;
        /// <summary>
        /// Only AppendNode (Add) and DeleteNode (Remove) raise NodeChanged here. Unlike DevExpress,
        /// expanding or checking a node, or setting its tag, raises nothing.
        /// </summary>
        public event NodeChangedEventHandler NodeChanged;

        private TreeListOptionsDragAndDrop _optionsDragAndDrop;
        public TreeListOptionsDragAndDrop OptionsDragAndDrop { get => _optionsDragAndDrop ??= new TreeListOptionsDragAndDrop(); set => _optionsDragAndDrop = value; }
        private TreeListOptionsBehavior _optionsBehavior;
        public TreeListOptionsBehavior OptionsBehavior { get => _optionsBehavior ??= new TreeListOptionsBehavior(); set => _optionsBehavior = value; }
        private TreeListOptionsFind _optionsFind;
        public TreeListOptionsFind OptionsFind { get => _optionsFind ??= new TreeListOptionsFind(); set => _optionsFind = value; }
        private TreeListOptionsView _optionsView;
        public TreeListOptionsView OptionsView { get => _optionsView ??= new TreeListOptionsView(this); set => _optionsView = value; }
        private TreeListOptionsSelection _optionsSelection;
        public TreeListOptionsSelection OptionsSelection { get => _optionsSelection ??= new TreeListOptionsSelection(); set => _optionsSelection = value; }
        /// <summary>
        /// Only stored: the tree view keeps its own indent, unlike DevExpress, where this sets the
        /// width of each level.
        /// </summary>
        public int TreeLevelWidth { get; set; }
        public string ChildListFieldName { get; set; }
        public string CheckBoxFieldName { get; set; }
        /// <summary>
        /// ParentFieldName is never read, and KeyFieldName serves only FindNodeByKeyID. Unlike
        /// DevExpress, a flat list with key and parent fields is not built into a hierarchy: every
        /// record becomes a top-level node unless ChildListFieldName supplies children.
        /// </summary>
        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }

        /// <summary>The text of the find filter; nodes stay in the tree, the CustomRowFilter handlers judge them.</summary>
        public string FindFilterText { get; private set; } = string.Empty;

        /// <summary>Sets the find filter text and asks CustomRowFilter about each node: nodes it hides are collapsed away
        /// under their parents (the Windows Forms tree cannot hide a node).</summary>
        public void ApplyFindFilter(string text)
        {
            FindFilterText = text ?? string.Empty;
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in AllNodes())
            {
                CustomRowFilterEventArgs e = new CustomRowFilterEventArgs { Node = node, Visible = true };
                CustomRowFilter?.Invoke(this, e);
                // Unlike DevExpress, the stub does not match FindFilterText against node values
                // itself, ignores Handled, and hides nothing. A node the handlers reject is only
                // greyed and can still be selected.
                node.ForeColor = e.Visible ? ForeColor : SystemColors.GrayText;
            }
        }

        /// <summary>The number of columns the nodes are sorted by (the stand-in never sorts: none).</summary>
        public int SortedColumnCount => Columns.Count(c => c.SortOrder != DevExpress.Data.ColumnSortOrder.None);

        /// <summary>The list the nodes of a bound tree come from; setting it rebuilds the nodes.</summary>
        public object DataSource
        {
            get => _dataSource;
            set
            {
                if (_dataSource is System.ComponentModel.IBindingList oldList)
                    oldList.ListChanged -= DataSource_ListChanged;
                _dataSource = value;
                if (_dataSource is System.ComponentModel.IBindingList newList)
                    newList.ListChanged += DataSource_ListChanged;
                RefreshDataSource();
            }
        }

        private void DataSource_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e) => RefreshDataSource();

        /// <summary>Rebuilds the nodes of a bound tree from its data source, keeping the focused record.</summary>
        public void RefreshDataSource()
        {
            if (_dataSource == null)
                return;
            object focusedRecord = FocusedNode?.DataRecord;
            BeginUpdate();
            try
            {
                ClearNodes();
                System.Collections.IEnumerable list = _dataSource as System.Collections.IEnumerable ?? (_dataSource as System.ComponentModel.IListSource)?.GetList();
                if (list != null)
                    AddRecords(null, list);
            }
            finally
            {
                EndUpdate();
            }
            if (focusedRecord != null)
                FocusedNode = FindNode(n => Equals(n.DataRecord, focusedRecord));
        }

        private void AddRecords(DevExpress.XtraTreeList.Nodes.TreeListNode parent, System.Collections.IEnumerable records)
        {
            foreach (object record in records)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode node = new DevExpress.XtraTreeList.Nodes.TreeListNode { DataRecord = record };
                (parent == null ? base.Nodes : ((TreeNode)parent).Nodes).Add(node);
                RefreshNodeText(node);
                if (!string.IsNullOrEmpty(CheckBoxFieldName) && node.GetValue(CheckBoxFieldName) is bool check)
                    node.Checked = check;
                if (!string.IsNullOrEmpty(ChildListFieldName) && node.GetValue(ChildListFieldName) is System.Collections.IEnumerable children && !(children is string))
                    AddRecords(node, children);
            }
        }

        public object GetDataRecordByNode(DevExpress.XtraTreeList.Nodes.TreeListNode node) => node?.DataRecord;

        /// <summary>Adds a node with those column values under the parent node (at the top level when the parent is null).</summary>
        public DevExpress.XtraTreeList.Nodes.TreeListNode AppendNode(object[] nodeData, object parentNode)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode node = new DevExpress.XtraTreeList.Nodes.TreeListNode(nodeData == null ? null : (object[])nodeData.Clone());
            TreeNodeCollection target = parentNode is TreeNode parent ? parent.Nodes : base.Nodes;
            target.Add(node);
            RefreshNodeText(node);
            NodeChanged?.Invoke(this, new NodeChangedEventArgs { Node = node, ChangeType = NodeChangeTypeEnum.Add });
            return node;
        }

        public void SetNodeIndex(DevExpress.XtraTreeList.Nodes.TreeListNode node, int index)
        {
            if (node == null)
                return;
            TreeNodeCollection siblings = node.Parent?.Nodes ?? base.Nodes;
            int current = siblings.IndexOf(node);
            index = Math.Max(0, Math.Min(index, siblings.Count - 1));
            if (current < 0 || current == index)
                return;
            MoveNode(node, siblings, index);
        }

        public int GetNodeIndex(DevExpress.XtraTreeList.Nodes.TreeListNode node) => node?.Index ?? -1;

        public void DeleteNode(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            if (node == null)
                return;
            bool wasFocused = node == _focused || IsAncestorOf(node, _focused);
            node.Remove();
            if (wasFocused)
                ChangeFocus(SelectedNode as DevExpress.XtraTreeList.Nodes.TreeListNode);
            NodeChanged?.Invoke(this, new NodeChangedEventArgs { Node = node, ChangeType = NodeChangeTypeEnum.Remove });
        }

        public void ClearNodes()
        {
            base.Nodes.Clear();
            if (_focused != null)
                ChangeFocus(null);
        }

        /// <summary>The first node for which the predicate holds, in tree order.</summary>
        public DevExpress.XtraTreeList.Nodes.TreeListNode FindNode(Predicate<DevExpress.XtraTreeList.Nodes.TreeListNode> match) => AllNodes().FirstOrDefault(n => match(n));

        /// <summary>The node whose key field value equals the key (bound trees).</summary>
        public DevExpress.XtraTreeList.Nodes.TreeListNode FindNodeByKeyID(object key) => string.IsNullOrEmpty(KeyFieldName) ? null : FindNode(n => Equals(n.GetValue(KeyFieldName), key));

        /// <summary>Focuses the first node and returns it.</summary>
        public DevExpress.XtraTreeList.Nodes.TreeListNode MoveFirst()
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode first = Nodes.FirstNode;
            if (first != null)
                FocusedNode = first;
            return first;
        }

        public void BeginUnboundLoad() => BeginUpdate();
        public void EndUnboundLoad() => EndUpdate();

        /// <summary>Expands the nodes down to that level (0: the top-level nodes).</summary>
        public void ExpandToLevel(int level)
        {
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in AllNodes())
            {
                if (node.Level <= level)
                    node.Expand();
            }
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            TreeViewHitTestInfo hit = HitTest(point);
            return new TreeListHitInfo { Node = hit.Node as DevExpress.XtraTreeList.Nodes.TreeListNode, MousePoint = point };
        }

        /// <summary>Every node, parents before their children.</summary>
        internal IEnumerable<DevExpress.XtraTreeList.Nodes.TreeListNode> AllNodes() => Walk(base.Nodes);

        private static IEnumerable<DevExpress.XtraTreeList.Nodes.TreeListNode> Walk(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes.Cast<TreeNode>().ToList())
            {
                if (node is DevExpress.XtraTreeList.Nodes.TreeListNode listNode)
                    yield return listNode;
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode child in Walk(node.Nodes))
                    yield return child;
            }
        }

        /// <summary>The index of the column of that field name (or name, or caption) among the columns; -1 when there is none.</summary>
        internal int ColumnIndex(string fieldName)
        {
            for (int i = 0; i < Columns.Count; i++)
            {
                if (Columns[i].FieldName == fieldName)
                    return i;
            }
            for (int i = 0; i < Columns.Count; i++)
            {
                if (Columns[i].Name == fieldName || Columns[i].Caption == fieldName)
                    return i;
            }
            return -1;
        }

        /// <summary>Shows the node's value of the first visible column (the first value when no column shows).</summary>
        internal void RefreshNodeText(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            // Only this one column shows, as the node's text, unlike DevExpress, which draws a
            // cell for each visible column and column headers.
            DevExpress.XtraTreeList.Columns.TreeListColumn display = Columns.Where(c => c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex).FirstOrDefault();
            object value;
            if (node.DataRecord != null)
            {
                string field = display?.FieldName ?? (System.ComponentModel.TypeDescriptor.GetProperties(node.DataRecord)["Name"] != null ? "Name" : null);
                value = field != null ? node.GetValue(field) : node.DataRecord;
            }
            else
            {
                int index = display != null ? Columns.IndexOf(display) : 0;
                value = node[index] ?? node[0];
            }
            string text = value?.ToString() ?? string.Empty;
            if (node.Text != text)
                node.Text = text;
        }

        private void RefreshNodeTexts(TreeNodeCollection nodes)
        {
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in Walk(nodes))
                RefreshNodeText(node);
        }

        private static bool IsAncestorOf(TreeNode ancestor, TreeNode node)
        {
            for (TreeNode n = node?.Parent; n != null; n = n.Parent)
            {
                if (n == ancestor)
                    return true;
            }
            return false;
        }

        private void ChangeFocus(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode old = _focused;
            _focused = node;
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs { Node = node, OldNode = old });
            AfterFocusNode?.Invoke(this, new NodeEventArgs { Node = node });
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            if (e.Cancel || _moving)
                return;
            BeforeFocusNodeEventArgs args = new BeforeFocusNodeEventArgs { Node = e.Node as DevExpress.XtraTreeList.Nodes.TreeListNode, OldNode = _focused, CanFocus = true };
            BeforeFocusNode?.Invoke(this, args);
            e.Cancel = !args.CanFocus;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (_moving)
                return;
            if (e.Node is DevExpress.XtraTreeList.Nodes.TreeListNode node && node != _focused)
                ChangeFocus(node);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            // A bound tree writes the check back to the record.
            if (e.Node is DevExpress.XtraTreeList.Nodes.TreeListNode node && node.DataRecord != null && !string.IsNullOrEmpty(CheckBoxFieldName))
                node.SetValue(CheckBoxFieldName, node.Checked);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A right click focuses the node under the mouse before the menu opens.
            if (e.Button == MouseButtons.Right && GetNodeAt(e.Location) is TreeNode node)
                SelectedNode = node;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right || PopupMenuShowing == null)
                return;
            PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs { Point = e.Location };
            PopupMenuShowing(this, args);
            args.Menu.ShowPopup(this, e.Location);
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            // Only the dragged item goes, even when DragNodesMode is Multiple, since the tree view
            // selects one node at a time. DevExpress drags all selected nodes.
            if (OptionsDragAndDrop.DragNodesMode == DragNodesMode.None || !(e.Item is DevExpress.XtraTreeList.Nodes.TreeListNode node))
                return;
            BeforeDragNodeEventArgs before = new BeforeDragNodeEventArgs { Node = node, CanDrag = true };
            BeforeDragNode?.Invoke(this, before);
            if (!before.CanDrag)
                return;
            DoDragDrop(new DataObject(typeof(DevExpress.XtraTreeList.Nodes.TreeListNode).FullName, node), DragDropEffects.Move | DragDropEffects.Copy);
            AfterDragNode?.Invoke(this, new AfterDragNodeEventArgs());
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            e.Effect = DropEffect(e);
            base.OnDragEnter(e);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            // The default effect comes first; the DragOver handlers may change it.
            e.Effect = DropEffect(e);
            base.OnDragOver(e);
            if (e.Data?.GetDataPresent(typeof(DevExpress.XtraTreeList.Nodes.TreeListNode)) == true)
                CalcNodeDragImageIndex?.Invoke(this, new CalcNodeDragImageIndexEventArgs { ImageIndex = 0, DragArgs = e });
        }

        /// <summary>Moving within the tree; copying with Ctrl held (when nodes may be cloned) or from another tree (when outer nodes are accepted).</summary>
        private DragDropEffects DropEffect(DragEventArgs e)
        {
            if (!(e.Data?.GetData(typeof(DevExpress.XtraTreeList.Nodes.TreeListNode)) is DevExpress.XtraTreeList.Nodes.TreeListNode source))
                return DragDropEffects.None;
            if (source.TreeList != this)
                return OptionsDragAndDrop.AcceptOuterNodes ? DragDropEffects.Copy : DragDropEffects.None;
            bool control = (e.KeyState & 8) != 0;
            return control && OptionsDragAndDrop.CanCloneNodesOnDrop ? DragDropEffects.Copy : DragDropEffects.Move;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            DXDragEventArgs drag = new DXDragEventArgs(e, this);
            DevExpress.XtraTreeList.Nodes.TreeListNode source = drag.Node;
            if (source == null || e.Effect == DragDropEffects.None)
                return;
            DevExpress.XtraTreeList.Nodes.TreeListNode target = drag.TargetNode;
            if (target == source || IsAncestorOf(source, target))
                return;
            BeforeDropNodeEventArgs before = new BeforeDropNodeEventArgs { SourceNode = source, DestinationNode = target };
            BeforeDropNode?.Invoke(this, before);
            if (before.Cancel)
                return;

            // Where the node goes: under the target, or beside it.
            DevExpress.XtraTreeList.Nodes.TreeListNode newParent = drag.DragInsertPosition == DragInsertPosition.AsChild ? target : target?.ParentNode;
            TreeNodeCollection siblings = newParent != null ? ((TreeNode)newParent).Nodes : base.Nodes;
            int index = target == null || drag.DragInsertPosition == DragInsertPosition.AsChild ? siblings.Count : target.Index + (drag.DragInsertPosition == DragInsertPosition.After ? 1 : 0);

            if (e.Effect == DragDropEffects.Copy)
            {
                CustomizeNewNodeFromOuterDataEventArgs customize = new CustomizeNewNodeFromOuterDataEventArgs { SourceNode = source, DestinationNode = newParent };
                CustomizeNewNodeFromOuterData?.Invoke(this, customize);
                if (customize.Handled)
                    return;
                DevExpress.XtraTreeList.Nodes.TreeListNode copy = CloneNode(source);
                siblings.Insert(Math.Min(index, siblings.Count), copy);
                RefreshNodeTexts(((TreeNode)copy).Nodes);
                RefreshNodeText(copy);
                AfterDropNode?.Invoke(this, new AfterDropNodeEventArgs { Node = copy, IsCopy = true });
                return;
            }

            if (source.Parent == newParent && siblings.IndexOf(source) < index)
                index--;
            MoveNode(source, siblings, index);
            AfterDropNode?.Invoke(this, new AfterDropNodeEventArgs { Node = source, IsCopy = false });
        }

        /// <summary>Moves the node into the collection at the index, keeping the focus where it was.</summary>
        private void MoveNode(DevExpress.XtraTreeList.Nodes.TreeListNode node, TreeNodeCollection target, int index)
        {
            TreeNode selected = SelectedNode;
            _moving = true;
            try
            {
                node.Remove();
                target.Insert(Math.Max(0, Math.Min(index, target.Count)), node);
                SelectedNode = selected;
            }
            finally
            {
                _moving = false;
            }
        }

        private static DevExpress.XtraTreeList.Nodes.TreeListNode CloneNode(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode copy = new DevExpress.XtraTreeList.Nodes.TreeListNode((object[])node.Values.Clone()) { DataRecord = node.DataRecord, Tag = node.Tag, Text = node.Text, StateImageIndex = node.StateImageIndex };
            foreach (TreeNode child in ((TreeNode)node).Nodes)
            {
                if (child is DevExpress.XtraTreeList.Nodes.TreeListNode listChild)
                    ((TreeNode)copy).Nodes.Add(CloneNode(listChild));
            }
            return copy;
        }
    }

    /// <summary>
    /// Only stored: the stub offers no in-place editing of values, unlike DevExpress.
    /// AutoPopulateColumns creates no columns from the data source either.
    /// </summary>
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

    /// <summary>
    /// Only stored: this stub never shows a find panel, unlike DevExpress. Filter text comes in
    /// only through ApplyFindFilter.
    /// </summary>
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

    /// <summary>
    /// Only stored: the underlying tree view selects one node at a time, unlike DevExpress with
    /// multiple selection turned on.
    /// </summary>
    public class TreeListOptionsSelection
    {
        public bool MultiSelect { get; set; }
    }

    public class TreeListOptionsView
    {
        private readonly TreeList _owner;
        private DefaultNodeCheckBoxStyle _checkBoxStyle;
        public TreeListOptionsView() { }
        internal TreeListOptionsView(TreeList owner) { _owner = owner; }
        public bool AllowGlyphSkinning { get; set; }
        public TreeListBestFitMode BestFitMode { get; set; }
        /// <summary>Check shows a check box beside each node.</summary>
        public DefaultNodeCheckBoxStyle CheckBoxStyle
        {
            get => _checkBoxStyle;
            set
            {
                _checkBoxStyle = value;
                if (_owner != null)
                    _owner.CheckBoxes = value != DefaultNodeCheckBoxStyle.Default;
            }
        }
        public NodeCheckBoxStyle RootCheckBoxStyle { get; set; }
        public bool ShowFirstLines { get; set; }
        public bool ShowIndentAsRowStyle { get; set; }
        public bool ShowVertLines { get; set; }
    }

}
