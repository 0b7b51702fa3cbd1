using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalveVel.Core;
using JalveVel.Edge;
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
        readonly string root = Path.Combine(Path.GetTempPath(), "JalveVelReports-" + Guid.NewGuid().ToString("N"));

        public ReportTaskTests()
        {
            PathResolver.UseRoots(Path.Combine(root, "LocalAppData"), Path.Combine(root, "Documents"));
            DeploymentHelper.DeployAppDataZippedFiles(true);
            Licenser.License = new LicensePermanentFull();
            _ = typeof(VALLATRO.CLOSE); // the system scripts the templates name
        }

        public void Dispose()
        {
            Licenser.License = null;
            PathResolver.UseRoots(null, null);
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        // A symbol list whose cached snapshot holds the closes, one a weekday from 2024-01-01.
        SymbolList listWithBars(Dictionary<string, double[]> closes)
        {
            var list = new InMemorySymbolList(closes.Keys.Select(s => new SymbolInfo(s, s)).ToList(), null);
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
            Directory.CreateDirectory(Path.GetDirectoryName(list.CacheFilename));
            File.WriteAllLines(list.CacheFilename, lines);
            return list;
        }

        [Fact]
        public void TemplateLibraryListsTheShippedTemplatesByCategoryAndKeepsFavourites()
        {
            var library = ExcelTemplateLibrary.Instance;
            library.PrepareUserConfig();
            library.LoadLibraryFromFiles();
            var categories = library.TemplateDataSet.Tables["Categories"].Rows.Cast<System.Data.DataRow>()
                .OrderBy(r => (decimal)r["Order"]).Select(r => (string)r["Name"]).ToList();
            Assert.Equal(new[] { "Favorites", "My Templates" }, categories.Take(2));
            Assert.Contains("Reports", categories);

            string reports = Path.Combine(PathResolver.SystemExcelTemplatesDir, "Reports.category.xml");
            var template = library.GetTemplatesInCategory(reports).Single();
            Assert.Equal("Last Bar Values", template.Name);
            Assert.True(template.CanRun);
            Assert.Empty(library.GetTemplatesInCategory(PathResolver.SystemCategoryMyTemplatesFilename));

            library.AddToFavorites(template.Filename);
            Assert.Same(template, library.GetTemplatesInCategory(PathResolver.SystemCategoryFavoritesFilename).Single());
            Assert.True(template.IsFavorite);
            library.RemoveFromFavorites(template.Filename);
            Assert.Empty(library.GetTemplatesInCategory(PathResolver.SystemCategoryFavoritesFilename));
        }

        [Fact]
        public void LastBarValuesWritesEachScriptOnTheLastBarAtTheReportDate()
        {
            var list = listWithBars(new Dictionary<string, double[]>
            {
                ["BBB"] = new double[] { 20, 21, 22, 18, 17, 30 },
                ["AAA"] = new double[] { 10, 11, 12, 13, 15, 16 },
            });
            IWorkbook template = ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, "Last Bar Values.xlsx"));
            Assert.Equal(EdgeXcelTemplateType.LastBarEvents, ExcelReportsHelper.GetTemplateType(template));
            // Friday 01-05 is the fifth bar: the sixth (01-08) is after the report date.
            var task = new ExcelLastBarEventsTask(template) { SymbolList = list, InputReportDate = new DateTime(2024, 1, 5) };
            Assert.True(Licenser.AllowRunExcelTask(task.MinRequiredTemplateLicense));
            task.TaskStart(null);

            IWorksheet values = Factory.GetWorkbook(task.ReportFilename).Worksheets["Values"];
            Assert.Equal("AAA", values.Cells["A4"].Text);
            Assert.Equal(15.0, values.Cells["B4"].Value);
            Assert.Equal((12 + 13 + 15) / 3.0, (double)values.Cells["C4"].Value, 6);
            Assert.Equal("BBB", values.Cells["A5"].Text);
            Assert.Equal(17.0, values.Cells["B5"].Value);
            Assert.Equal((22 + 18 + 17) / 3.0, (double)values.Cells["C5"].Value, 6);
            // The template's first row gives each row its formula.
            Assert.Equal("=IF(B5>C5,\"Yes\",\"No\")", values.Cells["D5"].Formula);
            Assert.Equal("$A$4:$D$5", ExcelReportsHelper.GetDataFillRange(values).Address);
        }
    }
}
