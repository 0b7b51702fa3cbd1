/*
 * Extends the last-bar-values behavior so that a click on the "values" sheet also carries a close
 * date. After the base named-range lookup builds the symbol selections, the date in the ER_DATE_TO
 * column of the clicked row is set on the first of them. Clicks on other sheets, or clicks that
 * yield no selection, return the base list unchanged.
 */
using JalveVel.Core;
using JalveVel.Reports;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalveVel.Controls
{
    internal class ExcelPerformanceBetweenDatesBehavior : ExcelLastBarValuesWorkbookBehavior
    {
        public override List<SymbolClickedEventArgs> GetSymbolClickedArgsListFromRange(SpreadsheetGear.IRange range, List<ChartLayoutSettingsRangeLookup> chartLayoutLookups)
        {
            List<SymbolClickedEventArgs> symbolClickedArgsList = GetSymbolClickedArgsListFromNamedRanges(range, chartLayoutLookups);
            workbookView.GetLock();
            try
            {
                // Handle Values worksheet specially,
                // Need the date of the Close to determine the Equity Curve timeframe.
                if (range is null || !range.Worksheet.Name.Equals("values"))
                {
                    return symbolClickedArgsList;
                }

                if (symbolClickedArgsList.Count == 0)
                {
                    return symbolClickedArgsList;
                }
                IRange dateFrom = range.Worksheet.Range["ER_DATE_FROM"];
                IRange dateTo = range.Worksheet.Range["ER_DATE_TO"];
                if (dateTo != null && dateFrom != null)
                {
                    IRange rangeIntersectionFrom = dateFrom.EntireColumn.Intersect(range.EntireRow);
                    IRange rangeIntersectionTo = dateTo.EntireColumn.Intersect(range.EntireRow);

                    SymbolClickedEventArgs symbolClickedArgs = symbolClickedArgsList[0];
                    // When the ER_DATE_TO column and the clicked row do not meet, Date keeps
                    // whatever the base lookup set.
                    if (rangeIntersectionTo != null)
                    {
                        DateTime? closeDate = ExcelReportsHelper.GetCellDate(rangeIntersectionTo);
                        symbolClickedArgs.Date = closeDate;
                    }
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }

            return symbolClickedArgsList;
        }
    }
}
