/*
 * Adds a "Change Settings" button to the "Template Info" sheet. A click edits a warehouse file
 * name and a from/to date range held in named cells of the active worksheet. Initialization only
 * creates the button, and only when no shape named "Settings" exists yet. The click opens
 * WarehouseSettingsForm pre-filled from those cells, with default dates when a cell yields no
 * date, and writes all three values back only when the form closes with OK. Every sheet access
 * happens while the workbook view lock is held.
 */
using System;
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
    class WarehouseBehavior : WorkbookBehavior
    {
        protected override void initialize()
        {
            createShapes();
        }

        public override void HandleShapeAction(ShapeActionEventArgs e)
        {
            base.HandleShapeAction(e);

            workbookView.GetLock();
            try
            {
                // Only clicks are acted on; any other action returns early with the lock released
                // by the finally.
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

        /// <summary>
        /// The shape argument is not used; everything is read from and written to named cells on
        /// the active worksheet.
        /// </summary>
        private void showSettingsDialog(IShape shape)
        {
            var frm = new Controls.WarehouseSettingsForm();

            // Grab current settings
            var fromCell = ExcelReportsHelper.TryGetNamedRange(workbookView.ActiveWorksheet, "ER_SETTING_FROMDATE");
            var toCell = ExcelReportsHelper.TryGetNamedRange(workbookView.ActiveWorksheet, "ER_SETTING_TODATE");
            var filename = ExcelReportsHelper.TryGetNamedRange(workbookView.ActiveWorksheet, "ER_SETTING_WAREHOUSEFILENAME");

            // Default to the first day of 2012
            DateTime fromDate = new DateTime(2012, 1, 1);
            // Dates default to 1 Jan 2012 and today, and a cell replaces its default only when
            // GetCellDate returns a value. For example, an empty To cell with a From cell of 3 Mar
            // 2015 opens the picker from 3 Mar 2015 to today.
            DateTime toDate = DateTime.Now.Date; // today
            if (ExcelReportsHelper.GetCellDate(fromCell) != null)
                fromDate = ExcelReportsHelper.GetCellDate(fromCell).Value;
            if (ExcelReportsHelper.GetCellDate(toCell) != null)
                toDate = ExcelReportsHelper.GetCellDate(toCell).Value;

            // Set form values
            frm.dateRangePicker1.From = fromDate;
            frm.dateRangePicker1.To = toDate;
            // Cell text beginning with "Press" is not copied into the form's file name box.
            if (!filename.Text.StartsWith("Press")) // HACK
                frm.textEditFilename.Text = filename.Text;

            frm.StartPosition = FormStartPosition.CenterParent;
            // ShowDialog blocks until the form closes, and the lock taken in HandleShapeAction
            // stays held meanwhile.
            frm.ShowDialog();

            // Update settings if OK
            if (frm.DialogResult == DialogResult.OK)
            {
                // All three cells are written only on OK; cancelling leaves the sheet as it was.
                workbookView.ActiveWorksheet.Range["ER_SETTING_WAREHOUSEFILENAME"].Value = frm.textEditFilename.Text;
                workbookView.ActiveWorksheet.Range["ER_SETTING_FROMDATE"].Value = frm.dateRangePicker1.From;
                workbookView.ActiveWorksheet.Range["ER_SETTING_TODATE"].Value = frm.dateRangePicker1.To;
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
                            // columns and one and a half rows. For a cell at column 3, row 10, it
                            // runs from column 3 to column 5 and from row 9.5 to row 11.
                            double top = info.RowToPoints(range.Row - .5);
                            double right = info.ColumnToPoints(range.Column + 2);
                            double bottom = info.RowToPoints(range.Row + 1);
                            double width = right - left;
                            double height = bottom - top;
                            IShape sh1 = sheet.Shapes.AddFormControl(FormControlType.Button, left, top, width, height);
                            // This name is what both the duplicate check above and the click
                            // handler match on.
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
