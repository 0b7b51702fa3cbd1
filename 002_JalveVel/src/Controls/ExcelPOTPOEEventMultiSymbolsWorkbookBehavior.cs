/*
 * Gives a workbook a Choose Script button: initialize adds it once to Template Info, sized to the
 * ER_BUTTON_CHOOSESCRIPT cell. A left click on it opens a modal chooser that edits the
 * ER_SETTING_SCRIPT formula. Once the active cell falls inside the active sheet's fill range, the
 * link is read from the Link column of the Links sheet without matching on column or symbol, and
 * no symbol is set. All workbook access happens under the view lock, released in finally blocks.
 */
using System;
using System.IO;
using System.Windows.Forms;
using JalveVel.Edge;
using JalveVel.Properties;
using JalveVel.Reports;
using SpreadsheetGear;
using SpreadsheetGear.Charts;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Controls
{
    class ExcelPOTPOEEventMultiSymbolsWorkbookBehavior : WorkbookBehavior
    {
        protected override void initialize()
        {
            createShapes();
        }

        /// <summary>
        /// Creation is skipped when a Choose Script shape already exists, so reopening a saved
        /// workbook adds no duplicate. The button spans one cell, from that column's and row's
        /// point offsets to those of the next column and row.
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
                            double left = windowInfo.ColumnToPoints(buttonRange.Column);
                            double top = windowInfo.RowToPoints(buttonRange.Row);
                            double right = windowInfo.ColumnToPoints(buttonRange.Column + 1);
                            double bottom = windowInfo.RowToPoints(buttonRange.Row + 1);
                            double width = right - left;
                            double height = bottom - top;
                            IShape shape = templateInfoWorksheet.Shapes.AddFormControl(FormControlType.Button, left, top, width, height);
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

        public override void HandleShapeAction(ShapeActionEventArgs e)
        {
            base.HandleShapeAction(e);
            workbookView.GetLock();
            try
            {
                if (e.ShapeActionType == ShapeActionType.LeftClick)
                {
                    // This name must match the one given to the button in createShapes.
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
        /// The dialog starts from the current text of ER_SETTING_SCRIPT, and its result is written
        /// back only on OK. It runs modally while the caller still holds the view lock.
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

        /// <summary>
        /// Returns a LinkedDocumentInfo with nothing set when there is no Links sheet or the active
        /// cell lies outside the active fill range.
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
                IRange fillRange = ExcelReportsHelper.GetDataFillRange(workbookView.ActiveWorksheet);
                IRange activeRange = workbookView.ActiveCell;
                if (fillRange == null || activeRange == null || activeRange.Intersect(fillRange) == null)
                {
                    return linkInfo;
                }
                IRange headerRowRange = ExcelReportsHelper.GetWorksheetHeaderRowRange(linksWorksheet);
                IRange linksFillRange = ExcelReportsHelper.GetDataFillRange(linksWorksheet);
                IRange linksLinkHeader = headerRowRange.Find("Link", null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByRows, SearchDirection.Next, false).EntireColumn;
                // The Link column is intersected with every row of the Links fill range, so the
                // text is read from that multi-row range, not from a row picked by the active
                // cell.
                string link = linksFillRange.EntireRow.Intersect(linksLinkHeader).Text;
                // Stripping leading separators matters because Path.Combine discards the directory
                // when the second part is rooted. GetFullPath then normalizes . and .. segments.
                string workbookDirectory = Path.GetDirectoryName(workbookView.ActiveWorkbook.FullName);
                // The link text is resolved relative to the directory, with or without a leading
                // separator.
                linkInfo.Link = Path.GetFullPath(Path.Combine(workbookDirectory, link.TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)));
            }
            finally
            {
                workbookView.ReleaseLock();
            }
            return linkInfo;
        }
    }
}
