/*
 * Builds a %B buckets Excel report for the current symbol list over the year ending today.
 * DoExcelTask first sets up the list's data manager. createPctBCsv then runs a selector design
 * pass with a %B ranking group filter. createPctBWorkbook loads the resulting CSV into the
 * template workbook, fills the template formulas down to the data length and points the chart
 * series at the filled ranges. The default price provider's data manager gets the same date window
 * and is handed, with the workbook, to ExcelReportsHelper.ProcessWorkbook before the report is
 * saved. The template workbook is changed in place and returned, not copied.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Core;
using SpreadsheetGear;
using SpreadsheetGear.Charts;
using System;
using System.Collections.Generic;
using System.IO;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Selectors;
using JalveVel.Business;

namespace JalveVel.Reports
{
    /// <summary>
    /// Writes into the template workbook given to the base ExcelTask. The template has to contain
    /// every sheet, named range, chart sheet, shape and chart series that this class looks up by
    /// name.
    /// </summary>
    internal class CreatePctBBucketsReportTask : ExcelTask
    {
        internal CreatePctBBucketsReportTask(IWorkbook templateWorkbook) : base(templateWorkbook) { }

        protected override string DisplayName => "Create %B Buckets Report";

        /// <summary>
        /// Returns false on every path, including after a successful save. The saved path is
        /// exposed through ReportFilename. With no symbol list, nothing is built.
        /// </summary>
        protected override bool DoExcelTask()
        {
            if (SymbolList == null) { return false; }
            var dataManager = SymbolList.GetDataManager();
            dataManager.IsBarSeriesCachingEnabled = true;
            dataManager.IsDataProviderCachingEnabled = true;
            dataManager.EndTime = DateTime.Today;
            // StartTime is derived from EndTime, so the window is exactly one year. createPctBCsv
            // computes the same window again on its own from DateTime.Today.
            dataManager.StartTime = dataManager.EndTime.AddYears(-1);

            //create the csv file for a symbol list.
            var pctBCsvFile = createPctBCsv(dataManager);

            //create a wb for the results of a data manager's symbol list.
            var pctBBucketsWb = createPctBWorkbook(pctBCsvFile, SymbolList);

            var workbookDate = ExcelReportsHelper.GetSymbolInfos(pctBBucketsWb.Names);
            // If there is no default provider, this step is skipped and the workbook is saved as
            // filled. Otherwise its data manager gets the same window and caching flags, so
            // ProcessWorkbook reads over the same year.
            PriceDataProvider spyProvider = Providers.Instance.GetDefaultProvider();
            if (spyProvider != null)
            {
                var edgeDataMgr = spyProvider.DataManager;
                edgeDataMgr.StartTime = dataManager.StartTime;
                edgeDataMgr.EndTime = dataManager.EndTime;
                edgeDataMgr.IsBarSeriesCachingEnabled = true;
                edgeDataMgr.IsDataProviderCachingEnabled = true;
                if (edgeDataMgr != null) { ExcelReportsHelper.ProcessWorkbook(pctBBucketsWb, edgeDataMgr); }
            }

            ReportFilename = ExcelReportsHelper.SaveExcelReport(pctBBucketsWb);

            return false;
        }

        private void processExtraSymbols(IWorkbook workbook)
        {
        }

        /// <summary>
        /// Only values are cleared in the three template rows, not their formats. The PBBD row then
        /// supplies the formats for the pasted CSV data. The data sheets are filled before the
        /// Parameters sheet.
        /// </summary>
        private IWorkbook createPctBWorkbook(string csvFilename, SymbolList symbolList)
        {
            ReportProgress(0, "Creating Spreadsheet");
            ExcelReportsHelper.ClearValues(templateWorkbook.Names["PBBD_TMPL_ROW"].RefersToRange);
            ExcelReportsHelper.ClearValues(templateWorkbook.Names["PBB_TMPL_ROW"].RefersToRange);
            ExcelReportsHelper.ClearValues(templateWorkbook.Names["PS_TMPL_ROW"].RefersToRange);

            updatePctBWorkbook(csvFilename, templateWorkbook, symbolList);
            updateTradeParametersSheet(templateWorkbook, symbolList);

            return templateWorkbook;
        }

        private IWorkbook updatePctBWorkbook(string csvFilename, IWorkbook templateWorkbook, SymbolList symbolList)
        {
            // Opens the CSV as a separate workbook, and only its first sheet is read.
            IWorkbook csvWorkbook = Factory.GetWorkbook(csvFilename);

            IWorksheet wsChart = templateWorkbook.Worksheets["Charts"];
            IWorksheet wsCsv = csvWorkbook.Worksheets[0];
            IWorksheet wsPctData = templateWorkbook.Worksheets["%B Bucket Data"];

            //Paste in csv
            int rows = wsCsv.UsedRange.RowCount;
            // The first 20 used CSV rows are skipped and the rest are copied. Example: 270 used
            // rows gives numRows 250 and sourceFromRow 20, so CSV rows 20–269 land in %B Bucket
            // Data rows 1–250. With 20 rows or fewer, none of the filling or chart work below
            // runs.
            int numRows = rows - 20;
            if (numRows > 0)
            {
                int sourceFromRow = rows - numRows;

                IRange sourceRange = wsCsv.Range[sourceFromRow, 0, sourceFromRow + numRows - 1, 12]; // & 0 thru 12 across
                IRange destinationRange = templateWorkbook.Names["PBBD_TMPL_ROW"].RefersToRange;
                IRange destinationArea = wsPctData.Range[1, 0, numRows, 12];
                // Formats from the template row are pasted over the whole destination first, then
                // values only. This way the value paste keeps the template formatting.
                destinationRange.Copy(destinationArea, PasteType.Formats, PasteOperation.None, false, false);
                sourceRange.Copy(destinationArea, PasteType.Values, PasteOperation.None, false, false);

                //Fill out formulas based on %B Bucket Data
                IWorksheet wsPctBuckets = templateWorkbook.Worksheets["%B Buckets"];
                // FillDown copies row 1 of %B Buckets (columns 0–15) down to row numRows, so each
                // data row gets the template formulas. The same block is then named BUCKETS_DATA
                // as an absolute R1C1 address for charting.
                IRange sourcePctBucketRow1 = wsPctBuckets.Range[1, 0, numRows, 15];
                sourcePctBucketRow1.FillDown();

                //Create named range of %B Bucket Data for charting
                wsPctData.Workbook.Names.Add("BUCKETS_DATA", "=" + sourcePctBucketRow1.GetAddress(true, true, ReferenceStyle.R1C1, true, null));

                IWorksheet wsPctBScores = templateWorkbook.Worksheets["Point Score"];
                // Point Score formulas start at row 50 and are filled down to row numRows across
                // columns 0–23. Every chart series below reads rows 50 to numRows.
                wsPctBScores.Range[50, 0, numRows, 23].FillDown();


                //INDEX CHART
                ReportProgress(40, "Creating Spreadsheet");
                IChart cPointScore = (templateWorkbook.Sheets["Point Score Chart"] as IChartSheet).Chart;
                // Zero-based column indexes into Point Score. Column 0 holds the X values that
                // every series shares.
                int plusScoreCol = 15;
                int minusScoreCol = 16;
                int plusPctScoreCol = 17;
                int indexPriceCol = 20;
                int indexPctBCol = 22;
                int minustPctScoreCol = 18;
                int indexMinusDataCol = 23;

                ISeries index = ExcelReportsHelper.getSeriesByName(cPointScore, "Index");
                ISeries indexPctB = ExcelReportsHelper.getSeriesByName(cPointScore, "Index %B");
                ISeries plusScore = ExcelReportsHelper.getSeriesByName(cPointScore, "+Score");
                ISeries minusScore = ExcelReportsHelper.getSeriesByName(cPointScore, "-Score");

                // The index series name comes from the ERS_1 named cell. The %B series name is
                // built from it by appending " %B".
                index.Name = templateWorkbook.Names["ERS_1"].RefersToRange.Value.ToString();
                index.Values = wsPctBScores.Range[50, indexPriceCol, numRows, indexPriceCol];
                index.XValues = wsPctBScores.Range[50, 0, numRows, 0];

                indexPctB.Name = index.Name + " %B";
                indexPctB.Values = wsPctBScores.Range[50, indexPctBCol, numRows, indexPctBCol];
                indexPctB.XValues = wsPctBScores.Range[50, 0, numRows, 0];

                plusScore.Values = wsPctBScores.Range[50, plusScoreCol, numRows, plusScoreCol];
                plusScore.XValues = wsPctBScores.Range[50, 0, numRows, 0];

                minusScore.Values = wsPctBScores.Range[50, minusScoreCol, numRows, minusScoreCol];
                minusScore.XValues = wsPctBScores.Range[50, 0, numRows, 0];


                //INDEX %B CHART
                ReportProgress(60, "Creating Spreadsheet");
                IChart cOverlay = (templateWorkbook.Sheets["%B Overlay"] as IChartSheet).Chart;

                index = ExcelReportsHelper.getSeriesByName(cOverlay, "Index");
                indexPctB = ExcelReportsHelper.getSeriesByName(cOverlay, "Index %B");
                ISeries plusPctB = ExcelReportsHelper.getSeriesByName(cOverlay, ">.5 %B");
                ISeries minusPctB = ExcelReportsHelper.getSeriesByName(cOverlay, "<.5 %B");


                index.Name = templateWorkbook.Names["ERS_1"].RefersToRange.Value.ToString();
                index.Values = wsPctBScores.Range[50, indexPriceCol, numRows, indexPriceCol];
                index.XValues = wsPctBScores.Range[50, 0, numRows, 0];

                indexPctB.Name = index.Name + " %B";
                // On the overlay chart, the index %B series reads column 23 (indexMinusDataCol),
                // not column 22 as on the Point Score chart.
                indexPctB.Values = wsPctBScores.Range[50, indexMinusDataCol, numRows, indexMinusDataCol];
                indexPctB.XValues = wsPctBScores.Range[50, 0, numRows, 0];

                plusPctB.Values = wsPctBScores.Range[50, plusPctScoreCol, numRows, plusPctScoreCol];
                plusPctB.XValues = wsPctBScores.Range[50, 0, numRows, 0];

                minusPctB.Values = wsPctBScores.Range[50, minustPctScoreCol, numRows, minustPctScoreCol];
                minusPctB.XValues = wsPctBScores.Range[50, 0, numRows, 0];

                //BUCKET CHART
                ReportProgress(80, "Creating Spreadsheet");

                IWorksheet wsCharts = templateWorkbook.Worksheets["Charts"];

                IChart cBucket = wsCharts.Shapes["%B Buckets"].Chart;
                ISeries dates = ExcelReportsHelper.getSeriesByName(cBucket, "%");
                // Bucket labels come from row 0, columns 1–12. Values come from row numRows, the
                // last filled data row, so the bar chart shows only the latest date. The pie uses
                // columns 14–15 of the same two rows.
                dates.XValues = wsPctBuckets.Range[0, 1, 0, 12];
                dates.Values = wsPctBuckets.Range[numRows, 1, numRows, 12];

                IChart cPie = wsCharts.Shapes["%B Pie"].Chart;
                ISeries series = ExcelReportsHelper.getSeriesByName(cPie, "Series1");
                series.XValues = wsPctBuckets.Range[0, 14, 0, 15];
                series.Values = wsPctBuckets.Range[numRows, 14, numRows, 15];

                //Finish Building Charts
                wsCharts.Range["ROW_CURSOR"].Value = numRows + 1;
                wsCharts.Range["VIEWING_DATE"].Value = wsPctBuckets.Range[numRows, 0].Value;
                wsCharts.Cells["ER_WORKSHEET_TITLE"].Value = symbolList.DisplayName;

                IWorksheet wsTM = templateWorkbook.Worksheets["Template Info"];
                // Template Info is removed from the output. The sheet that was active before is
                // selected again, but only if it was not the deleted sheet.
                if (wsTM != null)
                {
                    ISheet rActiveSheet = templateWorkbook.ActiveSheet;
                    wsTM.Delete();

                    if (templateWorkbook.Sheets.Contains(rActiveSheet)) { rActiveSheet.Select(); }
                }
            }

            return templateWorkbook;
        }

        private void updateTradeParametersSheet(IWorkbook workbook, SymbolList symbolList)
        {
            IWorksheet paraSheet = workbook.Worksheets["Parameters"];
            paraSheet.Range["PARAM_LISTNAME"].Value = symbolList.DisplayName;
        }

        /// <summary>
        /// Builds selector settings over every runtime symbol of the list: an All base filter, a
        /// PctBRanking group filter and no pre-selectors. These run through TaskDesignProcessor
        /// with the shared data manager, and ForceRun makes the pass run even with unchanged
        /// parameters. The returned path is a fixed file in the user reports folder, which
        /// createPctBWorkbook opens; its existence is not checked here.
        /// </summary>
        private string createPctBCsv(DataManagerBase dataManager)
        {
            ReportProgress(0, "Creating %B Data");
            SelectorSettings designSelector = new SelectorSettings();

            designSelector.BaseFilterPrototype = new All();
            designSelector.GroupFilterPrototype = new PctBRanking();
            designSelector.PreSelectors = new List<SeriesSelector>();
            designSelector.RuntimeSymbols = SymbolList.GetRuntimeSymbols();

            DateTime endDate = DateTime.Today;
            DateTime startDate = endDate.AddYears(-1);
            designSelector.SimulationDates = new JalveVel.Edge.SimulationDateCollection(
                startDate,
                endDate);
            designSelector.SymbolLoadDates = new JalveVel.Edge.SimulationDateCollection(
                startDate,
                endDate,
                252); //Preload 252 bars

            designSelector.DataManager = dataManager;
            designSelector.ForceRun = true; //Force the design selector run - this would normally only run if selectors had parameters changed

            TaskDesignProcessor task = new TaskDesignProcessor();
            task.SelectorSettings = designSelector;
            task.TaskStart(TaskProgress.Instance.Progress);

            return Path.Combine(PathResolver.UserReportsDir, "PctBBuckets.csv"); 
        }
    }
}
