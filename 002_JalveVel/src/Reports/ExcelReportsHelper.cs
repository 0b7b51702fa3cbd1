using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalveVel.Controls;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using Serilog;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;

namespace JalveVel.Reports
{
    /// <summary>
    /// What the report tasks, behaviours and viewers share about template and report workbooks:
    /// the ER_ names that mark their parts (data block, symbol column, date row, header row,
    /// settings), reading cells, clearing data and saving reports.
    /// </summary>
    public partial class ExcelReportsHelper
    {
        /// <summary>
        /// The workbook name whose comment (or, failing that, whose cell) holds the template type.
        /// </summary>
        public const string TemplateTypeName = "ER_TEMPLATE_TYPE";

        private const string TemplateInfoSheetName = "Template Info";

        /// <summary>
        /// The type of a template or report workbook; Unknown when the workbook names none or one
        /// this program does not know.
        /// </summary>
        public static EdgeXcelTemplateType GetTemplateType(IWorkbook workbook)
        {
            IName name = workbook?.Names[TemplateTypeName];
            if (name == null)
                return EdgeXcelTemplateType.Unknown;
            string text = name.Comment;
            if (string.IsNullOrWhiteSpace(text))
            {
                text = name.RefersToRange?.Text;
            }
            return Enum.TryParse(text?.Trim(), true, out EdgeXcelTemplateType type) ? type : EdgeXcelTemplateType.Unknown;
        }

        /// <summary>
        /// Opens a template from its file into a workbook of its own that does not write back to
        /// the file: changes made to it go nowhere until it is saved under another name.
        /// </summary>
        public static IWorkbook GetReadOnlyWorkbook(string filename)
        {
            var workbook = OpenTemplateViaStream(filename);
            workbook.FullName = filename;
            return workbook;
        }

        /// <summary>
        /// Opens a template through a copy of its bytes, so the file is neither locked nor changed.
        /// </summary>
        public static IWorkbook OpenTemplateViaStream(string filename)
        {
            using (var stream = new MemoryStream(File.ReadAllBytes(filename)))
            {
                return Factory.GetWorkbookSet().Workbooks.OpenFromStream(stream);
            }
        }

        /// <summary>
        /// Copies the settings (the values of the ER_SETTING_ names) the user made in the shown
        /// template into the template the task will run on.
        /// </summary>
        public static void CopySettings(IWorkbook source, IWorkbook destination)
        {
            foreach (IName name in source.Names)
            {
                if (!ExtractAfterExclamation(name.Name).StartsWith("ER_SETTING_", StringComparison.OrdinalIgnoreCase))
                    continue;
                IRange from = name.RefersToRange;
                IRange to = destination.Names[name.Name]?.RefersToRange;
                if (from == null || to == null)
                    continue;
                for (int r = 0; r < Math.Min(from.RowCount, to.RowCount); r++)
                {
                    for (int c = 0; c < Math.Min(from.ColumnCount, to.ColumnCount); c++)
                    {
                        IRange cell = from[r, c];
                        if (!string.IsNullOrEmpty(cell.Formula) && cell.Formula.StartsWith("="))
                            to[r, c].Formula = cell.Formula;
                        else
                            to[r, c].Value = cell.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the "Template Info" sheet, which only the template needs, from a report.
        /// </summary>
        public static void RemoveTemplateInfoSheet(IWorkbook workbook)
        {
            IWorksheet info = workbook.Worksheets[TemplateInfoSheetName];
            if (info != null && workbook.Worksheets.Count > 1)
            {
                info.Delete();
            }
        }

        /// <summary>
        /// Saves a report into the user's reports folder, under a name made of the template's name
        /// and the time, and returns the file name.
        /// </summary>
        public static string SaveExcelReport(IWorkbook workbook)
        {
            return SaveExcelReport(workbook, Path.GetFileNameWithoutExtension(workbook.Name));
        }

        public static string SaveExcelReport(IWorkbook workbook, string baseName)
        {
            return SaveExcelReport(workbook, baseName, PathResolver.UserReportsDir);
        }

        public static string SaveExcelReport(IWorkbook workbook, string baseName, string folder)
        {
            Directory.CreateDirectory(folder);
            string filename = GenerateReportFilename(workbook, baseName, folder);
            workbook.SaveAs(filename, FileFormat.XLSX);
            Log.Information("Report saved to {Filename}", filename);
            return filename;
        }

        /// <summary>
        /// A new report file name in folder: "baseName yyyy-MM-dd HHmmss.xlsx", with " (2)" and so
        /// on added when that name is taken.
        /// </summary>
        public static string GenerateReportFilename(IWorkbook workbook, string baseName, string folder)
        {
            if (string.IsNullOrWhiteSpace(baseName))
                baseName = "Report";
            string stem = FileHelpers.SanitizeFilename(baseName + " " + DateTime.Now.ToString("yyyy-MM-dd HHmmss"), '_');
            string filename = Path.Combine(folder, stem + ".xlsx");
            for (int n = 2; File.Exists(filename); n++)
            {
                filename = Path.Combine(folder, $"{stem} ({n}).xlsx");
            }
            return filename;
        }

        /// <summary>
        /// A new folder under the user's reports folder for the reports of one run, named subfolder
        /// and the time; returns its path.
        /// </summary>
        public static string CreateUniqueReportsSubfolder(string subfolder)
        {
            string name = FileHelpers.GetUniqueFolderName(PathResolver.UserReportsDir, FileHelpers.SanitizeFilename(subfolder + " " + DateTime.Now.ToString("yyyy-MM-dd HHmmss"), '_'));
            string path = Path.Combine(PathResolver.UserReportsDir, name);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// The part of a name after the sheet: "'Sheet 1'!ER_DATA" gives "ER_DATA".
        /// </summary>
        public static string ExtractAfterExclamation(string name)
        {
            if (name == null)
                return null;
            int i = name.LastIndexOf('!');
            return i < 0 ? name : name.Substring(i + 1);
        }

        /// <summary>
        /// The name defined for the worksheet: the sheet's own name first, else a workbook name
        /// that refers to this sheet; null when neither.
        /// </summary>
        public static IName GetDefinedName(IWorksheet worksheet, string name)
        {
            if (worksheet == null)
                return null;
            IName defined = worksheet.Names[name];
            if (defined != null)
                return defined;
            defined = worksheet.Workbook.Names[name];
            IRange range = defined?.RefersToRange;
            if (range != null && range.Worksheet != null && range.Worksheet.Name == worksheet.Name)
                return defined;
            return null;
        }

        /// <summary>
        /// The range a name of the worksheet refers to, or null.
        /// </summary>
        public static IRange TryGetNamedRange(IWorksheet worksheet, string name)
        {
            return GetDefinedName(worksheet, name)?.RefersToRange;
        }

        public static bool TryGetWorksheetRange(IWorksheet worksheet, string name, out IRange range)
        {
            range = TryGetNamedRange(worksheet, name);
            return range != null;
        }

        public static bool TryGetWorksheet(IWorkbook workbook, string sheetName, ref IWorksheet worksheet)
        {
            IWorksheet found = workbook?.Worksheets[sheetName];
            if (found == null)
                return false;
            worksheet = found;
            return true;
        }

        /// <summary>
        /// The ranges of the worksheet whose names start with prefix ("ER_DATA" finds "ER_DATA",
        /// "ER_DATA_1" ...), in name order.
        /// </summary>
        public static List<IRange> GetRangesWithNamePrefix(IWorksheet worksheet, string prefix)
        {
            return namedRanges(worksheet, prefix).Values.ToList();
        }

        private static SortedDictionary<string, IRange> namedRanges(IWorksheet worksheet, string prefix)
        {
            var found = new SortedDictionary<string, IRange>(StringComparer.OrdinalIgnoreCase);
            foreach (IName name in worksheet.Names.Concat(worksheet.Workbook.Names))
            {
                string shortName = ExtractAfterExclamation(name.Name);
                if (!shortName.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) || found.ContainsKey(shortName))
                    continue;
                IRange range = name.RefersToRange;
                if (range != null && range.Worksheet != null && range.Worksheet.Name == worksheet.Name)
                    found.Add(shortName, range);
            }
            return found;
        }

        public static IRange GetFirstRangeWithNamePrefix(IWorksheet worksheet, string prefix)
        {
            return worksheet == null ? null : GetRangesWithNamePrefix(worksheet, prefix).FirstOrDefault();
        }

        /// <summary>
        /// The range of the worksheet named baseName or baseName_N; a task that rebuilds a part
        /// names it anew with the next number ("ER_DATA_1", "ER_DATA_2"), so the highest number
        /// wins.
        /// </summary>
        private static IRange GetNumberedNamedRange(IWorksheet worksheet, string baseName)
        {
            IRange best = null;
            int bestNumber = -1;
            foreach (var pair in namedRanges(worksheet, baseName))
            {
                string name = pair.Key;
                IRange range = pair.Value;
                int number = 0;
                if (name.Length > baseName.Length && !(name[baseName.Length] == '_' && int.TryParse(name.Substring(baseName.Length + 1), out number)))
                    continue;
                if (number > bestNumber)
                {
                    best = range;
                    bestNumber = number;
                }
            }
            return best ?? TryGetNamedRange(worksheet, baseName);
        }

        /// <summary>
        /// The block the report fills: "ER_DATA".
        /// </summary>
        public static IRange GetDataFillRange(IWorksheet worksheet)
        {
            return GetNumberedNamedRange(worksheet, "ER_DATA");
        }

        /// <summary>
        /// The first worksheet row the report fills.
        /// </summary>
        public static int GetDataFillStartRow(IWorksheet worksheet)
        {
            return GetDataFillRange(worksheet).Row;
        }

        /// <summary>
        /// The data block of the worksheet; the same as the fill range.
        /// </summary>
        public static IRange GetWorksheetDataRange(IWorksheet worksheet)
        {
            return GetDataFillRange(worksheet);
        }

        public static IRange GetWorksheetSymbolColRange(IWorksheet worksheet)
        {
            return GetNumberedNamedRange(worksheet, "ER_SYMBOL_COL");
        }

        public static IRange GetWorksheetDateRowRange(IWorksheet worksheet)
        {
            return GetNumberedNamedRange(worksheet, "ER_DATE_ROW");
        }

        public static IRange GetWorksheetDateColRange(IWorksheet worksheet)
        {
            return TryGetNamedRange(worksheet, "ER_DATE_COL");
        }

        public static IRange GetWorksheetHeaderRowRange(IWorksheet worksheet)
        {
            return TryGetNamedRange(worksheet, "ER_HEADER_ROW");
        }

        /// <summary>
        /// The header cells over the data block.
        /// </summary>
        public static IRange GetHeaderRange(IWorksheet worksheet)
        {
            IRange header = GetWorksheetHeaderRowRange(worksheet);
            IRange data = GetDataFillRange(worksheet);
            if (header == null || data == null)
                return header;
            return header.EntireRow.Intersect(data.EntireColumn) ?? header;
        }

        /// <summary>
        /// Empties the cells and keeps their formats.
        /// </summary>
        public static void ClearValues(IRange range)
        {
            range?.ClearContents();
        }

        /// <summary>
        /// The cell of the row under the header cell whose text is header.
        /// </summary>
        public static IRange GetCell(IWorksheet worksheet, IRange rowRange, string header)
        {
            IRange headerRow = GetWorksheetHeaderRowRange(worksheet);
            IRange headerCells = headerRow.EntireRow.Intersect(worksheet.UsedRange);
            foreach (IRange cell in headerCells)
            {
                if (string.Equals(cell.Text?.Trim(), header, StringComparison.OrdinalIgnoreCase))
                    return worksheet.Cells[rowRange.Row, cell.Column];
            }
            return null;
        }

        /// <summary>
        /// The date in a cell (a serial date or a date text), or null when it holds none.
        /// </summary>
        public static DateTime? GetCellDate(IRange cell)
        {
            object value = cell?.Value;
            switch (value)
            {
                case null:
                    return null;
                case DateTime date:
                    return date;
                case double number:
                    return cell.Worksheet.Workbook.NumberToDateTime(number);
                default:
                    return DateTime.TryParse(Convert.ToString(value), out var parsed) ? parsed : null;
            }
        }

        /// <summary>
        /// The period unit in a cell: its first letter D, W, M or Y; null otherwise.
        /// </summary>
        public static DWMY? GetCellDWMY(IRange cell)
        {
            string text = cell?.Text?.Trim();
            if (string.IsNullOrEmpty(text))
                return null;
            switch (char.ToUpperInvariant(text[0]))
            {
                case 'D': return DWMY.Day;
                case 'W': return DWMY.Week;
                case 'M': return DWMY.Month;
                case 'Y': return DWMY.Year;
                default: return null;
            }
        }

        /// <summary>
        /// Runs formula on the bars of each symbol (loaded by dataManager over its own span, which
        /// may start before dates to prime the formula) and makes one event a symbol for each bar
        /// on one of dates, holding the formula's first output under the formula's name and every
        /// named output under its name. A selector, when given, then keeps its pick of each date;
        /// without one, a script with an event output (as the scan takes it, ChartScriptSelector)
        /// gives the bars where that output is true, and so does its first output when valuesAreEvents
        /// is set. Null when no symbol gives an event.
        /// </summary>
        public static EventDateCollection GetEvents(HashSet<string> symbols, FormulaBase formula, EventSelector selector, DataManagerBase dataManager, SimulationDateCollection dates, SimulationDateCollection loadDates, bool valuesAreEvents = false)
        {
            if (symbols == null || formula == null)
                return null;
            var edc = new EventDateCollection();
            foreach (string symbol in symbols)
            {
                IDataProvider data = dataManager.GetData(symbol);
                if (data == null || data.Count == 0)
                    continue;
                double[] barDates = data["DATE"];
                List<FormulaData> outputs = formula.Execute(data).Outputs.Where(o => !(o is null)).ToList();
                if (outputs.Count == 0)
                    continue;
                FormulaData events = selector == null ? Edge.Selectors.ChartScriptSelector.EventOutput(outputs) ?? (valuesAreEvents ? outputs[0] : null) : null;
                for (int i = 0; i < data.Count; i++)
                {
                    DateTime date = DateTime.FromOADate(barDates[i]).Date;
                    if ((dates != null && !dates.Contains(date)) || (!(events is null) && !(events[i] > 0)))
                        continue;
                    EventDate ed = edc[date];
                    if (ed == null)
                    {
                        ed = new EventDate(date);
                        edc.Add(ed);
                    }
                    var ev = new EdgeEvent(ed, symbol);
                    ev[formula.FormulaName] = outputs[0][i];
                    foreach (FormulaData output in outputs)
                    {
                        if (!string.IsNullOrEmpty(output.Name) && ev[output.Name] == null)
                            ev[output.Name] = output[i];
                    }
                    ed.Add(ev);
                }
            }
            if (selector != null)
            {
                foreach (EventDate ed in edc)
                    selector.SelectEvents(ed, dataManager);
                for (int i = edc.Count - 1; i >= 0; i--)
                {
                    if (edc[i].Count == 0)
                        edc.RemoveAt(i);
                }
            }
            edc.SortByDate(SortDirection.Ascending);
            return edc.Count == 0 ? null : edc;
        }
        /// <summary>
        /// The first column of the dated part of the worksheet: the cell named "ER_DATE_START_COL".
        /// </summary>
        public static IRange GetWorksheetDateStartCol(IWorksheet worksheet)
        {
            return GetFirstRangeWithNamePrefix(worksheet, "ER_DATE_START_COL");
        }

        public static IRange GetWorksheetDescriptionColRange(IWorksheet worksheet)
        {
            return TryGetNamedRange(worksheet, "ER_DESCRIPTION_COL");
        }

        /// <summary>
        /// The bars of history the template's scripts need before the first reported date
        /// (ER_SETTING_MAXLOOKBACK of the sheet or the workbook); 0 when it sets none.
        /// </summary>
        public static int GetMaxLookbackBars(IWorksheet worksheet)
        {
            return getIntSetting(worksheet, "ER_SETTING_MAXLOOKBACK");
        }

        /// <summary>
        /// The bars after the report date the template looks at (ER_SETTING_FUTUREBARS); 0 when it
        /// sets none.
        /// </summary>
        public static int GetFutureBars(IWorksheet worksheet)
        {
            return getIntSetting(worksheet, "ER_SETTING_FUTUREBARS");
        }

        private static int getIntSetting(IWorksheet worksheet, string name)
        {
            IRange range = TryGetNamedRange(worksheet, name) ?? worksheet?.Workbook.Names[name]?.RefersToRange;
            object value = range?[0, 0].Value;
            if (value is double number)
                return (int)number;
            return int.TryParse(Convert.ToString(value), out int parsed) ? parsed : 0;
        }

        /// <summary>
        /// The cell holding the ranking script of a rotation or relative strength template
        /// ("ER_SETTING_RANK_FUNCTION").
        /// </summary>
        public static IRange GetRankingFunctionRange(IWorksheet worksheet)
        {
            return TryGetNamedRange(worksheet, "ER_SETTING_RANK_FUNCTION") ?? worksheet?.Workbook.Names["ER_SETTING_RANK_FUNCTION"]?.RefersToRange;
        }

        /// <summary>
        /// The rows of the worksheet's table as text: one column a header cell (the header row, or
        /// the row over the symbol column), one row a used row under it.
        /// </summary>
        public static System.Data.DataTable GetDataTableFromWorksheet(IWorksheet worksheet)
        {
            var table = new System.Data.DataTable(worksheet.Name);
            IRange header = GetWorksheetHeaderRowRange(worksheet);
            IRange symbolCol = GetWorksheetSymbolColRange(worksheet);
            int headerRow = header != null ? header.Row : symbolCol.Row - 1;
            IRange used = worksheet.UsedRange;
            int firstCol = used.Column;
            int lastCol = used.Column + used.ColumnCount - 1;
            int lastRow = used.Row + used.RowCount - 1;
            var columns = new List<int>();
            for (int c = firstCol; c <= lastCol; c++)
            {
                string name = worksheet.Cells[headerRow, c].Text?.Trim();
                if (string.IsNullOrEmpty(name) || table.Columns.Contains(name))
                    continue;
                table.Columns.Add(name, typeof(string));
                columns.Add(c);
            }
            for (int r = headerRow + 1; r <= lastRow; r++)
            {
                System.Data.DataRow row = table.NewRow();
                bool any = false;
                for (int i = 0; i < columns.Count; i++)
                {
                    string text = worksheet.Cells[r, columns[i]].Text;
                    row[i] = text;
                    any |= !string.IsNullOrEmpty(text);
                }
                if (any)
                    table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// The column of each date in the worksheet's date row, from ER_DATE_START_COL to the first
        /// cell that holds no date.
        /// </summary>
        public static Dictionary<DateTime, int> GetDateColLookup(IWorksheet worksheet)
        {
            var lookup = new Dictionary<DateTime, int>();
            IRange dateRow = GetWorksheetDateRowRange(worksheet);
            IRange startCol = GetWorksheetDateStartCol(worksheet);
            if (dateRow == null || startCol == null)
                return lookup;
            int lastCol = worksheet.UsedRange.Column + worksheet.UsedRange.ColumnCount - 1;
            for (int c = startCol.Column; c <= lastCol; c++)
            {
                DateTime? date = GetCellDate(worksheet.Cells[dateRow.Row, c]);
                if (date == null)
                    break;
                lookup[date.Value.Date] = c;
            }
            return lookup;
        }
        /// <summary>
        /// The cell of the template's name among its settings ("ER_SETTING_TEMPLATE_NAME").
        /// </summary>
        public static IRange GetTemplateSettingNameRange(IWorksheet worksheet)
        {
            return worksheet == null ? null : TryGetNamedRange(worksheet, "ER_SETTING_TEMPLATE_NAME") ?? worksheet.Workbook.Names["ER_SETTING_TEMPLATE_NAME"]?.RefersToRange;
        }

        /// <summary>
        /// The title cell of a report sheet ("ER_WORKSHEET_TITLE").
        /// </summary>
        public static IRange GetWorksheetTitleCellRange(IWorksheet worksheet)
        {
            return TryGetNamedRange(worksheet, "ER_WORKSHEET_TITLE");
        }

        // The columns a favourites or watch list sheet keeps beside each symbol.
        public static IRange GetWorksheetCloseColRange(IWorksheet worksheet) => TryGetNamedRange(worksheet, "ER_CLOSE_COL");
        public static IRange GetWorksheetCommentColRange(IWorksheet worksheet) => TryGetNamedRange(worksheet, "ER_COMMENT_COL");
        public static IRange GetWorksheetLinkedDocumentColRange(IWorksheet worksheet) => TryGetNamedRange(worksheet, "ER_LINKED_DOCUMENT_COL");
        public static IRange GetWorksheetDateInsertedColRange(IWorksheet worksheet) => TryGetNamedRange(worksheet, "ER_DATE_INSERTED_COL");
        public static IRange GetWorksheetSourceColRange(IWorksheet worksheet) => TryGetNamedRange(worksheet, "ER_SOURCE_COL");
        public static IRange GetWorksheetChartSettingsColRange(IWorksheet worksheet) => TryGetNamedRange(worksheet, "ER_CHART_SETTINGS_COL");
        public static IRange GetWorksheetChartDrawingsColRange(IWorksheet worksheet) => TryGetNamedRange(worksheet, "ER_CHART_DRAWINGS_COL");

        /// <summary>
        /// The cell holding the one symbol a sheet is about ("ER_SYMBOL").
        /// </summary>
        public static IRange GetWorksheetSymbolCell(IWorksheet worksheet)
        {
            return TryGetNamedRange(worksheet, "ER_SYMBOL");
        }

        /// <summary>
        /// The symbol cells over the columns of a sheet with a symbol a column: the ranges named
        /// "ER_SYMBOL" and "ER_SYMBOL_1", "ER_SYMBOL_2" ...
        /// </summary>
        public static List<IRange> GetSymbolCells(IWorksheet worksheet)
        {
            return namedRanges(worksheet, "ER_SYMBOL")
                .Where(p => p.Key.Length == "ER_SYMBOL".Length || (p.Key["ER_SYMBOL".Length] == '_' && int.TryParse(p.Key.Substring("ER_SYMBOL".Length + 1), out _)))
                .Select(p => p.Value).ToList();
        }

        /// <summary>
        /// The date of each row of the sheet's date column (worksheet row, date); empty when the
        /// sheet has none.
        /// </summary>
        public static Dictionary<int, DateTime> GetWorksheetRowDates(IWorksheet worksheet)
        {
            var dates = new Dictionary<int, DateTime>();
            IRange dateCol = GetWorksheetDateColRange(worksheet);
            if (dateCol == null)
                return dates;
            IRange used = worksheet.UsedRange;
            for (int row = dateCol.Row; row < used.Row + used.RowCount; row++)
            {
                DateTime? date = GetCellDate(worksheet.Cells[row, dateCol.Column]);
                if (date != null)
                    dates[row] = date.Value;
            }
            return dates;
        }

        /// <summary>
        /// The column of the cell a name refers to (the sheet's name, else the workbook's); -1 when
        /// the name is not defined.
        /// </summary>
        public static int GetColNumReferredToByName(IWorksheet worksheet, string name)
        {
            IRange range = TryGetNamedRange(worksheet, name) ?? worksheet?.Workbook.Names[name]?.RefersToRange;
            return range?.Column ?? -1;
        }

        /// <summary>
        /// Puts text in the cell as text, even when it looks like a number or a formula.
        /// </summary>
        public static void SetText(IRange cell, string text)
        {
            ((IValues)cell.Worksheet).SetText(cell.Row, cell.Column, text ?? string.Empty);
        }

        /// <summary>
        /// Replaces each {token} of text by what callback gives for the token in the row of range
        /// (a chart layout's scripts take values of the clicked row, e.g. "SMA({Period})").
        /// </summary>
        public static string RunRegularExpressionReplacements(IRange range, string text, Func<IRange, string, string> callback)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            return System.Text.RegularExpressions.Regex.Replace(text, @"\{([^{}]+)\}", m => callback(range, m.Groups[1].Value) ?? m.Value);
        }

        /// <summary>
        /// The text of the row's cell under the header named token; null (the token stays) when no
        /// header has that name.
        /// </summary>
        public static string ReplaceTokenCallback(IRange range, string token)
        {
            if (GetWorksheetHeaderRowRange(range.Worksheet) == null)
                return null;
            return GetCell(range.Worksheet, range, token.Trim())?.Text;
        }

        private const string ChartLayoutsSheetName = "Chart Layouts";

        /// <summary>
        /// The "Chart Layouts" sheet of the workbook, added with one default layout (scripts,
        /// area sizes, data cycle) when the workbook has none. Each row under its header names a
        /// range (blank for every sheet's data) and the layout a symbol clicked in it opens with.
        /// </summary>
        public static IWorksheet EnsureChartLayoutsWorksheet(IWorkbook workbook, string areaScripts, string areaSizes, string dataCycle)
        {
            IWorksheet sheet = workbook.Worksheets[ChartLayoutsSheetName];
            if (sheet != null)
                return sheet;
            IWorksheet active = workbook.WindowInfo.ActiveWorksheet;
            sheet = workbook.Worksheets.Add();
            sheet.Name = ChartLayoutsSheetName;
            sheet.Cells[0, 0].Value = "Range";
            sheet.Cells[0, 1].Value = "Area Scripts";
            sheet.Cells[0, 2].Value = "Area Sizes";
            sheet.Cells[0, 3].Value = "Data Cycle";
            sheet.Cells[0, 0, 0, 3].Font.Bold = true;
            WriteChartLayoutToWorksheet(sheet, areaScripts, areaSizes, dataCycle);
            active?.Select();
            return sheet;
        }

        /// <summary>
        /// Writes the layout as the sheet's one default layout (the row with a blank range). False,
        /// writing nothing, when the sheet defines layouts for ranges of its own.
        /// </summary>
        public static bool WriteChartLayoutToWorksheet(IWorksheet worksheet, string areaScripts, string areaSizes, string dataCycle)
        {
            IRange used = worksheet.UsedRange;
            for (int row = 1; row < used.Row + used.RowCount; row++)
            {
                if (!string.IsNullOrWhiteSpace(worksheet.Cells[row, 0].Text))
                    return false;
            }
            SetText(worksheet.Cells[1, 1], areaScripts);
            SetText(worksheet.Cells[1, 2], areaSizes);
            SetText(worksheet.Cells[1, 3], dataCycle);
            return true;
        }

        /// <summary>
        /// The layouts of a "Chart Layouts" sheet: for a row with a range, that range; for the row
        /// with a blank range, the used range of every other sheet.
        /// </summary>
        public static List<ChartLayoutSettingsRangeLookup> GetChartLayoutSettingsRangeLookup(IWorksheet configWorksheet)
        {
            var lookups = new List<ChartLayoutSettingsRangeLookup>();
            IRange used = configWorksheet.UsedRange;
            IWorkbook workbook = configWorksheet.Workbook;
            for (int row = 1; row < used.Row + used.RowCount; row++)
            {
                string areaScripts = configWorksheet.Cells[row, 1].Text;
                if (string.IsNullOrWhiteSpace(areaScripts))
                    continue;
                var settings = new ChartLayoutSettings
                {
                    AreaScripts = areaScripts,
                    AreaPercents = configWorksheet.Cells[row, 2].Text,
                    DataCycle = configWorksheet.Cells[row, 3].Text,
                };
                string address = configWorksheet.Cells[row, 0].Text?.Trim();
                if (string.IsNullOrEmpty(address))
                {
                    foreach (IWorksheet sheet in workbook.Worksheets)
                    {
                        if (sheet.Name != configWorksheet.Name)
                            lookups.Add(new ChartLayoutSettingsRangeLookup { Range = sheet.UsedRange, LayoutSettings = settings });
                    }
                    continue;
                }
                int bang = address.LastIndexOf('!');
                IWorksheet target = bang < 0 ? workbook.Worksheets[0] : workbook.Worksheets[address.Substring(0, bang).Trim('\'')];
                IRange range = target?.Range[bang < 0 ? address : address.Substring(bang + 1)];
                if (range != null)
                    lookups.Add(new ChartLayoutSettingsRangeLookup { Range = range, LayoutSettings = settings });
            }
            return lookups;
        }
        /// <summary>
        /// The symbols a template names: the cells of its symbol columns (ER_SYMBOL_COL...) and
        /// symbol cells (ER_SYMBOL...), each once, in the order found.
        /// </summary>
        public static List<SymbolInfo> GetSymbolInfos(INames names)
        {
            var infos = new List<SymbolInfo>();
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (IName name in names)
            {
                if (!ExtractAfterExclamation(name.Name).StartsWith("ER_SYMBOL", StringComparison.OrdinalIgnoreCase))
                    continue;
                IRange range = name.RefersToRange;
                if (range == null)
                    continue;
                IRange used = range.Worksheet.UsedRange;
                int lastRow = range.RowCount > 1 ? range.Row + range.RowCount - 1 : used.Row + used.RowCount - 1;
                bool column = ExtractAfterExclamation(name.Name).StartsWith("ER_SYMBOL_COL", StringComparison.OrdinalIgnoreCase);
                for (int row = range.Row; row <= (column ? lastRow : range.Row); row++)
                {
                    string symbol = range.Worksheet.Cells[row, range.Column].Text?.Trim();
                    if (!string.IsNullOrEmpty(symbol) && seen.Add(symbol))
                        infos.Add(new SymbolInfo(symbol, symbol));
                }
            }
            return infos;
        }

        /// <summary>
        /// Fills every sheet of a template from the data: a sheet with a date column and a symbol
        /// cell gets the value of each script column (ERF_ header cells) on each date row (see
        /// ProcessWorksheetNoFillDateCol); a sheet with a symbol column gets, on each symbol's row,
        /// each script's value on the last bar up to the data manager's end.
        /// </summary>
        public static void ProcessWorkbook(IWorkbook workbook, DataManagerBase dataManager)
        {
            foreach (IWorksheet worksheet in workbook.Worksheets)
            {
                List<KeyValuePair<int, FormulaBase>> scripts = getScriptColumns(worksheet);
                if (scripts.Count == 0)
                    continue;
                if (GetWorksheetDateColRange(worksheet) != null && GetWorksheetSymbolCell(worksheet) != null)
                {
                    ProcessWorksheetNoFillDateCol(worksheet, dataManager);
                    continue;
                }
                IRange symbolCol = GetWorksheetSymbolColRange(worksheet);
                if (symbolCol == null)
                    continue;
                IRange used = worksheet.UsedRange;
                for (int row = symbolCol.Row; row < used.Row + used.RowCount; row++)
                {
                    string symbol = worksheet.Cells[row, symbolCol.Column].Text?.Trim();
                    if (string.IsNullOrEmpty(symbol))
                        continue;
                    IDataProvider data = dataManager.GetData(symbol);
                    int bar = lastBarAtOrBefore(data, dataManager.EndTime);
                    foreach (var script in scripts)
                        setScriptValue(worksheet.Cells[row, script.Key], script.Value, data, bar);
                }
            }
        }

        /// <summary>
        /// Fills the script columns (ERF_ header cells) of a sheet whose rows are dates (its date
        /// column, already filled) with each script's value on the bar of the row's date for the
        /// sheet's symbol (ER_SYMBOL); the date column itself is left as it is. Rows whose date has
        /// no bar are emptied.
        /// </summary>
        public static void ProcessWorksheetNoFillDateCol(IWorksheet worksheet, DataManagerBase dataManager)
        {
            List<KeyValuePair<int, FormulaBase>> scripts = getScriptColumns(worksheet);
            string symbol = GetWorksheetSymbolCell(worksheet)?.Text?.Trim();
            if (scripts.Count == 0 || string.IsNullOrEmpty(symbol))
                return;
            IDataProvider data = dataManager.GetData(symbol);
            if (data == null || data.Count == 0)
                return;
            var barOfDate = new Dictionary<DateTime, int>();
            double[] dates = data["DATE"];
            for (int i = 0; i < data.Count; i++)
                barOfDate[DateTime.FromOADate(dates[i]).Date] = i;
            foreach (var row in GetWorksheetRowDates(worksheet))
            {
                int bar = barOfDate.TryGetValue(row.Value.Date, out int found) ? found : -1;
                foreach (var script in scripts)
                    setScriptValue(worksheet.Cells[row.Key, script.Key], script.Value, data, bar);
            }
        }

        /// <summary>
        /// Empties the constants of the data block (ER_DATA) before a task fills it again; its
        /// formulas and formats stay.
        /// </summary>
        public static void InitDataRange(IWorksheet worksheet)
        {
            IRange data = GetDataFillRange(worksheet);
            if (data == null)
                return;
            foreach (IRange cell in data)
            {
                if (cell.Value != null && !(cell.Formula ?? string.Empty).StartsWith("="))
                    cell.ClearContents();
            }
        }

        // The script of each ERF_ header cell of the sheet, by column, in the order of the names'
        // numbers (a script the library does not know gives null), then of each header cell that
        // calls a script.
        internal static List<KeyValuePair<int, FormulaBase>> getScriptColumns(IWorksheet worksheet)
        {
            var columns = new List<KeyValuePair<int, FormulaBase>>();
            foreach (var pair in namedRanges(worksheet, "ERF_")
                .OrderBy(p => int.TryParse(p.Key.Substring(4), out int number) ? number : int.MaxValue))
            {
                if (columns.Any(c => c.Key == pair.Value.Column))
                    continue;
                columns.Add(new KeyValuePair<int, FormulaBase>(pair.Value.Column, ChartScriptLibrary.GetFormulaByName(pair.Value[0, 0].Text)));
            }
            // Then the header cells that call a known script ("CorrelationPrice(SPY, 20)"), such as
            // the columns a task repeats for each symbol, which carry no ERF_ name.
            IRange header = GetWorksheetHeaderRowRange(worksheet);
            if (header != null)
            {
                foreach (IRange cell in header)
                {
                    string text = cell.Text?.Trim();
                    if (string.IsNullOrEmpty(text) || !text.Contains("(") || columns.Any(c => c.Key == cell.Column))
                        continue;
                    FormulaBase formula = ChartScriptLibrary.GetFormulaByName(text);
                    if (formula != null)
                        columns.Add(new KeyValuePair<int, FormulaBase>(cell.Column, formula));
                }
            }
            return columns;
        }

        // The script's first output on the bar, or an empty cell when there is no bar, no script or
        // no number.
        internal static void setScriptValue(IRange cell, FormulaBase formula, IDataProvider data, int bar)
        {
            double value = double.NaN;
            if (bar >= 0 && formula != null)
            {
                FormulaData output = formula.Execute(data).Outputs.FirstOrDefault(o => (object)o != null);
                if ((object)output != null)
                    value = output[bar];
            }
            if (double.IsNaN(value) || double.IsInfinity(value))
                cell.ClearContents();
            else
                cell.Value = value;
        }

        // The index of the last bar dated on or before date; -1 when there is none.
        internal static int lastBarAtOrBefore(IDataProvider data, DateTime date)
        {
            if (data == null || data.Count == 0)
                return -1;
            double[] dates = data["DATE"];
            double limit = date == DateTime.MaxValue || date == DateTime.MinValue ? double.MaxValue : date.Date.AddDays(1).ToOADate();
            for (int i = data.Count - 1; i >= 0; i--)
            {
                if (dates[i] < limit)
                    return i;
            }
            return -1;
        }
        // The shades of each hue family, lightest first, for the colour scales.
        private static readonly SpreadsheetGear.Color[] redShades = { Colors.MistyRose, Colors.LightCoral, Colors.IndianRed, Colors.Firebrick };
        private static readonly SpreadsheetGear.Color[] yellowShades = { Colors.LightYellow, Colors.LemonChiffon, Colors.Khaki, Colors.Gold };
        private static readonly SpreadsheetGear.Color[] greenShades = { Colors.Honeydew, Colors.PaleGreen, Colors.LightGreen, Colors.MediumSeaGreen };
        private static readonly SpreadsheetGear.Color[] blueShades = { Colors.AliceBlue, Colors.LightBlue, Colors.SkyBlue, Colors.DeepSkyBlue };

        private static SpreadsheetGear.Color[] shadesOf(double hue)
        {
            hue = ((hue % 360) + 360) % 360;
            if (hue < 20 || hue >= 330)
                return redShades;
            if (hue < 75)
                return yellowShades;
            if (hue < 180)
                return greenShades;
            return blueShades;
        }

        /// <summary>
        /// Colours each number of the range that lies from min to max with a shade of the hue (0
        /// red, 45 yellow, 136 green ...), the lightest at min and the strongest at max; other
        /// cells keep their colour.
        /// </summary>
        public static void FormatRangeUsingColorScale(IRange range, float hue, double min, double max)
        {
            FormatDataRangeUsingColorScale(range, hue, min, max, false);
        }

        /// <summary>
        /// As FormatRangeUsingColorScale; reverse puts the strongest shade at min (for a scale of
        /// negative values such as -1 to -0.7).
        /// </summary>
        public static void FormatDataRangeUsingColorScale(IRange range, double hue, double min, double max, bool reverse)
        {
            SpreadsheetGear.Color[] shades = shadesOf(hue);
            foreach (IRange cell in range)
            {
                if (!(cell.Value is double value) || value < min || value > max)
                    continue;
                double position = max > min ? (value - min) / (max - min) : 1.0;
                if (reverse)
                    position = 1.0 - position;
                int shade = Math.Min(shades.Length - 1, (int)(position * shades.Length));
                cell.Interior.Color = shades[shade];
            }
        }
        /// <summary>
        /// The header cell of the sheet's tag number n ("ER_FIELD_TAG_n"); false when the sheet has
        /// no such tag.
        /// </summary>
        public static bool TryGetTagRange(IWorksheet worksheet, int tagNumber, out IRange range)
        {
            range = TryGetNamedRange(worksheet, "ER_FIELD_TAG_" + tagNumber);
            return range != null;
        }

        /// <summary>
        /// The major headers of a sheet whose columns have two header rows: the texts of the row
        /// over the header row (ER_HEADER_ROW), each once, left to right.
        /// </summary>
        public static List<string> GetMajorHeaderNames(IWorksheet worksheet)
        {
            var names = new List<string>();
            IRange header = GetWorksheetHeaderRowRange(worksheet);
            if (header == null || header.Row == 0)
                return names;
            IRange used = worksheet.UsedRange;
            for (int col = used.Column; col < used.Column + used.ColumnCount; col++)
            {
                string text = worksheet.Cells[header.Row - 1, col].Text?.Trim();
                if (!string.IsNullOrEmpty(text) && !names.Contains(text))
                    names.Add(text);
            }
            return names;
        }

        /// <summary>
        /// The data cells of the column headed minor under the major header (the nearest text at
        /// or left of the column in the row over the header row); an empty major header means the
        /// first column headed minor.
        /// </summary>
        public static IRange GetColDataRange(IWorksheet worksheet, string major, string minor)
        {
            if (string.IsNullOrEmpty(major))
                return GetColDataRange(worksheet, minor);
            IRange header = GetWorksheetHeaderRowRange(worksheet);
            IRange data = GetDataFillRange(worksheet);
            if (header == null || data == null || header.Row == 0)
                return null;
            string currentMajor = null;
            IRange used = worksheet.UsedRange;
            for (int col = used.Column; col < used.Column + used.ColumnCount; col++)
            {
                string majorText = worksheet.Cells[header.Row - 1, col].Text?.Trim();
                if (!string.IsNullOrEmpty(majorText))
                    currentMajor = majorText;
                if (string.Equals(currentMajor, major, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(worksheet.Cells[header.Row, col].Text?.Trim(), minor, StringComparison.OrdinalIgnoreCase))
                    return worksheet.Cells[header.Row, col].EntireColumn.Intersect(data);
            }
            return null;
        }

        /// <summary>
        /// The output of a script written as "Name(args)[Output]" on the bars up to the report
        /// date (the last lookbackBars and more, as the bars hold them); null when the library has
        /// no such script.
        /// </summary>
        public static FormulaData GetFormulaData(string formula, IDataProvider dataProvider, DateTime reportDate, int lookbackBars)
        {
            FormulaBase script = ChartScriptLibrary.GetFormulaByName(formula);
            return script?.GetFormulaData(dataProvider, formula);
        }

        /// <summary>
        /// Shades the numbers of the data block: gains in greens (stronger towards the largest),
        /// losses in reds (stronger towards the smallest).
        /// </summary>
        public static void FormatData(IWorksheet worksheet)
        {
            IRange data = GetDataFillRange(worksheet);
            if (data == null)
                return;
            double max = 0, min = 0;
            foreach (IRange cell in data)
            {
                if (cell.Value is double value)
                {
                    max = Math.Max(max, value);
                    min = Math.Min(min, value);
                }
            }
            if (max > 0)
                FormatDataRangeUsingColorScale(data, 136, double.Epsilon, max, false);
            if (min < 0)
                FormatDataRangeUsingColorScale(data, 357, min, -double.Epsilon, true);
        }

        /// <summary>
        /// Repeats the column group of the sheet (ER_REPEAT_COLS: its header and data formats and
        /// formulas) to its right until there are count groups.
        /// </summary>
        public static void RepeatGroupFormatting(IWorksheet worksheet, int count)
        {
            IRange group = TryGetNamedRange(worksheet, "ER_REPEAT_COLS") ?? worksheet.Workbook.Names["ER_REPEAT_COLS"]?.RefersToRange;
            if (group == null)
                return;
            IRange columns = group.EntireColumn;
            for (int i = 1; i < count; i++)
            {
                IRange target = worksheet.Cells[0, group.Column + i * group.ColumnCount, 0, group.Column + (i + 1) * group.ColumnCount - 1].EntireColumn;
                columns.Copy(target, PasteType.All, PasteOperation.None, false, false);
            }
        }
        /// <summary>
        /// The column the user copied last (ExecuteCopyColumn); null until one is copied.
        /// </summary>
        public static IRange CopyFromRange { get; private set; }

        /// <summary>
        /// Remembers the used cells of the selection's first column, to insert into a report with
        /// ExecuteInsertCopiedColumn.
        /// </summary>
        public static void ExecuteCopyColumn(IRange selection)
        {
            IRange used = selection.Worksheet.UsedRange;
            CopyFromRange = selection[0, 0].EntireColumn.Intersect(used);
        }

        /// <summary>
        /// Inserts a column at the active cell and fills it, row for row, with the copied column.
        /// </summary>
        public static void ExecuteInsertCopiedColumn(IRange activeCell)
        {
            if (CopyFromRange == null)
                return;
            IRange column = activeCell[0, 0].EntireColumn;
            column.Insert(InsertShiftDirection.Right);
            IWorksheet target = activeCell.Worksheet;
            int col = activeCell.Column;
            for (int r = 0; r < CopyFromRange.RowCount; r++)
            {
                IRange from = CopyFromRange[r, 0];
                IRange to = target.Cells[from.Row, col];
                // Values only: the copied column's formulas point into its own report.
                to.Value = from.Value;
                to.NumberFormat = from.NumberFormat;
            }
            target.Cells[0, col].ColumnWidth = CopyFromRange.ColumnWidth;
        }

        /// <summary>
        /// The clicked symbols as entry (or exit) events on date; a symbol clicked on a row with a
        /// date of its own keeps that date when no date is given.
        /// </summary>
        public static ScanInfo getScanInfoFromSymbolClickedArgsList(List<SymbolClickedEventArgs> clicked, DateTime? date)
        {
            var edc = new EventDateCollection();
            foreach (SymbolClickedEventArgs args in clicked ?? new List<SymbolClickedEventArgs>())
            {
                DateTime? when = date ?? args.Date;
                if (string.IsNullOrEmpty(args.Symbol) || when == null)
                    continue;
                EventDate ed = edc[when.Value.Date];
                if (ed == null)
                {
                    ed = new EventDate(when.Value.Date);
                    edc.Add(ed);
                }
                if (!ed.ContainsSymbol(args.Symbol))
                    ed.Add(new EdgeEvent(ed, args.Symbol));
            }
            edc.SortByDate(SortDirection.Ascending);
            return new ScanInfo { Events = edc };
        }

        /// <summary>
        /// Sorts the data rows by every sort range of the sheet, in the order of their numbers:
        /// ER_SORT_FORWARD... ascending, ER_SORT_REVERSE... descending.
        /// </summary>
        public static void SortBySortRanges(IWorksheet worksheet)
        {
            IRange data = GetDataFillRange(worksheet);
            if (data == null)
                return;
            var keys = new List<KeyValuePair<string, SortKey>>();
            foreach (var (prefix, order) in new[] { ("ER_SORT_FORWARD", SpreadsheetGear.SortOrder.Ascending), ("ER_SORT_REVERSE", SpreadsheetGear.SortOrder.Descending) })
            {
                foreach (var pair in namedRanges(worksheet, prefix))
                {
                    if (pair.Value.Column >= data.Column && pair.Value.Column < data.Column + data.ColumnCount)
                        keys.Add(new KeyValuePair<string, SortKey>(pair.Key.Substring(prefix.Length), new SortKey(pair.Value.Column - data.Column, order, SortDataOption.Normal)));
                }
            }
            if (keys.Count > 0)
                data.Sort(SortOrientation.Rows, false, keys.OrderBy(k => int.TryParse(k.Key.TrimStart('_'), out int n) ? n : 0).Select(k => k.Value).ToArray());
        }

        /// <summary>
        /// The industry of each symbol of the warehouse workbook (its symbol column and the first
        /// column whose name holds "Industry").
        /// </summary>
        public static Dictionary<string, string> GetSymbolToIndustryGroupDictionary(string warehouseFilename)
        {
            var lookup = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            System.Data.DataTable table = GetDataTableFromFile(warehouseFilename);
            System.Data.DataColumn symbol = table.Columns.Cast<System.Data.DataColumn>()
                .FirstOrDefault(c => new[] { "Symbol", "Symb", "Ticker" }.Contains(c.ColumnName.Trim(), StringComparer.OrdinalIgnoreCase));
            System.Data.DataColumn industry = table.Columns.Cast<System.Data.DataColumn>()
                .FirstOrDefault(c => c.ColumnName.IndexOf("Industry", StringComparison.OrdinalIgnoreCase) >= 0);
            if (symbol == null || industry == null)
                return lookup;
            foreach (System.Data.DataRow row in table.Rows)
            {
                string key = Convert.ToString(row[symbol])?.Trim();
                if (!string.IsNullOrEmpty(key))
                    lookup[key] = Convert.ToString(row[industry])?.Trim();
            }
            return lookup;
        }

        // =ER("INTRADAY","CLOSE","","PROVIDER;SYMBOL") and its ThinkOrSwim RTD form
        // =RTD("tos.rtd",,"LAST","SYMBOL"): the indicators both know, by name in each.
        private static readonly Dictionary<string, string> erToTos = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["CLOSE"] = "LAST", ["OPEN"] = "OPEN", ["HIGH"] = "HIGH", ["LOW"] = "LOW",
        };
        private const string TosProvider = "TOS";
        private static readonly System.Text.RegularExpressions.Regex erCall = new System.Text.RegularExpressions.Regex(
            @"\bER\(\s*""INTRADAY""\s*,\s*""(?<ind>[^""]*)""\s*,\s*""[^""]*""\s*,\s*""(?<def>[^""]*)""\s*\)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        private static readonly System.Text.RegularExpressions.Regex rtdCall = new System.Text.RegularExpressions.Regex(
            @"\bRTD\(\s*""tos\.rtd""\s*,\s*(""[^""]*"")?\s*,\s*""(?<ind>[^""]*)""\s*,\s*""(?<sym>[^""]*)""\s*\)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        private static readonly System.Text.RegularExpressions.Regex anyErCall = new System.Text.RegularExpressions.Regex(@"(?<![A-Za-z0-9_.])ER\(", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        /// <summary>
        /// Whether a formula of the workbook calls the program's ER() function.
        /// </summary>
        public static bool ContainsJalveVelCustomFunction(IWorkbook workbook)
        {
            return formulaCells(workbook).Any(c => anyErCall.IsMatch(c.Formula));
        }

        /// <summary>
        /// Rewrites the intraday ER() calls the ThinkOrSwim RTD server also answers as RTD calls,
        /// so the saved workbook updates in Excel.
        /// </summary>
        public static void ConvertJalveVelCustomFunctionsToTosRtd(IWorkbook workbook)
        {
            foreach (IRange cell in formulaCells(workbook))
            {
                string formula = erCall.Replace(cell.Formula, m =>
                {
                    if (!erToTos.TryGetValue(m.Groups["ind"].Value, out string tos))
                        return m.Value;
                    string def = m.Groups["def"].Value;
                    string symbol = def.Substring(def.IndexOf(';') + 1);
                    return $"RTD(\"tos.rtd\",,\"{tos}\",\"{symbol}\")";
                });
                if (formula != cell.Formula)
                    cell.Formula = formula;
            }
        }

        /// <summary>
        /// Rewrites ThinkOrSwim RTD calls of a workbook made in Excel as ER() calls on the TOS
        /// intraday provider, so the program computes them.
        /// </summary>
        public static void ConvertTosRtdToJalveVelCustomFunctions(IWorkbook workbook)
        {
            foreach (IRange cell in formulaCells(workbook))
            {
                string formula = rtdCall.Replace(cell.Formula, m =>
                {
                    string er = erToTos.FirstOrDefault(p => string.Equals(p.Value, m.Groups["ind"].Value, StringComparison.OrdinalIgnoreCase)).Key;
                    return er == null ? m.Value : $"ER(\"INTRADAY\",\"{er}\",\"\",\"{TosProvider};{m.Groups["sym"].Value}\")";
                });
                if (formula != cell.Formula)
                    cell.Formula = formula;
            }
        }

        private static IEnumerable<IRange> formulaCells(IWorkbook workbook)
        {
            foreach (IWorksheet worksheet in workbook.Worksheets)
            {
                foreach (IRange cell in worksheet.UsedRange)
                {
                    string formula = cell.Formula;
                    if (!string.IsNullOrEmpty(formula) && formula.StartsWith("="))
                        yield return cell;
                }
            }
        }
    }
}
