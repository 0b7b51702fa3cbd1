/*
 * Keeps a summary worksheet whose layout comes from workbook named ranges: ER_DATA, ER_HEADER_ROW
 * and the ER_FIELD_* cells. The constructor caches the tag-1, header and data ranges.
 * AddTagNameHeaders then adds one column per tag and widens ER_DATA. AddSummaryData appends one
 * row per Monte Carlo summary record by copying the first data row, then fills in trade-list
 * statistics, Monte Carlo fields, tag values and a hyperlink. RemoveFormatRow deletes that first
 * row afterwards, so it must come last. GetSummaryReportRecords, GetTags and the filename lookups
 * read the finished sheet back through the same names.
 */
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Linq;
using Serilog;

namespace JalveVel.Reports
{
    internal class MFSummaryWrapper
    {
        IWorksheet worksheet;

        public IWorksheet Worksheet { get { return worksheet; } }

        /// <summary>
        /// Cached at construction; reportDataRange is replaced whenever rows or columns are added
        /// and re-registered as ER_DATA.
        /// </summary>
        IRange reportTag1FieldRange;
        IRange reportHeaderRowRange;
        IRange reportDataRange;

        /// <summary>
        /// These properties resolve their name on every access rather than being cached. That way
        /// they still point at the right column after AddTagNameHeaders inserts columns.
        /// </summary>
        IRange fileLinkRange { get { return worksheet.Names["ER_FIELD_FILELINK"].RefersToRange; } }
        IRange fileTagRange { get { return worksheet.Names["ER_FIELD_FILETAG"].RefersToRange; } }
        IRange symbolListRange { get { return worksheet.Names["ER_FIELD_SYMBOLLIST"].RefersToRange; } }
        IRange dateFromRange { get { return worksheet.Names["ER_FIELD_DATEFROM"].RefersToRange; } }
        IRange dateToRange { get { return worksheet.Names["ER_FIELD_DATETO"].RefersToRange; } }
        IRange ffRange { get { return worksheet.Names["ER_FIELD_FF"].RefersToRange; } }
        IRange fe5Range { get { return worksheet.Names["ER_FIELD_FE5"].RefersToRange; } }
        IRange fe50Range { get { return worksheet.Names["ER_FIELD_FE50"].RefersToRange; } }
        IRange fe95Range { get { return worksheet.Names["ER_FIELD_FE95"].RefersToRange; } }
        IRange md5Range { get { return worksheet.Names["ER_FIELD_MD5"].RefersToRange; } }
        IRange md50Range { get { return worksheet.Names["ER_FIELD_MD50"].RefersToRange; } }
        IRange md95Range { get { return worksheet.Names["ER_FIELD_MD95"].RefersToRange; } }
        IRange tlCountRange { get { return worksheet.Names["ER_FIELD_TL_COUNT"].RefersToRange; } }
        IRange tlAvgDaysRange { get { return worksheet.Names["ER_FIELD_TL_AVGDAYS"].RefersToRange; } }
        IRange tlNeutralRange { get { return worksheet.Names["ER_FIELD_TL_NEUTRAL"].RefersToRange; } }
        IRange tlpctPosRange { get { return worksheet.Names["ER_FIELD_TL_PCTPOS"].RefersToRange; } }
        IRange tlPctNegRange { get { return worksheet.Names["ER_FIELD_TL_PCTNEG"].RefersToRange; } }
        IRange tlAvgReturnRange { get { return worksheet.Names["ER_FIELD_TL_AVGRETURN"].RefersToRange; } }
        IRange tlComboNameRange { get { return worksheet.Names["ER_FIELD_TL_COMBONAME"].RefersToRange; } }


        IRange tag1Range { get { return worksheet.Names["ER_FIELD_TAG_1"].RefersToRange; } }
        IRange monteCarloFieldsRange { get { return worksheet.Names["ER_FIELDS_MONTECARLO"].RefersToRange; } }

        public MFSummaryWrapper(IWorksheet worksheet)
        {
            this.worksheet = worksheet;

            // Any exception while resolving the three names is logged and rethrown as an
            // ArgumentNullException carrying the same message.
            try
            {
                reportTag1FieldRange = this.worksheet.Names["ER_FIELD_TAG_1"].RefersToRange;
                reportHeaderRowRange = this.worksheet.Names["ER_HEADER_ROW"].RefersToRange;
                reportDataRange = this.worksheet.Names["ER_DATA"].RefersToRange;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Template does not contain expected named ranges");
                throw new ArgumentNullException("Template does not contain expected named ranges");
            }
        }

        /// <summary>
        /// Works in two passes. The first pass makes sure ER_FIELD_TAG_n exists for every tag. The
        /// second applies each tag's header and data formats from the item whose TagName matches
        /// case-insensitively. Tags without a matching item keep the formatting copied from tag 1.
        /// </summary>
        public void AddTagNameHeaders(List<string> tagNames, List<MultiTagFileWrapper.MultiTagFileItem> items)
        {
            string tagRangeName = string.Empty;
            for (int tagNum = 0; tagNum < tagNames.Count; tagNum++)
            {
                tagRangeName = $"ER_FIELD_TAG_{tagNum + 1}";
                IRange existingRange = null;
                // ER_FIELD_TAG_1 always exists, because the constructor already resolved it. For
                // example, with three tags and only tag 1 named, columns are inserted for tagNum 1
                // and 2.
                if (!ExcelReportsHelper.TryGetWorksheetRange(worksheet, tagRangeName, out existingRange))
                {
                    // The new column goes tagNum cells right of tag 1 and pushes later columns
                    // right. Tag 1 itself does not move, so the cached reportTag1FieldRange stays
                    // valid.
                    tag1Range[0, tagNum].EntireColumn.Insert(InsertShiftDirection.Down);
                    IRange newRange = tag1Range[0, tagNum];
                    // The name is stored as an absolute R1C1 address, then tag 1's header cell is
                    // copied into the new cell.
                    worksheet.Names.Add(tagRangeName, "=" + newRange.GetAddress(true, true, ReferenceStyle.R1C1, true, null));
                    tag1Range.Copy(newRange);
                }
            }

            for (int tagNum = 0; tagNum < tagNames.Count; tagNum++)
            {
                tagRangeName = $"ER_FIELD_TAG_{tagNum + 1}";
                IRange existingRange = null;
                if (ExcelReportsHelper.TryGetWorksheetRange(worksheet, tagRangeName, out existingRange))
                {
                    string tagName = tagNames[tagNum];
                    // The tag's column cut down to the rows of the data area, used as the target
                    // for the tag's data formatting.
                    IRange dataRange = existingRange.EntireColumn.Intersect(reportDataRange.EntireRow);
                    MultiTagFileWrapper.MultiTagFileItem item = items.Find(x => string.Compare(x.TagName, tagName, true) == 0);
                    if (item != null)
                    {
                        item.FormatTagNameRange.Copy(existingRange);
                        item.FormatDataRange.Copy(dataRange, PasteType.Formats, PasteOperation.None, false, false);
                    }
                }
            }

            // Widens ER_DATA by tagNames.Count - 1 columns, since the tag 1 column was already
            // inside it. For example, 10 columns and 3 tags give 12 columns; the row count is
            // unchanged.
            reportDataRange = reportDataRange[0, 0, reportDataRange.RowCount - 1, reportDataRange.ColumnCount - 1 + tagNames.Count - 1];
            worksheet.Names.Add("ER_DATA", "=" + reportDataRange.GetAddress(true, true, ReferenceStyle.R1C1, false, null));
            // Calling AutoFilter twice switches the filter off and on again, so it is re-created
            // over the widened header row.
            reportHeaderRowRange.AutoFilter();
            reportHeaderRowRange.AutoFilter();
        }

        internal void AddSummaryData(
            TSSimulationSettingsWrapper tsSimSettingsWrapper,
            TSTradeListWrapper mcTradeListWrapper,
            MCResultWrapper mcResultWrapper,
            List<string> tagNames,
            List<bool> tagInclusions,
            List<string> tagValues,
            string comboName,
            List<MultiTagFileWrapper.MultiTagFileItem> tagItems)
        {
            // Captured once before any rows are added. Every appended row therefore takes its
            // formulas and formats from data row 0, which RemoveFormatRow later deletes.
            IRange templateDataRow = reportDataRange[0, 0, 0, reportDataRange.ColumnCount - 1];

            // The trade-list figures are computed once and written identically on every summary
            // row.
            var tlReturns = mcTradeListWrapper.GetTradeListReturns(null, ("", "PL %"));
            var tlDays = mcTradeListWrapper.GetTradeListDays(null);

            double tlWonCount = 0, tlDrawCount = 0, tlLostCount = 0, tlCount = 0, tlAvgReturn = 0, tlAvgDays = 0;
            // With no trades every figure stays 0. The two percentage columns then receive 0/0,
            // which is NaN for doubles.
            if (tlReturns.Count > 0)
            {
                tlWonCount = tlReturns.Count(x => x > 0);
                tlDrawCount = tlReturns.Count(x => x == 0);
                tlLostCount = tlReturns.Count(x => x < 0);
                // Equals tlReturns.Count. For example, returns {2.5, 0, -1, 3} give won 2, draw 1,
                // lost 1 and count 4, so the positive share is 0.5 and the negative share 0.25.
                tlCount = tlWonCount + tlLostCount + tlDrawCount;
                tlAvgReturn = tlReturns.Average();
                tlAvgDays = tlDays.Average();
            }

            var mcSummaryRecords = mcResultWrapper.GetSummaryRecords();
            for (int summaryRecordNum = 0; summaryRecordNum < mcSummaryRecords.Count; summaryRecordNum++)
            {
                //Always copy from first data row
                reportDataRange = reportDataRange[0, 0, reportDataRange.RowCount, reportDataRange.ColumnCount - 1];
                // The line above grows the range by exactly one row, because its end-row index
                // RowCount is one past the old last row. For example, a one-row ER_DATA becomes
                // rows 0..1. Re-registering the name keeps ER_DATA matching the grown range.
                worksheet.Names.Add("ER_DATA", "=" + reportDataRange.GetAddress(true, true, ReferenceStyle.R1C1, false, null));

                IRange newDataRow = reportDataRange[reportDataRange.RowCount - 1, 0, reportDataRange.RowCount - 1, reportDataRange.ColumnCount - 1];
                // Formulas and formats are pasted separately and values are not copied, so the new
                // row starts with the template's formulas and styling.
                templateDataRow.Copy(newDataRow, PasteType.Formulas, PasteOperation.None, false, false);
                templateDataRow.Copy(newDataRow, PasteType.Formats, PasteOperation.None, false, false);

                // This is the new row's index inside ER_DATA. Intersecting ER_DATA with a field's
                // column and indexing [dataRowOffset, 0] picks that field's cell on the new row.
                int dataRowOffset = reportDataRange.RowCount - 1;
                reportDataRange.Intersect(fileTagRange.EntireColumn)[dataRowOffset, 0].Value = tsSimSettingsWrapper.Tag;
                reportDataRange.Intersect(symbolListRange.EntireColumn)[dataRowOffset, 0].Value = tsSimSettingsWrapper.GetActualSymbolListName();

                var dateFrom = tsSimSettingsWrapper.GetActualFrom();
                // A missing bound is written as the text "Unrestricted". Otherwise the date
                // becomes the workbook's serial number, so the template's cell format controls how
                // it is shown.
                if (dateFrom != null)
                    reportDataRange.Intersect(dateFromRange.EntireColumn)[dataRowOffset, 0].Value = worksheet.Workbook.DateTimeToNumber(dateFrom.Value);
                else
                    reportDataRange.Intersect(dateFromRange.EntireColumn)[dataRowOffset, 0].Value = "Unrestricted";

                var dateTo = tsSimSettingsWrapper.GetActualTo();
                if (dateTo != null)
                    reportDataRange.Intersect(dateToRange.EntireColumn)[dataRowOffset, 0].Value = worksheet.Workbook.DateTimeToNumber(dateTo.Value);
                else
                    reportDataRange.Intersect(dateToRange.EntireColumn)[dataRowOffset, 0].Value = "Unrestricted";

                reportDataRange.Intersect(tlCountRange.EntireColumn)[dataRowOffset, 0].Value = tlCount;
                reportDataRange.Intersect(tlAvgDaysRange.EntireColumn)[dataRowOffset, 0].Value = tlAvgDays;
                reportDataRange.Intersect(tlpctPosRange.EntireColumn)[dataRowOffset, 0].Value = tlWonCount / tlCount;
                reportDataRange.Intersect(tlPctNegRange.EntireColumn)[dataRowOffset, 0].Value = tlLostCount / tlCount;
                reportDataRange.Intersect(tlNeutralRange.EntireColumn)[dataRowOffset, 0].Value = tlDrawCount;
                reportDataRange.Intersect(tlAvgReturnRange.EntireColumn)[dataRowOffset, 0].Value = tlAvgReturn;
                reportDataRange.Intersect(tlComboNameRange.EntireColumn)[dataRowOffset, 0].Value = comboName;

                // Only cells inside ER_FIELDS_MONTECARLO that carry their own name are filled. The
                // name, passed through the helper, is looked up as a field of the MC result sheet.
                foreach (IRange monteCarloFieldRange in monteCarloFieldsRange)
                {
                    if (monteCarloFieldRange.Name != null)
                    {
                        string sheetFieldName = ExcelReportsHelper.ExtractAfterExclamation(monteCarloFieldRange.Name.Name);
                        IRange mcWorksheetRange = null;
                        // Summary record n reads row n + 1 of the MC field range; for example,
                        // record 0 reads row 1. If the field is not found, the cell keeps whatever
                        // the template row gave it.
                        if (mcResultWrapper.TryGetWorksheetRange(sheetFieldName, out mcWorksheetRange))
                        {
                            //  +1 as MC Reports are not zero based
                            reportDataRange.Intersect(monteCarloFieldRange.EntireColumn)[dataRowOffset, 0].Value = mcWorksheetRange[summaryRecordNum + 1, 0].Value;
                        }
                    }
                }

                //Tag Columns
                for (int tagNum = 0; tagNum < tagNames.Count; tagNum++)
                {
                    string tagValue = string.Empty;
                    // A tag left out of the combination is shown as "*". An included tag with a
                    // null or empty value is shown as "Blank". Any other value is written
                    // unchanged.
                    if (!tagInclusions[tagNum])
                    {
                        tagValue = "*";
                    }
                    else if (string.IsNullOrEmpty(tagValues[tagNum]))
                    {
                        tagValue = "Blank";
                    }
                    else
                    {
                        tagValue = tagValues[tagNum] ?? "";
                    }
                    // Tag n is written tagNum columns right of the tag 1 column, matching the
                    // adjacent columns that AddTagNameHeaders inserted.
                    IRange tagDataRange = reportDataRange.Range[dataRowOffset, reportTag1FieldRange.Column + tagNum];
                    // The leading apostrophe stores the value as text, so tag values that look
                    // like numbers or dates are not converted.
                    tagDataRange.Value = "'" + tagValue;
                    MultiTagFileWrapper.MultiTagFileItem item = tagItems.Find(x => string.Compare(x.TagName, tagNames[tagNum], true) == 0);
                    if (item != null)
                    {
                        item.FormatDataRange.Copy(tagDataRange, PasteType.Formats, PasteOperation.None, false, false);
                    }
                }

                //File Link Column
                string filename = mcResultWrapper.Worksheet.Workbook.FullName;
                // This local shadows the property of the same name; this.fileLinkRange still reads
                // the named range.
                IRange fileLinkRange = reportDataRange.Intersect(this.fileLinkRange.EntireColumn)[dataRowOffset, 0];
                fileLinkRange.Value = filename;
                // The link's address and screen tip are the MC workbook's full path, and its
                // display text is "Details". GetTaggedFilename and GetTaggedFilenames later read
                // that address back.
                worksheet.Hyperlinks.Add(fileLinkRange, filename, null, filename, "Details");
            }
        }

        /// <summary>
        /// Deletes the template row that AddSummaryData copies from and shifts the rows below up.
        /// Calling it before AddSummaryData would leave no template row.
        /// </summary>
        internal void RemoveFormatRow()
        {
            reportDataRange[0, 0, 0, reportDataRange.ColumnCount - 1].Delete(DeleteShiftDirection.Up);
        }

        /// <summary>
        /// Holds cell references rather than values, so reading a property returns the cell's
        /// current contents on the sheet.
        /// </summary>
        public class SummaryReportRecord
        {
            public IRange FileLink { get; set; }
            public IRange FileTag { get; set; }
            public IRange FF { get; set; }
            public IRange FE5 { get; set; }
            public IRange FE50 { get; set; }
            public IRange FE95 { get; set; }
            public IRange MD5 { get; set; }
            public IRange MD50 { get; set; }
            public IRange MD95 { get; set; }
            public IRange TLCount { get; set; }
            public IRange TLAvgDays { get; set; }
            public IRange TLNeutral { get; set; }
            public IRange TLPctPos { get; set; }
            public IRange TLPctNeg { get; set; }
            public IRange TLAvgReturn { get; set; }
            public IRange TLComboName { get; set; }
            public List<KeyValuePair<string, IRange>> Tags { get; set; }
        }

        /// <summary>
        /// Builds one record per row of the helper's data fill range. Each field's cell is picked
        /// on that row by the column of its named range. Tags come from GetTags, which fetches the
        /// fill range again for every row.
        /// </summary>
        public List<SummaryReportRecord> GetSummaryReportRecords()
        {
            List<SummaryReportRecord> records = new List<SummaryReportRecord>();
            IRange dataRange = ExcelReportsHelper.GetDataFillRange(this.worksheet);
            int rowcount = dataRange.RowCount;
            for (int rownum = 0; rownum < rowcount; rownum++)
            {
                // Create a new record and add it to the records list
                var record = new SummaryReportRecord()
                {
                    FileLink = dataRange[rownum, this.fileLinkRange.Column],
                    FileTag = dataRange[rownum, this.fileTagRange.Column],

                    FF = dataRange[rownum, this.ffRange.Column],
                    FE5 = dataRange[rownum, this.fe5Range.Column],
                    FE50 = dataRange[rownum, this.fe50Range.Column],
                    FE95 = dataRange[rownum, this.fe95Range.Column],
                    MD5 = dataRange[rownum, this.md5Range.Column],
                    MD50 = dataRange[rownum, this.md50Range.Column],
                    MD95 = dataRange[rownum, this.md95Range.Column],

                    TLCount = dataRange[rownum, this.tlCountRange.Column],
                    TLAvgDays = dataRange[rownum, this.tlAvgDaysRange.Column],
                    TLNeutral = dataRange[rownum, this.tlNeutralRange.Column],
                    TLPctPos = dataRange[rownum, this.tlpctPosRange.Column],
                    TLPctNeg = dataRange[rownum, this.tlPctNegRange.Column],
                    TLAvgReturn = dataRange[rownum, this.tlAvgReturnRange.Column],
                    TLComboName = dataRange[rownum, this.tlComboNameRange.Column],

                    Tags = GetTags(rownum)
                };

                // Add the record to the list of records
                records.Add(record);
            }

            return records;
        }

        /// <summary>
        /// Returns at most one path: the hyperlink address of the first row whose tag has exactly
        /// tagName (case-sensitive) and cell text equal to tagValue. A matching row without a
        /// hyperlink only ends the inner loop, so the search moves on to the next row.
        /// </summary>
        public List<string> GetTaggedFilename(string tagName, string tagValue)
        {
            List<string> filenames = new List<string>();
            List<SummaryReportRecord> records = GetSummaryReportRecords();
            foreach (var record in records)
            {
                foreach (var tag in record.Tags)
                {
                    if (tag.Key == tagName && tag.Value.Text == tagValue)
                    {
                        if (record.FileLink.Hyperlinks.Count <= 0) break;
                        string filename = record.FileLink.Hyperlinks[0].Address;
                        filenames.Add(filename);
                        break;
                    }
                }

                // Stops scanning as soon as one filename has been found.
                if (filenames.Count > 0) break;
            }

            return filenames;
        }

        /// <summary>
        /// Collects, in row order, the first hyperlink address of every data row's file-link cell
        /// that has a link. Rows without a link are skipped.
        /// </summary>
        public List<string> GetTaggedFilenames()
        {
            List<string> filenames = new List<string>();
            List<SummaryReportRecord> records = GetSummaryReportRecords();
            foreach (var record in records)
            {
                if (record.FileLink.Hyperlinks.Count > 0)
                {
                    string filename = record.FileLink.Hyperlinks[0].Address;
                    filenames.Add(filename);
                }
            }
            return filenames;
        }

        /// <summary>
        /// Walks tag numbers 1, 2, … until the helper reports no further tag range. Each pair's key
        /// is the tag header's displayed text, and its value is the cell in that tag's column on
        /// the given data row.
        /// </summary>
        public List<KeyValuePair<string, IRange>> GetTags(int rowOffset)
        {
            List<KeyValuePair<string, IRange>> tags = new List<KeyValuePair<string, IRange>>();
            IRange dataRange = ExcelReportsHelper.GetDataFillRange(this.worksheet);
            for (int tagnum = 1; ExcelReportsHelper.TryGetTagRange(this.worksheet, tagnum, out IRange tagRange); tagnum++)
            {
                string tagName = tagRange.Text;
                IRange tagValueRange = tagRange.EntireColumn.Intersect(dataRange[rowOffset, 0].EntireRow);
                KeyValuePair<string, IRange> tagKVP = new KeyValuePair<string, IRange>(tagName, tagValueRange);
                tags.Add(tagKVP);
            }
            return tags;
        }
    }
}
