/*
 * Fills a relative-strength workbook's "Rank" and "Close" sheets with one row per runtime symbol
 * and one column per event date. The window covers ten years ending at InputReportDate, or today
 * when none is given. Rank values come from the formula named on the "Parameters" sheet, run
 * through a RankBySelectorValue and then AddRankings; Close values come from the CLOSE formula
 * with no selector. populateSeriesSheetSymbolPerRow sizes the data area, calls addSymbolCol to
 * write the symbols and map each one to its row, then writes the dates and values directly through
 * IValues. The workbook is then switched to the first run symbol, stripped of its template info
 * sheet and saved.
 */
using System;
using System.Collections.Generic;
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
using SpreadsheetGear.Advanced.Cells;
using JalveVel.Edge.Selectors;


namespace JalveVel.Reports
{
    internal class ExcelRelativeStrengthTask : ExcelTask
    {
        /// <summary>
        /// Passed to GetEvents as the symbols to evaluate. The sheet rows come from the runtime
        /// symbol list instead.
        /// </summary>
        public HashSet<string> inclusionSymbols { get; set; }

        internal ExcelRelativeStrengthTask(IWorkbook templateWorkbook) : base(templateWorkbook)
        {
        }

        protected override string DisplayName
        {
            get { return "Excel Report"; }
        }

        protected override bool DoExcelTask()
        {
            ReportFilename = createExcelWorkbook(templateWorkbook);
            // Stores the saved report's path in ReportFilename and returns false.
            return false;
        }

  

        private string createExcelWorkbook(IWorkbook templateWorkbook)
        {
            ReportProgress(0, "Creating Spreadsheet", 0);

            IWorksheet worksheetParameters = templateWorkbook.Worksheets["Parameters"];

            DateTime enddate = DateTime.Today;
            // DateTime.MinValue means no report date was given, so the window ends today.
            if (this.InputReportDate != DateTime.MinValue)
            {
                enddate = this.InputReportDate;
            }

            DateTime startdate = enddate.AddYears(-10);

            //create a specific set of dates!
            SimulationDateCollection inclusionDates = new SimulationDateCollection(startdate, enddate); //create a set of dates.
            SimulationDateCollection exclusionDates = new SimulationDateCollection(startdate, enddate); //create a set of dates.
            

            DataManagerBase dataMgr = SymbolList.GetDataManager();
            dataMgr.IsDataProviderCachingEnabled = true;
            dataMgr.IsBarSeriesCachingEnabled = true;
            dataMgr.StartTime = startdate;
            dataMgr.EndTime = enddate;


            // Sets the rows on both sheets. First() near the end throws if this set is empty.
            HashSet<string> runSymbols = SymbolList.GetRuntimeSymbols().RunList;

            IRange rankFormulaRange = ExcelReportsHelper.GetRankingFunctionRange(worksheetParameters);
            IWorksheet rankSheet = templateWorkbook.Worksheets["Rank"];
            // Each sheet is filled only when the template has a worksheet of that name; otherwise
            // that step is skipped.
            if (rankSheet != null)
            {
                FormulaBase rankFormula = ChartScriptLibrary.GetFormulaByName(rankFormulaRange.Text);
                RankBySelectorValue rankSelector = new RankBySelectorValue();
                rankSelector.SelectN = 10000;
                rankSelector.TopOrBottom = RankPosition.Bottom;
                EventDateCollection events = ExcelReportsHelper.GetEvents(inclusionSymbols, rankFormula, rankSelector, dataMgr, inclusionDates, exclusionDates);
                if (events != null)
                {
                    //add the rankings.
                    events.AddRankings();

                    // "rank" is the event value key read for each cell, so it must match the name
                    // AddRankings stores under.
                    populateSeriesSheetSymbolPerRow(rankSheet, runSymbols, "rank", events); 
                }
            }
            
            IWorksheet closeSheet = templateWorkbook.Worksheets["Close"];
            if (closeSheet != null)
            {
                FormulaBase rawClose = ChartScriptLibrary.GetFormulaByName("CLOSE");
                EventDateCollection events = ExcelReportsHelper.GetEvents(inclusionSymbols, rawClose, null, dataMgr, inclusionDates, exclusionDates);
                if (events != null)
                {
                    populateSeriesSheetSymbolPerRow(closeSheet, runSymbols, "CLOSE", events);
                }
            }
            

            String firstSymbol = runSymbols.First();

            ExcelRelativeStrengthWorkbookBehavior.ChangeSymbol(templateWorkbook, firstSymbol);
            ExcelReportsHelper.RemoveTemplateInfoSheet(templateWorkbook);

            return ExcelReportsHelper.SaveExcelReport(templateWorkbook);
        }

        /// <summary>
        /// Sizes the data area to events.Count columns and enough rows for the larger of the
        /// biggest per-date event count and the run list. For example, 250 dates, 80 symbols and at
        /// most 75 events on a date give 80 rows by 250 columns.
        /// </summary>
        private void populateSeriesSheetSymbolPerRow(IWorksheet worksheet, HashSet<string> runList, string dataName, EventDateCollection events)
        {
            
            
            IRange symbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(worksheet);
            IRange dateRow = ExcelReportsHelper.GetWorksheetDateRowRange(worksheet);

            IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);

            // The first row span is cleared, and then FillRight copies the first column's content
            // across every date column.
            IRange dateFillRange = dataFillRange[0, 0, dataFillRange.RowCount - 1, events.Count - 1];
            ExcelReportsHelper.ClearValues(dateFillRange);
            dateFillRange.FillRight();

            int worstCase = Math.Max(events.GetMaxColEvents(), runList.Count);
            dateFillRange = dateFillRange[0, 0, worstCase - 1, events.Count - 1];
            dateFillRange.FillDown();
            // ER_DATA on the sheet is set to the absolute A1 address of the expanded area.
            worksheet.Names.Add("ER_DATA", "=" + ((string)dateFillRange.GetAddress(true, true, ReferenceStyle.A1, true, null)));

            Dictionary<string, int> symbols = addSymbolCol(symbolCol, dateFillRange, runList);

            // IValues writes cell text and numbers directly by row and column index.
            IValues worksheetValues = (IValues)worksheet;
            //cache and start populating

            int startCol = 0;
            int startRow = 1;
            int size = events.Count;
            // startRow starts at 1 and grows by one per date, and it is passed as the column
            // index. Date i therefore lands in column i + 1 of the date row, and its values land
            // in the same column.
            for(int i=0; i<size; i++)
            {
                EventDate events1 = events[i];
                worksheetValues.SetText(dateRow.Row, startRow, events1.Date.ToShortDateString());
                startCol++;

                foreach(EdgeEvent evt in events1)
                {
                    double value = evt.GetEventValue(dataName);
                    // The symbol lookup throws if an event's symbol is not in the run list, so
                    // every event symbol must appear there.
                    worksheetValues.SetNumber(symbols[evt.Symbol], startRow, value);
                    startCol++;
                }
                startCol = 0;
                startRow++;
            }
        }
        /// <summary>
        /// Writes the symbols down the symbol column, starting at the data area's first row, and
        /// returns each symbol's row index.
        /// </summary>
        private Dictionary<string, int> addSymbolCol(IRange symbolCol, IRange dataFillRange, HashSet<string> symbols)
        {
            Dictionary<string, int> ret = new Dictionary<string, int>();
            IValues worksheetValues = (IValues)symbolCol.Worksheet;
            int minRow = dataFillRange.Row;
            int count = 0;
            foreach (String symbol in symbols)
            {
                // Reports the share done before each symbol: with 4 symbols the progress values
                // are 0, 25, 50 and 75.
                base.ReportProgress((int)((double)(100 * count) / symbols.Count), symbol, 0);
                ret.Add(symbol, minRow);
                worksheetValues.SetText(minRow, symbolCol.Column, symbol);
                minRow++;
                count++;
            }
            return ret; ;
        }
        
    }
}
