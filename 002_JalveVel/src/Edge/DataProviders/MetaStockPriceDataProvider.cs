/*
 * Turns a MetaStock folder into price bars. readMaster parses the MASTER index into entries.
 * ReadPrices finds the requested symbol there, opens the F<number>.DAT file that entry names and
 * converts each fixed-length record of MBF floats into a PriceData bar. GetAllSymbols lists every
 * MASTER entry. Nothing is cached, so each call reads MASTER from disk again, and RootFolder must
 * be set before any read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Serilog;

namespace JalveVel.Edge.DataProviders
{
    /// <summary>
    /// Reads a MetaStock data folder: the MASTER index (53-byte records naming each symbol and its
    /// F#.DAT file) and the F#.DAT files of bars, whose numbers are Microsoft Binary Format
    /// floats and whose dates are written YYYMMDD (years from 1900).
    /// </summary>
    public class MetaStockPriceDataProvider : PriceDataProvider
    {
        /// <summary>
        /// Every MASTER record, the leading header record included, is this many bytes long;
        /// readMaster steps through the file by it.
        /// </summary>
        const int MasterRecordLength = 53;

        public MetaStockPriceDataProvider()
        {
            Name = "MetaStock";
            Description = "Gets data from a MetaStock folder";
        }

        public string RootFolder { get; set; }

        public override string NotSelectableMessage => string.Format("The MetaStock folder of {0} ({1}) holds no MASTER file.", Name, RootFolder);

        public override bool IsSelectable()
        {
            // Only MASTER is checked here; a missing F#.DAT file shows up later, when ReadPrices
            // returns an empty collection for that symbol.
            return !string.IsNullOrEmpty(RootFolder) && File.Exists(Path.Combine(RootFolder, "MASTER"));
        }

        class MasterEntry
        {
            public int FileNumber;
            public int FieldCount;
            public string Name;
            public string Symbol;
        }

        /// <summary>
        /// Returns an empty list, never null, when RootFolder is unset or MASTER is missing, so
        /// callers can always enumerate the result.
        /// </summary>
        List<MasterEntry> readMaster()
        {
            List<MasterEntry> entries = new List<MasterEntry>();
            string master = string.IsNullOrEmpty(RootFolder) ? null : Path.Combine(RootFolder, "MASTER");
            if (master == null || !File.Exists(master))
                return entries;

            byte[] bytes = File.ReadAllBytes(master);
            // Starting at one record length skips the first record, which names no symbol, and a
            // tail shorter than 53 bytes is dropped: a 540-byte file gives nine entries, at
            // offsets 53 through 477, and its last 10 bytes are ignored.
            for (int offset = MasterRecordLength; offset + MasterRecordLength <= bytes.Length; offset += MasterRecordLength)
            {
                // The file number and field count are single bytes, so each lies between 0 and
                // 255; the name and symbol are fixed ASCII spans with NUL and space padding
                // trimmed.
                entries.Add(new MasterEntry
                {
                    FileNumber = bytes[offset],
                    FieldCount = bytes[offset + 4],
                    Name = Encoding.ASCII.GetString(bytes, offset + 7, 16).Trim('\0', ' '),
                    Symbol = Encoding.ASCII.GetString(bytes, offset + 36, 14).Trim('\0', ' ')
                });
            }
            return entries;
        }

        /// <summary>
        /// A Microsoft Binary Format single as an IEEE double.
        /// </summary>
        public static double FromMbf(byte[] bytes, int offset)
        {
            // An MBF exponent byte of zero means the value zero, whatever the other bytes hold.
            int exponent = bytes[offset + 3];
            if (exponent == 0)
                return 0;
            int sign = bytes[offset + 2] & 0x80;
            // MBF keeps the exponent in the top byte and the sign in bit 7 of the third byte;
            // moving both to their IEEE places and lowering the exponent by 2 gives the same
            // single. Example: bytes 00 00 00 81 have exponent 129, which becomes IEEE exponent
            // 127, giving bits 0x3F800000, which is 1.0.
            int ieee = (sign << 24) | ((exponent - 2) << 23) | ((bytes[offset + 2] & 0x7F) << 16) | (bytes[offset + 1] << 8) | bytes[offset];
            return BitConverter.ToSingle(BitConverter.GetBytes(ieee), 0);
        }

        protected override PriceDataCollection ReadPrices(string symbol, DateTime from, DateTime to)
        {
            PriceDataCollection result = new PriceDataCollection();
            // The match ignores case, compares against the trimmed request and takes the first
            // MASTER entry that fits; an unknown or null symbol yields an empty collection.
            MasterEntry entry = readMaster().FirstOrDefault(e => string.Equals(e.Symbol, symbol?.Trim(), StringComparison.OrdinalIgnoreCase));
            if (entry == null)
                return result;

            // The data file is named from the entry's number, so entry 7 reads F7.DAT in
            // RootFolder.
            string dat = Path.Combine(RootFolder, "F" + entry.FileNumber + ".DAT");
            if (!File.Exists(dat))
                return result;

            byte[] bytes = File.ReadAllBytes(dat);
            int fields = entry.FieldCount;
            // Each field is a 4-byte MBF single, so a 7-field entry has 28-byte records, and the
            // loop starts past the first 28 bytes.
            int recordLength = fields * 4;
            // The first record is the file's header.
            for (int offset = recordLength; offset + recordLength <= bytes.Length; offset += recordLength)
            {
                double[] v = new double[fields];
                for (int f = 0; f < fields; f++)
                    v[f] = FromMbf(bytes, offset + f * 4);

                // Rounding turns the float date into the whole number YYYMMDD.
                int yyymmdd = (int)Math.Round(v[0]);
                DateTime date;
                try
                {
                    // Dividing by 10000 gives the years since 1900, dividing by 100 and taking the
                    // remainder mod 100 gives the month, and the remainder mod 100 gives the day.
                    date = new DateTime(1900 + yyymmdd / 10000, yyymmdd / 100 % 100, yyymmdd % 100);
                }
                catch (ArgumentOutOfRangeException)
                {
                    // A month or day outside the calendar makes DateTime throw; that record is
                    // logged and dropped, and reading goes on with the next one.
                    Log.Warning("Skipped a bar of {Symbol} with the date {Date} in {Filename}", symbol, yyymmdd, dat);
                    continue;
                }

                // 5 fields: date, high, low, close, volume; 6 and more add the open after the date
                // (and the open interest after the volume).
                PriceData bar = new PriceData { Date = date };
                // Which field holds which price depends only on the field count; fields past the
                // seventh are converted but not used.
                if (fields >= 6)
                {
                    bar.Open = v[1]; bar.High = v[2]; bar.Low = v[3]; bar.Close = v[4]; bar.Volume = v[5];
                    if (fields >= 7) bar.OpenInterest = v[6];
                }
                else if (fields == 5)
                {
                    // With no stored open, the close stands in for it, so these bars have no body
                    // between open and close.
                    bar.High = v[1]; bar.Low = v[2]; bar.Close = v[3]; bar.Volume = v[4]; bar.Open = bar.Close;
                }
                else
                {
                    // Fewer than five fields cannot hold a full bar, so such a record is skipped.
                    continue;
                }
                result.Add(bar);
            }
            // The collection takes the MASTER name rather than the symbol; it is set only once an
            // entry and its file were found.
            result.Name = entry.Name;
            return result;
        }

        public override List<SymbolInfo> GetAllSymbols()
        {
            // Each entry becomes a SymbolInfo with Use at its default of true; a symbol listed
            // twice in MASTER appears twice here.
            return readMaster().Select(e => new SymbolInfo(e.Symbol, e.Name)).ToList();
        }
    }
}
