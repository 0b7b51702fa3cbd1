/*
 * Points the relative strength chart at a clicked symbol. SetActiveSymbol passes a non-empty
 * symbol to ChangeSymbol unless the workbook is a template. ChangeSymbol defines workbook names
 * for the date row and the symbol's data row on the Rank and Close sheets. When both sheets list
 * the symbol and the current symbol list has bar data for it, it binds the chart's Rank and Close
 * series to those names and rescales both value axes. The date names, and a found symbol's series
 * name, are written even when the chart update is skipped.
 */
using System;
using SpreadsheetGear;
using SpreadsheetGear.Charts;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using System.Windows.Forms;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Properties;
using JalveVel.Reports;

namespace JalveVel.Controls
{
    class ExcelRelativeStrengthWorkbookBehavior : WorkbookBehavior
    {
        public override void SetActiveSymbol(SymbolClickedEventArgs symbolClickedArgs)
        {
            // The base method runs before the lock is taken. Template workbooks and null or empty
            // symbols leave the chart as it is.
            base.SetActiveSymbol(symbolClickedArgs);
            workbookView.GetLock();
            try
            {
                if (!IsTemplate)
                {
                    string symbol = symbolClickedArgs.Symbol;
                    if (!string.IsNullOrEmpty(symbol))
                    {
                        ChangeSymbol(workbookView.ActiveWorkbook, symbol);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }

        /// <summary>
        /// Needs sheets named Rank and Close; without either, nothing changes. The chart is taken
        /// as the first shape on the Chart sheet. Through the null-conditional chain, a missing
        /// list node, symbol list, data manager or bar series skips the chart update.
        /// </summary>
        public static void ChangeSymbol(IWorkbook workbook, string symbol)
        {
            IWorksheet chartWorksheet = workbook.Worksheets["Chart"];
            IWorksheet rankWorksheet = workbook.Worksheets["Rank"];
            IWorksheet dataWorksheet = workbook.Worksheets["Close"];
            if (rankWorksheet != null && dataWorksheet != null)
            {
                SetDateRangeName(rankWorksheet, "ER_DATE1");
                bool rankHasSymbol = SetSeriesRangeName(rankWorksheet, symbol, "ER_SERIES1");
                SetDateRangeName(dataWorksheet, "ER_DATE2");
                bool dataHasSymbol = SetSeriesRangeName(dataWorksheet, symbol, "ER_SERIES2");
                IChart chart = chartWorksheet.Shapes[0].Chart;
                DataManagerBase manager = SymbolListManager.Instance.CurrentSymbolListViewNode?.SymbolList?.GetDataManager();
                Edge.BarSeries barSeries = manager?.GetBarSeries(symbol);
                if (barSeries != null && rankHasSymbol && dataHasSymbol)
                {
                    string symbolName = barSeries.Name;
                    // With symbol XYZ and bar series name Sample, the title reads "XYZ, Sample".
                    // The primary value axis is titled with the symbol alone.
                    chart.ChartTitle.Text = string.Format("{0}, {1}", symbol, symbolName);
                    chart.Axes[AxisType.Value, AxisGroup.Primary].AxisTitle.Text = symbol;
                    ISeries series1 = ExcelReportsHelper.getSeriesByName(chart, "Rank");
                    IRange chartRankRange = workbook.Names["ER_DATE1"].RefersToRange;
                    IRange chartSymbolsRange = workbook.Names["ER_SERIES1"].RefersToRange;
                    series1.XValues = chartRankRange;
                    series1.Values = chartSymbolsRange;
                    IRange fillRange = ExcelReportsHelper.GetDataFillRange(rankWorksheet);
                    // The secondary axis runs from 1 to the number of rows in the Rank fill range;
                    // with 50 rows, from 1 to 50.
                    chart.Axes[AxisType.Value, AxisGroup.Secondary].MinimumScale = 1;
                    chart.Axes[AxisType.Value, AxisGroup.Secondary].MaximumScale = fillRange.RowCount;
                    ISeries series2 = ExcelReportsHelper.getSeriesByName(chart, "Close");
                    IRange chartRank2Range = workbook.Names["ER_DATE2"].RefersToRange;
                    IRange chartSymbols2Range = workbook.Names["ER_SERIES2"].RefersToRange;
                    series2.XValues = chartRank2Range;
                    series2.Values = chartSymbols2Range;
                    // The primary axis is fitted to the symbol's own Close values with no padding:
                    // values from 12.5 to 19 give an axis from 12.5 to 19.
                    double minimum = (double)dataWorksheet.EvaluateValue("MIN(ER_SERIES2)");
                    double maximum = (double)dataWorksheet.EvaluateValue("MAX(ER_SERIES2)");
                    chart.Axes[AxisType.Value, AxisGroup.Primary].MinimumScale = minimum;
                    chart.Axes[AxisType.Value, AxisGroup.Primary].MaximumScale = maximum;
                }
            }
        }

        /// <summary>
        /// Tells whether the symbol has a row, whose range then became the named series.
        /// </summary>
        public static bool SetSeriesRangeName(IWorksheet worksheet, string symbol, string name)
        {
            // The symbol column is clipped to the fill rows. The indexer is relative to the column
            // range, so a fill starting at row 5 with 50 rows searches offsets 5 to 54. The symbol
            // must match a whole cell, compared without case, and the first match wins. The name
            // then refers to that row's cells within the fill columns, as an absolute,
            // sheet-qualified address. With no match, the name is not touched.
            IRange column = ExcelReportsHelper.GetWorksheetSymbolColRange(worksheet);
            IRange fill = ExcelReportsHelper.GetDataFillRange(worksheet);
            if (column != null && fill != null)
            {
                IRange range = column[fill.Row, 0, fill.Row + fill.RowCount - 1, 0];
                if (range != null)
                {
                    IRange result = range.Find(symbol, null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByRows, SearchDirection.Next, false);
                    if (result != null)
                    {
                        IRange dataRange = result.EntireRow.Intersect(fill);
                        worksheet.Workbook.Names.Add(name, "=" + dataRange.GetAddress(true, true, ReferenceStyle.A1, true, null));
                        return true;
                    }
                }
            }
            return false;
        }

        public static void SetDateRangeName(IWorksheet worksheet, string name)
        {
            // The date row is clipped to the fill columns, so the dates line up cell for cell with
            // the series rows named by SetSeriesRangeName. Fill columns 2 to 101 give a 100-cell
            // date range.
            IRange rightSide = ExcelReportsHelper.GetWorksheetDateRowRange(worksheet);
            IRange fill = ExcelReportsHelper.GetDataFillRange(worksheet);
            if (rightSide != null && fill != null)
            {
                IRange range = rightSide[0, fill.Column, 0, fill.Column + fill.ColumnCount - 1];
                if (range != null)
                {
                    worksheet.Workbook.Names.Add(name, "=" + range.GetAddress(true, true, ReferenceStyle.A1, true, null));
                }
            }
        }
    }
}
