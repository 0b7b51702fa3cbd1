/*
 * Builds a market-breadth data sheet. For each simulation date it counts how many symbol events
 * carry true NH, NL, ADV and DEC flags and writes those counts beside the date in the template's
 * Data sheet. createExcelWorkbook works out a date window that ends at the report date and sets up
 * the symbol list's data manager for it. getBreadthValues then runs the Scan.Breadth chart script
 * over the symbols and returns a collection of EventDate results. aggregateColData reduces each
 * EventDate to five counts. The Data sheet is grown to one row per result, named ER_DATA, filled,
 * and passed to a helper before the workbook is saved.
 */
using JalveVel.Business;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace JalveVel.Reports
{
    internal class ExcelHindenburgOmenTask : ExcelTask
    {
        // -------------------------------------------------------------------------------------


        internal ExcelHindenburgOmenTask(IWorkbook templateWorkbook) : base(templateWorkbook)
        {
        }

        // -------------------------------------------------------------------------------------

        public HashSet<string> inclusionSymbols
        {
            get;
            set;	
        }
        // -------------------------------------------------------------------------------------
        
        protected override string DisplayName => "Create Hindenburg Omen Report";

        // -------------------------------------------------------------------------------------

        protected override bool DoExcelTask()
        {
            ReportFilename = createExcelWorkbook(templateWorkbook);
            return false;
        }

        // -------------------------------------------------------------------------------------

        private string createExcelWorkbook(IWorkbook templateWorkbook)
        {
            ReportProgress(0, "Creating Spreadsheet", 0.0);

            // Calculate the dates that will be used to calculate breadth
            IWorksheet parametersWorksheet = templateWorkbook.Worksheets["Parameters"];
            int maxLookbackBars = ExcelReportsHelper.GetMaxLookbackBars(parametersWorksheet);
            int futureBars = ExcelReportsHelper.GetFutureBars(parametersWorksheet);

            // Defaults to today. An unset InputReportDate, which is DateTime.MinValue, keeps that
            // default.
            DateTime toDate = DateTime.Today;

            if (InputReportDate != DateTime.MinValue)
            {
                toDate = InputReportDate;
            }

            // Converts the lookback in bars to calendar days at a ratio of 365 to 252, rounded up.
            // For example, 100 bars gives ceiling(144.84) = 145 days back from toDate.
            double fromDateEstimate = Math.Ceiling(maxLookbackBars * 365.0 / 252.0);
            DateTime fromDate = toDate.AddDays(-fromDateEstimate);

            SimulationDateCollection symDt = new SimulationDateCollection(fromDate, toDate);
            // This second collection takes the extra 252 argument. Its First and Last bound the
            // data manager's load window, while symDt stays as the simulation dates.
            SimulationDateCollection loadDt = new SimulationDateCollection(fromDate, toDate, 252);

            DataManagerBase dataManager = SymbolList.GetDataManager();
            dataManager.StartTime = loadDt.First;
            dataManager.EndTime = loadDt.Last;
            dataManager.FutureBars = futureBars;
            dataManager.IsDataProviderCachingEnabled = true;
            dataManager.IsBarSeriesCachingEnabled = true;



            Collection<EventDate> breadthValues = getBreadthValues(dataManager, symDt, loadDt);

            IWorksheet dataWorksheet = templateWorkbook.Worksheets["Data"];

            ExcelReportsHelper.InitDataRange(dataWorksheet);

            // There is one data row per entry in breadthValues.
            int daysToFill = breadthValues.Count;

            IRange fillRange = ExcelReportsHelper.GetDataFillRange(dataWorksheet);

            if (fillRange.RowCount > 1)
            {
                IRange rowToExtend = fillRange[fillRange.RowCount - 1, 0, fillRange.RowCount - 1, fillRange.ColumnCount - 1];
            }
            // Spans daysToFill rows from the top of the fill range across all of its columns. The
            // end column is Column + ColumnCount - 1, so a block starting at column 2 with 15
            // columns ends at column 16.
            IRange dataFillRange = dataWorksheet.Range[fillRange.Row, fillRange.Column, fillRange.Row + daysToFill - 1, fillRange.ColumnCount  + fillRange.Column - 1];
            // FillDown copies the top row of the sub-range that starts at offset 1 into the rows
            // below it, so it only has work to do when there are three or more rows.
            if (dataFillRange.RowCount > 2)
            {
               dataFillRange[1, 0, dataFillRange.RowCount - 1, dataFillRange.ColumnCount - 1].FillDown();
            }
            // Registers the filled block as the workbook name ER_DATA, using an absolute,
            // external-style R1C1 address.
            dataWorksheet.Workbook.Names.Add("ER_DATA", "=" + dataFillRange.GetAddress(true, true, ReferenceStyle.R1C1, true));

            IRange dateColRange = ExcelReportsHelper.GetWorksheetDateColRange(dataWorksheet);
            int currentDataRow = dataFillRange.Row;

            foreach (EventDate ed in breadthValues)
            {
                // Offsets 7, 8, 9, 12 and 13 from the date column receive the total, NH, NL, ADV
                // and DEC counts. Any other columns are left as the template and the fill made
                // them.
                dataWorksheet.Cells[currentDataRow, dateColRange.Column].Value = ed.Date;

                int countNH, countNL, countAll, countAdv, countDec;
                aggregateColData(ed, out countNH, out countNL, out countAll, out countAdv, out countDec);
                dataWorksheet.Cells[currentDataRow, dateColRange.Column + 7].Value = countAll;
                dataWorksheet.Cells[currentDataRow, dateColRange.Column + 8].Value = countNH;
                dataWorksheet.Cells[currentDataRow, dateColRange.Column + 9].Value = countNL;
                dataWorksheet.Cells[currentDataRow, dateColRange.Column + 12].Value = countAdv;
                dataWorksheet.Cells[currentDataRow, dateColRange.Column + 13].Value = countDec;

                currentDataRow++;
            }


            ExcelReportsHelper.ProcessWorksheetNoFillDateCol(dataWorksheet, dataManager);
            // Scrolls so the last written rows are in view, but never above row 1. For example,
            // after 300 rows the scroll row is currentDataRow minus 10.
            dataWorksheet.WindowInfo.ScrollRow = Math.Max(currentDataRow - 10, 1);
            templateWorkbook.WindowInfo.ActiveWorksheet = dataWorksheet;

            return ExcelReportsHelper.SaveExcelReport(templateWorkbook);
        }

        // -------------------------------------------------------------------------------------

        private void aggregateColData(EventDate ed, out int countNH, out int countNL, out int countAll, out int countAdv, out int countDec)
        {
            // Every event adds to countAll. A flag counts only when its key is present and
            // converts to true, so a missing key and a false value are treated the same.
            countNH = 0;
            countNL = 0;
            countAll = 0;
            countAdv = 0;
            countDec = 0;

            // One buffer is reused for every lookup. Each flag test reads it only after its own
            // TryGetData call has succeeded.
            object objVal = default;

            foreach (EdgeEvent ee in ed)
            {
                if (ee.TryGetData("NH", ref objVal) && Convert.ToBoolean(objVal)) countNH++;
                if (ee.TryGetData("NL", ref objVal) && Convert.ToBoolean(objVal)) countNL++;
                if (ee.TryGetData("ADV", ref objVal) && Convert.ToBoolean(objVal)) countAdv++;
                if (ee.TryGetData("DEC", ref objVal) && Convert.ToBoolean(objVal)) countDec++;
                countAll++;
            }
        }

        // -------------------------------------------------------------------------------------

        private EventDateCollection getBreadthValues(DataManagerBase dm, SimulationDateCollection simDates, SimulationDateCollection loadDates)
        {
            // A chart-script selector running the Scan.Breadth formula is the base filter, and the
            // pre-selector list is empty.
            Edge.Selectors.ChartScriptSelector baseFilterPrototype = new Edge.Selectors.ChartScriptSelector();
            baseFilterPrototype.ScanFormulaString = "Scan.Breadth";

            SelectorSettings selectorSettings = new SelectorSettings();
            selectorSettings.BaseFilterPrototype = baseFilterPrototype;
            selectorSettings.PreSelectors = new List<Edge.SeriesSelector>();
            selectorSettings.SimulationDates = simDates;
            selectorSettings.SymbolLoadDates = loadDates;
            selectorSettings.DataManager = dm;
            var runtimeSymbols = new RuntimeSymbols();
            runtimeSymbols.RunList = inclusionSymbols;
            selectorSettings.RuntimeSymbols = runtimeSymbols;
            // ForceRun is set on every call.
            selectorSettings.ForceRun = true;

            TaskDesignProcessor task = new TaskDesignProcessor();
            task.SelectorSettings = selectorSettings;
            // SeriesResults is read right after TaskStart, so the processor's results must be
            // ready when TaskStart returns.
            task.TaskStart(TaskProgress.Instance.Progress);

            return task.SeriesResults;
        }

        // -------------------------------------------------------------------------------------
    }
}
