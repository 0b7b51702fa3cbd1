/*
 * Tests of the bar chart control and of the program's chart windows. ChartTestAvg is a small
 * script that the chart tests place in areas by name. bars(n) builds in-memory daily bars that
 * most chart tests bind, render into a bitmap, and check by pixel or by area geometry.
 * ChartWindowTests moves the user folders, licence, settings and data server address into a new
 * temporary folder in its constructor, and writes a 300-row end-of-day file there. Its Dispose
 * puts the shared static state back. Its helpers open the main window so that the next test can
 * reuse its pages, and they find controls by walking the control tree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using JalveVel.Controls;
using JalveVel.Core;
using JalveVel.Licensing;
using JalveVel.UI;
using JalveVel.Controls.BarChart;
using JalveVel.Controls.BarChart.Objects;
using JalveVel.Controls.BarChart.Win;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using Xunit;

namespace JalveVel.Tests
{
    /// <summary>
    /// A script that returns one series, the N-bar moving average of the close, named Avg. The
    /// parameter registered in the constructor lets an area script such as ChartTestAvg(10) set N.
    /// </summary>
    public class ChartTestAvg : FormulaBase
    {
        public double N = 5;

        public ChartTestAvg()
        {
            AddParam("N", "5", "1", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData avg = MA(C, N);
            avg.Name = "Avg";
            // This attribute string is what the area test reads back as LineWidth 2 and a red
            // LineColor.
            avg.SetAttrs("WIDTH2,COLORRED");
            return new FormulaPackage(new FormulaData[] { avg });
        }
    }

    public class ChartTests
    {
        static ChartTests()
        {
            // Loads the script library that holds MAIN.
            _ = typeof(VALLATRO.MAIN);
        }

        /// <summary>
        /// Bar i falls i days after a fixed first day, and its close is 100 + 10·sin(i/5), so
        /// closes stay within 90..110. For example, bar 0 closes at 100 and bar 8 closes at about
        /// 110. The other arrays are close−1, close+2, close−2, the close itself and a constant
        /// 1000, so every bar's close lies between the bar's own low and high.
        /// </summary>
        private static MemoryDataProvider bars(int n)
        {
            DateTime[] d = Enumerable.Range(0, n).Select(i => new DateTime(2020, 1, 1).AddDays(i)).ToArray();
            double[] c = Enumerable.Range(0, n).Select(i => 100 + Math.Sin(i / 5.0) * 10).ToArray();
            return new MemoryDataProvider(d, c.Select(x => x - 1).ToArray(), c.Select(x => x + 2).ToArray(), c.Select(x => x - 2).ToArray(), c, c.Select(x => 1000.0).ToArray());
        }

        [Fact]
        public void BoundChartDrawsTheBarsOfTheView()
        {
            using (var chart = new BarChartControl { DefaultFormulas = "MAIN", StockBars = 50 })
            using (var bmp = new Bitmap(600, 400))
            using (var g = Graphics.FromImage(bmp))
            {
                chart.BindData(bars(200));
                chart.Chart.Render(g, new Rectangle(0, 0, 600, 400));
                // StockBars limits the view to 50 of the 200 bound bars, and the view ends on the
                // last bar, whose date is 199 days after the first.
                Assert.Equal(50, chart.Chart.GetTotalBars());
                Assert.Equal(new DateTime(2020, 1, 1).AddDays(199), chart.Chart.EndTime);
                FormulaArea main = chart.Chart.MainArea;
                Assert.True(main.IsMain());
                // each bar in view leaves coloured ink (not the grey grid or text) at its centre (within a pixel)
                Func<Color, bool> coloured = p => p.R != p.G || p.G != p.B;
                // The scan skips the area's first and last pixel rows. Each of the 50 bars in view
                // must hit at least once, in its own column or the one to its left.
                int inked = Enumerable.Range(chart.Chart.StartBar, 50).Count(i =>
                    Enumerable.Range(main.Rect.Top + 1, main.Rect.Height - 2).Any(y => coloured(bmp.GetPixel((int)chart.Chart.BarToX(i), y)) || coloured(bmp.GetPixel((int)chart.Chart.BarToX(i) - 1, y))));
                Assert.Equal(50, inked);
            }
        }

        [Fact]
        public void ScriptInAreaGivesItsNamedSeriesWithItsAttributes()
        {
            using (var chart = new BarChartControl { DefaultFormulas = "MAIN" })
            {
                chart.BindData(bars(60));
                FormulaArea area = chart.AddChartArea("ChartTestAvg(10)");
                FormulaData avg = area.FormulaDataArray.Single(f => f.Name == "Avg");
                Assert.Equal(2, avg.LineWidth);
                Assert.Equal(Color.Red.ToArgb(), avg.LineColor.ToArgb());
                Assert.Equal(60, avg.Length);
                // With N = 10, the average first has a value at the tenth bar, so index 8 is still
                // NaN and index 9 is the first number.
                Assert.True(double.IsNaN(avg[8]) && !double.IsNaN(avg[9]));
            }
        }

        [Fact]
        public void LayoutWithTwoAreasAndADrawingSavesAndLoads()
        {
            using (var chart = new BarSeriesChart())
            using (var copy = new BarSeriesChart())
            {
                // A ';' separates areas, so this layout has two areas, and the first one's full
                // text "MAIN#ChartTestAvg(20)" becomes its name, as the loaded names show.
                // AreaPercent gives their heights in the same order.
                chart.BarChartControl.DefaultFormulas = "MAIN#ChartTestAvg(20);ChartTestAvg(7)";
                chart.BarChartControl.AreaPercent = "0.7;0.3";
                chart.BarChartControl.BindData(bars(100));
                var line = new LineObject { Area = chart.BarChartControl.Chart.Areas[1], LinePen = new PenMapper { Color = Color.Green, Width = 3 } };
                line.InitOpenEnd();
                line.ControlPoints[0] = new ObjectPoint(new DateTime(2020, 2, 1).ToOADate(), 95.5);
                line.ControlPoints[1] = new ObjectPoint(new DateTime(2020, 3, 1).ToOADate(), 104.25);
                chart.ObjectManager.AddObject(line);
                var label = new LabelObject { Text = "Entry", StickAlignment = StickAlignment.LeftBottom };
                label.InitLabel();
                label.ControlPoints[0] = new ObjectPoint(new DateTime(2020, 2, 10).ToOADate(), 99);
                chart.ObjectManager.AddObject(label);

                // The layout goes through its XML text, parsed again, and the drawings go
                // separately through the object manager's serialized string, so the copy gets both
                // parts the way a saved chart would.
                copy.DeSerialize(XElement.Parse(chart.Serialize().ToString()));
                copy.SetDrawings(chart.ObjectManager.Serialize().ToString());

                Assert.Equal(new[] { "MAIN#ChartTestAvg(20)", "ChartTestAvg(7)" }, copy.BarChartControl.Chart.Areas.Select(a => a.Name));
                // The heights are rounded to 3 digits, because after loading they are compared as
                // doubles.
                Assert.Equal(new[] { 0.7, 0.3 }, copy.BarChartControl.Chart.Areas.Select(a => Math.Round(a.HeightPercent, 3)));
                Assert.Equal(2, copy.ObjectManager.Objects.Count);
                var loadedLabel = Assert.IsType<LabelObject>(copy.ObjectManager.Objects[1]);
                // The label's background was never set here, yet it must come back light yellow.
                // Its font must equal the original label's.
                Assert.Equal(("Entry", StickAlignment.LeftBottom, Color.LightYellow.ToArgb(), label.TextFont), (loadedLabel.Text, loadedLabel.StickAlignment, loadedLabel.BackBrush.Color.ToArgb(), loadedLabel.TextFont));
                // The label was given no area, and after loading it sits on the main area.
                Assert.Same(copy.BarChartControl.Chart.MainArea, loadedLabel.Area);
                var loaded = Assert.IsType<LineObject>(copy.ObjectManager.Objects[0]);
                Assert.Same(copy.BarChartControl.Chart.Areas[1], loaded.Area);
                // The control points are OADate numbers and prices, and they must survive the
                // round trip exactly.
                Assert.Equal(line.ControlPoints, loaded.ControlPoints);
                Assert.True(loaded.OpenEnd);
                Assert.Equal(Color.RoyalBlue.ToArgb(), loaded.LinePen.Color.ToArgb());
                Assert.Equal(1.5f, loaded.LinePen.Width);
            }
        }

        private class ClickableChart : BarChartControl
        {
            /// <summary>
            /// This exposes the protected OnMouseDown, so a test can press the left button once at
            /// a pixel without a real mouse.
            /// </summary>
            public void Click(int x, int y) => OnMouseDown(new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, x, y, 0));
        }

        [Fact]
        public void TwoClicksWhileDesigningDrawALineOnTheClickedArea()
        {
            using (var chart = new ClickableChart { DefaultFormulas = "MAIN;ChartTestAvg(7)" })
            {
                var manager = new ObjectManager(chart);
                BaseObject created = null;
                manager.AfterCreateFinished += (s, o) => created = o;
                chart.BindData(bars(100));
                // Layout gives the areas their rectangles, which the click position below and the
                // object placement depend on.
                chart.Chart.Layout(new Rectangle(0, 0, 600, 400));
                chart.Designing = true;
                manager.ObjectType = new ObjectInit(typeof(LineObject), "InitOpenEnd");
                FormulaArea sub = chart.Chart.Areas[1];
                int y = sub.Rect.Top + sub.Rect.Height / 2;
                // The first click only starts the line, so no object exists yet.
                chart.Click(100, y);
                Assert.Empty(manager.Objects);
                chart.Click(300, y);

                var line = Assert.IsType<LineObject>(Assert.Single(manager.Objects));
                Assert.Same(line, created);
                Assert.Same(sub, line.Area);
                Assert.True(line.OpenEnd);
                // Finishing the object ends design mode, so a third click would not start another
                // line.
                Assert.False(chart.Designing);
                // The second control point is the date of the bar under x = 300, and the first
                // control point's price is the value at the clicked height, to 6 decimals.
                Assert.Equal(chart.Chart.IndexToDate(chart.Chart.XToBar(300)), DateTime.FromOADate(line.ControlPoints[1].X));
                Assert.Equal(sub.YToValue(y), line.ControlPoints[0].Y, 6);
            }
        }

        /// <summary>
        /// A layout replaces the chart's areas only when it has as many areas as the chart has. Two
        /// areas are applied and three are refused, which leaves the original areas. In both cases
        /// the second area keeps its 0.2 height.
        /// </summary>
        [Theory]
        [InlineData("MAIN;ChartTestAvg(9)", true, "MAIN|ChartTestAvg(9)")]
        [InlineData("MAIN;ChartTestAvg(9);ChartTestAvg(3)", false, "MAIN|ChartTestAvg(7)")]
        public void LayoutModificationsApplyOnlyToTheSameNumberOfAreas(string layout, bool applied, string areas)
        {
            using (var chart = new BarChartControl { DefaultFormulas = "MAIN;ChartTestAvg(7)", AreaPercent = "0.8;0.2" })
            {
                Assert.Equal(applied, chart.TryApplyLayoutModifications(layout));
                Assert.Equal(areas, string.Join("|", chart.Chart.Areas.Select(a => a.Name)));
                Assert.Equal(0.2, Math.Round(chart.Chart.Areas[1].HeightPercent, 3));
            }
        }

        [Fact]
        public void DateUnderPixelAndPixelOfDateAgree()
        {
            var chart = new FormulaChart();
            chart.SetDataProviderNoBind(bars(300));
            // The view shows bars 100 up to 180. The bars tested below lie inside it, at its
            // start, its middle and its last bar.
            chart.SetView(100, 180);
            chart.Layout(new Rectangle(0, 0, 800, 500));
            foreach (int bar in new[] { 100, 137, 179 })
            {
                DateTime date = chart.IndexToDate(bar);
                // The cast drops the pixel fraction, so the check also proves that XToBar of the
                // truncated pixel still lands on the same bar.
                int x = (int)chart.BarToX(chart.DateToIndex(date));
                Assert.Equal(date, chart.IndexToDate(chart.XToBar(x)));
            }
        }
    }

    // Charts of a symbol opened as the program opens them, behind a licence the test sets, on AAPL
    // bars the data server's folder holds.
    public class ChartWindowTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder, which
        /// Dispose deletes.
        /// </summary>
        internal readonly string root = Path.Combine(Path.GetTempPath(), "JalveVelCharts-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// This keeps the static address as it was before the constructor changes it, so Dispose
        /// can restore it.
        /// </summary>
        readonly string dataServer = DataUpdateStatusManager.baseAddress;

        public ChartWindowTests()
        {
            // A popup chart another test's window opened would be shown again in its old layout.
            SecurityChartPopupManager.Instance.SeriesChart?.FindForm().Close();
            // The user folders are moved under the test folder before the settings are reloaded,
            // so the layouts and lists that the tests write stay out of the real user folders.
            PathResolver.UseRoots(Path.Combine(root, "LocalAppData"), Path.Combine(root, "Documents"));
            // A data subscription: the charts read the data server's end-of-day data.
            Licenser.License = new LicenseSubscription("Tester", DateTime.Now.AddDays(1), false, null);
            // Reload drops any settings that an earlier test changed in memory and reads the saved
            // values again.
            Properties.Settings.Default.Reload();
            Properties.SeriesChartSettings.Default.Reload();
            Properties.Settings.Default.FirstRunDataSetupComplete = true;
            DataUpdateStatusManager.baseAddress = Path.Combine(root, "DataServer");
            Directory.CreateDirectory(Path.Combine(root, "DataServer", "eod"));
            // There are 300 daily rows, and row i closes at 100 + i % 20. For example, the last
            // row, 299, closes at 100 + 19 = 119, which is the close that the symbol-list test
            // expects.
            File.WriteAllLines(Path.Combine(root, "DataServer", "eod", "AAPL.csv"), new[] { "Date,Open,High,Low,Close,Volume" }.Concat(Enumerable.Range(0, 300)
                .Select(i => $"{new DateTime(2023, 1, 2).AddDays(i):yyyy-MM-dd},{99 + i % 20},{102 + i % 20},{98 + i % 20},{100 + i % 20},1000")));
        }

        public void Dispose()
        {
            SecurityChartPopupManager.Instance.SeriesChart?.FindForm().Close();
            JalveVelForm.Instance?.Close();
            Licenser.License = null;
            DataUpdateStatusManager.baseAddress = dataServer;
            JalveVel.Edge.SymbolListManager.Instance.SymbolListsDir = null;
            PathResolver.UseRoots(null, null);
            // An IOException is ignored, so a file still held open does not fail the test after it
            // has run.
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        // As MainWindowTests: a closing window gives up the singleton pages for the next one.
        internal static JalveVelForm openMainWindow(int page)
        {
            var form = new JalveVelForm();
            // Disposing a form disposes its child controls. Emptying each tab page first detaches
            // the shared page controls, so the next window can host the same instances.
            form.FormClosing += (s, e) =>
            {
                foreach (TabPage tab in form.Controls.OfType<DevExpress.XtraTab.XtraTabControl>().Single().TabPages)
                    tab.Controls.Clear();
            };
            form.Show();
            form.SetSelectedTabPageIndex(page);
            // This lets the new window handle its pending messages, so its pages are laid out
            // before the test looks for controls.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// This lists every control below c, depth first, each parent before its children.
        /// </summary>
        internal static IEnumerable<Control> descendants(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(descendants(x)));

        // The item of this caption shown on the main window's ribbon (a page's or a report's, as merged there).
        internal static ToolStripItem ribbonItem(string caption) =>
            descendants(JalveVelForm.Instance.Ribbon).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Text == caption);

        /// <summary>
        /// The area names are joined with '|', so one string comparison checks both the order and
        /// the count of the areas.
        /// </summary>
        static string areas(BarChartControl chart) => string.Join("|", chart.Chart.Areas.Select(a => a.Name));

        [Fact]
        public void DoubleClickInTheSymbolListOpensTheSymbolsChartInTheDefaultLayout()
        {
            Directory.CreateDirectory(PathResolver.UserChartLayoutsConfigDir);
            // A layouts file with one layout, Rsi, with two areas in a 0.7/0.3 split. The next
            // line makes Rsi the default layout that a new chart opens in.
            File.WriteAllText(PathResolver.MyLayoutsXml, "<Layouts><Layout><Name>Rsi</Name><AreaScripts>MAIN;RSI(14)</AreaScripts><AreaSizes>0.7;0.3</AreaSizes></Layout></Layouts>");
            Properties.SeriesChartSettings.Default.DefaultChartLayout = "Rsi";
            JalveVel.Edge.SymbolListManager.Instance.SymbolListsDir = Path.Combine(root, "Lists");
            Directory.CreateDirectory(Path.Combine(root, "Lists"));
            File.WriteAllLines(Path.Combine(root, "Lists", "Tech.txt"), new[] { "AAPL,Apple" });
            openMainWindow(0);
            var symbols = descendants(ExcelTemplatesUserControl.Instance).OfType<ActiveSymbols>().Single();
            SymbolListPanel.Select(symbols, "my lists/tech");

            // The popup opens on the last pick first: one another test left would bring its layout.
            JalveVel.Reports.SymbolChangedObservable.Instance.SetNewSymbol(null, new SymbolSelectionChangedEventArgs { SymbolSelection = new List<SymbolClickedEventArgs> { new SymbolClickedEventArgs { Symbol = "AAPL" } } });
            var grid = descendants(symbols).OfType<DataGridView>().Single();
            Rectangle cell = grid.GetCellDisplayRectangle(1, 0, false);
            // OnMouseDoubleClick is protected, so it is called through reflection at a point 5
            // pixels inside the first row's second cell, as a real double-click there would raise
            // it.
            typeof(Control).GetMethod("OnMouseDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 2, cell.X + 5, cell.Y + 5, 0) });

            BarChartControl chart = SecurityChartPopupManager.Instance.Chart;
            Assert.True(chart.FindForm().Visible);
            // The chart shows the symbol from the list, in the Rsi areas, with all 300 bars from
            // the data server file. Its last close is 119.
            Assert.Equal(("AAPL", "MAIN|RSI(14)", 300, 119.0), (chart.Symbol, areas(chart), chart.Chart.Count, chart.Chart.DataProvider["CLOSE"][299]));
            Assert.Equal(0.3, Math.Round(chart.Chart.Areas[1].HeightPercent, 3));
        }

        // A layouts file that cannot be read is left as it is, not replaced by the one new layout.
        [Fact]
        public void SavingALayoutOverAnUnreadableLayoutsFileKeepsTheFile()
        {
            // The text ends before its closing tags, so it cannot be parsed as XML, which is the
            // case under test.
            const string partlyWritten = "<Layouts><Layout><Name>Rsi</Name><AreaScripts>MAIN;RSI(14)</AreaScripts>";
            Directory.CreateDirectory(PathResolver.UserChartLayoutsConfigDir);
            File.WriteAllText(PathResolver.MyLayoutsXml, partlyWritten);
            ChartLayoutPicker.SaveLayoutAs(XElement.Parse("<Chart Name=\"Chart 1\"><AreaScripts>MAIN</AreaScripts><Symbol /><ShowAnnotations>true</ShowAnnotations><LinkToTemplateLayout>false</LinkToTemplateLayout><NumBars>100</NumBars></Chart>"), "Mine");
            Assert.Equal(partlyWritten, File.ReadAllText(PathResolver.MyLayoutsXml));
        }

        [Fact]
        public void ALineThatGivesNoWidthIsDrawnInTheDefaultLineWidthAtOnceAndAfterARestart()
        {
            // a chart of AAPL and its moving average, shown in a window, and its default width spin
            Func<BarSeriesChart, NumericUpDown> open = c =>
            {
                c.BarChartControl.DefaultFormulas = "MAIN;MA(10)";
                c.Symbol = "AAPL";
                // This returns the spin control of the chart's display options that is labelled
                // default width. The restarted chart is opened through the same steps.
                return EditorLayoutFormTests.displayOption<NumericUpDown>(c, "default width");
            };
            // the coloured ink in the moving average's area (its line gives no width)
            Func<BarSeriesChart, int> ink = c =>
            {
                using (var bmp = new Bitmap(600, 400))
                using (var g = Graphics.FromImage(bmp))
                {
                    c.BarChartControl.Chart.Render(g, new Rectangle(0, 0, 600, 400));
                    Rectangle r = c.BarChartControl.Chart.Areas[1].Rect;
                    // A pixel counts as ink when its red and blue differ, so grey pixels such as
                    // grid and text are not counted, and a wider line gives more ink.
                    return Enumerable.Range(r.Left, r.Width).Sum(x => Enumerable.Range(r.Top, r.Height).Count(y => { Color p = bmp.GetPixel(x, y); return p.R != p.B; }));
                }
            };
            var chart = new BarSeriesChart();
            NumericUpDown width = open(chart);
            int thin = ink(chart);
            width.Value = 3;
            int thick = ink(chart);
            chart.FindForm().Close();
            // Reload discards the in-memory settings and reads the saved ones. The restarted chart
            // therefore draws at width 3 only if that value was saved.
            Properties.SeriesChartSettings.Default.Reload();
            var restarted = new BarSeriesChart();
            open(restarted);
            int again = ink(restarted);
            restarted.FindForm().Close();
            // The width is reset before the asserts, so the reset runs even when they fail.
            Properties.SeriesChartSettings.Default.DefaultLineWidth = 1;

            // The ink must grow by more than half. For example, thin = 400 needs thick > 600. The
            // restarted chart must then draw exactly as much ink as the widened one did.
            Assert.True(thick > thin * 3 / 2, $"{thin} -> {thick}");
            Assert.Equal(thick, again);
        }

        // A click on a chart of a new multi-chart window is published once.
        [Fact]
        public void AClickOnANewMultiChartsChartIsPublishedOnce()
        {
            using (var window = new Form())
            {
                var charts = new MultipleChartControl { Dock = DockStyle.Fill };
                window.Controls.Add(charts);
                window.Show();
                int published = 0;
                charts.ChartAreaClicked += (s, e) => published++;
                // The chart's private event field is read through reflection and invoked directly,
                // as the chart raises it on a click. If the multi-chart window had subscribed
                // twice, the count would be 2.
                BarSeriesChart chart = Assert.Single(charts.GetCharts()).BarSeriesChart;
                ((EventHandler<SymbolClickedEventArgs>)typeof(BarSeriesChart).GetField("ChartAreaClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(chart))
                    .Invoke(chart, new SymbolClickedEventArgs { Symbol = "AAPL" });
                Assert.Equal(1, published);
            }
        }

        [Fact]
        public void ReportClickShowsTheSymbolInTheMultiChartInTheReportsLayoutAndTheArrangementReloads()
        {
            var book = SpreadsheetGear.Factory.GetWorkbook();
            SpreadsheetGear.IWorksheet report = book.Worksheets[0];
            report.Name = "Report";
            report.Cells["A1"].Value = "Symbol";
            report.Cells["A2"].Value = "AAPL";
            // Two defined names point into the Report sheet: one at the data row, one at the
            // symbol cell A2. The next sheet holds the area scripts in B2.
            book.Names.Add("ER_DATA", "=Report!$A$2:$B$2");
            book.Names.Add("ER_SYMBOL_COL", "=Report!$A$2:$A$2");
            SpreadsheetGear.IWorksheet layouts = book.Worksheets.Add();
            layouts.Name = "Chart Layouts";
            layouts.Cells["B2"].Value = "MAIN;MACD(12,26,9)";
            book.SaveAs(Path.Combine(root, "report.xlsx"), SpreadsheetGear.FileFormat.OpenXMLWorkbook);
            var form = openMainWindow(1);

            // The report is opened in the reports viewer, and DoEvents lets the viewer finish
            // loading before the chart is looked up.
            var viewer = ReportsViewerUserControl.Instance.AddDocument(Path.Combine(root, "report.xlsx"));
            Application.DoEvents();
            BarSeriesChart shown = Assert.Single(SecurityChartManager.Instance.MultipleChartControl.GetCharts()).BarSeriesChart;
            // The viewer's chart lives as long as the program: one another test left on a symbol list's
            // bars (its panel picks the last used list) gets the data server's bars, as a new program's has.
            shown.SetDataManager(new JalveVel.Edge.DataProviders.EREODPriceDataProvider().DataManager);
            // Selecting the symbol cell makes the multi-chart show that symbol, in the areas taken
            // from the Chart Layouts sheet.
            viewer.Workbook.Worksheets["Report"].Cells["A2"].Select();

            Assert.Equal(("AAPL", "MAIN|MACD(12,26,9)", 300), (shown.Symbol, areas(shown.BarChartControl), shown.BarChartControl.Chart.Count));

            // Closing the program saves the arrangement; the next multi-chart window restores it.
            form.Close();
            using (var window = new Form())
            {
                var charts = new MultipleChartControl { Dock = DockStyle.Fill };
                window.Controls.Add(charts);
                window.Show();
                // A new multi-chart window must come back with the saved chart: the same symbol,
                // the same areas and all 300 bars.
                BarSeriesChart restored = Assert.Single(charts.GetCharts()).BarSeriesChart;
                Assert.Equal(("AAPL", "MAIN|MACD(12,26,9)", 300), (restored.Symbol, areas(restored.BarChartControl), restored.BarChartControl.Chart.Count));
            }
        }
    }
}
