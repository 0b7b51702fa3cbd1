// Stand-in for DevExpress (DevExpress.Utils.Behaviors): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils.Behaviors
{
    public class BehaviorManager : System.ComponentModel.Component
    {
        public BehaviorManager() { }
        public BehaviorManager(System.ComponentModel.IContainer p0) { }
        public void SetBehaviors(object p0, Behavior[] p1) { }
    }

}
