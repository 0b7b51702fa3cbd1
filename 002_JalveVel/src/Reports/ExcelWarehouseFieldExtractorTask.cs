/*
 * Gathers per-field values from a folder of daily workbooks and lays them out as date-by-symbol
 * grids. Each daily file's Values sheet holds one date, taken from the date column of its first
 * data row, with symbols down the rows and field columns running from the ER_WAREHOUSE_START_COL
 * marker to the last data column. Readers fill an EventDateCollection: one EventDate per distinct
 * date, holding an EdgeEvent per symbol with its value under FieldVal. updateIndexSheet then sizes
 * a template's Values sheet through formatRightAndDown and writes symbols down and dates across.
 * DoTaskSingleField, DoTaskAllAtOnce and doBatchProcessFields differ in which fields they read,
 * whether they sort dates and where they save; side helpers list field names, fill a config
 * sheet's file-name column and log symbol description changes.
 */
using JalveVel.Core;
using JalveVel.Edge;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using System.Text.RegularExpressions;
using ValueType = SpreadsheetGear.Advanced.Cells.ValueType;

namespace JalveVel.Reports
{
    /// <summary>
    /// Report task built on ExcelTask, from which templateWorkbook, ReportProgress and
    /// ReportFilename are inherited, since this class declares none of them.
    /// </summary>
    internal class ExcelWarehouseFieldExtractorTask : ExcelTask
    {
        internal ExcelWarehouseFieldExtractorTask(IWorkbook templateWorkbook)
            : base(templateWorkbook)
        {
        }

        static Regex dateExtractorRegex = new Regex(@"^(19|20[0-9]{2})(0[1-9]|1[012])(0[1-9]|[12][0-9]|3[01])|(0[1-9]|1[012])_(0[1-9]|[12][0-9]|3[01])_([0-9]{2})", RegexOptions.IgnoreCase | RegexOptions.Compiled);
         
        protected override bool DoExcelTask()
        {
            IWorksheet worksheet = templateWorkbook.Worksheets["Template Info"];

            string archiveFoldersNamedRange = ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_EXTRACTFIELDS_FILE").Text;
            return false;
        }
        void doBuildSnapshotFromWorkbook(string filename)
        {

        }
        /// <summary>
        /// Builds a log of symbol description changes across the files in the daily archive folder.
        /// One dictionary of last-known descriptions is shared by all files, so each change is
        /// judged against files processed earlier, in the order Directory.GetFiles returns them.
        /// The four lists stay parallel: index j in each describes the same change. The results go
        /// to a new workbook, one change per row.
        /// </summary>
        void doFindSymbolNameChanges()
        {
            {
                string archiveDir = @"C:\Warehouse Archive\Daily Files\";

                string workbookFilename = Path.GetFileNameWithoutExtension(archiveDir);
                string[] files = Directory.GetFiles(archiveDir);
                int i = 0;

                Dictionary<string, string> dictSymbol2Name = new Dictionary<string, string>();
                List<string> symbolChanges = new List<string>();
                List<DateTime> dateOfChanges = new List<DateTime>();
                List<string> descriptionFrom = new List<string>();
                List<string> descriptionTo = new List<string>();

                foreach (string filename in files)
                {
                    getSymbolChanges(filename, dictSymbol2Name, symbolChanges, dateOfChanges, descriptionFrom, descriptionTo);
                    i++;
                    // Percent done after each file. For example, the 3rd of 12 files gives 3 / 12
                    // * 100 = 25. An empty folder never enters the loop, so the division by a zero
                    // length is never reached.
                    int progress = (int)(1.0 * i / (1.0 * files.Length) * 100);
                    ReportProgress(progress, string.Format("Reading: {0}", filename));
                }

                // Convert (or 'serialize') the contents of the list to a file
                IWorkbook workbook = Factory.GetWorkbook();
                IWorksheet worksheet = workbook.Worksheets[0];

                // Output starts at row 1, so row 0 stays empty. The columns are symbol, change
                // date, old description and new description.
                int row = 1;
                for (int j = 0; j < symbolChanges.Count; j++)
                {

                    worksheet.Range[row + j, 0].Value = symbolChanges[j];
                    // DateTimeToNumber stores the date as the workbook's serial number, so the
                    // cell holds a number rather than text.
                    worksheet.Range[row + j, 1].Value = workbook.DateTimeToNumber(dateOfChanges[j]);
                    worksheet.Range[row + j, 2].Value = descriptionFrom[j];
                    worksheet.Range[row + j, 3].Value = descriptionTo[j];
                }
                workbook.SaveAs(@"C:\mydata\symbolchanges.xlsx", FileFormat.OpenXMLWorkbook);
            }
        }

        /// <summary>
        /// Compares each data row's description with the last one recorded for its symbol. A symbol
        /// seen for the first time only records its description. A later case-insensitive mismatch
        /// appends the symbol, that row's date and the old and new descriptions to the four lists,
        /// then records the new description. Example: ABC as Acme Corp, then ACME CORP (no change,
        /// case ignored), then Acme Inc gives one change, from Acme Corp to Acme Inc.
        /// </summary>
        void getSymbolChanges(string filename, Dictionary<string, string> dictSymbol2Name, List<string> symbolChanges, List<DateTime> dateOfChanges, List<string> descriptionFrom, List<string> descriptionTo)
        {
            // This local templateWorkbook hides the task's field of the same name, so everything
            // below reads the archived daily file.
            IWorkbook templateWorkbook = Factory.GetWorkbook(filename);
            IWorksheet valuesWorksheet = templateWorkbook.Worksheets["Values"];

            IRange rowSymbols = ExcelReportsHelper.GetWorksheetSymbolColRange(valuesWorksheet);
            IRange rowDescriptions = ExcelReportsHelper.TryGetNamedRange(valuesWorksheet, "ER_DESCRIPTION_COL");
            IRange dataRange = ExcelReportsHelper.GetWorksheetDataRange(valuesWorksheet);
            IRange dateColRange = ExcelReportsHelper.GetWorksheetDateColRange(valuesWorksheet);

            for (int i = dataRange.Row; i < dataRange.Row + dataRange.RowCount; i++)
            {
                string symbol = valuesWorksheet.Range[i, rowSymbols.Column].Text;
                string description = valuesWorksheet.Range[i, rowDescriptions.Column].Text;
                if (dictSymbol2Name.ContainsKey(symbol))
                {
                    if (string.Compare(description, dictSymbol2Name[symbol], true) != 0)
                    {
                        symbolChanges.Add(symbol);
                        // The date cell must hold a number, because the unboxing cast to double
                        // throws for text or an empty cell.
                        DateTime label = templateWorkbook.NumberToDateTime((double)valuesWorksheet.Range[i, dateColRange.Column].Value);
                        dateOfChanges.Add(label);
                        descriptionFrom.Add(dictSymbol2Name[symbol]);
                        descriptionTo.Add(description);
                        dictSymbol2Name[symbol] = description;
                    }
                }
                else
                {
                    dictSymbol2Name[symbol] = description;
                }
            }
        }

        /// <summary>
        /// Batch run driven by the config workbook. Each non-empty field name below the header row
        /// whose extract cell equals 1 is read from every archive file and saved as its own Lookup
        /// workbook under the Fields folder. The computed path is also written into the config
        /// sheet's file-name column in memory. Each field gets a fresh copy of the data-series
        /// template, with dates sorted newest first and that row's conversions applied to text
        /// values.
        /// </summary>
        protected void doBatchProcessFields()
        {
            string configFilename = @"C:\Warehouse Archive\FieldsToExtractConfig.xlsx";
            string archiveFolder = @"C:\Warehouse Archive\Daily Files\";
            IWorksheet configSheet = Factory.GetWorkbook(configFilename).Worksheets[0];

            IRange rangeFieldNames = ExcelReportsHelper.TryGetNamedRange(configSheet, "ER_FIELDNAME_COL");
            IRange rangeFilenames = ExcelReportsHelper.TryGetNamedRange(configSheet, "ER_FILENAME_COL");
            IRange rangeExtract = ExcelReportsHelper.TryGetNamedRange(configSheet, "ER_EXTRACT_COL");


            // Intersecting with UsedRange limits the loop to rows that hold data, and subtracting
            // the header row drops the column title.
            IRange rangeFieldNamesUsed = rangeFieldNames.Intersect(configSheet.UsedRange);
            IRange headerRowRange = ExcelReportsHelper.GetWorksheetHeaderRowRange(configSheet);
            IRange rangeToProcess = rangeFieldNamesUsed.Subtract(headerRowRange);

            foreach (IRange fieldCell in rangeToProcess)
            {
                if (!String.IsNullOrEmpty(fieldCell.Text))
                {
                    // IRange indexers are relative to the range's top-left cell. The absolute
                    // fieldCell.Row therefore lines up with the field's row only when
                    // ER_EXTRACT_COL starts at worksheet row 0, as a whole-column name does.
                    object o = rangeExtract[fieldCell.Row, 0].Value;
                    // A blank cell yields null and is skipped, and a number other than 1 is
                    // skipped. Text would make the cast throw.
                    if ((o != null) && (double)o == 1)
                    {
                        string filename = sanitizeFieldName(fieldCell.Text);
                        filename = string.Format("Lookup_{0}", filename);
                        // sanitizeFieldName has already turned dots into underscores, so
                        // ChangeExtension appends .xlsx instead of cutting the name. P.E Ratio
                        // becomes Lookup_P_E Ratio.xlsx, whereas an unsanitized Lookup_P.E Ratio
                        // would become Lookup_P.xlsx.
                        string fullpath = Path.ChangeExtension(filename, "xlsx");
                        fullpath = Path.Combine(@"C:\Warehouse Archive\Fields\", fullpath);
                        rangeFilenames[fieldCell.Row, 0].Value = fullpath;
                        Dictionary<string, string> conversions = getConversions(configSheet, fieldCell);

                        EventDateCollection edc = new EventDateCollection();
                        ReadSingleFieldValuesFromDir(archiveFolder, fieldCell.Text, edc);
                        // The descending sort puts the newest date in the first date column.
                        edc.SortByDate(SortDirection.Descending);

                        IWorkbook templateWorkbook = Factory.GetWorkbook(PathResolver.ApplicationTemplateDataSeries);
                        IWorksheet valuesWorksheet = templateWorkbook.Worksheets["Values"];
                        updateIndexSheet(valuesWorksheet, edc, conversions);

                        templateWorkbook.SaveAs(fullpath, FileFormat.OpenXMLWorkbook);
                    }
                }
            }
        }


        /// <summary>
        /// Reads the field's row of ER_CONVERSION_COLS as side-by-side pairs: even offsets hold the
        /// text to match, and the next cell holds the replacement. Rows are addressed with the same
        /// row-0 alignment as the extract column. A from-cell must hold text; a number gives null
        /// through the as cast, and that pair is skipped. An empty to-cell maps to an empty string,
        /// which updateIndexSheet treats as "keep the original text". Example: Yes, 1, No, 0 gives
        /// {Yes: 1, No: 0}. The same from-text twice in one row makes Dictionary.Add throw.
        /// </summary>
        protected Dictionary<string, string> getConversions(IWorksheet configSheet, IRange fieldCell)
        {
            Dictionary<string, string> retval = new Dictionary<string, string>();

            IRange rangeConversions = ExcelReportsHelper.TryGetNamedRange(configSheet, "ER_CONVERSION_COLS");


            for (int j = 0; j < rangeConversions.ColumnCount; j += 2)
            {
                string fromValue = rangeConversions[fieldCell.Row, j].Value as string;
                if (!String.IsNullOrEmpty(fromValue))
                {
                    string toValue = (rangeConversions[fieldCell.Row, j + 1].Value)?.ToString() ?? string.Empty;
                    retval.Add(fromValue, toValue);
                }
            }
            return retval;
        }

        /// <summary>
        /// Uses the same row selection as doBatchProcessFields but ignores the extract flag. Every
        /// non-empty field name gets its bare Lookup_ file name, with no folder, written into the
        /// file-name column. The config workbook is then saved over itself and closed.
        /// </summary>
        protected void doUpdateFieldFilenamesInConfigFile()
        {
            IWorkbook configWorkbook = Factory.GetWorkbook(@"C:\Warehouse Archive\FieldsToExtractConfig.xlsx");
            IWorksheet configSheet = configWorkbook.Worksheets[0];

            IRange rangeFieldNames = ExcelReportsHelper.TryGetNamedRange(configSheet, "ER_FIELDNAME_COL");
            IRange rangeFilenames = ExcelReportsHelper.TryGetNamedRange(configSheet, "ER_FILENAME_COL");

            IRange rangeFieldNamesUsed = rangeFieldNames.Intersect(configSheet.UsedRange);
            IRange headerRowRange = ExcelReportsHelper.GetWorksheetHeaderRowRange(configSheet);

            IRange rangeToProcess = rangeFieldNamesUsed.Subtract(headerRowRange);

            foreach (IRange fieldCell in rangeToProcess)
            {
                if (!String.IsNullOrEmpty(fieldCell.Text))
                {
                    string filename = sanitizeFieldName(fieldCell.Text);
                    filename = string.Format("Lookup_{0}", filename);

                    string fullpath = Path.ChangeExtension(filename, "xlsx");
                    rangeFilenames[fieldCell.Row, 0].Value = fullpath;

                }
            }
            configWorkbook.Save();
            configWorkbook.Close();
        }

        /// <summary>
        /// Collects distinct header names across all archive files; the HashSet drops names
        /// repeated across files. The names are written one per row under Field Name and Conversion
        /// titles, leaving the Conversion column empty. Row order follows the set's enumeration.
        /// </summary>
        protected void doBuildFieldsFile(string archiveFolder, string fieldsFilename)
        {
            HashSet<string> fields = new HashSet<string>();
            readFieldsFromDir(archiveFolder, fields);

            IWorkbook lookupWorkbook = Factory.GetWorkbook();
            IWorksheet workbook = lookupWorkbook.Worksheets[0];
            int row = 0;
            workbook.Range[row, 0].Value = "Field Name";
            workbook.Range[row, 1].Value = "Conversion";
            row++;
            foreach (string fieldLabel in fields)
            {
                workbook.Range[row, 0].Value = fieldLabel;
                row++;
            }
            lookupWorkbook.SaveAs(fieldsFilename, FileFormat.OpenXMLWorkbook);
        }
        /// <summary>
        /// Reads every field from every archive file in one pass into a dictionary keyed by header
        /// text, then writes one workbook per field to the path from generateReportFilename. Each
        /// field starts from a freshly loaded data-series template, held in a local that hides the
        /// task's templateWorkbook. Unlike the other two extraction paths, no SortByDate call is
        /// made here.
        /// </summary>
        protected bool DoTaskAllAtOnce()
        {
            IWorksheet templateWorksheet = templateWorkbook.Worksheets["Template Info"];
            // The archive folder comes from the named setting cell, and a missing folder stops the
            // task before any file is opened.
            string archiveFolder = ExcelReportsHelper.TryGetNamedRange(templateWorksheet, "ER_SETTING_ARCHIVE_FOLDER").Text;
            if (!Directory.Exists(archiveFolder))
            {
                return false;
            }
            var fieldVals = new Dictionary<string, EventDateCollection>();
            readFieldValuesFromDir(archiveFolder, fieldVals);
            foreach (var key in fieldVals.Keys)
            {
                EventDateCollection edc = fieldVals[key];
                IWorkbook templateWorkbook = Factory.GetWorkbook(PathResolver.ApplicationTemplateDataSeries);
                IWorksheet valuesWorksheet = templateWorkbook.Worksheets["Values"];

                updateIndexSheet(valuesWorksheet, edc, null);
                templateWorkbook.SaveAs(generateReportFilename(key), templateWorkbook.FileFormat);
            }

            return false;
        }

        private void readFieldValuesFromDir(string directory, Dictionary<string, EventDateCollection> fieldVals)
        {
            string workbookFilename = Path.GetFileNameWithoutExtension(directory);
            string[] files = Directory.GetFiles(directory);
            int i = 0;

            foreach (string filename in files)
            {
                readFieldValuesFromFile(filename, fieldVals);
                i++;
                int progress = (int)(1.0 * i / (1.0 * files.Length) * 100);
                ReportProgress(progress, string.Format("Reading: {0}", filename));
            }
        }
        /// <summary>
        /// Opens one daily file. For each header from the ER_WAREHOUSE_START_COL column through the
        /// last data column, it gets or creates that field's collection and adds this file's values
        /// to it. Example: a start column of 5 and a data range from column 0 spanning 12 columns
        /// visit columns 5 through 11.
        /// </summary>
        private void readFieldValuesFromFile(string filename, Dictionary<string, EventDateCollection> fieldVals)
        {
            IWorkbook dailyWorkbook = Factory.GetWorkbook(filename);

            IWorksheet worksheet = dailyWorkbook.Worksheets["Values"];
            IRange headerRowRange = ExcelReportsHelper.GetWorksheetHeaderRowRange(worksheet);
            IRange rangeSymbols = ExcelReportsHelper.GetWorksheetSymbolColRange(worksheet);
            IRange dateColRange = ExcelReportsHelper.GetWorksheetDateColRange(worksheet);

            IRange dataRange = ExcelReportsHelper.GetWorksheetDataRange(worksheet);
            IRange rangeFieldStart = ExcelReportsHelper.GetFirstRangeWithNamePrefix(worksheet, "ER_WAREHOUSE_START_COL");

            for (int j = rangeFieldStart.Column; j < (dataRange.Column + dataRange.ColumnCount); j++)
            {
                // headerRowRange[0, j] is relative to the header range, so the absolute column j
                // matches only when that range starts at column 0.
                string fieldName = headerRowRange[0, j].Text;
                EventDateCollection edc = new EventDateCollection();

                if (fieldVals.ContainsKey(fieldName))
                {
                    edc = fieldVals[fieldName];
                }
                else
                {
                    fieldVals[fieldName] = edc;
                }

                readFieldValuesFromWorksheet(worksheet, fieldName, edc);
            }
        }
        /// <summary>
        /// Finds the field's column by a whole-cell, case-insensitive header match. The whole sheet
        /// is treated as one date, read from its first data row. Rows with a blank symbol are
        /// skipped. Every other row adds one EdgeEvent whose FieldVal is a double, a string, or
        /// null for an empty or other-typed cell.
        /// </summary>
        private void readFieldValuesFromWorksheet(IWorksheet worksheet, string fieldName, EventDateCollection edc)
        {
            IRange headerRowRange = ExcelReportsHelper.GetWorksheetHeaderRowRange(worksheet);
            IRange rangeSymbols = ExcelReportsHelper.GetWorksheetSymbolColRange(worksheet);
            IRange dateColRange = ExcelReportsHelper.GetWorksheetDateColRange(worksheet);
            IRange dataRange = ExcelReportsHelper.GetWorksheetDataRange(worksheet);

            IRange rangeFields = headerRowRange.Find(fieldName, null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByRows, SearchDirection.Next, false);
            IValues worksheetValues = (IValues)worksheet;

            // The first data row's date cell must hold a value: an empty cell gives a null IValue,
            // and reading Number then throws.
            DateTime labelDate = worksheet.Workbook.NumberToDateTime(worksheetValues[dataRange.Row, dateColRange.Column].Number);
            EventDate eda = new EventDate(labelDate);

            // Files with the same date share one EventDate, so their events land in the same date
            // column. A new EventDate gets its View set to the collection before it is added.
            if (edc.Contains(labelDate))
            {
                eda = edc[labelDate];
            }
            else
            {
                eda.View = edc;
                edc.Add(eda);
            }

            for (int j = dataRange.Row; j <= (dataRange.Row + dataRange.RowCount - 1); j++)
            {
                string symbol = worksheetValues[j, rangeSymbols.Column].Text;
                if (!String.IsNullOrEmpty(symbol))
                {
                    object val = null;
                    IValue iv = worksheetValues[j, rangeFields.Column];
                    // The IValues indexer returns null for an empty cell, which leaves val null.
                    if (iv != null)
                    {
                        if (iv.Type == ValueType.Number)
                        {
                            val = iv.Number;
                        }
                        else if (iv.Type == ValueType.Text)
                        {
                            val = worksheetValues[j, rangeFields.Column].Text;
                        }
                    }

                    EdgeEvent evt = new EdgeEvent(eda, symbol);
                    evt["FieldVal"] = val;
                    eda.Add(evt);
                }
            }
        }

        /// <summary>
        /// Runs readFieldsFromFile over each file in the folder, reporting progress as a percent of
        /// files read.
        /// </summary>
        private void readFieldsFromDir(string directory, HashSet<string> fields)
        {
            string workbookFilename = Path.GetFileNameWithoutExtension(directory);
            string[] files = Directory.GetFiles(directory);
            int i = 0;

            foreach (string filename in files)
            {
                readFieldsFromFile(filename, fields);
                i++;
                int progress = (int)(1.0 * i / (1.0 * files.Length) * 100);
                ReportProgress(progress, string.Format("Reading: {0}", filename));
            }
        }
        /// <summary>
        /// Adds each header text from the start-marker column through the last data column to the
        /// set, then closes the daily workbook.
        /// </summary>
        private void readFieldsFromFile(string filename, HashSet<string> fields)
        {
            IWorkbook dailyWorkbook = Factory.GetWorkbook(filename);

            IWorksheet worksheet = dailyWorkbook.Worksheets["Values"];
            IRange headerRowRange = ExcelReportsHelper.GetWorksheetHeaderRowRange(worksheet);
            IRange rangeSymbols = ExcelReportsHelper.GetWorksheetSymbolColRange(worksheet);
            IRange dateColRange = ExcelReportsHelper.GetWorksheetDateColRange(worksheet);

            IRange dataRange = ExcelReportsHelper.GetWorksheetDataRange(worksheet);
            IRange rangeFieldStart = ExcelReportsHelper.GetFirstRangeWithNamePrefix(worksheet, "ER_WAREHOUSE_START_COL");

            for (int j = rangeFieldStart.Column; j < (dataRange.Column + dataRange.ColumnCount); j++)
            {


                string fieldName = headerRowRange[0, j].Text;
                fields.Add(fieldName);
            }
            dailyWorkbook.Close();
        }
        /// <summary>
        /// Runs readWarehouseField on each archive file for one field, reporting progress with the
        /// field name.
        /// </summary>
        private void ReadSingleFieldValuesFromDir(string directory, string fieldName, EventDateCollection edc)
        {
            string workbookFilename = Path.GetFileNameWithoutExtension(directory);
            string[] files = Directory.GetFiles(directory);
            int i = 0;

            foreach (string filename in files)
            {
                readWarehouseField(filename, fieldName, edc);
                i++;
                int progress = (int)(1.0 * i / (1.0 * files.Length) * 100);
                ReportProgress(progress, string.Format("Reading: {0}, Field: {1}", filename, fieldName));
            }
        }
        /// <summary>
        /// Does the same read as readFieldValuesFromWorksheet for one named field. A file whose
        /// header row lacks the field is skipped entirely and adds no date to the collection.
        /// </summary>
        private void readWarehouseField(string filename, string fieldName, EventDateCollection edc)
        {
            string workbookFilename = Path.GetFileNameWithoutExtension(filename);
            IWorkbook dailyWorkbook = Factory.GetWorkbook(filename);

            IWorksheet worksheet = dailyWorkbook.Worksheets["Values"];
            IRange headerRowRange = ExcelReportsHelper.GetWorksheetHeaderRowRange(worksheet);
            IRange rangeSymbols = ExcelReportsHelper.GetWorksheetSymbolColRange(worksheet);
            IRange dateColRange = ExcelReportsHelper.GetWorksheetDateColRange(worksheet);

            IRange dataRange = ExcelReportsHelper.GetWorksheetDataRange(worksheet);

            IRange rangeFields = headerRowRange.Find(fieldName, null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByRows, SearchDirection.Next, false);
            if (rangeFields != null)
            {
                IValues worksheetValues = (IValues)worksheet;

                DateTime labelDate = worksheet.Workbook.NumberToDateTime(worksheetValues[dataRange.Row, dateColRange.Column].Number);
                EventDate eva = new EventDate(labelDate);

                if (edc.Contains(labelDate))
                {
                    eva = edc[labelDate];
                }
                else
                {
                    eva.View = edc;
                    edc.Add(eva);
                }

                for (int j = dataRange.Row; j <= (dataRange.Row + dataRange.RowCount - 1); j++)
                {
                    string symbol = worksheetValues[j, rangeSymbols.Column].Text;
                    if (!String.IsNullOrEmpty(symbol))
                    {
                        object val = null;
                        IValue iv = worksheetValues[j, rangeFields.Column];
                        if (iv != null)
                        {
                            if (iv.Type == ValueType.Number)
                            {
                                val = iv.Number;
                            }
                            else if (iv.Type == ValueType.Text)
                            {
                                val = worksheetValues[j, rangeFields.Column].Text;
                            }
                        }

                        EdgeEvent evt = new EdgeEvent(eva, symbol);
                        evt["FieldVal"] = val;
                        eva.Add(evt);
                    }
                }
            }
        }


        /// <summary>
        /// Example: a baseName of P/E yields P_E.xlsx under the user data folder.
        /// </summary>
        private string generateReportFilename(string baseName)
        {
            string userDir = @"C:\myData\";
            string filename = sanitizeFieldName(baseName);
            return Path.ChangeExtension(Path.Combine(userDir, filename), "xlsx");
        }
        /// <summary>
        /// Path.GetInvalidFileNameChars depends on the platform; on Unix it holds only the null
        /// character and '/'. Backslash and slash are therefore also replaced explicitly. Dots are
        /// replaced so that later ChangeExtension calls do not treat part of the name as an
        /// extension. Example: Net Inc. / Share becomes Net Inc_ _ Share.
        /// </summary>
        private string sanitizeFieldName(string fieldName)
        {
            foreach (char invalidFileNameChar in Path.GetInvalidFileNameChars())
            {
                fieldName = fieldName.Replace(invalidFileNameChar, '_');
            }
            fieldName = fieldName.Replace('.', '_');
            fieldName = fieldName.Replace('\\', '_');
            fieldName = fieldName.Replace('/', '_');
            return fieldName;

        }


        /// <summary>
        /// Name shown for this task.
        /// </summary>
        protected override string DisplayName
        {
            get
            {
                return "Warehouse Field Extractor";
            }
        }



        /// <summary>
        /// Reads the field named in ER_SETTING_FIELDNAME from every archive file into the task's
        /// own template, newest date first. Selecting the Values sheet before saving makes it the
        /// active sheet in the saved report, whose path is stored in ReportFilename.
        /// </summary>
        protected bool DoTaskSingleField()
        {
            IWorksheet templateWorksheet = templateWorkbook.Worksheets["Template Info"];
            string archiveFolder = ExcelReportsHelper.TryGetNamedRange(templateWorksheet, "ER_SETTING_ARCHIVE_FOLDER").Text;

            if (!Directory.Exists(archiveFolder))
            {
                return false;
            }
            string fieldTitle = ExcelReportsHelper.TryGetNamedRange(templateWorksheet, "ER_SETTING_FIELDNAME").Text;

            EventDateCollection edc = new EventDateCollection();
            ReadSingleFieldValuesFromDir(archiveFolder, fieldTitle, edc);
            edc.SortByDate(SortDirection.Descending);

            IWorksheet valuesWorksheet = templateWorkbook.Worksheets["Values"];

            updateIndexSheet(valuesWorksheet, edc, null);

            valuesWorksheet.Select();
            ReportFilename = ExcelReportsHelper.SaveExcelReport(templateWorkbook, "WarehouseField");
            return false;
        }
        /// <summary>
        /// Resizes the template grid. The date row is widened to numDates columns from the date
        /// start column, the row beneath gets the same column span, and that first data row is then
        /// copied down over numSymbols rows. ClearContents before FillRight leaves only the first
        /// cell's formats to copy, and every date column takes the first column's width. The final
        /// block is named ER_DATA. Example: a date start column of 3 with numDates 4 gives date
        /// columns 3 to 6.
        /// </summary>
        private void formatRightAndDown(IWorksheet worksheet, int numDates, int numSymbols)
        {

            IRange rangeSymbols = ExcelReportsHelper.GetWorksheetSymbolColRange(worksheet);
            IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);

            IRange dateRowRange = ExcelReportsHelper.GetWorksheetDateRowRange(worksheet);  //Dates  are at top rows
            IRange dateStartCol = ExcelReportsHelper.GetWorksheetDateStartCol(worksheet);

            // Offsets are relative to the date row range, so this spans numDates columns from the
            // date start column only when that range begins at column 0.
            IRange dateRange = dateRowRange[0, dateStartCol.Column, 0, (numDates + dateStartCol.Column - 1)];

            dateRange.ClearContents();
            dateRange.FillRight();
            dateRange.ColumnWidth = dateRange[0, 0].ColumnWidth;

            IRange dataRange = dateRange[1, 0, 1, dateRange.ColumnCount - 1]; //The second row of data

            ExcelReportsHelper.ClearValues(dataRange);
            dataRange.FillRight();

            // Covers rows 1 through numSymbols below the date row, from the date row's first
            // column through the last date column. FillDown copies the top row of this block into
            // the rest.
            dataRange = dateRowRange[1, 0, numSymbols, (dateStartCol.Column + dateRange.ColumnCount - 1)];
            dataRange.FillDown();

            worksheet.Names.Add("ER_DATA", "=" + dataRange);
        }

        /// <summary>
        /// Fills a Values sheet from a collection. The layout is resized first, so symbol rows and
        /// one column per date exist before any write. Symbols go down from the data fill row with
        /// their names in the description column, and dictSymbol2Row remembers each symbol's row.
        /// Each EventDate then takes the next column, with its serial date in the date row and each
        /// event's value in its symbol's row.
        /// </summary>
        private void updateIndexSheet(IWorksheet worksheet, EventDateCollection edc, Dictionary<string, string> conversions)
        {
            HashSet<SymbolInfo> symbols = edc.GetAllSymbolInfos(); //Update all symbols present
            formatRightAndDown(worksheet, edc.Count, symbols.Count); //Adjust sheet layout based on total number of symbols and dates

            Dictionary<string, int> dictSymbol2Row = new Dictionary<string, int>();
            IRange rangeSymbols = ExcelReportsHelper.GetWorksheetSymbolColRange(worksheet);
            IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);
            IRange rangeDescription = ExcelReportsHelper.GetWorksheetDescriptionColRange(worksheet);

            IValues iv = (IValues)worksheet;
            int row = dataFillRange.Row;
            int colSymbols = rangeSymbols.Column;
            int colDescription = rangeDescription.Column;

            foreach (SymbolInfo symbol in symbols)
            {
                iv.SetText(row, colSymbols, symbol.Symbol);
                if (!String.IsNullOrEmpty(symbol.Name))
                {
                    iv.SetText(row, colDescription, symbol.Name);
                }
                dictSymbol2Row[symbol.Symbol] = row;
                row++;
            }
            IRange dateRowRange = ExcelReportsHelper.GetWorksheetDateRowRange(worksheet);  //Dates  are at top rows 
            IRange startDateColRange = ExcelReportsHelper.GetWorksheetDateStartCol(worksheet);

            row = dateRowRange.Row;
            int colDate = startDateColRange.Column;


            foreach (EventDate date in edc)
            {
                iv.SetNumber(row, colDate, worksheet.Workbook.DateTimeToNumber(date.Date));
                //EVENTS IN DATE
                foreach (EdgeEvent ev in date)
                {
                    object val = ev["FieldVal"];
                    if (val != null)
                    {
                        if (val.GetType() == typeof(double))
                        {
                            iv.SetNumber(dictSymbol2Row[ev.Symbol], colDate, (double)val);
                        }
                        else if (val.GetType() == typeof(string))
                        {
                            if (conversions != null && conversions.ContainsKey((string)val))
                            {
                                string cv = conversions[(string)val];
                                if (!String.IsNullOrEmpty(cv))
                                {
                                    double dbl = Convert.ToDouble(cv);
                                    iv.SetNumber(dictSymbol2Row[ev.Symbol], colDate, dbl);
                                }
                                else
                                {
                                    iv.SetText(dictSymbol2Row[ev.Symbol], colDate, (string)val);
                                }

                            }
                            else
                            {
                                iv.SetText(dictSymbol2Row[ev.Symbol], colDate, (string)val);
                            }
                        }
                        else
                        {
                            iv.SetText(dictSymbol2Row[ev.Symbol], colDate, val.ToString());
                        }
                    }
                }
                // Each EventDate takes the next column, so column order follows the collection's
                // enumeration order.
                colDate++;
            }
        }
    }
}
