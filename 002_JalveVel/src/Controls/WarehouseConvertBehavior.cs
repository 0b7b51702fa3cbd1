/*
 * Provides a "Change Settings" button that edits one warehouse file name kept in the
 * ER_SETTING_WAREHOUSE_FILENAME cell of the active worksheet. Initialization first creates the
 * button on "Template Info" if no shape named "Settings" exists. Then, when WarehouseLibrary
 * reports a stored configuration, it overwrites that cell with the stored file name. Clicking the
 * button opens WarehouseIndexesSettingsForm pre-filled from the cell and writes the edited name
 * back on OK. Every sheet read and write happens under the workbook view lock.
 */
using JalveVel.Business;
using JalveVel.Core;
using JalveVel.Reports;
using SpreadsheetGear;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Linq;
using System.Windows.Forms;

namespace JalveVel.Controls
{
    /// <summary>
    /// WarehouseConvert 
    /// </summary>
    class WarehouseConvertBehavior : WorkbookBehavior
    {
        protected override void initialize()
        {
            createShapes();
            // Restoring after the button is created means a stored configuration replaces whatever
            // file name the workbook was saved with.
            restoreSettings();
        }

        /// <summary>
        /// Public and taking its own lock, so it can also be called outside initialize; without a
        /// stored configuration the cell is left as it is.
        /// </summary>
        public void restoreSettings()
        {
            // Read saved settings - Restore selected settings from WarehouseLibrary
            if (WarehouseLibrary.ConfigExists())
            {
                workbookView.GetLock();

                try
                {
                    // Restore setting from stored configuration
                    workbookView.ActiveWorksheet.Range["ER_SETTING_WAREHOUSE_FILENAME"].Value = WarehouseLibrary.GetWarehouseHtmlFilename();
                }
                finally
                {
                    workbookView.ReleaseLock();
                }
            }
        }

        public override void HandleShapeAction(ShapeActionEventArgs e)
        {
            base.HandleShapeAction(e);

            workbookView.GetLock();
            try
            {
                // Only clicks are acted on; other actions return early and the finally still
                // releases the lock.
                if (e.ShapeActionType != ShapeActionType.Click)
                    return;

                if (e.Shape.Name.Equals("Settings"))
                {
                    showSettingsDialog(e.Shape);
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }

        private void showSettingsDialog(IShape shape)
        {
            // Only the file name is edited here; the shape argument is not used.
            var frm = new Controls.WarehouseIndexesSettingsForm();

            // Grab current settings
            var filename = ExcelReportsHelper.TryGetNamedRange(workbookView.ActiveWorksheet, "ER_SETTING_WAREHOUSE_FILENAME");

            // Set form values
            frm.textEditFilename.Text = filename.Text;

            frm.StartPosition = FormStartPosition.CenterParent;
            // ShowDialog blocks while the lock taken in HandleShapeAction is still held.
            frm.ShowDialog();

            // Update settings if OK
            if (frm.DialogResult == DialogResult.OK)
            {
                // The cell changes only on OK; a cancelled dialog leaves it untouched.
                workbookView.ActiveWorksheet.Range["ER_SETTING_WAREHOUSE_FILENAME"].Value = frm.textEditFilename.Text;

            }
        }

        private void createShapes()
        {
            workbookView.GetLock();
            try
            {
                IWorksheet sheet = workbookView.ActiveWorkbook.Worksheets["Template Info"];
                if (sheet != null)
                {
                    IWorksheetWindowInfo info = sheet.WindowInfo;
                    bool found = false;
                    foreach (IShape sh in sheet.Shapes)
                    {
                        if (sh.Name == "Settings")
                        {
                            found = true;
                        }
                    }
                    if (found == false)
                    {
                        // create button
                        IRange range = ExcelReportsHelper.TryGetNamedRange(sheet, "ER_BUTTON_SETTINGS");
                        if (range != null)
                        {
                            double left = info.ColumnToPoints(range.Column);
                            // The button starts half a row above the named cell and covers two
                            // columns and one and a half rows. For a cell at column 1, row 6, it
                            // spans columns 1 to 3 and rows 5.5 to 7.
                            double top = info.RowToPoints(range.Row - .5);
                            double right = info.ColumnToPoints(range.Column + 2);
                            double bottom = info.RowToPoints(range.Row + 1);
                            double width = right - left;
                            double height = bottom - top;
                            IShape sh1 = sheet.Shapes.AddFormControl(FormControlType.Button, left, top, width, height);
                            // The duplicate check above and the click handler both match on this
                            // exact name.
                            sh1.Name = "Settings";
                            sh1.TextFrame.Characters.Text = "Change Settings";
                        }
                    }
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }
    }
}
