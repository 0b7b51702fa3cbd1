/*
 * Builds and reads the rows of a batch summary sheet. AddSummaryData appends one row per Monte
 * Carlo summary record. Each new row copies the layout of the first data row and is filled from
 * the simulation settings, the trade summary and the Monte Carlo results. RemoveFormatRow must run
 * after all appends, because each append copies from that first row. Column positions come from
 * named cells on the sheet, and the reading methods return cell ranges located by the same names.
 */
using JalveVel.Controls;
using SpreadsheetGear;
using System;
using System.Collections.Generic;

namespace JalveVel.Reports
{
    class TSBatchSummaryWrapper
    {
        IWorksheet worksheet;

        internal TSBatchSummaryWrapper(IWorksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public IWorksheet Worksheet
        {
            get { return worksheet; }
        }

        public string OutputFolder
        {
            get { return ChooseFolderBehavior.GetFolder(outputFolderRange); }
            set { ChooseFolderBehavior.SetFolder(value, outputFolderRange); }
        }

        public string InputFilename
        {
            get { return ChooseFileBehavior.GetFile(inputFilePathRange); }
            set { ChooseFileBehavior.SetFile(value, inputFilePathRange); }
        }

        /// <summary>
        /// Unlike the info sheet wrapper, these lookups dereference the name directly, so every
        /// ER_* name used here must be defined on this worksheet.
        /// </summary>
        IRange outputFolderRange
        {
            get { return worksheet.Names["ER_REPORT_OUTPUTFOLDERPATH"].RefersToRange; }
        }

        IRange inputFilePathRange
        {
            get { return worksheet.Names["ER_REPORT_INPUTFILEPATH"].RefersToRange; }
        }

        IRange fileTagRange
        {
            get { return worksheet.Names["ER_FIELD_FILETAG"].RefersToRange; }
        }

        IRange symbolListRange
        {
            get { return worksheet.Names["ER_FIELD_SYMBOLLIST"].RefersToRange; }
        }

        IRange dateFromRange
        {
            get { return worksheet.Names["ER_FIELD_DATEFROM"].RefersToRange; }
        }

        IRange dateToRange
        {
            get { return worksheet.Names["ER_FIELD_DATETO"].RefersToRange; }
        }

        IRange fileLinkTSRange
        {
            get { return worksheet.Names["ER_FIELD_FILELINK_TS"].RefersToRange; }
        }

        IRange fileLinkMCRange
        {
            get { return worksheet.Names["ER_FIELD_FILELINK_MC"].RefersToRange; }
        }

        /// <summary>
        /// A block of cells, each carrying its own name; the part of each name after '!' is the key
        /// matched against the trade summary sheet.
        /// </summary>
        IRange tradeSimulationFieldsRange
        {
            get { return worksheet.Names["ER_FIELDS_TRADESIMULATION"].RefersToRange; }
        }

        IRange monteCarloFieldsRange
        {
            get { return worksheet.Names["ER_FIELDS_MONTECARLO"].RefersToRange; }
        }


        /// <summary>
        /// Appends rows to the data area, one per record from mcResultWrapper, and fills each row
        /// from the three sources. The area grows by one row per record, and ER_DATA is rewritten
        /// to the new extent each time.
        /// </summary>
        internal void AddSummaryData(TSSimulationSettingsWrapper tsSimSettingsWrapper, TSSummaryWrapper tsSummaryWrapper, MCResultWrapper mcResultWrapper)
        {
            IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);
            // The first row of the data area is the format row; every new row copies its values,
            // formulas and number formats.
            IRange destSource = dataFillRange[0, 0, 0, dataFillRange.ColumnCount - 1];

            List<MCResultWrapper.SummaryRecord> mcData = mcResultWrapper.GetSummaryRecords();
            for (int r = 0; r < mcData.Count; r++)
            {
                // Re-slicing from row 0 to RowCount grows the range by one row. A one-row area
                // becomes rows 0–1, and the next record makes it rows 0–2.
                dataFillRange = dataFillRange[0, 0, dataFillRange.RowCount, dataFillRange.ColumnCount - 1];
                // The name is sheet-qualified, and apostrophes in the sheet name are doubled as
                // Excel quoting requires.
                worksheet.Names.Add("ER_DATA", $"='{worksheet.Name.Replace("'", "''")}'!{dataFillRange.Address}");

                IRange resultRange = dataFillRange[dataFillRange.RowCount - 1, 0, dataFillRange.RowCount - 1, dataFillRange.ColumnCount - 1];
                // Values and number formats are pasted first, then formulas; both come from the
                // format row.
                destSource.Copy(resultRange, PasteType.ValuesAndNumberFormats, PasteOperation.None, false, false);
                destSource.Copy(resultRange, PasteType.FormulasAndNumberFormats, PasteOperation.None, false, false);

                // Next Fill in results
                int rowOffset = dataFillRange.RowCount - 1;

                // Each field cell is found by intersecting the data area with the column of its
                // named header cell and taking the new row.
                dataFillRange.Intersect(fileTagRange.EntireColumn)[rowOffset, 0].Value = tsSimSettingsWrapper.Tag;
                var actualSymbolList = tsSimSettingsWrapper.GetActualSymbolListName();
                dataFillRange.Intersect(symbolListRange.EntireColumn)[rowOffset, 0].Value = actualSymbolList;

                // A missing from or to date is written as the text Unrestricted instead of being
                // left blank; a present date goes in as a serial number.
                var actualFrom = tsSimSettingsWrapper.GetActualFrom();
                if (actualFrom != null)
                {
                    dataFillRange.Intersect(dateFromRange.EntireColumn)[rowOffset, 0].Value = worksheet.Workbook.DateTimeToNumber(actualFrom.Value);
                }
                else
                {
                    dataFillRange.Intersect(dateFromRange.EntireColumn)[rowOffset, 0].Value = "Unrestricted";
                }
                var actualTo = tsSimSettingsWrapper.GetActualTo();
                if (actualTo != null)
                {
                    dataFillRange.Intersect(dateToRange.EntireColumn)[rowOffset, 0].Value = worksheet.Workbook.DateTimeToNumber(actualTo.Value);
                }
                else
                {
                    dataFillRange.Intersect(dateToRange.EntireColumn)[rowOffset, 0].Value = "Unrestricted";
                }

                // Only cells that carry a name are used. The Monte Carlo value for record r is
                // read from row r + 1 of the matching result column.
                foreach (IRange item in monteCarloFieldsRange)
                {
                    if (item.Name != null)
                    {
                        string outBaseName = ExcelReportsHelper.ExtractAfterExclamation(item.Name.Name);
                        if (mcResultWrapper.TryGetWorksheetRange(outBaseName, out IRange worksheetRange))
                        {
                            dataFillRange.Intersect(item.EntireColumn)[rowOffset, 0].Value = worksheetRange[r + 1, 0].Value;
                        }
                    }
                }

                // Trade summary values are single cells, so every row appended in one call gets
                // the same trade values, tag, symbol list and dates. Only the Monte Carlo columns
                // differ by record.
                foreach (IRange item in tradeSimulationFieldsRange)
                {
                    if (item.Name != null)
                    {
                        string outBaseName = ExcelReportsHelper.ExtractAfterExclamation(item.Name.Name);
                        IRange valueRange = default(IRange);
                        if (tsSummaryWrapper.TryGetWorksheetRange(outBaseName, ref valueRange))
                        {
                            dataFillRange.Intersect(item.EntireColumn)[rowOffset, 0].Value = valueRange.Value;
                        }
                    }
                }

                // Add all the hyperlinks
                string tradeSimfilePath = tsSummaryWrapper.Worksheet.Workbook.FullName;
                // The cell shows the full workbook path and links to it; GetTradeSimulationFiles
                // later reads these links back.
                IRange outputRange = dataFillRange.Intersect(fileLinkTSRange.EntireColumn)[rowOffset, 0];
                outputRange.Value = tradeSimfilePath;
                worksheet.Hyperlinks.Add(outputRange, tradeSimfilePath, null, tradeSimfilePath, "Details");

                string monteCarloFilePath = mcResultWrapper.Worksheet.Workbook.FullName;
                outputRange = dataFillRange.Intersect(fileLinkMCRange.EntireColumn)[rowOffset, 0];
                outputRange.Value = monteCarloFilePath;
                worksheet.Hyperlinks.Add(outputRange, monteCarloFilePath, null, monteCarloFilePath, "Details");
            }
        }

        /// <summary>
        /// Deletes the first data row and shifts the cells below it up. Run this only after every
        /// AddSummaryData call, since those calls copy that row.
        /// </summary>
        internal void RemoveFormatRow()
        {
            IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);
            dataFillRange[0, 0, 0, dataFillRange.ColumnCount - 1].Delete(DeleteShiftDirection.Up);
        }

        public void AutoFit()
        {
            // Autofit is optional: it applies only when the sheet defines REPORT_FILENAME, and it
            // uses that cell's column.
            if (ExcelReportsHelper.TryGetNamedRange(worksheet, "REPORT_FILENAME") != null)
                worksheet.Range[0, worksheet.Range["REPORT_FILENAME"].Column].EntireColumn.AutoFit();
        }

        /// <summary>
        /// Row count of the data area, which includes the format row while it is still present.
        /// </summary>
        internal int NumResults()
        {
            IRange r = ExcelReportsHelper.GetDataFillRange(worksheet);
            return r.RowCount;
        }

        /// <summary>
        /// Returns one record per data row, holding the cells themselves rather than their values,
        /// so later sheet edits show through and writes go to the sheet. The file link, tag and
        /// date cells are picked using each named cell's column number as the column offset into
        /// the data area.
        /// </summary>
        public List<SummaryReportRecord> GetSummaryReportRecords()
        {
            var records = new List<SummaryReportRecord>();
            IRange r = ExcelReportsHelper.GetDataFillRange(worksheet);

            int rowCount = r.RowCount;
            for (int i = 0; i < rowCount; i++)
            {
                SummaryReportRecord record = new SummaryReportRecord();
                record.FileLink = r[i, fileLinkTSRange.Column];
                record.FileTag = r[i, fileTagRange.Column];
                record.DateFrom = r[i, dateFromRange.Column];
                record.DateTo = r[i, dateToRange.Column];
                record.TradeSimValues = GetTradeSimValues(i);
                records.Add(record);
            }
            return records;
        }

        /// <summary>
        /// Rows whose trade-simulation link cell has no hyperlink are skipped. Otherwise the
        /// address of the first hyperlink is taken, which is the path AddSummaryData wrote.
        /// </summary>
        public List<string> GetTradeSimulationFiles()
        {
            List<string> files = new List<string>();

            List<SummaryReportRecord> records = GetSummaryReportRecords();
            foreach (SummaryReportRecord record in records)
            {
                if (record.FileLink.Hyperlinks.Count > 0)
                {
                    string file = record.FileLink.Hyperlinks[0].Address;
                    files.Add(file);
                }
            }
            return files;
        }

        /// <summary>
        /// A view over one summary row; each property is a cell range on the sheet.
        /// </summary>
        public class SummaryReportRecord
        {
            public IRange FileLink { get; set; }
            public IRange FileTag { get; set; }
            public IRange DateFrom { get; set; }
            public IRange DateTo { get; set; }
            public List<KeyValuePair<string, IRange>> TradeSimValues { get; set; }

        }

        /// <summary>
        /// Pairs each named trade-simulation field with its cell on the given data row, found by
        /// intersecting the field's column with that row. The keys are the full name strings,
        /// whereas AddSummaryData strips everything up to '!'.
        /// </summary>
        public List<KeyValuePair<string, IRange>> GetTradeSimValues(int rowOffset)
        {
            var fieldValueMap = new List<KeyValuePair<string, IRange>>();

            IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);
            foreach (IRange item in tradeSimulationFieldsRange)
            {
                IName name = item.Name;
                if (name != null)
                {
                    IRange valueRange = item.EntireColumn.Intersect(dataFillRange[rowOffset, 0].EntireRow);
                    var v = new KeyValuePair<string, IRange>(name.Name, valueRange);
                    fieldValueMap.Add(v);
                }
            }

            return fieldValueMap;
        }


    }
}
