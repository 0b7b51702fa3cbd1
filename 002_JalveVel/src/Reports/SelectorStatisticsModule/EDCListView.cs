using JalveVel.Edge;
using SpreadsheetGear;

namespace JalveVel.Reports.SelectorStatisticsModule
{
    /// <summary>
    /// Events as a list workbook: one row an event, its date, symbol and values.
    /// </summary>
    internal static class EDCListView
    {
        public static IWorkbook BuildWorkbookFromEDC(EventDateCollection edc)
        {
            ExcelCreateEntriesExitsListViewTask task = new ExcelCreateEntriesExitsListViewTask { Edc = edc };
            task.TaskStart(null);
            return task.ViewWorkbook;
        }
    }
}
