/*
 * Collects one index series from every workbook in a configured folder, adds a running sum of SPY
 * daily changes, and writes all series to the template's "Values" sheet with one date per column
 * and one symbol per row. createExcelWorkbook passes each file to getIndexValues, and each call
 * adds events to one shared EventDateCollection keyed by date. Each event carries its value under
 * "indexVal". addSPYPctChg then fills the "idxSPYDaily%" series into the same collection.
 * outputToValuesSheet lays out the headers, sorts the dates and places every value by its symbol's
 * position in the indexSymbols list before the template is saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;

namespace JalveVel.Reports
{
    class ExcelExtractSimulationIndexesTask : ExcelTask
    {
        internal ExcelExtractSimulationIndexesTask(SpreadsheetGear.IWorkbook templateWorkbook) : base(templateWorkbook)
        {
        }

        override protected string DisplayName
        {
            get { return "Excel Extract Simulation Indexes Task"; }
        }

        protected override bool DoExcelTask()
        {
            ReportFilename = createExcelWorkbook(templateWorkbook);
            return false;
        }

        private string createExcelWorkbook(SpreadsheetGear.IWorkbook templateWorkbook)
        {
            ReportProgress(0, "Creating Spreadsheet", 0.0);

            IWorksheet templateInfo = templateWorkbook.Worksheets["Template Info"];
            string foldername = ExcelReportsHelper.TryGetNamedRange(templateInfo, "ER_SETTING_FOLDERNAME").Text;

            if (!Directory.Exists(foldername))
            {
                // A missing folder ends the task with an empty report name and writes nothing to
                // the template.
                return string.Empty;
            }

            EventDateCollection edc = new EventDateCollection();
            // Every file in the folder is taken, whatever its extension, and each one is opened as
            // a workbook.
            string[] filenames = Directory.GetFiles(foldername);
            int current = 0;

            List<string> indexSymbols = new List<string>();
            foreach (string filename in filenames)
            {
                // The symbol is "Idx" plus the file name without its extension; for example,
                // "Alpha.xlsx" becomes "IdxAlpha".
                string indexSymbol = string.Format("Idx{0}", Path.GetFileNameWithoutExtension(filename));
                indexSymbols.Add(indexSymbol);
                edc = getIndexValues(filename, indexSymbol, edc);

                current++;
                int percentComplete = (int)(((double)current / filenames.Length) * 100);
                ReportProgress(percentComplete, string.Format("Reading: {0}", filename), 0);
            }
            edc = addSPYPctChg(edc);
            // The SPY symbol is appended last, so its row is the last one in the output. It is
            // added even when addSPYPctChg returned early, in which case that row gets no values.
            indexSymbols.Add("idxSPYDaily%");

            // Once we've built the EDC get the column header okay
            IWorksheet valuesSheet = templateWorkbook.Worksheets["Values"];

            outputToValuesSheet(valuesSheet, indexSymbols, edc);

            return ExcelReportsHelper.SaveExcelReport(templateWorkbook);
        }

        EventDateCollection getIndexValues(string filename, string indexSymbol, EventDateCollection edc)
        {
            if (!File.Exists(filename))
            {
                return edc;
            }

            IWorkbook workbook = Factory.GetWorkbook(filename);
            IWorksheet sheet = workbook.Worksheets["Daily Equity Data"];

            // The first range named with the cumulative-return prefix is preferred, and the
            // COL_EW_RETURN_PCT prefix is the fallback. A file with neither adds nothing.
            IRange valueHeaderRange = ExcelReportsHelper.GetFirstRangeWithNamePrefix(sheet, "COL_CUMULATIVE_RETURN_PCT")
                ?? ExcelReportsHelper.GetFirstRangeWithNamePrefix(sheet, "COL_EW_RETURN_PCT");
            if (valueHeaderRange is null)
            {
                return edc;
            }

            IRange dateColRange = ExcelReportsHelper.GetWorksheetDateColRange(sheet);
            IRange dataRange = ExcelReportsHelper.GetWorksheetDataRange(sheet);

            IValues values = (IValues)sheet;
            // For each data row, the date and the value are read as raw numbers through IValues
            // from the date column and the chosen value column.
            for (int row = dataRange.Row; row < dataRange.Row + dataRange.RowCount; row++)
            {
                DateTime d = workbook.NumberToDateTime(values[row, dateColRange.Column].Number);
                double val = values[row, valueHeaderRange.Column].Number;

                EventDate ed = null;
                // Dates are shared across files: the first file holding a date creates its
                // EventDate, and later files add their events to that same entry.
                if (!edc.Contains(d))
                {
                    ed = new EventDate(d);
                    edc.Add(ed);
                }
                else
                {
                    ed = edc[d];
                }
                EdgeEvent ee = new EdgeEvent(indexSymbol);
                ee.Column = ed;
                ee["indexVal"] = val;

                ed.Add(ee);
            }

            return edc;
        }

        EventDateCollection addSPYPctChg(EventDateCollection edc)
        {

            DateTime minDate = edc.Earliest, maxDate = edc.Latest;
            string spy = "SPY";
            string idxSPYDaily = "idxSPYDaily%";

            PriceDataProvider p = Providers.Instance.GetDefaultProvider();
            if (p != null)
            {
                // The provider is initialized only when one exists; the null case is handled just
                // below.
                p.Initialize();
            }

            // Without a default provider no SPY values are added.
            if (p == null)
            {
                return edc;
            }
            PriceDataCollection pdc = p.GetPrices(spy, minDate, maxDate);
            if (pdc.Count == 0)
            {
                return edc;
            }
            minDate = pdc[0].Date;
            maxDate = pdc[pdc.Count - 1].Date;
            int n = 0;
            double prevVal = 0;
            foreach (PriceData pd in pdc)
            {
                EventDate ed = null;
                if (!edc.Contains(pd.Date))
                {
                    ed = new EventDate(pd.Date);
                    edc.Add(ed);
                }
                else
                {
                    ed = edc[pd.Date];
                }

                // The first price has no previous close, so it adds no event. Each later date adds
                // the simple daily change to a running sum, without compounding. For example,
                // closes of 100, 102 and 101 give 0.02, then 0.02 - 0.0098 ≈ 0.0102.
                if (n > 0)
                {
                    EdgeEvent ee = new EdgeEvent(idxSPYDaily);
                    ee.Column = ed;
                    double chg = (pd.Close - pdc[n - 1].Close) / pdc[n - 1].Close;
                    prevVal = prevVal + chg;
                    ee["indexVal"] = prevVal;
                    ed.Add(ee);
                }
                n++;

            }

            // Pad the beginning with 0
            object firstVal = 0;
            // The collection is walked in its enumeration order. A date without a SPY event
            // receives the most recently seen SPY value, or 0 if none has been seen yet.
            foreach (EventDate ed in edc)
            {
                if (ed.ContainsSymbol(idxSPYDaily))
                {
                    firstVal = ed.GetEvent(idxSPYDaily)["indexVal"];
                }
                else
                {
                    EdgeEvent ee = new EdgeEvent(idxSPYDaily);
                    ee.Column = ed;
                    ee["indexVal"] = firstVal;
                    ed.Add(ee);
                }
            }

            return edc;
        }

        private void outputToValuesSheet(IWorksheet valuesSheet, List<string> indexSymbols, EventDateCollection edc)
        {
            // With no dates there are no columns to lay out, so the sheet is left as it is.
            if (edc == null || edc.Count == 0)
            {
                return;
            }

            IRange headerRowRange = ExcelReportsHelper.GetWorksheetHeaderRowRange(valuesSheet);
            IRange dataRange = ExcelReportsHelper.GetWorksheetDataRange(valuesSheet);
            IRange startColRange = ExcelReportsHelper.GetWorksheetDateStartCol(valuesSheet);
            IRange symbolColRange = ExcelReportsHelper.GetWorksheetSymbolColRange(valuesSheet);

            IValues values;

            IRange headerDataStartCol = dataRange.Intersect(startColRange);
            // This is the header cell one row above the first data cell of the start column.
            IRange headerDataStartCol1 = headerDataStartCol[-1, 0];
            int numCols = edc.Count;
            // With several dates, the template's header cell and first data cell are copied across
            // numCols columns, and the column width is copied along with them.
            if (numCols > 1)
            {
                // Fill headers right, not needed if there's only 1 numCols
                IRange dataStartCol1 = headerDataStartCol1[0, 1, 0, numCols - 1];

                IRange headerDataStartCol1Row = headerDataStartCol[0, 0, 0, numCols - 1];

                headerDataStartCol1.Copy(dataStartCol1, PasteType.All, PasteOperation.None, false, false);
                headerDataStartCol.Copy(headerDataStartCol1Row, PasteType.All, PasteOperation.None, false, false);

                headerDataStartCol1Row.ColumnWidth = headerDataStartCol.ColumnWidth;

                // Set the whole data area
                IRange entireDataArea = dataRange[0, 0, 0, ((startColRange.Column) + numCols - 1)];
                // The data block gets as many rows as the larger of the most events on one date
                // and the number of symbols. For example, with 5 symbols and at most 4 events per
                // date it gets 5 rows.
                IRange entireDataArea1 = entireDataArea[0, 0, Math.Max(edc.GetMaxColEvents(), indexSymbols.Count) - 1, entireDataArea.ColumnCount - 1];

                entireDataArea.Copy(entireDataArea1, PasteType.All, PasteOperation.None, false, false);
            }

            // Populate the values
            values = (IValues)valuesSheet;

            // Sort EDC by Date ascending (oldest date far left))
            edc.SortByDate(SortDirection.Ascending);

            // After the ascending sort, date n goes to column startColRange.Column + n, so the
            // oldest date is leftmost.
            for (int n = 0; n < edc.Count; n++)
            {
                EventDate ed = edc[n];
                int col = startColRange.Column + n;

                // The header holds the date as the workbook's serial number, not as text.
                values.SetNumber(headerRowRange.Row, col, valuesSheet.Workbook.DateTimeToNumber(ed.Date));
                int r = dataRange.Row;
                foreach (string symbol in indexSymbols)
                {
                    if (ed.Count > 0)
                    {
                        EdgeEvent? ee = ed.GetEvent(symbol);
                        if (ee != null)
                        {
                            // The row is fixed by the symbol's position in indexSymbols, so each
                            // symbol keeps one row across all dates, and a date with no event for
                            // that symbol leaves its cell untouched.
                            int row = r + indexSymbols.IndexOf(symbol);
                            @values.SetText(row, symbolColRange.Column, ee.Symbol);
                            values.SetNumber(row, col, Convert.ToDouble(ee["indexVal"]));
                        }
                    }
                }
            }

            // ER_DATA covers one row per index symbol and the columns up to the last date column.
            IRange workbookRange = dataRange[0, 0, indexSymbols.Count - 1, startColRange.Column + numCols - 1];
            valuesSheet.Names.Add("ER_DATA", "=" + workbookRange);
        }
    }
}
