/*
 * Attaches interactive behavior to a warehouse-returns workbook shown in a SpreadsheetGear
 * workbook view. At startup, button shapes are placed over named placeholder cells. Clicks on
 * those shapes go to the settings, file-browse or AI-analysis handlers, and clicks on the detail
 * header row re-sort the detail table. Selecting a cell inside the summary block ER_DATA drills
 * down: matching rows are copied from a source sheet into the ER_DATA_DETAIL block, and the
 * detail, footer and symbol names are redefined so later sorts and drill-downs follow the new
 * extent. The AI path gathers market data under the view lock, runs the request on a thread-pool
 * task, and writes results back on the UI thread, with a flag that stops overlapping requests.
 */
using System.Diagnostics;
using JalveVel.Core;
using JalveVel.Reports;

namespace JalveVel.Controls;

internal class WarehouseReturnsBehavior : WorkbookBehavior
{
    /// <summary>
    /// Keys for the last chosen XLSX and HTML paths in the per-template settings. createShapes,
    /// getInitialBrowsePath and saveLastBrowsed all read or write them, so renaming one orphans
    /// paths that were already saved.
    /// </summary>
    private const string SettingLastWarehouseXlsx = "LastWarehouseXlsx";
    private const string SettingLastWarehouseHtml = "LastWarehouseHtml";
    /// <summary>
    /// Column offset within ER_DATA_DETAIL and direction of the last detail sort, so a second click
    /// on the same header flips the direction. It is only assigned after Sort returns without
    /// throwing.
    /// </summary>
    private SpreadsheetGear.SortKey? detailSortKey = null;
    /// <summary>
    /// Set once the AI request has passed every check and is about to be sent, and cleared in the
    /// UI-thread continuation. While it is set, further clicks are refused and the heartbeat timer
    /// keeps running.
    /// </summary>
    private bool aiAnalysisInProgress = false;

    /// <summary>
    /// Uses the active workbook's file name without folder or extension, e.g. a full name ending in
    /// Returns.xlsx gives "Returns". A null workbook or a blank name falls back to one shared key.
    /// </summary>
    private string getTemplateSettingsKey()
    {
        string name = Path.GetFileNameWithoutExtension(workbookView.ActiveWorkbook?.FullName ?? "");
        if (!string.IsNullOrWhiteSpace(name)) return name;
        return "Unknown Template";
    }

    /// <summary>
    /// Creates the buttons, hooks the selection drill-down, then refreshes chart layouts if the
    /// services object is present. C# events allow duplicates, so calling this twice would run the
    /// drill-down twice per selection.
    /// </summary>
    protected override void initialize()
    {
        createShapes();
        workbookView.RangeSelectionChanged += workbookView_GroupSelectionChanged;

        sgServices?.RefreshChartLayouts();
    }

    /// <summary>
    /// Base handling runs first. This override then sorts only when the click hits a single cell
    /// that intersects ER_HEADER_ROW_DETAIL and whose column falls inside ER_DATA_DETAIL.
    /// </summary>
    public override void SortByHeaderClick(MouseEventArgs e)
    {
        base.SortByHeaderClick(e);

        workbookView.GetLock();
        try
        {
            var worksheet = workbookView.ActiveWorksheet;
            var range = workbookView.LocationToRange(e.Location);
            // A click that maps to no cell, or to more than one cell, is ignored.
            if (range == null || range.CellCount != 1) return;

            var headerName = worksheet.Names["ER_HEADER_ROW_DETAIL"];
            var dataName = worksheet.Names["ER_DATA_DETAIL"];
            if (headerName == null || dataName == null) return;

            var headerRange = headerName.RefersToRange;
            var dataRange = dataName.RefersToRange;
            if (headerRange == null || dataRange == null) return;

            var intersectCell = range.Intersect(headerRange);
            if (intersectCell == null) return;

            // The column is checked against the data block rather than the header, because the
            // sort key is an offset into dataRange.
            if (range.Column >= dataRange.Column && range.Column < dataRange.Column + dataRange.ColumnCount)
            {
                // Example: with data starting at column 3 and a click on column 5, the key is 2,
                // which is the third data column.
                int sortCol = range.Column - dataRange.Column;
                var order = SpreadsheetGear.SortOrder.Ascending;
                // Clicking the column that was sorted last reverses its order; any other column
                // starts ascending.
                if (detailSortKey != null && detailSortKey.Key == sortCol)
                    order = detailSortKey.Order == SpreadsheetGear.SortOrder.Ascending ? SpreadsheetGear.SortOrder.Descending : SpreadsheetGear.SortOrder.Ascending;

                // TextAsNumbers makes numbers stored as text sort numerically alongside real
                // numbers.
                var sortKey = new SpreadsheetGear.SortKey(sortCol, order, SpreadsheetGear.SortDataOption.TextAsNumbers);
                try
                {
                    // If Sort throws ArgumentOutOfRangeException, detailSortKey keeps its previous
                    // value, so the next click on that column toggles from the older state.
                    dataRange.Sort(SpreadsheetGear.SortOrientation.Rows, true, sortKey);
                    detailSortKey = sortKey;
                }
                catch (ArgumentOutOfRangeException) { }
            }
        }
        catch (InvalidOperationException) { }
        finally
        {
            // The lock is released on every exit path, including the early returns inside try.
            workbookView.ReleaseLock();
        }
    }

    /// <summary>
    /// The AI button is dispatched before this method takes the lock, because runAIAnalysis takes
    /// and releases the lock itself around each of its workbook phases. The other buttons run
    /// entirely under the lock.
    /// </summary>
    public override void HandleShapeAction(SpreadsheetGear.Windows.Forms.ShapeActionEventArgs e)
    {
        base.HandleShapeAction(e);

        Serilog.Log.Debug("HandleShapeAction: type={Type}, shape='{Name}'",
            e.ShapeActionType, e.Shape.Name);

        if (e.ShapeActionType == SpreadsheetGear.Windows.Forms.ShapeActionType.Click
            && e.Shape.Name.Equals("AIAnalysis"))
        {
            runAIAnalysis();
            return;
        }

        workbookView.GetLock();
        try
        {
            // Only Click actions reach the buttons; any other action type just releases the lock.
            if (e.ShapeActionType != SpreadsheetGear.Windows.Forms.ShapeActionType.Click) return;

            // These names must match the shape names given to addButtonShape in createShapes, or
            // the button does nothing.
            if (e.Shape.Name.Equals("Settings"))
            {
                showSettingsDialog(e.Shape);
                return;
            }
            if (e.Shape.Name.Equals("BrowseWarehouseFile"))
            {
                browseWarehouseXlsx();
                return;
            }
            if (e.Shape.Name.Equals("BrowseWarehouseHtml"))
            {
                browseWarehouseHtml();
                return;
            }
        }
        finally
        {
            workbookView.ReleaseLock();
        }
    }

    /// <summary>
    /// Drill-down runs when the selection lies inside the summary block ER_DATA. It collects
    /// matching row indexes from the source sheet's ER_DATA and writes the mapped columns into the
    /// block below the detail header. It then re-points ER_HEADER_ROW_DETAIL, ER_SYMBOL_COL,
    /// ER_FOOTER_ROW_DETAIL and ER_DATA_DETAIL. Any exception is logged at debug level and
    /// swallowed, so nothing is shown to the user.
    /// </summary>
    private void workbookView_GroupSelectionChanged(object sender, SpreadsheetGear.Windows.Forms.RangeSelectionChangedEventArgs e)
    {
        workbookView.GetLock();
        try
        {
            var worksheet = workbookView.ActiveWorksheet;

            SpreadsheetGear.IRange dataSummaryRow;
            // Each name lookup is wrapped in its own try, so a sheet that lacks either block just
            // returns without a drill-down.
            try { dataSummaryRow = worksheet.Cells["ER_DATA"]; }
            catch { return; }

            SpreadsheetGear.IRange dataDetailRow;
            try { dataDetailRow = worksheet.Cells["ER_DATA_DETAIL"]; }
            catch { return; }

            var selectedCell = e.RangeSelection;
            // Only the selection's first row and column are tested. Example: ER_DATA at rows 10 to
            // 19 accepts rows 10 through 19 inclusive, because the upper bound is Row + RowCount -
            // 1.
            if (selectedCell == null ||
                selectedCell.Row < dataSummaryRow.Row ||
                selectedCell.Row > dataSummaryRow.Row + dataSummaryRow.RowCount - 1 ||
                selectedCell.Column < dataSummaryRow.Column ||
                selectedCell.Column > dataSummaryRow.Column + dataSummaryRow.ColumnCount - 1)
            {
                return;
            }

            // Find the data-source sheet referenced by the summary (e.g. "%Gains" for
            // warehouse buckets, or a per-bucket source like "Top 200" for dashboard Tops
            // tables). Falls back to "%Gains" if the named range isn't present.
            SpreadsheetGear.IWorksheet? gainsSheet = null;
            try
            {
                // The name is read from the workbook's names. A blank value, a null sheet or a
                // lookup exception all fall through to the fixed fallback sheet below.
                var srcNameRef = worksheet.Workbook.Names["ER_DATA_SOURCE_SHEET"];
                if (srcNameRef?.RefersToRange != null)
                {
                    var sheetName = srcNameRef.RefersToRange.Text?.Trim();
                    Serilog.Log.Debug("Drill-down: ER_DATA_SOURCE_SHEET = '{SheetName}'", sheetName);
                    if (!string.IsNullOrEmpty(sheetName))
                        gainsSheet = worksheet.Workbook.Worksheets[sheetName];
                }
            }
            catch (Exception lookupEx)
            {
                Serilog.Log.Debug("Drill-down: ER_DATA_SOURCE_SHEET lookup failed: {Ex}", lookupEx.Message);
            }
            if (gainsSheet == null)
            {
                try { gainsSheet = worksheet.Workbook.Worksheets["%Gains"]; }
                catch { return; }
            }
            if (gainsSheet == null)
            {
                Serilog.Log.Debug("Drill-down: No data sheet found");
                return;
            }
            Serilog.Log.Debug("Drill-down: Using data sheet '{Sheet}'", gainsSheet.Name);

            SpreadsheetGear.IRange gainsData;
            try { gainsData = gainsSheet.Cells["ER_DATA"]; }
            catch (Exception ex)
            {
                Serilog.Log.Debug("Drill-down: ER_DATA not found on '{Sheet}': {Ex}", gainsSheet.Name, ex.Message);
                return;
            }
            Serilog.Log.Debug("Drill-down: ER_DATA = {Rows} rows x {Cols} cols", gainsData.RowCount, gainsData.ColumnCount);

            SpreadsheetGear.IRange gainsHeader;
            try { gainsHeader = gainsSheet.Cells["ER_HEADER_ROW"]; }
            catch (Exception ex)
            {
                Serilog.Log.Debug("Drill-down: ER_HEADER_ROW not found: {Ex}", ex.Message);
                return;
            }

            // Build header lookup.
            var gainsHeaders = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            for (int col = 0; col < gainsHeader.ColumnCount; col++)
            {
                var name = gainsHeader[0, col].Text?.Trim();
                if (!string.IsNullOrEmpty(name) && !gainsHeaders.ContainsKey(name))
                    gainsHeaders[name] = col;
            }

            // Position and width come from ER_DATA_DETAIL as currently defined. Each drill-down
            // redefines that name, so its width carries over while its height follows the last
            // match count.
            int detailRow = dataDetailRow.Row;
            int detailCol = dataDetailRow.Column;
            int detailColCount = dataDetailRow.ColumnCount;

            // The row directly above the detail block holds the labels that decide which source
            // column feeds each detail column.
            var detailLabels = worksheet.Cells[detailRow - 1, detailCol, detailRow - 1, detailCol + detailColCount - 1];

            // Each detail column maps to a source column, or to -1 to stay blank. An exact header
            // match is tried first. Otherwise the label is tried with the prefix "% Pr Ch ", so a
            // label L matches a header "% Pr Ch L".
            var detailToGainsCol = new int[detailColCount];
            int symbolDetailCol = -1;
            for (int c = 0; c < detailColCount; c++)
            {
                var label = detailLabels[0, c].Text?.Trim();
                detailToGainsCol[c] = -1;
                if (!string.IsNullOrEmpty(label))
                {
                    if (gainsHeaders.TryGetValue(label, out int gc))
                    {
                        detailToGainsCol[c] = gc;
                    }
                    else if (gainsHeaders.TryGetValue("% Pr Ch " + label, out int gc2))
                    {
                        detailToGainsCol[c] = gc2;
                    }
                }
                // The column labeled Symb, in any case, later defines ER_SYMBOL_COL. Without one,
                // the first detail column is used.
                if (string.Equals(label, "Symb", StringComparison.OrdinalIgnoreCase))
                    symbolDetailCol = c;
            }

            var nameRef = worksheet.Names["ER_FIELD_NAME"];
            string drillDownLabel = "";

            // A ">= From" column marks a bucketed summary. Its presence selects range matching and
            // the BucketSheet template; its absence selects category-by-label matching and the
            // GroupSheet template.
            var colData = ExcelReportsHelper.GetColDataRange(worksheet, ">= From");

            List<int> matches;
            if (nameRef != null && colData != null)
            {
                var fieldName = nameRef.RefersToRange.Text?.Trim();
                Serilog.Log.Debug("Drill-down: Bucket field='{Field}', found in gains={Found}, gainsHeaders count={Count}",
                    fieldName, gainsHeaders.ContainsKey(fieldName ?? ""), gainsHeaders.Count);

                // The field name must be a header of the source sheet, because its column holds
                // the values being bucketed. If it is blank or not found, nothing is drilled into.
                if (string.IsNullOrEmpty(fieldName) || !gainsHeaders.TryGetValue(fieldName, out int gainsCol))
                    return;

                var fromRange = ExcelReportsHelper.GetColDataRange(worksheet, ">= From");
                var toRange = ExcelReportsHelper.GetColDataRange(worksheet, "< To");
                if (fromRange == null || toRange == null) return;

                // Offset of the selected row within the summary. It indexes the From, To and Range
                // columns, so those columns must line up row for row with ER_DATA.
                int dataRow = selectedCell.Row - dataSummaryRow.Row;
                if (dataRow < 0 || dataRow >= fromRange.RowCount) return;

                // A text value in From marks a category bucket, matched by text equality.
                // Otherwise From and To are read as numbers.
                bool isTextBucket = fromRange[dataRow, 0].ValueType == SpreadsheetGear.ValueType.Text;

                // A Range column supplies the label shown in ER_DETAIL_NAME. Without one, the
                // label is built from the bucket values below.
                var rangeCol = ExcelReportsHelper.GetColDataRange(worksheet, "Range");
                if (rangeCol != null && dataRow < rangeCol.RowCount)
                    drillDownLabel = rangeCol[dataRow, 0].Text;

                matches = new List<int>();

                if (isTextBucket)
                {
                    string textValue = fromRange[dataRow, 0].Text?.Trim();
                    if (string.IsNullOrEmpty(drillDownLabel))
                        drillDownLabel = textValue;

                    for (int g = 0; g < gainsData.RowCount; g++)
                    {
                        string gainsVal = gainsData[g, gainsCol].Text?.Trim();
                        // Case-insensitive comparison of trimmed text; two null texts also compare
                        // equal.
                        if (string.Compare(gainsVal, textValue, true) == 0)
                            matches.Add(g);
                    }
                }
                else
                {
                    double fromVal = Convert.ToDouble(fromRange[dataRow, 0].Value);
                    double toVal = Convert.ToDouble(toRange[dataRow, 0].Value);
                    // Equal bounds mean an exact-value bucket. Example: From 5, To 5 matches only
                    // 5 and is labeled "5", while From 0, To 5 matches values with 0 ≤ v < 5 and
                    // is labeled "0-5".
                    bool isExact = (fromVal == toVal);

                    if (string.IsNullOrEmpty(drillDownLabel))
                        drillDownLabel = isExact ? $"{fromVal}" : $"{fromVal}-{toVal}";

                    for (int g = 0; g < gainsData.RowCount; g++)
                    {
                        // Only numeric source cells are compared; blank and text cells never match
                        // a numeric bucket.
                        if (gainsData[g, gainsCol].ValueType == SpreadsheetGear.ValueType.Number)
                        {
                            double gainsVal = Convert.ToDouble(gainsData[g, gainsCol].Value);
                            bool inRange = isExact
                                ? (gainsVal == fromVal)
                                : (gainsVal >= fromVal && gainsVal < toVal);
                            if (inRange) matches.Add(g);
                        }
                    }
                }
            }
            else
            {
                // Category-by-label mode: match gains rows whose text equals the
                // label of the selected summary row.
                string fieldKey = nameRef?.RefersToRange?.Text?.Trim() ?? worksheet.Name;
                // Without ER_FIELD_NAME, the sheet's own name must equal a source header. For
                // example, a summary sheet named Sector reads the source column headed Sector.
                if (!gainsHeaders.TryGetValue(fieldKey, out int gainsCol))
                    return;

                // The key comes from the summary's first column on the selected row, whichever
                // summary cell was actually clicked.
                string selectedKey = worksheet.Cells[selectedCell.Row, dataSummaryRow.Column].Text?.Trim();
                if (string.IsNullOrEmpty(selectedKey))
                    return;

                drillDownLabel = selectedKey;

                matches = new List<int>();
                for (int g = 0; g < gainsData.RowCount; g++)
                {
                    string gainsVal = gainsData[g, gainsCol].Text?.Trim();
                    if (string.Compare(gainsVal, selectedKey, true) == 0)
                        matches.Add(g);
                }
            }

            // Sort by % Chg descending
            if (gainsHeaders.TryGetValue("% Chg", out int pctChgGainsCol))
            {
                // Sorts descending by % Chg, with non-numeric values counted as 0. Example: rows
                // with 3, blank and -2 sort as 3, blank, -2. List.Sort is not stable, so tied rows
                // may come out in any order. Without a % Chg header, matches keep source order.
                matches.Sort(delegate (int a, int b)
                {
                    double va = gainsData[a, pctChgGainsCol].ValueType == SpreadsheetGear.ValueType.Number
                        ? Convert.ToDouble(gainsData[a, pctChgGainsCol].Value) : 0;
                    double vb = gainsData[b, pctChgGainsCol].ValueType == SpreadsheetGear.ValueType.Number
                        ? Convert.ToDouble(gainsData[b, pctChgGainsCol].Value) : 0;
                    return vb.CompareTo(va);
                });
            }

            // If the chosen template sheet is null, the format copy and the footer copy below are
            // skipped.
            var detailTemplate = colData != null
                ? worksheet.Workbook.Worksheets["BucketSheet Template"]
                : worksheet.Workbook.Worksheets["GroupSheet Template"];

            // The old footer is cleared first because it sits below the previous detail rows and
            // would otherwise stay at a stale position.
            if (worksheet.Names["ER_FOOTER_ROW_DETAIL"]?.RefersToRange != null)
                worksheet.Names["ER_FOOTER_ROW_DETAIL"].RefersToRange.Clear();

            // Clears enough rows to cover both the new matches and anything left from a longer
            // earlier drill-down. Example: detail row 30, 12 matches and a used range of 80 rows
            // clears rows 30 through 110.
            int maxRow = Math.Max(detailRow + matches.Count, detailRow + worksheet.UsedRange.RowCount);
            worksheet.Cells[detailRow, detailCol, maxRow, detailCol + detailColCount - 1].Clear();

            // Formats come from the template's ER_DATA_DETAIL. The first target row receives
            // formats only, then FillDown copies that row over the rest, and ClearContents removes
            // the copied values while keeping the formats.
            if (matches.Count > 0 && detailTemplate != null)
            {
                var templateDataDetail = detailTemplate.Names["ER_DATA_DETAIL"]?.RefersToRange;
                if (templateDataDetail != null)
                {
                    var firstRow = worksheet.Cells[detailRow, detailCol, detailRow, detailCol + detailColCount - 1];
                    templateDataDetail.Copy(firstRow, SpreadsheetGear.PasteType.Formats, SpreadsheetGear.PasteOperation.None, false, false);

                    if (matches.Count > 1)
                    {
                        var extra = worksheet.Cells[detailRow, detailCol, detailRow + matches.Count - 1, detailCol + detailColCount - 1];
                        extra.FillDown();
                        extra.ClearContents();
                    }
                }
            }

            // Values are written by row and column through IValues: text as text, numbers as
            // doubles. Detail columns mapped to -1 stay empty.
            var wsValues = (SpreadsheetGear.Advanced.Cells.IValues)worksheet;
            for (int d = 0; d < matches.Count; d++)
            {
                int targetRow = detailRow + d;
                int srcRow = matches[d];
                for (int c = 0; c < detailColCount; c++)
                {
                    int gc = detailToGainsCol[c];
                    if (gc < 0)
                        continue;

                    var srcCell = gainsData[srcRow, gc];
                    // Any non-null value that isn't text is converted to double. A value that
                    // fails conversion is skipped and leaves the cell blank.
                    if (srcCell.ValueType == SpreadsheetGear.ValueType.Text)
                    {
                        wsValues.SetText(targetRow, detailCol + c, srcCell.Text);
                    }
                    else if (srcCell.Value != null)
                    {
                        try
                        {
                            wsValues.SetNumber(targetRow, detailCol + c, Convert.ToDouble(srcCell.Value));
                        }
                        catch { }
                    }
                }
            }

            // In bucket mode, the column whose label equals the bucket field gets the bucket
            // definition's number format. A null, General or @ (text) format is left unapplied.
            if (colData != null && nameRef?.RefersToRange != null)
            {
                var bucketFieldName = nameRef.RefersToRange.Text?.Trim();
                if (!string.IsNullOrEmpty(bucketFieldName))
                {
                    var bucketDef = WarehouseReturnsTask.GetBucketDefinition(worksheet.Workbook, bucketFieldName);
                    if (bucketDef.NumberFormat != null && bucketDef.NumberFormat != "General" && bucketDef.NumberFormat != "@")
                    {
                        for (int c = 0; c < detailColCount; c++)
                        {
                            // Only the first matching detail column is formatted, and only on the
                            // rows just written.
                            if (string.Compare(detailLabels[0, c].Text?.Trim(), bucketFieldName, true) == 0)
                            {
                                for (int d = 0; d < matches.Count; d++)
                                    worksheet.Cells[detailRow + d, detailCol + c].NumberFormat = bucketDef.NumberFormat;
                                break;
                            }
                        }
                    }
                }
            }

            // The detail name always spans at least one row, so an empty result still leaves a
            // valid one-row ER_DATA_DETAIL. Example: at row 30, 0 matches gives lastRow 30, and 4
            // matches gives 33.
            int lastRow = detailRow + Math.Max(matches.Count, 1) - 1;
            var dataDetail = worksheet.Cells[detailRow, detailCol, lastRow, detailCol + detailColCount - 1];

            // Each name is re-added with an absolute R1C1 reference prefixed by "=", which points
            // the existing name at the new range. The header sort above reads these names.
            worksheet.Names.Add("ER_HEADER_ROW_DETAIL", "=" + worksheet.Cells[detailRow - 1, detailCol, detailRow - 1, detailCol + detailColCount - 1].GetAddress(true, true, SpreadsheetGear.ReferenceStyle.R1C1, true, null));

            // ER_SYMBOL_COL points at the entire worksheet column holding symbols, not just the
            // detail rows.
            int symbolCol = detailCol + (symbolDetailCol >= 0 ? symbolDetailCol : 0);
            worksheet.Names.Add("ER_SYMBOL_COL", "=" + worksheet.Cells[0, symbolCol].EntireColumn.GetAddress(true, true, SpreadsheetGear.ReferenceStyle.R1C1, true, null));

            if (detailTemplate != null)
            {
                var templateFooter = detailTemplate.Names["ER_FOOTER_ROW_DETAIL"];
                var templateDataDetailName = detailTemplate.Names["ER_DATA_DETAIL"];
                if (templateFooter?.RefersToRange != null && templateDataDetailName?.RefersToRange != null)
                {
                    // The footer keeps the template's gap below its data: template footer row
                    // minus the template data's last row. Example: template data ending on row 20
                    // with its footer on row 22 gives an offset of 2, so with lastRow 33 the
                    // footer lands on row 35.
                    int rowOffset = templateFooter.RefersToRange.Row -
                        (templateDataDetailName.RefersToRange.Row + templateDataDetailName.RefersToRange.RowCount - 1);
                    int footerRow = lastRow + rowOffset;
                    var footerSource = templateFooter.RefersToRange;
                    // The footer's start column and width come from the template footer, not from
                    // the detail block.
                    var footerTarget = worksheet.Cells[footerRow, footerSource.Column, footerRow, footerSource.Column + footerSource.ColumnCount - 1];
                    footerSource.Copy(footerTarget);
                    worksheet.Names.Add("ER_FOOTER_ROW_DETAIL", "=" + footerTarget.GetAddress(true, true, SpreadsheetGear.ReferenceStyle.R1C1, true, null));
                }
            }

            // Redefined last; the old extent was captured in dataDetailRow at the start, so the
            // next header sort and drill-down use the new height.
            worksheet.Names.Add("ER_DATA_DETAIL", "=" + dataDetail.GetAddress(true, true, SpreadsheetGear.ReferenceStyle.R1C1, true, null));

            var detailNameRef = worksheet.Names["ER_DETAIL_NAME"];
            if (detailNameRef?.RefersToRange != null)
            {
                var sourceLabel = nameRef?.RefersToRange?.Text?.Trim() ?? worksheet.Name;
                // The title reads "<field>: <label>", using the sheet name when there is no
                // ER_FIELD_NAME.
                detailNameRef.RefersToRange.Value = sourceLabel + ": " + drillDownLabel;
            }

            sgServices?.RefreshChartLayouts();
        }
        catch (Exception ex)
        {
            // Failures are only logged at debug level, so the detail area may be left partly
            // rewritten with no message to the user.
            Serilog.Log.Debug(ex, "Group detail drill-down error");
            return;
        }
        finally
        {
            workbookView.ReleaseLock();
        }
    }

    /// <summary>
    /// Opens the settings form seeded from the sheet's named setting cells, and writes the three
    /// values back only when the dialog returns OK. Missing or non-date cells fall back to a fixed
    /// default start date and to today.
    /// </summary>
    private void showSettingsDialog(SpreadsheetGear.Shapes.IShape shape)
    {
        WarehouseSettingsForm settingsForm = new WarehouseSettingsForm();
        var fromCell = ExcelReportsHelper.TryGetNamedRange(workbookView.ActiveWorksheet, "ER_SETTING_FROMDATE");
        var toCell = ExcelReportsHelper.TryGetNamedRange(workbookView.ActiveWorksheet, "ER_SETTING_TODATE");
        var fileName = ExcelReportsHelper.TryGetNamedRange(workbookView.ActiveWorksheet, "ER_SETTING_WAREHOUSEFILENAME");

        DateTime fromDate = new DateTime(2012, 1, 1);
        DateTime toDate = DateTime.Now.Date;

        if (ExcelReportsHelper.GetCellDate(fromCell) != null) fromDate = ExcelReportsHelper.GetCellDate(fromCell).Value;
        if (ExcelReportsHelper.GetCellDate(toCell) != null) toDate = ExcelReportsHelper.GetCellDate(toCell).Value;

        settingsForm.dateRangePicker1.From = fromDate;
        settingsForm.dateRangePicker1.To = toDate;

        // File-name text starting with "Press" is treated as a prompt, so the form's file field
        // stays empty.
        if (!fileName.Text.StartsWith("Press"))
        {
            settingsForm.textEditFilename.Text = fileName.Text;
        }
        settingsForm.StartPosition = FormStartPosition.CenterParent;
        settingsForm.ShowDialog();
        if (settingsForm.DialogResult == DialogResult.OK)
        {
            // Values are written through Range[name] on the active sheet, so the three names must
            // resolve from that sheet.
            workbookView.ActiveWorksheet.Range["ER_SETTING_WAREHOUSEFILENAME"].Value = settingsForm.textEditFilename.Text;
            workbookView.ActiveWorksheet.Range["ER_SETTING_FROMDATE"].Value = settingsForm.dateRangePicker1.From;
            workbookView.ActiveWorksheet.Range["ER_SETTING_TODATE"].Value = settingsForm.dateRangePicker1.To;
        }
    }

    /// <summary>
    /// Returns the date that appears in the most rows of the Values sheet's date column, not the
    /// latest date. DateTime.MinValue means no sheet, no ranges, or no usable dates.
    /// </summary>
    private static DateTime findWarehouseLastDate(SpreadsheetGear.IWorkbook workbook)
    {
        var worksheet = workbook.Worksheets["Values"];
        if (worksheet == null) { Serilog.Log.Warning("findWarehouseLastDate: no 'Values' sheet"); return DateTime.MinValue; }
        var dateCol = ExcelReportsHelper.GetWorksheetDateColRange(worksheet);
        var dataRange = ExcelReportsHelper.GetDataFillRange(worksheet);
        Serilog.Log.Debug("findWarehouseLastDate: dateCol={DC} dataRange={DR}",
            dateCol != null, dataRange != null);
        if (dateCol == null || dataRange == null) return DateTime.MinValue;
        Serilog.Log.Debug("findWarehouseLastDate: dateCol rows={DCRows} col={DCCol}, dataRange rows={DRRows} cols={DRCols}",
            dateCol.RowCount, dateCol.Column, dataRange.RowCount, dataRange.ColumnCount);

        // Only cells lying in both the date column and the data fill range are read.
        var dateCells = dateCol.Intersect(dataRange);
        if (dateCells == null) { Serilog.Log.Warning("findWarehouseLastDate: no intersect"); return DateTime.MinValue; }
        Serilog.Log.Debug("findWarehouseLastDate: dateCells rows={Rows}", dateCells.RowCount);

        var dateCounts = new Dictionary<DateTime, int>();
        int nonNumeric = 0;
        int errors = 0;
        int processed = 0;
        DateTime? debugFirstDate = null, debugLastDate = null;

        for (int r = 0; r < dateCells.RowCount; r++)
        {
            var cell = dateCells[r, 0];
            // Non-numeric cells are counted and skipped, with details logged only for rows 0 to 2.
            if (cell.ValueType != SpreadsheetGear.ValueType.Number)
            {
                nonNumeric++;
                if (r < 3) Serilog.Log.Debug("findWarehouseLastDate: row {R} cell valueType={T} text='{Text}'", r, cell.ValueType, cell.Text);
                continue;
            }

            try
            {
                // Numbers are converted using the workbook's own date system and truncated to the
                // day, so several times on one day count as one date.
                DateTime date = workbook.NumberToDateTime(Convert.ToDouble(cell.Value)).Date;
                if (debugFirstDate == null) debugFirstDate = date;
                debugLastDate = date;
                // Example: date A in 3 rows and date B in 5 rows gives counts {A:3, B:5}, and B is
                // returned even if A is later.
                if (!dateCounts.ContainsKey(date)) dateCounts[date] = 0;
                dateCounts[date]++;
                processed++;
            }
            catch (Exception ex)
            {
                errors++;
                if (errors < 3) Serilog.Log.Debug(ex, "findWarehouseLastDate: row {R} parse error, text='{Text}'", r, cell.Text);
            }
        }

        Serilog.Log.Debug("findWarehouseLastDate: processed={P} nonNumeric={N} errors={E} uniqueDates={U} first={First} last={Last}",
            processed, nonNumeric, errors, dateCounts.Count, debugFirstDate, debugLastDate);

        if (dateCounts.Count == 0) return DateTime.MinValue;

        // Pick the date that appears with the most records.
        var topDates = dateCounts.OrderByDescending(kvp => kvp.Value).Take(5).ToList();
        foreach (var kvp in topDates)
            Serilog.Log.Debug("findWarehouseLastDate: top date {Date} count={Count}", kvp.Key, kvp.Value);
        // Take(5) only limits what is logged; the result is the single most frequent date.
        return topDates[0].Key;
    }

    /// <summary>
    /// Writes the chosen path to ER_SETTING_WAREHOUSEFILENAME, clears the HTML source cell, then
    /// remembers the path for this template. Cancelling the dialog changes nothing.
    /// </summary>
    private void browseWarehouseXlsx()
    {
        var workbook = workbookView.ActiveWorkbook;
        var fileNameCell = workbook.Names["ER_SETTING_WAREHOUSEFILENAME"];

        string initialPath = getInitialBrowsePath(fileNameCell, SettingLastWarehouseXlsx);

        using var dlg = new OpenFileDialog
        {
            Title = "Select Warehouse XLSX File",
            Filter = "Excel files (*.xlsx;*.xls)|*.xlsx;*.xls|All files (*.*)|*.*"
        };
        applyInitialPath(dlg, initialPath);
        // The dialog is owned by the form that hosts the workbook view.
        if (dlg.ShowDialog((Form)workbookView.FindForm()!) != DialogResult.OK) return;

        var selected = dlg.FileName;
        if (fileNameCell?.RefersToRange != null)
            fileNameCell.RefersToRange.Value = selected;

        var htmlCell = workbook.Names["ER_SETTING_WAREHOUSE_HTML_SOURCE"];
        if (htmlCell?.RefersToRange != null)
            htmlCell.RefersToRange.Value = "";

        saveLastBrowsed(SettingLastWarehouseXlsx, selected);
    }

    /// <summary>
    /// Works like the XLSX browse, but sets only the HTML source cell and leaves the XLSX path as
    /// it is.
    /// </summary>
    private void browseWarehouseHtml()
    {
        var htmlCell = workbookView.ActiveWorkbook.Names["ER_SETTING_WAREHOUSE_HTML_SOURCE"];
        string initialPath = getInitialBrowsePath(htmlCell, SettingLastWarehouseHtml);

        using var dlg = new OpenFileDialog
        {
            Title = "Select PELRATRA HTML Warehouse Export",
            Filter = "PELRATRA HTML export (*.html;*.htm)|*.html;*.htm|All files (*.*)|*.*"
        };
        applyInitialPath(dlg, initialPath);
        if (dlg.ShowDialog((Form)workbookView.FindForm()!) != DialogResult.OK) return;

        var selected = dlg.FileName;
        if (htmlCell?.RefersToRange != null)
            htmlCell.RefersToRange.Value = selected;

        saveLastBrowsed(SettingLastWarehouseHtml, selected);
    }

    // Text containing '{' is a placeholder prompt rather than a real path.
    private static bool isPlaceholderValue(string text)
        => !string.IsNullOrWhiteSpace(text) && text.Contains('{');

    // Priority: resolved workbook value → last-browsed setting.
    private string getInitialBrowsePath(SpreadsheetGear.IName? cellName, string settingKey)
    {
        // The cell text is resolved first. A blank result, or one still containing '{', gives way
        // to the saved setting; if nothing was saved, the resolved text is returned even when it
        // is blank or a placeholder.
        var resolved = PathResolver.ResolveFolderPath(cellName?.RefersToRange?.Text?.Trim() ?? "");
        if (!string.IsNullOrWhiteSpace(resolved) && !resolved.Contains('{'))
            return resolved;

        var templateKey = getTemplateSettingsKey();
        var settings = JalveVel.Core.TemplateSettings.ForTemplate(templateKey);
        var saved = settings.Get(settingKey, (string?)null);
        return string.IsNullOrWhiteSpace(saved) ? resolved : saved!;
    }

    // Sets InitialDirectory / FileName on the dialog based on what we know.
    private static void applyInitialPath(OpenFileDialog dlg, string path)
    {
        // An existing file opens in its folder with that file preselected. An existing folder
        // opens there. Otherwise the parent folder is used if present; failing that, the dialog
        // keeps its defaults.
        if (string.IsNullOrWhiteSpace(path))
            return;

        if (File.Exists(path))
        {
            dlg.InitialDirectory = Path.GetDirectoryName(path);
            dlg.FileName = Path.GetFileName(path);
            return;
        }

        if (Directory.Exists(path))
        {
            dlg.InitialDirectory = path;
            return;
        }

        // Fall back to the parent folder if it exists.
        var parent = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(parent) && Directory.Exists(parent))
            dlg.InitialDirectory = parent;
    }

    /// <summary>
    /// Failures to save settings are logged as warnings only. The chosen path has already been
    /// written to the workbook.
    /// </summary>
    private void saveLastBrowsed(string settingKey, string path)
    {
        try
        {
            var templateKey = getTemplateSettingsKey();
            var settings = JalveVel.Core.TemplateSettings.ForTemplate(templateKey);
            settings.Set(settingKey, path);
            settings.Save();
        }
        catch (Exception ex) { Serilog.Log.Warning(ex, "Failed to save {Key}", settingKey); }
    }

    /// <summary>
    /// Runs in three phases: checks under the lock, data gathering under the lock, then a
    /// background request whose continuation writes results on the UI thread.
    /// </summary>
    private void runAIAnalysis()
    {
        if (aiAnalysisInProgress)
        {
            MessageBox.Show("AI analysis is already in progress. Please wait for the result.",
                "AI Analysis", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        workbookView.GetLock();
        try
        {
            var analysisSheet = workbookView.ActiveWorkbook.Worksheets["AI Analysis"];
            var paraName = analysisSheet?.Names["ER_AI_ANALYSIS_PARAGRAPH"];
            var existing = paraName?.RefersToRange?.MergeArea[0, 0].Text?.Trim();
            // A paragraph already longer than 500 characters counts as a finished analysis, so the
            // sheet is just selected and no request is sent.
            if (!string.IsNullOrWhiteSpace(existing) && existing.Length > 500)
            {
                analysisSheet!.Select();
                return;
            }
        }
        finally { workbookView.ReleaseLock(); }

        // Free users at or past the usage limit see the subscription form instead. The limit
        // applies only when usage can be tracked.
        if (!JalveVel.Licensing.Licenser.HasActiveSubscription
            && JalveVel.Business.AITemplateUsageTracker.CanTrackUsage
            && JalveVel.Business.AITemplateUsageTracker.GetUsageCount() >= JalveVel.Business.AITemplateUsageTracker.MaxFreeUses)
        {
            using var limitForm = new JalveVel.Licensing.PremiumDataSubscriptionRequiredForm();
            limitForm.Message = JalveVel.Business.AITemplateUsageTracker.TextLimitReached;
            limitForm.ShowDialog(workbookView.FindForm());
            return;
        }

        Serilog.Log.Information("AI Analysis button clicked");

        workbookView.GetLock();
        // Created before the try so the filled request is still in scope after the lock is
        // released, when the background task receives it.
        var request = new WarehouseDashboardTask.AIAnalysisRequest();
        try
        {
            var workbook = workbookView.ActiveWorkbook;

            // Require computed market stats
            var marketStatsSheet = workbook.Worksheets["Market Stats"];
            if (marketStatsSheet == null)
            {
                MessageBox.Show("No Market Stats sheet found.", "AI Analysis",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var mkvRange = marketStatsSheet.Names["ER_DATA"]?.RefersToRange;
            if (mkvRange == null || mkvRange.RowCount == 0)
            {
                MessageBox.Show("Market stats have not been computed yet. Run the dashboard template first.",
                    "AI Analysis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Sectored-sample safety gate: refuse a fresh AI generation when the
            // export is filtered (fewer sectored stocks than the full universe).
            var (sectored, totalRows) = WarehouseDashboardTask.GetSectoredCountInfo(workbook);
            // A sectored count of 0 does not block; only a positive count below the total row
            // count does.
            if (sectored > 0 && sectored < totalRows)
            {
                MessageBox.Show(
                    $"Warehouse export contains {sectored:N0} sectored stocks. " +
                    $"AI Market Analysis requires the full PELRATRA sectored universe " +
                    $"(~{totalRows:N0} stocks) to produce a valid market-wide analysis.\n\n" +
                    $"Your export looks filtered — likely from running an PELRATRA view that has " +
                    $"a filter applied. Re-export from PELRATRA without a view filter, then re-run " +
                    $"the dashboard.",
                    "AI Analysis Disabled — Filtered Export",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            request.MarketStats = WarehouseDashboardTask.SerializeMarketStats(marketStatsSheet);
            if (string.IsNullOrWhiteSpace(request.MarketStats))
            {
                MessageBox.Show("Could not read market stats data.", "AI Analysis",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The date may arrive as a DateTime, an OLE Automation serial number or a string. Each
            // form becomes yyyy-MM-dd in invariant culture, and a value that can't be converted
            // leaves WarehouseDate unset.
            var warehouseDateObj = workbook.Names["ER_SETTING_WAREHOUSE_DATE"]?.RefersToRange?.Value;
            DateTime? warehouseDateForAi = null;
            if (warehouseDateObj is DateTime wd) { warehouseDateForAi = wd; }
            else if (warehouseDateObj is double od) { try { warehouseDateForAi = DateTime.FromOADate(od); } catch { } }
            else if (warehouseDateObj is string ws && DateTime.TryParse(ws, out var parsedWd)) { warehouseDateForAi = parsedWd; }
            if (warehouseDateForAi.HasValue)
                request.WarehouseDate = warehouseDateForAi.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);

            // Fills the request's two collections in place.
            WarehouseDashboardTask.SerializeDistributions(workbook,
                request.BucketDistributions, request.GroupBreakdowns);

            // Today's daily returns metrics from the PELRATRA warehouse
            request.TodayMetrics = WarehouseDashboardTask.ComputeTodayMetrics(workbook);

            // The flag is set only after every check has passed, so each earlier return leaves new
            // clicks allowed.
            aiAnalysisInProgress = true;
            var aiSheet = workbook.Worksheets["AI Analysis"];
            if (aiSheet != null)
            {
                aiSheet.Select();
                var aiName = aiSheet.Names["ER_AI_ANALYSIS_PARAGRAPH"];
                if (aiName?.RefersToRange != null)
                    aiName.RefersToRange.MergeArea[0, 0].Value = "Requesting AI analysis...\n\n" + getUsageStatusText();
            }
        }
        finally
        {
            workbookView.ReleaseLock();
        }

        // The wait cursor, the timer and the background task all start after the lock is released,
        // so the view stays usable while waiting.
        var parentForm = workbookView.FindForm();
        var previousCursor = parentForm?.Cursor ?? Cursors.Default;
        if (parentForm != null)
            parentForm.Cursor = Cursors.WaitCursor;

        var startTime = DateTime.Now;

        // This WinForms timer ticks on the UI thread every 2 seconds and rewrites the paragraph
        // with the elapsed seconds, e.g. "(6s elapsed". It stops and disposes itself once the flag
        // is cleared, and the continuation also stops it.
        var heartbeatTimer = new System.Windows.Forms.Timer { Interval = 2000 };
        heartbeatTimer.Tick += (s, e) =>
        {
            if (!aiAnalysisInProgress)
            {
                heartbeatTimer.Stop();
                heartbeatTimer.Dispose();
                return;
            }
            try
            {
                workbookView.GetLock();
                try
                {
                    var aiName = workbookView.ActiveWorkbook.Worksheets["AI Analysis"]?.Names["ER_AI_ANALYSIS_PARAGRAPH"];
                    if (aiName?.RefersToRange != null)
                    {
                        var elapsed = (int)(DateTime.Now - startTime).TotalSeconds;
                        aiName.RefersToRange.MergeArea[0, 0].Value =
                            $"Requesting AI analysis... ({elapsed}s elapsed — this may take up to 2 minutes)\n\n" + getUsageStatusText();
                    }
                }
                finally { workbookView.ReleaseLock(); }
            }
            catch (Exception ex)
            {
                Serilog.Log.Debug(ex, "Heartbeat update failed");
            }
        };
        heartbeatTimer.Start();

        // The background call receives only the request object gathered under the lock.
        var task = Task.Run(() => WarehouseDashboardTask.RequestAIAnalysis(request));

        // The continuation runs on the UI synchronization context captured here, so it can use the
        // workbook, the cursor and message boxes. It clears the flag before anything else, so a
        // failure still allows a retry.
        task.ContinueWith(t =>
        {
            heartbeatTimer.Stop();
            heartbeatTimer.Dispose();
            workbookView.GetLock();
            try
            {
                aiAnalysisInProgress = false;
                if (parentForm != null) parentForm.Cursor = previousCursor;

                var wb = workbookView.ActiveWorkbook;

                // A faulted task shows its first inner exception's message and returns before
                // t.Result is read, because reading Result would rethrow.
                if (t.Exception != null)
                {
                    Serilog.Log.Warning(t.Exception, "AI analysis failed");
                    MessageBox.Show("AI analysis request failed.\n\n" + t.Exception.InnerException?.Message,
                        "AI Analysis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                var result = t.Result;
                Serilog.Log.Information("AI Analysis: result={HasResult}, narrative={NLen}, screens={SLen}",
                    result.HasValue, result?.Narrative?.Length ?? 0, result?.ScreensJson?.Length ?? 0);

                // A null result is reported as unavailable, and nothing is written to the
                // workbook.
                if (!result.HasValue)
                {
                    MessageBox.Show("AI analysis unavailable. Check your internet connection.",
                        "AI Analysis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Write narrative immediately so user sees it
                if (!string.IsNullOrWhiteSpace(result.Value.Narrative))
                    WarehouseDashboardTask.PopulateAIAnalysisSheet(wb, result.Value.Narrative);

                Serilog.Log.Information("AI Analysis: ScreensJson is {Status}, length={Len}",
                    string.IsNullOrWhiteSpace(result.Value.ScreensJson) ? "empty" : "present",
                    result.Value.ScreensJson?.Length ?? 0);

                // Persist the JSON so it survives save/reload
                if (!string.IsNullOrWhiteSpace(result.Value.ScreensJson))
                {
                    // The screens JSON is stored in ER_AI_SCREENS before screen worksheets are
                    // generated from it.
                    var scName = wb.Worksheets["AI Analysis"]?.Names["ER_AI_SCREENS"];
                    if (scName?.RefersToRange != null)
                        scName.RefersToRange.Value = result.Value.ScreensJson;
                    WarehouseDashboardTask.GenerateScreenWorksheets(wb, result.Value.ScreensJson);
                    sgServices?.RefreshChartLayouts();
                }

                // Hyperlinks are added even when no screens came back.
                WarehouseDashboardTask.AddScreenHyperlinks(wb);

                // Select AI Analysis sheet and save so state persists
                var finalAiSheet = wb.Worksheets["AI Analysis"];
                if (finalAiSheet != null) finalAiSheet.Select();

                // A save failure is only logged; the results are already in the open workbook.
                try { wb.Save(); }
                catch (Exception ex) { Serilog.Log.Warning(ex, "Failed to save workbook after AI analysis"); }

                // Usage is counted after every successful result, for subscribers as well, and the
                // call is not awaited.
                JalveVel.Business.AITemplateUsageTracker.IncrementAsync();
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }, TaskScheduler.FromCurrentSynchronizationContext());
    }

    /// <summary>
    /// Adds the three settings buttons on Template Info and the AI button on Dashboard, skipping
    /// either sheet if it is absent. It also swaps placeholder path text for the paths last browsed
    /// with this template.
    /// </summary>
    private void createShapes()
    {
        workbookView.GetLock();
        try
        {
            var templateInfo = workbookView.ActiveWorkbook.Worksheets["Template Info"];
            if (templateInfo != null)
            {
                addButtonShape(templateInfo, "ER_BUTTON_SETTINGS", "Settings", "Change Settings");
                addButtonShape(templateInfo, "ER_BUTTON_BROWSE_WAREHOUSE", "BrowseWarehouseFile", "Browse...");
                addButtonShape(templateInfo, "ER_BUTTON_BROWSE_WAREHOUSE_HTML", "BrowseWarehouseHtml", "Browse...");
            }

            // Replace placeholder paths with the last-browsed values.
            var templateKey = getTemplateSettingsKey();
            var tplSettings = JalveVel.Core.TemplateSettings.ForTemplate(templateKey);
            var xlsxName = workbookView.ActiveWorkbook.Names["ER_SETTING_WAREHOUSEFILENAME"];
            // Only placeholder text containing '{' is replaced, so a path the user already entered
            // is kept. A saved null writes an empty string.
            if (xlsxName?.RefersToRange != null && isPlaceholderValue(xlsxName.RefersToRange.Text) && tplSettings.Has(SettingLastWarehouseXlsx))
            {
                xlsxName.RefersToRange.Value = tplSettings.Get(SettingLastWarehouseXlsx, (string?)null) ?? "";
            }

            var htmlName = workbookView.ActiveWorkbook.Names["ER_SETTING_WAREHOUSE_HTML_SOURCE"];
            if (htmlName?.RefersToRange != null && isPlaceholderValue(htmlName.RefersToRange.Text) && tplSettings.Has(SettingLastWarehouseHtml))
            {
                htmlName.RefersToRange.Value = tplSettings.Get(SettingLastWarehouseHtml, (string?)null) ?? "";
            }

            // AI Analysis button on Dashboard tab
            var dashboardSheet = workbookView.ActiveWorkbook.Worksheets["Dashboard"];
            if (dashboardSheet != null)
            {
                addButtonShape(dashboardSheet, "ER_BUTTON_AIANALYSIS", "AIAnalysis", "AI Analysis");
            }
        }
        finally
        {
            workbookView.ReleaseLock();
        }
    }

    /// <summary>
    /// Example: a limit of 5 with 2 uses gives "3 of 5 free AI generations remaining", and 7 uses
    /// gives 0 because the count is clamped.
    /// </summary>
    private static string getUsageStatusText()
    {
        if (Licensing.Licenser.HasActiveSubscription)
            return "∞  Unlimited AI generations — included with your subscription";
        if (!Business.AITemplateUsageTracker.CanTrackUsage)
            return "AI generation available";
        int used = Business.AITemplateUsageTracker.GetUsageCount();
        int limit = Business.AITemplateUsageTracker.MaxFreeUses;
        int remaining = Math.Max(0, limit - used);
        return $"{remaining} of {limit} free AI generations remaining";
    }

    /// <summary>
    /// Skips the work if a shape with this name already exists, so repeated calls add no
    /// duplicates, and also if the placeholder name is missing. The button covers the placeholder
    /// cell or its whole merged area, measured from its first column and row to the column and row
    /// just past it. Example: a merge over columns 2 and 3 spans from ColumnToPoints(2) to
    /// ColumnToPoints(4).
    /// </summary>
    private void addButtonShape(SpreadsheetGear.IWorksheet worksheet, string namedRange, string shapeName, string buttonText)
    {
        foreach (SpreadsheetGear.Shapes.IShape shape in worksheet.Shapes)
        {
            if (shape.Name == shapeName) return;
        }

        var placeholder = ExcelReportsHelper.TryGetNamedRange(worksheet, namedRange);
        if (placeholder == null) return;

        var mergeArea = placeholder.MergeCells ? placeholder.MergeArea : placeholder;
        var wsWindow = worksheet.WindowInfo;

        double left = wsWindow.ColumnToPoints(mergeArea.Column);
        double top = wsWindow.RowToPoints(mergeArea.Row);
        double right = wsWindow.ColumnToPoints(mergeArea.Column + mergeArea.ColumnCount);
        double bottom = wsWindow.RowToPoints(mergeArea.Row + mergeArea.RowCount);
        double width = right - left;
        double height = bottom - top;

        var buttonShape = worksheet.Shapes.AddFormControl(SpreadsheetGear.Shapes.FormControlType.Button, left, top, width, height);
        buttonShape.Name = shapeName;
        buttonShape.TextFrame.Characters.Text = buttonText;
    }
}
