/*
 * Runs a batch of trade simulations defined in a configuration workbook, then a Monte Carlo
 * analysis on each result, and writes one summary workbook. Settings come from the template's
 * Template Info sheet, and rows go to its Summary sheet. For each settings entry, the trade
 * simulation is run and saved first, and its workbook then feeds doMonteCarlo. Only after both is
 * the summary row added, because AddSummaryData reads both result workbooks and their saved paths.
 * After the loop, the summary's format row is removed and the template is saved as the report.
 */
using JalveVel.Business;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.SymbolLists;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.IO;


namespace JalveVel.Reports
{
    class TSBatchTask : ExcelTask
    {

        /// <summary>
        /// Both wrappers bind to named worksheets of the template, so the template must contain
        /// Summary and Template Info sheets.
        /// </summary>
        private TSBatchSummaryWrapper summaryWrapper;
        private TSBatchInfoWrapper infoWrapper;

        /// <summary>
        /// Passed to every trade simulation unless a settings entry's own symbol list replaces it.
        /// </summary>
        public HashSet<string> inclusionSymbols { get; set; }

        internal TSBatchTask(IWorkbook templateWorkbook)
            : base(templateWorkbook)
        {
            summaryWrapper = new TSBatchSummaryWrapper(templateWorkbook.Worksheets["Summary"]);
            infoWrapper = new TSBatchInfoWrapper(templateWorkbook.Worksheets["Template Info"]);
        }

        protected override string DisplayName
        {
            get { return "Excel Report"; }
        }

        public override Version MinRequiredTemplateLicense
        {
            get { return new Version(2020, 7); }
        }

        protected override bool DoExcelTask()
        {
            // The report path returned by createExcelWorkbook becomes ReportFilename.
            ReportFilename = createExcelWorkbook(templateWorkbook);
            return false;
        }

        private string createExcelWorkbook(SpreadsheetGear.IWorkbook templateWorkbook)
        {


            ReportProgress(0, @"Creating Spreadsheet", 0);


            // The config workbook must exist and contain the simulation settings sheet. Its
            // embedded scripts are compiled and registered before any simulation runs.
            if(File.Exists(infoWrapper.ConfigFileName) == false)
            {
                throw new FileNotFoundException("Configuration file not found", infoWrapper.ConfigFileName);
            }

            IWorkbook configWB = SpreadsheetGear.Factory.GetWorkbook(infoWrapper.ConfigFileName);
            var simSettingsTSW = configWB.Worksheets[TSSimulationSettingsWrapper.WorksheetName];
            if (simSettingsTSW == null)
            {
                throw new ApplicationException("Configuration workbook does not contain a worksheet named Simulation Settings");
            }

            EmbeddedScriptCompiler.CompileAndRegisterFromWorkbook(configWB, true);

            string outputFolder = infoWrapper.OutputFolder;
            // An existing output folder is not reused: a unique name is sought under the same
            // parent folder instead.
            if (Directory.Exists( infoWrapper.OutputFolder))
            {
                string folderName = FileHelpers.GetLastFolderName(outputFolder);
                string parentFolder = FileHelpers.GetParentFolder(outputFolder);

                string uniqueFolder = FileHelpers.GetUniqueFolderName(parentFolder, folderName);
                outputFolder = Path.Combine(parentFolder, uniqueFolder);
            }

            try
            {
                // Failures to create the directory are rethrown as FileNotFoundException, with the
                // original exception kept as the inner exception.
                Directory.CreateDirectory(outputFolder);
            }
            catch (Exception ex)
            {
                throw new FileNotFoundException("Unable to create folder", outputFolder, ex);
            }
            
            string dataWorkbooksFolder = string.Empty;
            // Monte Carlo workbooks go to a monte-carlo subfolder, which is created on the first
            // save.
            dataWorkbooksFolder = Path.Combine(outputFolder, "monte-carlo");


            TSBatchConfigWorksheetWrapper configWrapper = new TSBatchConfigWorksheetWrapper(simSettingsTSW);
            List<TradeSimulationSettings> tsSimSettingsList = configWrapper.GetTradeSimulationSettings();

            for (int i = 0; i < tsSimSettingsList.Count; i++)
            {
                // Reports the percentage done before this entry: entry 2 of 4 (i = 1) reports 25.
                ReportProgress((int)(i / (double)tsSimSettingsList.Count * 100), tsSimSettingsList[i].Tag + ": Running Trade Simulation", 0);

                // Do Trade Simulation
                TradeSimulationSettings simSettings = tsSimSettingsList[i];
                var task = new TaskTradeSimulation(simSettings);
                task.inclusionSymbols = inclusionSymbols;
                task.SaveToFile = false;

                task.SymbolList = this.SymbolList;
                // Date precedence, from lowest to highest, is: the year ending today; the entry's
                // own dates when UseSimulationDates is set; then the info sheet dates when the
                // override is on and both dates are present. An override with only one date set
                // changes nothing.
                task.To = DateTime.Today;
                task.From = DateTime.Today.AddYears(-1);
                if (simSettings.UseSimulationDates)
                {
                    task.From = simSettings.SimulationStartDate;
                    task.To = simSettings.SimulationEndDate;
                }
                if (infoWrapper.IsOverrideDates)
                {
                    if (infoWrapper.From != null && infoWrapper.To != null)
                    {
                        task.From = infoWrapper.From.Value;
                        task.To = infoWrapper.To.Value;
                    }
                }
                // When the info sheet overrides the symbol list, the task keeps this task's
                // SymbolList. Otherwise, an entry with a named list replaces both the list and the
                // inclusion symbols, and an unknown name stops the whole batch with
                // ArgumentException.
                if (infoWrapper.IsOverrideSymbolList == false)
                {
                    if (simSettings.UseSymbolList)
                    {
                        if (!string.IsNullOrEmpty(simSettings.SymbolListName))
                        {
                            var symbolListNode = SymbolListManager.Instance.SymbolListViewModel.FindNodeByCompositeKey(simSettings.SymbolListName);
                            if (symbolListNode == null)
                            {
                                Serilog.Log.Warning("TSBatch task, Symbol list not found: " + simSettings.SymbolListName);
                                throw new ArgumentException("Symbol list not found: " + simSettings.SymbolListName);
                            }
                            task.SymbolList = symbolListNode.SymbolList;
                            task.inclusionSymbols = symbolListNode.SymbolList.GetRuntimeSymbols().RunList;
                        }
                    }
                }


                // SaveToFile is off, so the report workbook is used directly and saved further
                // down under a tag-based name.
                task.TaskStart();
                var tradeListWrapper = new TSTradeListWrapper(task.ReportWorkbook.Worksheets["Trade List"]);
                var simSettingsTSWrapper = new TSSimulationSettingsWrapper(tradeListWrapper.workbook.Worksheets[TSSimulationSettingsWrapper.WorksheetName]);
                simSettingsTSWrapper.ReportSettings(simSettings);
                // The actual symbol list key is null when the task has no symbol list.
                string actualSymbolList = task.SymbolList?.CompositeKey;
                simSettingsTSWrapper.ReportActuals(actualSymbolList, task.From, task.To);
                saveTradeSimulationDocument(tradeListWrapper, simSettingsTSWrapper, outputFolder);


                ReportProgress((int)(i / (double)tsSimSettingsList.Count * 100), tsSimSettingsList[i].Tag + ": Running Monte Carlo Analysis", 0);
                // do Monte Carlo

                string baseFilename = RegexUtilities.GetBaseNameFromFilename(tradeListWrapper.workbook.FullName);
                // When the saved trade file name contains TradeSimulation, the Monte Carlo file
                // reuses that name with MonteCarlo in its place, so the two files pair up by name.
                if (baseFilename.Contains("TradeSimulation"))
                {
                    baseFilename = baseFilename.Replace("TradeSimulation", "MonteCarlo");
                }
                MCResultWrapper mcResultWrapper = doMonteCarlo(tradeListWrapper);

                saveMonteCarloDocument(mcResultWrapper, simSettingsTSWrapper, dataWorkbooksFolder, baseFilename);

                var tradeSumWrapper = new TSSummaryWrapper(tradeListWrapper.workbook.Worksheets["Trade Summary"]);

                summaryWrapper.AddSummaryData(simSettingsTSWrapper, tradeSumWrapper, mcResultWrapper);
                
            }
            // Removed only after all rows are added, since each AddSummaryData call copies that
            // row.
            summaryWrapper.RemoveFormatRow();

            summaryWrapper.AutoFit();

            string configFile = infoWrapper.ConfigFileName;

            // Records the folder actually used, which may differ from the one entered on the info
            // sheet.
            summaryWrapper.OutputFolder = outputFolder;
            summaryWrapper.InputFilename = configFile;
            summaryWrapper.Worksheet.Select();

          
            return ExcelReportsHelper.SaveExcelReport(templateWorkbook, "TradeSimulationBatchSummary", outputFolder);
        }

        /// <summary>
        /// Opens a fresh copy of the system Monte Carlo template and copies the batch's Monte Carlo
        /// parameters into its info sheet. The local infoWrapper hides the field, so the batch
        /// values are read through this.infoWrapper.
        /// </summary>
        private MCResultWrapper doMonteCarlo(TSTradeListWrapper tlWrapper)
        {
            var mcResultWorkbook = Factory.GetWorkbook(PathResolver.SystemTemplateMonteCarlo);
            MCInfoWrapper infoWrapper = new MCInfoWrapper(mcResultWorkbook);
            infoWrapper.TradesPerSimulation = this.infoWrapper.TradesPerSimulation;
            infoWrapper.NumberOfRuns = this.infoWrapper.NumberOfRuns;
            infoWrapper.VaryFixedFraction = this.infoWrapper.VaryFixedFraction;

            var mcTask = new MCTask(mcResultWorkbook);
            mcTask.InputTradeListWorkbook = tlWrapper.workbook;
            mcTask.SaveToFile = false;
            mcTask.TaskStart();

            return new MCResultWrapper(mcTask.ReportWorkbook.Worksheets["Monte Carlo"]);
        }

        /// <summary>
        /// Deletes the Template Info and Parameters sheets and selects Monte Carlo so that it opens
        /// first. It then saves to the given folder as filename plus .xlsx, creating the folder if
        /// needed.
        /// </summary>
        private string saveMonteCarloDocument(MCResultWrapper mcWrapper, TSSimulationSettingsWrapper settingsWrapper, string mcFolderName, string filename)
        {
            IWorksheet templateInfoWorksheet = null;
            if (ExcelReportsHelper.TryGetWorksheet(mcWrapper.Worksheet.Workbook, "Template Info", ref templateInfoWorksheet))
            {
                templateInfoWorksheet.Delete();
            }

            IWorksheet paramsWorksheet = null;
            if (ExcelReportsHelper.TryGetWorksheet(mcWrapper.Worksheet.Workbook, "Parameters", ref paramsWorksheet))
            {
                paramsWorksheet.Delete();
            }
            IWorksheet monteCarloWorksheet = null;
            if (ExcelReportsHelper.TryGetWorksheet(mcWrapper.Worksheet.Workbook, "Monte Carlo", ref monteCarloWorksheet))
            {
                monteCarloWorksheet.Select();
            }

            string path = Path.Combine(mcFolderName, filename);
            // Appends the xlsx extension to the base name.
            path = path + ".xlsx";
            if (!Directory.Exists(Path.GetDirectoryName(path))) Directory.CreateDirectory(Path.GetDirectoryName(path));
            mcWrapper.Worksheet.Workbook.SaveAs(path, SpreadsheetGear.FileFormat.OpenXMLWorkbook);
            return path;
        }


        /// <summary>
        /// Saves under a name built from the entry's tag, sanitised with '_' as the replacement
        /// character. The workbook's FullName then points at this path, which later feeds the Monte
        /// Carlo file name and the summary links.
        /// </summary>
        private string saveTradeSimulationDocument(TSTradeListWrapper tlWrapper, TSSimulationSettingsWrapper settingsWrapper, string folderName)
        {
            IWorksheet tradeListWorksheet = null;
            if (ExcelReportsHelper.TryGetWorksheet(tlWrapper.workbook, "Trade List", ref tradeListWorksheet))
            {
                tradeListWorksheet.Select();
            }

            string filename = FileHelpers.SanitizeFilename($@"TradeSimulation_[{settingsWrapper.Tag}]_", '_');
            string dpath = Path.Combine(folderName, filename);
            dpath = dpath + ".xlsx";
            if (!Directory.Exists(Path.GetDirectoryName(dpath))) Directory.CreateDirectory(Path.GetDirectoryName(dpath));
            tlWrapper.workbook.SaveAs(dpath, SpreadsheetGear.FileFormat.OpenXMLWorkbook);
            return dpath;
        }
    }
}
