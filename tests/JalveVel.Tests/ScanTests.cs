/*
 * Runs ScanTestRise over CSV bars written to a temporary folder that each test gets for itself,
 * then checks the whole chain: script events, a price filter, bottom ranking and the dated
 * results. The tests also cover selectors saved as text or files and read back through the
 * serializer and the designer, event collections rebuilt from grid and list worksheets, the %B
 * measure and its buckets, the refusal of a list with no symbols, and a full scan started from the
 * main window's Entries & Exits page. writeBars and settings both work on the constructor's
 * folder, so each data manager sees only the files of its own test. The window test also moves the
 * program's roots, licence and settings into that folder, and puts back the roots, licence and
 * candle settings when it ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Selectors;
using JalveVel.Licensing;
using JalveVel.Reports;
using JalveVel.UI;
using System.Windows.Forms;
using Xunit;

namespace JalveVel.Tests
{
    // An entry event script: an event where the close rises; the close is its rank value.
    public class ScanTestRise : FormulaBase
    {
        /// <summary>
        /// Builds two series on the provider's bars: Event, true where the close is above the close
        /// one bar back, and R, the close tagged RankValue so that rank selectors read it as each
        /// event's value.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // With AAA's closes 10, 11, 10, 12, Event is true on the second and fourth bars (11 >
            // 10, 12 > 10) and false on the third (10 > 11 fails).
            var Event = C > REF(C, 1); Event.Name = "Event";
            // The RankValue attribute is what later comes back as each event's rank value, 12 for
            // AAA and 7 for BBB on 01-04.
            var R = C.CLONE; R.Name = "R"; SETATTR(R, "RankValue");
            return new FormulaPackage(new[] { Event, R }, "");
        }
    }

    public class ScanTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, and the GUID gives each instance its own
        /// folder, so tests do not share or overwrite bar files.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "ScanTests_" + Guid.NewGuid().ToString("N"));

        public ScanTests() => Directory.CreateDirectory(folder);

        public void Dispose()
        {
            // Only IOException is swallowed: a file still held open leaves the folder behind
            // instead of failing a test that passed.
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        // Closes on the weekdays 2024-01-01 .. 01-08; low = close - 0.5.
        DataManagerBase writeBars(Dictionary<string, double[]> closes)
        {
            // Six trading days that skip the weekend between 01-05 and 01-08. days[i] pairs with
            // index i of each closes array, so every array needs six values.
            DateTime[] days = { new DateTime(2024, 1, 1), new DateTime(2024, 1, 2), new DateTime(2024, 1, 3), new DateTime(2024, 1, 4), new DateTime(2024, 1, 5), new DateTime(2024, 1, 8) };
            // Each symbol becomes SYMBOL.csv under a header row. Open equals close, high is close
            // + 1, low is close − 0.5 and volume is 1000, so AAA's row for 01-03 is
            // 2024-01-03,10,11,9.5,10,1000.
            foreach (var s in closes)
                File.WriteAllLines(Path.Combine(folder, s.Key + ".csv"), new[] { "Date,Open,High,Low,Close,Volume" }
                    .Concat(days.Select((d, i) => $"{d:yyyy-MM-dd},{s.Value[i]},{s.Value[i] + 1},{s.Value[i] - 0.5},{s.Value[i]},1000")));
            // The provider is rooted at this test's folder only. An empty dictionary writes no
            // files, so the data manager has no bars at all.
            return new ASCIIFilesPriceDataProvider { Name = "Scan Test", RootFolder = folder }.DataManager;
        }

        /// <summary>
        /// Scan settings shared by the tests: ScanTestRise is the script filter for every symbol,
        /// run over 01-02 to 01-05, so events on 01-08 fall outside the results.
        /// </summary>
        static SelectorSettings settings(RuntimeSymbols symbols, DataManagerBase dm) => new SelectorSettings
        {
            BaseFilterPrototype = new ChartScriptSelector { ScanFormulaString = "ScanTestRise" },
            RuntimeSymbols = symbols,
            DataManager = dm,
            SimulationDates = new SimulationDateCollection(new DateTime(2024, 1, 2), new DateTime(2024, 1, 5)),
        };

        [Fact]
        public void ScanGivesTheEventDatesOfTheScriptFilteredAndRanked()
        {
            var dm = writeBars(new Dictionary<string, double[]>
            {
                ["AAA"] = new double[] { 10, 11, 10, 12, 13, 12 },   // rises on 01-02, 01-04, 01-05
                ["BBB"] = new double[] { 5, 4, 6, 7, 6, 8 },         // rises on 01-03, 01-04, 01-08
            });
            // Both symbols use SymbolInfo's two-argument form. The empty-list test below passes
            // false as a third argument instead.
            var list = new InMemorySymbolList(new List<SymbolInfo> { new SymbolInfo("AAA", "A"), new SymbolInfo("BBB", "B") }, null);
            var ss = settings(list.GetRuntimeSymbols(), dm);
            // The price filter drops BBB on 01-03 (low 5.5); 01-08 is after the dates; of AAA (12)
            // and BBB (7) on 01-04 the bottom one by rank value stays.
            ss.PreSelectors.Add(new PriceFilter { BarComponent = BarComponent.Low, From = 6 });
            // Works per date on the events the price filter left. SelectN = 1 with Bottom keeps
            // the single lowest RankValue, so on 01-04 BBB at 7 beats AAA at 12, while 01-02 and
            // 01-05 each keep their only event.
            ss.GroupFilterPrototype = new RankBySelectorValue { SelectN = 1, TopOrBottom = RankPosition.Bottom };

            var task = new TaskDesignProcessor { SelectorSettings = ss };
            // SeriesResults is read straight after TaskStart returns, with no wait.
            task.TaskStart(null);

            // Each result date becomes "MM-dd:SYM,SYM". The expected array shows the dates come
            // out in ascending order.
            var got = task.SeriesResults.Select(ed => ed.Date.ToString("MM-dd") + ":" + string.Join(",", ed.Select(e => e.Symbol)));
            Assert.Equal(new[] { "01-02:AAA", "01-04:BBB", "01-05:AAA" }, got);
            // The rank value stays on the result events: BBB's close on 01-04 is 7.
            Assert.Equal(7, task.SeriesResults[new DateTime(2024, 1, 4)].GetEvent("BBB").GetEventValue("RankValue"));
        }

        [Fact]
        public void SelectorsSavedAndLoadedAreEqual()
        {
            // The serializer's own extension is added to the name, so the file carries the form
            // LoadFromFile expects.
            string file = Path.Combine(folder, "Bottom3" + RankSelectorSerializer.FileExtension);
            RankSelectorSerializer.SaveToFile(new RankBySelectorValue { SelectN = 3, TopOrBottom = RankPosition.Bottom }, file);
            // LoadFromFile returns the base type. IsType checks that the concrete type that was
            // saved comes back.
            var loaded = Assert.IsType<RankBySelectorValue>(RankSelectorSerializer.LoadFromFile(file));
            Assert.Equal((3, RankPosition.Bottom), (loaded.SelectN, loaded.TopOrBottom));

            // The same path is overwritten with a selector of another type, and only its script
            // text is compared.
            RankSelectorSerializer.SaveToFile(new ChartScriptSelector { ScanFormulaString = "BMR.BMR_ENTRY_OFFSET(1, 9)" }, file);
            Assert.Equal("BMR.BMR_ENTRY_OFFSET(1, 9)", Assert.IsType<ChartScriptSelector>(RankSelectorSerializer.LoadFromFile(file)).ScanFormulaString);
            // Text naming an unknown selector gives null rather than an exception.
            Assert.Null(RankSelectorSerializer.Deserialize("NoSuchSelector (N=1)"));
        }

        [Fact]
        public void RankSelectorCopiedAsTextAndPastedBackThroughTheDesigner()
        {
            // Designed from the library, copied as text, pasted back as SelectorUIHelper does.
            DesignerCodeLibraryItem item = DesignerCodeLibrary.GetExecutingAssemblySelectors().Single(i => i.CreateType == typeof(RankBySelectorValue));
            var designed = JalveVel.Controls.PrototypeDesignerBuilder.BuildPrototypeDesigner(item);
            designed.SelectedObject = new RankBySelectorValue { SelectN = 2, TopOrBottom = RankPosition.Bottom };
            // AsText is built from the designer's selected object, and is the text a copy puts on
            // the clipboard.
            string text = new JalveVel.Controls.SelectorDesigner { PrototypeDesigner = designed }.AsText;

            EventSelector pasted = RankSelectorSerializer.Deserialize(text);
            // The designer for the pasted selector is looked up by the runtime type of the pasted
            // object, so this works for a selector of any kind.
            var pastedDesigner = JalveVel.Controls.PrototypeDesignerBuilder.BuildPrototypeDesigner(DesignerCodeLibrary.GetExecutingAssemblySelectors().Single(i => i.CreateType == pasted.GetType()));
            pastedDesigner.SelectedObject = pasted;
            var host = new JalveVel.Controls.SelectorDesigner { PrototypeDesigner = pastedDesigner };

            // Prototype is read back from the host, so the test checks that the designer returns
            // the pasted values rather than a default object.
            var back = Assert.IsType<RankBySelectorValue>(host.Prototype);
            Assert.Equal((2, RankPosition.Bottom), (back.SelectN, back.TopOrBottom));
            // The pasted selector copies back to the same string, so a copy and paste cycle is
            // stable.
            Assert.Equal(text, host.AsText);
        }

        [Fact]
        public void EventsAreReadBackFromAGridOrListReportForTheCheckedSymbols()
        {
            var wb = SpreadsheetGear.Factory.GetWorkbook();
            var grid = wb.Worksheets[0];                        // a date a column, its symbols below
            // Dates are stored as OLE Automation numbers in row 0, one date per column.
            grid.Cells[0, 0].Value = new DateTime(2024, 1, 3).ToOADate();
            // ZZZ is missing from the checked set passed below, so it is dropped.
            grid.Cells[1, 0].Value = "AAA"; grid.Cells[2, 0].Value = "ZZZ";
            // The 01-02 column sits to the right of 01-03, yet 01-02 comes first in the result, so
            // the collection is ordered by date, not by column.
            grid.Cells[0, 1].Value = new DateTime(2024, 1, 2).ToOADate();
            grid.Cells[1, 1].Value = "BBB";
            // The set holds the checked symbols; symbols outside it are skipped.
            EDCView.BuildEDCFromWorksheet(grid, out var edc, out var exits, new HashSet<string> { "AAA", "BBB" });
            Assert.Equal(new[] { "01-02:BBB", "01-03:AAA" }, edc.Select(ed => ed.Date.ToString("MM-dd") + ":" + string.Join(",", ed.Select(e => e.Symbol))));
            // A grid of entry events yields no exits collection.
            Assert.Null(exits);

            // Row 0 names the columns. Date and Symbol place each event, and the RankValue column
            // becomes an event value under that name.
            var list = wb.Worksheets.Add();                     // an event a row, with its values
            list.Cells[0, 0].Value = "Date"; list.Cells[0, 1].Value = "Symbol"; list.Cells[0, 2].Value = "RankValue";
            list.Cells[1, 0].Value = new DateTime(2024, 1, 4).ToOADate(); list.Cells[1, 1].Value = "AAA"; list.Cells[1, 2].Value = 12.0;
            // The symbol set is null here, and AAA is still read.
            EDCView.BuildEDCFromWorksheet(list, out edc, out exits, null);
            Assert.Equal(12, edc[new DateTime(2024, 1, 4)].GetEvent("AAA").GetEventValue("RankValue"));
        }

        [Fact]
        public void PctBRankingMeasuresTheBarAgainstItsBandsAndBucketsIt()
        {
            var dm = writeBars(new Dictionary<string, double[]> { ["AAA"] = new double[] { 10, 11, 10, 12, 13, 12 } });
            // 01-08 over the last 5 closes: mean 11.6, population sd sqrt(1.04), bands 2 sd.
            Assert.Equal(0.59806, PctBRanking.PctB(dm.GetData("AAA"), new DateTime(2024, 1, 8), 5, 2), 5);
            // On 01-04 only four closes exist (01-01 to 01-04), fewer than the period of five, so
            // the result is NaN.
            Assert.True(double.IsNaN(PctBRanking.PctB(dm.GetData("AAA"), new DateTime(2024, 1, 4), 5, 2)));
            // Values below 0 fall in bucket 0 and values above 1 in bucket 11. From 0 to 1 they
            // fill buckets 1 to 10: 0 → 1, 0.598 → 6, 0.95 → 10, and 1 itself also → 10.
            Assert.Equal(new[] { 0, 1, 6, 10, 10, 11 }, new[] { -0.01, 0, 0.598, 0.95, 1, 1.01 }.Select(PctBRanking.BucketOf));
        }

        [Fact]
        public void EmptySymbolListIsRefusedWithThePageMessage()
        {
            // The one symbol is built with false as its third argument, and no bar files are
            // written, so the list counts as empty.
            var list = new InMemorySymbolList(new List<SymbolInfo> { new SymbolInfo("AAA", "A", false) }, null);
            var task = new TaskDesignProcessor { SelectorSettings = settings(list.GetRuntimeSymbols(), writeBars(new Dictionary<string, double[]>())) };

            // TaskStart throws instead of scanning, and its message is the public constant
            // NoSymbolsMessage.
            var ex = Assert.Throws<InvalidOperationException>(() => task.TaskStart(null));
            Assert.Equal(TaskDesignProcessor.NoSymbolsMessage, ex.Message);
        }

        // From the main window: the Entries & Exits page scans a list with a script picked in its
        // library over the dates set, by its Run button, and shows the events in its grid.
        [Fact]
        public void TheEntriesAndExitsPageScansAListWithAPickedScriptAndShowsTheEvents()
        {
            // Everything the test deploys and writes below lands under this test's folder.
            PathResolver.UseRoots(Path.Combine(folder, "App"), Path.Combine(folder, "Docs"));
            Licenser.License = new LicensePermanentFull();
            JalveVel.Properties.Settings.Default.Reload();
            // The flag is set after Reload, so the reload does not undo it.
            JalveVel.Properties.Settings.Default.FirstRunDataSetupComplete = true;
            DeploymentHelper.DeployAppDataZippedFiles(false);
            Providers.ConfigurationFilename = null;
            SymbolListManager.Instance.SymbolListsDir = null;
            SymbolListManager.Instance.SystemSymbolListsDir = null;
            // The script RH_IRB_UP: an event where open and close lie in the bar's lower 45%.
            string prices = Path.Combine(PathResolver.UserDocumentsRoot, "Price Data"), lists = PathResolver.UserSymbolListsDir;
            Directory.CreateDirectory(prices); Directory.CreateDirectory(lists);
            // Index i stands for day 01-01 + i. At AAA's indexes 1 and 3 and BBB's 2 and 3 the bar
            // is O 10.2 H 12 L 10 C 10.4: the lower 45% of its range of 2 reaches 10.9, so both
            // open and close lie inside it and the bar is an event. The other bars, O 10 H 11 L 9
            // C 10.8, have an open above 9.9 and give no event.
            foreach (var s in new Dictionary<string, int[]> { ["AAA"] = new[] { 1, 3 }, ["BBB"] = new[] { 2, 3 } })
                File.WriteAllLines(Path.Combine(prices, s.Key + ".csv"), new[] { "Date,Open,High,Low,Close,Volume" }.Concat(Enumerable.Range(0, 5)
                    .Select(i => $"{new DateTime(2024, 1, 1 + i):yyyy-MM-dd}," + (s.Value.Contains(i) ? "10.2,12,10,10.4" : "10,11,9,10.8") + ",1000")));
            // Scan.txt in the user lists folder is the list selected below as "my lists/scan".
            File.WriteAllLines(Path.Combine(lists, "Scan.txt"), new[] { "AAA", "BBB" });
            // Candle settings saved in an earlier run are in force once the main window opens.
            CandleSettings.BodyLong.Period = 7; CandleSettings.Save(JalveVel.Controls.CandleOptionsControl.SettingsFilename); CandleSettings.ResetToDefaults();

            var form = new JalveVelForm();
            // The pages are singletons. Emptying every tab page as the window closes lets a later
            // test's window take them over.
            form.FormClosing += (s, e) => { foreach (Control tab in form.Controls.OfType<DevExpress.XtraTab.XtraTabControl>().Single().TabPages) tab.Controls.Clear(); };
            try
            {
                form.Show();
                // Opening the window brought back the saved period of 7 over the defaults restored
                // just before.
                Assert.Equal(7, CandleSettings.BodyLong.Period);
                // Tab index 2 is the Entries & Exits page. DoEvents lets the tab change be
                // processed before the page is searched.
                form.SetSelectedTabPageIndex(2);
                Application.DoEvents();
                var page = EntriesAndExitsUserControl.Instance;
                page.SetSelectedSymbolList("my lists/scan");
                var picker = descendants(page).OfType<JalveVel.Controls.ChartScriptPicker>().First();
                picker.SetFormulaBase(ChartScriptLibrary.GetFormulaByName("RH_IRB_UP"));
                // A double-click on the script's row.
                var grid = descendants(picker).OfType<DataGridView>().First(g => g.Visible);
                // The rectangle of the current row's first cell. The mouse point is set 2 pixels
                // inside it.
                var cell = grid.GetCellDisplayRectangle(0, grid.CurrentCell.RowIndex, false);
                // OnCellMouseClick is protected, so it is called through reflection with a click
                // count of 2, as a double-click on that row would send it.
                typeof(DataGridView).GetMethod("OnCellMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid,
                    new object[] { new DataGridViewCellMouseEventArgs(0, grid.CurrentCell.RowIndex, 2, 2, new MouseEventArgs(MouseButtons.Left, 2, cell.X + 2, cell.Y + 2, 0)) });
                page.DateFrom = new DateTime(2024, 1, 2);
                page.DateTo = new DateTime(2024, 1, 5);

                page.EventDesignerEntry.ClearSignals(); // another test's results may still show
                // Raising Idle lets handlers that run on idle have their turn before Run is
                // clicked.
                Application.RaiseIdle(EventArgs.Empty);
                (descendants(page).OfType<DevExpress.XtraBars.Ribbon.RibbonControl>().First().Items.Cast<object>().OfType<DevExpress.XtraBars.BarButtonItem>().Single(b => b.Caption == "Run")).PerformClick();
                // Pumps messages until the results show or 30 seconds pass. A timeout is not
                // reported here; only the asserts below can fail.
                for (var until = DateTime.Now.AddSeconds(30); !page.EventDesignerEntry.ResultsVisible && DateTime.Now < until;)
                    Application.DoEvents();

                // The Events sheet has one column per date: row 0 holds the date as an OLE number,
                // and rows 1 and 2 hold the symbols, with a blank cell where a date has only one.
                var shown = descendants(page.EventDesignerEntry).OfType<SpreadsheetGear.Windows.Forms.WorkbookView>().Single().ActiveWorkbook.Worksheets["Events"];
                // Only the first three columns are read, and blank cells are left out of the join,
                // so 01-02 gives "AAA".
                Assert.Equal(new[] { "01-02:AAA", "01-03:BBB", "01-04:AAA,BBB" }, Enumerable.Range(0, 3).Select(c => DateTime.FromOADate((double)shown.Cells[0, c].Value).ToString("MM-dd")
                    + ":" + string.Join(",", new[] { 1, 2 }.Select(r => shown.Cells[r, c].Text).Where(t => t != ""))));
            }
            finally
            {
                // Closing empties the tab pages through the handler above. The static state set at
                // the start is then put back for later tests.
                form.Close();
                CandleSettings.ResetToDefaults();
                Licenser.License = null;
                PathResolver.UseRoots(null, null);
            }
        }

        /// <summary>
        /// Depth first: each control comes before its own children, so First picks the earliest
        /// match in that order.
        /// </summary>
        static IEnumerable<Control> descendants(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(descendants(x)));
    }
}
