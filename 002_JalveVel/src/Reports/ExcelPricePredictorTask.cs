/*
 * Builds a price-predictor workbook from a template. For every symbol and every hold period it
 * runs a trade simulation and copies that run's average profit percent into the "% Returns" sheet.
 * getTradeSimulationSettings turns the template's hold-period range into one settings object per
 * period. createExcelWorkbook then loops over symbols and, inside that, over settings. Each symbol
 * gets one row, and each setting gets a column group whose offset comes from its position times
 * the width of ER_REPEAT_COLS. Every run that writes a percent also adds a row to the "Links"
 * sheet pointing at that run's own report.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using JalveVel.Controls;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Utils;

using Newtonsoft.Json;

using Serilog;

using SpreadsheetGear;
using SpreadsheetGear.CustomFunctions;
using SpreadsheetGear.Formatting;

namespace JalveVel.Reports
{
    internal class ExcelPricePredictorTask : ExcelTask
    {
        /// <summary>
        /// Must be set before the task runs. Each symbol gets one row on "% Returns" and its own
        /// simulation for every hold period.
        /// </summary>
        public HashSet<string> inclusionSymbols { get; set; }

        internal ExcelPricePredictorTask(IWorkbook templateWorkbook) : base(templateWorkbook)
        {
        }

        protected override string DisplayName
        {
            get { return "Price Predictor Template Task"; }
        }

        public override Version MinRequiredTemplateLicense
        {
            get { return new Version(2015, 6); }
        }

        /// <summary>
        /// Stores the saved report's path in ReportFilename and returns false.
        /// </summary>
        protected override bool DoExcelTask()
        {
            ReportFilename = createExcelWorkbook(templateWorkbook);
            return false;
        }


        private string createExcelWorkbook(IWorkbook templateWorkbook)
        {
            ReportProgress(0, "Creating Spreadsheet", 0);
            
            ExcelReportsHelper helper = new ExcelReportsHelper();
            // The settings are read first because their count sizes the repeated column groups on
            // the next steps.
            List<TradeSimulationSettings> tsSettings = getTradeSimulationSettings(templateWorkbook);
            INames names = templateWorkbook.Names;

            //get all the Settings
            IRange settingFrom = names["ER_SETTING_FROM"].RefersToRange;
            IRange settingTo = names["ER_SETTING_TO"].RefersToRange;
            // Both values are nullable but are later read with .Value, so the template's from and
            // to cells must hold dates for the simulations to start.
            DateTime? startDate = ExcelReportsHelper.GetCellDate(settingFrom);
            DateTime? endDate = ExcelReportsHelper.GetCellDate(settingTo);

            //Set up the PCT worksheet.
            IWorksheet pctWorksheet = templateWorkbook.Worksheets["% Returns"];
            // The number of hold-period settings is passed so the sheet's formatting is repeated
            // to match the column groups filled in the loop below.
            ExcelReportsHelper.RepeatGroupFormatting(pctWorksheet, tsSettings.Count);
            //set up the links worksheet.
            IWorksheet linksWorksheet = templateWorkbook.Worksheets["Links"];
            ExcelReportsHelper.TryGetNamedRange(linksWorksheet, "ER_HEADER_ROW");
            IRange linksHeaderRow = ExcelReportsHelper.GetWorksheetHeaderRowRange(linksWorksheet);
            IRange linksSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(linksWorksheet);
            IRange linksDataFillRange = ExcelReportsHelper.GetDataFillRange(linksWorksheet);
            // The Column and Link header cells are located by text, so the links columns follow
            // the template layout wherever those headers sit.
            IRange linksColumnHeader = linksHeaderRow.Find("Column");
            IRange linksLinkHeader = linksHeaderRow.Find("Link");

            IRange pctRepeatCols = names["ER_REPEAT_COLS"].RefersToRange;

            //Expand the PCT worksheet.
            IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(pctWorksheet);
            // Takes one row per symbol, relative to the data area, at full width. With 3 symbols
            // it covers rows 0 to 2, and FillDown copies the first row's content and formatting
            // into the other two. A single symbol needs no fill.
            IRange bulkDataRange = dataFillRange[0, 0, inclusionSymbols.Count - 1, dataFillRange.ColumnCount - 1];
            if (bulkDataRange.RowCount > 1)
            {
                bulkDataRange.FillDown();
            }
            // Defines a sheet-level ER_DATA name holding the absolute A1 address of the expanded
            // block.
            pctWorksheet.Names.Add("ER_DATA", "=" + ((string)bulkDataRange.GetAddress(true, true, ReferenceStyle.A1, true, null)));
            IRange holdPeriodLabel = pctWorksheet.Range["ER_HOLD_PERIOD"];

            // Row of the current symbol, advanced once per symbol at the end of the outer loop.
            int pctStartRow = dataFillRange.Row;

            // The next free Links row, just under the header. It advances once per run that wrote
            // a percent, not once per symbol.
            int currentLinksLabelIndex = linksHeaderRow.Row + 1;

            //Create a directory on the file system.
            string folder = ExcelReportsHelper.CreateUniqueReportsSubfolder("Trade Simulation Reports");

            //DataProvider
            DataManagerBase dataMgr = SymbolList.GetDataManager();
            // The data window starts 252 days before the report start date, so data exists for a
            // period before the simulations' From date.
            dataMgr.IsBarSeriesCachingEnabled = true;
            dataMgr.IsDataProviderCachingEnabled = true;
            dataMgr.StartTime = startDate.Value.AddDays(-1 * 252);
            dataMgr.EndTime = endDate.Value;

            // Iterates a copy of the set, so row order follows the set's enumeration order.
            foreach (string symbol in inclusionSymbols.ToList())
            {
                // Each simulation receives a set holding only this symbol, so its report covers
                // just that one symbol.
                HashSet<string> singleSymbolSet = new HashSet<string>();
                singleSymbolSet.Add(symbol);
                pctWorksheet.Range[pctStartRow, 0].Value = symbol;
                // The name column is filled only when the data manager returns a provider for the
                // symbol; otherwise that cell keeps its template value.
                IDataProvider dataProvider = dataMgr[symbol];
                if (dataProvider != null)
                {
                    string name = dataProvider.GetStringData("Name");
                    pctWorksheet.Range[pctStartRow, 1].Value = name;
                }
                // Position of the current hold-period setting, used to pick its column group.
                int index = 0;
                foreach (TradeSimulationSettings tss in tsSettings)
                {
                    TaskTradeSimulation task = new TaskTradeSimulation(tss);
                    task.inclusionSymbols = singleSymbolSet;
                    task.SymbolList = SymbolList;
                    task.From = startDate.Value;
                    task.To = endDate.Value;
                    task.IncludeDailyEquity = false;
                    // Path.Combine with one argument returns it unchanged, so every run writes
                    // into the same subfolder.
                    task.InputReportFolder = Path.Combine(folder);
                    // The run's ReportFilename is opened on the next line, so the report must
                    // already be saved when TaskStart returns.
                    task.TaskStart(progress);
                    IWorksheet tradeSummaryWorksheet = Factory.GetWorkbook(task.ReportFilename).Worksheets["Trade Summary"];
                    IRange pctTargetCell = null;
                    IRange holdPeriodTargetCell = null;
                    if (ExcelReportsHelper.TryGetNamedRange(pctWorksheet, "ER_FIELD_AVGPROFITPCT_ALL") != null)
                    {
                        IRange valueCell = tradeSummaryWorksheet.Range["ER_FIELD_AVGPROFITPCT_ALL"];
                        
                        // Example: if ER_FIELD_AVGPROFITPCT_ALL sits in column 4 and
                        // ER_REPEAT_COLS is 2 columns wide, the setting at index 3 writes to
                        // column 4 + 3 × 2 = 10.
                        pctTargetCell = pctWorksheet.Range[pctStartRow, pctWorksheet.Range["ER_FIELD_AVGPROFITPCT_ALL"].Column + (index * pctRepeatCols.ColumnCount)];
                        object value = valueCell.Value;
                        // Any value that is not a double (blank, text or an error) is written as
                        // an empty string.
                        if (value is double)
                        {
                            pctTargetCell.Value = value;
                        }
                        else
                        {
                            pctTargetCell.Value = string.Empty;
                        }

                        // Spans the current Links row across the full width of the Links data
                        // area.
                        IRange labelTargetCell = linksWorksheet.Range[currentLinksLabelIndex, linksDataFillRange.Column, currentLinksLabelIndex, linksDataFillRange.Column + linksDataFillRange.ColumnCount - 1];
                        // Every row after the first data row gets a copy of the first data row,
                        // with all content and formatting, before its values are set.
                        if (currentLinksLabelIndex != linksDataFillRange.Row)
                           linksDataFillRange[0, 0, 0, linksDataFillRange.ColumnCount - 1].Copy(labelTargetCell, PasteType.All, PasteOperation.None, false, false);
                        linksWorksheet.Range[currentLinksLabelIndex, linksSymbolCol.Column].Value = symbol;
                        // Stores the numeric column index of the percent cell just written, not a
                        // letter address.
                        linksWorksheet.Range[currentLinksLabelIndex, linksColumnHeader.Column].Value = pctTargetCell.Column;
                        // Builds a relative path of the form .\subfolder\reportfile, so the link
                        // works while the report stays next to its subfolder.
                        linksWorksheet.Range[currentLinksLabelIndex, linksLinkHeader.Column].Value = @".\" + Path.GetFileName(folder) + @"\" + Path.GetFileName(task.ReportFilename);
                        // ER_DATA on Links is redefined as the old area joined with the new row.
                        // It is read back on the next line, so the following row's copy and width
                        // use the grown range.
                        linksWorksheet.Names.Add("ER_DATA", "=" + (linksDataFillRange.Union(labelTargetCell).ToString()));
                        linksDataFillRange = ExcelReportsHelper.GetDataFillRange(linksWorksheet);

                        currentLinksLabelIndex++;
                    }
                    // Writes the hold period into the label row of the same column group. The same
                    // value is written again for each symbol.
                    if (ExcelReportsHelper.TryGetNamedRange(pctWorksheet, "ER_HOLD_PERIOD") != null)
                    {
                        holdPeriodTargetCell = pctWorksheet.Range[holdPeriodLabel.Row, holdPeriodLabel.Column + (index * pctRepeatCols.ColumnCount)];
                        holdPeriodTargetCell.Value = tss.HoldPeriod;
                    }
                    index++;
                }
                pctStartRow++;
            }

            //Format the data.
            ExcelReportsHelper.FormatData(pctWorksheet);
            // The title is a fixed text, not built from the settings.
            pctWorksheet.Range["ER_WORKSHEET_TITLE"].Value = string.Format(@"% Price Change After Event For Various Hold Periods (Days)");
            // Selecting this sheet makes it the active sheet in the saved file.
            pctWorksheet.Select();

            //save the report.
            return ExcelReportsHelper.SaveExcelReport(templateWorkbook);
        }

        /// <summary>
        /// Creates one settings object for each hold period from HOLD_FROM to HOLD_TO inclusive.
        /// For example, a range of 5 to 20 with a step of 5 gives 5, 10, 15 and 20. If the
        /// increment is 0 or negative only the from period is used, and if from is greater than to the list
        /// comes back empty.
        /// </summary>
        private static List<TradeSimulationSettings> getTradeSimulationSettings(IWorkbook workbook)
        {
            List<TradeSimulationSettings> tradeSimSettings = new List<TradeSimulationSettings>();
            INames names = workbook.Names;

            IRange entryScript = names["ER_SETTING_SCRIPT"].RefersToRange;
            IRange tradeSide = names["ER_SETTING_SIDE"].RefersToRange;

            IRange entryBar = names["ER_SETTING_ENTRYBAR"].RefersToRange;
            IRange exitBar = names["ER_SETTING_EXITBAR"].RefersToRange;

            IRange holdRangeFrom = names["ER_SETTING_HOLD_FROM"].RefersToRange;
            IRange holdRangeTo = names["ER_SETTING_HOLD_TO"].RefersToRange;
            IRange holdIncrement = names["ER_SETTING_HOLD_INCREMENT"].RefersToRange;

            // Convert.ToInt32 returns 0 for an empty cell and rounds fractional numbers. An empty
            // increment therefore gives 0, and only the from period is produced.
            int from = Convert.ToInt32(holdRangeFrom.Value);
            int to = Convert.ToInt32(holdRangeTo.Value);
            int increment = Convert.ToInt32(holdIncrement.Value);

            for (int i = from; i <= to; i += increment)
            {
                TradeSimulationSettings tss = new TradeSimulationSettings();

                // The side text is parsed ignoring case. Text that names no Side value throws and
                // stops the report. It is parsed inside the loop but gives the same value for
                // every period.
                tss.Side = (Side)Enum.Parse(typeof(Side), tradeSide.Text, true);
                tss.EntryScript = entryScript.Text;

                tss.EntryBarAndPrice = TradeBar.CurrentBar;
                string eb = entryBar.Text;
                // Only the text "Enter Next Open", in any case, selects the next bar; any other
                // text keeps the current bar. The exit cell below works the same way with "Exit
                // Next Open".
                if (string.Compare(eb, "Enter Next Open", true) == 0)
                {
                    tss.EntryBarAndPrice = TradeBar.NextBar;
                }

                tss.ExitBarAndPrice = TradeBar.CurrentBar;
                string ex = exitBar.Text;
                if (string.Compare(ex, "Exit Next Open", true) == 0)
                {
                    tss.ExitBarAndPrice = TradeBar.NextBar;
                }

                // These settings are fixed and are the same for every hold period; only HoldPeriod
                // varies.
                tss.ExitType = TradeExitCondition.ExitOnOpen;
                tss.HoldPeriod = i;
                tss.AllowDuplicates = true;
                tss.ScaleInDuplicates = false;
                tss.ExitOnLastBar = true;
                tradeSimSettings.Add(tss);
                if (increment <= 0)
                    break;
            }

            return tradeSimSettings;
        }
    }
}
