namespace JalveVel.Controls.BarChart.Win
{
    public enum FormulaHitType
    {
        None,
        Cursor,
        AreaKLine,
        AxisX,
        AxisY
    }

    /// <summary>What lies under a point of the chart: the kind of place, the bar and the area.</summary>
    public class FormulaHitInfo
    {
        public FormulaHitType HitType { get; set; }
        public int CursorPos { get; set; } = -1;
        public FormulaArea Area { get; set; }
    }
}
