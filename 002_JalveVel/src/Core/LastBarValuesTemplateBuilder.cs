using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using JalveVel.Edge.Scripting;
using JalveVel.Reports;
using SpreadsheetGear;

namespace JalveVel.Core
{
    /// <summary>
    /// Makes a Last Bar Values template (EdgeXcelTemplateType.LastBarEvents, run by
    /// ExcelLastBarEventsTask) from the text the AI Template Builder gives: one column a line,
    /// "Header = Script" or "Header: Script" or the script alone (it is then its own header), and
    /// optionally "Lookback = N" for the bars of history the scripts need. Blank lines and lines
    /// starting with # or // are skipped.
    /// </summary>
    public static class LastBarValuesTemplateBuilder
    {
        /// <summary>
        /// The template, and the scripts the library does not know (their columns stay, empty
        /// until such a script is added).
        /// </summary>
        public static (IWorkbook Workbook, List<string> UnknownScripts) CreateFromAIOutput(string aiOutputText, string templateName)
        {
            var columns = new List<KeyValuePair<string, string>>();
            int lookback = 0;
            foreach (string raw in (aiOutputText ?? string.Empty).Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#") || line.StartsWith("//"))
                    continue;
                int split = line.IndexOfAny(new[] { '=', ':' });
                string header = split > 0 ? line.Substring(0, split).Trim() : line;
                string script = split > 0 ? line.Substring(split + 1).Trim() : line;
                if (string.Equals(header, "Lookback", StringComparison.OrdinalIgnoreCase)
                    && int.TryParse(script, NumberStyles.Integer, CultureInfo.InvariantCulture, out int bars))
                {
                    lookback = bars;
                    continue;
                }
                if (script.Length > 0)
                    columns.Add(new KeyValuePair<string, string>(header, script));
            }
            if (columns.Count == 0)
                throw new ArgumentException("The AI output names no script columns.", nameof(aiOutputText));

            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet values = workbook.Worksheets[0];
            values.Name = "Values";
            values.Cells[0, 0].Value = string.IsNullOrWhiteSpace(templateName) ? "Last Bar Values" : templateName;
            values.Cells[0, 0].Font.Bold = true;
            // Row 2 names the columns, row 3 the script of each column, row 4 is the data row.
            values.Cells[1, 0].Value = "Symbol";
            values.Cells[2, 0].Value = "Script";
            for (int i = 0; i < columns.Count; i++)
            {
                values.Cells[1, i + 1].Value = columns[i].Key;
                ExcelReportsHelper.SetText(values.Cells[2, i + 1], columns[i].Value);
                workbook.Names.Add("ERF_" + (i + 1), "=" + values.Cells[2, i + 1].GetAddress(true, true, ReferenceStyle.A1, true, null));
            }
            values.Cells[1, 0, 2, columns.Count].Font.Bold = true;
            values.Cells[3, 1, 3, columns.Count].NumberFormat = "0.00";
            workbook.Names.Add("ER_HEADER_ROW", "=" + values.Cells[1, 0, 1, columns.Count].GetAddress(true, true, ReferenceStyle.A1, true, null));
            workbook.Names.Add("ER_DATA", "=" + values.Cells[3, 0, 3, columns.Count].GetAddress(true, true, ReferenceStyle.A1, true, null));
            workbook.Names.Add("ER_SYMBOL_COL", "=" + values.Cells[3, 0].GetAddress(true, true, ReferenceStyle.A1, true, null));

            IWorksheet info = workbook.Worksheets.Add();
            info.Name = "Template Info";
            info.Cells[0, 0].Value = "Template Type";
            info.Cells[0, 1].Value = EdgeXcelTemplateType.LastBarEvents.ToString();
            info.Cells[1, 0].Value = "Lookback Bars";
            info.Cells[1, 1].Value = lookback;
            workbook.Names.Add(ExcelReportsHelper.TemplateTypeName, "=" + info.Cells[0, 1].GetAddress(true, true, ReferenceStyle.A1, true, null));
            workbook.Names.Add("ER_SETTING_MAXLOOKBACK", "=" + info.Cells[1, 1].GetAddress(true, true, ReferenceStyle.A1, true, null));
            values.Select();

            List<string> unknown = columns.Select(c => c.Value).Where(s => ChartScriptLibrary.GetFormulaByName(s) == null).Distinct().ToList();
            return (workbook, unknown);
        }
    }
}
