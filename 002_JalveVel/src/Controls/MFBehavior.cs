/*
 * Drives a workbook view that offers trade-list and tag-layout file choosers and links Summary
 * rows and symbols to the rest of the application. Outside report mode both chooser behaviors are
 * created, and every shape creation and click is passed to both, in the same order, under the
 * workbook view lock. On the Summary sheet, the first hyperlink in the active row becomes the
 * link. Symbols travel both ways through a header column titled SYMBOL. A clicked range yields the
 * symbol text in its row, and setting an active symbol searches that column inside the data fill
 * range, then selects the match and scrolls to it.
 */
using JalveVel.Controls;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using SpreadsheetGear.Shapes;
using DevExpress.XtraEditors;
using JalveVel.Reports;
using JalveVel.Business;
using JalveVel.Core;

namespace JalveVel.Controls
{
    class MFBehavior : WorkbookBehavior
    {
        /// <summary>
        /// Both chooser fields stay null in report mode, which is why each use below is guarded.
        /// </summary>
        private ChooseFilesBehavior chooseTradeListFilesBehavior;
        private ChooseTagLayoutFileBehavior chooseTagLayoutFileBehavior;

        protected override void initialize()
        {
            // Base initialization runs before the choosers are set up.
            base.initialize();

            if (!this.IsReportMode) // show buttons unless in report mode
            {
                chooseTradeListFilesBehavior = new ChooseFilesBehavior(workbookView);
                chooseTagLayoutFileBehavior = new ChooseTagLayoutFileBehavior(workbookView);
                createShapes();
            }
        }

        public override void HandleShapeAction(ShapeActionEventArgs e)
        {
            base.HandleShapeAction(e);

            workbookView.GetLock();
            try
            {
                // Each click is offered to both choosers in turn, the trade-list chooser first.
                if (chooseTradeListFilesBehavior != null)
                    chooseTradeListFilesBehavior.HandleShapeAction(e);

                if (chooseTagLayoutFileBehavior != null)
                    chooseTagLayoutFileBehavior.HandleShapeAction(e);
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }

        private void createShapes()
        {
            this.workbookView.GetLock();
            try
            {
                if (chooseTradeListFilesBehavior != null)
                    chooseTradeListFilesBehavior.CreateShapes();

                if (chooseTagLayoutFileBehavior != null)
                    chooseTagLayoutFileBehavior.CreateShapes();
            }
            finally
            {
                this.workbookView.ReleaseLock();
            }
        }

        /// <summary>
        /// Unlike the batch behaviors, this accepts any cell on the Summary sheet, including header
        /// or blank rows. The link is the first hyperlink found in the active cell's entire row,
        /// and stays unset when the row has none.
        /// </summary>
        public override LinkedDocumentInfo GetLinkInfoForActiveCell()
        {
            var l = new LinkedDocumentInfo();

            this.workbookView.GetLock();
            try
            {
                IWorksheet wksht = this.workbookView.ActiveWorksheet;
                if (string.Compare(wksht.Name, "Summary", true) != 0) // not Summary tab
                    return l;

                IRange range = this.workbookView.ActiveCell;
                if (range != null)
                {
                    IHyperlinks hyperlinks = range.EntireRow.Hyperlinks;
                    int cnt = hyperlinks.Count;

                    if (cnt > 0)
                    {
                        IHyperlink hyperlink = hyperlinks[0];
                        l.Link = hyperlink.Address;
                    }
                }
            }
            finally
            {
                this.workbookView.ReleaseLock();
            }
            return l;
        }

        /// <summary>
        /// The chartLayoutLookups argument is not read. The list holds at most one entry and is
        /// empty when the sheet has no header range or no SYMBOL header cell.
        /// </summary>
        public override List<SymbolClickedEventArgs> GetSymbolClickedArgsListFromRange(IRange range, List<ChartLayoutSettingsRangeLookup> chartLayoutLookups)
        {
            var clickedArgsList = new List<SymbolClickedEventArgs>();
            workbookView.GetLock();
            try
            {
                IRange headerRow = ExcelReportsHelper.GetHeaderRange(range.Worksheet);

                if (headerRow != null)
                {
                    // Checking for the attribute
                    IRange l = headerRow.Find("SYMBOL", null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByColumns,
                        SearchDirection.Next, false);
                    if (l != null)
                    {
                        // The symbol is the text where the SYMBOL column crosses the rows of the
                        // given range; a click on E12 with SYMBOL in column C reads C12.
                        string s = l.EntireColumn.Intersect(range.EntireRow).Text;
                        var clickedArgs = new SymbolClickedEventArgs();

                        clickedArgs.Symbol = s;
                        clickedArgsList.Add(clickedArgs);
                    }
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }

            return clickedArgsList;
        }

        public override void SetActiveSymbol(SymbolClickedEventArgs clickedArgs)
        {
            // The base class handles the symbol first; this override only moves the selection to
            // it.
            base.SetActiveSymbol(clickedArgs);

            this.workbookView.GetLock();
            try
            {
                IWorksheet sheet = this.workbookView.ActiveWorksheet;
                IRange headerRow = ExcelReportsHelper.GetHeaderRange(sheet);
                if (headerRow != null)
                {
                    // Checking for the attribute
                    IRange l = headerRow.Find("SYMBOL", null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByColumns,
                        SearchDirection.Next, false);
                    if (l != null)
                    {
                        // The header cell is widened to its whole column so it can be clipped to
                        // the data fill range below.
                        l = l.EntireColumn;
                        IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(sheet);
                        if (l != null && dataFillRange != null)
                        {
                            string symbol = clickedArgs.Symbol;
                            if (l.Intersect(dataFillRange) != null)
                            {
                                // Have to limit the search to the data fill range otherwise it defaults 
                                // to the entire Worksheet which includes blank
                                // rows which may not be accessible
                                // set that row as the active row.

                                IRange row = l.Intersect(dataFillRange).Find(symbol, null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByRows,
                                                                             SearchDirection.Next, false);
                                // If no data row holds the symbol, nothing is selected or
                                // scrolled. Otherwise the matching cell is selected and the sheet
                                // scrolls so that its row becomes the top visible row.
                                if (row != null)
                                {
                                    row.Select();
                                    sheet.WindowInfo.ScrollRow = row.Row;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                this.workbookView.ReleaseLock();
            }
        }
    }
}
