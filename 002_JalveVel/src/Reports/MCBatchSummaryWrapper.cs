/*
 * Builds the batch summary sheet with one row per Monte Carlo summary record. Each row gets a
 * combo name and tags from a multi-factor report record, trade-list statistics and simulation
 * settings from the Monte Carlo workbook, the named Monte Carlo output fields, and a link back to
 * that workbook. Defined names on the sheet locate every column, and ER_DATA marks the data block,
 * whose first row is a formatting template copied into each new row. reportDataRange, the tag
 * insertion column and the tag counter are shared across calls. AddSummaryData must therefore run
 * for every row before RemoveFormatRow deletes that template row.
 */
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalveVel.Reports
{
    internal class MCBatchSummaryWrapper
    {
        /// <summary>
        /// Each field property resolves its defined name on every access rather than caching it, so
        /// after AddTag inserts columns the addresses follow the shifted cells.
        /// </summary>
        private IRange headerRowRange => worksheet.Names["ER_HEADER_ROW"].RefersToRange;
        private IRange fileTagRange => worksheet.Names["ER_FIELD_FILETAG"].RefersToRange;
        private IRange returnsHeaderMajorRange => worksheet.Names["ER_FIELD_HEADER_MAJOR"].RefersToRange;
        private IRange returnsHeaderMinorRange => worksheet.Names["ER_FIELD_HEADER_MINOR"].RefersToRange;
        private IRange symbolListRange => worksheet.Names["ER_FIELD_SYMBOLLIST"].RefersToRange;
        private IRange dateFromRange => worksheet.Names["ER_FIELD_DATEFROM"].RefersToRange;
        private IRange dateToRange => worksheet.Names["ER_FIELD_DATETO"].RefersToRange;

        private IRange fileLinkMCRange => worksheet.Names["ER_FIELD_FILELINK_MC"].RefersToRange;
        private IRange ffRange => worksheet.Names["ER_FIELD_FF"].RefersToRange;
        private IRange fe5Range => worksheet.Names["ER_FIELD_FE5"].RefersToRange;
        private IRange fe50Range => worksheet.Names["ER_FIELD_FE50"].RefersToRange;
        private IRange fe95Range => worksheet.Names["ER_FIELD_FE95"].RefersToRange;
        private IRange md5Range => worksheet.Names["ER_FIELD_MD5"].RefersToRange;
        private IRange md50Range => worksheet.Names["ER_FIELD_MD50"].RefersToRange;
        private IRange md95Range => worksheet.Names["ER_FIELD_MD95"].RefersToRange;

        private IRange monteCarloFieldsRange => worksheet.Names["ER_FIELDS_MONTECARLO"].RefersToRange;

        private IRange tlCountRange => worksheet.Names["ER_FIELD_TL_COUNT"].RefersToRange;
        private IRange tlAvgDaysRange => worksheet.Names["ER_FIELD_TL_AVGDAYS"].RefersToRange;
        private IRange tlNeutralRange => worksheet.Names["ER_FIELD_TL_NEUTRAL"].RefersToRange;
        private IRange tlpctPosRange => worksheet.Names["ER_FIELD_TL_PCTPOS"].RefersToRange;
        private IRange tlPctNegRange => worksheet.Names["ER_FIELD_TL_PCTNEG"].RefersToRange;
        private IRange tlAvgReturnRange => worksheet.Names["ER_FIELD_TL_AVGRETURN"].RefersToRange;
        private IRange mfComboNameRange => worksheet.Names["ER_FIELD_TL_COMBONAME"].RefersToRange;
        private IRange tag1Range => worksheet.Names["ER_FIELD_TAG_1"].RefersToRange;

        private IRange tagInsertionColumn => worksheet.Names["ER_FIELD_TAG_1"].RefersToRange;
        /// <summary>
        /// Starts at the ER_FIELD_TAG_1 cell and moves one cell right after each new tag column,
        /// while tagNum numbers the next tag name. Both persist across rows, so tags first seen on
        /// later records are appended after earlier ones.
        /// </summary>
        private IRange currentInsertionColumn;
        private IRange reportDataRange;
        private int tagNum = 1;

        private IWorksheet worksheet;

        public MCBatchSummaryWrapper(IWorksheet worksheet)
        {
            this.worksheet = worksheet;
            // Any exception while resolving ER_DATA or the first tag cell is logged and rethrown
            // as ArgumentNullException with the named-range message.
            try
            {
                reportDataRange = this.worksheet.Names["ER_DATA"].RefersToRange;
                currentInsertionColumn = tagInsertionColumn;
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, "Template does not contain expected named ranges");
                throw new ArgumentNullException("Template does not contain expected named ranges");
            }
        }

        public IWorksheet Worksheet => worksheet;
        /// <summary>
        /// Writes one tag into row rowOffset of the data block. The header row is searched for the
        /// key as a whole, case-insensitive cell value, and a missing key first gets a header
        /// column. Example: with keys A then B on the first record, A takes the template's
        /// ER_FIELD_TAG_1 column, and B gets a column inserted just right of it named
        /// ER_FIELD_TAG_2. A later record with key A finds and reuses the first column.
        /// </summary>
        internal void AddTag(KeyValuePair<string, IRange> tag, int rowOffset)
        {
            string key = tag.Key;
            string value = tag.Value.Text;
            var currentTagCell = headerRowRange.Find(key, null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByRows, SearchDirection.Next, false);
            if (currentTagCell == null)
            {
                //New Tag Name
                //Insert new tag column
                if (tagNum > 1)
                {
                    // Only tags after the first insert a column; the first new tag reuses the
                    // template's existing ER_FIELD_TAG_1 column.
                    currentInsertionColumn.EntireColumn.Insert(InsertShiftDirection.Right);
                }

                // Re-read ER_DATA so reportDataRange reflects the defined name after a possible
                // column insert.
                reportDataRange = worksheet.Names["ER_DATA"].RefersToRange;
                currentTagCell = currentInsertionColumn.EntireColumn.Intersect(headerRowRange);
                string tagName = $"ER_FIELD_TAG_{tagNum}";
                // The absolute, sheet-qualified address keeps the name fixed on this header cell;
                // for n = 1 it redefines the template's own name.
                worksheet.Names.Add(tagName, "=" + currentTagCell.GetAddress(true, true, ReferenceStyle.A1, true, null));
                // Copy the first tag cell so the new header takes the template's look, then
                // overwrite its text with the key.
                tag1Range.Copy(currentTagCell);
                currentTagCell.Value = key;
                // The next new tag column goes one cell to the right of this header.
                currentInsertionColumn = currentTagCell[0, 1, 0, 1];
                tagNum++;
            }
            // The data cell is where the tag's column meets the new row. Formats come from the
            // source report cell, and the value written is that cell's displayed Text rather than
            // its raw value.
            var insertionRange = reportDataRange.Intersect(currentTagCell.EntireColumn)[rowOffset, 0];
            tag.Value.Copy(insertionRange, PasteType.Formats, PasteOperation.None, false, false);
            insertionRange.Value = value;
        }

        private void addTags(MFSummaryWrapper.SummaryReportRecord mfRecord, int rowOffset)
        {
            foreach (var tag in mfRecord.Tags)
            {
                AddTag(tag, rowOffset);
            }
        }
        
        /// <summary>
        /// Appends one row per summary record of the Monte Carlo result for the given returns
        /// header. Trade-list statistics and simulation settings are read once from the result
        /// workbook and repeated on each such row, while the Monte Carlo fields for record i come
        /// from output row i + 1.
        /// </summary>
        public void AddSummaryData((MFSummaryWrapper.SummaryReportRecord,string) inputRecord, MCResultWrapper mcResultWrapper, (string, string) header)
        {
            var tradeListWrapper = new TSTradeListWrapper(mcResultWrapper.Worksheet.Workbook.Worksheets["Trade List"]);
            var tsSimSettingsWrapper = new TSSimulationSettingsWrapper(mcResultWrapper.Worksheet.Workbook.Worksheets[TSSimulationSettingsWrapper.WorksheetName]);

            //Calculate trade list stats
            var tlp = tradeListWrapper.GetTradeListReturns(null, header);
            var td = tradeListWrapper.GetTradeListDays(null);

            double pos = 0, neutral = 0, neg = 0, total = 0, avg_pct = 0, avg_days = 0;
            // With no returns, all statistics stay 0. Example: returns 2, -1, 0, 3 give pos 2, neg
            // 1, neutral 1 and total 4, written below as 0.5 positive, 0.25 negative and an
            // average of 1.0.
            if (tlp.Count > 0)
            {
                pos = tlp.Count(x => x > 0);
                neutral = tlp.Count(x => x == 0);
                neg = tlp.Count(x => x < 0);
                total = pos + neg + neutral;
                avg_pct = tlp.Average();
                avg_days = td.Average();
            }

            var records = mcResultWrapper.GetSummaryRecords();
            for (int i = 0; i < records.Count; i++)
            {
                //Insert empty one row range
                reportDataRange = reportDataRange[0, 0, reportDataRange.RowCount, reportDataRange.ColumnCount - 1];
                worksheet.Names.Add("ER_DATA", "=" + reportDataRange?.ToString());

                // Row 0 of the block is the template row; its formulas and formats go into the new
                // last row, whose index is rowOffset for every write in this iteration.
                var templateRow = reportDataRange[0, 0, 0, reportDataRange.ColumnCount - 1];
                var insertionRange = reportDataRange[reportDataRange.RowCount - 1, 0, reportDataRange.RowCount - 1, reportDataRange.ColumnCount - 1];
                templateRow.Copy(insertionRange, PasteType.Formulas, PasteOperation.None, false, false);
                templateRow.Copy(insertionRange, PasteType.Formats, PasteOperation.None, false, false);

                int rowOffset = reportDataRange.RowCount - 1;
                reportDataRange.Intersect(mfComboNameRange.EntireColumn)[rowOffset, 0].Value = inputRecord.Item1.TLComboName.Value;
                addTags(inputRecord.Item1, rowOffset);

                // addTags may have inserted columns and widened the block, so the template row and
                // new row are taken again and formats are reapplied across the full width.
                templateRow = reportDataRange[0, 0, 0, reportDataRange.ColumnCount - 1];
                insertionRange = reportDataRange[reportDataRange.RowCount - 1, 0, reportDataRange.RowCount - 1, reportDataRange.ColumnCount - 1];
                templateRow.Copy(insertionRange, PasteType.Formats, PasteOperation.None, false, false);

                //Update batch summary fields
                reportDataRange.Intersect(fileTagRange.EntireColumn)[rowOffset, 0].Value = tsSimSettingsWrapper.Tag;
                reportDataRange.Intersect(returnsHeaderMajorRange.EntireColumn)[rowOffset, 0].Value = header.Item1;
                reportDataRange.Intersect(returnsHeaderMinorRange.EntireColumn)[rowOffset, 0].Value = header.Item2;
                reportDataRange.Intersect(symbolListRange.EntireColumn)[rowOffset, 0].Value = tsSimSettingsWrapper.GetActualSymbolListName();
                // A set date is stored as the workbook's serial date number so cell date formats
                // apply; a missing date limit writes the text Unrestricted.
                var tsFrom = tsSimSettingsWrapper.GetActualFrom();
                if (tsFrom != null)
                {
                    reportDataRange.Intersect(dateFromRange.EntireColumn)[rowOffset, 0].Value = worksheet.Workbook.DateTimeToNumber((DateTime)tsFrom);
                }
                else
                {
                    reportDataRange.Intersect(dateFromRange.EntireColumn)[rowOffset, 0].Value = "Unrestricted";
                }
                var tsTo = tsSimSettingsWrapper.GetActualTo();
                if (tsTo != null)
                {
                    reportDataRange.Intersect(dateToRange.EntireColumn)[rowOffset, 0].Value = worksheet.Workbook.DateTimeToNumber((DateTime)tsTo);
                }
                else
                {
                    reportDataRange.Intersect(dateToRange.EntireColumn)[rowOffset, 0].Value = "Unrestricted"; 
                }

                reportDataRange.Intersect(tlCountRange.EntireColumn)[rowOffset, 0].Value = total;
                reportDataRange.Intersect(tlAvgDaysRange.EntireColumn)[rowOffset, 0].Value = avg_days;
                reportDataRange.Intersect(tlpctPosRange.EntireColumn)[rowOffset, 0].Value = pos / total;
                reportDataRange.Intersect(tlPctNegRange.EntireColumn)[rowOffset, 0].Value = neg / total;
                reportDataRange.Intersect(tlNeutralRange.EntireColumn)[rowOffset, 0].Value = neutral;
                reportDataRange.Intersect(tlAvgReturnRange.EntireColumn)[rowOffset, 0].Value = avg_pct;

                //Update monte carlo fields
                foreach (IRange namedCell in monteCarloFieldsRange)
                {
                    // Only cells that carry a defined name take part. The part of the name after
                    // the exclamation mark is looked up in the Monte Carlo sheet, and fields
                    // without a match keep what the template row copy put there.
                    if (namedCell.Name != null)
                    {
                        var mcFieldName = ExcelReportsHelper.ExtractAfterExclamation(namedCell.Name.Name);
                        IRange outputRange;
                        bool foundCell = mcResultWrapper.TryGetWorksheetRange(mcFieldName, out outputRange);
                        if (foundCell)
                        {
                            // Summary record i reads output row i + 1, so the output range's first
                            // row is never used as a value here.
                            reportDataRange.Intersect(namedCell.EntireColumn)[rowOffset, 0].Value = outputRange[i + 1, 0].Value;
                        }
                    }
                }

                //Create link to the MC workbook
                string mcFilename = mcResultWrapper.Worksheet.Workbook.FullName;
                var mcFileCell = reportDataRange.Intersect(fileLinkMCRange.EntireColumn)[rowOffset, 0];
                mcFileCell.Value = mcFilename;
                // The cell shows Details as link text, with the workbook's full path as both the
                // link target and the screen tip.
                worksheet.Hyperlinks.Add(mcFileCell, mcFilename, null, mcFilename, "Details");
            }
        }

        /// <summary>
        /// Deletes the template row at the top of the data block, shifting rows up. Call it only
        /// after all rows are added, since AddSummaryData copies from that row. The width comes
        /// from the data fill range, not from reportDataRange.
        /// </summary>
        internal void RemoveFormatRow()
        {
            var dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);
            reportDataRange[0, 0, 0, dataFillRange.ColumnCount - 1].Delete(DeleteShiftDirection.Up);
        }


        /// <summary>
        /// Drops the last row of the data block when it has at least two rows, then redefines
        /// ER_DATA with an absolute, sheet-qualified address. A one-row block keeps its row, but
        /// the name is still rewritten.
        /// </summary>
        public void RemoveInsertionRow()
        {
            var dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);
            if (reportDataRange.RowCount >= 2)
            {
                reportDataRange = reportDataRange[0, 0, reportDataRange.RowCount - 2, reportDataRange.ColumnCount - 1];
            }
            reportDataRange.Worksheet.Names.Add("ER_DATA", "=" + reportDataRange.GetAddress(true, true, ReferenceStyle.A1, true, null));
        }

        /// <summary>
        /// Reads one record per row of the data fill range, each field being a live cell reference.
        /// The column offset inside the fill range is each field name's worksheet Column index.
        /// </summary>
        public List<SummaryReportRecord> GetSummaryReportRecords()
        {
            List<SummaryReportRecord> records = new List<SummaryReportRecord>();

            IRange reportDataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);

            var rowCount = reportDataFillRange.RowCount;

            for (int i = 0; i < rowCount; i++)
            {
                SummaryReportRecord record = new SummaryReportRecord();
                
                record.FileLinkMC = reportDataFillRange[i, fileLinkMCRange.Column];
                record.FileTag = reportDataFillRange[i, fileTagRange.Column];

                record.FF = reportDataFillRange[i, ffRange.Column];
                record.FE5 = reportDataFillRange[i, fe5Range.Column];
                record.FE50 = reportDataFillRange[i, fe50Range.Column];
                record.FE95 = reportDataFillRange[i, fe95Range.Column];
                record.MD5 = reportDataFillRange[i, md5Range.Column];
                record.MD50 = reportDataFillRange[i, md50Range.Column];
                record.MD95 = reportDataFillRange[i, md95Range.Column];

                records.Add(record);
            }
            return records;
        }

        /// <summary>
        /// Holds cell references rather than copied values, so reading a property gives the cell's
        /// current content.
        /// </summary>
        public class SummaryReportRecord
        {
            public IRange FileTag { get; set; }
            public IRange FileLinkTS { get; set; }
            public IRange FileLinkMC { get; set; }

            public IRange FF { get; set; }
            public IRange FE5 { get; set; }
            public IRange FE50 { get; set; }
            public IRange FE95 { get; set; }
            public IRange MD5 { get; set; }
            public IRange MD50 { get; set; }
            public IRange MD95 { get; set; }

            public List<KeyValuePair<string, IRange>> TradeSimValues { get; set; }
        }
    }
}
