/*
 * Resolves clicked ranges through the shared named-range lookup in WorkbookBehavior, passing the
 * chart layout lookups, instead of reading dates from a header row as the grid view does.
 */
namespace JalveVel.Controls;

using System.Collections.Generic;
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

class ExcelEdgeEventsListViewWorkbookBehavior : ExcelEntriesExitsWorkbookBehavior
{
    //Edge Event-specific
    public override List<SymbolClickedEventArgs> GetSymbolClickedArgsListFromRange(IRange range, List<ChartLayoutSettingsRangeLookup> chartLayoutLookups)
    {
        return WorkbookBehavior.GetSymbolClickedArgsListFromNamedRanges(range, chartLayoutLookups);
    }
}
