/*
 * Runs a CSV export template. On load it places a "Select Folder" push button on the "Template
 * Info" sheet, sized to the cell named ER_BUTTON_SELECTFOLDER. It then fills the settings cells
 * from the saved export config, if one exists. Clicking the button lets the user pick a folder,
 * which is written to both the sheet and the config. createShapes writes the user reports folder
 * as a default before restoreSettings runs, so a saved folder replaces that default. On the
 * "Report" sheet, a non-empty cell inside the data fill range supplies a link and a symbol from
 * its row.
 */
using System;
using System.Linq;
using JalveVel.Reports;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using JalveVel.Business;
using System.Windows.Forms;

namespace JalveVel.Controls
{
    class ExcelExportToCSVWorkbookBehavior : WorkbookBehavior
    {
        protected override void initialize()
        {
            createShapes();
            restoreSettings();
        }

        /// <summary>
        /// Does nothing when no config exists, which leaves the default folder that createShapes
        /// wrote.
        /// </summary>
        public void restoreSettings()
        {
            if (ExportToCSVLibrary.ConfigExists())
            {
                this.workbookView.GetLock();
                try
                {
                    // These names are looked up on the active worksheet, so that sheet must define
                    // all three settings cells.
                    workbookView.ActiveWorksheet.Range["ER_SETTING_OUTPUTFOLDER"].Value = ExportToCSVLibrary.GetOutputFolder();
                    workbookView.ActiveWorksheet.Range["ER_SETTING_INCLUDEHEADERROW"].Value = ExportToCSVLibrary.GetIncludeHeaderRowAsString();
                    workbookView.ActiveWorksheet.Range["ER_SETTING_SORTDIRECTION"].Value = ExportToCSVLibrary.GetSortDirectionAsString();
                }
                finally
                {
                    this.workbookView.ReleaseLock();
                }
            }

        }
        
        private void createShapes()
        {
            this.workbookView.GetLock();
            try
            {
                IWorksheet infoworksheet = workbookView.ActiveWorkbook.Worksheets["Template Info"];
                if (infoworksheet != null)
                {
                    IWorksheetWindowInfo windowinfo = infoworksheet.WindowInfo;

                    bool foundShape = false;
                    // The whole shape collection is scanned by name, so reopening a workbook that
                    // already holds the button does not add a second one.
                    foreach (SpreadsheetGear.Shapes.IShape s in infoworksheet.Shapes)
                    {
                        if (s.Name == "SettingsSelectFolder")
                        {
                            foundShape = true;
                        }
                    }
                    if (!foundShape)
                    {
                        IRange namedrange = ExcelReportsHelper.TryGetNamedRange(infoworksheet, "ER_BUTTON_SELECTFOLDER");
                        if (namedrange != null)
                        {
                            double horizontalpadding = 0.0;
                            double verticalpadding = 0.0;
                            // With both paddings at zero, the button covers exactly one cell. If
                            // the column starts at 48 pt and the next one at 96 pt, the width is
                            // 48 pt.
                            double left = windowinfo.ColumnToPoints(namedrange.Column) + horizontalpadding;
                            double top = windowinfo.RowToPoints(namedrange.Row) + verticalpadding;
                            double right = windowinfo.ColumnToPoints(namedrange.Column + 1) - horizontalpadding;
                            double bottom = windowinfo.RowToPoints(namedrange.Row + 1) - verticalpadding;
                            double width = right - left;
                            double height = bottom - top;
                            
                            SpreadsheetGear.Shapes.IShape shape = infoworksheet.Shapes.AddFormControl(SpreadsheetGear.Shapes.FormControlType.PushButton, left, top, width, height);
                            shape.Name = "SettingsSelectFolder";
                            shape.TextFrame.Characters.Text = "Select Folder";
                        }
                    }
                    // Written whenever the "Template Info" sheet exists, whether or not the button
                    // was just added.
                    workbookView.ActiveWorksheet.Range["ER_SETTING_OUTPUTFOLDER"].Value = Core.PathResolver.UserReportsDir;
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
            this.workbookView.GetLock();
            try
            {
                if (e.ShapeActionType != ShapeActionType.Click)
                    return;

                if (e.Shape.Name.Equals("SettingsSelectFolder"))
                {
                    // Runs inside the try, so the folder dialog stays open while the view lock is
                    // held.
                    showFolderSelectionDialog();
                }
            }
            finally
            {
                this.workbookView.ReleaseLock();
            }
        }

        private void showFolderSelectionDialog()
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            IRange outputfolderrange = ExcelReportsHelper.TryGetNamedRange(this.workbookView.ActiveWorksheet, "ER_SETTING_OUTPUTFOLDER");
            // The dialog opens at whatever folder the settings cell currently shows.
            dlg.SelectedPath = outputfolderrange.Text;
            if (DialogResult.OK == dlg.ShowDialog())
            {
                workbookView.ActiveWorksheet.Range["ER_SETTING_OUTPUTFOLDER"].Value = dlg.SelectedPath;
                // The stored config is deleted first, then the new folder is saved through the
                // library. The cell is updated first of all, so the sheet shows the choice right
                // away.
                ExportToCSVLibrary.DeleteConfigXml();
                ExportToCSVLibrary.SetOutputFolder(dlg.SelectedPath);
            }
        }

        public override LinkedDocumentInfo GetLinkInfoForActiveCell()
        {
            // An empty info is returned when the active sheet is not "Report", the click is
            // outside the data, or the cell is blank.
            LinkedDocumentInfo info = new LinkedDocumentInfo();

            this.workbookView.GetLock();
            try
            {
                // Get the current Worksheet
                IWorksheet worksheet = this.workbookView.ActiveWorksheet;

                // Only one worksheet in this template has information
                if (string.Compare(worksheet.Name, "Report", true) != 0)
                    return info;

                // Need this Range to get started
                IRange datafillrange = ExcelReportsHelper.GetDataFillRange(worksheet);

                // Get the ActiveCell
                IRange activecell = this.workbookView.ActiveCell;

                // Verify that user click is inside Data block
                if (datafillrange == null || activecell == null || activecell.Intersect(datafillrange) == null || string.IsNullOrEmpty(activecell.Text))
                    return info;

                // Get URL on this row
                string link = activecell.EntireRow.Cells[0, 5].Text;
                // Get SYMBOL on this row
                string symbol = activecell.EntireRow.Cells[0, 0].Text;

                // The cell offsets are relative to the row's first cell, not to the clicked cell.
                // The link always comes from column F and the symbol from column A.
                info.Link = link;
                info.Symbol = symbol;
            }
            finally
            {
                this.workbookView.ReleaseLock();
            }

            return info;
        }
    }
}
