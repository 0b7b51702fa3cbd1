/*
 * Runs a Monte Carlo simulation for each trade simulation workbook linked from multi-factor report
 * rows and gathers the results into the batch summary template. DoExcelTask prepares an output
 * folder, then for each input row opens the linked workbook and picks its returns sheet and
 * headers. It runs one MCTask per header through doMonteCarlo and passes each resulting workbook
 * to MCBatchSummaryWrapper, which adds the rows. Settings come from the template's Template Info
 * sheet and rows go to its Summary sheet, both wrapped once in the constructor; the finished
 * template is saved into the output folder.
 */
using JalveVel.Core;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;

namespace JalveVel.Reports
{
    internal class MCBatchTask : ExcelTask
    {
        /// <summary>
        /// Pairs each multi-factor report row with the path of the workbook it links to; if left
        /// null, DoExcelTask fills it from the template's input files.
        /// </summary>
        public List<(MFSummaryWrapper.SummaryReportRecord, string)> InputMFReportRecords;
        MCBatchInfoWrapper batchInfoWrapper;
        MCBatchSummaryWrapper batchSummaryWrapper;
        public List<string> OutputTaggedFiles = new List<string>();

        internal MCBatchTask(IWorkbook templateWorkbook)
            : base(templateWorkbook)
        {
            this.batchInfoWrapper = new MCBatchInfoWrapper(base.templateWorkbook.Worksheets["Template Info"]);
            this.batchSummaryWrapper = new MCBatchSummaryWrapper(templateWorkbook.Worksheets["Summary"]);
        }

        protected override string DisplayName => "MonteCarloBatch";
        public override Version MinRequiredTemplateLicense => new Version(2024, 4);

        /// <summary>
        /// Apply the Monte Carlo Simulation across many files
        /// </summary>
        protected override bool DoExcelTask()
        {
            //Check and create batch output folder
            string outputFolder = batchInfoWrapper.OutputFolder;
            // An existing output folder is not reused; the name GetUniqueFolderName returns under
            // the same parent is taken instead.
            if (Directory.Exists(batchInfoWrapper.OutputFolder))
            {
                var lastfolder = FileHelpers.GetLastFolderName(outputFolder);
                var parentFolder = FileHelpers.GetParentFolder(outputFolder);
                var uniqueFolder = FileHelpers.GetUniqueFolderName(parentFolder, lastfolder);
                outputFolder = Path.Combine(parentFolder, uniqueFolder);
            }
            if (!Directory.Exists(outputFolder))
            {
                try
                {
                    Directory.CreateDirectory(outputFolder);
                }
                catch (Exception ex)
                {
                    // A creation failure surfaces as FileNotFoundException carrying the folder
                    // path, with the original error as the inner exception.
                    throw new FileNotFoundException("Unable to create folder", outputFolder, ex);
                }
            }

            // Without records given, the rows of the multi-factor reports the template names are
            // taken, each with the Monte Carlo workbook it links to.
            if (InputMFReportRecords == null)
                InputMFReportRecords = batchInfoWrapper.InputFilenames.SelectMany(f => new MFSummaryWrapper(Factory.GetWorkbook(f).Worksheets["Summary"]).GetSummaryReportRecords())
                    .Where(r => r.FileLink.Hyperlinks.Count > 0).Select(r => (r, r.FileLink.Hyperlinks[0].Address)).ToList();
            // Item2 is the linked workbook path; that workbook is opened once and reused for every
            // returns header of its row.
            for (int i = 0; i < InputMFReportRecords.Count; i++)
            {
                string filenameMF = InputMFReportRecords[i].Item2;
                IWorkbook tlWorkbook = Factory.GetWorkbook(filenameMF);

                string sheetName = getReturnsSheetName(tlWorkbook);

                var returnHeaders = getReturnsHeaders(tlWorkbook, sheetName);
                foreach (var header in returnHeaders)
                {
                    // Progress uses only the row index, so every header of one row reports the
                    // same percent; row 1 of 4 reports 25.
                    base.ReportProgress((int)(((double)i / InputMFReportRecords.Count)*100), $"Processing Returns: Header Maj: {header.Item1}, Min: {header.Item2} : {Path.GetFileName(filenameMF)}");

                    string mcFilename = doMonteCarlo(tlWorkbook, outputFolder, sheetName, header);
                    IWorkbook mcWorkbook = Factory.GetWorkbook(mcFilename);
                    var mcResultWrapper = new MCResultWrapper(mcWorkbook.Worksheets["Monte Carlo"]);
                    batchSummaryWrapper.AddSummaryData(InputMFReportRecords[i], mcResultWrapper, header);
                }
            }
            
            // The template row can be deleted only after every row is added; selecting the summary
            // sheet makes it the active sheet in the saved report.
            batchSummaryWrapper.RemoveFormatRow();
            batchSummaryWrapper.Worksheet.Select();
            base.ReportFilename = ExcelReportsHelper.SaveExcelReport(templateWorkbook, "MonteCarloBatchSummary", outputFolder);
            
            return false;
        }


        /// <summary>
        /// Trade List yields the single PL % header. Strategies yields PL % plus one ∆ % entry per
        /// major header name, so two strategies give three Monte Carlo runs. Sheet names are
        /// compared upper-cased, and any other name gives no headers and so no runs.
        /// </summary>
        private List<(string, string)> getReturnsHeaders(IWorkbook tlWorkbook, string sheetName)
        {
            var returnHeaders = new List<(string, string)>();
            IWorksheet tlSheet = tlWorkbook.Worksheets[sheetName];
            switch (sheetName.ToUpper())
            {
                case "TRADE LIST":
                    returnHeaders.Add(("", "PL %"));
                    break;
                case "STRATEGIES":
                    returnHeaders.Add(("", "PL %"));
                    foreach (string strategyName in ExcelReportsHelper.GetMajorHeaderNames(tlSheet))
                    {
                        returnHeaders.Add((strategyName, "∆ %"));
                    }
                    break;
            }
            return returnHeaders;
        }

        /// <summary>
        /// Strategies is chosen whenever the workbook has that sheet; otherwise Trade List is
        /// assumed without checking that it exists.
        /// </summary>
        private string getReturnsSheetName(IWorkbook tlWorkbook)
        {
            string sheetName = "Trade List";

            if (tlWorkbook.Worksheets["Strategies"] != null)
            {
                sheetName = "Strategies";
            }

            return sheetName;
        }

        private string doMonteCarlo(IWorkbook tlWorkbook, string outputFolder, string worksheetName, (string,string) header)
        {
            //Load MonteCarlo template and apply settings
            var tsMonteCarloWorkbook = ExcelReportsHelper.OpenTemplateViaStream(PathResolver.SystemTemplateMonteCarlo);
            var mcInfoWrapper = new MCInfoWrapper(tsMonteCarloWorkbook);
            mcInfoWrapper.TradeSimulationFilename = tlWorkbook.FullName;
            mcInfoWrapper.TradesPerSimulation = batchInfoWrapper.TradesPerSimulation;
            mcInfoWrapper.NumberOfRuns = batchInfoWrapper.NumberOfRuns;
            
            //Do the monte carlo simulation and produce a file report named for the simulation
            var mcReportBaseName = RegexUtilities.GetBaseNameFromFilename(mcInfoWrapper.TradeSimulationFilename);
            // A base name containing TradeSimulation has it replaced by MonteCarlo, so
            // X_TradeSimulation becomes X_MonteCarlo; other names are used unchanged.
            if (mcReportBaseName.Contains("TradeSimulation"))
            {
                mcReportBaseName = mcReportBaseName.Replace("TradeSimulation", "MonteCarlo");
            }

            var mcTask = new MCTask(tsMonteCarloWorkbook);
            mcTask.InputReportFolder = outputFolder;
            mcTask.InputReportBaseName = mcReportBaseName;
            mcTask.InputTLReturnsHeader = header;
            mcTask.InputTLWorksheetName = worksheetName;
            // Each run uses the single fixed fraction 0.05. The caller opens ReportFilename
            // straight away, so that file must exist once TaskStart returns.
            mcTask.FixedFractions = new List<double>() { 0.05 };
            mcTask.TaskStart();
            return mcTask.ReportFilename;
        }
    }
}
