/*
 * Wraps a SpreadsheetGear worksheet named "Trade List" that holds one trade per row. Its columns
 * are found through named header cells, and the data block is tracked by the sheet-level name
 * ER_DATA. Each constructor gets a worksheet and then runs InitializeWorkbook, which every other
 * member relies on for its column ranges. On the reading side, rows become a TradeListDefinition
 * with a per-symbol recency rank, and tag columns are matched against combinations to produce sets
 * of zero-based row offsets; those sets then filter the return and day extractors. On the writing
 * side, the code adds tag columns and values, resets the list, writes returns and copies selected
 * rows from another wrapper. Every method that resizes the data block re-adds ER_DATA, so the name
 * and tradeListDataRange describe the same cells.
 */
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using System;
using System.Collections.Generic;
using System.Linq;
using JalveVel.Core;
using ValueType = SpreadsheetGear.ValueType;

namespace JalveVel.Reports
{
   class TSTradeListWrapper
    {
        public IWorkbook workbook;
        public IWorksheet worksheet;

        /// <summary>
        /// Cell-level value access to the same worksheet, used for bulk writes with zero-based
        /// sheet row and column numbers.
        /// </summary>
        IValues values;
        /// <summary>
        /// Each column range below is an entire sheet column, so intersecting it with a data row
        /// yields that row's cell.
        /// </summary>
        IRange symbolColRange;
        IRange entryDateColRange;
        IRange entryPriceColRange;
        IRange exitDateColRange;
        IRange exitPriceColRange;
        IRange exitReasonRange;

        IRange tradeListDataRange;
        IRange tradeListHeaderRowRange;
        /// <summary>
        /// Next free column for a tag column; it moves one column right after each CreateTagColumn
        /// call.
        /// </summary>
        IRange tagInsertionColumn;
        IRange tradeListPLPRange;
        IRange tradeListDaysRange;

        /// <summary>
        /// Only set by InitializeTemplate, which only the parameterless constructor calls.
        /// </summary>
        IWorkbook templateWorkbook;
        IWorksheet templateTradeListSheet;
        IRange templateTradeListRowRange;
        TradeListDefinition tradeListDefinition;

        /// <summary>
        /// Numbers the ER_TAG_n_COL names; InitializeWorkbook resets it to 1.
        /// </summary>
        int tagNum = 1;

        #region "Object Creation"

        /// <summary>
        /// Builds a new workbook from the template: copies its "Trade List" sheet after the last
        /// sheet and removes the default "Sheet1". It then defines ER_DATA as the template row, so
        /// the list starts with exactly one data row.
        /// </summary>
        public TSTradeListWrapper()
        {
            InitializeTemplate();

            workbook = Factory.GetWorkbook();
            worksheet =(IWorksheet)templateWorkbook.Worksheets["Trade List"].CopyAfter(workbook.Worksheets[workbook.Worksheets.Count - 1]);
            worksheet.Name = "Trade List";
            workbook.Worksheets["Sheet1"].Delete();

            InitializeWorkbook();

            tradeListDataRange = worksheet.Names["TL_TMPL_ROW"].RefersToRange;
            worksheet.Names.Add("ER_DATA", "=" + tradeListDataRange.GetAddress(true,true));
        }

        /// <summary>
        /// Opens a saved trade list whose "Trade List" sheet already carries the ER_DATA name.
        /// </summary>
        public TSTradeListWrapper(string tradeListFilename)
        {
            workbook = Factory.GetWorkbook(tradeListFilename);
            worksheet = workbook.Worksheets["Trade List"];
            InitializeWorkbook();

            tradeListDataRange = worksheet.Names["ER_DATA"].RefersToRange;
            worksheet.Select();
        }

        public TSTradeListWrapper(IWorksheet worksheet)
        {
            this.worksheet = worksheet;
            this.workbook = worksheet.Workbook;
            InitializeWorkbook();

            tradeListDataRange = this.worksheet.Names["ER_DATA"].RefersToRange;
            this.worksheet.Select();
        }

        public void InitializeTemplate()
        {
            templateWorkbook = Factory.GetWorkbook(PathResolver.ApplicationTemplateTradeSummary);
            templateTradeListSheet = templateWorkbook.Worksheets["Trade List"];
            templateTradeListRowRange = templateTradeListSheet.Workbook.Names["TL_TMPL_ROW"].RefersToRange;
        }

        /// <summary>
        /// Column positions come from named header cells, so the sheet layout can change without
        /// code changes as long as the names stay.
        /// </summary>
        private void InitializeWorkbook()
        {
            values = (IValues)worksheet;

            int colNum = ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_SYMBOL");
            symbolColRange = worksheet.Range[0, colNum].EntireColumn;

            colNum = ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_ENTRYDATE");
            entryDateColRange = worksheet.Range[0, colNum].EntireColumn;
            colNum = ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_ENTRYPRICE");
            entryPriceColRange = worksheet.Range[0, colNum].EntireColumn;
            colNum = ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_EXITDATE");
            exitDateColRange = worksheet.Range[0, colNum].EntireColumn;
            colNum = ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_EXITPRICE");
            exitPriceColRange = worksheet.Range[0, colNum].EntireColumn;
            colNum = ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_LENGTH");
            tradeListDaysRange = worksheet.Range[0, colNum].EntireColumn;

            colNum = ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_PLP");
            tradeListPLPRange = worksheet.Range[0, colNum].EntireColumn;

            // The exit-reason column is optional. When its name is absent (-1), colNum still holds
            // the PLP column, so tags are inserted right after PLP instead of after exit reason.
            int exitReasonColNum = ExcelReportsHelper.GetColNumReferredToByName(worksheet, "TL_HDR_EXITREASON");
            if (exitReasonColNum != -1)
            {
                colNum = exitReasonColNum;
                exitReasonRange = worksheet.Range[0, colNum].EntireColumn;
            }

            tagInsertionColumn = worksheet.Range[0, colNum + 1].EntireColumn;
            tagNum = 1;

            tradeListHeaderRowRange = worksheet.Names["ER_HEADER_ROW"].RefersToRange;
        values = (IValues)worksheet;
        }

        /// <summary>
        /// AutoFilter on a range toggles the filter. When one already exists, the first call
        /// removes it and the second reapplies it on the header row.
        /// </summary>
        internal void AutoFilter()
        {
            if (worksheet.AutoFilter == null)
            {
                tradeListHeaderRowRange.AutoFilter();
            }
            else
            {
                tradeListHeaderRowRange.AutoFilter();
                tradeListHeaderRowRange.AutoFilter();
            }
           
        }
        #endregion "Object Creation"
        /// <summary>
        /// Built once and cached. Later calls return the same object even if rows were added,
        /// deleted or reset in between.
        /// </summary>
        internal TradeListDefinition GetTradeListDefinition()
        {
            if (tradeListDefinition == null)
            {
                // The cache field is assigned before populateLastNForEachSymbol runs, because that
                // method calls back into this one and must get the cached object instead of
                // rebuilding it.
                tradeListDefinition = new TradeListDefinition();
                tradeListDefinition.ListRange = tradeListDataRange;
                foreach (IRange row in tradeListDataRange.Rows)
                {
                    TradeListItemDefinition tlid = new TradeListItemDefinition();
                   
                    TradeListItem tli = new TradeListItem();
                    tli.Symbol = row.Intersect(this.symbolColRange).Text;
                    tli.EntryDate = workbook.NumberToDateTime(Convert.ToDouble(row.Intersect(this.entryDateColRange).Value));
                    tli.ExitDate = workbook.NumberToDateTime(Convert.ToDouble(row.Intersect(this.exitDateColRange).Value));
       
                    tli.EntryPrice = Convert.ToDouble(row.Intersect(this.entryPriceColRange).Value);
                    tli.ExitPrice = Convert.ToDouble(row.Intersect(this.exitPriceColRange).Value);
                    tlid.TradeListItem = tli;
                    // Zero-based offset from the first data row, e.g. a data block starting at
                    // sheet row 5 gives the row at sheet row 7 an offset of 2.
                    tlid.RowOffset = row.Row - tradeListDataRange.Row;

                    tradeListDefinition.TradeListItemDefinitions.Add(tlid);
                }

                this.populateLastNForEachSymbol(tradeListDefinition);
            }

            return tradeListDefinition;
        }

        /// <summary>
        /// Writes the tag header into the current insertion column and copies the header and data
        /// formats into it. It names the header cell ER_TAG_n_COL and widens the data range and
        /// ER_DATA by that column. Example: the first call names ER_TAG_1_COL and leaves the next
        /// call aiming one column further right.
        /// </summary>
        internal IRange CreateTagColumn(string tagName, IRange sourceFormatDataCell, IRange sourceFormatHeaderCell)
        {
            IRange tagColHeaderCell = tagInsertionColumn.Intersect(tradeListHeaderRowRange);
            tagColHeaderCell.Value = tagName;

            sourceFormatHeaderCell.Copy(tagColHeaderCell, PasteType.Formats, PasteOperation.None,false, false);
            sourceFormatDataCell.Copy(tagColHeaderCell.EntireColumn.Intersect(tradeListDataRange.EntireRow), PasteType.Formats, PasteOperation.None, false, false);
            tagColHeaderCell.Worksheet.Names.Add("ER_TAG_" + tagNum + "_COL", "=" + tagColHeaderCell.GetAddress(true, true));
            tradeListDataRange = tradeListDataRange.Union(tradeListDataRange.EntireRow.Intersect(tagInsertionColumn.EntireColumn));
            worksheet.Names.Add("ER_DATA", "=" + tradeListDataRange.GetAddress(true, true));

            // The [0,1,0,1] offset is the single cell one column to the right, whose entire column
            // becomes the next insertion target.
            tagInsertionColumn = tagInsertionColumn[0, 1, 0, 1].EntireColumn;
            tagNum = tagNum + 1;
            return tagColHeaderCell;
        }

        public void AddTradeListItemTag(object tagValue, TradeListItemDefinition tlItemDef, IRange tagColumnRange)
        {
            // Both indexes are applied relative to the data range's top-left cell: the row is the
            // item's offset and the column is the tag column's sheet column number.
            tradeListDataRange[tlItemDef.RowOffset, tagColumnRange.Column].Value = tagValue;
        }

        public string Save()
        {
            return ExcelReportsHelper.SaveExcelReport(workbook);
        }

        /// <summary>
        /// Returns each distinct combination of tag values in first-seen row order. Tags whose
        /// includeInCombo flag is false contribute an empty string. Example: flags [true,false]
        /// over rows (Long,Q1), (Long,Q2), (Short,Q1) gives [Long,""] and [Short,""].
        /// </summary>
        public List<List<string>> getUniqueCombinedTags(List<string> tagNames, List<bool> includeInCombo)
        {
            List<List<string>> ret = new List<List<string>>();
            List<IRange> tagColumnRanges = new List<IRange>();

            foreach (string s in tagNames)
            {
                IRange tagCell = this.findTagNameCell(s);
                IRange tagColumnRange = tagCell.EntireColumn.Intersect(tradeListDataRange);
                tagColumnRanges.Add(tagColumnRange);
            }

            HashSet<string> setOfTags = new HashSet<string>();
            if (tagColumnRanges.Count > 0)
            {
                IRange tagRange = tagColumnRanges[0];
                // The row count comes from the first tag column. includeInCombo must have at least
                // as many entries as tagNames.
                for (int i = 0; i < tagRange.RowCount; i++)
                {
                    List<string> currentBuildingTag = new List<string>();
                    string sTag = string.Empty;
                    for (int tagListIndex = 0; tagListIndex < tagColumnRanges.Count; tagListIndex++)
                    {
                        string val = string.Empty;
                        if (includeInCombo[tagListIndex])
                        {
                            val = tagColumnRanges[tagListIndex][i, 0].Text;
                        }
                        currentBuildingTag.Add(val);
                        sTag = sTag + val;
                    }
                    // Combinations are deduplicated on the concatenation of their values, not on
                    // the list itself.
                    if (!setOfTags.Contains(sTag))
                    {
                        setOfTags.Add(sTag);
                        ret.Add(currentBuildingTag);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Searches only header-row cells inside the used columns, for a whole-value,
        /// case-sensitive match. DeleteAllTradesExceptThoseTagged treats a null result as not
        /// found.
        /// </summary>
        private IRange findTagNameCell(string tagName)
        {

            return tradeListHeaderRowRange.Intersect(tradeListHeaderRowRange.Worksheet.UsedRange.EntireColumn).Find(
                tagName,
                null,
                FindLookIn.Values,
                LookAt.Whole,
                SearchOrder.ByColumns,
                SearchDirection.Next,
                true);
        }
        /// <summary>
        /// Returns the zero-based offsets of data rows whose included tag cells all equal the
        /// wanted combination, ignoring case. If no flag is true, every row qualifies. The loop
        /// runs over includeInCombo, so tagNames and tagCombination must be at least that long.
        /// </summary>
        public HashSet<int> getInclusionRows(List<string> tagNames, List<bool> includeInCombo, List<string> tagCombination)
        {
            HashSet<int> includedRows = new HashSet<int>();
            List<IRange> tagColumnRanges = new List<IRange>();

            foreach (string s in tagNames)
            {
                IRange tagColumnRange = this.findTagNameCell(s).EntireColumn.Intersect(tradeListDataRange);
                tagColumnRanges.Add(tagColumnRange);
            }
            
            if (tagColumnRanges.Count > 0)
            {
                IRange tagRange = tagColumnRanges[0];
                for (int i = 0; i < tagRange.RowCount; i++)
                {
                    bool rowInclusionFlag = true;
                    for (int tagListIndex = 0; tagListIndex < includeInCombo.Count; tagListIndex++)
                    {
                        if (includeInCombo[tagListIndex] && (string.Compare(tagColumnRanges[tagListIndex][i, 0].Text, tagCombination[tagListIndex], true) != 0))
                        {
                            rowInclusionFlag = false;
                            break;
                        }
                    }
                    if (rowInclusionFlag)
                    {
                        includedRows.Add(i);
                    }
                }
            }
            return includedRows;
        }

        /// <summary>
        /// Offsets 0 to RowCount-1 of the helper's fill range, matching the indexing the return and
        /// day extractors use.
        /// </summary>
        public HashSet<int> getAllRows()
        {
            HashSet<int> includedRows = new HashSet<int>();
            IRange rowEnumerationRange = ExcelReportsHelper.GetDataFillRange(worksheet);
            for (int i = 0; i < rowEnumerationRange.RowCount; i++)
            {
                includedRows.Add(i);
            }
            return includedRows;
        }
        /// <summary>
        /// Collects numeric cells from the column that the two header names identify. Text and
        /// empty cells are skipped rather than counted. A null inclusionRows takes every row;
        /// otherwise the offsets are matched against this column range's own first row.
        /// </summary>
        internal List<double> GetTradeListReturns(HashSet<int> inclusionRows, (string F1Name, string F2Name) header)
        {
            List<double> ret = new List<double>();
            IRange pctsRange = ExcelReportsHelper.GetColDataRange(worksheet, header.F1Name, header.F2Name);
            for (int i = 0; i < pctsRange.RowCount; i++)
            {
                if (inclusionRows == null || inclusionRows.Contains(i))
                {
                    if (pctsRange[i, 0].ValueType == ValueType.Number)
                    {
                        ret.Add(Convert.ToDouble(pctsRange[i, 0].Value));
                    }

                }
            }
            return ret;
        }

        internal List<double> GetTradeListReturns(HashSet<int> inclusionRows, string spreadName)
        {
            return new List<double> { };
        }
        internal List<double> GetTradeListReturns(HashSet<int> inclusionRows, IRange returnsRange, out int countNaNs)
        {
            List<double> ret = new List<double>();
            countNaNs = 0;
            return ret;
        }
        internal List<double> GetTradeListReturns(string spreadName, HashSet<int> inclusionRows, out int countNaNs)
        {
            List<double> ret = new List<double>();
            countNaNs = 0;
            return ret;
        }

        /// <summary>
        /// Same filtering as the tuple overload, applied to the column headed "Days".
        /// </summary>
        internal List<double> GetTradeListDays(HashSet<int> inclusionRows)
        {
            List<double> ret = new List<double>();
            IRange cellRange = getTradeListDaysRange();

            for (int i = 0; i < cellRange.RowCount; i++)
            {
                if (inclusionRows == null || inclusionRows.Contains(i))
                {
                    if (cellRange[i, 0].ValueType == ValueType.Number)
                    {
                        ret.Add(Convert.ToDouble(cellRange[i, 0].Value));
                    }

                }
            }
            return ret;
        }

        internal IRange getTradeListDaysRange()
        {
            return ExcelReportsHelper.GetColDataRange(worksheet, "Days");
        }

        /// <summary>
        /// Deletes every data row but the first, then re-reads ER_DATA to pick up the range as
        /// shrunk by the deletion. It clears only that row's contents, so its formatting remains
        /// for later fills.
        /// </summary>
        internal void ResetTradeList()
        {
            if (tradeListDataRange.RowCount > 1)
            {
                tradeListDataRange[1,0,tradeListDataRange.RowCount-1,tradeListDataRange.ColumnCount-1].EntireRow.Delete();
            }
            tradeListDataRange = worksheet.Names["ER_DATA"].RefersToRange;
            tradeListDataRange.ClearContents();
        }

        /// <summary>
        /// Writes one return per row into the PLP column starting at the first data row, then trims
        /// the data range and ER_DATA to that many rows. Example: 3 items with data starting at
        /// sheet row 5 fill rows 5 to 7, and the range becomes [0,0,2,last column]. An empty list
        /// changes nothing.
        /// </summary>
        internal void AddReturns(List<double> items)
        {
            for (int i = 0; i < items.Count; i++)
            {
                int row = i + tradeListDataRange.Row;
                values.SetNumber(row, tradeListPLPRange.Column, items[i]);
            }
            if (items.Count > 0)
            {
                tradeListDataRange = tradeListDataRange[0, 0, items.Count - 1, tradeListDataRange.ColumnCount - 1];
                worksheet.Names.Add("ER_DATA", "=" + tradeListDataRange.GetAddress(true, true));
            }
        }

        /// <summary>
        /// Copies the number and text values of the source rows whose offsets are in
        /// sourceInclusionRows into consecutive destination rows, starting at this list's first
        /// data row. The column index j is used as an absolute sheet column in both sheets, so
        /// values land in columns 0 to ColumnCount-1.
        /// </summary>
        internal void CopySelectedTrades(TSTradeListWrapper sourceList, HashSet<int> sourceInclusionRows)
        {
            IValues destValues = (IValues)tradeListDataRange.Worksheet;
            IValues sourceValues = (IValues)sourceList.tradeListDataRange.Worksheet;

            int sourceRow = sourceList.tradeListDataRange.Row;

            int destRow = tradeListDataRange.Row;

            int copiedRowCounter = 0;

            for (int i = 0; i < sourceList.tradeListDataRange.RowCount; i++)
            {
                if (sourceInclusionRows.Contains(i))
                {
                    for (int j = 0; j < sourceList.tradeListDataRange.ColumnCount; j++)
                    {
                        var cell = sourceValues[sourceRow + i, j];
                        switch (cell?.Type)
                        {
                            case SpreadsheetGear.Advanced.Cells.ValueType.Number:
                                destValues.SetNumber(destRow + copiedRowCounter, j, cell.Number);
                                break;
                            case SpreadsheetGear.Advanced.Cells.ValueType.Text:
                                destValues.SetText(destRow + copiedRowCounter, j, cell.Text);
                                break;
                            default:
                                break;
                        }
                    }
                    copiedRowCounter++;
                }
            }
            // The decrement turns the row count into the last row offset: 4 copied rows give
            // counter 3 and a range spanning offsets 0 to 3. The first row's formats are then
            // copied to the rest. With a single copied row the range and name are left as they
            // were.
            if (copiedRowCounter > 1)
            {
                copiedRowCounter -= 1;
                tradeListDataRange = tradeListDataRange[0, 0, copiedRowCounter, tradeListDataRange.ColumnCount - 1];
                worksheet.Names.Add("ER_DATA", "=" + tradeListDataRange.GetAddress(true, true));
                IRange sourceFormatDataCell = tradeListDataRange[0, 0, 0, tradeListDataRange.ColumnCount - 1];
                IRange destFormatDataRows = tradeListDataRange[1, 0, tradeListDataRange.RowCount-1, tradeListDataRange.ColumnCount - 1];

                sourceFormatDataCell.Copy(destFormatDataRows, PasteType.Formats);
            }
        }

        /// <summary>
        /// Ranks each symbol's trades by entry date, newest first, so LastN = 1 marks the most
        /// recent trade. Example: two trades in one symbol get 2 for the earlier entry and 1 for
        /// the later. Symbols are grouped by case-insensitive comparison.
        /// </summary>
        private TradeListDefinition populateLastNForEachSymbol(TradeListDefinition tradeListDefinition)
        {
            TradeListDefinition tempTradeListDefinition = GetTradeListDefinition();
            foreach (var symbol in tempTradeListDefinition.GetUniqueSymbols())
            {
                var allTradeListItems = tempTradeListDefinition.TradeListItemDefinitions.Where(tlid => string.Compare(tlid.TradeListItem.Symbol, symbol, true) == 0).OrderByDescending(tlid =>tlid.TradeListItem.EntryDate);
                int i = 1;
                foreach (var tradeListItemDefinition in allTradeListItems)
                {
                    tradeListItemDefinition.LastN = i++;
                }
            }
            return tempTradeListDefinition;
        }

        internal List<string> getSpreadNames(double DTE)
        {
            return getSpreadNames();
        }

        /// <summary>
        /// A spread is identified by a header cell reading "∆ %" (case-insensitive) within the data
        /// columns. Its name comes from the row above.
        /// </summary>
        internal List<string> getSpreadNames()
        {
            List<string> ret = new List<string>();
            IRange intersection = tradeListHeaderRowRange.Intersect(tradeListDataRange.EntireColumn);
            foreach (IRange c in intersection)
            {
                if (string.Compare(c.Text, "∆ %", true) == 0)
                {
                    ret.Add(getSpreadName(c));
                }
            }
            return ret;
        }

        /// <summary>
        /// Scans the row above the header cell leftward from the same column down to column 0 and
        /// returns the first non-empty text, or an empty string. Example: a header at column 5 with
        /// a label above column 3 is found at i = -2.
        /// </summary>
        private string getSpreadName(IRange headerCell)
        {
            string ret = string.Empty;
            for (int i = 0; i >= - headerCell.Column; i--)
            {
                string val = headerCell[-1, i].Text;
                if (!string.IsNullOrEmpty(val))
                {
                    ret = val;
                    break;
                } 
            }
            return ret;
        }

        /// <summary>
        /// Collects every worksheet name that parses as a number, using the current culture.
        /// Example: sheets "Trade List", "30" and "45.5" give [30, 45.5].
        /// </summary>
        internal List<double> getDTEs()
        {
            List<double> ret = new List<double>();
            foreach (IWorksheet ws in workbook.Worksheets)
            {
                double dte;
                if (double.TryParse(ws.Name, out dte))
                {
                    ret.Add(dte);
                }
            }
            return ret;
        }

        /// <summary>
        /// Takes the first non-empty value in the second column of the "Tags" sheet's ER_DATA
        /// range. When there is no such sheet, or no usable value, the tag is derived from the
        /// workbook's file name.
        /// </summary>
        internal string GetFileTag()
        {
            string tag = string.Empty;
            IWorksheet fileTagSheet = workbook.Worksheets["Tags"];
            if (fileTagSheet != null)
            {
                int tagCol = 1;
                IRange rngTagValue = fileTagSheet.Names["ER_DATA"].RefersToRange;
                for (int i = 0; i < rngTagValue.RowCount; i++)
                {
                    if(rngTagValue[i,tagCol].ValueType != ValueType.Empty)
                    {
                        tag = rngTagValue[i, tagCol].Text;
                        break;
                    }
                }
            }
            if (string.IsNullOrWhiteSpace(tag))
            {
                tag = RegexUtilities.GetTagFromFilename(workbook.FullName);
            }
            return tag;
        }

        public void DeleteAllTradesExceptThoseTagged(string tagName, string tagValue)
        {
            IRange tagCell = findTagNameCell(tagName);
            if(tagCell == null) { return; }
            IRange gridTagRange = tagCell.EntireColumn.Intersect(this.tradeListDataRange);
            if(gridTagRange == null) { return; };
            // Rows are visited bottom-up so deleting a row does not shift the rows still to be
            // checked. The comparison is case-sensitive, unlike getInclusionRows.
            for (int i = gridTagRange.RowCount - 1; i >= 0; i--)
            {
                if (string.Compare(gridTagRange[i, 0].Text,tagValue) != 0)
                {
                    // this row is not in the current tag, so delete it
                    gridTagRange[i, 0].EntireRow.Delete();
                }
            }
        }

        /// <summary>
        /// Result of GetTradeListDefinition: the data range it was read from plus one item per row,
        /// in sheet order.
        /// </summary>
        public class TradeListDefinition
        {
            public IRange ListRange;
            public List<TradeListItemDefinition> TradeListItemDefinitions = new List<TradeListItemDefinition>();

            public List<string> GetUniqueSymbols()
            {
                // Distinct uses the default, case-sensitive string comparison.
                return TradeListItemDefinitions.Select(o => o.TradeListItem.Symbol).Distinct().ToList();
            }
        }

        /// <summary>
        /// RowOffset is the zero-based offset from the first data row, and LastN is the recency
        /// rank within the item's symbol.
        /// </summary>
        public class TradeListItemDefinition
        {
            public int RowOffset;
            public int LastN;
            public TradeListItem TradeListItem;
        }
    }
}
