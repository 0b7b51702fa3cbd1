// Stand-in for DevExpress (DevExpress.XtraTreeList.BehaviorSource): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTreeList.BehaviorSource
{
    public class StubGlyphBehaviorSourceForTreeListColumn
    {

    }

}
