/*
 * Turns clicks and selections in a spreadsheet view into actions. Header clicks sort the ER_DATA
 * block, and the active cell is looked up in a Links sheet to open a document. A selected range is
 * turned into a list of SymbolClickedEventArgs (symbol, date, trade prices, chart layout) for
 * charting. Initialize sets the view and chart services once, and the last sort key, the last
 * clicked cell and the symbol from SetActiveSymbol are kept as state between calls. Range
 * conversion tries several worksheet layouts in a fixed order and stops at the first that yields
 * anything; workbook reads take the view's lock and release it in a finally block, while the
 * static helpers rely on their caller for it.
 */
using DevExpress.XtraTreeList;
using JalveVel.Core;
using JalveVel.Reports;
using Serilog;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Web;
using System.Windows.Forms;
using System.Xml.Linq;

namespace JalveVel.Controls
{
    // This is a base class to handle basic workbook functions, like sorting, clicking, charting, etc. 
    //   Clients may create their own child classes and assign an instance to the Controller. 
    internal class WorkbookBehavior
    {
        /// <summary>
        /// View whose active workbook and sheet the instance methods read; it is null until
        /// Initialize runs, and IsTemplate is the only member that checks for that.
        /// </summary>
        public WorkbookView workbookView;
        /// <summary>
        /// Chart services that createSymbolList uses to get the current selection and to turn it
        /// into symbol arguments.
        /// </summary>
        public SGChartServices sgServices;
        /// <summary>
        /// Key of the last successful sort, holding the column offset into ER_DATA and the order;
        /// SortByHeaderClick toggles from it and ReSort applies it again.
        /// </summary>
        SpreadsheetGear.SortKey currentSortKey;
        /// <summary>
        /// The cell under the last worksheet click, stored on every such click even when it is not
        /// a header cell; ReSort looks for ER_DATA on this cell's worksheet.
        /// </summary>
        SpreadsheetGear.IRange currentSortHeaderRange;
        /// <summary>
        /// Symbol recorded by SetActiveSymbol and reported by getSymbolClickedArgsFromCSV, which
        /// has no symbol column of its own to read.
        /// </summary>
        string activeSymbol;

        /// <summary>
        /// Stores the view and services before calling the initialize hook, so an override can
        /// already use both fields.
        /// </summary>
        public void Initialize(SpreadsheetGear.Windows.Forms.WorkbookView workbookView, SGChartServices sgServices)
        {
            this.workbookView = workbookView;
            this.sgServices = sgServices;

            initialize();
        }
        /// <summary>
        /// Hook for derived classes; runs as the last step of Initialize.
        /// </summary>
        protected virtual void initialize()
        { }
        /// <summary>
        /// True when the active workbook's full path begins with the system templates directory,
        /// compared case-insensitively under the invariant culture; false when no view has been set
        /// yet.
        /// </summary>
        public bool IsTemplate
        {
            get
            {
                bool isTemplate = false;
                if (workbookView != null)
                {
                    if (workbookView.ActiveWorkbook.FullName.StartsWith(PathResolver.SystemExcelTemplatesDir, true, CultureInfo.InvariantCulture))
                    {
                        isTemplate = true;
                    }
                }
                return isTemplate;
            }
        }

        /// <summary>
        /// Uses the comment text of the workbook-level name ER_BEHAVIOR_MODE, not its reference, as
        /// the mode flag: a comment equal to Report in any letter case turns report mode on. Needs
        /// Initialize to have set the view first.
        /// </summary>
        public bool IsReportMode
        {
            get
            {
                bool isReportMode = false;
                SpreadsheetGear.IName nameBehaviorMode = workbookView.ActiveWorkbook.Names["ER_BEHAVIOR_MODE"];
                if (nameBehaviorMode != null && (string.Compare(nameBehaviorMode.Comment, "Report", true) == 0))
                {
                    isReportMode = true;
                }
                return isReportMode;
            }
        }
        /// <summary>
        /// The default click handling is header sorting only; overrides can add other click actions
        /// before or after it.
        /// </summary>
        public virtual void MouseClick(object sender, MouseEventArgs e)
        {
            SortByHeaderClick(e);
        }
        /// <summary>
        /// Sorts the first ER_DATA range by the column of a clicked header cell. A click counts
        /// only as a single cell inside the first ER_HEADER_ROW range and inside ER_DATA's columns.
        /// Clicking again on the current key's column flips the order, and any other column starts
        /// ascending. Example: ER_DATA starts at column 2 with 5 columns; a header click in column
        /// 4 sorts offset 2 ascending, a second click sorts it descending, and a click in column 8
        /// is ignored.
        /// </summary>
        public virtual void SortByHeaderClick(MouseEventArgs e)
        {
            // The lock is released in finally, so a failed sort cannot leave the workbook set
            // locked; an InvalidOperationException is swallowed and the click then does nothing.
            workbookView.GetLock();
            try
            {
                // Chart sheets have no cells to sort, so only worksheets go on.
                if (workbookView.ActiveSheet.Type == SheetType.Worksheet)
                {
                    SpreadsheetGear.IRange clickedRange = workbookView.LocationToRange(e.Location);
                    currentSortHeaderRange = clickedRange;

                    SpreadsheetGear.IWorksheet ws = workbookView.ActiveWorksheet;
                    if (clickedRange != null && clickedRange.CellCount == 1)
                    {
                        SpreadsheetGear.IRange headerRow = ExcelReportsHelper.GetFirstRangeWithNamePrefix(ws, "ER_HEADER_ROW");
                        if (headerRow != null)
                        {
                            SpreadsheetGear.IRange intersection = clickedRange.Intersect(headerRow);
                            if (intersection != null && intersection.Equals(clickedRange))
                            {
                                SpreadsheetGear.IRange range = ExcelReportsHelper.GetFirstRangeWithNamePrefix(ws, "ER_DATA");
                                SpreadsheetGear.SortOrder newSortOrder = SpreadsheetGear.SortOrder.Ascending;
                                // Only the offset of the previous key is compared, so a click on
                                // the column with the same offset into the current ER_DATA toggles
                                // the order.
                                if (currentSortKey != null && range != null
                                    && currentSortKey.Key == clickedRange.Column - range.Column)
                                {
                                    if (currentSortKey.Order == SpreadsheetGear.SortOrder.Ascending)
                                    {
                                        newSortOrder = SpreadsheetGear.SortOrder.Descending;
                                    }
                                    else
                                    {
                                        newSortOrder = SpreadsheetGear.SortOrder.Ascending;
                                    }
                                }
                                // The click must fall within the ER_DATA columns, because the sort
                                // key is the clicked column's offset into the range being sorted.
                                if (range != null && clickedRange.Column >= range.Column && clickedRange.Column < range.Column + range.ColumnCount)
                                {
                                    // TextAsNumber asks the sort to treat numeric text as numbers.
                                    SpreadsheetGear.SortKey sortKey = new SpreadsheetGear.SortKey(clickedRange.Column - range.Column, newSortOrder, SpreadsheetGear.SortDataOption.TextAsNumber);
                                    try
                                    {
                                        // The key is stored only after the sort succeeds; an
                                        // ArgumentOutOfRangeException keeps the previous key and
                                        // order.
                                        range.Sort(SpreadsheetGear.SortOrientation.Rows, true, sortKey);
                                        currentSortKey = sortKey;
                                    }
                                    catch (System.ArgumentOutOfRangeException)
                                    { }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.InvalidOperationException)
            { }
            finally
            {
                workbookView.ReleaseLock();
            }
        }
        /// <summary>
        /// Applies the last successful sort key again to the first ER_DATA range on the worksheet
        /// of the last clicked cell. It does nothing before any sort has succeeded, and errors from
        /// the sort itself are ignored as in SortByHeaderClick.
        /// </summary>
        public virtual void ReSort()
        {
            workbookView.GetLock();
            try
            {
                if (currentSortKey != null)
                {
                    if (currentSortHeaderRange != null && currentSortHeaderRange.CellCount == 1)
                    {
                        SpreadsheetGear.IRange range = ExcelReportsHelper.GetFirstRangeWithNamePrefix(currentSortHeaderRange.Worksheet, "ER_DATA");
                        if (range != null)
                        {
                            try
                            {
                                range.Sort(SpreadsheetGear.SortOrientation.Rows, true, currentSortKey);
                            }
                            catch (System.ArgumentOutOfRangeException)
                            { }
                        }
                    }
                }
            }
            catch (System.InvalidOperationException)
            { }
            finally
            {
                workbookView.ReleaseLock();
            }
        }
        /// <summary>
        /// Applies the active worksheet's AutoFilter criteria again, skipping chart sheets and
        /// sheets without a filter. Unlike the sort methods, exceptions here reach the caller once
        /// the lock is released.
        /// </summary>
        public virtual void ReFilter()
        {
            workbookView.GetLock();
            try
            {
                IWorksheet ws = workbookView.ActiveSheet as IWorksheet;
                if (ws != null)
                {
                    SpreadsheetGear.IAutoFilter filter = ws.AutoFilter;
                    if (filter != null)
                    {
                        filter.ApplyFilter();
                    }
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }

        /// <summary>
        /// Empty hooks for derived behaviors; the base class takes no action on shape or symbol
        /// events.
        /// </summary>
        public virtual void HandleShapeAction(SpreadsheetGear.Windows.Forms.ShapeActionEventArgs e)
        { }
        public virtual void HandleSymbolChanged(SymbolChangedEventArgs e)
        { }
        public virtual void HandleWorkbookSymbolClicked(SymbolClickedEventArgs e)
        { }
        public virtual void HandleWorkbookSymbolSelectionChanged(SymbolSelectionChangedEventArgs e)
        { }
        public virtual void HandleWorkbookSymbolDoubleClicked(SymbolClickedEventArgs e)
        { }
        /// <summary>
        /// Remembers the symbol so that a later column-A date lookup can report it.
        /// </summary>
        public virtual void SetActiveSymbol(SymbolClickedEventArgs symbolClickedArgs)
        {
            activeSymbol = symbolClickedArgs.Symbol;
        }
        /// <summary>
        /// Opens the document linked to the active cell in the configured reports viewer. The link
        /// is URL-decoded before the file check, so encoded characters such as %20 match the real
        /// file name. Nothing happens when no link is found or the file does not exist.
        /// </summary>
        public virtual void OpenLinkedDocument()
        {
            SecurityChartPopupManager.Instance.CancelTopMost();
            LinkedDocumentInfo linkInfo = GetLinkInfoForActiveCell();
            if (!string.IsNullOrEmpty(linkInfo.Link))
            {
                string linkPath = HttpUtility.UrlDecode(linkInfo.Link);
                if (File.Exists(linkPath))
                {
                    IReportsViewer reportsViewer = ReportsViewerImpl.GetConfiguredReportsViewer();
                    reportsViewer.Show();
                    reportsViewer.AddDocument(linkPath);
                }
            }
        }
        /// <summary>
        /// Public entry point that hands over to the overridable createSymbolList.
        /// </summary>
        public void CreateSymbolList()
        {
            createSymbolList();
        }
        /// <summary>
        /// Builds an in-memory symbol list from the current selection and opens it in a modal
        /// editor dialog. Symbols keep their first-seen order with duplicates removed
        /// case-insensitively, so ABC and abc give one entry carrying the first row's name, and
        /// blank symbols are dropped. The list is tagged with the default data provider's name, or
        /// with null when there is no default provider.
        /// </summary>
        protected virtual void createSymbolList()
        {
            SpreadsheetGear.IRange analysisRange = sgServices.GetRangeSelection();
            List<SymbolClickedEventArgs> symbolArgsList = sgServices.GetSymbolClickedArgsListFromRange(analysisRange, null);
            HashSet<string> checkDupSymbol = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            List<JalveVel.Edge.SymbolInfo> symbolInfoList = new List<JalveVel.Edge.SymbolInfo>();
            foreach (SymbolClickedEventArgs symbolClickedArgs in symbolArgsList)
            {
                if (!string.IsNullOrEmpty(symbolClickedArgs.Symbol)
                    && (checkDupSymbol.Contains(symbolClickedArgs.Symbol) == false))
                {
                    JalveVel.Edge.SymbolInfo symbolInfo = new JalveVel.Edge.SymbolInfo(symbolClickedArgs.Symbol, symbolClickedArgs.Name);
                    symbolInfoList.Add(symbolInfo);
                    checkDupSymbol.Add(symbolClickedArgs.Symbol);
                }
            }
            JalveVel.Edge.InMemorySymbolList symbolList = new JalveVel.Edge.InMemorySymbolList(symbolInfoList, JalveVel.Edge.DataProviders.Providers.Instance.GetDefaultProvider()?.Name);
            SymbolListEditorForm symbolListEditorForm = new SymbolListEditorForm();
            symbolListEditorForm.SymbolList = symbolList;
            symbolListEditorForm.ShowDialog();
        }

        /// <summary>
        /// Finds the link for the active cell through a Links sheet. The active cell must lie in
        /// the data fill range, and its row must cross the symbol column. The Links row whose
        /// symbol matches case-insensitively and whose Column value equals the active cell's
        /// zero-based column supplies the Link text, and the first match wins. With no Links sheet,
        /// no symbol column or an active cell outside the data area, the result is returned as
        /// newly constructed.
        /// </summary>
        public virtual LinkedDocumentInfo GetLinkInfoForActiveCell()
        {
            LinkedDocumentInfo result = new LinkedDocumentInfo();
            workbookView.GetLock();
            try
            {
                SpreadsheetGear.IWorksheet wsLink = workbookView.ActiveWorkbook.Worksheets["Links"];
                if (wsLink == null) return result;
                SpreadsheetGear.IWorksheet ws = workbookView.ActiveWorksheet;
                SpreadsheetGear.IRange firstDataFillRange = ExcelReportsHelper.GetDataFillRange(ws);
                SpreadsheetGear.IRange activeRange = workbookView.ActiveCell;
                if (firstDataFillRange == null || activeRange == null || activeRange.Intersect(firstDataFillRange) == null) return result;
                SpreadsheetGear.IRange symbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(ws);
                if (symbolCol == null) return result;
                // get the 'link' based on the row and column of the active cell, and the name in the symbolcol
                string symbol = activeRange.EntireRow.Intersect(symbolCol).Text;
                int linkCol = activeRange.Column;
                SpreadsheetGear.IRange headerRow = ExcelReportsHelper.GetWorksheetHeaderRowRange(wsLink);
                SpreadsheetGear.IRange linkSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(wsLink);
                SpreadsheetGear.IRange linkFirstDataFillRange = ExcelReportsHelper.GetDataFillRange(wsLink);
                // The Column and Link headers are found by whole-cell text without matching case,
                // then widened to whole columns so each Links row can be read at those columns.
                SpreadsheetGear.IRange linkColLu = headerRow.Find("Column", null, SpreadsheetGear.FindLookIn.Values, SpreadsheetGear.LookAt.Whole, SpreadsheetGear.SearchOrder.ByRows, SpreadsheetGear.SearchDirection.Next, false).EntireColumn;
                SpreadsheetGear.IRange linkLink = headerRow.Find("Link", null, SpreadsheetGear.FindLookIn.Values, SpreadsheetGear.LookAt.Whole, SpreadsheetGear.SearchOrder.ByRows, SpreadsheetGear.SearchDirection.Next, false).EntireColumn;
                foreach (SpreadsheetGear.IRange cell in ExcelReportsHelper.GetDataFillRange(wsLink).Intersect(linkSymbolCol))
                {
                    // Convert.ToInt32 turns an empty Column cell into 0, so such a row matches
                    // clicks in the first column; a non-numeric Column value throws and reaches
                    // the caller after the lock is released.
                    if (string.Compare(cell.Text, symbol, true) == 0 && Convert.ToInt32(cell.EntireRow.Intersect(linkColLu).Value) == linkCol)
                    {
                        string tempLink = cell.EntireRow.Intersect(linkLink).Text;
                        // Path.Combine returns the link text unchanged when it is itself a rooted
                        // path such as a drive path, and GetFullPath then resolves any .. segments
                        // against the workbook's directory.
                        string currentDir = Path.GetDirectoryName(workbookView.ActiveWorkbook.FullName);
                        // The workbook's directory and the link text are joined as path parts; a
                        // leading path separator on the link text is optional.
                        result.Link = Path.GetFullPath(Path.Combine(currentDir, tempLink.TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)));
                        result.Symbol = cell.Text;
                        break;
                    }
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }
            return result;
        }

        /// <summary>
        /// Hook for derived behaviors; the base returns an empty string for any row.
        /// </summary>
        public virtual string GetSymbolForRow(IWorksheet worksheet, int row)
        {
            return string.Empty;
        }

        /// <summary>
        /// Turns a range into symbol arguments by trying each sheet layout in turn: named ER_
        /// ranges, a trade list, a price history sheet, a default sheet, and then a date in column
        /// A. Each later source runs only while the list is still empty. For a non-null range
        /// outside every ER_DATA range, the named-range pass already returns at least one entry.
        /// The later sources therefore run only for a null range or for ranges inside ER_DATA that
        /// give no visible symbol rows. Any exception ends the chain and returns what was gathered
        /// so far.
        /// </summary>
        public virtual List<SymbolClickedEventArgs> GetSymbolClickedArgsListFromRange(IRange range, List<ChartLayoutSettingsRangeLookup> chartLayoutLookups)
        {
            List<SymbolClickedEventArgs> symbolArgsList = new List<SymbolClickedEventArgs>();
            workbookView.GetLock();
            try
            {
                symbolArgsList = GetSymbolClickedArgsListFromNamedRanges(range, chartLayoutLookups);

                // attempt to use trade list
                if (symbolArgsList.Count == 0)
                {
                    List<SymbolClickedEventArgs> symbolArgsList1 = getSymbolClickedArgsListFromTradeList(range);
                    if (symbolArgsList1 != null && symbolArgsList1.Count > 0)
                    {
                        // The trades chart the bars of the list the simulation ran on, as named symbols do.
                        string slName = range.Worksheet.Workbook.Names["ER_SYMBOLLIST"]?.Comment;
                        // Trade entries come from a separate reader, so the data manager is
                        // attached here afterwards; a missing ER_SYMBOLLIST name or list leaves it
                        // null.
                        Edge.Scripting.DataProvider.DataManagerBase dataManager = string.IsNullOrEmpty(slName) ? null : Edge.SymbolListManager.Instance.SymbolListViewModel.FindNodeByCompositeKey(slName)?.SymbolList?.GetDataManager();
                        symbolArgsList1.ForEach(a => a.DataManager = dataManager);
                        symbolArgsList.AddRange(symbolArgsList1);
                    }
                }
                if (symbolArgsList.Count == 0)
                {
                    SymbolClickedEventArgs symbolArgs = getSymbolClickedArgsFromPriceHistory(range);
                    if (symbolArgs != null)
                    {
                        symbolArgsList.Add(symbolArgs);
                    }
                }
                if (symbolArgsList.Count == 0)
                {
                    SymbolClickedEventArgs symbolArgs = getSymbolClickedArgsFromDefaultSheet(range);
                    if (symbolArgs != null)
                    {
                        symbolArgsList.Add(symbolArgs);
                    }
                }
                if (symbolArgsList.Count == 0)
                {
                    SymbolClickedEventArgs symbolArgs = getSymbolClickedArgsFromCSV(range);
                    if (symbolArgs != null)
                    {
                        symbolArgsList.Add(symbolArgs);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                workbookView.ReleaseLock();
            }
            return symbolArgsList;
        }

        /// <summary>
        /// Reads symbols from the named-range layout. When the range touches no ER_DATA range, it
        /// falls back to symbol columns outside ER_DATA. Failing that, it returns one entry with no
        /// symbol that carries only the range's layout settings. Inside ER_DATA it returns one
        /// entry per visible selected row crossing ER_SYMBOL_COL, or an empty list when no symbol
        /// column meets the data range. It takes no lock of its own; the instance caller takes the
        /// view's lock around it.
        /// </summary>
        public static List<SymbolClickedEventArgs> GetSymbolClickedArgsListFromNamedRanges(IRange range, List<ChartLayoutSettingsRangeLookup> chartLayoutRangeLookups)
        {
            List<SymbolClickedEventArgs> symbolArgsList = new List<SymbolClickedEventArgs>();

            if (range == null)
            {
                return symbolArgsList;
            }

            IRange dataRange = getIntersectingNamedRange(range, "ER_DATA");
            if (dataRange == null)
            {
                symbolArgsList = getSymbolClickedArgsFromStandaloneSymbolCols(range, chartLayoutRangeLookups);
                if (symbolArgsList.Count > 0)
                {
                    return symbolArgsList;
                }
                SymbolClickedEventArgs symbolClickedEventArgs = new SymbolClickedEventArgs();
                symbolClickedEventArgs.ChartLayoutSettings = getLayoutSettingsForRange(range, chartLayoutRangeLookups);
                symbolArgsList.Add(symbolClickedEventArgs);
                return symbolArgsList;
            }

            IRange symbolCol = getIntersectingNamedRange(dataRange, "ER_SYMBOL_COL");
            if (symbolCol == null)
            {
                return symbolArgsList;
            }

            // see if it intersects with a any date, if not, may be in col range by itself
            IRange dateCol = getIntersectingNamedRange(dataRange, "ER_DATE_COL");
            // A header cell above the range's column that reads Date, in any case, overrides
            // ER_DATE_COL, so clicking in a column headed Date makes that column the date source.
            IRange headerRow = ExcelReportsHelper.GetWorksheetHeaderRowRange(dataRange.Worksheet);
            if (headerRow != null)
            {
                IRange potentialDateCol = headerRow.Intersect(range.EntireColumn);

                if (potentialDateCol != null && string.Compare(potentialDateCol.Text, "Date", true) == 0)
                {
                    dateCol = potentialDateCol.EntireColumn;
                }
            }

            // Without a date column, the date comes from a date row, read at the range's first
            // column; when a date start column exists, columns left of it give no date. Example:
            // with the start column at 5, a click in column 7 reads the date-row cell of column 7,
            // while a click in column 3 leaves the date empty.
            IRange dateRow = ExcelReportsHelper.GetWorksheetDateRowRange(dataRange.Worksheet);
            IRange dateStartCol = ExcelReportsHelper.GetWorksheetDateStartCol(dataRange.Worksheet);

            IRange descriptionCol = getIntersectingNamedRange(dataRange, "ER_DESCRIPTION_COL");
            // Crossing the selected rows with the symbol column yields one cell per row, so a
            // multi-row selection gives one entry per row; hidden rows are skipped so that
            // filtered-out rows are not charted.
            foreach (IRange cell in range.Intersect(dataRange).EntireRow.Intersect(symbolCol))
            {
                if (cell.EntireRow.Hidden == true)
                {
                    continue;
                }

                SymbolClickedEventArgs symbolClickedEventArgs = new SymbolClickedEventArgs();
                // The Observing annotation survives only if a date is found below; otherwise it is
                // cleared.
                symbolClickedEventArgs.EventAnnotationText = "Observing";
                symbolClickedEventArgs.Symbol = cell.Text;

                // The ER_SYMBOLLIST name's comment holds the key of the symbol list whose data
                // manager is attached to each entry; a missing name, key or list leaves the data
                // manager unset.
                string slName = range.Worksheet.Workbook.Names["ER_SYMBOLLIST"]?.Comment;
                if (!string.IsNullOrEmpty(slName))
                {
                    symbolClickedEventArgs.DataManager = Edge.SymbolListManager.Instance.SymbolListViewModel.FindNodeByCompositeKey(slName)?.SymbolList?.GetDataManager();
                }

                if (dateCol != null)
                {
                    IRange dataCell = cell.EntireRow.Intersect(dateCol);
                    if (dataCell != null)
                    {
                        symbolClickedEventArgs.Date = ExcelReportsHelper.GetCellDate(dataCell);
                    }
                } else if (dateRow != null)
                {
                    if (dateStartCol != null && range[0, 0].Column >= dateStartCol.Column)
                    {
                        IRange dataCell = range[0, 0].EntireColumn.Intersect(dateRow);
                        if (dataCell != null)
                        {
                            symbolClickedEventArgs.Date = ExcelReportsHelper.GetCellDate(dataCell);
                        }
                    }
                    else if (dateStartCol == null)
                    {
                        IRange dataCell = range[0, 0].EntireColumn.Intersect(dateRow);
                        if (dataCell != null)
                        {
                            symbolClickedEventArgs.Date = ExcelReportsHelper.GetCellDate(dataCell);
                        }
                    }
                }
                if (symbolClickedEventArgs.Date.HasValue == false)
                {
                    symbolClickedEventArgs.EventAnnotationText = null;
                }
                if (descriptionCol != null)
                {
                    IRange nameCell = cell.EntireRow.Intersect(descriptionCol);
                    if (nameCell != null)
                    {
                        symbolClickedEventArgs.Name = nameCell.Text;
                    }
                }
                ChartLayoutSettings chartLayout = new ChartLayoutSettings();
                // Layout is looked up at this row's cell in the range's first column, so each row
                // can match a different layout lookup or chart-settings cell.
                symbolClickedEventArgs.ChartLayoutSettings = getLayoutSettingsForRange(cell.EntireRow.Intersect(range.EntireColumn)[0, 0], chartLayoutRangeLookups);
                symbolArgsList.Add(symbolClickedEventArgs);
            }
            return symbolArgsList;            
        }

        /// <summary>
        /// Handles symbol columns that sit outside every ER_DATA range. For each selected row,
        /// clipped to the used range and visited once across all areas, it looks at the symbol
        /// columns that span that row. It picks the nearest one at or left of the area's first
        /// column, or the nearest one to the right when none lies left. Example: with symbol
        /// columns at 1, 4 and 9, an area starting at column 6 picks 4 and one starting at column 0
        /// picks 1. Hidden rows and blank symbol cells give no entry.
        /// </summary>
        private static List<SymbolClickedEventArgs> getSymbolClickedArgsFromStandaloneSymbolCols(IRange range, List<ChartLayoutSettingsRangeLookup> chartLayoutRangeLookups)
        {
            List<SymbolClickedEventArgs> list = new List<SymbolClickedEventArgs>();
            IWorksheet ws = range.Worksheet;
            List<IRange> dataRanges = ExcelReportsHelper.GetRangesWithNamePrefix(ws, "ER_DATA");
            List<IRange> symCols = ExcelReportsHelper.GetRangesWithNamePrefix(ws, "ER_SYMBOL_COL");
            // Only symbol columns on this sheet that overlap no ER_DATA range qualify; overlapping
            // ones belong to the ER_DATA path in GetSymbolClickedArgsListFromNamedRanges.
            symCols = symCols.FindAll(sr =>
                sr.Worksheet == ws &&
                !dataRanges.Exists(dr =>
                    dr.Worksheet == ws &&
                    dr.Intersect(sr) != null
                )
            );
            if (symCols.Count == 0)
                return list;

            string slName = range.Worksheet.Workbook.Names["ER_SYMBOLLIST"]?.Comment;
            // One data manager lookup serves every entry, taken from the symbol list named in the
            // ER_SYMBOLLIST comment.
            Edge.Scripting.DataProvider.DataManagerBase dataManager = string.IsNullOrEmpty(slName) ? null : Edge.SymbolListManager.Instance.SymbolListViewModel.FindNodeByCompositeKey(slName)?.SymbolList?.GetDataManager();

            // Clipping to the used range bounds the loop, so selecting whole columns does not walk
            // every row of the sheet.
            IRange usedRange = ws.UsedRange;
            int usedMinRow = usedRange.Row;
            int usedMaxRow = usedRange.Row + usedRange.RowCount - 1;

            // Track rows we've already output
            var processedRows = new HashSet<int>();

            foreach (IRange area in range.Areas)
            {
                int areaMinCol = area.Column;
                int areaMinRow = Math.Max(area.Row, usedMinRow);
                int areaMaxRow = Math.Min(area.Row + area.RowCount - 1, usedMaxRow);

                for (int row = areaMinRow; row <= areaMaxRow; row++)
                {
                    // Only process each row once, even though the area may overlap them
                    if (!processedRows.Add(row))
                    {
                        continue;
                    }

                    // For this (row, area), find the symbol column that has the
                    // latest column index that is still <= areaMinCol.
                    IRange chosenSymCol = null;
                    foreach (IRange c in symCols)
                    {
                        if (row >= c.Row && row <= (c.Row + c.RowCount - 1))
                        {
                            if (chosenSymCol == null)
                            {
                                chosenSymCol = c;
                                continue;
                            }

                            bool cBeforeArea = c.Column <= areaMinCol;
                            bool chosenBeforeArea = chosenSymCol.Column <= areaMinCol;

                            // A column at or left of the area beats any column to its right. Among
                            // left columns the larger index wins, and among right columns the
                            // smaller index wins.
                            if ((cBeforeArea && (!chosenBeforeArea || c.Column > chosenSymCol.Column))
                                || (!cBeforeArea && !chosenBeforeArea && c.Column < chosenSymCol.Column))
                            {
                                chosenSymCol = c;
                            }
                        }
                    }

                    if (chosenSymCol == null)
                    {
                        continue;
                    }

                    // The symbol is read from this row of the chosen column, so each row reports
                    // its own symbol.
                    IRange symCell = ws.Cells[row, chosenSymCol.Column];
                    if (symCell.EntireRow.Hidden == true || string.IsNullOrWhiteSpace(symCell.Text))
                    {
                        continue;
                    }

                    SymbolClickedEventArgs symbolClickedEventArgs = new SymbolClickedEventArgs();
                    symbolClickedEventArgs.Symbol = symCell.Text;
                    symbolClickedEventArgs.DataManager = dataManager;
                    // Layout is matched at the area's first column in this row, so a row first
                    // reached through one area keeps that area's layout.
                    symbolClickedEventArgs.ChartLayoutSettings = getLayoutSettingsForRange(ws.Cells[row, areaMinCol], chartLayoutRangeLookups);
                    list.Add(symbolClickedEventArgs);
                }
            }

            return list;
        }

        /// <summary>
        /// Picks the chart layout for a cell. The first lookup whose range intersects the cell is
        /// copied, and its AreaScripts tokens are replaced with values taken relative to the cell.
        /// A non-empty chart-settings cell in the same row then replaces that result with a fresh
        /// object built from its AreaScripts and AreaSizes XML elements, with AreaSizes going to
        /// AreaPercents. Returns null when neither source applies.
        /// </summary>
        private static ChartLayoutSettings getLayoutSettingsForRange(IRange range, List<ChartLayoutSettingsRangeLookup> chartLayoutRangeLookups)
        {
            ChartLayoutSettings chartLayout = null;
            if (chartLayoutRangeLookups != null)
            {
                foreach (ChartLayoutSettingsRangeLookup lookup in chartLayoutRangeLookups)
                {
                    IRange intersection = lookup.Range.Intersect(range);
                    if (intersection != null)
                    {
                        chartLayout = new ChartLayoutSettings(lookup.LayoutSettings);
                        string areaScripts = chartLayout.AreaScripts;
                        string replacement = ExcelReportsHelper.RunRegularExpressionReplacements(
                            range,
                            areaScripts,
                            ExcelReportsHelper.ReplaceTokenCallback
                        );
                        chartLayout.AreaScripts = replacement;
                        break;
                    }
                }
            }

            IRange chartSettingsLookupCol = ExcelReportsHelper.GetWorksheetChartSettingsColRange(range.Worksheet);
            if (chartSettingsLookupCol != null)
            {
                try
                {
                    IRange chartSettingsCell = range[0, 0].EntireRow.Intersect(chartSettingsLookupCol);
                    if (chartSettingsCell != null)
                    {
                        string chartSettingsTxt = chartSettingsCell.Text;
                        if (!string.IsNullOrEmpty(chartSettingsTxt))
                        {
                            // The cell is expected to hold XML with AreaScripts and AreaSizes
                            // child elements; the root element's name is not checked.
                            XElement chartSettings = XElement.Parse(chartSettingsTxt);
                            chartLayout = new ChartLayoutSettings();
                            chartLayout.AreaScripts = chartSettings.Element("AreaScripts").Value;
                            chartLayout.AreaPercents = chartSettings.Element("AreaSizes").Value;
                        }
                    }
                }
                catch (Exception)
                {
                    // Malformed XML keeps the lookup result. A missing child element fails only
                    // after the fresh object is assigned, so the returned layout is then that new
                    // object with whatever was set before the failure.
                    Log.Debug("Unable to deserialize ChartLayout from workbook column");
                }
            }

            return chartLayout;
        }

        /// <summary>
        /// Price history layout: the top-left cell must lie in the data fill range. The symbol
        /// comes from the sheet's symbol cell and the date from the date column in the clicked row.
        /// An empty or non-numeric date cell makes the cast throw, and the caller's catch then ends
        /// the fallback chain.
        /// </summary>
        SymbolClickedEventArgs getSymbolClickedArgsFromPriceHistory(IRange range)
        {
            SymbolClickedEventArgs e = null;
            if (range == null)
            {
                return e;
            }
            range = range[0, 0];
            IWorksheet ws = range.Worksheet;
            IRange firstDataFillRange = ExcelReportsHelper.GetDataFillRange(ws);
            if (firstDataFillRange != null && range.Intersect(firstDataFillRange) != null)
            {
                IRange dateCol = ExcelReportsHelper.GetWorksheetDateColRange(ws);
                IRange symCell = ExcelReportsHelper.GetWorksheetSymbolCell(ws);
                if (dateCol != null && symCell != null)
                {
                    e = new SymbolClickedEventArgs();
                    IRange dataCell = dateCol.Intersect(range.EntireRow);
                    e.Symbol = symCell.Text;
                    e.Date = ws.Workbook.NumberToDateTime((double)(dataCell.Value));
                }
            }
            return e;
        }

        /// <summary>
        /// Trade list layout. When the header row has a cell reading exactly Sym. and the selected
        /// rows cross that column inside the data fill range, each visible, non-blank row below the
        /// header is read through the TL_HDR_ column names. Only rows with every trade field become
        /// entries, and this path returns even when it yields nothing. Otherwise each row of the
        /// range is tried on its own with the looser single-row reader.
        /// </summary>
        List<SymbolClickedEventArgs> getSymbolClickedArgsListFromTradeList(IRange range)
        {
            List<SymbolClickedEventArgs> list = new List<SymbolClickedEventArgs>();
            if (range == null)
            {
                return list;
            }
            IWorksheet worksheet = range.Worksheet;
            IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);
            IRange headerRow = ExcelReportsHelper.GetWorksheetHeaderRowRange(worksheet);
            if (dataFillRange != null && headerRow != null)
            {
                IRange firstSymbol = headerRow.Find("Sym.", null, SpreadsheetGear.FindLookIn.Values, SpreadsheetGear.LookAt.Whole, SpreadsheetGear.SearchOrder.ByRows, SpreadsheetGear.SearchDirection.Next, false);
                if (firstSymbol != null)
                {
                    IRange symCol = firstSymbol.EntireColumn.Intersect(dataFillRange);
                    if (symCol != null)
                    {
                        IRange candidateSymbols = range.EntireRow.Intersect(symCol);
                        if (candidateSymbols != null)
                        {
                           

                            // Ensure columns are present and get the corresponding column indices
                            int iSymbol = ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_SYMBOL");
                            int iEntryDate = ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_ENTRYDATE");
                            int iEntryPrice = ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_ENTRYPRICE");
                            int iExitDate = ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_EXITDATE");
                            int iExitPrice = ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_EXITPRICE");
                            int iExitReason = ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_EXITREASON");

                            // Rows at or above the header row are skipped, so header text is never
                            // taken as a symbol.
                            foreach (IRange cell in candidateSymbols)
                            {                      
                                if (cell.Row > headerRow.Row && cell.EntireRow.Hidden == false && string.IsNullOrWhiteSpace(cell.Text) == false)
                                {
                                    SymbolClickedEventArgs symbolArgs = buildTradeListArgsFromRow(worksheet, cell.Row, iSymbol, iEntryDate, iEntryPrice, iExitDate, iExitPrice, iExitReason);
                                    if (symbolArgs != null)
                                    {
                                        list.Add(symbolArgs);
                                    }
                                }                               
                            }

                            return list;
                        }
                    }
                }
            }
            // Fallback path: one cell per row of the range, at its first column, each read
            // independently.
            int first = range.Row;
            for (int row = first; row < first + range.RowCount; row++)
            {
                IRange row2 = worksheet.Cells[row, range.Column];
                SymbolClickedEventArgs symbolArgs = getSymbolClickedArgsFromTradeList(row2);
                if (symbolArgs != null)
                {
                    list.Add(symbolArgs);
                }
            }
            return list;
        }

        /// <summary>
        /// Reads one trade from a row using column indexes that are negative when the matching
        /// header name is absent. Dates are spreadsheet serial numbers where 0 counts as missing,
        /// and a read or conversion error in any field just marks that field missing. An entry is
        /// returned only when the symbol, both dates and both prices are present; the exit reason
        /// is optional and may be empty.
        /// </summary>
        private SymbolClickedEventArgs buildTradeListArgsFromRow(IWorksheet worksheet, int row, int colSymbol, int colEntryDate, int colEntryPrice, int colExitDate, int colExitPrice, int colExitReason)
        {
            string symbol = "";
            bool hasSymbol = false;
            if (colSymbol >= 0)
            {
                symbol = worksheet.Cells[row, colSymbol].Text;
                hasSymbol = !string.IsNullOrWhiteSpace(symbol);
            }

            DateTime entryDate = new DateTime();
            bool hasEntryDate = false;
            if (colEntryDate >= 0)
            {
                try
                {
                    IRange cellEntryDate = worksheet.Cells[row, colEntryDate];
                    if (cellEntryDate.Value != null)
                    {
                        // The cast needs a numeric cell; a date stored as text throws and is
                        // treated as missing.
                        double dblEntryDate = (double)cellEntryDate.Value;
                        if (dblEntryDate != 0)
                        {
                            entryDate = worksheet.Workbook.NumberToDateTime(dblEntryDate);
                            hasEntryDate = true;
                        }
                    }
                }
                catch (Exception)
                { }
            }

            double entryPrice = 0;
            bool hasEntryPrice = false;
            if (colEntryPrice >= 0)
            {
                try
                {
                    var valueEntryPrice = worksheet.Cells[row, colEntryPrice].Value;
                    if (valueEntryPrice != null)
                    {
                        entryPrice = Convert.ToDouble(valueEntryPrice);
                        hasEntryPrice = true;
                    }
                }
                catch (Exception)
                { }
            }

            DateTime? exitDate = null;
            bool hasExitDate = false;
            if (colExitDate >= 0)
            {
                try
                {
                    IRange cellExitDate = worksheet.Cells[row, colExitDate];
                    if (cellExitDate.Value != null)
                    {
                        double dblExitDate = (double)cellExitDate.Value;
                        if (dblExitDate != 0)
                        {
                            exitDate = worksheet.Workbook.NumberToDateTime(dblExitDate);
                            hasExitDate = true;
                        }
                    }
                }
                catch (Exception)
                { }
            }

            double exitPrice = 0;
            bool hasExitPrice = false;
            if (colExitPrice >= 0)
            {
                try
                {
                    var valueExitPrice = worksheet.Cells[row, colExitPrice].Value;
                    if (valueExitPrice != null)
                    {
                        exitPrice = Convert.ToDouble(valueExitPrice);
                        hasExitPrice = true;
                    }
                }
                catch (Exception)
                { }
            }

            string exitReason = string.Empty;
            if (colExitReason >= 0)
            {
                exitReason = worksheet.Cells[row, colExitReason].Text;
            }

            SymbolClickedEventArgs symbolArgs = null;
            if (hasSymbol && hasEntryDate && hasEntryPrice && hasExitDate && hasExitPrice)
            {
                symbolArgs = new SymbolClickedEventArgs
                {
                    Symbol = symbol,
                    EntryDate = entryDate,
                    EntryPrice = entryPrice,
                    ExitDate = exitDate,
                    ExitPrice = exitPrice,
                    ExitReasonText = exitReason
                };
            }
            return symbolArgs;
        }

        /// <summary>
        /// Single-row trade reader used by the fallback path; row 0 is rejected. Unlike
        /// buildTradeListArgsFromRow, the symbol counts as present whenever its column exists, even
        /// if the cell is blank. A row with a symbol and both dates but no usable prices still
        /// yields an entry without prices. Example: with both dates set but non-numeric text in the
        /// price cells, the entry carries dates and exit reason only.
        /// </summary>
        SymbolClickedEventArgs getSymbolClickedArgsFromTradeList(IRange range)
        {
            SymbolClickedEventArgs symbolArgs = null;
            if (range == null)
            {
                return symbolArgs;
            }
            range = range[0, 0];
            IWorksheet worksheet = range.Worksheet;
            if (range.Row == 0)
            {
                return symbolArgs;
            }
            string symbol = string.Empty;
            bool hasSymbol = false;
            int iCol = ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_SYMBOL");
            if (iCol >= 0)
            {
                symbol = worksheet.Cells[range.Row, iCol].Text;
                hasSymbol = true;
            }

            bool hasEntryDate = false;
            DateTime entryDate = new DateTime();
            iCol = ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_ENTRYDATE");
            if (iCol >= 0)
            {
                double serialDate = 0;
                try
                {
                    IRange dateCell = worksheet.Cells[range.Row, iCol];
                    if (dateCell.Value != null)
                    {
                        serialDate = (double)(dateCell.Value);
                    }
                }
                catch (Exception)
                { }
                // A serial date of 0, from an empty or unreadable cell, means there is no entry
                // date.
                if (serialDate != 0)
                {
                    try
                    {
                        entryDate = worksheet.Workbook.NumberToDateTime(serialDate);
                        hasEntryDate = true;
                    }
                    catch (Exception)
                    { }
                }
            }

            bool hasEntryPrice = false;
            double entryPrice = 0;
            iCol = ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_ENTRYPRICE");
            if (iCol >= 0)
            {
                object valueEntryPrice = worksheet.Cells[range.Row, iCol].Value;
                if(valueEntryPrice != null)
                {
                    try
                    {
                        entryPrice = Convert.ToDouble(valueEntryPrice);
                        hasEntryPrice = true;
                    }
                    catch (FormatException)
                    { }
                    catch (InvalidCastException)
                    { }
                }
            }

            bool hasExitDate = false;
            DateTime exitDate = new DateTime();
            iCol = ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_EXITDATE");
            if (iCol >= 0)
            {
                double serialDate = 0;
                try
                {
                    IRange dateCell = worksheet.Cells[range.Row, iCol];
                    if (dateCell.Value != null)
                    {
                        serialDate = (double)(dateCell.Value);
                    }
                }
                catch (Exception)
                { }
                if (serialDate != 0)
                {
                    try
                    {
                        exitDate = worksheet.Workbook.NumberToDateTime(serialDate);
                        hasExitDate = true;
                    }
                    catch (Exception)
                    { }
                }
            }

            bool hasExitPrice = false;
            double exitPrice = 0;
            iCol = ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_EXITPRICE");
            if (iCol >= 0)
            {
                object valueExitPrice = worksheet.Cells[range.Row, iCol].Value;
                if (valueExitPrice != null)
                {
                    try
                    {
                        exitPrice = Convert.ToDouble(valueExitPrice);
                        hasExitPrice = true;
                    }
                    catch (FormatException)
                    { }
                    catch (InvalidCastException)
                    { }
                }
            }

            string exitReason = string.Empty;
            iCol = ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_EXITREASON");
            if (iCol >= 0)
            {
                exitReason = worksheet.Cells[range.Row, iCol].Text;
            }

            if (hasSymbol && hasEntryDate && hasEntryPrice && hasExitDate && hasExitPrice)
            {
                symbolArgs = new SymbolClickedEventArgs();
                symbolArgs.Symbol = symbol;
                symbolArgs.EntryDate = entryDate;
                symbolArgs.EntryPrice = entryPrice;
                symbolArgs.ExitDate = exitDate;
                symbolArgs.ExitPrice = exitPrice;
                symbolArgs.ExitReasonText = exitReason;
            } else if (hasSymbol && hasEntryDate && hasExitDate)
            {
                symbolArgs = new SymbolClickedEventArgs();
                symbolArgs.Symbol = symbol;
                symbolArgs.EntryDate = entryDate;
                symbolArgs.ExitDate = exitDate;
                symbolArgs.ExitReasonText = exitReason;
            }

            return symbolArgs;
        }

        /// <summary>
        /// Default sheet layout: the top-left cell must lie in the data fill range, and a symbol
        /// must be found. The date comes from a date cell in the same row and falls back to
        /// default(DateTime) instead of staying empty, so these entries always carry a Date value.
        /// </summary>
        private SymbolClickedEventArgs getSymbolClickedArgsFromDefaultSheet(IRange range)
        {
            if (range == null) return null;

            range = range[0, 0];
            IWorksheet ws = range.Worksheet;
            IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(ws);

            if (dataFillRange == null || range.Intersect(dataFillRange) == null) return null;

            string symbol = GetSymbolFromRange(range, ws);
            if (symbol == null) return null;

            DateTime? date = GetDateFromRange(range, ws);

            return new SymbolClickedEventArgs
            {
                Symbol = symbol,
                Date = date ?? new DateTime()
            };
        }

        /// <summary>
        /// Prefers a symbol cell in the same column as the range, taking the first such symbol
        /// range in the helper's order; otherwise it falls back to the nearest symbol cell by
        /// column.
        /// </summary>
        private string GetSymbolFromRange(IRange range, IWorksheet worksheet)
        {
            var symbolCols = ExcelReportsHelper.GetSymbolCells(worksheet);
            foreach (var col in symbolCols)
            {
                IRange symbolCell = range.EntireColumn.Intersect(col);
                if (symbolCell != null)
                {
                    return symbolCell.Text;
                }
            }

            return GetClosestSymbolText(range, symbolCols);
        }

        /// <summary>
        /// Measures column distance only, ignoring rows. The nearest cell to the left wins, and one
        /// to the right is used only when none lies left. Cells in the range's own column are
        /// ignored, and equal distances keep the first cell seen. Example: with the range in column
        /// 5 and symbol cells in columns 2 and 6, column 2's text is returned at distance 3, even
        /// though column 6 is closer. Returns null when no cell lies in another column.
        /// </summary>
        private string GetClosestSymbolText(IRange range, List<IRange> symbolRanges)
        {
            int rangeColumn = range.Column;
            string closestLeft = null;
            string closestRight = null;
            int minLeftDistance = int.MaxValue;
            int minRightDistance = int.MaxValue;

            foreach (var symbolRange in symbolRanges)
            {
                foreach (IRange cell in symbolRange.Cells)
                {
                    int cellColumn = cell.Column;
                    if (cellColumn < rangeColumn)
                    {
                        int distance = rangeColumn - cellColumn;
                        if (distance < minLeftDistance)
                        {
                            minLeftDistance = distance;
                            closestLeft = cell.Text;
                        }
                    }
                    else if (cellColumn > rangeColumn)
                    {
                        int distance = cellColumn - rangeColumn;
                        if (distance < minRightDistance)
                        {
                            minRightDistance = distance;
                            closestRight = cell.Text;
                        }
                    }
                }
            }

            return closestLeft ?? closestRight;
        }

        /// <summary>
        /// Returns the date from the first date range crossing the range's row, or null when none
        /// does.
        /// </summary>
        private DateTime? GetDateFromRange(IRange range, IWorksheet worksheet)
        {
            var dateCols = ExcelReportsHelper.GetDateCells(worksheet);
            foreach (var col in dateCols)
            {
                IRange dateCell = range.EntireRow.Intersect(col);
                if (dateCell != null)
                {
                    return ExcelReportsHelper.GetCellDate(dateCell);
                }
            }
            return null;
        }

        SymbolClickedEventArgs getSymbolClickedArgsFromCSV(IRange range)
        {
            
            SymbolClickedEventArgs e = null;
            try
            {
                if (range == null)
                {
                    return e;
                }
             

                range = range[0, 0];
                IWorksheet ws = range.Worksheet;
                IRange used = ws.UsedRange;
                IRange c = ws.Range[0, 0].EntireColumn.Intersect(used);
                IRange dateCell = range.EntireRow.Intersect(c);
                if (dateCell != null)
                {
                    DateTime date = ws.Workbook.NumberToDateTime(Convert.ToDouble(dateCell.Value));
                    e = new SymbolClickedEventArgs();
                    e.Symbol = this.activeSymbol;
                    e.EventAnnotationText = "Observing";
                    e.Date = date;
                }
            }
            catch (Exception)
            {
            }
            return e;            
        }

        /// <summary>
        /// Returns the first range with the given name prefix, in the helper's order, that
        /// intersects the range, or null when none does; names are searched on the range's own
        /// worksheet.
        /// </summary>
        protected static IRange getIntersectingNamedRange(IRange range, string namePrefix)
        {
            IRange chartRange = null;
            List<IRange> namedRanges = ExcelReportsHelper.GetRangesWithNamePrefix(range.Worksheet, namePrefix);
            foreach (IRange namedRange in namedRanges)
            {
                if (namedRange.Intersect(range) != null)
                {
                    chartRange = namedRange;
                    break;
                }
            }
            return chartRange;
        }

        /// <summary>
        /// Empty hook where derived behaviors can release their own resources.
        /// </summary>
        public virtual void Dispose()
        { }
    }
}
