/*
 * Adds Prev, Next, an optional Set, and a "% / Count" button to the "Dashboard" sheet, and turns
 * their clicks into moves of a row cursor over the "ER_DATA" range on "%B Buckets". Each move
 * works out a row offset, hands it to PctBMigrationTemplateWrapper.SetChartData together with the
 * three sheets, and then NotifyDateChanged publishes the resulting VIEWING_DATE through
 * SymbolChangedObservable. Creating the shapes and handling clicks each take the workbook view
 * lock and release it in finally. SetActiveSymbol moves the cursor to an incoming date the same
 * way but publishes nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SpreadsheetGear;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using DevExpress.XtraEditors;
using JalveVel.Reports;
using JalveVel.PctBBuckets;

namespace JalveVel.Controls
{
    class PctBMigrationBehavior : WorkbookBehavior
    {
        /// <summary>
        /// createShapes takes and releases the view lock itself, so this needs no lock of its own.
        /// </summary>
        protected override void initialize()
        {
            // Ensure the Prev/Next shapes are created
            createShapes();
        }

        /// <summary>
        /// The base handler runs before the lock is taken. The lock is then held for the whole
        /// dispatch, including the modal dialog that handleSet opens, and is released even if a
        /// handler throws.
        /// </summary>
        public override void HandleShapeAction(ShapeActionEventArgs e)
        {
            base.HandleShapeAction(e);
            workbookView.GetLock();

            try
            {
                // look for click action on prev or next buttons, otherwise do nothing
                if (e.ShapeActionType == ShapeActionType.ControlClick)
                {
                    // Only ControlClick actions are handled, and they are routed by shape name, so
                    // these strings must match the names assigned in createShapes.
                    if (e.Shape.Name.Equals("Prev"))
                    {
                        handleMovePrev();
                    }
                    else if (e.Shape.Name.Equals("Next"))
                    {
                        handleMoveNext();
                    }
                    else if (e.Shape.Name.Equals("Set"))
                    {
                        handleSet();
                    }
                    else if (e.Shape.Name == "PctCount")
                    {
                        // Toggles the display directly, without moving the cursor or notifying
                        // listeners.
                        PctBMigrationTemplateWrapper.toggleShowPct( workbookView.ActiveWorkbook );
                    }
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }

        private void createShapes()
        {
            workbookView.GetLock();

            try
            {
                IWorksheet WS = workbookView.ActiveWorkbook.Worksheets["Dashboard"];
                IWorksheetWindowInfo wi = WS.WindowInfo;

                // Finding a shape named "Prev" is treated as proof that all buttons exist, so the
                // block below runs at most once per sheet.
                bool add = false;
                foreach (IShape sh in WS.Shapes)
                {
                    if (sh.Name == "Prev")
                        add = true;
                }

                if (!add) // only add once per shape
                {
                    // PREV_DATE, NEXT_DATE and PCT_COUNT must be defined on Dashboard, but
                    // SET_DATE may be missing, in which case no Set button is made.
                    IRange prevExtents = WS.Names["PREV_DATE"].RefersToRange;
                    IRange nextExtents = WS.Names["NEXT_DATE"].RefersToRange;
                    IName setDateName = WS.Names["SET_DATE"];
                    IRange setExtents = null;
                    if (setDateName != null)
                        setExtents = setDateName.RefersToRange;

                    // Create Prev button
                    double prevx1 = wi.ColumnToPoints(prevExtents.Column - 0.1);
                    // Each button covers its named cell plus 0.1 of a column and a row on every
                    // side. For a cell at column c it spans ColumnToPoints(c - 0.1) to
                    // ColumnToPoints(c + 1.1).
                    double prevy1 = wi.RowToPoints(prevExtents.Row - 0.1);
                    double prevx2 = wi.ColumnToPoints(prevExtents.Column + 1 + 0.1);
                    double prevy2 = wi.RowToPoints(prevExtents.Row + 1 + 0.1);
                    double width = prevx2 - prevx1;
                    double height = prevy2 - prevy1;
                    IShape shape1 = WS.Shapes.AddFormControl(FormControlType.Button, prevx1, prevy1, width, height);
                    shape1.Name = "Prev";
                    shape1.TextFrame.Characters.Text = "Prev";

                    //Create Next button
                    double nextx1 = wi.ColumnToPoints(nextExtents.Column - 0.1);
                    double nexty1 = wi.RowToPoints(nextExtents.Row - 0.1);
                    double nextx2 = wi.ColumnToPoints(nextExtents.Column + 1 + 0.1);
                    double nexty2 = wi.RowToPoints(nextExtents.Row + 1 + 0.1);
                    width = nextx2 - nextx1;
                    height = nexty2 - nexty1;
                    IShape shape2 = WS.Shapes.AddFormControl(FormControlType.Button, nextx1, nexty1, width, height);
                    shape2.Name = "Next";
                    shape2.TextFrame.Characters.Text = "Next";


                    // Create the Set Date button (only if named range exists)
                    if (setExtents != null)
                    {
                        double setx1 = wi.ColumnToPoints(setExtents.Column - 0.1);
                        double sety1 = wi.RowToPoints(setExtents.Row - 0.1);
                        double setx2 = wi.ColumnToPoints(setExtents.Column + 1 + 0.1);
                        double sety2 = wi.RowToPoints(setExtents.Row + 1 + 0.1);
                        double setWidth = setx2 - setx1;
                        double setHeight = sety2 - sety1;
                        IShape shape3 = WS.Shapes.AddFormControl(FormControlType.Button, setx1, sety1, setWidth, setHeight);
                        shape3.Name = "Set";
                        shape3.TextFrame.Characters.Text = "Set";
                    }

                    IRange pctcount = WS.Names["PCT_COUNT"].RefersToRange;
                    double pctx1 = wi.ColumnToPoints(pctcount.Column - 0.1);
                    double pcty1 = wi.RowToPoints(pctcount.Row - 0.1);
                    double pctx2 = wi.ColumnToPoints(pctcount.Column + 1 + 0.1);
                    double pcty2 = wi.RowToPoints(pctcount.Row + 1 + 0.1);
                    double pctwidth = pctx2 - pctx1;
                    const double extraWidth = 50;
                    double pctheight = pcty2 - pcty1;
                    // The left edge stays aligned to the cell, while the width grows by
                    // extraWidth, 50 points, to the right.
                    IShape shape4 = WS.Shapes.AddFormControl(FormControlType.Button, pctx1, pcty1, pctwidth + extraWidth, pctheight);
                    shape4.Name = "PctCount";
                    shape4.TextFrame.Characters.Text = "% / Count";
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }

        private void setPctOrCount()
        {

            // Performs the same toggle as a click on the PctCount button.
            PctBMigrationTemplateWrapper.toggleShowPct(workbookView.ActiveWorkbook);
        }

        private void handleMovePrev()
        {
            // Steps back one row, clamped at 0, so a cursor at 0 gives -1, which is raised back to
            // 0 and stays on the first row.
            int rowOffset = Convert.ToInt32(workbookView.ActiveWorkbook.Worksheets["Parameters"].Range["ROW_CURSOR"].Value) - 1;
            if (rowOffset < 0)
                rowOffset = 0;
            setRowCursor(rowOffset);
            this.NotifyDateChanged();
        }

        private void handleMoveNext()
        {
            // Steps forward one row, clamped to the last index of ER_DATA, so with 10 data rows a
            // cursor at 9 gives 10, which drops back to 9.
            int rowOffset = Convert.ToInt32(workbookView.ActiveWorkbook.Worksheets["Parameters"].Range["ROW_CURSOR"].Value) + 1;
            IRange erData = workbookView.ActiveWorkbook.Worksheets["%B Buckets"].Names["ER_DATA"].RefersToRange;
            if (rowOffset > erData.RowCount - 1)
                rowOffset = erData.RowCount - 1;
            setRowCursor(rowOffset);
            this.NotifyDateChanged();
        }

        private void handleSet()
        {
            IWorksheet ws = workbookView.ActiveWorkbook.Worksheets["Dashboard"];
            // VIEWING_DATE holds a serial date number, converted using the workbook's own date
            // system. The direct cast needs the cell to hold a number.
            double date = (double)ws.Names["VIEWING_DATE"].RefersToRange.Value;
            DateTime viewingDate = ws.Workbook.NumberToDateTime(date);
            PctBDatePicker dtp = new PctBDatePicker();
            dtp.dateEdit1.DateTime = viewingDate;
            DialogResult dialogResult = dtp.ShowDialog();
            // Cancelling the dialog leaves the cursor and the listeners untouched.
            if (dialogResult == DialogResult.OK)
            {
                // The offset for the picked date is looked up on Dashboard, and a result of -1 is
                // ignored by setRowCursor.
                int rowOffset = PctBMigrationTemplateWrapper.GetRowOffsetForDate(dtp.dateEdit1.DateTime, ws);
                setRowCursor(rowOffset);
                this.NotifyDateChanged();
            }
        }

        private void NotifyDateChanged()
        {
            // This is read after the cursor has moved, so it reflects whatever SetChartData left
            // in VIEWING_DATE.
            DateTime val = workbookView.ActiveWorkbook.NumberToDateTime(Convert.ToDouble(workbookView.ActiveWorkbook.Worksheets["Dashboard"].Range["VIEWING_DATE"].Value));

            SymbolSelectionChangedEventArgs args = new SymbolSelectionChangedEventArgs();
            // The selection carries exactly one entry, holding only the date and the annotation
            // text "Viewing".
            args.SymbolSelection = new List<SymbolClickedEventArgs>()
            {
               new SymbolClickedEventArgs() { Date = val, EventAnnotationText = "Viewing" }
            };

            // Listeners on the shared observable receive the date along with this behavior's
            // sgServices.
            SymbolChangedObservable.Instance.SetNewSymbol(sgServices, args);
        }

        private void setRowCursor(int rowOffset)
        {
            // An offset of -1 means no matching row, and the charts are left as they are.
            if (rowOffset == -1)
                return;

            IWorksheet W = workbookView.ActiveWorkbook.Worksheets["Dashboard"];
            IWorksheet p = workbookView.ActiveWorkbook.Worksheets["Parameters"];
            IWorksheet d = workbookView.ActiveWorkbook.Worksheets["%B Buckets"];
            // The sheets are passed as data, dashboard, parameters, which is a different order
            // from how they are fetched above.
            JalveVel.Reports.PctBMigrationTemplateWrapper.SetChartData(rowOffset, d, W, p);
        }

#region SpreadSheetGear.IWorkbookBehavior
        public override List<SymbolClickedEventArgs> GetSymbolClickedArgsListFromRange(IRange range, List<ChartLayoutSettingsRangeLookup> chartLayoutLookups)
        {
            // Range clicks in this workbook never yield symbol selections, and a new empty list is
            // returned each time.
            return new List<SymbolClickedEventArgs>();
        }

        public override void SetActiveSymbol(SymbolClickedEventArgs symbolClickedArgs)
        {
            // Date is nullable, and a selection without a date is ignored.
            if (symbolClickedArgs.Date != null)
            {
                // The lookup uses the active worksheet, not Dashboard as in handleSet, and
                // NotifyDateChanged is not called afterwards.
                int rowOffset = PctBMigrationTemplateWrapper.GetRowOffsetForDate(symbolClickedArgs.Date.Value, this.workbookView.ActiveWorksheet);
                setRowCursor(rowOffset);
            }
        }
#endregion
    }
}
