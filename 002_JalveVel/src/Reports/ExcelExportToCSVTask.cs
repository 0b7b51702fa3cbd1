/*
 * Exports each requested symbol's bar series to its own CSV file and records one summary row per
 * exported symbol on the template's "Report" worksheet. createExcelWorkbook reads the
 * sort-direction, header-row and output-folder settings from named ranges and hands them to
 * ExportToCSVLibrary. It then clears the report area and walks inclusionSymbols with a one-row
 * cursor range. For each symbol that has a bar series, it deletes any existing CSV, fills the
 * symbol, name, first and last dates and path into the current row, and lets createCSVForSymbol
 * write the file and the bar count. After the loop the filled rows are named ER_DATA and take the
 * first row's formatting, and the template is saved as the report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalveVel.Business;
using SpreadsheetGear;
using JalveVel.Core;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.IO;

namespace JalveVel.Reports
{
    class ExcelExportToCSVTask : ExcelTask
    {
        /// <summary>
        /// Must be assigned before the task runs: its Count and items are read directly, with no
        /// null check.
        /// </summary>
        public HashSet<string> inclusionSymbols { get; set; }

        internal ExcelExportToCSVTask(IWorkbook templateWorkbook) : base(templateWorkbook)
        {
        }

        override protected string DisplayName
        {
            get { return "Export Data To CSV Files"; }
        }

        public override Version MinRequiredTemplateLicense
        {
            get { return new Version(2014, 1); }
        }

        protected override bool DoExcelTask()
        {
            ReportFilename = createExcelWorkbook();
            return false;
        }

        private string createExcelWorkbook()
        {
            ReportProgress(0, "Creating Spreadsheet", 0.0);

            // input parameters
            IWorksheet templateInfo = templateWorkbook.Worksheets["Template Info"];
            string sortDirectionStr = templateWorkbook.Names["ER_SETTING_SORTDIRECTION"].RefersToRange.Text;
            JalveVel.Edge.SortDirection sortDirection = JalveVel.Edge.SortDirection.Ascending;
            // Any setting text starting with "D" or "d" selects descending order; anything else,
            // including a blank cell, keeps ascending.
            if (sortDirectionStr.StartsWith("D", StringComparison.OrdinalIgnoreCase))
            {
                sortDirection = JalveVel.Edge.SortDirection.Descending;
            }

            string includeHeaderRowStr = templateWorkbook.Names["ER_SETTING_INCLUDEHEADERROW"].RefersToRange.Text;
            bool includeHeaderRow = true;
            // Only text beginning with "N" or "n" turns the header line off; a blank cell or any
            // other text keeps it.
            if (includeHeaderRowStr.StartsWith("N", StringComparison.OrdinalIgnoreCase))
            {
                includeHeaderRow = false;
            }

            string outputFolder = templateWorkbook.Names["ER_SETTING_OUTPUTFOLDER"].RefersToRange.Text;

            // set parameters for library
            ExportToCSVLibrary.DeleteConfigXml();
            // The library's settings are reset first and then given the three values read above.
            ExportToCSVLibrary.SetOutputFolder(outputFolder);
            ExportToCSVLibrary.SetIncludeHeaderRow(includeHeaderRow);
            ExportToCSVLibrary.SetSortDirection(sortDirection);

            // setup report worksheet
            IWorksheet dataWorksheet = templateWorkbook.Worksheets["Report"];
            IRange symbolListNameRange = dataWorksheet.Names["ER_SYMBOLLIST_NAME"].RefersToRange;
            symbolListNameRange.ClearContents();
            dataWorksheet.Names["ER_SYMBOLLIST_LASTUPDATE"].RefersToRange.ClearContents();
            dataWorksheet.Names["ER_SYMBOLLIST_TOTALSYMBOLS"].RefersToRange.ClearContents();
            IRange selectedSymbolListSymbolRange = dataWorksheet.Names["ER_SYMBOLLIST_SELECTEDSYMBOLS"].RefersToRange;
            selectedSymbolListSymbolRange.ClearContents();
            symbolListNameRange.Value = SymbolList.DisplayName;
            // This holds the number of requested symbols, not the number exported, because symbols
            // without a bar series are still counted.
            selectedSymbolListSymbolRange.Value = inclusionSymbols.Count;
            IRange dataRange = ExcelReportsHelper.GetDataFillRange(dataWorksheet);
            dataRange.ClearContents();

            // execute the query and build collection of price data
            DataManagerBase dataManager = SymbolList.GetDataManager();
            int totalRows = inclusionSymbols.Count;
            int currentPercent = 0;
            int currentRow = 0;

            // The cursor is one row high and spans every column of the fill range, starting at its
            // first row.
            IRange dataRec = dataRange[0, 0, 0, dataRange.ColumnCount - 1];

            foreach (string symbol in inclusionSymbols)
            {
                currentRow++;
                BarSeries barSeries = dataManager.GetBarSeries(symbol);
                if (barSeries != null)
                {
                    string filename = StringUtilities.MakeValidFileName(symbol.ToUpper());
                    string fullname = Path.Combine(outputFolder, filename + ".csv");

                    // createCSVForSymbol opens the file with FileMode.CreateNew, which throws if
                    // the file already exists, so an earlier export must be removed first.
                    if (File.Exists(fullname))
                    {
                        File.Delete(fullname);
                    }

                    dataRec[0, 0].Value = symbol;
                    dataRec[0, 1].Value = barSeries.Name;
                    // Dates are stored as OLE Automation numbers so that Excel can format them.
                    // They come from the first and last bars in the series' own order.
                    dataRec[0, 2].Value = barSeries.Date.First().ToOADate();
                    dataRec[0, 3].Value = barSeries.Date.Last().ToOADate();
                    // Column 4 is left for the bar count, which createCSVForSymbol writes.
                    dataRec[0, 5].Value = fullname;

                    createCSVForSymbol(symbol, fullname, barSeries, sortDirection, includeHeaderRow, dataRec);

                    // Moves the cursor down by its own height of one row. For example, a cursor on
                    // sheet row 12 moves to row 13, so skipped symbols leave no gap.
                    dataRec = dataRec[dataRec.RowCount, 0, dataRec.RowCount, dataRec.ColumnCount - 1];
                }

                // currentRow counts every symbol, exported or not. For example, after the 3rd of 4
                // symbols the progress is (3/4)*100 = 75.
                currentPercent = (int)(((double)currentRow / totalRows) * 100);
                ReportProgress(currentPercent, symbol ?? "", 0);
            }

            if (inclusionSymbols.Count > 0)
            {
                // The trimmed range runs from the first data row through the cursor's row, which
                // is the row after the last filled one. For example, a fill range starting at row
                // 10 with three exports gives rows 10 to 13.
                dataRange = dataRange[0, 0, dataRec.Row - dataRange.Row, dataRange.ColumnCount - 1];
                dataWorksheet.Names.Add("ER_DATA", "=" + dataRange);
                // Copies the first row's formatting down over the remaining rows of the trimmed
                // range, keeping their values.
                dataRange[0, 0, 0, dataRange.ColumnCount - 1].Copy(
                    dataRange[1, 0, dataRange.RowCount - 1, dataRange.ColumnCount - 1], PasteType.Formats, PasteOperation.None, false, false);
            }

            dataWorksheet.Select();
            return ExcelReportsHelper.SaveExcelReport(templateWorkbook);
        }

        // Filename is pre-sanitized in calling context
        private void createCSVForSymbol(string symbol, string filename, BarSeries barSeries, JalveVel.Edge.SortDirection sortDirection,
            bool includeHeader, IRange dataRow)
        {

            // CreateNew makes this fail if the file exists, which the caller prevents by deleting
            // it beforehand.
            using (FileStream fileStream = new FileStream(filename, FileMode.CreateNew))
            {
                using (StreamWriter writer = new StreamWriter(fileStream))
                {
                    if (includeHeader)
                    {
                        string line = "Date,Open,High,Low,Close,Volume";
                        writer.WriteLine(line);
                    }

                    // The bar count goes into the summary row before any bar is written.
                    dataRow[0, 4].Value = barSeries.Count;

                    // For a descending sort the bars are written in the reverse of the series'
                    // order; otherwise they are written in series order.
                    foreach (Bar bar in sortDirection == JalveVel.Edge.SortDirection.Descending ? barSeries.Reverse() : barSeries)
                    {
                        string line = createLineFromBar(bar);
                        writer.WriteLine(line);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one CSV line per bar. For example, a bar dated 5 March 2021 starts with
        /// "2021-03-05," followed by open, high, low, close and volume.
        /// </summary>
        private string createLineFromBar(Bar bar)
        {
            // The date, prices and volume use the invariant culture's format, so a culture with a
            // decimal comma adds no extra fields to the line.
            return FormattableString.Invariant($"{bar.Date:yyyy-MM-dd},{bar.Open},{bar.High},{bar.Low},{bar.Close},{bar.Volume}");
        }
    }
}
