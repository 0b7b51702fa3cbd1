using System;
using System.Collections.Generic;
using JalveVel.Reports;
using SpreadsheetGear;

namespace JalveVel.Edge.DataProviders
{
    /// <summary>
    /// Reads closes from a report workbook's sheet laid out as the reports write them: one row a
    /// symbol (the symbol column), one column a date (the date row, from the column named
    /// ER_DATE_START_COL on), each cell the symbol's close on that date. Each close gives a bar
    /// whose open, high, low and close are that close.
    /// </summary>
    public class ExcelSymbolLookupPriceDataProvider : PriceDataProvider
    {
        public ExcelSymbolLookupPriceDataProvider()
        {
            Name = "Excel Symbol Lookup";
            Description = "Closes from a workbook sheet";
            SheetName = "Values";
        }

        public string Filename { get; set; }
        public string SheetName { get; set; }

        public override bool IsSelectable()
        {
            return !string.IsNullOrEmpty(Filename) && System.IO.File.Exists(Filename);
        }

        // Walks the sheet: the action gets each symbol row's symbol and its (date, close) cells.
        void readSheet(Action<string, List<KeyValuePair<DateTime, double>>> action)
        {
            if (!IsSelectable())
                return;
            IWorkbook workbook = Factory.GetWorkbook(Filename);
            IWorksheet sheet = workbook.Worksheets[SheetName];
            if (sheet == null)
                return;
            IRange symbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(sheet);
            IRange dateRow = ExcelReportsHelper.GetWorksheetDateRowRange(sheet);
            IRange firstDateCol = ExcelReportsHelper.GetFirstRangeWithNamePrefix(sheet, "ER_DATE_START_COL");
            if (symbolCol == null || dateRow == null || firstDateCol == null)
                return;

            IRange used = sheet.UsedRange;
            int lastRow = used.Row + used.RowCount - 1;
            int lastCol = used.Column + used.ColumnCount - 1;
            List<KeyValuePair<int, DateTime>> dateColumns = new List<KeyValuePair<int, DateTime>>();
            for (int c = firstDateCol.Column; c <= lastCol; c++)
            {
                if (sheet.Cells[dateRow.Row, c].Value is double d)
                    dateColumns.Add(new KeyValuePair<int, DateTime>(c, workbook.NumberToDateTime(d)));
            }

            for (int r = dateRow.Row + 1; r <= lastRow; r++)
            {
                string symbol = sheet.Cells[r, symbolCol.Column].Text?.Trim();
                if (string.IsNullOrEmpty(symbol))
                    continue;
                List<KeyValuePair<DateTime, double>> closes = new List<KeyValuePair<DateTime, double>>();
                foreach (KeyValuePair<int, DateTime> dc in dateColumns)
                {
                    if (sheet.Cells[r, dc.Key].Value is double close)
                        closes.Add(new KeyValuePair<DateTime, double>(dc.Value, close));
                }
                action(symbol, closes);
            }
        }

        protected override PriceDataCollection ReadPrices(string symbol, DateTime from, DateTime to)
        {
            PriceDataCollection result = new PriceDataCollection();
            readSheet((s, closes) =>
            {
                if (!string.Equals(s, symbol?.Trim(), StringComparison.OrdinalIgnoreCase) || result.Count > 0)
                    return;
                foreach (KeyValuePair<DateTime, double> c in closes)
                    result.Add(new PriceData { Date = c.Key, Open = c.Value, High = c.Value, Low = c.Value, Close = c.Value });
                result.Name = s;
            });
            return result;
        }

        public override List<SymbolInfo> GetAllSymbols()
        {
            List<SymbolInfo> result = new List<SymbolInfo>();
            readSheet((s, closes) => result.Add(new SymbolInfo(s, s)));
            return result;
        }
    }
}
