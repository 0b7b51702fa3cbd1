using System;
using System.Collections.Generic;
using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;

namespace JalveVel.Reports
{
    /// <summary>
    /// Last bar values report (the LastBarEvents template family): the "Values" sheet gets one row
    /// a symbol, and under each header cell named ERF_1, ERF_2 ... the value of the script that
    /// cell names on the symbol's last bar at or before the report date. The first data row of the
    /// template (ER_DATA) gives the formats and formulas of every row; ER_DATA and ER_SYMBOL_COL
    /// are widened over the rows written.
    /// </summary>
    internal class ExcelLastBarEventsTask : ExcelTask
    {
        /// <summary>
        /// The symbols of the report; null for the used symbols of the symbol list.
        /// </summary>
        public HashSet<string> InputInclusionSymbols { get; set; }

        public ExcelLastBarEventsTask(IWorkbook templateWorkbook)
            : base(templateWorkbook)
        {
        }

        protected override string DisplayName => "Last Bar Values";

        /// <summary>Off when another report fills its template with this task and saves it itself.</summary>
        internal bool SaveReport { get; set; } = true;

        protected override bool DoExcelTask()
        {
            ReportProgress(0, "Creating Spreadsheet", 0.0);
            IWorksheet valuesSheet = templateWorkbook.Worksheets["Values"];
            IWorksheet infoSheet = templateWorkbook.Worksheets["Template Info"] ?? valuesSheet;

            DateTime reportDate = InputReportDate == DateTime.MinValue ? DateTime.Today : InputReportDate.Date;
            List<string> symbols = (InputInclusionSymbols ?? SymbolList?.GetRuntimeSymbols().RunList ?? new HashSet<string>())
                .OrderBy(s => s, StringComparer.OrdinalIgnoreCase).ToList();

            // Calendar days back enough for the scripts' lookback (5 bars a week), and a week more
            // so the last bar is found over a holiday.
            int lookbackBars = ExcelReportsHelper.GetMaxLookbackBars(infoSheet);
            DataManagerBase dataManager = SymbolList?.GetDataManager() ?? Providers.Instance.GetDefaultProvider()?.DataManager;
            dataManager.StartTime = reportDate.AddDays(-(int)Math.Ceiling(lookbackBars * 7.0 / 5.0) - 7);
            dataManager.EndTime = reportDate;

            // The scripts, by column, in the order of their names' numbers.
            List<KeyValuePair<int, FormulaBase>> columns = ExcelReportsHelper.getScriptColumns(valuesSheet);

            IRange dataRange = ExcelReportsHelper.GetDataFillRange(valuesSheet);
            IRange symbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(valuesSheet);
            int firstRow = dataRange.Row;
            int rowCount = Math.Max(symbols.Count, 1);
            IRange firstDataRow = valuesSheet.Range[firstRow, dataRange.Column, firstRow, dataRange.Column + dataRange.ColumnCount - 1];
            IRange allRows = valuesSheet.Range[firstRow, dataRange.Column, firstRow + rowCount - 1, dataRange.Column + dataRange.ColumnCount - 1];
            ExcelReportsHelper.ClearValues(valuesSheet.Range[firstRow + 1, dataRange.Column, Math.Max(firstRow + 1, dataRange.Row + dataRange.RowCount - 1), dataRange.Column + dataRange.ColumnCount - 1]);
            if (rowCount > 1)
                firstDataRow.Copy(allRows, PasteType.All, PasteOperation.None, false, false);

            IValues cells = (IValues)valuesSheet;
            for (int i = 0; i < symbols.Count; i++)
            {
                ReportProgress(100 * i / symbols.Count, "Symbol: " + symbols[i], 0.0);
                int row = firstRow + i;
                cells.SetText(row, symbolCol.Column, symbols[i]);
                IDataProvider data = dataManager.GetData(symbols[i]);
                int bar = ExcelReportsHelper.lastBarAtOrBefore(data, reportDate);
                foreach (var column in columns)
                    ExcelReportsHelper.setScriptValue(valuesSheet.Cells[row, column.Key], column.Value, data, bar);
            }

            templateWorkbook.Names.Add("ER_DATA", "=" + allRows.GetAddress(true, true, ReferenceStyle.A1, true, null));
            // The symbol column, and the column of the CLOSE script, whole, as the report's readers
            // (Add To Favorites) take them by sheet row.
            templateWorkbook.Names.Add("ER_SYMBOL_COL", "=" + symbolCol.EntireColumn.GetAddress(true, true, ReferenceStyle.A1, true, null));
            IRange closeHeader = ExcelReportsHelper.GetWorksheetHeaderRowRange(valuesSheet)?.Cast<IRange>().FirstOrDefault(c => string.Equals(c.Text?.Trim(), "CLOSE", StringComparison.OrdinalIgnoreCase));
            if (closeHeader != null)
                templateWorkbook.Names.Add("ER_CLOSE_COL", "=" + closeHeader.EntireColumn.GetAddress(true, true, ReferenceStyle.A1, true, null));
            ((ISheet)valuesSheet).Select();
            if (SaveReport)
                ReportFilename = ExcelReportsHelper.SaveExcelReport(templateWorkbook);
            return false;
        }
    }
}
