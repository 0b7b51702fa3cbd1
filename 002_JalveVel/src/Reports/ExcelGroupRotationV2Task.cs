using System;
using System.Collections.Generic;
using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using RunList = System.Collections.Generic.HashSet<string>;

namespace JalveVel.Reports
{
    /// <summary>
    /// Group rotation, second version: the groups (the symbols, e.g. sector funds) are ranked by a
    /// script of the user's choosing (ER_SETTING_SCRIPT on "Template Info") on the report date,
    /// after an optional filter script (ER_SETTING_FILTERSCRIPT: a group stays when its value is
    /// not 0). "Indexes" gets each group's closes over the last ER_SETTING_BARS bars rebased to
    /// 100; "Index Charts" lists the groups by rank with their value, rank and include flag (the
    /// top ER_SETTING_TOPN included), and charts the included ones. Clicking an include cell in
    /// the report adds or removes a group's line (ExcelGroupRotationV2Behavior).
    /// </summary>
    internal class ExcelGroupRotationV2Task : ExcelTask
    {
        public RunList? inclusionSymbols { get; set; }

        internal ExcelGroupRotationV2Task(IWorkbook templateWorkbook) : base(templateWorkbook) { }

        protected override string DisplayName { get { return "Group Rotation"; } }

        protected override bool DoExcelTask()
        {
            ReportFilename = createExcelWorkbook(templateWorkbook);
            return false;
        }

        private string createExcelWorkbook(IWorkbook workbook)
        {
            ReportProgress(0, "Creating Spreadsheet", 0);
            IWorksheet info = workbook.Worksheets["Template Info"];
            string rankScript = ExcelReportsHelper.TryGetNamedRange(info, "ER_SETTING_SCRIPT")?.Text?.Trim();
            string filterScript = ExcelReportsHelper.TryGetNamedRange(info, "ER_SETTING_FILTERSCRIPT")?.Text?.Trim();
            int bars = Math.Max(2, intSetting(info, "ER_SETTING_BARS", 60));
            int topN = intSetting(info, "ER_SETTING_TOPN", 5);
            int lookback = ExcelReportsHelper.GetMaxLookbackBars(info);

            DateTime reportDate = InputReportDate == default(DateTime) ? DateTime.Today : InputReportDate.Date;
            RunList symbols = inclusionSymbols ?? SymbolList?.GetRuntimeSymbols().RunList ?? new RunList();
            DataManagerBase dataManager = SymbolList?.GetDataManager() ?? Providers.Instance.GetDefaultProvider()?.DataManager;
            // Calendar days for the index bars and the scripts' lookback, at 5 bars a week, and a
            // week more for holidays.
            dataManager.StartTime = reportDate.AddDays(-(int)Math.Ceiling((bars + lookback) * 7.0 / 5.0) - 7);
            dataManager.EndTime = reportDate;

            var groups = new List<(string Symbol, double Value, IDataProvider Data, int Bar)>();
            int done = 0;
            foreach (string symbol in symbols.OrderBy(s => s, StringComparer.OrdinalIgnoreCase))
            {
                ReportProgress(80 * done++ / Math.Max(1, symbols.Count), "Ranking: " + symbol, 0);
                IDataProvider data = dataManager.GetData(symbol);
                int bar = ExcelReportsHelper.lastBarAtOrBefore(data, reportDate);
                if (bar < 0)
                    continue;
                if (!string.IsNullOrEmpty(filterScript) && scriptValue(filterScript, data, bar) == 0)
                    continue;
                double value = scriptValue(rankScript, data, bar);
                if (!double.IsNaN(value))
                    groups.Add((symbol, value, data, bar));
            }
            groups = groups.OrderByDescending(g => g.Value).ToList();

            IWorksheet indexesSheet = workbook.Worksheets["Indexes"];
            IWorksheet chartsSheet = workbook.Worksheets["Index Charts"];
            fillIndexes(indexesSheet, groups, bars);
            fillRanks(chartsSheet, groups, topN);

            ReportProgress(90, "Charting", 0);
            // The template's chart starts empty of series.
            SpreadsheetGear.Charts.IChart chart = chartsSheet.Shapes["Chart"].Chart;
            while (chart.SeriesCollection.Count > 0)
                chart.SeriesCollection[0].Delete();
            foreach (var group in groups.Take(topN))
                AddSeries(chartsSheet, indexesSheet, group.Symbol);

            ((ISheet)chartsSheet).Select();
            return ExcelReportsHelper.SaveExcelReport(workbook);
        }

        // The dates of the last bars bars of every group across the date row, each group's closes
        // on them rebased to 100 at the first (blank where a group has no bar on the date).
        private static void fillIndexes(IWorksheet sheet, List<(string Symbol, double Value, IDataProvider Data, int Bar)> groups, int bars)
        {
            IRange data = ExcelReportsHelper.GetDataFillRange(sheet);
            IRange symbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(sheet);
            IRange dateRow = ExcelReportsHelper.GetWorksheetDateRowRange(sheet);
            var dates = new SortedSet<double>();
            foreach (var group in groups)
            {
                double[] barDates = group.Data["DATE"];
                for (int i = Math.Max(0, group.Bar - bars + 1); i <= group.Bar; i++)
                    dates.Add(Math.Floor(barDates[i]));
            }
            List<double> dateList = dates.Skip(Math.Max(0, dates.Count - bars)).ToList();
            int firstCol = data.Column;
            IValues cells = (IValues)sheet;
            for (int c = 0; c < dateList.Count; c++)
                sheet.Cells[dateRow.Row, firstCol + c].Value = DateTime.FromOADate(dateList[c]);
            int rows = Math.Max(1, groups.Count);
            int cols = Math.Max(1, dateList.Count);
            for (int r = 0; r < groups.Count; r++)
            {
                int row = data.Row + r;
                cells.SetText(row, symbolCol.Column, groups[r].Symbol);
                double[] barDates = groups[r].Data["DATE"];
                double[] closes = groups[r].Data["CLOSE"];
                var closeOf = new Dictionary<double, double>();
                for (int i = 0; i <= groups[r].Bar; i++)
                    closeOf[Math.Floor(barDates[i])] = closes[i];
                double? first = null;
                for (int c = 0; c < dateList.Count; c++)
                {
                    if (!closeOf.TryGetValue(dateList[c], out double close) || double.IsNaN(close))
                        continue;
                    first = first ?? close;
                    if (first != 0)
                        cells.SetNumber(row, firstCol + c, 100.0 * close / first.Value);
                }
            }
            sheet.Names.Add("ER_DATA", "=" + sheet.Range[data.Row, firstCol, data.Row + rows - 1, firstCol + cols - 1].GetAddress(true, true, ReferenceStyle.A1, true, null));
            sheet.Names.Add("ER_SYMBOL_COL", "=" + sheet.Range[data.Row, symbolCol.Column, data.Row + rows - 1, symbolCol.Column].GetAddress(true, true, ReferenceStyle.A1, true, null));
            sheet.Names.Add("ER_DATE_ROW", "=" + sheet.Range[dateRow.Row, firstCol, dateRow.Row, firstCol + cols - 1].GetAddress(true, true, ReferenceStyle.A1, true, null));
        }

        // One row a group in rank order: symbol, script value, rank, include flag (1 for the top
        // topN). The first data row of the template gives the formats.
        private static void fillRanks(IWorksheet sheet, List<(string Symbol, double Value, IDataProvider Data, int Bar)> groups, int topN)
        {
            IRange data = ExcelReportsHelper.GetDataFillRange(sheet);
            IRange symbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(sheet);
            IRange includeCol = ExcelReportsHelper.TryGetNamedRange(sheet, "ER_INCLUDEINCHARTS_COL");
            int rows = Math.Max(1, groups.Count);
            IRange firstRow = sheet.Range[data.Row, data.Column, data.Row, data.Column + data.ColumnCount - 1];
            IRange allRows = sheet.Range[data.Row, data.Column, data.Row + rows - 1, data.Column + data.ColumnCount - 1];
            if (rows > 1)
                firstRow.Copy(allRows, PasteType.Formats, PasteOperation.None, false, false);
            IValues cells = (IValues)sheet;
            for (int r = 0; r < groups.Count; r++)
            {
                int row = data.Row + r;
                cells.SetText(row, symbolCol.Column, groups[r].Symbol);
                cells.SetNumber(row, symbolCol.Column + 1, groups[r].Value);
                cells.SetNumber(row, symbolCol.Column + 2, r + 1);
                cells.SetNumber(row, includeCol.Column, r < topN ? 1 : 0);
            }
            sheet.Names.Add("ER_DATA", "=" + allRows.GetAddress(true, true, ReferenceStyle.A1, true, null));
            sheet.Names.Add("ER_SYMBOL_COL", "=" + sheet.Range[data.Row, symbolCol.Column, data.Row + rows - 1, symbolCol.Column].GetAddress(true, true, ReferenceStyle.A1, true, null));
            sheet.Names.Add("ER_INCLUDEINCHARTS_COL", "=" + sheet.Range[data.Row, includeCol.Column, data.Row + rows - 1, includeCol.Column].GetAddress(true, true, ReferenceStyle.A1, true, null));
        }

        private static double scriptValue(string script, IDataProvider data, int bar)
        {
            FormulaBase formula = string.IsNullOrEmpty(script) ? null : ChartScriptLibrary.GetFormulaByName(script);
            FormulaData output = formula?.GetFormulaData(data, script);
            return (object)output == null ? double.NaN : output[bar];
        }

        private static int intSetting(IWorksheet sheet, string name, int fallback)
        {
            IRange range = ExcelReportsHelper.TryGetNamedRange(sheet, name);
            return range?.Value is double number ? (int)number : fallback;
        }

        /// <summary>
        /// Adds the group's line of the Indexes sheet to the chart of the Index Charts sheet.
        /// </summary>
        public static void AddSeries(IWorksheet indexChartsSheet, IWorksheet indexesSheet, string symbol)
        {
            ExcelChangeTask.AddDataSeriesToChart(indexChartsSheet, indexesSheet, symbol);
        }

        /// <summary>
        /// Takes the group's line off the chart of the Index Charts sheet.
        /// </summary>
        public static void RemoveSeries(IWorksheet indexChartsSheet, IWorksheet indexesSheet, string symbol)
        {
            ExcelChangeTask.RemoveDataSeriesFromChart(indexChartsSheet, symbol);
        }
    }
}
