/*
 * Builds a Monte Carlo report from a template workbook. It copies a trade list's returns into the
 * Monte Carlo sheet, then for each fixed fraction resamples those returns many times and writes
 * the sorted outcomes to a per-fraction copy of the Distribution Template sheet. Each copy's 5th,
 * 50th and 95th percentile row is appended to the ER_DISTRIBUTION_SUMMARY_DATA table, whose
 * workbook name is re-pointed as rows are added. The template sheet is deleted only after all
 * fractions are done, because every copy is made from it. Named ranges are repeatedly shrunk,
 * grown and redefined, so later steps depend on earlier ones having reset them, and the finished
 * workbook is either saved to disk or kept in memory.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using JalveVel.Controls;
using JalveVel.Core;

namespace JalveVel.Reports
{
    class MCTask : ExcelTask
    {
        /// <summary>
        /// Chooses between saving the report to a file and exposing it in ReportWorkbook.
        /// DoExcelTask sets only the member that matches.
        /// </summary>
        public bool SaveToFile { get; set; } = true;
        public IWorkbook ReportWorkbook;

        internal MCTask(IWorkbook templateWorkbook) : base(templateWorkbook) { }

        public HashSet<string> inclusionSymbols { get; set; }
        public string InputReportFolder { get; set; }
        public string InputReportBaseName { get; set; }
        /// <summary>
        /// When set, this workbook is used directly, and the filename lookup, existence check and
        /// report title steps are skipped.
        /// </summary>
        public IWorkbook InputTradeListWorkbook { get; set; }

        /// <summary>
        /// Name of the sheet read from the input workbook. The copy is always renamed to Trade
        /// List, whatever this value is.
        /// </summary>
        public string InputTLWorksheetName { get; set; } = "Trade List";
        /// <summary>
        /// Passed as the two header parts to ExcelReportsHelper.GetColDataRange to locate the
        /// returns column in the copied trade list.
        /// </summary>
        public (string,string) InputTLReturnsHeader { get; set; } = ("", "PL %");

        private List<double> _fixedFractions;
        /// <summary>
        /// Based on the ER_SETTING_MC_VARYFIXEDFRACTION range.
        /// </summary>
        public List<double> FixedFractions
        {
            get
            {
                // Computed once and then cached. It defaults to a single fraction of 1, or to the
                // ten fractions 0.1 to 1.0 when the template's vary flag converts to true.
                // Assigning through the setter replaces the list and skips the template lookup,
                // and assigning null makes the next read recompute it.
                if (_fixedFractions == null)
                {
                    _fixedFractions = new List<double> { 1 };
                    if (Convert.ToBoolean(ExcelReportsHelper.TryGetNamedRange(templateWorkbook.Worksheets["Template Info"], "ER_SETTING_MC_VARYFIXEDFRACTION").Value))
                    {
                        _fixedFractions = new List<double> { .1, .2, .3, .4, .5, .6, .7, .8, .9, 1.0 };
                    }
                }
                return _fixedFractions;
            }
            set { _fixedFractions = value; }
        }

        #region task main
        protected override string DisplayName
        {
            get
            {
                return "Excel Report";
            }
        }

        public override Version MinRequiredTemplateLicense
        {
            get
            {
                return new Version(2020, 5);
            }
        }

        protected override bool DoExcelTask()
        {
            // Both branches run the same preparation on templateWorkbook. They differ only in
            // whether the result is saved with its path stored, or the workbook itself is kept.
            if (SaveToFile)
            {
                ReportFilename = createExcelWorkbook(templateWorkbook);
                return false;
            }
            else
            {
                ReportWorkbook = createExcelWorkbookInMemory(templateWorkbook);
                return false;
            }
        }

        /// <summary>
        /// Prepares the report workbook and saves it.
        /// </summary>
        /// <param name="templateWorkbook"></param>
        /// <returns>location where the file was saved</returns>
        private string createExcelWorkbook(IWorkbook templateWorkbook)
        {
            prepareWorkbook(templateWorkbook);

            // Save the fileName of the workbook
            string folderName = string.IsNullOrEmpty(InputReportFolder) ? PathResolver.UserReportsDir : InputReportFolder;
            // The folder falls back to the user reports directory when none is given, and the base
            // name comes from getReportBaseName's fallback chain.
            string baseName = getReportBaseName(templateWorkbook);
            return ExcelReportsHelper.SaveExcelReport(templateWorkbook, baseName, folderName);
        }

        private IWorkbook createExcelWorkbookInMemory(IWorkbook templateWorkbook)
        {
            // The template workbook is modified in place and returned as the report, so the
            // caller's template instance becomes the report.
            prepareWorkbook(templateWorkbook);
            return templateWorkbook;
        }

        private IRange prepareWorkbook(IWorkbook templateWorkbook)
        {
            ReportProgress(0, "Creating Spreadsheet", 0);
            IWorksheet templateInfoSheet = templateWorkbook.Worksheets["Template Info"];

            IWorkbook inputWorkbook = InputTradeListWorkbook;
            if (inputWorkbook == null) 
            { 
                string inputFilename = getInputFilename(templateInfoSheet); 
                validateInputFile(inputFilename); 
                inputWorkbook = Factory.GetWorkbook(inputFilename);
                setupReportTitle(templateInfoSheet, inputFilename); 
            }            

            // Copies land after the last sheet. The trade list must be copied before the returns
            // range is set up, because the returns are read from this copy.
            var tradeListSheet = new TSTradeListWrapper(copyTradeList(inputWorkbook, templateWorkbook));
            new TSSimulationSettingsWrapper(copySimSettingsSheet(inputWorkbook, templateWorkbook));
            // The report names the list the copied trades ran on, so a trade selected in it charts that list's bars.
            NameSymbolList(templateWorkbook, inputWorkbook.Names["ER_SYMBOLLIST"]?.Comment);
            IWorksheet monteCarloSheet = templateWorkbook.Worksheets["Monte Carlo"];
            // The returns range is rebuilt first, so the Monte Carlo formulas and the distribution
            // step read the new trade returns.
            IRange returnsRange = setupOriginalReturnsRange(monteCarloSheet, tradeListSheet);

            int tradesPerSimulaiton = getSettingValue<int>(templateInfoSheet, "ER_SETTING_MC_TRADESPERSIMULATION");
            int numberOfRuns = getSettingValue<int>(templateInfoSheet, "ER_SETTING_MC_NUMBEROFRUNS");

            // Sized to tradesPerSimulation rows before recalculation, so the sheet's formulas and
            // the equity chart cover one simulated path of that length.
            IRange monteCarloDataRange = setupMonteCarloDataRange(monteCarloSheet, tradesPerSimulaiton);
            updateChartWithMonteCarloData(monteCarloSheet, monteCarloDataRange);

            // Recalculation runs after the data ranges and chart are resized and before the
            // distributions, so the sheet's formulas reflect the new returns and row count.
            templateWorkbook.WorkbookSet.Calculate();

            // Resets the summary table to one empty row. Each distribution then appends a row and
            // leaves one blank row at the end, which the finalize step trims.
            clearDistributionSummaryData(monteCarloSheet);

            // Distributions are built only when the returns hold at least one real number. The
            // resampling loop keeps drawing until it hits a numeric cell, so this check also
            // matters there.
            if (firstColContainsAtLeastOneValue(returnsRange))
            {
                generateDistributions(returnsRange, numberOfRuns, tradesPerSimulaiton, monteCarloSheet);
            }

            finalizeDistributionSummaryData(monteCarloSheet);
            // The template sheet is removed last, since every per-fraction sheet is copied from it
            // and the template's formats are reused for each copy.
            removeTemplateSheet(templateWorkbook, "Distribution Template");

            monteCarloSheet.Select();
            return monteCarloDataRange;
        }

        private string getInputFilename(IWorksheet templateInfoSheet)
        {
            return ExcelReportsHelper.TryGetNamedRange(templateInfoSheet, "ER_SETTING_FILENAME").Text;
        }

        private void validateInputFile(string inputFilename)
        {
            if (!File.Exists(inputFilename))
            {
                throw new FileNotFoundException("Trade Simulation File Not Found", inputFilename);
            }
        }

        private void setupReportTitle(IWorksheet templateInfoSheet, string inputFilename)
        {
            templateInfoSheet.Names["ER_TEMPLATE_TITLE"].RefersToRange.Value = "Monte Carlo Analysis of Trade Simulation: " + Path.GetFileName(inputFilename);
        }

        private IWorksheet copyTradeList(IWorkbook inputWorkbook, IWorkbook templateWorkbook)
        {
            // Placed after the current last sheet and renamed, so later lookups can rely on the
            // name Trade List whatever the source sheet was called.
            IWorksheet tradeListSheet = (IWorksheet)inputWorkbook.Worksheets[InputTLWorksheetName].CopyAfter(templateWorkbook.Worksheets[templateWorkbook.Worksheets.Count - 1]);
            tradeListSheet.Name = "Trade List";
            return tradeListSheet;
        }

        private IWorksheet copySimSettingsSheet(IWorkbook inputWorkbook, IWorkbook templateWorkbook)
        {
            // When the settings-sheet lookup returns null, the null-conditional copy yields null;
            // nothing is renamed and null is returned.
            IWorksheet simSettingsSheet = (IWorksheet)inputWorkbook.Worksheets[TSSimulationSettingsWrapper.WorksheetName]?.CopyAfter(templateWorkbook.Worksheets[templateWorkbook.Worksheets.Count - 1]);
            if (simSettingsSheet != null)
            {
                simSettingsSheet.Name = TSSimulationSettingsWrapper.WorksheetName;
            }
            return simSettingsSheet;
        }

        private IRange setupOriginalReturnsRange(IWorksheet monteCarloSheet, TSTradeListWrapper tradeListSheet)
        {
            IRange inputReturnsRange = ExcelReportsHelper.GetColDataRange(tradeListSheet.worksheet, InputTLReturnsHeader.Item1, InputTLReturnsHeader.Item2);
            IRange returnsRange = monteCarloSheet.Names["ER_ORIGINAL_RETURNS"].RefersToRange;
            // ClearContents empties the whole old range, while rows 1 onward are fully cleared,
            // including formats. Row 0 keeps its formats so it can act as the pattern copied down
            // below.
            returnsRange.ClearContents();
            returnsRange[1, 0, returnsRange.RowCount - 1, returnsRange.ColumnCount - 1].Clear();
            // Pasted as values only, so the report keeps the numbers and not the trade list's
            // formulas.
            inputReturnsRange.Copy(returnsRange[0, 0], PasteType.Values, PasteOperation.None, true, false);
            // Narrows the range to the first column and to as many rows as the input column; for
            // example, 250 input rows give rows 0–249.
            returnsRange = returnsRange[0, 0, inputReturnsRange.RowCount - 1, 0];
            if (returnsRange.RowCount > 1)
            {
                IRange source = returnsRange[0, 0, 0, returnsRange.ColumnCount - 1];
                IRange target = returnsRange[1, 0, returnsRange.RowCount - 1, returnsRange.ColumnCount - 1];
                source.Copy(target, PasteType.Formats, PasteOperation.None, false, false);
            }
            // Redefining the name points ER_ORIGINAL_RETURNS at the new extent, so formulas and
            // MCResultWrapper see exactly the copied returns.
            monteCarloSheet.Names.Add("ER_ORIGINAL_RETURNS", "=" + returnsRange.GetAddress(true, true, ReferenceStyle.A1, false, null));
            return returnsRange;
        }

        private IRange setupMonteCarloDataRange(IWorksheet monteCarloSheet, int tradesPerSimulation)
        {
            IRange wideMcDataRange = monteCarloSheet.Names["ER_MCDATA"].RefersToRange;
            // Clears everything below the first row, whose cells are kept as the pattern to copy.
            wideMcDataRange[1, 0, wideMcDataRange.RowCount - 1, wideMcDataRange.ColumnCount - 1].Clear();
            // For tradesPerSimulation = 100, the range becomes rows 0–99 across all the original
            // columns.
            IRange mcData = wideMcDataRange[0, 0, tradesPerSimulation - 1, wideMcDataRange.ColumnCount - 1];
            monteCarloSheet.Names.Add("ER_MCDATA", "=" + mcData.GetAddress(true, true, ReferenceStyle.A1, false, null));
            if (mcData.RowCount > 1)
            {
                IRange source = mcData[0, 0, 0, mcData.ColumnCount - 1];
                IRange target = mcData[1, 0, mcData.RowCount - 1, mcData.ColumnCount - 1];
                // A plain Copy carries the first row's formulas and formats down, so each row
                // repeats the row-relative formulas for one trade.
                source.Copy(target);
            }
            return mcData;
        }

        private void updateChartWithMonteCarloData(IWorksheet monteCarloSheet, IRange mcData)
        {
            // Update Chart with max trades
            SpreadsheetGear.Charts.IChart chart = monteCarloSheet.Shapes["EquityChart"].Chart;
            IRange relEquityRange = monteCarloSheet.Names["ER_COL_RELEQUITY"].RefersToRange;
            // Only the part of ER_COL_RELEQUITY inside the resized data range is charted, so the
            // series length follows tradesPerSimulation.
            IRange dataRange = mcData.Intersect(relEquityRange);
            chart.SeriesCollection[0].Values = dataRange;
            chart.ChartTitle.Text = "Relative Equity";
        }

        private void clearDistributionSummaryData(IWorksheet monteCarloSheet)
        {
            IRange distSummaryRange = monteCarloSheet.Names["ER_DISTRIBUTION_SUMMARY_DATA"].RefersToRange;
            distSummaryRange.ClearContents();
            // Shrinks the range to its first row only. From here, the copy routine grows the name
            // by one row per distribution.
            distSummaryRange = distSummaryRange[0, 0, 0, distSummaryRange.ColumnCount - 1];
            monteCarloSheet.Names.Add("ER_DISTRIBUTION_SUMMARY_DATA", "=" + distSummaryRange.GetAddress(true, true, ReferenceStyle.A1, false, null));
        }

        private void generateDistributions(IRange originalReturnsRange, int numberOfRuns, int tradesPerSimulation, 
            IWorksheet monteCarloSheet)
        {
            // Produces one sheet and one summary row per fraction, in FixedFractions order.
            foreach (double fixedFraction in FixedFractions)
            { 
                IWorksheet distSheet = buildDistributionSheet(originalReturnsRange, fixedFraction, numberOfRuns, tradesPerSimulation, monteCarloSheet);
                copyDistributionSummaryToMonteCarloSheet(distSheet, monteCarloSheet);
            }
        }

        private void finalizeDistributionSummaryData(IWorksheet monteCarloSheet)
        {
            IRange distSummaryRange = monteCarloSheet.Names["ER_DISTRIBUTION_SUMMARY_DATA"].RefersToRange;
            // A single row means no distribution was appended, so the remaining row is simply
            // emptied. Otherwise the trailing blank row left by the last append is dropped; for
            // example, 10 fractions grow the range to 11 rows, and it is cut back to 10.
            if (distSummaryRange.RowCount == 1)
            {
                monteCarloSheet.Names["ER_DISTRIBUTION_SUMMARY_DATA"].RefersToRange.ClearContents();
            }
            else
            {
                distSummaryRange = distSummaryRange[0, 0, distSummaryRange.RowCount - 2, distSummaryRange.ColumnCount - 1];
                monteCarloSheet.Names.Add("ER_DISTRIBUTION_SUMMARY_DATA", "=" + distSummaryRange.GetAddress(true, true, ReferenceStyle.A1, false, null));
            }
        }

        private void removeTemplateSheet(IWorkbook templateWorkbook, string sheetName)
        {
            IWorksheet distributionInputSheet = templateWorkbook.Worksheets[sheetName];
            distributionInputSheet.Delete();
        }

        private string getReportBaseName(IWorkbook templateWorkbook)
        {
            // Base name precedence is InputReportBaseName, then the comment on the template's
            // ER_TEMPLATE_NAME name, then the literal MonteCarlo.
            string baseName = InputReportBaseName;
            if (string.IsNullOrEmpty(baseName)) 
            { 
                baseName = templateWorkbook.Names["ER_TEMPLATE_NAME"]?.Comment; 
                if (string.IsNullOrEmpty(baseName)) { baseName = "MonteCarlo"; }
            }
            return baseName;
        }

        private T getSettingValue<T>(IWorksheet templateInfoSheet, string rangeName)
        {
            
            // Convert.ChangeType turns the cell value into T. For int, the usual double cell value
            // is rounded with halves going to the even number, so 2.5 becomes 2.
            return (T)Convert.ChangeType(ExcelReportsHelper.TryGetNamedRange(templateInfoSheet, rangeName).Value, typeof(T));
        }
        #endregion

        /// <summary>
        /// If we have numbers that can be used to build distributions, let's try to do that.
        /// </summary>
        /// <returns></returns>
        private bool firstColContainsAtLeastOneValue(IRange range)
        {
            // Checks only the first column and stops at the first cell that is numeric and not
            // NaN.
            bool anyValue = false;
            for (int row = 0; row < range.RowCount; row++)
            {
                if (range[row, 0].ValueType == SpreadsheetGear.ValueType.Number && !double.IsNaN(Convert.ToDouble(range[row, 0].Value)))
                {
                    anyValue = true;
                    break;
                }
            }
            return anyValue;
        }

        private void copyDistributionSummaryToMonteCarloSheet(IWorksheet distSheet, 
            IWorksheet monteCarloSheet)
        {
            IRange cumulativeSummary = distSheet.Names["ER_CUMULATIVESUMMARY"].RefersToRange;
            IRange mcDistributionSummary = monteCarloSheet.Names["ER_DISTRIBUTION_SUMMARY_DATA"].RefersToRange;
            // The append target is always the range's last row. It is blank, except on the first
            // call, when the range is the single cleared row.
            IRange lastRow = mcDistributionSummary[mcDistributionSummary.RowCount - 1, 0, mcDistributionSummary.RowCount - 1, mcDistributionSummary.ColumnCount - 1];
            // From the second append on, the blank last row is filled down and its contents
            // cleared, so it takes the table's layout before values are pasted into it.
            if (mcDistributionSummary.RowCount > 1)
            {
                lastRow.FillDown();
                lastRow.ClearContents();
            }
            // Pasting values only detaches the summary row from the distribution sheet's formulas.
            cumulativeSummary.Copy(lastRow, PasteType.Values, PasteOperation.None, false, false);
            // Taking rows 0 to RowCount gives RowCount + 1 rows, which leaves a blank row at the
            // end for the next append.
            mcDistributionSummary = mcDistributionSummary[0, 0, mcDistributionSummary.RowCount, mcDistributionSummary.ColumnCount - 1];
            monteCarloSheet.Names.Add("ER_DISTRIBUTION_SUMMARY_DATA", "=" + mcDistributionSummary.GetAddress(true, true, ReferenceStyle.A1, false, null));
            lastRow = mcDistributionSummary[mcDistributionSummary.RowCount - 1, 0, mcDistributionSummary.RowCount - 1, mcDistributionSummary.ColumnCount - 1];
        }

        #region distribution computation
        private IWorksheet buildDistributionSheet(IRange returnsRange, 
            double fixedFraction, 
            int numSimulations, 
            int numTradesPerSimulation,
            IWorksheet monteCarloSheet)
        {
            IWorksheet distributionTemplate = this.templateWorkbook.Worksheets["Distribution Template"];
            IRange cumulativeDataRange = distributionTemplate.Names["ER_CUMULATIVEDATA"].RefersToRange;
            // Each copy is inserted directly after the Monte Carlo sheet, so later fractions end
            // up nearer to it than earlier ones.
            IWorksheet distSheet = (IWorksheet) distributionTemplate.CopyAfter(monteCarloSheet);
            // The sheet name uses two-decimal formatting, so fraction 0.3 gives FF 0.30. The title
            // appends the same number to the template's title text.
            distSheet.Name = $"FF {fixedFraction:N2}";
            IRange worksheetTitleRange = distSheet.Names["ER_WORKSHEET_TITLE"].RefersToRange;
            string fixedFractionStr = $"{worksheetTitleRange.Text} {fixedFraction:N2}";
            worksheetTitleRange.Value = fixedFractionStr;

            // The DataView over the table gives index access to the rows that
            // getMonteCarloDistribution has already sorted.
            var distributionDataTable = new System.Data.DataView(getMonteCarloDistribution(returnsRange, fixedFraction, numSimulations, numTradesPerSimulation));

            IRange cumulativeData = distSheet.Names["ER_CUMULATIVEDATA"].RefersToRange;
            cumulativeData.ClearContents();
            var row = 0;
            var xCol = 0;
            var finalEquityCol = 1;
            var finalMaxDDCol = 2;
            // Writes one sheet row per simulation, with CumulativeX, FinalEquity and FinalMaxDD in
            // the first three columns.
            for (int i = 0; i < distributionDataTable.Count; i++)
            {
                cumulativeData[row, xCol].Value = distributionDataTable[i]["CumulativeX"];
                cumulativeData[row, finalEquityCol].Value = distributionDataTable[i]["FinalEquity"];
                cumulativeData[row, finalMaxDDCol].Value = distributionDataTable[i]["FinalMaxDD"];
                row++;
            }

            // Re-points the name at exactly the written rows, so charts and formulas span
            // numSimulations rows.
            cumulativeData = cumulativeData[0, 0, distributionDataTable.Count - 1, finalMaxDDCol];
            distSheet.Names.Add("ER_CUMULATIVEDATA", "=" + cumulativeData.GetAddress(true, true, ReferenceStyle.A1, false, null));
            // Formats come from the first row of the template's own ER_CUMULATIVEDATA, which the
            // template sheet still holds.
            cumulativeDataRange[0, 0, 0, finalMaxDDCol].Copy(cumulativeData, PasteType.Formats, PasteOperation.None, false, false);

            // Update Final Equity chart
            SpreadsheetGear.Charts.IChart chart = distSheet.Shapes["FinalEquityChart"].Chart;
            // Chart series are bound by column, so the cumulative data must stay in columns A to C
            // of the copied sheet.
            IRange xValuesRange = cumulativeData.Intersect(distSheet.Range["A:A"]);
            IRange yValuesRange = cumulativeData.Intersect(distSheet.Range["B:B"]);
            SpreadsheetGear.Charts.ISeries series = chart.SeriesCollection[0];
            series.XValues = xValuesRange;
            series.Values = yValuesRange;
            // Series 1 is given the single x value 0.5, the middle of the 0–1 CumulativeX axis.
            // The drawdown chart below does the same.
            chart.SeriesCollection[1].XValues = "={.5}";

            // Update Final Max DD chart
            SpreadsheetGear.Charts.IChart mddChart = distSheet.Shapes["FinalMaxDDChart"].Chart;
            xValuesRange = cumulativeData.Intersect(distSheet.Range["A:A"]);
            yValuesRange = cumulativeData.Intersect(distSheet.Range["C:C"]);
            SpreadsheetGear.Charts.ISeries series2 = mddChart.SeriesCollection[0];
            series2.XValues = xValuesRange;
            series2.Values = yValuesRange;
            mddChart.SeriesCollection[1].XValues = "={.5}";

            IRange cumulativeSummary = distSheet.Names["ER_CUMULATIVESUMMARY"].RefersToRange;
            // Percentiles are read by index into the sorted rows. With 1000 simulations the
            // offsets are 50, 500 and 950, and the floor keeps each of them below Count whenever
            // there is at least one row.
            int offset5 = (int)Math.Floor(distributionDataTable.Count * .05);
            int offset50 = (int)Math.Floor(distributionDataTable.Count * .50);
            int offset95 = (int)Math.Floor(distributionDataTable.Count * .95);
            cumulativeSummary.ClearContents();
            // Columns E–K receive the fraction, then the 5/50/95 equity values, then the 5/50/95
            // drawdown values. This is the row later pasted into the Monte Carlo summary.
            cumulativeSummary.Intersect(distSheet.Range["E:E"]).Value = fixedFraction;
            cumulativeSummary.Intersect(distSheet.Range["F:F"]).Value = distributionDataTable[offset5]["FinalEquity"];
            cumulativeSummary.Intersect(distSheet.Range["G:G"]).Value = distributionDataTable[offset50]["FinalEquity"];
            cumulativeSummary.Intersect(distSheet.Range["H:H"]).Value = distributionDataTable[offset95]["FinalEquity"];
            cumulativeSummary.Intersect(distSheet.Range["I:I"]).Value = distributionDataTable[offset5]["FinalMaxDD"];
            cumulativeSummary.Intersect(distSheet.Range["J:J"]).Value = distributionDataTable[offset50]["FinalMaxDD"];
            cumulativeSummary.Intersect(distSheet.Range["K:K"]).Value = distributionDataTable[offset95]["FinalMaxDD"];
            return distSheet;
        }

        /// <summary>
        /// Returns the monte carlo distribution for the given Equity and Max DD parameters
        /// </summary>
        /// <param name="fixedFraction"></param>
        /// <param name="numSimulations"></param>
        /// <param name="numTradesPerSimulation"></param>
        /// <returns></returns>
        public System.Data.DataTable getMonteCarloDistribution(IRange returnsRange,
            double fixedFraction, 
            int numSimulations, 
            int numTradesPerSimulation)
        {
            var distributionDataTable = new System.Data.DataTable("Distribution");
            distributionDataTable.Columns.Add("CumulativeX", typeof(double));
            distributionDataTable.Columns.Add("FinalEquity", typeof(double));
            distributionDataTable.Columns.Add("FinalMaxDD", typeof(double));

            // linspace supplies the 0–1 x positions and also sets how many simulations run, one
            // per point.
            List<double> cumSumX = linspace(0, 1, numSimulations);
            List<double> finalEquities = new List<double>(cumSumX.Count);
            List<double> finalMaxDDs = new List<double>(cumSumX.Count);

            for (int i = 0; i < cumSumX.Count; i++)
            {
                getMonteCarloFinalValues(returnsRange, fixedFraction, numTradesPerSimulation, out var finalEquity, out var finalMaxDD);
                finalEquities.Add(finalEquity);
                finalMaxDDs.Add(finalMaxDD);
            }

            // Equities and drawdowns are sorted independently, so a row pairs the i-th smallest of
            // each rather than the two results of one simulation. Each column thus forms an
            // empirical cumulative distribution against CumulativeX.
            finalEquities.Sort((x, y) => x.CompareTo(y));
            finalMaxDDs.Sort((x, y) => x.CompareTo(y));

            for (int i = 0; i < cumSumX.Count; i++)
            {
                var row = distributionDataTable.NewRow();
                row["CumulativeX"] = cumSumX[i];
                row["FinalEquity"] = finalEquities[i];
                row["FinalMaxDD"] = finalMaxDDs[i];
                distributionDataTable.Rows.Add(row);
            }

            return distributionDataTable;
        }

        /// <summary>
        /// Returns the final Equity and maxDD for a single distribution based on the Montecarlo Distribution Builder logic.
        /// Returns are provided as a range.
        /// </summary>
        /// <param name="fixedFraction"></param>
        /// <param name="tradesPerSimulation"></param>
        public void getMonteCarloFinalValues(IRange returnsRange, double fixedFraction, int tradesPerSimulation, 
            out double finalEquity, out double finalMaxDD)
        {
            // Every path starts at equity 1 with no drawdown, and returns are drawn with
            // replacement.
            finalEquity = 1;
            finalMaxDD = 0;
            var firstEquity = finalEquity;
            var highEquity = firstEquity;
            for (int i = 0; i < tradesPerSimulation; i++)
            {
                int index;
                do
                {
                    // Keeps redrawing past blank and text cells. The loop ends only once a numeric
                    // cell is drawn.
                    index = RandomGenerator.Instance.Next(0, returnsRange.RowCount);
                } while (returnsRange[index, 0].ValueType != SpreadsheetGear.ValueType.Number);
                var tta = Convert.ToDouble(returnsRange[index, 0].Value);
                // Equity compounds by fraction times return. Starting from 1 with fraction 0.5, a
                // return of 0.1 gives 1.05, and a following return of -0.2 gives 1.05 − 0.105 =
                // 0.945.
                var addon = finalEquity * fixedFraction * tta;
                finalEquity += addon;

                highEquity = Math.Max(highEquity, finalEquity);
                // Drawdown is the fall from the running peak as a share of that peak, and the
                // largest value is kept. In the example above it is (1.05 − 0.945) / 1.05 = 0.1.
                var ddp = (highEquity - finalEquity) / highEquity;
                finalMaxDD = Math.Max(finalMaxDD, ddp);
            }
        }

        private static List<double> linspace(double start, double end, int n)
        {
            List<double> result = new List<double>();
            // The step divides the interval into n − 1 gaps so both ends are included; linspace(0,
            // 1, 5) gives 0, 0.25, 0.5, 0.75, 1.
            double step = (end - start) / (n - 1);
            for (int i = 0; i < n; i++)
            {
                result.Add(start + (i * step));
            }
            return result;
        }
        #endregion
    }
}
