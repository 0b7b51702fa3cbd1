/*
 * Places a single "Choose File" button on the "Template Info" sheet; when it is clicked, a file
 * dialog writes the picked path into the ER_SETTING_FILENAME named cell. Initialization creates
 * the button without checking report mode. It does so only when no shape with that name exists
 * yet, so opening the same workbook again does not stack duplicate buttons. Click handling runs
 * under the workbook view lock, and the dialog is shown while that lock is held.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SpreadsheetGear.Windows.Forms;
using JalveVel.Business;
using SpreadsheetGear;
using SpreadsheetGear.Shapes;
using DevExpress.XtraEditors;
using JalveVel.Core;
using JalveVel.Reports;

namespace JalveVel.Controls
{
    class MCBehavior : WorkbookBehavior
    {
        protected override void initialize()
        {
            createShapes();
        }

        private void createShapes()
        {
            this.workbookView.GetLock();
            try
            {
                // The null check covers a workbook that has no sheet with this name, in which case
                // nothing is created.
                IWorksheet sheet = this.workbookView.ActiveWorkbook.Worksheets["Template Info"];
                if (sheet != null)
                {
                    IWorksheetWindowInfo info = sheet.WindowInfo;
                    bool foundChooseFile = false;

                    // Every shape is scanned and only the match is recorded; the name comparison
                    // is case-sensitive.
                    foreach (IShape sh in sheet.Shapes)
                    {
                        if (sh.Name == "Choose File")
                        {
                            foundChooseFile = true;
                        }
                    }
                    if (foundChooseFile == false)
                    {
                        // create button
                        IShape chooseFileButton;
                        // The named range marks where the button goes; if the name is missing, no
                        // button is created.
                        IRange range = ExcelReportsHelper.TryGetNamedRange(sheet, "ER_BUTTON_CHOOSEFILE");
                        if (range != null)
                        {
                            // The button covers exactly one cell. For a range at column 2, row 4,
                            // it spans from the left edge of column 2 to that of column 3 and from
                            // the top of row 4 to that of row 5, measured in points.
                            double left = info.ColumnToPoints(range.Column);
                            double top = info.RowToPoints(range.Row);
                            double right = info.ColumnToPoints(range.Column + 1);
                            double bottom = info.RowToPoints(range.Row + 1);
                            double width = right - left;
                            double height = bottom - top;
                            chooseFileButton = sheet.Shapes.AddFormControl(FormControlType.Button, left, top, width, height);
                            // This name is what both the duplicate check above and
                            // HandleShapeAction match on.
                            chooseFileButton.Name = "Choose File";
                            chooseFileButton.TextFrame.Characters.Text = "Choose File";
                        }
                    }
                }
            }
            finally
            {
                this.workbookView.ReleaseLock();
            }
        }

        public override void HandleShapeAction(ShapeActionEventArgs e)
        {
            base.HandleShapeAction(e);

            workbookView.GetLock();
            try
            {
                // Only clicks are acted on; other shape actions return early, and the finally
                // still releases the lock.
                if (e.ShapeActionType != ShapeActionType.Click)
                    return;

                if (e.Shape.Name.Equals("Choose File"))
                {
                    showChooseFileDialog(e.Shape);
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }

        private void showChooseFileDialog(IShape shape)
        {
            // Grab filename setting
            var filename = ExcelReportsHelper.TryGetNamedRange(workbookView.ActiveWorksheet, "ER_SETTING_FILENAME");

            // Set dialog values
            XtraOpenFileDialog dlg = new XtraOpenFileDialog();
            // The dialog opens in the user reports folder unless the cell already holds the path
            // of an existing file, in which case it opens in that file's folder with that file
            // preselected.
            dlg.InitialDirectory = PathResolver.UserReportsDir;
            if (File.Exists(filename.Text))
            {
                dlg.InitialDirectory = System.IO.Path.GetDirectoryName(filename.Text);
            }
            dlg.FileName = filename.Text;
            dlg.StartPosition = FormStartPosition.CenterParent;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Written back by name on the active worksheet, and only on OK; cancelling leaves
                // the cell unchanged.
                this.workbookView.ActiveWorksheet.Range["ER_SETTING_FILENAME"].Value = dlg.FileName;
            }
        }
    }
}
