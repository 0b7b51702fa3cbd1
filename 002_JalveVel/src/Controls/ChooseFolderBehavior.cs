/*
 * Lets the user pick a folder through a "Folder" button and writes the chosen path to the cell
 * named ER_SETTING_FOLDER. CreateShapes adds the button to the "Template Info" sheet once, over
 * the cell named for it. A left click opens a folder browser that starts at the folder currently
 * stored in the cell. The static helpers read the stored folder through PathResolver and write a
 * folder back unchanged.
 */
namespace JalveVel.Controls;

using System;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using DevExpress.XtraEditors;
using System.IO;
using DevExpress.Utils.CommonDialogs;
using JalveVel.Core;
using JalveVel.Reports;

class ChooseFolderBehavior
{
    private IRange folderPathRange;
    private WorkbookView workbookView;
    private XtraFolderBrowserDialog fbd = new XtraFolderBrowserDialog();

    public ChooseFolderBehavior(WorkbookView workbookView)
    {
        this.workbookView = workbookView;
        // This cached cell only supplies the starting folder; the dialog result is written through
        // a fresh lookup on the active sheet.
        this.folderPathRange = ExcelReportsHelper.TryGetNamedRange(this.workbookView.ActiveWorksheet, "ER_SETTING_FOLDER");
    }

    public void HandleShapeAction(ShapeActionEventArgs e)
    {
        workbookView.GetLock();
        try
        {
            if (e.ShapeActionType != SpreadsheetGear.Windows.Forms.ShapeActionType.LeftClick) return;
            if (e.Shape.Name.Equals("Choose Folder")) showChooseFolderDialog(e.Shape);
        }
        finally
        {
            workbookView.ReleaseLock();
        }
    }

    private void showChooseFolderDialog(IShape shape)
    {
        String initialDirectory = PathResolver.ResolveFolderPath(folderPathRange.Text.Trim());
        // The folder is created on disk before the browser opens, so it exists even if the user
        // then cancels.
        if (!Directory.Exists(initialDirectory)) Directory.CreateDirectory(initialDirectory);
        fbd.SelectedPath = initialDirectory;
        fbd.ShowNewFolderButton = true;
        fbd.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        fbd.DialogStyle = FolderBrowserDialogStyle.Default;

        if (fbd.ShowDialog() == DialogResult.OK)
        {
            // The name is resolved on whichever sheet is active at this moment, not through the
            // cached folderPathRange.
            workbookView.ActiveWorksheet.Range["ER_SETTING_FOLDER"].Value = fbd.SelectedPath;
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
                // Any existing shape named "Choose Folder" stops a duplicate button.
                foreach (IShape shape in templateInfoWorksheet.Shapes) if (shape.Name == "Choose Folder") shapeExists = true;
                if (!shapeExists)
                {
                    IRange filePathRange = ExcelReportsHelper.TryGetNamedRange(templateInfoWorksheet, "ER_BUTTON_CHOOSEFOLDER");
                    if (filePathRange != null)
                    {
                        // As in the other choose-button behaviours, the button spans the named
                        // cell, less 2 points on the right.
                        double d = 2.0;
                        double x = windowInfo.ColumnToPoints(filePathRange.Column);
                        double y = windowInfo.RowToPoints(filePathRange.Row);
                        double w = windowInfo.ColumnToPoints(filePathRange.Column + 1) - d;
                        double h = windowInfo.RowToPoints(filePathRange.Row + 1);
                        double width = w - x;
                        double height = h - y;
                        IShape button = templateInfoWorksheet.Shapes.AddFormControl(FormControlType.Button, x, y, width, height);
                        button.Name = "Choose Folder";
                        button.TextFrame.Characters.Text = "Folder";
                    }
                }
            }
        }
        finally
        {
            workbookView.ReleaseLock();
        }
    }

    public static String GetFolder(IRange range)
    {
        // Unlike the dialog path, the text is not trimmed before it is resolved.
        return PathResolver.ResolveFolderPath(range.Text);
    }

    public static void SetFolder(String folderPath, IRange range)
    {
        // The path is stored exactly as given, without passing through PathResolver.
        range.Value = folderPath;
    }

}
