/*
 * Turns a click on an events grid into at most one symbol event. The clicked cell's text is the
 * symbol, and the cell at row 0 of the same column holds the date as a workbook serial number. A
 * click on row 0, an empty cell, an empty date header or any failure gives an empty list.
 */
namespace JalveVel.Controls;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using DevExpress.XtraEditors;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Core;

using JalveVel.Reports;
using JalveVel.Controls;

class ExcelEdgeEventsGridViewWorkbookBehavior : ExcelEntriesExitsWorkbookBehavior
{
    //Edge Event-specific
    public override List<SymbolClickedEventArgs> GetSymbolClickedArgsListFromRange(IRange range, List<ChartLayoutSettingsRangeLookup> chartLayoutLookups)
    {
        List<SymbolClickedEventArgs> results = new List<SymbolClickedEventArgs>();
        // Row 0 holds the dates, so clicks on it are not events.
        if (range == null || range.Row == 0) return results;

        try
        {
            // Only the top-left cell of a multi-cell range is used.
            range = range[0, 0];
            if (range.Value == null) return results;
            IWorksheet worksheet = range.Worksheet;

            String symbol = String.Empty;
            //Find the symbol from the spreadsheet data.
            int col = range.Column;
            object dateValue = worksheet.Cells[0, col].Value;
            if (dateValue == null) return results;
            double dateNum = Convert.ToDouble(dateValue);

            // The serial number is converted using the workbook's own date system.
            DateTime date = worksheet.Workbook.NumberToDateTime(dateNum);

            //Found, now generate the SymbolClickedEventArgs object and return it in a list.
            symbol = range.Value.ToString();
            SymbolClickedEventArgs eventArgs = new SymbolClickedEventArgs();
            eventArgs.Symbol = symbol;
            eventArgs.Date = date;
            eventArgs.EventAnnotationText = "Edge Event";
            results.Add(eventArgs);
        }
        catch (Exception)
        {
            // Any failure yields an empty list, never a partial one.
            results = new List<SymbolClickedEventArgs>();
        }
        return results;
    }
}
