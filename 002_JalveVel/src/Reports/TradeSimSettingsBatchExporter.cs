using JalveVel.Business;
using JalveVel.Core;
using JalveVel.Edge.Scripting;
using Serilog;


namespace JalveVel.Reports
{
    /// <summary>
    /// Builds a batch-configuration workbook from a template and embeds the referenced strategy
    /// scripts; only static members are used.
    /// </summary>
    internal class TradeSimSettingsBatchExporter
    {
        /// <summary>
        /// Zero-based index of the single column the exporter fills with setting values, the column
        /// after the setting names.
        /// </summary>
        private const int ConfigColumn = 2;

        /// <summary>
        /// Creates a new workbook with the Simulation Settings sheet filled in with the specified settings.
        /// </summary>
        /// <param name="settings">Trade Simulation Settings to convert</param>
        /// <returns>New workbook with populated Simulation Settings sheet</returns>
        public static SpreadsheetGear.IWorkbook CreateBatchConfigWorkbook(TradeSimulationSettings settings,
            bool embedLibraryScripts = true)
        {
            // Load the template from its file
            if (!File.Exists(PathResolver.SystemTradeSimulationBatchConfigTemplate))
                throw new FileNotFoundException($"Trade Simulation batch configuration template not found at: {PathResolver.SystemTradeSimulationBatchConfigTemplate}");

            // Convert the template workbook to a stream representation.
            var ms = SpreadsheetGear.Factory.GetWorkbook(PathResolver.SystemTradeSimulationBatchConfigTemplate).SaveToStream(SpreadsheetGear.FileFormat.Excel8);

            // Open the workbook from the stream
            var workbook = SpreadsheetGear.Factory.GetWorkbookSet().Workbooks.OpenFromStream(ms);
            // Clearing the name detaches the copy from the template path, so a later Save cannot
            // write over the template.
            workbook.FullName = string.Empty;

            // Get the worksheet
            var worksheet = workbook.Worksheets[TSSimulationSettingsWrapper.WorksheetName];

            // The template must carry this sheet; without it there is nowhere to put the settings.
            if (worksheet == null)
                throw new ApplicationException("Template does not contain a worksheet named 'Simulation Settings'");

            // Find the settings header range using the ER_SETTING_HEADER_RANGE named range
            var settingsHeaderRange = worksheet.Names["ER_SETTING_HEADER_RANGE"].RefersToRange;

            // Clear existing settings columns before populating, and the template's own scripts:
            // the export holds the current configuration only
            ClearConfigColumns(worksheet, settingsHeaderRange);
            TSScriptsWorksheetWrapper.TryGetScriptsWorksheet(workbook)?.Delete();

            // Collect the chart-library scripts the simulation references so they can be
            // embedded on a Scripts worksheet
            var embeddedScripts = CollectEmbeddedScripts(settings, embedLibraryScripts);
            // The heads are passed on so that script references in the settings are written in the
            // same embedded form used on the Scripts sheet.
            var embeddedHeads = embeddedScripts.Select(sc => sc.Head).ToList();

            // Populate the configuration column with the settings, rewriting references
            // to the embedded scripts in their embedded form
            PopulateConfigColumn(worksheet, workbook, settingsHeaderRange, settings, ConfigColumn, embeddedHeads);

            // Write the Scripts worksheet (only written if there are scripts to embed)
            WriteScriptsWorksheet(workbook, embeddedScripts.Select(sc => (sc.Name, sc.Source)).ToList());

            // Have to flag as modified so it'll prompt to save
            workbook.IsModified = true;

            // The workbook has no path, so the caller chooses where it is saved.
            return workbook;
        }

        /// <summary>
        /// Populates the single config column of a batch workbook with the settings,
        /// finding the row of each setting by its name in the settings header range.
        /// </summary>
        private static void PopulateConfigColumn(SpreadsheetGear.IWorksheet worksheet,
            SpreadsheetGear.IWorkbook workbook, SpreadsheetGear.IRange settingsHeaderRange, TradeSimulationSettings settings, int configCol,
            IReadOnlyList<string> embeddedHeads)
        {
            // Rewrites a script reference to refer to the embedded scripts
            string EmbeddedRef(string scriptReference) =>
                EmbeddedScriptCompiler.RewriteReferenceToEmbedded(scriptReference, embeddedHeads);

            // Local function to set a setting value by finding the row with the matching Setting Name
            void SetSetting(string settingName, object value)
            {
                // Any failure while finding or writing one setting leaves that setting blank and
                // the rest of the export continues.
                try
                {
                    // Matches the whole cell value, so a setting name that is the prefix of
                    // another setting name does not hit the wrong row.
                    var settingRange = settingsHeaderRange.Find(settingName, null, SpreadsheetGear.FindLookIn.Values,
                        SpreadsheetGear.LookAt.Whole, SpreadsheetGear.SearchOrder.ByColumns, SpreadsheetGear.SearchDirection.Next, false);
                    // A setting with no row in the template is skipped, with a warning.
                    if (settingRange == null)
                        Log.Warning("Batch export: the template has no row for the setting {Setting}; it is left out", settingName);
                    else
                    {
                        if (value is DateTime dtVal)
                        {
                            // Only dates strictly after 1900-01-01 and before 9999-12-31 are
                            // written as spreadsheet serial numbers; anything else, including
                            // DateTime.MinValue, leaves the cell blank.
                            if (dtVal > DateTime.MinValue && dtVal > new DateTime(1900, 1, 1) && dtVal < new DateTime(9999, 12, 31))
                            {
                                // Written as a serial number so the spreadsheet treats it as a
                                // date and the reader's NumberToDateTime can restore it.
                                worksheet.Cells[settingRange.Row, configCol].Value = workbook.DateTimeToNumber(dtVal);
                            }
                            else
                            {
                                worksheet.Cells[settingRange.Row, configCol].Value = null; // Blank out if MinValue
                            }
                        }
                        else
                        {
                            worksheet.Cells[settingRange.Row, configCol].Value = value;
                        }
                    }
                }
                catch { /* Swallow exceptions for non-existent rows or cells */ }
            }


            // Simulation Configuration

            SetSetting("Tag", settings.Tag);

            // Symbol Universe Selection
            SetSetting("UseSymbolList", settings.UseSymbolList);
            // The symbol list name is written even when UseSymbolList is false, so the same column
            // keeps all values.
            SetSetting("SymbolListName", settings.SymbolListName);

            // Date Range Selection
            SetSetting("UseSimulationDates", settings.UseSimulationDates);
            SetSetting("SimulationStartDate", settings.SimulationStartDate);
            SetSetting("SimulationEndDate", settings.SimulationEndDate);


            // Entry Conditions

            SetSetting("UseScriptedEntryAndExitScript", settings.UseScriptedEntryAndExitScript);
            // Script references are rewritten so they point at the embedded copies when those
            // exist.
            SetSetting("ScriptedEntryExitScript", EmbeddedRef(settings.ScriptedEntryExitScript));
            SetSetting("EntryScript", EmbeddedRef(settings.EntryScript));
            // Enums are written by name; the reader parses them back with Enum.Parse, so their
            // names must stay stable.
            SetSetting("Side", settings.Side.ToString());

            SetSetting("EntryBar", settings.EntryBarAndPrice.ToString());

            SetSetting("EntryCondRelativePrice", settings.EntryConditionRelativePrice.ToString());

            SetSetting("EntryCondComponent", settings.ConditionComponent.ToString());

            // Percentages are stored as fractions, for example 5 becomes 0.05, so a
            // percent-formatted cell shows 5%.
            SetSetting("EntryCondPct", settings.ConditionPct / 100.0);

            // Exit Conditions
            SetSetting("ExitScript", EmbeddedRef(settings.ExitScript));

            // Only BarsFromEntry is kept as a flag; any other exit type is written as false and
            // reads back as Nothing.
            SetSetting("UseFixedHoldPeriod", settings.ExitType == TradeExitCondition.BarsFromEntry);

            SetSetting("HoldPeriod", settings.HoldPeriod);

            SetSetting("ExitOnLastBar", settings.ExitOnLastBar);

            SetSetting("ExitBar", settings.ExitBarAndPrice.ToString());

            SetSetting("UsePriceStopLoss", settings.UsePriceStopLoss);
            // Plain values are written as they are, without scaling.
            SetSetting("PriceStop", settings.PriceStop);

            SetSetting("UsePercentageStopLoss", settings.UsePercentageStopLoss);
            // Stored as a fraction, for example 2.5 becomes 0.025.
            SetSetting("PercentageStop", settings.PercentageStop / 100.0);

            SetSetting("UseTrailingHighStopLoss", settings.UseTrailingHighStopLoss);
            // The row name differs from the property name; the reader looks under
            // TrailingHighPercentage first and falls back to this name.
            SetSetting("TrailingHighPercentageStop", settings.TrailingHighPercentage / 100.0);

            SetSetting("UseFirstUnprofitableOpenStop", settings.UseFirstUnprofitableOpenStop);

            SetSetting("UseFirstUnprofitableCloseStop", settings.UseFirstUnprofitableCloseStop);

            SetSetting("UseMaxHoldBarsStop", settings.UseMaxHoldBarsStop);
            SetSetting("MaxHoldBarsStop", settings.MaxHoldBarsStop);

            SetSetting("UseStopScript", settings.UseStopScript);
            // A null script reference becomes an empty string before rewriting.
            SetSetting("StopScript", EmbeddedRef(settings.StopScript ?? string.Empty));

            SetSetting("UseTargetScript", settings.UseTargetScript);
            SetSetting("TargetScript", EmbeddedRef(settings.TargetScript ?? string.Empty));

            SetSetting("UseProfitPriceStop", settings.UseProfitPriceStop);
            SetSetting("ProfitPriceStop", settings.ProfitPriceStop);

            SetSetting("UseProfitPercentageStop", settings.UseProfitPercentageStop);
            // Stored as a fraction, for example 10 becomes 0.1.
            SetSetting("ProfitPercentageStop", settings.ProfitPercentageStop / 100.0);

            SetSetting("UseFirstProfitableOpenStop", settings.UseFirstProfitableOpenStop);
            SetSetting("UseFirstProfitableCloseStop", settings.UseFirstProfitableCloseStop);

            // Portfolio
            SetSetting("UseOnlyAvailableEquity", settings.UseOnlyAvailableEquity);

            SetSetting("UseDollarsPerTrade", settings.UseDollarsPerTrade);
            SetSetting("DollarsPerTrade", settings.DollarsPerTrade);

            SetSetting("UseSharesPerTrade", settings.UseSharesPerTrade);
            SetSetting("SharesPerTrade", settings.SharesPerTrade);

            SetSetting("UsePctEquityPerTrade", settings.UsePctEquityPerTrade);
            // Stored as a fraction, for example 25 becomes 0.25.
            SetSetting("PctEquityPerTrade", settings.PctEquityPerTrade / 100.0);

            SetSetting("UseEventWeight", settings.UseEventWeight);

            // Written under the row name InitialEquity although the property is StartingEquity;
            // the reader accepts both names.
            SetSetting("InitialEquity", settings.StartingEquity);
            SetSetting("CommissionPerSide", settings.CommissionPerSide);

            SetSetting("UseMaxOpenPositions", settings.UseMaxOpenPostions);
            SetSetting("MaxOpenPositions", settings.MaxPositions);
            SetSetting("AllowDuplicates", settings.AllowDuplicates);

            SetSetting("ScaleInDuplicates", settings.ScaleInDuplicates);
            // Each scale-in percentage is stored as a fraction, for example 50 becomes 0.5.
            SetSetting("ScaleInPercentage1", settings.ScaleInPercentage1 / 100.0);
            SetSetting("ScaleInPercentage2", settings.ScaleInPercentage2 / 100.0);
            SetSetting("ScaleInPercentage3", settings.ScaleInPercentage3 / 100.0);
            SetSetting("ScaleInPercentage4", settings.ScaleInPercentage4 / 100.0);
            SetSetting("ScaleInPercentage5", settings.ScaleInPercentage5 / 100.0);

            // Stored as a fraction, for example 4 becomes 0.04.
            SetSetting("RiskFreeRate", settings.RiskFreeRateOfReturn / 100.0);

            SetSetting("EntryRankSelector", settings.EntryRankSelector);
            SetSetting("ExitRankSelector", settings.ExitRankSelector);

            SetSetting("ComparisonSymbol", settings.ComparisonSymbol);

            SetSetting("UseMarketTimingModel", settings.UseRiskOffRule);
            // MarketTimingScriptName is a script reference, rewritten to embedded form
            if (settings.RiskOffSettings != null)
            {
            SetSetting("MarketTimingScriptName", EmbeddedRef(settings.RiskOffSettings.ScriptName));
            SetSetting("MarketTimingSymbol", settings.RiskOffSettings.TriggerSymbol);
            // Excluded symbols are joined with commas; the reader splits on commas and trims, so a
            // comma inside a symbol would split it.
            SetSetting("MarketTimingExcludedSymbols", string.Join(",", settings.RiskOffSettings.ExcludedSymbols));
            SetSetting("MarketTimingReentryMode", settings.RiskOffSettings.ReentryMode.ToString());
            }
        }


        /// <summary>
        /// Collects the chart-library scripts the simulation references (entry/exit/
        /// scripted-entry-exit/market-timing/stop/target) so the batch can carry them.
        /// The first reference to claim a script name wins; ad-hoc and Template scripts
        /// are always embedded, other library scripts only while embedding is on, and
        /// scripts without source stay library references.
        /// Each (name, source, reference head) entry carries the reference head the
        /// workbook uses for it.
        /// </summary>
        private static List<(string Name, string Source, string Head)> CollectEmbeddedScripts(TradeSimulationSettings settings, bool embedLibraryScripts)
        {
            // script references the simulation uses (raw, possibly embedded-form)
            var referenced = new List<string>();

            // Only non-empty references are considered; the order here sets which reference claims
            // a shared name first.
            if (!string.IsNullOrEmpty(settings.EntryScript))
                referenced.Add(settings.EntryScript);

            if (!string.IsNullOrEmpty(settings.ExitScript))
                referenced.Add(settings.ExitScript);

            if (!string.IsNullOrEmpty(settings.ScriptedEntryExitScript))
                referenced.Add(settings.ScriptedEntryExitScript);

            if (!string.IsNullOrEmpty(settings.RiskOffSettings?.ScriptName))
                referenced.Add(settings.RiskOffSettings.ScriptName);

            // Stop and target scripts are collected only while their use flag is on, unlike the
            // other scripts.
            if (settings.UseStopScript && !string.IsNullOrEmpty(settings.StopScript))
                referenced.Add(settings.StopScript);

            if (settings.UseTargetScript && !string.IsNullOrEmpty(settings.TargetScript))
                referenced.Add(settings.TargetScript);


            // Each result entry holds the script name, its source and the reference head the
            // workbook uses for it.
            var scripts = new List<(string Name, string Source, string Head)>();
            // Names are compared without case, so two references differing only in case share one
            // slot on the Scripts sheet.
            var takenNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase); // script name -> reference head

            foreach (var reference in referenced)
            {
                // split into functional head and qualified, functional name.
                if (!EmbeddedScriptCompiler.TrySplitReference(reference, out var head, out var name, out _))
                    continue;
                // The functional head is kept with the name to detect a later reference that uses
                // the same name with a different head.
                var functionalHead = EmbeddedScriptCompiler.ReferenceHead(reference);

                // A name already taken is never embedded twice; a repeat with the same head is
                // skipped without a warning.
                if (takenNames.TryGetValue(name, out var takenHead))
                {
                    if (!string.Equals(takenHead, functionalHead, StringComparison.OrdinalIgnoreCase))
                        Log.Warning("Batch export: {Second} is not embedded because {First} already took the name {Name} on the Scripts sheet; it stays a library reference", functionalHead, takenHead, name);
                    continue;
                }

                // The name is always taken first, so a later reference can never claim it
                // with a conflicting head. Embed the source when:
                //   - an ad-hoc script exists only inline: always embed it
                //   - a Template script is part of the simulation itself: always embed it
                //   - any other library script: only embed it while embedding is on
                takenNames[name] = functionalHead;
                // A script counts as ad hoc when the ad-hoc cache holds source for its name.
                var hasAdHocSource = AdHocScriptCompiler.GetCachedScriptSource(name) != null;
                var isTemplateScript = reference.TrimStart().StartsWith("Template.", StringComparison.OrdinalIgnoreCase);
                // A library script that is neither ad hoc nor a Template script is left as a
                // library reference when embedding is off.
                if (!hasAdHocSource && !isTemplateScript && !embedLibraryScripts) continue;

                var source = ChartScriptLibrary.GetScriptSourceByName(reference);

                // Without source the name is released, so a later reference with the same name can
                // still embed its script.
                if (source == null)
                {
                    takenNames.Remove(name);
                    continue;
                }

                scripts.Add((name, source, functionalHead));
            }

            return scripts;
        }


        /// <summary>
        /// Writes the batch's embedded chart scripts to the Scripts worksheet, reusing
        /// an existing one or creating it when the template lacks one.
        /// </summary>
        private static void WriteScriptsWorksheet(SpreadsheetGear.IWorkbook workbook, List<(string Name, string Source)> scripts)
        {
            // With no scripts, no Scripts sheet is created or changed.
            if (scripts.Count == 0) return;

            // An existing sheet from the template is reused, so the workbook does not get a second
            // Scripts sheet.
            var scriptsSheet = TSScriptsWorksheetWrapper.TryGetScriptsWorksheet(workbook);

            TSScriptsWorksheetWrapper wrapper;
            if (scriptsSheet != null)
                wrapper = new TSScriptsWorksheetWrapper(scriptsSheet);
            else
                wrapper = TSScriptsWorksheetWrapper.CreateScriptsWorksheet(workbook);

            wrapper.WriteScripts(scripts);
        }

        /// <summary>
        /// Clears the existing setting values in the config column so it can be populated without conflicts.
        /// </summary>
        private static void ClearConfigColumns(SpreadsheetGear.IWorksheet worksheet, SpreadsheetGear.IRange settingsHeaderRange)
        {
            // Clears from the config column to the last used column so that values left in the
            // template do not mix with the export.
            var colStart = ConfigColumn;
            // One less than the used column count, which gives the last used column index when the
            // used range starts at column 0.
            var colCount = worksheet.UsedRange.ColumnCount - 1;
            // When the sheet has no columns past the setting names, nothing is cleared.
            if (colCount >= colStart)
            {
                // From the first row, where a configuration column has its name, to the last
                // setting row; cells below the setting header range stay as they are.
                var rowStart = 0;
                var rowEnd = settingsHeaderRange.Row + settingsHeaderRange.RowCount - 1;

                foreach (SpreadsheetGear.IRange cell in worksheet.Cells[rowStart, colStart, rowEnd, colCount])
                {
                    cell.Value = null;
                }
            }
        }

        /// <summary>
        /// Converts settings to batch configuration format and writes to file.
        /// </summary>
        /// <param name="settings">Trade Simulation Settings to convert</param>
        /// <param name="outputPath">Path where batch config file will be saved</param>
        /// <param name="embedLibraryScripts">Whether referenced library scripts are embedded in the batch</param>
        /// <returns>Path to the created batch configuration file</returns>
        public static string ExportToBatchFormat(TradeSimulationSettings settings, string outputPath,
            bool embedLibraryScripts = true)
        {
            // Exceptions from the template checks propagate to the caller; no file is written in
            // that case.
            var workbook = CreateBatchConfigWorkbook(settings, embedLibraryScripts);

            // Saved in Excel8 format, the same format used for the template copy.
            workbook.SaveAs(outputPath, SpreadsheetGear.FileFormat.Excel8);

            return outputPath; // Return the path of the saved file
        }
    }
}
