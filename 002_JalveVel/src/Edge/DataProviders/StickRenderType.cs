namespace JalveVel.Edge.DataProviders
{
    /// <summary>How stick outputs (STICKLINE, VOLSTICK) are drawn: one stick per bar apart, or joined into a filled shape.</summary>
    public enum StickRenderType
    {
        Separate,
        Joined
    }
}
