// Stand-in for DevExpress (DevExpress.Utils.Behaviors.Common): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils.Behaviors.Common
{
    public class StubGlyphBehavior : DevExpress.Utils.Behaviors.Behavior
    {
        public static DevExpress.Utils.Behaviors.Behavior Create(Type p0, DevExpress.Utils.Drawing.StubGlyphOptions p1, Size p2) => default;
    }

}
