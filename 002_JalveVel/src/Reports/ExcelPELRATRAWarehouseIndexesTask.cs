/*
 * Turns a warehouse HTML file into a warehouse workbook, snapshots, symbol lists and group
 * indexes. DoExcelTask deletes the warehouse config XML and records the HTML file with its last
 * write time. It then converts the file to .xlsx, builds a ten-year snapshot from the Values
 * sheet, and creates a user symbol list from that snapshot. buildPELRATRAIndexes then builds an
 * index workbook, an index snapshot and a symbol list for each of four groupings, recording each
 * one in WarehouseLibrary. Finally the Completed sheet shows the list names WarehouseLibrary
 * reports, and the template is saved as the report.
 */
namespace JalveVel.Reports
{
    using Business;
    using Edge;
    using Edge.Scripting.DataProvider;
    using Edge.Selectors;
    using SpreadsheetGear;
    using System;
    using Core;
    using System.Collections.Generic;
    using System.IO;

    internal class ExcelPELRATRAWarehouseIndexesTask : ExcelTask
    {
        // -------------------------------------------------------------------------------------

        internal ExcelPELRATRAWarehouseIndexesTask(IWorkbook templateWorkbook) : base(templateWorkbook)
        {
        }

        // -------------------------------------------------------------------------------------

        protected override string DisplayName => "Excel Report";

        // -------------------------------------------------------------------------------------

        protected override bool DoExcelTask()
        {
            ReportProgress(0, "Starting Warehouse Index Generation", 0.0);
            IWorksheet settingsWorksheet = templateWorkbook.Worksheets["Template Info"];

            IRange warehouseFilenameRange = ExcelReportsHelper.TryGetNamedRange(settingsWorksheet, "ER_SETTING_WAREHOUSE_FILENAME");
            string warehouseFilename = warehouseFilenameRange.Text;

            // A missing warehouse file ends the task before the config XML is deleted or anything
            // is recorded.
            if (!File.Exists(warehouseFilename)) return false;

            // Runs before any of the WarehouseLibrary setters below are called.
            WarehouseLibrary.DeleteConfigXml();

            DateTime modifiedDate = File.GetLastWriteTime(warehouseFilename);
            WarehouseLibrary.SetWarehouseHtml(warehouseFilename, modifiedDate);

            ReportProgress(10, "Converting warehouse html to Excel xlsx", 0.0);
            string workbookFilename = convertWarehouseHtmlToWorkbook(warehouseFilename);

            WarehouseLibrary.SetWorkbookFilename(workbookFilename);

            // The saved workbook is opened again from disk. Its Values sheet feeds both the
            // snapshot and every group index build.
            IWorksheet warehouseWorksheet = Factory.GetWorkbook(workbookFilename).Worksheets["Values"];
            ReportProgress(15, "Generating 10 year snapshot from warehouse", 0.0);
            // The argument 10 becomes MostRecentYears, so the snapshot covers the ten most recent
            // years.
            string snapshotFilename = buildSnapshot(warehouseWorksheet, 10);

            SnapshotInfoProxy proxy = new SnapshotInfoProxy(snapshotFilename);
            string listFilename = SymbolListManager.GetTextFilenameFromSnapshotFilename(snapshotFilename);
            // Any existing list with the same file name is deleted before the list is recreated
            // from the snapshot's symbols.
            SymbolListManager.DeleteJalveVelUserSymbolList(listFilename);
            List<SymbolInfo> userSymbols = SnapshotSymbolInfo.ConvertToSymbolInfoList(proxy.SymbolInfos);
            SymbolList userList = SymbolListManager.MakeNewJalveVelUserSymbolList(listFilename, userSymbols);
            // This list allows data updates from the PELRATRA provider; the index lists below set
            // AllowDataUpdates to false.
            userList.Metadata.AllowDataUpdates = true;

            userList.Metadata.PriceDataProviderGlobalName = "PELRATRA";
            userList.Save();

            WarehouseLibrary.SetSnapshotFilename(snapshotFilename);

            // Runs after SetSnapshotFilename and uses the same snapshot file as the source for
            // every grouping.
            buildPELRATRAIndexes(warehouseWorksheet, snapshotFilename);

            IWorksheet completedWorksheet = templateWorkbook.Worksheets["Completed"];
            updateCompletedSheet(completedWorksheet);
            completedWorksheet.Select();

            ReportFilename = ExcelReportsHelper.SaveExcelReport(templateWorkbook);
            return false;
        }

        // -------------------------------------------------------------------------------------

        void updateCompletedSheet(IWorksheet worksheet)
        {
            // Each of the five named cells gets its list name from WarehouseLibrary, or "List not
            // created" when that name is null or empty.
            IRange warehouserSymbolListNameRange = ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_WAREHOUSE_SYMBOLLISTNAME");
            string listName = WarehouseLibrary.GetWarehouseSymbolListName();

            if (string.IsNullOrEmpty(listName)) listName = "List not created";

            warehouserSymbolListNameRange.Value = listName;

            IRange industrySymbolListNameRange = ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_INDEXES_SYMBOLLISTNAME_INDUSTRY");
            listName = WarehouseLibrary.GetIndexSymbolListName("Industry");
            if (string.IsNullOrEmpty(listName)) listName = "List not created";
            industrySymbolListNameRange.Value = listName;


            IRange majorIndustrySymbolListNameRange = ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_INDEXES_SYMBOLLISTNAME_MAJORINDUSTRY");
            listName = WarehouseLibrary.GetIndexSymbolListName("Major Industry");
            if (string.IsNullOrEmpty(listName)) listName = "List not created";
            majorIndustrySymbolListNameRange.Value = listName;

            IRange sectorSymbolListNameRange = ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_INDEXES_SYMBOLLISTNAME_SECTOR");
            listName = WarehouseLibrary.GetIndexSymbolListName("Sector");
            if (string.IsNullOrEmpty(listName)) listName = "List not created";
            sectorSymbolListNameRange.Value = listName;

            IRange sicSymbolListNameRange = ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_INDEXES_SYMBOLLISTNAME_SIC");
            listName = WarehouseLibrary.GetIndexSymbolListName("SIC");
            if (string.IsNullOrEmpty(listName)) listName = "List not created";
            sicSymbolListNameRange.Value = listName;
        }

        // -------------------------------------------------------------------------------------

        private string convertWarehouseHtmlToWorkbook(string warehouseHtmlFilename)
        {
            IWorkbook retWorkbook = ExcelReportsHelper.ConvertWarehouseHtmlToWorkbook(warehouseHtmlFilename);

            string workbookName = string.Format("Warehouse {0}", Path.GetFileNameWithoutExtension(warehouseHtmlFilename));
            string filename = Path.Combine(PathResolver.UserReportsDir, workbookName);
            filename += ".xlsx";

            retWorkbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            ExcelReportsHelper.SaveWarehouseArchive(retWorkbook);

            // Returns the saved .xlsx path. The archive helper's return value is not used here.
            return filename;
        }

        // -------------------------------------------------------------------------------------

        private void buildPELRATRAIndexes(IWorksheet worksheet, string sourceSnapshotFilename)
        {
            // The data manager cache is cleared once, before the four group builds.
            DataManagerFactory.Instance.ClearCache();

            ReportProgress(10, "Building Industry Group Index", 0.0);
            buildPELRATRAIndex(worksheet, "Industry", sourceSnapshotFilename);

            ReportProgress(25, "Building Major Industry Index", 0.0);
            buildPELRATRAIndex(worksheet, "Major Industry", sourceSnapshotFilename);

            ReportProgress(50, "Building Sector Index", 0.0);
            buildPELRATRAIndex(worksheet, "Sector", sourceSnapshotFilename);

            ReportProgress(75, "Building SIC Code Group Index", 0.0);
            buildPELRATRAIndex(worksheet, "SIC", sourceSnapshotFilename);
        }

        // -------------------------------------------------------------------------------------

        private void buildPELRATRAIndex(IWorksheet warehouseWorksheet, string groupField, string sourceSnapshotFilename)
        {
            // Each grouping writes to a fixed file name, for example Warehouse Indexes Sector.xlsx
            // in UserReportsDir, so a given group always uses the same name.
            ExcelCreateGroupIndexesTask task = new ExcelCreateGroupIndexesTask();
            task.SnapshotFilename = sourceSnapshotFilename;
            task.WorkbookFilename = warehouseWorksheet.Workbook.FullName;
            task.SheetName = "Values";
            task.GroupFieldName = groupField;
            task.FixedFilename = Path.Combine(PathResolver.UserReportsDir, string.Format("Warehouse Indexes {0}.xlsx", groupField));
            task.TaskStart(progress);

            // Read after TaskStart returns. This index workbook path is the input to the snapshot
            // step.
            string indexFilename = task.IndexWorkbookFilename;

            ReportProgress(80, string.Format("Building Index Snapshot"), 0.0);
            string indexSnapshotFilename = buildSnapshotFromIndexWorkbook(indexFilename);

            // Records the grouping name together with its index workbook and the database file of
            // the index snapshot.
            WarehouseLibrary.SetIndex(groupField, indexFilename, indexSnapshotFilename);

        }

        // -------------------------------------------------------------------------------------

        private string buildSnapshotFromIndexWorkbook(string filename)
        {
            // Opens the index workbook through Factory before the price provider below is pointed
            // at the same file.
            Factory.GetWorkbook(filename);

            Edge.DataProviders.ExcelSymbolLookupPriceDataProvider priceDataProvider = new Edge.DataProviders.ExcelSymbolLookupPriceDataProvider();
            priceDataProvider.SheetName = "Values";
            priceDataProvider.Filename = filename;

            SnapshotDefinition snapshotDefinition = new SnapshotDefinition();
            snapshotDefinition.SetDataProvider(priceDataProvider);
            // MinValue to MaxValue sets no date bounds, so the snapshot is not cut by date here.
            snapshotDefinition.From = DateTime.MinValue;
            snapshotDefinition.To = DateTime.MaxValue;
            snapshotDefinition.SnapshotUserFilename = Path.ChangeExtension(Path.GetFileName(filename), "txt");
            // The snapshot covers every symbol that the Values-sheet provider returns.
            snapshotDefinition.SymbolInfos = priceDataProvider.GetAllSymbols();

            string snapshotFilename = SnapshotCreationManager.Instance.CreateSnapshotFromSnapshotDefinition(snapshotDefinition, TaskProgress.Instance.Progress);

            SnapshotInfoProxy proxy = new SnapshotInfoProxy(snapshotFilename);
            string listFilename = SymbolListManager.GetTextFilenameFromSnapshotFilename(snapshotFilename);
            SymbolListManager.DeleteJalveVelUserSymbolList(listFilename);
            List<SymbolInfo> userSymbols = SnapshotSymbolInfo.ConvertToSymbolInfoList(proxy.SymbolInfos);
            SymbolList userList = SymbolListManager.MakeNewJalveVelUserSymbolList(listFilename, userSymbols);
            userList.Metadata.AllowDataUpdates = false;
            userList.Metadata.PriceDataProviderGlobalName = "PELRATRA";
            userList.Save();

            // Returns the proxy's database file name, not the snapshot file name that was passed
            // to the proxy.
            return proxy.FilenameDb;
        }

        // -------------------------------------------------------------------------------------

        private string buildSnapshot(IWorksheet worksheet, int N)
        {
            // The symbols come from the worksheet, and prices are taken from the PELRATRA provider
            // for the most recent N years.
            List<SymbolInfo> symbolInfos = ExcelReportsHelper.GetSymbolInfosFromWorksheet(worksheet);

            SnapshotDefinition snapshotDefinition = new SnapshotDefinition();
            snapshotDefinition.SymbolInfos = symbolInfos;
            snapshotDefinition.UseMostRecentYears = true;
            snapshotDefinition.MostRecentYears = N;
            snapshotDefinition.PriceDataProviderName = "PELRATRA";
            // The snapshot file name follows the workbook name with a .txt extension, so Warehouse
            // Data.xlsx gives Warehouse Data.txt.
            snapshotDefinition.SnapshotUserFilename = Path.ChangeExtension(worksheet.Workbook.Name, "txt");

            return SnapshotCreationManager.Instance.CreateSnapshotFromSnapshotDefinition(snapshotDefinition, TaskProgress.Instance.Progress);
        }

        // -------------------------------------------------------------------------------------

        private void createIndex(string snapshotFilename)
        {
            // Runs TaskCreateIndex on the given snapshot and reports through this task's progress.
            TaskCreateIndex taskCreateIndex = new TaskCreateIndex(snapshotFilename);
            taskCreateIndex.TaskStart(progress);
        }



        // -------------------------------------------------------------------------------------
    }
}
