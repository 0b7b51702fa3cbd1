/*
 * Builds a snapshot file by reading each symbol of a definition from its price data provider and
 * writing the bars as text in the layout that SnapshotInfoProxy reads back. The single instance is
 * created lazily on first use and keeps no state between calls. Writing goes to a temporary file
 * that replaces the target only after every symbol is written, so a failure part way through
 * leaves any earlier snapshot in place.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using Serilog;

namespace JalveVel.Core
{
    /// <summary>
    /// Writes snapshots: the prices of a set of symbols read once from a provider and kept in a
    /// file (see SnapshotInfoProxy), so that reports can run over them without the provider.
    /// </summary>
    public sealed partial class SnapshotCreationManager
    {
        /// <summary>
        /// Lazy with its default mode builds the instance once, even when several threads ask for
        /// it first at the same time.
        /// </summary>
        static readonly Lazy<SnapshotCreationManager> instance = new Lazy<SnapshotCreationManager>(() => new SnapshotCreationManager());

        SnapshotCreationManager()
        {
        }

        public static SnapshotCreationManager Instance => instance.Value;

        /// <summary>
        /// Writes the snapshot to <paramref name="filename"/> and returns it. Symbols the provider
        /// has no bars for are kept in the list, without bars.
        /// </summary>
        public string CreateSnapshot(SnapshotDefinition definition, string filename, Action<int, string> progress)
        {
            // A missing provider throws before any file or folder is touched.
            PriceDataProvider provider = definition.GetDataProvider();
            if (provider == null)
                throw new InvalidOperationException("No data provider for the snapshot.");
            provider.Initialize();

            // GetFullPath gives a bare file name a folder; GetDirectoryName of a bare name is
            // empty, which CreateDirectory would reject.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filename)));
            string temp = filename + ".tmp";
            // Blank symbols are dropped before counting, so the progress percentage counts only
            // symbols that are written.
            var symbols = definition.SymbolInfos.Where(s => !string.IsNullOrWhiteSpace(s.Symbol)).ToList();
            using (StreamWriter writer = new StreamWriter(temp, false, Encoding.UTF8))
            {
                writer.WriteLine("#Snapshot");
                writer.WriteLine("#Provider=" + provider.GlobalName);
                // The round-trip "o" format keeps the local creation time and its offset exactly.
                writer.WriteLine("#Created=" + DateTime.Now.ToString("o", CultureInfo.InvariantCulture));
                for (int i = 0; i < symbols.Count; i++)
                {
                    SymbolInfo info = symbols[i];
                    // Integer division: with 8 symbols, i = 3 reports 300 / 8 = 37, and 100 is
                    // reported only after the file is in place.
                    progress?.Invoke(100 * i / symbols.Count, info.Symbol);

                    PriceDataCollection prices;
                    // A provider failure for one symbol is logged and gives an empty series, so
                    // the symbol stays in the file with no bar lines.
                    try
                    {
                        prices = provider.GetPrices(info.Symbol, definition.EffectiveFrom, definition.EffectiveTo);
                    }
                    catch (Exception ex)
                    {
                        Log.Warning(ex, "Snapshot: could not read {Symbol}", info.Symbol);
                        prices = new PriceDataCollection();
                    }

                    // The name comes from the definition, then from the provider, else empty;
                    // commas become spaces so the only comma follows the symbol.
                    writer.WriteLine("#Symbol=" + info.Symbol + "," + (info.Name ?? prices.Name ?? string.Empty).Replace(',', ' '));
                    foreach (PriceData p in prices)
                    {
                        // Only the date is written, so any time of day is dropped; "R" writes each
                        // double so it parses back to the same value.
                        writer.WriteLine(string.Join(",", info.Symbol, p.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                            p.Open.ToString("R", CultureInfo.InvariantCulture), p.High.ToString("R", CultureInfo.InvariantCulture),
                            p.Low.ToString("R", CultureInfo.InvariantCulture), p.Close.ToString("R", CultureInfo.InvariantCulture),
                            p.Volume.ToString("R", CultureInfo.InvariantCulture)));
                    }
                }
            }
            // File.Move throws when the destination exists, so an older snapshot is deleted first
            // and replaced by the finished temporary file.
            if (File.Exists(filename))
                File.Delete(filename);
            File.Move(temp, filename);
            progress?.Invoke(100, "Snapshot created");
            return filename;
        }
    }
}
