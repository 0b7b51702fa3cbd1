using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using Serilog;
using SpreadsheetGear;

namespace JalveVel.Reports
{
    /// <summary>
    /// What the report tasks, behaviours and viewers share about template and report workbooks:
    /// the ER_ names that mark their parts (data block, symbol column, date row, header row,
    /// settings), reading cells, clearing data and saving reports.
    /// </summary>
    public class ExcelReportsHelper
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
                    return DateTime.TryParse(Convert.ToString(value), out var parsed) ? parsed : (DateTime?)null;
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
        /// named output under its name. A selector, when given, then keeps its pick of each date.
        /// Null when no symbol gives an event.
        /// </summary>
        public static EventDateCollection GetEvents(HashSet<string> symbols, FormulaBase formula, EventSelector selector, DataManagerBase dataManager, SimulationDateCollection dates, SimulationDateCollection loadDates)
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
                for (int i = 0; i < data.Count; i++)
                {
                    DateTime date = DateTime.FromOADate(barDates[i]).Date;
                    if (dates != null && !dates.Contains(date))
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
    }
}
