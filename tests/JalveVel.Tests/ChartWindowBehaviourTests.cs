using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalveVel.Controls;
using JalveVel.Core;
using JalveVel.Edge.DataProviders;
using JalveVel.Licensing;
using JalveVel.Reports;
using JalveVel.UI;
using Xunit;

namespace JalveVel.Tests
{
    // The charts' own buttons and links, used from the program's windows behind a licence the test
    // sets, on AAPL bars (2023-01-02 on, one a day) the data server's folder holds.
    public class ChartWindowBehaviourTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "JalveVelChartBehaviour-" + Guid.NewGuid().ToString("N"));
        readonly string dataServer = DataUpdateStatusManager.baseAddress;

        public ChartWindowBehaviourTests()
        {
            PathResolver.UseRoots(Path.Combine(root, "LocalAppData"), Path.Combine(root, "Documents"));
            Licenser.License = new LicensePermanentFull();
            Properties.Settings.Default.Reload();
            Properties.SeriesChartSettings.Default.Reload();
            Properties.Settings.Default.FirstRunDataSetupComplete = true;
            DataUpdateStatusManager.baseAddress = Path.Combine(root, "DataServer");
            Directory.CreateDirectory(Path.Combine(root, "DataServer", "eod"));
            File.WriteAllLines(Path.Combine(root, "DataServer", "eod", "AAPL.csv"), new[] { "Date,Open,High,Low,Close,Volume" }.Concat(Enumerable.Range(0, 300)
                .Select(i => $"{new DateTime(2023, 1, 2).AddDays(i):yyyy-MM-dd},{99 + i % 20},{102 + i % 20},{98 + i % 20},{100 + i % 20},1000")));
        }

        public void Dispose()
        {
            SecurityChartPopupManager.Instance.SeriesChart?.FindForm().Close();
            JalveVelForm.Instance?.Close();
            Licenser.License = null;
            IntradayDataProviders.Instance.EnableIntraday = false;
            DataUpdateStatusManager.baseAddress = dataServer;
            PathResolver.UseRoots(null, null);
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        // As MainWindowTests: a closing window gives up the singleton pages for the next one.
        static JalveVelForm openMainWindow(int page)
        {
            var form = new JalveVelForm();
            form.FormClosing += (s, e) =>
            {
                foreach (TabPage tab in form.Controls.OfType<DevExpress.XtraTab.XtraTabControl>().Single().TabPages)
                    tab.Controls.Clear();
            };
            form.Show();
            form.SetSelectedTabPageIndex(page);
            Application.DoEvents();
            return form;
        }

        static IEnumerable<Control> descendants(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(descendants(x)));

        // Clicks AAPL's row, dated 2023-10-02, of a report in the Reports Viewer; gives the viewer's chart.
        BarSeriesChart clickDatedReportRow()
        {
            var book = SpreadsheetGear.Factory.GetWorkbook();
            SpreadsheetGear.IWorksheet report = book.Worksheets[0];
            report.Name = "Report";
            report.Cells["A2"].Value = "AAPL";
            report.Cells["B2"].Value = new DateTime(2023, 10, 2).ToOADate();
            book.Names.Add("ER_DATA", "=Report!$A$2:$B$2");
            book.Names.Add("ER_SYMBOL_COL", "=Report!$A$2:$A$2");
            book.Names.Add("ER_DATE_COL", "=Report!$B$2:$B$2");
            book.SaveAs(Path.Combine(root, "report.xlsx"), SpreadsheetGear.FileFormat.OpenXMLWorkbook);
            openMainWindow(1);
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
            SecurityChartPopupManager.Instance.ViewChart();
            SymbolChangedObservable.Instance.SetNewSymbol(null, new SymbolSelectionChangedEventArgs
                { SymbolSelection = new List<SymbolClickedEventArgs> { new SymbolClickedEventArgs { Symbol = "AAPL" } } });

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

        [Fact]
        public void OneClickOnShowAnnotationsShowsTheRowsLabel()
        {
            BarSeriesChart chart = clickDatedReportRow();
            Application.RaiseIdle(EventArgs.Empty);
            var button = descendants(chart).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripButton>()).Single(b => b.Text == "Show Annotations");
            Assert.Equal((false, false), (chart.ShowAnnotations, button.Checked));

            button.PerformClick();
            Assert.Equal((true, true), (chart.ShowAnnotations, button.Checked));
            Assert.Equal("Observing", ((JalveVel.Controls.BarChart.Objects.LabelObject)chart.ObjectManager.Objects.Single()).Text);
        }

        [Fact]
        public void AnIntradayErCellOfAReportShowsTheSymbolsLatestClose()
        {
            var book = SpreadsheetGear.Factory.GetWorkbook();
            book.Worksheets[0].Cells["A1"].Formula = "=ER(\"INTRADAY\",\"CLOSE\",\"\",\"AAPL\")";
            book.SaveAs(Path.Combine(root, "intraday.xlsx"), SpreadsheetGear.FileFormat.OpenXMLWorkbook);
            openMainWindow(1);
            IntradayDataProviders.Instance.EnableIntraday = true;
            var viewer = ReportsViewerUserControl.Instance.AddDocument(Path.Combine(root, "intraday.xlsx"));

            viewer.Workbook.WorkbookSet.Calculate();
            Assert.Equal(119.0, viewer.Workbook.Worksheets[0].Cells["A1"].Value);
        }

        [Fact]
        public void EnableIntradayOnTheMainRibbonTurnsIntradayDataOnAndStaysOnAtTheNextStart()
        {
            openMainWindow(0);
            var item = (DevExpress.XtraBars.BarCheckItem)CommandManager.Instance.Commands["EnableIntraday"].CommandInstances[0];
            item.PerformClick();
            Assert.True(IntradayDataProviders.Instance.EnableIntraday);

            JalveVelForm.Instance.Close();
            Properties.Settings.Default.Reload();
            IntradayDataProviders.Instance.EnableIntraday = false;
            openMainWindow(0);
            Application.RaiseIdle(EventArgs.Empty);
            Assert.True(IntradayDataProviders.Instance.EnableIntraday);
            Assert.True(((DevExpress.XtraBars.BarCheckItem)CommandManager.Instance.Commands["EnableIntraday"].CommandInstances[0]).Checked);
        }
    }
}
