/*
 * Lets the user pick one or more files through a "File(s)" button and stores them in a named cell
 * as one string, each path wrapped in double quotes and followed by a space. CreateShapes places
 * the button on the "Template Info" sheet, over the cell named for it, unless a shape with that
 * name is already there. HandleShapeAction opens a multi-select dialog on a left click of that
 * button and overwrites the cell with the chosen paths. The target cell is looked up once, on the
 * worksheet that is active when the object is built. The static helpers convert between the quoted
 * string and a list of paths.
 */
namespace JalveVel.Controls;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using DevExpress.XtraEditors;
using System.IO;
using JalveVel.Core;
using JalveVel.Reports;
using JalveVel.Edge.Scripting;

class ChooseFilesBehavior
{
    private IRange filePathRange;
    private WorkbookView workbookView;
    /// <summary>
    /// One dialog instance is reused for every click, so the Multiselect setting made in the
    /// constructor carries over to each showing.
    /// </summary>
    private XtraOpenFileDialog openFileDlg = new XtraOpenFileDialog();

    public ChooseFilesBehavior(WorkbookView workbookView)
    {
        this.workbookView = workbookView;
        // Later dialog results are written to this same cell, even if another sheet becomes active
        // afterwards.
        filePathRange = ExcelReportsHelper.TryGetNamedRange(workbookView.ActiveWorksheet, "ER_SETTING_TRADELIST_FILES");
        openFileDlg.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        openFileDlg.Multiselect = true;
    }

    public void HandleShapeAction(ShapeActionEventArgs e)
    {
        // The lock is held for the whole handler, including the modal dialog, and the finally
        // block releases it even on the early return for other click types.
        workbookView.GetLock();
        try
        {
            if (e.ShapeActionType != SpreadsheetGear.Windows.Forms.ShapeActionType.LeftClick) return;
            // Ordinal, case-sensitive match against the name CreateShapes gives the button.
            if (e.Shape.Name.Equals("Choose Files")) showChooseFileDialog(e.Shape);
        }
        finally
        {
            workbookView.ReleaseLock();
        }
    }

    private void showChooseFileDialog(IShape shape)
    {
        // GetDirectoryName drops the last segment of the resolved text, so the dialog opens in its
        // parent folder; for example "C:\Data\a.csv" gives "C:\Data".
        String initialDirectory = PathResolver.ResolveFolderPath(filePathRange.Text.Trim());
        openFileDlg.InitialDirectory = Path.GetDirectoryName(initialDirectory);
        if (openFileDlg.ShowDialog() == DialogResult.OK)
        {
            List<String> fileList = openFileDlg.FileNames.ToList();
            // The new selection replaces the whole cell; earlier paths are not kept.
            filePathRange.Value = MakeMultiFileString(fileList);
            if (fileList.Count > 0)
            {
                openFileDlg.InitialDirectory = Path.GetDirectoryName(fileList[0]);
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
                // Every shape is checked, so any shape already named "Choose Files" stops a second
                // button from being added.
                foreach (IShape shape in templateInfoWorksheet.Shapes) if (shape.Name == "Choose Files") shapeExists = true;
                if (!shapeExists)
                {
                    IRange filePathRange = ExcelReportsHelper.TryGetNamedRange(templateInfoWorksheet, "ER_BUTTON_CHOOSE_TRADELIST_FILES");
                    if (filePathRange != null)
                    {
                        // d is taken off the right edge, so the button is 2 points narrower than
                        // the cell.
                        double d = 2.0;
                        double x = windowInfo.ColumnToPoints(filePathRange.Column);
                        double y = windowInfo.RowToPoints(filePathRange.Row);
                        // Width and height come from the next column and row edges; for example,
                        // if the cell's column starts at 100 points and the next at 164, the width
                        // is 164 - 2 - 100 = 62.
                        double w = windowInfo.ColumnToPoints(filePathRange.Column + 1) - d;
                        double h = windowInfo.RowToPoints(filePathRange.Row + 1);
                        double width = w - x;
                        double height = h - y;
                        IShape button = templateInfoWorksheet.Shapes.AddFormControl(FormControlType.Button, x, y, width, height);
                        button.Name = "Choose Files";
                        button.TextFrame.Characters.Text = "File(s)";
                    }
                }
            }
        }
        finally
        {
            workbookView.ReleaseLock();
        }
    }

    public static List<String> GetFilenames(IRange range)
    {
        var results = new List<String>();
        var fileList = GetFileList(range.Text);
        // Paths that no longer exist on disk are dropped; the rest keep their stored order.
        foreach (string f in fileList) if (File.Exists(f)) results.Add(f);
        return results;
    }

    public static void SetFilenames(List<String> filenames, IRange range)
    {
        range.Value = MakeMultiFileString(filenames);
    }

    public static string MakeMultiFileString(List<String> filenames)
    {
        var sb = new StringBuilder();
        foreach (string s in filenames)
        {
            // For ["a.csv", "b c.csv"] this builds "\"a.csv\" \"b c.csv\" " with a trailing space;
            // an empty list gives an empty string. The quotes keep paths containing spaces intact.
            sb.Append("\"");
            sb.Append(s);
            sb.Append("\" ");
        }
        return sb.ToString();
    }

    private static List<String> GetFileList(String multiFileString)
    {
        List<String> results = new List<String>();
        // Splitting on quotes turns "\"a\" \"b\" " into "", "a", " ", "b", " "; the
        // whitespace-only pieces are skipped, leaving "a" and "b". A single unquoted path comes
        // back as one entry.
        String[] strings = multiFileString.Split('"');
        for (int i = 0; i < strings.Count(); i++)
        {
            String s = strings[i];
            if (!String.IsNullOrWhiteSpace(s)) results.Add(s);
        }
        return results;
    }

}
