namespace JalveVel.Controls
{
    /// <summary>A chart script file whose compiled library is missing or stale, and why.</summary>
    internal sealed class ChartScriptRebuildItem
    {
        public string Name { get; set; }
        public string XmlPath { get; set; }
        public string DllPath { get; set; }
        public int ScriptCount { get; set; }
        public string Reason { get; set; }
    }
}
