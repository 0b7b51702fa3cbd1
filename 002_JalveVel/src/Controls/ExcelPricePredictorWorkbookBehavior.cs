/*
 * Adds a Choose Script button to the Template Info sheet and, on a left click, lets the user edit
 * the ER_SETTING_SCRIPT formula in a modal chooser dialog. initialize creates the button once,
 * sized to the cell at the ER_BUTTON_CHOOSESCRIPT name, and HandleShapeAction recognizes it by
 * that same shape name. Each handler takes the view lock around its workbook access and releases
 * it in finally.
 */
using System;
using System.Windows.Forms;
using JalveVel.Edge;
using JalveVel.Properties;
using SpreadsheetGear;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using JalveVel.Reports;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Controls
{
    class ExcelPricePredictorWorkbookBehavior : WorkbookBehavior
    {
        protected override void initialize()
        {
            createShapes();
        }

        /// <summary>
        /// The Template Info sheet and the ER_BUTTON_CHOOSESCRIPT name are both optional; without
        /// either, or when a Choose Script shape already exists, nothing is added.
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
                            // If the named cell's column starts at 150 points and the next column
                            // at 198, the button is 48 points wide. The height follows the same
                            // way from the row and the row below.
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
                    // This must match the shape name set in createShapes, or clicks on the button
                    // are ignored.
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
        /// Cancelling leaves ER_SETTING_SCRIPT as it was; only OK writes the edited formula string
        /// back.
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
            // The base handler runs first, before the lock is taken.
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
    }
}
