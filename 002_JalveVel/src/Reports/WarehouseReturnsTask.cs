/*
 * Builds the warehouse returns report by editing a template workbook in place and saving it. Rows
 * of a warehouse detail file are kept only when they carry the most common 'Last Date' and a
 * Sector, and symbols whose PELRATRA bar series do not span the report period move to a Missing
 * Data sheet. The %Gains sheet receives the kept rows plus prices from those series. Bucket and
 * group sheets cloned from hidden templates are then filled with counts and average % change, and
 * charted. Named ranges such as ER_DATA and ER_FOOTER_ROW link the steps, so sheets must exist
 * before they are calculated, and each resize registers the names again.
 */
using JalveVel.Business;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting.DataProvider;
using Serilog;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using SpreadsheetGear.Charts;
using SpreadsheetGear.Data;
using SpreadsheetGear.Shapes;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;

namespace JalveVel.Reports
{
    /// <summary>
    /// The whole report is built inside DoExcelTask. The static members take the workbook or
    /// worksheet they work on as arguments; their only shared state is the static color-name cache.
    /// </summary>
    internal class WarehouseReturnsTask : ExcelTask
    {
        public HashSet<string> inclusionSymbols { get; set; }

        /// <summary>
        /// The template passed here is the workbook that createExcelWorkbook edits and saves.
        /// Sheets are added, renamed and hidden in it, so a second build on the same object would
        /// start from the already edited sheets.
        /// </summary>
        internal WarehouseReturnsTask(IWorkbook templateWorkbook) : base(templateWorkbook)
        { }

        protected override string DisplayName { get { return "PELRATRA Look Forward Report"; } }

        /// <summary>
        /// Builds and saves the report and stores the path returned by the save step in
        /// ReportFilename. Any failure surfaces as an exception thrown from createExcelWorkbook.
        /// </summary>
        protected override bool DoExcelTask()
        {
            ReportFilename = createExcelWorkbook(templateWorkbook);
            return false;
        }

        /// <summary>
        /// Generates the Warehouse Returns xlsx from the template. This entails extracting the data, clean the data and populate
        /// the applied data tab and the bucketized worksheets with calculated data.
        /// </summary>
        /// <param name="templateWorkbook">The xlsx template as a workbook</param>
        /// <returns></returns>
        private string createExcelWorkbook(IWorkbook templateWorkbook)
        {
            ReportProgress(0, "Creating Spreadsheet", 0);
            // MinValue marks that no date has been found yet. Only a successfully parsed
            // most-common 'Last Date' replaces it, and the check further down stops the report if
            // it is still MinValue.
            DateTime warehouseDate = DateTime.MinValue;
            string filename = string.Empty;

            IWorksheet templateInfo = templateWorkbook.Worksheets["Template Info"];
            // Workbook-level names carry the run settings: the warehouse file path, the maximum
            // lookback and the period end date are all read through them.
            INames names = templateWorkbook.Names;

            // Import the Warehouse data (daily returns detail file)
            filename = names["ER_SETTING_WAREHOUSEFILENAME"].RefersToRange.Text;
            // The check comes before reading, so the exception carries the configured path. The
            // path is the cell's displayed Text, not its raw value.
            if (!File.Exists(filename))
            {
                throw new FileNotFoundException("Warehouse xlsx file not found: " + filename);
            }
            ReportProgress(0, "Reading Warehouse File", 0);
            // The table's column names come from the file. Later steps look up the 'Last Date',
            // 'Sector' and 'Symb' columns by these exact names.
            DataTable warehouse = ExcelReportsHelper.GetDataTableFromFile(filename);

            // Determine the warehouse date from the data itself rather than the ER_WAREHOUSEDATE name.
            if (warehouse.Columns.Contains("Last Date"))
            {
                // Count the occurrences of each date
                Dictionary<string, int> dateCounts = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                // Keys are the trimmed cell text, compared ignoring case, so the same day written
                // in two different formats counts as two different dates. Blank cells are not
                // counted.
                foreach (DataRow row in warehouse.Rows)
                {
                    string cell = row["Last Date"]?.ToString()?.Trim();
                    if (string.IsNullOrEmpty(cell)) continue;
                    if (!dateCounts.ContainsKey(cell)) dateCounts[cell] = 0;
                    dateCounts[cell]++;
                }

                // Treat the most common date as the warehouse date and exclude rows that hold a different date.
                if (dateCounts.Count > 0)
                {
                    // The highest count wins. Example: 480 rows with date A, 15 rows with date B
                    // and 5 blank rows give date A. On a tie, the winner depends on the
                    // dictionary's enumeration order.
                    KeyValuePair<string, int> mostCommon = dateCounts.OrderByDescending(kvp => kvp.Value).First();
                    string mostCommonDate = mostCommon.Key;
                    // Parsing uses the current culture. If the winning text does not parse,
                    // warehouseDate stays MinValue. The stale-row removal below still runs, and
                    // the report then stops with the 'Could not determine' error.
                    if (DateTime.TryParse(mostCommonDate, out DateTime parsed))
                    {
                        warehouseDate = parsed;
                    }
                    ReportProgress(3, "Warehouse date: " + mostCommonDate, 0);

                    // Exclude only symbols with old data
                    List<DataRow> excluded = new List<DataRow>();
                    // Continuing the example, the 15 date-B rows and the 5 blank rows are
                    // collected, 20 in all. The comparison uses the same trimmed, case-insensitive
                    // text as the counting.
                    foreach (DataRow row in warehouse.Rows)
                    {
                        string cell = row["Last Date"]?.ToString()?.Trim();
                        if (string.IsNullOrEmpty(cell) || string.Compare(cell, mostCommonDate, StringComparison.OrdinalIgnoreCase) != 0)
                        {
                            excluded.Add(row);
                        }
                    }
                    // Rows are gathered first and deleted afterwards, so the Rows collection is
                    // not changed while it is being enumerated.
                    if (excluded.Count > 0)
                    {
                      foreach (DataRow row in excluded)
                      {
                         row.Delete();
                      }
                      // AcceptChanges removes the rows marked as deleted. Without it they would
                      // stay in Rows, and reading a field of a deleted row throws, which would
                      // break the Sector and symbol loops that follow.
                      warehouse.AcceptChanges();
                      ReportProgress(4, $"Excluded {excluded.Count} symbols with stale Last Date (not {mostCommonDate})", 0);
                   }
                }
            }

            // This is reached with MinValue when the file has no 'Last Date' column, when every
            // 'Last Date' cell is blank, or when the most common value does not parse.
            if (warehouseDate == DateTime.MinValue)
            {
                throw new InvalidOperationException("Could not determine warehouse date from 'Last Date' column");
            }

            // Exclude symbols with blank Sector (uncategorized ticker, UNCATEGORIZED)
            if (warehouse.Columns.Contains("Sector"))
            {
                // Rows without a category are dropped here, before any price lookups, so they
                // appear neither on Warehouse nor on Missing Data.
                List<DataRow> noSector = new List<DataRow>();
                foreach (DataRow row in warehouse.Rows)
                {
                    // A DBNull or non-string Sector yields null through the 'as' cast and counts
                    // as blank, as does whitespace-only text.
                    if (string.IsNullOrWhiteSpace(row["Sector"] as string))
                        noSector.Add(row);
                }
                if (noSector.Count > 0)
                {
                    foreach (DataRow row in noSector)
                        row.Delete();
                    // Same collect-then-delete pattern as above, so the deleted rows never reach
                    // removeMissingData.
                    warehouse.AcceptChanges();
                    ReportProgress(5, $"Excluded {noSector.Count} uncategorized symbols (no Sector)", 0);
                }
            }

            // Set the simulation time range
            int maxlookback = Convert.ToInt32(names["ER_SETTING_MAXLOOKBACK"].RefersToRange.Value);

            // The range itself is kept, not just its date, because the end date may be moved onto
            // a sample bar date below and written back into this cell.
            IRange warehouseDateRange = names["ER_SETTING_TODATE"].RefersToRange;
            DateTime warehouseEndDate = ExcelReportsHelper.GetCellDate(warehouseDateRange).Value;

            // The lookback comes from the raw value of ER_SETTING_MAXLOOKBACK; text that cannot be
            // converted to an int throws there. Only First and Last of simDates are used in this
            // method, as the data manager's start and end times.
            SimulationDateCollection simDates = new SimulationDateCollection(warehouseDate, warehouseEndDate, maxlookback);

            // Retrieve PELRATRA data manager (used for the symbol data)
            DataManagerBase dataManager = Providers.GetDataProviderByGlobalName("PELRATRA")?.DataManager;
            // The null-conditional lookup turns a missing provider into a null manager, which is
            // reported as an ArgumentException just below.
            if (dataManager == null)
            {
                throw new ArgumentException("PELRATRA Data provider not found. Ensure you have PELRATRA installed and then restart JalveVel");
            }
            // The caching flags and the time window are assigned before the first GetBarSeries
            // call, which is the sample lookup just below.
            dataManager.IsBarSeriesCachingEnabled = true;
            dataManager.IsDataProviderCachingEnabled = true;
            dataManager.StartTime = simDates.First;
            dataManager.EndTime = simDates.Last;

            // Verify our defined dates against the actual available data (sampled from a common symbol).
            BarSeries sampleBarSeries = dataManager.GetBarSeries("AAPL") ?? dataManager.GetBarSeries("MSFT");
            // Two fixed sample symbols are tried in order to find out which dates the provider
            // holds. If neither returns a non-empty series, both date adjustments are skipped and
            // the dates are used unchanged.
            if (sampleBarSeries != null && sampleBarSeries.Count > 0)
            {
                // Ensure endDate is a valid trading day within the sample's range
                if (!sampleBarSeries.Contains(warehouseEndDate))
                {
                    // An end date that is not a bar date of the sample is moved. If it lies past
                    // the last bar it becomes that bar's date; otherwise it is replaced by the
                    // sample's DateBefore of it.
                    if (warehouseEndDate > sampleBarSeries.Date[sampleBarSeries.Count - 1])
                    {
                        warehouseEndDate = sampleBarSeries.Date[sampleBarSeries.Count - 1];
                    }
                    else
                    {
                        warehouseEndDate = sampleBarSeries.DateBefore(warehouseEndDate);
                    }
                }
                // The date is written back as a workbook serial number, so the settings cell of
                // the saved report shows the adjusted end date.
                warehouseDateRange.Value = warehouseDateRange.Worksheet.Workbook.DateTimeToNumber(warehouseEndDate);
            }

            // Pad/Clamp the start date based on available data of the same sample
            if (sampleBarSeries != null && sampleBarSeries.Count > 0 && !sampleBarSeries.Contains(warehouseDate))
            {
                // The start date gets the mirror treatment. Before the first sample bar it moves
                // up to that bar's date; otherwise a non-bar date is replaced by the sample's
                // DateBefore of it. The 'Last Date' cells keep their text; only the period start
                // moves.
                if (warehouseDate < sampleBarSeries.Date[0])
                {
                    warehouseDate = sampleBarSeries.Date[0];
                }
                else
                {
                    warehouseDate = sampleBarSeries.DateBefore(warehouseDate);
                }
            }

            // The logged period is the adjusted one. removeMissingData, called next, drops each
            // symbol whose own series does not cover exactly these dates and copies it into
            // missingData. It returns the same warehouse table object, now without those rows.
            ReportProgress(20, $"Report period: {warehouseDate:yyyy-MM-dd} to {warehouseEndDate:yyyy-MM-dd}", 0);

            // Remove the warehouse data that is missing in PELRATRA (data holes)
            DataTable warehouseDataTable = removeMissingData(warehouseDate, warehouseEndDate, warehouse, dataManager, out DataTable missingData);

            // Create the worksheet
            ReportProgress(25, "Copying Data to Worksheet", 0);
            IWorksheet warehouseWorksheet = templateWorkbook.Worksheets["Warehouse"];
            // Kept rows and dropped rows each go to their own sheet, starting at A1 with a header
            // row of column names.
            copyWarehouseToWorksheet(warehouseDataTable, warehouseWorksheet);

            // missing data worksheet creation
            ReportProgress(25, "Adding Missing Data Worksheet", 0);
            IWorksheet missingDataWorksheet = templateWorkbook.Worksheets["Missing Data"];
            copyWarehouseToWorksheet(missingData, missingDataWorksheet);

            // Veryify the %Gains dates and populate the worksheet
            ReportProgress(30, "Preparing %Gains Worksheet", 0);
            IWorksheet percentGainsWorksheet = templateWorkbook.Worksheets["%Gains"];
            // The ER_DATEFROM and ER_DATETO cells are optional. When present they receive the
            // adjusted period bounds as serial numbers, so anything on the sheet that reads them
            // uses the same dates as the price lookups.
            IRange dateFromRange = ExcelReportsHelper.GetFirstRangeWithNamePrefix(percentGainsWorksheet, "ER_DATEFROM");
            if (dateFromRange != null)
            {
                dateFromRange.Value = percentGainsWorksheet.Workbook.DateTimeToNumber(warehouseDate);
            }
            IRange dateToRange = ExcelReportsHelper.GetFirstRangeWithNamePrefix(percentGainsWorksheet, "ER_DATETO");
            if (dateToRange != null)
            {
                dateToRange.Value = percentGainsWorksheet.Workbook.DateTimeToNumber(warehouseEndDate);
            }

            // Copy the warehouse data into the %gains worksheet (which has the calc columns)
            IRange headerRow = percentGainsWorksheet.Cells["ER_HEADER_ROW"];

            // %gains and their positions
            IRange gainsDataRange = percentGainsWorksheet.Cells["ER_DATA"];
            // The template's ER_DATA width is taken as the number of calculated columns. Example:
            // 4 template columns and 10 warehouse columns give gainsFirstCol 4 and gainsLastCol
            // 13. The table is pasted from relative column 3, the last template column, through
            // relative column 12.
            int gainsFirstCol = gainsDataRange.ColumnCount;
            int warehouseCols = warehouseDataTable.Columns.Count;
            int gainsLastCol = gainsFirstCol + warehouseCols - 1;
            // With at least one row, ER_DATA is resized to rows × gainsLastCol columns from its
            // top-left cell, 13 columns in the example. With zero rows it keeps the template's
            // size.
            if (warehouseDataTable.Rows.Count > 0)
            {
                gainsDataRange = gainsDataRange[0, 0, warehouseDataTable.Rows.Count - 1, gainsLastCol - 1];
            }

            // The name is registered again on the sheet, so every later lookup of ER_DATA,
            // including the Chart Layouts entry, covers the resized block.
            percentGainsWorksheet.Names.Add("ER_DATA", "=" + gainsDataRange.GetAddress(true, true, ReferenceStyle.A1, true, null));

            // Loop through the columns and copy down the formulas
            headerRow[0, gainsFirstCol - 1, 0, gainsLastCol - 1].FillRight();
            // FillRight copies the leftmost selected cell, here the last template column, across
            // every warehouse column of the header row and the first data row, carrying its format
            // and any formula. FillDown then copies that first data row over all rows; it is
            // skipped when there is only one row.
            gainsDataRange[0, gainsFirstCol - 1, 0, gainsLastCol - 1].FillRight();
            if (gainsDataRange.RowCount > 1) gainsDataRange.FillDown();

            // ER_HEADER_ROW must sit directly above ER_DATA. The table's header is pasted into
            // that row and its data rows land in the rows beneath it, so the pasted columns keep
            // the filled formats but hold the table's own values.
            headerRow[0, gainsFirstCol - 1].CopyFromDataTable(warehouseDataTable, SetDataFlags.None);
            // ER_SYMBOL_COL can only be defined after the paste, because the 'Symb' header comes
            // from the warehouse table.
            tagERSymbolCol(percentGainsWorksheet, headerRow[0, 0, 0, gainsLastCol - 1]);
            // The AutoFilter spans the full, widened header row.
            headerRow[0, 0, 0, gainsLastCol - 1].AutoFilter();

            // Calculate the columns in the table. Going to the cell level here as the way the formula is copied calls for adjusting
            // the file on the fly - having easier control on how the formulas are applied, so I prefer to run the formulas in code.
            ReportProgress(50, "Processing Added Columns", 0);
            // IValues writes a number straight into a cell by zero-based row and column. It
            // replaces whatever the cell held, formulas included.
            IValues percentGainsValues = (IValues)percentGainsWorksheet;
            IRange percentGainsSymbolRange = ExcelReportsHelper.GetWorksheetSymbolColRange(percentGainsWorksheet);
            IRange percentGainsDataRange = ExcelReportsHelper.GetDataFillRange(percentGainsWorksheet);
            // The intersection leaves only the symbol cells inside the data rows. When the two
            // ranges do not overlap it yields null, and the whole price fill is skipped.
            IRange symbolCols = percentGainsSymbolRange.Intersect(percentGainsDataRange);

            // Pull in the data from PELRATRA for anything that has a date ending and looks like symbol information (eg. is defined in our list of columns)
            if (symbolCols != null)
            {
                // Each returned cell acts as a column marker: its displayed text names the price
                // field, and the first date cell in its column gives the bar date.
                var formuleRanges = ExcelReportsHelper.GetFormulaCells(percentGainsWorksheet);
                foreach (var range in formuleRanges)
                {
                    string cell = range.Text;
                    DateTime? colDate = getColDate(range);

                    if (!string.IsNullOrEmpty(cell))
                    {
                        // Every symbol row is visited for every marker, so the work grows as
                        // markers × symbols, and GetBarSeries is called again for each pair.
                        foreach (IRange symbolCell in symbolCols)
                        {
                            // Extract symbol information for each symbol row
                            BarSeries price = dataManager.GetBarSeries(symbolCell.Text);
                            // Symbols with no series, or an empty one, are left untouched and keep
                            // whatever their cell held. Every other symbol gets a number below.
                            if (price != null && price.Count > 0)
                            {
                                // Trace for marker 'Close' with column date D. If the series has a
                                // bar on D, its index is used. Otherwise DateBefore(D) is tried,
                                // and its index is used only if the series contains that date.
                                // With no column date, or with neither date found, dateIdx stays
                                // -1.
                                int dateIdx = -1;
                                // Get the datecalc. If not there no worries - will be set to 0.
                                if (colDate.HasValue)
                                {
                                    if (price.Contains(colDate.Value))
                                    {
                                        dateIdx = price.IndexOf(colDate.Value);
                                    }
                                    else
                                    {
                                        DateTime date = price.DateBefore(colDate.Value);
                                        if (price.Contains(date))
                                        {
                                            dateIdx = price.IndexOf(date);
                                        }
                                    }
                                }

                                // Retrieve the corresponding price information for that date
                                double priceToAdd = double.NaN;
                                if (dateIdx > -1)
                                {
                                    // Matching uses the upper-cased marker text, so 'Close' and
                                    // 'CLOSE' both pick the close price. Any other text leaves
                                    // priceToAdd as NaN.
                                    switch (cell.ToUpper())
                                    {
                                        case "OPEN":
                                            priceToAdd = price.Open[dateIdx];
                                            break;
                                        case "HIGH":
                                            priceToAdd = price.High[dateIdx];
                                            break;
                                        case "LOW":
                                            priceToAdd = price.Low[dateIdx];
                                            break;
                                        case "CLOSE":
                                            priceToAdd = price.Close[dateIdx];
                                            break;
                                        case "VOLUME":
                                            priceToAdd = price.Volume[dateIdx];
                                            break;
                                    }
                                }

                                // Set the value with the found information (or 0)
                                if (!double.IsNaN(priceToAdd))
                                {
                                    // The value lands in the symbol's row and the marker's column.
                                    // The price cells therefore line up with the symbol cells only
                                    // when both share the same worksheet rows.
                                    percentGainsValues.SetNumber(symbolCell.Row, range.Column, priceToAdd);
                                }
                                else
                                {
                                    // A missing date match or an unrecognised marker writes 0
                                    // instead of leaving the cell, so anything reading the cell
                                    // sees a number.
                                    percentGainsValues.SetNumber(symbolCell.Row, range.Column, 0);
                                }
                            }
                        }
                    }
                }
            }
            // Sorting runs only after the prices are written, because the price loop addresses
            // cells by each symbol's current row.
            ExcelReportsHelper.SortBySortCols(percentGainsWorksheet);

            // Analysis worksheets are dynamically generated from the Bucket Definitions list.
            // Each definition row produces a worksheet (copied from the matching template sheet) named after the Field Name.
            // Group sheets are driven by the ER_DATA_GROUPS named range instead.
            ReportProgress(70, "Generating Analysis Worksheets", 0);

            // Each of these sheets may be absent, and the code below checks before using them.
            // Without the definitions sheet no analysis sheets are created, and the %Gains part of
            // the report is still produced.
            IWorksheet defsSheet = templateWorkbook.Worksheets["Bucket Definitions"];
            IWorksheet bucketSheetTemplate = templateWorkbook.Worksheets["BucketSheet Template"];
            IWorksheet groupSheetTemplate = templateWorkbook.Worksheets["GroupSheet Template"];

            if (defsSheet != null)
            {
                // Step 1: Create range-based analysis sheets from Bucket Definitions
                IRange defsData = defsSheet.Names["ER_DATA"]?.RefersToRange;
                IRange defsHeader = defsSheet.Names["ER_HEADER_ROW"]?.RefersToRange;
                if (defsData != null && defsHeader != null && bucketSheetTemplate != null)
                {
                    // Find column indices by header name
                    var headerMap = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                    // The header lookup ignores case and surrounding spaces. If a header repeats,
                    // the later column wins.
                    for (int hc = 0; hc < defsHeader.ColumnCount; hc++)
                    {
                        string h = defsHeader[0, hc].Text?.Trim();
                        if (!string.IsNullOrEmpty(h)) headerMap[h] = hc;
                    }
                    int fieldCol = headerMap.GetValueOrDefault("Field Name", -1);
                    int rangeCol = headerMap.GetValueOrDefault("Range", -1);
                    int bucketsCol = headerMap.GetValueOrDefault("# Buckets", -1);
                    int exclCol = headerMap.GetValueOrDefault("Exclude", -1);

                    // Without the 'Field Name', 'Range' and '# Buckets' headers, no bucket sheet
                    // is created.
                    if (fieldCol >= 0 && rangeCol >= 0 && bucketsCol >= 0)
                    {
                        for (int row = 0; row < defsData.RowCount; row++)
                        {
                            string fieldName = defsData[row, fieldCol].Text?.Trim();
                            if (string.IsNullOrEmpty(fieldName)) continue;

                            // GetBucketDefinition scans the list again and returns the first row
                            // with this field name, ignoring case, so a repeated field name reuses
                            // the first row's settings.
                            BucketDefinition bd = GetBucketDefinition(templateWorkbook, fieldName);
                            // A semicolon list carries its own bucket count, so it is kept even
                            // when '# Buckets' is 0. Any other range text, 'auto' included, needs
                            // a positive count. Example: '0;5;10' with a blank count is kept;
                            // '0-10' with a count of 0 is skipped.
                            bool isPercentRange = bd.RangeStr != null && bd.RangeStr.Contains(";");
                            if (string.IsNullOrEmpty(bd.RangeStr)) continue;
                            if (!isPercentRange && bd.NumBuckets <= 0) continue;

                            ReportProgress(70, "Creating bucket sheet: " + fieldName, 0);
                            // Each new sheet is inserted directly after Dashboard, so sheets come
                            // out in reverse creation order. ReorderAnalysisSheets restores the
                            // list order afterwards.
                            CreateBucketSheet(templateWorkbook, bucketSheetTemplate, fieldName, bd);
                        }
                    }
                }

                // Step 2: Create group sheets from ER_DATA_GROUPS
                IRange groupsData = defsSheet.Names["ER_DATA_GROUPS"]?.RefersToRange;
                // Only the first column of ER_DATA_GROUPS is read. Each non-blank cell becomes a
                // group sheet whose ER_FIELD_NAME is that text. The sheet is calculated only if
                // this text matches a %Gains column header.
                if (groupsData != null && groupSheetTemplate != null)
                {
                    for (int row = 0; row < groupsData.RowCount; row++)
                    {
                        string groupName = groupsData[row, 0].Text?.Trim();
                        if (string.IsNullOrEmpty(groupName)) continue;

                        ReportProgress(72, "Creating group sheet: " + groupName, 0);
                        CreateGroupSheet(templateWorkbook, groupSheetTemplate, groupName);
                    }
                }
            }

            // Step 3: Hide the template and definition sheets
            if (bucketSheetTemplate != null)
            {
                // Templates are hidden, not deleted. The calculation loop below visits only
                // visible sheets, so they stay out of it, while later steps still read
                // 'BucketSheet Template' by name for its data and footer layout.
                bucketSheetTemplate.Visible = SheetVisibility.Hidden;
            }
            if (groupSheetTemplate != null)
            {
                groupSheetTemplate.Visible = SheetVisibility.Hidden;
            }
            if (defsSheet != null)
            {
                defsSheet.Visible = SheetVisibility.Hidden;
            }

            // Reorder analysis sheets to follow Industry > Groups (worksheet order) > Ranges (defs order)
            ReorderAnalysisSheets(templateWorkbook, defsSheet);

            // All sheets exist and are ordered by now. The loop below visits them in this new
            // workbook order, numbering each calculated sheet for progress.
            ReportProgress(80, "Calculating Analysis Worksheets", 0);
            int analysisStep = 0;
            // A visible sheet is calculated when it carries a non-blank ER_FIELD_NAME. A '>= From'
            // column marks a range sheet; otherwise, ER_DATA plus an ER_HEADER_ROW cell reading
            // exactly 'Group' marks a group sheet. All other sheets are passed over.
            foreach (IWorksheet worksheet in templateWorkbook.Worksheets)
            {
                if (worksheet.Visible == SheetVisibility.Visible)
                {
                    IName nameCustomField = worksheet.Names["ER_FIELD_NAME"];
                    if (nameCustomField != null)
                    {
                        // Check the ER_FIELD_NAME that it HAS a calculation.
                        string columnName = nameCustomField.RefersToRange?.Text?.Trim();
                        if (string.IsNullOrEmpty(columnName))
                        {
                            continue;
                        }

                        // Range sheets are tested first, so a sheet matching both tests is treated
                        // as a range sheet.
                        if (ExcelReportsHelper.GetColDataRange(worksheet, ">= From") != null)
                        {
                            // It is a range worksheet
                            analysisStep++;
                            ReportProgress(80 + analysisStep, "Calculating " + columnName + " buckets", 0);
                            // The adjusted period dates are used here only in the chart title.
                            calculateRangeBuckets(columnName, percentGainsWorksheet, worksheet, warehouseDate, warehouseEndDate);
                        }
                        else if (worksheet.Names["ER_DATA"] != null)
                        {
                            // Check if it is a group worksheet
                            // Find the ER_HEADER_ROW
                            IRange headerCell = ExcelReportsHelper.GetFirstRangeWithNamePrefix(worksheet, "ER_HEADER_ROW");
                            if (headerCell != null && headerCell[0, 0].Text == "Group")
                            {
                                analysisStep++;
                                ReportProgress(80 + analysisStep, "Calculating " + columnName + " groups", 0);
                                calculateGroupBuckets(columnName, percentGainsWorksheet, worksheet, warehouseDate, warehouseEndDate);
                            }
                        }
                    }
                }
            }

            // Set the dashboard title with the actual date range
            IWorksheet dashboard = templateWorkbook.Worksheets["Dashboard"];
            // The title's existing text gets the period appended, for example 'Dashboard (start -
            // end)', with dates in the current culture's short format. The '??' fallback covers a
            // null Text.
            string dashboardTitle = dashboard.Cells["ER_WORKSHEET_TITLE"].Text?.Trim() ?? "Dashboard";
            string dashboardDate = $"{dashboardTitle} ({warehouseDate.ToShortDateString()} - {warehouseEndDate.ToShortDateString()})";
            dashboard.Cells["ER_WORKSHEET_TITLE"].Value = dashboardDate;

            // Placeholder shapes on the dashboard are matched to analysis sheets by name. A shape
            // named exactly like a sheet that holds a chart is replaced by a copy of that chart,
            // at the same position and size.
            if (dashboard != null)
            {
                // Collect chart shapes and remember where they should go
                var chartEntries = new List<(string sheetName, double left, double top, double width, double height)>();
                // Entries are collected before any shape is deleted, because deleting shifts shape
                // indices. A sheet lookup that throws is swallowed and the shape is skipped. Group
                // sheets have had all their shapes removed, so their placeholders are skipped too.
                for (int i = 0; i < dashboard.Shapes.Count; i++)
                {
                    IShape shape = dashboard.Shapes[i];
                    IWorksheet analysisSheet = null;
                    try { analysisSheet = templateWorkbook.Worksheets[shape.Name]; } catch { }
                    if (analysisSheet == null || FindChartShape(analysisSheet) == null) continue;
                    chartEntries.Add((shape.Name, shape.Left, shape.Top, shape.Width, shape.Height));
                }

                // Remove placeholder shapes, replace with real charts in-place
                foreach (var entry in chartEntries)
                {
                    // The search runs from the end and deletes only the first shape found with the
                    // sheet's name.
                    for (int i = dashboard.Shapes.Count - 1; i >= 0; i--)
                    {
                        if (dashboard.Shapes[i].Name == entry.sheetName) { dashboard.Shapes[i].Delete(); break; }
                    }

                    // The source is the first chart shape on the matching analysis sheet, created
                    // by ApplyBucketChart during the calculation loop, so this step has to run
                    // after that loop.
                    IChart source = FindChartShape(templateWorkbook.Worksheets[entry.sheetName]).Chart;
                    // The new chart's default series are removed before the settings are copied,
                    // as in ApplyBucketChart, so only the series of the source style remain.
                    IShape newShape = dashboard.Shapes.AddChart(entry.left, entry.top, entry.width, entry.height);
                    IChart dest = newShape.Chart;
                    while (dest.SeriesCollection.Count > 0) dest.SeriesCollection[0].Delete();
                    ChartDuplicator.CopyChartSettings(source, dest);

                    // Keep only the first series and point it at the source chart's data
                    while (dest.SeriesCollection.Count > 1) dest.SeriesCollection[1].Delete();
                    // Only the first series is kept, and it is pointed at the source chart's
                    // first-series ranges, so the dashboard chart reads the analysis sheet's cells
                    // rather than copied values. The secondary value axis is then switched off
                    // whatever the copied style had.
                    if (dest.SeriesCollection.Count > 0 && source.SeriesCollection.Count > 0)
                    {
                        dest.SeriesCollection[0].XValues = source.SeriesCollection[0].XValues;
                        dest.SeriesCollection[0].Values = source.SeriesCollection[0].Values;
                    }

                    // Hide the secondary value axis.
                    dest.HasAxis[SpreadsheetGear.Charts.AxisType.Value, SpreadsheetGear.Charts.AxisGroup.Secondary] = false;

                    // Find the row that lands at this chart's top edge by converting
                    // the shape's Y position back through the worksheet window.
                    SpreadsheetGear.IWorksheetWindowInfo window = dashboard.WindowInfo;
                    // RowToPoints gives the top offset of a row in points. The loop stops at the
                    // row holding the chart's top edge, capped at 500, and the step back puts the
                    // link one row above it. Example: with 15-point rows and a chart top of 100,
                    // the loop stops at row 6 (90 to 105), so the link goes into row 5.
                    int anchorRow = 0;
                    while (window.RowToPoints(anchorRow + 1) < entry.top && anchorRow < 500) anchorRow++;
                    anchorRow = Math.Max(0, anchorRow - 1);
                    // The link column is the column of the chart's top-left cell, so the link sits
                    // above the chart's left edge.
                    IRange anchorCell = dashboard.Cells[anchorRow, newShape.TopLeftCell.Column];
                    string hyperlink = "'" + entry.sheetName + "'!A1";
                    // The link jumps to A1 of the analysis sheet and shows an arrow and the sheet
                    // name. The quotes keep sheet names with spaces valid in the sub-address.
                    anchorCell.Hyperlinks.Add(anchorCell, "", hyperlink, "", "➤ " + entry.sheetName);
                }

            }

            // Parameters
            IWorksheet parameters = templateWorkbook.Worksheets["Parameters"];
            if (parameters != null)
            {
                // The entry goes one row past the used range's row count: with a used range
                // covering indices 0 to 9, RowCount is 10 and the entry goes to index 11.
                // ER_SETTING_DATAPROVIDERNAME then names the value cell with an absolute,
                // sheet-qualified address.
                int dpRow = parameters.UsedRange.RowCount + 1;
                parameters.Cells[dpRow, 0].Value = "DataProviderName";
                parameters.Cells[dpRow, 1].Value = "PELRATRA";
                templateWorkbook.Names.Add("ER_SETTING_DATAPROVIDERNAME",
                    "=" + parameters.Cells[dpRow, 1].GetAddress(true, true, ReferenceStyle.A1, true, null));
            }

            // Add report period shading to all chart layouts using TraderScripts
            int warehouseDateOA = 0;
            // After filtering, every remaining row holds the most common 'Last Date', so the first
            // row stands for all of them. With no rows, or text that does not parse, the value
            // stays 0 and the marker line is left out of the script.
            if (warehouseDataTable.Columns.Contains("Last Date") && warehouseDataTable.Rows.Count > 0)
            {
                if (DateTime.TryParse(warehouseDataTable.Rows[0]["Last Date"]?.ToString(), out DateTime wd))
                    warehouseDateOA = (int)wd.ToOADate();
            }
            // Dates are written as whole days counted from the spreadsheet serial epoch used in
            // the code, which matches ToOADate for the marker date. The band uses the adjusted
            // period, which can differ from the warehouse date marker after clamping. Without a
            // marker the last element is empty, so the script ends with a newline.
            string scriptContent = string.Join("\n", new[] {
                $"FromDate:= {(int)(warehouseDate - new DateTime(1899, 12, 30)).TotalDays};",
                $"ToDate:= {(int)(warehouseEndDate - new DateTime(1899, 12, 30)).TotalDays};",
                "band: IF(DATE >= FromDate & DATE <= ToDate, 1, 0),colorgray,vertband,alpha40;",
                warehouseDateOA > 0 ? $"WarehouseDate:= {warehouseDateOA};\nwhline: IF(DATE == WarehouseDate, 1, 0),colorgreen,vertline,styledash;" : ""
            });
            // The script is stored in the workbook and compiled from there. The layout string
            // refers to it by the entry name 'ReportPeriodBand', so the two names must stay
            // identical.
            var scriptSheetWrapper = TSScriptsWorksheetWrapper.CreateScriptsWorksheet(templateWorkbook);
            var scriptEntries = new List<(string name, string content)>
            {
                ("ReportPeriodBand", scriptContent)
            };
            scriptSheetWrapper.WriteScripts(scriptEntries);

            EmbeddedScriptCompiler.CompileAndRegisterFromWorkbook(templateWorkbook, true);
            string areaScriptsForCharts = "MAIN#Template.ReportPeriodBand";
            string areaSizesForCharts = "1";

            // Chart Layouts
            IWorksheet chartLayouts = templateWorkbook.Worksheets["Chart Layouts"];
            // An existing 'Chart Layouts' sheet is reused and its first rows are overwritten from
            // row 0; otherwise a new sheet is added. DataCycle gets a header but no values.
            if (chartLayouts == null)
            {
                chartLayouts = templateWorkbook.Worksheets.Add();
                chartLayouts.Name = "Chart Layouts";
            }
            chartLayouts.Cells[0, 0].Value = "Range";
            chartLayouts.Cells[0, 1].Value = "Comment";
            chartLayouts.Cells[0, 2].Value = "AreaScripts";
            chartLayouts.Cells[0, 3].Value = "AreaSizes";
            chartLayouts.Cells[0, 4].Value = "DataCycle";
            chartLayouts.Cells[0, 0, 0, 4].Font.Bold = true;

            IValues layoutValues = (IValues)chartLayouts;
            int layoutRow = 1;

            // Add %Gains as the first layout entry
            if (templateWorkbook.Worksheets["%Gains"] != null)
            {
                // %Gains is listed first. Its range points at ER_DATA, which was resized earlier
                // to the warehouse rows.
                layoutValues.SetText(layoutRow, 0, @"'%Gains'!ER_DATA");
                layoutValues.SetText(layoutRow, 1, "%Gains");
                layoutValues.SetText(layoutRow, 2, areaScriptsForCharts);
                layoutValues.SetText(layoutRow, 3, areaSizesForCharts);
                layoutRow++;
            }

            // Every worksheet that defines ER_DATA_DETAIL gets a layout row, in workbook order.
            // Visibility is not checked here, so hidden sheets that define it are listed too.
            foreach (IWorksheet ws in templateWorkbook.Worksheets)
            {
                IName dataDetailName = ws.Names["ER_DATA_DETAIL"];
                if (dataDetailName != null)
                {
                    string realSheetName = ws.Name;
                    layoutValues.SetText(layoutRow, 0, $"'{realSheetName}'!ER_DATA_DETAIL");
                    layoutValues.SetText(layoutRow, 1, realSheetName);
                    layoutValues.SetText(layoutRow, 2, areaScriptsForCharts);
                    layoutValues.SetText(layoutRow, 3, areaSizesForCharts);
                    layoutRow++;
                }
            }

            chartLayouts.UsedRange.Columns.AutoFit();
            ((IWorksheet)(templateWorkbook.Worksheets["Industry"] ?? dashboard)).Select();
            // The Industry sheet, or Dashboard when there is none, is selected before saving so
            // the file opens there. The returned value is the saved path.
            return ExcelReportsHelper.SaveExcelReport(templateWorkbook);
        }
      
        /// <summary>
        /// Returns, in workbook order, the sheets that define ER_CUSTOM_FIELD.
        /// </summary>
        private List<IWorksheet> getCustomFieldWorksheets(IWorkbook workbook)
        {
            List<IWorksheet> customFieldWorksheets = new List<IWorksheet>();
            foreach (IWorksheet worksheet in workbook.Worksheets)
            {
                if (worksheet.Names["ER_CUSTOM_FIELD"] != null)
                {
                    // Note the use of the ER_CUSTOM_FIELD range to identify a custom fields worksheet. 
                    // We use the range to recognize the worksheet for calculating results.
                    customFieldWorksheets.Add(worksheet);
                }
            }
            return customFieldWorksheets;
        }

        /// <summary>
        /// A symbol is upper-cased, then dropped when it has no series, when its first bar comes
        /// after reportFrom, or when its last bar comes before reportTo. Example: a series ending
        /// one bar before reportTo is dropped. Rows with a blank 'Symb' are kept without any check.
        /// </summary>
        private DataTable removeMissingData(DateTime reportFrom, DateTime reportTo, DataTable table,
            DataManagerBase dataManager, out DataTable missingData)
        {
            // Clone copies only the schema, so missingData starts empty with the same columns,
            // ready for ImportRow.
            missingData = table.Clone();
            List<DataRow> excludedRows = new List<DataRow>();
            foreach (DataRow row in table.Rows)
            {
                string symbol = row["Symb"] as string;
                if (!string.IsNullOrEmpty(symbol))
                {
                    bool excludeData = false;
                    symbol = symbol.ToUpper();
                    BarSeries barSeries = dataManager.GetBarSeries(symbol);
                    if (barSeries == null || barSeries.Count == 0)
                    {
                        excludeData = true;
                    }
                    else if (barSeries.Date[0] > reportFrom)
                    {
                        excludeData = true;
                    }
                    else if (barSeries.Date[barSeries.Count - 1] < reportTo)
                    {
                        excludeData = true;
                    }

                    // Not enough data, we knock it off the report
                    if (excludeData)
                    {
                        // Each dropped symbol is reported separately, all at 20%.
                        ReportProgress(20, "Symbol does not have data for report period, excluding: " + symbol, 0);
                        
                        missingData.ImportRow(row);
                        excludedRows.Add(row);
                    }
                }
            }
            // Rows are deleted only after the loop, so the collection being enumerated stays
            // unchanged; AcceptChanges then removes them for good. The caller receives the same
            // table object it passed in.
            missingData.AcceptChanges();
            foreach (DataRow row in excludedRows)
            {
                row.Delete();
            }
            table.AcceptChanges();
            return table;
        }

        private void copyWarehouseToWorksheet(DataTable dt, IWorksheet warehouseWorksheet)
        {
            // The table is written with its header row from A1. Cells outside the table's extent
            // keep their template content.
            warehouseWorksheet.Cells[0, 0].CopyFromDataTable(dt, SetDataFlags.None);
        }

        /// <summary>
        /// Defines ER_SYMBOL_COL as the whole worksheet column under the first header cell that
        /// equals 'Symb' exactly, case included. With no such header, no name is added.
        /// </summary>
        private void tagERSymbolCol(IWorksheet worksheet, IRange headerRange)
        {
            foreach (IRange cell in headerRange)
            {
                if (string.Compare(cell.Text, "Symb") == 0)
                {
                    worksheet.Names.Add("ER_SYMBOL_COL", "=" + cell.EntireColumn.GetAddress(true, true, ReferenceStyle.A1, true, null));
                    break;
                }
            }
        }


        /// <summary>
        /// Sanitizes a string for use as an Excel worksheet name.
        /// Replaces [ ] * / : ? \ with '-', trims surrounding quotes and truncates at 31 chars.
        /// </summary>
        internal static string SanitizeSheetName(string name)
        {
            // Example: 'P/E [TTM]' becomes 'P-E -TTM-'. Sheet creation and ReorderAnalysisSheets
            // both pass names through this method, so they arrive at the same sheet name. Two
            // field names that sanitize to the same text map to one sheet name.
            const string unsafeChars = @"[]*/:?\";
            string result = name;
            foreach (char c in unsafeChars)
                result = result.Replace(c, '-');
            result = result.Trim('\'');
            // 31 characters is the spreadsheet limit for sheet names. Quotes are trimmed only at
            // the ends, before truncation.
            if (result.Length > 31) result = result.Substring(0, 31);
            return result;
        }

        /// <summary>
        /// Creates a bucket analysis worksheet by copying the BucketSheet Template and populating it.
        /// </summary>
        internal static void CreateBucketSheet(IWorkbook workbook, IWorksheet template, string fieldName,
            BucketDefinition def)
        {
            // The RangeStr decides the rows. 'auto' and 'auto-trim' leave them for
            // calculateRangeBuckets. A semicolon list, a numeric span or discrete values write
            // From, To and a caption into the first three ER_DATA columns. ER_DATA and
            // ER_FOOTER_ROW are then redefined around the new rows, and all chart shapes copied
            // from the template are removed; ApplyBucketChart adds the styled chart later.
            IWorksheet dashboard = workbook.Worksheets["Dashboard"];
            string sheetName = SanitizeSheetName(fieldName);
            // CopyAfter places the copy right after Dashboard, so sheets created later sit before
            // earlier ones until they are reordered.
            IWorksheet worksheet = (IWorksheet)template.CopyAfter(dashboard);
            worksheet.Name = sheetName;

            // Set the named metadata
            IName infoName = worksheet.Names["ER_FIELD_NAME"];
            if (infoName?.RefersToRange != null)
                infoName.RefersToRange.Value = fieldName;

            // metadata info tag for charting
            IRange detailHeader = worksheet.Names["ER_HEADER_ROW_DETAIL"]?.RefersToRange;
            // The first detail header cell reading 'FieldName', ignoring case, is replaced by the
            // field name, which tags the detail block for charting.
            if (detailHeader != null)
            {
                for (int hc = 0; hc < detailHeader.ColumnCount; hc++)
                {
                    if (string.Compare(detailHeader[0, hc].Text?.Trim(), "FieldName", true) == 0)
                    {
                        detailHeader[0, hc].Value = fieldName;
                        break;
                    }
                }
            }

            string rangeStr = def.RangeStr;
            int numBuckets = def.NumBuckets;
            string numberFormat = def.NumberFormat;

            // Auto-determine bucket edges based on number of buckets requested.
            // 'auto' for standard buckets and 'auto-trim' trims the outliers to get a nice bell curve to eliminate value imbalance distortions (nice for top sectors)
            IRange bucketDataRange = worksheet.Names["ER_DATA"]?.RefersToRange;
            // Without ER_DATA, the copy keeps the template's rows unchanged.
            if (bucketDataRange == null) return;

            // Despite its name, bucketHeaderRow is the first data row of ER_DATA. Bucket rows are
            // written from there.
            int bucketHeaderRow = bucketDataRange.Row;
            int bucketHeaderCol = bucketDataRange.Column;
            IValues wv = (IValues)worksheet;

            // The auto modes only empty the data and detail areas here. ER_DATA keeps the
            // template's size until GenerateAutoBucketRows or GenerateAutoTrimBucketRows resize it
            // from the %Gains values.
            if (string.Compare(rangeStr, "auto", true) == 0 || string.Compare(rangeStr, "auto-trim", true) == 0)
            {
                bucketDataRange.ClearContents();
                IRange autoDetailRange = worksheet.Names["ER_DATA_DETAIL"]?.RefersToRange;
                if (autoDetailRange != null) autoDetailRange.ClearContents();
                IName autoDetailNameCell = worksheet.Names["ER_DETAIL_NAME"];
                if (autoDetailNameCell?.RefersToRange != null) autoDetailNameCell.RefersToRange.ClearContents();
                return; // Bucket rows generation(s) are deferred: will be populated after warehouse data is copied
            }

            // Supported range definitions:
            // 1. Numeric spans like "0-10" or "0%-10%" (percentages are normalized to decimals)
            // 2. Discrete values: comma-delimited like "Bull,Bear,Neutral" or single-character spans like "A-E"
            // 3. Semicolon-delimited boundaries like "0;5;10;20" (with % sign support)

            string[] parts = null;
            // The text is split at the first '-' after index 0, so a leading minus sign is kept.
            // '0-10' gives '0' and '10'; '-5--1' gives '-5' and '-1'; '0%-10%' gives '0%' and
            // '10%'. Without a later dash, both parts are the whole text, e.g. 'Bull' twice.
            for (int i = 1; i < rangeStr.Length - 0; i++)
            {
                if (rangeStr[i] == '-')
                {
                    parts = new[] { rangeStr.Substring(0, i), rangeStr.Substring(i + 1) };
                    break;
                }
            }
            if (parts == null) parts = new[] { rangeStr, rangeStr };

            // A semicolon list such as '0;5%;10' becomes sorted boundaries. If any token ends with
            // '%', all of them are divided by 100, giving 0, 0.05 and 0.1. Tokens that fail to
            // parse are dropped.
            bool isSemicolon = rangeStr.Contains(';');
            double[] boundaries = null;
            if (isSemicolon)
            {
                // Semicolon boundaries with % support
                string[] vals = rangeStr.Split(';')
                                        .Select(s => s.Trim().TrimEnd('%'))
                                        .Where(s => !string.IsNullOrEmpty(s))
                                        .ToArray();
                
                List<double> list = new List<double>();
                foreach (string v in vals)
                {
                    if (double.TryParse(v, out double val)) list.Add(val);
                }
                
                if (list.Count >= 2)
                {
                    // If any value ends in '%', convert the boundaries to decimals
                    if (rangeStr.Split(';').Any(s => s.Trim().EndsWith("%")))
                    {
                        for (int i = 0; i < list.Count; i++) list[i] /= 100.0;
                    }
                    list.Sort();
                    boundaries = list.ToArray();
                }
                else
                {
                    // With fewer than two numbers, the text is handled as a span or a discrete
                    // value instead. For example, 'x;y' has no dash and does not parse, so it
                    // becomes one discrete bucket labelled 'x;y'.
                    isSemicolon = false; // Not enough valid boundaries
                }
            }

            double endVal;
            // The range is discrete when it is not a semicolon list and either contains a comma or
            // has a part that is not a number once '%' is removed. 'Bull,Bear,Neutral' and 'A-E'
            // are discrete; '0-10' and '0%-10%' are numeric.
            bool isDiscrete = !isSemicolon &&
                              (rangeStr.Contains(',') || !double.TryParse(parts[0].Trim().TrimEnd('%'), out endVal) || !double.TryParse(parts[1].Trim().TrimEnd('%'), out endVal));

            // The row count is fixed before writing, because dataEndRow depends on it. Semicolon
            // list: boundaries − 1, plus one row for each of Include Below and Include Above, so
            // '0;5;10;20' with both flags gives 5. Discrete: the number of non-blank comma items,
            // the size of a letter span ('A' to 'E' gives 5), or 1.
            int autoBucketRows;
            if (isSemicolon)
            {
                int includeLowerRow = def.IncludeBelow ? 1 : 0;
                int includeUpperRow = def.IncludeAbove ? 1 : 0;
                autoBucketRows = (boundaries.Length - 1) + includeLowerRow + includeUpperRow;
            }
            else if (isDiscrete)
            {
                if (rangeStr.Contains(','))
                {
                    autoBucketRows = rangeStr.Split(',').Count(s => !string.IsNullOrWhiteSpace(s));
                }
                else if (parts != null && parts.Length == 2 && parts[0].Trim().Length == 1 && parts[1].Trim().Length == 1)
                {
                    autoBucketRows = parts[1].Trim()[0] - parts[0].Trim()[0] + 1;
                }
                else
                {
                    autoBucketRows = 1;
                }
            }
            else
            {
                bool isPercent = parts[1].Trim().EndsWith("%");
                string sVal = parts[0].Trim().TrimEnd('%');
                string eVal = parts[1].Trim().TrimEnd('%');
                double parsedStart = double.Parse(sVal);
                double parsedEnd = double.Parse(eVal);
                if (isPercent)
                {
                    parsedStart /= 100.0;
                    parsedEnd /= 100.0;
                }
                // User-defined buckets already include boundary rows
                int lowerRow = def.IncludeBelow ? 1 : 0;
                int upperRow = def.IncludeAbove ? 1 : 0;
                // A numeric span yields the requested bucket count plus the optional outside rows;
                // e.g. 4 buckets with both flags gives 6 rows.
                autoBucketRows = numBuckets + lowerRow + upperRow;
            }

            // Clear footer before replacing template rows
            IName footerName = worksheet.Names["ER_FOOTER_ROW"];
            // The footer is cleared first because the new rows may run into it. It is recreated
            // from the template, below the last bucket row.
            if (footerName?.RefersToRange != null)
                footerName.RefersToRange.Clear();

            int templateRowCount = bucketDataRange.RowCount;
            // This is the last sheet row of the buckets; it is used to redefine ER_DATA and to
            // place the footer.
            int dataEndRow = bucketHeaderRow + autoBucketRows - 1;

            // ---------------------------------------------------------
            // Write the bucket rows based on type
            // ---------------------------------------------------------
            if (isDiscrete)
            {
                // Each discrete value fills From, To and caption alike. calculateRangeBuckets
                // recognises a discrete sheet by the text in its first From cell.
                string[] discreteValues;
                if (rangeStr.Contains(','))
                {
                    discreteValues = rangeStr.Split(',').Select(s => s.Trim()).Where(s => !string.IsNullOrEmpty(s)).ToArray();
                }
                else if (parts != null && parts.Length == 2 && parts[0].Trim().Length == 1 && parts[1].Trim().Length == 1)
                {
                    // A letter span is expanded by character code, so 'A-E' yields A, B, C, D and
                    // E.
                    char strStart = parts[0].Trim()[0];
                    discreteValues = new string[parts[1].Trim()[0] - strStart + 1];
                    for (int i = 0; i < discreteValues.Length; i++)
                    {
                        discreteValues[i] = ((char)(strStart + i)).ToString();
                    }
                }
                else
                {
                    discreteValues = new[] { rangeStr.Trim() };
                }

                autoBucketRows = discreteValues.Length;
                for (int i = 0; i < autoBucketRows; i++)
                {
                    int valueRow = bucketHeaderRow + i;
                    wv.SetText(valueRow, bucketHeaderCol, discreteValues[i]);
                    wv.SetText(valueRow, bucketHeaderCol + 1, discreteValues[i]);
                    wv.SetText(valueRow, bucketHeaderCol + 2, discreteValues[i]);
                }
            }
            else if (isSemicolon)
            {
                // Trace for '0;5;10' with both flags and General format: rows (MinValue, 0, '<
                // 0'), (0, 5, '0-5'), (5, 10, '5-10') and (10, MaxValue, '10+'). When buckets are
                // filled, From is inclusive and To exclusive.
                int lowerRow = def.IncludeBelow ? 1 : 0;
                int upperRow = def.IncludeAbove ? 1 : 0;
                int bucketCount = boundaries.Length - 1;
                autoBucketRows = bucketCount + lowerRow + upperRow;
                int currentRow = bucketHeaderRow;

                // Lower Bound Range
                if (def.IncludeBelow)
                {
                    // double.MinValue and double.MaxValue act as open ends, so every value below
                    // the first boundary, or at or above the last one, has a row.
                    wv.SetNumber(currentRow, bucketHeaderCol, double.MinValue); // From column
                    wv.SetNumber(currentRow, bucketHeaderCol + 1, boundaries[0]); // To column (exclusive)
                    // Caption column for range separation.
                    wv.SetText(currentRow, bucketHeaderCol + 2, "< " + formatValue(boundaries[0], numberFormat, worksheet));
                    // A format is applied only when it is a real number format; General and text
                    // ('@') leave the cells as they are. The MinValue cell never gets a format.
                    if (numberFormat != "General" && numberFormat != "@")
                    {
                        worksheet.Cells[currentRow, bucketHeaderCol + 1].NumberFormat = numberFormat;
                    }
                    currentRow++;
                }

                // Primary Bucket Ranges
                for (int i = 0; i < bucketCount; i++)
                {
                    double calcStart = boundaries[i];
                    double calcEnd = boundaries[i + 1];
                    wv.SetNumber(currentRow, bucketHeaderCol, calcStart);   // From column
                    wv.SetNumber(currentRow, bucketHeaderCol + 1, calcEnd); // To column (exclusive)

                    string startLabel = formatValue(calcStart, numberFormat, worksheet);
                    string endLabel = formatValue(calcEnd, numberFormat, worksheet);
                    // Caption column for range separation.
                    wv.SetText(currentRow, bucketHeaderCol + 2, startLabel + "-" + endLabel);

                    if (numberFormat != "General" && numberFormat != "@")
                    {
                        worksheet.Cells[currentRow, bucketHeaderCol].NumberFormat = numberFormat;
                        worksheet.Cells[currentRow, bucketHeaderCol + 1].NumberFormat = numberFormat;
                    }
                    currentRow++;
                }

                // Upper Bound Range
                if (def.IncludeAbove)
                {
                    double upperBound = boundaries[boundaries.Length - 1];
                    wv.SetNumber(currentRow, bucketHeaderCol, upperBound);   // From column
                    wv.SetNumber(currentRow, bucketHeaderCol + 1, double.MaxValue); // To column
                    // Caption column for range separation.
                    wv.SetText(currentRow, bucketHeaderCol + 2, formatValue(upperBound, numberFormat, worksheet) + "+");
                    if (numberFormat != "General" && numberFormat != "@")
                    {
                        worksheet.Cells[currentRow, bucketHeaderCol].NumberFormat = numberFormat;
                    }
                }
            }
            else
            {
                // Percent is decided by the second part alone, and then both ends are divided by
                // 100; e.g. '0-10%' is read as 0 to 0.1.
                bool isPercent = parts[1].Trim().EndsWith("%");
                string sVal = parts[0].Trim().TrimEnd('%');
                string eVal = parts[1].Trim().TrimEnd('%');
                double parsedStart = double.Parse(sVal);
                double parsedEnd = double.Parse(eVal);
                if (isPercent)
                {
                    parsedStart /= 100.0;
                    parsedEnd /= 100.0;
                }

                // A whole-number span with one bucket per value gets single-value buckets (eg. "1-5" with 5 buckets)
                bool isIntegerSteps = !isPercent && (int)(parsedEnd - parsedStart + 1) == numBuckets;
                // isIntegerSteps, set just above, selects single-value buckets when the span's
                // whole-number count equals numBuckets. '1-5' with 5 buckets gives rows 1, 2, 3,
                // 4, 5 with From equal to To, which calculateRangeBuckets treats as exact matches.
                // A percent span never takes this path.
                int lowerRow = def.IncludeBelow ? 1 : 0;
                int upperRow = def.IncludeAbove ? 1 : 0;
                autoBucketRows = numBuckets + lowerRow + upperRow;
                int currentRow = bucketHeaderRow;

                // Lower Bound Range
                if (def.IncludeBelow)
                {
                    wv.SetNumber(currentRow, bucketHeaderCol, double.MinValue); // From column
                    wv.SetNumber(currentRow, bucketHeaderCol + 1, parsedStart); // To column (exclusive)
                    // Caption column for range separation.
                    wv.SetText(currentRow, bucketHeaderCol + 2, "< " + formatValue(parsedStart, numberFormat, worksheet));
                    if (numberFormat != "General" && numberFormat != "@")
                    {
                        worksheet.Cells[currentRow, bucketHeaderCol + 1].NumberFormat = numberFormat;
                    }
                    currentRow++;
                }

                // Primary Bucket Ranges
                for (int i = 0; i < numBuckets; i++)
                {
                    if (isIntegerSteps)
                    {
                        double bucketValue = parsedStart + i;
                        wv.SetNumber(currentRow, bucketHeaderCol, bucketValue);
                        wv.SetNumber(currentRow, bucketHeaderCol + 1, bucketValue);
                        wv.SetText(currentRow, bucketHeaderCol + 2, formatValue(bucketValue, numberFormat, worksheet));
                    }
                    else
                    {
                        // Otherwise the buckets have equal widths: '0-10' with 4 buckets gives
                        // step 2.5 and rows 0–2.5, 2.5–5, 5–7.5 and 7.5–10. Rounding to 10 places
                        // removes floating residue such as 0.30000000000000004 from 3 × 0.1, so
                        // adjacent rows share identical edges.
                        double step = (parsedEnd - parsedStart) / numBuckets;
                        double calcStart = Math.Round(parsedStart + i * step, 10);
                        double calcEnd = Math.Round(parsedStart + (i + 1) * step, 10);
                        wv.SetNumber(currentRow, bucketHeaderCol, calcStart);   // From column
                        wv.SetNumber(currentRow, bucketHeaderCol + 1, calcEnd); // To column (exclusive)

                        string startLabel = formatValue(calcStart, numberFormat, worksheet);
                        string endLabel = formatValue(calcEnd, numberFormat, worksheet);
                        // Caption column for range separation.
                        wv.SetText(currentRow, bucketHeaderCol + 2, startLabel + "-" + endLabel);
                    }

                    if (numberFormat != "General" && numberFormat != "@")
                    {
                        worksheet.Cells[currentRow, bucketHeaderCol].NumberFormat = numberFormat;
                        worksheet.Cells[currentRow, bucketHeaderCol + 1].NumberFormat = numberFormat;
                    }
                    currentRow++;
                }

                // Upper Bound Range
                if (def.IncludeAbove)
                {
                    // The upper row starts at the span's end and is captioned with '> ', not the
                    // '+' used for semicolon lists.
                    wv.SetNumber(currentRow, bucketHeaderCol, parsedEnd);   // From column
                    wv.SetNumber(currentRow, bucketHeaderCol + 1, double.MaxValue); // To column
                    // Caption column for range separation.
                    wv.SetText(currentRow, bucketHeaderCol + 2, "> " + formatValue(parsedEnd, numberFormat, worksheet));
                    if (numberFormat != "General" && numberFormat != "@")
                    {
                        worksheet.Cells[currentRow, bucketHeaderCol].NumberFormat = numberFormat;
                    }
                    currentRow++;
                }
            }

            // Clear any extra template rows left over from the Template bucket sheet
            if (autoBucketRows < bucketDataRange.RowCount)
            {
                // Template rows beyond the bucket rows are cleared across ER_DATA's width; e.g. a
                // 10-row template with 5 buckets clears the last 5 rows.
                worksheet.Cells[bucketHeaderRow + autoBucketRows, bucketHeaderCol,
                                bucketHeaderRow + bucketDataRange.RowCount - 1,
                                bucketHeaderCol + bucketDataRange.ColumnCount - 1].Clear();
            }

            // Populate the bucket details (bucketSheetTemplate)
            IWorksheet tmpl = workbook.Worksheets["BucketSheet Template"];
            // The template sheet is looked up by name here, so it must still be in the workbook;
            // being hidden is fine.
            if (tmpl != null)
            {
                IRange tmplData = tmpl.Names["ER_DATA"]?.RefersToRange;
                if (tmplData != null)
                {
                    // Only the template's first data row is copied, across its full width.
                    IRange tRow = tmplData[0, 0, 0, tmplData.ColumnCount - 1];
                    for (int i = 0; i < autoBucketRows; i++)
                    {
                        // The template's first data row is pasted as formulas into each bucket
                        // row; its blank cells leave the bounds written above.
                        tRow.Copy(worksheet.Cells[bucketHeaderRow + i, bucketHeaderCol], PasteType.Formulas, PasteOperation.None, true, false);
                    }
                }
            }

            // built the ranges.
            int dataLastCol = bucketHeaderCol + bucketDataRange.ColumnCount - 1;
            if (tmpl != null)
            {
                IName tmplFooter = tmpl.Names["ER_FOOTER_ROW"];
                IName dataName = tmpl.Names["ER_DATA"];
                if (tmplFooter?.RefersToRange != null && dataName?.RefersToRange != null)
                {
                    // The footer keeps the template's distance below the data. Example: template
                    // data ending on row 14 with its footer on row 16 gives a gap of 2. Bucket
                    // data ending on row 9 then puts the footer on row 11, and ER_FOOTER_ROW is
                    // defined there.
                    int gap = tmplFooter.RefersToRange.Row -
                              (dataName.RefersToRange.Row + dataName.RefersToRange.RowCount - 1);
                    int newFooterRow = dataEndRow + gap;

                    IRange tmplFooterRange = tmplFooter.RefersToRange;
                    IRange destFooter = worksheet.Cells[newFooterRow, tmplFooterRange.Column,
                        newFooterRow, tmplFooterRange.Column + tmplFooterRange.ColumnCount - 1];
                    tmplFooterRange.Copy(destFooter);
                    worksheet.Names.Add("ER_FOOTER_ROW", "=" + destFooter.GetAddress(true, true, ReferenceStyle.A1, true, null));
                }
            }

            // ER_DATA is redefined to exactly the bucket rows, from the first data row to
            // dataEndRow and across the template's width.
            worksheet.Names.Add("ER_DATA", "=" + worksheet.Cells[bucketHeaderRow, bucketHeaderCol,
                dataEndRow, dataLastCol].GetAddress(true, true, ReferenceStyle.A1, true, null));

            // Delete placeholder chart if template had one
            while (FindChartShape(worksheet) != null) FindChartShape(worksheet).Delete();

            // Clear detail area so stale scratch data doesn't show
            IRange detailRange = worksheet.Names["ER_DATA_DETAIL"]?.RefersToRange;
            // The detail area and its name cell are emptied, so values left in the template do not
            // show.
            if (detailRange != null) detailRange.ClearContents();
            IName detailNameCell = worksheet.Names["ER_DETAIL_NAME"];
            if (detailNameCell?.RefersToRange != null) detailNameCell.RefersToRange.ClearContents();
        }

        /// <summary>
        /// Creates a group analysis worksheet by copying the GroupSheet Template and setting metadata.
        /// </summary>
        internal static void CreateGroupSheet(IWorkbook workbook, IWorksheet template, string fieldName)
        {
            // Unlike bucket sheets, no data rows are written here. calculateGroupBuckets fills
            // ER_DATA later through PopulateAnalysisSheet, and until then ER_DATA keeps the
            // template's rows.
            IWorksheet dashboard = workbook.Worksheets["Dashboard"];
            string sheetName = SanitizeSheetName(fieldName);
            IWorksheet worksheet = (IWorksheet)template.CopyAfter(dashboard);
            worksheet.Name = sheetName;

            // Set the named metadata
            IName infoName = worksheet.Names["ER_FIELD_NAME"];
            if (infoName?.RefersToRange != null)
                infoName.RefersToRange.Value = fieldName;

            // set header with the actual field name
            IRange detailHeader = worksheet.Names["ER_HEADER_ROW_DETAIL"]?.RefersToRange;
            if (detailHeader != null)
            {
                for (int hc = 0; hc < detailHeader.ColumnCount; hc++)
                {
                    if (string.Compare(detailHeader[0, hc].Text?.Trim(), "FieldName", true) == 0)
                    {
                        detailHeader[0, hc].Value = fieldName;
                        break;
                    }
                }
            }

            // Clear detail area so stale scratch data doesn't show
            IRange detailRange = worksheet.Names["ER_DATA_DETAIL"]?.RefersToRange;
            if (detailRange != null)
                detailRange.ClearContents();
            IName detailNameCell = worksheet.Names["ER_DETAIL_NAME"];
            if (detailNameCell?.RefersToRange != null) detailNameCell.RefersToRange.ClearContents();
        }

        /// <summary>
        /// Moves the footer row from its current position to follow the new data end.
        /// </summary>
        internal static void RepositionFooter(IWorksheet worksheet, string footerRangeName,
            int originalDataEndRow, int newDataEndRow)
        {
            // Keeps the footer's distance below the data. Example: original data ending on row 20,
            // a footer on row 22 and new data ending on row 12 move the footer to row 14. A
            // missing footer name does nothing.
            IName footerName = worksheet.Names[footerRangeName];
            if (footerName?.RefersToRange == null) return;

            IRange footerRange = footerName.RefersToRange;
            int gap = footerRange.Row - originalDataEndRow;
            int newFooterRow = newDataEndRow + gap;

            IRange newFooterRange = worksheet.Cells[newFooterRow, footerRange.Column,
                newFooterRow, footerRange.Column + footerRange.ColumnCount - 1];
            footerRange.Copy(newFooterRange);

            // The old row is cleared only when the footer actually moved, so an unchanged position
            // keeps the copied footer.
            if (newFooterRow != footerRange.Row)
            {
                footerRange.Clear();
            }

            worksheet.Names.Add(footerRangeName, "=" + newFooterRange.GetAddress(true, true, ReferenceStyle.A1, true, null));
        }

        /// <summary>
        /// Generates auto-bucket data rows with boundaries taken from quantiles of the data.
        /// This will be skipped if the warehouse doesn't have bucket data to retrieve.
        /// </summary>
        internal static void GenerateAutoBucketRows(IRange whCol, IWorksheet bucketWorksheet,
            int numBuckets, double excludeLower, double excludeUpper, string numberFormat = "General")
        {
            // Filters out some odd data >> There might be symbols that are being excluded from stats (this is set in the worksheet)
            List<double> values = new List<double>();
            // Only numeric cells are kept, and only values outside the inclusive exclude range;
            // when excludeLower is NaN nothing is excluded. Example: lower 0.7 and upper 1.2 drop
            // 0.7 and 1.0 but keep 1.5. A single exclude number sets both ends, excluding exactly
            // that value.
            for (int r = 0; r < whCol.RowCount; r++)
            {
                if (whCol[r, 0].ValueType == SpreadsheetGear.ValueType.Number)
                {
                    double val = Convert.ToDouble(whCol[r, 0].Value);
                    if (double.IsNaN(excludeLower) || val < excludeLower || val > excludeUpper)
                    {
                        values.Add(val);
                    }
                }
            }

            // If no data is available
            if (values.Count == 0) return;

            values.Sort();
            // With no values, the function returns early and the sheet keeps the rows
            // CreateBucketSheet emptied. Otherwise boundaries are taken at evenly spaced ranks of
            // the sorted values, skipping any boundary not greater than the previous one, so
            // repeated values can yield fewer buckets. Example: 1,2,2,3,5,8,9,10 with 4 buckets
            // takes ranks 2, 4 and 6, giving edges 1, 2, 5 and 9.
            int actualBuckets = Math.Min(numBuckets, values.Count);

            // Compute bucket boundaries from actual data points as discrete ranges
            List<double> boundaries = new List<double>();
            boundaries.Add(values[0]);

            for (int i = 1; i < actualBuckets; i++)
            {
                int idx = (int)((double)i / actualBuckets * values.Count);
                double boundary = values[Math.Min(idx, values.Count - 1)];
                if (boundary > boundaries[boundaries.Count - 1])
                {
                    boundaries.Add(boundary);
                }
            }

            // The top edge is the maximum plus 1, so the maximum falls inside the last half-open
            // bucket. In the example the edges become 1, 2, 5, 9, 11: four buckets.
            boundaries.Add(values[values.Count - 1] + 1);

            int bucketCount = boundaries.Count - 1;
            // A single distinct value still gives one bucket, with edges value and value + 1.
            if (bucketCount <= 0) return;

            // Get worksheet cell info
            IRange dataRange = bucketWorksheet.Names["ER_DATA"]?.RefersToRange;
            if (dataRange == null) return;

            int headerRow = dataRange.Row;
            int headerCol = dataRange.Column;
            int lastCol = headerCol + dataRange.ColumnCount - 1;
            IValues wv = (IValues)bucketWorksheet;

            // Clear footer before replacing template rows
            IName footerName = bucketWorksheet.Names["ER_FOOTER_ROW"];
            if (footerName?.RefersToRange != null)
                footerName.RefersToRange.Clear();

            // Rows after the first receive the first row's formulas. Then every bucket row, the
            // first included, has its contents cleared before the bounds are written.
            IRange tmplRow = dataRange[0, 0, 0, dataRange.ColumnCount - 1];
            for (int r = 0; r < bucketCount; r++)
            {
                if (r > 0)
                    tmplRow.Copy(bucketWorksheet.Cells[headerRow + r, headerCol], PasteType.Formulas, PasteOperation.None, false, false);
                bucketWorksheet.Cells[headerRow + r, headerCol, headerRow + r, lastCol].ClearContents();
            }

            // Clear any extra template rows
            if (bucketCount < dataRange.RowCount)
            {
                // Template rows beyond the bucket count are cleared, contents and formats alike.
                bucketWorksheet.Cells[headerRow + bucketCount, headerCol, headerRow + dataRange.RowCount - 1, lastCol].Clear();
            }

            // 'auto' mode: Discrete buckets from actual data points
            for (int i = 0; i < bucketCount; i++)
            {
                int row = headerRow + i;
                double fromVal = boundaries[i];
                double toVal = boundaries[i + 1];
                
                // The cells get the bounds rounded to 2 decimals, while the captions use the
                // unrounded values. calculateRangeBuckets later reads the rounded cells.
                wv.SetNumber(row, headerCol, Math.Round(fromVal, 2));
                wv.SetNumber(row, headerCol + 1, Math.Round(toVal, 2));

                if (numberFormat != "General" && numberFormat != "@")
                {
                    bucketWorksheet.Cells[row, headerCol].NumberFormat = numberFormat;
                    bucketWorksheet.Cells[row, headerCol + 1].NumberFormat = numberFormat;
                }
                
                // The last bucket is captioned 'from+', because its top edge is the artificial
                // maximum plus 1.
                string fromLabel = formatValue(fromVal, numberFormat, bucketWorksheet);
                string toLabel = formatValue(toVal, numberFormat, bucketWorksheet);

                // Caption column for range separation.
                if (i == bucketCount - 1)
                    wv.SetText(row, headerCol + 2, fromLabel + "+");
                else
                    wv.SetText(row, headerCol + 2, fromLabel + "-" + toLabel);
            }

            // ER_DATA is redefined to the bucket rows; calculateRangeBuckets re-fetches its column
            // ranges right after this call. The footer position is then taken from the template
            // sheet's layout, because this sheet's own footer was cleared above.
            int dataEndRow = headerRow + bucketCount - 1;

            // Update the ER_DATA range to cover actual data rows
            bucketWorksheet.Names.Add("ER_DATA", "=" + bucketWorksheet.Cells[headerRow, headerCol,
                dataEndRow, lastCol].GetAddress(true, true, ReferenceStyle.A1, true, null));

            // Preserve footer position to after new data rows.
            CopyFooterFromTemplate(bucketWorksheet, "BucketSheet Template", dataEndRow);
        }

        /// <summary>
        /// Like GenerateAutoBucketRows, but with equal-width buckets between the 1st and 99th
        /// percentile values, plus optional open rows below and above. Example: n = 200 gives tMin
        /// = values[2] and tMax = values[198]. With n = 50 the indices reach the ends, values[0]
        /// and values[49].
        /// </summary>
        internal static void GenerateAutoTrimBucketRows(IRange whCol, IWorksheet bucketWorksheet,
            int numBuckets, double excludeLower, double excludeUpper, string numberFormat = "General",
            bool includeBelow = true, bool includeAbove = true)
        {
            // Filters some odd data >> There might be symbols that are being excluded from stats (this is set in the worksheet)
            List<double> values = new List<double>();
            for (int r = 0; r < whCol.RowCount; r++)
            {
                if (whCol[r, 0].ValueType == SpreadsheetGear.ValueType.Number)
                {
                    double val = Convert.ToDouble(whCol[r, 0].Value);
                    // Same numeric and inclusive exclusion filter as GenerateAutoBucketRows.
                    if (double.IsNaN(excludeLower) || val < excludeLower || val > excludeUpper)
                    {
                        values.Add(val);
                    }
                }
            }

            // If no data is available
            if (values.Count == 0) return;
            values.Sort();

            int n = values.Count;
            double tMin = values[(int)(n * 0.01)];
            double tMax = values[Math.Min((int)(n * 0.99), n - 1)];

            // No spread after trimming, e.g. when all values are equal, leaves the sheet as
            // CreateBucketSheet emptied it.
            if (tMax <= tMin) return;

            // step is the width of one bucket between the trimmed ends.
            double step = (tMax - tMin) / numBuckets;

            List<double> boundaries = new List<double>();
            // A span crossing zero is anchored on 0. Edges step down from 0 while they stay above
            // tMin, tMin is added as the lowest edge, edges step up from step while below tMax,
            // and one more edge is added past tMax. Example: tMin −3, tMax 7 and 5 buckets give
            // step 2 and edges −3, −2, 0, 2, 4, 6, 8: six buckets, not five.
            if (tMin < 0 && tMax > 0)
            {
                double exactZero = 0;
                while (exactZero > tMin)
                {
                    boundaries.Add(Math.Round(exactZero, 10));
                    exactZero -= step;
                }

                if (boundaries.Count == 0 || boundaries[boundaries.Count - 1] > tMin)
                {
                    boundaries.Add(Math.Round(tMin, 10));
                }

                double posStep = step;
                while (posStep < tMax)
                {
                    boundaries.Add(Math.Round(posStep, 10));
                    posStep += step;
                }

                double maxPos = boundaries.Where(b => b > 0).DefaultIfEmpty(0).Max();
                if (maxPos < tMax)
                {
                    boundaries.Add(Math.Round(maxPos + step, 10));
                }

                // Sorting and then Distinct removes any edge added twice, such as a stepped value
                // that equals tMin after rounding.
                boundaries.Sort();
                boundaries = boundaries.Distinct().ToList();
            }
            else
            {
                // Otherwise there are numBuckets + 1 evenly spaced edges; tMin 1, tMax 11 and 5
                // buckets give 1, 3, 5, 7, 9, 11.
                for (int i = 0; i <= numBuckets; i++)
                {
                    boundaries.Add(Math.Round(tMin + (i * step), 10));
                }
            }

            int bucketCount = boundaries.Count - 1;
            if (bucketCount <= 0) return;
            // Each open row adds one row; with both flags, six edge buckets give eight rows.
            int totalBucketRows = bucketCount + (includeBelow ? 1 : 0) + (includeAbove ? 1 : 0);

            // Get worksheet cell info
            IRange dataRange = bucketWorksheet.Names["ER_DATA"]?.RefersToRange;
            if (dataRange == null) return;

            int headerRow = dataRange.Row;
            int headerCol = dataRange.Column;
            int lastCol = headerCol + dataRange.ColumnCount - 1;
            IValues wv = (IValues)bucketWorksheet;

            // Clear footer before replacing template rows
            IName footerName = bucketWorksheet.Names["ER_FOOTER_ROW"];
            if (footerName?.RefersToRange != null)
                footerName.RefersToRange.Clear();

            IRange tmplRow = dataRange[0, 0, 0, dataRange.ColumnCount - 1];
            for (int r = 0; r < totalBucketRows; r++)
            {
                if (r > 0)
                    tmplRow.Copy(bucketWorksheet.Cells[headerRow + r, headerCol], PasteType.Formulas, PasteOperation.None, false, false);
                bucketWorksheet.Cells[headerRow + r, headerCol, headerRow + r, lastCol].ClearContents();
            }

            if (totalBucketRows < dataRange.RowCount)
            {
                bucketWorksheet.Cells[headerRow + totalBucketRows, headerCol, headerRow + dataRange.RowCount - 1, lastCol].Clear();
            }

            int currentRow = headerRow;

            // Inject lower bounds (all data < tMin)
            if (includeBelow)
            {
                // The below row runs from double.MinValue to the lowest edge and catches values
                // trimmed off the bottom. Without it, those values fall into no bucket.
                double rangeStart = boundaries[0];
                
                wv.SetNumber(currentRow, headerCol, double.MinValue);
                wv.SetNumber(currentRow, headerCol + 1, rangeStart);
                string rangeStr = formatValue(rangeStart, numberFormat, bucketWorksheet);
                // Caption column for range separation.
                wv.SetText(currentRow, headerCol + 2, "< " + rangeStr);
                if (numberFormat != "General" && numberFormat != "@")
                {
                    bucketWorksheet.Cells[currentRow, headerCol + 1].NumberFormat = numberFormat;
                }
                currentRow++;
            }

            for (int i = 0; i < bucketCount; i++)
            {
                double fromVal = boundaries[i];
                double toVal = boundaries[i + 1];
                
                wv.SetNumber(currentRow, headerCol, fromVal);
                wv.SetNumber(currentRow, headerCol + 1, toVal);

                if (numberFormat != "General" && numberFormat != "@")
                {
                    bucketWorksheet.Cells[currentRow, headerCol].NumberFormat = numberFormat;
                    bucketWorksheet.Cells[currentRow, headerCol + 1].NumberFormat = numberFormat;
                }
                
                string fromLabel = formatValue(fromVal, numberFormat, bucketWorksheet);
                string toLabel = formatValue(toVal, numberFormat, bucketWorksheet);

                // Caption column for range separation.
                wv.SetText(currentRow, headerCol + 2, fromLabel + "-" + toLabel);
                currentRow++;
            }

            // Inject upper bounds (all data >= tMax)
            if (includeAbove)
            {
                // The above row starts at the highest edge and runs to double.MaxValue, catching
                // values at or above that edge.
                double rangeStart = boundaries[boundaries.Count - 1];
                
                wv.SetNumber(currentRow, headerCol, rangeStart);
                wv.SetNumber(currentRow, headerCol + 1, double.MaxValue);
                string rangeStr = formatValue(rangeStart, numberFormat, bucketWorksheet);
                // Caption column for range separation.
                wv.SetText(currentRow, headerCol + 2, rangeStr + "+");
                if (numberFormat != "General" && numberFormat != "@")
                {
                    bucketWorksheet.Cells[currentRow, headerCol].NumberFormat = numberFormat;
                }
            }

            // ER_DATA is redefined to all rows, open rows included, and then the footer is placed
            // using the template's layout.
            int dataEndRow = headerRow + totalBucketRows - 1;

            bucketWorksheet.Names.Add("ER_DATA", "=" + bucketWorksheet.Cells[headerRow, headerCol,
                dataEndRow, lastCol].GetAddress(true, true, ReferenceStyle.A1, true, null));

            // Move footer to after new data rows from the template.
            CopyFooterFromTemplate(bucketWorksheet, "BucketSheet Template", dataEndRow);
        }

        /// <summary>
        /// Copies the footer from the matching template sheet after data rows are populated.
        /// This ensures cached values are correct and avoids the blank-data-array footer issue.
        /// </summary>
        private static void CopyFooterFromTemplate(IWorksheet worksheet, string templateName, int newDataEndRow)
        {
            IWorksheet tmpl = worksheet.Workbook.Worksheets[templateName];
            if (tmpl == null) return;

            IName tmplFooter = tmpl.Names["ER_FOOTER_ROW"];
            IName tmplData = tmpl.Names["ER_DATA"];
            if (tmplFooter?.RefersToRange == null || tmplData?.RefersToRange == null) return;

            // The gap is measured on the template, between its last ER_DATA row and its footer,
            // and applied below newDataEndRow; e.g. a gap of 2 and data ending on row 9 put the
            // footer on row 11.
            int tmplGap = tmplFooter.RefersToRange.Row -
                          (tmplData.RefersToRange.Row + tmplData.RefersToRange.RowCount - 1);
            int newFooterRow = newDataEndRow + tmplGap;

            IRange tmplFooterRange = tmplFooter.RefersToRange;
            IRange destFooter = worksheet.Cells[newFooterRow, tmplFooterRange.Column,
                newFooterRow, tmplFooterRange.Column + tmplFooterRange.ColumnCount - 1];
            tmplFooterRange.Copy(destFooter);

            worksheet.Names.Add("ER_FOOTER_ROW", "=" + destFooter.GetAddress(true, true, ReferenceStyle.A1, true, null));
        }

        /// <summary>
        /// Settings of one row of the Bucket Definitions list.
        /// </summary>
        internal struct BucketDefinition
        {
            /// <summary>
            /// Holds 'auto', 'auto-trim', a numeric span such as '0-10', a comma or letter list, or
            /// a semicolon boundary list.
            /// </summary>
            public string RangeStr;
            /// <summary>
            /// Bucket count from '# Buckets'; 0 when the cell is blank or cannot be parsed.
            /// </summary>
            public int NumBuckets;
            /// <summary>
            /// A single number, a 'lo-hi' numeric range, or otherwise a text value. Numbers are
            /// excluded inclusively; text is excluded by case-insensitive equality on discrete
            /// sheets.
            /// </summary>
            public string ExcludeStr;
            /// <summary>
            /// The number format of the Format cell itself, not its text; 'General' when the list
            /// has no Format column.
            /// </summary>
            public string NumberFormat;
            /// <summary>
            /// True only when the Include Below cell converts to 1. It adds an open-ended row below
            /// the lowest edge, as IncludeAbove does above the highest.
            /// </summary>
            public bool IncludeBelow;
            public bool IncludeAbove;
            /// <summary>
            /// Name of a chart shape on Bucket Definitions whose style ApplyBucketChart copies;
            /// when blank, the sheet gets no chart.
            /// </summary>
            public string ChartStyle;
            /// <summary>
            /// Semicolon-separated color rules, in the syntax parsed by parseColorRules.
            /// </summary>
            public string ColorRules;
        }

        /// <summary>
        /// Every field keeps its default (null, 0 or false) when the sheet, its ER_DATA or
        /// ER_HEADER_ROW name, the 'Field Name' column or a matching row is missing. Only the first
        /// matching row counts.
        /// </summary>
        internal static BucketDefinition GetBucketDefinition(IWorkbook workbook, string fieldName)
        {
            BucketDefinition bd = new BucketDefinition();
            // Default values
            bd.RangeStr = null;
            bd.NumBuckets = 0;
            bd.ExcludeStr = null;
            bd.NumberFormat = null;
            bd.IncludeBelow = false;
            bd.IncludeAbove = false;
            bd.ChartStyle = null;
            bd.ColorRules = null;

            IWorksheet bucketDefinitionsWorksheet = workbook.Worksheets["Bucket Definitions"];
            if (bucketDefinitionsWorksheet == null) return bd;

            IRange definitionData = bucketDefinitionsWorksheet.Names["ER_DATA"]?.RefersToRange;
            IRange definitionHeader = bucketDefinitionsWorksheet.Names["ER_HEADER_ROW"]?.RefersToRange;
            if (definitionData == null || definitionHeader == null) return bd;

            Dictionary<string, int> hm = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            for (int c = 0; c < definitionHeader.ColumnCount; c++)
            {
                string h = definitionHeader[0, c].Text?.Trim();
                if (!string.IsNullOrEmpty(h)) hm[h] = c;
            }

            int fieldCol = hm.GetValueOrDefault("Field Name", -1);
            int rangeCol = hm.GetValueOrDefault("Range", -1);
            int bucketsCol = hm.GetValueOrDefault("# Buckets", -1);
            int exclCol = hm.GetValueOrDefault("Exclude", -1);
            int formatCol = hm.GetValueOrDefault("Format", -1);
            int inclBelowCol = hm.GetValueOrDefault("Include Below", -1);
            int inclAboveCol = hm.GetValueOrDefault("Include Above", -1);
            int chartStyleCol = hm.GetValueOrDefault("Chart Style", -1);
            int colorRulesCol = hm.GetValueOrDefault("Color Rules", -1);

            if (fieldCol < 0) return bd;

            for (int row = 0; row < definitionData.RowCount; row++)
            {
                if (string.Compare(definitionData[row, fieldCol].Text?.Trim(), fieldName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // RangeStr comes from the raw cell value, so a numeric cell such as 5 becomes
                    // '5'.
                    bd.RangeStr = rangeCol >= 0 ? ((object)definitionData[row, rangeCol].Value)?.ToString()?.Trim() : null;
                    object valNum = bucketsCol >= 0 ? definitionData[row, bucketsCol].Value : null;
                    int val;
                    if (valNum != null)
                    {
                        // A double count is truncated, so 4.9 becomes 4. Other values are parsed
                        // from their text, falling back to 0.
                        if (valNum is double d) { val = (int)d; }
                        else if (valNum is int i) { val = i; }
                        else { val = int.TryParse(valNum.ToString(), out int parsed) ? parsed : 0; }
                    }
                    else { val = 0; }

                    bd.NumBuckets = val;
                    bd.ExcludeStr = exclCol >= 0 ? definitionData[row, exclCol].Text?.Trim() : null;
                    bd.NumberFormat = formatCol >= 0 ? definitionData[row, formatCol].NumberFormat : "General";
                    // For the include flags, 1, 1.0 or TRUE convert to 1 and count as true, and an
                    // empty cell counts as 0. Text that cannot be converted to an int makes
                    // Convert.ToInt32 throw.
                    bd.IncludeBelow = inclBelowCol >= 0 && Convert.ToInt32(definitionData[row, inclBelowCol].Value ?? 0) == 1;
                    bd.IncludeAbove = inclAboveCol >= 0 && Convert.ToInt32(definitionData[row, inclAboveCol].Value ?? 0) == 1;
                    bd.ChartStyle = chartStyleCol >= 0 ? definitionData[row, chartStyleCol].Text?.Trim() : null;
                    bd.ColorRules = colorRulesCol >= 0 ? definitionData[row, colorRulesCol].Text?.Trim() : null;
                    break;
                }
            }

            return bd;
        }

        /// <summary>
        /// General or no format: the value is rounded to 4 places, e.g. 0.123456 gives '0.1235'.
        /// Any other format is rendered by the spreadsheet through a scratch cell at row 0, column
        /// 250, which is cleared afterwards, so that cell must not hold anything the sheet needs.
        /// Example: 0.05 with '0.0%' gives '5.0%'.
        /// </summary>
        private static string formatValue(double value, string numberFormat, IWorksheet worksheet)
        {
            if (string.IsNullOrEmpty(numberFormat) || numberFormat == "General")
                return Math.Round(value, 4).ToString("G");

            IRange tmp = worksheet.Cells[0, 250];
            tmp.Value = value;
            tmp.NumberFormat = numberFormat;
            string formatted = tmp.Text;
            tmp.Clear();
            return formatted;
        }

        /// <summary>
        /// Writes data to an analysis worksheet's ER_DATA range with exactly the given number of rows.
        /// Clears any extra template rows and updates the ER_DATA range name.
        /// </summary>
        internal static void PopulateAnalysisSheet(IWorksheet worksheet, string templateName,
            int numRows, Action<int, int, IValues> writeData)
        {
            // Order matters: the footer and the ER_DATA contents are cleared, writeData fills rows
            // from the data start, extra template rows are cleared, template formulas are pasted
            // over the written rows, and then ER_DATA and the footer are redefined.
            // calculateGroupBuckets never calls this with zero rows.
            IRange dataRange = worksheet.Cells["ER_DATA"];
            int startRow = dataRange.Row;
            int startCol = dataRange.Column;
            // endRow is where the data ends after resizing. numRows may exceed the template's
            // rows; writeData then writes below them and ER_DATA grows to match.
            int endRow = startRow + numRows - 1;
            int lastCol = startCol + dataRange.ColumnCount - 1;

            IWorksheet template = worksheet.Workbook.Worksheets[templateName];

            // Clear footer before filling rows
            IName footerName = worksheet.Names["ER_FOOTER_ROW"];
            if (footerName?.RefersToRange != null)
                footerName.RefersToRange.Clear();

            dataRange.ClearContents();

            IValues wv = (IValues)worksheet;
            writeData(startRow, startCol, wv);

            // Clear extra template rows if actual data is smaller
            if (numRows < dataRange.RowCount)
                worksheet.Cells[startRow + numRows, startCol, startRow + dataRange.RowCount - 1, lastCol].Clear();

            // Copy template rows to accommodate the actual data
            if (template != null)
            {
                IRange templateData = template.Names["ER_DATA"]?.RefersToRange;
                if (templateData != null)
                {
                    IRange templateRow = templateData[0, 0, 0, templateData.ColumnCount - 1];
                    // The template's first row is pasted as formulas onto each data row after the
                    // values are written; its blank cells leave those values.
                    for (int i = 0; i < numRows; i++)
                    {
                        templateRow.Copy(worksheet.Cells[startRow + i, startCol],
                            PasteType.Formulas, PasteOperation.None, true, false);
                    }
                }
            }

            // Update ER_DATA named range to actual size
            worksheet.Names.Add("ER_DATA", "=" + worksheet.Cells[startRow, startCol,
                endRow, lastCol].GetAddress(true, true, ReferenceStyle.A1, true, null));

            // Move footer to follow actual data rows.
            if (template != null)
            {
                IName tmplFooter = template.Names["ER_FOOTER_ROW"];
                IName tmplData = template.Names["ER_DATA"];
                if (tmplFooter?.RefersToRange != null && tmplData?.RefersToRange != null)
                {
                    // Same gap rule as in CopyFooterFromTemplate, measured on the template sheet.
                    int gap = tmplFooter.RefersToRange.Row -
                              (tmplData.RefersToRange.Row + tmplData.RefersToRange.RowCount - 1);
                    int newFooterRow = endRow + gap;

                    IRange tmplFooterRange = tmplFooter.RefersToRange;
                    IRange destFooter = worksheet.Cells[newFooterRow, tmplFooterRange.Column,
                        newFooterRow, tmplFooterRange.Column + tmplFooterRange.ColumnCount - 1];
                    tmplFooterRange.Copy(destFooter);
                    worksheet.Names.Add("ER_FOOTER_ROW", "=" + destFooter.GetAddress(true, true, ReferenceStyle.A1, true, null));
                }
            }
        }

        /// <summary>
        /// Reorders analysis worksheets to follow: Industry > Groups (in Group Worksheet row order) > Ranges (in defs definition order).
        /// </summary>
        internal static void ReorderAnalysisSheets(IWorkbook workbook, IWorksheet defsSheet)
        {
            // The target order is group names first, then range field names, both sanitized as at
            // creation. Each existing sheet is moved directly after the previous one, starting
            // from Dashboard. Example: groups G1 and G2 and field R1 give Dashboard, G1, G2, R1.
            // Names without a sheet are skipped.
            if (defsSheet == null) return;

            IWorksheet dashboard = workbook.Worksheets["Dashboard"];
            if (dashboard == null) return;

            // Build ordered list of target sheet names
            List<string> ordered = new List<string>();

            // Groups in ER_DATA_GROUPS row order
            IRange groupsData = defsSheet.Names["ER_DATA_GROUPS"]?.RefersToRange;
            if (groupsData != null)
            {
                for (int row = 0; row < groupsData.RowCount; row++)
                {
                    string name = groupsData[row, 0].Text?.Trim();
                    if (!string.IsNullOrEmpty(name))
                        ordered.Add(SanitizeSheetName(name));
                }
            }

            // Ranges in ER_DATA definition row order
            IRange defsData = defsSheet.Names["ER_DATA"]?.RefersToRange;
            IRange defsHeader = defsSheet.Names["ER_HEADER_ROW"]?.RefersToRange;
            if (defsData != null && defsHeader != null)
            {
                int fieldCol = -1;
                for (int c = 0; c < defsHeader.ColumnCount; c++)
                {
                    if (string.Compare(defsHeader[0, c].Text?.Trim(), "Field Name", true) == 0)
                    { fieldCol = c; break; }
                }
                if (fieldCol >= 0)
                {
                    for (int row = 0; row < defsData.RowCount; row++)
                    {
                        string name = defsData[row, fieldCol].Text?.Trim();
                        if (!string.IsNullOrEmpty(name))
                            ordered.Add(SanitizeSheetName(name));
                    }
                }
            }

            // Move each target sheet after the previous one, starting from Dashboard
            ISheet previous = dashboard;
            foreach (string name in ordered)
            {
                IWorksheet ws = workbook.Worksheets[name];
                if (ws != null)
                {
                    ws.MoveAfter(previous);
                    previous = ws;
                }
            }
        }

        /// <summary>
        /// Adds a clickable hyperlink to the Dashboard worksheet on every analysis
        /// worksheet's "ER_DASHBOARD_LINK" named cell, navigating back to Dashboard/A1.
        /// Call this at the end of workbook generation after all sheets exist.
        /// </summary>
        internal static void SetDashboardLinks(IWorkbook workbook)
        {
            // Sheets without ER_DASHBOARD_LINK are skipped. The link caption is an arrow followed
            // by 'Dashboard'.
            foreach (IWorksheet ws in workbook.Worksheets)
            {
                IName linkName = ws.Names["ER_DASHBOARD_LINK"];
                if (linkName?.RefersToRange == null) continue;
                IRange cell = linkName.RefersToRange;
                cell.Hyperlinks.Add(cell, "", "'Dashboard'!A1", "", "➤ Dashboard");
            }
        }

        /// <summary>
        /// Applies a Bucket Definitions Chart Style to the target worksheet's bucket output.
        /// The chart style shapes are defined on the "Bucket Definitions" source worksheet.
        /// </summary>
        internal static void ApplyBucketChart(IWorksheet targetSheet, string chartStyleName,
            string chartTitle, string colorRules = null)
        {
            // A blank style means the sheet gets no chart; CreateBucketSheet has already removed
            // the template's chart shapes.
            if (string.IsNullOrEmpty(chartStyleName)) return;

            IWorkbook workbook = targetSheet.Workbook;
            IWorksheet defsSheet = workbook.Worksheets["Bucket Definitions"];
            IWorksheet templateSheet = workbook.Worksheets["BucketSheet Template"];
            if (defsSheet == null || templateSheet == null)
            {
                Log.Debug("ApplyBucketChart: defsSheet={Defs}, tmplSheet={Tmpl}",
                    defsSheet != null, templateSheet != null);
                return;
            }

            // Find the named chart shape on the definitions sheet
            IShape chartStyleShape = null;
            Log.Debug("ApplyBucketChart: Looking for chart style '{Style}' in {Count} shapes on Bucket Definitions",
                chartStyleName, defsSheet.Shapes.Count);
            // Shape names are matched ignoring case, and only shapes that hold a chart qualify.
            for (int i = 0; i < defsSheet.Shapes.Count; i++)
            {
                Log.Debug("ApplyBucketChart: Shape[{Idx}] name='{Name}', hasChart={HasChart}",
                    i, defsSheet.Shapes[i].Name, defsSheet.Shapes[i].Chart != null);
                if (string.Compare(defsSheet.Shapes[i].Name, chartStyleName, true) == 0
                    && defsSheet.Shapes[i].Chart != null)
                {
                    chartStyleShape = defsSheet.Shapes[i];
                    break;
                }
            }
            if (chartStyleShape == null)
            {
                Log.Debug("ApplyBucketChart: Chart style '{Style}' not found", chartStyleName);
                return;
            }

            // Find the Chart Placeholder shape on the template (for size/position anchor)
            IShape placeholder = null;
            for (int i = 0; i < templateSheet.Shapes.Count; i++)
            {
                if (string.Compare(templateSheet.Shapes[i].Name, "Chart Placeholder", true) == 0)
                {
                    placeholder = templateSheet.Shapes[i];
                    break;
                }
            }
            if (placeholder == null) return;

            // Calculate anchor: position chart below the data range on the target sheet
            IRange dataRange = targetSheet.Names["ER_DATA"]?.RefersToRange;
            IRange templDataRange = templateSheet.Names["ER_DATA"]?.RefersToRange;
            if (dataRange == null || templDataRange == null) return;

            // The chart keeps the template's vertical distance below its data. Example: on the
            // template, the row after ER_DATA starts at 300 points and the placeholder top is at
            // 330, an offset of 30. If the target's row after ER_DATA starts at 180, the chart top
            // is 210. Left, width and height are copied unchanged.
            double tDataBottom = templateSheet.WindowInfo.RowToPoints(
                templDataRange.Row + templDataRange.RowCount);
            double vertOffset = placeholder.Top - tDataBottom;
            double targetTop = targetSheet.WindowInfo.RowToPoints(
                dataRange.Row + dataRange.RowCount) + vertOffset;
            double targetLeft = placeholder.Left;
            double targetWidth = placeholder.Width;
            double targetHeight = placeholder.Height;

            // Delete any existing chart shape on the target sheet
            for (int i = targetSheet.Shapes.Count - 1; i >= 0; i--)
            {
                // Any shape named 'Chart Placeholder' and any chart shape is deleted, walking
                // backwards so the indices stay valid.
                if (string.Compare(targetSheet.Shapes[i].Name, "Chart Placeholder", true) == 0
                    || targetSheet.Shapes[i].Chart != null)
                    targetSheet.Shapes[i].Delete();
            }

            // Add a new chart and clone style (series removed after insertion to avoid corrupting the clone)
            IChart targetChart = targetSheet.Shapes.AddChart(targetLeft, targetTop,
                targetWidth, targetHeight).Chart;
            while (targetChart.SeriesCollection.Count > 0) targetChart.SeriesCollection[0].Delete();
            ChartDuplicator.CopyChartSettings(chartStyleShape.Chart, targetChart);
            // The title is set after the settings are copied, so the copied style does not replace
            // it.
            targetChart.HasTitle = true;
            targetChart.ChartTitle.Text = chartTitle;

            // Point series to the target sheet's ER_DATA columns
            IRange fromRange = ExcelReportsHelper.GetColDataRange(targetSheet, "Range");
            IRange countRange = ExcelReportsHelper.GetColDataRange(targetSheet, "Count");
            IRange avgRange = ExcelReportsHelper.GetColDataRange(targetSheet, "Avg % Chg");

            // Every series takes the Range column as its categories. A series whose name contains
            // 'count' reads Count; the others read Avg % Chg, with Count as the fallback when Avg
            // % Chg is absent.
            for (int s = 0; s < targetChart.SeriesCollection.Count; s++)
            {
                ISeries ser = targetChart.SeriesCollection[s];
                if (fromRange != null) ser.XValues = fromRange;
                if ((ser.Name?.ToLower() ?? "").Contains("count") && countRange != null)
                    ser.Values = countRange;
                else if (avgRange != null)
                    ser.Values = avgRange;
                else if (countRange != null)
                    ser.Values = countRange;
            }

            // Apply per-range or per-category colors if specified
            Log.Debug("ApplyBucketChart: colorRules='{Rules}'", colorRules);
            // Colors are applied after the series are bound, because coloring works point by
            // point.
            if (!string.IsNullOrWhiteSpace(colorRules))
                applyColorRulesToChart(targetChart, targetSheet, colorRules);
        }

        #region Color Rules

        // Color Rules syntax (semicolon-delimited, evaluated per bucket row, first match wins):
        //   <<threshold>:<color>    — bucket end ("To") <= threshold
        //   <=<threshold>:<color>   — bucket end ("To") <= threshold
        //   ><threshold>:<color>    — bucket start ("From") >= threshold
        //   >=<threshold>:<color>   — bucket start ("From") >= threshold
        //   =<value>:<color>        — discrete value match (categorical bucket sheets) or exact numeric bucket
        //   else:<color>            — fallback color for unmatched rows ("*" or blank work too)
        //
        // Example (range bucket sheet):
        //   "<0:red;<2:orange;<5:lightyellow;else:lightgreen"
        //
        // Example (categorical bucket sheet with discrete values):
        //   "=Bull:green;=Bear:red;=Neutral:gray"
        //
        // Color names are resolved via reflection against SpreadsheetGear.Colors
        // (any name in that class works — case-insensitive).

        /// <summary>Cache of color names resolved to SpreadsheetGear colors.</summary>
        private static readonly Dictionary<string, SpreadsheetGear.Color> _colorNameCache
            = new Dictionary<string, SpreadsheetGear.Color>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Colors the points of every chart series according to the color rules matched per bucket row.
        /// </summary>
        private static void applyColorRulesToChart(IChart chart, IWorksheet targetSheet, string colorRules)
        {
            // Point p of each series takes the color of bucket row p, so the chart's point order
            // must follow the ER_DATA row order. Example: '<0:red;else:green' with rows (MinValue,
            // 0) and (0, 5) colors the first point red, since its To of 0 is at most 0, and the
            // second point green.
            var rules = parseColorRules(colorRules);
            Log.Information("applyColorRulesToChart: parsed {Count} rules from '{Rules}'", rules.Count, colorRules);
            // Without a usable rule, the copied style's colors stay untouched.
            if (rules.Count == 0) return;

            IRange fromCol = ExcelReportsHelper.GetColDataRange(targetSheet, ">= From");
            IRange toCol = ExcelReportsHelper.GetColDataRange(targetSheet, "< To");
            if (fromCol == null || toCol == null)
            {
                Log.Warning("applyColorRulesToChart: fromCol={From} toCol={To}", fromCol != null, toCol != null);
                return;
            }

            int bucketCount = fromCol.RowCount;
            SpreadsheetGear.Color?[] bucketColors = new SpreadsheetGear.Color?[bucketCount];
            int matchedCount = 0;
            for (int i = 0; i < bucketCount; i++)
            {
                IRange fromCell = fromCol[i, 0];
                IRange toCell = toCol[i, 0];
                double? from = fromCell.ValueType == SpreadsheetGear.ValueType.Number ? Convert.ToDouble(fromCell.Value) : null;
                double? to = toCell.ValueType == SpreadsheetGear.ValueType.Number ? Convert.ToDouble(toCell.Value) : null;
                // Text is taken only when From holds text, that is on discrete sheets, where '='
                // text rules can match.
                string text = fromCell.ValueType == SpreadsheetGear.ValueType.Text ? fromCell.Text?.Trim() : null;

                bucketColors[i] = pickColor(from, to, text, rules);
                if (bucketColors[i].HasValue) matchedCount++;
                Log.Debug("  bucket[{Idx}] from={From} to={To} text='{Text}' matched={Matched}",
                    i, from, to, text, bucketColors[i].HasValue);
            }
            Log.Information("applyColorRulesToChart: {Matched}/{Total} buckets matched a rule", matchedCount, bucketCount);

            ISeriesCollection seriesCollection = chart.SeriesCollection;
            Log.Information("applyColorRulesToChart: chart has {SeriesCount} series", seriesCollection.Count);
            for (int s = 0; s < seriesCollection.Count; s++)
            {
                ISeries series = seriesCollection[s];
                IPoints points = series.Points;
                // Points beyond the bucket count, and buckets that match no rule, keep their style
                // color.
                int pointCount = Math.Min(points.Count, bucketCount);
                Log.Debug("  series[{S}] name='{Name}' points={N}", s, series.Name, points.Count);

                int applied = 0;
                for (int p = 0; p < pointCount; p++)
                {
                    if (!bucketColors[p].HasValue) continue;
                    // A point that fails to color is logged and skipped, so the remaining points
                    // are still colored.
                    try
                    {
                        IFillFormat fill = points[p].Format.Fill;
                        fill.Solid();
                        fill.Visible = true;
                        fill.ForeColor.RGB = bucketColors[p].Value;
                        applied++;
                    }
                    catch (Exception ex)
                    {
                        Log.Warning(ex, "Failed to color point {Idx}", p);
                    }
                }
                Log.Information("  series[{S}]: applied color to {Applied} points", s, applied);
            }
        }

        /// <summary>
        /// Turns 'condition:color' tokens into predicates over (From, To, label), keeping the order
        /// given. Tokens without a colon, with an unknown color or operator, or with a non-numeric
        /// threshold are dropped.
        /// </summary>
        private static List<(Func<double?, double?, string, bool> match, SpreadsheetGear.Color color)>
            parseColorRules(string rulesStr)
        {
            var result = new List<(Func<double?, double?, string, bool>, SpreadsheetGear.Color)>();
            string[] tokens = rulesStr.Split(';');

            foreach (string token in tokens)
            {
                string trimmed = token.Trim();
                if (string.IsNullOrEmpty(trimmed)) continue;

                // Split into condition : color (rightmost colon)
                int colonIdx = trimmed.LastIndexOf(':');
                // The last colon separates the color, so any earlier colon stays part of the
                // condition.
                if (colonIdx < 0) continue;

                string condStr = trimmed.Substring(0, colonIdx).Trim();
                string colorStr = trimmed.Substring(colonIdx + 1).Trim();

                // Resolve color via SpreadsheetGear.Colors reflection
                if (!tryGetSpreadsheetGearColor(colorStr, out SpreadsheetGear.Color color))
                {
                    Log.Debug("Color rule: unknown color '{Color}' — skipping", colorStr);
                    continue;
                }

                // Match blank or 'else' as catch-all fallback
                if (string.Equals(condStr, "else", StringComparison.OrdinalIgnoreCase)
                    || condStr == "*" || condStr == "")
                {
                    // A catch-all matches every row. Because the first matching rule wins, a
                    // catch-all placed before other rules decides every row.
                    result.Add(((_, __, ___) => true, color));
                    continue;
                }

                // Determine operator and extract the value
                string op = "";
                string rest = condStr;
                // Two-character operators are tested before one-character ones, so '<=5' is not
                // read as '<' with the value '=5'.
                if (condStr.StartsWith("<=")) { op = "<="; rest = condStr.Substring(2); }
                else if (condStr.StartsWith(">=")) { op = ">="; rest = condStr.Substring(2); }
                else if (condStr.StartsWith("<")) { op = "<"; rest = condStr.Substring(1); }
                else if (condStr.StartsWith(">")) { op = ">"; rest = condStr.Substring(1); }
                else if (condStr.StartsWith("=")) { op = "="; rest = condStr.Substring(1); }
                else continue;

                rest = rest.Trim();

                Func<double?, double?, string, bool> matchFn;

                if (op == "=")
                {
                    // '=' is either a discrete text value or a numeric exact-match
                    if (double.TryParse(rest, out double numEq))
                    {
                        // A numeric '=' matches only single-value buckets whose From and To both
                        // equal the value within 1e-9; e.g. '=3:blue' colors the row 3 to 3.
                        // Non-numeric text matches a discrete label, ignoring case.
                        matchFn = (from, to, _) => from.HasValue && to.HasValue
                            && Math.Abs(from.Value - numEq) < 1e-9
                            && Math.Abs(to.Value - numEq) < 1e-9;
                    }
                    else
                    {
                        string target = rest;
                        matchFn = (_, __, text) => text != null && string.Equals(text, target, StringComparison.OrdinalIgnoreCase);
                    }

                    result.Add((matchFn, color));
                }
                else if (double.TryParse(rest, out double threshold))
                {
                    // Chart-value-driven rules on the bucket boundaries
                    switch (op)
                    {
                        // Because To is exclusive when buckets are filled, a bucket ending at the
                        // threshold holds only smaller values, so '<' matches To ≤ threshold; '<='
                        // adds a 1e-9 tolerance. From is inclusive, so '>' and '>=' both compare
                        // From ≥ threshold, the latter with tolerance.
                        case "<": matchFn = (from, to, _) => to.HasValue && to.Value <= threshold; break;
                        case "<=": matchFn = (from, to, _) => to.HasValue && to.Value <= threshold + 1e-9; break;
                        case ">=": matchFn = (from, to, _) => from.HasValue && from.Value >= threshold - 1e-9; break;
                        case ">": matchFn = (from, to, _) => from.HasValue && from.Value >= threshold; break;
                        default: matchFn = (_, __, ___) => false; break;
                    }

                    result.Add((matchFn, color));
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the first matching rule's color, or null when none matches; a null leaves that
        /// point uncolored.
        /// </summary>
        private static SpreadsheetGear.Color? pickColor(double? from, double? to, string textLabel,
            List<(Func<double?, double?, string, bool> match, SpreadsheetGear.Color color)> rules)
        {
            foreach (var (match, color) in rules)
            {
                if (match(from, to, textLabel)) return color;
            }
            return null;
        }

        /// <summary>
        /// Resolves a color name to SpreadsheetGear.Color using reflection on the
        /// SpreadsheetGear.Colors static class (any named field or property).
        /// </summary>
        private static bool tryGetSpreadsheetGearColor(string name, out SpreadsheetGear.Color color)
        {
            if (string.IsNullOrWhiteSpace(name)) { color = default; return false; }

            // Cache lookup — avoids repeated reflection for the same color names
            if (_colorNameCache.TryGetValue(name, out color)) return true;

            // The static cache is checked first and is shared across calls. Only successful
            // lookups are stored, so an unknown name is reflected again every time. IgnoreCase
            // lets 'lightgreen' find a member with other casing. A field is tried before a
            // property, and the member's type must be SpreadsheetGear.Color.
            var flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase;
            Type colorType = typeof(SpreadsheetGear.Colors);

            // Try field first (e.g. Colors.Red as a static field)
            FieldInfo field = colorType.GetField(name, flags);
            if (field != null && field.FieldType == typeof(SpreadsheetGear.Color))
            {
                color = (SpreadsheetGear.Color)field.GetValue(null);
                _colorNameCache[name] = color;
                return true;
            }

            // Try property (e.g. Colors.Red as a static property)
            PropertyInfo prop = colorType.GetProperty(name, flags);
            if (prop != null && prop.PropertyType == typeof(SpreadsheetGear.Color))
            {
                color = (SpreadsheetGear.Color)prop.GetValue(null);
                _colorNameCache[name] = color;
                return true;
            }

            color = default;
            return false;
        }

        #endregion

        /// <summary>
        /// Returns the first shape, in index order, that holds a chart, or null. Callers that
        /// delete charts call it repeatedly until it returns null.
        /// </summary>
        internal static IShape FindChartShape(IWorksheet worksheet)
        {
            for (int i = 0; i < worksheet.Shapes.Count; i++)
            {
                if (worksheet.Shapes[i].Chart != null)
                    return worksheet.Shapes[i];
            }
            return null;
        }

        /// <summary>
        /// The first date cell in the range's column decides the date. The cast unboxes the raw
        /// value as a double; if that throws, the search stops and null is returned, as it is when
        /// the column has no date cell. A null date makes the price fill write 0.
        /// </summary>
        private DateTime? getColDate(IRange range)
        {
            // Use the first date cell found in the same column as the range
            DateTime? result = default;
            foreach (IRange cell in ExcelReportsHelper.GetDateCells(range.Worksheet))
            {
                if (cell.Column == range.Column)
                {
                    try
                    {
                        double dateValue = (double)cell.Value;
                        result = cell.Worksheet.Workbook.NumberToDateTime(dateValue);
                        break;
                    }
                    catch (Exception)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Fills Count and Avg % Chg of a bucket sheet from the %Gains rows: each row's value in
        /// the field column picks a bucket, and the row's '% Chg' is added to it. All six columns
        /// are required; otherwise the method logs and leaves the sheet as created.
        /// </summary>
        private void calculateRangeBuckets(string warehouseColumn, IWorksheet appliedDataWorksheet, IWorksheet bucketWorksheet, DateTime dateFrom, DateTime dateTo)
        {
            // OK - this is where it gets fun. We go through our defined 'buckets' calculating the averages for that particular range (eg. passed down via
            // the Bucket Definitios Range/# Buckets/Exclude section

            IRange fromCol = ExcelReportsHelper.GetColDataRange(bucketWorksheet, ">= From");
            IRange toCol = ExcelReportsHelper.GetColDataRange(bucketWorksheet, "< To");
            IRange valueCol = ExcelReportsHelper.GetColDataRange(appliedDataWorksheet, warehouseColumn);
            IRange percentGainsCol = ExcelReportsHelper.GetColDataRange(appliedDataWorksheet, "% Chg");
            IRange avgCol = ExcelReportsHelper.GetColDataRange(bucketWorksheet, "Avg % Chg");
            IRange countCol = ExcelReportsHelper.GetColDataRange(bucketWorksheet, "Count");

            if (fromCol == null || toCol == null || valueCol == null || percentGainsCol == null || avgCol == null || countCol == null)
            {
                // Lets make sure the template makes sense before we do anything - looking for any named ranges that need to be there.
                Log.Debug("Template missing one or more named ranges for bucket calculation on sheet '{Sheet}' for column '{Column}'",
                    bucketWorksheet.Name, warehouseColumn);
                return;
            }

            // Start/End of sampling if any defined
            double excludeLower = double.NaN;
            double excludeUpper = double.NaN;
            string excludeText = null;
            BucketDefinition bd = GetBucketDefinition(bucketWorksheet.Workbook, warehouseColumn);
            string excludeValue = bd.ExcludeStr;
            // A single number, e.g. '0', excludes exactly that value. 'lo-hi', such as '0.7-1.2',
            // excludes the inclusive range. Anything else is a text value for discrete sheets.
            // Because of the split on '-', a negative range such as '-1-1' yields three parts and
            // is treated as text.
            if (!string.IsNullOrEmpty(excludeValue))
            {
                // Try numeric boundary first
                if (double.TryParse(excludeValue, out double ev))
                {
                    excludeLower = ev;
                    excludeUpper = ev;
                }
                // Try numeric range separated with '-' definition (eg. 0.7-1.2 >> Excludes anything between 0.7 and 1.2 - inclusive)
                else
                {
                    string[] parts = excludeValue.Split('-');
                    if (parts.Length == 2 &&
                        double.TryParse(parts[0].Trim(), out double lo) &&
                        double.TryParse(parts[1].Trim(), out double hi))
                    {
                        excludeLower = lo;
                        excludeUpper = hi;
                    }
                    else
                    {
                        // Neither numeric - assume it's a text value to exclude (as specified in the the Bucket Definitions Exclude) by column
                        excludeText = excludeValue;
                    }
                }
            }

            // 'auto' and 'auto-trim' modes: generate bucket rows from the data
            bool autoRange = string.Compare(bd.RangeStr, "auto", true) == 0;
            bool isAutoTrim = string.Compare(bd.RangeStr, "auto-trim", true) == 0;
            // Auto sheets get their rows only now, from this field's %Gains values after
            // exclusion. The column ranges are fetched again because ER_DATA has been redefined.
            if (autoRange || isAutoTrim)
            {
                int autoBuckets = bd.NumBuckets;
                if (autoBuckets > 0)
                {
                    if (isAutoTrim)
                        GenerateAutoTrimBucketRows(valueCol, bucketWorksheet, autoBuckets, excludeLower, excludeUpper, bd.NumberFormat, bd.IncludeBelow, bd.IncludeAbove);
                    else
                        GenerateAutoBucketRows(valueCol, bucketWorksheet, autoBuckets, excludeLower, excludeUpper, bd.NumberFormat);

                    // Re-fetch ranges since rows were added/removed
                    fromCol = ExcelReportsHelper.GetColDataRange(bucketWorksheet, ">= From");
                    toCol = ExcelReportsHelper.GetColDataRange(bucketWorksheet, "< To");
                    countCol = ExcelReportsHelper.GetColDataRange(bucketWorksheet, "Count");
                    avgCol = ExcelReportsHelper.GetColDataRange(bucketWorksheet, "Avg % Chg");
                }
            }

            // Text in the first From cell marks a discrete sheet, as CreateBucketSheet writes for
            // comma lists and letter spans.
            bool isDiscrete = fromCol[0, 0].ValueType == SpreadsheetGear.ValueType.Text;

            // Build buckets dynamically from the worksheet range columns
            BucketizerRange bucketizer = new BucketizerRange();
            List<string> discreteValues = new List<string>();
            if (isDiscrete)
            {
                // Categorical bucket sheet: "From" column has text labels (Bull, Bear, Neutral)
                // These are matched with exact string comparison
                for (int r = 0; r < fromCol.RowCount; r++)
                {
                    string label = fromCol[r, 0].Text?.Trim();
                    discreteValues.Add(label);
                    // Discrete buckets get ids 1 to n with an equality test, so passing a bucket's
                    // id as the value to AddToBucket reaches exactly that bucket.
                    int bucketId = r + 1; // Use sequential numeric IDs for discrete buckets
                    bucketizer.CreateBucket(bucketId, bucketId, (lower, upper, val) => val == lower);
                }
            }

            // Numeric bucket sheet: buckets are built from the "From"/"To" columns
            if (!isDiscrete)
            {
                for (int r = 0; r < fromCol.RowCount; r++)
                {
                    // From equal to To makes an exact-match bucket (the integer-step rows).
                    // Otherwise From is inclusive and To exclusive, so a value on an edge goes to
                    // the upper bucket; e.g. 5 with rows 0–5 and 5–10 goes to 5–10.
                    double fromVal = Convert.ToDouble(fromCol[r, 0].Value);
                    double toVal = Convert.ToDouble(toCol[r, 0].Value);

                    // Single-value buckets: "From" == "To" means an exact match (e.g. 0-0)
                    if (fromVal == toVal)
                        bucketizer.CreateBucket(fromVal, toVal, (lower, upper, val) => val == lower);
                    else
                        bucketizer.CreateBucket(fromVal, toVal, (lower, upper, val) => val >= lower && val < upper);
                }
            }

            // Assign each row's % change to its bucket
            for (int i = 0; i < percentGainsCol.RowCount; i++)
            {
                // Rows of the field column and of '% Chg' are paired by index; both come from
                // %Gains, so each pair belongs to one symbol. Rows with a non-numeric % change are
                // skipped.
                if (percentGainsCol[i, 0].ValueType == SpreadsheetGear.ValueType.Number)
                {
                    double percentGainVal = Convert.ToDouble(percentGainsCol[i, 0].Value);

                    if (isDiscrete)
                    {
                        string textVal = valueCol[i, 0].Text?.Trim();

                        // Honor exclusion/exemption if defined
                        if (excludeText == null || string.Compare(textVal, excludeText, true) != 0)
                        {
                            // Find matching bucket by text index
                            int bucketIdx = discreteValues.FindIndex(l => string.Compare(l, textVal, true) == 0);
                            // The row's value goes to the first label equal to its text, ignoring
                            // case; text matching no label is dropped.
                            if (bucketIdx >= 0)
                            {
                                bucketizer.AddToBucket(bucketIdx + 1, percentGainVal);
                            }
                        }
                    }
                    else if (valueCol[i, 0].ValueType == SpreadsheetGear.ValueType.Number)
                    {
                        // Honor exclusion/exemption if defined
                        double numVal = Convert.ToDouble(valueCol[i, 0].Value);
                        // Non-numeric field values are skipped. Excluded values use the same
                        // inclusive range as the auto-bucket generators.
                        if (double.IsNaN(excludeLower) || numVal < excludeLower || numVal > excludeUpper)
                        {
                            bucketizer.AddToBucket(numVal, percentGainVal);
                        }
                    }
                }
            }

            // Update the worksheet
            for (int i = 0; i < bucketizer.Buckets.Count; i++)
            {
                // Bucket i is written to row i, which relies on the buckets keeping their creation
                // order, the sheet's row order. An empty bucket shows a count of 0 and an average
                // of 0.
                RangeBucket bucket = bucketizer.Buckets[i];
                countCol[i, 0].Value = bucket.values.Count;
                double averageValue = 0;
                if (bucket.values.Count > 0)
                {
                    averageValue = bucket.values.Average();
                }
                avgCol[i, 0].Value = averageValue;
            }

            // The chart title names the field and the report period in short date format.
            string chartTitle = string.Format("{0} vs. %Gain ({1} to {2})", warehouseColumn, dateFrom.ToShortDateString(), dateTo.ToShortDateString());
            ApplyBucketChart(bucketWorksheet, bd.ChartStyle, chartTitle, bd.ColorRules);
        }

        /// <summary>
        /// Groups '% Chg' values by the text in the field column and writes one row per group,
        /// sorted by average descending. Example: Tech with 2 and 4 (average 3) and Energy with −1
        /// give Tech, then Energy.
        /// </summary>
        private void calculateGroupBuckets(string warehouseColumn, IWorksheet appliedDataWorksheet, IWorksheet bucketWorksheet, DateTime dateFrom, DateTime dateTo)
        {
            // Named-range driven group calculation - works with the GroupSheet Template
            IRange groupCol = ExcelReportsHelper.GetColDataRange(appliedDataWorksheet, warehouseColumn);
            IRange percentGainsCol = ExcelReportsHelper.GetColDataRange(appliedDataWorksheet, "% Chg");

            if (groupCol == null || percentGainsCol == null)
            {
                Log.Debug("Template missing column '{Column}' or '% Chg' for group bucket calculation", warehouseColumn);
                return;
            }

            // Collect data grouped by group name
            Dictionary<string, List<double>> groupedValues = new Dictionary<string, List<double>>(StringComparer.OrdinalIgnoreCase);
            // Blank groups and 'Not Available' are skipped. Keys ignore case, so the first
            // spelling seen becomes the group name shown.
            for (int r = 0; r < percentGainsCol.RowCount; r++)
            {
                string group = groupCol[r, 0].Text?.Trim();
                if (string.IsNullOrEmpty(group) || string.Compare(group, "Not Available", StringComparison.OrdinalIgnoreCase) == 0)
                    continue;

                if (percentGainsCol[r, 0].ValueType == SpreadsheetGear.ValueType.Number)
                {
                    double val = Convert.ToDouble(percentGainsCol[r, 0].Value);
                    if (!groupedValues.ContainsKey(group))
                        groupedValues[group] = new List<double>();
                    groupedValues[group].Add(val);
                }
            }

            // With no numeric values, the sheet keeps its template rows.
            if (groupedValues.Count == 0) return;

            // Sort by average descending
            var sorted = groupedValues
                .Select(kvp => new { Name = kvp.Key, Count = kvp.Value.Count, Avg = kvp.Value.Average() })
                .OrderByDescending(g => g.Avg)
                .ToList();

            // Name, count and average go into the first three ER_DATA columns;
            // PopulateAnalysisSheet resizes ER_DATA and moves the footer to fit.
            PopulateAnalysisSheet(bucketWorksheet, "GroupSheet Template", sorted.Count, (startRow, startCol, values) =>
            {
                for (int i = 0; i < sorted.Count; i++)
                {
                    int row = startRow + i;
                    values.SetText(row, startCol, sorted[i].Name);
                    values.SetNumber(row, startCol + 1, sorted[i].Count);
                    values.SetNumber(row, startCol + 2, sorted[i].Avg);
                }
            });

            // Remove any inheritedchart shapes from the GroupSheet Template
            while (bucketWorksheet.Shapes.Count > 0)
            {
                // All shapes are deleted, so group sheets end without a chart, and the dashboard
                // step finds no chart to copy from them.
                bucketWorksheet.Shapes[0].Delete();
            }
        }

    }
}
