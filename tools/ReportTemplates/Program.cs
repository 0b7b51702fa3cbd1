using System;
using System.IO;
using SpreadsheetGear;

namespace ReportTemplates
{
    /// <summary>
    /// Writes the report templates in their plainest working form into
    /// 002_JalveVel/AppData/LocalAppData/Templates (the folder PathResolver.SystemExcelTemplatesDir
    /// names once DeploymentHelper has deployed AppData). Run once from the repository root:
    /// dotnet run --project tools/ReportTemplates
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : Path.Combine("002_JalveVel", "AppData", "LocalAppData", "Templates");
            Directory.CreateDirectory(folder);
            writeLastBarValues(Path.Combine(folder, "Last Bar Values.xlsx"));
        }

        // ExcelLastBarEventsTask: a Values sheet with one row a symbol under header cells that name
        // scripts (ERF_1, ERF_2), the first data row (ER_DATA) giving every row its formats and
        // formulas; Template Info holds the type and the lookback.
        private static void writeLastBarValues(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet values = workbook.Worksheets[0];
            values.Name = "Values";
            values.Cells["A1"].Value = "Last Bar Values";
            values.Cells["A3"].Value = "Symbol";
            values.Cells["B3"].Value = "CLOSE";
            values.Cells["C3"].Value = "MA(3)";
            values.Cells["D3"].Value = "Above MA";
            values.Cells["A3:D3"].Font.Bold = true;
            values.Cells["D4"].Formula = "=IF(B4>C4,\"Yes\",\"No\")";
            values.Cells["B4:C4"].NumberFormat = "0.00";
            workbook.Names.Add("ER_HEADER_ROW", "=Values!$A$3:$D$3");
            workbook.Names.Add("ERF_1", "=Values!$B$3");
            workbook.Names.Add("ERF_2", "=Values!$C$3");
            workbook.Names.Add("ER_DATA", "=Values!$A$4:$D$4");
            workbook.Names.Add("ER_SYMBOL_COL", "=Values!$A$4");

            IWorksheet info = workbook.Worksheets.Add();
            info.Name = "Template Info";
            info.Cells["A1"].Value = "Template Type";
            info.Cells["B1"].Value = "LastBarEvents";
            info.Cells["A2"].Value = "Lookback Bars";
            info.Cells["B2"].Value = 3;
            workbook.Names.Add("ER_TEMPLATE_TYPE", "='Template Info'!$B$1");
            workbook.Names.Add("ER_SETTING_MAXLOOKBACK", "='Template Info'!$B$2");
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }
    }
}
