using JalveVel.Controls;

namespace JalveVel.Core
{
    /// <summary>The program's one multi-chart (docked beside the reports or in its own window), for whoever must reach it.</summary>
    internal sealed class SecurityChartManager
    {
        private static readonly SecurityChartManager instance = new SecurityChartManager();

        private SecurityChartManager()
        {
        }

        public static SecurityChartManager Instance => instance;

        public IMultipleChart MultipleChartControl { get; set; }
    }
}
