namespace JalveVel.Reports
{
    using Business;
    using SpreadsheetGear;
    using System.IO;

    using Edge;
    using Edge.Scripting.DataProvider;
    using Edge.Selectors;
    using Core;
    using Licensing;

    internal class ExcelPELRATRAWarehouseConvertTask : ExcelTask
    {
        // -------------------------------------------------------------------------------------

        internal ExcelPELRATRAWarehouseConvertTask(IWorkbook templateWorkbook) : base(templateWorkbook)
        {

        }

        // -------------------------------------------------------------------------------------

        protected override string DisplayName => "Excel Report";

        // -------------------------------------------------------------------------------------

        protected override bool DoExcelTask()
        {
            ReportProgress(0, "Starting Warehouse Convertion", 0.0);
            IWorksheet settingsWorksheet = templateWorkbook.Worksheets["Template Info"];

            IRange warehouseFilenameRange = ExcelReportsHelper.TryGetNamedRange(settingsWorksheet, "ER_SETTING_WAREHOUSE_FILENAME");
            string warehouseFilename = warehouseFilenameRange.Text;

            // A missing file ends the task before any conversion starts.
            if (!File.Exists(warehouseFilename)) return false;

            ReportProgress(10, "Converting warehouse html to Spreadsheet", 0.0);
            ReportFilename = convertWarehouseHtmlToWorkbook(warehouseFilename);
            return false;
        }

       
        private string convertWarehouseHtmlToWorkbook(string warehouseHtmlFilename)
        {
            IWorkbook retWorkbook = ExcelReportsHelper.ConvertWarehouseHtmlToWorkbook(warehouseHtmlFilename);

            // For example, a source file named Data.html becomes Warehouse Data.xlsx under
            // UserReportsDir.
            string workbookName = string.Format("Warehouse {0}", Path.GetFileNameWithoutExtension(warehouseHtmlFilename));
            string filename = Path.Combine(PathResolver.UserReportsDir, workbookName);
            filename += ".xlsx";

            retWorkbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            // The report filename is the archive helper's return value, not the .xlsx path saved
            // just above.
            return ExcelReportsHelper.SaveWarehouseArchive(retWorkbook);
        }
    }
}
