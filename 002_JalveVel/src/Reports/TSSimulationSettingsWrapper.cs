/*
 * Reads and writes a TradeSimulationSettings on a worksheet laid out as name rows and value
 * columns. The fields table drives both directions by reflection. ReportSettings reads each named
 * property, scales numbers into sheet units and writes them. ReadSettings parses each cell back to
 * the property's type and divides the scale out. A few rows outside the table are handled by hand:
 * the fixed-hold flag, the market timing settings and the actuals. Every row is located through
 * the ER_SETTING_HEADER_RANGE name, and write grows that named range whenever it adds a missing
 * row, so later lookups see the new row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using JalveVel.Edge;
using SpreadsheetGear;

namespace JalveVel.Reports
{
    /// <summary>
    /// The "Simulation Settings" sheet: the setting names down the column of
    /// ER_SETTING_HEADER_RANGE and a configuration's values in a column to its right, under the
    /// names and in the units of the batch configuration workbook (percentages as fractions, the
    /// starting equity as InitialEquity). A simulation workbook has one value column; a batch
    /// configuration one a configuration. The rows ActualSymbolList, ActualFrom and ActualTo
    /// record what a run really used.
    /// </summary>
    public class TSSimulationSettingsWrapper
    {
        public const string WorksheetName = "Simulation Settings";
        /// <summary>
        /// Marks the column of setting names. Value columns start right after its last column, and
        /// a sheet without the name puts names in column 0 and values in column 1.
        /// </summary>
        private const string HeaderRangeName = "ER_SETTING_HEADER_RANGE";

        // Sheet name -> property, and the factor the sheet value is the property times.
        private static readonly (string Name, string Property, double Scale)[] fields =
        {
            ("Tag", "Tag", 1),
            ("UseSymbolList", "UseSymbolList", 1),
            ("SymbolListName", "SymbolListName", 1),
            ("UseSimulationDates", "UseSimulationDates", 1),
            ("SimulationStartDate", "SimulationStartDate", 1),
            ("SimulationEndDate", "SimulationEndDate", 1),
            ("UseScriptedEntryAndExitScript", "UseScriptedEntryAndExitScript", 1),
            ("ScriptedEntryExitScript", "ScriptedEntryExitScript", 1),
            ("EntryScript", "EntryScript", 1),
            ("Side", "Side", 1),
            ("EntryBar", "EntryBarAndPrice", 1),
            ("EntryCondRelativePrice", "EntryConditionRelativePrice", 1),
            ("EntryCondComponent", "ConditionComponent", 1),
            ("EntryCondPct", "ConditionPct", 0.01),
            ("ExitScript", "ExitScript", 1),
            ("HoldPeriod", "HoldPeriod", 1),
            ("ExitOnLastBar", "ExitOnLastBar", 1),
            ("ExitBar", "ExitBarAndPrice", 1),
            ("UsePriceStopLoss", "UsePriceStopLoss", 1),
            ("PriceStop", "PriceStop", 1),
            ("UsePercentageStopLoss", "UsePercentageStopLoss", 1),
            ("PercentageStop", "PercentageStop", 0.01),
            ("UseTrailingHighStopLoss", "UseTrailingHighStopLoss", 1),
            ("TrailingHighPercentageStop", "TrailingHighPercentage", 0.01),
            ("UseFirstUnprofitableOpenStop", "UseFirstUnprofitableOpenStop", 1),
            ("UseFirstUnprofitableCloseStop", "UseFirstUnprofitableCloseStop", 1),
            ("UseMaxHoldBarsStop", "UseMaxHoldBarsStop", 1),
            ("MaxHoldBarsStop", "MaxHoldBarsStop", 1),
            ("UseStopScript", "UseStopScript", 1),
            ("StopScript", "StopScript", 1),
            ("UseTargetScript", "UseTargetScript", 1),
            ("TargetScript", "TargetScript", 1),
            ("UseProfitPriceStop", "UseProfitPriceStop", 1),
            ("ProfitPriceStop", "ProfitPriceStop", 1),
            ("UseProfitPercentageStop", "UseProfitPercentageStop", 1),
            ("ProfitPercentageStop", "ProfitPercentageStop", 0.01),
            ("UseFirstProfitableOpenStop", "UseFirstProfitableOpenStop", 1),
            ("UseFirstProfitableCloseStop", "UseFirstProfitableCloseStop", 1),
            ("UseOnlyAvailableEquity", "UseOnlyAvailableEquity", 1),
            ("UseDollarsPerTrade", "UseDollarsPerTrade", 1),
            ("DollarsPerTrade", "DollarsPerTrade", 1),
            ("UseSharesPerTrade", "UseSharesPerTrade", 1),
            ("SharesPerTrade", "SharesPerTrade", 1),
            ("UsePctEquityPerTrade", "UsePctEquityPerTrade", 1),
            ("PctEquityPerTrade", "PctEquityPerTrade", 0.01),
            ("UseEventWeight", "UseEventWeight", 1),
            ("InitialEquity", "StartingEquity", 1),
            ("CommissionPerSide", "CommissionPerSide", 1),
            ("UseMaxOpenPositions", "UseMaxOpenPostions", 1),
            ("MaxOpenPositions", "MaxPositions", 1),
            ("AllowDuplicates", "AllowDuplicates", 1),
            ("ScaleInDuplicates", "ScaleInDuplicates", 1),
            ("ScaleInPercentage1", "ScaleInPercentage1", 0.01),
            ("ScaleInPercentage2", "ScaleInPercentage2", 0.01),
            ("ScaleInPercentage3", "ScaleInPercentage3", 0.01),
            ("ScaleInPercentage4", "ScaleInPercentage4", 0.01),
            ("ScaleInPercentage5", "ScaleInPercentage5", 0.01),
            ("RiskFreeRate", "RiskFreeRateOfReturn", 0.01),
            ("EntryRankSelector", "EntryRankSelector", 1),
            ("ExitRankSelector", "ExitRankSelector", 1),
            ("ComparisonSymbol", "ComparisonSymbol", 1),
            ("UseMarketTimingModel", "UseRiskOffRule", 1),
        };

        private readonly IWorksheet worksheet;

        public TSSimulationSettingsWrapper(IWorksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public IWorksheet Worksheet => worksheet;

        /// <summary>The Tag of the sheet's (first) configuration.</summary>
        public string Tag => valueCell("Tag", firstValueColumn())?.Text ?? string.Empty;

        /// <summary>Adds an empty Simulation Settings sheet to the workbook.</summary>
        public static TSSimulationSettingsWrapper Create(IWorkbook workbook)
        {
            IWorksheet sheet = workbook.Worksheets.Add();
            sheet.Name = WorksheetName;
            // Keeps row 0 for headings. While the header name is still undefined, write puts the
            // first setting in row 1 and starts the named range there.
            sheet.Cells[0, 0].Value = "Setting Name";
            sheet.Cells[0, 1].Value = "Value";
            sheet.Cells[0, 0, 0, 1].Font.Bold = true;
            return new TSSimulationSettingsWrapper(sheet);
        }

        /// <summary>Writes the settings into the sheet's first value column.</summary>
        public void ReportSettings(TradeSimulationSettings settings)
        {
            // On a sheet from Create there is no header name yet, so this is column 1, the Value
            // column.
            int col = firstValueColumn();
            foreach (var field in fields)
            {
                // Each Property entry has to name a public property of TradeSimulationSettings;
                // otherwise GetProperty returns null and this GetValue call throws.
                object value = typeof(TradeSimulationSettings).GetProperty(field.Property).GetValue(settings, null);
                // For example, a ConditionPct of 5 is stored as 0.05 because its scale is 0.01.
                write(field.Name, col, scaled(value, field.Scale));
            }
            // Not a field of its own: true only when ExitType is FixedHold.
            write("UseFixedHoldPeriod", col, settings.ExitType == TradeExitCondition.FixedHold);
            // A settings object without RiskOffSettings gets a default one, so the four market
            // timing rows are still written.
            var ro = settings.RiskOffSettings ?? new Stop.RiskOffSettings();
            write("MarketTimingScriptName", col, ro.ScriptName);
            write("MarketTimingSymbol", col, ro.TriggerSymbol);
            // One comma-separated cell. ReadSettings splits it on commas and trims the pieces.
            write("MarketTimingExcludedSymbols", col, string.Join(",", ro.ExcludedSymbols));
            write("MarketTimingReentryMode", col, ro.ReentryMode.ToString());
            // The entry and exit bars also under the names the probability reports read.
            worksheet.Names.Add("PARAM_ENTRYBAR", "=" + valueCell("EntryBar", col).GetAddress(true, true));
            // Both names get absolute references to this value column's cells on the EntryBar and
            // ExitBar rows.
            worksheet.Names.Add("PARAM_EXITBAR", "=" + valueCell("ExitBar", col).GetAddress(true, true));
            // Autofits every column from the names through this value column; row 0 only anchors
            // the EntireColumn range.
            worksheet.Cells[0, 0, 0, col].EntireColumn.AutoFit();
        }

        /// <summary>Whether the name (any case) is a setting row of the sheet.</summary>
        public static bool IsSettingName(string name)
        {
            // Covers the table and the five hand-written rows. ActualSymbolList, ActualFrom and
            // ActualTo are not counted as settings.
            return fields.Any(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase))
                || new[] { "UseFixedHoldPeriod", "MarketTimingScriptName", "MarketTimingSymbol", "MarketTimingExcludedSymbols", "MarketTimingReentryMode" }
                    .Contains(name, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Writes one setting, by its row name, into the sheet's first value column.</summary>
        public void WriteSetting(string name, object value)
        {
            // Goes through write, so a name the sheet lacks gets a new row rather than being
            // ignored.
            write(name, firstValueColumn(), value);
        }

        /// <summary>Records the symbol list and dates a run really used.</summary>
        public void ReportActuals(string symbolListName, DateTime? from, DateTime? to)
        {
            int col = firstValueColumn();
            // A null list name is written as an empty string, which GetActualSymbolListName then
            // returns.
            write("ActualSymbolList", col, symbolListName ?? string.Empty);
            // Dates are stored as workbook serial numbers, and a missing date writes null into the
            // cell.
            write("ActualFrom", col, from.HasValue ? (object)worksheet.Workbook.DateTimeToNumber(from.Value) : null);
            write("ActualTo", col, to.HasValue ? (object)worksheet.Workbook.DateTimeToNumber(to.Value) : null);
        }

        public string GetActualSymbolListName()
        {
            return valueCell("ActualSymbolList", firstValueColumn())?.Text ?? string.Empty;
        }

        /// <summary>
        /// dateValue accepts a serial number or a DateTime in the cell; text, blanks or a missing
        /// row give null.
        /// </summary>
        public DateTime? GetActualFrom() => dateValue("ActualFrom", firstValueColumn());

        public DateTime? GetActualTo() => dateValue("ActualTo", firstValueColumn());

        /// <summary>The settings of the sheet's first value column.</summary>
        public TradeSimulationSettings ReadSettings()
        {
            return ReadSettings(firstValueColumn());
        }

        /// <summary>The settings of the value column col; rows the sheet lacks keep their defaults.</summary>
        public TradeSimulationSettings ReadSettings(int col)
        {
            // Starts from a default-constructed object, so any row that is missing, blank or fails
            // to parse keeps its default.
            var settings = new TradeSimulationSettings();
            foreach (var field in fields)
            {
                IRange cell = valueCell(field.Name, col);
                // An empty string counts as absent, the same as a blank cell.
                if (cell == null || cell.Value == null || (cell.Value is string s && s.Length == 0))
                    continue;
                PropertyInfo p = typeof(TradeSimulationSettings).GetProperty(field.Property);
                // convert returns null when the text does not parse, and the property is then left
                // untouched.
                object value = convert(cell.Value, p.PropertyType, field.Scale);
                if (value != null)
                    p.SetValue(settings, value, null);
            }
            IRange fixedHold = valueCell("UseFixedHoldPeriod", col);
            // true gives BarsFromEntry and false gives Nothing; with no value the constructor's
            // ExitType stays.
            if (fixedHold?.Value != null)
                settings.ExitType = Convert.ToBoolean(fixedHold.Value, CultureInfo.InvariantCulture) ? TradeExitCondition.BarsFromEntry : TradeExitCondition.Nothing;
            // These use .Text, the displayed string, so a blank or missing row gives an empty
            // string.
            settings.RiskOffSettings.ScriptName = valueCell("MarketTimingScriptName", col)?.Text ?? string.Empty;
            settings.RiskOffSettings.TriggerSymbol = valueCell("MarketTimingSymbol", col)?.Text ?? string.Empty;
            // Blank pieces are dropped after trimming; for example " a, ,b" gives the list a, b.
            settings.RiskOffSettings.ExcludedSymbols = (valueCell("MarketTimingExcludedSymbols", col)?.Text ?? string.Empty)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
            // This TryParse matches case exactly. Unknown or blank text keeps the current mode.
            if (Enum.TryParse(valueCell("MarketTimingReentryMode", col)?.Text, out RiskOffReentryMode mode))
                settings.RiskOffSettings.ReentryMode = mode;
            // Enabled has no row of its own and always follows UseRiskOffRule, which is the
            // UseMarketTimingModel row.
            settings.RiskOffSettings.Enabled = settings.UseRiskOffRule;
            return settings;
        }

        private object scaled(object value, double scale)
        {
            switch (value)
            {
                case null:
                    return null;
                case bool b:
                    return b;
                case DateTime d:
                    // Dates outside the 1900–9999 window, such as default(DateTime), are written
                    // as null, and ReadSettings then keeps that property's default.
                    return d > new DateTime(1900, 1, 1) && d < new DateTime(9999, 12, 31) ? (object)worksheet.Workbook.DateTimeToNumber(d) : null;
                case Enum e:
                    return e.ToString();
                case int i:
                    // An int comes out as a double. convert rounds it back when the property is an
                    // int.
                    return i * scale;
                case double x:
                    return x * scale;
                default:
                    // Types with no case above are written as their ToString text.
                    return value.ToString();
            }
        }

        private object convert(object value, Type type, double scale)
        {
            try
            {
                if (type == typeof(string))
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
                if (type == typeof(bool))
                    return value is string s ? bool.Parse(s) : Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                if (type == typeof(DateTime))
                    return value is double d ? worksheet.Workbook.NumberToDateTime(d) : Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                if (type.IsEnum)
                    return Enum.Parse(type, Convert.ToString(value, CultureInfo.InvariantCulture), true);
                // Rounded so that a percentage read back from its fraction is the one written.
                double number = Math.Round(Convert.ToDouble(value, CultureInfo.InvariantCulture) / scale, 10);
                // Math.Round rounds halves to even, so a sheet value of 2.5 with scale 1 becomes
                // 2, and 3.5 becomes 4.
                if (type == typeof(int))
                    return (int)Math.Round(number);
                return number;
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is ArgumentException)
            {
                // Only parse and cast failures land here. The null tells ReadSettings to keep that
                // row's default.
                Serilog.Log.Warning("Simulation Settings: {Value} is not a valid {Type}", value, type.Name);
                return null;
            }
        }

        private DateTime? dateValue(string name, int col)
        {
            object value = valueCell(name, col)?.Value;
            if (value is double d)
                return worksheet.Workbook.NumberToDateTime(d);
            if (value is DateTime dt)
                return dt;
            return null;
        }

        private IRange headerRange()
        {
            // The ?. gives null when the sheet has no header name.
            return worksheet.Names[HeaderRangeName]?.RefersToRange;
        }

        private int firstValueColumn()
        {
            IRange header = headerRange();
            // SpreadsheetGear columns are zero-based. For example, a header range C2:C70 has
            // Column 2 and ColumnCount 1, so values start at column 3, which is D.
            return header == null ? 1 : header.Column + header.ColumnCount;
        }

        // The row of the setting, or null when the sheet has none.
        private IRange nameCell(string name)
        {
            IRange header = headerRange();
            if (header == null)
                return null;
            // Searches only within the header range, matching the whole cell text and ignoring
            // case.
            return header.Find(name, null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByColumns, SearchDirection.Next, false);
        }

        private IRange valueCell(string name, int col)
        {
            IRange cell = nameCell(name);
            // The row comes from the name cell and the column from the caller, so the value cell
            // lies outside the header range.
            return cell == null ? null : worksheet.Cells[cell.Row, col];
        }

        // Writes the value on the setting's row, adding the row below the others when missing.
        private void write(string name, int col, object value)
        {
            IRange cell = nameCell(name);
            if (cell == null)
            {
                IRange header = headerRange();
                // The new row goes directly below the range. For example, A2:A10 (Row 1, RowCount
                // 9) puts the name in zero-based row 10, cell A11.
                int row = header == null ? 1 : header.Row + header.RowCount;
                int nameCol = header == null ? 0 : header.Column;
                worksheet.Cells[row, nameCol].Value = name;
                int firstRow = header == null ? row : header.Row;
                // Adding the name again redefines it to cover the new row, here A2:A11 in that
                // example, so nameCell and firstValueColumn see the grown range. The last argument
                // asks for an external address.
                worksheet.Names.Add(HeaderRangeName, "=" + worksheet.Cells[firstRow, nameCol, row, nameCol].GetAddress(true, true, ReferenceStyle.A1, true));
                cell = worksheet.Cells[row, nameCol];
            }
            // Only the value cell is written for an existing row; the name column changes only
            // when a row is added.
            worksheet.Cells[cell.Row, col].Value = value;
        }
    }
}
