/*
 * Manages settings for group history analysis stored in named cells of the active worksheet. On
 * initialization it adds a "Change Settings" push button to the "Template Info" sheet, then loads
 * the stored group-lists folder when a config exists. Clicking the button opens
 * GroupHistoryAnalysisSettingsForm, fills it from the named cells and, on OK, writes the edited
 * values back. A cell whose text starts with "<" counts as unset. Unset values are written as
 * "<Press Change Settings Button to Set>", so the same test recognizes them the next time the
 * dialog opens.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using SpreadsheetGear.Drawing;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using JalveVel.Reports;
using JalveVel.Business;
using JalveVel.Core;

namespace JalveVel.Controls
{
    class GroupHistoryAnalysisBehavior : WorkbookBehavior
    {
        /// <summary>
        /// The button is created before the folder is restored; both steps take and release the
        /// lock on their own.
        /// </summary>
        protected override void initialize()
        {
            createShapes();

            restoreSettings();
        }

        /// <summary>
        /// Does nothing without a config. Otherwise it overwrites the folder cell with the
        /// configured folder, including any placeholder text.
        /// </summary>
        public void restoreSettings()
        {
            if (GroupHistoryAnalysisLibrary.ConfigExists())
            {
                workbookView.GetLock();
                try
                {
                    workbookView.ActiveWorksheet.Range["ER_SETTING_GROUPLISTS_FOLDER"].Value = GroupHistoryAnalysisLibrary.GetGroupListsFolder();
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
                // Only mouse clicks on the shape named "Settings" open the dialog. The lock stays
                // held while the modal dialog is open.
                if (e.ShapeActionType != ShapeActionType.MouseClick)
                {
                    return;
                }

                IShape shape = e.Shape;
                if (shape.Name.Equals("Settings"))
                {
                    showSettingsDialog(shape);
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }

        private void showSettingsDialog(IShape shape)
        {
            GroupHistoryAnalysisSettingsForm form = new GroupHistoryAnalysisSettingsForm();

            // folder path
            IRange folderRange = ExcelReportsHelper.TryGetNamedRange(workbookView.ActiveWorksheet, "ER_SETTING_GROUPLISTS_FOLDER");
            string folderText = folderRange.Text;
            // A placeholder in the folder cell makes the dialog start from the default user
            // symbol-lists folder.
            if (folderText.StartsWith("<"))
            {
                form.textEditFolderPath.Text = PathResolver.UserSymbolListsDir;
            }
            else
            {
                form.textEditFolderPath.Text = folderRange.Text;
            }
            // top N
            IRange topNRange = ExcelReportsHelper.TryGetNamedRange(workbookView.ActiveWorksheet, "ER_SETTING_TOP_N");
            // An unset top N unchecks the option and shows 0. Otherwise the cell's value is read
            // as an integer.
            if (topNRange.Text.StartsWith("<"))
            {
                form.checkEditUseTopN.Checked = false;
                form.spinEditTopN.Value = 0;
            }
            else
            {
                form.checkEditUseTopN.Checked = true;
                int topN = Convert.ToInt32(topNRange.Value);
                form.spinEditTopN.Value = topN;
            }
            // include name filter
            IRange includeRange = ExcelReportsHelper.TryGetNamedRange(workbookView.ActiveWorksheet, "ER_SETTING_FILTER_INCLUDENAMESCONTAINING");
            string includeText = includeRange.Text;
            // When the include filter is unset, the text is cleared and the checkbox is left at
            // the form's own default; the same holds for the exclude filter below.
            if (includeText.StartsWith("<"))
            {
                form.textEdit2.Text = string.Empty;
            }
            else
            {
                form.checkEditUseInclude.Checked = true;
                form.textEdit2.Text = includeText;
            }
            // exclude name filter
            IRange excludeRange = ExcelReportsHelper.TryGetNamedRange(workbookView.ActiveWorksheet, "ER_SETTING_FILTER_EXCLUDENAMESCONTAINING");
            string excludeText = excludeRange.Text;
            if (excludeText.StartsWith("<"))
            {
                form.textEdit1.Text = string.Empty;
            }
            else
            {
                form.checkEditUseExclude.Checked = true;
                form.textEdit1.Text = excludeText;
            }

            // open settings dialog
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowDialog();

            // if settings are update, update sheet
            if (form.DialogResult == DialogResult.OK)
            {
                int topN = 0;

                // Unchecking top N stores the placeholder, so the next opening shows it unchecked
                // with 0.
                if (form.checkEditUseTopN.Checked)
                {
                    topN = Convert.ToInt32(form.spinEditTopN.Value);
                    topNRange.Value = topN;
                }
                else
                {
                    topNRange.Value = "<Press Change Settings Button to Set>";
                }

                folderText = form.textEditFolderPath.Text;
                if (string.IsNullOrEmpty(folderText))
                {
                    folderText = "<Press Change Settings Button to Set>";
                }
                workbookView.ActiveWorksheet.Range["ER_SETTING_GROUPLISTS_FOLDER"].Value = folderText;

                includeText = form.textEdit2.Text;
                // An empty filter is stored as unset even when its checkbox was ticked. Example:
                // include checked with no text writes the placeholder, and the next opening clears
                // the text.
                if (!form.checkEditUseInclude.Checked || string.IsNullOrEmpty(includeText))
                {
                    includeText = "<Press Change Settings Button to Set>";
                }
                workbookView.ActiveWorksheet.Range["ER_SETTING_FILTER_INCLUDENAMESCONTAINING"].Value = includeText;

                excludeText = form.textEdit1.Text;
                if (!form.checkEditUseExclude.Checked || string.IsNullOrEmpty(excludeText))
                {
                    excludeText = "<Press Change Settings Button to Set>";
                }
                workbookView.ActiveWorksheet.Range["ER_SETTING_FILTER_EXCLUDENAMESCONTAINING"].Value = excludeText;
            }
        }

        /// <summary>
        /// Adds the button only if "Template Info" exists, has no shape named "Settings" and
        /// defines ER_BUTTON_SETTINGS.
        /// </summary>
        private void createShapes()
        {
            workbookView.GetLock();
            try
            {
                IWorksheet worksheet = workbookView.ActiveWorkbook.Worksheets["Template Info"];

                if (worksheet != null)
                {
                    IWorksheetWindowInfo sheetWindowInfo = worksheet.WindowInfo;

                    bool settingsButtonExists = false;
                    foreach (IShape shape in worksheet.Shapes)
                    {
                        if (shape.Name == "Settings")
                        {
                            settingsButtonExists = true;
                        }
                    }

                    if (!settingsButtonExists)
                    {
                        IRange settingsRange = ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_BUTTON_SETTINGS");
                        if (settingsRange != null)
                        {
                            double left = sheetWindowInfo.ColumnToPoints(settingsRange.Column);
                            // The button spans two columns, from half a row above the named cell
                            // down to the bottom of that cell's row. Example: with 15-point rows
                            // and the cell at row index 4, top is RowToPoints(3.5) and bottom is
                            // RowToPoints(5), giving a height of 22.5 points.
                            double top = sheetWindowInfo.RowToPoints(settingsRange.Row - 0.5);
                            double right = sheetWindowInfo.ColumnToPoints(settingsRange.Column + 2);
                            double bottom = sheetWindowInfo.RowToPoints(settingsRange.Row + 1);
                            double width = right - left;
                            double height = bottom - top;

                            IShape shape = worksheet.Shapes.AddFormControl(FormControlType.PushButton, left, top, width, height);
                            shape.Name = "Settings";
                            shape.TextFrame.Characters.Text = "Change Settings";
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
