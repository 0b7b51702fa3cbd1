/*
 * Reads trade simulation settings from a batch configuration worksheet. The worksheet holds either
 * one configuration per column or one per row. GetTradeSimulationSettings picks the layout from
 * the shape of the ER_SETTING_HEADER_RANGE name, or from the text in B2 when that name is absent,
 * then walks the config columns or rows and keeps only results with a non-empty Tag. Column
 * configs are parsed by TSSimulationSettingsWrapper over the same worksheet. Row configs are
 * parsed here: each setting's header is found in the ER_HEADER_ROW row and the cell under it in
 * the config row is read. Most per-cell readers catch errors and return an empty, false, zero,
 * MinValue or default result instead.
 */
using JalveVel.Core;
using Serilog;
using SpreadsheetGear;


namespace JalveVel.Reports
{
    /// <summary>
    /// Wrapper class for reading TradeSimulationSettings from batch configuration Excel files.
    /// This class provides read-only access to batch configuration worksheets using SpreadsheetGear.
    /// </summary>
    internal class TSBatchConfigWorksheetWrapper
    {
        /// <summary>
        /// The one worksheet every read goes through; the column-per-config reader may add the
        /// ER_SETTING_HEADER_RANGE name to it.
        /// </summary>
        private IWorksheet worksheet;

        /// <summary>
        /// Stores the worksheet as given without checking it, so a bad worksheet only shows up
        /// later as errors caught and logged by the readers.
        /// </summary>
        public TSBatchConfigWorksheetWrapper(IWorksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        /// <summary>
        /// Reads a collection of TradeSimulationSettings from an open batch configuration workbook.
        /// Dynamically determines column-per-config vs row-per-config by examining the layout.
        /// </summary>
        /// <returns>List of TradeSimulationSettings objects from the batch configuration</returns>
        internal List<TradeSimulationSettings> GetTradeSimulationSettings()
        {
            // Detect whether configs are in columns (horizontal) or rows (vertical)
            if (IsColPerConfigFormat())
            {
                // In both layouts, an error part-way through returns the configs collected before
                // it rather than throwing.
                return GetTradeSimulationSettings_ColPerConfig();
            }
            else
            {
                // Row mode is also taken when the layout check throws, because
                // IsColPerConfigFormat answers false on any error.
                return GetTradeSimulationSettings_RowPerConfig();
            }
        }

        /// <summary>
        /// Reads settings from a specific column (for col-per-config format)
        /// </summary>
        public TradeSimulationSettings ReadSettingsFromColumn(int columnIndex)
        {
            try
            {
                // columnIndex is a zero-based worksheet column; if the name is missing, this
                // lookup fails and lands in the catch below.
                var settingsHeaderRange = this.worksheet.Names["ER_SETTING_HEADER_RANGE"].RefersToRange;
                return ParseConfigColumn(settingsHeaderRange, columnIndex);
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"Error reading settings from column {columnIndex}");
                // A failure gives a default-constructed settings object instead of an exception,
                // so only the log entry tells it apart from a successful read.
                return new TradeSimulationSettings();
            }
        }

        /// <summary>
        /// Reads settings from a specific row (for row-per-config format)
        /// </summary>
        public TradeSimulationSettings ReadSettingsFromRow(int rowIndex)
        {
            try
            {
                // Find the header row using ER_HEADER_ROW named range
                int headerRow = GetHeaderRowIndex();
                // The whole header row is searched, so header names may sit in any column; when
                // ER_HEADER_ROW is missing, row 0 is used.
                IRange headerRowRange = this.worksheet.Cells[headerRow, 0].EntireRow;
                // rowIndex is a zero-based worksheet row, read against the same header row that
                // the batch reader uses.
                return ParseConfigRow(headerRowRange, rowIndex);
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"Error reading settings from row {rowIndex}");
                return new TradeSimulationSettings();
            }
        }

        /// <summary>
        /// Determines whether the workbook uses col-per-config or row-per-config format.
        /// In col-per-config format, ER_SETTING_HEADER_RANGE has more rows than columns.
        /// In row-per-config format, ER_SETTING_HEADER_RANGE may have 1 row × N columns.
        /// </summary>
        public bool IsColPerConfigFormat()
        {
            try
            {
                var headerName = this.worksheet.Names["ER_SETTING_HEADER_RANGE"];
                if (headerName != null)
                {
                    var headerRange = headerName.RefersToRange;
                    // For example, a name on B2:B40 has 39 rows and 1 column, so it is
                    // column-per-config; A1:Z1 has 1 row and 26 columns, so it is row-per-config;
                    // a square range also counts as row-per-config.
                    return headerRange.RowCount > headerRange.ColumnCount;
                }
                // Fallback: check for "Setting Name" in cell B2
                string b2Text = this.worksheet.Cells[1, 1].Text?.Trim();
                // Cells[1, 1] is the zero-based address of B2; the match ignores case and
                // surrounding whitespace, and a null Text stays null and compares unequal.
                return string.Equals(b2Text, "Setting Name", StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads column-per-config format: settings in columns, each column = one config.
        /// The first config column follows ER_SETTING_HEADER_RANGE.
        /// </summary>
        private List<TradeSimulationSettings> GetTradeSimulationSettings_ColPerConfig()
        {
            var tradeSimSettings = new List<TradeSimulationSettings>();

            try
            {
                // Creating the name below stores it on the worksheet, so later calls to
                // IsColPerConfigFormat and ReadSettingsFromColumn find the name instead of falling
                // back to B2.
                var settingsHeaderName = this.worksheet.Names["ER_SETTING_HEADER_RANGE"];
                // Without the name, the setting-name column from B2 down to the last used row is
                // the header range; it is named, because the settings reader finds its rows by it.
                var settingsHeaderRange = settingsHeaderName != null
                    ? settingsHeaderName.RefersToRange
                    : this.worksheet.Names.Add("ER_SETTING_HEADER_RANGE", "=" + this.worksheet.Cells[1, 1, this.worksheet.UsedRange.Row + this.worksheet.UsedRange.RowCount - 1, 1]
                        .GetAddress(true, true, ReferenceStyle.A1, true, null)).RefersToRange;
                // Config columns start right after the header range: for B2:B40 the range starts
                // at column 1 and spans 1 column, so the first config column is index 2 (column
                // C).
                int firstConfigCol = settingsHeaderRange.Column + settingsHeaderRange.ColumnCount;

                // UsedRange.Column + ColumnCount is one past the last used column; a used range
                // over A to F gives 0 + 6 = 6, so columns 2 to 5 are visited.
                int usedCols = this.worksheet.UsedRange.Column + this.worksheet.UsedRange.ColumnCount;

                // The column after the last used column is the exclusive end.
                for (int col = firstConfigCol; col < usedCols; col++)
                {
                    // Skip blank columns (separator/notes columns)
                    if (IsColumnBlank(settingsHeaderRange, col)) continue;

                    // Running the blank check first means columns with no text in any setting row
                    // are never handed to the parser.
                    var settings = ParseConfigColumn(settingsHeaderRange, col);
                    // Non-blank columns whose parsed Tag is empty are dropped without a log entry.
                    if (!string.IsNullOrEmpty(settings.Tag))
                    {
                        tradeSimSettings.Add(settings);
                    }
                }
            }
            catch (Exception ex)
            {
                // One failure ends the loop, but the configs parsed before it are still returned.
                Log.Error(ex, "Error parsing ColPerConfig batch configuration");
            }

            return tradeSimSettings;
        }

        /// <summary>
        /// Checks if a column is blank (all cells in the setting rows are empty)
        /// </summary>
        private bool IsColumnBlank(IRange settingsHeaderRange, int columnIndex)
        {
            try
            {
                int headerRow = settingsHeaderRange.Row;
                // Only the rows of the header range are checked, for example rows 1 through 39 for
                // B2:B40, so text outside them does not make a column non-blank; whitespace-only
                // cells count as blank.
                int lastRow = headerRow + settingsHeaderRange.RowCount - 1;
                for (int row = headerRow; row <= lastRow; row++)
                {
                    string val = this.worksheet.Cells[row, columnIndex].Text;
                    if (!string.IsNullOrWhiteSpace(val))
                        return false;
                }
                return true;
            }
            catch
            {
                // A column that cannot be read is treated as blank, so the caller skips it.
                return true;
            }
        }

        /// <summary>
        /// Parses a complete TradeSimulationSettings from a single column
        /// using the Simulation Settings worksheet wrapper.
        /// </summary>
        private TradeSimulationSettings ParseConfigColumn(IRange settingsHeaderRange, int configCol)
        {
            // A new wrapper is created for each column over the same worksheet, and only the
            // column index is passed to it.
            var ts = new TSSimulationSettingsWrapper(this.worksheet);
            return ts.ReadSettings(configCol);
        }

        /// <summary>
        /// Gets the row index of ER_HEADER_ROW named range, or 0 if not found
        /// </summary>
        private int GetHeaderRowIndex()
        {
            try
            {
                if (this.worksheet.Names["ER_HEADER_ROW"] != null)
                {
                    // The row of the name's first cell is used, so a multi-row name still yields a
                    // single header row.
                    return this.worksheet.Names["ER_HEADER_ROW"].RefersToRange.Row;
                }
            }
            catch { }
            // 0 is also the result when resolving the name throws, which makes the first worksheet
            // row the header.
            return 0;
        }

        /// <summary>
        /// Reads row-per-config format: config headers in one row, settings below.
        /// </summary>
        private List<TradeSimulationSettings> GetTradeSimulationSettings_RowPerConfig()
        {
            var tradeSimSettings = new List<TradeSimulationSettings>();

            try
            {
                int headerRow = GetHeaderRowIndex();
                // The entire header row becomes the search range for every setting lookup, so its
                // headers can appear in any order.
                IRange headerRowRange = this.worksheet.Cells[headerRow, 0].EntireRow;
                // This is one past the last used row: a used range starting at row 0 with 12 rows
                // gives 12, so with the header in row 0, config rows 1 to 11 are read.
                int usedRows = this.worksheet.UsedRange.Row + this.worksheet.UsedRange.RowCount;

                // The row after the last used row is the exclusive end.
                for (int row = headerRow + 1; row < usedRows; row++)
                {
                    // Every row below the header is parsed; blank rows come back with an empty Tag
                    // and StrategyName and are filtered out next.
                    var settings = ParseConfigRow(headerRowRange, row);
                    if (!string.IsNullOrEmpty(settings.Tag))
                    {
                        tradeSimSettings.Add(settings);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop and leaves only the configs read before the failing
                // row.
                Log.Error(ex, "Error parsing RowPerConfig batch configuration");
            }

            return tradeSimSettings;
        }

        /// <summary>
        /// Parses a complete TradeSimulationSettings from a single config row using header-based attribute lookup
        /// </summary>
        private TradeSimulationSettings ParseConfigRow(IRange headerRowRange, int configRow)
        {
            // Each setting is looked up by its header name. A missing header or an unreadable cell
            // leaves that type's fallback value: empty string, false, 0, DateTime.MinValue or the
            // enum default. Several settings try a second header when the first read yields that
            // fallback, and a genuine zero or None in the first column also triggers this.
            var tradeSimSettings = new TradeSimulationSettings();

            // General
            tradeSimSettings.Tag = GetStringCellValue("Tag", headerRowRange, configRow);
            // StrategyName is read only when Tag comes back empty, including when the Tag header
            // is absent.
            if (string.IsNullOrEmpty(tradeSimSettings.Tag))
                tradeSimSettings.Tag = GetStringCellValue("StrategyName", headerRowRange, configRow);

            // Symbol Universe Selection
            tradeSimSettings.UseSymbolList = GetBoolCellValue("UseSymbolList", headerRowRange, configRow);
            tradeSimSettings.SymbolListName = GetStringCellValue("SymbolListName", headerRowRange, configRow);

            // Date Range Selection
            tradeSimSettings.UseSimulationDates = GetBoolCellValue("UseSimulationDates", headerRowRange, configRow);
            tradeSimSettings.SimulationStartDate = GetDateCellValue("SimulationStartDate", headerRowRange, configRow);
            tradeSimSettings.SimulationEndDate = GetDateCellValue("SimulationEndDate", headerRowRange, configRow);

            // Entry Conditions
            tradeSimSettings.UseScriptedEntryAndExitScript = GetBoolCellValue("UseScriptedEntryAndExitScript", headerRowRange, configRow);
            tradeSimSettings.ScriptedEntryExitScript = GetStringCellValue("ScriptedEntryExitScript", headerRowRange, configRow);
            tradeSimSettings.EntryScript = GetStringCellValue("EntryScript", headerRowRange, configRow);
            // When the scripted flag is on and the scripted script is non-blank, it replaces
            // EntryScript; otherwise the EntryScript column stands.
            if (tradeSimSettings.UseScriptedEntryAndExitScript && !string.IsNullOrWhiteSpace(tradeSimSettings.ScriptedEntryExitScript))
            {
                tradeSimSettings.EntryScript = tradeSimSettings.ScriptedEntryExitScript;
            }
            tradeSimSettings.Side = GetEnumCellValue<JalveVel.Edge.Side>("Side", headerRowRange, configRow);
            tradeSimSettings.EntryBarAndPrice = GetEnumCellValue<TradeBar>("EntryBarAndPrice", headerRowRange, configRow);
            if (tradeSimSettings.EntryBarAndPrice == TradeBar.None)
                tradeSimSettings.EntryBarAndPrice = GetEnumCellValue<TradeBar>("EntryBar", headerRowRange, configRow);
            tradeSimSettings.EntryConditionRelativePrice = GetEnumCellValue<JalveVel.Edge.RelativePrice>("EntryCondRelativePrice", headerRowRange, configRow);
            tradeSimSettings.ConditionComponent = GetEnumCellValue<JalveVel.Edge.BarComponent>("ConditionComponent", headerRowRange, configRow);
            if (tradeSimSettings.ConditionComponent == JalveVel.Edge.BarComponent.None)
                tradeSimSettings.ConditionComponent = GetEnumCellValue<JalveVel.Edge.BarComponent>("EntryCondComponent", headerRowRange, configRow);
            tradeSimSettings.ConditionPct = GetDoubleCellValue("ConditionPct", headerRowRange, configRow);
            // For example, a ConditionPct cell holding text reads as 0.0, so the EntryCondPct
            // column is read instead; a ConditionPct of 0 does the same.
            if (tradeSimSettings.ConditionPct == 0.0)
                tradeSimSettings.ConditionPct = GetDoubleCellValue("EntryCondPct", headerRowRange, configRow);

            // Exit Conditions
            tradeSimSettings.ExitScript = GetStringCellValue("ExitScript", headerRowRange, configRow);
            bool useFixedHold = GetBoolCellValue("UseFixedHoldPeriod", headerRowRange, configRow);
            // Only a true UseFixedHoldPeriod selects BarsFromEntry; false or a missing header
            // gives Nothing, and HoldPeriod is read either way.
            tradeSimSettings.ExitType = useFixedHold ? TradeExitCondition.BarsFromEntry : TradeExitCondition.Nothing;
            tradeSimSettings.HoldPeriod = GetIntCellValue("HoldPeriod", headerRowRange, configRow);
            tradeSimSettings.ExitOnLastBar = GetBoolCellValue("ExitOnLastBar", headerRowRange, configRow);
            tradeSimSettings.ExitBarAndPrice = GetEnumCellValue<TradeBar>("ExitBarAndPrice", headerRowRange, configRow);
            if (tradeSimSettings.ExitBarAndPrice == TradeBar.None)
                tradeSimSettings.ExitBarAndPrice = GetEnumCellValue<TradeBar>("ExitBar", headerRowRange, configRow);

            // Stop Conditions
            tradeSimSettings.UsePriceStopLoss = GetBoolCellValue("UsePriceStopLoss", headerRowRange, configRow);
            tradeSimSettings.PriceStop = GetDoubleCellValue("PriceStop", headerRowRange, configRow);

            tradeSimSettings.UsePercentageStopLoss = GetBoolCellValue("UsePercentageStopLoss", headerRowRange, configRow);
            tradeSimSettings.PercentageStop = GetDoubleCellValue("PercentageStop", headerRowRange, configRow);

            tradeSimSettings.UseTrailingHighStopLoss = GetBoolCellValue("UseTrailingHighStopLoss", headerRowRange, configRow);
            tradeSimSettings.TrailingHighPercentage = GetDoubleCellValue("TrailingHighPercentage", headerRowRange, configRow);
            // Fallback for the parameter name the exporter writes
            if (tradeSimSettings.TrailingHighPercentage == 0.0)
                tradeSimSettings.TrailingHighPercentage = GetDoubleCellValue("TrailingHighPercentageStop", headerRowRange, configRow);

            tradeSimSettings.UseFirstUnprofitableOpenStop = GetBoolCellValue("UseFirstUnprofitableOpenStop", headerRowRange, configRow);
            tradeSimSettings.UseFirstUnprofitableCloseStop = GetBoolCellValue("UseFirstUnprofitableCloseStop", headerRowRange, configRow);

            tradeSimSettings.UseMaxHoldBarsStop = GetBoolCellValue("UseMaxHoldBarsStop", headerRowRange, configRow);
            tradeSimSettings.MaxHoldBarsStop = GetIntCellValue("MaxHoldBarsStop", headerRowRange, configRow);

            // Optional Stops
            tradeSimSettings.UseStopScript = GetBoolCellValue("UseStopScript", headerRowRange, configRow);
            tradeSimSettings.StopScript = GetStringCellValue("StopScript", headerRowRange, configRow);

            tradeSimSettings.UseTargetScript = GetBoolCellValue("UseTargetScript", headerRowRange, configRow);
            tradeSimSettings.TargetScript = GetStringCellValue("TargetScript", headerRowRange, configRow);

            tradeSimSettings.UseProfitPriceStop = GetBoolCellValue("UseProfitPriceStop", headerRowRange, configRow);
            tradeSimSettings.ProfitPriceStop = GetDoubleCellValue("ProfitPriceStop", headerRowRange, configRow);

            tradeSimSettings.UseProfitPercentageStop = GetBoolCellValue("UseProfitPercentageStop", headerRowRange, configRow);
            tradeSimSettings.ProfitPercentageStop = GetDoubleCellValue("ProfitPercentageStop", headerRowRange, configRow);

            tradeSimSettings.UseFirstProfitableOpenStop = GetBoolCellValue("UseFirstProfitableOpenStop", headerRowRange, configRow);
            tradeSimSettings.UseFirstProfitableCloseStop = GetBoolCellValue("UseFirstProfitableCloseStop", headerRowRange, configRow);

            // Portfolio Criteria & Equity
            tradeSimSettings.UseOnlyAvailableEquity = GetBoolCellValue("UseOnlyAvailableEquity", headerRowRange, configRow);

            tradeSimSettings.UseDollarsPerTrade = GetBoolCellValue("UseDollarsPerTrade", headerRowRange, configRow);
            tradeSimSettings.DollarsPerTrade = GetIntCellValue("DollarsPerTrade", headerRowRange, configRow);

            tradeSimSettings.UseSharesPerTrade = GetBoolCellValue("UseSharesPerTrade", headerRowRange, configRow);
            tradeSimSettings.SharesPerTrade = GetIntCellValue("SharesPerTrade", headerRowRange, configRow);

            tradeSimSettings.UsePctEquityPerTrade = GetBoolCellValue("UsePctEquityPerTrade", headerRowRange, configRow);
            tradeSimSettings.PctEquityPerTrade = GetIntCellValue("PctEquityPerTrade", headerRowRange, configRow);

            tradeSimSettings.UseEventWeight = GetBoolCellValue("UseEventWeight", headerRowRange, configRow);

            tradeSimSettings.StartingEquity = GetDoubleCellValue("StartingEquity", headerRowRange, configRow);
            if (tradeSimSettings.StartingEquity == 0.0)
                tradeSimSettings.StartingEquity = GetDoubleCellValue("InitialEquity", headerRowRange, configRow);

            tradeSimSettings.CommissionPerSide = GetDoubleCellValue("CommissionPerSide", headerRowRange, configRow);

            tradeSimSettings.UseMaxOpenPostions = GetBoolCellValue("UseMaxOpenPositions", headerRowRange, configRow);
            // The UseMaxOpenPostions header is read only when UseMaxOpenPositions gives false, so
            // a true in either header turns the flag on.
            if (!tradeSimSettings.UseMaxOpenPostions)
                tradeSimSettings.UseMaxOpenPostions = GetBoolCellValue("UseMaxOpenPostions", headerRowRange, configRow);
            tradeSimSettings.MaxPositions = GetIntCellValue("MaxOpenPositions", headerRowRange, configRow);
            if (tradeSimSettings.MaxPositions == 0)
                tradeSimSettings.MaxPositions = GetIntCellValue("MaxPositions", headerRowRange, configRow);
            tradeSimSettings.AllowDuplicates = GetBoolCellValue("AllowDuplicates", headerRowRange, configRow);

            // ScaleIn
            tradeSimSettings.ScaleInDuplicates = GetBoolCellValue("ScaleInDuplicates", headerRowRange, configRow);
            tradeSimSettings.ScaleInPercentage1 = GetIntCellValue("ScaleInPercentage1", headerRowRange, configRow);
            tradeSimSettings.ScaleInPercentage2 = GetIntCellValue("ScaleInPercentage2", headerRowRange, configRow);
            tradeSimSettings.ScaleInPercentage3 = GetIntCellValue("ScaleInPercentage3", headerRowRange, configRow);
            tradeSimSettings.ScaleInPercentage4 = GetIntCellValue("ScaleInPercentage4", headerRowRange, configRow);
            tradeSimSettings.ScaleInPercentage5 = GetIntCellValue("ScaleInPercentage5", headerRowRange, configRow);

            // Performance Metrics
            tradeSimSettings.RiskFreeRateOfReturn = GetDoubleCellValue("RiskFreeRateOfReturn", headerRowRange, configRow);
            if (tradeSimSettings.RiskFreeRateOfReturn == 0.0)
                tradeSimSettings.RiskFreeRateOfReturn = GetDoubleCellValue("RiskFreeRate", headerRowRange, configRow);

            // Rank Configuration
            tradeSimSettings.EntryRankSelector = GetStringCellValue("EntryRankSelector", headerRowRange, configRow);
            tradeSimSettings.ExitRankSelector = GetStringCellValue("ExitRankSelector", headerRowRange, configRow);
            tradeSimSettings.ComparisonSymbol = GetStringCellValue("ComparisonSymbol", headerRowRange, configRow);

            // Risk Off processing
            tradeSimSettings.UseRiskOffRule = GetBoolCellValue("UseMarketTimingModel", headerRowRange, configRow);
            // This writes straight into RiskOffSettings, so a freshly constructed settings object
            // must already carry one; a null there would throw out of this method to its caller.
            tradeSimSettings.RiskOffSettings.ScriptName = GetStringCellValue("MarketTimingScriptName", headerRowRange, configRow);
            tradeSimSettings.RiskOffSettings.TriggerSymbol = GetStringCellValue("MarketTimingSymbol", headerRowRange, configRow);

            string excluded = GetStringCellValue("MarketTimingExcludedSymbols", headerRowRange, configRow);
            if (!string.IsNullOrWhiteSpace(excluded))
            {
                // For example, "A, B,,C " splits into A, B and C, with empty and whitespace-only
                // pieces dropped; a blank cell leaves ExcludedSymbols as constructed.
                tradeSimSettings.RiskOffSettings.ExcludedSymbols = excluded.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
            }

            tradeSimSettings.RiskOffSettings.ReentryMode = GetEnumCellValue<RiskOffReentryMode>("MarketTimingReentryMode", headerRowRange, configRow);
            // Enabled is copied from the UseMarketTimingModel flag rather than read from a header
            // of its own.
            tradeSimSettings.RiskOffSettings.Enabled = tradeSimSettings.UseRiskOffRule;

            return tradeSimSettings;
        }


        private string GetStringCellValue(string headerName, IRange headerRowRange, int row)
        {
            try
            {
                // LookAt.Whole needs the header cell's entire value to equal headerName, so "Tag"
                // does not match "TagName"; the first match in row order wins.
                IRange headerRange = headerRowRange.Find(headerName, null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByRows);
                if (headerRange != null)
                {
                    // Text is the cell's displayed text, so a number comes back formatted as the
                    // sheet shows it.
                    string val = this.worksheet.Cells[row, headerRange.Column].Text;
                    return val ?? string.Empty;
                }
            }
            catch { }
            // A missing header or any error yields an empty string, never null.
            return string.Empty;
        }

        private bool GetBoolCellValue(string headerName, IRange headerRowRange, int row)
        {
            try
            {
                IRange headerRange = headerRowRange.Find(headerName, null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByRows);
                if (headerRange != null)
                {
                    IRange cell = this.worksheet.Cells[row, headerRange.Column];
                    // Logical cells use their stored boolean directly; every other cell goes
                    // through the text test below.
                    if (cell.ValueType == SpreadsheetGear.ValueType.Logical)
                    {
                        return Convert.ToBoolean(cell.Value);
                    }
                    var str = cell.Text?.Trim().ToUpper();
                    // Text is trimmed and uppercased, so " yes " and "True" give true, while "Y",
                    // "0", a blank cell or a null Text give false.
                    return str == "TRUE" || str == "YES" || str == "1";
                }
            }
            catch { }
            return false;
        }

        private double GetDoubleCellValue(string headerName, IRange headerRowRange, int row)
        {
            try
            {
                IRange headerRange = headerRowRange.Find(headerName, null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByRows);
                if (headerRange != null)
                {
                    IRange cell = this.worksheet.Cells[row, headerRange.Column];
                    // Only numeric cells count; a number typed as text, or a blank cell, yields
                    // 0.0.
                    if (cell.ValueType == SpreadsheetGear.ValueType.Number)
                    {
                        return Convert.ToDouble(cell.Value);
                    }
                }
            }
            catch { }
            return 0.0;
        }

        private int GetIntCellValue(string headerName, IRange headerRowRange, int row)
        {
            // Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 becomes 2
            // and 3.5 becomes 4; a value outside the int range throws OverflowException, which is
            // not caught here and reaches the caller.
            return Convert.ToInt32(GetDoubleCellValue(headerName, headerRowRange, row));
        }

        private DateTime GetDateCellValue(string headerName, IRange headerRowRange, int row)
        {
            try
            {
                IRange headerRange = headerRowRange.Find(headerName, null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByRows);
                if (headerRange != null)
                {
                    IRange cell = this.worksheet.Cells[row, headerRange.Column];
                    if (cell.ValueType == SpreadsheetGear.ValueType.Number)
                    {
                        double dbl = Convert.ToDouble(cell.Value);
                        // The workbook converts the serial number, so its own date system decides
                        // the result; a date held as text is not recognised and gives
                        // DateTime.MinValue.
                        return this.worksheet.Workbook.NumberToDateTime(dbl);
                    }
                }
            }
            catch { }
            return DateTime.MinValue;
        }

        private T GetEnumCellValue<T>(string headerName, IRange headerRowRange, int row) where T : struct
        {
            try
            {
                string txt = GetStringCellValue(headerName, headerRowRange, row);
                if (!string.IsNullOrEmpty(txt))
                {
                    // Enum.Parse here is case-sensitive and also accepts a numeric string; text
                    // that fails to parse falls through to default(T).
                    return (T)Enum.Parse(typeof(T), txt);
                }
            }
            catch { }
            // default(T) is the enum value with underlying zero, whether or not T names a member
            // for it.
            return default(T);
        }
    }
}
