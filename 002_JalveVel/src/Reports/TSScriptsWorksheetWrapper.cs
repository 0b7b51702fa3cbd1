using SpreadsheetGear;

namespace JalveVel.Reports
{
    /// <summary>
    /// The "Scripts" worksheet of a workbook, which carries chart scripts with the workbook: a
    /// header row, then one script a row, its name in the first column and its text (as
    /// FormulaProgram.ToScriptText writes it) in the second.
    /// </summary>
    public class TSScriptsWorksheetWrapper
    {
        public const string WorksheetName = "Scripts";

        private readonly IWorksheet worksheet;

        public TSScriptsWorksheetWrapper(IWorksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        /// <summary>The workbook's Scripts worksheet, or null when it has none.</summary>
        public static IWorksheet TryGetScriptsWorksheet(IWorkbook workbook)
        {
            return workbook?.Worksheets[WorksheetName];
        }

        /// <summary>Adds an empty Scripts worksheet with its header row to the workbook.</summary>
        public static TSScriptsWorksheetWrapper CreateScriptsWorksheet(IWorkbook workbook)
        {
            IWorksheet sheet = workbook.Worksheets.Add();
            sheet.Name = WorksheetName;
            sheet.Cells[0, 0].Value = "Name";
            sheet.Cells[0, 1].Value = "Script";
            sheet.Cells[0, 1].ColumnWidth = 100;
            return new TSScriptsWorksheetWrapper(sheet);
        }

        /// <summary>The scripts of the sheet in row order; rows without a name are skipped.</summary>
        public List<(string Name, string Source)> GetScripts()
        {
            var scripts = new List<(string, string)>();
            int rows = worksheet.UsedRange.RowCount;
            for (int row = 1; row < rows; row++)
            {
                string name = worksheet.Cells[row, 0].Text?.Trim();
                if (!string.IsNullOrEmpty(name))
                    scripts.Add((name, Convert.ToString(worksheet.Cells[row, 1].Value) ?? ""));
            }
            return scripts;
        }

        /// <summary>Writes the scripts below the header: a script already on the sheet is replaced, a new one added.</summary>
        public void WriteScripts(List<(string Name, string Source)> scripts)
        {
            List<(string Name, string Source)> existing = GetScripts();
            foreach (var (name, source) in scripts)
            {
                int index = existing.FindIndex(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
                if (index < 0)
                {
                    existing.Add((name, source));
                    index = existing.Count - 1;
                }
                worksheet.Cells[index + 1, 0].Value = name;
                worksheet.Cells[index + 1, 1].Value = source;
                worksheet.Cells[index + 1, 1].WrapText = true;
            }
        }
    }
}
