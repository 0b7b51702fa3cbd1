namespace JalveVel.Reports.Stop
{
    /// <summary>
    /// Which exit a stop script is chosen for: the loss limit (Stop, also called Protective) or
    /// the profit limit (Target, also called Profit).
    /// </summary>
    public enum StopSide
    {
        Stop,
        Target,
        Protective = Stop,
        Profit = Target
    }
}
