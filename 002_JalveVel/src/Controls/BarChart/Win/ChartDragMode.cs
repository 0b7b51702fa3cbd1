namespace JalveVel.Controls.BarChart.Win
{
    /// <summary>What dragging the chart with the mouse does: scroll the bars, or scroll them and move the value axis.</summary>
    public enum ChartDragMode
    {
        None,
        Drag,
        DragXandY
    }
}
