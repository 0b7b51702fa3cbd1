// Stand-in for DevExpress (DevExpress.Utils.Behaviors): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils.Behaviors
{
    public class BehaviorManager : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public BehaviorManager() { }
        public BehaviorManager(System.ComponentModel.IContainer p0) { }
        public void SetBehaviors(object p0, Behavior[] p1) { }
    }

}
