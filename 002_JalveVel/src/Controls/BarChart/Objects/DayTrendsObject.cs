/*
 * A chart object that carries two integer trend values, middle term and short term. Description
 * attributes give each property its display label, and the RegObject override returns an empty
 * ObjectInit array rather than null.
 */
namespace JalveVel.Controls.BarChart.Objects
{
    using System.ComponentModel;

    internal class DayTrendsObject : InvisibleObject
    {
        private int middleTermTrend, shortTermTrend;

        [Description("Middle Term Trend")]
        public int MiddleTermTrend
        {
            get
            {
                return this.middleTermTrend;
            }
            set
            {
                middleTermTrend = value;
            }
        }

        [Description("Short Term Trend")]
        public int ShortTermTrend
        {
            get
            {
                return this.shortTermTrend;
            }
            set
            {
                shortTermTrend = value;
            }
        }

        public override ObjectInit[] RegObject() { return new ObjectInit[] { }; }
    }
}
