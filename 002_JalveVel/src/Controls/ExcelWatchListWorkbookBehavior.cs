/*
 * Supplies extra per-row data from watch-list worksheets: the linked document for the active
 * cell's row, and annotation and chart-layout text for a clicked symbol. Both methods find columns
 * through ExcelReportsHelper lookups and read the cell where the row meets that column. When a
 * lookup returns null, the default values are kept. GetSymbolClickedArgsListFromRange starts from
 * the base class's list and only enriches its first entry. Workbook access happens under the
 * view's lock, which is released in finally blocks.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using SpreadsheetGear.Drawing;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using System.Collections.Generic;
using Path = System.IO.Path;
using JalveVel.Business;
using JalveVel.Reports;

namespace JalveVel.Controls
{
    class ExcelWatchListWorkbookBehavior : WorkbookBehavior
    {
        public override void HandleSymbolChanged(SymbolChangedEventArgs e)
        {
            base.HandleSymbolChanged(e);

            workbookView.GetLock();
            try
            {
                string symbol = e.Symbol;
            }
            catch (Exception)
            {
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }

        /// <summary>
        /// Returns the LinkedDocumentInfo as constructed whenever a lookup fails. An early return
        /// still runs the finally block, so the lock is always released.
        /// </summary>
        public override LinkedDocumentInfo GetLinkInfoForActiveCell()
        {
            LinkedDocumentInfo linkInfo = new LinkedDocumentInfo();

            workbookView.GetLock();
            try
            {
                IRange linkedDocumentColRange = ExcelReportsHelper.GetWorksheetLinkedDocumentColRange(workbookView.ActiveWorksheet);
                IRange headerRowRange = ExcelReportsHelper.GetWorksheetHeaderRowRange(workbookView.ActiveWorksheet);
                IRange cell = workbookView.ActiveCell;
                // Only rows strictly below the header count. Example: with the header at row index
                // 3, an active cell in row 3 or above gets the empty result, while row 4 proceeds.
                if (cell == null || headerRowRange == null || cell.Row <= headerRowRange.Row || linkedDocumentColRange == null)
                {
                    return linkInfo;
                }

                IRange linkCell = cell.EntireRow.Intersect(linkedDocumentColRange);
                // A row with a blank link cell has no linked document.
                if (linkCell == null || string.IsNullOrEmpty(linkCell.Text))
                {
                    return linkInfo;
                }

                // use text from the link cell - if it is relative resolve it to the workbook's file path
                string linkPath = linkCell.Text;
                string workbookDir = Path.GetDirectoryName(workbookView.ActiveWorkbook.FullName);
                // Path.Combine keeps an absolute link as it is, so only relative links are
                // resolved against the workbook's folder. GetFullPath then normalises segments
                // such as "..". A link that is no path (a web address, characters a path can't
                // hold) is returned as it is.
                try
                {
                    linkInfo.Link = Path.GetFullPath(Path.Combine(workbookDir, linkPath));
                }
                catch (Exception ex) when (ex is ArgumentException || ex is NotSupportedException)
                {
                    linkInfo.Link = linkPath;
                }

                // see if there's a symbol column we can find and pull a symbol from it
                IRange symbolColRange = ExcelReportsHelper.GetWorksheetSymbolColRange(workbookView.ActiveWorksheet);
                // Without a symbol column, Symbol keeps its constructed value while Link is still
                // set.
                if (symbolColRange != null)
                {
                    linkInfo.Symbol = linkCell.EntireRow.Intersect(symbolColRange).Text;
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }

            return linkInfo;
        }

        /// <summary>
        /// The base class builds the list. Only its first entry gets the comment and layout text,
        /// and only when the clicked range lies inside the sheet's data fill range.
        /// </summary>
        public override List<SymbolClickedEventArgs> GetSymbolClickedArgsListFromRange(IRange range, List<ChartLayoutSettingsRangeLookup> chartLayoutLookups)
        {
            List<SymbolClickedEventArgs> listClickedInfo = base.GetSymbolClickedArgsListFromRange(range, chartLayoutLookups);

            workbookView.GetLock();
            try
            {
                if (listClickedInfo.Count > 0)
                {
                    SymbolClickedEventArgs firstClickedInfo = listClickedInfo[0];
                    IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(range.Worksheet);
                    // With no data fill range there is nothing to intersect, so clicks are passed
                    // on unchanged.
                    IRange intersection = (dataFillRange == null) ? null : range.Intersect(dataFillRange);
                    if (intersection != null)
                    {
                        IRange commentColRange = ExcelReportsHelper.GetWorksheetCommentColRange(range.Worksheet);
                        if (commentColRange != null)
                        {
                            IRange commentRange = range.EntireRow.Intersect(commentColRange);
                            if (commentRange != null)
                            {
                                string commentText = commentRange.Text;
                                if (string.IsNullOrEmpty(commentText))
                                {
                                    // A blank comment cell becomes "Observing", so the annotation
                                    // has text whenever the comment column exists.
                                    commentText = "Observing";  // default text
                                }
                                firstClickedInfo.EventAnnotationText = commentText;
                            }
                        }

                        IRange chartLayoutColRange = ExcelReportsHelper.GetWorksheetChartDrawingsColRange(range.Worksheet);
                        if (chartLayoutColRange != null)
                        {
                            IRange chartLayoutRange = range.EntireRow.Intersect(chartLayoutColRange);
                            if (chartLayoutRange != null)
                            {
                                string layoutKey = chartLayoutRange.Text;
                                if (!string.IsNullOrEmpty(layoutKey))
                                {
                                    // A ChartLayoutSettings from the base class is reused, and
                                    // only its ChartDrawings is overwritten. A new one is created
                                    // only when none was set.
                                    if (firstClickedInfo.ChartLayoutSettings == null)
                                    {
                                        firstClickedInfo.ChartLayoutSettings = new ChartLayoutSettings();
                                    }

                                    firstClickedInfo.ChartLayoutSettings.ChartDrawings = layoutKey;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }

            return listClickedInfo;
        }
    }
}
