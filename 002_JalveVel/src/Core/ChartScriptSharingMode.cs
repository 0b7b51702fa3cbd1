namespace JalveVel.Core
{
    /// <summary>How a chart that uses a script may pass the script on when it is shared.</summary>
    public enum ChartScriptSharingMode
    {
        /// <summary>The script is sent with the chart and viewers may keep a copy.</summary>
        Embed,

        /// <summary>The script is sent readable; whoever shares the chart can still allow copies.</summary>
        View,

        /// <summary>The script is not sent; viewers who own it see their own version.</summary>
        Ref,

        /// <summary>The script is not sent at all; the shared chart becomes an image.</summary>
        None
    }
}
