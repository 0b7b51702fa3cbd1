// Stand-in for SpreadsheetGear.Factory: creates workbook sets and opens or creates workbooks.
namespace SpreadsheetGear
{
    public static class Factory
    {
        /// <summary>A new workbook set holding one new blank workbook.</summary>
        public static IWorkbook GetWorkbook() => new WorkbookSet().Workbooks.Add();

        /// <summary>Opens an .xlsx/.xlsm file in a new workbook set.</summary>
        public static IWorkbook GetWorkbook(string filename) => new WorkbookSet().Open(filename);

        public static IWorkbookSet GetWorkbookSet() => new WorkbookSet();
    }
}
