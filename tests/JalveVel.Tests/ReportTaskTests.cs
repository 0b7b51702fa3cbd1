/*
 * Runs each shipped Excel report template end to end on bars written here and checks the report
 * workbooks the tasks save. Every test gets its own temporary root: the constructor points
 * PathResolver at it, deploys the starter files and sets a full licence, and Dispose resets each
 * of these and deletes the folder. Bars reach the tasks in two ways: withBars writes a symbol
 * list's cache file, and ownPriceFiles writes per-symbol CSV files plus a list that names the
 * Price Files provider. A task is set up through its template's ER_SETTING_ named cells, run with
 * TaskStart, and its ReportFilename reopened with SpreadsheetGear for the asserts. The UI tests
 * pump the WinForms loop, reach private controls through field, and use chartOfSelected to read
 * the chart a selected report cell brings up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using JalveVel.Licensing;
using JalveVel.Reports;
using SpreadsheetGear;
using Xunit;

namespace JalveVel.Tests
{
    // The report tasks of the Excel Templates page, run on a shipped template over bars the test
    // writes, behind the page's licence check.
    public class ReportTaskTests : IDisposable
    {
        /// <summary>
        /// Each instance gets its own folder, because the Guid in "N" format adds 32 hex digits
        /// without hyphens; runs do not share files, and Dispose deletes the whole tree.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "JalveVelReports-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// xUnit builds a new instance for every test, so this setup and Dispose bracket each
        /// single test.
        /// </summary>
        public ReportTaskTests()
        {
            // Both roots sit under root, and this call comes first so the paths resolved later
            // through PathResolver fall inside the temporary tree.
            PathResolver.UseRoots(Path.Combine(root, "LocalAppData"), Path.Combine(root, "Documents"));
            DeploymentHelper.DeployUserStarterFiles();
            // AllowRunExcelTask is checked against this permanent full licence in the tests below;
            // Dispose sets it back to null.
            Licenser.License = new LicensePermanentFull();
            // The array is discarded at once; only the typeof references matter.
            _ = new[] { typeof(VALLATRO.CLOSE), typeof(VALLATRO.Scan.Breadth) }; // the system scripts and scans the templates name
        }

        /// <summary>
        /// Licence, providers, the chart popup and the path roots are static or singleton state, so
        /// each is reset here or the next test would inherit it.
        /// </summary>
        public void Dispose()
        {
            Licenser.License = null;
            Providers.ConfigurationFilename = null; // the providers a test set up
            // The null-conditional skips the close when no test opened a chart.
            SecurityChartPopupManager.Instance.SeriesChart?.FindForm().Close(); // the chart a test opened
            PathResolver.UseRoots(null, null);
            // Only IOException is swallowed: a file still held open leaves the folder behind
            // instead of failing a test that already passed.
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        // A symbol list whose cached snapshot holds the closes, one a weekday from 2024-01-01.
        SymbolList listWithBars(Dictionary<string, double[]> closes) =>
            withBars(new InMemorySymbolList(closes.Keys.Select(s => new SymbolInfo(s, s)).ToList(), null), closes);

        /// <summary>
        /// Writes the list's cache file: a "#Symbol=" header per symbol, then one line per close
        /// where open and close equal it, high is one above, low one below and volume is 1000. Six
        /// closes get 01-01 to 01-05, then 01-08, since a Friday steps three days. The same list is
        /// returned, so callers can wrap a constructor call in it.
        /// </summary>
        internal static SymbolList withBars(SymbolList list, Dictionary<string, double[]> closes)
        {
            var lines = new List<string>();
            foreach (var s in closes)
            {
                lines.Add("#Symbol=" + s.Key + "," + s.Key);
                DateTime day = new DateTime(2024, 1, 1);
                foreach (double c in s.Value)
                {
                    lines.Add($"{s.Key},{day:yyyy-MM-dd},{c},{c + 1},{c - 1},{c},1000");
                    day = day.AddDays(day.DayOfWeek == DayOfWeek.Friday ? 3 : 1);
                }
            }
            // Under a fresh root the cache directory may not exist yet, and File.WriteAllLines
            // does not create directories.
            Directory.CreateDirectory(Path.GetDirectoryName(list.CacheFilename));
            // WriteAllLines overwrites, so a list filled twice keeps only the last closes.
            File.WriteAllLines(list.CacheFilename, lines);
            return list;
        }

        /// <summary>
        /// Works on the singleton library, so it loads from this test's folders first and removes
        /// the favourite it adds before returning.
        /// </summary>
        [Fact]
        public void TemplateLibraryListsTheShippedTemplatesByCategoryAndKeepsFavourites()
        {
            var library = ExcelTemplateLibrary.Instance;
            library.PrepareUserConfig();
            library.LoadLibraryFromFiles();
            // Categories are sorted by their decimal Order column, not by table order; the two
            // user categories come first and Reports anywhere after.
            var categories = library.TemplateDataSet.Tables["Categories"].Rows.Cast<System.Data.DataRow>()
                .OrderBy(r => (decimal)r["Order"]).Select(r => (string)r["Name"]).ToList();
            Assert.Equal(new[] { "Favorites", "My Templates" }, categories.Take(2));
            Assert.Contains("Reports", categories);

            string reports = Path.Combine(PathResolver.SystemExcelTemplatesDir, "Reports.category.xml");
            // A category is addressed by its category file path; First takes the first template of
            // the Reports category.
            var template = library.GetTemplatesInCategory(reports).First();
            Assert.Equal("Last Bar Values", template.Name);
            Assert.True(template.CanRun);
            Assert.Empty(library.GetTemplatesInCategory(PathResolver.SystemCategoryMyTemplatesFilename));

            // Favourites are keyed by the template's filename, and the Favorites category hands
            // back the same object, which Assert.Same checks.
            library.AddToFavorites(template.Filename);
            Assert.Same(template, library.GetTemplatesInCategory(PathResolver.SystemCategoryFavoritesFilename).Single());
            Assert.True(template.IsFavorite);
            // Removing it again leaves the singleton's favourites empty for later tests.
            library.RemoveFromFavorites(template.Filename);
            Assert.Empty(library.GetTemplatesInCategory(PathResolver.SystemCategoryFavoritesFilename));
        }

        // The shipped template, and one made from AI Template Builder text, give the same values.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void LastBarValuesWritesEachScriptOnTheLastBarAtTheReportDate(bool fromAIText)
        {
            // BBB comes first in the dictionary, yet the report has AAA on row 4 and BBB on row 5,
            // so rows follow symbol order, not list order.
            var list = listWithBars(new Dictionary<string, double[]>
            {
                ["BBB"] = new double[] { 20, 21, 22, 18, 17, 30 },
                ["AAA"] = new double[] { 10, 11, 12, 13, 15, 16 },
            });
            // Both branches must give a LastBarEvents workbook; the text names a Close column and
            // an MA(3) average, which the asserts find in columns B and C.
            IWorkbook template = fromAIText
                ? LastBarValuesTemplateBuilder.CreateFromAIOutput("# columns\nClose = CLOSE\nAverage: MA(3)\nLookback = 3\n", "AI Values").Workbook
                : ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, "Last Bar Values.xlsx"));
            Assert.Equal(EdgeXcelTemplateType.LastBarEvents, ExcelReportsHelper.GetTemplateType(template));
            // Friday 01-05 is the fifth bar: the sixth (01-08) is after the report date.
            var task = new ExcelLastBarEventsTask(template) { SymbolList = list, InputReportDate = new DateTime(2024, 1, 5) };
            // Checks the task's minimum licence against the full licence set in the constructor
            // before running it.
            Assert.True(Licenser.AllowRunExcelTask(task.MinRequiredTemplateLicense));
            // TaskStart completes before the next line reopens ReportFilename from disk; the
            // argument is null here.
            task.TaskStart(null);

            IWorksheet values = Factory.GetWorkbook(task.ReportFilename).Worksheets["Values"];
            Assert.Equal("AAA", values.Cells["A4"].Text);
            // AAA's fifth close is 15 and its average (12 + 13 + 15) / 3 = 13.333…, compared to 6
            // decimals; BBB gives 17 and (22 + 18 + 17) / 3 = 19.
            Assert.Equal(15.0, values.Cells["B4"].Value);
            Assert.Equal((12 + 13 + 15) / 3.0, (double)values.Cells["C4"].Value, 6);
            Assert.Equal("BBB", values.Cells["A5"].Text);
            Assert.Equal(17.0, values.Cells["B5"].Value);
            Assert.Equal((22 + 18 + 17) / 3.0, (double)values.Cells["C5"].Value, 6);
            // The AI-built template has columns A to C only, while the shipped one adds formula
            // column D, so its filled range is one column wider.
            Assert.Equal(fromAIText ? "$A$4:$C$5" : "$A$4:$D$5", ExcelReportsHelper.GetDataFillRange(values).Address);
            // The template's first row gives each row its formula.
            if (!fromAIText)
                Assert.Equal("=IF(B5>C5,\"Yes\",\"No\")", values.Cells["D5"].Formula);
        }

        [Fact]
        public void GroupRotationRanksTheGroupsByTheScriptAndRebasesTheirCloses()
        {
            var list = listWithBars(new Dictionary<string, double[]>
            {
                ["AAA"] = new double[] { 10, 11, 12, 13, 15, 16 },
                ["BBB"] = new double[] { 20, 21, 22, 18, 17, 30 },
                ["CCC"] = new double[] { 5, 5, 5, 6, 6, 6 },
            });
            IWorkbook template = ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, "Group Rotation.xlsx"));
            Assert.Equal(EdgeXcelTemplateType.GroupRotationV2, ExcelReportsHelper.GetTemplateType(template));
            // Settings go into the template's named cells before the task is built; the script
            // compares each close with the one two bars earlier, AAA 15 against 12 on 01-05.
            template.Names["ER_SETTING_SCRIPT"].RefersToRange.Value = "PctChg(C, 2)";
            template.Names["ER_SETTING_BARS"].RefersToRange.Value = 3;
            // With TOPN 2 the asserts find column D at 1 on the two best rows and 0 on BBB, and
            // the chart holding two series.
            template.Names["ER_SETTING_TOPN"].RefersToRange.Value = 2;
            var task = new ExcelGroupRotationV2Task(template) { SymbolList = list, InputReportDate = new DateTime(2024, 1, 5) };
            Assert.True(Licenser.AllowRunExcelTask(task.MinRequiredTemplateLicense));
            task.TaskStart(null);

            IWorkbook report = Factory.GetWorkbook(task.ReportFilename);
            // 2-bar % change on 01-05: AAA 15/12 = +25, CCC 6/5 = +20, BBB 17/22 = -22.73.
            IWorksheet ranks = report.Worksheets["Index Charts"];
            // Cells[row, column] is zero-based, so row 3 is sheet row 4; the four values are
            // columns A to D.
            Assert.Equal(new object[] { "AAA", 25.0, 1.0, 1.0 }, Enumerable.Range(0, 4).Select(c => ranks.Cells[3, c].Value));
            Assert.Equal(new object[] { "CCC", 20.0, 2.0, 1.0 }, Enumerable.Range(0, 4).Select(c => ranks.Cells[4, c].Value));
            Assert.Equal("BBB", ranks.Cells["A6"].Text);
            // 17 / 22 − 1 = −5/22, times 100 gives −500/22 ≈ −22.727.
            Assert.Equal(-500.0 / 22, (double)ranks.Cells["B6"].Value, 6);
            Assert.Equal(0.0, ranks.Cells["D6"].Value);
            Assert.Equal(2, ranks.Shapes["Chart"].Chart.SeriesCollection.Count);
            // The last 3 bars rebased to 100: AAA 12, 13, 15.
            IWorksheet indexes = report.Worksheets["Indexes"];
            // Three bars up to 01-05 are 01-03, 01-04 and 01-05, so the first index date in B3 is
            // 01-03.
            Assert.Equal(new DateTime(2024, 1, 3), ExcelReportsHelper.GetCellDate(indexes.Cells["B3"]));
            Assert.Equal("AAA", indexes.Cells["A4"].Text);
            // Each value is rounded to 9 digits and then compared within 1e-6 by RoundedComparer,
            // since 1300 / 12 and 1500 / 12 are not exact in binary.
            Assert.Equal(new[] { 100, 1300 / 12.0, 1500 / 12.0 }, new[] { "B4", "C4", "D4" }.Select(a => Math.Round((double)indexes.Cells[a].Value, 9)).ToArray(), new RoundedComparer());
        }

        // The change from the first date between the template's dates, per symbol, charted.
        [Theory]
        [InlineData("Percent Change.xlsx", (16 - 10) / 10.0, (30 - 20) / 20.0)]
        [InlineData("Value Change.xlsx", 6.0, 10.0)]
        public void ChangeReportsGiveTheChangeOfEachCloseFromTheFirstDate(string template, double aaa, double bbb)
        {
            var list = listWithBars(new Dictionary<string, double[]>
            {
                ["AAA"] = new double[] { 10, 11, 12, 13, 15, 16 },
                ["BBB"] = new double[] { 20, 21, 22, 18, 17, 30 },
            });
            IWorkbook workbook = ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, template));
            // Dates go in as workbook serial numbers from DateTimeToNumber; 01-01 to 01-08 spans
            // all six bars, so the Change sheet fills columns B to G.
            workbook.Names["ER_SETTING_FROMDATE"].RefersToRange.Value = workbook.DateTimeToNumber(new DateTime(2024, 1, 1));
            workbook.Names["ER_SETTING_TODATE"].RefersToRange.Value = workbook.DateTimeToNumber(new DateTime(2024, 1, 8));
            // The file name alone picks the task, "Percent Change.xlsx" starting with P and "Value
            // Change.xlsx" not; both run through the ExcelChangeTask base, and with no report date
            // set the dates come from the settings.
            var task = (ExcelChangeTask)(template.StartsWith("P") ? new ExcelPctChangeTask(workbook) : new ExcelValChangeTask(workbook));
            task.SymbolList = list;
            task.TaskStart(null);

            IWorkbook report = Factory.GetWorkbook(task.ReportFilename);
            IWorksheet change = report.Worksheets["Change"];
            Assert.Equal(new DateTime(2024, 1, 1), ExcelReportsHelper.GetCellDate(change.Cells["B3"]));
            Assert.Equal(new[] { "AAA", "BBB" }, new[] { "A4", "A5" }.Select(a => change.Cells[a].Text));
            Assert.Equal(0.0, change.Cells["B4"].Value);
            // G is the 01-08 column: percent gives fractions, (16 − 10) / 10 = 0.6 and (30 − 20) /
            // 20 = 0.5, value gives differences 6 and 10.
            Assert.Equal(aaa, (double)change.Cells["G4"].Value, 9);
            Assert.Equal(bbb, (double)change.Cells["G5"].Value, 9);
            var series = report.Worksheets["Chart"].Shapes["Chart"].Chart.SeriesCollection;
            Assert.Equal(new[] { "AAA", "BBB" }, Enumerable.Range(0, series.Count).Select(i => series[i].Name));
            // Each series' Values is cast to IRange to build "sheet!address", so the check covers
            // both the sheet and each symbol's own row from B to G.
            Assert.Equal(new[] { "Change!$B$4:$G$4", "Change!$B$5:$G$5" }, Enumerable.Range(0, 2).Select(i => ((IRange)series[i].Values).Worksheet.Name + "!" + ((IRange)series[i].Values).Address));
            // Template Info is gone from the report; the type stays in its name's comment.
            Assert.Null(report.Worksheets["Template Info"]);
            Assert.Equal(template.StartsWith("P") ? EdgeXcelTemplateType.PctChange : EdgeXcelTemplateType.ValChange, ExcelReportsHelper.GetTemplateType(report));
        }

        // Each day's rank of the symbols by the script, lowest first, beside their closes; the
        // chart follows the first symbol.
        [Fact]
        public void RelativeStrengthRanksTheSymbolsEachDayByTheScript()
        {
            var list = listWithBars(new Dictionary<string, double[]>
            {
                ["AAA"] = new double[] { 10, 11, 12, 13, 15, 16 },
                ["BBB"] = new double[] { 20, 21, 22, 18, 17, 30 },
                ["CCC"] = new double[] { 5, 5, 5, 6, 6, 6 },
            });
            IWorkbook template = ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, "Relative Strength.xlsx"));
            template.Names["ER_SETTING_RANK_FUNCTION"].RefersToRange.Value = "PctChg(C, 2)";
            // Every symbol is in inclusionSymbols, so none is left out; the rank script set above
            // replaces the template's own value.
            var task = new ExcelRelativeStrengthTask(template) { SymbolList = list, InputReportDate = new DateTime(2024, 1, 5), inclusionSymbols = new HashSet<string> { "AAA", "BBB", "CCC" } };
            task.TaskStart(null);

            IWorkbook report = Factory.GetWorkbook(task.ReportFilename);
            // 2-bar change on 01-04 (column E): AAA 13/11, BBB 18/21, CCC 6/5; on 01-05: AAA 25%, BBB -22.7%, CCC 20%.
            IWorksheet rank = report.Worksheets["Rank"];
            Assert.Equal(new[] { "AAA", "BBB", "CCC" }, new[] { "A4", "A5", "A6" }.Select(a => rank.Cells[a].Text));
            // The lowest change gets rank 1: on 01-04 BBB −14.3% ranks 1, AAA 18.2% ranks 2, CCC
            // 20% ranks 3; on 01-05 BBB −22.7%, CCC 20% and AAA 25% give 1, 2, 3. Columns B to F
            // are 01-01 to 01-05, the sixth bar being after the report date.
            Assert.Equal(new object[] { 2.0, 1.0, 3.0 }, new[] { "E4", "E5", "E6" }.Select(a => rank.Cells[a].Value));
            Assert.Equal(new object[] { 3.0, 1.0, 2.0 }, new[] { "F4", "F5", "F6" }.Select(a => rank.Cells[a].Value));
            // The Close sheet uses the same grid, so its column F holds each symbol's fifth close.
            Assert.Equal(new object[] { 15.0, 17.0, 6.0 }, new[] { "F4", "F5", "F6" }.Select(a => report.Worksheets["Close"].Cells[a].Value));
            // The chart's first series name covers AAA's row B4:F4, the first symbol of the list.
            Assert.Equal("$B$4:$F$4", report.Names["ER_SERIES1"].RefersToRange.Address);
        }

        // A date range picked on a chart fills Chart Statistics with one row a bar: its date, close and change.
        [Fact]
        public void ChartStatisticsListsEachBarOfTheChosenRange()
        {
            var list = listWithBars(new Dictionary<string, double[]> { ["AAA"] = new double[] { 10, 11, 12, 13, 15, 16 } });
            // The behaviour works on a WorkbookView, so the template is loaded into one; the using
            // block disposes the view.
            using (var view = new SpreadsheetGear.Windows.Forms.WorkbookView { ActiveWorkbook = Factory.GetWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, "Chart Statistics.xlsx")) })
            {
                var behavior = new JalveVel.Controls.ExcelChartStatisticsWorkbookBehavior();
                behavior.Initialize(view, null);
                // ChartEventDateRange with entry and exit dates is a date range picked on a chart;
                // the bars are read through the DataProvider passed in, here the list's data
                // manager entry for AAA.
                behavior.SetActiveSymbol(new SymbolClickedEventArgs { Symbol = "AAA", Purpose = SymbolClickedEventArgs.SymbolClickedPurpose.ChartEventDateRange,
                    EntryDate = new DateTime(2024, 1, 2), ExitDate = new DateTime(2024, 1, 4), DataProvider = list.GetDataManager()["AAA"] });
                // ER_DATE_START names the first data row; rows[i, 0] and rows[i, 1] index from it,
                // zero-based, into the date and close columns.
                IRange rows = view.ActiveWorkbook.Worksheets["Statistics"].Names["ER_DATE_START"].RefersToRange;
                // Dates are stored as OLE Automation serial numbers, hence FromOADate; both ends
                // of the range count, giving three rows from 01-02 to 01-04.
                Assert.Equal("01-02 11|01-03 12|01-04 13", string.Join("|", Enumerable.Range(0, 3).Select(i => DateTime.FromOADate((double)rows[i, 0].Value).ToString("MM-dd") + " " + rows[i, 1].Value)));
            }
        }

        // One row a day: the symbols counted, advances and declines from the breadth scan, and
        // the template's formulas over them.
        [Fact]
        public void HindenburgOmenCountsTheBreadthOfEachDay()
        {
            var list = listWithBars(new Dictionary<string, double[]>
            {
                ["AAA"] = new double[] { 10, 11, 12, 13, 15, 16 },
                ["BBB"] = new double[] { 20, 21, 22, 18, 17, 30 },
                ["CCC"] = new double[] { 5, 5, 5, 6, 6, 6 },
            });
            IWorkbook template = ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, "Hindenburg Omen.xlsx"));
            // The sheet then holds five rows, 01-01 on row 4 to 01-05 on row 8, as the fill range
            // A4:N8 below confirms.
            template.Names["ER_SETTING_MAXLOOKBACK"].RefersToRange.Value = 5;
            var task = new ExcelHindenburgOmenTask(template) { SymbolList = list, InputReportDate = new DateTime(2024, 1, 5), inclusionSymbols = new HashSet<string> { "AAA", "BBB", "CCC" } };
            task.TaskStart(null);

            IWorksheet data = Factory.GetWorkbook(task.ReportFilename).Worksheets["Data"];
            // 01-04: AAA and CCC up, BBB down; 01-05: AAA up, BBB down, CCC unchanged.
            Assert.Equal(new DateTime(2024, 1, 5), ExcelReportsHelper.GetCellDate(data.Cells["A8"]));
            // H counts the symbols, M the advances and N the declines: 3, 2, 1 on 01-04 and 3, 1,
            // 1 on 01-05; B comes from the template's formulas, 1 then 0.
            Assert.Equal(new object[] { 3.0, 2.0, 1.0, 1.0 }, new[] { "H7", "M7", "N7", "B7" }.Select(a => data.Cells[a].Value));
            Assert.Equal(new object[] { 3.0, 1.0, 1.0, 0.0 }, new[] { "H8", "M8", "N8", "B8" }.Select(a => data.Cells[a].Value));
            Assert.Equal("$A$4:$N$8", ExcelReportsHelper.GetDataFillRange(data).Address);
        }

        // Each symbol's bars go to a CSV file of its own in the chosen folder, listed in the report;
        // a Last Bar Values report run before on the list leaves its dates to itself.
        [Fact]
        public void ExportToCSVWritesEachSymbolsBarsToItsFile()
        {
            // The price file is written before the providers are reset on the next lines.
            string prices = Directory.CreateDirectory(Path.Combine(PathResolver.UserDocumentsRoot, "Price Data")).FullName;
            File.WriteAllLines(Path.Combine(prices, "AAA.csv"), new[] { "Date,Open,High,Low,Close,Volume", "2024-01-01,10,11,9,10,1000", "2024-01-02,11,12,10,11,1000", "2024-01-03,12,13,11,12,1000" });
            Providers.ConfigurationFilename = null; // the price files of this test's documents
            // No cache file is written for this list, unlike listWithBars; the three exported bars
            // match AAA.csv.
            var list = new InMemorySymbolList(new List<SymbolInfo> { new SymbolInfo("AAA", "AAA") }, null);
            // This earlier run uses report date 01-02; the export below still writes the 01-03
            // bar, so that date did not carry over to the list.
            new ExcelLastBarEventsTask(ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, "Last Bar Values.xlsx")))
            { SymbolList = list, InputReportDate = new DateTime(2024, 1, 2) }.TaskStart(null);
            IWorkbook template = ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, "Export To CSV.xlsx"));
            // The output folder lies under root, so Dispose removes it.
            string folder = Directory.CreateDirectory(Path.Combine(root, "CSV")).FullName;
            template.Names["ER_SETTING_OUTPUTFOLDER"].RefersToRange.Value = folder;
            var task = new ExcelExportToCSVTask(template) { SymbolList = list, inclusionSymbols = new HashSet<string> { "AAA" } };
            task.TaskStart(null);

            // The written file repeats the input line for line, header included, in ascending date
            // order.
            Assert.Equal(new[] { "Date,Open,High,Low,Close,Volume", "2024-01-01,10,11,9,10,1000", "2024-01-02,11,12,10,11,1000", "2024-01-03,12,13,11,12,1000" },
                File.ReadAllLines(Path.Combine(folder, "AAA.csv")));
            IWorksheet report = Factory.GetWorkbook(task.ReportFilename).Worksheets["Report"];
            // Row 7 holds the symbol, the bar count 3 and the path written; D7 is the last
            // exported date.
            Assert.Equal(new object[] { "AAA", 3.0, Path.Combine(folder, "AAA.csv") }, new[] { "A7", "E7", "F7" }.Select(a => report.Cells[a].Value));
            Assert.Equal(new DateTime(2024, 1, 3), ExcelReportsHelper.GetCellDate(report.Cells["D7"]));
        }

        // Under a culture with a decimal comma the prices still print with a point, one field each.
        [Fact]
        public void ExportToCSVWritesPricesWithAPointUnderADecimalCommaCulture()
        {
            IWorkbook template = ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, "Export To CSV.xlsx"));
            string folder = Directory.CreateDirectory(Path.Combine(root, "CSV")).FullName;
            template.Names["ER_SETTING_OUTPUTFOLDER"].RefersToRange.Value = folder;
            // ownPriceFiles runs in this initializer, before the culture switch, so the input file
            // is written under the original culture and only TaskStart runs under de-DE.
            var task = new ExcelExportToCSVTask(template)
            { SymbolList = ownPriceFiles(new Dictionary<string, double[]> { ["AAA"] = new double[] { 10.5 } }), inclusionSymbols = new HashSet<string> { "AAA" } };
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as decimal separator, so 10.5 printed by culture would read
            // "10,5" and split into two CSV fields.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("de-DE");
            try
            {
                task.TaskStart(null);
            }
            finally
            {
                // Restored in finally so a failing run does not leave the thread in de-DE for
                // later tests.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            // High 11.5 and low 9.5 come from ownPriceFiles adding and subtracting 1 from the
            // close.
            Assert.Equal(new[] { "Date,Open,High,Low,Close,Volume", "2024-01-01,10.5,11.5,9.5,10.5,1000" }, File.ReadAllLines(Path.Combine(folder, "AAA.csv")));
        }

        // A Descending sort direction writes the newest bar first.
        [Fact]
        public void ExportToCSVWritesNewestBarFirstWhenDescending()
        {
            IWorkbook template = ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, "Export To CSV.xlsx"));
            string folder = Directory.CreateDirectory(Path.Combine(root, "CSV")).FullName;
            template.Names["ER_SETTING_OUTPUTFOLDER"].RefersToRange.Value = folder;
            // The direction is plain text in its named cell.
            template.Names["ER_SETTING_SORTDIRECTION"].RefersToRange.Value = "Descending";
            var task = new ExcelExportToCSVTask(template)
            { SymbolList = ownPriceFiles(new Dictionary<string, double[]> { ["AAA"] = new double[] { 10, 11 } }), inclusionSymbols = new HashSet<string> { "AAA" } };
            task.TaskStart(null);

            // With two bars the 01-02 line comes before 01-01; the header stays first.
            Assert.Equal(new[] { "Date,Open,High,Low,Close,Volume", "2024-01-02,11,12,10,11,1000", "2024-01-01,10,11,9,10,1000" }, File.ReadAllLines(Path.Combine(folder, "AAA.csv")));
        }

        // Each day's percent rank of the symbols' % change, its average, change and acceleration,
        // newest day first, and the dashboard's top and bottom.
        [Fact]
        public void GroupRotationRanksRankChangesAndDashboard()
        {
            var list = listWithBars(new Dictionary<string, double[]>
            {
                ["AAA"] = new double[] { 10, 11, 12, 13, 15, 16 },
                ["BBB"] = new double[] { 20, 21, 22, 18, 17, 30 },
                ["CCC"] = new double[] { 5, 5, 5, 6, 6, 6 },
            });
            IWorkbook template = ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, "Group Rotation Ranks.xlsx"));
            // Both periods are 2: the change is taken over 2 bars and the rank averaged over 2
            // days.
            template.Names["ER_SETTING_PCTCHG_PERIOD"].RefersToRange.Value = 2;
            template.Names["ER_SETTING_RANKAVG_PERIOD"].RefersToRange.Value = 2;
            var task = new ExcelGroupRotationTask(template) { SymbolList = list, InputReportDate = new DateTime(2024, 1, 5), inclusionSymbols = new HashSet<string> { "AAA", "BBB", "CCC" } };
            task.TaskStart(null);

            IWorkbook report = Factory.GetWorkbook(task.ReportFilename);
            // 2-bar % change, AAA/BBB/CCC: 01-03 20/10/0, 01-04 18.2/-14.3/20, 01-05 25/-22.7/20; percent
            // ranks 01-04 .5/0/1, 01-05 1/0/.5; their 2-day average on 01-05 .75/0/.75, on 01-04
            // .75/.25/.5; the change .0/-.25/.25. Rows go by the newest value, highest first.
            Func<string, object[]> newest = sheet => new[] { "AAA", "BBB", "CCC" }.Select(symbol =>
                report.Worksheets[sheet].Cells[Enumerable.Range(3, 3).Single(r => report.Worksheets[sheet].Cells[r, 0].Text == symbol), 2].Value).ToArray();
            // newest looks up each symbol's row among sheet rows 4 to 6 by column A, because each
            // sheet sorts its rows by its own newest value, and reads column C; Single throws on a
            // missing or repeated symbol.
            Assert.Equal(new object[] { 1.0, 0.0, 0.5 }, newest("PercentRank"));
            Assert.Equal(new object[] { 0.75, 0.0, 0.75 }, newest("AverageRank"));
            Assert.Equal(new object[] { 0.0, -0.25, 0.25 }, newest("RankChange"));
            // BBB's average rank 0 is the lowest, so it sorts to the last of the three rows.
            Assert.Equal("BBB", report.Worksheets["AverageRank"].Cells["A6"].Text);
            IWorksheet dashboard = report.Worksheets["Dashboard"];
            // AAA and CCC tie at 0.75, so the dashboard's first two rows are checked by value
            // only, not by symbol.
            Assert.Equal(new object[] { 0.75, 0.75, 0.0 }, new[] { "C6", "C7", "C8" }.Select(a => dashboard.Cells[a].Value));
            // Row 32 holds CCC's newest average 0.75, the previous one 0.5 and the change 0.25.
            Assert.Equal(new object[] { "CCC", 0.75, 0.5, 0.25 }, new[] { "A32", "C32", "D32", "E32" }.Select(a => dashboard.Cells[a].Value));
        }

        // One column a symbol, repeated from the template's group: the correlation of each row's
        // closes with that symbol's over the bars set.
        [Fact]
        public void CorrelationMatrixCorrelatesEverySymbolWithEveryOther()
        {
            var list = listWithBars(new Dictionary<string, double[]>
            {
                ["AAA"] = new double[] { 10, 11, 12, 13, 15, 16 },
                ["BBB"] = new double[] { 21, 23, 25, 27, 31, 33 },
                ["CCC"] = new double[] { 30, 29, 28, 27, 25, 24 },
            });
            IWorkbook template = ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, "Correlation Matrix.xlsx"));
            // Three bars up to 01-05 are 01-03 to 01-05: AAA 12, 13, 15, BBB 25, 27, 31 and CCC
            // 28, 27, 25.
            template.Names["ER_SETTING_BARS"].RefersToRange.Value = 3;
            // This task is given ReportDate, where the other tasks take InputReportDate.
            var task = new ExcelCorrelationMatrixTask(template) { SymbolList = list, ReportDate = new DateTime(2024, 1, 5), inclusionSymbols = new HashSet<string> { "AAA", "BBB", "CCC" } };
            task.TaskStart(null);

            IWorksheet values = Factory.GetWorkbook(task.ReportFilename).Worksheets["Values"];
            // Over 01-03..01-05 BBB = 2 x AAA + 1 and CCC = 40 - AAA.
            Assert.Equal(new[] { "CorrelationPrice(AAA, 3)", "CorrelationPrice(BBB, 3)", "CorrelationPrice(CCC, 3)", "" }, new[] { "E4", "F4", "G4", "H4" }.Select(a => values.Cells[a].Text));
            // Row 5 is AAA: exact linear relations give +1 with itself and BBB and −1 with CCC,
            // rounded to 9 digits to absorb floating error; row 7 is CCC, so the signs flip.
            Assert.Equal(new[] { 1.0, 1.0, -1.0 }, new[] { "E5", "F5", "G5" }.Select(a => Math.Round((double)values.Cells[a].Value, 9)));
            Assert.Equal(new[] { -1.0, -1.0, 1.0 }, new[] { "E7", "F7", "G7" }.Select(a => Math.Round((double)values.Cells[a].Value, 9)));
        }

        // Each row of the settings is a simulation of the template's own scripts; the report has
        // a row of figures for each.
        [Fact]
        public void TradeSimulationBatchRunsEachSettingsRowWithTheTemplatesScripts()
        {
            var list = listWithBars(new Dictionary<string, double[]> { ["AAA"] = new double[] { 10, 11, 10, 12, 15, 16 } });
            IWorkbook template = ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, "Trade Simulation Batch.xlsx"));
            // The same F2 value, dates and closes are used by the trade-charting test below.
            template.Worksheets["Simulation Settings"].Cells["F2"].Value = 1;
            template.Names["ER_SETTING_FROM"].RefersToRange.Value = template.DateTimeToNumber(new DateTime(2024, 1, 1));
            template.Names["ER_SETTING_TO"].RefersToRange.Value = template.DateTimeToNumber(new DateTime(2024, 1, 8));
            var task = new TSSelfContainedTemplate(template) { SymbolList = list, inclusionSymbols = new HashSet<string> { "AAA" } };
            task.TaskStart(null);

            // Returns 12/10 − 1 = 0.2 and 16/15 − 1 = 1/15 are averaged, as are highs 13/10 − 1 =
            // 0.3 and 17/15 − 1 = 2/15, and lows 1 − 9/10 = 0.1 and 1 − 14/15 = 1/15;
            // RoundedObjects compares doubles within 1e-9 and text exactly.
            IWorksheet report = Factory.GetWorkbook(task.ReportFilename).Worksheets["Performance Report"];
            // The rise of 01-02 buys the 01-03 open (10) and sells a bar later at the close (12); that
            // of 01-04 buys 15 and sells 16. Highs 13 and 17, lows 9 and 14 while held.
            Assert.Equal(new object[] { "Rise", 2.0, (0.2 + 1 / 15.0) / 2, 1.0, 2.0, (0.3 + 2 / 15.0) / 2, (0.1 + 1 / 15.0) / 2 },
                Enumerable.Range(0, 7).Select(c => report.Cells[3, c].Value), new RoundedObjects());
        }

        // On the Excel Templates page: the picked template, the ticked symbols of the chosen list and
        // the date in the box; the Run button's report opens in a tab of the Reports Viewer, where
        // its template's behaviour puts its buttons.
        [Fact]
        public void ThePageRunsThePickedTemplateAndTheReportOpensInTheViewer()
        {
            // Settings are reloaded from storage so no earlier test's in-memory values carry in.
            Properties.Settings.Default.Reload();
            Properties.Settings.Default.FirstRunDataSetupComplete = true;
            Directory.CreateDirectory(PathResolver.UserSymbolListsDir);
            // The "#NotUsed=CCC" line is what leaves CCC unticked, so the report below lists AAA
            // and BBB only.
            File.WriteAllLines(Path.Combine(PathResolver.UserSymbolListsDir, "Groups.txt"), new[] { "AAA", "BBB", "CCC", "#NotUsed=CCC" });
            SymbolListManager.Instance.SymbolListsDir = null;
            var form = new JalveVel.UI.JalveVelForm();
            var page = JalveVel.UI.ExcelTemplatesUserControl.Instance;
            // Clearing each tab page detaches its controls before the form closes, so closing does
            // not dispose the singleton page and viewer along with the form.
            form.FormClosing += (s, e) => { foreach (TabPage tab in form.Controls.OfType<DevExpress.XtraTab.XtraTabControl>().Single().TabPages) tab.Controls.Clear(); };
            try
            {
                form.Show();
                // Waits until the page's private _loadingBar field, read by reflection, is null.
                pump(() => field<ProgressBar>(page, "_loadingBar") == null);
                // The page is made once a run: its library is read again from this test's folders.
                ExcelTemplateLibrary.Instance.PrepareUserConfig();
                ExcelTemplateLibrary.Instance.LoadLibraryFromTemplates(ExcelTemplateLibrary.GetAllTemplates());
                var symbols = field<JalveVel.Controls.ActiveSymbols>(page, "activeSymbols1");
                SymbolListPanel.Select(symbols, "my lists/groups");
                // The bars are written after the list is selected, into the cache file of that
                // selected list.
                withBars(symbols.SelectedSymbolList, new Dictionary<string, double[]>
                {
                    ["AAA"] = new double[] { 10, 11, 12, 13, 15, 16 },
                    ["BBB"] = new double[] { 20, 21, 22, 18, 17, 30 },
                    ["CCC"] = new double[] { 5, 5, 5, 6, 6, 6 },
                });
                // The picker takes both the category file and the template file.
                field<JalveVel.Controls.ExcelTemplatePicker>(page, "excelTemplatePicker1").SetSelectedTemplate(
                    Path.Combine(PathResolver.SystemExcelTemplatesDir, "Reports.category.xml"), Path.Combine(PathResolver.SystemExcelTemplatesDir, "Group Rotation.xlsx"));
                // The settings are edited in the page's copy of the template, as a user does.
                IWorkbook shown = field<JalveVel.Controls.TemplateView>(page, "templateView1").workbookView1.ActiveWorkbook;
                shown.Names["ER_SETTING_SCRIPT"].RefersToRange.Value = "PctChg(C, 2)";
                shown.Names["ER_SETTING_BARS"].RefersToRange.Value = 3;
                // The date box is a DevExpress BarEditItem; its EditValue becomes the report date.
                field<DevExpress.XtraBars.BarEditItem>(page, "barEditDate").EditValue = new DateTime(2024, 1, 5);
                // Raising Idle runs the idle-time handlers before the click, as a message loop
                // would between the edits and the press.
                Application.RaiseIdle(EventArgs.Empty);
                // The click only starts the run; the report shows up later in the viewer, hence
                // the wait below.
                field<DevExpress.XtraBars.BarButtonItem>(page, "btnRun").PerformClick();
                var viewer = JalveVel.Controls.ReportsViewerUserControl.Instance;
                // Another test's report may stand open in the viewer: wait for this run's own.
                pump(() => viewer.TabbedView.ActiveDocument?.Caption.StartsWith("Group Rotation") == true);

                IWorkbook report = viewer.GetActiveWorkbookViewer().Workbook;
                // AAA and BBB only (CCC is not ticked): 2-bar change on 01-05 AAA +25, BBB -22.73.
                Assert.Equal(new[] { "AAA", "BBB" }, new[] { "A4", "A5" }.Select(a => report.Worksheets["Index Charts"].Cells[a].Text));
                Assert.Equal(25.0, report.Worksheets["Index Charts"].Cells["B4"].Value);
                // This report keeps its Template Info sheet, with the two shapes the template's
                // behaviour adds.
                Assert.Equal(2, report.Worksheets["Template Info"].Shapes.Count);
            }
            finally
            {
                // Closing in finally fires the FormClosing handler above even when an assert
                // fails.
                form.Close();
            }
        }

        // A report on a list of the user's own price files names its list: a symbol selected in it
        // charts that list's bars, not the chart's own end-of-day provider's (the data server's).
        [Fact]
        public void ASymbolSelectedInAReportChartsTheBarsOfTheReportsList()
        {
            // Two bars, 9 and 10, and report date 01-02, so the report's one row shows AAA at its
            // close 10.
            var task = new ExcelLastBarEventsTask(ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, "Last Bar Values.xlsx")))
            { SymbolList = ownPriceFiles(new Dictionary<string, double[]> { ["AAA"] = new double[] { 9, 10 } }), InputReportDate = new DateTime(2024, 1, 2) };
            task.TaskStart(null);

            // A4 is the first data row of the Values sheet, AAA's.
            var chart = chartOfSelected(task.ReportFilename, "Values", "A4");
            Assert.Equal("AAA", chart.Symbol);
            // The null-conditional turns a chart with no provider into null, which fails the
            // comparison with 10.
            Assert.Equal(10.0, chart.Chart.DataProvider?["CLOSE"].Last());
        }

        // A batch's trade simulation on a list of own price files names its list too: a trade
        // selected in its Trade List charts the bars it was simulated on.
        [Fact]
        public void ATradeSelectedInABatchsSimulationChartsTheBarsOfItsList()
        {
            IWorkbook template = ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, "Trade Simulation Batch.xlsx"));
            template.Worksheets["Simulation Settings"].Cells["F2"].Value = 1;
            template.Names["ER_SETTING_FROM"].RefersToRange.Value = template.DateTimeToNumber(new DateTime(2024, 1, 1));
            template.Names["ER_SETTING_TO"].RefersToRange.Value = template.DateTimeToNumber(new DateTime(2024, 1, 8));
            new TSSelfContainedTemplate(template) { SymbolList = ownPriceFiles(new Dictionary<string, double[]> { ["AAA"] = new double[] { 10, 11, 10, 12, 15, 16 } }), inclusionSymbols = new HashSet<string> { "AAA" } }
                .TaskStart(null);

            // The simulation's workbook is found by name pattern anywhere under root; Single
            // requires exactly one.
            var chart = chartOfSelected(Directory.GetFiles(root, "TradeSimulation_*.xlsx", SearchOption.AllDirectories).Single(), "Trade List", "A3");
            Assert.Equal("AAA", chart.Symbol);
            // 16 is the last of the six closes, so the chart holds all the list's bars.
            Assert.Equal(16.0, chart.Chart.DataProvider?["CLOSE"].Last());
        }

        // A batch's Monte Carlo workbook, linked from its summary, names the list of the trades it
        // copies: a trade selected in it charts that list's bars too.
        [Fact]
        public void ATradeSelectedInABatchsMonteCarloChartsTheBarsOfItsList()
        {
            IWorkbook batch = ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, "TradeSimulationBatch.xlsx"));
            // set takes name and value pairs: dates overridden with 1, the range 01-01 to 01-08,
            // 20 Monte Carlo runs and an output folder under root.
            SimulationTemplateTests.set(batch, "ER_SETTING_FILE", SimulationTemplateTests.config(root), "ER_SETTING_FOLDER", Path.Combine(root, "out"), "ER_SETTING_OVERRIDEDATES", 1,
                "ER_SETTING_FROM", new DateTime(2024, 1, 1), "ER_SETTING_TO", new DateTime(2024, 1, 8), "ER_SETTING_MC_NUMBEROFRUNS", 20);
            var task = new TSBatchTask(batch) { SymbolList = ownPriceFiles(new Dictionary<string, double[]> { ["AAA"] = new double[] { 10, 11, 10, 12, 15, 16 } }), inclusionSymbols = new HashSet<string> { "AAA" } };
            task.TaskStart(null);

            // The hyperlink in Q6 of the Summary gives the Monte Carlo workbook's path, which is
            // opened and charted.
            var chart = chartOfSelected(Factory.GetWorkbook(task.ReportFilename).Worksheets["Summary"].Cells["Q6"].Hyperlinks[0].Address, "Trade List", "A3");
            Assert.Equal("AAA", chart.Symbol);
            Assert.Equal(16.0, chart.Chart.DataProvider?["CLOSE"].Last());
        }

        // The Monte Carlo workbooks of a multi-factor analysis of a batch's trades name the list the
        // trades ran on: a trade selected in one charts that list's bars.
        [Fact]
        public void ATradeSelectedInAMultiFactorsMonteCarloChartsTheBarsOfItsList()
        {
            IWorkbook batch = ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, "TradeSimulationBatch.xlsx"));
            SimulationTemplateTests.set(batch, "ER_SETTING_FILE", SimulationTemplateTests.config(root), "ER_SETTING_FOLDER", Path.Combine(root, "out"), "ER_SETTING_OVERRIDEDATES", 1,
                "ER_SETTING_FROM", new DateTime(2024, 1, 1), "ER_SETTING_TO", new DateTime(2024, 1, 8), "ER_SETTING_MC_NUMBEROFRUNS", 20);
            var list = ownPriceFiles(new Dictionary<string, double[]> { ["AAA"] = new double[] { 10, 11, 10, 12, 15, 16 } });
            var task = new TSBatchTask(batch) { SymbolList = list, inclusionSymbols = new HashSet<string> { "AAA" } };
            task.TaskStart(null);
            IWorkbook mf = ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, "MultiFactorAnalysis.xlsx"));
            // The trade list path comes from P6's hyperlink, written in quotes with a trailing
            // space.
            SimulationTemplateTests.set(mf, "ER_SETTING_TRADELIST_FILES", $"\"{Factory.GetWorkbook(task.ReportFilename).Worksheets["Summary"].Cells["P6"].Hyperlinks[0].Address}\" ", "ER_SETTING_MC_NUMBEROFRUNS", 20);
            // The multi-factor task is given the same list object as the batch.
            var mfTask = new MFTask(mf) { SymbolList = list };
            mfTask.TaskStart(null);

            // The first summary record's FileLink hyperlink leads to one of its Monte Carlo
            // workbooks.
            var chart = chartOfSelected(new MFSummaryWrapper(Factory.GetWorkbook(mfTask.ReportFilename).Worksheets["Summary"]).GetSummaryReportRecords()[0].FileLink.Hyperlinks[0].Address, "Trade List", "A3");
            Assert.Equal("AAA", chart.Symbol);
            Assert.Equal(16.0, chart.Chart.DataProvider?["CLOSE"].Last());
        }

        // Every exported row of Export To CSV charts its symbol, not the first row alone.
        [Fact]
        public void EachExportedRowChartsItsSymbol()
        {
            IWorkbook template = ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, "Export To CSV.xlsx"));
            template.Names["ER_SETTING_OUTPUTFOLDER"].RefersToRange.Value = Directory.CreateDirectory(Path.Combine(root, "CSV")).FullName;
            var task = new ExcelExportToCSVTask(template)
            { SymbolList = ownPriceFiles(new Dictionary<string, double[]> { ["AAA"] = new double[] { 10, 11 }, ["BBB"] = new double[] { 20, 21 } }), inclusionSymbols = new HashSet<string> { "AAA", "BBB" } };
            task.TaskStart(null);

            // Row 8 is the second exported symbol, BBB, after AAA on row 7; its last close is 21.
            var chart = chartOfSelected(task.ReportFilename, "Report", "A8");
            Assert.Equal("BBB", chart.Symbol);
            Assert.Equal(21.0, chart.Chart.DataProvider?["CLOSE"].Last());
        }

        // The list "my lists/own" of the user's own price files, one a symbol, the closes one a
        // weekday from 2024-01-01.
        SymbolList ownPriceFiles(Dictionary<string, double[]> closes)
        {
            // Files go to Price Data under the test's documents root; each line is date, open,
            // high, low, close and volume as in withBars, without the symbol column.
            string prices = Directory.CreateDirectory(Path.Combine(PathResolver.UserDocumentsRoot, "Price Data")).FullName;
            foreach (var s in closes)
            {
                var lines = new List<string> { "Date,Open,High,Low,Close,Volume" };
                DateTime day = new DateTime(2024, 1, 1);
                foreach (double c in s.Value)
                {
                    lines.Add($"{day:yyyy-MM-dd},{c},{c + 1},{c - 1},{c},1000");
                    day = day.AddDays(day.DayOfWeek == DayOfWeek.Friday ? 3 : 1);
                }
                File.WriteAllLines(Path.Combine(prices, s.Key + ".csv"), lines);
            }
            Providers.ConfigurationFilename = null; // the price files of this test's documents
            // The "#DataProvider=Price Files" header ties the list to the price files, and its
            // name Own.txt matches the key "my lists/own" looked up below.
            File.WriteAllLines(Path.Combine(Directory.CreateDirectory(PathResolver.UserSymbolListsDir).FullName, "Own.txt"), new[] { "#DataProvider=Price Files" }.Concat(closes.Keys));
            // SymbolListsDir is reset after Own.txt exists, so the lookup on the next line finds
            // the new list.
            SymbolListManager.Instance.SymbolListsDir = null;
            return SymbolListManager.Instance.SymbolListViewModel.FindNodeByCompositeKey("my lists/own").SymbolList;
        }

        // The chart of a cell selected in a report, as the Reports Viewer shows it.
        static JalveVel.Controls.BarChart.Win.BarChartControl chartOfSelected(string reportFilename, string sheet, string cell)
        {
            // The main window stands first, shown on the Reports Viewer as in the program: it registers the commands the
            // reports viewer takes, and its docked chart, loaded, keeps replay off when a pick gives it a date.
            Properties.Settings.Default.FirstRunDataSetupComplete = true;
            // The main window comes from MainWindowTests.openMainWindow and is shown before any
            // report opens.
            var main = MainWindowTests.openMainWindow();
            main.Show();
            main.SetSelectedTabPageIndex(1);
            // DoEvents lets the tab switch settle before the report form is built.
            Application.DoEvents();
            using (var form = new Form())
            {
                try
                {
                    // The viewer control opens the report file itself; Dock fill gives it the
                    // form's whole client area.
                    var report = new JalveVel.UI.WorkbookViewerUserControl(reportFilename) { Dock = DockStyle.Fill };
                    form.Controls.Add(report);
                    form.Show();
                    // ViewChart opens the popup chart before the cell is selected, so the
                    // selection has a chart to drive.
                    SecurityChartPopupManager.Instance.ViewChart();
                    // Selecting the cell is what the viewer reacts to; DoEvents afterwards lets
                    // that handler run before the chart is read.
                    report.Workbook.Worksheets[sheet].Cells[cell].Select();
                    Application.DoEvents();
                    // The chart is read before finally closes the main window and the using block
                    // disposes the form.
                    return SecurityChartPopupManager.Instance.Chart;
                }
                finally
                {
                    main.Close();
                }
            }
        }

        /// <summary>
        /// Reads a non-public instance field of the object's runtime type by reflection; private
        /// fields declared on a base class are not found, an unknown name makes GetValue throw
        /// NullReferenceException, and a wrong T fails the cast.
        /// </summary>
        internal static T field<T>(object o, string name) => (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// Pumps the message loop every 20 ms for up to 30 seconds, about 1,500 rounds, until done
        /// holds, then asserts it once more; StackTrace(1, true) skips pump's own frame, so the
        /// message names the waiting caller, with file and line where symbols exist.
        /// </summary>
        internal static void pump(Func<bool> done)
        {
            for (var until = DateTime.Now.AddSeconds(30); !done() && DateTime.Now < until; System.Threading.Thread.Sleep(20))
                Application.DoEvents();
            Assert.True(done(), "waited for " + new System.Diagnostics.StackTrace(1, true).GetFrame(0));
        }

        class RoundedObjects : IEqualityComparer<object>
        {
            /// <summary>
            /// new hides the inherited static object.Equals(object, object); two doubles within
            /// 1e-9 match, and any other pair, strings included, falls back to object.Equals.
            /// </summary>
            public new bool Equals(object x, object y) => x is double a && y is double b ? Math.Abs(a - b) < 1e-9 : object.Equals(x, y);
            /// <summary>
            /// A constant hash puts every value in one bucket, so equality rests on Equals alone
            /// and two close doubles are never split by their hashes.
            /// </summary>
            public int GetHashCode(object obj) => 0;
        }

        class RoundedComparer : IEqualityComparer<double>
        {
            /// <summary>
            /// The 1e-6 tolerance suits the rebased index values, which are already rounded to 9
            /// digits.
            /// </summary>
            public bool Equals(double x, double y) => Math.Abs(x - y) < 1e-6;
            public int GetHashCode(double obj) => 0;
        }
    }
}
