/*
 * Reads a tag-file list workbook whose first worksheet has a header row named ER_HEADER_ROW and
 * one item per row below it. It also converts numbers to result values through lookup sheets in
 * the same workbook. The constructor loads the workbook and finds each needed column by its header
 * text. Items then reads every data row into a MultiTagFileItem and attaches the worksheet named
 * in that row's RangeConverter column. ConvertDoubleToRange is the static lookup meant for such a
 * worksheet: it picks the first ER_DATA row whose two optional comparisons both pass.
 */
using System;
using System.Collections.Generic;
using SpreadsheetGear;

namespace JalveVel.Reports
{
    public class MultiTagFileWrapper
    {
        public class MultiTagFileItem
        {
            public enum TagFileType { TagLookupFile, ChartScript };
            public TagFileType TagFileKind { get; set; }
            public string Symbol { get; set; }
            public string Tagger { get; set; }
            /// <summary>
            ///  Matters only for TagLookupFile types (which gets stored in a column in the
            ///  tag lookup workbook)
            /// </summary>
            public string TagName { get; set; }
            /// <summary>
            /// Kept as live cells rather than copied text, so callers get the cell itself.
            /// </summary>
            public IRange FormatDataRange { get; set; }
            public IRange FormatTagNameRange { get; set; }
            public IWorksheet RangeConverterWorksheet { get; set; }
        }

        IWorkbook workbook;
        IWorksheet worksheet;
        IRange headerRowRange;
        /// <summary>
        /// initializeColumns replaces these defaults with the header positions; a missing header
        /// gives -1, not the default.
        /// </summary>
        int colTagger = 1, colTagName = 2, colFormat = 3, colRangeConverter = 4;
        int colType;


        public MultiTagFileWrapper(string filename)
        {
            workbook = Factory.GetWorkbook(filename);
            worksheet = workbook.Worksheets[0];
            headerRowRange = worksheet.Range["ER_HEADER_ROW"];
            initializeColumns();
        }

        private void initializeColumns()
        {
            colType = getCol("Type");
            colTagger = getCol("Tagger");
            colTagName = getCol("TagName");
            colFormat = getCol("Format");
            colRangeConverter = getCol("RangeConverter");
        }

        private int getCol(string colName)
        {
            int result = -1;
            // The match is whole-cell and ignores case. The sheet column index is returned, and
            // Items uses it directly as a column offset.
            IRange foundRange = headerRowRange.Find(colName, null, FindLookIn.Values, LookAt.Whole,
                SearchOrder.ByRows, SearchDirection.Next, false);

            if (foundRange != null)
            {
                result = foundRange.Column;
            }
            return result;
        }

        // read in to a list
        public List<MultiTagFileItem> Items
        {
            // The list is rebuilt from the sheet on each get, so each access returns new item
            // objects.
            get
            {
                List<MultiTagFileItem> result = new List<MultiTagFileItem>();
                // The range starts at column 0, so the sheet column indices found in the header
                // also work as offsets into each row. It runs from the row below the header to row
                // UsedRange.RowCount - 1; for example, a header at row 0 with 50 used rows covers
                // rows 1 to 49.
                IRange dataRange = worksheet.Range[headerRowRange.Row + 1, 0,
                                                    worksheet.UsedRange.RowCount - 1, colRangeConverter];
                for (int rowIx = 0; rowIx < dataRange.RowCount; rowIx++)
                {
                    MultiTagFileItem oneItem = new MultiTagFileItem();
                    // Enum.Parse is case-sensitive here and throws when the Type text is not
                    // exactly TagLookupFile or ChartScript.
                    oneItem.TagFileKind = (MultiTagFileItem.TagFileType)Enum.Parse(typeof(MultiTagFileItem.TagFileType),
                                                                        dataRange[rowIx, colType].Text);
                    oneItem.Tagger = dataRange[rowIx, colTagger].Text;
                    oneItem.TagName = dataRange[rowIx, colTagName].Text;
                    oneItem.FormatDataRange = dataRange[rowIx, colFormat];
                    oneItem.FormatTagNameRange = dataRange[rowIx, colTagName];
                    string worksheetName = dataRange[rowIx, colRangeConverter].Text;

                    IWorksheet wsRangeConverter = null;
                    // A blank RangeConverter cell leaves RangeConverterWorksheet null.
                    if (!String.IsNullOrEmpty(worksheetName))
                    {
                        wsRangeConverter = workbook.Worksheets[worksheetName];
                    }
                    oneItem.RangeConverterWorksheet = wsRangeConverter;

                    result.Add(oneItem);
                }
                return result;
            }
        }

        public static object ConvertDoubleToRange(IWorksheet worksheet, double val)
        {
            // Each ER_DATA row holds two optional tests, an operator text and a number in columns
            // 0-1 and 2-3, and the value to return in column 4.
            const int colLt = 0, colLtNum = 1, colGt = 2, colGtNum = 3, colResult = 4;
            object result = null;

            IRange dataRange = worksheet.Names["ER_DATA"].RefersToRange;
            for (int rowNum = 0; rowNum < dataRange.RowCount; rowNum++)
            {
                double ltNum = Convert.ToDouble(dataRange[rowNum, colLtNum].Value);
                double gtNum = Convert.ToDouble(dataRange[rowNum, colGtNum].Value);
                string ltOperator = dataRange[rowNum, colLt].Text;
                string gtOperator = dataRange[rowNum, colGt].Text;
                bool ltResult = false;
                bool gtResult = false;

                // A blank operator counts as passing. An operator text not handled by the switch
                // leaves the test false, so that row cannot match.
                if (String.IsNullOrEmpty(ltOperator))
                {
                    ltResult = true;
                }
                else
                {
                    switch (ltOperator)
                    {
                        case "EQ":
                            // Each operator compares val, on the left, against the row's number,
                            // so "GT" means val > ltNum whichever column it sits in.
                            ltResult = val == ltNum;
                            break;
                        case "GTEQ":
                            ltResult = val >= ltNum;
                            break;
                        case "GT":
                            ltResult = val > ltNum;
                            break;
                        case "LTEQ":
                            ltResult = val <= ltNum;
                            break;
                        case "LT":
                            ltResult = val < ltNum;
                            break;
                        default:
                            break;
                    }
                }

                if (String.IsNullOrEmpty(gtOperator))
                {
                    gtResult = true;
                }
                else
                {
                    switch (gtOperator)
                    {
                        case "EQ":
                            gtResult = val == gtNum;
                            break;
                        case "GTEQ":
                            gtResult = val >= gtNum;
                            break;
                        case "GT":
                            gtResult = val > gtNum;
                            break;
                        case "LTEQ":
                            gtResult = val <= gtNum;
                            break;
                        case "LT":
                            gtResult = val < gtNum;
                            break;
                        default:
                            break;
                    }
                }

                // The first row whose two tests both pass wins. For example, a row GTEQ 10, LT 20,
                // "Mid" with val 15 gives 15 >= 10 and 15 < 20, so it returns "Mid". The result is
                // null when no row passes.
                if (ltResult && gtResult)
                {
                    result = dataRange[rowNum, colResult].Value;
                    break;
                }
            } //for rows
            return result;
        }
    }
}
