/*
 * Supplies price bars from a folder of delimited text files, one file per symbol, to the program's
 * price data provider framework. findFile maps a symbol to a file, and ReadFile turns each line
 * into a bar through parseLine, using the column layout set by Field1 to Field10. The bars are
 * then reduced to one per date and sorted. Missing open, high or low values are filled from the
 * close, so a file of dates and closes still gives full bars. SkippedLines is shared state that
 * every ReadFile call resets, including the call inside GetLastDate.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Serilog;

namespace JalveVel.Edge.DataProviders
{
    /// <summary>
    /// Reads the user's price files: one comma-separated text file a symbol (AAPL.csv, AAPL.txt
    /// ...) in a single folder, a bar a line, the columns laid out by Field1 to Field10. Lines
    /// that cannot be read are skipped and logged.
    /// </summary>
    public class ASCIIFilesPriceDataProvider : PriceDataProvider
    {
        /// <summary>
        /// What a column of the price files holds.
        /// </summary>
        public enum FieldName
        {
            /// <summary>
            /// A column set to None is skipped and may be missing from a line.
            /// </summary>
            None,
            /// <summary>
            /// A date column whose value may also carry a time of day.
            /// </summary>
            DateTimeYYYYMMDD,
            DateTimeMMDDYYYY,
            /// <summary>
            /// A separate time column, added to the date of the bar.
            /// </summary>
            DateTimeHHMMSS,
            OPEN,
            HIGH,
            LOW,
            CLOSE,
            Volume,
            OpenInterest,
            TypicalPrice
        }

        /// <summary>
        /// The order matters: findFile returns the first match, so AAPL.csv is chosen over
        /// AAPL.txt.
        /// </summary>
        static readonly string[] extensions = { ".csv", ".txt", ".prn", ".asc" };
        /// <summary>
        /// Any of the three characters splits a line, so a file may mix commas, semicolons and
        /// tabs.
        /// </summary>
        static readonly char[] separators = { ',', ';', '\t' };

        public ASCIIFilesPriceDataProvider()
        {
            Name = "ASCII Files";
            Description = "Comma-separated price files in one folder";
        }

        public string RootFolder { get; set; }
        /// <summary>
        /// True by default, so the first line is dropped even when it holds a bar.
        /// </summary>
        public bool FirstRowIsHeader { get; set; } = true;

        /// <summary>
        /// The default layout reads date, open, high, low, close and volume from the first six
        /// columns.
        /// </summary>
        public FieldName Field1 { get; set; } = FieldName.DateTimeYYYYMMDD;
        public FieldName Field2 { get; set; } = FieldName.OPEN;
        public FieldName Field3 { get; set; } = FieldName.HIGH;
        public FieldName Field4 { get; set; } = FieldName.LOW;
        public FieldName Field5 { get; set; } = FieldName.CLOSE;
        public FieldName Field6 { get; set; } = FieldName.Volume;
        /// <summary>
        /// Columns seven to ten default to None, the enum's zero value, and are ignored unless set.
        /// </summary>
        public FieldName Field7 { get; set; }
        public FieldName Field8 { get; set; }
        public FieldName Field9 { get; set; }
        public FieldName Field10 { get; set; }

        /// <summary>
        /// The lines of the last file read that were skipped, as "file(line): text".
        /// </summary>
        public List<string> SkippedLines { get; } = new List<string>();

        /// <summary>
        /// A new array is built on each read; ReadFile takes it once, so a layout change during a
        /// read does not apply to that file.
        /// </summary>
        FieldName[] fields => new[] { Field1, Field2, Field3, Field4, Field5, Field6, Field7, Field8, Field9, Field10 };

        /// <summary>
        /// Shown when IsSelectable is false, which happens when the folder is unset or missing.
        /// </summary>
        public override string NotSelectableMessage => string.Format("The price files folder of {0} ({1}) does not exist.", Name, RootFolder);

        public override bool IsSelectable()
        {
            return !string.IsNullOrEmpty(RootFolder) && Directory.Exists(RootFolder);
        }

        string findFile(string symbol)
        {
            // A missing folder or blank symbol gives null, which ReadPrices turns into an empty
            // collection.
            if (string.IsNullOrEmpty(RootFolder) || !Directory.Exists(RootFolder) || string.IsNullOrWhiteSpace(symbol))
                return null;
            foreach (string extension in extensions)
            {
                string filename = Path.Combine(RootFolder, symbol.Trim() + extension);
                if (File.Exists(filename))
                    return filename;
            }
            // Case-sensitive file systems: compare the names without regard to case.
            return Directory.EnumerateFiles(RootFolder)
                .FirstOrDefault(f => extensions.Contains(Path.GetExtension(f).ToLowerInvariant())
                                     && string.Equals(Path.GetFileNameWithoutExtension(f), symbol.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The file is looked up anew on every call, so a price file added to the folder is found
        /// without a restart.
        /// </summary>
        protected override PriceDataCollection ReadPrices(string symbol, DateTime from, DateTime to)
        {
            string filename = findFile(symbol);
            return filename == null ? new PriceDataCollection() : ReadFile(filename);
        }

        /// <summary>
        /// The bars of one price file, oldest first.
        /// </summary>
        public PriceDataCollection ReadFile(string filename)
        {
            PriceDataCollection result = new PriceDataCollection();
            // Cleared at the start of each file, so the list holds only the lines skipped in the
            // most recent read.
            lock (SkippedLines)
                SkippedLines.Clear();
            FieldName[] layout = fields;
            int lineNumber = 0;
            foreach (string line in File.ReadLines(filename))
            {
                lineNumber++;
                // The header is recognised only by position; a blank first line is still the one
                // skipped.
                if (lineNumber == 1 && FirstRowIsHeader)
                    continue;
                if (string.IsNullOrWhiteSpace(line))
                    continue;

                // A null bar means the line could not be read; the line is logged and listed, and
                // reading carries on.
                PriceData bar = parseLine(line, layout);
                if (bar == null)
                {
                    Log.Warning("Skipped line {Line} of {Filename}: {Text}", lineNumber, filename, line);
                    lock (SkippedLines)
                        SkippedLines.Add(string.Format("{0}({1}): {2}", Path.GetFileName(filename), lineNumber, line));
                    continue;
                }
                result.Add(bar);
            }

            // Files may run newest first; bars of the same date keep the last line read.
            PriceDataCollection sorted = new PriceDataCollection(result.GroupBy(p => p.Date).Select(g => g.Last()).OrderBy(p => p.Date));
            return sorted;
        }

        static PriceData parseLine(string line, FieldName[] layout)
        {
            // The line is split on every separator, including ones inside quotes; quotes are
            // stripped from each field afterwards.
            string[] parts = line.Split(separators);
            DateTime? date = null;
            TimeSpan time = TimeSpan.Zero;
            // NaN marks a price not read yet; volume and open interest default to zero.
            double open = double.NaN, high = double.NaN, low = double.NaN, close = double.NaN, typical = double.NaN;
            double volume = 0, openInterest = 0;

            for (int i = 0; i < layout.Length; i++)
            {
                if (layout[i] == FieldName.None)
                    continue;
                // A column the layout needs but the line lacks rejects the line; columns beyond
                // the layout are ignored.
                if (i >= parts.Length)
                    return null;
                string text = parts[i].Trim().Trim('"');
                switch (layout[i])
                {
                    case FieldName.DateTimeYYYYMMDD:
                        // Accepts compact and separated forms such as "20240105" or "2024-01-05",
                        // including forms with a time.
                        date = parseDate(text, new[] { "yyyyMMdd", "yyyy-MM-dd", "yyyy/MM/dd", "yyyy.MM.dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss" });
                        if (date == null) return null;
                        break;
                    case FieldName.DateTimeMMDDYYYY:
                        date = parseDate(text, new[] { "MMddyyyy", "MM/dd/yyyy", "M/d/yyyy", "MM-dd-yyyy", "M-d-yyyy", "MM/dd/yyyy HH:mm:ss", "M/d/yyyy H:mm:ss" });
                        if (date == null) return null;
                        break;
                    case FieldName.DateTimeHHMMSS:
                        // Only the time of day is used from the parsed value.
                        DateTime? t = parseDate(text, new[] { "HHmmss", "HH:mm:ss", "H:mm:ss", "HH:mm", "H:mm", "HHmm" });
                        if (t == null) return null;
                        time = t.Value.TimeOfDay;
                        break;
                    default:
                        // Parsed with invariant culture and NumberStyles.Float: a dot decimal, a
                        // sign and an exponent are allowed, thousands separators are not.
                        if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                            return null;
                        // The date and time cases were handled above, so only numeric fields reach
                        // this switch.
                        switch (layout[i])
                        {
                            case FieldName.OPEN: open = value; break;
                            case FieldName.HIGH: high = value; break;
                            case FieldName.LOW: low = value; break;
                            case FieldName.CLOSE: close = value; break;
                            case FieldName.Volume: volume = value; break;
                            case FieldName.OpenInterest: openInterest = value; break;
                            case FieldName.TypicalPrice: typical = value; break;
                        }
                        break;
                }
            }

            // A line with no date column configured, or none parsed, is rejected.
            if (date == null)
                return null;
            // A file of one price (a typical price, or only closes) gives bars of that price.
            if (double.IsNaN(close)) close = typical;
            // With neither close nor typical price the line is rejected; open, high and low alone
            // cannot make a bar.
            if (double.IsNaN(close)) return null;
            // With only a close of 10.5, open, high and low all become 10.5; with open 10 and
            // close 12, high becomes 12 and low 10.
            if (double.IsNaN(open)) open = close;
            if (double.IsNaN(high)) high = Math.Max(open, close);
            if (double.IsNaN(low)) low = Math.Min(open, close);

            return new PriceData
            {
                Date = date.Value.Date + time,
                Open = open,
                High = high,
                Low = low,
                Close = close,
                Volume = volume,
                OpenInterest = openInterest
            };
        }

        static DateTime? parseDate(string text, string[] formats)
        {
            // Exact parsing with invariant culture; a time-only format gives the current date,
            // which callers ignore.
            if (DateTime.TryParseExact(text, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d))
                return d;
            return null;
        }

        public override List<SymbolInfo> GetAllSymbols()
        {
            if (string.IsNullOrEmpty(RootFolder) || !Directory.Exists(RootFolder))
                return new List<SymbolInfo>();
            // Files differing only in case or extension, such as AAPL.csv and aapl.txt, give one
            // symbol; the list is sorted without regard to case.
            return Directory.EnumerateFiles(RootFolder)
                .Where(f => extensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .Select(f => Path.GetFileNameWithoutExtension(f))
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .OrderBy(s => s, StringComparer.OrdinalIgnoreCase)
                .Select(s => new SymbolInfo(s, null))
                .ToList();
        }

        /// <summary>
        /// The last date of the most recently written price file.
        /// </summary>
        public override DateTime? GetLastDate()
        {
            if (string.IsNullOrEmpty(RootFolder) || !Directory.Exists(RootFolder))
                return null;
            // The most recently written file is taken as the newest data, whatever its dates.
            string newest = Directory.EnumerateFiles(RootFolder)
                .Where(f => extensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderByDescending(File.GetLastWriteTimeUtc)
                .FirstOrDefault();
            if (newest == null)
                return null;
            // ReadFile also resets SkippedLines, so calling GetLastDate replaces the skipped lines
            // of the last read.
            PriceDataCollection prices = ReadFile(newest);
            // Bars are sorted by ReadFile, so the last one holds the latest date; an empty file
            // gives null.
            return prices.Count > 0 ? prices[prices.Count - 1].Date : null;
        }
    }
}
