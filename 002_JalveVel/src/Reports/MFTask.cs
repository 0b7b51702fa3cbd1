/*
 * Runs a multi-factor analysis over one or more trade simulation report workbooks. For each report
 * it adds one tag column per item in the tag layout file and saves the tagged list. When Monte
 * Carlo is enabled, it also runs a simulation on the full trade list and on each trade subset
 * produced by a tag combination. It hands every run's results to the summary wrapper. Tag values
 * come either from a chart script evaluated per symbol or from a lookup workbook, and are cached
 * per key while one tag column is filled. All output lands in a uniquely named "multi-factor"
 * folder next to the first report, with "monte-carlo" and "tagged-lists" subfolders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SpreadsheetGear;
using JalveVel.Core;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using System.Linq;
using System.Windows.Forms;

namespace JalveVel.Reports
{
    internal class MFTask : ExcelTask
    {
        /// <summary>
        /// Settings are read from the template's "Template Info" sheet, and results collect on its
        /// "Summary" sheet.
        /// </summary>
        MFInfoWrapper infoWrapper;
        MFSummaryWrapper summaryWrapper;
        /// <summary>
        /// Set from the template's tag layout setting at construction, but as a public field it can
        /// be replaced before DoExcelTask runs, which is the only place it is read.
        /// </summary>
        public string inputTagFile;

        #region ctor
        internal MFTask(IWorkbook templateWorkbook) : base(templateWorkbook)
        {
            infoWrapper = new MFInfoWrapper(templateWorkbook.Worksheets["Template Info"]);
            summaryWrapper = new MFSummaryWrapper(templateWorkbook.Worksheets["Summary"]);
            inputTagFile = infoWrapper.TagLayoutFile;
        }
        #endregion

        protected override string DisplayName => "MultiFactorTask";
        public override Version MinRequiredTemplateLicense => new Version(2020, 9);

        /// <summary>
        /// Validates the inputs, tags and saves each report, optionally runs Monte Carlo on the
        /// full list and on each tag subset, then saves the summary workbook and stores its path in
        /// ReportFilename; the only return in the method returns false.
        /// </summary>
        protected override bool DoExcelTask()
        {
            if (infoWrapper.TradeSimulationReportFilenames.Count == 0)
            {
                throw new FileNotFoundException("Please select a Trade Simulation Report");
            };

            // The tag layout file only has to exist when tagging is enabled; the Monte Carlo-only
            // path skips this check.
            if (infoWrapper.ShouldRunTaggingAndMultiFactor)
            {
                   if (!File.Exists(inputTagFile))
                {
                    throw new FileNotFoundException("Please select a Tag Layout File");
                }
            }

            MultiTagFileWrapper tagLayoutFile = new MultiTagFileWrapper(inputTagFile);

            List<MultiTagFileWrapper.MultiTagFileItem> tagItems = tagLayoutFile.Items;
            List<string> tagNames = infoWrapper.TagNames;
            List<List<bool>> tagCombos = infoWrapper.TagCombos;

            // Headers are written once, before any results are added, so every later summary row
            // lines up with the tag item columns.
            this.summaryWrapper.AddTagNameHeaders(tagNames: tagNames, items: tagItems);

            // create the output folders
            string savedMFFolderName = string.Empty;
            string savedMCFolderName = string.Empty;
            string savedTLFolderName = string.Empty;

            if(infoWrapper.TradeSimulationReportFilenames.Count > 0)
            {
                // Only the first report's folder is used, so reports from different folders still
                // share one output folder.
                string reportFolder = Path.GetDirectoryName(infoWrapper.TradeSimulationReportFilenames[0]);
                savedMFFolderName = Path.Combine(reportFolder, FileHelpers.GetUniqueFolderName(reportFolder, "multi-factor"));
                // Path.Combine discards reportFolder here because savedMFFolderName is already
                // rooted, so both subfolders sit inside the multi-factor folder.
                savedMCFolderName = Path.Combine(reportFolder, savedMFFolderName, @"monte-carlo");
                savedTLFolderName = Path.Combine(reportFolder, savedMFFolderName,  @"tagged-lists");
            }

            // Caching is switched on for the shared data manager, so script lookups for the same
            // symbol can reuse loaded data across tag columns and report files.
            DataManagerBase dataManager = SymbolList.GetDataManager();
            dataManager.IsDataProviderCachingEnabled = true;
            dataManager.IsBarSeriesCachingEnabled = true;

            // iterate through each Trade Simulation Report file
            for (int fileNum = 0; fileNum < this.infoWrapper.TradeSimulationReportFilenames.Count; fileNum++)
            {
                // Report progress on current file 
                string tlFilePath = this.infoWrapper.TradeSimulationReportFilenames[fileNum];
                // File-level progress, e.g. file index 1 of 4 gives (1 / 4) * 100 = 25.
                int curFileProgressPct = (int)((double)fileNum / this.infoWrapper.TradeSimulationReportFilenames.Count * 100.0);

                string curFileProgressText = Path.GetFileName(tlFilePath) + ": Tagging";
                ReportProgress(curFileProgressPct, curFileProgressText, 0.0);

                // open the Trade Simulation Report file
                string baseFilename = RegexUtilities.GetBaseNameFromFilename(tlFilePath);

                // Tags are added and the autofilter applied before saving, so the saved tagged
                // list already includes the new tag columns.
                TSTradeListWrapper tradeListWrapper = new TSTradeListWrapper(tlFilePath);
                this.addTags(tagItems, tradeListWrapper: tradeListWrapper, curFileProgressPct, curFileProgressText, dataManager);
                tradeListWrapper.AutoFilter();
                string savedTLFilePath = saveTaggedTradeList(tradeListWrapper, savedTLFolderName);

                IWorksheet settingsWorksheet = tradeListWrapper.workbook.Worksheets[TSSimulationSettingsWrapper.WorksheetName];
                TSSimulationSettingsWrapper settingsWrapper = new TSSimulationSettingsWrapper(settingsWorksheet);

                if (infoWrapper.ShouldRunMonteCarlo)
                {
                    // create a new workbook and copy over the filtered trade list and the simulation settings
                    IWorkbook mcSettngsWorkbook = Factory.GetWorkbook();
                    // It names the list the trades ran on, which each Monte Carlo report then names (MCTask.prepareWorkbook).
                    NameSymbolList(mcSettngsWorkbook, tradeListWrapper.workbook.Names["ER_SYMBOLLIST"]?.Comment);
                    IWorksheet tsTradeListWorksheet = tradeListWrapper.workbook.Worksheets["Trade List"];
                    // Copying the trade list in front of the new workbook's default sheet makes
                    // that default sheet index 1, which the next line deletes; this leaves only
                    // the trade list and, after the next copy, the settings sheet.
                    IWorksheet mcCopyTradeList = (IWorksheet)tsTradeListWorksheet.CopyBefore(mcSettngsWorkbook.Worksheets[0]);
                    mcCopyTradeList.Name = tsTradeListWorksheet.Name;
                    mcSettngsWorkbook.Worksheets[1].Delete();

                    IWorksheet mcCopySimSettings = (IWorksheet)settingsWorksheet.CopyAfter(mcCopyTradeList);
                    // newList is reused as the scratch list for every run: each run resets it and
                    // refills it with the selected rows of the tagged original.
                    TSTradeListWrapper newList = new TSTradeListWrapper(mcSettngsWorkbook.Worksheets["Trade List"]);

                    // first full list
                    newList.ResetTradeList();
                    // The baseline run uses every row and is recorded with an empty tag name list,
                    // null combo and tag values, and the label "All Trades".
                    HashSet<int> rows = tradeListWrapper.getAllRows();
                    newList.CopySelectedTrades(tradeListWrapper, rows);
                    string MFFilename = RegexUtilities.GetBaseNameFromFilename(tlFilePath);

                    MCResultWrapper resultWrapper = doMonteCarlo(newList);
                    saveLinkedDocument(resultWrapper, settingsWrapper, savedMCFolderName, MFFilename);
                    this.summaryWrapper.AddSummaryData(settingsWrapper, tradeListWrapper,resultWrapper , new List<string>(),  null, null, "All Trades", tagItems);

                    if (infoWrapper.ShouldRunTaggingAndMultiFactor)
                    {
                        // generate monte carlos docs for tagging
                        int tagComboNum = 0;
                        // tagComboNum counts from 1, matching the "Tag Combo n" labels that
                        // TagComboRangeWrapper writes into the settings table.
                        foreach (List<bool> curTagCombo in tagCombos)
                        {
                            tagComboNum++;
                            string tagComboName = $"Tag Combo {tagComboNum}";
                            curFileProgressText = Path.GetFileName(tlFilePath) + ": Monte Carlo: " + tagComboName;
                            // Within the Monte Carlo stage the percentage tracks combos, not
                            // files, e.g. combo 2 of 4 reports 50.
                            ReportProgress((int)((double)tagComboNum / tagCombos.Count * 100.0), curFileProgressText, 0.0);

                            // generate the different combinations
                            List<List<string>> combinedTags = tradeListWrapper.getUniqueCombinedTags(tagNames, curTagCombo);

                            for (int i = 0; i < combinedTags.Count; i++)
                            {
                                List<string> tagList = combinedTags[i];
                                StringBuilder tagDisplayString = new StringBuilder();

                                foreach (string tag in tagList)
                                {
                                    tagDisplayString.Append(tag);
                                    tagDisplayString.Append(',');
                                }

                                // Drops the trailing comma, e.g. "Long,High," becomes "Long,High";
                                // this needs at least one tag in tagList, or Length - 1 is -1 and
                                // Remove throws.
                                tagDisplayString.Remove(tagDisplayString.Length - 1, 1);

                                // i is zero-based here, so three lists display as "Tag number 0 of
                                // 3" through "Tag number 2 of 3".
                                string curProgressText = $"{curFileProgressText}: Tag number {i} of {combinedTags.Count}: Tag: {tagDisplayString.ToString()}";
                                ReportProgress((int)((double)tagComboNum / tagCombos.Count * 100.0), curProgressText, 0.0);

                                rows = tradeListWrapper.getInclusionRows(tagNames, curTagCombo, tagList);
                                newList.ResetTradeList();
                                newList.CopySelectedTrades(tradeListWrapper, rows);


                                // now run the tests
                                string curFilename = baseFilename;
                                // Example: a base name "ES_TradeSimulation" for combo 2, list 0
                                // becomes "ES_MonteCarlo_combo2_0".
                                if(curFilename.Contains("TradeSimulation"))
                                {
                                    curFilename = curFilename.Replace("TradeSimulation", "MonteCarlo");
                                }

                                curFilename = $"{curFilename}_combo{tagComboNum}_{i}";

                                resultWrapper = doMonteCarlo(newList);
                                saveLinkedDocument(resultWrapper, settingsWrapper, savedMCFolderName, curFilename);
                                this.summaryWrapper.AddSummaryData(settingsWrapper, newList, resultWrapper, tagNames, curTagCombo, tagList, tagComboName, tagItems);
                            }
                        }
                    }
                }
            }

            // The ConfigFormat sheet only supplies formats for the tag-combination table, so it is
            // removed before the summary is saved.
            IWorksheet configSheet = base.templateWorkbook.Worksheets["ConfigFormat"];

            if(configSheet != null)
            {
                configSheet.Delete();
            }

            summaryWrapper.RemoveFormatRow();
            // Selecting the summary sheet makes it the active sheet in the saved workbook.
            summaryWrapper.Worksheet.Select();

            base.ReportFilename = ExcelReportsHelper.SaveExcelReport(base.templateWorkbook, "MultiFactorSummary", savedMFFolderName);

            return false;
        }

        /// <summary>
        /// Strips the "Template Info" and "Parameters" sheets from the Monte Carlo result workbook,
        /// activates its trade list, and saves it as .xlsx in mcFolderName under a versioned unique
        /// name; it returns the full path.
        /// </summary>
        string saveLinkedDocument(MCResultWrapper mcWrapper, 
                                    TSSimulationSettingsWrapper settingsWrapper,
                                    string mcFolderName,
                                    string baseFilename)
        {
            // delete the template info sheet if it exists
            IWorksheet curWorksheet = null;
            if (ExcelReportsHelper.TryGetWorksheet(mcWrapper.Worksheet.Workbook, "Template Info", ref curWorksheet))
            {
                curWorksheet.Delete();
            }

            // delete the parameters sheet if it exists
            curWorksheet = null;
            if (ExcelReportsHelper.TryGetWorksheet(mcWrapper.Worksheet.Workbook, "Parameters", ref curWorksheet))
            {
                curWorksheet.Delete();
            }

            curWorksheet = null;
            if (ExcelReportsHelper.TryGetWorksheet(mcWrapper.Worksheet.Workbook, "Trade List", ref curWorksheet))
            {
                curWorksheet.Select();
            }

            // Save the monte carlo workbook
            var filenameSanitized = FileHelpers.SanitizeFilename(baseFilename, '_');
            // Dots become '0' so that ChangeExtension below cannot take part of the name for an
            // extension, e.g. "ES_1.5" becomes "ES_105" instead of being cut to "ES_1.xlsx".
            filenameSanitized = filenameSanitized.Replace('.', '0');
            var filename = FileHelpers.GetUniqueVerFilename(mcFolderName, filenameSanitized);
            filename = System.IO.Path.ChangeExtension(filename, ".xlsx");

            // The monte-carlo subfolder is created on the first save that needs it.
            if (!Directory.Exists(Path.GetDirectoryName(filename)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(filename));
            }

            mcWrapper.Worksheet.Workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);

            return filename;
        }

        /// <summary>
        /// Saves the tagged workbook into the tagged-lists folder; e.g. a base name
        /// "ES_TradeSimulation_ " is trimmed to "ES_TradeSimulation" and saved as
        /// "ES_TradeSimulation_Tagged".
        /// </summary>
        string saveTaggedTradeList(TSTradeListWrapper tradeList, string folderName)
        {
           var baseFilename = RegexUtilities.GetBaseNameFromFilename(tradeList.workbook.FullName);
            baseFilename = baseFilename.Trim().TrimEnd('_') + "_Tagged";
            return ExcelReportsHelper.SaveExcelReport(tradeList.workbook, baseFilename, folderName);
        }

        /// <summary>
        /// Loads a fresh Monte Carlo template for every run, copies over the trades-per-simulation,
        /// run count and fixed-fraction settings, and runs MCTask on the given trade list without
        /// saving to a file. The result sheet is read from ReportWorkbook as soon as TaskStart
        /// returns.
        /// </summary>
        MCResultWrapper doMonteCarlo(TSTradeListWrapper tlWrapper)
        {
            IWorkbook monteTemplateWorkbook = Factory.GetWorkbook(PathResolver.SystemTemplateMonteCarlo);
            MCInfoWrapper mcInfoWrapper = new MCInfoWrapper(monteTemplateWorkbook);

            mcInfoWrapper.TradesPerSimulation = infoWrapper.TradesPerSimulation;
            mcInfoWrapper.NumberOfRuns = infoWrapper.NumberOfRuns;
            mcInfoWrapper.VaryFixedFraction = infoWrapper.VaryFixedFraction;

            var mcTask = new MCTask(monteTemplateWorkbook)
            {
                InputTradeListWorkbook = tlWrapper.workbook,
                SaveToFile = false
            };

            mcTask.TaskStart(null);

            return new MCResultWrapper(mcTask.ReportWorkbook.Worksheets["Monte Carlo"]);
        }

       /// <summary>
       /// Fills one tag column per tag item, in tag file order, and extends the progress text with
       /// each tag's name.
       /// </summary>
       void addTags(List<MultiTagFileWrapper.MultiTagFileItem> tagItems, 
                                TSTradeListWrapper tradeListWrapper, 
                                int curFileProgressPct,
                                string curFileProgressText,
                                DataManagerBase dataManager)
        {
            foreach (MultiTagFileWrapper.MultiTagFileItem tagFileItem in tagItems)
            {
                string tagProgressText = curFileProgressText + ": Tag: " + tagFileItem.TagName;
                ReportProgress(curFileProgressPct, tagProgressText, 0.0);
                addTagColumn(tradeListWrapper, tagFileItem, curFileProgressPct: curFileProgressPct, curFileProgressText: tagProgressText, dataManager);
            }
        }

        /// <summary>
        /// The trade definitions are read before the tag column is inserted. Each cell value comes
        /// from getTagValue.
        /// </summary>
        void addTagColumn(TSTradeListWrapper tradeListWrapper, MultiTagFileWrapper.MultiTagFileItem tagFileItem, int curFileProgressPct, string curFileProgressText, DataManagerBase dataManager)
        {
            TSTradeListWrapper.TradeListDefinition tlDefinition = tradeListWrapper.GetTradeListDefinition();
            IRange tagAddress = tradeListWrapper.CreateTagColumn(tagFileItem.TagName, tagFileItem.FormatDataRange, tagFileItem.FormatTagNameRange);

            // A new cache is created for each tag column because its keys are only a symbol or
            // "ANYSYMBOL", not the tag, so sharing it across tags would return another tag's
            // values.
            Dictionary<string, Dictionary<DateTime, object>> scriptValueLookups = new Dictionary<string, Dictionary<DateTime, object>>();
            // Progress is reported about every tenth of the trades, e.g. 250 trades gives 25 and
            // updates at rows 0, 25 … 225. With fewer than 10 trades this is 0, and the guard
            // below skips progress so that no modulo by zero occurs.
            int progressUpdate = tlDefinition.TradeListItemDefinitions.Count / 10;


            for (int row = 0; row < tlDefinition.TradeListItemDefinitions.Count; row++)
            {
                TSTradeListWrapper.TradeListItemDefinition tradeItem = tlDefinition.TradeListItemDefinitions[row];
                object value = getTagValue(tradeItem, tagFileItem, scriptValueLookups, dataManager);

                tradeListWrapper.AddTradeListItemTag(value, tradeItem, tagAddress);

                if(progressUpdate > 0 && row % progressUpdate == 0)
                {
                    string curProgressText = $"{curFileProgressText}: {row} / {tlDefinition.TradeListItemDefinitions.Count}";
                    ReportProgress(curFileProgressPct, curProgressText, 0.0);
                }
            }
        }

        /// <summary>
        /// Resolves one trade's tag value. The "SYMBOL" and "SYMBOL_TRADE_NUM" taggers, matched
        /// case-insensitively, are answered directly. Any other tagger is looked up by trade entry
        /// date in a cached date-to-value table, and the result is optionally bucketed through the
        /// tag's range converter sheet.
        /// </summary>
        object getTagValue(TSTradeListWrapper.TradeListItemDefinition tradeItem, 
                            MultiTagFileWrapper.MultiTagFileItem tagItem, 
                            Dictionary<string, Dictionary<DateTime, object>> scriptValueLookups,
                            DataManagerBase dataManager)
        {
            object tagValue = null;

            if (string.Compare(tagItem.Tagger, "SYMBOL", true) == 0)
            {
                tagValue = tradeItem.TradeListItem.Symbol;
                return tagValue;
            }

            if (string.Compare(tagItem.Tagger, "SYMBOL_TRADE_NUM", true) == 0)
            {
                tagValue = tradeItem.LastN;
                if (tagItem.RangeConverterWorksheet != null)
                {
                    tagValue = MultiTagFileWrapper.ConvertDoubleToRange(tagItem.RangeConverterWorksheet, Convert.ToDouble(tagValue));
                }
                return tagValue;
            }

            //retrieve string value
            string lookupKey = tagItem.Symbol;
            if(string.IsNullOrEmpty(lookupKey))
            {
                // some tags will have symbol-specific information
                lookupKey = tradeItem.TradeListItem.Symbol;
            }

            if (tagItem.TagFileKind == MultiTagFileWrapper.MultiTagFileItem.TagFileType.ChartScript)
            {
                if (!scriptValueLookups.ContainsKey(lookupKey))
                {
                    scriptValueLookups[lookupKey] = GetDate2TagLookupFromScript(tagItem.Tagger, lookupKey, dataManager);
                }
            }
            else if (tagItem.TagFileKind == MultiTagFileWrapper.MultiTagFileItem.TagFileType.TagLookupFile)
            {
                // A lookup file is not per symbol, so all trades share the single "ANYSYMBOL"
                // entry and the file is read once per tag column.
                lookupKey = "ANYSYMBOL";
                if (!scriptValueLookups.ContainsKey(lookupKey))
                {
                    scriptValueLookups[lookupKey] = GetDate2TagLookupFromTagFile(tagItem.Tagger, tagItem.TagName, lookupKey);
                }
            }
            
            // The match is on the exact entry DateTime; a trade whose date is missing from the
            // table keeps a null value.
            if (scriptValueLookups[lookupKey].ContainsKey(tradeItem.TradeListItem.EntryDate))
            {
                tagValue = scriptValueLookups[lookupKey][tradeItem.TradeListItem.EntryDate];
            }

            if (tagItem.RangeConverterWorksheet != null)
            {
                tagValue = MultiTagFileWrapper.ConvertDoubleToRange(tagItem.RangeConverterWorksheet, Convert.ToDouble(tagValue));
            }

            return tagValue;
        }

        /// <summary>
        /// Reads the first sheet of the resolved tag workbook. Dates come from column A below the
        /// row named ER_HEADER_ROW, and values come from the column whose header matches tagName as
        /// a whole cell, ignoring case. Values are stored as the cell's displayed text, and a later
        /// row with the same date overwrites an earlier one. If the header is not found, the table
        /// is empty.
        /// </summary>
        public static Dictionary<DateTime, object> GetDate2TagLookupFromTagFile(string tagFilename, string tagName, string symbol)
        {
            Dictionary<DateTime, object> dict = new Dictionary<DateTime, object>();
            tagFilename = PathResolver.ResolveFolderPath(tagFilename);
            IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbook(tagFilename);
            IWorksheet worksheet = workbook.Worksheets[0];

            IRange headerRange = worksheet.Names["ER_HEADER_ROW"].RefersToRange;
            int dateCol = 0;
            IRange tagRange = headerRange.Find(tagName, null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByRows, SearchDirection.Next, false);

            if (tagRange != null)
            {

                // The loop compares the row index against UsedRange.RowCount, so it reaches the
                // sheet's last row only when the used range starts at row 1.
                for (int i = headerRange.Row + 1; i < worksheet.UsedRange.RowCount; i++)
                {
                    DateTime date = workbook.NumberToDateTime(Convert.ToDouble(worksheet.Range[i, dateCol].Value));
                    string tagValue = worksheet.Range[i, tagRange.Column].Text;
                    dict[date] = tagValue;
                }
            }

            workbook.Close();

            return dict;
        }

        /// <summary>
        /// Evaluates the named chart script on the symbol's data and maps each bar's date,
        /// converted from an OLE Automation number, to the script value at the same index, stored
        /// as a string. An unknown symbol gives an empty table. The formula data must have at least
        /// as many entries as the DATE series.
        /// </summary>
        public static Dictionary<DateTime, object> GetDate2TagLookupFromScript(string scriptName, string symbol, DataManagerBase dataManager)
        {
            Dictionary<DateTime, object> dict = new Dictionary<DateTime, object>();
            IDataProvider dataProvider = dataManager[symbol];

            if(dataProvider != null) {
                FormulaData formulaData = ChartScriptLibrary.GetFormulaByName(scriptName).GetFormulaData(dataProvider, scriptName);
                List<DateTime> dates = dataProvider["DATE"].ToList().ConvertAll<DateTime>(x => DateTime.FromOADate(x));

                for (int i = 0; i < dates.Count; i++)
                {
                    DateTime date = dates[i];
                    string val = formulaData[i].ToString();
                    dict[date] = val;
                }
            }

            return dict;
        }
    }
}
