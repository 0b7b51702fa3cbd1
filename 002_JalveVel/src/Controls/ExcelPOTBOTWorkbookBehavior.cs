/*
 * Adds a Choose Script button to the Template Info sheet. A left click on it edits the script
 * formula held in ER_SETTING_SCRIPT through a modal chooser dialog. The class also answers the
 * host's symbol and link queries. The symbol always comes from the workbook-level
 * ER_SETTING_SYMBOL name. A link for the active cell is looked up in a Links sheet by matching
 * that cell's column index. Each entry point takes the view lock before touching the workbook and
 * releases it in a finally block, so early returns and exceptions still free it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalveVel.Edge;
using JalveVel.Properties;
using JalveVel.Reports;
using SpreadsheetGear;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using JalveVel.Edge.Scripting.DataProvider;
using System.IO;

namespace JalveVel.Controls
{
    class ExcelPOTBOTWorkbookBehavior : WorkbookBehavior
    {
        protected override void initialize()
        {
            createShapes();
        }

        /// <summary>
        /// Runs from initialize. Looking for an existing shape named Choose Script keeps a workbook
        /// saved with the button from getting a second one. Without a Template Info sheet or the
        /// ER_BUTTON_CHOOSESCRIPT name, nothing is added.
        /// </summary>
        private void createShapes()
        {
            workbookView.GetLock();
            try
            {
                IWorksheet templateInfoWorksheet = workbookView.ActiveWorkbook.Worksheets["Template Info"];
                if (templateInfoWorksheet != null)
                {
                    IWorksheetWindowInfo windowInfo = templateInfoWorksheet.WindowInfo;
                    bool shapeFound = false;
                    foreach (IShape shape in templateInfoWorksheet.Shapes)
                    {
                        if (shape.Name == "Choose Script")
                        {
                            shapeFound = true;
                            break;
                        }
                    }
                    if (!shapeFound)
                    {
                        IRange buttonRange = ExcelReportsHelper.TryGetNamedRange(templateInfoWorksheet, "ER_BUTTON_CHOOSESCRIPT");
                        if (buttonRange != null)
                        {
                            // The button covers the single cell at the named range's top-left
                            // corner. Its edges are the point offsets of that column and row and
                            // of the next ones, so a column starting at 150 points with the next
                            // at 198 gives a width of 48.
                            double left = windowInfo.ColumnToPoints(buttonRange.Column);
                            double top = windowInfo.RowToPoints(buttonRange.Row);
                            double right = windowInfo.ColumnToPoints(buttonRange.Column + 1);
                            double bottom = windowInfo.RowToPoints(buttonRange.Row + 1);
                            double width = right - left;
                            double height = bottom - top;
                            IShape shape = templateInfoWorksheet.Shapes.AddFormControl(FormControlType.Button, left, top, width, height);
                            // This name is what both the duplicate check above and
                            // HandleShapeAction look for, so the strings must stay equal.
                            shape.Name = "Choose Script";
                            shape.TextFrame.Characters.Text = "Choose Script";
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
        /// The base handler runs before the lock is taken. The dialog opened here runs modally
        /// while the lock is still held.
        /// </summary>
        public override void HandleShapeAction(ShapeActionEventArgs e)
        {
            base.HandleShapeAction(e);
            workbookView.GetLock();
            try
            {
                if (e.ShapeActionType == ShapeActionType.LeftClick)
                {
                    if (e.Shape.Name.Equals("Choose Script"))
                    {
                        showChooseScriptDialog(e.Shape);
                    }
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }

        /// <summary>
        /// The dialog starts from the current text of ER_SETTING_SCRIPT on the active sheet. It
        /// writes the edited formula back to that name only when closed with OK; cancelling leaves
        /// the cell as it was.
        /// </summary>
        private void showChooseScriptDialog(IShape shape)
        {
            string scriptExpr = ExcelReportsHelper.TryGetNamedRange(workbookView.ActiveWorksheet, "ER_SETTING_SCRIPT").Text;
            using (ScriptChooserForm dialog = new ScriptChooserForm())
            {
                dialog.FormulaString = scriptExpr;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.ShowDialog();
                if (dialog.DialogResult == DialogResult.OK)
                {
                    workbookView.ActiveWorksheet.Range["ER_SETTING_SCRIPT"].Value = dialog.FormulaString;
                }
            }
        }

        public override void HandleSymbolChanged(SymbolChangedEventArgs e)
        {
            base.HandleSymbolChanged(e);
            workbookView.GetLock();
            try
            {
                string symbol = e.Symbol;
                return;
            }
            catch (Exception ex)
            {

            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }

        /// <summary>
        /// Returns a LinkedDocumentInfo with nothing set in three cases: there is no Links sheet,
        /// the active cell lies outside the active sheet's fill range, or that sheet has no symbol
        /// column. Otherwise it scans the Links sheet's symbol cells inside its fill range from top
        /// to bottom. The first row whose Column value equals the active cell's zero-based column
        /// index supplies both the link and the symbol.
        /// </summary>
        public override LinkedDocumentInfo GetLinkInfoForActiveCell()
        {
            LinkedDocumentInfo linkInfo = new LinkedDocumentInfo();
            workbookView.GetLock();
            try
            {
                IWorksheet linksWorksheet = workbookView.ActiveWorkbook.Worksheets["Links"];
                if (linksWorksheet == null)
                {
                    return linkInfo;
                }
                IWorksheet activeWorksheet = workbookView.ActiveWorksheet;
                IRange fillRange = ExcelReportsHelper.GetDataFillRange(activeWorksheet);
                IRange activeRange = workbookView.ActiveCell;
                if (fillRange == null || activeRange == null || activeRange.Intersect(fillRange) == null)
                {
                    return linkInfo;
                }

                IRange symbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(activeWorksheet);
                if (symbolCol == null)
                {
                    return linkInfo;
                }
                string firstCellOfSymbolCol = activeWorksheet.Workbook.Names["ER_SETTING_SYMBOL"].RefersToRange.Text;

                int column = activeRange.Column;

                IRange headerRowRange = ExcelReportsHelper.GetWorksheetHeaderRowRange(linksWorksheet);
                IRange linksSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(linksWorksheet);
                IRange linksFillRange = ExcelReportsHelper.GetDataFillRange(linksWorksheet);

                // Headers are matched as whole, case-insensitive cell values. EntireColumn widens
                // each match so it can be intersected with any data row.
                IRange linksColumnHeader = headerRowRange.Find("Column", null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByRows, SearchDirection.Next, false).EntireColumn;
                IRange linksLinkHeader = headerRowRange.Find("Link", null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByRows, SearchDirection.Next, false).EntireColumn;

                foreach (IRange cell in ExcelReportsHelper.GetDataFillRange(linksWorksheet).Intersect(linksSymbolCol))
                {
                    // A numeric cell arrives as a double and is rounded, and an empty cell
                    // converts to 0, so it matches column A. An active cell in column D has index
                    // 3 and matches a row whose Column cell holds 3.
                    int colValue = Convert.ToInt32(cell.EntireRow.Intersect(linksColumnHeader).Value);
                    if (colValue == column)
                    {
                        string link = cell.EntireRow.Intersect(linksLinkHeader).Text;
                        // Stripping leading separators matters because Path.Combine drops the
                        // directory when its second part is rooted. GetFullPath then collapses any
                        // . or .. segments.
                        string workbookDirectory = Path.GetDirectoryName(workbookView.ActiveWorkbook.FullName);
                        // The workbook directory and the link text are joined as path parts; a
                        // leading path separator on the link text is optional.
                        linkInfo.Link = Path.GetFullPath(Path.Combine(workbookDirectory, link.TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)));
                        linkInfo.Symbol = cell.Text;
                        break;
                    }
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }
            return linkInfo;
        }

        /// <summary>
        /// The result depends only on the workbook's ER_SETTING_SYMBOL name, not on the cells of
        /// range or the layout lookups. It holds one entry with that cell's text, or is empty when
        /// the name is missing.
        /// </summary>
        public override List<SymbolClickedEventArgs> GetSymbolClickedArgsListFromRange(IRange range, List<ChartLayoutSettingsRangeLookup> chartLayoutLookups)
        {
            List<SymbolClickedEventArgs> symbolClickedEventArgsList = new List<SymbolClickedEventArgs>();
            workbookView.GetLock();
            try
            {
                IName settingSymbol = range.Worksheet.Workbook.Names["ER_SETTING_SYMBOL"];
                if (settingSymbol != null)
                {
                    string symbol = settingSymbol.RefersToRange.Text;
                    SymbolClickedEventArgs symbolClickedEventArgs = new SymbolClickedEventArgs();
                    symbolClickedEventArgs.Symbol = symbol;
                    symbolClickedEventArgsList.Add(symbolClickedEventArgs);
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }
            return symbolClickedEventArgsList;
        }

        /// <summary>
        /// Every row yields the same symbol, the text of the ER_SETTING_SYMBOL cell. The empty
        /// string is returned when the workbook has no such name.
        /// </summary>
        public override string GetSymbolForRow(IWorksheet worksheet, int row)
        {
            string symbol = string.Empty;
            workbookView.GetLock();
            try
            {
                IName name = worksheet.Workbook.Names["ER_SETTING_SYMBOL"];
                if (name != null)
                {
                    symbol = name.RefersToRange.Text;
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }
            return symbol;
        }
    }
}
