namespace JalveVel.Controls.BarChart
{
    /// <summary>A value axis of an area: the visible range and the number format of its labels.</summary>
    public class FormulaAxisY
    {
        public string Format { get; set; } = "f2";
        public double MinY { get; set; }
        public double MaxY { get; set; }
    }
}
