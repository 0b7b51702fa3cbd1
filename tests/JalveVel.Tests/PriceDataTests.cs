/*
 * Checks the price-data side against CSV files written into a temporary folder per test: how the
 * ASCII-files provider reads, orders and cuts bars, how data cycles parse and gather daily bars,
 * how symbol lists are saved, read back, shown in the symbol-list panel and deleted, how FML
 * aligns another symbol's data, and how the Yahoo! online provider keeps to its own folders of the
 * server. The constructor redirects the roots into the folder; Dispose puts the roots, licence,
 * server address and symbol-list folders back and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using Xunit;

namespace JalveVel.Tests
{
    public class PriceDataTests : IDisposable
    {
        /// <summary>
        /// Per test instance; it holds the price files and, in the Yahoo! tests, acts as the data
        /// server.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "PriceDataTests_" + Guid.NewGuid().ToString("N"));

        public PriceDataTests()
        {
            Directory.CreateDirectory(folder);
            // The symbol-list panel saves the chosen list in the settings: in this test's folder, not the user's.
            JalveVel.Core.PathResolver.UseRoots(Path.Combine(folder, "Local"), Path.Combine(folder, "Documents"));
        }

        public void Dispose()
        {
            JalveVel.Core.PathResolver.UseRoots(null, null);
            JalveVel.Licensing.Licenser.License = null;
            JalveVel.Core.DataUpdateStatusManager.baseAddress = null;
            (SymbolListManager.Instance.SymbolListsDir, SymbolListManager.Instance.SystemSymbolListsDir) = (null, null);
            // An IOException on delete is ignored, so cleanup alone never fails a test.
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        // Ten weekdays from Monday 2024-01-01, close = 10 + day index.
        ASCIIFilesPriceDataProvider writePriceFiles(params string[] symbols)
        {
            // Open is 10 + i, high 12 + i, low 9 + i, close 10.5 + i and volume 100 × (i + 1),
            // where i counts calendar days from 1 January, weekends included; Monday 8 January has
            // i = 7 and close 17.5.
            foreach (string symbol in symbols)
            {
                var lines = new List<string> { "Date,Open,High,Low,Close,Volume" };
                DateTime d = new DateTime(2024, 1, 1);
                // Fourteen calendar days leave ten weekdays, 1–5 and 8–12 January; MSFT also lacks
                // 3 January, so it has nine bars.
                for (int i = 0; i < 14; i++, d = d.AddDays(1))
                    if (d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday && !(symbol == "MSFT" && d.Day == 3))
                        lines.Add($"{d:yyyy-MM-dd},{10 + i},{12 + i},{9 + i},{10.5 + i},{100 * (i + 1)}");
                File.WriteAllLines(Path.Combine(folder, symbol + ".csv"), lines);
            }
            // The provider reads each symbol's file from this folder.
            return new ASCIIFilesPriceDataProvider { Name = "Test Files", RootFolder = folder };
        }

        [Fact]
        public void CsvBarsAreReadInDateOrderSkippingBadLines()
        {
            var provider = writePriceFiles("AAPL");
            // Appended after the ordered lines: an unparsable line and a bar older than all the
            // others.
            File.AppendAllLines(Path.Combine(folder, "AAPL.csv"), new[] { "2024-01-15,abc,1,1,1,1", "2023-12-29,9,9,9,9,9" });

            // The lower-case symbol still finds AAPL.csv.
            BarSeries bars = provider.DataManager.GetBarSeries("aapl");

            // Ten written bars plus 29 December; the abc line is dropped and counted once in
            // SkippedLines.
            Assert.Equal(11, bars.Count);
            Assert.Equal(new DateTime(2023, 12, 29), bars.Date[0]);
            // After sorting, index 1 is 1 January, whose close is 10.5.
            Assert.Equal(10.5, bars.Close[1]);
            Assert.Single(provider.SkippedLines);
            // A symbol without a file gives null, not an empty series.
            Assert.Null(provider.DataManager.GetBarSeries("NONE"));
        }

        [Fact]
        public void DateRangeLimitAndReplayCutTheBars()
        {
            var dm = writePriceFiles("AAPL").DataManager;
            dm.StartTime = new DateTime(2024, 1, 2);
            dm.EndTime = new DateTime(2024, 1, 11);
            // 2 to 11 January holds the weekdays 2–5 and 8–11: eight bars.
            Assert.Equal(8, dm.GetBarSeries("AAPL").Count);

            dm.Limit = 3;
            // Limit 3 keeps the last three bars of the range, 9–11 January, so the first is 9
            // January.
            Assert.Equal(new DateTime(2024, 1, 9), dm.GetBarSeries("AAPL").Date[0]);

            dm.UseReplayMode = true;
            dm.ReplayModeDate = new DateTime(2024, 1, 5);
            // Replay mode ends the series at the replay date.
            Assert.Equal(new DateTime(2024, 1, 5), dm.GetBarSeries("AAPL").Date.Last());
        }

        [Fact]
        public void WeeklyCycleGathersDailyBars()
        {
            BarSeries daily = writePriceFiles("AAPL").DataManager.GetBarSeries("AAPL");

            // WEEK1 gathers each week's daily bars into one.
            BarSeries weekly = DataCycle.Parse("WEEK1").Convert(daily);

            Assert.Equal(2, weekly.Count);
            // The first week, 1–5 January with i = 0..4, is dated by its last day: open 10 from
            // Monday, high 12 + 4 = 16, low 9, close 10.5 + 4 = 14.5 from Friday, volume 100 + 200
            // + 300 + 400 + 500 = 1500.
            Assert.Equal(new DateTime(2024, 1, 5), weekly.Date[0]);
            Assert.Equal(10, weekly.Open[0]);
            Assert.Equal(16, weekly.High[0]);
            Assert.Equal(9, weekly.Low[0]);
            Assert.Equal(14.5, weekly.Close[0]);
            Assert.Equal(1500, weekly.Volume[0]);
            // All bars fall in January, so MONTH1 gives a single bar.
            Assert.Single(DataCycle.Parse("MONTH1").Convert(daily).Date);
        }

        [Theory]
        [InlineData("W", DataCycleBase.Weekly, 1, "WEEK1")]
        [InlineData("day1", DataCycleBase.Daily, 1, "DAY1")]
        [InlineData("MINUTE5", DataCycleBase.Minute, 5, "MINUTE5")]
        [InlineData("TICK", DataCycleBase.Tick, 1, "TICK")]
        public void DataCycleTextRoundTrips(string text, DataCycleBase cycleBase, int repeat, string written)
        {
            // Parse accepts W, lower case and a missing repeat, which becomes 1; ToString writes
            // the full name in capitals, TICK with no repeat.
            DataCycle cycle = DataCycle.Parse(text);
            Assert.Equal(cycleBase, cycle.CycleBase);
            Assert.Equal(repeat, cycle.Repeat);
            Assert.Equal(written, cycle.ToString());
        }

        [Fact]
        public void SymbolListIsSavedAndReadBack()
        {
            SymbolListManager.Instance.SymbolListsDir = Path.Combine(folder, "Lists");
            SymbolList list = SymbolListManager.MakeNewJalveVelUserSymbolList("Tech",
                new List<SymbolInfo> { new SymbolInfo("AAPL", "Apple"), new SymbolInfo("MSFT", null), new SymbolInfo("aapl", "dup") });
            // MSFT stays in the list but leaves the run list.
            list.SymbolInfoLookup["MSFT"].Use = false;
            list.Metadata.PriceDataProviderGlobalName = "PELRATRA";
            list.Save();

            // The composite key is matched ignoring case, and the node's list is a separate object
            // from the one saved.
            SymbolList read = SymbolListManager.Instance.SymbolListViewModel.FindNodeByCompositeKey("MY LISTS/tech").SymbolList;

            Assert.NotSame(list, read);
            Assert.Equal(new[] { "AAPL", "MSFT" }, read.GetSymbols().Select(s => s.Symbol));
            Assert.Equal("Apple", read.GetSymbols()[0].Name);
            // The run list holds only the symbols in use.
            Assert.Equal(new[] { "AAPL" }, read.GetRuntimeSymbols().RunList);
            Assert.Equal("PELRATRA", read.Metadata.PriceDataProviderGlobalName);

            read.Delete();
            // Deleting removes the node, so the key finds nothing.
            Assert.Null(SymbolListManager.Instance.SymbolListViewModel.FindNodeByCompositeKey(list.CompositeKey));
        }

        // The symbol-list panel offers the user's lists by category and shows the ticked symbols of the one chosen.
        [Fact]
        public void SymbolListPanelShowsTheUsersLists()
        {
            string lists = Path.Combine(folder, "Lists");
            Directory.CreateDirectory(Path.Combine(lists, "ETFs"));
            // A top-level file goes under My Lists and a subfolder becomes its own category; the
            // #NotUsed=MSFT line keeps MSFT listed but unticked.
            File.WriteAllLines(Path.Combine(lists, "Tech.txt"), new[] { "AAPL,Apple", "MSFT", "#NotUsed=MSFT" });
            File.WriteAllLines(Path.Combine(lists, "ETFs", "Sectors.txt"), new[] { "XLK", "XLF" });
            SymbolListManager.Instance.SymbolListsDir = lists;
            SymbolListManager.Instance.SystemSymbolListsDir = Path.Combine(folder, "System");
            // No remembered list, so the panel opens with none chosen.
            JalveVel.Properties.Settings.Default.LastUsedSymbolList = null;

            using (var form = new Form())
            {
                var panel = new JalveVel.Controls.ActiveSymbols { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                // Pumped once so the panel loads its lists after being shown.
                Application.DoEvents();

                var tree = descendants(panel).OfType<DevExpress.XtraEditors.TreeListLookUpEdit>().Single().Properties.TreeList;
                Assert.Equal(new[] { "My Lists/Tech", "ETFs/Sectors" },
                    tree.Nodes.Cast<TreeNode>().SelectMany(c => c.Nodes.Cast<TreeNode>().Select(n => c.Text + "/" + n.Text)));
                Assert.Null(panel.SelectedSymbolList);

                // The key is matched ignoring case.
                panel.SetSymbolListByCompositeKey("my lists/tech");

                Assert.Equal("Tech", panel.SelectedSymbolList.DisplayName);
                // Only AAPL is ticked, while the grid below lists both.
                Assert.Equal(new[] { "AAPL" }, panel.GetCheckedSymbols());
                var grid = descendants(panel).OfType<DevExpress.XtraGrid.GridControl>().Single();
                Assert.Equal(new[] { "AAPL", "MSFT" }, ((List<SymbolInfo>)grid.DataSource).Select(s => s.Symbol));

                string chosen = null;
                panel.SymbolChanged += (s, e) => chosen = e.Symbol;
                (grid.MainView).FocusedRowHandle = 1;
                Assert.Equal("MSFT", chosen);
            }
        }

        /// <summary>
        /// Depth first, each control before its own children.
        /// </summary>
        static IEnumerable<Control> descendants(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(descendants(x)));

        /// <summary>
        /// A bare FormulaBase subclass, so the test has an instance to call FML on.
        /// </summary>
        class OtherSymbol : FormulaBase
        {
        }

        [Fact]
        public void FmlOfAnotherSymbolIsAlignedByDate()
        {
            var dm = writePriceFiles("AAPL", "MSFT").DataManager;

            // FML reads MSFT's closes on AAPL's dates.
            FormulaData msft = new OtherSymbol { DataProvider = dm.GetData("AAPL") }.FML("MSFT", "C");

            // One value per AAPL bar, ten, although MSFT has nine.
            Assert.Equal(10, msft.Length);
            // MSFT has no 3 January, so that date repeats the close of 2 January: 10.5, 11.5,
            // 11.5, then 13.5 on 4 January (i = 3).
            Assert.Equal(new[] { 10.5, 11.5, 11.5, 13.5 }, msft.Data.Take(4));
        }

        // Yahoo! online, free to a user without a data subscription, answers from its own folder
        // of the server, never from the server's premium end-of-day data.
        [Fact]
        public void YahooOnlineReadsItsOwnFolderNotTheEndOfDayData()
        {
            Directory.CreateDirectory(Path.Combine(folder, "eod"));
            Directory.CreateDirectory(Path.Combine(folder, "yahoo"));
            File.WriteAllText(Path.Combine(folder, "eod", "CCC.csv"), "Date,Open,High,Low,Close,Volume\n2024-01-02,1,2,1,2,100\n");
            File.WriteAllText(Path.Combine(folder, "yahoo", "DDD.csv"), "Date,Open,High,Low,Close,Volume\n2024-01-02,3,4,3,4,100\n");
            JalveVel.Licensing.Licenser.License = new JalveVel.Licensing.LicensePermanentFull();
            var yahoo = new YahooPriceDataProvider { ServerAddress = folder };

            // Only files in the yahoo folder count as its symbols.
            Assert.Equal(new[] { "DDD" }, yahoo.GetAllSymbols().Select(s => s.Symbol));
            // CCC exists only under eod, which this provider does not read.
            Assert.Null(yahoo.DataManager.GetBarSeries("CCC"));
            Assert.Equal(4, yahoo.DataManager.GetBarSeries("DDD").Close[0]);
        }

        // The intraday quotes are a feed of their own: Update Intraday Data on a Yahoo! online list
        // brings the feed's bar, never the premium end-of-day data of a user without a subscription.
        [Fact]
        public void IntradayQuotesComeFromTheirOwnFeedNotTheEndOfDayData()
        {
            Directory.CreateDirectory(Path.Combine(folder, "eod"));
            Directory.CreateDirectory(Path.Combine(folder, "intraday"));
            File.WriteAllText(Path.Combine(folder, "eod", "BOTH.csv"), "Date,Open,High,Low,Close,Volume\n2024-01-03,100,103,99,102.75,100\n");
            File.WriteAllText(Path.Combine(folder, "intraday", "BOTH.csv"), "Date,Open,High,Low,Close,Volume\n2024-01-03,5,6,4,5.5,100\n");
            JalveVel.Licensing.Licenser.License = new JalveVel.Licensing.LicensePermanentFull();
            JalveVel.Core.DataUpdateStatusManager.baseAddress = folder;
            SymbolList list = SymbolListManager.MakeNewJalveVelUserSymbolList("Online", new List<SymbolInfo> { new SymbolInfo("BOTH", null) });
            list.Metadata.PriceDataProviderGlobalName = YahooPriceDataProvider.YahooGlobalName;

            // Wait blocks until the on-demand update has finished.
            list.UpdateOnDemand().Wait();

            // 5.5 is the intraday feed's close; the eod file's would be 102.75.
            Assert.Equal(5.5, list.OnDemandData.OnDemandBars["BOTH"].Close);
        }

        // A symbol is a name inside the server's area: "../EOD/BOTH" on Yahoo! online (folder names
        // case-insensitive as on Windows, here a link) finds nothing of the premium eod/.
        [Fact]
        public void ASymbolIsNoPathOutOfTheServersArea()
        {
            Directory.CreateDirectory(Path.Combine(folder, "eod"));
            Directory.CreateDirectory(Path.Combine(folder, "yahoo"));
            File.WriteAllText(Path.Combine(folder, "eod", "BOTH.csv"), "Date,Open,High,Low,Close,Volume\n2024-01-02,1,2,1,2,100\n");
            // Runs the ln command to link EOD to eod, so the path in the symbol would reach the
            // eod data if it were followed.
            System.Diagnostics.Process.Start("ln", "-s eod " + Path.Combine(folder, "EOD")).WaitForExit();
            JalveVel.Licensing.Licenser.License = new JalveVel.Licensing.LicensePermanentFull();

            // From the yahoo folder, ../EOD/BOTH would lead to eod/BOTH.csv through the link; the
            // provider returns null instead.
            Assert.Null(new YahooPriceDataProvider { ServerAddress = folder }.DataManager.GetBarSeries("../EOD/BOTH"));
        }

        [Theory]
        [InlineData("PELRATRA:AAPL", true, "AAPL", "PELRATRA")]
        [InlineData(" Default : spy ", true, "spy", "Default")]
        [InlineData("AAPL", false, "AAPL", null)]
        [InlineData(":AAPL", false, ":AAPL", null)]
        public void SymbolParserSplitsProviderAndSymbol(string text, bool parsed, string symbol, string provider)
        {
            // A provider name, a colon and a symbol, each trimmed, parse to true; text without a
            // provider, or with an empty one, gives false, the whole text as symbol and a null
            // provider.
            Assert.Equal(parsed, JalveVel.DataProviders.SymbolParser.TryParseSymbol(text, out string s, out string p));
            Assert.Equal(symbol, s);
            Assert.Equal(provider, p);
        }
    }
}
