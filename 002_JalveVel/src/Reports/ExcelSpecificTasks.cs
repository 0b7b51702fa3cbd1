/*
 * Holds three ExcelTask subclasses that fill SpreadsheetGear templates. The grid and list tasks
 * turn an EventDateCollection into an Events sheet, either one column per date or one row per
 * event. When the data passes Excel's column or row limit, they write what fits and dump
 * everything to a CSV named after the workbook. Both leave the filled workbook unsaved in
 * ViewWorkbook. The group index task reads a sheet from another workbook and builds one index
 * series per group through TaskCreateIndexOfSymbols. It writes closes by date to a Values sheet
 * and component symbols to a Components sheet, then saves. Each task names its filled area
 * ER_DATA, and callers set the public fields before the task runs.
 */
using DevExpress.XtraPrinting;
using JalveVel.Business;
using JalveVel.Core;
using JalveVel.Edge;
using HtmlAgilityPack;
using Serilog;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace JalveVel.Reports
{
    /// <summary>
    /// Lays out Edc as a rotated grid: each date gets a column, with the date in sheet row 0 and
    /// that date's symbols below it, one per row. Edc must be set before the task runs.
    /// </summary>
    internal sealed class ExcelCreateEntriesExitsGridViewTask : ExcelTask
    {
        public EventDateCollection Edc;
        public IWorkbook ViewWorkbook;

        internal ExcelCreateEntriesExitsGridViewTask() : base(null)
        {
        }

        /// <summary>
        /// Always returns false, since nothing here checks for cancellation. The template is
        /// loaded, given a report filename under the user reports folder, and filled in memory.
        /// </summary>
        protected override bool DoExcelTask()
        {
            bool isCancelled = false;

            this.ReportProgress(5, String.Format("Building Entries and Exits GridView"), 0);

            IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbook(PathResolver.ApplicationTemplateEntriesExitsGridView);
            // FullName must be set before filling, because the CSV fallback derives its path from
            // it.
            workbook.FullName = ExcelReportsHelper.GenerateReportFilename(workbook, "EntriesAndExits", PathResolver.UserReportsDir);

            this.ViewWorkbook = createExcelWorkbook(workbook);

            return isCancelled;
        }

        private IWorkbook createExcelWorkbook(IWorkbook workbook)
        {
            IWorksheet valuesSheet = workbook.Worksheets["Events"];
            updateEventsSheet(valuesSheet);
            return workbook;
        }

        private void updateEventsSheet(IWorksheet valuesSheet)
        {
            // A null or empty collection replaces the whole template with a one-cell message and
            // unfreezes panes, so no ER_DATA name is added.
            if (Edc == null || Edc.Count == 0)
            {
                valuesSheet.Range.Clear();
                valuesSheet.WindowInfo.FreezePanes = false;
                valuesSheet.Range["A1"].Value = "No signals for selected date range";
                return;
            }

            // Rows and columns written below are absolute sheet coordinates starting at 0,0.
            // dateCell and symbolCell serve only as format sources for date cells and symbol
            // cells.
            IRange headerRange = ExcelReportsHelper.GetWorksheetHeaderRowRange(valuesSheet);
            IRange dateCell = headerRange[0, 0];
            IRange symbolCell = ExcelReportsHelper.GetWorksheetDataRange(valuesSheet)[0, 0];

            // GridView is rotated: one column per trading date. Excel caps columns at 16,384
            // (XFD), so dates beyond that are not written. Write what fits, log a Warning,
            // and dump the full EDC to a CSV next to the workbook so the user never loses data.
            // EDC.Count == 0 is already handled by the early-return guard above.
            int totalDatesInRange = Edc.Count;
            bool highVolume = totalDatesInRange > 16384;

            if (highVolume)
            {
                // The CSV holds every date, not just the ones that fit, and its path goes into the
                // warning. A null path means the write failed and was already logged.
                string csv = writeFullEdcToCsv(valuesSheet.Workbook);
                string csvNote = csv ?? "(CSV write failed - see log)";
                string msg = string.Format(
                    "Date range too large for Excel: {0:N0} dates exceed the {1:N0}-column limit. " +
                    "The grid shows the most recent {1:N0} dates; the full data was written to {2}",
                    totalDatesInRange, 16384, csvNote);
                Log.Warning("EntriesExits grid capped: {Message}", msg);
                this.ReportProgress(50, msg, 0);
            }
            // Example: 20,000 dates give datesToWrite 16,384, while 300 dates give 300.
            int datesToWrite = highVolume ? 16384 : totalDatesInRange;

            // Copy the formats of column 0 across to columns 1..datesToWrite-1 in a
            // single wide-range copy.
            if (datesToWrite > 1)
            {
                // Spans columns 1 through datesToWrite-1 of the date row, relative to dateCell. A
                // single date skips the copy because column 0 already has the format.
                IRange pasteRow = dateCell[0, 1, 0, datesToWrite - 1];
                dateCell.Copy(pasteRow, PasteType.Formats, PasteOperation.None, false, false);
            }

            // Values are written through IValues, while formats come only from the Copy calls.
            IValues cells = (IValues)valuesSheet;

            int row = 0;
            // In the ascending branch the column equals the collection index. Every other sort
            // direction takes the reversing branch below.
            if (Edc.GetSortDirection() == SortDirection.Ascending)
            {
                for (int col = 0; col < datesToWrite; col++)
                {
                    EventDate ed = Edc[col];

                    // The date is stored as the workbook's serial number so the copied date format
                    // displays it.
                    cells.SetNumber(row, col, valuesSheet.Workbook.DateTimeToNumber(ed.Date));
                    row++;
                    foreach (EdgeEvent ee in ed)
                    {
                        cells.SetText(row, col, ee.Symbol);
                        // Each symbol cell gets its format from symbolCell individually, one Copy
                        // per event.
                        symbolCell.Copy(valuesSheet.Range[row, col], PasteType.Formats, PasteOperation.None, false, false);
                        row++;
                    }
                    // Resets the row so the next date's column starts again at row 0.
                    row = 0;
                }
            }
            else
            {
                // With 20,000 dates the loop runs edcIndex 3,616 to 19,999 with col = 19,999 -
                // edcIndex. Index 19,999 lands in column 0 and index 3,616 in column 16,383.
                // Uncapped with 5 dates, index 4 goes to column 0 and index 0 to column 4, which
                // turns a descending collection into ascending dates from left to right.
                for (int edcIndex = totalDatesInRange - datesToWrite; edcIndex < totalDatesInRange; edcIndex++)
                {
                    EventDate ed = Edc[edcIndex];
                    int col = totalDatesInRange - edcIndex - 1;

                    cells.SetNumber(row, col, valuesSheet.Workbook.DateTimeToNumber(ed.Date));
                    row++;
                    foreach (EdgeEvent ee in ed)
                    {
                        cells.SetText(row, col, ee.Symbol);
                        symbolCell.Copy(valuesSheet.Range[row, col], PasteType.Formats, PasteOperation.None, false, false);
                        row++;
                    }
                    row = 0;
                }
            }

            // ER_DATA names the used range minus the header row.
            valuesSheet.Names.Add("ER_DATA", "=" + valuesSheet.UsedRange.Subtract(headerRange)?.ToString());
            // Every used column, including the newly written date columns, gets the template
            // symbol column's width.
            valuesSheet.UsedRange.ColumnWidth = symbolCell.ColumnWidth;
        }

        /// <summary>
        /// Writes every date's events, in collection order, as Date,Symbol lines. The file sits at
        /// the workbook's name with a .csv extension and overwrites any existing file. It returns
        /// the path, or null after logging if anything throws, so a failed dump never stops the
        /// grid from being built.
        /// </summary>
        private string writeFullEdcToCsv(IWorkbook workbook)
        {
            try
            {
                string csvPath = System.IO.Path.ChangeExtension(workbook.FullName, ".csv");
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(csvPath, false))
                {
                    sw.WriteLine("Date,Symbol");
                    for (int col = 0; col < Edc.Count; col++)
                    {
                        EventDate ed = Edc[col];
                        string dateStr = ed.Date.ToString("yyyy-MM-dd");
                        foreach (EdgeEvent ee in ed)
                        {
                            string sym = ee.Symbol ?? string.Empty;
                            // Symbols with a comma or double quote are wrapped in quotes with
                            // inner quotes doubled, so A"B becomes "A""B".
                            if (sym.IndexOf(',') >= 0 || sym.IndexOf('"') >= 0)
                            {
                                sym = "\"" + sym.Replace("\"", "\"\"") + "\"";
                            }
                            sw.Write(dateStr);
                            sw.Write(',');
                            sw.WriteLine(sym);
                        }
                    }
                }
                return csvPath;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Failed to write full Entries/Exits CSV");
                return null;
            }
        }

        protected override string DisplayName { get { return "Create EntriesExits Grid"; } }

    }

    /// <summary>
    /// Lays out Edc as a list: one sheet row per event, holding its date, its symbol and one column
    /// per data name found in the collection. As with the grid task, Edc must be set beforehand and
    /// the result is left unsaved in ViewWorkbook.
    /// </summary>
    internal sealed class ExcelCreateEntriesExitsListViewTask : ExcelTask
    {
        public EventDateCollection Edc;
        public IWorkbook ViewWorkbook;

        internal ExcelCreateEntriesExitsListViewTask() : base(null)
        {
        }

        protected override bool DoExcelTask()
        {
            bool isCancelled = false;

            this.ReportProgress(5, String.Format("Building Entries and Exits ListView"), 0);

            IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbook(PathResolver.ApplicationTemplateEntriesExitsListView);
            workbook.FullName = ExcelReportsHelper.GenerateReportFilename(workbook, "EntriesAndExits", PathResolver.UserReportsDir);

            this.ViewWorkbook = createExcelWorkbook(workbook);

            return isCancelled;
        }

        private IWorkbook createExcelWorkbook(IWorkbook workbook)
        {
            IWorksheet valuesSheet = workbook.Worksheets["Events"];
            updateEventsSheet(valuesSheet);
            return workbook;
        }

        private void updateEventsSheet(IWorksheet valuesSheet)
        {
            // Same empty-input handling as the grid task: a one-cell message and no ER_DATA name.
            if (Edc == null || Edc.Count == 0)
            {
                valuesSheet.Range.Clear();
                valuesSheet.WindowInfo.FreezePanes = false;
                valuesSheet.Range["A1"].Value = "No signals for selected date range";
                return;
            }

            IRange headerRange = ExcelReportsHelper.GetWorksheetHeaderRowRange(valuesSheet);
            // The cell found by the ER_DATA_START_COL prefix is the template column for data-name
            // values. It fixes where the first data-name column sits, while the date and symbol
            // column ranges fix where those two fields go.
            IRange firstDataNameCell = ExcelReportsHelper.GetFirstRangeWithNamePrefix(valuesSheet, "ER_DATA_START_COL");
            IRange firstDataFillRange = ExcelReportsHelper.GetWorksheetDataRange(valuesSheet);
            IRange firstDataFillRangeDateCol = ExcelReportsHelper.GetWorksheetDateColRange(valuesSheet);
            IRange firstDataFillRangeSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(valuesSheet);

            int numDates = Edc.Count;
            IValues cells = (IValues)valuesSheet;

            // Data starts at sheet row 1, just under the header in row 0, and the row-cap checks
            // below count on that.
            int row = 1;

            SortDirection sortDirection = Edc.GetSortDirection();
            if (sortDirection == SortDirection.Unknown)
            {
                // An unknown order is first sorted ascending so events come out oldest date first.
                // The original direction value is passed back to SortByDate at the end.
                Edc.SortByDate(SortDirection.Ascending);
            }
            // Data names are read after the possible sort, and their count N drives the columns,
            // header and CSV fields.
            List<string> dataNames = Edc.GetDataNames();

            // Cap at Excel's max rows (1,048,575 data rows below the header). Log to Serilog
            // so the issue shows up in the diagnostic report, and dump the full EDC to a CSV
            // alongside the workbook.
            long totalEvents = 0;
            // Summed in a long so a very large collection cannot overflow the count.
            for (int i = 0; i < Edc.Count; i++) totalEvents += Edc[i].Count;
            // The cap is 1,048,575 because Excel has 1,048,576 rows and the first holds the
            // header.
            bool tooManyRows = totalEvents > 1048575L;
            if (tooManyRows)
            {
                // The CSV gets every event and every data-name column, not just the rows that fit.
                string csv = writeFullEdcToCsv(valuesSheet.Workbook, dataNames);
                string csvNote = csv ?? "(CSV write failed - see log)";
                string msg = string.Format(
                    "Too many events for Excel: {0:N0} events exceed the {1:N0}-row limit. " +
                    "The list shows the most recent {1:N0}; the full data was written to {2}",
                    totalEvents, 1048575, csvNote);
                Log.Warning("EntriesExits list capped: {Message}", msg);
                this.ReportProgress(50, msg, 0);
            }

            // Auto-discovered DataNames each get their own column (set by Edc.GetDataNames()
            // above). Handle N=0 cleanly: delete the template's placeholder column instead
            // of running a degenerate Copy on a 1-column right shift.
            if (dataNames.Count == 0)
            {
                // With no data names the placeholder column is removed entirely, and later columns
                // shift left.
                firstDataNameCell.EntireColumn.Delete();
            }
            else if (dataNames.Count > 1)
            {
                // Copy the template column to the remaining N-1 columns.
                IRange pasteCell = firstDataNameCell[0, 1, 0, dataNames.Count - 1].EntireColumn;
                // Example: 3 data names copy the template column's formats into the next 2 whole
                // columns, which also get its width. Exactly one name needs no copy because the
                // template column already serves it.
                firstDataNameCell.Copy(pasteCell, PasteType.Formats, PasteOperation.None, true, false);
                pasteCell.ColumnWidth = firstDataNameCell.ColumnWidth;
            }

            // Format row below the header, limited to the used range.
            IRange headerRowRange = headerRange.Offset(1, 0).Intersect(valuesSheet.UsedRange);

            // Write header text at the template's column anchor for each DataName.
            int headerColIdx = firstDataNameCell.Column;
            foreach (string name in dataNames)
            {
                // Header names go into the header row in consecutive columns, starting at the
                // template column.
                cells.SetText(headerRange.Row, headerColIdx, name);
                headerColIdx++;
            }

            // Events are written in collection order, one row each. Unlike the grid, row keeps
            // increasing across dates.
            for (int col = 0; col < Edc.Count; col++)
            {
                EventDate ed = Edc[col];
                foreach (EdgeEvent ee in ed)
                {
                    // Checked before writing, so rows 1 through 1,048,575 are filled, holding the
                    // first 1,048,575 events in collection order. Row 1,048,576 is never written.
                    if (tooManyRows && row > 1048575) break;
                    // The date is stored as a serial number in the template's date column.
                    cells.SetNumber(row, firstDataFillRangeDateCol.Column, valuesSheet.Workbook.DateTimeToNumber(ed.Date));
                    cells.SetText(row, firstDataFillRangeSymbolCol.Column, ee.Symbol);
                    headerColIdx = firstDataNameCell.Column;
                    foreach (string name in dataNames)
                    {
                        double val = ee.GetEventValue(name);
                        // A NaN value leaves its cell empty rather than writing a number.
                        if (!double.IsNaN(val))
                        {
                            cells.SetNumber(row, headerColIdx, val);
                        }
                        headerColIdx++;
                    }
                    // Row 1 already carries the template formats. Each later row copies the
                    // formats of the row under the header, clipped to the used range, onto columns
                    // 0 through 1 + N of this row.
                    if (row > 1)
                    {
                        IRange pasteRow = valuesSheet.Range[row, 0, row, 1 + dataNames.Count];
                        headerRowRange.Copy(pasteRow, PasteType.Formats, PasteOperation.None, false, false);
                    }
                    row++;
                }
                // Repeats the cap check so that reaching the limit also ends the outer date loop.
                if (tooManyRows && row > 1048575) break;
            }

            // ER_DATA names everything written below the header.
            valuesSheet.Names.Add("ER_DATA", "=" + valuesSheet.UsedRange.Subtract(headerRange)?.ToString());

            // Restore the caller's sort direction - it may have been set to Ascending above
            // and we shouldn't leak that change into the caller's EDC state.
            Edc.SortByDate(sortDirection);
        }

        /// <summary>
        /// Dump the entire EDC to a CSV next to the workbook so a high-row capped report
        /// still has the complete data on disk. Returns the CSV path, or null on failure.
        /// </summary>
        private string writeFullEdcToCsv(IWorkbook workbook, List<string> dataNames)
        {
            try
            {
                // Same path rule as the grid task: the workbook's FullName with a .csv extension,
                // overwritten if present.
                string csvPath = System.IO.Path.ChangeExtension(workbook.FullName, ".csv");
                // One StringBuilder is reused, first for the header and then cleared for each
                // event line.
                StringBuilder sb = new StringBuilder();
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(csvPath, false))
                {
                    // HEADER
                    sb.Append("Date,Symbol");
                    foreach (string name in dataNames)
                    {
                        sb.Append(',');
                        // Data names are escaped like symbols because they become CSV header
                        // fields.
                        sb.Append(csvEscape(name));
                    }
                    sw.WriteLine(sb.ToString());

                    for (int i = 0; i < Edc.Count; i++)
                    {
                        EventDate ed = Edc[i];
                        string dateStr = ed.Date.ToString("yyyy-MM-dd");
                        foreach (EdgeEvent ee in ed)
                        {
                            sb.Clear();
                            sb.Append(dateStr);
                            sb.Append(',');
                            sb.Append(csvEscape(ee.Symbol ?? string.Empty));
                            foreach (string name in dataNames)
                            {
                                sb.Append(',');
                                double val = ee.GetEventValue(name);
                                if (!double.IsNaN(val))
                                {
                                    // Invariant culture keeps the decimal separator a period, so
                                    // no value can add a comma. A NaN leaves the field empty, so
                                    // every line keeps 2 + N fields.
                                    sb.Append(val.ToString(System.Globalization.CultureInfo.InvariantCulture));
                                }
                            }
                            // One line per event, in the same order the sheet rows use.
                            sw.WriteLine(sb.ToString());
                        }
                    }
                }
                return csvPath;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Failed to write full Entries/Exits list CSV");
                return null;
            }
        }

        /// <summary>
        /// Quotes a field containing a comma, double quote or newline and doubles its inner quotes;
        /// for example, a,b becomes "a,b". A null input becomes an empty field.
        /// </summary>
        private static string csvEscape(string s)
        {
            if (s == null) return string.Empty;
            if (s.IndexOf(',') >= 0 || s.IndexOf('"') >= 0 || s.IndexOf('\n') >= 0)
            {
                return "\"" + s.Replace("\"", "\"\"") + "\"";
            }
            return s;
        }

        protected override string DisplayName { get { return "Create EntriesExits ListView"; } }
    }

    /// <summary>
    /// Builds one index series per distinct value of GroupFieldName in a source sheet and saves the
    /// result. Callers set SnapshotFilename, WorkbookFilename, SheetName and GroupFieldName, and
    /// may set FixedFilename and the date bounds. The saved path comes back in
    /// IndexWorkbookFilename.
    /// </summary>
    internal sealed class ExcelCreateGroupIndexesTask : ExcelTask
    {
        public string SnapshotFilename;
        public string WorkbookFilename;
        public string SheetName;
        public string GroupFieldName;
        public string FixedFilename;
        public DateTime IndexStartDate;
        public DateTime IndexEndDate;

        public string IndexWorkbookFilename;


        /// <summary>
        /// The widest possible bounds mean no limit, and updateValuesSheet narrows them to the
        /// snapshot's date span.
        /// </summary>
        internal ExcelCreateGroupIndexesTask() : base(null)
        {
            IndexStartDate = DateTime.MinValue;
            IndexEndDate = DateTime.MaxValue;
        }

        /// <summary>
        /// Always returns false. The workbook is built from the index template and then saved by
        /// createExcelWorkbook.
        /// </summary>
        protected override bool DoExcelTask()
        {
            bool isCancelled = false;

            this.ReportProgress(5, String.Format("Building: {0}", System.IO.Path.GetFileName(this.FixedFilename)), 0);


            IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbook(PathResolver.ApplicationTemplateIndex);
            this.IndexWorkbookFilename = createExcelWorkbook(workbook);
            return isCancelled;
        }

        private string createExcelWorkbook(IWorkbook workbook)
        {
            IWorksheet valuesSheet = workbook.Worksheets["Values"];

            updateValuesSheet(valuesSheet);

            string fileName = this.FixedFilename;
            // Without a fixed filename, the helper chooses the name, saves, and returns it.
            // Otherwise the workbook is saved in Open XML format under the given name.
            if (String.IsNullOrEmpty(fileName))
            {
                fileName = ExcelReportsHelper.SaveExcelReport(workbook);
            }
            else
            {
                workbook.SaveAs(fileName, SpreadsheetGear.FileFormat.OpenXMLWorkbook);
            }

            return fileName;

        }

        private void updateValuesSheet(IWorksheet valuesSheet)
        {
            // The source workbook is opened separately and only read for its table; this code
            // never saves it.
            IWorkbook outWorkbook = SpreadsheetGear.Factory.GetWorkbook(this.WorkbookFilename);
            IWorksheet baseSheet = outWorkbook.Worksheets[this.SheetName];

            // A missing sheet or symbol column ends filling early, and the caller still saves the
            // untouched template.
            if (baseSheet == null) return;

            IRange firstDataFillRange = ExcelReportsHelper.GetWorksheetSymbolColRange(baseSheet);
            if (firstDataFillRange == null) return;


            System.Data.DataTable dt = ExcelReportsHelper.GetDataTableFromWorksheet(baseSheet);

            SnapshotInfoProxy snapshotInfo = new SnapshotInfoProxy(this.SnapshotFilename);

            int numRows = 0;

            //determine the number of rows in the page and setup the range - ignores blanks
            DataTable dr = dt
                           .Select()
                           .CopyToDataTable()
                           .DefaultView
                           .ToTable(/*distinct*/true, this.GroupFieldName);
            // Counts distinct groups that are neither empty nor "Not Available"
            // (case-insensitive). The cell is read with as string, so a non-string value counts as
            // empty. This count sets how many template rows are filled down.
            numRows = dr
                           .AsEnumerable()
                           .Where((row) =>
                               !string.IsNullOrEmpty(row[this.GroupFieldName] as string)
                               &&
                               string.Compare(row[this.GroupFieldName] as string, "Not Available", true) != 0
                           )
                           .Count();

            // filter the edge dates by period, if specified
            if (snapshotInfo.EarliestDate > this.IndexStartDate) this.IndexStartDate = snapshotInfo.EarliestDate;
            // A start before the snapshot's earliest date is raised to it and an end after its
            // latest is lowered, so the default bounds become the snapshot span.
            if (this.IndexEndDate > snapshotInfo.LatestDate) this.IndexEndDate = snapshotInfo.LatestDate;


            // The base series is the first symbol whose history covers the whole clamped period;
            // its dates form the column header. If none does, the symbol with the widest overlap is used.
            SnapshotSymbolInfo baseSymbolInfo = snapshotInfo.SymbolInfos
                .OrderByDescending((ssi) => (ssi.EndDate < this.IndexEndDate ? ssi.EndDate : this.IndexEndDate)
                    - (ssi.StartDate > this.IndexStartDate ? ssi.StartDate : this.IndexStartDate))
                .First();

            // Overlap above is the clamped end minus the clamped start. OrderByDescending is
            // stable, so among equal overlaps the earliest entry in SymbolInfos wins, and First
            // throws when there are no symbols.
            BarSeries baseSeries = snapshotInfo.GetBarSeries(baseSymbolInfo.Symbol);

            // numRows tells it how many rows to prepare under the date row, one per valid group.
            addBaseDatesAndFormatRightAndDown(valuesSheet, baseSeries, numRows);


            //worksheet with the above ranges filled
            IWorksheet dataSheet = valuesSheet.Workbook.Worksheets["Components"];

            IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(dataSheet);
            IRange firstHeaderRow = ExcelReportsHelper.GetWorksheetHeaderRowRange(dataSheet);


            // Component symbols for each group start in this cell's column on the Components
            // sheet.
            IRange dataNameCell = ExcelReportsHelper.GetFirstRangeWithNamePrefix(dataSheet, "ER_DATA_START_COL");
            IRange dataSymbCell = ExcelReportsHelper.GetWorksheetSymbolColRange(dataSheet);
            // Must be read after addBaseDatesAndFormatRightAndDown, because it maps the dates that
            // call just wrote to their columns.
            Dictionary<DateTime, int> dateColLookup = ExcelReportsHelper.GetDateColLookup(valuesSheet);

            int idxRow = 0;
            // Counts every distinct row, including skipped ones, so progress is relative to all
            // rows.
            int countIndex = dr.Rows.Count;

            int rowsProcessed = 0;
            foreach (DataRow dataRow in dr.Rows)
            {
                rowsProcessed++;
                string groupString = dataRow[0].ToString();
                if (string.IsNullOrEmpty(groupString) || string.Compare(groupString, "Not Available", true) == 0) continue;

                // Example: the 3rd of 4 distinct rows reports 75.
                base.ReportProgress((int)(100d * rowsProcessed / countIndex), String.Format("Index: {0}", groupString), 0);

                // Collect the distinct symbols that belong to this group.
                EnumerableRowCollection<DataRow> query = dt.AsEnumerable()
                    .Where(rows => String.Compare(rows[this.GroupFieldName].ToString(), groupString, true) == 0);

                // Takes the Symb values of rows whose group matches case-insensitively, and the
                // set drops duplicates.
                HashSet<string> indexSymbols = new HashSet<string>();
                foreach (DataRow row in query)
                {
                    indexSymbols.Add(row["Symb"].ToString());
                }

                TaskCreateIndexOfSymbols createIndexOfSymbols = new TaskCreateIndexOfSymbols()
                {
                    Symbols = indexSymbols,
                    Snapshot = snapshotInfo,
                    IndexStartDate = IndexStartDate,
                    IndexEndDate = IndexEndDate,
                };
                // The index build gets the clamped bounds and this task's progress, and its result
                // is read right after TaskStart.
                createIndexOfSymbols.TaskStart(this.progress);
                BarSeries indexSeries = createIndexOfSymbols.IndexSeries;
                // A null series skips the group without advancing idxRow, so the next group reuses
                // that row and no blank rows appear.
                if (indexSeries == null) continue;

                // The group text becomes the row label on both sheets.
                indexSeries.Name = groupString;

                // Append the index data to the worksheet.
                appendIndexToWorksheet(valuesSheet, indexSeries, idxRow, dateColLookup);

                // Write the index name and its component symbols to the Components sheet.
                int componentRow = dataFillRange.Row + idxRow;
                int componentCol = dataNameCell.Column;
                // Symbols go rightwards from dataNameCell's column in the set's enumeration order.
                // Each takes the format of the data fill range's cell at that column offset, and
                // the index name goes in the symbol column of the same row.
                IRange componentFormatCell = dataFillRange[0, dataNameCell.Column];
                dataSheet.Range[componentRow, dataSymbCell.Column].Value = indexSeries.Name;
                foreach (string indexSymbol in indexSymbols)
                {
                    dataSheet.Range[componentRow, componentCol].Value = indexSymbol;
                    componentFormatCell.Copy(dataSheet.Range[componentRow, componentCol], PasteType.Formats, PasteOperation.None, false, false);
                    componentCol++;
                }

                idxRow++;
            }

            int beginDataRow = dataFillRange[0, 0].Row;
            // The data area runs from the fill range's top-left cell across as many rows and
            // columns as the used range counts.
            int endDataRow = beginDataRow + dataSheet.UsedRange.RowCount - 1;
            int beginDataCol = dataFillRange[0, 0].Column;
            int endDataCol = beginDataCol + dataSheet.UsedRange.ColumnCount - 1;

            // Define the entire data area that will be used on the Stats worksheet
            dataSheet.Names.Add("ER_DATA", "=" + dataSheet.Range[beginDataRow, beginDataCol, endDataRow, endDataCol]?.ToString());
            IRange headerFormatCell = firstHeaderRow[0, dataNameCell.Column];
            // Header cells from column 1 through endDataCol get the template header format and
            // width, and each is labelled with its own number i: 1, 2, 3 and so on.
            for (int i = 1; i <= endDataCol; i++)
            {
                headerFormatCell.Copy(firstHeaderRow.Range[0, i], PasteType.Formats, PasteOperation.None, false, false);
                firstHeaderRow.Range[0, i].ColumnWidth = headerFormatCell.ColumnWidth;
                firstHeaderRow[0, i].Value = i;
            }
        }

        /// <summary>
        /// Writes the base series' dates inside the index bounds into the date row, with the newest
        /// on the left. It then fills the row below right and the whole block down to prepare
        /// numRows index rows. First and Last throw if no base date falls inside the bounds.
        /// </summary>
        private void addBaseDatesAndFormatRightAndDown(IWorksheet worksheet, BarSeries baseSeries, int numRows)
        {
            DateTime firstDate = baseSeries.Date.First(d => d >= this.IndexStartDate);
            DateTime lastDate = baseSeries.Date.Last(d => d <= this.IndexEndDate);

            int startIndex = baseSeries.IndexOf(firstDate);
            int endIndex = baseSeries.IndexOf(lastDate);
            // Example: a first kept date at index 10 and a last at index 14 give 5 date columns.
            int numDates = endIndex - startIndex + 1;

            IRange headerRowRange = ExcelReportsHelper.GetWorksheetDateRowRange(worksheet);
            IRange firstDataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);
            IRange firstDataFillRangeCol = ExcelReportsHelper.GetFirstRangeWithNamePrefix(worksheet, "ER_DATE_START_COL");


            // fill the dates row right to the index period
            IRange dataFillRange = headerRowRange[0, firstDataFillRangeCol.Column, 0, numDates + firstDataFillRangeCol.Column - 1];
            // Clearing and then calling FillRight copies the leftmost header cell across the span,
            // so each date column has its format before dates are written.
            dataFillRange.ClearContents();
            dataFillRange.FillRight();
            dataFillRange.ColumnWidth = dataFillRange[0, 0].ColumnWidth;


            IValues cells = (IValues)worksheet;
            int setRow = headerRowRange.Row;
            int setCol = firstDataFillRangeCol.Column;
            // The loop runs from endIndex down, so the ER_DATE_START_COL column gets the latest
            // date and each column to its right an earlier one.
            for (int baseIndex = endIndex; baseIndex >= startIndex; baseIndex--)
            {
                DateTime date = baseSeries.Date[baseIndex];
                cells.SetNumber(setRow, setCol, worksheet.Workbook.DateTimeToNumber(date));
                setCol++;
            }


            //create the range to paste and paste over each element using the number from the base
            IRange pasteDown = dataFillRange[1, 0, 1, dataFillRange.ColumnCount - 1];
            // The row under the dates is cleared of values and filled right from its first cell,
            // spreading that cell's content across every date column.
            ExcelReportsHelper.ClearValues(pasteDown);

            pasteDown.FillRight();

            //create the range to paste and paste overa each element using the number from above the range
            pasteDown = headerRowRange[1, 0, numRows, firstDataFillRangeCol.Column + dataFillRange.ColumnCount - 1];
            // The block from column 0 to the last date column, numRows rows deep below the date
            // row, is cleared of values and filled down from its top row. Each index row therefore
            // starts with the same template content before closes are written.
            ExcelReportsHelper.ClearValues(pasteDown);

            pasteDown.FillDown();

            //define the range that can be used on the StatsValues
            worksheet.Names.Add("ER_DATA", "=" + pasteDown);
        }


        /// <summary>
        /// Writes one index series into row indexRow below the data fill range's first row. The
        /// name goes in the symbol column, and each close goes in the column the lookup gives for
        /// its date. Bars whose dates are not in the date row are dropped, and date columns with no
        /// matching bar keep the filled-down content.
        /// </summary>
        private void appendIndexToWorksheet(IWorksheet worksheet, BarSeries index, int indexRow, Dictionary<DateTime, int> dateToColumnLookup)
        {
            IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);
            IRange firstRangeofNamedRange = ExcelReportsHelper.GetFirstRangeWithNamePrefix(worksheet, "ER_DATE_START_COL");

            IValues cells = (IValues)worksheet;

            int row = dataFillRange.Row + indexRow;

            // set the symbol label
            IRange symbolRange = ExcelReportsHelper.GetWorksheetSymbolColRange(worksheet);
            cells.SetText(row, symbolRange.Column, index.Name);

            for (int bar = index.Count - 1; bar >= 0; bar--)
            {
                DateTime date = index.Date[bar];

                if (dateToColumnLookup.ContainsKey(date))
                {
                    int col = dateToColumnLookup[date];
                    cells.SetNumber(row, col, index.Close[bar]);
                }
            }
        }

        protected override string DisplayName { get { return "Create Index of Symbols"; } }

    }

    /// <summary>
    /// A plain field holder with no behaviour of its own.
    /// </summary>
    internal class IndexValue
    {
        public double val;
        public DateTime date;
        public double numStocks;

    }
}
