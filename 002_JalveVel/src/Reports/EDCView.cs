using System;
using System.Collections.Generic;
using JalveVel.Edge;
using SpreadsheetGear;

namespace JalveVel.Reports
{
    /// <summary>
    /// Reads events back from a worksheet written as one of the event views: a trade list (the
    /// entries and the exits of its trades), a list (a date and a symbol a row, found by its
    /// ER_DATE_COL and ER_SYMBOL_COL or by the headers "Date" and "Symbol", with the values under
    /// the other headers) or a grid (a date atop each column, its symbols below).
    /// </summary>
    internal static class EDCView
    {
        /// <summary>
        /// The events of the sheet in date order: for a trade list edc holds the entries and
        /// symbolEdc the exits, otherwise symbolEdc is null. When symbols is given, only their
        /// events are kept. edc is null when the sheet holds no event.
        /// </summary>
        public static void BuildEDCFromWorksheet(IWorksheet worksheet, out EventDateCollection edc, out EventDateCollection symbolEdc, HashSet<string> symbols)
        {
            symbolEdc = null;
            int symbolCol = ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_SYMBOL");
            if (symbolCol >= 0)
            {
                int headerRow = ExcelReportsHelper.TryGetNamedRange(worksheet, "TL_HDR_SYMBOL")?.Row
                                ?? worksheet.Workbook.Names["TL_HDR_SYMBOL"].RefersToRange.Row;
                edc = readRows(worksheet, headerRow + 1, symbolCol, ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_ENTRYDATE"), null, symbols);
                symbolEdc = readRows(worksheet, headerRow + 1, symbolCol, ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_EXITDATE"), null, symbols);
                return;
            }

            IRange used = worksheet.UsedRange;
            int lastCol = used.Column + used.ColumnCount - 1;

            IRange dateCol = ExcelReportsHelper.GetWorksheetDateColRange(worksheet);
            IRange symbolColRange = ExcelReportsHelper.GetWorksheetSymbolColRange(worksheet);
            if (dateCol != null && symbolColRange != null)
            {
                IRange valuesStart = ExcelReportsHelper.GetFirstRangeWithNamePrefix(worksheet, "ER_DATA_START_COL");
                IRange header = ExcelReportsHelper.GetWorksheetHeaderRowRange(worksheet);
                int firstRow = header != null ? header.Row + 1 : Math.Max(dateCol.Row, symbolColRange.Row);
                edc = readRows(worksheet, firstRow, symbolColRange.Column, dateCol.Column, valuesStart == null ? null : columns(valuesStart.Column, lastCol), symbols);
                return;
            }

            int top = used.Row;
            int dateHeader = -1, symbolHeader = -1;
            for (int col = used.Column; col <= lastCol; col++)
            {
                string text = worksheet.Cells[top, col].Text?.Trim();
                if (dateHeader < 0 && string.Equals(text, "Date", StringComparison.OrdinalIgnoreCase))
                    dateHeader = col;
                else if (symbolHeader < 0 && string.Equals(text, "Symbol", StringComparison.OrdinalIgnoreCase))
                    symbolHeader = col;
            }
            if (dateHeader >= 0 && symbolHeader >= 0)
            {
                var values = columns(used.Column, lastCol);
                values.Remove(dateHeader);
                values.Remove(symbolHeader);
                edc = readRows(worksheet, top + 1, symbolHeader, dateHeader, values, symbols);
                return;
            }

            edc = readGrid(worksheet, symbols);
        }

        private static List<int> columns(int first, int last)
        {
            var list = new List<int>();
            for (int col = first; col <= last; col++)
                list.Add(col);
            return list;
        }

        // One event a row from firstRow down to the last used row: the symbol and date of the row
        // and, in the value columns, the numbers under the header row's names.
        private static EventDateCollection readRows(IWorksheet worksheet, int firstRow, int symbolCol, int dateCol, List<int> valueCols, HashSet<string> symbols)
        {
            if (dateCol < 0)
                return null;
            var edc = new EventDateCollection();
            IRange used = worksheet.UsedRange;
            int lastRow = used.Row + used.RowCount - 1;
            for (int row = firstRow; row <= lastRow; row++)
            {
                string symbol = worksheet.Cells[row, symbolCol].Text?.Trim();
                DateTime? date = ExcelReportsHelper.GetCellDate(worksheet.Cells[row, dateCol]);
                if (string.IsNullOrEmpty(symbol) || date == null || (symbols != null && symbols.Count > 0 && !symbols.Contains(symbol)))
                    continue;
                EdgeEvent ev = add(edc, date.Value, symbol);
                foreach (int col in valueCols ?? new List<int>())
                {
                    string name = worksheet.Cells[firstRow - 1, col].Text?.Trim();
                    if (!string.IsNullOrEmpty(name) && worksheet.Cells[row, col].Value is double value)
                        ev[name] = value;
                }
            }
            return finish(edc);
        }

        // Each column whose top cell holds a date: the symbols below it down to the first blank.
        private static EventDateCollection readGrid(IWorksheet worksheet, HashSet<string> symbols)
        {
            var edc = new EventDateCollection();
            IRange used = worksheet.UsedRange;
            int top = used.Row;
            for (int col = used.Column; col < used.Column + used.ColumnCount; col++)
            {
                DateTime? date = ExcelReportsHelper.GetCellDate(worksheet.Cells[top, col]);
                if (date == null)
                    continue;
                for (int row = top + 1; row < used.Row + used.RowCount; row++)
                {
                    string symbol = worksheet.Cells[row, col].Text?.Trim();
                    if (string.IsNullOrEmpty(symbol))
                        break;
                    if (symbols == null || symbols.Count == 0 || symbols.Contains(symbol))
                        add(edc, date.Value, symbol);
                }
            }
            return finish(edc);
        }

        private static EdgeEvent add(EventDateCollection edc, DateTime date, string symbol)
        {
            EventDate ed = edc[date.Date];
            if (ed == null)
            {
                ed = new EventDate(date.Date);
                edc.Add(ed);
            }
            var ev = new EdgeEvent(ed, symbol);
            ed.Add(ev);
            return ev;
        }

        private static EventDateCollection finish(EventDateCollection edc)
        {
            if (edc.Count == 0)
                return null;
            edc.SortByDate(SortDirection.Ascending);
            return edc;
        }
    }
}
