/*
 * Builds a %Gain Excel report from a template workbook. It reads a warehouse spreadsheet named in
 * the template and drops symbols whose bar data does not span the report dates, writing kept and
 * dropped rows to their own sheets. It then sizes the %Gains sheet to the warehouse, fills each
 * formula column from the bar series (open, high, low, close or volume on that column's date) and
 * sorts the rows. Bucket sheets group each row's % Chg by a warehouse field into ranges, A to E
 * letters or 0 to 9 scores, writing counts and averages and retitling charts. Every step edits the
 * one template workbook in place, and its saved filename becomes the task's result.
 */
using Serilog;

namespace JalveVel.Reports
{
    using SpreadsheetGear;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using Edge;
    using Edge.Scripting;
    using SpreadsheetGear.Advanced.Cells;
    using SpreadsheetGear.Charts;
    using SpreadsheetGear.Data;
    using JalveVel.Edge.DataProviders;

    internal class WarehouseReportTask : ExcelTask
    {
        public HashSet<string> inclusionSymbols {get;set;}

        /// <summary>
        /// The workbook given here is the one createExcelWorkbook fills and saves; this class makes
        /// no copy of it, so the task writes into its template object directly.
        /// </summary>
        internal WarehouseReportTask(IWorkbook templateWorkbook) : base(templateWorkbook) { }

        protected override string DisplayName
        {
            get
            {
                return "Excel Report";
            }
        }

        /// <summary>
        /// Stores the path returned by the save as ReportFilename and returns false; any exception
        /// thrown while building, such as a missing file, data provider or date, passes out of this
        /// method unhandled.
        /// </summary>
        protected override bool DoExcelTask()
        {
            this.ReportFilename = createExcelWorkbook(templateWorkbook);
            return false;
        }

        /// <summary>
        /// Runs the build in a fixed order: warehouse rows are filtered before they are copied, and
        /// the %Gains data range is sized and filled before bar values are written into it.
        /// Progress is reported at 0, 20, 25, 30, 50 and 80 along the way.
        /// </summary>
        string createExcelWorkbook(IWorkbook templateWorkbook)
        {
            base.ReportProgress(0, "Creating Spreadsheet", 0);

            // Settings are read from workbook-level ER_SETTING_ names, so the template must define
            // each one used below.
            string sXlsxFile = string.Empty;
            IWorksheet templateInfo = templateWorkbook.Worksheets["Template Info"];

            // get the range for the settings
            var wbNames = templateWorkbook.Names;

            // should already be absolute filename or relative to output folder
            sXlsxFile = Path.Combine(JalveVel.Core.PathResolver.UserReportsDir, wbNames["ER_SETTING_WAREHOUSEFILENAME"].RefersToRange.Text);

            // A relative path here is resolved against the user reports folder, where the report is saved.
            if (!File.Exists(sXlsxFile))
                throw new FileNotFoundException("Warehouse xlsx file not found: " + sXlsxFile);

            // read in the warehouse
            base.ReportProgress(0, "Reading Warehouse File", 0);

            // The returned DataTable must have a Symb column, which removeMissingData indexes
            // directly.
            var dtWarehouse = ExcelReportsHelper.GetDataTableFromFile(sXlsxFile);

            // lookback extends back into the past for signal warmup
            int lookBack = Convert.ToInt32(wbNames["ER_SETTING_MAXLOOKBACK"].RefersToRange.Value);

            // get the date range for the run
            IRange dateRange = wbNames["ER_SETTING_FROMDATE"].RefersToRange;
            IRange toDateRange = wbNames["ER_SETTING_TODATE"].RefersToRange;

            // GetCellDate returns a nullable date; .Value throws InvalidOperationException when
            // either cell yields none, which stops the build before any data is fetched.
            DateTime dtDateFrom = ExcelReportsHelper.GetCellDate(dateRange).Value;
            DateTime dtDateTo = ExcelReportsHelper.GetCellDate(toDateRange).Value;

            // update the simulation dates and symbols
            SimulationDateCollection simDates = new SimulationDateCollection(dtDateFrom, dtDateTo, lookBack);

            // This provider's data manager supplies every bar series used below; the
            // null-conditional turns a missing provider into null so the next check can throw a
            // readable error.
            JalveVel.Edge.Scripting.DataProvider.DataManagerBase dataManager = JalveVel.Edge.DataProviders.Providers.GetDataProviderByGlobalName("PELRATRA")?.DataManager;
            if (dataManager == null)
                throw new ArgumentException("PELRATRA Data provider not found. Ensure you have PELRATRA installed and then restart JalveVel");

            dataManager.IsBarSeriesCachingEnabled = true;
            dataManager.IsDataProviderCachingEnabled = true;

            // The manager's time window comes from the date collection built with the look-back,
            // not from the raw From and To cells, and it is set before any GetBarSeries call.
            dataManager.StartTime = simDates.First;
            dataManager.EndTime = simDates.Last;

            // remove any start dates that occur after the start date they requested
            DataTable removedData;

            base.ReportProgress(20, "Verifying Data for entire date range exists in default data provider", 0);
            // removeMissingData deletes uncovered rows from dtWarehouse itself and returns that
            // same table. From here on, filteredTable and dtWarehouse are one object holding only
            // kept rows, and the dropped rows come back in removedData.
            var filteredTable = removeMissingData(dtDateFrom, dtDateTo, dtWarehouse, dataManager, out removedData);

            // copy warehouse into output workbook
            base.ReportProgress(25, "Copying Data to Worksheet", 0);

            IWorksheet warehouseWorksheet = templateWorkbook.Worksheets["Warehouse"];
            // The table is written at A1; SetDataFlags.None keeps the column headers as the first
            // row.
            copyWarehouseToWorksheet(filteredTable, warehouseWorksheet);

            // copy removed data to missing data worksheet
            base.ReportProgress(25, "Adding Missing Data Worksheet", 0);

            IWorksheet missingData = templateWorkbook.Worksheets["Missing Data"];
            // removedData is a clone of the warehouse schema, so the Missing Data sheet gets the
            // same headers even when no row was dropped.
            copyWarehouseToWorksheet(removedData, missingData);

            // now prepare the appliedData worksheet
            base.ReportProgress(30, "Preparing %Gains Worksheet", 0);

            IWorksheet appliedDataWorksheet = templateWorkbook.Worksheets["%Gains"];

            // ER_HEADER_ROW and ER_DATA are names on the %Gains sheet. ER_DATA starts as the
            // template's calculated columns, and its last column is the seed that the warehouse
            // fields are filled out from.
            var headerRow = appliedDataWorksheet.Cells["ER_HEADER_ROW"];
            var dataCols = appliedDataWorksheet.Cells["ER_DATA"];

            // Example: a 3-column ER_DATA and a 10-column warehouse give startDataCol 3 and
            // lastDataCol 12. The widened ranges then span relative columns 0 to 11, and the
            // warehouse fields occupy columns 2 to 11, starting on the last template column.
            int startDataCol = dataCols.ColumnCount;
            int lastDataCol = startDataCol + dtWarehouse.Columns.Count - 1;

            // With no kept rows the range keeps its template size; otherwise it is resized to one
            // row per warehouse row and to the width computed above.
            if (filteredTable.Rows.Count > 0)
                dataCols = dataCols[0, 0, filteredTable.Rows.Count - 1, lastDataCol - 1];

            // Redefining ER_DATA with an absolute, sheet-qualified address makes later lookups of
            // this name on the %Gains sheet return the resized block instead of the template one.
            appliedDataWorksheet.Names.Add("ER_DATA", "=" + dataCols.GetAddress(true, true, ReferenceStyle.A1, true, null));

            // fill the header row
            headerRow[0, startDataCol - 1, 0, lastDataCol - 1].FillRight();
            // FillRight copies the leftmost cell of each slice, which is the seed column, across
            // every warehouse column: first in the header row, then in the first data row.
            dataCols[0, startDataCol - 1, 0, lastDataCol - 1].FillRight();

            // fill each row below the header
            // copy header row to all data rows

            if (dataCols.RowCount > 1)
                dataCols.FillDown();

            // add headers
            headerRow[0, startDataCol - 1].CopyFromDataTable(dtWarehouse, SetDataFlags.None);

            // tag the symbol col
            tagERSymbolCol(appliedDataWorksheet, headerRow[0, 0, 0, lastDataCol - 1]);

            // now perform the simulation calculations and fill in each of our calculation columns 
            base.ReportProgress(50, "Processing Added Columns", 0);

            // IValues.SetNumber places plain numbers by row and column index, replacing whatever
            // formula the filled cells held.
            var valuesDest = (IValues)appliedDataWorksheet;
            IRange wsSymbolColRange = ExcelReportsHelper.GetWorksheetSymbolColRange(appliedDataWorksheet);

            IRange fillRange = ExcelReportsHelper.GetDataFillRange(appliedDataWorksheet);

            // Only symbol cells inside the data fill range are visited; when the two ranges do not
            // overlap, Intersect returns null and no bar values are written.
            IRange symbColFillRange = wsSymbolColRange.Intersect(fillRange);

            if (symbColFillRange != null)
            {
                // Each formula cell's text selects the bar field: OPEN, HIGH, LOW, CLOSE or
                // VOLUME, in any case. Empty text skips the column, and any other text leaves
                // barValue NaN, so that column is filled with zeros.
                foreach (var calculatedCol in ExcelReportsHelper.GetFormulaCells(appliedDataWorksheet))
                {
                    string value = calculatedCol.Text;

                    // get the simulation date this data will reflect
                    DateTime? colDate = getColDate(calculatedCol);

                    if (string.IsNullOrEmpty(value))
                        continue;

                    // look for bar series in the symbol list
                    foreach (IRange symbolRange in symbColFillRange)
                    {
                        // The symbol is looked up with the cell text as it stands. A missing or
                        // empty series leaves that cell unwritten, unlike a missing date, which
                        // writes 0.
                        JalveVel.Edge.BarSeries barSeries = dataManager.GetBarSeries(symbolRange.Text);

                        if (barSeries == null || barSeries.Count == 0)
                            continue;

                        // now use simulation date for intersect point
                        int index = -1;
                        // Without a column date, index stays -1 and the cell receives 0.
                        if (colDate.HasValue)
                        {
                            // is the date in the barseries
                            if (barSeries.Contains(colDate.Value))
                            {
                                index = barSeries.IndexOf(colDate.Value);
                            }
                            else
                            {
                                // fall back to the previous date in the series
                                DateTime dateBefore = barSeries.DateBefore(colDate.Value);

                                if (barSeries.Contains(dateBefore))
                                    index = barSeries.IndexOf(dateBefore);
                            }
                        }

                        // now get data and place in spreadsheet
                        double barValue = double.NaN;


                        if (index > -1)
                        {
                            switch (value.ToUpper())
                            {
                                case "OPEN":
                                    barValue = barSeries.Open[index];
                                    break;
                                case "HIGH":
                                    barValue = barSeries.High[index];
                                    break;
                                case "LOW":
                                    barValue = barSeries.Low[index];
                                    break;
                                case "CLOSE":
                                    barValue = barSeries.Close[index];
                                    break;
                                case "VOLUME":
                                    barValue = barSeries.Volume[index];
                                    break;
                            }
                        }

                        // NaN, from no matching bar or an unknown field name, is written as 0.0,
                        // so every visited cell ends up numeric.
                        if (!double.IsNaN(barValue))
                            valuesDest.SetNumber(symbolRange.Row, calculatedCol.Column, barValue);
                        else valuesDest.SetNumber(symbolRange.Row, calculatedCol.Column, 0.0);

                    }

                }
            }

            // sort the data by the appropriate column
            ExcelReportsHelper.SortBySortCols(appliedDataWorksheet);

            // now we need to tabulate the data in each of the worksheet for bucket tabulation
            base.ReportProgress(80, "Calculating %Gains", 0);

            // Each bucket sheet is optional: Worksheets returns null for a missing name and that
            // step is skipped. The first argument names the %Gains column whose value picks the
            // bucket; the A-D and HGS sheets use fixed buckets instead of a From/To table.
            IWorksheet ergWorksheet = templateWorkbook.Worksheets["ERG"];
            if (ergWorksheet != null)
                calculateRangeBuckets("ERG", appliedDataWorksheet, ergWorksheet, dtDateFrom, dtDateTo);

            IWorksheet epsWorksheet = templateWorkbook.Worksheets["EPS Rk"];
            if (epsWorksheet != null)
                calculateRangeBuckets("EPS Rk", appliedDataWorksheet, epsWorksheet, dtDateFrom, dtDateTo);

            IWorksheet rsWorksheet = templateWorkbook.Worksheets["RS Rk"];
            if (rsWorksheet != null)
                calculateRangeBuckets("RS Rk", appliedDataWorksheet, rsWorksheet, dtDateFrom, dtDateTo);

            IWorksheet grpWorksheet = templateWorkbook.Worksheets["Grp Rk"];
            if (grpWorksheet != null)
                calculateRangeBuckets("Grp Rk", appliedDataWorksheet, grpWorksheet, dtDateFrom, dtDateTo);

            IWorksheet adWorksheet = templateWorkbook.Worksheets["A-D Rk"];
            if (adWorksheet != null)
                calculateADBuckets("A/D Letter Rank", appliedDataWorksheet, adWorksheet, dtDateFrom, dtDateTo);

            IWorksheet hgsWorksheet = templateWorkbook.Worksheets["HGS Boxes"];
            if (hgsWorksheet != null)
                calculateHGSBoxBuckets("HGS Boxes", appliedDataWorksheet, hgsWorksheet, dtDateFrom, dtDateTo);

            // Each sheet carrying a sheet-level ER_CUSTOM_FIELD name is bucketed by the %Gains
            // column named by that name's cell text.
            foreach (var customFieldWorksheet in getCustomFieldWorksheets(templateWorkbook))
            {
                if (customFieldWorksheet.Names["ER_CUSTOM_FIELD"] == null)
                    continue;

                calculateRangeBuckets(customFieldWorksheet.Names["ER_CUSTOM_FIELD"].RefersToRange.Text,
                                      appliedDataWorksheet, customFieldWorksheet, dtDateFrom, dtDateTo);
            }

            // The Dashboard sheet is required here. Its title shows the report dates, and
            // selecting it makes it the active sheet in the saved file.
            IWorksheet dashWorksheet = templateWorkbook.Worksheets["Dashboard"];
            dashWorksheet.Cells["ER_WORKSHEET_TITLE"].Value = string.Format("Summary of %Gain Reports ({0} - {1})",
                dtDateFrom.ToShortDateString(), dtDateTo.ToShortDateString());
            dashWorksheet.Select();

            // The template workbook, now holding all results, is saved, and the returned filename
            // becomes the report's path.
            var savedFilename = ExcelReportsHelper.SaveExcelReport(templateWorkbook);

            return savedFilename;
        }

        /// <summary>
        /// Returns, in workbook order, the sheets that define a sheet-level ER_CUSTOM_FIELD name;
        /// an empty list means there are no custom bucket sheets.
        /// </summary>
        List<IWorksheet> getCustomFieldWorksheets(IWorkbook workbook)
        {
            List<IWorksheet> ret = new List<IWorksheet>();

            foreach (IWorksheet worksheet in workbook.Worksheets)
            {
                if (worksheet.Names["ER_CUSTOM_FIELD"] != null)
                    ret.Add(worksheet);
            }

            return ret;
        }

        // removes rows whose symbol has no data covering the full report time range
        // in the default provider and returns them in missingData
        DataTable removeMissingData(DateTime reportFrom, DateTime reportTo, DataTable table, JalveVel.Edge.Scripting.DataProvider.DataManagerBase dataManager, out DataTable missingData)
        {
            // Clone copies the schema only, so missingData has the same columns and starts empty.
            missingData = table.Clone();
            List<DataRow> rowsToRemove = new List<DataRow>();

            // Rows are only collected here and are deleted after the loop, so the enumeration of
            // table.Rows is not disturbed.
            foreach (DataRow row in table.Rows)
            {
                string symb = row["Symb"] as string;

                // A null or DBNull Symb becomes null through the as cast, and such rows are kept
                // rather than moved.
                if (string.IsNullOrEmpty(symb))
                    continue;

                bool removeRow = false;
                // Upper-casing makes the lookup use the same symbol whatever case the warehouse
                // holds.
                symb = symb.ToUpper();

                JalveVel.Edge.BarSeries series = dataManager.GetBarSeries(symb);

                // symbol should exist, but if it doesn't the don't worry about
                if (series == null || series.Count == 0)
                {
                    removeRow = true;
                }
                else if (series.Date[0] > reportFrom || series.Date[series.Count - 1] < reportTo)
                {
                    // symbol did not extend far enough back
                    removeRow = true;
                }

                // A row is kept only when its series starts on or before reportFrom and ends on or
                // after reportTo. For example, data starting one day after reportFrom moves the
                // row to missingData.
                if (removeRow)
                {
                    base.ReportProgress(20, "Symbol does not exist for entire date range, excluding from analysis: " + symb, 0);
                    // ImportRow copies the row into missingData before the row is deleted from
                    // table, so the copy keeps its values.
                    missingData.ImportRow(row);
                    rowsToRemove.Add(row);
                }
            }

            // AcceptChanges on both tables commits the imports and turns the Delete calls into
            // removals, so the returned table holds only kept rows with no pending changes.
            missingData.AcceptChanges();

            foreach (var row in rowsToRemove)
            {
                row.Delete();
            }

            table.AcceptChanges();

            return table;
        }

        /// <summary>
        /// Copies the template ER_DATA columns of sourceWorksheet to the front of targetWorksheet.
        /// One blank column is inserted per source column at the start of the target's ER_DATA, and
        /// the whole source columns are pasted at column A. ER_DATA is then widened by the same
        /// count, the source's other names are recreated at the same addresses, and panes are
        /// frozen.
        /// </summary>
        void insertColumns(IWorksheet sourceWorksheet, IWorksheet targetWorksheet)
        {
            IRange destRange = targetWorksheet.Cells["ER_DATA"];
            IRange sourceRange = sourceWorksheet.Cells["ER_DATA"];

            for (int i = 0; i < sourceRange.ColumnCount; i++)
            {
                destRange.Cells[0, 0].EntireColumn.Insert();
            }

            // now copy the template cols to the newly inserted column
            sourceRange.EntireColumn.Copy(targetWorksheet.Cells[0, 0]);

            // add the data range
            destRange = destRange.Cells[0, 0, destRange.RowCount - 1, destRange.ColumnCount + sourceRange.ColumnCount - 1];

            targetWorksheet.Names.Add("ER_DATA", "=" + destRange.GetAddress(true, true, ReferenceStyle.A1, true, null));

            // now copy each of the template named ranges that apply to this worksheet to the destination worksheet
            foreach (IName name in sourceWorksheet.Names)
            {
                // Sheet-level names may carry a sheet prefix. IndexOf gives -1 when there is none,
                // so Substring(0) keeps the whole name, while Sheet1!ER_X becomes ER_X.
                int index = name.Name.IndexOf('!');
                string localname = name.Name.Substring(index + 1);

                // skip ER_DATA, it was added above
                if (string.Compare(localname, "ER_DATA") == 0)
                    continue;

                // now get the range this named range refers to and copy it to the destination
                IRange src = name.RefersToRange;

                int r = src.Row;
                int c = src.Column;

                IRange dest = null;

                // Entire-row and entire-column names are recreated as whole rows or columns at the
                // same index; other names get a block of the same size at the same top-left cell.
                if (src.IsEntireRows)
                {
                    dest = targetWorksheet.Cells[r, 0].EntireRow;
                }
                else if (src.IsEntireColumns)
                {
                    dest = targetWorksheet.Cells[0, c].EntireColumn;
                }
                else
                {
                    dest = targetWorksheet.Cells[r, c, r + src.RowCount - 1, c + src.ColumnCount - 1];
                }

                targetWorksheet.Names.Add(localname, "=" + dest.GetAddress(true, true, ReferenceStyle.A1, true, null));
            }

            targetWorksheet.WindowInfo.ScrollColumn = 0;
            targetWorksheet.WindowInfo.SplitColumns = sourceRange.ColumnCount;

            targetWorksheet.WindowInfo.ScrollRow = 0;
            // Example: four source columns and an ER_DATA starting at row 5 freeze columns A to D
            // and the five rows above the data.
            targetWorksheet.WindowInfo.SplitRows = destRange.Row;
            targetWorksheet.WindowInfo.FreezePanes = true;
        }


        /// <summary>
        /// Writes the table at A1 with the column headers first; it is used for both the kept and
        /// the dropped warehouse rows.
        /// </summary>
        void copyWarehouseToWorksheet(DataTable dt, IWorksheet warehouseWorksheet)
        {
            warehouseWorksheet.Cells[0, 0].CopyFromDataTable(dt, SetDataFlags.None);
        }

        /// <summary>
        /// Moves each row of the source ER_DATA whose symbol has no series, or whose series starts
        /// after reportFrom, to consecutive rows of destWorksheet starting at row 0, and deletes it
        /// from the source. Unlike removeMissingData, it does not check the end date.
        /// </summary>
        void moveMissingDataRows(DateTime reportFrom, IWorksheet sourceWorksheet, IWorksheet destWorksheet, JalveVel.Edge.Scripting.DataProvider.DataManagerBase dataManager)
        {
            int destOffset = 0;
            int sourceOffset = 0;

            IRange sourceRange = sourceWorksheet.Cells["ER_DATA"];

            // The loop runs once per original row, but sourceOffset advances only when a row is
            // kept, because deleting a row shifts the next one up into the same position. Example:
            // with rows X and Y where X is dropped, Y is read at offset 0 on the second pass.
            for (int row = 0; row < sourceRange.RowCount; row++)
            {
                IRange rowRange = sourceRange[sourceOffset, 0].EntireRow;

                // The symbol is read from the Symb column of the current row and is looked up as
                // written, without upper-casing.
                string symb = ExcelReportsHelper.GetCell(sourceWorksheet, rowRange, "Symb").Text;

                JalveVel.Edge.BarSeries series = dataManager.GetBarSeries(symb);

                // symbol should exist, but if it doesn't the don't worry about
                if (series == null || series.Date[0] > reportFrom)
                {

                    // copy the row
                    rowRange.Copy(destWorksheet.Cells[destOffset++, 0]);

                    // remove the row
                    rowRange.Delete();
                }
                else
                {
                    // keep row, incr by one
                    sourceOffset++;
                }
            }
        }

        /// <summary>
        /// Groups each %Gains row's % Chg by its value in warehouseColumn into the From/To ranges
        /// listed on bucketWorksheet. It then writes each range's count and average % Chg beside it
        /// and retitles the sheet's first chart. All six ranges must be found; otherwise the method
        /// logs and returns without writing anything.
        /// </summary>
        void calculateRangeBuckets(string warehouseColumn, IWorksheet appliedDataWorksheet, IWorksheet bucketWorksheet, DateTime dateFrom, DateTime dateTo)
        {
            IRange rangeFrom = ExcelReportsHelper.GetColDataRange(bucketWorksheet, ">= From");
            IRange rangeTo = ExcelReportsHelper.GetColDataRange(bucketWorksheet, "< To");

            IRange warehouseSource = ExcelReportsHelper.GetColDataRange(appliedDataWorksheet, warehouseColumn);
            IRange percentChgSource = ExcelReportsHelper.GetColDataRange(appliedDataWorksheet, "% Chg");

            IRange averagePercentDest = ExcelReportsHelper.GetColDataRange(bucketWorksheet, "Avg % Chg");
            IRange countDest = ExcelReportsHelper.GetColDataRange(bucketWorksheet, "Count");

            // if any one of these is null, then we should bail
            if (rangeFrom == null || rangeTo == null || warehouseSource == null ||
                percentChgSource == null || averagePercentDest == null || countDest == null)
            {
                Log.Debug("Template missing one or more named ranges for bucket calculation");
                return;
            }

            BucketizerRange buckets = new BucketizerRange();

            // create buckets
            for (int row = 0; row < rangeFrom.RowCount; row++)
            {
                // Buckets are created in the order of the From/To rows, so bucket i is written
                // back to row i of Count and Avg % Chg.
                double lower = Convert.ToDouble(rangeFrom[row, 0].Value);
                double upper = Convert.ToDouble(rangeTo[row, 0].Value);

                // Ranges include the lower bound and exclude the upper one: with rows 0 to 10 and
                // 10 to 20, a value of 10 belongs to the second.
                buckets.CreateBucket(lower, upper, (lowerA, upperA, val) => val < upperA && val >= lowerA);
            }

            // loop through each value and throw in appropriate  bucket
            for (int row = 0; row < percentChgSource.RowCount; row++)
            {
                double warehouseValue = Convert.ToDouble(warehouseSource[row, 0].Value);

                // Rows whose % Chg is not a number, such as blanks or errors, are left out of
                // every count and average.
                if (percentChgSource[row, 0].ValueType == SpreadsheetGear.ValueType.Number)
                {
                    double value = Convert.ToDouble(percentChgSource[row, 0].Value);

                    // value used as bucket distributor
                    buckets.AddToBucket(warehouseValue, value);
                }
            }

            // now place in destination worsheet
            for (int i = 0; i < buckets.Buckets.Count; i++)
            {
                RangeBucket bucket = buckets.Buckets[i];

                // Example: % Chg values 2 and 4 in one bucket give Count 2 and Avg % Chg 3; an
                // empty bucket gets Count 0 and an average of 0.0.
                if (bucket.values.Count > 0)
                {
                    countDest[i, 0].Value = bucket.values.Count;

                    double avg = 0.0;
                    if (bucket.values.Count > 0)
                        avg = bucket.values.Average(val => val);

                    averagePercentDest[i, 0].Value = avg;
                }
                else
                {
                    // still set the count, since they might have a formula in the cell
                    countDest[i, 0].Value = bucket.values.Count;

                    averagePercentDest[i, 0].Value = 0.0;
                }
            }

            // The sheet's first shape must be a chart; its title shows the field name and the
            // report dates.
            IChart chart = bucketWorksheet.Shapes[0].Chart;
            chart.ChartTitle.Text = string.Format("{0} vs. %Gain ({1} to {2})", 
                warehouseColumn, dateFrom.ToShortDateString(), dateTo.ToShortDateString());
        }

        /// <summary>
        /// Follows the same flow as calculateRangeBuckets, but with five fixed buckets and a field
        /// holding letters. A to E are mapped to 1 to 5 and matched exactly, so rows 0 to 4 of
        /// Count and Avg % Chg stand for A to E.
        /// </summary>
        void calculateADBuckets(string warehouseColumn, IWorksheet appliedDataWorksheet, IWorksheet bucketWorksheet, DateTime dateFrom, DateTime dateTo)
        {
            IRange warehouseSource = ExcelReportsHelper.GetColDataRange(appliedDataWorksheet, warehouseColumn);
            IRange percentChgSource = ExcelReportsHelper.GetColDataRange(appliedDataWorksheet, "% Chg");

            IRange averagePercentDest = ExcelReportsHelper.GetColDataRange(bucketWorksheet, "Avg % Chg");
            IRange countDest = ExcelReportsHelper.GetColDataRange(bucketWorksheet, "Count");

            // if any one of these is null, then we should bail
            if (warehouseSource == null ||
                percentChgSource == null || averagePercentDest == null || countDest == null)
            {
                Log.Debug("Template missing one or more named ranges for A/D Rank bucket calculation");
                return;
            }

            BucketizerRange buckets = new BucketizerRange();
            // With lower and upper equal, this inclusive test is an exact match, so each bucket
            // takes one value.
            Func<double, double, double, bool> calculateBucket = (lower, upper, val) => val <= upper && val >= lower;

            // create buckets
            buckets.CreateBucket(1.0, 1.0, calculateBucket);
            buckets.CreateBucket(2.0, 2.0, calculateBucket);
            buckets.CreateBucket(3.0, 3.0, calculateBucket);
            buckets.CreateBucket(4.0, 4.0, calculateBucket);
            buckets.CreateBucket(5.0, 5.0, calculateBucket);

            // loop through each value and throw in appropriate  bucket
            for (int row = 0; row < percentChgSource.RowCount; row++)
            {
                string warehouseValue = warehouseSource[row, 0].Text;

                int normalizedValue = 0;
                // The match is case-sensitive. Any other text, including lower-case letters or an
                // empty cell, leaves 0, which lies outside every bucket from 1 to 5.
                switch (warehouseValue)
                {
                    case "A":
                        normalizedValue = 1;
                        break;
                    case "B":
                        normalizedValue = 2;
                        break;
                    case "C":
                        normalizedValue = 3;
                        break;
                    case "D":
                        normalizedValue = 4;
                        break;
                    case "E":
                        normalizedValue = 5;
                        break;                    
                }

                if (percentChgSource[row, 0].ValueType == SpreadsheetGear.ValueType.Number)
                {
                    double value = Convert.ToDouble(percentChgSource[row, 0].Value);

                    // value used as bucket distributor
                    buckets.AddToBucket(normalizedValue, value);
                }
            }

            // now place in destination worsheet
            for (int i = 0; i < buckets.Buckets.Count; i++)
            {
                RangeBucket bucket = buckets.Buckets[i];

                if (bucket.values.Count > 0)
                {
                    countDest[i, 0].Value = bucket.values.Count;

                    double avg = 0.0;
                    if (bucket.values.Count > 0)
                        avg = bucket.values.Average(val => val);

                    averagePercentDest[i, 0].Value = avg;
                }
                else
                {
                    // still set the count, since they might have a formula in the cell
                    countDest[i, 0].Value = bucket.values.Count;

                    averagePercentDest[i, 0].Value = 0.0;
                }
            }

            IChart chart = bucketWorksheet.Shapes[0].Chart;
            chart.ChartTitle.Text = string.Format("{0} vs. %Gain ({1} to {2})",
                warehouseColumn, dateFrom.ToShortDateString(), dateTo.ToShortDateString());
        }

        /// <summary>
        /// Follows the same flow with ten fixed buckets for whole scores 0 to 9. It also scales the
        /// value axis of this sheet's chart, and of a chart on the Dashboard, to the largest count.
        /// </summary>
        void calculateHGSBoxBuckets(string warehouseColumn, IWorksheet appliedDataWorksheet, IWorksheet bucketWorksheet, DateTime dateFrom, DateTime dateTo)
        {
            IRange warehouseSource = ExcelReportsHelper.GetColDataRange(appliedDataWorksheet, warehouseColumn);
            IRange percentChgSource = ExcelReportsHelper.GetColDataRange(appliedDataWorksheet, "% Chg");

            IRange averagePercentDest = ExcelReportsHelper.GetColDataRange(bucketWorksheet, "Avg % Chg");
            IRange countDest = ExcelReportsHelper.GetColDataRange(bucketWorksheet, "Count");

            // if any one of these is null, then we should bail
            if (warehouseSource == null ||
                percentChgSource == null || averagePercentDest == null || countDest == null)
            {
                Log.Debug("Template missing one or more named ranges for HGS Boxes bucket calculation");
                return;
            }

            BucketizerRange buckets = new BucketizerRange();
            Func<double, double, double, bool> calculateBucket = (lower, upper, val) => val <= upper && val >= lower;

            // create buckets
            buckets.CreateBucket(0.0, 0.0, calculateBucket);
            buckets.CreateBucket(1.0, 1.0, calculateBucket);
            buckets.CreateBucket(2.0, 2.0, calculateBucket);
            buckets.CreateBucket(3.0, 3.0, calculateBucket);
            buckets.CreateBucket(4.0, 4.0, calculateBucket);
            buckets.CreateBucket(5.0, 5.0, calculateBucket);
            buckets.CreateBucket(6.0, 6.0, calculateBucket);
            buckets.CreateBucket(7.0, 7.0, calculateBucket);
            buckets.CreateBucket(8.0, 8.0, calculateBucket);
            buckets.CreateBucket(9.0, 9.0, calculateBucket);

            // loop through each value and throw in appropriate  bucket
            for (int row = 0; row < percentChgSource.RowCount; row++)
            {
                // Convert.ToInt32 rounds a fractional value to the nearest whole number, with
                // halves going to even, so 2.5 goes to bucket 2 and 3.5 to bucket 4; an empty cell
                // becomes 0.
                int warehouseValue = Convert.ToInt32(warehouseSource[row, 0].Value);

                if (percentChgSource[row, 0].ValueType == SpreadsheetGear.ValueType.Number)
                {
                    double value = Convert.ToDouble(percentChgSource[row, 0].Value);

                    // value used as bucket distributor
                    buckets.AddToBucket(warehouseValue, value);
                }
            }

            // get max count so we can zoom in on y axis for both bucket & dashboard charts
            int maxCount = 0;

            // now place in destination worsheet
            for (int i = 0; i < buckets.Buckets.Count; i++)
            {
                RangeBucket bucket = buckets.Buckets[i];

                // Count is written for every bucket, including empty ones.
                countDest[i, 0].Value = bucket.values.Count;

                // zero bucket doesn't draw, so do not count
                if (i > 0)
                    maxCount = Math.Max(maxCount, bucket.values.Count);

                if (bucket.values.Count > 0)
                {
                    double avg = 0.0;
                    if (bucket.values.Count > 0)
                        avg = bucket.values.Average(val => val);

                    averagePercentDest[i, 0].Value = avg;
                }
                else
                {
                    averagePercentDest[i, 0].Value = 0.0;
                }
            }

            IChart chart = bucketWorksheet.Shapes[0].Chart;
            chart.ChartTitle.Text = string.Format("{0} vs. %Gain ({1} to {2})", 
                warehouseColumn, dateFrom.ToShortDateString(), dateTo.ToShortDateString());

            // set max axis scale to dampen the zero bucket
            chart.Axes[AxisType.Value, AxisGroup.Primary].MinimumScale = 0;
            // Example: a largest count of 40 among buckets 1 to 9 sets the axis to 0 to 60. Bucket
            // 0 is left out of maxCount, so its size never sets the scale.
            chart.Axes[AxisType.Value, AxisGroup.Primary].MaximumScale = maxCount * 1.5;

            // also set the value axis for the dashboard chart
            IChart dashChart = bucketWorksheet.Workbook.Worksheets["Dashboard"].Shapes[5].Chart;
            // The Dashboard chart is found by position, as the sixth shape, so reordering the
            // shapes on that sheet changes which chart gets this scale.
            dashChart.Axes[AxisType.Value, AxisGroup.Primary].MinimumScale = 0;
            dashChart.Axes[AxisType.Value, AxisGroup.Primary].MaximumScale = maxCount * 1.5;
        }

        /// <summary>
        /// Defines ER_SYMBOL_COL on the worksheet as the whole column of the first header cell
        /// whose text is exactly Symb, compared case-sensitively; with no such header, no name is
        /// added.
        /// </summary>
        void tagERSymbolCol(IWorksheet worksheet, IRange headerRange)
        {
            foreach (IRange cell in headerRange)
            {
                if (string.Compare(cell.Text, "Symb") == 0)
                {
                    var col = cell.EntireColumn;
                    worksheet.Names.Add("ER_SYMBOL_COL", "=" + col.GetAddress(true, true, ReferenceStyle.A1, true, null));
                    break;
                }
            }
        }

        /// <summary>
        /// Builds one SymbolInfo per distinct symbol, comparing symbols after upper-casing and
        /// keeping the first row's name: rows abc/One and ABC/Two yield a single ABC named One.
        /// Rows with an empty or non-string symbol are skipped, and a non-string name is passed as
        /// null.
        /// </summary>
        internal static List<JalveVel.Edge.SymbolInfo> GetSymbolInfosFromDataTable(DataTable table, string colSymbol, string colName)
        {
            var added = new HashSet<string>();
            var list = new List<JalveVel.Edge.SymbolInfo>();

            foreach (DataRow row in table.Rows)
            {
                string symb = row[colSymbol] as string;
                string name = row[colName] as string;

                if (string.IsNullOrEmpty(symb))
                    continue;

                symb = symb.ToUpper();

                if (!added.Contains(symb))
                {
                    added.Add(symb);
                    list.Add(new JalveVel.Edge.SymbolInfo(symb, name));
                }
            }

            return list;
        }

        /// <summary>
        /// Finds the date cell in the same column as range and converts its serial number with the
        /// workbook's own date system. It returns null when no date cell shares the column or when
        /// the conversion throws, for example because the value is not a double, since that
        /// exception is caught.
        /// </summary>
        DateTime? getColDate(IRange range)
        {
            DateTime? dt = null;

            // get the date cells
            var dateRow = ExcelReportsHelper.GetDateCells(range.Worksheet);

            // find the column the range belongs to
            foreach (var dateCell in dateRow)
            {
                if (dateCell.Column == range.Column)
                {
                    try
                    {
                        double val = (double)dateCell.Value;
                        dt = dateCell.Worksheet.Workbook.NumberToDateTime(val);
                    }
                    catch (Exception)
                    {

                    }

                    break;
                }
            }

            return dt;
        }

        /// <summary>
        /// True when the name contains the exact, case-sensitive marker [AS_TEXT].
        /// </summary>
        bool showLastBarAsText(string formulaName)
        {
            return formulaName.Contains("[AS_TEXT]");
        }

        /// <summary>
        /// Returns the text between the first '[' and the first ']', so Close[AS_TEXT] gives
        /// AS_TEXT. With no ']', or a ']' before the '[', the result is empty; with a ']' but no
        /// '[', start is -1 and the text before ']' is returned, so AB] gives AB.
        /// </summary>
        string getFormulaDataName(string formulaName)
        {
            string ret = string.Empty;

            // return the text between [...]
            int start = formulaName.IndexOf('[');
            int end = formulaName.IndexOf(']');
            if (end > start)
            {
                ret = formulaName.Substring(start + 1, end - start - 1);
            }

            return ret;
        }
    }
}
