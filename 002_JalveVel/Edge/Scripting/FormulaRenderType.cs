namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// What the chart draws for an output series. Lines are the default; the drawing functions
    /// (FILLRGN, DRAWSHAPE, DRAWTEXT, ...) and SetAttrs tokens (MONOSTOCK, COLORSTICK, ...) set the others.
    /// </summary>
    public enum FormulaRenderType
    {
        Line,
        Stock,
        FillRegion,
        Shape,
        Text,
        Icon,
        Stick,
        ColorStick,
        VolumeStick,
        Dot
    }
}
