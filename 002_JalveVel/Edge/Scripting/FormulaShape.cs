namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// How the chart draws a DRAWSHAPE marker: on the bars where the series has a value, at that value.
    /// </summary>
    public class FormulaShape
    {
        /// <summary>Bars to shift the marker sideways.</summary>
        public int Offset { get; set; }

        /// <summary>True to draw the marker under the bar, false above it.</summary>
        public bool BelowBar { get; set; }

        public double Size { get; set; }

        /// <summary>The shape's name as the script gives it, for example "Circle" or "ArrowUp".</summary>
        public string Shape { get; set; }

        public double Thickness { get; set; }

        public System.Drawing.Color BorderColor { get; set; }

        public System.Drawing.Color FillColor { get; set; }
    }
}
