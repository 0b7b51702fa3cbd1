// Stand-in for DevExpress (DevExpress.Utils.Behaviors): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils.Behaviors
{
    public class Behavior
    {

    }

}
