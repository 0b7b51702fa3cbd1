// Stand-in for DevExpress (DevExpress.XtraTreeList): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTreeList
{
    public class AfterDragNodeEventArgs : EventArgs
    {

    }

    public delegate void AfterDragNodeEventHandler(object sender, AfterDragNodeEventArgs e);

    public class AfterDropNodeEventArgs : EventArgs
    {
        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; set; }
        public bool IsCopy { get; set; }
    }

    public delegate void AfterDropNodeEventHandler(object sender, AfterDropNodeEventArgs e);

    public class BeforeDragNodeEventArgs : EventArgs
    {
        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; set; }
        public bool CanDrag { get; set; }
    }

    public delegate void BeforeDragNodeEventHandler(object sender, BeforeDragNodeEventArgs e);

    public class BeforeDropNodeEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
        public DevExpress.XtraTreeList.Nodes.TreeListNode DestinationNode { get; set; }
        public DevExpress.XtraTreeList.Nodes.TreeListNode SourceNode { get; set; }
    }

    public delegate void BeforeDropNodeEventHandler(object sender, BeforeDropNodeEventArgs e);

    public class BeforeFocusNodeEventArgs : EventArgs
    {
        /// <summary>
        /// CanFocus starts false here unless the raiser sets it, whereas DevExpress's arguments
        /// start with focus allowed.
        /// </summary>
        public bool CanFocus { get; set; }
        public DevExpress.XtraTreeList.Nodes.TreeListNode OldNode { get; set; }
        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; set; }
    }

    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);

    public class CalcNodeDragImageIndexEventArgs : EventArgs
    {
        public int ImageIndex { get; set; }
        public DragEventArgs DragArgs { get; set; }
    }

    public class CustomDrawNodeCheckBoxEventArgs : EventArgs
    {
        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; set; }
        public Graphics Graphics { get; set; }
        public Rectangle Bounds { get; set; }
        private DevExpress.Utils.Drawing.GraphicsCache _cache;
        /// <summary>
        /// When no cache is set, a new one is made on first read, whereas DevExpress's arguments
        /// carry the cache of the paint in progress.
        /// </summary>
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get => _cache ??= new DevExpress.Utils.Drawing.GraphicsCache(); set => _cache = value; }
        public bool Handled { get; set; }
    }

    public class CustomRowFilterEventArgs : EventArgs
    {
        public bool Visible { get; set; }
        public bool Handled { get; set; }
        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; set; }
    }

    public delegate void CustomRowFilterEventHandler(object sender, CustomRowFilterEventArgs e);

    public class CustomizeNewNodeFromOuterDataEventArgs : EventArgs
    {
        public DevExpress.XtraTreeList.Nodes.TreeListNode SourceNode { get; set; }
        public DevExpress.XtraTreeList.Nodes.TreeListNode DestinationNode { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void CustomizeNewNodeFromOuterDataEventHandler(object sender, CustomizeNewNodeFromOuterDataEventArgs e);

    /// <summary>Where a drag over a tree list would drop: the dragged and target nodes and the drop position (the top
    /// quarter of the target row puts the node before it, the bottom quarter after it, the rest as its child).</summary>
    public class DXDragEventArgs
    {
        public DXDragEventArgs() { }

        public DXDragEventArgs(DragEventArgs e, TreeList treeList)
        {
            Node = e?.Data?.GetData(typeof(DevExpress.XtraTreeList.Nodes.TreeListNode)) as DevExpress.XtraTreeList.Nodes.TreeListNode;
            if (e == null || treeList == null)
                return;
            Point point = treeList.PointToClient(new Point(e.X, e.Y));
            TargetNode = treeList.GetNodeAt(point) as DevExpress.XtraTreeList.Nodes.TreeListNode;
            if (TargetNode == null)
            {
                DragInsertPosition = DragInsertPosition.None;
                return;
            }
            Rectangle bounds = TargetNode.Bounds;
            int quarter = Math.Max(1, bounds.Height / 4);
            DragInsertPosition = point.Y < bounds.Top + quarter ? DragInsertPosition.Before : point.Y >= bounds.Bottom - quarter ? DragInsertPosition.After : DragInsertPosition.AsChild;
        }

        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; set; }
        public DevExpress.XtraTreeList.Nodes.TreeListNode TargetNode { get; set; }
        public DragInsertPosition DragInsertPosition { get; set; }
    }

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; set; }
        public DevExpress.XtraTreeList.Nodes.TreeListNode OldNode { get; set; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class NodeChangedEventArgs : NodeEventArgs
    {
        public NodeChangeTypeEnum ChangeType { get; set; }
    }

    public class NodeEventArgs : EventArgs
    {
        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; set; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public Point Point { get; set; }
        private DevExpress.Utils.Menu.DXPopupMenu _menu;
        public DevExpress.Utils.Menu.DXPopupMenu Menu { get => _menu ??= new DevExpress.Utils.Menu.DXPopupMenu(); set => _menu = value; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public delegate void CalcNodeDragImageIndexEventHandler(object sender, CalcNodeDragImageIndexEventArgs e);

    public delegate void CustomDrawNodeCheckBoxEventHandler(object sender, CustomDrawNodeCheckBoxEventArgs e);

    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; set; }
        public DevExpress.XtraTreeList.Columns.TreeListColumn Column { get; set; }
        private DevExpress.Utils.AppearanceObject _appearance;
        public DevExpress.Utils.AppearanceObject Appearance { get => _appearance ??= new DevExpress.Utils.AppearanceObject(); set => _appearance = value; }
        public Rectangle Bounds { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public delegate void NodeChangedEventHandler(object sender, NodeChangedEventArgs e);

}
