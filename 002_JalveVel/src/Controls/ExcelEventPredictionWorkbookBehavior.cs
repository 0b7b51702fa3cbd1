/*
 * Updates an event prediction workbook in response to edits and to scroll-bar moves. Each cell
 * edit calls the data-fill-range helper on the worksheet that changed. Moving a scroll bar picks a
 * reference date on the "Change" sheet. The percent-change formulas are then rebuilt against that
 * date, and the series title is set to match. The symbol and shape handlers take the view lock and
 * release it in a finally block.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using SpreadsheetGear.Windows.Forms;
using JalveVel.Reports;

namespace JalveVel.Controls
{
    class ExcelEventPredictionWorkbookBehavior : WorkbookBehavior
    {
        protected override void initialize()
        {
            // Runs once when the behavior is attached, so each later edit in the view reaches the
            // handler below.
            workbookView.RangeChanged += new SpreadsheetGear.Windows.Forms.RangeChangedEventHandler(workbookView_RangeChanged);
        }

        private void workbookView_RangeChanged(object sender, SpreadsheetGear.Windows.Forms.RangeChangedEventArgs e)
        {
            // The returned range is discarded, so only the helper's own work on the worksheet
            // matters here.
            ExcelReportsHelper.GetDataFillRange(e.Range.Worksheet);
        }

        public override void HandleSymbolChanged(SymbolChangedEventArgs e)
        {
            base.HandleSymbolChanged(e);
            this.workbookView.GetLock();
            try
            {

                string Symbol = e.Symbol;
                
            }
            catch (System.Exception)
            {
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
                // Returning inside the try still passes through finally, so the lock is released
                // on this path too.
                if (e.ShapeActionType != ShapeActionType.ScrollChanged)
                    return;

                SpreadsheetGear.IWorksheet worksheet = this.workbookView.ActiveWorkbook.Worksheets["Change"];
                VScrollBar vscroll = e.Control as VScrollBar;
                if (vscroll != null)
                {
                    int oldScrollValue = vscroll.Value;
                    // The scroll bar's current value chooses which date cell on the "Change" sheet
                    // becomes the new baseline.
                    SpreadsheetGear.IRange newReferenceRange = ExcelChangeTask.GetDateCellForScrollPercent(worksheet, oldScrollValue);
                    // R1C1 columns are one-based and Column is zero-based, hence the +1. A
                    // reference cell in column D (Column 3) gives RC4, so each cell computes
                    // (Close here − Close column D) / Close column D.
                    string closeCellFormula = string.Format("=(Close!RC-Close!RC{0})/Close!RC{0}", newReferenceRange.Column + 1); ;
                    double val = (double)newReferenceRange.Value;
                    // The cell holds a serial date number, which is converted using the workbook's
                    // own date system.
                    DateTime referenceDate = newReferenceRange.Worksheet.Workbook.NumberToDateTime(val);
                    string seriesTitle = string.Format("% Change from {0}", referenceDate.ToShortDateString());
                    ExcelChangeTask.SetZeroDate(worksheet, newReferenceRange, closeCellFormula, seriesTitle);
                }
            }
            finally
            {
                this.workbookView.ReleaseLock();
            }
        }
    }
}
