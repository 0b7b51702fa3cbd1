/*
 * Lets the user pick a single tag layout file through a "File" button on the "Template Info" sheet
 * and stores its path in the cell named ER_SETTING_TAGGING_FILE. Whenever a stored or chosen file
 * exists on disk, TagComboRangeWrapper extracts its tags into that sheet. This extraction happens
 * both when the object is built and after each confirmed dialog. CreateShapes adds the button
 * once, sized to the cell named for it.
 */
namespace JalveVel.Controls;

using DevExpress.Utils.CommonDialogs;
using DevExpress.XtraEditors;
using JalveVel.Core;
using JalveVel.Reports;
using JalveVel.Edge.Scripting;
using System;
using System.IO;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using SpreadsheetGear.Shapes;

class ChooseTagLayoutFileBehavior
{
    private IRange filePathRange;
    private IRange tagCombinationsStartRange;
    private WorkbookView workbookView;
    private XtraOpenFileDialog openFileDlg = new XtraOpenFileDialog();

    public ChooseTagLayoutFileBehavior(WorkbookView workbookView)
    {
        this.workbookView = workbookView;
        // Both named cells are looked up on the "Template Info" sheet by name, not on the active
        // sheet as the other choose-button behaviours do.
        filePathRange = ExcelReportsHelper.TryGetNamedRange(workbookView.ActiveWorkbook.Worksheets["Template Info"], "ER_SETTING_TAGGING_FILE");
        tagCombinationsStartRange = ExcelReportsHelper.TryGetNamedRange(workbookView.ActiveWorkbook.Worksheets["Template Info"], "ER_SETTING_TAGCOMBINATIONS_START");
        openFileDlg.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        openFileDlg.Multiselect = false;

        // Here the cell text is resolved untrimmed, while the dialog path trims it first.
        String fileToTag = PathResolver.ResolveFolderPath(filePathRange.Text);
        // A stored path that is missing on disk leaves the sheet as it is; no extraction is
        // attempted.
        if(File.Exists(fileToTag))
        {
            TagComboRangeWrapper wrapper = new TagComboRangeWrapper(workbookView.ActiveWorkbook.Worksheets["Template Info"]);
            wrapper.ExtractTagsToWorksheet(fileToTag);
        }
    }

    public void HandleShapeAction(ShapeActionEventArgs e)
    {
        workbookView.GetLock();
        try
        {
            if (e.ShapeActionType != SpreadsheetGear.Windows.Forms.ShapeActionType.LeftClick) return;
            if (e.Shape.Name.Equals("Choose Tagging File")) showChooseTaggingFileDialog(e.Shape);
        }
        finally
        {
            workbookView.ReleaseLock();
        }
    }

    private void showChooseTaggingFileDialog(IShape shape)
    {
        // The first filter entry lists only files whose names start with "TagLayout"; the second
        // lists every file.
        openFileDlg.Filter = "TagLayouts|TagLayout*|All Files(*.*) | *.*";
        String initialDirectory = PathResolver.ResolveFolderPath(filePathRange.Text.Trim());
        openFileDlg.InitialDirectory = Path.GetDirectoryName(initialDirectory);
        if (openFileDlg.ShowDialog() == DialogResult.OK)
        {
            // The path is written before the existence check, so the cell is updated whether or
            // not tags are extracted.
            filePathRange.Value = openFileDlg.FileName;
            if(File.Exists(openFileDlg.FileName))
            {
                // A new wrapper is built for each extraction, bound to the "Template Info" sheet.
                TagComboRangeWrapper wrapper = new TagComboRangeWrapper(workbookView.ActiveWorkbook.Worksheets["Template Info"]);
                wrapper.ExtractTagsToWorksheet(openFileDlg.FileName);
            }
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
                // Any shape already named "Choose Tagging File" prevents a second button.
                foreach (IShape shape in templateInfoWorksheet.Shapes) if (shape.Name == "Choose Tagging File") shapeExists = true;
                if (!shapeExists)
                {
                    IRange filePathRange = ExcelReportsHelper.TryGetNamedRange(templateInfoWorksheet, "ER_BUTTON_CHOOSE_TAGGING_FILE");
                    if (filePathRange != null)
                    {
                        // The button covers the named cell, less 2 points on its right edge.
                        double d = 2.0;
                        double x = windowInfo.ColumnToPoints(filePathRange.Column);
                        double y = windowInfo.RowToPoints(filePathRange.Row);
                        double w = windowInfo.ColumnToPoints(filePathRange.Column + 1) - d;
                        double h = windowInfo.RowToPoints(filePathRange.Row + 1);
                        double width = w - x;
                        double height = h - y;
                        IShape button = templateInfoWorksheet.Shapes.AddFormControl(FormControlType.Button, x, y, width, height);
                        button.Name = "Choose Tagging File";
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

}
