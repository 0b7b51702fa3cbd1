using JalveVel.Controls;
using JalveVel.Core;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Reports;
using SpreadsheetGear;

namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// Gives the engine's data hooks (FormulaBase.DataHooks) the program's sources of that data:
    /// earnings dates from the end-of-day data server, index membership and major-exchange listing
    /// from the Norgate data API, workbook look-ups from the report workbooks. Set when the main
    /// window opens.
    /// </summary>
    internal static class ScriptDataHooks
    {
        public static void Set()
        {
            FormulaBase.EarningsDatesHook = dp => new EREODPriceDataProvider().GetEarningsDates(dp?.GetStringData("Code"));
            FormulaBase.IndexConstituentHook = (dp, index) => NorgateApiHelper.GetIndexConstituentTimeSeries(dp.GetStringData("Code"), index, datesOf(dp));
            FormulaBase.MajorExchangeListedHook = dp => NorgateApiHelper.GetMajorExchangeListedTimeSeries(dp.GetStringData("Code"), datesOf(dp));
            FormulaBase.WorkbookDataHook = workbookData;
        }

        private static DateTime[] datesOf(IDataProvider dp) => (dp["DATE"] ?? new double[0]).Select(DateTime.FromOADate).ToArray();

        // A sheet of the active workbook of the Reports Viewer, or of the named file (in the
        // reports folder unless the name is a full path): the symbol's row (the first whose first
        // cell is the symbol; the active row when no symbol is given) under the header row's dates,
        // each bar taking the value of its date's column.
        private static double[] workbookData(IDataProvider dp, string file, string sheetName, string symbol)
        {
            IWorkbookViewer viewer = file == null ? ReportsViewerUserControl.Instance.GetActiveWorkbookViewer() : null;
            IWorkbook workbook = file == null ? viewer?.Workbook : ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.UserReportsDir, file));
            IWorksheet sheet = sheetName != null ? workbook?.Worksheets[sheetName] : viewer?.WorkbookView.ActiveWorksheet ?? workbook?.WindowInfo.ActiveWorksheet;
            if (sheet == null)
                return null;
            IRange used = sheet.UsedRange;
            int row = symbol == null ? viewer?.WorkbookView.ActiveCell?.Row ?? -1
                : Enumerable.Range(used.Row + 1, Math.Max(0, used.RowCount - 1))
                    .Where(r => string.Equals(sheet.Cells[r, used.Column].Text.Trim(), symbol, StringComparison.OrdinalIgnoreCase)).DefaultIfEmpty(-1).First();
            if (row < 0)
                return null;
            var columnOfDate = new Dictionary<DateTime, int>();
            for (int c = used.Column + 1; c < used.Column + used.ColumnCount; c++)
            {
                object header = sheet.Cells[used.Row, c].Value;
                if (header is double serial)
                    columnOfDate[workbook.NumberToDateTime(serial).Date] = c;
                else if (DateTime.TryParse(header as string, out DateTime date))
                    columnOfDate[date.Date] = c;
            }
            return datesOf(dp).Select(d => columnOfDate.TryGetValue(d.Date, out int c) && sheet.Cells[row, c].Value is double v ? v : double.NaN).ToArray();
        }
    }
}
