using System.Drawing;

namespace JalveVel.Controls.BarChart.Objects
{
    /// <summary>An object that holds values on the chart without drawing anything.</summary>
    public class InvisibleObject : BaseObject
    {
        public override int ControlPointNum => 1;

        public override void Draw(Graphics g)
        {
        }

        public override bool InObject(int X, int Y)
        {
            return false;
        }
    }
}
