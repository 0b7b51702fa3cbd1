namespace JalveVel.Controls.BarChart.Win
{
    /// <summary>What dragging with the right button does: nothing, or zoom into the dragged rectangle.</summary>
    public enum MouseZoomMode
    {
        None,
        Rect
    }
}
