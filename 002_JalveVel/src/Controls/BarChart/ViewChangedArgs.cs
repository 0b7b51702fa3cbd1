using System;

namespace JalveVel.Controls.BarChart
{
    public delegate void ViewChangedHandler(object sender, ViewChangedArgs e);

    /// <summary>The chart's view after a zoom or scroll: the bars shown (StartBar to EndBar, both shown) out of FirstBar..LastBar.</summary>
    public class ViewChangedArgs : EventArgs
    {
        public ViewChangedArgs(int startBar, int endBar, int firstBar, int lastBar)
        {
            StartBar = startBar;
            EndBar = endBar;
            FirstBar = firstBar;
            LastBar = lastBar;
        }

        public int StartBar { get; }
        public int EndBar { get; }
        public int FirstBar { get; }
        public int LastBar { get; }
    }
}
