/*
 * Opens a workbook file and prepares its "Strategies" worksheet of trade rows for reading and
 * autofiltering. The constructor loads the file, selects the sheet by name and runs Initialize.
 * Initialize finds the symbol, entry and exit columns through header names, then the header row
 * and the data fill range. setFilter then applies an autofilter on one of two tag columns.
 * ResultRange and DefinedNames hand callers the sheet's used area and its defined names.
 */
using System;
using Serilog;
using SpreadsheetGear;
using SpreadsheetGear.Styles;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Advanced.Cells;
using System.Data.Common;

namespace JalveVel.Reports
{
    class TradeListOptionStrategiesReadWrapper
    {
        public SpreadsheetGear.IWorkbook workbook;
        public SpreadsheetGear.IWorksheet StrategiesSheet;

        /// <summary>
        /// The advanced-cells interface of the same worksheet. It is cast once in the constructor
        /// and again at the end of InitializeWorkbook.
        /// </summary>
        SpreadsheetGear.Advanced.Cells.IValues values;

        SpreadsheetGear.IRange symbolColRange, entryDateColRange, entryPriceColRange, exitDateColRange, exitPriceColRange;
        SpreadsheetGear.IRange strategiesDataRange;
        SpreadsheetGear.IRange strategiesHeaderRowRange;

        public TradeListOptionStrategiesReadWrapper(string filename)
        {
            SpreadsheetGear.IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbook(filename);
            StrategiesSheet = workbook.Worksheets["Strategies"];
            
            values = (SpreadsheetGear.Advanced.Cells.IValues)StrategiesSheet;

            Initialize();
        }

        /// <summary>
        /// This calls InitializeWorkbook, which reassigns each cached range field. Calling it again
        /// refreshes the fields from the sheet's current names and layout.
        /// </summary>
        public void Initialize()
        {
            InitializeWorkbook();
        }

        private void InitializeWorkbook()
        {
            int columnNum;

            // Get the column ranges for the relevant columns.
            columnNum = ExcelReportsHelper.GetColNumReferredToByName(StrategiesSheet, "TL_HDR_SYMBOL");
            // Range[0, columnNum] is the row-0 cell of the located column, and EntireColumn widens
            // it to the whole column.
            symbolColRange = StrategiesSheet.Range[0, columnNum].EntireColumn;

            columnNum = ExcelReportsHelper.GetColNumReferredToByName(StrategiesSheet, "TL_HDR_ENTRYDATE");
            entryDateColRange = StrategiesSheet.Range[0, columnNum].EntireColumn;

            columnNum = ExcelReportsHelper.GetColNumReferredToByName(StrategiesSheet, "TL_HDR_ENTRYPRICE");
            // The entry and exit price columns are optional. When the helper returns -1 because
            // the name is absent, the matching range field is not assigned and stays null.
            if (columnNum != -1)
                entryPriceColRange = StrategiesSheet.Range[0, columnNum].EntireColumn;

            columnNum = ExcelReportsHelper.GetColNumReferredToByName(StrategiesSheet, "TL_HDR_EXITDATE");
            exitDateColRange = StrategiesSheet.Range[0, columnNum].EntireColumn;

            columnNum = ExcelReportsHelper.GetColNumReferredToByName(StrategiesSheet, "TL_HDR_EXITPRICE");
            if (columnNum != -1)
                exitPriceColRange = StrategiesSheet.Range[0, columnNum].EntireColumn;

            // Get IRange for the STRATEGIES_HEADER_ROW and DATA_RANGE
            strategiesHeaderRowRange = StrategiesSheet.Names["ER_HEADER_ROW"].RefersToRange;

            strategiesDataRange = ExcelReportsHelper.GetDataFillRange(StrategiesSheet);

            values = (SpreadsheetGear.Advanced.Cells.IValues)StrategiesSheet;
        }

        public void setFilter(string filterName, string filterValue)
        {
            // https://dev.spreadsheetgear.com/docs/webframe.html?page=webframe/working_with_data/filtering_ranges_and_tables_with_autofilter.htm

            // The worksheet area the autofilter applies to.
            IRange range = StrategiesSheet.AutoFilter.Range;

            // String.Compare without a comparison option is case-sensitive, so "symbol" matches
            // neither branch. Both branches are tested in turn, and any other filterName leaves
            // the autofilter unchanged.
            if (String.Compare(filterName, "Symbol") == 0)
            {
                int colNum = StrategiesSheet.Names["ER_TAG_1_COL"].RefersToRange.Column;
                // The column of the cell named ER_TAG_1_COL is passed as the filter field. With no
                // second criterion, only rows matching filterValue in that column stay visible,
                // and true keeps the dropdown button shown.
                range.AutoFilter(colNum, filterValue, AutoFilterOperator.Or, null, true);
            }

            if (String.Compare(filterName, "LAST10") == 0)
            {
                int colNum = StrategiesSheet.Names["ER_TAG_2_COL"].RefersToRange.Column;
                range.AutoFilter(colNum, filterValue, AutoFilterOperator.Or, null, true);
            }

        }

        /// <summary>
        /// UsedRange covers every used cell of the sheet, including the header and any rows the
        /// autofilter has hidden.
        /// </summary>
        public IRange ResultRange
        {
            get { return StrategiesSheet.UsedRange; }
        }

        public INames DefinedNames
        {
            get { return StrategiesSheet.Names; }
        }
    }
}
