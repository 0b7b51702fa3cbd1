/*
 * Builds an Excel report from a template workbook by running a chart script over every combination
 * of comma-separated parameter values. The parameter lists are read from named ranges on the
 * Script sheet and expanded by CartesianProduct. The Setups sheet first gets one row per run
 * symbol, holding its last bar date and four discounted closes. It then gets one column per
 * combination, with "True" marked for the symbols that produced events. The shared symbolToRow map
 * links those two passes, so symbols must be written before events are marked. Each combination's
 * script name and total event count go on a row of the Stocks Per Setup sheet.
 */
using DevExpress.XtraEditors;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalveVel.Reports
    {
    internal class ExcelScriptParamComboTask : ExcelTask
        {
        /// <summary>
        /// Symbol set passed to ExcelReportsHelper.GetEvents for each combination; the symbol rows
        /// themselves come from SymbolList, not from this set.
        /// </summary>
        public HashSet<string> inclusionSymbols { get; set; }

        internal ExcelScriptParamComboTask(IWorkbook templateWorkbook) : base(templateWorkbook)
            {
            }

        protected override string DisplayName
            {
            get
                {
                return "Excel Report";
                }
            }

        /// <summary>
        /// Stores the saved report's file name in ReportFilename and always returns false.
        /// </summary>
        protected override Boolean DoExcelTask()
            {
            base.ReportFilename = createExcelWorkbook(base.templateWorkbook);
            return false;
            }

        private String createExcelWorkbook(IWorkbook templateWorkbook)
            {
            base.ReportProgress(0, "Creating Spreadsheet", 0);
            IWorksheet scriptInfoSheet = templateWorkbook.Worksheets["Script"];
            IWorksheet paramValuesSheet = templateWorkbook.Worksheets["Parameters"];
            IWorksheet eodSetupSheet = templateWorkbook.Worksheets["Stocks Per Setup"];
            IWorksheet valueSetupSheet = templateWorkbook.Worksheets["Setups"];
            // Script base name, read from the text of the first range whose name begins with ERF_;
            // getFormula appends each combination's arguments to it.
            String scriptSuffix = ExcelReportsHelper.GetFirstRangeWithNamePrefix(scriptInfoSheet, "ERF_").Text;
            int dataStartRow = ExcelReportsHelper.GetDataFillStartRow(eodSetupSheet);

            List<List<String>> parameterPermutations = new List<List<string>>();
            // Each ER_PARAMS_DISTINCT_ range contributes one list of values, e.g. text "10, 20"
            // becomes ["10"," 20"]; spaces are kept here and trimmed later in getFormula.
            foreach (IRange paramRange in ExcelReportsHelper.GetRangesWithNamePrefix(scriptInfoSheet, "ER_PARAMS_DISTINCT_"))
                {
                String[] paramValues = paramRange.Text.Split(',');
                parameterPermutations.Add(paramValues.ToList());
                }

            IValues values = (IValues)eodSetupSheet;
            #region Permutations Sheet

            List<List<String>> permutations = CartesianProduct(parameterPermutations);
            
            #endregion Permutations Sheet

            #region Symbols per Setup Sheet (Merged Cells)

            HashSet<string> symbols = base.SymbolList.GetRuntimeSymbols().RunList;
            IValues setupValues = (IValues)valueSetupSheet;
            var dateIndicator = ExcelReportsHelper.GetFirstRangeWithNamePrefix(valueSetupSheet, "ER_DATE_EOD");

            Dictionary<string, int> symbolToRow = new Dictionary<string, int>();
            var SymbolStartRow = ExcelReportsHelper.GetDataFillStartRow(valueSetupSheet);
            int col = 0;
            // Block covers one row per symbol, and columns 0 through 5 plus one column per
            // combination, which matches col starting at 6 in the setup loop; with 3 symbols and 4
            // combinations starting at row 5 it spans rows 5-7 and columns 0-9.
            IRange toFill = valueSetupSheet.Cells[SymbolStartRow, col, SymbolStartRow + symbols.Count - 1, 6 + permutations.Count - 1];
            if (toFill.RowCount > 1)
                {
                toFill.FillDown();
                }

            // Publishes the block's absolute R1C1 address as the workbook name ER_DATA.
            valueSetupSheet.Workbook.Names.Add("ER_DATA", "=" + toFill.GetAddress(true, true, ReferenceStyle.R1C1, true, null));

            //Auto Run: Set date bounds              
            int warmup = (int)(ExcelReportsHelper.GetMaxLookbackBars(paramValuesSheet) * 7.0 / 5.0);
            // An unset InputReportDate (default DateTime) falls back to today.
            DateTime reportDate = base.InputReportDate == default(DateTime) ? DateTime.Today : base.InputReportDate;
            // loadDates spans the four days up to reportDate; calcDates spans the same days plus
            // warmup, which is the largest lookback scaled by 7/5, so 50 bars becomes 70.
            var loadDates = new SimulationDateCollection(reportDate.AddDays(-4), reportDate);
            var calcDates = new SimulationDateCollection(reportDate.AddDays(-4), reportDate, warmup);

            var manager = base.SymbolList?.GetDataManager();
            manager.IsBarSeriesCachingEnabled = true;
            manager.IsDataProviderCachingEnabled = true;
            // The data manager's window follows calcDates, so the warmup bars before the four-day
            // span are included.
            manager.StartTime = calcDates.First;
            manager.EndTime = calcDates.Last;

            foreach (String symbol in symbols)
                {
                setupValues.SetText(SymbolStartRow, col, symbol);
                // Records each symbol's row so event marking can find it; symbols come from a
                // HashSet, so Add never meets a duplicate key.
                symbolToRow.Add(symbol, SymbolStartRow);
                if (dateIndicator != null)
                    {
                    BarSeries bars = manager.GetBarSeries(symbol);
                    if (bars != null)
                        {
                        {
                        // The last bar's date is written as an Excel serial number in the
                        // ER_DATE_EOD column. It is followed by the last close times 0.96, 0.94,
                        // 0.92 and 0.90, rounded to two decimals; a close of 50 gives 48, 47, 46
                        // and 45.
                        double date = valueSetupSheet.Workbook.DateTimeToNumber(bars.Date[bars.Count - 1]);
                        setupValues.SetNumber(SymbolStartRow, dateIndicator.Column, date);
                        //Write 4 Interpolation Values related to the EoD value.
                        double lastClose = bars.Close[bars.Count - 1];
                        double adjustedPrice96 = Math.Round(lastClose * 0.96, 2);
                        double adjustedPrice94 = Math.Round(lastClose * 0.94, 2);
                        double adjustedPrice92 = Math.Round(lastClose * 0.92, 2);
                        double adjustedPrice90 = Math.Round(lastClose * 0.90, 2);
                        setupValues.SetNumber(SymbolStartRow, dateIndicator.Column + 1, adjustedPrice96);
                        setupValues.SetNumber(SymbolStartRow, dateIndicator.Column + 2, adjustedPrice94);
                        setupValues.SetNumber(SymbolStartRow, dateIndicator.Column + 3, adjustedPrice92);
                        setupValues.SetNumber(SymbolStartRow, dateIndicator.Column + 4, adjustedPrice90);
                        }
                        }
                    }
                SymbolStartRow++;
                }
            #endregion Symbols per Setup Sheet

            #region Setup Sheet

            int row=dataStartRow;
            int symbolsPerSetupRow = 0;
            // Row 2 of the Setups sheet receives each combination's parameter string, and col
            // starts at 6, the first column after the fixed ones in ER_DATA.
            SymbolStartRow = 2;
            col = 6;
            foreach (List<String> permutation in permutations)
                {
                symbolsPerSetupRow++;
                int columnTitle = 0;
                // Only the first three values of a combination are used, so at least three
                // ER_PARAMS_DISTINCT_ ranges are needed or the indexer throws.
                JalveVel.Edge.Scripting.FormulaBase formulaBase = getFormula(scriptSuffix, permutation[0], permutation[1],permutation[2]);
                if (formulaBase == null)
                    {
                    // Advancing both counters keeps later combinations in the column and row
                    // matching their position, leaving blanks for this one.
                    col++;
                    row++;
                    continue;
                    }

                // Percent done counts this combination, e.g. the 3rd of 12 reports 25.
                base.ReportProgress((int) (100.0*symbolsPerSetupRow / permutations.Count), String.Format("{0}", formulaBase.FormulaName), 0);

                // Output the Script Name in the first column of the row.
                values.SetText(row, columnTitle, formulaBase.FormulaName);

                setupValues.SetText(SymbolStartRow, col, formulaBase.GetParamString());
                columnTitle++;
                // Events are computed over loadDates and calcDates with the shared cached manager,
                // passing inclusionSymbols.
                var permutedSymbols = ExcelReportsHelper.GetEvents(inclusionSymbols, formulaBase, null, manager, loadDates, calcDates, true);
                if (permutedSymbols != null)
                    {
                    values.SetText(row, columnTitle, permutedSymbols.GetTotalEventCount().ToString()); //2nd Col
                    if (permutedSymbols.Count > 0)
                        {
                        // Only the first event group is marked; an event symbol missing from
                        // symbolToRow makes the lookup throw KeyNotFoundException.
                        foreach (EdgeEvent symbol in permutedSymbols[0])
                            {
                            String name = symbol.Symbol;
                            int symbolRow = symbolToRow[name];
                            setupValues.SetText(symbolRow, col, "True");
                            }
                        }
                    }
                col++;
                row++;
                }
            #endregion Setup Sheet

            // The template info sheet is removed before saving, and SaveExcelReport's result
            // becomes the report file name.
            ExcelReportsHelper.RemoveTemplateInfoSheet(templateWorkbook);
            return ExcelReportsHelper.SaveExcelReport(templateWorkbook);
            }

        /// <summary>
        /// Marks "True" at col in the row of each symbol in the first event group; an empty
        /// collection writes nothing.
        /// </summary>
        private void fillColumnWithEvents(IValues values, Dictionary<String, int> symbolToRow, int col, EventDateCollection events)
            {
            if (events.Count > 0)
                {
                foreach (EdgeEvent symbol in events[0])
                    {
                    String name = symbol.Symbol;
                    int row = symbolToRow[name];
                    values.SetText(row, col, "True");
                    }
                }
            }

        /// <summary>
        /// Builds every ordered choice of one value from each list, with the last list varying
        /// fastest: [["1","2"],["a","b"]] gives [1,a], [1,b], [2,a], [2,b]. An empty outer list
        /// throws on inputLists[0], and any empty inner list yields no combinations.
        /// </summary>
        public static List<List<string>> CartesianProduct(List<List<String>> inputLists)
            {
            // Initialize the result list with the first input list
            List<List<string>> result = new List<List<string>>();
            foreach (string item in inputLists[0])
                {
                List<string> newList = new List<string>();
                newList.Add(item);
                result.Add(newList);
                }

            // Loop through the remaining input lists
            for (int i = 1; i < inputLists.Count; i++)
                {
                result = RecursiveAppend(result, inputLists[i]);
                }

            return result;
            }

        /// <summary>
        /// Extends each prior combination with each addition, copying the list every time so the
        /// results share no list instances; it loops once rather than recursing.
        /// </summary>
        private static List<List<string>> RecursiveAppend(List<List<string>> priorPermutations, List<string> additions)
            {
            List<List<string>> currentPermutations = new List<List<string>>();
            foreach (var permutation in priorPermutations)
                {
                // For each item in the current input list, append it to the current permutation
                foreach (string item in additions)
                    {
                    List<string> newPermutation = new List<string>(permutation);
                    newPermutation.Add(item);
                    currentPermutations.Add(newPermutation);
                    }
                }
            return currentPermutations;
            }


        private JalveVel.Edge.Scripting.FormulaBase getFormula(string scriptBaseName, String x, String y, String z)
            {
            // Builds a name such as X(10,20,5) from the base name and the trimmed values; a null
            // result is skipped by the caller.
            return ChartScriptLibrary.GetFormulaByName(String.Format("{0}({1},{2},{3})", scriptBaseName, x.Trim(), y.Trim(), z.Trim()));
            }

        private SeriesSelector getBaseFilterPrototype(FormulaBase fb)
            {
            // Wraps the formula's FullName in a new ChartScriptSelector.
            return new JalveVel.Edge.Selectors.ChartScriptSelector() { ScanFormulaString = fb.FullName };
            }
        }
    }
