/*
 * Builds a change report from a template workbook. The date span comes from named cells. CLOSE
 * values for up to ten run-list symbols go into the "Close" sheet with one row per symbol and one
 * column per date, and that layout is mirrored onto the "Change" sheet, which is filled with a
 * formula from the subclass. The symbols are then listed on the "Chart" sheet, the chart's series
 * are cleared, and one scatter-lines series is added for each row flagged for inclusion. The order
 * in createExcelWorkbook matters: the Close sheet is filled before the Change sheet copies its
 * dates and symbols, and ConfigureChart removes every series before addIncludedDataSeriesToChart
 * adds new ones.
 */
using Serilog;

using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using SpreadsheetGear.Charts;

using System;
using System.Collections.Generic;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Reports
{
    internal abstract class ExcelChangeTask : ExcelTask
    {
        /// <summary>
        /// Stores the file name returned by the save step in ReportFilename; the method itself
        /// always returns false.
        /// </summary>
        protected override bool DoExcelTask()
        {
            this.ReportFilename = createExcelWorkbook(this.templateWorkbook);
            return false;
        }
        public HashSet<string> inclusionSymbols { get; set; }
        /// <summary>
        /// Receives the Change sheet's first date cell (column B of its date row); the returned
        /// text is written as an R1C1 formula into the first data cell and filled right and down,
        /// so relative references shift for each cell.
        /// </summary>
        public abstract string GetChangeFormula(IRange dateCell);
        public abstract string GetChangeTitle(IRange dateCell);

        internal ExcelChangeTask(IWorkbook templateWorkbook)
            : base(templateWorkbook)
        {
        }

        private string createExcelWorkbook(IWorkbook templateWorkbook)
        {
            this.ReportProgress(0, "Creating Spreadsheet", 0.0);
            IWorksheet paramsSheet = templateWorkbook.Worksheets["Parameters"];
            IWorksheet infoSheet = templateWorkbook.Worksheets["Template Info"];
            HashSet<string> runList = this.SymbolList.GetRuntimeSymbols().RunList;

            // Caps the run list at ten symbols; HashSet order is not defined, so which ten survive
            // depends on the set's enumeration order. With 14 symbols, RemoveRange(10, 4) keeps
            // the first ten enumerated.
            if (runList.Count > 10)
            {
                var runList2 = new List<String>(runList);
                runList2.RemoveRange(10, runList2.Count - 10);
                runList = new HashSet<string>();
                foreach (var symbol in runList2)
                {
                    runList.Add(symbol);
                }
            }

            DateTime startDate = templateWorkbook.NumberToDateTime(Convert.ToDouble(templateWorkbook.Names["ER_SETTING_FROMDATE"].RefersToRange.Value));
            DateTime endDate = templateWorkbook.NumberToDateTime(Convert.ToDouble(templateWorkbook.Names["ER_SETTING_TODATE"].RefersToRange.Value));
            DataManagerBase provider = this.SymbolList.GetDataManager();
            provider.StartTime = startDate;
            provider.EndTime = endDate;
            IWorksheet changeSheet = templateWorkbook.Worksheets["Change"];
            IWorksheet closeSheet = templateWorkbook.Worksheets["Close"];
            // The Close sheet is optional; without it, populatePctChangeSheet does nothing because
            // it checks for null.
            if(closeSheet != null)
            {
                FormulaBase formula = ChartScriptLibrary.GetFormulaByName("CLOSE");
                var closeDateCol = new SimulationDateCollection(startDate, endDate);
                var closeDateCol2 = new SimulationDateCollection(startDate, endDate);
                var events = ExcelReportsHelper.GetEvents(runList, formula, null, provider, closeDateCol, closeDateCol2);
                // A null event result leaves the Close sheet's template contents in place, and the
                // Change sheet is still built from them.
                if (events != null)
                {
                    this.populateSeriesSheetSymbolPerRow(closeSheet, runList, 1, "CLOSE", events);
                }
            }
            this.populatePctChangeSheet(closeSheet, changeSheet);
            
            IWorksheet chartsSheet = templateWorkbook.Worksheets["Chart"];
            this.updateChartSheetSymbols(changeSheet, chartsSheet);
            // Must run before addIncludedDataSeriesToChart, because it deletes every series on the
            // chart.
            this.ConfigureChart(templateWorkbook);
            this.addIncludedDataSeriesToChart(templateWorkbook);
            ExcelReportsHelper.RemoveTemplateInfoSheet(templateWorkbook);
            return ExcelReportsHelper.SaveExcelReport(templateWorkbook);
        }

        /// <summary>
        /// Walks the rows of the Chart sheet's ER_DATA range and adds a series for each row whose
        /// include cell is true; updateChartSheetSymbols writes 1 into every row, so by default all
        /// symbols are charted.
        /// </summary>
        private void addIncludedDataSeriesToChart(IWorkbook templateWorkbook)
        {
            IWorksheet indexChartsSheet = templateWorkbook.Worksheets["Chart"];
            IRange symbolCol = indexChartsSheet.Range["ER_SYMBOL_COL"];
            IRange includedCol = indexChartsSheet.Range["ER_INCLUDEINCHART_COL"];
            IRange dataRange = indexChartsSheet.Range["ER_DATA"];
            IChart chart = indexChartsSheet.Shapes[0].Chart;
            for (int rowOffset = 0; rowOffset < dataRange.RowCount; rowOffset++)
            {
                // Convert.ToBoolean turns 1 into true and 0 into false, and an empty cell gives
                // false.
                bool include = Convert.ToBoolean(dataRange[rowOffset, 0].EntireRow.Intersect(includedCol).Value);
                if (include)
                {
                    string symbol = dataRange[rowOffset, 0].EntireRow.Intersect(symbolCol).Text;
                    ExcelChangeTask.AddDataSeriesToChart(indexChartsSheet, templateWorkbook.Worksheets["Change"], symbol);
                }
            }
        }

        /// <summary>
        /// Mirrors the source sheet's data layout at the same cell addresses on the destination
        /// sheet and registers the workbook names ER_DATA_2, ER_SYMBOL_COL_2 and ER_DATE_ROW_2. It
        /// then copies the date row and symbol column, and SetZeroDate writes the change formula.
        /// Nothing happens when either sheet is null.
        /// </summary>
        private void populatePctChangeSheet(IWorksheet sourceSheet, IWorksheet destSheet)
        {
            if (sourceSheet != null && destSheet != null)
            {
                IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(sourceSheet);
                IRange symbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(sourceSheet);
                IRange dateRow = ExcelReportsHelper.GetWorksheetDateRowRange(sourceSheet);
                dateRow.Intersect(dataFillRange.EntireColumn);
                // Same bounds as the source data range: for example, a Close range of B3:K12 gives
                // B3:K12 on the Change sheet.
                IRange pctDataFillRange = destSheet.Range[dataFillRange.Row,
                    dataFillRange.Column, dataFillRange.Row + dataFillRange.RowCount - 1,
                    dataFillRange.Column + dataFillRange.ColumnCount - 1];

                destSheet.Workbook.Names.Add("ER_DATA_2", "=" +
                    pctDataFillRange.GetAddress(true, true,
                        ReferenceStyle.A1, true, null));
                // Spreads the first cell's content across the mirrored range; SetZeroDate later
                // overwrites it with the change formula.
                pctDataFillRange.FillRight();
                if (pctDataFillRange.RowCount > 1)
                {
                    pctDataFillRange.FillDown();
                }
                IRange pctSymbolCol = destSheet.Range[symbolCol.Row,
                    symbolCol.Column, symbolCol.Row + symbolCol.RowCount - 1,
                    symbolCol.Column + symbolCol.ColumnCount - 1];
                destSheet.Workbook.Names.Add("ER_SYMBOL_COL_2", "=" +
                    pctSymbolCol.GetAddress(true, true,
                        ReferenceStyle.A1, true, null));
                // The date name covers the entire destination row, so the whole source date row
                // can be pasted into it.
                IRange pctDateRow = destSheet.Range[dateRow.Row,
                    dateRow.Column].EntireRow;
                destSheet.Workbook.Names.Add("ER_DATE_ROW_2", "=" +
                    pctDateRow.GetAddress(true, true,
                        ReferenceStyle.A1, true, null));
                dateRow.Copy(pctDateRow, PasteType.All, PasteOperation.None, false, false);
                symbolCol.Copy(pctSymbolCol, PasteType.All, PasteOperation.None, false, false);

                // The row starts in column A, so offset 1 is column B, the first date column
                // written by populateSeriesSheetSymbolPerRow.
                IRange pctDateCell = pctDateRow[0, 1];
                string pctFormula = GetChangeFormula(pctDateCell);
                string pctTitle = GetChangeTitle(pctDateCell);
                SetZeroDate(destSheet, pctDateCell, pctFormula, pctTitle);
            }
        }

        /// <summary>
        /// Writes the formula into the first data cell and fills it across the data range. On the
        /// "Chart" sheet it then moves the category axis crossing to the given date, sets the title
        /// cell and relabels the last point of every series as "name, value". An exception anywhere
        /// in the chart part is swallowed, leaving the formula fill in place and any later chart
        /// steps undone.
        /// </summary>
        public static void SetZeroDate(IWorksheet worksheet, IRange dateCell, string formula, string title)
        {
            IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);
            dataFillRange[0,0].FormulaR1C1 = formula;
            dataFillRange.FillRight();
            if (dataFillRange.RowCount > 1)
            {
                dataFillRange.FillDown();
            }
            IWorksheet chartSheet = worksheet.Workbook.Worksheets["Chart"];
            IChart chart = chartSheet.Shapes[0].Chart;
            try
            {
                // The cast throws when the cell holds text or is empty; the catch below then skips
                // all the chart updates.
                double d = (double)dateCell.Value;
                DateTime date = worksheet.Workbook.NumberToDateTime(d);
                // Turns the workbook serial into an OLE Automation date value, which is then
                // compared with the axis scale limits.
                double s = date.ToOADate();
                IAxis catAxis = chart.Axes[AxisType.Category, AxisGroup.Primary];
                IAxis valAxis = chart.Axes[AxisType.Value, AxisGroup.Primary];

                // With min 45000 and max 45100, s = 45100 gives CrossesAt 45101, s = 45050 gives
                // 45050, and s = 45200 leaves the crossing unchanged.
                if (s == catAxis.MaximumScale)
                {
                    catAxis.CrossesAt = catAxis.MaximumScale + 1;
                }
                else if (catAxis.MinimumScale <= s && s <= catAxis.MaximumScale)
                {
                    catAxis.CrossesAt = s;
                }
                IRange titleCell = ExcelReportsHelper.GetFirstRangeWithNamePrefix(chartSheet, "ER_CHART_SHEET_TITLE");
                if (titleCell != null)
                {
                    titleCell.Value = title;
                }
                for (int i = 0; i < chart.SeriesCollection.Count; i++)
                {
                    ISeries series = chart.SeriesCollection[i];
                    // The last point carries the label; a series with no points gives -1, the
                    // indexer throws, and the catch ends the loop, so later series stay
                    // unlabelled.
                    int index = series.Points.Count - 1;
                    series.Points[index].HasDataLabel = false;
                    series.Points[index].HasDataLabel = true;
                    series.Points[index].DataLabel.ShowValue = true;
                    series.Points[index].DataLabel.Position = DataLabelPosition.Right;
                    string label = series.Points[index].DataLabel.Text;
                    series.Points[index].DataLabel.Text = series.Name + ", " + label;
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Maps a scroll position of 0 to 100 onto a date column within the data columns. With 11
        /// date columns, 25 gives Math.Round(2.5) = 2 because of banker's rounding, and 100 gives
        /// 10. Values outside the range are clamped first.
        /// </summary>
        public static IRange GetDateCellForScrollPercent(IWorksheet worksheet, double scrollPercent)
        {
            IRange dateRowRange = ExcelReportsHelper.GetWorksheetDateRowRange(worksheet);
            IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);
            IRange dateRange = dateRowRange.Intersect(dataFillRange.EntireColumn);
            int colCount = dateRange.ColumnCount;

            // Ensure scrollPercent is within bounds
            scrollPercent = Math.Max(0, Math.Min(100, scrollPercent));

            // Calculate index based on scrollPercent
            int index = (int)Math.Round((scrollPercent / 100) * (colCount - 1));

            return dateRange[0, index];
        }
        /// <summary>
        /// Returns the first cell whose date falls on the same calendar day as date, ignoring the
        /// time; cells that do not hold a number are skipped by the catch, and null is returned
        /// when no day matches.
        /// </summary>
        private static IRange findCellWithDateNearest(IRange range, DateTime date)
        {
            IRange foundCell = null;
            DateTime targetDate = new DateTime();
            foreach (IRange rangeCell in range)
            {
                try
                {
                    double d = (double)rangeCell.Value;
                    targetDate = rangeCell.Worksheet.Workbook.NumberToDateTime(d);
                    if (targetDate.Date == date.Date)
                    {
                        foundCell = rangeCell;
                        break;
                    }
                }
                catch (Exception)
                { }
            }
            return foundCell;
        }

        /// <summary>
        /// Lays events out with one row per symbol and one column per event date. The data range is
        /// resized to events.Count columns and named ER_DATA_{seriesNum}. Each date serial is then
        /// written into the date row and each event value into its symbol's row.
        /// </summary>
        private void populateSeriesSheetSymbolPerRow(IWorksheet worksheet, HashSet<string> runList, int seriesNum, string dataName, EventDateCollection events)
        {
            IRange symbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(worksheet);
            IRange dateRow = ExcelReportsHelper.GetWorksheetDateRowRange(worksheet);
            IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);
            // Takes the top-left of the data range, events.Count columns wide; 30 events give 30
            // columns.
            IRange resizeRange = dataFillRange[0, 0, dataFillRange.RowCount - 1, events.Count - 1];
            ExcelReportsHelper.ClearValues(resizeRange);
            resizeRange.FillRight();
            
            // Rows are the larger of the event maximum and the symbol count; for example, 8
            // symbols and a maximum of 5 give 8 rows.
            int resizeRows = Math.Max(events.GetMaxColEvents(), runList.Count);
            resizeRange = resizeRange[0, 0, resizeRows - 1, events.Count - 1];
            resizeRange.FillDown();
            // seriesNum 1 produces the workbook name ER_DATA_1.
            worksheet.Workbook.Names.Add("ER_DATA_" + seriesNum.ToString(), "=" +
                resizeRange.GetAddress(true, true,
                    ReferenceStyle.A1, true, null));

            dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);
            IRange dates = dateRow.Intersect(dataFillRange.EntireColumn);
            dates.FillRight();
            Dictionary<string, int> symbolColMap = this.addSymbolCol(symbolCol, resizeRange, runList);
            
            // IValues writes raw values by zero-based row and column index; colOffset starts at 1,
            // so dates begin in column B.
            IValues values = (IValues)worksheet;

            int rowCount = 0;
            int colOffset = 1;

            for (int i = 0, n = events.Count; i < n; i++)
            {
                EventDate eventDate = events[i];
                values.SetNumber(dateRow.Row, colOffset, worksheet.Workbook.DateTimeToNumber(eventDate.Date));
                rowCount++;
                foreach (EdgeEvent ev in eventDate)
                {
                    double value = ev.GetEventValue(dataName);
                    // Each event's symbol must be a key written by addSymbolCol, otherwise the
                    // dictionary indexer throws.
                    values.SetNumber(symbolColMap[ev.Symbol], colOffset, value);
                    rowCount++;
                }
                rowCount = 0;
                colOffset++;
            }
        }

        /// <summary>
        /// Writes the symbols down the symbol column from the data range's top row in set order and
        /// maps each symbol to its zero-based row. Progress runs 0, 25, 50, 75 for four symbols. A
        /// HashSet has no duplicates, so Add cannot throw.
        /// </summary>
        private Dictionary<string, int> addSymbolCol(IRange symbolCol, IRange dataFillRange, HashSet<string> symbols)
        {
            Dictionary<string, int> symbolColMap = new Dictionary<string, int>();
            IValues values = (IValues)symbolCol.Worksheet;
            int startRow = dataFillRange.Row;
            int progNum = 0;
            foreach (string symbol in symbols)
            {
                this.ReportProgress((int)(100.0 * progNum / symbols.Count), symbol, 0.0);
                symbolColMap.Add(symbol, startRow);
                values.SetText(startRow, symbolCol.Column, symbol);
                startRow++;
                progNum++;
            }
            return symbolColMap;
        }

        /// <summary>
        /// Copies every symbol from the Change data range into the Chart sheet's rows and flags
        /// each one with 1. The sheet-level ER_DATA name is redefined on each pass, so after the
        /// loop it covers all symbol rows. The first row's formats are then copied onto the
        /// remaining rows.
        /// </summary>
        private void updateChartSheetSymbols(IWorksheet indexSheet, IWorksheet indexChartsSheet)
        {
            IRange indexesRange = ExcelReportsHelper.GetDataFillRange(indexSheet);
            // Column offset -1 widens the range one column to the left of the data range.
            indexesRange = indexesRange[0, -1, indexesRange.RowCount - 1, indexesRange.ColumnCount - 1];
            IRange indexesSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(indexSheet);
            IRange indexesChartsSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(indexChartsSheet);
            IRange indexesChartsDataFillRange = ExcelReportsHelper.GetDataFillRange(indexChartsSheet);
            IRange includedInChartCol = indexChartsSheet.Range["ER_INCLUDEINCHART_COL"];
            int rowOffset = 0;
            int rowOffset2 = 0;
            while (rowOffset < indexesRange.RowCount)
            {
                indexesChartsDataFillRange[rowOffset2, indexesChartsSymbolCol.Column].Value = indexesRange[rowOffset, indexesSymbolCol.Column].Value;
                indexesChartsDataFillRange[rowOffset2, includedInChartCol.Column].Value = 1;
                indexChartsSheet.Names.Add("ER_DATA", "=" +
                    indexesChartsDataFillRange[0, 0, rowOffset2, indexesChartsDataFillRange.Column + indexesChartsDataFillRange.ColumnCount - 1].GetAddress(true, true,
                        ReferenceStyle.A1, true, null));
                rowOffset++;
                rowOffset2++;
            }
            IRange dataRange = indexChartsSheet.Range["ER_DATA"];
            IRange dataRangeFill = dataRange[0, 0, 0, dataRange.ColumnCount - 1];
            // Subtract leaves the rows below the first and is null when ER_DATA has a single row,
            // hence the check.
            IRange dataRangeFill2 = dataRange.Subtract(dataRangeFill);
            if (dataRangeFill2 != null)
            {
                dataRangeFill.Copy(dataRangeFill2, PasteType.Formats, PasteOperation.None, false, false);
            }
        }
        /// <summary>
        /// Puts the legend on the right, sets the category axis units to automatic and names the
        /// Change sheet's date cells ER_SERIES_DATE. It then removes every series and makes the
        /// category axis cross at its minimum, with points placed on the tick marks rather than
        /// between them.
        /// </summary>
        public void ConfigureChart(IWorkbook workbook)
        {
            IChart chart = workbook.Worksheets["Chart"].Shapes[0].Chart;
            chart.Legend.Position = LegendPosition.Right;
            chart.Axes[AxisType.Category, AxisGroup.Primary].MajorUnitIsAuto = true;
            chart.Axes[AxisType.Category, AxisGroup.Primary].MinorUnitIsAuto = true;
            chart.Axes[AxisType.Category, AxisGroup.Primary].BaseUnitIsAuto = true;
            ExcelChangeTask.SetDateRangeName((IWorksheet)this.templateWorkbook.Worksheets["Change"], "ER_SERIES_DATE");

            // Index 0 is deleted each time because the remaining series shift down after each
            // delete.
            while (chart.SeriesCollection.Count > 0)
            {
                chart.SeriesCollection[0].Delete();
            }
            chart.Axes[AxisType.Category, AxisGroup.Primary].AxisBetweenCategories = false;
            chart.Axes[AxisType.Category, AxisGroup.Primary].Crosses = AxisCrosses.Minimum;
        }
        /// <summary>
        /// Compares symbols without regard to case and sets every matching row, not just the first,
        /// to 1 or 0.
        /// </summary>
        public static void SetIncludeInChartForSymbol(IWorksheet indexChartsSheet, string symbol, bool include)
        {
            IRange dataRange = ExcelReportsHelper.GetDataFillRange(indexChartsSheet);
            IRange symbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(indexChartsSheet);
            int includedCol = indexChartsSheet.Range["ER_INCLUDEINCHART_COL"].Column;
            for (int rowOffset = 0; rowOffset < dataRange.RowCount; rowOffset++)
            {
                string tickerHere = dataRange.EntireRow.Intersect(symbolCol)[rowOffset, 0].Text;
                if (String.Compare(symbol, tickerHere, true) == 0)
                {
                    dataRange[rowOffset, includedCol].Value = include ? 1 : 0;
                }
            }
        }

        /// <summary>
        /// Finds the symbol's row with a case-insensitive search and does nothing when it is
        /// absent. Otherwise it adds a scatter-lines series with the data dates as X values and
        /// that row as Y values, and labels the last point "symbol, value". The chart shape is
        /// looked up by the name "Chart".
        /// </summary>
        public static void AddDataSeriesToChart(IWorksheet indexChartsSheet, IWorksheet indexesSheet, string symbol)
        {
            IChart chart = indexChartsSheet.Shapes["Chart"].Chart;
            IRange indexesRange = ExcelReportsHelper.GetDataFillRange(indexesSheet);
            IRange indexesSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(indexesSheet);
            IRange indexesDateRow = ExcelReportsHelper.GetWorksheetDateRowRange(indexesSheet);

            int rowOffset = findSymbolRowOffset(symbol, indexesRange.EntireRow.Intersect(indexesSymbolCol));
            if (rowOffset != -1)
            {
                IRange dates = indexesDateRow.Intersect(indexesRange.EntireColumn);
                IRange data = indexesRange[rowOffset, 0, rowOffset, indexesRange.ColumnCount - 1];
                ISeries series = chart.SeriesCollection.Add();
                series.Name = symbol;
                series.ChartType = ChartType.XYScatterLines;
                series.XValues = dates;
                series.Values = data;
                series.MarkerStyle = MarkerStyle.Automatic;
                int pointIndex = series.Points.Count - 1;
                series.Points[pointIndex].HasDataLabel = true;
                series.Points[pointIndex].DataLabel.Position = DataLabelPosition.Right;
                string l = series.Points[pointIndex].DataLabel.Text;
#pragma warning disable CS8602 // Dereference of a possibly null reference.
                series.Points[pointIndex].DataLabel.Text = series.Name + ", " + l;
#pragma warning restore CS8602 // Dereference of a possibly null reference.
                series.Points[pointIndex].DataLabel.ShowValue = true;
            }
        }
        /// <summary>
        /// Deletes only the first series whose name matches without regard to case; later series
        /// with the same name stay.
        /// </summary>
        public static void RemoveDataSeriesFromChart(IWorksheet indexChartsSheet, string symbol)
        {
            IChart chart = indexChartsSheet.Shapes["Chart"].Chart;
            ISeriesCollection series = chart.SeriesCollection;
            for (int i = 0; i < series.Count; i++)
            {
                ISeries s = series[i];
                if (String.Compare(s.Name, symbol, true) == 0)
                {
                    s.Delete();
                    break;
                }
            }
        }
        /// <summary>
        /// Returns the zero-based row offset of the first case-insensitive match, or -1 when no row
        /// matches.
        /// </summary>
        private static int findSymbolRowOffset(string symbol, IRange symbolDataRange)
        {
            int offset = -1;
            for (int rowOffset = 0; rowOffset < symbolDataRange.RowCount; rowOffset++)
            {
                string symbolHere = symbolDataRange[rowOffset, 0].Text;
                if (String.Compare(symbol, symbolHere, true) == 0)
                {
                    offset = rowOffset;
                    break;
                }
            }
            return offset;
        }
        /// <summary>
        /// Returns the symbol column cells in the column just left of the data range across its
        /// rows, or null when either range is missing.
        /// </summary>
        public static IRange GetSymbolCells(IWorksheet worksheet)
        {
            IRange symbolCells = null;
            IRange symbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(worksheet);
            IRange dataFill = ExcelReportsHelper.GetDataFillRange(worksheet);
            if (symbolCol != null && dataFill != null)
            {
                symbolCells = symbolCol.Intersect(dataFill[0, -1, dataFill.RowCount - 1, -1]);
            }
            return symbolCells;
        }

        /// <summary>
        /// Names the date-row cells above the data columns at workbook level. When the date row
        /// starts in column A and the data starts at column index 1 with 10 columns, offsets 1 to
        /// 10 select B to K.
        /// </summary>
        public static void SetDateRangeName(IWorksheet worksheet, string name)
        {
            IRange dateRow = ExcelReportsHelper.GetWorksheetDateRowRange(worksheet);
            IRange dataFill = ExcelReportsHelper.GetDataFillRange(worksheet);
            if (dateRow != null && dataFill != null)
            {
                IRange seriesDates = dateRow[0, dataFill.Column, 0,
                    dataFill.ColumnCount];
                if (seriesDates != null)
                {
                    worksheet.Workbook.Names.Add(name, "=" + seriesDates.GetAddress(true, true,
                        ReferenceStyle.A1, true, null));
                }
            }
        }
    }
}
