/*
 * Overrides header-click sorting with an empty method, so header clicks never sort here or in the
 * behaviours derived from it.
 */
namespace JalveVel.Controls;

using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using DevExpress.XtraEditors;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

class ExcelEntriesExitsWorkbookBehavior : WorkbookBehavior
{
    public override void SortByHeaderClick(MouseEventArgs e)
    {
        //Do Nothing.
    }

}
