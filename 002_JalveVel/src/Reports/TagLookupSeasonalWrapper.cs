/*
 * Reads tag values by date from the system seasonal tag lookup workbook. Its first sheet has a
 * named header row, a Date column and one column per tag. The constructor finds the header row,
 * the data rows and the date column. The dates property then builds, once, the list of numeric
 * dates with their sheet rows, which NextDate and GetTag both use. The two date lists are static,
 * so whichever instance touches them first fills them, and every later instance reuses them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SpreadsheetGear;

namespace JalveVel.Reports {
    public class TagLookupSeasonalWrapper {
        private IWorkbook workbook;
        private IWorksheet worksheet;
        private IRange headerRowRange;
        private int firstDataRow = 1;
        private int lastDataRow;
        private int dateCol;
        private IRange dateDataRange;
        private IRange dateHeaderRange;
        private static List<DateTime> _dates;
        private static List<int> _dateRows;
        private SpreadsheetGear.Advanced.Cells.IValues values;

        public TagLookupSeasonalWrapper() {
            workbook = Factory.GetWorkbook(Core.PathResolver.SystemTagLookupSeasonalFilename);
            worksheet = workbook.Worksheets[0];
            values = (SpreadsheetGear.Advanced.Cells.IValues)worksheet;
            headerRowRange = ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_HEADER_ROW");
            // firstDataRow is the row after the header; lastDataRow takes UsedRange.RowCount - 1
            // as the last row index.
            firstDataRow = headerRowRange.Row + 1;
            lastDataRow = worksheet.UsedRange.RowCount - 1;
            dateHeaderRange = headerRowRange.Find("Date", null, FindLookIn.Values, LookAt.Whole,
                           SearchOrder.ByColumns, SearchDirection.Next, false);
            // Offsets are relative to the Date header cell; with the header at row 0 and
            // lastDataRow 99, the range covers offsets 1 to 99, which are sheet rows 1 to 99.
            dateDataRange = dateHeaderRange[1, 0,
                        1 + lastDataRow - firstDataRow, 0];
            dateCol = dateHeaderRange.Column;
        }

        /// <summary>
        /// Only numeric date cells are added; the sheet row of each is kept at the same position
        /// in _dateRows.
        /// </summary>
        private List<DateTime> dates {
            get {
                if (_dates == null) {
                    _dates = new List<DateTime>();
                    _dateRows = new List<int>();
                    for (int rowIx = firstDataRow; rowIx <= lastDataRow; rowIx++) {
                        // Non-numeric cells are skipped, so a date's list position and its sheet
                        // row can differ.
                        if (values[rowIx, dateCol].Type == SpreadsheetGear.Advanced.Cells.ValueType.Number) {
                            // The serial number is converted with the workbook's own date system.
                            DateTime myDate = workbook.NumberToDateTime(System.Convert.ToDouble(values[rowIx, dateCol].Number));
                            _dates.Add(myDate);
                            _dateRows.Add(rowIx);
                        }
                    }
                }
                return _dates;
            }
        }

        /// <summary>
        /// Gives the first later date in sheet order, which is the nearest later date only when the
        /// sheet's dates ascend.
        /// </summary>
        public DateTime? NextDate(DateTime date) {
            // Returns null when no date is later than the given one.
            return dates.Where(d => d > date).Cast<DateTime?>().FirstOrDefault();
        }

        public string GetTag(DateTime date, string tagName) {
            string result = null;
            // Matches the DateTime exactly, time of day included.
            int foundIx = dates.FindIndex(x => x == date);
            if (foundIx != -1) {
                // The tag header is matched against the whole cell, ignoring case.
                IRange colToFind = headerRowRange.Find(tagName, null, FindLookIn.Values, LookAt.Whole,
                                                         SearchOrder.ByColumns, SearchDirection.Next, false);
                if (colToFind != null) {
                    // The found position is mapped back to a sheet row through the stored row
                    // list.
                    SpreadsheetGear.Advanced.Cells.IValue myValue = values[_dateRows[foundIx], colToFind.Column];
                    // Empty cells, and any type other than number, logical or text, give null.
                    // Numbers and logicals are formatted by Convert.ToString using the current
                    // culture.
                    if (myValue.Type == SpreadsheetGear.Advanced.Cells.ValueType.Empty) {
                        result = null;
                    }
                    else if (myValue.Type == SpreadsheetGear.Advanced.Cells.ValueType.Number) {
                        result = Convert.ToString(myValue.Number);
                    }
                    else if (myValue.Type == SpreadsheetGear.Advanced.Cells.ValueType.Logical) {
                        result = Convert.ToString(myValue.Logical);
                    }
                    else if (myValue.Type == SpreadsheetGear.Advanced.Cells.ValueType.Text) {
                        result = myValue.Text;
                    }
                }
            }
            return result;
        }
    }
}
