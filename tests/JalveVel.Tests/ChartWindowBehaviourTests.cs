using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalveVel.Controls;
using JalveVel.Core;
using JalveVel.Edge.DataProviders;
using JalveVel.Reports;
using JalveVel.UI;
using Xunit;

namespace JalveVel.Tests
{
    // The charts' own buttons and links, used from the program's windows behind a licence the test
    // sets, on AAPL bars (2023-01-02 on, one a day) the data server's folder holds.
    public class ChartWindowBehaviourTests : IDisposable
    {
        // ChartWindowTests' licence, state folder and data server, given back in Dispose.
        readonly ChartWindowTests setup = new ChartWindowTests();
        string root => setup.root;

        public void Dispose()
        {
            IntradayDataProviders.Instance.EnableIntraday = false;
            setup.Dispose();
        }

        // Clicks AAPL's row, dated 2023-10-02, of a report in the Reports Viewer (its next row is dated 2023-08-15); gives the viewer's chart.
        BarSeriesChart clickDatedReportRow()
        {
            var book = SpreadsheetGear.Factory.GetWorkbook();
            SpreadsheetGear.IWorksheet report = book.Worksheets[0];
            report.Name = "Report";
            report.Cells["A2"].Value = "AAPL";
            report.Cells["B2"].Value = new DateTime(2023, 10, 2).ToOADate();
            report.Cells["A3"].Value = "AAPL";
            report.Cells["B3"].Value = new DateTime(2023, 8, 15).ToOADate();
            book.Names.Add("ER_DATA", "=Report!$A$2:$B$3");
            book.Names.Add("ER_SYMBOL_COL", "=Report!$A$2:$A$3");
            book.Names.Add("ER_DATE_COL", "=Report!$B$2:$B$3");
            book.SaveAs(Path.Combine(root, "report.xlsx"), SpreadsheetGear.FileFormat.OpenXMLWorkbook);
            ChartWindowTests.openMainWindow(1);
            var viewer = ReportsViewerUserControl.Instance.AddDocument(Path.Combine(root, "report.xlsx"));
            Application.DoEvents();
            BarSeriesChart shown = SecurityChartManager.Instance.MultipleChartControl.GetCharts().Single().BarSeriesChart;
            // As ChartWindowTests: the viewer's chart outlives a test, so it gets the data server's bars anew.
            shown.SetDataManager(new EREODPriceDataProvider().DataManager);
            viewer.Workbook.Worksheets["Report"].Cells["A2"].Select();
            return shown;
        }

        [Fact]
        public void APopupChartWithNoSavedLayoutShowsThePriceBarsInItsMainArea()
        {
            // Picked first: the popup opens on the last pick, not one another test left (in its layout).
            SecurityChartPopupManager popups = SecurityChartPopupManager.Instance;
            SymbolChangedObservable.Instance.SetNewSymbol(null, new SymbolSelectionChangedEventArgs
                { SymbolSelection = new List<SymbolClickedEventArgs> { new SymbolClickedEventArgs { Symbol = "AAPL" } } });
            popups.ViewChart();

            var chart = SecurityChartPopupManager.Instance.Chart.Chart;
            Assert.Equal("MAIN", string.Join("|", chart.Areas.Select(a => a.Name)));
            Assert.Equal(300, chart.Count);
            Assert.Equal(300, chart.MainArea.FormulaDataArray[0].Length);
        }

        [Fact]
        public void AReportRowsDateScrollsTheDateLinkedChartToThatDate()
        {
            BarSeriesChart chart = clickDatedReportRow();
            Assert.Equal(new DateTime(2023, 10, 2), chart.BarChartControl.EndTime);
        }

        // The zoom the user chose (3M on the chart's strip) stays as the next row's date scrolls the chart to end there.
        [Fact]
        public void TheNextRowsDateKeepsTheZoomTheUserChose()
        {
            BarSeriesChart chart = clickDatedReportRow();
            Control strip = ChartWindowTests.descendants(chart).OfType<JalveVel.Controls.BarChart.Win.BarSeriesChartZoomControl>().Single();
            ((Button)ChartWindowTests.descendants(strip).Single(c => c is Button && c.Text == "3M")).PerformClick();
            chart.BarChartControl.Refresh();
            Assert.Equal(93, chart.BarChartControl.Chart.GetTotalBars());
            ReportsViewerUserControl.Instance.GetActiveWorkbookViewer().Workbook.Worksheets["Report"].Cells["A3"].Select();
            Assert.Equal((new DateTime(2023, 8, 15), 93), (chart.BarChartControl.EndTime, chart.BarChartControl.Chart.GetTotalBars()));
        }

        // A row whose symbol has no bars (drawn) is no zoom of the user's: the next row shows the link's 252 bars, not 1.
        [Fact]
        public void ARowWithNoBarsLeavesTheNextRowsWidthAsTheLinkGivesIt()
        {
            BarSeriesChart chart = clickDatedReportRow();
            var report = ReportsViewerUserControl.Instance.GetActiveWorkbookViewer().Workbook.Worksheets["Report"];
            report.Cells["A3"].Value = "NOFILE";
            report.Cells["A3"].Select();
            chart.BarChartControl.Refresh();
            report.Cells["A2"].Select();
            Assert.Equal((new DateTime(2023, 10, 2), 252), (chart.BarChartControl.EndTime, chart.BarChartControl.Chart.GetTotalBars()));
        }

        // Replay turned on at the row's date, `>` steps the replay one bar on: the chart shows that bar.
        [Fact]
        public void TheReplayStepsBarIsInView()
        {
            BarSeriesChart chart = clickDatedReportRow();
            var charts = SecurityChartManager.Instance.MultipleChartControl;
            var replay = ChartWindowTests.descendants(charts.Control).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripControlHost>())
                .Select(h => h.Control).OfType<DevExpress.XtraEditors.CheckEdit>().Single(c => c.Text == "Replay");
            replay.Checked = true;
            try
            {
                charts.ButtonNextSlow.PerformClick();
                Assert.Equal((new DateTime(2023, 10, 3), 275), (chart.BarChartControl.EndTime, chart.BarChartControl.Chart.Count));
            }
            finally
            {
                // The viewer's charts outlive the test: replay goes off for the next.
                replay.Checked = false;
            }
        }

        [Fact]
        public void OneClickOnShowAnnotationsShowsTheRowsLabel()
        {
            BarSeriesChart chart = clickDatedReportRow();
            Application.RaiseIdle(EventArgs.Empty);
            var button = ChartWindowTests.descendants(chart).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripButton>()).Single(b => b.Text == "Show Annotations");
            Assert.Equal((false, false), (chart.ShowAnnotations, button.Checked));

            button.PerformClick();
            Assert.Equal((true, true), (chart.ShowAnnotations, button.Checked));
            Assert.Equal("Observing", ((JalveVel.Controls.BarChart.Objects.LabelObject)chart.ObjectManager.Objects.Single()).Text);
        }

        [Fact]
        public void AnIntradayErCellOfAReportShowsTheSymbolsLatestClose()
        {
            var book = SpreadsheetGear.Factory.GetWorkbook();
            book.Worksheets[0].Cells["A1"].Formula = "=ER(\"INTRADAY\",\"CLOSE\",\"\",\"TOS;AAPL\")";
            book.SaveAs(Path.Combine(root, "intraday.xlsx"), SpreadsheetGear.FileFormat.OpenXMLWorkbook);
            // The intraday feed answers from its own folder of the data server.
            Directory.CreateDirectory(Path.Combine(root, "DataServer", "intraday"));
            File.WriteAllText(Path.Combine(root, "DataServer", "intraday", "AAPL.csv"), "Date,Open,High,Low,Close,Volume\n2023-10-28,118,121,117,119,1000\n");
            ChartWindowTests.openMainWindow(1);
            IntradayDataProviders.Instance.EnableIntraday = true;
            var viewer = ReportsViewerUserControl.Instance.AddDocument(Path.Combine(root, "intraday.xlsx"));

            viewer.Workbook.WorkbookSet.Calculate();
            Assert.Equal(119.0, viewer.Workbook.Worksheets[0].Cells["A1"].Value);
            // Closed, the report no longer follows the intraday updates of later tests.
            var documents = ReportsViewerUserControl.Instance.TabbedView;
            documents.Close(documents.Documents.Single(d => d.Control == viewer));
        }

        [Fact]
        public void EnableIntradayOnTheMainRibbonTurnsIntradayDataOnAndStaysOnAtTheNextStart()
        {
            ChartWindowTests.openMainWindow(0);
            var item = (DevExpress.XtraBars.BarCheckItem)CommandManager.Instance.Commands["EnableIntraday"].CommandInstances[0];
            item.PerformClick();
            Assert.True(IntradayDataProviders.Instance.EnableIntraday);

            JalveVelForm.Instance.Close();
            Properties.Settings.Default.Reload();
            IntradayDataProviders.Instance.EnableIntraday = false;
            ChartWindowTests.openMainWindow(0);
            Application.RaiseIdle(EventArgs.Empty);
            Assert.True(IntradayDataProviders.Instance.EnableIntraday);
            Assert.True(((DevExpress.XtraBars.BarCheckItem)CommandManager.Instance.Commands["EnableIntraday"].CommandInstances[0]).Checked);
        }

        // Update Intraday Data on the Excel Templates page's list (Yahoo! online; YYA's quote 43.75 in the data server's
        // intraday/) with the list's report row charted: the popup and the viewer's chart show the intraday bar, and
        // Clear Intraday Data drops it again (the provider's shared manager as well, for the next test).
        [Fact]
        public void UpdateAndClearIntradayDataReachTheOpenCharts()
        {
            Directory.CreateDirectory(Path.Combine(root, "DataServer", "yahoo"));
            Directory.CreateDirectory(Path.Combine(root, "DataServer", "intraday"));
            File.WriteAllText(Path.Combine(root, "DataServer", "yahoo", "YYA.csv"), "Date,Open,High,Low,Close,Volume\n2023-10-26,40,41,39,40.5,100\n2023-10-27,41,42,40,41.25,100\n");
            File.WriteAllText(Path.Combine(root, "DataServer", "intraday", "YYA.csv"), "Date,Open,High,Low,Close,Volume\n2023-10-30,42,44,41,43.75,100\n");
            JalveVel.Edge.SymbolListManager.Instance.SymbolListsDir = Path.Combine(root, "Lists");
            Directory.CreateDirectory(Path.Combine(root, "Lists"));
            File.WriteAllLines(Path.Combine(root, "Lists", "Online.txt"), new[] { "#DataProvider=Yahoo", "YYA" });
            var book = SpreadsheetGear.Factory.GetWorkbook();
            book.Worksheets[0].Name = "Report";
            book.Worksheets[0].Cells["A2"].Value = "YYA";
            book.Names.Add("ER_DATA", "=Report!$A$2:$A$2");
            book.Names.Add("ER_SYMBOL_COL", "=Report!$A$2:$A$2");
            book.Names.Add("ER_SYMBOLLIST", "").Comment = "My Lists/Online";
            book.SaveAs(Path.Combine(root, "report.xlsx"), SpreadsheetGear.FileFormat.OpenXMLWorkbook);
            ChartWindowTests.openMainWindow(1);
            IntradayDataProviders.Instance.EnableIntraday = true;
            var symbols = ChartWindowTests.descendants(ExcelTemplatesUserControl.Instance).OfType<ActiveSymbols>().Single();
            SymbolListPanel.Select(symbols, "my lists/online");
            var viewer = ReportsViewerUserControl.Instance.AddDocument(Path.Combine(root, "report.xlsx"));
            Application.DoEvents();
            SecurityChartPopupManager.Instance.ViewChart();
            viewer.Workbook.Worksheets["Report"].Cells["A2"].Select();
            var charts = new[] { SecurityChartPopupManager.Instance.Chart, SecurityChartManager.Instance.MultipleChartControl.GetCharts().Single().BarSeriesChart.BarChartControl };

            // Clicks the list's toolbar button; the charts are told on the UI thread (BeginInvoke).
            string[] click(string button, int bars)
            {
                ChartWindowTests.descendants(symbols).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Text == button).PerformClick();
                for (DateTime end = DateTime.Now.AddSeconds(10); charts.Any(c => c.Chart.Count != bars) && DateTime.Now < end; )
                    Application.DoEvents();
                return charts.Select(c => c.Chart.Count + " " + c.Chart.DataProvider["CLOSE"][c.Chart.EndBar - 1] + " " + c.Chart.MainArea.FormulaDataArray[0].Length).ToArray();
            }
            Assert.Equal(new[] { "3 43.75 3", "3 43.75 3" }, click("Update Intraday Data", 3));
            Assert.Equal(new[] { "2 41.25 2", "2 41.25 2" }, click("Clear Intraday Data", 2));
        }
    }
}
