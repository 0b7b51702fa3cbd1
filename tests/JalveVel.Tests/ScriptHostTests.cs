/*
 * Tests the script host end to end: it lists the system script libraries by category, runs scripts
 * by name on six hand-made bars, compiles an XML library to a DLL and reloads it, reports compile
 * errors and security violations, compiles pasted script text, saves to and deletes from My
 * Scripts, and creates a script in the main window's designer. The static constructor points the
 * program's roots at one temporary folder that all tests in the class share, and empties it once
 * per run. Write and Library reuse a single XML file in that folder. Run asks a formula for its
 * named series over a fresh Bars each time, so every expected value follows from the Close array.
 */
using JalveVel.Business;
using JalveVel.Controls.BarChart;
using JalveVel.Core;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Licensing;
using JalveVel.UI;
using System.Windows.Forms;
using Xunit;

namespace JalveVel.Tests
{
    public class ScriptHostTests
    {
        /// <summary>
        /// Open equals close, and high and low sit one either side, so each expected series is a
        /// plain function of these six values.
        /// </summary>
        static readonly double[] Close = { 10, 11, 12, 11, 13, 14 };
        static readonly string Temp = Path.Combine(Path.GetTempPath(), "ScriptHostTests");

        // The program's folders in a temporary folder; the build places the script libraries in the
        // Scripts folder beside the running code, as beside the program.
        static ScriptHostTests()
        {
            // Emptied once per run, before the roots point into it, so files saved by an earlier
            // run, such as My Scripts, are gone.
            if (Directory.Exists(Temp))
                Directory.Delete(Temp, true);
            PathResolver.UseRoots(Path.Combine(Temp, "Local"), Path.Combine(Temp, "Docs"));
        }

        /// <summary>
        /// Six consecutive calendar days from 01-01 built with AddDays, weekends included. Volume
        /// is 100 on every bar.
        /// </summary>
        static MemoryDataProvider Bars() => new MemoryDataProvider(
            Enumerable.Range(0, 6).Select(i => new DateTime(2024, 1, 1).AddDays(i)).ToArray(),
            Close, Close.Select(c => c + 1).ToArray(), Close.Select(c => c - 1).ToArray(), Close, Close.Select(c => 100.0).ToArray());

        /// <summary>
        /// The name passed must be the one the formula was fetched by, as every call below does.
        /// </summary>
        static double[] Run(FormulaBase formula, string name) => formula.GetFormulaData(Bars(), name).Data;

        /// <summary>
        /// Nested spaces FML, Test and Mine: the program is fetched as Test.Scaled and listed in
        /// group Mine. N defaults to 2 within 1 to 10, so Test.Scaled(3) runs with N = 3.
        /// </summary>
        static FormulaSpace Library(string code) => FormulaSpace.Read(Write(
            "<FormulaSpace Name=\"FML\"><FormulaSpace Name=\"Test\"><FormulaSpace Name=\"Mine\" GroupOnly=\"true\">" +
            "<FormulaProgram Name=\"Scaled\"><Code><![CDATA[" + code + "]]></Code><Param Name=\"N\" Default=\"2\" Min=\"1\" Max=\"10\" Type=\"Decimal\" />" +
            "</FormulaProgram></FormulaSpace></FormulaSpace></FormulaSpace>"));

        static string Write(string xml)
        {
            // Every call writes the same Test.xml, so each library replaces the last.
            string path = Path.Combine(Temp, "Test.xml");
            Directory.CreateDirectory(Temp);
            File.WriteAllText(path, xml);
            return path;
        }

        [Fact]
        public void EveryPartsLibraryIsListedWithItsCategory()
        {
            // Libraries compiled by the other tests load from memory or from the user's folders.
            var scripts = ChartScriptLibrary.GetAllScripts(new HashSet<string>()).Where(s => Path.GetFileName(s.CreateType.Assembly.Location).StartsWith("VALLATRO")).ToList();
            // One category per library file, taken from the first script listed in it.
            var byLibrary = scripts.GroupBy(s => Path.GetFileName(s.CreateType.Assembly.Location)).ToDictionary(g => g.Key, g => g.First().DisplayCategory);
            Assert.Equal(11, byLibrary.Count);
            Assert.Equal("TALib Candle Pattern Scans", byLibrary["VALLATRO.TALib.dll"]);
            Assert.Equal("HK Scripts", byLibrary["VALLATRO.HK.dll"]);
            Assert.Equal("System Scans", byLibrary["VALLATRO.Scan.dll"]);
            // The script's UserCategory is its group within the category.
            Assert.Contains(scripts, s => s.DisplayCategory == "HK Scripts" && s.ScriptGroup == "HK");
            // Every script in these libraries counts as a system script.
            Assert.True(scripts.All(s => ChartScriptLibrary.IsSystemScript(s)));
        }

        [Fact]
        public void ScriptsOfTwoPartsRunOnBarsByName()
        {
            // CLOSE returns the closes unchanged.
            Assert.Equal(Close, Run(ChartScriptLibrary.GetFormulaByName("CLOSE"), "CLOSE"));
            double[] ma = Run(ChartScriptLibrary.GetFormulaByName("My.TestIndicator(2)"), "My.TestIndicator(2)");
            // Each value is the mean of a close and the one before it: (10 + 11) / 2 = 10.5, then
            // 11.5, 11.5, 12 and 13.5. The first bar is skipped.
            Assert.Equal(new[] { 10.5, 11.5, 11.5, 12, 13.5 }, ma.Skip(1));
        }

        [Fact]
        public void LibraryFileCompilesLoadsAndRunsAndItsRecompileWins()
        {
            string dll = Path.Combine(Temp, "Test_xml.dll");
            // Compile writes the DLL and reports Success. LoadNow loads it at once, so the name
            // resolves within this run.
            Assert.True(Library("R : C * N;").Compile(dll).Success);
            PluginManager.LoadNow(dll);
            // N = 3 from the name overrides the default of 2, so the first bar gives 10 × 3 = 30.
            Assert.Equal(Close.Select(c => c * 3), Run(ChartScriptLibrary.GetFormulaByName("Test.Scaled(3)"), "Test.Scaled(3)"));
            Assert.Contains(ChartScriptLibrary.GetAllScripts(null), s => s.Name == "Scaled" && s.ScriptGroup == "Mine" && s.DisplayCategory == "My Scripts");

            // Same path, changed code. After a second LoadNow, the same name runs C + N, so 10
            // becomes 13.
            Assert.True(Library("R : C + N;").Compile(dll).Success);
            PluginManager.LoadNow(dll);
            Assert.Equal(Close.Select(c => c + 3), Run(ChartScriptLibrary.GetFormulaByName("Test.Scaled(3)"), "Test.Scaled(3)"));
        }

        [Theory]
        [InlineData("R : undefinedSeries;", "undefinedSeries", false)]
        [InlineData("System.IO.File.Delete(\"x\"); return null;", "file access", true)]
        [InlineData("var a = GetType().Assembly; return null;", "reflection", true)]
        public void BadScriptFailsWithItsMessage(string code, string message, bool security)
        {
            // Parse turns the raw text into a program named Bad, and Compile is expected to fail
            // on it.
            var result = AdHocScriptCompiler.Compile(JalveVel.ScriptTextParser.Parse("Bad", code));
            Assert.False(result.Success);
            // Security cases are read from SecurityViolations. Compile errors are read from the
            // Roslyn diagnostics' messages.
            var messages = security ? result.SecurityViolations : result.EmitResult.Diagnostics.Select(d => d.GetMessage()).ToList();
            Assert.Contains(messages, m => m.Contains(message));
        }

        [Fact]
        public void PastedScriptCompilesAdHoc()
        {
            // Script text as a workbook or the clipboard holds it: names and parameters, then code.
            string pasted = "// Name: Whatever\n// LongName: Adds N\n// Param: N, 4, 1, 10, Decimal, added\nX := C + N;\nLongEntryEvent : X, COLORRED;";
            // SuggestName takes the name from the Name header line.
            Assert.Equal("Whatever", JalveVel.ScriptTextParser.SuggestName(pasted));
            // Only a LongEntryEvent line appears, and the pair comes back as (true, false).
            Assert.Equal((true, false), JalveVel.ScriptTextParser.DetectEventTypes(pasted));
            // The name passed to Parse becomes the script's name, My.Pasted below. The LongName
            // header becomes FullName.
            var program = JalveVel.ScriptTextParser.Parse("Pasted", pasted);
            Assert.Equal("Adds N", program.FullName);
            // RegisterAsHiPri returns the compiled assembly, and the lookup is made inside it. The
            // default N of 4 applies, so 10 becomes 14.
            var assembly = AdHocScriptCompiler.RegisterAsHiPri(AdHocScriptCompiler.Compile(program));
            Assert.Equal(Close.Select(c => c + 4), Run(ChartScriptLibrary.GetFormulaByName(assembly, "My.Pasted"), "My.Pasted"));
        }

        [Fact]
        public void ScriptSavedToMyScriptsIsListedFromItsFileAndCanBeDeleted()
        {
            // The Param line gives N a default of 2 within 1 to 10, with an empty description.
            var program = JalveVel.ScriptTextParser.Parse("Saved", "// Param: N, 2, 1, 10, Decimal, \nS : C - N;");
            // The test expects null from a save that succeeds.
            Assert.Null(AdHocScriptCompiler.SaveToMyScripts(program));
            Assert.True(AdHocScriptCompiler.ExistsInMyScripts("Saved"));
            // Written with its library, the file is up to date for the rebuild scan.
            Assert.DoesNotContain(JalveVel.Controls.ChartScriptRebuildScanner.Scan(), i => i.XmlPath == PathResolver.MyScriptsXml);
            Assert.Equal(Close.Select(c => c - 2), Run(ChartScriptLibrary.GetFormulaByName("My.Saved"), "My.Saved"));
            // Looking up the source with a parameter list, (5), still returns the saved program's
            // text.
            Assert.Equal(program.ToScriptText(), ChartScriptLibrary.GetScriptSourceByName("My.Saved(5)"));

            // The saved script's type is FML.My.Saved, and its item records My Scripts' XML as its
            // source file.
            var item = ChartScriptLibrary.GetAllScripts(null).Single(s => s.CreateType.FullName == "FML.My.Saved");
            Assert.Equal(PathResolver.MyScriptsXml, item.SourceFilename);
            // DeleteLibraryItems returns the items it deleted, here the one passed.
            Assert.Equal(new[] { item }, ChartScriptLibrary.DeleteLibraryItems(new[] { item }));
            Assert.False(AdHocScriptCompiler.ExistsInMyScripts("Saved"));
            Assert.DoesNotContain(ChartScriptLibrary.GetAllScripts(null), s => s.CreateType.FullName == "FML.My.Saved");
            // After the deletion the file is still up to date for the rebuild scan.
            Assert.DoesNotContain(JalveVel.Controls.ChartScriptRebuildScanner.Scan(), i => i.XmlPath == PathResolver.MyScriptsXml);
        }

        [Fact]
        public void TheBrowserListsSystemAndUserScriptsAndTheDesignerCompilesANewOne()
        {
            // The main window behind a licence, after the start has deployed the user's starter files.
            Licenser.License = new LicensePermanentFull();
            // Reload comes before the flag is set, so it cannot undo it.
            JalveVel.Properties.Settings.Default.Reload();
            JalveVel.Properties.Settings.Default.FirstRunDataSetupComplete = true;
            DeploymentHelper.DeployUserStarterFiles();
            var main = new JalveVelForm();
            // The pages are singletons: the closing window gives them up (see MainWindowTests).
            main.FormClosing += (s, e) => main.Controls.OfType<DevExpress.XtraTab.XtraTabControl>().Single().TabPages.Cast<TabPage>().ToList().ForEach(t => t.Controls.Clear());
            try
            {
                main.Show();
                // Tab index 2 holds the script picker.
                main.SetSelectedTabPageIndex(2);
                Application.DoEvents();
                var picker = Find<JalveVel.Controls.ChartScriptPicker>(main).First();
                var grid = Find<DevExpress.XtraGrid.GridControl>(picker).Single();
                // rows is a lazy query over the bound table. Each Contains below enumerates the
                // table as it stands, so the row added by the compile is seen.
                var rows = ((System.Data.DataSet)grid.DataSource).Tables[grid.DataMember].Rows.Cast<System.Data.DataRow>();
                Assert.Contains(rows, r => (string)r["Category"] == "System Indicators");

                // New: the designer opens My Scripts with a new script; its Compile loads the library.
                picker.ExecuteNewCommand(null);
                // Single fails unless exactly one designer form is open after the New command.
                var designer = Application.OpenForms.OfType<JalveVel.Controls.ChartScriptDesignerForm>().Single();
                Application.DoEvents();
                // The first rich edit control in the designer's editor holds the script code.
                Find<DevExpress.XtraRichEdit.RichEditControl>(designer.fseUserControl1).First().Text = "R : C * 2;";
                // The Compile button is found through the bar manager of the designer's first dock
                // control.
                designer.Controls.OfType<DevExpress.XtraBars.BarDockControl>().First().Manager.Items.OfType<DevExpress.XtraBars.BarButtonItem>().Single(b => b.Caption == "Compile").PerformClick();
                Application.DoEvents();
                // NewScript is the name the New command gave the script, and C × 2 gives 20 on the
                // first bar.
                Assert.Equal(Close.Select(c => c * 2), Run(ChartScriptLibrary.GetFormulaByName("My.NewScript"), "My.NewScript"));
                Assert.Contains(rows, r => (string)r["Category"] == "My Scripts" && (string)r["Name"] == "NewScript");
                // Marked unmodified, so Close finds no unsaved changes.
                designer.fseUserControl1.Modified = false;
                designer.Close();
            }
            finally
            {
                main.Close();
                Licenser.License = null;
            }
        }

        /// <summary>
        /// Collects every control of type T at any depth under parent, depth first, each match
        /// before its own descendants.
        /// </summary>
        static IEnumerable<T> Find<T>(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(Find<T>(c)));
    }
}
