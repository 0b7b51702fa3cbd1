/*
 * Adds Prev, Next and Set buttons to the Charts sheet and uses them to move a row cursor through
 * the BUCKETS_DATA rows of the %B Buckets sheet. ROW_CURSOR holds the cursor as row plus one.
 * setRowCursor writes it, copies the row's date into VIEWING_DATE and rebinds the bar and pie
 * series to that row. Each button handler runs under the view lock, picks a row, then calls
 * NotifyDateChanged to broadcast VIEWING_DATE through SymbolChangedObservable.
 */
using JalveVel.PctBBuckets;
using JalveVel.Reports;
using SpreadsheetGear;
using SpreadsheetGear.Charts;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Windows.Forms;

namespace JalveVel.Controls
{
	internal class PctBBucketsBehavior : WorkbookBehavior
    {
		protected override void initialize()
		{
			this.createShapes();
		}

		/// <summary>
		/// Only clicks are handled. The early return still releases the view lock through finally.
		/// Shapes are matched by the names set in createShapes.
		/// </summary>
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
				if (e.Shape.Name.Equals("Prev"))
				{
					this.handleMovePrev();
				}
				else if (e.Shape.Name.Equals("Next"))
				{
					this.handleMoveNext();
				}
				else if (e.Shape.Name.Equals("Set"))
				{
					this.handleSet();
				}
			}
			finally
			{
				this.workbookView.ReleaseLock();
			}
		}

		/// <summary>
		/// Buttons are added once, and a shape named Prev is taken to mean they exist. Each button
		/// spans its named cell plus a tenth of a column and row on every side. For a cell at
		/// column 3, row 5, it runs from column 2.9 to 4.1 and row 4.9 to 6.1, converted to points.
		/// </summary>
		private void createShapes()
		{
			this.workbookView.GetLock();
			try
			{
				IWorksheet worksheet = this.workbookView.ActiveWorkbook.Worksheets["Charts"];
				IWorksheetWindowInfo windowInfo = worksheet.WindowInfo;
				bool hasButtons = false;
				foreach (IShape item in worksheet.Shapes)
				{
					if (item.Name == "Prev")
					{
						hasButtons = true;
						break;
					}
				}
				if (!hasButtons)
				{
					IRange prevDateRange = worksheet.Workbook.Names["PREV_DATE"].RefersToRange;
					IRange nextDateRange = worksheet.Workbook.Names["NEXT_DATE"].RefersToRange;
					// SET_DATE is optional; without it no Set button is made.
					IName name = worksheet.Workbook.Names["SET_DATE"];
					IRange setDateRange = null;
					if (name != null)
					{
						setDateRange = name.RefersToRange;
					}
					double left = windowInfo.ColumnToPoints(prevDateRange.Column - 0.1);
					double top = windowInfo.RowToPoints(prevDateRange.Row - 0.1);
					double right = windowInfo.ColumnToPoints(prevDateRange.Column + 1.1);
					double bottom = windowInfo.RowToPoints(prevDateRange.Row + 1.1);
					double width = right - left;
					double height = bottom - top;
					IShape shape = worksheet.Shapes.AddFormControl(FormControlType.Button, left, top, width, height);
					shape.Name = "Prev";
					shape.TextFrame.Characters.Text = "Prev";
					left = windowInfo.ColumnToPoints(nextDateRange.Column - 0.1);
					top = windowInfo.RowToPoints(nextDateRange.Row - 0.1);
					right = windowInfo.ColumnToPoints(nextDateRange.Column + 1.1);
					double nextBottom = windowInfo.RowToPoints(nextDateRange.Row + 1.1);
					width = right - left;
					height = nextBottom - top;
					IShape shape2 = worksheet.Shapes.AddFormControl(FormControlType.Button, left, top, width, height);
					shape2.Name = "Next";
					shape2.TextFrame.Characters.Text = "Next";
					if (setDateRange != null)
					{
						left = windowInfo.ColumnToPoints(setDateRange.Column - 0.1);
						top = windowInfo.RowToPoints(setDateRange.Row - 0.1);
						right = windowInfo.ColumnToPoints(setDateRange.Column + 1.1);
						double setBottom = windowInfo.RowToPoints(setDateRange.Row + 1.1);
						width = right - left;
						height = setBottom - top;
						IShape shape3 = worksheet.Shapes.AddFormControl(FormControlType.Button, left, top, width, height);
						shape3.Name = "Set";
						shape3.TextFrame.Characters.Text = "Set";
					}
				}
			}
			finally
			{
				this.workbookView.ReleaseLock();
			}
		}

		/// <summary>
		/// ROW_CURSOR holds row plus one, so 10 becomes row 9, then 8. The result is clamped to the
		/// first BUCKETS_DATA row, so Prev on that row stays put.
		/// </summary>
		private void handleMovePrev()
		{
			int row = Convert.ToInt32(this.workbookView.ActiveWorksheet.Range["ROW_CURSOR"].Value) - 1;
			row--;
			IRange bucketsData = this.workbookView.ActiveWorkbook.Names["BUCKETS_DATA"].RefersToRange;
			if (row < bucketsData.Row)
			{
				row = bucketsData.Row;
			}
			this.setRowCursor(row);
			NotifyDateChanged();
		}

		/// <summary>
		/// Clamped to the last data row, Row + RowCount - 1.
		/// </summary>
		private void handleMoveNext()
		{
			int row = Convert.ToInt32(this.workbookView.ActiveWorksheet.Range["ROW_CURSOR"].Value) - 1;
			row++;
			IRange bucketsData = this.workbookView.ActiveWorkbook.Names["BUCKETS_DATA"].RefersToRange;
			if (row > bucketsData.Row + bucketsData.RowCount - 1)
			{
				row = bucketsData.Row + bucketsData.RowCount - 1;
			}
			this.setRowCursor(row);
			NotifyDateChanged();
		}

		/// <summary>
		/// The picker starts on the current VIEWING_DATE; a cancelled dialog changes nothing.
		/// </summary>
		private void handleSet()
		{
			IWorksheet worksheet = this.workbookView.ActiveWorkbook.Worksheets["Charts"];
			double dbl = (double)worksheet.Workbook.Names["VIEWING_DATE"].RefersToRange.Value;
			DateTime viewingDate = worksheet.Workbook.NumberToDateTime(dbl);
			PctBDatePicker dlg = new PctBDatePicker();
			dlg.dateEdit1.DateTime = viewingDate;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				DateTime dateTime = dlg.dateEdit1.DateTime;
				int row = this.GetRowForDate(dateTime, worksheet);
				this.setRowCursor(row);
				NotifyDateChanged();
			}
		}

		/// <summary>
		/// Reads VIEWING_DATE, so it must run after setRowCursor has written it; publishes it as
		/// one selection annotated Viewing.
		/// </summary>
		private void NotifyDateChanged()
		{
			DateTime pctBDate = this.workbookView.ActiveWorkbook.NumberToDateTime(Convert.ToDouble(this.workbookView.ActiveWorkbook.Worksheets["Charts"].Range["VIEWING_DATE"].Value));
			SymbolChangedObservable.Instance.SetNewSymbol(this.sgServices, new SymbolSelectionChangedEventArgs
			{
				SymbolSelection =  [
					new SymbolClickedEventArgs {
						Date = pctBDate,
						EventAnnotationText = "Viewing"
				}] 
			});
		}

		/// <summary>
		/// Row is zero-based on %B Buckets, and -1 (no match) is ignored. Column 0 supplies the
		/// date. Columns 1 to 12 feed the bar series and 14 to 15 the pie, each labelled from row
		/// 0.
		/// </summary>
		private void setRowCursor(int row)
		{
			if (row == -1)
			{
				return;
			}
			IWorksheet worksheet = this.workbookView.ActiveWorkbook.Worksheets["Charts"];
            this.workbookView.ActiveWorksheet.Range["ROW_CURSOR"].Value = row + 1;
            IWorksheet worksheet2 = this.workbookView.ActiveWorkbook.Worksheets["%B Buckets"];
			IRange range = worksheet2.Range[row, 0, row, 0];
			this.workbookView.ActiveWorkbook.Names["VIEWING_DATE"].RefersToRange.Value = range.Value;
			ISeries seriesByName = ExcelReportsHelper.getSeriesByName(worksheet.Shapes["%B Buckets"].Chart, "%");
			seriesByName.XValues = worksheet2.Range[0, 1, 0, 12];
			seriesByName.Values = worksheet2.Range[row, 1, row, 12];
			ISeries seriesByName2 = ExcelReportsHelper.getSeriesByName(worksheet.Shapes["%B Pie"].Chart, "Series1");
			seriesByName2.XValues = worksheet2.Range[0, 14, 0, 15];
			seriesByName2.Values = worksheet2.Range[row, 14, row, 15];
		}

		/// <summary>
		/// Moves the cursor without calling NotifyDateChanged, so the incoming date is not
		/// broadcast again.
		/// </summary>
		public override void SetActiveSymbol(SymbolClickedEventArgs symbolClickedArgs)
		{
			if (symbolClickedArgs.Date.HasValue)
			{
				int row = GetRowForDate(symbolClickedArgs.Date.Value, this.workbookView.ActiveWorksheet);
				this.setRowCursor(row);
			}
		}

		/// <summary>
		/// Walks where BUCKETS_DATA meets ER_DATE_COL and stops at the first date on or after the
		/// target. With serials 100, 107 and 114, a target of 105 gives the 107 row, and 120 gives
		/// the last row. A null sheet or empty range gives -1.
		/// </summary>
		public int GetRowForDate(DateTime date, IWorksheet worksheet)
        {
            if (worksheet == null)
                return -1;

            IWorksheet bucketsSheet = worksheet.Workbook.Worksheets["%B Buckets"];

            IRange bucketsData = bucketsSheet.Cells["BUCKETS_DATA"];
            IRange erDateData = bucketsSheet.Cells["ER_DATE_COL"];
            IRange data = bucketsData.Intersect(erDateData);

			int row = -1;
            foreach(IRange cell in data)
            {
                var value = (double)cell.Value;
                var cellDate = worksheet.Workbook.NumberToDateTime(value);
                row = cell.Row;
                if (cellDate >= date)
                    break;
			}
            return row;
		}
	}
}
