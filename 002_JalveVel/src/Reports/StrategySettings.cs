using System;

namespace JalveVel.Reports
{
    /// <summary>
    /// The settings a Strategy runs with; each kind of strategy has its own subclass.
    /// </summary>
    [Serializable]
    public class StrategySettings
    {
    }
}
