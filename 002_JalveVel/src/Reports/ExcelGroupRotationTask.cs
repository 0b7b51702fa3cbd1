/*
 * Builds a group-rotation Excel report from a template workbook by filling a chain of worksheets,
 * each derived from the one before it. Values holds each symbol's percent change per date.
 * PercentRank ranks each value within its date column, and AverageRank averages those ranks over a
 * window of neighbouring columns. RankChange and RankAcceleration take first and second
 * differences between neighbouring columns. Each derived sheet copies the symbol, name and date
 * layout of its source, fills in R1C1 formulas that read the source sheet at the same cell,
 * recalculates, then freezes the results as values and sorts its rows. The Dashboard then lists
 * top and bottom symbols read from AverageRank's first three date columns, so the sheets must be
 * built in the order createExcelWorkbook uses.
 */
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using SortOrder = SpreadsheetGear.SortOrder;

using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using RunList = System.Collections.Generic.HashSet<string>;

namespace JalveVel.Reports
{
    /// <summary>
    /// The template workbook must supply the Parameters, Values, PercentRank, AverageRank,
    /// RankChange, RankAcceleration and Dashboard worksheets, plus the named cells this class reads
    /// and writes.
    /// </summary>
    internal class ExcelGroupRotationTask : ExcelTask
    {
        /// <summary>
        /// Passed to ExcelReportsHelper.GetEvents together with the percent-change formula; it may
        /// stay null.
        /// </summary>
        public RunList? inclusionSymbols { get; set; }
        /// <summary>
        /// Offset of the first date column inside each data block; offsets 0 and 1 hold the symbol
        /// and its series name, as written by addSymbolCol and copied by
        /// copySymbolsAndDatesAndPrepareFormats.
        /// </summary>
        private int dateStartCol = 2;

        internal ExcelGroupRotationTask(IWorkbook templateWorkbook) : base(templateWorkbook) { }
        protected override string DisplayName { get { return "Excel Report"; } }
        /// <summary>
        /// Builds and saves the whole report, stores the saved file's name in ReportFilename, and
        /// returns false on every path that completes.
        /// </summary>
        protected override bool DoExcelTask()
        {
            ReportFilename = createExcelWorkbook(templateWorkbook);
            return false;
        }
        string createExcelWorkbook(IWorkbook templateWorkbook)
        {
            ReportProgress(0, "Creating Spreadsheet", 0);

            // The Parameters sheet is only used to look up the ranking-function range below; the
            // two period settings come from workbook-level names.
            var parameters = templateWorkbook.Worksheets["Parameters"];
            var pctChgPeriodRange = templateWorkbook.Names["ER_SETTING_PCTCHG_PERIOD"].RefersToRange;
            var rankAvgPeriodRange = templateWorkbook.Names["ER_SETTING_RANKAVG_PERIOD"].RefersToRange;

            // Read out the settings for testing:
            int pctChgPeriod = Convert.ToInt32(pctChgPeriodRange.Value);
            int rankAvgPeriod = Convert.ToInt32(rankAvgPeriodRange.Value);
            // Clamped to at least 1 because the AverageRank formula spans RC:RC[rankAvgPeriod-1];
            // a value of 0 would turn that into RC:RC[-1].
            if (rankAvgPeriod <= 0)
            {
                rankAvgPeriod = 1;
            }

            // Create time series:
            int testingPeriod = pctChgPeriod;
            DateTime endDate = DateTime.Today;
            // A default (unset) InputReportDate means the report runs up to today.
            if (this.InputReportDate != default(DateTime))
            {
                endDate = this.InputReportDate;
            }
            // Integer arithmetic scales the period by 365/252 and adds 10 days, e.g. a period of
            // 20 gives 20*365/252 = 28, plus 10 = 38 days before endDate.
            DateTime beginDate = endDate.AddDays(-(testingPeriod * 365 / 252 + 10));

            // Datespan before padding
            SimulationDateCollection dates = new SimulationDateCollection(beginDate, endDate);
            // Datespan after padding (prime the calculations by a few days):
            SimulationDateCollection paddedDates = new SimulationDateCollection(beginDate, endDate, testingPeriod);

            // Assumes SymbolList has been assigned before the task runs.
            var dataManager = this.SymbolList!.GetDataManager();
            dataManager.IsBarSeriesCachingEnabled = true;
            dataManager.IsDataProviderCachingEnabled = true;
            // The data manager loads the padded span so the percent-change formula has history for
            // the earliest dates of the unpadded span.
            dataManager.StartTime = paddedDates.First;
            dataManager.EndTime = paddedDates.Last;

            var runList = this.SymbolList!.GetRuntimeSymbols().RunList;

            var tempRange = ExcelReportsHelper.GetRankingFunctionRange(parameters);

            // Create the output for the "Values" worksheet
            var valuesSheet = templateWorkbook.Worksheets["Values"];
            JalveVel.Edge.Scripting.FormulaBase pctChgFormula = JalveVel.Edge.Scripting.ChartScriptLibrary.GetFormulaByName($"PctChg(C, {pctChgPeriod})");
            // When GetEvents returns null the Values sheet keeps its template contents, but the
            // later sheets are still derived from it.
            Edge.EventDateCollection events = ExcelReportsHelper.GetEvents(inclusionSymbols, pctChgFormula, null, dataManager, dates, paddedDates);
            if (events != null)
            {
                this.updateValuesSheet(valuesSheet, runList, events, dataManager);
            }

            //  Create the output for the "PercentRank" worksheet
            var tempSheet = templateWorkbook.Worksheets["PercentRank"];
            // Each following call reads the sheet produced by the previous one, so this order must
            // be kept.
            updatePercentRankSheet(valuesSheet, tempSheet);

            var finalRankSheet = templateWorkbook.Worksheets["AverageRank"];
            updateAverageRankSheet(tempSheet, finalRankSheet, rankAvgPeriod);

            var rankChangeSheet = templateWorkbook.Worksheets["RankChange"];
            updateRankChangeSheet(finalRankSheet, rankChangeSheet);

            var rankAccelerationSheet = templateWorkbook.Worksheets["RankAcceleration"];
            updateRankAccelerationSheet(rankChangeSheet, rankAccelerationSheet);

            var dashboardSheet = templateWorkbook.Worksheets["Dashboard"];
            // The Dashboard is filled from AverageRank only; its change and acceleration lists are
            // recomputed from AverageRank's first three date columns rather than read from the
            // RankChange or RankAcceleration sheets.
            updateDashboardSheet(finalRankSheet, dashboardSheet, dataManager);

            // Update sheet titles:
            valuesSheet.Cells["ER_WORKSHEET_TITLE"].Value = $"Values of {pctChgPeriod} Day % Change";
            tempSheet.Cells["ER_WORKSHEET_TITLE"].Value = $"Percent Rank of {pctChgPeriod} Day % Change";
            finalRankSheet.Cells["ER_WORKSHEET_TITLE"].Value = $"{rankAvgPeriod} Day Average Percent Rank\n\r{pctChgPeriod} Day % Change";
            rankChangeSheet.Cells["ER_WORKSHEET_TITLE"].Value = $"Change in Average Rank from prior day\n\r{pctChgPeriod} Day % Change, {rankAvgPeriod} Day rank average";
            rankAccelerationSheet.Cells["ER_WORKSHEET_TITLE"].Value = $"Acceleration in Rank\n\r{pctChgPeriod} Day % Change, {rankAvgPeriod} Day rank average";
            dashboardSheet.Cells["ER_WORKSHEET_TITLE"].Value = $"Group Rotation Report for {endDate.ToShortDateString()}\n\r{pctChgPeriod} Day % Change, {rankAvgPeriod} Day rank average";

            // Focus on "Dashboard" sheet:
            dashboardSheet.Select();

            // Returns the name of the saved file, which DoExcelTask stores in ReportFilename.
            return ExcelReportsHelper.SaveExcelReport(templateWorkbook);
        }

        /// <summary>
        /// Fills Values with one row per symbol and one column per event date, then sorts the rows
        /// by the first date column. The block is resized first, symbols are written by
        /// addSymbolCol, and percent changes are placed through the row lookup it returns.
        /// </summary>
        void updateValuesSheet(IWorksheet worksheet, RunList runList, Edge.EventDateCollection events, DataManagerBase dm)
        {
            var symbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(worksheet);
            var dateRow = ExcelReportsHelper.GetWorksheetDateRowRange(worksheet);
            var dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);
            // Date columns span offsets dateStartCol to events.Count+1, which is events.Count
            // columns; e.g. 5 event dates give offsets 2 through 6.
            var temp = dataFillRange[0, dateStartCol, dataFillRange.RowCount - 1, events.Count + 1];

            ExcelReportsHelper.ClearValues(temp);
            // FillRight copies the first date column's formats across the new width after the old
            // values are cleared, and the date-row cells get the same treatment and the first
            // column's width.
            temp.FillRight();
            var dateRowCells = temp.EntireColumn.Intersect(dateRow);
            dateRowCells.ClearContents();
            dateRowCells.FillRight();
            dateRowCells.ColumnWidth = dateRowCells[0, 0].ColumnWidth;

            // Enough rows for the longer of the symbol list and the largest number of events on
            // one date; e.g. 40 symbols and at most 35 events per date gives 40 rows.
            int numRows = Math.Max(events.GetMaxColEvents(), runList.Count);
            temp = dataFillRange[0, 0, numRows - 1, events.Count + 1];
            // With a single row there is nothing to fill down from.
            if (temp.RowCount > 1)
            {
                temp.FillDown();
            }
            // Redefines ER_DATA on this sheet as an absolute, sheet-qualified R1C1 address of the
            // resized block.
            worksheet.Names.Add("ER_DATA", "=" + temp.GetAddress(true, true, ReferenceStyle.R1C1, true));
            dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);
            // Symbols without a bar series get no row, so numRows can exceed the rows actually
            // used.
            var symbolLookup = this.addSymbolCol(symbolCol, temp, runList, dm);

            IValues values = worksheet;
            int symbolRow = 0;
            int dateCol = this.dateStartCol;

            // Walks the events from last to first, so events[Count-1] lands at dateStartCol and
            // each column to the right holds the preceding entry of the collection; the later
            // sheets' RC[1] formulas rely on this layout.
            for (int i = events.Count - 1; i >= 0; i--)
            {
                var evd = events[i];
                values.SetNumber(dateRow.Row, dateCol, worksheet.Workbook.DateTimeToNumber(evd.Date));
                foreach (var ev in evd)
                {
                    // Every event symbol must have a row in the lookup; the Dictionary indexer
                    // throws for a symbol that addSymbolCol skipped.
                    symbolRow = symbolLookup[ev.Symbol];
                    double pctChgValue = ev.GetEventValue("PCTCHG");
                    // NaN percent changes leave the cell empty after the earlier clearing.
                    if (!double.IsNaN(pctChgValue))
                    {
                        values.SetNumber(symbolRow, dateCol, pctChgValue);
                    }
                }
                dateCol++;
            }
            // Sorts whole rows by the block's first date column, largest first, so symbol and name
            // move with their values.
            var sortKey = new SortKey(dateStartCol, SortOrder.Descending, SortDataOption.Normal);
            _ = dataFillRange.Sort(SortOrientation.Rows, true, sortKey);
        }
        /// <summary>
        /// Fills PercentRank with, for each Values cell, its PERCENTRANK within its own date
        /// column, then freezes and sorts the results. Silently does nothing when either sheet is
        /// missing.
        /// </summary>
        void updatePercentRankSheet(IWorksheet sourceSheet, IWorksheet destSheet)
        {
            if (sourceSheet == null || destSheet == null)
            {
                return;
            }

            copySymbolsAndDatesAndPrepareFormats(sourceSheet, destSheet);
            var sourceSheetSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(sourceSheet);
            var sourceSheetDateRow = ExcelReportsHelper.GetWorksheetDateRowRange(sourceSheet);
            var sourceDataFillRange = ExcelReportsHelper.GetDataFillRange(sourceSheet);

            var destSheetSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(destSheet);
            var destSheetDateRow = ExcelReportsHelper.GetWorksheetDateRowRange(destSheet);
            var destDataFillRange = ExcelReportsHelper.GetDataFillRange(destSheet);

            // R1C1 row numbers are 1-based, hence the +1 on the zero-based rows; e.g. data in
            // zero-based rows 5 to 44 gives R6C:R45C. The bare C keeps each formula in its own
            // column, and Values!RC assumes both sheets hold their blocks at the same cells.
            string formula = string.Format("=PERCENTRANK(Values!R{0}C:R{1}C,Values!RC)", sourceDataFillRange[0, 0].Row + 1, sourceDataFillRange[sourceDataFillRange.RowCount - 1, 0].Row + 1);
            // Removes the symbol and name columns so the formula is written only into date
            // columns.
            var dataFillRange = destDataFillRange.Subtract(destDataFillRange[0, 0, 0, dateStartCol - 1].EntireColumn);
            ExcelReportsHelper.ClearValues(dataFillRange);
            dataFillRange.FormulaR1C1 = formula;
            destSheet.WorkbookSet.Calculate();
            // Copying the block onto itself as values freezes the results, so the row sort below
            // cannot break the same-cell references into Values.
            destDataFillRange.Copy(destDataFillRange, PasteType.Values, PasteOperation.None);

            // Same ordering as Values: rows by first date column, highest first.
            var sortKey = new SortKey(dateStartCol, SortOrder.Descending, SortDataOption.Normal);
            _ = destDataFillRange.Sort(SortOrientation.Rows, true, sortKey);
        }
        /// <summary>
        /// Maps each symbol's text to its absolute sheet row within the data block.
        /// </summary>
        Dictionary<string, int> createSymbolRowLookup(IWorksheet worksheet)
        {
            var dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);
            var symbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(worksheet);
            var temp = dataFillRange.EntireRow.Intersect(symbolCol);
            var values = (IValues)worksheet;
            var symbolLookup = new Dictionary<string, int>();
            // temp[temp.RowCount, 0] is the row just past the block, so the exclusive bound covers
            // every row of the block.
            for (int i = temp[0, 0].Row; i < temp[temp.RowCount, 0].Row; i++)
            {
                // Dictionary.Add throws if the same symbol text appears on two rows.
                symbolLookup.Add(values[i, symbolCol.Column].Text, i);
            }
            return symbolLookup;
        }

        /// <summary>
        /// Computes the same windowed average as AverageRank but in code, then turns each date's
        /// averages into ordinal ranks 1..n and writes them to the destination sheet at the source
        /// symbol's row.
        /// </summary>
        void updateFinalRankSheet(IWorksheet sourceSheet, IWorksheet destSheet, int rankAvgPeriod)
        {
            if (sourceSheet == null || destSheet == null)
            {
                return;
            }

            copySymbolsAndDatesAndPrepareFormats(sourceSheet, destSheet);
            var sourceSheetSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(sourceSheet);
            var sourceSheetDateRow = ExcelReportsHelper.GetWorksheetDateRowRange(sourceSheet);
            var sourceDataFillRange = ExcelReportsHelper.GetDataFillRange(sourceSheet);    // modified in place to cover entire data range

            var destSheetSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(destSheet);
            var destSheetDateRow = ExcelReportsHelper.GetWorksheetDateRowRange(destSheet);
            var destDataFillRange = ExcelReportsHelper.GetDataFillRange(destSheet);    // modified in place to cover entire data range

            IValues sourceValues = sourceSheet;
            IValues destValues = destSheet;

            // Row numbers come from the source sheet; they are valid for the destination because
            // copySymbolsAndDatesAndPrepareFormats has just copied the same symbols onto the same
            // rows.
            var symbolIndex = createSymbolRowLookup(sourceSheet);
            var dateIndex = sourceDataFillRange.EntireColumn.Intersect(sourceSheetDateRow);

            // Walks columns from right to left, reading each window col..col+rankAvgPeriod-1; col
            // is used as an absolute sheet column.
            for (int col = sourceDataFillRange.ColumnCount - rankAvgPeriod; col >= sourceDataFillRange[0, 2].Column; col--)
            {
                double dateValue = sourceValues[dateIndex.Row, col].Number;
                var date = new EventDate(sourceDataFillRange.Worksheet.Workbook.NumberToDateTime(dateValue));
                for (int row = sourceDataFillRange[0, 0].Row; row <= sourceDataFillRange[0, 0].Row + sourceDataFillRange.RowCount - 1; row++)
                {
                    var value = sourceValues[row, col];
                    double sum = double.NaN;
                    // An empty cell reads as null; the sum then starts as NaN and that symbol is
                    // dropped for this date.
                    if (value != null)
                    {
                        sum = sourceValues[row, col].Number;
                    }

                    // A single empty cell in the window adds NaN, making the whole average NaN;
                    // e.g. with a window of 3, ranks 0.2, 0.4 and 0.6 average to 0.4, but 0.2,
                    // empty, 0.6 gives NaN.
                    for (int rankCol = 1; rankCol < rankAvgPeriod; rankCol++)
                    {
                        if (sourceValues[row, col + rankCol] != null)
                        {
                            sum += sourceValues[row, col + rankCol].Number;
                        }
                        else
                        {
                            sum += double.NaN;
                        }
                    }
                    if (rankAvgPeriod != 0)
                    {
                        sum /= rankAvgPeriod;
                    }
                    if (!double.IsNaN(sum))
                    {
                        string symbol = sourceValues[row, sourceSheetSymbolCol.Column].Text;
                        var rankEvent = new EdgeEvent(date, symbol);
                        rankEvent["rankval"] = sum;
                        date.Add(rankEvent);
                    }
                }
                // A stable ascending sort means the lowest average gets 1, and equal averages keep
                // their row order when numbered.
                date.SortStableByEventValue("rankval", SortDirection.Ascending);
                int percentileCounter = 0;
                foreach (var ev in date)
                {
                    percentileCounter++;
                    var row = symbolIndex[ev.Symbol];
                    // Symbols whose average was NaN get no number in this column.
                    destValues.SetNumber(row, col, percentileCounter);
                }
            }
            // Unlike the other sheets, rows are sorted ascending, so the rank-1 row comes first.
            var sortKey = new SortKey(dateStartCol, SortOrder.Ascending, SortDataOption.Normal);
            _ = destDataFillRange.Sort(SortOrientation.Rows, true, sortKey);
        }

        /// <summary>
        /// Fills AverageRank with the mean of each PercentRank cell and the cells to its right in
        /// the same row, then freezes and sorts the results.
        /// </summary>
        void updateAverageRankSheet(IWorksheet sourceSheet, IWorksheet destSheet, int rankAvgPeriod)
        {
            if (sourceSheet == null || destSheet == null)
            {
                return;
            }

            copySymbolsAndDatesAndPrepareFormats(sourceSheet, destSheet);
            var sourceSheetSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(sourceSheet);
            var sourceSheetDateRow = ExcelReportsHelper.GetWorksheetDateRowRange(sourceSheet);
            var sourceDataFillRange = ExcelReportsHelper.GetDataFillRange(sourceSheet);    // modified in place to cover entire data range

            var destSheetSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(destSheet);
            var destSheetDateRow = ExcelReportsHelper.GetWorksheetDateRowRange(destSheet);
            var destDataFillRange = ExcelReportsHelper.GetDataFillRange(destSheet);    // modified in place to cover entire data range

            // E.g. rankAvgPeriod 3 gives =AVERAGE(PercentRank!RC:RC[2]); near the right edge the
            // window reaches past the last date column.
            string formula = string.Format("=AVERAGE(PercentRank!RC:RC[{0}])", rankAvgPeriod - 1);
            var dataFillRange = destDataFillRange.Subtract(destDataFillRange[0, 0, 0, dateStartCol - 1].EntireColumn);
            ExcelReportsHelper.ClearValues(dataFillRange);
            dataFillRange.FormulaR1C1 = formula;
            destSheet.WorkbookSet.Calculate();
            // Freezing to values is needed because both AverageRank and PercentRank rows are later
            // reordered by sorting.
            destDataFillRange.Copy(destDataFillRange, PasteType.Values, PasteOperation.None);

            var sortKey = new SortKey(dateStartCol, SortOrder.Descending, SortDataOption.Normal);
            _ = destDataFillRange.Sort(SortOrientation.Rows, true, sortKey);
        }

        /// <summary>
        /// Fills RankChange with each AverageRank value minus the one in the column to its right,
        /// then freezes and sorts.
        /// </summary>
        void updateRankChangeSheet(IWorksheet sourceSheet, IWorksheet destSheet)
        {
            if (sourceSheet == null || destSheet == null)
            {
                return;
            }

            copySymbolsAndDatesAndPrepareFormats(sourceSheet, destSheet);
            var sourceSheetSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(sourceSheet);
            var sourceSheetDateRow = ExcelReportsHelper.GetWorksheetDateRowRange(sourceSheet);
            var sourceDataFillRange = ExcelReportsHelper.GetDataFillRange(sourceSheet);    // modified in place to cover entire data range

            var destSheetSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(destSheet);
            var destSheetDateRow = ExcelReportsHelper.GetWorksheetDateRowRange(destSheet);
            var destDataFillRange = ExcelReportsHelper.GetDataFillRange(destSheet);    // modified in place to cover entire data range

            // In the rightmost date column RC[1] falls outside the copied block.
            string formula = string.Format("=AverageRank!RC-AverageRank!RC[1]");
            // Offsets 0 and 1 hard-coded here are the same two columns as dateStartCol-1 in the
            // other sheets.
            var dataFillRange = destDataFillRange.Subtract(destDataFillRange[0, 0, 0, 1].EntireColumn);
            ExcelReportsHelper.ClearValues(dataFillRange);
            dataFillRange.FormulaR1C1 = formula;
            destSheet.WorkbookSet.Calculate();
            destDataFillRange.Copy(destDataFillRange, PasteType.Values, PasteOperation.None);

            var sortKey = new SortKey(dateStartCol, SortOrder.Descending, SortDataOption.Normal);
            _ = destDataFillRange.Sort(SortOrientation.Rows, true, sortKey);
        }

        /// <summary>
        /// Fills RankAcceleration with each RankChange value minus its right-hand neighbour, the
        /// difference of differences, then freezes and sorts.
        /// </summary>
        void updateRankAccelerationSheet(IWorksheet sourceSheet, IWorksheet destSheet)
        {
            if (sourceSheet == null || destSheet == null)
            {
                return;
            }

            copySymbolsAndDatesAndPrepareFormats(sourceSheet, destSheet);
            var sourceSheetSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(sourceSheet);
            var sourceSheetDateRow = ExcelReportsHelper.GetWorksheetDateRowRange(sourceSheet);
            var sourceDataFillRange = ExcelReportsHelper.GetDataFillRange(sourceSheet);    // modified in place to cover entire data range

            var destSheetSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(destSheet);
            var destSheetDateRow = ExcelReportsHelper.GetWorksheetDateRowRange(destSheet);
            var destDataFillRange = ExcelReportsHelper.GetDataFillRange(destSheet);    // modified in place to cover entire data range

            string formula = string.Format("=RankChange!RC-RankChange!RC[1]");
            var dataFillRange = destDataFillRange.Subtract(destDataFillRange[0, 0, 0, 1].EntireColumn);
            ExcelReportsHelper.ClearValues(dataFillRange);
            dataFillRange.FormulaR1C1 = formula;
            destSheet.WorkbookSet.Calculate();
            destDataFillRange.Copy(destDataFillRange, PasteType.Values, PasteOperation.None);

            var sortKey = new SortKey(dateStartCol, SortOrder.Descending, SortDataOption.Normal);
            _ = destDataFillRange.Sort(SortOrientation.Rows, true, sortKey);
        }

        /// <summary>
        /// Shapes the destination block like the source block, redefines its ER_DATA name, and
        /// copies the symbol, name and date cells across. The derived sheets call it first so their
        /// same-cell formulas line up with the source rows and columns.
        /// </summary>
        void copySymbolsAndDatesAndPrepareFormats(IWorksheet sourceSheet, IWorksheet destSheet)
        {
            var sourceSheetSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(sourceSheet);
            var sourceSheetDateRow = ExcelReportsHelper.GetWorksheetDateRowRange(sourceSheet);
            var sourceDataFillRange = ExcelReportsHelper.GetDataFillRange(sourceSheet);    // modified in place to cover entire data range

            var destSheetSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(destSheet);
            var destSheetDateRow = ExcelReportsHelper.GetWorksheetDateRowRange(destSheet);
            var destDataFillRange = ExcelReportsHelper.GetDataFillRange(destSheet);    // modified in place to cover entire data range

            // match the row of the sheets:
            destDataFillRange = destDataFillRange[0, 0, sourceDataFillRange.RowCount - 1, sourceDataFillRange.ColumnCount - 1];

            // Make value rows the correct number:
            var temp = destDataFillRange[0, dateStartCol, destDataFillRange.RowCount - 1, destDataFillRange.ColumnCount - 1];
            // Date-row cells over the date columns are cleared, refilled from the first date
            // cell's format, and given its column width.
            var dateRowCells = temp.EntireColumn.Intersect(destSheetDateRow);
            dateRowCells.ClearContents();
            dateRowCells.FillRight();
            dateRowCells.ColumnWidth = dateRowCells[0, 0].ColumnWidth;
            // Value cells in the date columns are cleared and take the first date column's format.
            temp = destDataFillRange[0, dateStartCol, destDataFillRange.RowCount - 1, destDataFillRange.ColumnCount - 1];
            ExcelReportsHelper.ClearValues(temp);
            temp.FillRight();
            // FillDown copies the first row through the whole block, including the symbol and name
            // columns, which are overwritten just below.
            temp = destDataFillRange;
            if (temp.RowCount > 1)
            {
                temp.FillDown();
            }
            // Sheet-level ER_DATA now points at the reshaped block, as absolute, sheet-qualified
            // R1C1.
            destSheet.Names.Add("ER_DATA", "=" + destDataFillRange.GetAddress(true, true, ReferenceStyle.R1C1, true));

            // Assign the symbols:
            var symbolRow = destDataFillRange.EntireRow.Intersect(destSheetSymbolCol);
            // Copies the symbol column, then the next column (the series name), row for row.
            var symbols = sourceDataFillRange.EntireRow.Intersect(sourceSheetSymbolCol);
            symbols.Copy(symbolRow);
            var symbols2 = symbols[0, 1, symbols.RowCount - 1, 1];
            var symbolRow2 = symbolRow[0, 1, symbolRow.RowCount - 1, 1];
            symbols2.Copy(symbolRow2);

            // Add the data formulas:
            temp = destDataFillRange.EntireColumn.Intersect(destSheetDateRow);
            // The date row across the full block width is reset before the source dates are copied
            // over it.
            temp.ClearContents();
            temp.FillRight();

            // Copy the dates:
            sourceDataFillRange.EntireColumn.Intersect(sourceSheetDateRow).Copy(temp);
        }
        /// <summary>
        /// Writes six top-ten tables to the Dashboard: highest and lowest average rank, largest
        /// rise and fall in rank, and largest positive and negative acceleration. All of them are
        /// read from the AverageRank sheet.
        /// </summary>
        void updateDashboardSheet(IWorksheet sourceSheet, IWorksheet destSheet, DataManagerBase dm)
        {
            var sourceSheetSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(sourceSheet);
            var sourceSheetDateRow = ExcelReportsHelper.GetWorksheetDateRowRange(sourceSheet);
            var sourceDataFillRange = ExcelReportsHelper.GetDataFillRange(sourceSheet);    // modified in place to cover entire data range

            // Reads the date cell above the first date column; the cast fails if that cell holds
            // no number.
            double dateNum = (double)(sourceDataFillRange.Intersect(sourceDataFillRange[0, 2].EntireColumn).EntireColumn.Intersect(sourceSheetDateRow).Value);
            var date = sourceDataFillRange.Worksheet.Workbook.NumberToDateTime(dateNum);

            var evd = getRank(sourceSheet);
            // Sorting in place and later re-sorting ascending reuses the same event list for the
            // top and bottom tables.
            evd.SortByEventValue("rank", SortDirection.Descending);

            // 32 when any ranked symbol has a non-empty series name, otherwise 10; applied to the
            // name column of the first table of each pair.
            var colWidth = getColWidthForDescription(evd, dm);

            var top10Row = destSheet.Cells["ER_DASH_TOP10"];
            top10Row[0, 1].ColumnWidth = colWidth;
            // Fewer than ten ranked symbols leaves the remaining template rows unchanged.
            for (int i = 0; i < Math.Min(10, evd.Count()); i++)
            {
                var ev = evd[i];
                var series = dm.GetBarSeries(ev.Symbol);
                // When no bar series is found, the symbol and name cells keep their template
                // contents but the value columns are still written.
                if (series != null)
                {
                    top10Row[i, 0].Value = series.Symbol;
                    top10Row[i, 1].Value = series.Name;
                }
                top10Row[i, 2].Value = ev["rank"];
            }

            evd.SortByEventValue("rank", SortDirection.Ascending);
            var bottom10Row = destSheet.Cells["ER_DASH_BOTTOM10"];
            for (int i = 0; i < Math.Min(10, evd.Count()); i++)
            {
                var ev = evd[i];
                var series = dm.GetBarSeries(ev.Symbol);
                if (series != null)
                {
                    bottom10Row[i, 0].Value = ev.Symbol;
                    bottom10Row[i, 1].Value = series.Name;
                }
                bottom10Row[i, 2].Value = ev["rank"];
            }

            // Differences between the first and second date columns of AverageRank, not values
            // from the RankChange sheet.
            evd = getRankChange(sourceSheet);
            evd.SortByEventValue("diff", SortDirection.Descending);

            var topChangeUpRow = destSheet.Cells["ER_DASH_TOPCHANGEUP"];
            topChangeUpRow[0, 1].ColumnWidth = colWidth;
            for (int i = 0; i < Math.Min(10, evd.Count()); i++)
            {
                var ev = evd[i];
                var series = dm.GetBarSeries(ev.Symbol);
                if (series != null)
                {
                    topChangeUpRow[i, 0].Value = series.Symbol;
                    topChangeUpRow[i, 1].Value = series.Name;
                }
                // Columns 2 to 4 hold the current rank, the rank one column to the right, and
                // their difference.
                topChangeUpRow[i, 2].Value = ev["rank"];
                topChangeUpRow[i, 3].Value = ev["prevrank"];
                topChangeUpRow[i, 4].Value = ev["diff"];
            }

            evd.SortByEventValue("diff", SortDirection.Ascending);
            var topChangeDownRow = destSheet.Cells["ER_DASH_TOPCHANGEDOWN"];
            for (int i = 0; i < Math.Min(10, evd.Count()); i++)
            {
                var ev = evd[i];
                var series = dm.GetBarSeries(ev.Symbol);
                if (series != null)
                {
                    topChangeDownRow[i, 0].Value = series.Symbol;
                    topChangeDownRow[i, 1].Value = series.Name;
                }
                topChangeDownRow[i, 2].Value = ev["rank"];
                topChangeDownRow[i, 3].Value = ev["prevrank"];
                topChangeDownRow[i, 4].Value = ev["diff"];
            }

            // Acceleration uses the first three date columns of AverageRank; columns 5 and 6 add
            // the earlier difference and the acceleration.
            evd = getRankAccel(sourceSheet);
            evd.SortByEventValue("accel", SortDirection.Descending);

            var topAccelUpRow = destSheet.Cells["ER_DASH_TOPACCELUP"];
            topAccelUpRow[0, 1].ColumnWidth = colWidth;
            for (int i = 0; i < Math.Min(10, evd.Count()); i++)
            {
                var ev = evd[i];
                var series = dm.GetBarSeries(ev.Symbol);
                if (series != null)
                {
                    topAccelUpRow[i, 0].Value = series.Symbol;
                    topAccelUpRow[i, 1].Value = series.Name;
                }
                topAccelUpRow[i, 2].Value = ev["rank"];
                topAccelUpRow[i, 3].Value = ev["prevrank"];
                topAccelUpRow[i, 4].Value = ev["diff"];
                topAccelUpRow[i, 5].Value = ev["prevdiff"];
                topAccelUpRow[i, 6].Value = ev["accel"];
            }

            evd.SortByEventValue("accel", SortDirection.Ascending);
            var topAccelDownRow = destSheet.Cells["ER_DASH_TOPACCELDOWN"];
            for (int i = 0; i < Math.Min(10, evd.Count()); i++)
            {
                var ev = evd[i];
                var series = dm.GetBarSeries(ev.Symbol);
                if (series != null)
                {
                    topAccelDownRow[i, 0].Value = series.Symbol;
                    topAccelDownRow[i, 1].Value = series.Name;
                }
                topAccelDownRow[i, 2].Value = ev["rank"];
                topAccelDownRow[i, 3].Value = ev["prevrank"];
                topAccelDownRow[i, 4].Value = ev["diff"];
                topAccelDownRow[i, 5].Value = ev["prevdiff"];
                topAccelDownRow[i, 6].Value = ev["accel"];
            }

        }

        /// <summary>
        /// Collects one event per symbol holding the value in the first date column of the sheet's
        /// data block, under the key "rank".
        /// </summary>
        EventDate getRank(IWorksheet sourceSheet)
        {
            var sourceSheetSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(sourceSheet);
            var sourceSheetDateRow = ExcelReportsHelper.GetWorksheetDateRowRange(sourceSheet);
            var sourceDataFillRange = ExcelReportsHelper.GetDataFillRange(sourceSheet);    // modified in place to cover entire data range

            double dateNum = (double)(sourceDataFillRange.Intersect(sourceDataFillRange[0, 2].EntireColumn).EntireColumn.Intersect(sourceSheetDateRow).Value);
            var date = sourceDataFillRange.Worksheet.Workbook.NumberToDateTime(dateNum);
            var evd = new JalveVel.Edge.EventDate(date);

            IValues values = sourceSheet;
            int symbolcol = sourceSheetSymbolCol.Column;
            // Block column plus 2 is the first date column, matching dateStartCol.
            int rankcol = sourceDataFillRange.Column + 2;

            for (int row = sourceDataFillRange.Row; row < sourceDataFillRange.Row + sourceDataFillRange.RowCount; row++)
            {
                string symbol = values[row, symbolcol].Text;
                var tempValue = values[row, rankcol];
                // Empty cells and NaN values are skipped, so symbols without a value are left out
                // of the tables.
                if (tempValue != null && !double.IsNaN(tempValue.Number))
                {
                    var ev = new EdgeEvent(evd, symbol);
                    ev["rank"] = tempValue.Number;
                    evd.Add(ev);
                }
            }
            return evd;
        }

        /// <summary>
        /// Collects, per symbol, the first date column value, its right-hand neighbour and their
        /// difference; a symbol is skipped if either cell is empty or the difference is NaN.
        /// </summary>
        EventDate getRankChange(IWorksheet sourceSheet)
        {
            var sourceSheetSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(sourceSheet);
            var sourceSheetDateRow = ExcelReportsHelper.GetWorksheetDateRowRange(sourceSheet);
            var sourceDataFillRange = ExcelReportsHelper.GetDataFillRange(sourceSheet);    // modified in place to cover entire data range

            double dateNum = (double)(sourceDataFillRange.Intersect(sourceDataFillRange[0, 2].EntireColumn).EntireColumn.Intersect(sourceSheetDateRow).Value);
            var date = sourceDataFillRange.Worksheet.Workbook.NumberToDateTime(dateNum);
            var evd = new JalveVel.Edge.EventDate(date);

            IValues values = sourceSheet;
            int symbolcol = sourceSheetSymbolCol.Column;
            int rankcol = sourceDataFillRange.Column + 2;
            int rankPrevCol = rankcol + 1;

            for (int row = sourceDataFillRange.Row; row < sourceDataFillRange.Row + sourceDataFillRange.RowCount; row++)
            {
                var tempValue = values[row, rankcol];
                var tempPrevValue = values[row, rankPrevCol];
                if (tempValue != null && tempPrevValue != null)
                {
                    string symbol = values[row, symbolcol].Text;

                    double rank = tempValue.Number;
                    double previousRank = tempPrevValue.Number;
                    // E.g. rank 0.7 with 0.5 in the next column gives diff 0.2.
                    double diff = rank - previousRank;
                    if (!double.IsNaN(diff))
                    {
                        var ev = new EdgeEvent(evd, symbol);
                        ev["rank"] = rank;
                        ev["prevrank"] = previousRank;
                        ev["diff"] = diff;
                        evd.Add(ev);
                    }
                }
            }
            return evd;
        }

        /// <summary>
        /// Like getRankChange but reads three adjacent columns and also stores the earlier
        /// difference and the change between the two differences.
        /// </summary>
        EventDate getRankAccel(IWorksheet sourceSheet)
        {
            var sourceSheetSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(sourceSheet);
            var sourceSheetDateRow = ExcelReportsHelper.GetWorksheetDateRowRange(sourceSheet);
            var sourceDataFillRange = ExcelReportsHelper.GetDataFillRange(sourceSheet);    // modified in place to cover entire data range

            double dateNum = (double)(sourceDataFillRange.Intersect(sourceDataFillRange[0, 2].EntireColumn).EntireColumn.Intersect(sourceSheetDateRow).Value);
            var date = sourceDataFillRange.Worksheet.Workbook.NumberToDateTime(dateNum);
            var evd = new EventDate(date);

            IValues values = sourceSheet;
            int symbolcol = sourceSheetSymbolCol.Column;
            int rankcol = sourceDataFillRange.Column + 2;
            int rankPrevCol = rankcol + 1;
            int rankPrevPrevCol = rankcol + 2;

            for (int row = sourceDataFillRange.Row; row < sourceDataFillRange.Row + sourceDataFillRange.RowCount; row++)
            {
                var tempValue = values[row, rankcol];
                var tempPrevValue = values[row, rankPrevCol];
                var tempPrevPrevValue = values[row, rankPrevPrevCol];
                if (tempValue != null && tempPrevValue != null && tempPrevPrevValue != null)
                {
                    string symbol = values[row, symbolcol].Text;

                    double rank = tempValue.Number;
                    double previousRank = tempPrevValue.Number;
                    double prevPrevRank = tempPrevPrevValue.Number;
                    double diff = rank - previousRank;
                    double prevDiff = previousRank - prevPrevRank;
                    // E.g. values 0.7, 0.5, 0.4 give diff 0.2, prevDiff 0.1 and accel 0.1.
                    double accel = diff - prevDiff;
                    if (!double.IsNaN(accel))
                    {
                        var ev = new EdgeEvent(evd, symbol);
                        ev["rank"] = rank;
                        ev["prevrank"] = previousRank;
                        ev["diff"] = diff;
                        ev["prevdiff"] = prevDiff;
                        ev["accel"] = accel;
                        evd.Add(ev);
                    }
                }
            }
            return evd;
        }

        /// <summary>
        /// Writes each symbol that has a bar series, with its series name, into consecutive rows
        /// starting at the block's first row, and returns symbol-to-row for placing values. Symbols
        /// without a series get no row and no lookup entry.
        /// </summary>
        Dictionary<string, int> addSymbolCol(IRange symbolCol, IRange dataFillRange, RunList symbols, DataManagerBase dm)
        {
            var symbolLookup = new Dictionary<string, int>();
            IValues values = symbolCol.Worksheet;
            // r is an absolute sheet row and advances only when a symbol is written, so the
            // written rows stay contiguous.
            int r = dataFillRange.Row;
            int counter = 0;
            foreach (var symbol in symbols)
            {
                // Progress is taken before the increment, e.g. 4 symbols report 0, 25, 50 and 75.
                ReportProgress((int)(100.0 * counter / symbols.Count), symbol, 0);
                counter++;
                var series = dm.GetBarSeries(symbol);
                // Dictionary.Add cannot collide here because RunList is a HashSet, so each symbol
                // occurs once.
                if (series != null)
                {
                    symbolLookup.Add(symbol, r);
                    values.SetText(r, symbolCol.Column, symbol);
                    // A null series name is written as an empty string.
                    values.SetText(r, symbolCol.Column + 1, series.Name != null ? series.Name : String.Empty);
                    r++;
                }
            }
            return symbolLookup;
        }
        /// <summary>
        /// Chooses the description column width: 32 once any symbol in the list has a non-empty
        /// series name, else 10; the scan stops at the first such symbol.
        /// </summary>
        int getColWidthForDescription(EventDate ed, DataManagerBase dm)
        {
            int colWidth = 10;
            bool found = false;
            foreach (var ev in ed)
            {
                var series = dm.GetBarSeries(ev.Symbol);
                if (series != null && (series.Name != null && series.Name.Length > 0))
                {
                    found = true;
                    break;
                }
            }

            if (found) colWidth = 32;

            return colWidth;
        }
    }
}
