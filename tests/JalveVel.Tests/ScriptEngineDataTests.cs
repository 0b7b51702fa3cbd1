using System.Windows.Forms;
using JalveVel.Business;
using JalveVel.Controls;
using JalveVel.Controls.BarChart;
using JalveVel.Core;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Licensing;
using Xunit;

namespace JalveVel.Tests
{
    // The script engine and the script library as the program uses them: scripts found by name
    // and run on bars, the user's My Scripts saved, deleted and reset.
    public class ScriptEngineDataTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "JalveVelScripts-" + Guid.NewGuid().ToString("N"));

        public ScriptEngineDataTests()
        {
            PathResolver.UseRoots(Path.Combine(root, "LocalAppData"), Path.Combine(root, "Documents"));
            DeploymentHelper.DeployUserStarterFiles();
            Licenser.License = new LicensePermanentFull();
        }

        public void Dispose()
        {
            Licenser.License = null;
            PathResolver.UseRoots(null, null);
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        // 60 daily bars from 2024-01-01, the close 100 plus the bar's index.
        static MemoryDataProvider Bars()
        {
            double[] c = Enumerable.Range(0, 60).Select(i => 100.0 + i).ToArray();
            return new MemoryDataProvider(Enumerable.Range(0, 60).Select(i => new DateTime(2024, 1, 1).AddDays(i)).ToArray(), c, c, c, c, c);
        }

        static double[] Run(string formula, IDataProvider dp) => ChartScriptLibrary.GetFormulaByName(formula).GetFormulaData(dp, formula).Data;

        // Once the main window has opened, the scripts read the earnings dates the data server
        // holds, the values a report workbook holds for the symbol, and Norgate's listings (whose
        // API is missing here: its message, not NaN).
        [Fact]
        public void TheMainWindowGivesTheScriptsTheirEarningsWorkbookAndNorgateData()
        {
            Properties.Settings.Default.Reload();
            Properties.Settings.Default.FirstRunDataSetupComplete = true;
            var main = new JalveVel.UI.JalveVelForm();
            main.FormClosing += (s, e) => main.Controls.OfType<DevExpress.XtraTab.XtraTabControl>().Single().TabPages.Cast<TabPage>().ToList().ForEach(t => t.Controls.Clear());
            main.Show();
            // The data server's earnings are premium data.
            Licenser.License = new LicenseSubscription("Tester", DateTime.Now.AddDays(1), false, null);
            string server = Path.Combine(root, "server");
            DataUpdateStatusManager.baseAddress = server;
            try
            {
                Directory.CreateDirectory(Path.Combine(server, "eod", "earnings"));
                File.WriteAllText(Path.Combine(server, "eod", "earnings", "XYZ.txt"), "2024-01-10 16:30\n2024-01-20\n");
                var book = SpreadsheetGear.Factory.GetWorkbook();
                book.Worksheets[0].Name = "Values";
                book.Worksheets[0].Cells["A1:C2"].Value = new object[,] { { "Symbol", new DateTime(2024, 1, 5).ToOADate(), "2024-01-08" }, { "XYZ", 1.5, 2.5 } };
                Directory.CreateDirectory(PathResolver.UserReportsDir);
                book.SaveAs(Path.Combine(PathResolver.UserReportsDir, "Events.xlsx"), SpreadsheetGear.FileFormat.OpenXMLWorkbook);
                MemoryDataProvider bars = Bars();
                bars.SetStringData("Code", "XYZ");

                Assert.Equal(new[] { 9, 19 }, Run("EARNINGS_EVENTS", bars).Select((v, i) => (v, i)).Where(b => b.v == 1).Select(b => b.i));
                double[] events = Run("WD_SYMBOL_EVENTS(Events.xlsx,Values)", bars);
                Assert.Equal((1.5, 2.5, 2), (events[4], events[7], events.Count(v => !double.IsNaN(v))));
                var missing = Assert.ThrowsAny<Exception>(() => Run("ND.IS_MAJOR_EXCHANGE_LISTED", bars));
                Assert.Contains("Norgate Data API is not available", (missing.InnerException ?? missing).Message);
            }
            finally
            {
                DataUpdateStatusManager.baseAddress = null;
                main.Close();
            }
        }

        // The Options Data package's implied volatilities reach the options scripts on the
        // symbol's bars read through a price provider.
        [Fact]
        public void TheOptionsDataPackageGivesTheBarsTheirIV30()
        {
            string prices = Path.Combine(root, "prices"), options = Path.Combine(PathResolver.LocalAppDataRoot, "OptionsData");
            Directory.CreateDirectory(prices);
            Directory.CreateDirectory(options);
            File.WriteAllLines(Path.Combine(prices, "XYZ.csv"), new[] { "Date,Open,High,Low,Close,Volume", "2024-01-02,1,1,1,1,1", "2024-01-03,1,1,1,1,1", "2024-01-04,1,1,1,1,1" });
            File.WriteAllLines(Path.Combine(options, "XYZ.csv"), new[] { "Date,IV30,IV60", "2024-01-02,25.5,27", "2024-01-04,31,30" });
            IDataProvider bars = new JalveVel.Edge.DataProviders.ASCIIFilesPriceDataProvider { Name = "Files", RootFolder = prices }.DataManager.GetData("XYZ");
            Assert.Equal(new[] { 25.5, double.NaN, 31 }, Run("IV_Multiple_AllTerm[IV30]", bars));
        }

        static FormulaProgram Script(string name) => JalveVel.ScriptTextParser.Parse(name, "R : C * 2;");

        // The underlying's gain of the Options Performance by Delta report: the closes of
        // 2024-01-11 (110) and 2024-02-10 (140), through BACKSET's values over the range.
        [Fact]
        public void PerformanceBetweenDatesIsTheGainFromTheStartCloseToTheEndClose()
        {
            string formula = "TMPL_PERFBETWEEN_VALS(2024,1,11,2024,2,10)[Pct]";
            Assert.Equal(140 / 110.0 - 1, ChartScriptLibrary.GetFormulaByName(formula).GetFormulaData(Bars(), formula).LASTVALUE, 9);
        }

        // The two HK scripts whose descriptions decode "&#160;" are in the library.
        [Fact]
        public void TheHKCycleProgressionScriptsAreListedWithTheirDescriptions()
        {
            string[] names = { "HK_PS_Cycle_Progression_w_TADP_Short", "HK_PS_Cycle_Progression_w_Tilson" };
            var hk = ChartScriptLibrary.GetAllScripts(null).Where(s => names.Contains(s.Name)).ToList();
            Assert.Equal(2, hk.Count);
            Assert.All(hk, s => Assert.Equal(("HK Scripts", "\u00A0"), (s.DisplayCategory, s.Description)));
        }

        // A script whose partial parts each carried its category is listed under it once.
        [Fact]
        public void EachScriptIsListedUnderItsCategoryOnce()
        {
            var listedTwice = ChartScriptLibrary.GetAllScripts(null).Where(s => s.ScriptGroup.Split(',').Select(g => g.Trim()).Distinct().Count() != s.ScriptGroup.Split(',').Length);
            Assert.Empty(listedTwice.Select(s => s.Name));
        }

        // A script deleted from My Scripts is found by name no more.
        [Fact]
        public void ADeletedScriptIsNotFoundByName()
        {
            Assert.Null(AdHocScriptCompiler.SaveToMyScripts(Script("Gone")));
            Assert.NotNull(ChartScriptLibrary.GetFormulaByName("My.Gone"));
            var item = ChartScriptLibrary.GetAllScripts(null).Single(s => s.CreateType.FullName == "FML.My.Gone");
            Assert.Single(ChartScriptLibrary.DeleteLibraryItems(new[] { item }));
            Assert.Null(ChartScriptLibrary.GetFormulaByName("My.Gone"));
        }

        // After Reset My Scripts the library lists and runs only the default My Scripts, and the
        // file is compiled.
        [Fact]
        public void ResetMyScriptsLeavesOnlyTheDefaultScripts()
        {
            Assert.Null(AdHocScriptCompiler.SaveToMyScripts(Script("Dropped")));

            Assert.True(DeploymentHelper.ResetMyScriptsToDefault(out _));

            Assert.DoesNotContain(ChartScriptLibrary.GetAllScripts(null), s => s.Name == "Dropped");
            Assert.Null(ChartScriptLibrary.GetFormulaByName("My.Dropped"));
            Assert.DoesNotContain(ChartScriptRebuildScanner.Scan(), i => i.XmlPath == PathResolver.MyScriptsXml);
        }

        // The designer's Save writes the file with its compiled library: nothing to rebuild.
        [Fact]
        public void AFileSavedByTheDesignerIsUpToDate()
        {
            var designer = new ChartScriptDesignerForm();
            string file = Path.Combine(Path.GetDirectoryName(PathResolver.MyScriptsXml), "Saved.xml");
            try
            {
                designer.Show();
                // A library of its own: its new script is no other test's My.NewScript.
                File.WriteAllText(file, "<FormulaSpace Name=\"FML\"><FormulaSpace Name=\"Saved\" /></FormulaSpace>");
                designer.LoadScriptAndAddNew(file);
                Application.DoEvents();
                Find<DevExpress.XtraRichEdit.RichEditControl>(designer.fseUserControl1).First().Text = "R : C * 3;";
                designer.Controls.OfType<DevExpress.XtraBars.BarDockControl>().First().Manager.Items.OfType<DevExpress.XtraBars.BarButtonItem>().Single(b => b.Caption == "&Save").PerformClick();

                Assert.False(designer.fseUserControl1.Modified);
                Assert.DoesNotContain(ChartScriptRebuildScanner.Scan(), i => i.XmlPath == file);
            }
            finally
            {
                designer.fseUserControl1.Modified = false;
                designer.Close();
            }
        }

        // With no script chosen in the tree, adding to a sub area adds nothing, as adding to the main area.
        [Fact]
        public void AddingToASubAreaWithNoScriptChosenLeavesThePreviewChart()
        {
            using (var designer = new ChartScriptDesignerForm())
            {
                designer.Show();
                Application.DoEvents();
                var chart = Find<BarSeriesChartPanels>(designer).Single().BarSeriesChart.BarChartControl.Chart;
                int areas = chart.Areas.Count;
                ((DevExpress.XtraBars.BarButtonItem)designer.fseUserControl1.GetType().GetField("btnAddScriptToSubArea", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(designer.fseUserControl1)).PerformClick();
                Assert.Equal(areas, chart.Areas.Count);
            }
        }

        static IEnumerable<T> Find<T>(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(Find<T>(c)));
    }
}
