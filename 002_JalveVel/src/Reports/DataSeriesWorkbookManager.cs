/*
 * Builds and reads a spreadsheet of data series, one row per compound symbol and one column per
 * quote date, laid out from a template workbook. The wrapper resolves named ranges on the "Data
 * Series" sheet and keeps three in-memory lookups: compound symbol to row, date to column, and
 * base symbol to the rows that share it. AddDataPoint writes cells through those lookups and grows
 * the data range a row or a column at a time when a symbol or date is new. EndBuild sorts the date
 * columns, removes the first row and date column when they still match the template, and drops
 * incomplete rows. It then rebuilds the lookups and the security list, which readers such as
 * GetDataValue and GetAllSecurities depend on.
 */
using System;
using System.Collections.Generic;
using JalveVel.Business;
using JalveVel.Core;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using SpreadsheetGear.Drawing.Charting;

namespace JalveVel.Reports
{
    /// <summary>
    /// Holds one shared instance. Each GetDataWorkbook call builds a new wrapper with a fresh
    /// workbook, so the caller owns that wrapper and disposes it.
    /// </summary>
    internal class DataSeriesWorkbookManager
    {
        private string rootFolder = PathResolver.UserReportsDir;

        private DataSeriesWorkbookManager() { }
        private static readonly DataSeriesWorkbookManager singleton = new DataSeriesWorkbookManager();
        public static DataSeriesWorkbookManager Instance
        {
            get
            {
                return singleton;
            }
        }

        public DataSeriesWorkbookWrapper GetDataWorkbook()
        {
            return new DataSeriesWorkbookWrapper();
        }
    }

    /// <summary>
    /// Wraps one data-series workbook together with the template it is laid out from. Rows and
    /// columns held in the range fields and lookups are absolute zero-based sheet indexes, the same
    /// ones the IValues cell access uses throughout.
    /// </summary>
    public class DataSeriesWorkbookWrapper : IDisposable
    {
        /// <summary>
        /// Subscribers receive the percent, text and duration passed to RaiseProgressing.
        /// </summary>
        internal event EventHandler<TaskProgressingEventArgs>? progressing;

        /// <summary>
        /// Filled by Initialize and rebuilt at the end of EndBuild, with one entry per distinct
        /// base symbol found in the data rows.
        /// </summary>
        protected List<WorkbookSecurity>? allSecurities = null;

        private SpreadsheetGear.IWorkbook? dataSeriesWorkbook; // ["data.xlsx"]
        private SpreadsheetGear.IWorksheet? dataSeriesSheet;   // ["Data Series"]; 
        public SpreadsheetGear.IWorkbook? DataSeriesWorkbook { 
            get => dataSeriesWorkbook;
            set => dataSeriesWorkbook = value;
        }
        public SpreadsheetGear.IWorksheet? DataSeriesSheet {
            get => dataSeriesSheet;
            set => dataSeriesSheet = value;
        }

        /// <summary>
        /// Checks for handlers first, so raising with no subscribers does nothing.
        /// </summary>
        protected void RaiseProgressing(int percentComplete, string currentText, double duration)
        {
            if (this.progressing != null)
            {
                this.progressing(this, new TaskProgressingEventArgs(percentComplete, currentText, duration));
            }
        }
        /// <summary>
        /// Maps each compound symbol text, in the base + "[" + name + "]" form, to its absolute
        /// sheet row. It is rebuilt by initRowLookups and extended by AddDataPoint.
        /// </summary>
        public Dictionary<string, int> symbol2RowLookup = new Dictionary<string, int>();
        /// <summary>
        /// Maps each quote date to its absolute sheet column. initDateTime2ColLookup rebuilds it
        /// after every sort or column deletion, because both move columns.
        /// </summary>
        public Dictionary<DateTime, int> dateTime2ColLookup = new Dictionary<DateTime, int>();
        /// <summary>
        /// Groups data rows under their base symbol, and InitSecurityFromRow builds one security
        /// from each group. AddDataPoint does not update it, so EndBuild rebuilds it through
        /// initRowLookups.
        /// </summary>
        public Dictionary<string, List<int>> baseSymbol2ComponentsLookup = new Dictionary<string, List<int>>();


        /// <summary>
        /// A header date of 1 January 1901 marks a column that AddDataPoint takes over for the next
        /// quote date instead of appending a new column.
        /// </summary>
        private DateTime exampleFormatTime = new DateTime(1901,1, 1);
        /// <summary>
        /// Starts from a new empty workbook and loads the template first.
        /// InitializeDataSeriesTemplate then finds no "Data Series" sheet and copies the template's
        /// sheet in with its data cleared.
        /// </summary>
        public DataSeriesWorkbookWrapper()
        {
            dataSeriesWorkbook = SpreadsheetGear.Factory.GetWorkbook();
            dataSeriesTemplateWorkbook = DataSeriesTemplateWorkbook;
            this.Initialize(); //each workbook needs a context to understand its layout
        }
        /// <summary>
        /// Uses the given workbook's "Data Series" sheet. If the workbook has none, the template
        /// step copies one in.
        /// </summary>
        public DataSeriesWorkbookWrapper(SpreadsheetGear.IWorkbook workbook)
        {
            dataSeriesWorkbook = workbook;
            this.dataSeriesSheet = workbook.Worksheets["Data Series"];
            this.Initialize(); //each workbook needs a context to understand its layout
        }
        /// <summary>
        /// Opens the file only when it exists. Otherwise the wrapper has no workbook, and no ranges
        /// or lookups are built.
        /// </summary>
        public DataSeriesWorkbookWrapper(string existingFilename)
        {
            if (System.IO.File.Exists(existingFilename))
            {
                dataSeriesWorkbook = SpreadsheetGear.Factory.GetWorkbook(existingFilename);
                this.Initialize();
            }
        }
        private SpreadsheetGear.IWorkbook? dataSeriesTemplateWorkbook;
        /// <summary>
        /// Loads the template file on first access and reuses it afterwards; Dispose closes it.
        /// </summary>
        public SpreadsheetGear.IWorkbook? DataSeriesTemplateWorkbook
        {
            get
            {
                if (dataSeriesTemplateWorkbook == null)
                {
                    string filename = GetDataSeriesTemplateFilename();
                    dataSeriesTemplateWorkbook = SpreadsheetGear.Factory.GetWorkbook(filename);
                }
                return dataSeriesTemplateWorkbook;
            }
        }

        public string GetDataSeriesTemplateFilename()
        {
            return PathResolver.ApplicationTemplateSecurityDataSeries;
        }

        /// <summary>
        /// Ranges and lookups must exist before GetAllSecurities runs, because it reads
        /// symbolColRange, dataRange and the base-symbol lookup.
        /// </summary>
        public void Initialize()
        {
            this.InitFromWorkbook(this.dataSeriesWorkbook);
            this.allSecurities = this.GetAllSecurities();
        }
        protected SpreadsheetGear.IWorksheet? templateDataSeriesWorksheet;
        protected SpreadsheetGear.IRange? dataFormatNameColRange;
        protected SpreadsheetGear.IRange? dataFormatFormatColRange;
        protected SpreadsheetGear.IRange? dataFormatDataRange;
        protected SpreadsheetGear.IRange? templateDataRange;
        protected SpreadsheetGear.IRange? templateDateStartColRange;
        private SpreadsheetGear.IRange? templateDateRowRange;
        private SpreadsheetGear.IRange? templateSymbolColRange;
        public SpreadsheetGear.IRange? symbolColRange;
        public SpreadsheetGear.IRange? baseSymbolColRange;
        public SpreadsheetGear.IRange? dataRange;
        public SpreadsheetGear.IRange? descriptionColRange;
        public SpreadsheetGear.IRange? dataNameColRange;
        public SpreadsheetGear.IRange? dateRowRange;
        public SpreadsheetGear.IRange? dateStartColRange;
        public SpreadsheetGear.IRange? headerRowRange;
        public SpreadsheetGear.IRange? dateRange;


        /// <summary>
        /// Resolves the sheet layout from defined names and the helper, then derives dateRange as
        /// the header-row cells from the date start column across the data width. dateRange has to
        /// be set before initDateTime2ColLookup, which reads its row.
        /// </summary>
        public virtual void InitFromWorkbook(SpreadsheetGear.IWorkbook workbook)
        {
            this.InitializeDataSeriesTemplate();

            this.symbolColRange = ExcelReportsHelper.GetWorksheetSymbolColRange(this.dataSeriesSheet);
            this.baseSymbolColRange = this.dataSeriesSheet.Names["ER_BASESYMBOL_COL"].RefersToRange;
            this.dataRange = ExcelReportsHelper.GetDataFillRange(this.dataSeriesSheet);
            this.descriptionColRange = ExcelReportsHelper.GetWorksheetDescriptionColRange(this.dataSeriesSheet);
            this.dataNameColRange = this.dataSeriesSheet.Names["ER_DATANAME_COL"].RefersToRange;
            this.dateRowRange = ExcelReportsHelper.GetWorksheetDateRowRange(this.dataSeriesSheet);
            this.dateStartColRange = ExcelReportsHelper.GetWorksheetDateStartCol(this.dataSeriesSheet);
            this.headerRowRange = ExcelReportsHelper.GetWorksheetHeaderRowRange(this.dataSeriesSheet);
            // The IRange indexer is relative to headerRowRange and inclusive at both ends.
            this.dateRange = this.headerRowRange[0, dateStartColRange.Column, 0, this.dataRange.ColumnCount - 1];

           this.initDateTime2ColLookup();
           this.initRowLookups();
           this.InitializeDataSeriesTemplate();
        }
        /// <summary>
        /// Reads the template's layout ranges and the DataFormats sheet that getFormatSourceCell
        /// searches, then makes sure the target workbook has a "Data Series" sheet.
        /// </summary>
        public void InitializeDataSeriesTemplate()
        {
            SpreadsheetGear.IWorksheet? templateSheet = DataSeriesTemplateWorkbook.Worksheets["Data Series"];
            this.templateDataRange = ExcelReportsHelper.GetWorksheetDataRange(templateSheet);
            this.templateDateStartColRange = ExcelReportsHelper.GetWorksheetDateStartCol(templateSheet);
            this.templateDateRowRange = ExcelReportsHelper.GetWorksheetDateRowRange(templateSheet);
            this.templateSymbolColRange = ExcelReportsHelper.GetWorksheetSymbolColRange(templateSheet);

            SpreadsheetGear.IWorksheet templateFormatSheet = DataSeriesTemplateWorkbook.Worksheets["DataFormats"];
            this.dataFormatNameColRange = templateFormatSheet.Names["ER_DATANAME_COL"].RefersToRange;
            this.dataFormatFormatColRange = templateFormatSheet.Names["ER_DATAFORMAT_COL"].RefersToRange;
            this.dataFormatDataRange = ExcelReportsHelper.GetDataFillRange(templateFormatSheet);

            dataSeriesSheet = this.dataSeriesWorkbook.Worksheets["Data Series"];
            if (dataSeriesSheet == null)
            {
                // When the sheet is missing, copies the template sheet after the first worksheet
                // and clears only its data fill range, leaving the rest of its layout in place.
                dataSeriesSheet = (SpreadsheetGear.IWorksheet)templateSheet.CopyAfter(this.dataSeriesWorkbook.Worksheets[0]);
                dataSeriesSheet.Name = "Data Series";
                ExcelReportsHelper.GetDataFillRange(dataSeriesSheet).Clear();
            }

        }

        private void initDateTime2ColLookup()
        {
            // Casting the worksheet to IValues gives direct cell access by zero-based row and
            // column without building range objects.
            SpreadsheetGear.Advanced.Cells.IValues? values = (SpreadsheetGear.Advanced.Cells.IValues?)this.dataSeriesSheet;
            this.dateTime2ColLookup.Clear();
            int row = this.dateRange.Row;
            // Reads each header cell from the date start column to the last data column as an
            // Excel serial date and maps it to its column. Dictionary.Add throws if two columns
            // carry the same date.
            for (int col = this.dateStartColRange.Column; col < this.dataRange.Column + this.dataRange.ColumnCount; col++)
            {
                DateTime probablyAnnualDate = this.dataSeriesWorkbook.NumberToDateTime(values[row, col].Number);
                this.dateTime2ColLookup.Add(probablyAnnualDate, col);
            }
        }
        //initializes both lookups at the same time
        private void initRowLookups()
        {
            SpreadsheetGear.Advanced.Cells.IValues? values = (SpreadsheetGear.Advanced.Cells.IValues?)this.dataSeriesSheet;
            this.symbol2RowLookup.Clear();
            this.baseSymbol2ComponentsLookup.Clear();
            int col = this.symbolColRange.Column;
            // Scans every data row's symbol cell and skips rows that yield no value. Add throws on
            // a repeated compound symbol; rows sharing a base symbol are appended to one list in
            // row order.
            for (int row = this.dataRange.Row; row < this.dataRange.Row + this.dataRange.RowCount; row++)
            {
                if (values[row,col] != null)
                {
                    string symbol = values[row, col].Text;
                    this.symbol2RowLookup.Add(symbol, row);

                    string baseSymbol = string.Empty;
                    string dataName = string.Empty;
                    // Fills baseSymbol and dataName from the compound symbol; only baseSymbol is
                    // used here.
                    RegexUtilities.GetCompoundSymbolComponents(symbol, ref baseSymbol, ref dataName);
                    List<int>? methodsRows;
                    if (this.baseSymbol2ComponentsLookup.ContainsKey(baseSymbol))
                    {
                        methodsRows = this.baseSymbol2ComponentsLookup[baseSymbol];
                    }
                    else
                    {
                        methodsRows = new List<int>();
                        this.baseSymbol2ComponentsLookup[baseSymbol] = methodsRows;
                    }

                    methodsRows.Add(row);
                }
            }
        }
        #region individual price series data retrieval
        /// <summary>
        /// Returns false with empty lists. Because the method is virtual, a derived wrapper can
        /// supply real retrieval.
        /// </summary>
        public virtual bool GetData(string symbol, out List<DateTime>? dates, out List<double>? dataValues)
        {
            dates = new List<DateTime>();
            dataValues = new List<double>();
            return false;
        }
        /// <summary>
        /// Returns the known dates in ascending order, whatever their column order in the sheet.
        /// </summary>
        public virtual List<DateTime> GetQuoteDateTimes()
        {
            List<DateTime> result = new List<DateTime>();
            foreach (DateTime time in dateTime2ColLookup.Keys)
            {
                result.Add(time);
            }
            result.Sort();
            return result;
        }
        #endregion
        //INDIVIDUAL STOCK WORKBOOK DATA GETTERS
        public List<WorkbookSecurity> GetAllSecurities()
        {
            List<WorkbookSecurity> retVal = new List<WorkbookSecurity>();
            // Rows already claimed by an earlier security are skipped, so each base symbol yields
            // one WorkbookSecurity even when its rows are scattered. Example: if rows 5 and 7
            // share a base symbol and row 6 has another, row 5 yields a security over rows 5 and
            // 7, row 6 yields its own, and row 7 is skipped.
            HashSet<int> alreadyTraversedSecurityOrdinals = new HashSet<int>();
            IValues? values = (SpreadsheetGear.Advanced.Cells.IValues?)this.dataSeriesSheet;
            for (int row = this.dataRange.Row; row < this.dataRange.Row + this.dataRange.RowCount; row++)
            {
                if (!alreadyTraversedSecurityOrdinals.Contains(row))
                {
                    WorkbookSecurity stock = this.InitSecurityFromRow(row);
                    if (stock != null)
                    {
                        foreach (WorkbookSecurityData option in stock.SecurityDataList)
                        {
                            alreadyTraversedSecurityOrdinals.Add(option.Ordinal);
                        }
                        retVal.Add(stock);
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Returns null when the symbol cell has no value or blank text. Otherwise it attaches one
        /// WorkbookSecurityData for every row listed under the base symbol, which includes this row
        /// when the lookup is current.
        /// </summary>
        public WorkbookSecurity InitSecurityFromRow(int row)
        {
            WorkbookSecurity? retVal = null;
            IValues values = (SpreadsheetGear.Advanced.Cells.IValues)this.dataSeriesSheet;
            if (values[row, this.symbolColRange.Column] != null)
            {
                string compoundSymbol = values[row, this.symbolColRange.Column].Text;
                if (string.IsNullOrEmpty(compoundSymbol))
                {
                    return retVal;
                }
                retVal = new WorkbookSecurity(this);
                string baseSymbol = string.Empty;
                string dataName = string.Empty;
                JalveVel.Core.RegexUtilities.GetCompoundSymbolComponents(compoundSymbol, ref baseSymbol, ref dataName);
                retVal.BaseSymbol = baseSymbol;
                if (this.baseSymbol2ComponentsLookup.ContainsKey(retVal.BaseSymbol))
                {
                    foreach (int optionRow in this.baseSymbol2ComponentsLookup[retVal.BaseSymbol])
                    {
                        WorkbookSecurityData option = this.InitOptionDataFromRow(retVal, optionRow);
                        retVal.SecurityDataList.Add(option);
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Ordinal is the absolute sheet row, and GetDataValue later uses it as its row index.
        /// </summary>
        public WorkbookSecurityData InitOptionDataFromRow(WorkbookSecurity security, int row) 
        {
            SpreadsheetGear.Advanced.Cells.IValues? values = (SpreadsheetGear.Advanced.Cells.IValues?)this.dataSeriesSheet;
            WorkbookSecurityData option = new WorkbookSecurityData();
            option.Ordinal = row;
            option.Security = security;
            option.DataName = values[row, this.dataNameColRange.Column].Text;
            return option;
        }

        /// <summary>
        /// Writes one value where the row for baseSymbol[dataName] meets the column for
        /// quoteDateTime, creating the row or column if missing, then applies the data name's cell
        /// format.
        /// </summary>
        public void AddDataPoint(string baseSymbol, string dataName, DateTime quoteDateTime, object dataValue)
        {
            IValues? values = (SpreadsheetGear.Advanced.Cells.IValues?)this.dataSeriesSheet;

            // For example, "ABC" and "Close" give "ABC[Close]", the key into symbol2RowLookup.
            string compoundSymbol = baseSymbol + "[" + dataName + "]";
            int dataSeriesRowIndex = -1;
            // A blank top-left data cell means no series has been written yet, so the first data
            // row is used rather than a new one appended.
            if (string.IsNullOrEmpty(this.dataRange[0,0].Text))
            {
                dataSeriesRowIndex = this.dataRange.Row;
                this.AddRowHeader(dataSeriesRowIndex, compoundSymbol, baseSymbol, dataName);
                this.symbol2RowLookup[compoundSymbol] = dataSeriesRowIndex;
            }
            else if (this.symbol2RowLookup.ContainsKey(compoundSymbol))
            {
                dataSeriesRowIndex = this.symbol2RowLookup[compoundSymbol];
            }
            else
            {
                //adding in the next available row
                this.dataRange = this.dataRange[0, 0, this.dataRange.RowCount, this.dataRange.ColumnCount - 1];
                // The resize above adds one row, because the indexer is inclusive: rows
                // 0..RowCount span RowCount + 1 rows. ER_DATA is then re-registered so helpers
                // that read the name see the larger range. Example: rows 5–7 become rows 5–8, and
                // the new row index is 8.
                this.dataSeriesSheet.Names.Add("ER_DATA", "=" + this.dataRange.GetAddress(true, true, ReferenceStyle.A1, true, null));
                dataSeriesRowIndex = this.dataRange.Row + this.dataRange.RowCount - 1;
                this.symbol2RowLookup[compoundSymbol] = dataSeriesRowIndex;


                this.AddRowHeader(dataSeriesRowIndex, compoundSymbol, baseSymbol, dataName);

            }

            int dataSeriesColIndex = -1;
            // A column still keyed by the 1901 date gets this quote date in its header and is
            // rekeyed to it, so this date fills that column instead of a new one.
            if (dateTime2ColLookup.ContainsKey(this.exampleFormatTime))
            {
                dataSeriesColIndex = this.dateTime2ColLookup[this.exampleFormatTime];
                this.AddColHeader(dataSeriesColIndex, quoteDateTime);
                this.dateTime2ColLookup.Remove(this.exampleFormatTime);
                this.dateTime2ColLookup[quoteDateTime] = dataSeriesColIndex;
            }
            else
            if (dateTime2ColLookup.ContainsKey(quoteDateTime))
            {
                dataSeriesColIndex = this.dateTime2ColLookup[quoteDateTime];
            }
            else
            {
                //adding in the next available col
                this.dataRange = this.dataRange[0, 0, this.dataRange.RowCount - 1, this.dataRange.ColumnCount];
                // Same growth as for rows, one column wider: for example, columns 4–9 become 4–10
                // and the new column index is 10.
                this.dataSeriesSheet.Names.Add("ER_DATA", "=" + this.dataRange.GetAddress(true, true, ReferenceStyle.A1, true, null));
                dataSeriesColIndex = this.dataRange.Column + this.dataRange.ColumnCount - 1;
                this.dateTime2ColLookup[quoteDateTime] = dataSeriesColIndex;


                this.AddColHeader(dataSeriesColIndex, quoteDateTime);
            }

            // Doubles and ints are written only when IValues.IsValidNumber accepts them, strings
            // are written as text, and other types are not written. The cell format is applied in
            // every case.
            if(dataValue is double)
            { 
                if(values.IsValidNumber((double)dataValue))
                {
                    values.SetNumber(dataSeriesRowIndex, dataSeriesColIndex, (double)dataValue);
                }
            }
            else
            if (dataValue is int)
            {
                if (values.IsValidNumber((int)dataValue))
                {
                    values.SetNumber(dataSeriesRowIndex, dataSeriesColIndex, (int)dataValue);
                }
            }
            else
            if (dataValue is string)
            {
                    values.SetText(dataSeriesRowIndex, dataSeriesColIndex, (string)dataValue);

            }
            this.formatDataCell(dataSeriesRowIndex, dataSeriesColIndex, dataName);
        }
        /// <summary>
        /// Stores the date as a serial number in the header row using the workbook's own date
        /// system, then copies the template date cell's formats and the template date column's
        /// width.
        /// </summary>
        private void AddColHeader(int col, DateTime quoteDateTime)
        {
            ((IValues)this.dataSeriesSheet).SetNumber(this.headerRowRange.Row,col, this.dataSeriesSheet.Workbook.DateTimeToNumber( quoteDateTime));
            this.templateDateStartColRange[this.dateRowRange.Row, 0].Copy(this.dataSeriesSheet.Range[this.dateRowRange.Row, col], PasteType.Formats, PasteOperation.None, false, false);
            this.dataRange[0, col].ColumnWidth = this.templateDateStartColRange.ColumnWidth;
        }
        /// <summary>
        /// Writes the three identifying cells, then copies formats from the template columns left
        /// of the date start. The copy covers those columns for every row of the data range, not
        /// only this row.
        /// </summary>
        private void AddRowHeader(int row, string compoundSymbol, string baseSymbol, string dataName)
        {
            IValues? values = (SpreadsheetGear.Advanced.Cells.IValues?)this.dataSeriesSheet;
            values.SetText(row, this.symbolColRange.Column, compoundSymbol);
            values.SetText(row, this.baseSymbolColRange.Column, baseSymbol);
            values.SetText(row, this.dataNameColRange.Column, dataName);

	        SpreadsheetGear.IRange dataRow = this.dataRange[0, 0, this.dataRange.RowCount - 1, this.dateStartColRange.Column - 1];
	        //this copies the formats from the template row to the data row
	        this.templateDataRange[0, 0, this.templateDataRange.RowCount - 1, this.templateDateStartColRange.Column - 1].Copy(dataRow, PasteType.Formats, PasteOperation.None, false, false);
        }
        /// <summary>
        /// Sorts the date columns left to right by their header dates. The range starts one row
        /// above the data so that it includes the header row. Rows do not move, so only the date
        /// lookup is rebuilt.
        /// </summary>
        public void sortDates()
        {
            SpreadsheetGear.IRange sortRange = this.dataRange[-1, this.dateStartColRange.Column, this.dataRange.RowCount - 1, this.dataRange.ColumnCount - 1];
            SpreadsheetGear.SortKey sortKey0 = new SpreadsheetGear.SortKey(0, SpreadsheetGear.SortOrder.Ascending, SpreadsheetGear.SortDataOption.TextAsNumbers);
            sortRange.Sort(SpreadsheetGear.SortOrientation.Columns, false, new SpreadsheetGear.SortKey[] { sortKey0 });
            this.initDateTime2ColLookup();
        }

        /// <summary>
        /// Sorts the dates, then, if the first data row still carries the template's first symbol
        /// text, deletes that row and the date start column and removes rows with any empty date
        /// cell. Lookups and securities are rebuilt last because the deletions shift indexes.
        /// </summary>
        public void EndBuild()
        {
            this.sortDates();

            SpreadsheetGear.IRange dataRow = this.dataRange[0, 0, this.dataRange.RowCount - 1, this.dateStartColRange.Column - 1];
            SpreadsheetGear.IRange templateDataRow = this.templateDataRange[0, 0, this.templateDataRange.RowCount - 1, this.templateDateStartColRange.Column - 1];
            if (dataRow.Intersect(symbolColRange)[0, 0].Text == templateDataRow.Intersect(templateSymbolColRange)[0, 0].Text)
            {
                templateDataRow.Copy(dataRow, PasteType.Formats, PasteOperation.None, false, false);
                dataRow[0, 0].EntireRow.Delete();
                this.dateStartColRange.EntireColumn.Delete();

                this.dataSeriesSheet.Names.Add("ER_DATE_START_COL", "=" + this.dateStartColRange.EntireColumn.GetAddress(true, true, ReferenceStyle.A1, true, null));
                // The data range is re-read and the date lookup rebuilt because the deletions
                // shifted later rows and columns.
                this.dataRange = ExcelReportsHelper.GetDataFillRange(this.dataSeriesSheet);
                this.initDateTime2ColLookup();
                List<int> blankRows = new List<int>();
                IValues? values = (SpreadsheetGear.Advanced.Cells.IValues?)this.dataSeriesSheet;
                int rowStart = this.dataRange[0, 0].Row;
                int colStart = this.dateStartColRange.Column;
                int rowEnd = this.dataRange[0, 0].Row + this.dataRange.RowCount - 1;
                int colEnd = this.dataRange[0, 0].Column + this.dataRange.ColumnCount - 1;
                // A row is marked at its first empty date cell, so a single missing date drops the
                // whole row; the break keeps each row listed once.
                for (int row = rowStart; row <= rowEnd; row++)
                {
                    for (int col = colStart; col <= colEnd; col++)
                    {
                        if (this.dataSeriesSheet.Range[row, col].ValueType == SpreadsheetGear.ValueType.Empty)
                        {
                            blankRows.Add(row);
                            break;
                        }
                    }
                }
                // Deletes from the bottom up so rows still waiting to be deleted keep their
                // indexes.
                for (int i = blankRows.Count - 1; i >= 0; i--)
                {
                    this.dataSeriesSheet.Range[blankRows[i], 0].EntireRow.Delete();
                }
            }
            this.initRowLookups();
            this.allSecurities = this.GetAllSecurities();
        }
        /// <summary>
        /// Reads the header cell where the date row meets the date start column; the cast fails if
        /// that cell is not numeric.
        /// </summary>
        public DateTime GetFirstDateTime()
        {
            double annualdateserial = (double)this.dateRowRange.Intersect(this.dateStartColRange).Value;
                return ((ISheet)this.dataSeriesSheet).Workbook.NumberToDateTime(annualdateserial);
        }
 
        /// <summary>
        /// Returns the number at sheet row ordinal in the date's column, or NaN when the date has
        /// no column or the cell yields no value.
        /// </summary>
        public double GetDataValue(int ordinal, System.DateTime date)
        {
            double retVal = double.NaN;

            // Drops fractions of a second before the lookup, so a date carrying milliseconds still
            // matches a whole-second key.
            System.DateTime key = new System.DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);
            if (this.dateTime2ColLookup.ContainsKey(key))
            {
                IValues? values = (SpreadsheetGear.Advanced.Cells.IValues?)this.dataSeriesSheet;
                SpreadsheetGear.Advanced.Cells.IValue annual = values[ordinal, this.dateTime2ColLookup[key]];
                if (annual != null)
                {
                    return annual.Number;
                }
            }
            return retVal;
        }
        #region workbook sheet build helpers
        /// <summary>
        /// Copies formats from the DataFormats cell for this data name. A name with no matching row
        /// leaves the cell's format unchanged.
        /// </summary>
        protected void formatDataCell(int row, int col, string dataName)
        {
            SpreadsheetGear.IRange sourceCell = this.getFormatSourceCell(dataName);

            if (sourceCell != null)
            {
                sourceCell.Copy(this.dataSeriesSheet.Range[row, col], SpreadsheetGear.PasteType.Formats, SpreadsheetGear.PasteOperation.None, false, false);
            }
        }
        /// <summary>
        /// Looks for dataName as a whole, case-insensitive match in the DataFormats name column,
        /// and returns that row's cell in the format column, or null if there is no match.
        /// </summary>
        protected SpreadsheetGear.IRange getFormatSourceCell(string dataName)
        {

            SpreadsheetGear.IRange formatSourceCell = null;
           
            SpreadsheetGear.IRange formatRow = dataFormatNameColRange.Intersect(this.dataFormatDataRange).Find(dataName, null, SpreadsheetGear.FindLookIn.Formulas, SpreadsheetGear.LookAt.Whole, SpreadsheetGear.SearchOrder.Rows, SpreadsheetGear.SearchDirection.Next, false);
            if (formatRow != null)
            {
                formatSourceCell = formatRow.EntireRow.Intersect(this.dataFormatFormatColRange);
            }
            return formatSourceCell;
        }
        #endregion
        /// <summary>
        /// Writes an Open XML (.xlsx) workbook.
        /// </summary>
        public void SaveAs(string filename)
        {
            this.dataSeriesWorkbook.SaveAs(filename, SpreadsheetGear.FileFormat.OpenXMLWorkbook);
        }
        public void Save()
        {
            this.dataSeriesWorkbook.Save();
        }
        // implementing early version of dispose pattern
        // https://aka.ms/dotnet/dispose/implement-dispose
        // https://aka.ms/dotnet/dispose/implement-disposeable-interface
        #region Dispose
        protected virtual void Dispose(bool disposing)
        {
            // disposedValue makes repeated calls do nothing. The workbooks are closed only on the
            // explicit Dispose path, not from the finalizer.
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (this.dataSeriesWorkbook != null)
                    {
                        this.dataSeriesWorkbook.Close();
                        this.dataSeriesWorkbook = null;
                    }

                    if (this.dataSeriesTemplateWorkbook != null)
                    {
                        this.dataSeriesTemplateWorkbook.Close();
                        this.dataSeriesTemplateWorkbook = null;
                    }
                }

                disposedValue = true;
            }
        }
        /// <summary>
        /// Passes false so that finalization does not touch the workbook objects.
        /// </summary>
        ~DataSeriesWorkbookWrapper()
        {
            Dispose(disposing: false);
        }
        #endregion


        private bool disposedValue;
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
        }

    }
}
