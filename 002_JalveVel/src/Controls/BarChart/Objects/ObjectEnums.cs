namespace JalveVel.Controls.BarChart.Objects
{
    /// <summary>Whether an object is drawn with anti-aliasing.</summary>
    public enum ObjectSmoothingMode
    {
        Default,
        AntiAlias
    }

    /// <summary>The price of the bar an object's point keeps to instead of its own Y; None keeps the Y.</summary>
    public enum SnapComponent
    {
        None,
        Open,
        High,
        Low,
        Close
    }

    /// <summary>Where a label sits from the point its stick starts at.</summary>
    public enum StickAlignment
    {
        LeftTop,
        RightTop,
        LeftBottom,
        RightBottom
    }

    /// <summary>How a BrushMapper fills: not at all, one colour, or a gradient to white.</summary>
    public enum BrushMapperStyle
    {
        Invisible,
        Solid,
        Gradient
    }

    public delegate void ObjectEventHandler(object sender, BaseObject Object);
}
