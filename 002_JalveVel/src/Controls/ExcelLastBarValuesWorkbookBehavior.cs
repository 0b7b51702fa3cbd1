using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using Edge.EdgeData.Data;
using JalveVel.Rules;
using System.Windows.Forms;
using JalveVel.Edge;
using Edge.EdgeData;
using Edge;
using Edge.EdgeData.Util;
using JalveVel.Exporting;
using JalveVel.Edge.DataProviders.YahooFinance;
using JalveVel.Edge.DataExchange;
using JalveVel.Edge.DataProviders;

namespace JalveVel.Controls
{
	/// <summary>
	/// Adds nothing to the base behaviour.
	/// </summary>
	class ExcelLastBarValuesWorkbookBehavior : WorkbookBehavior
	{
		protected override void initialize()
		{
			base.initialize();
		}
	}
}
