/*
 * A workbook behavior whose initialize only runs the base class initialization.
 */
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using System.Windows.Forms;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;

namespace JalveVel.Controls
{
	class ExcelLastBarValuesWorkbookBehavior : WorkbookBehavior
	{
		protected override void initialize()
		{
			base.initialize();
		}
	}
}
