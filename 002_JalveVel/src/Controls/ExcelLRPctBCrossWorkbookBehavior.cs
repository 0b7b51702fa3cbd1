/*
 * Adds Fetch Data and Sort buttons to a report's "Values" sheet and runs them. Fetching fills each
 * result column with a value queried from a summary workbook for the row's symbol, the source
 * column's file tag and the chosen period; sorting reorders the data rows by the columns under
 * named sort ranges. A left click on one data cell fills a details viewer with the matching
 * summary row and the filtered trade list for that cell's source. Source ids become file paths
 * through the DataLookup workbook, and the bracketed part of a path is the file tag. Each handler
 * works under the view's lock.
 */
using Newtonsoft.Json;

using Irange=SpreadsheetGear.IRange;
using System.Windows.Forms;
using System;
using JalveVel.Reports;
using JalveVel.Business;
using JalveVel.Core;

namespace JalveVel.Controls
{
    class ExcelLRPctBCrossWorkbookBehavior : WorkbookBehavior
    {
        /// <summary>
        /// Cached details viewer behind AttachedDetailsWorkbookViewer; null until the first detail
        /// click, and replaced once the viewer has been disposed.
        /// </summary>
        private IWorkbookViewer attachedDetailsWorkbookViewer = null;
        private OpenFileDialog openTradeListFilesDlg = new OpenFileDialog();
        private OpenFileDialog openTagFileDlg = new OpenFileDialog();

        protected override void initialize()
        {
            base.initialize();
            // Buttons are only added when the workbook is opened as a report.
            if (IsReportMode)
            {
                createShapes();
            }
        }

        /// <summary>
        /// Places each button over the top-left cell of its named range, one column wide less 2
        /// points and one row high. For example, a column from 100 to 164 points and a row from 20
        /// to 35 points give a 62 by 15 point button at (100, 20). A missing named range skips only
        /// that button.
        /// </summary>
        private void createShapes()
        {
            workbookView.GetLock();
            try
            {
                SpreadsheetGear.IWorksheet activeSheet = workbookView.ActiveWorkbook.Worksheets["Values"];
                if (activeSheet != null)
                {
                    SpreadsheetGear.IWorksheetWindowInfo activeSheetWindowInfo = activeSheet.WindowInfo;
                    bool blnShapeFound = false;
                    foreach (SpreadsheetGear.Shapes.IShape shape in activeSheet.Shapes)
                    {
                        if (shape.Name == "FetchData")
                        {
                            blnShapeFound = true;
                        }
                    }
                    // Only the FetchData shape is looked for: when it already exists neither
                    // button is added, so a workbook that already carries the buttons does not get
                    // second copies.
                    if (!blnShapeFound)
                    {

                        //Fetch Data Button
                        Irange defnPAINTBARS = ExcelReportsHelper.TryGetNamedRange(activeSheet, "ER_BUTTON_FETCHDATA");
                        if(defnPAINTBARS!=null)
                        {
                            double efSpacing = 2;
                            double efX1 = activeSheetWindowInfo.ColumnToPoints(defnPAINTBARS.Column);
                            double efY1 = activeSheetWindowInfo.RowToPoints(defnPAINTBARS.Row);
                            double efX2 = activeSheetWindowInfo.ColumnToPoints(defnPAINTBARS.Column + 1) - efSpacing;
                            double efY2 = activeSheetWindowInfo.RowToPoints(defnPAINTBARS.Row + 1);
                            double efWidth = efX2 - efX1;
                            double efHeight = efY2 - efY1;
                            SpreadsheetGear.Shapes.IShape formEffectiveFloat = activeSheet.Shapes.AddFormControl(SpreadsheetGear.Shapes.FormControlType.Button, efX1, efY1, efWidth, efHeight);
                            formEffectiveFloat.Name = "FetchData";
                            formEffectiveFloat.TextFrame.Characters.Text = "Fetch Data";
                        }

                        //Sort Button
                        defnPAINTBARS = ExcelReportsHelper.TryGetNamedRange(activeSheet, "ER_BUTTON_SORT");
                        if (defnPAINTBARS != null)
                        {
                            double mySpacing = 2;
                            double myX1 = activeSheetWindowInfo.ColumnToPoints(defnPAINTBARS.Column);
                            double myY1 = activeSheetWindowInfo.RowToPoints(defnPAINTBARS.Row);
                            double myX2 = activeSheetWindowInfo.ColumnToPoints(defnPAINTBARS.Column + 1) - mySpacing;
                            double myY2 = activeSheetWindowInfo.RowToPoints(defnPAINTBARS.Row + 1);
                            double myWidth = myX2 - myX1;
                            double myHeight = myY2 - myY1;
                            SpreadsheetGear.Shapes.IShape formMergedEffectiveFloat = activeSheet.Shapes.AddFormControl(SpreadsheetGear.Shapes.FormControlType.Button, myX1, myY1, myWidth, myHeight);
                            formMergedEffectiveFloat.Name = "Sort";
                            formMergedEffectiveFloat.TextFrame.Characters.Text = "Sort";
                        }                        
                    }
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }

        /// <summary>
        /// Any error from a button action is caught here and shown in a message box after the
        /// view lock is released; a failed fetch or sort may leave the sheet partly updated.
        /// </summary>
        public override void HandleShapeAction(SpreadsheetGear.Windows.Forms.ShapeActionEventArgs e)
        {
            base.HandleShapeAction(e);
            string errorMessage = null;
            workbookView.GetLock();
            try
            {
                // Clicks are routed by the shape names set in createShapes; other action types and
                // other shapes have no effect here.
                if (e.ShapeActionType == SpreadsheetGear.Windows.Forms.ShapeActionType.Click)
                {
                    if (e.Shape.Name.Equals("FetchData"))
                    {
                        fetchData(e.Shape);
                    }
                    else if (e.Shape.Name.Equals("Sort"))
                    {
                        sort();

                    }
                }
            }
            catch (Exception ex)
            {
                String r = ex.Message;
                errorMessage = r;
            }
            finally
            {
                workbookView.ReleaseLock();
            }
            if (errorMessage != null)
            {
                MessageBox.Show(errorMessage);
            }
        }

        /// <summary>
        /// Applies one single-key ascending sort per column, treating text as numbers. The
        /// ER_SORT_REVERSE columns go first, from rightmost to leftmost, then the ER_SORT_FORWARD
        /// columns from leftmost to rightmost. With ER_SORT_REVERSE over sheet columns 2 to 4, the
        /// keys are 4, 3, 2.
        /// </summary>
        private void sort()
        {
            SpreadsheetGear.IWorksheet activeSheet = workbookView.ActiveWorkbook.Worksheets["Values"];
            SpreadsheetGear.IRange sortForward = activeSheet.Range["ER_SORT_FORWARD"];
            SpreadsheetGear.IRange sortReverse = activeSheet.Range["ER_SORT_REVERSE"];

            // Both passes sort the same range returned by GetWorksheetDataRange.
            var data = ExcelReportsHelper.GetWorksheetDataRange(activeSheet);
            if (sortReverse != null)
            {
                for (int col = sortReverse.Column + sortReverse.ColumnCount - 1; col >= sortReverse.Column; col--)
                {
                    SpreadsheetGear.SortKey cols = new SpreadsheetGear.SortKey(col, SpreadsheetGear.SortOrder.Ascending, SpreadsheetGear.SortDataOption.TextAsNumbers);
                    data.Sort(SpreadsheetGear.SortOrientation.Rows, false, cols);
                }
            }
            if (sortForward != null)
            {
                for (int col = sortForward.Column; col <= sortForward.Column + sortForward.ColumnCount - 1; col++)
                {
                    SpreadsheetGear.SortKey cols = new SpreadsheetGear.SortKey(col, SpreadsheetGear.SortOrder.Ascending, SpreadsheetGear.SortDataOption.TextAsNumbers);
                    data.Sort(SpreadsheetGear.SortOrientation.Rows, false, cols);
                }
            }            
        }

        /// <summary>
        /// Fills the result block row by row. Each source column in ER_HEADER_SOURCE maps to the
        /// column at a fixed offset towards ER_HEADER_RESULTS, and its value comes from QueryFE50
        /// on the summary workbook. A failed query or missing name throws, and HandleShapeAction
        /// shows the message; cells written before that keep their new values.
        /// </summary>
        private void fetchData(SpreadsheetGear.Shapes.IShape shape)
        {
            SpreadsheetGear.IWorksheet activeSheet = workbookView.ActiveWorkbook.Worksheets["Values"];            

            if(activeSheet!=null)
            {
                SpreadsheetGear.IName defnQuerySpread = ExcelReportsHelper.GetDefinedName(activeSheet, "ER_QUERY_SPREAD");
                SpreadsheetGear.IName defnQueryYear = ExcelReportsHelper.GetDefinedName(activeSheet, "ER_QUERY_YEAR");
                SpreadsheetGear.IName defnQueryLast10 = ExcelReportsHelper.GetDefinedName(activeSheet, "ER_QUERY_LAST10");
                SpreadsheetGear.IName defnQueryLast5 = ExcelReportsHelper.GetDefinedName(activeSheet, "ER_QUERY_LAST5");
                SpreadsheetGear.IName defnQueryFullFetch = ExcelReportsHelper.GetDefinedName(activeSheet, "ER_QUERY_FULLFETCH");

                SpreadsheetGear.IRange rangeYear = defnQueryYear.RefersToRange;
                SpreadsheetGear.IRange rangeSpread = defnQuerySpread.RefersToRange;
                SpreadsheetGear.IRange rangeLast10 = defnQueryLast10.RefersToRange;
                SpreadsheetGear.IRange rangeLast5 = defnQueryLast5.RefersToRange;

                string strSelectedYear = rangeYear.Text;
                string strSelectedSpread = rangeSpread.Text;
                string strSelectedLast10 = rangeLast10.Text;
                string strSelectedLast5 = rangeLast5.Text;
                bool fullFetch = Convert.ToInt32(defnQueryFullFetch.RefersToRange.Value) == 1; // False will blank zeros

                // The summary workbook registered as MFSUMMARY in DataLookup is opened once here
                // and reused for every cell query below.
                SpreadsheetGear.IWorkbook wbTradeData = SpreadsheetGear.Factory.GetWorkbook(getMFReportFilename());
                MonteCarloSummaryWrapper template_helper_trades = new MonteCarloSummaryWrapper(wbTradeData);

                // Column labels passed to QueryFE50 for the file tag, spread, symbol and period
                // filters; only the period column changes below.
                string gscFileLabel = "File Tag";
                string gscSpreadCol = "Spread Name";
                string gscSymbolCol = "SYMBOL";
                string gscPeriodCol = "YEAR";

                string gsFilterName = strSelectedYear;

                // The period filter is picked by priority: a year wins, then ER_QUERY_LAST10, then
                // ER_QUERY_LAST5. With the year empty and LAST10 holding "X", the query filters
                // column LAST10 on "X". With all three empty it stays on YEAR with the empty year
                // text.
                if (!string.IsNullOrEmpty(strSelectedYear))
                {
                    gscPeriodCol = "YEAR";
                    gsFilterName = strSelectedYear;
                }
                else if (!string.IsNullOrEmpty(strSelectedLast10))
                {
                    gscPeriodCol = "LAST10";
                    gsFilterName = strSelectedLast10;
                }
                else if (!string.IsNullOrEmpty(strSelectedLast5))
                {
                    gscPeriodCol = "LAST5";
                    gsFilterName = strSelectedLast5;
                }

                SpreadsheetGear.IRange symbolRange = ExcelReportsHelper.GetWorksheetSymbolColRange(activeSheet);
                SpreadsheetGear.IRange dataRange = ExcelReportsHelper.GetWorksheetDataRange(activeSheet);
                SpreadsheetGear.IRange firstSourceRange= activeSheet.Range["ER_HEADER_SOURCE"];
                SpreadsheetGear.Advanced.Cells.IValues cellValues = (SpreadsheetGear.Advanced.Cells.IValues)activeSheet;

                // Distance from source columns to result columns. With ER_HEADER_SOURCE at column
                // 3 and ER_HEADER_RESULTS at column 10 the offset is 7, so the value for source
                // column 4 is written to column 11.
                int offsetColumns = activeSheet.Range["ER_HEADER_RESULTS"].Column - firstSourceRange.Column;
                for (int row = dataRange.Row; row <= dataRange.Row + dataRange.RowCount - 1; row++)
                {
                    // An empty symbol cell yields an empty symbol rather than an exception, and
                    // the query still runs with it.
                    string gscTheSymbol = cellValues[row, symbolRange.Column] != null ? cellValues[row, symbolRange.Column].Text : string.Empty;

                    for (int col = firstSourceRange.Column; col < firstSourceRange.Column + firstSourceRange.ColumnCount; col++)
                    {
                        SpreadsheetGear.Advanced.Cells.IValue value = cellValues[row, col];

                        // Without full fetch only source cells holding a positive number are
                        // queried; empty, zero or negative cells get their result cell cleared.
                        if (fullFetch || (value is not null && value.Number > 0))
                        {
                            // The source id is read from the header row of ER_HEADER_SOURCE in
                            // this column and turned into a file tag. DataLookup is reopened for
                            // each queried cell.
                            string sourceId = cellValues[firstSourceRange.Row, col].Text;
                            string gscTheFileDescriptor = getFileTagFromID(sourceId);

                            double lValue = template_helper_trades.QueryFE50(gscFileLabel, gscSpreadCol, gscSymbolCol, gscPeriodCol, gscTheFileDescriptor, strSelectedSpread, gscTheSymbol, gsFilterName);
                            activeSheet.Range[row, col+ offsetColumns].Value = lValue;
                            // A NaN result is written as "-" text; any other result is stored as a
                            // number.
                            if (!Double.IsNaN(lValue))
                            {
                                cellValues.SetNumber(row, col + offsetColumns, lValue);
                            }
                            else
                            {
                                cellValues.SetText(row, col + offsetColumns, "-"); // not clearing because could be old data
                            }
                        }
                        else
                        {
                            cellValues.Clear(row, col + offsetColumns);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles a left click on one cell inside ER_DATA. It rebuilds the query fetchData uses,
        /// for the clicked row's symbol and the clicked column's source, then fills the first sheet
        /// of the details viewer. Clicks elsewhere, other buttons and multi-cell ranges return
        /// early, and the finally block still releases the lock.
        /// </summary>
        public override void MouseClick(object sender, MouseEventArgs e)
        {
            base.MouseClick(sender, e);
            workbookView.GetLock();
            
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    SpreadsheetGear.IRange clickedRange = workbookView.LocationToRange(e.Location);

                    if (clickedRange == null)
                        return;

                    // Clicks on a sheet without an ER_DATA name, or outside ER_DATA, are ignored.
                    SpreadsheetGear.IName dataName = clickedRange.Worksheet.Names["ER_DATA"];
                    if(dataName == null || clickedRange.Intersect(dataName.RefersToRange) == null)
                        return;
                    
                    if (clickedRange.CellCount > 1) // Ignore multi cell selection
                        return;
                    
                    SpreadsheetGear.IRange defnSymbol = ExcelReportsHelper.GetWorksheetSymbolColRange(clickedRange.Worksheet);
                    SpreadsheetGear.Advanced.Cells.IValues cellValues = (SpreadsheetGear.Advanced.Cells.IValues)clickedRange.Worksheet;

                    SpreadsheetGear.IRange firstSourceRange = clickedRange.Worksheet.Range["ER_HEADER_SOURCE"];
                    SpreadsheetGear.IWorksheet activeSheet = clickedRange.Worksheet;
                    SpreadsheetGear.IName defnQuerySpread = ExcelReportsHelper.GetDefinedName(activeSheet, "ER_QUERY_SPREAD");
                    SpreadsheetGear.IName defnQueryYear = ExcelReportsHelper.GetDefinedName(activeSheet, "ER_QUERY_YEAR");
                    SpreadsheetGear.IName defnQueryLast10 = ExcelReportsHelper.GetDefinedName(activeSheet, "ER_QUERY_LAST10");
                    SpreadsheetGear.IName defnQueryLast5 = ExcelReportsHelper.GetDefinedName(activeSheet, "ER_QUERY_LAST5");

                    SpreadsheetGear.IRange rangeYear = defnQueryYear.RefersToRange;
                    SpreadsheetGear.IRange rangeSpread = defnQuerySpread.RefersToRange;
                    SpreadsheetGear.IRange rangeLast10 = defnQueryLast10.RefersToRange;
                    SpreadsheetGear.IRange rangeLast5 = defnQueryLast5.RefersToRange;

                    string strSelectedYear = rangeYear.Text;
                    string strSelectedSpread = rangeSpread.Text;
                    string strSelectedLast10 = rangeLast10.Text;
                    string strSelectedLast5 = rangeLast5.Text;

                    string gscFileLabel = "File Tag";
                    string gscSpreadCol = "Spread Name";
                    string gscSymbolCol = "SYMBOL";
                    string gscPeriodCol = "YEAR";

                    string gsFilterName = strSelectedYear;

                    // Same period priority as fetchData: year, then LAST10, then LAST5, defaulting
                    // to YEAR.
                    if (!string.IsNullOrEmpty(strSelectedYear))
                    {
                        gscPeriodCol = "YEAR";
                        gsFilterName = strSelectedYear;
                    }
                    else if (!string.IsNullOrEmpty(strSelectedLast10))
                    {
                        gscPeriodCol = "LAST10";
                        gsFilterName = strSelectedLast10;
                    }
                    else if (!string.IsNullOrEmpty(strSelectedLast5))
                    {
                        gscPeriodCol = "LAST5";
                        gsFilterName = strSelectedLast5;
                    }

                    string strTheSymbol = cellValues[clickedRange.Row, defnSymbol.Column] != null ? cellValues[clickedRange.Row, defnSymbol.Column].Text : string.Empty;

                    // The source id comes from the ER_HEADER_SOURCE header row at the clicked
                    // column itself, with no results offset applied.
                    string sourceId = cellValues[firstSourceRange.Row, clickedRange.Column].Text;
                    string gscTheFileDescriptor = getFileTagFromID(sourceId);

                    // The details view is locked inside the main view's lock. The nested finally
                    // blocks release the two locks in reverse order, also on the early return when
                    // no summary row matches.
                    AttachedDetailsWorkbookViewer.WorkbookView.GetLock();
                    try
                    {
                        MonteCarloSummaryWrapper template_helper = new MonteCarloSummaryWrapper(SpreadsheetGear.Factory.GetWorkbook(getMFReportFilename()));
                        SpreadsheetGear.IRange results = template_helper.QueryRowRange(gscFileLabel, gscSpreadCol, gscSymbolCol, gscPeriodCol, gscTheFileDescriptor, strSelectedSpread, strTheSymbol, gsFilterName);
                        if (results == null) return;
                        SpreadsheetGear.IRange headers = template_helper.GetHeaderRange();

                        SpreadsheetGear.IWorksheet worksheet = AttachedDetailsWorkbookViewer.Workbook.Worksheets[0];
                        // The details sheet is cleared and rebuilt with summary headers in row 1,
                        // the matching summary row in row 2 and the filtered trade list from A4.
                        worksheet.Range.Clear();
                        headers.Copy(worksheet.Range["A1"], SpreadsheetGear.PasteType.All);
                        results.Copy(worksheet.Range["A2"], SpreadsheetGear.PasteType.All);

                        // The trade list is read from the file DataLookup maps to the clicked
                        // source id, filtered to the clicked symbol and the chosen period value.
                        TradeListOptionStrategiesReadWrapper template_helper_trade_list = new TradeListOptionStrategiesReadWrapper(getReportFilenameForId(sourceId));
                        template_helper_trade_list.setFilter("Symbol", strTheSymbol);
                        template_helper_trade_list.setFilter(gscPeriodCol, gsFilterName);

                        template_helper_trade_list.ResultRange.Copy(worksheet.Range["A4"], SpreadsheetGear.PasteType.Values);
                        template_helper_trade_list.ResultRange.Copy(worksheet.Range["A4"], SpreadsheetGear.PasteType.AllExceptValidationAndMergeConditionalFormatting);
                        // Visible names of the trade list workbook are recreated on the details
                        // sheet at the same absolute address. Any sheet prefix up to '!' is
                        // dropped, so "Trades!ER_X" becomes "ER_X" there.
                        foreach (SpreadsheetGear.IName wrkbkName in template_helper_trade_list.DefinedNames)
                        {
                            if (wrkbkName.Visible == true)
                            {
                                SpreadsheetGear.IRange newRange = wrkbkName.RefersToRange;
                                SpreadsheetGear.IRange newRng = worksheet.Range[newRange.GetAddress(true, true, SpreadsheetGear.ReferenceStyle.A1, false, null)];
                                string newName = wrkbkName.Name.Substring(wrkbkName.Name.IndexOf('!') + 1);
                                string formula = $"={newRng}";
                                worksheet.Names.Add(newName, formula, SpreadsheetGear.ReferenceStyle.A1);
                            }
                        }

                        AttachedDetailsWorkbookViewer.SetTitle(string.Format("Historical Behavior: {0}, {1}, {2}", strTheSymbol, strSelectedYear, gscTheFileDescriptor));
                    }
                    finally
                    {
                        AttachedDetailsWorkbookViewer.WorkbookView.ReleaseLock();
                    }
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }

        /// <summary>
        /// The summary workbook is the DataLookup entry whose id is MFSUMMARY.
        /// </summary>
        private string getMFReportFilename()
        {
            return getReportFilenameForId("MFSUMMARY");
        }

        /// <summary>
        /// Looks up the id in column 0 of the first worksheet of DataLookup.xlsx, and returns the
        /// column 1 text joined to DataLookup's folder. Returns
        /// an empty string when the id is not found.
        /// </summary>
        private string getReportFilenameForId(string id)
        {
            string gscTheFileDescriptor = string.Empty;
            SpreadsheetGear.IWorkbook wbAllDefs = SpreadsheetGear.Factory.GetWorkbook(System.IO.Path.Combine(PathResolver.LocalAppDataRoot, "Reports\\LR_STRADDLES\\DataLookup.xlsx"));
            SpreadsheetGear.IWorksheet wksAllDefs = wbAllDefs.Worksheets[0];
            int lookInColumn = 0;
            int returnFileName = 1;

            // Skipping Header line
            for (int lineno = 1; lineno < wksAllDefs.UsedRange.RowCount; lineno++)
            {
                if (string.Compare(wksAllDefs.UsedRange[lineno, lookInColumn].Text, id) == 0)
                {
                    gscTheFileDescriptor = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(wbAllDefs.FullName), wksAllDefs.UsedRange[lineno, returnFileName].Text);
                    break;
                }
            }
            return gscTheFileDescriptor;
        }

        /// <summary>
        /// Returns the text between the first '[' and the first ']' of the path DataLookup gives
        /// for the id; for ".../Trades[T1].xlsx" that is "T1".
        /// </summary>
        private string getFileTagFromID(string id)
        {
            string filename = getReportFilenameForId(id);
            int lenTag = filename.IndexOf(']') - filename.IndexOf('[') - 1;
            return filename.Substring(filename.IndexOf('[') + 1, lenTag);
        }

        /// <summary>
        /// Creates the details viewer on first use, or again after it has been disposed. It holds
        /// an empty workbook added to the configured reports viewer, titled "Trade Details".
        /// </summary>
        public IWorkbookViewer AttachedDetailsWorkbookViewer
        {
            get
            {
                if (attachedDetailsWorkbookViewer == null || attachedDetailsWorkbookViewer.IsDisposed)
                {
                    SpreadsheetGear.IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbook();
                    IReportsViewer reportsViewer = ReportsViewerImpl.GetConfiguredReportsViewer();
                    attachedDetailsWorkbookViewer = reportsViewer.AddDocument(workbook);
                    attachedDetailsWorkbookViewer.SetTitle("Trade Details");
                    attachedDetailsWorkbookViewer.SetCaption("Details");
                }
                return attachedDetailsWorkbookViewer;
            }
        }
    }
}
