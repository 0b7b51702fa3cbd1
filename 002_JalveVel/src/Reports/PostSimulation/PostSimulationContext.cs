using System.Collections.Generic;
using System.Windows.Forms;
using SpreadsheetGear;

namespace JalveVel.Reports.PostSimulation
{
    /// <summary>
    /// What the post-simulation actions work on: a simulation's trades, its workbook and the file
    /// it was saved to, its settings, and the control that owns any message shown.
    /// </summary>
    public class PostSimulationContext
    {
        public PostSimulationContext(List<TradeListItem> trades, IWorkbook workbook, string reportFilename, TradeSimulationSettings settings, Control owner)
        {
            Trades = trades;
            Workbook = workbook;
            ReportFilename = reportFilename;
            Settings = settings;
            Owner = owner;
        }

        public List<TradeListItem> Trades { get; }

        public IWorkbook Workbook { get; }

        public string ReportFilename { get; }

        public TradeSimulationSettings Settings { get; }

        public Control Owner { get; }
    }
}
