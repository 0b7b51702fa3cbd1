// Stand-in for DevExpress (DevExpress.XtraTreeList.Nodes): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodes : System.Collections.ObjectModel.Collection<TreeListNode>
    {

    }

}
