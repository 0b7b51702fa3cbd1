/*
 * Lets a workbook hold one file path picked by the user. CreateShapes puts a "Choose File" button
 * on the Template Info sheet at the cell named ER_BUTTON_CHOOSEFILE. HandleShapeAction receives
 * the view's shape actions; a left click on that button opens a file dialog and writes the chosen
 * path into the ER_SETTING_FILE cell. That cell is looked up once, on the sheet active when the
 * object is built. Both entry points hold the workbook view's lock for their whole run and release
 * it in a finally block.
 */
namespace JalveVel.Controls;

using System;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using DevExpress.XtraEditors;
using System.IO;
using JalveVel.Core;
using JalveVel.Reports;

/// <summary>
/// Adds a "Choose File" button to the Template Info sheet that stores the one chosen file in
/// ER_SETTING_FILE (the one-file sibling of ChooseFilesBehavior).
/// </summary>
class ChooseFileBehavior
{
    private IRange filePathRange;
    private WorkbookView workbookView;
    /// <summary>
    /// One dialog serves every click, so when the cell names no file the dialog keeps the
    /// InitialDirectory it had from an earlier call.
    /// </summary>
    private XtraOpenFileDialog openFileDlg = new XtraOpenFileDialog();

    public ChooseFileBehavior(WorkbookView workbookView)
    {
        this.workbookView = workbookView;
        filePathRange = ExcelReportsHelper.TryGetNamedRange(workbookView.ActiveWorksheet, "ER_SETTING_FILE");
        openFileDlg.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        openFileDlg.Multiselect = false;
    }

    public void HandleShapeAction(ShapeActionEventArgs e)
    {
        workbookView.GetLock();
        try
        {
            // Only left clicks count; other action types return at once and still release the lock
            // through finally.
            if (e.ShapeActionType != SpreadsheetGear.Windows.Forms.ShapeActionType.LeftClick) return;
            if (e.Shape.Name.Equals("Choose File")) showChooseFileDialog(e.Shape);
        }
        finally
        {
            workbookView.ReleaseLock();
        }
    }

    private void showChooseFileDialog(IShape shape)
    {
        // The dialog starts in the folder of the file the cell names.
        string current = GetFile(filePathRange);
        if (!string.IsNullOrEmpty(current))
            openFileDlg.InitialDirectory = Path.GetDirectoryName(current);
        // A cancelled dialog leaves the cell unchanged.
        if (openFileDlg.ShowDialog() == DialogResult.OK)
        {
            SetFile(openFileDlg.FileName, filePathRange);
        }
    }

    public void CreateShapes()
    {
        workbookView.GetLock();
        try
        {
            IWorksheet templateInfoWorksheet = workbookView.ActiveWorkbook.Worksheets["Template Info"];
            if (templateInfoWorksheet != null)
            {
                IWorksheetWindowInfo windowInfo = templateInfoWorksheet.WindowInfo;
                //Add shape to Template Info page, only if it doesn't exist.
                bool shapeExists = false;
                // Checking by name keeps repeated calls from adding a second button to the sheet.
                foreach (IShape shape in templateInfoWorksheet.Shapes) if (shape.Name == "Choose File") shapeExists = true;
                if (!shapeExists)
                {
                    IRange anchor = ExcelReportsHelper.TryGetNamedRange(templateInfoWorksheet, "ER_BUTTON_CHOOSEFILE");
                    if (anchor != null)
                    {
                        double d = 2.0;
                        // The button covers the anchor cell: x,y is its top-left corner, and the
                        // next column and row give the far edges, with 2 points taken off the
                        // width; a column from 100 to 164 points gives a width of 164 - 2 - 100 =
                        // 62.
                        double x = windowInfo.ColumnToPoints(anchor.Column);
                        double y = windowInfo.RowToPoints(anchor.Row);
                        double w = windowInfo.ColumnToPoints(anchor.Column + 1) - d;
                        double h = windowInfo.RowToPoints(anchor.Row + 1);
                        IShape button = templateInfoWorksheet.Shapes.AddFormControl(FormControlType.Button, x, y, w - x, h - y);
                        button.Name = "Choose File";
                        button.TextFrame.Characters.Text = "File";
                    }
                }
            }
        }
        finally
        {
            workbookView.ReleaseLock();
        }
    }

    public static String GetFile(IRange range)
    {
        string text = range?.Text?.Trim();
        // Blank or whitespace-only text gives an empty string instead of a resolved path, which
        // showChooseFileDialog reads as no current file.
        return string.IsNullOrEmpty(text) ? string.Empty : PathResolver.ResolveFolderPath(text);
    }

    public static void SetFile(String filePath, IRange range)
    {
        // The path is stored as chosen, without the resolving that GetFile applies when reading.
        range.Value = filePath;
    }
}
