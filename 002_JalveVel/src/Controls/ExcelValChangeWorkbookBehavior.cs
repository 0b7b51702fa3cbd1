/*
 * Adds a date scroll bar to the "Chart" worksheet and reacts to input in the workbook view. Moving
 * the scroll bar picks a date cell on the "Change" sheet from the bar's value. It then passes that
 * cell, a relative formula and a caption to ExcelChangeTask.SetZeroDate. Clicking a cell where the
 * chart sheet's include-in-chart column meets its data area flips that cell between 0 and 1, and
 * adds or removes the row's symbol series on the chart. Each method that touches the workbook
 * takes the view's lock first and releases it in a finally block.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using SpreadsheetGear.Drawing;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using JalveVel.Reports;
using JalveVel.Business;

namespace JalveVel.Controls
{
    class ExcelValChangeWorkbookBehavior : WorkbookBehavior
    {
        protected override void initialize()
        {
            createShapes();
        }

        /// <summary>
        /// Creates the bar only when the "Chart" sheet exists, has no shape named "Scroll" and
        /// defines ER_SCROLLBAR_SETTINGS. The name check keeps repeated initialization from adding
        /// a second bar.
        /// </summary>
        private void createShapes()
        {
            workbookView.GetLock();
            try
            {
                IWorksheet worksheet = workbookView.ActiveWorkbook.Worksheets["Chart"];

                if (worksheet != null)
                {
                    IWorksheetWindowInfo sheetWindowInfo = worksheet.WindowInfo;

                    bool scrollBarExists = false;
                    // The loop does not stop at the first match; any shape named "Scroll" is
                    // enough to skip creation.
                    foreach (IShape shape in worksheet.Shapes)
                    {
                        if (shape.Name == "Scroll")
                        {
                            scrollBarExists = true;
                        }
                    }

                    if (!scrollBarExists)
                    {
                        IRange settingsRange = ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SCROLLBAR_SETTINGS");
                        if (settingsRange != null)
                        {
                            // The bar is one column wide and spans every row of the named range,
                            // inset by 2 points at the top. Example: the column runs from 100 to
                            // 164 points and the rows from 20 to 80 points, so top is 22, width is
                            // 61 and height is 53.
                            double left = sheetWindowInfo.ColumnToPoints(settingsRange.Column);
                            double top = sheetWindowInfo.RowToPoints(settingsRange.Row) + 2;
                            double right = sheetWindowInfo.ColumnToPoints(settingsRange.Column + 1);
                            double bottom = sheetWindowInfo.RowToPoints(settingsRange.Row + settingsRange.RowCount);
                            double width = right - left - 3;
                            double height = bottom - top - 5;

                            IShape shape = worksheet.Shapes.AddFormControl(FormControlType.ScrollBar, left, top, width, height);
                            shape.Name = "Scroll";
                            shape.TextFrame.Characters.Text = "Scroll Date";
                            // The 0 to 100 range matches the value that HandleShapeAction passes
                            // to GetDateCellForScrollPercent.
                            shape.ControlFormat.SmallChange = 5;
                            shape.ControlFormat.LargeChange = 10;
                            shape.ControlFormat.Max = 100;
                            shape.ControlFormat.Min = 0;
                            shape.ControlFormat.Value = 0;
                        }
                    }
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }

        public override void HandleSymbolChanged(SymbolChangedEventArgs e)
        {
            base.HandleSymbolChanged(e);

            workbookView.GetLock();
            try
            {
                string symbol = e.Symbol;
            }
            catch (Exception)
            {
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }

        public override void HandleShapeAction(ShapeActionEventArgs e)
        {
            base.HandleShapeAction(e);

            workbookView.GetLock();
            try
            {
                // Other action types return at once; the finally block still releases the lock.
                if (e.ShapeActionType != ShapeActionType.ShapeAction)
                {
                    return;
                }

                IWorksheet chartSheet = workbookView.ActiveWorkbook.Worksheets["Change"];
                // Events from any control that is not a VScrollBar are ignored.
                VScrollBar vScrollBar = e.Control as VScrollBar;
                if (vScrollBar != null)
                {
                    int sv = vScrollBar.Value;
                    IRange activeCell = ExcelChangeTask.GetDateCellForScrollPercent(chartSheet, sv);

                    // The formula uses R1C1 notation: Close!RC is the same cell on the Close
                    // sheet, and Close!RC{n} pins column n. IRange.Column is zero-based and R1C1
                    // is one-based, hence the +1. Example: a date cell at column index 4 (E) gives
                    // "=(Close!RC-Close!RC5)", each value minus the column E value of its row.
                    string formula = string.Format("=(Close!RC-Close!RC{0})", activeCell.Column + 1);
                    // The date cell must hold a numeric serial date. NumberToDateTime converts it
                    // using the workbook's own date system.
                    double value = (double)activeCell.Value;
                    DateTime dt = activeCell.Worksheet.Workbook.NumberToDateTime(value);
                    string dateText = string.Format("Value Change from {0}", dt.ToShortDateString());

                    ExcelChangeTask.SetZeroDate(chartSheet, activeCell, formula, dateText);
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }

        public override void MouseClick(object sender, MouseEventArgs e)
        {
            base.MouseClick(sender, e);

            workbookView.GetLock();
            try
            {
                if (workbookView.ActiveSheet.Type == SheetType.Worksheet)
                {
                    IRange range = workbookView.LocationToRange(e.Location);
                    IWorksheet chartSheet = workbookView.ActiveWorkbook.Worksheets["Chart"];

                    if (range != null && range.Worksheet == chartSheet)
                    {
                        IRange symbolColRange = chartSheet.Names["ER_SYMBOL_COL"].RefersToRange;
                        IRange inChartRange = chartSheet.Names["ER_INCLUDEINCHART_COL"].RefersToRange;
                        IRange dataRange = chartSheet.Names["ER_DATA"].RefersToRange;
                        // A click counts only if it falls inside both the include-in-chart column
                        // and ER_DATA. Clicks elsewhere on the sheet leave clicked null and change
                        // nothing.
                        IRange intersection = inChartRange.Intersect(dataRange);
                        IRange clicked = intersection.Intersect(range);
                        if (clicked != null)
                        {
                            // The symbol comes from the clicked row's cell in ER_SYMBOL_COL.
                            string symbol = range[0, 0].EntireRow.Intersect(symbolColRange).Text;
                            // An empty cell converts to 0 and so counts as "not in chart". Text
                            // that is not a number throws, and the exception is caught below with
                            // the cell left unchanged.
                            if (Convert.ToInt32(range.Value) == 0)
                            {
                                range.Value = 1;
                                _ = chartSheet.Shapes[0].Chart;
                                ExcelChangeTask.AddDataSeriesToChart(dataRange.Worksheet.Workbook.Worksheets["Chart"], dataRange.Worksheet.Workbook.Worksheets["Close"], symbol);
                            }
                            else
                            {
                                range.Value = 0;
                                ExcelChangeTask.RemoveDataSeriesFromChart(dataRange.Worksheet.Workbook.Worksheets["Chart"], symbol);
                            }
                        }
                    }
                }
            }
            catch (InvalidOperationException)
            {
            }
            catch (Exception)
            {
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }
    }
}
