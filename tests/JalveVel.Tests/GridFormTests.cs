/*
 * Opens the program's provider, symbol-list, script-paste and script-library screens in a per-test
 * sandbox and checks what their grids show and how they react to keys and clicks. The constructor
 * points PathResolver at fresh temporary folders, installs a full licence and reloads settings.
 * Dispose undoes each of these steps and deletes the folders. Each test shows its form and calls
 * Application.DoEvents so layout and binding run, then finds controls by walking the control tree
 * and reads private fields by name through reflection. Keystrokes and header clicks are simulated
 * by invoking Control's protected handlers directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using JalveVel.Business;
using JalveVel.Controls;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using JalveVel.Licensing;
using Xunit;

namespace JalveVel.Tests
{
    // The program's forms that show their lists in a grid, behind a full licence.
    public class GridFormTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own folder named by a
        /// new Guid.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "JalveVelGrid-" + Guid.NewGuid().ToString("N"));

        public GridFormTests()
        {
            // Redirects both roots into the sandbox before any form reads or writes files.
            PathResolver.UseRoots(Path.Combine(root, "LocalAppData"), Path.Combine(root, "Documents"));
            Licenser.License = new LicensePermanentFull();
            // Discards in-memory setting changes so that an earlier test's values do not carry
            // over.
            Properties.Settings.Default.Reload();
        }

        public void Dispose()
        {
            // Shared singletons are reset before the folder they point into is deleted.
            Providers.Instance.Reset();
            JalveVel.Edge.SymbolListManager.Instance.SymbolListsDir = null;
            Licenser.License = null;
            PathResolver.UseRoots(null, null);
            // Recursive delete removes the provider and list folders the tests created.
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        /// <summary>
        /// Depth-first walk returning every nested control, not just the direct children.
        /// </summary>
        static IEnumerable<Control> descendants(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(descendants(x)));
        /// <summary>
        /// Only non-public instance fields are searched; a misspelt name makes GetField return
        /// null, and the call then throws.
        /// </summary>
        static T field<T>(object o, string name) => (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);
        static void press(Control c, Keys key)
        {
            // Both down and up are sent, because a DataGridView check box cell toggles on the
            // release of a space that was pressed on it.
            foreach (string on in new[] { "OnKeyDown", "OnKeyUp" })
                typeof(Control).GetMethod(on, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(c, new object[] { new KeyEventArgs(key) });
        }

        [Fact]
        public void TheDataProviderDialogListsTheProvidersKeepsOneDefaultAndItsNavigatorAddsOne()
        {
            // Each provider gets its own real folder under the sandbox, and exactly one is made
            // default.
            PriceDataProvider folder(string name, bool isDefault) => new ASCIIFilesPriceDataProvider { Name = name, RootFolder = Directory.CreateDirectory(Path.Combine(root, name)).FullName, IsDefault = isDefault };
            Providers.Instance.Save(new[] { folder("First", true), folder("Second", false) });
            NewDataProviderDialog shown = null;
            // The kind picker opened by the navigator's "+" blocks while it is shown, so this Idle
            // handler acts on it: it finds the dialog, selects the ASCII files entry and clicks
            // OK. Once shown is set, the handler does nothing more.
            EventHandler pick = (s, e) =>
            {
                if (shown != null || (shown = Application.OpenForms.OfType<NewDataProviderDialog>().FirstOrDefault()) == null) return;
                field<ListView>(shown, "listView1").Items.Cast<ListViewItem>().First(i => i.Tag is ASCIIFilesPriceDataProvider).Selected = true;
                field<Button>(shown, "btnOk").PerformClick();
            };
            Application.Idle += pick;
            // The try sits inside the using so the static Idle handler is removed even when an
            // assertion fails.
            using (var dialog = ConfigurationFormFactory.NewDataProviderManagementForm())
            try
            {
                dialog.Show();
                // Lets the dialog finish showing and binding before its grid is inspected.
                Application.DoEvents();
                var grid = descendants(dialog).OfType<GridControl>().Single();
                var view = grid.MainView;
                // Each row's Name column shows its provider's name.
                Assert.Equal(new[] { "First", "Second" }, Enumerable.Range(0, view.RowCount).Select(i => view.GetRowCellDisplayText(i, "DisplayName")));

                // Ticking Second's Default (the space bar on its check box) makes it the one default.
                var table = descendants(grid).OfType<DataGridView>().Single();
                // Cell 0 is the Default check box of the second row.
                table.CurrentCell = table.Rows[1].Cells[0];
                press(table, Keys.Space);
                // The binding source's list holds the definitions the grid edits, so IsDefault can
                // be read directly.
                var definitions = (List<ConfigurationDefinition>)field<DefinitionsGrid>(dialog, "definitionsGrid").bindingSource1.DataSource;
                // Ticking Second also cleared First, leaving exactly one default.
                Assert.Equal(new[] { false, true }, definitions.Select(d => d.IsDefault));

                // The navigator's Append asks for the kind of provider and lists the new one.
                descendants(grid).OfType<Button>().Single(b => b.Text == "+").PerformClick();
                // Lets the Idle handler run and the new row appear.
                Application.DoEvents();
                Assert.NotNull(shown);
                Assert.Equal(3, view.RowCount);
                // The appended row has focus and is of the kind the handler picked.
                Assert.IsType<ASCIIFilesPriceDataProvider>(view.GetFocusedRow());
            }
            finally
            {
                // Application.Idle is static; leaving the handler attached would make it fire
                // during later tests.
                Application.Idle -= pick;
            }
        }

        // Unticking the one default is refused: its box shows ticked again and moving to another row keeps it the default.
        [Fact]
        public void TheDataProviderDialogRefusesUntickingTheDefault()
        {
            PriceDataProvider folder(string name, bool isDefault) => new ASCIIFilesPriceDataProvider { Name = name, RootFolder = Directory.CreateDirectory(Path.Combine(root, name)).FullName, IsDefault = isDefault };
            Providers.Instance.Save(new[] { folder("First", true), folder("Second", false) });
            using (var dialog = ConfigurationFormFactory.NewDataProviderManagementForm())
            {
                dialog.Show();
                Application.DoEvents();
                var table = descendants(dialog).OfType<DataGridView>().Single();
                // Space on the only default's check box attempts to untick it.
                table.CurrentCell = table.Rows[0].Cells[0];
                press(table, Keys.Space);
                // The edited value still shows ticked, so the untick was refused in the cell
                // itself.
                Assert.Equal(true, table.Rows[0].Cells[0].EditedFormattedValue);
                // Moving to another row ends the edit on the first one.
                table.CurrentCell = table.Rows[1].Cells[1];
                var definitions = (List<ConfigurationDefinition>)field<DefinitionsGrid>(dialog, "definitionsGrid").bindingSource1.DataSource;
                // The stored data still marks First as the only default.
                Assert.Equal(new[] { true, false }, definitions.Select(d => d.IsDefault));
            }
        }

        // The columns fit the grid's width: a click on a provider's name keeps its Default box in view.
        [Fact]
        public void TheDataProviderDialogKeepsTheDefaultColumnInViewOnANameClick()
        {
            Providers.Instance.Save(new[] { new ASCIIFilesPriceDataProvider { Name = "First", RootFolder = Directory.CreateDirectory(Path.Combine(root, "First")).FullName, IsDefault = true } });
            using (var dialog = ConfigurationFormFactory.NewDataProviderManagementForm())
            {
                dialog.Show();
                Application.DoEvents();
                var table = descendants(dialog).OfType<DataGridView>().Single();
                // Cell 1 is the name; selecting it must not scroll the grid sideways.
                table.CurrentCell = table.Rows[0].Cells[1];
                Application.DoEvents();
                // No horizontal scroll, so column 0 and its Default box stay visible.
                Assert.Equal(0, table.HorizontalScrollingOffset);
                // The name column ends within the visible area, so the columns fit the width.
                Assert.True(table.GetColumnDisplayRectangle(1, false).Right <= table.DisplayRectangle.Right);
            }
        }

        [Fact]
        public void TheMetaStockProvidersBrowseButtonIsInsideItsView()
        {
            // Selecting a MetaStock provider shows the view that contains the Browse button.
            Providers.Instance.Save(new[] { new MetaStockPriceDataProvider { Name = "MetaStock", RootFolder = root } });
            using (var dialog = ConfigurationFormFactory.NewDataProviderManagementForm())
            {
                dialog.Show();
                Application.DoEvents();
                var browse = descendants(dialog).Single(c => c.Name == "btnBrowse");
                // The message shows both rectangles when the button extends past its parent.
                Assert.True(browse.Parent.ClientRectangle.Contains(browse.Bounds), browse.Bounds + " in " + browse.Parent.ClientRectangle);
            }
        }

        [Fact]
        public void TheSymbolListsUseHeaderTicksAllAndATickedSymbolReachesTheList()
        {
            // List files are read from this sandbox folder; Dispose clears the setting afterwards.
            JalveVel.Edge.SymbolListManager.Instance.SymbolListsDir = Directory.CreateDirectory(Path.Combine(root, "Lists")).FullName;
            // One symbol per line, as symbol then name, separated by a comma.
            File.WriteAllLines(Path.Combine(root, "Lists", "Tech.txt"), new[] { "AAPL,Apple", "MSFT,Microsoft" });
            using (var form = new Form { Size = new System.Drawing.Size(300, 700) })
            {
                var symbols = new ActiveSymbols { Dock = DockStyle.Fill };
                form.Controls.Add(symbols);
                form.Show();
                // The key is in lower case, yet it still finds Tech.txt under the lists folder.
                symbols.SetSymbolListByCompositeKey("my lists/tech");
                Application.DoEvents();
                // Every symbol in a freshly loaded list starts ticked.
                Assert.Equal(new[] { "AAPL", "MSFT" }, symbols.GetCheckedSymbols().OrderBy(x => x));

                // A click on the Use column's header unticks every symbol.
                var table = descendants(symbols).OfType<DataGridView>().Single();
                // Row index -1 addresses the column header cell of column 0.
                var header = table.GetCellDisplayRectangle(0, -1, false);
                // The click lands 5 pixels inside the header, clear of its edges.
                typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(table, new object[] { new MouseEventArgs(MouseButtons.Left, 1, header.X + 5, header.Y + 5, 0) });
                Assert.Empty(symbols.GetCheckedSymbols());

                // Ticking only the second row gives a list containing just MSFT.
                table.CurrentCell = table.Rows[1].Cells[0];
                press(table, Keys.Space);
                Assert.Equal(new[] { "MSFT" }, symbols.GetCheckedSymbols());
            }
        }

        [Fact]
        public void ThePasteScriptDialogListsWhyItsScriptDoesNotCompile()
        {
            // The script calls an unknown function and ends in a dangling operator, so it cannot
            // compile.
            using (var form = new PasteScriptForm("NoSuchFunction(CLOSE) +;", "Broken"))
            {
                form.Show();
                // Using the script starts compilation; the errors are listed rather than the form
                // closing.
                field<DevExpress.XtraEditors.SimpleButton>(form, "btnUseNow").PerformClick();
                Application.DoEvents();
                var view = field<GridView>(form, "gridViewErrors");
                // DialogResult stays None, so the form is still open.
                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.NotEqual(0, view.RowCount);
                // The grid's first row shows the same message as the first row of the errors table
                // it displays.
                Assert.Equal(field<System.Data.DataTable>(form, "tableErrors").Rows[0]["Message"], view.GetRowCellValue(0, "Message"));
            }
        }

        [Fact]
        public void TheScriptLibrarysGroupAndSortChoicesOrderItsRows()
        {
            using (var form = new Form { Size = new System.Drawing.Size(500, 700) })
            {
                // The picker fills the form so its grid has room to show its rows.
                var picker = new ChartScriptPicker { Dock = DockStyle.Fill };
                form.Controls.Add(picker);
                form.Show();
                Application.DoEvents();
                var view = descendants(picker).OfType<GridControl>().Single().MainView;
                // Takes a snapshot of each row as (file, name) so that the order can be compared.
                IEnumerable<(string, string)> rows() => Enumerable.Range(0, view.RowCount).Select(i => (view.GetRowCellValue(i, "Filename").ToString(), view.GetRowCellValue(i, "DisplayName").ToString())).ToList();

                // Grouped by file, the rows of a file come together, ordered by name.
                field<DevExpress.XtraBars.BarButtonItem>(picker, "btnGroupByFile").PerformClick();
                // More than ten rows, so a matching order is not a coincidence of a short list.
                Assert.True(rows().Count() > 10);
                // Rows are sorted by file and then by name, both compared under the current
                // culture.
                Assert.Equal(rows().OrderBy(r => r.Item1, StringComparer.CurrentCulture).ThenBy(r => r.Item2, StringComparer.CurrentCulture), rows());
                // The file is not among the inner table's bound columns.
                Assert.DoesNotContain(descendants(picker).OfType<DataGridView>().Single().Columns.Cast<DataGridViewColumn>(), c => c.DataPropertyName == "Filename");
            }
        }
    }
}
