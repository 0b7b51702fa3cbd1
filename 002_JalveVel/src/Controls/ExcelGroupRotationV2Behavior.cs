/*
 * Manages a group rotation template with two script buttons and a chart toggle. On load it adds
 * two push buttons to "Template Info", placed at the cells named ER_BUTTON_CHOOSE_RSSCRIPT and
 * ER_BUTTON_CHOOSE_FILTERSCRIPT. Clicking either button opens a script chooser preloaded with the
 * formula from ER_SETTING_SCRIPT or ER_SETTING_FILTERSCRIPT, and writes the result back only on
 * OK. A click in the include-in-charts column of "Index Charts" flips that cell between 0 and 1.
 * The same click adds or removes the row's symbol series, using data from "Indexes". Every handler
 * holds the view lock for its whole run.
 */
using System;
using System.Linq;
using DevExpress.XtraLayout;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using SpreadsheetGear.Windows.Forms;
using System.Windows.Forms;
using JalveVel.Reports;

namespace JalveVel.Controls
{
	class ExcelGroupRotationV2Behavior : WorkbookBehavior
	{
		protected override void initialize()
		{
			createShapes();
		}

		private void createShapes()
		{
			this.workbookView.GetLock();
			try
			{
				IWorksheet infoworksheet = workbookView.ActiveWorkbook.Worksheets["Template Info"];
				if (infoworksheet != null)
				{
					IWorksheetWindowInfo windowinfo = infoworksheet.WindowInfo;

					bool foundShape = false;
					foreach (SpreadsheetGear.Shapes.IShape s in infoworksheet.Shapes)
					{
						if (s.Name == "Choose Script")
						{
							foundShape = true;
						}
					}
					// Only the "Choose Script" shape is checked. When it is missing, both buttons
					// are created, even if the filter button already exists.
					if (!foundShape)
					{
						IRange namedrange = ExcelReportsHelper.TryGetNamedRange(infoworksheet, "ER_BUTTON_CHOOSE_RSSCRIPT");
						if (namedrange != null)
						{
							double horizontalpadding = 0.0;
							double verticalpadding = 0.0;
							// With zero padding, the button fills exactly the one named cell.
							double left = windowinfo.ColumnToPoints(namedrange.Column) + horizontalpadding;
							double top = windowinfo.RowToPoints(namedrange.Row) + verticalpadding;
							double right = windowinfo.ColumnToPoints(namedrange.Column + 1) - horizontalpadding;
							double bottom = windowinfo.RowToPoints(namedrange.Row + 1) - verticalpadding;
							double width = right - left;
							double height = bottom - top;
							SpreadsheetGear.Shapes.IShape shape = infoworksheet.Shapes.AddFormControl(SpreadsheetGear.Shapes.FormControlType.PushButton, left, top, width, height);
							shape.Name = "Choose Script";
							shape.TextFrame.Characters.Text = "Choose Script";
						}
						namedrange = ExcelReportsHelper.TryGetNamedRange(infoworksheet, "ER_BUTTON_CHOOSE_FILTERSCRIPT");
						if (namedrange != null)
						{
							double horizontalpadding = 0.0;
							double verticalpadding = 0.0;
							double left = windowinfo.ColumnToPoints(namedrange.Column) + horizontalpadding;
							double top = windowinfo.RowToPoints(namedrange.Row) + verticalpadding;
							double right = windowinfo.ColumnToPoints(namedrange.Column + 1) - horizontalpadding;
							double bottom = windowinfo.RowToPoints(namedrange.Row + 1) - verticalpadding;
							double width = right - left;
							double height = bottom - top;
							SpreadsheetGear.Shapes.IShape shape = infoworksheet.Shapes.AddFormControl(SpreadsheetGear.Shapes.FormControlType.PushButton, left, top, width, height);
							shape.Name = "Choose Filter Script";
							// Both buttons show the same caption. Clicks are told apart by the
							// shape Name set on the line before.
							shape.TextFrame.Characters.Text = "Choose Script";
						}
					}
				}
			}
			finally
			{
				this.workbookView.ReleaseLock();
			}
		}

		public override void HandleShapeAction(ShapeActionEventArgs e)
		{
			base.HandleShapeAction(e);
			this.workbookView.GetLock();
			try
			{
				if (e.ShapeActionType != ShapeActionType.Click)
				{
					return;
				}
				if (e.Shape.Name.Equals("Choose Script"))
				{
					showChooseRSScriptDialog(e.Shape);
					return;
				}
				if (e.Shape.Name.Equals("Choose Filter Script"))
				{
					showChooseFilterScriptDialog(e.Shape);
					return;
				}
			}
			finally
			{
				this.workbookView.ReleaseLock();
			}
		}

		private void showChooseRSScriptDialog(SpreadsheetGear.Shapes.IShape shape)
		{
			// The setting is read from whichever worksheet is active, so that sheet must define
			// ER_SETTING_SCRIPT.
			string formula = ExcelReportsHelper.TryGetNamedRange(workbookView.ActiveWorksheet, "ER_SETTING_SCRIPT").Text;
			using (ScriptChooserForm dialog = new ScriptChooserForm())
			{
				dialog.FormulaString = formula;
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.ShowDialog();
				// ShowDialog is modal, so the form's DialogResult is final by this point; on
				// Cancel the cell keeps its old formula.
				if (DialogResult.OK == dialog.DialogResult)
				{
					workbookView.ActiveWorksheet.Range["ER_SETTING_SCRIPT"].Value = dialog.FormulaString;
				}
			}
		}

		private void showChooseFilterScriptDialog(SpreadsheetGear.Shapes.IShape shape)
		{
			string formula = ExcelReportsHelper.TryGetNamedRange(workbookView.ActiveWorksheet, "ER_SETTING_FILTERSCRIPT").Text;
			using (ScriptChooserForm dialog = new ScriptChooserForm())
			{
				dialog.FormulaString = formula;
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.ShowDialog();
				if (DialogResult.OK == dialog.DialogResult)
				{
					workbookView.ActiveWorksheet.Range["ER_SETTING_FILTERSCRIPT"].Value = dialog.FormulaString;
				}
			}
		}

		public override void MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.MouseClick(sender, e);
			this.workbookView.GetLock();
			try
			{

				// The click position is mapped to a cell only when a worksheet, not a chart sheet,
				// is active.
				if (workbookView.ActiveSheet.Type == SpreadsheetGear.SheetType.Worksheet)
				{
					IRange range = workbookView.LocationToRange(e.Location);
					IWorksheet chartsWorksheet = this.workbookView.ActiveWorkbook.Worksheets["Index Charts"];
					if (range != null && range.Worksheet == chartsWorksheet)
					{
						IRange symbolcol = chartsWorksheet.Names["ER_SYMBOL_COL"].RefersToRange;
						IRange includeInChartsCol = chartsWorksheet.Names["ER_INCLUDEINCHARTS_COL"].RefersToRange;
						IRange datarange = chartsWorksheet.Names["ER_DATA"].RefersToRange;
						// Only this intersection is clickable. If ER_INCLUDEINCHARTS_COL is column
						// C and ER_DATA is A2:E20, clicks toggle only C2:C20.
						IRange chartsdatacurr = includeInChartsCol.Intersect(datarange);
						if (chartsdatacurr.Intersect(range) != null)
						{
							// The symbol is read from the clicked row's cell in ER_SYMBOL_COL.
							string symbol = range[0, 0].EntireRow.Intersect(symbolcol).Text;

							// An empty cell converts to 0 and so turns on. Non-numeric text
							// throws, and the catch blocks below drop the click without changing
							// anything.
							int value = System.Convert.ToInt32(range.Value);
							if (value == 0)
							{
								range.Value = 1;
								// The cell value and the chart series are changed together, so the
								// flag matches what is charted.
								ExcelGroupRotationV2Task.AddSeries(datarange.Worksheet.Workbook.Worksheets["Index Charts"], datarange.Worksheet.Workbook.Worksheets["Indexes"], symbol);
							}
							else
							{
								range.Value = 0;
								ExcelGroupRotationV2Task.RemoveSeries(datarange.Worksheet.Workbook.Worksheets["Index Charts"], datarange.Worksheet.Workbook.Worksheets["Indexes"], symbol);
							}
						}
					}
				}
			}
			catch (System.InvalidOperationException)
			{
			}
			catch (System.Exception)
			{
			}
			finally
			{
				this.workbookView.ReleaseLock();
			}
		}
	}
}
