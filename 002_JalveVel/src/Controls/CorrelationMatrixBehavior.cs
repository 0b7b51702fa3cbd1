/*
 * Reorders the columns of the data block on a "Values" sheet by the numbers in one chosen row.
 * That row comes either from a click on a single cell in the first four columns at row index 6 or
 * below, or from the row whose symbol cell matches a chosen symbol. The last sort key is kept
 * between calls. Choosing the same row again flips the order, and choosing a different row keeps
 * the previous order.
 */
namespace JalveVel.Controls;

using System;
using System.Linq;
using System.Windows.Forms;
using SpreadsheetGear;
using SortOrder = SpreadsheetGear.SortOrder;

using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using DevExpress.XtraEditors;
using JalveVel.Core;
using JalveVel.Edge.Scripting;
using JalveVel.Reports;

class CorrelationMatrixBehavior : WorkbookBehavior
{
    /// <summary>
    /// The key is null until the first sort, so the first sort is descending.
    /// </summary>
    private SortKey currentSortKey = null;

    public override void MouseClick(object sender, MouseEventArgs e)
    {
        base.MouseClick(sender, e);
        workbookView.GetLock();
        try
        {
            //Find out what range the click was in.
            IRange range = workbookView.LocationToRange(e.Location);

            // Row and column indexes are zero-based here: columns A to D, row 7 onward.
            if (range != null && range.Worksheet.Name == "Values" &&
                    range.CellCount == 1 &&
                    range.Column <= 3 && range.Row >= 6)
            {
                sortRowByCorrelationValue(range);
            }
        }
        finally
        {
            workbookView.ReleaseLock();
        }
    }

    public override void SetActiveSymbol(SymbolClickedEventArgs clickedArgs)
    {
        base.SetActiveSymbol(clickedArgs);

        // The symbol is looked for only where the symbol column crosses the data fill area.
        IRange symbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(workbookView.ActiveWorksheet);
        IRange dataRange = ExcelReportsHelper.GetDataFillRange(workbookView.ActiveWorksheet);
        if (symbolCol != null && dataRange != null)
        {
            // The match is whole-cell and case-insensitive; when nothing matches, Find returns
            // null, which sortRowByCorrelationValue ignores.
            IRange symbolLoc = symbolCol.Intersect(dataRange).Find(clickedArgs.Symbol, null,
                                                                            FindLookIn.Values,
                                                                            LookAt.Whole,
                                                                            SearchOrder.ByRows,
                                                                            SearchDirection.Next,
                                                                            false);
            // The found cell must still pass the same sheet, column and row checks, or no sort
            // happens.
            sortRowByCorrelationValue(symbolLoc);
        }
    }


    private void sortRowByCorrelationValue(IRange range)
    {
        IRange dataRange = ExcelReportsHelper.GetDataFillRange(workbookView.ActiveWorksheet);
        if (dataRange != null && range != null &&
                    range.Worksheet.Name == "Values" &&
                    range.CellCount == 1 &&
                    range.Column <= 3 && range.Row >= 6)
        {
            //Copy the targeted range.
            dataRange = dataRange[-1, 4, dataRange.RowCount - 1, dataRange.ColumnCount - 1];
            
            //Sort based on value for current column
            //Set the sort order.
            SortOrder sortOrder = SortOrder.Descending;
            // At this point dataRange starts one row above the data fill area and at its fifth
            // column. The key is the chosen row's offset within it; for example, with the fill
            // area starting at row 6, a click on row 9 gives key 4.
            if (currentSortKey != null)
            {
                sortOrder = currentSortKey.Order;
                // The same key means the same row was chosen again, so the direction is reversed.
                if (currentSortKey.Key == range.Row - dataRange.Row)
                {
                    //Reverse direction if same column.
                    if (currentSortKey.Order == SortOrder.Ascending) sortOrder = SortOrder.Descending;
                    else sortOrder = SortOrder.Ascending;
                }
            }
            // TextAsNumbers lets numbers stored as text sort by their numeric value.
            SortKey nextKey = new SortKey(range.Row - dataRange.Row, sortOrder, SortDataOption.TextAsNumbers);
            // SortOrientation.Columns moves whole columns, ordering them by the values in the key
            // row.
            dataRange.Sort(SortOrientation.Columns, false, nextKey);
            // Stored so that the next call can detect a repeat of this row.
            currentSortKey = nextKey;
        }
    }
}
