/*
 * Builds a market dashboard workbook from a template. It loads a warehouse export, converting an
 * HTML source first when one is configured, and filters the rows. It then lays the rows into the
 * Data sheet, adds calculated columns, creates bucket and group analysis sheets, computes summary
 * statistics with a narrative, copies charts onto the Dashboard and saves the result. The
 * template's named ranges (ER_DATA, ER_HEADER_ROW and the ER_SETTING_* cells) are the state the
 * steps share: most steps resize or re-register these names, and later steps look them up again
 * instead of keeping old ranges. The internal static members support an AI round trip: they
 * serialize statistics and distributions, compute headline metrics and post them to a server with
 * one retry, then write the returned narrative and screen definitions back as sheets. The
 * calculation and serialization loops act only on Hidden sheets, and AI screen sheets are created
 * Hidden, so sheet visibility carries meaning throughout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using JalveVel.Core;
using Serilog;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using SpreadsheetGear.Data;

namespace JalveVel.Reports
{
    /// <summary>
    /// Task entry point for the dashboard report. All real work happens in createExcelWorkbook,
    /// which mutates the template workbook passed to the constructor and then saves it.
    /// </summary>
    internal class WarehouseDashboardTask : ExcelTask
    {
        /// <summary>
        /// The template workbook goes to ExcelTask. The sheets and names it contains drive every
        /// later step, because createExcelWorkbook edits this same workbook in place rather than a
        /// copy made here.
        /// </summary>
        internal WarehouseDashboardTask(SpreadsheetGear.IWorkbook templateWorkbook) : base(templateWorkbook)
        {
        }

        protected override string DisplayName => "PELRATRA Warehouse Dashboard";

        /// <summary>
        /// Stores the path returned by the save in ReportFilename. The constant false return value
        /// is handed back to the base class on every run. Any exception from createExcelWorkbook,
        /// such as a missing file or a rejected schema, propagates out of here.
        /// </summary>
        protected override bool DoExcelTask()
        {
            ReportFilename = createExcelWorkbook(templateWorkbook);
            return false;
        }

        /// <summary>
        /// Returns a path in the user reports folder that does not yet exist. The name starts with
        /// the reporting date as yyyyMMdd so files sort by date, and a numeric suffix is added when
        /// that name is taken.
        /// </summary>
        internal static string buildUniqueWarehousePath(DateTime lastDate, string baseName)
        {
            // First candidate has no suffix, e.g. "yyyyMMdd Warehouse Export.xlsx" for a source
            // file named Export.
            string fileName = $"{lastDate:yyyyMMdd} Warehouse {baseName}.xlsx";
            string fullPath = Path.Combine(PathResolver.UserReportsDir, fileName);
            int suffix = 1;
            // Each existing file bumps the suffix: the first collision tries "yyyyMMdd_1 Warehouse
            // Export.xlsx", the next "_2", and so on, until File.Exists reports a free name. The
            // check and the later save are separate steps, so the name is only free at the moment
            // it is checked.
            while (File.Exists(fullPath))
            {
                fileName = $"{lastDate:yyyyMMdd}_{suffix} Warehouse {baseName}.xlsx";
                fullPath = Path.Combine(PathResolver.UserReportsDir, fileName);
                suffix++;
            }
            return fullPath;
        }

        /// <summary>
        /// Runs the whole report in a fixed order. It resolves and optionally converts the source,
        /// validates and filters the table, then fills Data and adds calculated fields. Analysis
        /// sheets are built and calculated next, followed by statistics and the dashboard, and the
        /// save comes last. Each stage re-reads the named ranges the previous stage rewrote, so
        /// reordering stages changes which columns and rows later stages see.
        /// </summary>
        private string createExcelWorkbook(IWorkbook templateWorkbook)
        {
            // Progress values rise through the run: 0, 2, 5, 8 to 13 while filtering, then 15, 40,
            // 45/50 while building sheets, and 60 plus one per calculated analysis sheet.
            ReportProgress(0, "Creating Spreadsheet");

            INames names = templateWorkbook.Names;
            // This name is dereferenced without a null check, so the template must define
            // ER_SETTING_WAREHOUSEFILENAME. The HTML source name below is optional and simply
            // yields a null range when it is absent.
            IRange warehouseFilenameRange = names["ER_SETTING_WAREHOUSEFILENAME"].RefersToRange;

            // HTML source import: optional named range
            IRange warehouseHtmlSourceRange = names["ER_SETTING_WAREHOUSE_HTML_SOURCE"]?.RefersToRange;
            // The HTML path is resolved only when its named range exists. Blank text still passes
            // through ResolveFolderPath, and the IsNullOrWhiteSpace and File.Exists test further
            // down decides whether conversion actually runs.
            string warehouseHtmlSourcePath = warehouseHtmlSourceRange != null
                ? PathResolver.ResolveFolderPath(warehouseHtmlSourceRange.Text?.Trim() ?? "")
                : null;

            // Persist the entered paths to per-template settings. Placeholder values
            // (containing '{') are stored as null.
            try
            {
                // Settings are keyed by the template's file name without extension. A workbook
                // with no FullName produces an empty key, and then nothing is saved.
                string templateName = Path.GetFileNameWithoutExtension(templateWorkbook.FullName ?? "");
                if (!string.IsNullOrWhiteSpace(templateName))
                {
                    var settings = TemplateSettings.ForTemplate(templateName);
                    string xlsxValue = warehouseFilenameRange.Text?.Trim() ?? "";
                    string htmlValue = warehouseHtmlSourceRange?.Text?.Trim() ?? "";
                    // Example: a cell still showing a placeholder such as "{warehouse file}"
                    // stores null, while a real file name is stored as trimmed text. The HTML
                    // value follows the same rule and is an empty string when the named range is
                    // missing.
                    settings.Set("LastWarehouseXlsx", xlsxValue.Contains("{") ? null : xlsxValue);
                    settings.Set("LastWarehouseHtml", htmlValue.Contains("{") ? null : htmlValue);
                    // Settings are saved before any source file is read, so the entered paths are
                    // remembered even when the run fails later. A failure while saving is only
                    // logged and does not stop the report.
                    settings.Save();
                }
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Failed to save template settings at run");
            }

            // Conversion runs only when the HTML source resolves to an existing file. Otherwise
            // the xlsx path already in ER_SETTING_WAREHOUSEFILENAME is used exactly as entered.
            if (!string.IsNullOrWhiteSpace(warehouseHtmlSourcePath) && File.Exists(warehouseHtmlSourcePath))
            {
                ReportProgress(2, "Converting PELRATRA HTML source...");

                IWorkbook convertedWorkbook = ExcelReportsHelper.ConvertWarehouseHtmlToWorkbook(warehouseHtmlSourcePath);
                // The date used in the output file name comes from the converted data, so repeated
                // conversions of the same export share a date prefix and are told apart by the
                // suffix from buildUniqueWarehousePath.
                DateTime htmlLastDate = ExcelReportsHelper.GetWarehouseLastDate(convertedWorkbook);
                // GetWarehouseLastDate signals "no date" with DateTime.MinValue. In that case
                // today's date is used, so the file name never carries the year-0001 stamp.
                if (htmlLastDate == DateTime.MinValue) htmlLastDate = DateTime.Now.Date;
                string htmlBaseName = Path.GetFileNameWithoutExtension(warehouseHtmlSourcePath);
                string uniqueOutputPath = buildUniqueWarehousePath(htmlLastDate, htmlBaseName);
                // The converted workbook is written as .xlsx and closed before it is read back
                // below, so HTML and xlsx sources follow the same path from here on.
                convertedWorkbook.SaveAs(uniqueOutputPath, SpreadsheetGear.FileFormat.OpenXMLWorkbook);
                convertedWorkbook.Close();

                // Overwriting the filename cell points the next step at the converted file. The
                // saved report also shows this generated path in the setting cell.
                warehouseFilenameRange.Value = uniqueOutputPath;
            }

            // The displayed Text of the cell is resolved, not its raw Value. A missing file stops
            // the run with FileNotFoundException before the Warehouse or Data sheets are touched.
            string warehouseFilePath = PathResolver.ResolveFolderPath(warehouseFilenameRange.Text);
            if (!File.Exists(warehouseFilePath))
            {
                throw new FileNotFoundException("Warehouse xlsx file not found: " + warehouseFilePath);
            }

            ReportProgress(5, "Reading Warehouse File");

            // The export is loaded into a DataTable, and all the row filtering below works on this
            // table rather than on worksheet cells.
            DataTable warehouseDataTable = ExcelReportsHelper.GetDataTableFromFile(warehouseFilePath);

            // Schema validation: the PELRATRA Archive view must be used. Other formats are
            // missing Last Date and/or Sector, which the dashboard requires.
            var missingRequired = new List<string>();
            // Both columns are checked before throwing, so the message lists every missing one,
            // e.g. "Last Date, Sector" when neither is present.
            if (!warehouseDataTable.Columns.Contains("Last Date")) missingRequired.Add("Last Date");
            if (!warehouseDataTable.Columns.Contains("Sector")) missingRequired.Add("Sector");
            if (missingRequired.Count > 0)
            {
                // Clear any stale ER_SETTING_WAREHOUSE_DATE so the template doesn't
                // carry a previous value when this export is rejected.
                try
                {
                    // Only this date cell is cleared. The Warehouse and Data sheets have not been
                    // written yet, because the copy comes after this check.
                    var dateNamedRange = templateWorkbook.Names["ER_SETTING_WAREHOUSE_DATE"]?.RefersToRange;
                    dateNamedRange?.ClearContents();
                }
                catch (Exception ex)
                {
                    Log.Warning(ex, "Failed to clear ER_SETTING_WAREHOUSE_DATE on invalid export");
                }

                // The message is shown to the user, and the run ends here without saving a report.
                throw new InvalidOperationException(
                    "This warehouse file is missing required column(s): "
                    + string.Join(", ", missingRequired) + ".\n\n"
                    + "It does not look like the PELRATRA Archive view. Please re-export using "
                    + "the PELRATRA Archive view (which includes Last Date, Sector, and the "
                    + "full field set), then run the dashboard again.");
            }

            IWorksheet warehouseSheet = templateWorkbook.Worksheets["Warehouse"];
            // When present, the Warehouse sheet receives the unfiltered table from A1 (column
            // names, then rows). This copy happens before the stale-date, sector and index
            // filters, so it keeps every row the Data sheet will lose.
            if (warehouseSheet != null)
                warehouseSheet.Cells[0, 0].CopyFromDataTable(warehouseDataTable, SetDataFlags.None);

            // Extract the dominant "Last Date" from the data (mode) and publish it to
            // ER_SETTING_WAREHOUSE_DATE on the template.
            DateTime lastDate = DateTime.MinValue;
            // The reporting day is the mode of Last Date, not the latest value. Example: 4,800
            // rows carrying date A and 200 carrying date B make A the reporting day, and the 200 B
            // rows are removed further down.
            if (warehouseDataTable.Columns.Contains("Last Date"))
            {
                // Keys are trimmed text compared ignoring case. Two spellings of the same day
                // count as different keys.
                var counts = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                foreach (DataRow row in warehouseDataTable.Rows)
                {
                    string raw = row["Last Date"]?.ToString()?.Trim();
                    if (string.IsNullOrEmpty(raw)) continue;
                    if (!counts.ContainsKey(raw)) counts[raw] = 0;
                    counts[raw]++;
                }

                // With no non-blank Last Date at all, no mode exists. Then no date is published,
                // no stale-row filtering happens and lastDate stays DateTime.MinValue.
                if (counts.Count > 0)
                {
                    // The key with the highest count wins. OrderByDescending is a stable sort, so
                    // on a tie the key the dictionary enumerates first is taken.
                    var winner = counts.OrderByDescending(kvp => kvp.Value).First();
                    // modeString keeps the exact text of the winning date. The stale-row test
                    // below compares against this text rather than the parsed DateTime.
                    string modeString = winner.Key;
                    // PELRATRA exports dates as US-format M/d/yyyy.
                    bool parsed = DateTime.TryParse(modeString, CultureInfo.GetCultureInfo("en-US"),
                                                    DateTimeStyles.None, out lastDate);

                    ReportProgress(8, "Warehouse date: " + modeString);

                    var dateNamedRange = templateWorkbook.Names["ER_SETTING_WAREHOUSE_DATE"];
                    // The named range gets the parsed DateTime on success and is cleared on
                    // failure, so a date from an earlier run never survives into this report.
                    if (dateNamedRange?.RefersToRange != null)
                    {
                        if (parsed)
                            dateNamedRange.RefersToRange.Value = lastDate;
                        else
                            dateNamedRange.RefersToRange.ClearContents();
                    }

                    if (!parsed)
                        Log.Warning("Could not parse warehouse Last Date '{LastDate}' as a US-format date", modeString);

                    // Exclude symbols that didn't refresh on the day being reported.
                    var staleRows = new List<DataRow>();
                    // A row counts as stale when its Last Date is blank or differs from the mode
                    // text. Rows are collected first and deleted afterwards, so Rows is not
                    // changed while it is being enumerated.
                    foreach (DataRow r in warehouseDataTable.Rows)
                    {
                        string rd = r["Last Date"]?.ToString()?.Trim();
                        if (string.IsNullOrEmpty(rd) || !string.Equals(rd, modeString, StringComparison.OrdinalIgnoreCase))
                            staleRows.Add(r);
                    }

                    if (staleRows.Count > 0)
                    {
                        // AcceptChanges commits the deletions, so the removed rows no longer
                        // appear in Rows for the later filters and for CopyFromDataTable.
                        foreach (var r in staleRows) r.Delete();
                        warehouseDataTable.AcceptChanges();
                        ReportProgress(10, $"Excluded {staleRows.Count} symbols with stale Last Date");
                    }
                }
            }

            // Exclude uncategorized symbols (blank Sector). Index members are handled
            // by a separate rule below (Exch = "Index").
            if (warehouseDataTable.Columns.Contains("Sector"))
            {
                // Same collect-then-delete pattern as the stale-date filter. Rows removed by that
                // filter are already gone from Rows, so they are not counted again here.
                var uncategorized = new List<DataRow>();
                foreach (DataRow r in warehouseDataTable.Rows)
                {
                    // The `as string` cast gives null for DBNull or any non-text value, so such
                    // rows count as uncategorized together with blank and whitespace-only text.
                    if (string.IsNullOrWhiteSpace(r["Sector"] as string))
                        uncategorized.Add(r);
                }
                if (uncategorized.Count > 0)
                {
                    foreach (var r in uncategorized) r.Delete();
                    warehouseDataTable.AcceptChanges();
                    ReportProgress(12, $"Excluded {uncategorized.Count} uncategorized symbols (no Sector)");
                }
            }

            // Rows whose Exch is "Index" (e.g., "S&P 500 Index") are excluded so they
            // don't inflate the market-wide statistics.
            if (warehouseDataTable.Columns.Contains("Exch"))
            {
                // Checked only when the export has an Exch column. Without one, no rows are
                // removed as index instruments.
                var indexRows = new List<DataRow>();
                foreach (DataRow r in warehouseDataTable.Rows)
                {
                    // Only a trimmed Exch value equal to "Index" (ignoring case) matches. A value
                    // that merely contains the word is kept.
                    if (string.Equals((r["Exch"] as string)?.Trim(), "Index", StringComparison.OrdinalIgnoreCase))
                        indexRows.Add(r);
                }
                if (indexRows.Count > 0)
                {
                    foreach (var r in indexRows) r.Delete();
                    warehouseDataTable.AcceptChanges();
                    ReportProgress(13, $"Excluded {indexRows.Count} index instruments (Exch=Index)");
                }
            }

            // From here on the filtered table is what the report uses. Every later statistic,
            // bucket count, group count and AI metric reads the Data sheet's ER_DATA, not the
            // DataTable.
            ReportProgress(15, "Copying Data to Worksheets");

            // When the template has no Data sheet, the layout, calculated fields, parameters and
            // bucket/group calculations are all skipped, and only the Market Stats lookup by name
            // is attempted.
            IWorksheet warehouseDataSheet = templateWorkbook.Worksheets["Data"];

            if (warehouseDataSheet != null)
            {
                // ER_HEADER_ROW and ER_DATA are looked up by name on the Data sheet. Their
                // template sizes define where the header sits and how many leading template
                // columns come before the table.
                IRange names_ER_HEADER_ROW = warehouseDataSheet.Cells["ER_HEADER_ROW"];

                IRange names_ER_DATA = warehouseDataSheet.Cells["ER_DATA"];
                // NumCols is the template width of ER_DATA. Example: with 1 template column and a
                // 40-column table, LastCol = 1 + 40 - 1 = 40, so ER_DATA becomes 40 columns wide.
                int names_ER_DATA_NumCols = names_ER_DATA.ColumnCount;
                // With 3 template columns and the same 40-column table, LastCol = 42. The table
                // starts in template column index 2, and columns 0 and 1 keep their template
                // content.
                int names_ER_DATA_LastCol = names_ER_DATA_NumCols + warehouseDataTable.Columns.Count - 1;
                if (warehouseDataTable.Rows.Count > 0)
                    names_ER_DATA = names_ER_DATA[0, 0, warehouseDataTable.Rows.Count - 1, names_ER_DATA_LastCol - 1];

                // Adjust the ER_DATA/ER_HEADER_ROW to have the right layout
                warehouseDataSheet.Names.Add("ER_DATA", "=" + names_ER_DATA.GetAddress(true, true, ReferenceStyle.A1, true, null));

                // Need to fill down as adding columns to the ER_DATA named range might not get us exactly what we want
                names_ER_HEADER_ROW[0, names_ER_DATA_NumCols - 1, 0, names_ER_DATA_LastCol - 1].FillRight();
                // FillRight copies the content and format of the template's last column across
                // every new column, in both the header row and the first data row. FillDown then
                // copies the widened first data row to every other row, but only when there is
                // more than one row.
                names_ER_DATA[0, names_ER_DATA_NumCols - 1, 0, names_ER_DATA_LastCol - 1].FillRight();
                if (names_ER_DATA.RowCount > 1) names_ER_DATA.FillDown();

                // Set header names
                names_ER_HEADER_ROW[0, names_ER_DATA_NumCols - 1].CopyFromDataTable(warehouseDataTable, SetDataFlags.None);

                // ER_HEADER_ROW is narrowed or widened to exactly the columns ER_DATA spans, so
                // header and data always cover the same columns for the lookups done later.
                IRange header_row_and_data = names_ER_DATA.EntireColumn.Intersect(names_ER_HEADER_ROW);
                warehouseDataSheet.Names.Add("ER_HEADER_ROW", "=" + header_row_and_data.GetAddress(true, true, ReferenceStyle.A1, true, null));

                // Process calculated fields before AutoFilter so the filter range covers any appended columns.
                ProcessCalculatedFields(templateWorkbook, warehouseDataSheet);

                // Re-read header_row + tag ER_SYMBOL_COL after calc fields (columns may have shifted).
                header_row_and_data = warehouseDataSheet.Names["ER_HEADER_ROW"].RefersToRange;
                // ER_SYMBOL_COL is tagged on the re-read header because calculated fields may have
                // widened it. AutoFilter is applied last so its range includes any appended
                // columns.
                tagERSymbolCol(warehouseDataSheet, header_row_and_data);
                header_row_and_data.AutoFilter();
            }

            // Parameters entries are added only when both the Parameters and Data sheets exist.
            IWorksheet parametersSheet = templateWorkbook.Worksheets["Parameters"];
            if (parametersSheet != null && warehouseDataSheet != null)
            {
                // Only add these settings if they are not already defined.
                if (templateWorkbook.Names["ER_DATA_SOURCE_SHEET"] == null)
                {
                    // Each entry is written below the sheet's used range. The row is recomputed
                    // per entry, so the second setting lands below the first instead of
                    // overwriting it.
                    int row_out = parametersSheet.UsedRange.RowCount + 1;
                    parametersSheet.Cells[row_out, 0].Value = "DataSourceSheet";
                    parametersSheet.Cells[row_out, 1].Value = warehouseDataSheet.Name;
                    // Registered as a workbook-level name. GenerateScreenWorksheets,
                    // GetSectoredCountInfo and ComputeTodayMetrics read this cell to find the data
                    // sheet, falling back to "Data".
                    templateWorkbook.Names.Add("ER_DATA_SOURCE_SHEET", "=" + parametersSheet.Cells[row_out, 1].GetAddress(true, true, ReferenceStyle.A1, true, null));
                }

                if (templateWorkbook.Names["ER_SETTING_DATAPROVIDERNAME"] == null)
                {
                    int row_out = parametersSheet.UsedRange.RowCount + 1;
                    parametersSheet.Cells[row_out, 0].Value = "DataProviderName";
                    parametersSheet.Cells[row_out, 1].Value = "PELRATRA";
                    // DataProviderName is only written when the template lacks the name, so a
                    // value set in the template is never replaced.
                    templateWorkbook.Names.Add("ER_SETTING_DATAPROVIDERNAME", "=" + parametersSheet.Cells[row_out, 1].GetAddress(true, true, ReferenceStyle.A1, true, null));
                }
            }

            ReportProgress(40, "Generating Analysis Worksheets");

            IWorksheet bucketDefinitionsSheet = templateWorkbook.Worksheets["Bucket Definitions"];
            IWorksheet bucketSheetTemplate = templateWorkbook.Worksheets["BucketSheet Template"];
            IWorksheet groupSheetTemplate = templateWorkbook.Worksheets["GroupSheet Template"];

            // Collects the group fields that actually produced a sheet. populateGroupLinks later
            // turns this list into hyperlinks on the Dashboard, in the order the groups were
            // created.
            var createdGroupSheetNames = new List<string>();

            // Compute once which fields exist in the data (used by both bucket and group loops).
            var headerFieldNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // The header field set is read after calculated fields were appended, so bucket and
            // group definitions may refer to calculated columns. Matching ignores case.
            if (warehouseDataSheet != null)
            {
                IRange headerRow = warehouseDataSheet.Names["ER_HEADER_ROW"]?.RefersToRange;
                if (headerRow != null)
                    for (int c = 0; c < headerRow.ColumnCount; c++)
                    {
                        string fn = headerRow[0, c].Text?.Trim();
                        if (!string.IsNullOrEmpty(fn)) headerFieldNames.Add(fn);
                    }
            }

            if (bucketDefinitionsSheet != null)
            {
                IRange bdfRange = bucketDefinitionsSheet.Names["ER_DATA"]?.RefersToRange;
                IRange bdHeaderRow = bucketDefinitionsSheet.Names["ER_HEADER_ROW"]?.RefersToRange;
                if (bdfRange != null && bdHeaderRow != null && bucketSheetTemplate != null)
                {
                    // Find Field Name column index dynamically
                    int fieldNameColIdx = -1;
                    // The "Field Name" column is found by header text (ignoring case) rather than
                    // by position, so definition columns can be rearranged. When no such header
                    // exists, no bucket sheets are created.
                    for (int i = 0; i < bdHeaderRow.ColumnCount; i++)
                    {
                        if (string.Compare(bdHeaderRow[0, i].Text?.Trim(), "Field Name", true) == 0)
                        {
                            fieldNameColIdx = i;
                            break;
                        }
                    }

                    if (fieldNameColIdx >= 0)
                    {
                        for (int i = 0; i < bdfRange.RowCount; i++)
                        {
                            string fieldName = bdfRange[i, fieldNameColIdx].Text?.Trim();
                            if (string.IsNullOrEmpty(fieldName)) continue;

                            // Definitions for fields absent from this export are skipped quietly
                            // (Debug log only), so one template can serve exports with different
                            // column sets.
                            if (!headerFieldNames.Contains(fieldName))
                            {
                                Log.Debug("Skipping bucket '{Field}' — not in data", fieldName);
                                continue;
                            }

                            WarehouseReturnsTask.BucketDefinition bucketDef = WarehouseReturnsTask.GetBucketDefinition(templateWorkbook, fieldName);

                            // A RangeStr containing ';' (isEbt) qualifies by itself. Any other
                            // non-empty RangeStr also needs NumBuckets above zero, so a plain
                            // range with zero buckets produces no sheet.
                            bool isEbt = bucketDef.RangeStr != null && bucketDef.RangeStr.Contains(";");
                            if (!string.IsNullOrEmpty(bucketDef.RangeStr) &&
                                (isEbt || bucketDef.NumBuckets > 0))
                            {
                                ReportProgress(45, "Creating bucket sheet: " + fieldName);
                                WarehouseReturnsTask.CreateBucketSheet(templateWorkbook, bucketSheetTemplate, fieldName, bucketDef);
                            }
                        }
                    }
                }

                // Discover and process group fields from Bucket Definitions
                IRange dg = bucketDefinitionsSheet.Names["ER_DATA_GROUPS"]?.RefersToRange;
                // Group fields are listed down the first column of ER_DATA_GROUPS. Blank cells and
                // fields missing from the data are skipped the same way as bucket definitions.
                if (dg != null && groupSheetTemplate != null)
                {
                    for (int i = 0; i < dg.RowCount; i++)
                    {
                        string groupField = dg[i, 0].Text?.Trim();
                        if (string.IsNullOrEmpty(groupField)) continue;

                        if (!headerFieldNames.Contains(groupField))
                        {
                            Log.Debug("Skipping group '{Field}' — not in data", groupField);
                            continue;
                        }

                        ReportProgress(50, "Creating group sheet: " + groupField);
                        WarehouseReturnsTask.CreateGroupSheet(templateWorkbook, groupSheetTemplate, groupField);
                        // The raw field name is recorded. populateGroupLinks maps it to the sheet
                        // name with SanitizeSheetName, the same function used to find sheets
                        // elsewhere.
                        createdGroupSheetNames.Add(groupField);
                    }
                }
            }

            // Make GroupSheet template visible
            if (groupSheetTemplate != null)
                groupSheetTemplate.Visible = SheetVisibility.Visible;

            // Make BucketSheet template visible
            if (bucketSheetTemplate != null)
                bucketSheetTemplate.Visible = SheetVisibility.Visible;

            // Make Bucket Definitions sheet visible
            if (bucketDefinitionsSheet != null)
                bucketDefinitionsSheet.Visible = SheetVisibility.Visible;

            // Make Calculated Field Definitions sheet visible
            IWorksheet calcFieldsSheet = templateWorkbook.Worksheets["Calculated Field Definitions"];
            // Templates and definition sheets are made Visible before the calculation loop below.
            // That loop only processes Hidden sheets, so these sheets are skipped during
            // recalculation.
            if (calcFieldsSheet != null)
                calcFieldsSheet.Visible = SheetVisibility.Visible;

            // Make AI Screen Template sheet visible
            IWorksheet aiScreenTemplateSheet = templateWorkbook.Worksheets["AI Screen Template"];
            if (aiScreenTemplateSheet != null)
                aiScreenTemplateSheet.Visible = SheetVisibility.Visible;

            // Reorder the analysis sheets
            WarehouseReturnsTask.ReorderAnalysisSheets(templateWorkbook, bucketDefinitionsSheet);

            // Calculate all analysis worksheets
            ReportProgress(60, "Calculating Analysis Worksheets");

            IWorksheet warehouseSheetForBuckets = warehouseDataSheet;
            int progressCount = 0;
            // Each Hidden sheet with a non-blank ER_FIELD_NAME is an analysis sheet. The name
            // holds the Data column it summarises.
            foreach (IWorksheet bucketWorksheet in templateWorkbook.Worksheets)
            {
                // Only Hidden sheets are treated as generated analysis sheets.
                if (bucketWorksheet.Visible != SheetVisibility.Hidden) continue;

                // Distribution sheets have ER_FIELD_NAME
                IName fieldNameRange = bucketWorksheet.Names["ER_FIELD_NAME"];
                if (fieldNameRange == null) continue;

                string warehouseColumn = fieldNameRange.RefersToRange?.Text?.Trim();
                if (string.IsNullOrEmpty(warehouseColumn)) continue;
                if (warehouseSheetForBuckets == null) continue;

                // A sheet with a ">= From" column is a bucket sheet. Otherwise a sheet with
                // ER_DATA whose first header cell reads exactly "Group" is a group sheet. Anything
                // else is skipped.
                IRange bucketLowerBoundRange = ExcelReportsHelper.GetColDataRange(bucketWorksheet, ">= From");
                if (bucketLowerBoundRange != null)
                {
                    progressCount++;
                    // Progress advances by one point per calculated sheet, starting from 60.
                    ReportProgress(60 + progressCount, "Calculating " + warehouseColumn + " distribution");
                    calculateBucketCounts(warehouseColumn, warehouseSheetForBuckets, bucketWorksheet);
                }
                else if (bucketWorksheet.Names["ER_DATA"] != null)
                {
                    // Group sheets have ER_DATA
                    IRange natRange = ExcelReportsHelper.GetFirstRangeWithNamePrefix(bucketWorksheet, "ER_HEADER_ROW");
                    if (natRange != null && natRange[0, 0].Text == "Group")
                    {
                        progressCount++;
                        ReportProgress(60 + progressCount, "Calculating " + warehouseColumn + " groups");
                        calculateGroupCounts(warehouseColumn, warehouseSheetForBuckets, bucketWorksheet);
                    }
                }
            }

            // Compute Market Stats from the Data sheet
            IWorksheet warehouseData = templateWorkbook.Worksheets["Data"];
            // Market Stats reads the Data sheet by name again. If it is missing,
            // computeMarketStats returns without writing anything.
            computeMarketStats(templateWorkbook, warehouseData);

            // Copy charts to Dashboard last (after all Market Stats data is written)
            IWorksheet dashboardSheet = templateWorkbook.Worksheets["Dashboard"];
            if (dashboardSheet != null)
            {
                // Charts are copied after computeMarketStats so dashboard copies reflect the final
                // values. The banner and group links follow, and each of them swallows its own
                // failures.
                copyChartsToDashboard(templateWorkbook, dashboardSheet);
                writeAIStatusBanner(templateWorkbook, dashboardSheet);

                populateGroupLinks(dashboardSheet, createdGroupSheetNames);
            }

            // Create Chart Layouts sheet for delivery
            if (lastDate != DateTime.MinValue)
            {
                // Chart Layouts is created only when a Last Date was found and parsed. Without it,
                // AppendChartLayoutEntry later finds no sheet and adds nothing for AI screens.
                IWorksheet chartLayoutsSheet = templateWorkbook.Worksheets.Add();
                chartLayoutsSheet.Name = "Chart Layouts";
                chartLayoutsSheet.Cells[0, 0].Value = "Range";
                chartLayoutsSheet.Cells[0, 1].Value = "Comment";
                chartLayoutsSheet.Cells[0, 2].Value = "AreaScripts";
                chartLayoutsSheet.Cells[0, 3].Value = "AreaSizes";
                chartLayoutsSheet.Cells[0, 4].Value = "DataCycle";
                chartLayoutsSheet.Cells[0, 0, 0, 4].Font.Bold = true;

                // Entries go through IValues SetText, so a value like "'Data'!ER_DATA" is stored
                // as plain text rather than being interpreted as a formula or reference.
                var chartLayoutsAdv = (IValues)chartLayoutsSheet;
                int clRow = 1;

                string defaultAreaScripts = GetDefaultChartLayoutAreaScripts(templateWorkbook);

                if (templateWorkbook.Worksheets["Data"] != null)
                {
                    // The Data sheet entry is always row 1 when Data exists.
                    // AppendChartLayoutEntry later copies the AreaScripts of the first row whose
                    // AreaScripts cell is not blank.
                    chartLayoutsAdv.SetText(clRow, 0, "'Data'!ER_DATA");
                    chartLayoutsAdv.SetText(clRow, 1, "Data");
                    chartLayoutsAdv.SetText(clRow, 2, defaultAreaScripts);
                    chartLayoutsAdv.SetText(clRow, 3, "1");
                    clRow++;
                }

                // Every sheet that defines ER_DATA_DETAIL gets a row, in workbook order after the
                // reordering above. All rows use the same default AreaScripts and "1" in
                // AreaSizes.
                foreach (IWorksheet ws in templateWorkbook.Worksheets)
                {
                    if (ws.Names["ER_DATA_DETAIL"] != null)
                    {
                        chartLayoutsAdv.SetText(clRow, 0, "'" + ws.Name + "'!ER_DATA_DETAIL");
                        chartLayoutsAdv.SetText(clRow, 1, ws.Name);
                        chartLayoutsAdv.SetText(clRow, 2, defaultAreaScripts);
                        chartLayoutsAdv.SetText(clRow, 3, "1");
                        clRow++;
                    }
                }

                chartLayoutsSheet.UsedRange.Columns.AutoFit();
            }

            ((dashboardSheet ?? templateWorkbook.Worksheets[0])).Select();
            // The Dashboard, or the first sheet when there is none, is selected so the saved file
            // opens on it. The return value is the saved report's file name.
            return ExcelReportsHelper.SaveExcelReport(templateWorkbook);
        }

        /// <summary>
        /// Fills the Market Stats sheet. For each field listed in its ER_DATA, it collects that
        /// Data column's numeric values, computes summary statistics and writes them to whichever
        /// statistic columns the sheet's header defines. Price-change fields are also collected for
        /// the text narrative.
        /// </summary>
        private void computeMarketStats(IWorkbook workbook, IWorksheet dataSheet)
        {
            IWorksheet statsSheet = workbook.Worksheets["Market Stats"];
            // Returns quietly when either sheet is missing, leaving the template's Market Stats
            // values as they were.
            if (statsSheet == null || dataSheet == null) return;

            // The field list and the statistic columns share one range. Each row names a field in
            // the "Field" column, and the statistics are written into the same row.
            IRange fieldCol = statsSheet.Names["ER_DATA"]?.RefersToRange;
            IRange statsHeaderRow = statsSheet.Names["ER_HEADER_ROW"]?.RefersToRange;
            if (fieldCol == null || statsHeaderRow == null) return;

            // Build column name -> index lookup for Market Stats output columns
            var statsCol = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            for (int c = 0; c < statsHeaderRow.ColumnCount; c++)
            {
                string h = statsHeaderRow[0, c].Text?.Trim();
                if (!string.IsNullOrEmpty(h)) statsCol[h] = c;
            }
            // Each index is the offset of a header within ER_HEADER_ROW, or -1 when the header is
            // absent. A -1 statistic is simply not written, so templates can drop columns freely.
            int colField  = statsCol.GetValueOrDefault("Field",    -1);
            int colMedian = statsCol.GetValueOrDefault("Median",   -1);
            int colMean   = statsCol.GetValueOrDefault("Mean",     -1);
            int colPctPos = statsCol.GetValueOrDefault("% Positive",-1);
            int colPctNeg = statsCol.GetValueOrDefault("% Negative",-1);
            int colNeutral= statsCol.GetValueOrDefault("% Neutral",-1);
            int colSkew   = statsCol.GetValueOrDefault("Skew",     -1);
            int colIQR    = statsCol.GetValueOrDefault("IQR",      -1);
            int colStd    = statsCol.GetValueOrDefault("Std Dev",  -1);
            int colMin    = statsCol.GetValueOrDefault("Min",      -1);
            int colMax    = statsCol.GetValueOrDefault("Max",      -1);
            int colQ1     = statsCol.GetValueOrDefault("Q1",       -1);
            int colQ3     = statsCol.GetValueOrDefault("Q3",       -1);
            int colP10    = statsCol.GetValueOrDefault("P10",      -1);
            int colP90    = statsCol.GetValueOrDefault("P90",      -1);
            int colCount  = statsCol.GetValueOrDefault("Count",    -1);

            // Without a "Field" header no row can be matched to a Data column, so nothing is
            // computed.
            if (colField < 0) return; // ER_DATA lacks a "Field" column

            // Build column name -> index lookup from the Data sheet header
            IRange dataRange = dataSheet.Names["ER_DATA"]?.RefersToRange;
            IRange dataHeaderRow = dataSheet.Names["ER_HEADER_ROW"]?.RefersToRange;
            if (dataRange == null || dataHeaderRow == null) return;
            var hdrLookup = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            for (int c = 0; c < dataHeaderRow.ColumnCount; c++)
            {
                string h = dataHeaderRow[0, c].Text?.Trim();
                // When the Data header repeats a name, the first (leftmost) column wins.
                if (!string.IsNullOrEmpty(h) && !hdrLookup.ContainsKey(h)) hdrLookup[h] = c;
            }

            var statsSheetValues = (IValues)statsSheet;
            // Writes go to ER_DATA's top-left corner plus the header offset. This assumes
            // ER_HEADER_ROW starts in the same column as ER_DATA.
            int writeRow = fieldCol.Row;
            int writeCol = fieldCol.Column;

            // Collected for narrative: price-change field stats
            var priceChangeStats = new List<PriceChangeStat>();

            // Row i of ER_DATA receives the statistics for the field named in row i. Rows with a
            // blank field, or a field missing from Data, are left untouched.
            for (int i = 0; i < fieldCol.RowCount; i++)
            {
                string fieldName = fieldCol[i, colField].Text?.Trim();
                if (string.IsNullOrEmpty(fieldName)) continue;

                // Fields whose names contain the "vs." benchmark suffix hold ratios where 1.0
                // means matching the market. These are shifted below so that 0 means matching the
                // market.
                bool isVsMarket = fieldName.Contains("vs. S&P 500");

                // Look up exact field name in Data sheet columns
                if (!hdrLookup.TryGetValue(fieldName, out int dataColIdx)) continue;

                // Collect raw values from Data sheet
                var values = new List<double>();
                for (int j = 0; j < dataRange.RowCount; j++)
                {
                    SpreadsheetGear.IRange cell = dataRange[j, dataColIdx];
                    // Only numeric cells count. Text, blanks and error values are skipped, and NaN
                    // or infinite values are dropped as well.
                    if (cell.ValueType == SpreadsheetGear.ValueType.Number)
                    {
                        double val = Convert.ToDouble(cell.Value);
                        if (double.IsNaN(val) || double.IsInfinity(val)) continue;
                        // Relative-to-market ratios (1.0 = market) are converted to a simple % change.
                        if (isVsMarket) val -= 1;
                        values.Add(val);
                    }
                }
                // A field with no numeric values leaves its row untouched and is not added to the
                // narrative list.
                if (values.Count == 0) continue;

                // One ascending sort serves the median, quartiles, percentiles, Min and Max, all
                // of which are read by index from the sorted list.
                values.Sort();
                int count = values.Count;

                // Median
                double median = count % 2 == 1
                    ? values[count / 2]
                    : (values[count / 2 - 1] + values[count / 2]) / 2.0;

                // Mean
                double mean = values.Average();

                // Percent Positive / Negative / Neutral
                double pctPositive = (double)values.Count(v => v > 0) / count;
                // The shares are fractions between 0 and 1, not percentages. Together with the
                // neutral share they add up to 1, e.g. 60 up, 30 down and 10 flat out of 100 give
                // 0.6, 0.3 and 0.1.
                double pctNegative = (double)values.Count(v => v < 0) / count;
                double pctNeutral  = (double)values.Count(v => v == 0) / count;

                // Quartiles
                double q1 = values[count / 4];
                // Quartiles are taken by index without interpolation. Example with count 10: q1 =
                // values[2] and q3 = values[7], since 3 × 10 / 4 = 7 in integer division.
                double q3 = values[3 * count / 4];
                double iqr = q3 - q1;

                // Standard deviation and Skewness
                double stddev = Math.Sqrt(values.Sum(v => (v - mean) * (v - mean)) / (count - 1));
                // stddev above uses the sample (n − 1) divisor. Skewness stays 0 unless there are
                // at least three values and a non-zero spread. Otherwise it is n / ((n − 1)(n −
                // 2)) times the sum of cubed z-scores, the same form as Excel's SKEW.
                double skewness = 0;
                if (count > 2 && stddev > 0)
                {
                    double sumCube = values.Sum(v => Math.Pow((v - mean) / stddev, 3.0));
                    skewness = ((double)count / ((count - 1) * (count - 2))) * sumCube;
                }

                // Write stats (using column indices from the header-row lookup)
                int row = writeRow + i;
                // Each statistic is written only when its column exists. IValues.SetNumber writes
                // the raw number, and any cell format comes from the template.
                if (colMedian >= 0)  statsSheetValues.SetNumber(row, writeCol + colMedian,  median);
                if (colMean   >= 0)  statsSheetValues.SetNumber(row, writeCol + colMean,    mean);
                if (colPctPos >= 0)  statsSheetValues.SetNumber(row, writeCol + colPctPos,  pctPositive);
                if (colPctNeg >= 0)  statsSheetValues.SetNumber(row, writeCol + colPctNeg,  pctNegative);
                if (colNeutral>= 0)  statsSheetValues.SetNumber(row, writeCol + colNeutral, pctNeutral);
                // Only the written Skew is rounded to two decimals. The narrative list below
                // receives the unrounded value.
                if (colSkew   >= 0)  statsSheetValues.SetNumber(row, writeCol + colSkew,    Math.Round(skewness, 2));
                if (colIQR    >= 0)  statsSheetValues.SetNumber(row, writeCol + colIQR,     iqr);
                if (colStd    >= 0)  statsSheetValues.SetNumber(row, writeCol + colStd,     stddev);
                if (colMin    >= 0)  statsSheetValues.SetNumber(row, writeCol + colMin,     values[0]);
                if (colMax    >= 0)  statsSheetValues.SetNumber(row, writeCol + colMax,     values[count - 1]);
                if (colQ1     >= 0)  statsSheetValues.SetNumber(row, writeCol + colQ1,      q1);
                if (colQ3     >= 0)  statsSheetValues.SetNumber(row, writeCol + colQ3,      q3);
                // Percentiles are also index-based. With count 10, P10 = values[1] and P90 =
                // values[9]. With count 25, P10 = values[2] and P90 = values[22].
                if (colP10    >= 0)  statsSheetValues.SetNumber(row, writeCol + colP10,     values[(int)(count * 0.10)]);
                if (colP90    >= 0)  statsSheetValues.SetNumber(row, writeCol + colP90,     values[(int)(count * 0.90)]);
                if (colCount  >= 0)  statsSheetValues.SetNumber(row, writeCol + colCount,   count);

                // Collect price-change stats for narrative
                if (fieldName.StartsWith("% Pr Ch", StringComparison.OrdinalIgnoreCase))
                {
                    // Fields whose names start with "% Pr Ch" feed the narrative. They are added
                    // in Market Stats row order, which the narrative treats as shortest to longest
                    // timeframe.
                    priceChangeStats.Add(new PriceChangeStat
                    {
                        FieldName   = fieldName,
                        Median      = median,
                        Mean        = mean,
                        PctPositive = pctPositive,
                        PctNegative = pctNegative,
                        Q1          = q1,
                        Q3          = q3,
                        P10         = values[(int)(count * 0.10)],
                        P90         = values[(int)(count * 0.90)],
                        Skew        = skewness,
                        StdDev      = stddev,
                    });
                }
            }

            // Generate the market analysis narrative
            var analysisNamedRange = statsSheet.Names["ER_MARKET_ANALYSIS"];
            // The narrative is written only when ER_MARKET_ANALYSIS exists and at least one
            // price-change field produced statistics. Otherwise any text already in the cell
            // remains.
            if (analysisNamedRange?.RefersToRange != null && priceChangeStats.Count > 0)
            {
                string narrative = generateMarketNarrative(priceChangeStats);
                analysisNamedRange.RefersToRange.Value = narrative;
                analysisNamedRange.RefersToRange.WrapText = true;
            }
        }

        /// <summary>
        /// Holds one price-change field's statistics, all as fractions. The computed properties
        /// turn them into wording for the narrative.
        /// </summary>
        private struct PriceChangeStat
        {
            public string FieldName;
            public double Median, Mean, PctPositive, PctNegative;
            public double Q1, Q3, P10, P90;
            public double Skew, StdDev;

            /// <summary>
            /// Example: "% Pr Ch 5-Dy" becomes "5-day" and "% Pr Ch 3-Mo" becomes "3-month". A name
            /// with no matching token keeps its remaining text unchanged.
            /// </summary>
            public string Period => FieldName.Replace("% Pr Ch ", "").Replace("1-Dy", "1-day")
                .Replace("5-Dy", "5-day").Replace("10-Dy", "10-day").Replace("15-Dy", "15-day")
                .Replace("21-Dy", "21-day").Replace("3-Mo", "3-month").Replace("6-Mo", "6-month");

            /// <summary>
            /// Thresholds apply to the share of advancing stocks. 0.70 gives "strongly bullish",
            /// 0.60 "moderately bullish", 0.50 "neutral", 0.40 "moderately bearish", and anything
            /// below 0.35 "strongly bearish".
            /// </summary>
            public string MomentumLabel => PctPositive switch
            {
                >= 0.65 => "strongly bullish",
                >= 0.55 => "moderately bullish",
                >= 0.45 => "neutral",
                >= 0.35 => "moderately bearish",
                _ => "strongly bearish"
            };

            public string BiasLabel
            {
                get
                {
                    // The two tails are compared relative to the larger one. Example: P90 = 0.08
                    // and P10 = -0.04 give 0.04 / 0.08 = 0.5, which is above 0.15, so the label is
                    // "bullish bias". P90 = 0.05 with P10 = -0.05 gives 0, "roughly balanced".
                    double tailWidth = P90 + P10;
                    double scale = Math.Max(Math.Abs(P90), Math.Abs(P10));
                    // When both tails are exactly zero the ratio would divide by zero, so
                    // "balanced" is returned directly.
                    if (scale == 0) return "balanced";
                    double ratio = tailWidth / scale;
                    return ratio > 0.15 ? "bullish bias" : ratio < -0.15 ? "bearish bias" : "roughly balanced";
                }
            }
        }

        /// <summary>
        /// Builds the plain-text narrative in three parts: an overall verdict comparing the first
        /// and last timeframes, one paragraph per timeframe, and a breadth verdict when there are
        /// at least three timeframes.
        /// </summary>
        private string generateMarketNarrative(List<PriceChangeStat> stats)
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine("MARKET ANALYSIS");
            sb.AppendLine();

            // Compare the first (shortest) and last (longest) timeframes
            var shortTerm = stats.FirstOrDefault();
            // First and last follow Market Stats row order. The caller only invokes this with a
            // non-empty list, so the default struct from FirstOrDefault is never used.
            var longTerm = stats.LastOrDefault();

            // Compares the advancing shares of the two ends. Example: 0.62 short-term with 0.40
            // long-term reads as a recovery. Values between 0.45 and 0.55 on either end fall
            // through to "mixed signals".
            if (shortTerm.PctPositive > 0.55 && longTerm.PctPositive < 0.45)
                sb.AppendLine("The market is showing a short-term recovery from a longer-term decline.");
            else if (shortTerm.PctPositive < 0.45 && longTerm.PctPositive > 0.55)
                sb.AppendLine("The market is weakening in the short term despite longer-term strength.");
            else if (shortTerm.PctPositive > 0.55 && longTerm.PctPositive > 0.55)
                sb.AppendLine("The market is broadly bullish across all timeframes.");
            else if (shortTerm.PctPositive < 0.45 && longTerm.PctPositive < 0.45)
                sb.AppendLine("The market is broadly bearish across all timeframes.");
            else
                sb.AppendLine("The market shows mixed signals across timeframes.");

            sb.AppendLine();

            // Per-timeframe detail
            foreach (var s in stats)
            {
                string posPct = $"{s.PctPositive * 100:0}%";
                string medPct = $"{s.Median * 100:0.0}%";
                // Despite its name, iqrPct holds the P90 − P10 spread, not Q3 − Q1. Example: P90
                // 0.12 and P10 -0.08 give "20%".
                string iqrPct = $"{(s.P90 - s.P10) * 100:0}%";

                sb.Append($"{s.Period}: {s.MomentumLabel} ({posPct} advancing, median {medPct}). ");
                sb.Append($"Distribution is {s.BiasLabel} ");
                sb.Append($"with {iqrPct} spread between P10 and P90.");

                // StdDev is a fraction, so 0.3 means 30 percentage points of dispersion and 0.05
                // means 5. Values between the two thresholds add no remark.
                if (s.StdDev > 0.3)
                    sb.Append($" High dispersion — significant divergence between winners and losers.");
                else if (s.StdDev < 0.05)
                    sb.Append($" Tight distribution — stocks moving in lockstep.");

                sb.AppendLine();
                sb.AppendLine();
            }

            // Breadth narrative (more/fewer participation)
            sb.AppendLine();
            if (stats.Count >= 3)
            {
                // Breadth compares the average advancing share of the first two timeframes with
                // that of the last two. Example: 0.60 versus 0.45 differs by more than 0.1, so
                // breadth is "improving".
                double shortPos = stats.Take(2).Average(s => s.PctPositive);
                double longPos = stats.Skip(stats.Count - 2).Average(s => s.PctPositive);
                if (shortPos - longPos > 0.1)
                    sb.AppendLine("Breadth is improving — more stocks participating in recent moves than in the longer-term view. This suggests strengthening market internals.");
                else if (longPos - shortPos > 0.1)
                    sb.AppendLine("Breadth is deteriorating — fewer stocks participating in recent moves despite longer-term gains. Watch for potential market weakness.");
                else
                    sb.AppendLine("Breadth is stable across timeframes.");
            }

            return sb.ToString();
        }

        // ------------------------------------------------------------------
        // AI Market Analysis Integration
        // ------------------------------------------------------------------

        internal class AIAnalysisRequest
        {
            /// <summary>
            /// The date text sent with the request. It is null unless the caller sets it.
            /// </summary>
            public string WarehouseDate { get; set; } = null;
            /// <summary>
            /// Serialized Market Stats text from SerializeMarketStats. RequestAIAnalysis refuses to
            /// send anything when this is blank.
            /// </summary>
            public string MarketStats { get; set; } = null;
            /// <summary>
            /// Filled by SerializeDistributions and keyed by field name. The values are multi-line
            /// "label: count" text.
            /// </summary>
            public Dictionary<string, string> BucketDistributions { get; set; } = new();
            /// <summary>
            /// Filled by SerializeDistributions. Each value starts with a "# Columns:" line
            /// followed by one line per group.
            /// </summary>
            public Dictionary<string, string> GroupBreakdowns { get; set; } = new();

            // Headline metrics computed by ComputeTodayMetrics; may be null.
            public Dictionary<string, double> TodayMetrics { get; set; } = null;

            // When true, the server bypasses its own cache for this request.
            public bool BypassCache { get; set; } = false;

            // When true, the request is routed to the full-tier endpoint.
            public bool FullTier { get; set; } = false;
        }

        /// <summary>
        /// Narrative is prose for PopulateAIAnalysisSheet. ScreensJson is the raw JSON of the
        /// "screens" property for GenerateScreenWorksheets. Either may be null when the response
        /// omits it.
        /// </summary>
        internal struct AIAnalysisResult
        {
            public string Narrative;
            public string ScreensJson;
        }

        /// <summary>
        /// Returns null without any network call when there is no request or no Market Stats text.
        /// Otherwise it makes at most two attempts and returns the first result that is not null.
        /// </summary>
        internal static AIAnalysisResult? RequestAIAnalysis(AIAnalysisRequest req)
        {
            if (req == null || string.IsNullOrWhiteSpace(req.MarketStats))
                return null;

            // One retry on transient failures (timeout, 5xx, connection errors);
            // permanent failures return without retry. The full tier is never
            // retried because a single attempt can already take several minutes.
            var (first, firstTransient) = TryRequestAIAnalysis(req, attempt: 1);
            // A result is returned even when Narrative or ScreensJson is null, because only failed
            // calls produce a null result.
            if (first != null) return first;
            // A permanent failure (4xx status, an error in the body, or an unexpected exception)
            // ends here without a retry.
            if (!firstTransient) return null;

            // A full-tier request is never retried: a transient failure there returns null at
            // once.
            if (req.FullTier)
            {
                Log.Information("AI market analysis (full tier) transient failure — NOT retrying; check the server MarketAnalysisFull log for the completed response");
                return null;
            }

            Log.Information("AI market analysis retrying after transient failure — server-side cache should hold the completed response");
            // The pause blocks the calling thread for two seconds, and the request itself also
            // blocks synchronously.
            System.Threading.Thread.Sleep(2000);

            // The retry sends the same data with BypassCache forced to false, so the server may
            // answer from a result it cached during the first attempt. Only the outcome of this
            // attempt is returned, and whether it was transient is ignored.
            var (second, _) = TryRequestAIAnalysis(
                new AIAnalysisRequest
                {
                    WarehouseDate = req.WarehouseDate,
                    MarketStats = req.MarketStats,
                    BucketDistributions = req.BucketDistributions,
                    GroupBreakdowns = req.GroupBreakdowns,
                    TodayMetrics = req.TodayMetrics,
                    BypassCache = false,
                    FullTier = req.FullTier
                },
                attempt: 2);
            return second;
        }

        /// <summary>
        /// Makes one HTTP attempt and returns the result, or null together with a flag saying
        /// whether the failure is worth retrying. Timeouts, connection errors and 5xx responses are
        /// transient. Other status codes, an "error" property in the body and any other exception
        /// are permanent.
        /// </summary>
        private static (AIAnalysisResult? Result, bool IsTransient) TryRequestAIAnalysis(AIAnalysisRequest req, int attempt)
        {
            try
            {
                var url = DataUpdateStatusManager.baseAddress;
                // The payload carries the machine and licensing identity fields plus the request
                // data. FullTier is not part of it: it only chooses the endpoint below.
                var payload = System.Text.Json.JsonSerializer.Serialize(
                    new
                    {
                        Sid = Licensing.Licenser.MachineSid ?? "Unknown",
                        En = Licensing.Licenser.TextLicensedTo,
                        Un = Licensing.Licenser.TextUsername,
                        req.WarehouseDate,
                        req.MarketStats,
                        req.BucketDistributions,
                        req.GroupBreakdowns,
                        req.TodayMetrics,
                        req.BypassCache
                    });

                // The serialized payload passes through E.EW before sending.
                string rawJson = E.EW(payload);

                // A new client is created and disposed on every attempt. The base address comes
                // from DataUpdateStatusManager.baseAddress.
                using var client = new System.Net.Http.HttpClient();
                client.BaseAddress = new Uri(url);
                // The server holds the connection until the analysis completes.
                client.Timeout = TimeSpan.FromSeconds(360);

                // Full tier uses a separate endpoint.
                string endpoint = req.FullTier
                    ? "api/marketanalysis/analyze/full"
                    : "api/marketanalysis/analyze";

                // The body is the E.EW result wrapped in double quotes, with no further escaping,
                // and sent as application/json.
                using var content = new System.Net.Http.StringContent(
                    "\"" + rawJson + "\"", System.Text.Encoding.UTF8, "application/json");
                // The async call is blocked on synchronously, so the caller waits up to the
                // 360-second timeout.
                var response = client.PostAsync(endpoint, content).GetAwaiter().GetResult();

                if (!response.IsSuccessStatusCode)
                {
                    Log.Warning("AI market analysis API returned {StatusCode} (attempt {Attempt})",
                        (int)response.StatusCode, attempt);
                    // Example: 503 counts as transient and 404 as permanent.
                    bool transient = (int)response.StatusCode >= 500;
                    return (null, transient);
                }

                string responseBody = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                using var doc = System.Text.Json.JsonDocument.Parse(responseBody);
                // A body that is not valid JSON makes Parse throw. The general catch below treats
                // that as permanent.
                var root = doc.RootElement;

                // Errors reported in the response body are treated as permanent — no retry.
                if (root.TryGetProperty("error", out var err))
                {
                    // An "error" property counts as a permanent failure even though the HTTP
                    // status was successful.
                    Log.Warning("AI market analysis API error (attempt {Attempt}): {Error}",
                        attempt, err.GetString());
                    return (null, false);
                }

                string narrative = root.TryGetProperty("narrative", out var n)
                    ? n.GetString()
                    : null;

                // screens is kept as raw JSON text, whatever its shape. GenerateScreenWorksheets
                // later accepts either an object with a "screens" property or a plain array.
                string screensJson = root.TryGetProperty("screens", out var s)
                    ? s.GetRawText()
                    : null;

                // On success the transient flag is irrelevant and is set to false.
                return (new AIAnalysisResult { Narrative = narrative, ScreensJson = screensJson }, false);
            }
            catch (System.Threading.Tasks.TaskCanceledException ex)
            {
                // HttpClient reports its own timeout as TaskCanceledException, so a request that
                // runs past 360 seconds takes this branch and counts as transient.
                Log.Warning(ex, "AI market analysis request timed out (attempt {Attempt})", attempt);
                return (null, true);
            }
            catch (System.Net.Http.HttpRequestException ex)
            {
                // Connection-level failures such as DNS or socket errors surface as
                // HttpRequestException and count as transient.
                Log.Warning(ex, "AI market analysis HTTP request failed (attempt {Attempt})", attempt);
                return (null, true);
            }
            catch (Exception ex)
            {
                // Any other exception, including a JSON parse failure, is treated as permanent.
                Log.Warning(ex, "AI market analysis request failed (attempt {Attempt})", attempt);
                return (null, false);
            }
        }

        /// <summary>
        /// Writes the narrative, with Markdown stripped, into the AI Analysis sheet. It does
        /// nothing when the sheet is missing or the narrative is blank, and it only logs when the
        /// paragraph name is missing.
        /// </summary>
        internal static void PopulateAIAnalysisSheet(IWorkbook workbook, string narrative)
        {
            IWorksheet sheet = workbook.Worksheets["AI Analysis"];
            if (sheet == null || string.IsNullOrWhiteSpace(narrative))
                return;

            IName paragraphRange = sheet.Names["ER_AI_ANALYSIS_PARAGRAPH"];
            if (paragraphRange?.RefersToRange == null)
            {
                Log.Warning("AI Analysis: ER_AI_ANALYSIS_PARAGRAPH named range not found");
                return;
            }

            // Write to the first cell of the merge area only so only one
            // copy of the prose lands on the sheet.
            var cell = paragraphRange.RefersToRange.MergeArea;
            // Markdown is stripped because the cell shows plain text. Headings, bold and bullet
            // markers would otherwise appear literally.
            string cleanText = stripMarkdown(narrative);
            cell[0, 0].Value = cleanText;
        }

        /// <summary>
        /// Rebuilds the AI Analysis list of screens. Each sheet whose name starts with "AI- " gets
        /// a row with a hyperlink and, when a Description column exists, its description. The rows
        /// are resized to fit, and ER_DATA is re-registered to cover exactly those rows.
        /// </summary>
        internal static void AddScreenHyperlinks(IWorkbook workbook)
        {
            IWorksheet analysisSheet = workbook.Worksheets["AI Analysis"];
            if (analysisSheet == null)
            {
                Log.Warning("AddScreenHyperlinks: AI Analysis sheet not found");
                return;
            }

            IName headerRowName = analysisSheet.Names["ER_HEADER_ROW"];
            IName dataName = analysisSheet.Names["ER_DATA"];
            if (headerRowName?.RefersToRange == null || dataName?.RefersToRange == null)
            {
                Log.Warning("AddScreenHyperlinks: ER_HEADER_ROW or ER_DATA not found on AI Analysis sheet");
                return;
            }

            IRange headerRange = headerRowName.RefersToRange;
            IRange dataRange = dataName.RefersToRange;

            int nameColIndex = -1;
            int descColIndex = -1;
            // Column positions are found by header text, ignoring case. A missing "Name" column
            // aborts, while a missing "Description" column only skips descriptions.
            for (int c = 0; c < headerRange.ColumnCount; c++)
            {
                string colName = headerRange[0, c].Text?.Trim();
                if (string.Compare(colName, "Name", true) == 0) nameColIndex = c;
                else if (string.Compare(colName, "Description", true) == 0) descColIndex = c;
            }

            if (nameColIndex < 0)
            {
                Log.Warning("AddScreenHyperlinks: 'Name' column not found in ER_HEADER_ROW");
                return;
            }

            // Collect all AI screen sheets
            var screenSheets = new List<IWorksheet>();
            for (int i = 0; i < workbook.Worksheets.Count; i++)
            {
                IWorksheet ws = workbook.Worksheets[i];
                // Screens are listed in workbook order. The prefix test is case-sensitive and
                // includes the trailing space.
                if (ws.Name.StartsWith("AI- "))
                    screenSheets.Add(ws);
            }

            int screenCount = screenSheets.Count;
            int existingRows = dataRange.RowCount;
            int dataFirstRow = dataRange.Row;
            int dataFirstCol = dataRange.Column;
            int numCols = dataRange.ColumnCount;

            // Clear existing data rows
            dataRange.ClearContents();

            // The old rows are already cleared at this point, so zero screens leaves an empty list
            // and the old ER_DATA size.
            if (screenCount == 0)
            {
                Log.Information("AddScreenHyperlinks: no AI screen sheets found");
                return;
            }

            // Insert additional rows if needed
            int rowsNeeded = Math.Max(0, screenCount - existingRows);
            // Rows are only ever added, never removed. Example: 2 existing rows and 5 screens
            // insert 3 whole rows directly below the list, each given the first data row's
            // formats.
            if (rowsNeeded > 0)
            {
                int insertAt = dataFirstRow + existingRows;
                // Whole rows are inserted, so anything else in those rows across the sheet shifts
                // down with them.
                analysisSheet.Cells[insertAt, 0, insertAt + rowsNeeded - 1, 0].EntireRow.Insert();

                IRange formatSourceRow = analysisSheet.Cells[dataFirstRow, dataFirstCol, dataFirstRow, dataFirstCol + numCols - 1];
                for (int r = 0; r < rowsNeeded; r++)
                {
                    formatSourceRow.Copy(analysisSheet.Cells[insertAt + r, dataFirstCol], PasteType.Formats, PasteOperation.None, false, false);
                }
            }

            // Populate each screen row
            for (int i = 0; i < screenCount; i++)
            {
                IWorksheet screenSheet = screenSheets[i];
                // Screen i goes in row i of the list. When there are fewer screens than existing
                // rows, the trailing rows stay cleared.
                int rowIdx = dataFirstRow + i;
                // Strip "AI- " prefix for display name so the link text is clean
                string screenName = screenSheet.Name.StartsWith("AI- ")
                    ? screenSheet.Name.Substring(4)
                    : screenSheet.Name;

                // Hyperlink to A1 of the screen sheet
                string internalRef = "'" + screenSheet.Name + "'!A1";

                IRange nameCell = analysisSheet.Cells[rowIdx, dataFirstCol + nameColIndex];
                // The link targets A1 of the screen sheet. The displayed text is the sheet name
                // without its 4-character "AI- " prefix, preceded by an arrow.
                nameCell.Hyperlinks.Add(nameCell, "", internalRef, "", "➤ " + screenName);

                // Populate description from screen sheet named range
                if (descColIndex >= 0)
                {
                    IName screenDescName = screenSheet.Names["ER_SCREEN_DESCRIPTION"];
                    if (screenDescName?.RefersToRange != null)
                    {
                        // The description is copied as the displayed Text of the screen sheet's
                        // ER_SCREEN_DESCRIPTION, which GenerateScreenWorksheets fills with the
                        // description and risk level.
                        analysisSheet.Cells[rowIdx, dataFirstCol + descColIndex].Value = screenDescName.RefersToRange.Text;
                    }
                }
            }

            // ER_DATA is re-registered to exactly screenCount rows at the original width. Example:
            // 5 screens starting at row 10 cover rows 10 to 14.
            IRange newDataRange = analysisSheet.Cells[dataFirstRow, dataFirstCol, dataFirstRow + screenCount - 1, dataFirstCol + numCols - 1];
            analysisSheet.Names.Add("ER_DATA", "=" + newDataRange.GetAddress(true, true, ReferenceStyle.A1, true, null));

            Log.Information("AddScreenHyperlinks: populated {Count} screens, inserted {Rows} rows", screenCount, rowsNeeded);
        }

        // Strip common Markdown formatting so the text written to the sheet is clean prose.
        private static string stripMarkdown(string text)
        {
            // Remove leading # / ## / ### heading markers
            text = System.Text.RegularExpressions.Regex.Replace(text, @"^#{1,6}\s+", "", System.Text.RegularExpressions.RegexOptions.Multiline);
            // Remove **bold** and __bold__ markers
            text = System.Text.RegularExpressions.Regex.Replace(text, @"\*\*(.+?)\*\*", "$1");
            // Bold markers are removed before the single-asterisk italic pattern runs, so
            // "**word**" loses both asterisk pairs instead of being half matched as italics.
            text = System.Text.RegularExpressions.Regex.Replace(text, @"__(.+?)__", "$1");
            // Remove *italic* markers
            text = System.Text.RegularExpressions.Regex.Replace(text, @"(?<!\w)\*(.+?)\*(?!\w)", "$1");
            // Convert bullet list markers to bullet characters so they render cleanly
            text = System.Text.RegularExpressions.Regex.Replace(text, @"^[\-\*]\s+", "• ", System.Text.RegularExpressions.RegexOptions.Multiline);
            // Example: "## Outlook" becomes "Outlook", "**Strong** breadth" becomes "Strong
            // breadth", and a line "- item" becomes "• item". Only lines whose first characters
            // are the marker change.
            return text;
        }

        /// <summary>
        /// Turns AI screen definitions into sheets. It parses the JSON, evaluates each screen's
        /// criteria against the Data rows and copies the AI Screen Template once per screen. It
        /// fills the metadata and the matching rows, adds columns for criterion fields the template
        /// lacks and registers each sheet in Chart Layouts. Earlier "AI- " sheets are deleted first
        /// so each run starts fresh.
        /// </summary>
        internal static void GenerateScreenWorksheets(IWorkbook workbook, string screensJson)
        {
            Log.Information("GenerateScreenWorksheets: entering, json length={Len}", screensJson?.Length ?? 0);
            if (string.IsNullOrWhiteSpace(screensJson))
                return;

            // Find the actual data sheet (configured via ER_DATA_SOURCE_SHEET, default "Data")
            IWorksheet dataSheet = null;
            // Any exception while reading ER_DATA_SOURCE_SHEET is swallowed, and the "Data"
            // fallback below applies.
            try
            {
                var namedRange = workbook.Names["ER_DATA_SOURCE_SHEET"];
                if (namedRange?.RefersToRange != null)
                {
                    string sheetName = namedRange.RefersToRange.Text?.Trim();
                    if (!string.IsNullOrEmpty(sheetName))
                        dataSheet = workbook.Worksheets[sheetName];
                }
            }
            catch {}

            if (dataSheet == null)
                dataSheet = workbook.Worksheets["Data"];

            if (dataSheet == null)
            {
                Log.Warning("GenerateScreenWorksheets: no data sheet found");
                return;
            }

            IRange dataRange = dataSheet.Names["ER_DATA"]?.RefersToRange;
            IRange headerRange = dataSheet.Names["ER_HEADER_ROW"]?.RefersToRange;

            if (dataRange == null || headerRange == null)
            {
                Log.Warning("GenerateScreenWorksheets: ER_DATA or ER_HEADER_ROW not found");
                return;
            }

            // The first column wins on duplicate headers. parseScreens uses this lookup to turn
            // criterion field names into column offsets within ER_DATA.
            var headerLookup = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            for (int c = 0; c < headerRange.ColumnCount; c++)
            {
                string h = headerRange[0, c].Text?.Trim();
                if (!string.IsNullOrEmpty(h) && !headerLookup.ContainsKey(h))
                    headerLookup[h] = c;
            }

            // Accepts either {"screens":[...]} or a plain array.
            List<ScreenDefinition> screens;
            try
            {
                using var screensDoc = System.Text.Json.JsonDocument.Parse(screensJson);
                var root = screensDoc.RootElement;
                Log.Debug("GenerateScreenWorksheets: JSON root kind={Kind}", root.ValueKind);
                if (root.ValueKind == System.Text.Json.JsonValueKind.Object
                    && root.TryGetProperty("screens", out var screensEl))
                {
                    // An object whose "screens" property is not an array makes EnumerateArray
                    // throw inside parseScreens. The catch below logs that and returns.
                    screens = parseScreens(screensEl, headerLookup);
                }
                else if (root.ValueKind == System.Text.Json.JsonValueKind.Array)
                {
                    screens = parseScreens(root, headerLookup);
                }
                else
                {
                    Log.Warning("GenerateScreenWorksheets: unexpected JSON root kind {Kind}",
                        root.ValueKind);
                    return;
                }
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Failed to parse AI screens JSON");
                return;
            }

            Log.Information("GenerateScreenWorksheets: parsed {Count} screens", screens.Count);

            // Nothing is deleted or created when no screen survives parsing, so sheets from a
            // previous run remain in that case.
            if (screens.Count == 0)
                return;

            IWorksheet templateSheet = workbook.Worksheets["AI Screen Template"];
            if (templateSheet == null)
            {
                Log.Warning("GenerateScreenWorksheets: AI Screen Template sheet not found");
                return;
            }

            // Clear ALL previous AI- prefixed sheets for fresh output
            for (int w = workbook.Worksheets.Count - 1; w >= 0; w--)
            {
                // Deleting from the last index down keeps the indices of the sheets not yet
                // visited stable.
                if (workbook.Worksheets[w].Name.StartsWith("AI- "))
                    workbook.Worksheets[w].Delete();
            }

            IRange headerRow = templateSheet.Names["ER_HEADER_ROW"]?.RefersToRange;
            IRange dataRowRange = templateSheet.Names["ER_DATA"]?.RefersToRange;

            if (headerRow == null || dataRowRange == null)
                return;

            // Find "Extra Cols" placeholder position in the template header
            int extraColsInsertIdx = -1;
            // "Extra Cols" marks where criterion fields that are missing from the template get
            // inserted. Without it, extras go to the right of all template headers.
            for (int c = 0; c < headerRow.ColumnCount; c++)
            {
                if (string.Compare(headerRow[0, c].Text?.Trim(), "Extra Cols", true) == 0)
                {
                    extraColsInsertIdx = c;
                    break;
                }
            }

            // Build base column header lists: before and after "Extra Cols"
            var leftBaseHeaders = new List<string>();
            var rightBaseHeaders = new List<string>();
            // Example: template headers Symb, Name, Extra Cols, Sector give left = [Symb, Name]
            // and right = [Sector]. Without a placeholder every header goes left.
            for (int c = 0; c < headerRow.ColumnCount; c++)
            {
                if (c == extraColsInsertIdx)
                    continue;
                string name = headerRow[0, c].Text?.Trim();
                if (extraColsInsertIdx < 0 || c < extraColsInsertIdx)
                    leftBaseHeaders.Add(name ?? "");
                else
                    rightBaseHeaders.Add(name ?? "");
            }

            // Each new screen sheet is placed after the previous one, starting after AI Analysis
            // or after the template when AI Analysis is missing, so screens keep the order the
            // JSON gave them.
            IWorksheet analysisSheetForLinks = workbook.Worksheets["AI Analysis"] ?? templateSheet;

            foreach (var screen in screens)
            {
                // Match rows
                var matchedRows = new List<int>();
                // A row matches only when every criterion with a resolved column passes (see
                // evaluateCriteria). The row indices are relative to Data's ER_DATA.
                for (int r = 0; r < dataRange.RowCount; r++)
                {
                    if (evaluateCriteria(dataRange, r, screen.Criteria))
                        matchedRows.Add(r);
                }

                // Discover criteria fields not already in template headers
                var extraFieldNames = new List<string>();
                var extraFieldCols = new List<int>(); // data frame column indices
                var templateHeaderSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (string h in leftBaseHeaders) templateHeaderSet.Add(h);
                foreach (string h in rightBaseHeaders) templateHeaderSet.Add(h);

                foreach (var crit in screen.Criteria)
                {
                    // A criterion field becomes an extra column when it resolved to a Data column,
                    // is not already a template header (ignoring case) and has not been added for
                    // this screen.
                    if (crit.ColIndex >= 0 && !templateHeaderSet.Contains(crit.Field) && !extraFieldNames.Contains(crit.Field))
                    {
                        extraFieldNames.Add(crit.Field);
                        extraFieldCols.Add(crit.ColIndex);
                    }
                }

                int extraColCount = extraFieldNames.Count;
                // Example: 4 left headers, 2 extras and 1 right header give totalCols = 7, the
                // width used for the header, data rows and ER_DATA.
                int totalCols = leftBaseHeaders.Count + extraColCount + rightBaseHeaders.Count;

                // Build combined header columns: left-base + extras + right-base
                var headerColDataFrame = new List<int>();
                var headerColNames = new List<string>();
                // Template headers that do not exist in Data keep their position with source index
                // -1, so their cells stay empty in the data rows.
                for (int l = 0; l < leftBaseHeaders.Count; l++)
                {
                    string h = leftBaseHeaders[l];
                    int idx;
                    if (headerLookup.TryGetValue(h, out idx))
                    {
                        headerColDataFrame.Add(idx);
                        headerColNames.Add(h);
                    }
                    else
                    {
                        headerColDataFrame.Add(-1);
                        headerColNames.Add(h);
                    }
                }
                for (int e = 0; e < extraColCount; e++)
                {
                    headerColDataFrame.Add(extraFieldCols[e]);
                    headerColNames.Add(extraFieldNames[e]);
                }
                for (int r = 0; r < rightBaseHeaders.Count; r++)
                {
                    string h = rightBaseHeaders[r];
                    int idx;
                    if (headerLookup.TryGetValue(h, out idx))
                    {
                        headerColDataFrame.Add(idx);
                        headerColNames.Add(h);
                    }
                    else
                    {
                        headerColDataFrame.Add(-1);
                        headerColNames.Add(h);
                    }
                }

                // The "AI: " prefix goes through SanitizeSheetName before use. The result is cut
                // to 31 characters, Excel's limit for sheet names.
                string sheetName = WarehouseReturnsTask.SanitizeSheetName("AI: " + screen.Name);
                if (sheetName.Length > 31)
                    sheetName = sheetName.Substring(0, 31);

                // Copy the AI Screen Template sheet
                IWorksheet screenSheet = templateSheet
                    .CopyAfter(analysisSheetForLinks)
                    as IWorksheet;
                // The copy is set Hidden, the state the workbook's analysis loops and
                // SerializeDistributions use to pick out generated sheets. AddScreenHyperlinks
                // later finds these sheets by their "AI- " name prefix.
                screenSheet.Name = sheetName;
                screenSheet.Visible = SheetVisibility.Hidden;
                analysisSheetForLinks = screenSheet;

                // Write metadata
                IName titleName = screenSheet.Names["ER_SCREEN_TITLE"];
                if (titleName?.RefersToRange != null)
                    titleName.RefersToRange.Value = screen.Name;

                IName descName = screenSheet.Names["ER_SCREEN_DESCRIPTION"];
                if (descName?.RefersToRange != null)
                {
                    string descText = screen.Description;
                    // Example: description "Momentum leaders" with risk level "high" is written as
                    // "Momentum leaders  [high]".
                    if (!string.IsNullOrEmpty(screen.RiskLevel))
                        descText += "  [" + screen.RiskLevel + "]";
                    descName.RefersToRange.Value = descText;
                }

                IName matchesName = screenSheet.Names["ER_SCREEN_MATCHES"];
                // Example: 37 matches out of 5,000 Data rows shows "37 of 5000 stocks".
                if (matchesName?.RefersToRange != null)
                    matchesName.RefersToRange.Value = $"{matchedRows.Count} of {dataRange.RowCount} stocks";

                // Re-resolve header and data ranges on the new sheet
                IRange headerRowRange = screenSheet.Names["ER_HEADER_ROW"]?.RefersToRange;
                IRange screenDataRange = screenSheet.Names["ER_DATA"]?.RefersToRange;

                if (headerRowRange != null && screenDataRange != null)
                {
                    int dataRow = screenDataRange.Row;
                    int dataCol = screenDataRange.Column;

                    // Clear existing data
                    screenDataRange.ClearContents();
                    // Calling AutoFilter on a single cell of an already-filtered sheet clears the
                    // copied filter. A new one is applied over the exact header range at the end.
                    if (screenSheet.AutoFilter != null)
                        screenSheet.Cells[headerRowRange.Row, dataCol].AutoFilter();

                    // Insert extra columns at the "Extra Cols" placeholder
                    if (extraColsInsertIdx >= 0)
                    {
                        // Converts the placeholder's offset into an absolute column. Columns are
                        // then deleted or inserted on the whole sheet, while merged areas above
                        // the data are kept intact.
                        int placeholderCol = dataCol + extraColsInsertIdx;
                        int lastRowAboveData = screenDataRange.Row - 1;

                        // Placeholder handling depends on the extra column count. With none, the
                        // "Extra Cols" column is deleted. With one, the placeholder column itself
                        // takes the extra field. With n > 1, n-1 columns are inserted right after
                        // it. The total width is therefore always headerRow.ColumnCount - 1 +
                        // extraColCount, which equals totalCols.
                        if (extraColCount == 0)
                        {
                            // With no extras, the placeholder column itself is deleted, so the
                            // header row and ER_DATA shrink by one column.
                            withColumnShiftPreservingMerges(screenSheet,
                                placeholderCol, -1, lastRowAboveData, () =>
                            {
                                screenSheet.Cells[0, placeholderCol].EntireColumn.Delete();
                            });
                        }
                        else if (extraColCount > 1)
                        {
                            int insertAtCol = placeholderCol + 1;
                            int colsToInsert = extraColCount - 1;

                            withColumnShiftPreservingMerges(screenSheet,
                                insertAtCol, colsToInsert, lastRowAboveData, () =>
                            {
                                // Example: 3 extras with the placeholder at column 6 insert
                                // columns 7 and 8. The placeholder column plus these two hold the
                                // three extra fields.
                                screenSheet.Cells[0, insertAtCol, 0, insertAtCol + colsToInsert - 1].EntireColumn.Insert();
                            });

                            // Copy format from placeholder column to each new column
                            IRange headSourceFormatRange = screenSheet.Cells[headerRowRange.Row, placeholderCol];
                            IRange dataSourceFormatRange = screenSheet.Cells[dataRow, placeholderCol];

                            for (int i = 0; i < colsToInsert; i++)
                            {
                                // New columns copy the formats of the placeholder's header cell
                                // and first data cell, so extra fields look like the placeholder
                                // column.
                                headSourceFormatRange.Copy(screenSheet.Cells[headerRowRange.Row, insertAtCol + i],
                                    PasteType.Formats, PasteOperation.None, false, false);
                                dataSourceFormatRange.Copy(screenSheet.Cells[dataRow, insertAtCol + i],
                                    PasteType.Formats, PasteOperation.None, false, false);
                            }
                        }

                        // Re-resolve ranges after column deletion or insertion
                        headerRowRange = screenSheet.Names["ER_HEADER_ROW"]?.RefersToRange;
                        screenDataRange = screenSheet.Names["ER_DATA"]?.RefersToRange;
                        // If either name was lost by the column change, the screen sheet keeps its
                        // metadata but no rows are written for it.
                        if (headerRowRange == null || screenDataRange == null)
                            continue;
                        dataRow = screenDataRange.Row;
                        dataCol = screenDataRange.Column;

                        // Restore the description cell's merged format from the template
                        IRange descTemplateRange;
                        descTemplateRange = workbook.Worksheets["AI Screen Template"].Names["ER_SCREEN_DESCRIPTION"]?.RefersToRange;
                        IRange descourceRange = screenSheet.Names["ER_SCREEN_DESCRIPTION"]?.RefersToRange;
                        if (descTemplateRange != null && descourceRange != null)
                        {
                            IRange targetCell = descourceRange.MergeArea;
                            int targetRow = targetCell.Row;
                            int targetCol = targetCell.Column;
                            // The description's merged area may have been shifted by the column
                            // change. It is unmerged here, and the template's merge area is pasted
                            // as formats, which restores the template's merge layout and
                            // formatting at the same top-left cell.
                            targetCell.MergeCells = false;

                            descTemplateRange.MergeArea.Copy(
                                screenSheet.Cells[targetRow, targetCol],
                                PasteType.Formats, PasteOperation.None, false, false);
                        }
                    }

                    // Write header row with all columns (left-base + extras + right-base)
                    for (int c = 0; c < headerColNames.Count; c++)
                    {
                        // All totalCols header names are written left to right from the data's
                        // first column, overwriting any placeholder header text.
                        screenSheet.Cells[headerRowRange.Row, dataCol + c].Value = headerColNames[c];
                    }

                    // Extend ER_HEADER_ROW name to cover all columns (autofilter + repeat header)
                    IRange headerRowTitleRange = screenSheet.Cells[headerRowRange.Row, dataCol, headerRowRange.Row, dataCol + totalCols - 1];
                    // ER_HEADER_ROW is re-registered at exactly totalCols wide, so the AutoFilter
                    // and any repeated header cover the extra columns.
                    screenSheet.Names.Add("ER_HEADER_ROW", "=" + headerRowTitleRange.GetAddress(true, true, ReferenceStyle.A1, true, null));

                    // Write data rows
                    IRange dataRowRange3_ = screenSheet.Cells[dataRow, dataCol, dataRow, dataCol + totalCols - 1];
                    // Values are written through IValues as raw numbers or text. Formulas and
                    // other value types in Data are not carried over, and those cells stay empty.
                    var screenSheetFull = (IValues)screenSheet;
                    for (int i = 0; i < matchedRows.Count; i++)
                    {
                        int srcRow = matchedRows[i];
                        int dstRow = dataRow + i;

                        // The first data row already has the template formats. Each further row
                        // copies the formats of that full-width first row before its values are
                        // written.
                        if (i > 0)
                        {
                            // Copy full-width row format from first data row
                            dataRowRange3_.Copy(screenSheet.Cells[dstRow, dataCol], PasteType.Formats, PasteOperation.None, false, false);
                        }

                        for (int c = 0; c < headerColDataFrame.Count; c++)
                        {
                            int dfIdx = headerColDataFrame[c];
                            // Columns with no Data source (-1) are skipped, so template headers
                            // missing from the export leave blank cells.
                            if (dfIdx < 0) continue;

                            IRange cell = dataRange[srcRow, dfIdx];
                            if (cell.ValueType == SpreadsheetGear.ValueType.Number)
                                screenSheetFull.SetNumber(dstRow, dataCol + c, Convert.ToDouble(cell.Value));
                            else if (cell.ValueType == SpreadsheetGear.ValueType.Text)
                                screenSheetFull.SetText(dstRow, dataCol + c, cell.Text);
                        }
                    }

                    // ── Trim empty rows (excess from template) before resizing ER_DATA ──
                    int lastDataRow = dataRow + matchedRows.Count - 1;

                    // If 0 matches, keep the first template row for formatting
                    if (matchedRows.Count == 0)
                        lastDataRow = dataRow;
                    // If fewer matches than template rows, clear extra template rows
                    else if (matchedRows.Count < screenDataRange.RowCount)
                    {
                        // Rows left over from the template below the last match are cleared of
                        // both contents and formats. Example: 3 matches in a 20-row template clear
                        // template rows 4 to 20.
                        int clearFrom = dataRow + matchedRows.Count;
                        int clearTo = dataRow + screenDataRange.RowCount - 1;
                        screenSheet.Cells[clearFrom, dataCol, clearTo, dataCol + totalCols - 1].Clear();
                    }

                    // ── Resize ER_DATA to exact data extent ──
                    IRange exactDataRange = screenSheet.Cells[dataRow, dataCol, lastDataRow, dataCol + totalCols - 1];
                    // ER_DATA ends at the last match. With zero matches it still covers the first
                    // template row, so the named range stays valid and keeps its formatting.
                    screenSheet.Names.Add("ER_DATA", "=" + exactDataRange.GetAddress(true, true, ReferenceStyle.A1, true, null));

                    // Tag Symb column
                    for (int i = 0; i < headerColNames.Count; i++)
                    {
                        if (string.Compare(headerColNames[i], "Symb", true) == 0)
                        {
                            // ER_SYMBOL_COL is set to the whole sheet column of the first header
                            // equal to "Symb", ignoring case, mirroring tagERSymbolCol on the Data
                            // sheet.
                            screenSheet.Names.Add("ER_SYMBOL_COL", "=" + screenSheet.Cells[0, dataCol + i].EntireColumn.GetAddress(true, true, ReferenceStyle.A1, true, null));
                            break;
                        }
                    }

                    // Add AutoFilter using exact range
                    headerRowTitleRange.AutoFilter();

                    // ── Append to Chart Layouts delivery ──
                    AppendChartLayoutEntry(workbook, sheetName, "ER_DATA");
                } // end if (headerRowRange != null && screenDataRange != null)
            }

            // Restore template sheet visibility
            templateSheet.Visible = SheetVisibility.Visible;
        }

        /// <summary>
        /// Adds a Chart Layouts row for a generated sheet, reusing the AreaScripts of the first
        /// existing row that has one. It does nothing when the sheet is missing or no AreaScripts
        /// can be found, for example when Chart Layouts has only its header row.
        /// </summary>
        private static void AppendChartLayoutEntry(IWorkbook workbook, string sheetName, string rangeName)
        {
            IWorksheet chartLayoutSheet = workbook.Worksheets["Chart Layouts"];
            if (chartLayoutSheet == null)
                return;

            // Find the AreaScripts value from the first non-blank data row
            string areaScripts = null;
            // The scan starts under the header row and stops at the first row whose Range cell is
            // blank. The first non-blank AreaScripts found before that point is used.
            int srcRow = 1;
            while (true)
            {
                if (string.IsNullOrEmpty(chartLayoutSheet.Cells[srcRow, 0].Text?.Trim()))
                    break;
                string scripts = chartLayoutSheet.Cells[srcRow, 2].Text?.Trim();
                if (!string.IsNullOrEmpty(scripts))
                {
                    areaScripts = scripts;
                    break;
                }
                srcRow++;
            }

            if (string.IsNullOrEmpty(areaScripts))
                return;

            // The new row goes into the first row whose Range cell is empty, directly after the
            // existing entries.
            int dstRow = 1;
            while (!string.IsNullOrEmpty(chartLayoutSheet.Cells[dstRow, 0].Text)) dstRow++;

            var chartLayoutValues = (IValues)chartLayoutSheet;
            // The range text has the same "'Sheet'!Name" form as the entries createExcelWorkbook
            // writes, and AreaSizes is fixed at "1".
            chartLayoutValues.SetText(dstRow, 0, "'" + sheetName + "'!" + rangeName);
            chartLayoutValues.SetText(dstRow, 1, sheetName);
            chartLayoutValues.SetText(dstRow, 2, areaScripts);
            chartLayoutValues.SetText(dstRow, 3, "1");
        }

        // Resolves the default Smart Chart area script string used by ER_SETTING_CHARTLAYOUT_DEFAULT,
        // falling back to the historic hardcoded value when the named range is missing or empty
        private static string GetDefaultChartLayoutAreaScripts(IWorkbook workbook)
        {
            // This value is used whenever ER_SETTING_CHARTLAYOUT_DEFAULT is missing or its value
            // is blank after trimming.
            const string fallback = "MAIN#WarehouseDateLine";
            var nr = workbook.Names["ER_SETTING_CHARTLAYOUT_DEFAULT"];
            var raw = nr?.RefersToRange?.Value?.ToString()?.Trim();
            return string.IsNullOrEmpty(raw) ? fallback : raw;
        }

        // AI screen struct
        private struct ScreenCriterion
        {
            /// <summary>
            /// The criterion's field name as the JSON gave it. It is also used as the header text
            /// when the field becomes an extra column.
            /// </summary>
            public string Field;
            /// <summary>
            /// Upper-cased by parseScreens: &gt;=, &lt;=, &lt;, &gt;, =, IN or BETWEEN.
            /// evaluateCriteria applies no test for any other operator.
            /// </summary>
            public string Operator;
            /// <summary>
            /// Offset within Data's ER_DATA. When it is negative, evaluateCriteria ignores the
            /// criterion and no extra column is added for it.
            /// </summary>
            public int ColIndex;
            /// <summary>
            /// The comparison value for &gt;=, &lt;=, &lt;, &gt; and for numeric "=". It stays 0
            /// when the JSON value is of another kind.
            /// </summary>
            public double NumericValue;
            /// <summary>
            /// Set only for "=" with a string value, and compared with the cell text ignoring case.
            /// </summary>
            public string TextValue;
            /// <summary>
            /// Filled only for IN, with the array's string items.
            /// </summary>
            public List<string> StringValues;
            /// <summary>
            /// Filled only for IN, with the array's numeric items. Both IN lists exist, possibly
            /// empty, whenever a value property was present.
            /// </summary>
            public List<double> NumericValues;
            /// <summary>
            /// The inclusive bounds for BETWEEN, taken from the first two array items. Both stay 0
            /// when the array is shorter.
            /// </summary>
            public double BetweenLo;
            public double BetweenHi;
        }

        private struct ScreenDefinition
        {
            /// <summary>
            /// Defaults to "Screen" when absent. The sheet name is built from it with the "AI: "
            /// prefix.
            /// </summary>
            public string Name;
            public string Description;
            /// <summary>
            /// Appended to the description in brackets when it is not empty.
            /// </summary>
            public string RiskLevel;
            /// <summary>
            /// Combined with AND when rows are evaluated. parseScreens drops screens whose list is
            /// empty.
            /// </summary>
            public List<ScreenCriterion> Criteria;
        }

        // ------------------------------------ Helpers

        // Runs a column insert/delete while keeping merged regions intact. Merges in rows
        // up to lastRowAboveData that span the anchor column or start at or after it are
        // unmerged before the shift and re-merged afterwards: merges spanning the anchor
        // stay in place, the others move by shiftCount.
        private static void withColumnShiftPreservingMerges(IWorksheet ws, int anchorCol, int shiftCount, int lastRowAboveData, Action shiftAction)
        {
            // Each record keeps a merge's position and size and whether the anchor fell strictly
            // inside it, which decides where it is re-created.
            var merges = new List<(int Row, int Col, int RowCount, int ColCount, bool WasAnchorInside)>();
            // A merged area is reached once from each of its cells, so the area's position and
            // size form a key that handles it only once.
            var processed = new HashSet<string>();

            // The scan width reaches a few columns past the used range plus the shift, so merges
            // near the right edge are still found.
            int maxCol = ws.UsedRange.ColumnCount + Math.Abs(shiftCount) + 5;

            for (int r = 0; r <= lastRowAboveData; r++)
            {
                for (int c = 0; c < maxCol; c++)
                {
                    var cell = ws.Cells[r, c];
                    if (!cell.MergeCells) continue;

                    var area = cell.MergeArea;
                    string key = $"{area.Row}:{area.Column}:{area.RowCount}:{area.ColumnCount}";
                    if (processed.Contains(key)) continue;
                    processed.Add(key);

                    int areaMinCol = area.Column;
                    int areaMaxCol = area.Column + area.ColumnCount - 1;

                    // Example with anchor 5: a merge over columns 3 to 7 has the anchor inside and
                    // is re-created at column 3 with the same width. A merge starting at 5 or
                    // later is moved by shiftCount. A merge ending before 5 is left alone.
                    bool anchorInside = anchorCol > areaMinCol && anchorCol <= areaMaxCol;
                    bool needsReapply = anchorInside || areaMinCol >= anchorCol;
                    if (!needsReapply) continue;

                    merges.Add((area.Row, area.Column, area.RowCount, area.ColumnCount, anchorInside));
                    // Merges are undone before the shift so the insert or delete does not run into
                    // merged areas. Merges that are not recorded are never touched.
                    area.MergeCells = false;
                }
            }

            // The actual insert or delete runs between unmerging and re-merging, with the unmerged
            // layout in place.
            shiftAction();

            foreach (var (row, col, rowCount, colCount, wasAnchorInside) in merges)
            {
                // Example: inserting 2 columns at anchor 7 moves a merge that started at column 9
                // to column 11. Deleting one column at anchor 5 moves one that started at 6 to 5.
                int newCol = wasAnchorInside ? col : col + shiftCount;
                // A merge that would start left of column 0 after a negative shift is not
                // re-created.
                if (newCol < 0) continue;
                ws.Cells[row, newCol, row + rowCount - 1, newCol + colCount - 1].MergeCells = true;
            }
        }

        /// <summary>
        /// Converts the JSON array of screens into ScreenDefinition values. Operators are
        /// upper-cased, each field is resolved to a column through headerLookup, and the value is
        /// stored in the criterion member its operator reads.
        /// </summary>
        private static List<ScreenDefinition> parseScreens(System.Text.Json.JsonElement screensArray, Dictionary<string, int> headerLookup)
        {
            var screens = new List<ScreenDefinition>();
            foreach (var screenEl in screensArray.EnumerateArray())
            {
                var screen = new ScreenDefinition
                {
                    Name = screenEl.TryGetProperty("name", out var n) ? n.GetString() : "Screen",
                    Description = screenEl.TryGetProperty("description", out var d) ? d.GetString() : "",
                    RiskLevel = screenEl.TryGetProperty("risk_level", out var r) ? r.GetString() : "",
                    Criteria = new List<ScreenCriterion>()
                };

                if (screenEl.TryGetProperty("criteria", out var criteria))
                {
                    foreach (var critEl in criteria.EnumerateArray())
                    {
                        string field = critEl.TryGetProperty("field", out var f) ? f.GetString() : "";
                        // Upper-casing lets "in" or "between" match the IN and BETWEEN cases in
                        // both this switch and evaluateCriteria.
                        string op = critEl.TryGetProperty("operator", out var o) ? o.GetString()?.ToUpperInvariant() : "";

                        int colIdx = -1;
                        // colIdx is left at -1 only when the field is empty. Otherwise TryGetValue
                        // writes the lookup result into it.
                        if (!string.IsNullOrEmpty(field))
                            headerLookup.TryGetValue(field, out colIdx);

                        var crit = new ScreenCriterion
                        {
                            Field = field,
                            Operator = op,
                            ColIndex = colIdx,
                        };

                        if (critEl.TryGetProperty("value", out var val))
                        {
                            switch (op)
                            {
                                // Comparison operators keep only a numeric value. A string such as
                                // "5" is ignored and NumericValue stays 0.
                                case ">=" or "<=" or "<" or ">":
                                    if (val.ValueKind == System.Text.Json.JsonValueKind.Number)
                                        crit.NumericValue = val.GetDouble();
                                    break;
                                case "=":
                                    if (val.ValueKind == System.Text.Json.JsonValueKind.Number)
                                        crit.NumericValue = val.GetDouble();
                                    else if (val.ValueKind == System.Text.Json.JsonValueKind.String)
                                        crit.TextValue = val.GetString();
                                    break;
                                // IN sorts its items by JSON kind: strings go to StringValues and
                                // numbers to NumericValues, and other kinds are dropped.
                                // evaluateCriteria checks both lists.
                                case "IN":
                                    crit.StringValues = new List<string>();
                                    crit.NumericValues = new List<double>();
                                    if (val.ValueKind == System.Text.Json.JsonValueKind.Array)
                                    {
                                        foreach (var item in val.EnumerateArray())
                                        {
                                            if (item.ValueKind == System.Text.Json.JsonValueKind.String)
                                                crit.StringValues.Add(item.GetString());
                                            else if (item.ValueKind == System.Text.Json.JsonValueKind.Number)
                                                crit.NumericValues.Add(item.GetDouble());
                                        }
                                    }
                                    break;
                                case "BETWEEN":
                                    if (val.ValueKind == System.Text.Json.JsonValueKind.Array)
                                    {
                                        var arr = val.EnumerateArray().ToList();
                                        if (arr.Count >= 2)
                                        {
                                            // GetDouble throws when either of the first two items
                                            // is not a number. The exception propagates to
                                            // GenerateScreenWorksheets, which logs it and creates
                                            // no sheets.
                                            crit.BetweenLo = arr[0].GetDouble();
                                            crit.BetweenHi = arr[1].GetDouble();
                                        }
                                    }
                                    break;
                            }
                        }

                        screen.Criteria.Add(crit);
                    }
                }

                // A screen with no criteria at all is dropped rather than matching every row.
                if (screen.Criteria.Count > 0)
                    screens.Add(screen);
            }
            return screens;
        }

        /// <summary>
        /// Returns true when the given ER_DATA row passes every criterion. Unresolved criteria
        /// (negative ColIndex) are skipped, and an operator outside the listed cases rejects
        /// nothing.
        /// </summary>
        private static bool evaluateCriteria(IRange dataRange, int row, List<ScreenCriterion> criteria)
        {
            foreach (var crit in criteria)
            {
                if (crit.ColIndex < 0) continue;

                IRange cell = dataRange[row, crit.ColIndex];

                switch (crit.Operator)
                {
                    case ">=" or "<=" or "<" or ">":
                        // A non-numeric cell fails any comparison, so blank or text cells never
                        // pass >=, <=, < or >.
                        if (cell.ValueType != SpreadsheetGear.ValueType.Number) return false;
                        double nv = Convert.ToDouble(cell.Value);
                        switch (crit.Operator)
                        {
                            // Each case rejects on the opposite inequality. Example: ">= 10"
                            // rejects 9.5 and accepts 10, while "> 10" also rejects 10.
                            case ">=" when nv < crit.NumericValue: return false;
                            case "<=" when nv > crit.NumericValue: return false;
                            case ">" when nv <= crit.NumericValue: return false;
                            case "<" when nv >= crit.NumericValue: return false;
                        }
                        break;

                    case "=":
                        bool isNumCell = cell.ValueType == SpreadsheetGear.ValueType.Number;
                        if (isNumCell)
                        {
                            // Numeric equality uses a tolerance of 1e-9, so a stored 0.1 + 0.2
                            // still equals 0.3.
                            if (Math.Abs(Convert.ToDouble(cell.Value) - crit.NumericValue) >= 1e-9) return false;
                        }
                        else
                        {
                            // For non-numeric cells the trimmed text is compared ignoring case,
                            // either with the first string of StringValues or with TextValue.
                            // Without either, the row fails.
                            string textVal = cell.Text?.Trim() ?? "";
                            if (crit.StringValues != null && crit.StringValues.Count > 0)
                            {
                                if (!string.Equals(textVal, crit.StringValues[0], StringComparison.OrdinalIgnoreCase)) return false;
                            }
                            else if (!string.IsNullOrEmpty(crit.TextValue))
                            {
                                if (!string.Equals(textVal, crit.TextValue, StringComparison.OrdinalIgnoreCase)) return false;
                            }
                            else return false;
                        }
                        break;

                    case "IN":
                        // Check both string and numeric match — AI may output "8" as string when column is numeric
                        string cellText = cell.Text?.Trim() ?? "";
                        // The cell's number is read only when it holds a number, so numeric IN
                        // values never match text cells.
                        double? cellNum = cell.ValueType == SpreadsheetGear.ValueType.Number ? Convert.ToDouble(cell.Value) : null;
                        bool found = false;
                        if (crit.StringValues != null)
                        {
                            foreach (string sv in crit.StringValues)
                            {
                                // The string check runs first and uses the displayed text.
                                // Example: IN ["8"] matches a cell showing 8 even though the cell
                                // is numeric.
                                if (string.Equals(cellText, sv, StringComparison.OrdinalIgnoreCase))
                                { found = true; break; }
                            }
                        }
                        if (!found && cellNum.HasValue && crit.NumericValues != null)
                        {
                            foreach (double nv2 in crit.NumericValues)
                            {
                                if (Math.Abs(cellNum.Value - nv2) < 1e-9)
                                { found = true; break; }
                            }
                        }
                        if (!found) return false;
                        break;

                    case "BETWEEN":
                        if (cell.ValueType != SpreadsheetGear.ValueType.Number) return false;
                        double bv = Convert.ToDouble(cell.Value);
                        // Both ends are inclusive. BETWEEN [10, 20] accepts exactly 10 and exactly
                        // 20.
                        if (bv < crit.BetweenLo || bv > crit.BetweenHi) return false;
                        break;
                }
            }

            return true;
        }

        // ------------------------------------

        // Serialize Market Stats ER_DATA range to a text table for the API
        internal static string SerializeMarketStats(IWorksheet statsSheet)
        {
            // Turns Market Stats into a pipe-separated text table for the AI request. Returns null
            // when the sheet lacks ER_HEADER_ROW or ER_DATA.
            IRange marketStatsHeader = statsSheet.Names["ER_HEADER_ROW"]?.RefersToRange;
            IRange marketStatsDataRange = statsSheet.Names["ER_DATA"]?.RefersToRange;
            if (marketStatsHeader == null || marketStatsDataRange == null)
                return null;

            var sb = new System.Text.StringBuilder();

            var headerNames = new List<string>();
            for (int col = 0; col < marketStatsHeader.ColumnCount; col++)
            {
                string h = marketStatsHeader[0, col].Text?.Trim() ?? "";
                headerNames.Add(h);
            }
            sb.AppendLine(string.Join(" | ", headerNames));
            // The dash line's length is the sum of each header's length plus 3. Example: headers
            // "Field" and "Mean" give "Field | Mean" and 5 + 3 + 4 + 3 = 15 dashes.
            sb.AppendLine(new string('-', headerNames.Sum(h => h.Length + 3)));

            for (int i = 0; i < marketStatsDataRange.RowCount; i++)
            {
                // Rows with a blank first cell are skipped. ER_DATA's first column must therefore
                // hold the field name, as computeMarketStats writes it.
                if (string.IsNullOrEmpty(marketStatsDataRange[i, 0].Text?.Trim()))
                    continue;

                var rowTexts = new System.Collections.Generic.List<string>();
                for (int col = 0; col < marketStatsHeader.ColumnCount; col++)
                {
                    if (marketStatsDataRange[i, col].ValueType == SpreadsheetGear.ValueType.Number)
                    {
                        double val = Convert.ToDouble(marketStatsDataRange[i, col].Value);
                        // Numbers are sent as displayed by their cell format, e.g. "62.5%" for
                        // 0.625 in a percent-formatted cell. G6 formatting applies only when Text
                        // is null.
                        rowTexts.Add(marketStatsDataRange[i, col].Text?.Trim() ?? val.ToString("G6"));
                    }
                    else
                    {
                        rowTexts.Add(marketStatsDataRange[i, col].Text?.Trim() ?? "");
                    }
                }
                sb.AppendLine(string.Join(" | ", rowTexts));
            }

            return sb.ToString();
        }

        // Serialize distributions and groups from all analysis worksheets
        internal static void SerializeDistributions(IWorkbook workbook, Dictionary<string, string> bucketDistributions, Dictionary<string, string> groupBreakdowns)
        {
            // Walks Hidden sheets that have a non-blank ER_FIELD_NAME, like the calculation loop
            // in createExcelWorkbook. It fills the two dictionaries keyed by that field name, and
            // a repeated field name overwrites the earlier entry.
            foreach (IWorksheet ws in workbook.Worksheets)
            {
                if (ws.Visible != SheetVisibility.Hidden) continue;

                IName fieldNameRange = ws.Names["ER_FIELD_NAME"];
                if (fieldNameRange?.RefersToRange == null) continue;

                string fieldName = fieldNameRange.RefersToRange.Text?.Trim();
                if (string.IsNullOrEmpty(fieldName)) continue;

                // A ">= From" column marks a bucket sheet. Any other qualifying sheet is read as a
                // group sheet, without the "Group" check that the calculation loop uses.
                IRange boundsCol = ExcelReportsHelper.GetColDataRange(ws, ">= From");
                if (boundsCol != null)
                {
                    // Bucket distribution — skip zero-count buckets
                    IRange upperCol = ExcelReportsHelper.GetColDataRange(ws, "< To");
                    IRange countCol = ExcelReportsHelper.GetColDataRange(ws, "Count");
                    if (countCol != null)
                    {
                        var dist = new System.Text.StringBuilder();
                        // Text-labelled buckets use the label alone, while numeric buckets become
                        // "lo to hi". The kind is decided from the first bucket cell only.
                        bool isText = boundsCol[0, 0].ValueType == SpreadsheetGear.ValueType.Text;
                        for (int i = 0; i < boundsCol.RowCount; i++)
                        {
                            string count = countCol[i, 0].Text?.Trim() ?? "0";
                            // Empty buckets are left out. Example output line: "0% to 5%: 412" for
                            // a numeric bucket with 412 rows.
                            if (count == "0" || string.IsNullOrEmpty(count)) continue;
                            string bucketLabel;
                            if (isText)
                                bucketLabel = boundsCol[i, 0].Text?.Trim() ?? "";
                            else
                            {
                                string lo = boundsCol[i, 0].Text?.Trim() ?? "";
                                // When the "< To" column is missing, hi is empty and the label
                                // reads e.g. "0% to ".
                                string hi = upperCol?[i, 0].Text?.Trim() ?? "";
                                bucketLabel = $"{lo} to {hi}";
                            }
                            dist.AppendLine($"{bucketLabel}: {count}");
                        }
                        // A field whose buckets are all zero adds no entry at all.
                        if (dist.Length > 0)
                            bucketDistributions[fieldName] = dist.ToString();
                    }
                }
                else
                {
                    // Group sheet: each group's count followed by its metric columns
                    IRange natRange = ws.Names["ER_DATA"]?.RefersToRange;
                    IRange natHeader = ExcelReportsHelper.GetFirstRangeWithNamePrefix(ws, "ER_HEADER_ROW");
                    if (natRange != null && natHeader != null)
                    {
                        // Find column indices dynamically from header
                        var hdrLookup = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                        for (int c = 0; c < natHeader.ColumnCount; c++)
                        {
                            string h = natHeader[0, c].Text?.Trim();
                            if (!string.IsNullOrEmpty(h)) hdrLookup[h] = c;
                        }

                        // Both "Group" and "Count" headers are required. Without either, the sheet
                        // adds nothing.
                        int groupIdx = hdrLookup.GetValueOrDefault("Group", -1);
                        int countIdx = hdrLookup.GetValueOrDefault("Count", -1);

                        if (groupIdx >= 0 && countIdx >= 0)
                        {
                            // Build ordered metric column list (everything except Group and Count)
                            var metricCols = new List<(int Index, string Name)>();
                            // The metric columns are all other headers, in the order the lookup
                            // enumerates them. The same order is used for the "# Columns:" line
                            // and for each value line, so the two stay aligned.
                            foreach (var kvp in hdrLookup)
                            {
                                string name = kvp.Key;
                                if (name != "Group" && name != "Count")
                                    metricCols.Add((kvp.Value, name));
                            }

                            var grp = new System.Text.StringBuilder();
                            string colHeader = "Count";
                            foreach (var (_, name) in metricCols)
                                colHeader += ", " + name;
                            // Example: "# Columns: Count, Median Ret", followed by lines such as
                            // "Tech: 12, 0.5%", with values taken as displayed.
                            grp.AppendLine($"# Columns: {colHeader}");

                            bool foundAny = false;
                            for (int i = 0; i < natRange.RowCount; i++)
                            {
                                string grpName = natRange[i, groupIdx].Text?.Trim() ?? "";
                                string cnt = natRange[i, countIdx].Text?.Trim() ?? "0";
                                // Groups with a blank name or a displayed count of "0" are
                                // skipped.
                                if (!string.IsNullOrEmpty(grpName) && cnt != "0")
                                {
                                    string line = grpName + ": " + cnt;
                                    foreach (var (idx, _) in metricCols)
                                    {
                                        string val = natRange[i, idx].Text?.Trim() ?? "";
                                        line += ", " + val;
                                    }
                                    grp.AppendLine(line);
                                    foundAny = true;
                                }
                            }
                            if (foundAny)
                                groupBreakdowns[fieldName] = grp.ToString();
                        }
                    }
                }
            }
        }

        // Recalculate bucket counts from warehouse data
        private void calculateBucketCounts(string warehouseColumn, IWorksheet dataSheet, IWorksheet bucketWorksheet)
        {
            // Bucket sheet already copied from BucketSheet Template; update values in place
            IRange bucketLowerBoundRange = ExcelReportsHelper.GetColDataRange(bucketWorksheet, ">= From");
            // Recounts one bucket sheet from the Data column it describes. The steps are: read the
            // exclusion and range settings, regenerate auto buckets when configured, build a
            // bucket per row and count matching values into them. Finally the counts are written
            // back and the chart is rebuilt.
            IRange bucketUpperBoundRange = ExcelReportsHelper.GetColDataRange(bucketWorksheet, "< To");
            IRange warehouseValueRange = ExcelReportsHelper.GetColDataRange(dataSheet, warehouseColumn);
            IRange warehouseBucketCountRange = ExcelReportsHelper.GetColDataRange(bucketWorksheet, "Count");

            // In case any of these evaluates to null then something went wrong
            if (bucketLowerBoundRange == null || bucketUpperBoundRange == null
                || warehouseValueRange == null || warehouseBucketCountRange == null)
            {
                // A missing column makes the method log which of the four ranges were found and
                // return, leaving the template counts in place.
                Log.Warning("Dashboard: missing ranges for bucket '{Column}' on '{Sheet}': lower={Lower}, upper={Upper}, whCol={WhCol}, count={Count}",
                    warehouseColumn, bucketWorksheet.Name,
                    bucketLowerBoundRange != null, bucketUpperBoundRange != null,
                    warehouseValueRange != null, warehouseBucketCountRange != null);
                return;
            }
            Log.Debug("Dashboard: bucket '{Column}' on '{Sheet}': {BucketRows} buckets, {DataRows} data rows",
                warehouseColumn, bucketWorksheet.Name, bucketLowerBoundRange.RowCount, warehouseValueRange.RowCount);

            // Read exclude range from Bucket Definitions
            double excludeLower = double.NaN, excludeUpper = double.NaN;
            string excludeString = null;

            // The same bucket definition that created the sheet supplies the exclusion, the
            // auto-range mode, the number format and the chart settings here.
            WarehouseReturnsTask.BucketDefinition bucketDef = WarehouseReturnsTask.GetBucketDefinition(bucketWorksheet.Workbook, warehouseColumn);
            string excludeRangeStr = bucketDef.ExcludeStr;
            // Exclusion forms: "5" excludes exactly 5, and "0-5" excludes the inclusive range 0 to
            // 5. Any other text becomes excludeString and applies to text buckets.
            if (!string.IsNullOrEmpty(excludeRangeStr))
            {
                // Parse: either "5" (single value) or "0-5" (inclusive pair)
                if (double.TryParse(excludeRangeStr, out double singleVal))
                {
                    excludeLower = singleVal;
                    excludeUpper = singleVal;
                }
                else
                {
                    string[] parts = excludeRangeStr.Split('-');
                    if (parts.Length == 2 && double.TryParse(parts[0].Trim(), out double lo) && double.TryParse(parts[1].Trim(), out double hi))
                    {
                        excludeLower = lo;
                        excludeUpper = hi;
                    }
                    else
                    {
                        excludeString = excludeRangeStr;
                    }
                }
            }

            // Generate auto-range buckets if needed
            string autoRange = bucketDef.RangeStr;
            // "auto" and "auto-trim" (ignoring case) only rewrite the bucket rows when NumBuckets
            // is positive. Otherwise the template's bucket rows are used as they are.
            bool isAutoRange = string.Compare(autoRange, "auto", true) == 0;
            bool isAutoTrimRange = string.Compare(autoRange, "auto-trim", true) == 0;
            if ((isAutoRange || isAutoTrimRange) && bucketDef.NumBuckets > 0)
            {
                if (isAutoTrimRange)
                {
                    WarehouseReturnsTask.GenerateAutoTrimBucketRows(warehouseValueRange, bucketWorksheet, bucketDef.NumBuckets,
                        excludeLower, excludeUpper, bucketDef.NumberFormat, bucketDef.IncludeBelow, bucketDef.IncludeAbove);
                }
                else
                {
                    WarehouseReturnsTask.GenerateAutoBucketRows(warehouseValueRange, bucketWorksheet, bucketDef.NumBuckets,
                        excludeLower, excludeUpper, bucketDef.NumberFormat);
                }
                // Re-read ranges after writing auto-generated buckets
                bucketLowerBoundRange = ExcelReportsHelper.GetColDataRange(bucketWorksheet, ">= From");
                // The auto generators rewrite the bucket rows, so all three ranges are fetched
                // again before counting.
                bucketUpperBoundRange = ExcelReportsHelper.GetColDataRange(bucketWorksheet, "< To");
                warehouseBucketCountRange = ExcelReportsHelper.GetColDataRange(bucketWorksheet, "Count");
            }

            // Detect sort type (text vs numeric) from bucket range column
            bool isTextSort = bucketLowerBoundRange[0, 0].ValueType == SpreadsheetGear.ValueType.Text;

            // Create buckets based on sort type
            BucketizerRange buckets = new BucketizerRange();
            // Text buckets hold their labels in this list. A value is matched to a label by
            // position, and that position plus 1 is the bucket key.
            List<string> sortedValues = new List<string>(); // only used for text sort
            if (isTextSort)
            {
                for (int i = 0; i < bucketLowerBoundRange.RowCount; i++)
                {
                    string val = bucketLowerBoundRange[i, 0].Text?.Trim();
                    sortedValues.Add(val);
                    int idx = i + 1; // 1-based bucket index
                    // Text buckets are keyed by 1-based index with an equality test, so
                    // AddToBucket(matchIdx + 1) hits exactly one bucket.
                    buckets.CreateBucket(idx, idx, (l, u, v) => v == l);
                }
            }
            else
            {
                for (int i = 0; i < bucketLowerBoundRange.RowCount; i++)
                {
                    double lower = Convert.ToDouble(bucketLowerBoundRange[i, 0].Value);
                    double upper = Convert.ToDouble(bucketUpperBoundRange[i, 0].Value);

                    // A bucket whose bounds are equal counts exact matches, e.g. 0 to 0 counts
                    // only zeros. Other buckets are half-open, [lower, upper), so a value equal to
                    // the upper bound goes to the next bucket.
                    if (lower == upper)
                        buckets.CreateBucket(lower, upper, (l, u, v) => v == l);
                    else
                        buckets.CreateBucket(lower, upper, (l, u, v) => v >= l && v < u);
                }
            }

            // Fill the buckets with warehouse data
            for (int i = 0; i < warehouseValueRange.RowCount; i++)
            {
                // Text mode compares the trimmed value with each bucket label ignoring case.
                // Values matching no label, or equal to excludeString, are not counted.
                if (isTextSort)
                {
                    // Text sort: exact-match string against sorted bucket list
                    string textVal = warehouseValueRange[i, 0].Text?.Trim();

                    // Check excludeString
                    if (excludeString != null && string.Compare(textVal, excludeString, true) == 0)
                        continue;

                    // Find matching bucket (exact match, case insensitive)
                    int matchIdx = sortedValues.FindIndex(x => string.Compare(x, textVal, true) == 0);
                    if (matchIdx >= 0)
                        buckets.AddToBucket(matchIdx + 1, 1);
                }
                else
                {
                    // Numeric sort
                    if (warehouseValueRange[i, 0].ValueType != SpreadsheetGear.ValueType.Number)
                        continue;

                    // Numeric mode skips non-numeric cells, then drops values inside the inclusive
                    // exclusion range before bucketing.
                    double val = Convert.ToDouble(warehouseValueRange[i, 0].Value);

                    // Check excludeRange
                    if (!double.IsNaN(excludeLower) && val >= excludeLower && val <= excludeUpper)
                        continue;

                    buckets.AddToBucket(val, 1);
                }
            }

            // Output bucket counts to worksheet
            for (int i = 0; i < buckets.Buckets.Count; i++)
            {
                // Counts are written in bucket creation order, which follows the bucket rows, so
                // row i of the Count column gets bucket i's count.
                warehouseBucketCountRange[i, 0].Value = buckets.Buckets[i].values.Count;
            }

            // Apply chart type and color rules if defined
            string chartTitle = warehouseColumn;
            try
            {
                // A custom title in ER_WORKSHEET_TITLE replaces the column name as the chart
                // title. A failed lookup keeps the column name.
                string customTitle = bucketWorksheet.Cells["ER_WORKSHEET_TITLE"].Text?.Trim();
                if (!string.IsNullOrWhiteSpace(customTitle))
                {
                    chartTitle = customTitle;
                }
            }
            catch { /* default to warehouseColumn if title not found */ }
            
            WarehouseReturnsTask.ApplyBucketChart(
                bucketWorksheet,
                bucketDef.ChartStyle,
                chartTitle,
                bucketDef.ColorRules);
        }

        /// <summary>
        /// Returns the median of a copy of the list, so the caller's order is untouched, or 0 for
        /// null or empty input. Examples: [3, 1, 2] gives 2, and [4, 1, 3, 2] gives 2.5.
        /// </summary>
        private static double ComputeMedian(List<double> values)
        {
            if (values == null || values.Count == 0) return 0;
            var sorted = new List<double>(values);
            sorted.Sort();
            int count = sorted.Count;
            if (count % 2 == 1)
                return sorted[count / 2];
            else
                return (sorted[count / 2 - 1] + sorted[count / 2]) / 2.0;
        }

        // Recalculate group counts from warehouse data
        private void calculateGroupCounts(string warehouseColumn, IWorksheet dataSheet, IWorksheet groupWorksheet)
        {
            // First column is 'Group' label, second column is 'Count'
            IRange warehouseValueRange = ExcelReportsHelper.GetColDataRange(dataSheet, warehouseColumn);

            // In case any of these evaluates to null then something went wrong
            if (warehouseValueRange == null)
            {
                // Recounts one group sheet: how many Data rows fall in each group and, for each
                // metric column the sheet shares with Data, the median per group. A missing group
                // column only logs at Debug and leaves the sheet as it was.
                Log.Debug("Dashboard: missing column '{Column}' for group calculation", warehouseColumn);
                return;
            }

            // Build ordered list of metric column names and their indices in both
            // the group sheet header and the Data worksheet header
            IRange gHeaderRow = ExcelReportsHelper.GetFirstRangeWithNamePrefix(groupWorksheet, "ER_HEADER_ROW");
            IRange dHeaderRow = dataSheet.Names["ER_HEADER_ROW"]?.RefersToRange;
            IRange dDataRange = dataSheet.Names["ER_DATA"]?.RefersToRange;
            var avgCols = new List<(int GroupColIdx, int DataColIdx, string DataColName)>();
            if (gHeaderRow != null && dHeaderRow != null && dDataRange != null)
            {
                // Data worksheet header lookup for checking column existence
                var hdrLookup = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                for (int c = 0; c < dHeaderRow.ColumnCount; c++)
                {
                    string h = dHeaderRow[0, c].Text?.Trim();
                    if (!string.IsNullOrEmpty(h) && !hdrLookup.ContainsKey(h))
                        hdrLookup[h] = c;
                }

                // Metric columns are matched by exact header name first, then with a "% Pr Ch "
                // prefix. A group-sheet column "21-Dy" therefore reads Data's "% Pr Ch 21-Dy".
                for (int c = 0; c < gHeaderRow.ColumnCount; c++)
                {
                    string name = gHeaderRow[0, c].Text?.Trim();
                    if (string.IsNullOrEmpty(name) || string.Compare(name, "Group", true) == 0 || string.Compare(name, "Count", true) == 0)
                        continue;
                    // Check if this gSheet column exists in Data worksheet
                    if (hdrLookup.TryGetValue(name, out int dataIdx))
                    {
                        avgCols.Add((c, dataIdx, name));
                    }
                    else if (hdrLookup.TryGetValue("% Pr Ch " + name, out dataIdx))
                    {
                        avgCols.Add((c, dataIdx, name));
                    }
                    // else: column doesn't exist in Data worksheet — skip
                }
            }

            var groupNames = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            // Track raw values per group for each metric column (only allocated if metrics exist)
            var groupValues = avgCols.Count > 0 ? new Dictionary<string, List<double>[]>(StringComparer.OrdinalIgnoreCase) : null;

            // Row i of the group column is read together with row i of Data's ER_DATA. Both ranges
            // must start on the same row for the metric values to line up.
            for (int i=0; i<warehouseValueRange.RowCount; i++)
            {
                string groupKey = warehouseValueRange[i, 0].Text?.Trim();
                if (string.IsNullOrEmpty(groupKey)) continue;
                // Blank keys and the literal "Not Available" (ignoring case) are left out of the
                // groups.
                if (string.Compare(groupKey, "Not Available", StringComparison.OrdinalIgnoreCase) == 0) continue;

                if (!groupNames.ContainsKey(groupKey))
                {
                    groupNames[groupKey] = 0;
                    if (groupValues != null)
                    {
                        var arr = new List<double>[avgCols.Count];
                        for (int c = 0; c < avgCols.Count; c++)
                            arr[c] = new List<double>();
                        groupValues[groupKey] = arr;
                    }
                }
                // Group names are compared ignoring case, so "Tech" and "tech" are counted as one
                // group under the spelling seen first.
                groupNames[groupKey]++;

                // Collect raw values for each metric column (read from Data sheet)
                if (groupValues != null && dDataRange != null)
                {
                    var arr = groupValues[groupKey];
                    for (int c = 0; c < avgCols.Count; c++)
                    {
                        // Only numeric cells feed the medians. Blanks or text leave that group's
                        // list shorter instead of counting as zero.
                        if (dDataRange[i, avgCols[c].DataColIdx].ValueType == SpreadsheetGear.ValueType.Number)
                            arr[c].Add(Convert.ToDouble(dDataRange[i, avgCols[c].DataColIdx].Value));
                    }
                }
            }

            // No groups found
            if (groupNames.Count == 0) return;

            // Sort the groups based on the count, descending order
            List<KeyValuePair<string, int>> sortedGroupNames = groupNames.OrderByDescending(kvp => kvp.Value).ToList();

            // The group worksheet was created from the template in the main task, just need to update the counts here
            WarehouseReturnsTask.PopulateAnalysisSheet(groupWorksheet, "GroupSheet Template", sortedGroupNames.Count, (startRow, startCol, values) =>
            {
                for (int i = 0; i < sortedGroupNames.Count; i++)
                {
                    int rowIdx = startRow + i;
                    string groupName = sortedGroupNames[i].Key;
                    // Each output row holds the group name, its count one column to the right, and
                    // each metric median at its own header offset from startCol.
                    values.SetText(rowIdx, startCol, groupName);
                    values.SetNumber(rowIdx, startCol + 1, sortedGroupNames[i].Value);

                    // Use dynamic column positions from avgCols
                    if (groupValues != null && groupValues.TryGetValue(groupName, out var arr))
                    {
                        for (int c = 0; c < avgCols.Count; c++)
                        {
                            double med = ComputeMedian(arr[c]);
                            values.SetNumber(rowIdx, startCol + avgCols[c].GroupColIdx, med);
                        }
                    }
                }
            });

            // Remove any existing charts that may have been copied
            while (groupWorksheet.Shapes.Count > 0)
                groupWorksheet.Shapes[0].Delete();
        }

        // Returns (total data rows, minimum sectored count required for AI gating).
        internal static (int total, int minSectored) GetSectoredCountInfo(IWorkbook workbook)
        {
            // Returns the number of Data rows and the threshold below which AI analysis is treated
            // as disabled. The threshold defaults to 4000 unless ER_SETTING_AI_MIN_SECTORED_COUNT
            // holds a value convertible to an integer.
            const int DEFAULT_MIN_SECTORED = 4000;

            int minSectored = DEFAULT_MIN_SECTORED;
            try
            {
                var nr = workbook.Names["ER_SETTING_AI_MIN_SECTORED_COUNT"]?.RefersToRange;
                if (nr?.Value != null)
                    minSectored = Convert.ToInt32(nr.Value);
            }
            catch { /* keep default */ }

            // The row count is read from ER_DATA on the sheet named by ER_DATA_SOURCE_SHEET,
            // falling back to "Data". Any failure leaves it at 0.
            int rowCount = 0;
            try
            {
                IWorksheet dataSheet = null;
                var nr = workbook.Names["ER_DATA_SOURCE_SHEET"]?.RefersToRange;
                string sheetName = nr?.Text?.Trim();
                if (!string.IsNullOrEmpty(sheetName))
                    dataSheet = workbook.Worksheets[sheetName];
                if (dataSheet == null)
                    dataSheet = workbook.Worksheets["Data"];
                IRange dataRange = dataSheet?.Names["ER_DATA"]?.RefersToRange;
                if (dataRange != null)
                    rowCount = dataRange.RowCount;
            }
            catch { /* keep 0 */ }

            return (rowCount, minSectored);
        }

        // Computes headline share and median metrics from the data sheet for the AI
        // request. Shares are percentages of symbols having a trait; optional columns
        // that are missing simply produce no metric. Returns null on failure or when
        // nothing could be computed, so the request proceeds without TodayMetrics.
        internal static Dictionary<string, double> ComputeTodayMetrics(IWorkbook workbook)
        {
            // Computes headline metrics over all Data rows. Shares are percentages of the rows
            // that have a value in the column concerned, and medians can be scaled. Missing
            // optional columns simply produce no entry.
            try
            {
                IWorksheet dataSheet = null;
                var nr = workbook.Names["ER_DATA_SOURCE_SHEET"]?.RefersToRange;
                string sheetName = nr?.Text?.Trim();
                if (!string.IsNullOrEmpty(sheetName))
                    dataSheet = workbook.Worksheets[sheetName];
                if (dataSheet == null)
                    dataSheet = workbook.Worksheets["Data"];

                IRange dataRange   = dataSheet?.Names["ER_DATA"]?.RefersToRange;
                IRange headerRange = dataSheet?.Names["ER_HEADER_ROW"]?.RefersToRange;
                // An empty ER_DATA, or a missing data sheet or range, returns null so the request
                // is sent without TodayMetrics.
                if (dataRange == null || headerRange == null || dataRange.RowCount == 0)
                    return null;

                // Header → column index lookup: first column wins on duplicates.
                var colLookup = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                for (int c = 0; c < headerRange.ColumnCount; c++)
                {
                    string h = headerRange[0, c].Text?.Trim();
                    if (!string.IsNullOrEmpty(h) && !colLookup.ContainsKey(h))
                        colLookup[h] = c;
                }
                int Col(string header) => colLookup.TryGetValue(header, out int i) ? i : -1;

                // Num yields a finite number or null. Blank cells, text, a missing column (-1),
                // NaN and infinity all count as "no value" and do not add to a denominator.
                double? Num(int r, int c)
                {
                    if (c < 0) return null;
                    var cell = dataRange[r, c];
                    if (cell.ValueType != SpreadsheetGear.ValueType.Number) return null;
                    double v = Convert.ToDouble(cell.Value);
                    return (double.IsNaN(v) || double.IsInfinity(v)) ? null : v;
                }
                string Txt(int r, int c)
                {
                    if (c < 0) return null;
                    string t = dataRange[r, c].Text?.Trim();
                    return string.IsNullOrEmpty(t) ? null : t;
                }
                void Share(Dictionary<string, double> dict, string key, int num, int den)
                {
                    // Example: 30 of 120 rows gives 25.0. A zero denominator writes no key, so
                    // metrics whose columns are absent or empty never appear.
                    if (den > 0) dict[key] = 100.0 * num / den;
                }
                void Median(Dictionary<string, double> dict, string key, List<double> vals, double scale)
                {
                    // Sorts the list in place. Scale 100 turns fractions into percentages, e.g. a
                    // median of 0.034 becomes 3.4.
                    if (vals.Count == 0) return;
                    vals.Sort();
                    int n = vals.Count;
                    double m = (n % 2 == 1) ? vals[n / 2] : (vals[n / 2 - 1] + vals[n / 2]) / 2.0;
                    dict[key] = m * scale;
                }

                int cMa50  = Col("% Cl/50 DMA");
                int cMa200 = Col("% Cl/200 DMA");
                int cAdL   = Col("A/D Letter Rank");
                int cAdD   = Col("A/D Dir");
                int cHgsB  = Col("HGS Boxes");
                int cBd    = Col("Bongo Daily");
                int cBw    = Col("Bongo Weekly");
                int cBdz   = Col("Days Since Bongo Daily");
                int cDvR   = Col("Up/Down Volume Ratio");
                int cC5    = Col("5-Dy Ch vs. S&P 500");
                int cC10   = Col("10-Dy Ch vs. S&P 500");
                int cC21   = Col("21-Dy Ch vs. S&P 500");
                int cC3m   = Col("3 Mo Ch vs. S&P 500");
                int cC6m   = Col("6 Mo Ch vs. S&P 500");
                int cC12m  = Col("12 Mo Ch vs. S&P 500");
                int cAdx   = Col("ADX");
                int cDi    = Col("DI+/DI- Crossover Direction");
                int cPctB  = Col("Bollinger %B");
                int cPctBD = Col("Bollinger %B 1-Dy Ch");
                int cDHigh = Col("Days Close Is High");
                int cDLow  = Col("Days Close Is Low");
                int cCqie  = Col("CQIE");
                int cOsc   = Col("% OScore");
                int cPr21  = Col("% Pr Ch 21-Dy");
                int cPr3   = Col("% Pr Ch 3-Mo");
                int cPr6   = Col("% Pr Ch 6-Mo");

                // n counts every data row, including rows without a value in a given column. Only
                // the HGS Boxes shares divide by n directly.
                int n = dataRange.RowCount;
                int ma50N=0, ma50Above=0, ma200N=0, ma200Above=0;
                int adL=0, adLAcc=0, adLDist=0;
                int hgsElite=0, hgsAny=0, hgsSeven=0;
                int bdN=0, bdYes=0, bwN=0, bwYes=0, bdzN=0, bdzYes=0, bdzNo=0;
                int dvN=0, dvAbove=0;
                int adDirN=0, adDirUp=0;
                int c5N=0, c5Out=0, c10N=0, c10Out=0, c21N=0, c21Out=0;
                int c3mN=0, c3mOut=0, c6mN=0, c6mOut=0, c12mN=0, c12mOut=0;
                int adxN=0, downTrend=0, upTrend=0;
                int pbN=0, pbAbove=0, pbBelow=0;
                int pbDN=0, pbUpper=0, pbLower=0, pbDUpper=0, pbDLower=0;
                int oscN=0, oscElite=0, oscZero=0;

                var adxVals  = new List<double>(n);
                var DHighVals= new List<double>(n);
                var DLowVals = new List<double>(n);
                var cqieVals = new List<double>(n);
                var oscVals  = new List<double>(n);
                var pr21Vals = new List<double>(n);
                var pr3Vals  = new List<double>(n);
                var pr6Vals  = new List<double>(n);

                for (int r = 0; r < n; r++)
                {
                    double? v;

                    v = Num(r, cMa50);
                    if (v.HasValue) { ma50N++; if (v.Value > 0) ma50Above++; }
                    v = Num(r, cMa200);
                    if (v.HasValue) { ma200N++; if (v.Value > 0) ma200Above++; }

                    string s = Txt(r, cAdL);
                    if (s != null)
                    {
                        adL++;
                        // A/D letters A or B count as accumulation and D or E as distribution.
                        // Every other non-blank letter adds to the denominator only.
                        if (s == "A" || s == "B") adLAcc++;
                        else if (s == "D" || s == "E") adLDist++;
                    }

                    v = Num(r, cHgsB);
                    if (v.HasValue)
                    {
                        // Boxes 1 to 4 count as elite, any positive value counts as "any", and
                        // exactly 7 counts separately. A value can add to more than one of these
                        // counters.
                        if (v.Value >= 1 && v.Value <= 4) hgsElite++;
                        if (v.Value > 0) hgsAny++;
                        if (v.Value == 7) hgsSeven++;
                    }

                    s = Txt(r, cBd);
                    if (s != null)
                    {
                        bdN++;
                        bool yes = string.Equals(s, "Yes", StringComparison.OrdinalIgnoreCase);
                        if (yes) bdYes++;
                        // The day counter is read only for rows with a non-blank daily value.
                        // Among rows whose counter is 0, "Yes" counts as fresh up and "No" as
                        // fresh down.
                        v = Num(r, cBdz);
                        if (v.HasValue)
                        {
                            bdzN++;
                            if (v.Value == 0)
                            {
                                if (yes) bdzYes++;
                                else if (string.Equals(s, "No", StringComparison.OrdinalIgnoreCase)) bdzNo++;
                            }
                        }
                    }

                    s = Txt(r, cBw);
                    if (s != null)
                    {
                        bwN++;
                        if (string.Equals(s, "Yes", StringComparison.OrdinalIgnoreCase)) bwYes++;
                    }

                    v = Num(r, cDvR);
                    // A ratio above 1 counts as more up volume than down volume. Exactly 1 adds to
                    // the denominator only.
                    if (v.HasValue) { dvN++; if (v.Value > 1) dvAbove++; }

                    s = Txt(r, cAdD);
                    if (s != null)
                    {
                        adDirN++;
                        if (string.Equals(s, "Up", StringComparison.OrdinalIgnoreCase)) adDirUp++;
                    }

                    // These columns are ratios to the benchmark, where 1 means matching it, so a
                    // value above 1 counts as outperformance. Example: 1.03 counts and 0.99 does
                    // not.
                    v = Num(r, cC5);  if (v.HasValue) { c5N++;  if (v.Value > 1) c5Out++; }
                    v = Num(r, cC10); if (v.HasValue) { c10N++; if (v.Value > 1) c10Out++; }
                    v = Num(r, cC21); if (v.HasValue) { c21N++; if (v.Value > 1) c21Out++; }
                    v = Num(r, cC3m); if (v.HasValue) { c3mN++; if (v.Value > 1) c3mOut++; }
                    v = Num(r, cC6m); if (v.HasValue) { c6mN++; if (v.Value > 1) c6mOut++; }
                    v = Num(r, cC12m);if (v.HasValue) { c12mN++;if (v.Value > 1) c12mOut++; }

                    v = Num(r, cAdx);
                    if (v.HasValue)
                    {
                        // Every ADX value feeds the median, but a row joins the trend shares only
                        // when it also has a direction value. With ADX of 25 or more, a direction
                        // of 1 counts as uptrend and -1 as downtrend.
                        adxVals.Add(v.Value);
                        double? dir = Num(r, cDi);
                        if (dir.HasValue)
                        {
                            adxN++;
                            if (v.Value >= 25 && dir.Value == 1) upTrend++;
                            else if (v.Value >= 25 && dir.Value == -1) downTrend++;
                        }
                    }

                    v = Num(r, cPctB);
                    // %B above 1 and below 0 are counted separately. Values from 0 to 1 add to the
                    // denominator only.
                    if (v.HasValue) { pbN++; if (v.Value > 1) pbAbove++; if (v.Value < 0) pbBelow++; }
                    v = Num(r, cPctBD);
                    if (v.HasValue)
                    {
                        pbDN++;
                        // The one-day %B change is tested against ±0.40 and ±0.24, and the
                        // thresholds overlap. Example: a change of 0.45 adds to both the 0.40 and
                        // the 0.24 upward counters.
                        if (v.Value >= 0.40)  pbUpper++;
                        if (v.Value <= -0.40) pbLower++;
                        if (v.Value >= 0.24)  pbDUpper++;
                        if (v.Value <= -0.24) pbDLower++;
                    }

                    v = Num(r, cDHigh); if (v.HasValue) DHighVals.Add(v.Value);
                    v = Num(r, cDLow);  if (v.HasValue) DLowVals.Add(v.Value);
                    v = Num(r, cCqie);  if (v.HasValue) cqieVals.Add(v.Value);

                    v = Num(r, cOsc);
                    if (v.HasValue)
                    {
                        oscN++;
                        oscVals.Add(v.Value);
                        // Values of 0.75 or more count as elite and values of 0 or less as zero.
                        // The median is scaled by 100 below.
                        if (v.Value >= 0.75) oscElite++;
                        if (v.Value <= 0) oscZero++;
                    }

                    v = Num(r, cPr21); if (v.HasValue) pr21Vals.Add(v.Value);
                    v = Num(r, cPr3);  if (v.HasValue) pr3Vals.Add(v.Value);
                    v = Num(r, cPr6);  if (v.HasValue) pr6Vals.Add(v.Value);
                }

                // Keys are fixed snake_case names. A metric is present only when its denominator
                // or value list is non-empty.
                var metrics = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);

                // Always-on
                Share(metrics, "pct_above_50dma",          ma50Above, ma50N);
                Share(metrics, "pct_above_200dma",         ma200Above, ma200N);
                Share(metrics, "ad_accumulation_share",    adLAcc, adL);
                Share(metrics, "ad_distribution_share",    adLDist, adL);

                // HGS Boxes
                if (cHgsB >= 0)
                {
                    Share(metrics, "hgs_boxes_elite_share", hgsElite, n);
                    Share(metrics, "hgs_boxes_any_share",   hgsAny,   n);
                    Share(metrics, "hgs_box_7_share",       hgsSeven, n);
                }

                // Bongo (optional)
                Share(metrics, "bongo_daily_share",          bdYes,  bdN);
                Share(metrics, "bongo_weekly_share",         bwYes,  bwN);
                Share(metrics, "bongo_fresh_up_share",       bdzYes, bdzN);
                Share(metrics, "bongo_fresh_dn_share",       bdzNo,  bdzN);

                // Up/Down volume (optional)
                Share(metrics, "up_down_vol_above_1_share",  dvAbove, dvN);

                // A/D direction (optional)
                Share(metrics, "ad_direction_up_share",      adDirUp, adDirN);

                // S&P-relative outperformance (optional)
                Share(metrics, "sp500_outperform_5d_share",  c5Out,  c5N);
                Share(metrics, "sp500_outperform_10d_share", c10Out, c10N);
                Share(metrics, "sp500_outperform_21d_share", c21Out, c21N);
                Share(metrics, "sp500_outperform_3mo_share", c3mOut, c3mN);
                Share(metrics, "sp500_outperform_6mo_share", c6mOut, c6mN);
                Share(metrics, "sp500_outperform_12mo_share",c12mOut,c12mN);

                // ADX trend (optional)
                Share(metrics, "strong_uptrend_share",   upTrend,   adxN);
                Share(metrics, "strong_downtrend_share", downTrend, adxN);

                // Bollinger %B (optional)
                Share(metrics, "bollinger_pctb_above_upper_share", pbAbove, pbN);
                Share(metrics, "bollinger_pctb_below_lower_share", pbBelow, pbN);

                // Big Kahuna placements (optional)
                Share(metrics, "big_kahuna_up_share",    pbUpper,  pbDN);
                Share(metrics, "big_kahuna_down_share",  pbLower,  pbDN);
                Share(metrics, "little_kahuna_up_share", pbDUpper, pbDN);
                Share(metrics, "little_kahuna_down_share",pbDLower, pbDN);

                // oScore distribution (optional)
                Share(metrics, "oscore_elite_share",     oscElite, oscN);
                Share(metrics, "oscore_zero_share",      oscZero,  oscN);

                // Headline medians (optional)
                Median(metrics, "median_adx",                   adxVals,   1);
                Median(metrics, "median_days_close_is_high",    DHighVals, 1);
                Median(metrics, "median_days_close_is_low",     DLowVals,  1);
                Median(metrics, "median_cqie",                  cqieVals,  1);
                Median(metrics, "median_oscore",                oscVals,   100);
                Median(metrics, "median_pct_pr_ch_21d",         pr21Vals,  100);
                Median(metrics, "median_pct_pr_ch_3mo",         pr3Vals,   100);
                Median(metrics, "median_pct_pr_ch_6mo",         pr6Vals,   100);

                Log.Information("ComputeTodayMetrics: {Count} metrics over {Rows} sectored rows", metrics.Count, n);
                // A dictionary with no metrics is returned as null, so the request omits
                // TodayMetrics rather than sending an empty object.
                return metrics.Count > 0 ? metrics : null;
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "ComputeTodayMetrics failed — request will omit TodayMetrics");
                return null;
            }
        }

        // Writes the AI status banner to the 'ER_DASHBOARD_AI_STATUS' named range.
        private void writeAIStatusBanner(IWorkbook workbook, IWorksheet dashboardSheet)
        {
            // Writes the sectored-stock count to ER_DASHBOARD_AI_STATUS. The text becomes a
            // dark-red warning when there are some rows but fewer than the threshold. Example:
            // 2,500 rows against 4,000 shows the warning, while 0 rows shows the plain count.
            try
            {
                IName statusCellName = dashboardSheet.Names["ER_DASHBOARD_AI_STATUS"];
                if (statusCellName?.RefersToRange == null) return;
                IRange statusCell = statusCellName.RefersToRange;

                var (total, minSectored) = GetSectoredCountInfo(workbook);
                // With a total of 0 (no data range found) the banner is not in the disabled state.
                bool disabled = (total > 0) && (total < minSectored);

                // Always show the count.
                string message = disabled
                    ? $"⚠ AI Analysis disabled. Dashboard reflects {total:N0} sectored stocks (filtered export). Re-export from PELRATRA without a view filter applied."
                    : $"Dashboard reflects {total:N0} sectored stocks";

                statusCell.Value = message;
                statusCell.Font.Color = disabled ? Colors.DarkRed : Colors.Black;
            }
            catch (Exception ex)
            {
                Log.Debug(ex, "writeAIStatusBanner failed");
            }
        }

        /// <summary>
        /// Lists the created group sheets as hyperlinks inside ER_GROUP_LINKS. It grows the range
        /// by inserting rows when needed, clears it, writes one link per group with the first row's
        /// format and re-registers the name to exactly those rows. Failures are logged at Debug and
        /// otherwise ignored.
        /// </summary>
        private void populateGroupLinks(IWorksheet dashboardSheet, List<string> groupFieldNames)
        {
            try
            {
                if (dashboardSheet == null || groupFieldNames == null || groupFieldNames.Count == 0) return;

                IName namedRange = dashboardSheet.Names["ER_GROUP_LINKS"];
                if (namedRange?.RefersToRange == null) { Log.Debug("populateGroupLinks: ER_GROUP_LINKS named range not found on Dashboard"); return; }

                IRange existing = namedRange.RefersToRange;
                int existingRows = existing.RowCount;
                int startRow = existing.Row;
                int startCol = existing.Column;
                int numCols = existing.ColumnCount;
                int groupCount = groupFieldNames.Count;
                IRange formatSource = dashboardSheet.Cells[startRow, startCol, startRow, startCol + numCols - 1];

                // Rows are only added, never removed. Example: a 3-row range and 5 groups insert 2
                // whole rows below the range, shifting everything under it down.
                int rowsToAdd = Math.Max(0, groupCount - existingRows);
                if (rowsToAdd > 0)
                {
                    int insertAt = startRow + existingRows;
                    dashboardSheet.Cells[insertAt, 0, insertAt + rowsToAdd - 1, 0].EntireRow.Insert();
                }

                // Clear all rows in the named range area (template placeholder + inserted rows)
                dashboardSheet.Cells[startRow, startCol, startRow + Math.Max(groupCount, existingRows) - 1, startCol + numCols - 1].ClearContents();

                for (int i = 0; i < groupCount; i++)
                {
                    string fieldName = groupFieldNames[i];
                    string sheetName = WarehouseReturnsTask.SanitizeSheetName(fieldName);
                    // The link target uses the same SanitizeSheetName mapping as sheet creation,
                    // so it points at the group sheet even when the field name has characters not
                    // allowed in sheet names.
                    string internalRef = "'" + sheetName + "'!A1";

                    IRange cell = dashboardSheet.Cells[startRow + i, startCol];
                    cell.Hyperlinks.Add(cell, "", internalRef, "", "\u27a4 " + fieldName);

                    IRange targetRow = dashboardSheet.Cells[startRow + i, startCol, startRow + i, startCol + numCols - 1];
                    // formatSource was captured before the insert. Inserted rows lie below it, so
                    // it still refers to the first row of the range.
                    formatSource.Copy(targetRow, PasteType.Formats, PasteOperation.None, false, false);
                }

                // When there are fewer groups than template rows, the name shrinks to the groups
                // written, and the cleared rows below stay outside the range.
                IRange newRange = dashboardSheet.Cells[startRow, startCol, startRow + groupCount - 1, startCol + numCols - 1];
                dashboardSheet.Names.Add("ER_GROUP_LINKS", "=" + newRange.GetAddress(true, true, ReferenceStyle.A1, true, null));
            }
            catch (Exception ex)
            {
                Log.Debug(ex, "populateGroupLinks failed");
            }
        }

        // Copy charts from analysis worksheets to Dashboard
        private void copyChartsToDashboard(IWorkbook workbook, IWorksheet dashboardWorksheet)
        {
            // Collect shape info first (don't modify collection during iteration)
            var shapesToCopy = new List<(string ShapeName, string SheetName, double Left, double Top, double Width, double Height)>();

            // Dashboard shapes act as placeholders named after analysis sheets. Each placeholder
            // whose sheet holds a chart is replaced by a new chart at the same position and size,
            // copied from that sheet, with a hyperlink to the sheet above it. The matches are
            // collected first because deleting shapes while scanning would shift the indices.
            for (int s = 0; s < dashboardWorksheet.Shapes.Count; s++)
            {
                SpreadsheetGear.Shapes.IShape shape = dashboardWorksheet.Shapes[s];
                IWorksheet chartSheet = null;
                string sheetName = shape.Name;

                // The lookup is wrapped in try, so a worksheet lookup that throws is treated the
                // same as no match.
                try { chartSheet = workbook.Worksheets[sheetName]; }
                catch { }

                if (chartSheet == null)
                {
                    // When no sheet has the shape's exact name, the sanitized form of the name is
                    // tried, matching how analysis sheets are named.
                    string altName = WarehouseReturnsTask.SanitizeSheetName(shape.Name);
                    if (altName != shape.Name)
                    {
                        try { chartSheet = workbook.Worksheets[altName]; sheetName = altName; }
                        catch { }
                    }
                }

                // Only shapes named after a sheet that holds a chart are replaced
                if (chartSheet != null && WarehouseReturnsTask.FindChartShape(chartSheet) != null)
                    shapesToCopy.Add((shape.Name, sheetName, shape.Left, shape.Top, shape.Width, shape.Height));
            }

            // Now add the chart copies to the dashboard
            foreach (var info in shapesToCopy)
            {
                // Remove the placeholder shape
                for (int d = dashboardWorksheet.Shapes.Count - 1; d >= 0; d--)
                {
                    // The first shape with that name is deleted. Scanning from the end keeps the
                    // remaining indices valid after the delete.
                    if (dashboardWorksheet.Shapes[d].Name == info.ShapeName)
                    {
                        dashboardWorksheet.Shapes[d].Delete();
                        break;
                    }
                }

                SpreadsheetGear.Charts.IChart srcChart = WarehouseReturnsTask.FindChartShape(workbook.Worksheets[info.SheetName]).Chart;

                SpreadsheetGear.Shapes.IShape newShape = dashboardWorksheet.Shapes.AddChart(
                    info.Left, info.Top, info.Width, info.Height);
                // The new chart starts with default series, which are removed so that
                // ChartDuplicator copies settings onto an empty chart.
                SpreadsheetGear.Charts.IChart dstChart = newShape.Chart;

                // Remove all default series
                while (dstChart.SeriesCollection.Count > 0)
                    dstChart.SeriesCollection[0].Delete();

                // Copy chart settings via ChartDuplicator
                ChartDuplicator.CopyChartSettings(srcChart, dstChart);

                // Keep only the first series, then copy its values and per-point colors
                while (dstChart.SeriesCollection.Count > 1)
                    dstChart.SeriesCollection[1].Delete();

                // Only the first series is kept. Its X and Y values are assigned from the source
                // series, and the per-point colours are copied afterwards.
                if (dstChart.SeriesCollection.Count > 0 && srcChart.SeriesCollection.Count > 0)
                {
                    SpreadsheetGear.Charts.ISeries dstSeries = dstChart.SeriesCollection[0];
                    SpreadsheetGear.Charts.ISeries srcSeries = srcChart.SeriesCollection[0];

                    // Copy series values
                    dstSeries.XValues = srcSeries.XValues;
                    dstSeries.Values = srcSeries.Values;

                    // Copy per-point fill colors
                    SpreadsheetGear.Charts.IPoints srcPoints = srcSeries.Points;
                    SpreadsheetGear.Charts.IPoints dstPoints = dstSeries.Points;
                    // Only points present in both series are coloured, and only when the source
                    // point has an explicit RGB fill. A failed point is logged at Debug and the
                    // loop continues.
                    int numPoints = Math.Min(srcPoints.Count, dstPoints.Count);
                    for (int p = 0; p < numPoints; p++)
                    {
                        try
                        {
                            SpreadsheetGear.Shapes.IFillFormat srcFill = srcPoints[p].Format.Fill;
                            if (srcFill.ForeColor.RGBDefined)
                            {
                                SpreadsheetGear.Shapes.IFillFormat dstFill = dstPoints[p].Format.Fill;
                                dstFill.Solid();
                                dstFill.Visible = true;
                                dstFill.ForeColor.RGB = srcFill.ForeColor.RGB;
                            }
                        }
                        catch (Exception ex) { Log.Debug(ex, "Failed to copy point color {P}", p); }
                    }
                }

                // Add hyperlink above the chart
                IWorksheetWindowInfo dashWindow = dashboardWorksheet.WindowInfo;
                int linkRow = 0;
                // Finds the row containing the chart's top edge, then steps back one row so the
                // link sits above the chart. Example: with 15-point rows and a top of 100, the
                // loop stops at row 6 (top 90) and the link goes in row 5. The search stops at row
                // 500.
                while (dashWindow.RowToPoints(linkRow + 1) < info.Top && linkRow < 500)
                    linkRow++;
                if (linkRow > 0) linkRow--;

                IRange linkCell = dashboardWorksheet.Cells[linkRow, newShape.TopLeftCell.Column];
                string internalRef = "'" + info.SheetName + "'!A1";
                // The link goes in the column of the chart's top-left cell, targets A1 of the
                // source sheet and is labelled with the sheet name.
                linkCell.Hyperlinks.Add(linkCell, "", internalRef, "", "➤ " + info.SheetName);
            }
        }

        // ---------------------------------------- Calculated Fields

        /// <summary>
        /// Reads field definitions from the "Calculated Field Definitions" sheet,
        /// computes new columns on the Data sheet, and refreshes ER_HEADER_ROW / ER_DATA.
        /// </summary>
        private void ProcessCalculatedFields(IWorkbook workbook, IWorksheet dataSheet)
        {
            // Appends one Data column per usable definition row in order. Because each new field
            // is registered in the lookup, a later formula may refer to a field computed earlier
            // in the same pass. ER_HEADER_ROW and ER_DATA are re-registered once at the end.
            IWorksheet defSheet = workbook.Worksheets["Calculated Field Definitions"];
            if (defSheet == null) return;

            IRange defData = defSheet.Names["ER_DATA"]?.RefersToRange;
            IRange defHeader = defSheet.Names["ER_HEADER_ROW"]?.RefersToRange;
            if (defData == null || defHeader == null)
            {
                Log.Warning("Calculated Field Definitions: missing ER_DATA or ER_HEADER_ROW — skipping");
                return;
            }

            // Find column indices in defHeader for required fields
            int colFieldName = -1, colFormula = -1, colFormat = -1;
            for (int c = 0; c < defHeader.ColumnCount; c++)
            {
                string h = defHeader[0, c].Text?.Trim();
                if (string.Equals(h, "Field Name", StringComparison.OrdinalIgnoreCase)) colFieldName = c;
                else if (string.Equals(h, "Formula", StringComparison.OrdinalIgnoreCase)) colFormula = c;
                else if (string.Equals(h, "Format", StringComparison.OrdinalIgnoreCase)) colFormat = c;
            }
            // "Format" is optional, while "Field Name" and "Formula" are required. Without them no
            // field is added and only a warning is logged.
            if (colFieldName < 0 || colFormula < 0)
            {
                Log.Warning("Calculated Field Definitions: missing 'Field Name' or 'Formula' column header — skipping");
                return;
            }

            IRange dataHeaderRange = dataSheet.Names["ER_HEADER_ROW"]?.RefersToRange;
            IRange dataDataRange = dataSheet.Names["ER_DATA"]?.RefersToRange;
            if (dataHeaderRange == null || dataDataRange == null) return;

            int dataHeaderRow = dataHeaderRange.Row;
            int dataDataStartCol = dataHeaderRange.Column;
            int dataDataFirstRow = dataDataRange.Row;
            int dataRowCount = dataDataRange.RowCount;
            // lastExistingCol is both the current column count and the offset where the next new
            // column goes. It grows by one per appended field.
            int lastExistingCol = dataHeaderRange.ColumnCount;

            // Build a header-name → 0-based col offset (from dataDataStartCol) map
            var existingCols = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            for (int c = 0; c < lastExistingCol; c++)
            {
                string h = dataHeaderRange[0, c].Text?.Trim();
                // A repeated header maps to its last occurrence here, unlike the first-wins
                // lookups elsewhere.
                if (!string.IsNullOrEmpty(h)) existingCols[h] = c;
            }

            int appendedCount = 0;

            for (int dRow = 0; dRow < defData.RowCount; dRow++)
            {
                string fieldName = defData[dRow, colFieldName].Text?.Trim();
                string formulaStr = defData[dRow, colFormula].Text?.Trim();
                if (string.IsNullOrEmpty(fieldName) || string.IsNullOrEmpty(formulaStr)) continue;

                // Parse formula
                CalculatedFieldExpression expr;
                // A formula that fails to parse skips only its own field and logs the parser's
                // message.
                try { expr = CalculatedFieldEvaluator.Parse(formulaStr); }
                catch (Exception ex)
                {
                    Log.Warning("Calculated field '{Field}': formula parse failed — {Error}. Skipping.", fieldName, ex.Message);
                    continue;
                }

                // Check that all referenced fields exist (source data + fields added in this batch)
                var missingRefs = new List<string>();
                // References are checked against Data headers plus the fields already added in
                // this pass. Any unknown name skips the field and lists all the missing names.
                foreach (string refName in expr.ReferencedFields)
                {
                    if (!existingCols.ContainsKey(refName))
                        missingRefs.Add(refName);
                }
                if (missingRefs.Count > 0)
                {
                    Log.Warning("Calculated field '{Field}': references missing columns [{Missing}] — skipping",
                        fieldName, string.Join(", ", missingRefs));
                    continue;
                }

                // Collect all column values into a map keyed by field name
                var colVals = new Dictionary<string, object[]>(StringComparer.OrdinalIgnoreCase);
                foreach (string refName in expr.ReferencedFields)
                {
                    int cOffset = existingCols[refName];
                    int absCol = dataDataStartCol + cOffset;
                    object[] fieldValues = new object[dataRowCount];
                    // Each referenced column's values are read once into an array, so evaluating
                    // row r needs no further cell lookups.
                    for (int r = 0; r < dataRowCount; r++)
                        fieldValues[r] = dataSheet.Cells[dataDataFirstRow + r, absCol].Value;
                    colVals[refName] = fieldValues;
                }

                // Append the new column after the last existing column
                int newColOffset = lastExistingCol; // next available 0-based offset
                int newAbsCol = dataDataStartCol + newColOffset;

                // Copy the formats of the definition's Format cell to the new data column
                if (colFormat >= 0 && dataRowCount > 0)
                {
                    // The definition row's Format cell serves as a formatting sample. Its formats
                    // are pasted onto every data cell of the new column.
                    IRange formatSrc = defData[dRow, colFormat];
                    IRange formatDst = dataSheet.Cells[dataDataFirstRow, newAbsCol, dataDataFirstRow + dataRowCount - 1, newAbsCol];
                    formatSrc.Copy(formatDst, PasteType.Formats, PasteOperation.None, false, false);
                }

                // Copy the header format from the previous column
                if (lastExistingCol > 0)
                {
                    int lastDataCol = dataDataStartCol + lastExistingCol - 1;
                    IRange headerSrc = dataSheet.Cells[dataHeaderRow, lastDataCol];
                    IRange headerNewCol = dataSheet.Cells[dataHeaderRow, newAbsCol];
                    // The new header cell copies the formats of the current last header cell, so
                    // headers look the same across the appended columns.
                    headerSrc.Copy(headerNewCol, PasteType.Formats, PasteOperation.None, false, false);
                }

                // Write header
                dataSheet.Cells[dataHeaderRow, newAbsCol].Value = fieldName;

                // Evaluate row by row
                bool loggedError = false;
                int errorRows = 0;

                var inputs = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                for (int r = 0; r < dataRowCount; r++)
                {
                    inputs.Clear();
                    foreach (string refName in expr.ReferencedFields)
                        inputs[refName] = colVals[refName][r];

                    object resultVal;
                    // A row whose evaluation throws gets a blank cell. Only the first error is
                    // logged with its row, and the total number of failed rows is logged after the
                    // loop.
                    try { resultVal = expr.Evaluate(inputs); }
                    catch (Exception ex)
                    {
                        if (!loggedError)
                        {
                            Log.Warning("Calculated field '{Field}': evaluation error at row {Row}: {Error}. Further errors suppressed.", fieldName, r, ex.Message);
                            loggedError = true;
                        }
                        errorRows++;
                        resultVal = null;
                    }

                    IRange outCell = dataSheet.Cells[dataDataFirstRow + r, newAbsCol];
                    if (resultVal == null) { outCell.ClearContents(); continue; }

                    // Booleans are written as the text "TRUE"/"FALSE" and doubles as numbers. Any
                    // other result is written as its ToString text.
                    if (resultVal is bool boolResult) { outCell.Value = boolResult ? "TRUE" : "FALSE"; }
                    else if (resultVal is double dblResult) { outCell.Value = dblResult; }
                    else { outCell.Value = resultVal.ToString(); }
                }

                if (errorRows > 0)
                    Log.Warning("Calculated field '{Field}': {Count} row(s) produced evaluation errors", fieldName, errorRows);

                // The new field is registered so later definitions can refer to it, and the next
                // field is appended one column further right.
                existingCols[fieldName] = newColOffset; // register under the 0-based offset
                lastExistingCol++;
                appendedCount++;
            }

            // Refresh Data ranges only once, at the end
            if (appendedCount > 0)
            {
                // Example: a data start column of 0, 40 existing columns and 2 appended fields
                // give newLastCol = 41, so both names now span 42 columns.
                int newLastCol = dataDataStartCol + lastExistingCol - 1;

                IRange refreshedHeader = dataSheet.Cells[dataHeaderRow, dataDataStartCol, dataHeaderRow, newLastCol];
                dataSheet.Names.Add("ER_HEADER_ROW", "=" + refreshedHeader.GetAddress(true, true, ReferenceStyle.A1, true, null));

                // With no data rows ER_DATA is left as it was and only the header name is widened.
                if (dataRowCount > 0)
                {
                    IRange refreshedData = dataSheet.Cells[dataDataFirstRow, dataDataStartCol, dataDataFirstRow + dataRowCount - 1, newLastCol];
                    dataSheet.Names.Add("ER_DATA", "=" + refreshedData.GetAddress(true, true, ReferenceStyle.A1, true, null));
                }
            }
        }

        /// <summary>
        /// Points ER_SYMBOL_COL at the whole sheet column of the first header cell whose text is
        /// exactly "Symb". The comparison is case-sensitive, and nothing is added when no such
        /// header exists.
        /// </summary>
        private void tagERSymbolCol(IWorksheet worksheet, IRange headerRange)
        {
            foreach (SpreadsheetGear.IRange r in headerRange)
            {
                if (string.Compare(r.Text, "Symb") == 0)
                {
                    worksheet.Names.Add("ER_SYMBOL_COL", "=" + r.EntireColumn.GetAddress(true, true, ReferenceStyle.A1, true, null));
                    break;
                }
            }
        }
    }
}
