/*
 * Behavior for a percent change chart report. It puts a scroll bar on the "Chart" sheet and turns
 * each scroll position into a base date on the "Change" sheet, whose percent change formulas are
 * then rewritten relative to that date. Clicks in the include-in-chart column toggle a symbol's
 * series on the chart. Errors during shape creation and clicks are swallowed, so a missing sheet
 * or name leaves the report unchanged without a message.
 */
using JalveVel.Reports;
using System;
using System.Windows.Forms;
using SpreadsheetGear.Windows.Forms;
using Irange = SpreadsheetGear.IRange;

namespace JalveVel.Controls
{
    class ExcelPctChangeWorkbookBehavior : WorkbookBehavior
    {

        /// <summary>
        /// Shapes are created on every initialize, not only in report mode.
        /// </summary>
        protected override void initialize()
        {
            createShapes();
        }

        private void createShapes()
        {
            workbookView.GetLock();
            try
            {
            SpreadsheetGear.IWorksheet PCTChangeWorkSheet = workbookView.ActiveWorkbook.Worksheets["Chart"];


            if (PCTChangeWorkSheet != null)
            {
                SpreadsheetGear.IWorksheetWindowInfo worksheetWindowInfo = PCTChangeWorkSheet.WindowInfo;

                bool blnShapeFound = false;

                foreach (SpreadsheetGear.Shapes.IShape shape in PCTChangeWorkSheet.Shapes)
                {
                    if (shape.Name == "Scroll")
                    {
                        blnShapeFound = true;
                    }
                }

                // The scroll bar is added only when no shape named "Scroll" exists yet.
                if (!blnShapeFound)
                {
                    SpreadsheetGear.IRange defnSUMMARY_SCROLLBAR_SETTINGS = ExcelReportsHelper.TryGetNamedRange(PCTChangeWorkSheet, "ER_SCROLLBAR_SETTINGS");


                    if (defnSUMMARY_SCROLLBAR_SETTINGS !=null)
                    {

                        // The bar spans one column and all rows of ER_SCROLLBAR_SETTINGS. It is
                        // inset 2 points from the top and 5 from the bottom, and is 3 points
                        // narrower than the column. For a column from 100 to 120 points and rows
                        // from 40 to 140 points it sits at (100, 42) and measures 17 by 93 points.
                        double efX1 = worksheetWindowInfo.ColumnToPoints(defnSUMMARY_SCROLLBAR_SETTINGS.Column);
                        double efY1 = worksheetWindowInfo.RowToPoints(defnSUMMARY_SCROLLBAR_SETTINGS.Row) + 2;
                        double efX2 = worksheetWindowInfo.ColumnToPoints(defnSUMMARY_SCROLLBAR_SETTINGS.Column + 1);
                        double efY2 = worksheetWindowInfo.RowToPoints(defnSUMMARY_SCROLLBAR_SETTINGS.Row + defnSUMMARY_SCROLLBAR_SETTINGS.RowCount);
                        double efWidth = efX2 - efX1 - 3;
                        double efHeight = efY2 - efY1 - 5;


                        SpreadsheetGear.Shapes.IShape scrollBarFormControl = PCTChangeWorkSheet.Shapes.AddFormControl(SpreadsheetGear.Shapes.FormControlType.ScrollBar, efX1, efY1, efWidth, efHeight);
                        scrollBarFormControl.Name = "Scroll";

                        scrollBarFormControl.TextFrame.Characters.Text = "Scroll Date";

                        // HandleShapeAction reads the 0 to 100 value back as the scroll percent
                        // for GetDateCellForScrollPercent.
                        scrollBarFormControl.ControlFormat.SmallChange = 1;
                        scrollBarFormControl.ControlFormat.LargeChange = 10;
                        scrollBarFormControl.ControlFormat.Max = 100;
                        scrollBarFormControl.ControlFormat.Min = 0;
                        scrollBarFormControl.ControlFormat.Value = 0;
                    }
                }
            }
        }
            catch (Exception)
            {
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
                string theSymbol = e.Symbol;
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
                // Only scroll events are handled, and only from a vertical scroll bar control;
                // other shape actions change nothing.
                if (e.ShapeActionType != ShapeActionType.Scroll)
                {
                    return;
                }

                SpreadsheetGear.IWorksheet dateSelectionSheet = workbookView.ActiveWorkbook.Worksheets["Change"];

                if (e.Control is System.Windows.Forms.VScrollBar)
                {
                    VScrollBar scrollBar = (System.Windows.Forms.VScrollBar)e.Control;
                    int value = scrollBar.Value;


                    SpreadsheetGear.IRange dateCell = ExcelChangeTask.GetDateCellForScrollPercent(dateSelectionSheet, value);
                    // Builds an R1C1 formula comparing each Close cell with the Close cell of the
                    // same row in the chosen date's column. The +1 turns the zero-based column
                    // index into an R1C1 column number, so a date cell at column index 4 gives
                    // =(Close!RC-Close!RC5)/Close!RC5.
                    string message = String.Format("=(Close!RC-Close!RC{0})/Close!RC{0}", (dateCell.Column+1));
                    double dateValue = (double)dateCell.Value;
                    // The cell holds a date serial number, converted with the workbook's own date
                    // system for the title.
                    DateTime dtSelected = dateCell.Worksheet.Workbook.NumberToDateTime(dateValue);
                    string title = String.Format("% Change from {0}",dtSelected.ToShortDateString());

                    ExcelChangeTask.SetZeroDate(dateSelectionSheet, dateCell, message, title);
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }

        /// <summary>
        /// A click on the Chart sheet where the include-in-chart column meets ER_DATA toggles that
        /// cell between 0 and 1. It then adds or removes the chart series for the symbol in the
        /// same row.
        /// </summary>
        public override void MouseClick(object sender, MouseEventArgs e)
        {
            base.MouseClick(sender, e);
            workbookView.GetLock();
            try
            {
                if (workbookView.ActiveSheet.Type == SpreadsheetGear.SheetType.Worksheet)
                {
                    SpreadsheetGear.IRange clickedRange = workbookView.LocationToRange(e.Location);

                    SpreadsheetGear.IWorksheet chartWs = workbookView.ActiveWorkbook.Worksheets["Chart"];

                    if (clickedRange != null && clickedRange.Worksheet == chartWs)
                    {
                        SpreadsheetGear.IRange defnSymbol = chartWs.Names["ER_SYMBOL_COL"].RefersToRange;
                        SpreadsheetGear.IRange defnIncludeChart = chartWs.Names["ER_INCLUDEINCHART_COL"].RefersToRange;
                        SpreadsheetGear.IRange defnData = chartWs.Names["ER_DATA"].RefersToRange;
                        
                        if (defnIncludeChart.Intersect(defnData).Intersect(clickedRange) != null)
                        {
                            // The symbol is read from ER_SYMBOL_COL on the row of the clicked
                            // range's top-left cell.
                            string theSymbol = clickedRange[0, 0].EntireRow.Intersect(defnSymbol).Text;

                            // An empty or zero cell counts as not charted, so the click sets it to
                            // 1 and adds the series; any other number sets it to 0 and removes the
                            // series.
                            bool addToChart = System.Convert.ToInt32(clickedRange.Value) == 0;
                            if (addToChart)
                            {
                                clickedRange.Value = 1;
                                SpreadsheetGear.Charts.IChart chart = chartWs.Shapes[0].Chart;


                                ExcelChangeTask.AddDataSeriesToChart(defnData.Worksheet.Workbook.Worksheets["Chart"], defnData.Worksheet.Workbook.Worksheets["Change"], theSymbol);
                            }
                            else
                            {
                                clickedRange.Value = 0;

                                ExcelChangeTask.RemoveDataSeriesFromChart(defnData.Worksheet.Workbook.Worksheets["Chart"], theSymbol);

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
