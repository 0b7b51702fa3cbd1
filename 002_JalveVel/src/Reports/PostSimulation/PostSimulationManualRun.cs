using System.Collections.Generic;
using System.Windows.Forms;
using SpreadsheetGear;

namespace JalveVel.Reports.PostSimulation
{
    /// <summary>
    /// Runs the post-simulation actions on a trade simulation report open in a workbook viewer.
    /// </summary>
    public static class PostSimulationManualRun
    {
        /// <summary>Whether the workbook is a simulation report and an action is enabled.</summary>
        public static bool CanRun(IWorkbook workbook)
        {
            return workbook?.Worksheets["Trade List"] != null
                && workbook.Worksheets[TSSimulationSettingsWrapper.WorksheetName] != null
                && PostSimulationSteps.Load().AnyEnabled;
        }

        public static void Run(IWorkbook workbook, Control owner)
        {
            if (!CanRun(workbook))
                return;
            TradeSimulationSettings settings = new TSSimulationSettingsWrapper(workbook.Worksheets[TSSimulationSettingsWrapper.WorksheetName]).ReadSettings();
            PostSimulationRunner.Run(new PostSimulationContext(new List<TradeListItem>(), workbook, workbook.FullName, settings, owner));
        }
    }
}
