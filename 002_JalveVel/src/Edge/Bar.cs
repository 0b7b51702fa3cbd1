using System;

namespace JalveVel.Edge
{
    /// <summary>
    /// One bar of a <see cref="BarSeries"/>: its date, prices, volume and open interest.
    /// </summary>
    public struct Bar
    {
        public DateTime Date { get; set; }
        public double Open { get; set; }
        public double High { get; set; }
        public double Low { get; set; }
        public double Close { get; set; }
        public double Volume { get; set; }
        public double OpenInterest { get; set; }
    }
}
