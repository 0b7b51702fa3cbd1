using JalveVel.Edge;
using SpreadsheetGear;

namespace JalveVel.Reports
{
    /// <summary>
    /// Events as a grid workbook: one column a date, the date on top and its symbols below.
    /// </summary>
    internal static class EDCGridView
    {
        public static IWorkbook BuildWorkbookFromEDC(EventDateCollection edc)
        {
            ExcelCreateEntriesExitsGridViewTask task = new ExcelCreateEntriesExitsGridViewTask { Edc = edc };
            task.TaskStart(null);
            return task.ViewWorkbook;
        }
    }
}
