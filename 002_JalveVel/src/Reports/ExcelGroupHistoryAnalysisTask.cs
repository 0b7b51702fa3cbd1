/*
 * Builds a group history report from a folder of dated symbol-list files named on the template's
 * "Template Info" sheet. Each file yields one EventDate, taken from the date in its name, holding
 * one EdgeEvent per symbol, after optional name filters and a per-date Top N cut. The events are
 * saved as a separate "Events" workbook. They are then sorted newest first and written into the
 * "Values" sheet as a symbol-by-date grid of 1s over 0s, and the template is saved as the report.
 */
using System;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using JalveVel.Edge;
using JalveVel.Business;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace JalveVel.Reports
{
    class ExcelGroupHistoryAnalysisTask : ExcelTask
    {
        internal ExcelGroupHistoryAnalysisTask(IWorkbook templateWorkbook) : base(templateWorkbook) { }

        protected override bool DoExcelTask()
        {


            IWorksheet config_worksheet = templateWorkbook.Worksheets["Template Info"];
            string historyAnalysisFolder = ExcelReportsHelper.TryGetNamedRange(config_worksheet, "ER_SETTING_GROUPLISTS_FOLDER").Text;

            // If the configured folder does not exist, nothing is read or saved.
            if (!System.IO.Directory.Exists(historyAnalysisFolder))
            {
                return false;
            }

            GroupHistoryAnalysisLibrary.DeleteConfigXml();
            GroupHistoryAnalysisLibrary.SetGroupListsFolder(historyAnalysisFolder);

            EventDateCollection edc = new EventDateCollection();

            string excludeNames = ExcelReportsHelper.TryGetNamedRange(config_worksheet, "ER_SETTING_FILTER_EXCLUDENAMESCONTAINING").Text;
            // The settings cell's placeholder text, compared case-insensitively, means the filter
            // is unset, so it becomes empty and matches nothing.
            if (string.Compare(excludeNames, "<Press Change Settings Button to Set>", true) == 0)
            {
                excludeNames = string.Empty;
            }
            string includeNames = ExcelReportsHelper.TryGetNamedRange(config_worksheet, "ER_SETTING_FILTER_INCLUDENAMESCONTAINING").Text;
            if (string.Compare(includeNames, "<Press Change Settings Button to Set>", true) == 0)
            {
                includeNames = string.Empty;
            }


            ReadSymbolsFromDir(historyAnalysisFolder, edc, includeNames, excludeNames);


            IRange TopN = ExcelReportsHelper.TryGetNamedRange(config_worksheet, "ER_SETTING_TOP_N");
            //Apply "Top N" Rule

            if (!TopN.Text.StartsWith("<"))
            {
                int topN = Convert.ToInt32(TopN.Value);

                foreach (EventDate ed in edc)
                {
                    for (int i = 0; i < ed.Count; i++)
                    {
                        if (i >= topN)
                        {
                            ed[i].MarkForDiscard = true;
                        }
                    }

                    ed.RemoveDiscards();
                }
            }

            // The Events workbook is built before sorting, so its dates follow the collection's
            // order at this point.
            ExcelReportsHelper.SaveExcelReport(EDCGridView.BuildWorkbookFromEDC(edc), "Events");

            // Sorting newest first puts the latest date in the first date column of the Values
            // sheet.
            edc.SortByDate(SortDirection.DESCENDING);

            IWorksheet values_worksheet = templateWorkbook.Worksheets["Values"];

            updateIndexSheet(values_worksheet, edc);

            values_worksheet.Select();

            ReportFilename = ExcelReportsHelper.SaveExcelReport(templateWorkbook, "Group History Analysis");

            // This path also returns false once the report is saved; the file name is available
            // through ReportFilename.
            return false;
        }

        /// <summary>
        /// Sizes the template grid to numDates columns and numSymbols rows. For example, with a
        /// start column of 3 and numDates 4, the date row spans columns 3 to 6, each as wide as the
        /// first. The row below it is seeded with 0 and filled right, then copied down so every
        /// symbol row starts at 0.
        /// </summary>
        private void formatRightAndDown(IWorksheet worksheet, int numDates, int numSymbols)
        {
            IRange worksheetSymbolColRange = ExcelReportsHelper.GetWorksheetSymbolColRange(worksheet);
            IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);

            IRange worksheetDateRowRange = ExcelReportsHelper.GetWorksheetDateRowRange(worksheet);
            IRange worksheetDateStartCol = ExcelReportsHelper.GetWorksheetDateStartCol(worksheet);

            IRange dateRange = worksheetDateRowRange[0, worksheetDateStartCol.Column, 0, numDates + worksheetDateStartCol.Column - 1];
            dateRange.ClearContents();
            dateRange.FillRight();
            dateRange.ColumnWidth = dateRange[0, 0].ColumnWidth;

            IRange dateCountTopRow = dateRange[1, 0, 1, dateRange.ColumnCount - 1];
            ExcelReportsHelper.ClearValues(dateCountTopRow);
            dateCountTopRow[0, 0].Value = 0;
            dateCountTopRow.FillRight();

            // This range starts at column 0 of the date row range, so the fill-down also copies
            // the leading symbol and description columns of row 1.
            IRange completeDataRange = worksheetDateRowRange[1, 0, numSymbols, worksheetDateStartCol.Column + dateRange.ColumnCount - 1];
            completeDataRange.FillDown();


            // ER_DATA names the whole filled block, rows 1 to numSymbols below the date row.
            worksheet.Names.Add("ER_DATA", "=" + completeDataRange);  
        }

        /// <summary>
        /// Writes one row per distinct SymbolInfo and one column per EventDate, then sets 1 where a
        /// date's events include that symbol. Row order follows the HashSet's enumeration order.
        /// </summary>
        private void updateIndexSheet(IWorksheet worksheet, EventDateCollection edc)
        {
            HashSet<SymbolInfo> allInfos = edc.GetAllSymbolInfos();

            formatRightAndDown(worksheet, edc.Count, allInfos.Count);

            Dictionary<string, int> symbolIndexTable = new Dictionary<string, int>();

            IRange worksheetSymbolColRange = ExcelReportsHelper.GetWorksheetSymbolColRange(worksheet);
            IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);
            IRange worksheetDescriptionColRange = ExcelReportsHelper.GetWorksheetDescriptionColRange(worksheet);

            IValues iv = (IValues)worksheet;
            int i = dataFillRange.Row;
            int symbolCol = worksheetSymbolColRange.Column;
            int descriptionCol = worksheetDescriptionColRange.Column;

            foreach (SymbolInfo si in allInfos)
            {
                iv.SetText(i, symbolCol, si.Symbol);

                if (!string.IsNullOrEmpty(si.Name))
                {
                    iv.SetText(i, descriptionCol, si.Name);
                }

                // The table maps symbol text to its row; if two SymbolInfos share a symbol, the
                // later row wins.
                symbolIndexTable[si.Symbol] = i;

                i++;
            }


            IRange worksheetDateRowRange = ExcelReportsHelper.GetWorksheetDateRowRange(worksheet);
            IRange worksheetDateStartCol = ExcelReportsHelper.GetWorksheetDateStartCol(worksheet);

            i = worksheetDateRowRange.Row;
            int dateCol = worksheetDateStartCol.Column;
            foreach (EventDate ed in edc)
            {
               
                // Dates are stored as workbook serial numbers so Excel can format them as dates.
                iv.SetNumber(i, dateCol, worksheet.Workbook.DateTimeToNumber(ed.Date));

                foreach (EdgeEvent ee in ed)
                {
                    // Every event symbol must be in the table, or the lookup throws
                    // KeyNotFoundException.
                    int rowT = symbolIndexTable[ee.Symbol];
                    iv.SetNumber(rowT, dateCol, 1.0);

                }

                dateCol++;
            }
        }


        /// <summary>
        /// Walks the folder tree recursively, reading the files in a folder before its subfolders.
        /// A folder whose name contains the exclude text is skipped along with its whole subtree;
        /// the include filter applies only to file names.
        /// </summary>
        private void ReadSymbolsFromDir(string directory, EventDateCollection edc, string filterIncludeNames, string filterExcludeNames)
        {
            // GetFileNameWithoutExtension drops anything after a dot, so a folder named "a.b" is
            // tested as "a".
            string dirName = System.IO.Path.GetFileNameWithoutExtension(directory);

            if (!string.IsNullOrEmpty(filterExcludeNames) && dirName.Contains(filterExcludeNames))
            {
                return;
            }


            foreach (string filename in System.IO.Directory.GetFiles(directory))                           
            {
                ReadSymbolFile(filename, edc, filterIncludeNames, filterExcludeNames);
            }
            foreach (string directories in System.IO.Directory.GetDirectories(directory))
            {
                ReadSymbolsFromDir(directories, edc, filterIncludeNames, filterExcludeNames);
            }
        }

        private void ReadSymbolFile(string filename, EventDateCollection edc, string filterIncludeNames, string filterExcludeNames)
        {
            string fileTrunk = System.IO.Path.GetFileNameWithoutExtension(filename);

            // Both filters use case-sensitive Contains on the file name without its extension.
            if (!string.IsNullOrEmpty(filterExcludeNames) && fileTrunk.Contains(filterExcludeNames))
            {
                return;
            }
            if ((!string.IsNullOrEmpty(filterIncludeNames) && !fileTrunk.Contains(filterIncludeNames)))
            {
                return;
            }




            // A name like "20230115_list" gives 2023-01-15 from the leading yyyymmdd form.
            // "grp_03_07_21" gives 2021-03-07 from the mm_dd_yy form, found anywhere in the name,
            // with "20" prefixed to the year. Names matching neither form are ignored.
            Match m = dateExtractorRegex.Match(fileTrunk);

            if (m.Groups[0].Success)
            {
                string year, month, day;

                if (m.Groups[1].Success)
                {
                    year = m.Groups[1].Value;
                    month = m.Groups[2].Value;
                    day = m.Groups[3].Value;
                }
                else
                {
                    year = "20" + m.Groups[6].Value;
                    month = m.Groups[4].Value;
                    day = m.Groups[5].Value;
                }

                // The regex allows day 31 in any month, so a name like "20230231" makes the
                // DateTime constructor throw.
                DateTime date = new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day));
                EventDate ed = new EventDate(date);

                // Files sharing a date add their symbols to the same EventDate; only a new
                // EventDate gets its View set and is added.
                if (edc.Contains(date))
                {
                    ed = edc[date];
                }
                else
                {
                    ed.View = edc;

                    edc.Add(ed);
                }

                FileSystemSymbolList fssl = new FileSystemSymbolList(null, filename, false);

                foreach (SymbolInfo si in fssl.GetSymbols())
                {
                    EdgeEvent evt = new EdgeEvent(ed, si.Symbol);
                    // The symbol's name is kept under "Description" on the event.
                    evt["Description"] = si.Name;

                    ed.Add(evt);
                }
            }

        }

        /// <summary>
        /// The first form must start the name, but the second form is unanchored and can match
        /// anywhere in it.
        /// </summary>
        static Regex dateExtractorRegex = new Regex(@"^((?:19|20)[0-9]{2})(0[1-9]|1[012])(0[1-9]|[12][0-9]|3[01])|(0[1-9]|1[012])_(0[1-9]|[12][0-9]|3[01])_([0-9]{2})", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        protected override string DisplayName
        {
            get { return "Excel Group Inclusion Stats"; }
        }

    }
}
