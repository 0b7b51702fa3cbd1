using System;

namespace JalveVel.Edge.DataProviders
{
    /// <summary>
    /// One price bar as a provider returns it.
    /// </summary>
    public class PriceData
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
