using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using JalveVel.Core;
using JalveVel.Edge;
using Serilog;
using SpreadsheetGear;
using SpreadsheetGear.Charts;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using HtmlNode = HtmlAgilityPack.HtmlNode;
using SortKey = SpreadsheetGear.SortKey;
using SortOrder = SpreadsheetGear.SortOrder;

namespace JalveVel.Reports
{
    /// <summary>
    /// What the warehouse and options reports share: the PELRATRA warehouse export (an HTML table,
    /// one row a symbol ("Symb"), the first row the field names) read into a workbook or a table,
    /// its archive, and the column, formula-row, date-row and sort-column parts of their sheets.
    /// </summary>
    public partial class ExcelReportsHelper
    {
        /// <summary>
        /// The series of the chart named name; null when it has none.
        /// </summary>
        public static ISeries getSeriesByName(IChart chart, string name)
        {
            ISeriesCollection series = chart.SeriesCollection;
            for (int i = 0; i < series.Count; i++)
            {
                if (string.Equals(series[i].Name, name, StringComparison.OrdinalIgnoreCase))
                    return series[i];
            }
            return null;
        }

        /// <summary>
        /// The data cells (within ER_DATA) of the column whose header cell (ER_HEADER_ROW) reads
        /// header; null when no header reads so.
        /// </summary>
        public static IRange GetColDataRange(IWorksheet worksheet, string header)
        {
            IRange headerRow = GetWorksheetHeaderRowRange(worksheet);
            IRange data = GetDataFillRange(worksheet);
            if (headerRow == null || data == null)
                return null;
            foreach (IRange cell in headerRow.EntireRow.Intersect(data.EntireColumn))
            {
                if (string.Equals(cell.Text?.Trim(), header, StringComparison.OrdinalIgnoreCase))
                    return cell.EntireColumn.Intersect(data);
            }
            return null;
        }

        /// <summary>
        /// The cells of the formula row (ER_FORMULA_ROW): each names the bar value its column is
        /// filled with ("Close", "Volume" and so on).
        /// </summary>
        public static List<IRange> GetFormulaCells(IWorksheet worksheet)
        {
            return cellsOf(GetFirstRangeWithNamePrefix(worksheet, "ER_FORMULA_ROW"));
        }

        /// <summary>
        /// The cells of the date row (ER_DATE_ROW): each holds the date its column reflects.
        /// </summary>
        public static List<IRange> GetDateCells(IWorksheet worksheet)
        {
            return cellsOf(GetWorksheetDateRowRange(worksheet));
        }

        private static List<IRange> cellsOf(IRange range)
        {
            List<IRange> cells = new List<IRange>();
            if (range != null)
            {
                foreach (IRange cell in range)
                    cells.Add(cell);
            }
            return cells;
        }

        /// <summary>
        /// Sorts the rows of ER_DATA by the column whose header cell is named ER_SORT_FORWARD
        /// (ascending) or ER_SORT_REVERSE (descending); a sheet naming neither is left as it is.
        /// </summary>
        public static void SortBySortCols(IWorksheet worksheet)
        {
            IRange data = GetDataFillRange(worksheet);
            if (data == null)
                return;
            List<SortKey> keys = new List<SortKey>();
            foreach (var (name, order) in new[] { ("ER_SORT_FORWARD", SortOrder.Ascending), ("ER_SORT_REVERSE", SortOrder.Descending) })
            {
                IRange sortCell = TryGetNamedRange(worksheet, name);
                if (sortCell != null && sortCell.Column >= data.Column && sortCell.Column < data.Column + data.ColumnCount)
                    keys.Add(new SortKey(sortCell.Column - data.Column, order, SortDataOption.Normal));
            }
            if (keys.Count > 0)
                data.Sort(SortOrientation.Rows, false, keys.ToArray());
        }

        /// <summary>
        /// The first sheet of a warehouse workbook as a table: the first row gives the column
        /// names, each row under it one row (numbers as double, dates as the text they show, the
        /// rest as text); blank rows end it.
        /// </summary>
        public static DataTable GetDataTableFromFile(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook(filename);
            try
            {
                IWorksheet worksheet = workbook.Worksheets[0];
                IRange used = worksheet.UsedRange;
                DataTable table = new DataTable(Path.GetFileNameWithoutExtension(filename));
                List<int> columns = new List<int>();
                int lastCol = used.Column + used.ColumnCount - 1;
                for (int c = used.Column; c <= lastCol; c++)
                {
                    string name = worksheet.Cells[used.Row, c].Text?.Trim();
                    if (string.IsNullOrEmpty(name) || table.Columns.Contains(name))
                        continue;
                    table.Columns.Add(name, typeof(object));
                    columns.Add(c);
                }
                int lastRow = used.Row + used.RowCount - 1;
                for (int r = used.Row + 1; r <= lastRow; r++)
                {
                    DataRow row = table.NewRow();
                    bool any = false;
                    for (int i = 0; i < columns.Count; i++)
                    {
                        IRange cell = worksheet.Cells[r, columns[i]];
                        // A date cell holds its serial number: it is read as the date it shows.
                        object value = cell.Value is double && cell.NumberFormatType is NumberFormatType.Date or NumberFormatType.DateTime ? cell.Text : cell.Value;
                        if (value is string text && text.Length == 0)
                            value = null;
                        row[i] = value ?? DBNull.Value;
                        any |= value != null;
                    }
                    if (!any)
                        break;
                    table.Rows.Add(row);
                }
                return table;
            }
            finally
            {
                workbook.Close();
            }
        }

        /// <summary>
        /// Reads the warehouse HTML export into a new workbook: the first table of the page, its
        /// first row the field names; cells that read as numbers (thousands separators allowed)
        /// become numbers, the rest stay text.
        /// </summary>
        public static IWorkbook ConvertWarehouseHtmlToWorkbook(string warehouseHtmlFilename)
        {
            HtmlDocument html = new HtmlDocument();
            html.Load(warehouseHtmlFilename);
            HtmlNode table = html.DocumentNode.SelectSingleNode("//table");
            if (table == null)
                throw new InvalidDataException("No table in the warehouse file " + warehouseHtmlFilename);

            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet worksheet = workbook.Worksheets[0];
            worksheet.Name = "Values";
            int r = 0, columns = 0;
            foreach (HtmlNode tr in table.SelectNodes(".//tr") ?? Enumerable.Empty<HtmlNode>())
            {
                var cells = tr.SelectNodes("./th|./td");
                if (cells == null)
                    continue;
                columns = Math.Max(columns, cells.Count);
                for (int c = 0; c < cells.Count; c++)
                {
                    string text = WebUtility.HtmlDecode(cells[c].InnerText).Trim();
                    if (r > 0 && double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double number))
                        worksheet.Cells[r, c].Value = number;
                    else
                        worksheet.Cells[r, c].Value = text;
                }
                r++;
            }
            // The parts the warehouse tasks look up: the field names, the rows, the "Symb" column.
            if (columns > 0)
            {
                worksheet.Names.Add("ER_HEADER_ROW", "=" + worksheet.Cells[0, 0, 0, columns - 1].GetAddress(true, true, ReferenceStyle.A1, true, null));
                if (r > 1)
                    worksheet.Names.Add("ER_DATA", "=" + worksheet.Cells[1, 0, r - 1, columns - 1].GetAddress(true, true, ReferenceStyle.A1, true, null));
                for (int c = 0; c < columns; c++)
                {
                    if (worksheet.Cells[0, c].Text == "Symb")
                    {
                        worksheet.Names.Add("ER_SYMBOL_COL", "=" + worksheet.Cells[0, c].EntireColumn.GetAddress(true, true, ReferenceStyle.A1, true, null));
                        break;
                    }
                }
            }
            Log.Information("Warehouse {Filename}: {Rows} rows read", warehouseHtmlFilename, Math.Max(0, r - 1));
            return workbook;
        }

        /// <summary>
        /// The date the warehouse was taken: the most frequent "Last Date" of its rows (US-format
        /// M/d/yyyy, as PELRATRA exports it); DateTime.MinValue when none reads as a date.
        /// </summary>
        public static DateTime GetWarehouseLastDate(IWorkbook warehouseWorkbook)
        {
            IWorksheet worksheet = warehouseWorkbook.Worksheets[0];
            IRange used = worksheet.UsedRange;
            int col = -1;
            for (int c = used.Column; c < used.Column + used.ColumnCount; c++)
            {
                if (string.Equals(worksheet.Cells[used.Row, c].Text?.Trim(), "Last Date", StringComparison.OrdinalIgnoreCase))
                {
                    col = c;
                    break;
                }
            }
            if (col < 0)
                return DateTime.MinValue;
            Dictionary<DateTime, int> counts = new Dictionary<DateTime, int>();
            for (int r = used.Row + 1; r < used.Row + used.RowCount; r++)
            {
                DateTime? date = GetCellDate(worksheet.Cells[r, col]);
                if (date == null && DateTime.TryParse(worksheet.Cells[r, col].Text, CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.None, out DateTime parsed))
                    date = parsed;
                if (date == null)
                    continue;
                counts.TryGetValue(date.Value.Date, out int n);
                counts[date.Value.Date] = n + 1;
            }
            return counts.Count == 0 ? DateTime.MinValue : counts.OrderByDescending(kv => kv.Value).First().Key;
        }

        /// <summary>
        /// Keeps a copy of a converted warehouse in the warehouse archive (the "Warehouse Archive"
        /// folder of the user's reports), named for its date: "Warehouse yyyy-MM-dd.xlsx". A later
        /// warehouse of the same day replaces it. Returns the archive file.
        /// </summary>
        public static string SaveWarehouseArchive(IWorkbook warehouseWorkbook)
        {
            DateTime lastDate = GetWarehouseLastDate(warehouseWorkbook);
            if (lastDate == DateTime.MinValue)
                lastDate = DateTime.Now.Date;
            string folder = Path.Combine(PathResolver.UserReportsDir, "Warehouse Archive");
            Directory.CreateDirectory(folder);
            string filename = Path.Combine(folder, "Warehouse " + lastDate.ToString("yyyy-MM-dd") + ".xlsx");
            warehouseWorkbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            return filename;
        }

        /// <summary>
        /// The symbols of a warehouse sheet: its "Symb" column, named by its "Name" column when it
        /// has one; each symbol once.
        /// </summary>
        public static List<SymbolInfo> GetSymbolInfosFromWorksheet(IWorksheet worksheet)
        {
            IRange used = worksheet.UsedRange;
            int symbolCol = -1, nameCol = -1;
            for (int c = used.Column; c < used.Column + used.ColumnCount; c++)
            {
                string header = worksheet.Cells[used.Row, c].Text?.Trim();
                if (symbolCol < 0 && string.Equals(header, "Symb", StringComparison.OrdinalIgnoreCase))
                    symbolCol = c;
                else if (nameCol < 0 && string.Equals(header, "Name", StringComparison.OrdinalIgnoreCase))
                    nameCol = c;
            }
            List<SymbolInfo> symbols = new List<SymbolInfo>();
            if (symbolCol < 0)
                return symbols;
            HashSet<string> added = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int r = used.Row + 1; r < used.Row + used.RowCount; r++)
            {
                string symbol = worksheet.Cells[r, symbolCol].Text?.Trim();
                if (string.IsNullOrEmpty(symbol) || !added.Add(symbol))
                    continue;
                symbols.Add(new SymbolInfo(symbol, nameCol < 0 ? symbol : worksheet.Cells[r, nameCol].Text?.Trim()));
            }
            return symbols;
        }
    }
}
