/*
 * Looks up rows of the "Summary" worksheet's ER_DATA table by matching four columns, chosen by
 * header text, against four values. The constructor resolves the sheet, the two named ranges and a
 * raw cell-value view once, and every query reuses them. QueryRowNum scans the table for the first
 * matching row. QueryFE50 and QueryRowRange turn that row into either the FE50 number or the row's
 * slice of the table. The row numbers passed between these methods are absolute sheet rows, not
 * offsets into ER_DATA.
 */
using System;
using SpreadsheetGear;
using System.Linq;

namespace JalveVel.Reports
{
    public class MonteCarloSummaryWrapper
    {
        private IWorksheet summarySheet;
        private IRange summaryDataRange;
        private IRange headerRange;   
        /// <summary>
        /// Raw cell values of the summary sheet, indexed by absolute zero-based sheet row and
        /// column, so the row scan reads cells directly.
        /// </summary>
        private SpreadsheetGear.Advanced.Cells.IValues values;

        public MonteCarloSummaryWrapper(IWorkbook workbook)
        {
            summarySheet = workbook.Worksheets["Summary"];
            summaryDataRange = summarySheet.Names["ER_DATA"].RefersToRange;
            // Keeps only the header cells above ER_DATA's columns, so header lookups can find only
            // columns that hold table data.
            headerRange = summarySheet.Names["ER_HEADER_ROW"].RefersToRange.Intersect(summaryDataRange.EntireColumn);
            values = (SpreadsheetGear.Advanced.Cells.IValues)summarySheet;
        }

        public IRange GetHeaderRange()
        {
            return headerRange; 
        }

        public double QueryFE50(string col1Name, string col2Name, string col3Name, string col4Name,
            string col1Value, string col2Value, string col3Value, string col4Value)
        {
            // NaN is returned when no row matches all four values.
            double result = Double.NaN; 
            int rowNum = QueryRowNum(col1Name, col2Name, col3Name, col4Name, col1Value,
                                                   col2Value, col3Value, col4Value);
            if (rowNum != -1)
            {
                // The FE50 header is matched against the whole cell and ignoring case, in the same
                // way as the four key columns.
                IRange fe50Range = headerRange.Find("FE50", null, FindLookIn.Values, LookAt.Whole,
                            SearchOrder.ByColumns, SearchDirection.Next, false);
                result = values[rowNum, fe50Range.Column].Number;
            }
            return result;
        }

        public IRange QueryRowRange(string col1Name, string col2Name, string col3Name, string col4Name, string col1Value,
            string col2Value, string col3Value, string col4Value)
        {
            IRange result = null;

            int rowNum = QueryRowNum(col1Name, col2Name, col3Name, col4Name, col1Value, col2Value, col3Value, col4Value);
            if (rowNum != -1)
            {
                // Intersecting with the whole sheet row keeps only the ER_DATA columns of that
                // row; the result stays null when no row matches.
                result = summaryDataRange.Intersect(summaryDataRange.Worksheet.Range[rowNum, 0].EntireRow);
            } 

            return result;  
        }

        private int QueryRowNum(string col1Name, string col2Name, string col3Name, string col4Name, string col1Value,
            string col2Value, string col3Value, string col4Value)
        {
            int result = -1;
            // Each name must match a whole header cell, ignoring case; if any of the four headers
            // is absent, the method returns -1 without scanning.
            IRange col1Range = headerRange.Find(col1Name, null, FindLookIn.Values, LookAt.Whole,
                                     SearchOrder.ByColumns, SearchDirection.Next, false);
            IRange col2Range = headerRange.Find(col2Name, null, FindLookIn.Values, LookAt.Whole,
                                     SearchOrder.ByColumns, SearchDirection.Next, false);
            IRange col3Range = headerRange.Find(col3Name, null, FindLookIn.Values, LookAt.Whole,
                                     SearchOrder.ByColumns, SearchDirection.Next, false);
            IRange col4Range = headerRange.Find(col4Name, null, FindLookIn.Values, LookAt.Whole,
                                     SearchOrder.ByColumns, SearchDirection.Next, false);

            if (col1Range != null && col2Range != null && col3Range != null && col4Range != null)
            {
                // Last sheet row of ER_DATA; for example, a table starting at row 3 with 10 rows
                // gives maxRow 12, so rows 3 to 12 are tested.
                int maxRow = summaryDataRange.Row + summaryDataRange.RowCount - 1;
                for (int rowNum = summaryDataRange.Row; rowNum <= maxRow; rowNum++)
                {
                    // A row matches only when all four cells hold values and each cell's displayed
                    // text equals its value ignoring case, so "spy" matches "SPY"; the first such
                    // row from the top wins.
                    if (values[rowNum, col1Range.Column] != null
                        && values[rowNum, col2Range.Column] != null
                        && values[rowNum, col3Range.Column] != null
                        && values[rowNum, col4Range.Column] != null
                        && String.Compare(values[rowNum, col1Range.Column].Text, col1Value, StringComparison.OrdinalIgnoreCase) == 0
                        && String.Compare(values[rowNum, col2Range.Column].Text, col2Value, StringComparison.OrdinalIgnoreCase) == 0
                        && String.Compare(values[rowNum, col3Range.Column].Text, col3Value, StringComparison.OrdinalIgnoreCase) == 0
                        && String.Compare(values[rowNum, col4Range.Column].Text, col4Value, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        result = rowNum;
                        break;
                    }
                }
            }
            return result;
        }
    }
}
