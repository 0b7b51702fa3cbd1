/*
 * A workbook behavior whose initialize does nothing; its symbol selection and double-click
 * handlers only pass each event on to the base class.
 */
using DevExpress.XtraLayout;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using SpreadsheetGear.Windows.Forms;
using System.Windows.Forms;
using JalveVel.Reports;

namespace JalveVel.Controls
{
	class ExcelGroupRotationBehavior : WorkbookBehavior
	{
		protected override void initialize()
		{

		}

		public override void HandleWorkbookSymbolSelectionChanged(SymbolSelectionChangedEventArgs e)
		{
			base.HandleWorkbookSymbolSelectionChanged(e);
		}

		public override void HandleWorkbookSymbolDoubleClicked(SymbolClickedEventArgs e)
		{
			base.HandleWorkbookSymbolDoubleClicked(e);
		}
	}
}
