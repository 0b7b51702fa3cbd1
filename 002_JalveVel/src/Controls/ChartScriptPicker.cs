/*
 * Lists the scripts returned by ChartScriptLibrary.GetAllScripts in a grouped DevExpress grid
 * backed by a single DataTable, and lets the user star favorites, regroup, re-sort, drag, edit and
 * delete them. setScriptsData diffs the library against the existing rows, and it runs again
 * whenever the library raises OnLibraryUpdated; grouping and sort changes only rewrite
 * gridView1.SortInfo and GroupCount. While Category is one of the grouping columns, each favorite
 * also gets a second row flagged IsFavoriteDuplicate under the "Favorites" category, and
 * refreshFavoriteDuplicates keeps these rows in step. The isRefreshingDuplicates and
 * lastGroupedByCategory fields stop gridView1_EndSorting from redoing that work. Favorites (as
 * type full names) and the sort mode persist through SystemSettings, and the grid layout persists
 * as XML. Edit, new, double-click and selection actions reach the host as LibraryItemEventArgs
 * events.
 */
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using JalveVel.Controls.BarChart;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Properties;

namespace JalveVel.Controls;

internal sealed partial class ChartScriptPicker : XtraUserControl
{
    // Reserved group label used for the Category-level "Favorites" group.
    private const string favoritesCategory = "Favorites";
    // Sort order applied to favorite duplicate rows when grouped by Category.
    // Sorts Favorites to the top of the list regardless of the actual category sort orders.
    private const int favoriteScriptSortOrder = -200;
    /// <summary>
    /// Chooses the secondary sort applied inside each group: Name sorts rows by colDisplayName and
    /// File sorts them by colFilename. The mode is stored by its member name in SystemSettings, so
    /// renaming a member makes loadSettings fail to parse the saved value and keep the default
    /// Name.
    /// </summary>
    private enum ScriptLibrarySortMode
    {
        Name,
        File
    }

    // Group category constants matching grid group rows
    private const string catMyScripts = "My Scripts";
    /// <summary>
    /// The category constants are compared verbatim with group row display text in getGroupHintText
    /// and getGroupTitleText. GroupFormat is "{1}", so that text is the bare group value, and a
    /// category whose text differs by a single character gets an empty hint and title.
    /// </summary>
    private const string catSystemIndicators = "System Indicators";
    private const string catSystemScans = "System Scans";
    private const string catHPETFTrading = "High Probability ETF Trading";
    private const string catTALib = "TALib Candle Pattern Scans";
    private const string catHKScripts = "HK Scripts";
    private const string catOBUGScripts = "OBUG Scripts";
    private const string catBMRScripts = "BMR Scripts";
    private const string catGammaEdgeScripts = "GammaEdge Scripts";
    private const string catOptionsScripts = "Options Data Scripts";
    private const string catEarningsDataScripts = "Earnings Data Scripts";
    private const string catPatternRecognitionScripts = "Pattern Recognition Scripts";
    private const string catNorgateDataScripts = "Norgate Data Scripts";

    /// <summary>
    /// Set on every mouse press, whether or not the press lands on a row. grid_MouseMove uses its
    /// HitPoint as the drag origin and its RowHandle as the row to drag. It stays null until the
    /// first press.
    /// </summary>
    private GridHitInfo hitInfo = null;
    /// <summary>
    /// Loaded by loadSettings and changed by applySortBy and Reset. Both grouping presets read it
    /// to pick the trailing sort column, so it must be current before a preset runs.
    /// </summary>
    private ScriptLibrarySortMode currentSortMode = ScriptLibrarySortMode.Name;
    /// <summary>
    /// Each event is raised through a matching on* helper. LibraryItemSelectionChanged is
    /// additionally gated by EnableEvents and is never raised with a null item.
    /// </summary>
    public event EventHandler<LibraryItemEventArgs> EditLibraryItem;
    public event EventHandler<LibraryItemEventArgs> NewLibraryItem;
    public event EventHandler<LibraryItemEventArgs> DoubleClickLibraryItem;
    public event EventHandler<LibraryItemEventArgs> LibraryItemSelectionChanged;
    /// <summary>
    /// Raised once at the end of each setScriptsData pass, after rows, group expansion and focus
    /// have been restored.
    /// </summary>
    public event EventHandler<EventArgs> LibraryUpdated;

    /// <summary>
    /// The getter looks at btnNew alone. The setter switches New, Edit Script, Edit File and Delete
    /// together, while Group By, Sort By and Reset stay visible either way.
    /// </summary>
    public bool ShowEditButtons
    {
        get => btnNew.Visibility == BarItemVisibility.Always;
        set
        {
            var vis = value ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnNew.Visibility = vis;
            btnEditScript.Visibility = vis;
            btnEditFile.Visibility = vis;
            btnDelete.Visibility = vis;
        }
    }
    /// <summary>
    /// Holds the four commands registered in the constructor. Dispose removes them by the same
    /// names, so a command renamed in one place must be renamed in the other.
    /// </summary>
    private CommandManager localCommandManager = CommandManager.CreateForLocalUse();
    /// <summary>
    /// Holds CreateType.FullName strings. The set is passed to GetAllScripts and written to
    /// settings as a JSON list. loadSettings replaces the instance, so code must not keep a
    /// reference to an earlier set.
    /// </summary>
    private HashSet<string> favoriteScripts = new();
    /// <summary>
    /// Stays false until ChartScriptPicker_Load has finished. gridView1_EndSorting ignores sort
    /// events until then, so the setup steps do not trigger extra duplicate refreshes.
    /// </summary>
    private bool isLoaded;
    /// <summary>
    /// Records the grouping state seen after the last refresh. gridView1_EndSorting rebuilds the
    /// favorite duplicates only when the live state differs from this value, that is, when Category
    /// has moved into or out of the grouping columns.
    /// </summary>
    private bool lastGroupedByCategory = true;

    /// <summary>
    /// Declared internal const so the designer code can assign it to colFavorite.ToolTip, and
    /// toolTipController1_GetActiveObjectInfo shows the same text for star cells.
    /// </summary>
    internal const string favoriteHintText = "Star a script to list it in Favorites when grouped by Category.";

    /// <summary>
    /// InitializeComponent must run first, because the command registrations below attach the bar
    /// buttons it creates. The names "New", "EditScript", "Edit" and "Delete" are the keys that
    /// Dispose removes.
    /// </summary>
    public ChartScriptPicker()
    {
        InitializeComponent();

        localCommandManager.Commands.Add(new Command("New", ExecuteNewCommand, null));
        localCommandManager.Commands.Add(new Command("EditScript", ExecuteEditScriptCommand, null));
        localCommandManager.Commands.Add(new Command("Edit", ExecuteEditCommand, null));
        localCommandManager.Commands.Add(new Command("Delete", ExecuteDeleteCommand, null));

        // Each bar button is attached to the command with the matching name, so the button
        // triggers that command's Execute method.
        localCommandManager.Commands["New"].CommandInstances.Add(btnNew);
        localCommandManager.Commands["EditScript"].CommandInstances.Add(btnEditScript);
        localCommandManager.Commands["Edit"].CommandInstances.Add(btnEditFile);
        localCommandManager.Commands["Delete"].CommandInstances.Add(btnDelete);

        // This makes DisplayName sort ascending even when a grouping preset is never applied, for
        // example when no saved layout exists.
        gridView1.Columns["DisplayName"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
    }

    /// <summary>
    /// The library can raise its update event from another thread. In that case the handler
    /// re-posts itself to the UI thread with BeginInvoke and returns without waiting; the posted
    /// call sees InvokeRequired as false and rebuilds the rows.
    /// </summary>
    private void ChartScriptLibrary_OnChartScriptLibraryUpdated(object sender, EventArgs e)
    {
        if (InvokeRequired)
        {
            var outer = (EventHandler<EventArgs>)ChartScriptLibrary_OnChartScriptLibraryUpdated;
            BeginInvoke(outer, sender, e);
        }
        else
        {
            setScriptsData();
        }
    }
    /// <summary>
    /// base.OnLoad raises the Load event, so ChartScriptPicker_Load does the first setScriptsData
    /// before this subscription exists. Dispose removes the subscription.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        ChartScriptLibrary.OnLibraryUpdated += ChartScriptLibrary_OnChartScriptLibraryUpdated;
    }
    /// <summary>
    /// The control creates nothing itself. It raises NewLibraryItem and passes the focused script,
    /// which may be null, so the host can decide where the new script goes.
    /// </summary>
    public void ExecuteNewCommand(Command cmd)
    {
        onNewLibraryItem();
    }

    /// <summary>
    /// Creates an instance of the focused script's type only to ask PluginManager for its source
    /// file, then opens a non-modal ChartScriptEditorForm with that path and the instance's
    /// TypeName. The method does nothing when no data row is focused.
    /// </summary>
    public void ExecuteEditScriptCommand(Command cmd)
    {
        var li = SelectedLibraryItem;
        if ( li is null) return;
        // Activator.CreateInstance needs a public parameterless constructor on CreateType, and the
        // cast throws if the type is not a FormulaBase.
        var fb = (FormulaBase)Activator.CreateInstance(li.CreateType);
        // Get source file path from PluginManager
        var sourceFilename = PluginManager.GetSourceFilename(fb);
        // A missing path and a path whose file no longer exists are handled the same way: a
        // warning box appears and no editor opens.
        if (string.IsNullOrEmpty(sourceFilename) || !File.Exists(sourceFilename))
        {
            System.Windows.Forms.MessageBox.Show(
                $"Could not find source file for '{li.CreateType.FullName}'.",
                "Script Source Not Found",
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning);
            return;
        }
        // Show returns at once, so several editors can be open while the picker stays usable.
        var frm = new ChartScriptEditorForm(sourceFilename, fb.TypeName);
        frm.Show();
    }

    /// <summary>
    /// Passes the focused script to editLibraryItem, which ignores null and otherwise raises
    /// EditLibraryItem for the host.
    /// </summary>
    public void ExecuteEditCommand(Command cmd)
    {
        editLibraryItem(SelectedLibraryItem);
    }
    /// <summary>
    /// Uses the same marshal-then-rebuild pattern as the library update handler, for file system
    /// change notifications.
    /// </summary>
    private void OnChanged(object sender, FileSystemEventArgs e)
    {
        if (InvokeRequired)
        {
            var outer = (EventHandler<FileSystemEventArgs>)OnChanged;
            BeginInvoke(outer, sender, e);
        }
        else
        {
            setScriptsData();
        }
    }
    /// <summary>
    /// colCategory is set to a custom sort mode in the designer, so this handler decides the order
    /// of category groups. It compares the rows' stored DisplayCategorySortOrder values with the
    /// default comparer instead of the category text. Every other column falls through to the
    /// grid's default comparison because e.Handled stays false.
    /// </summary>
    private void ChartScriptPicker_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
    {
        // Sort categories by their sort order
        if (e.Column == colCategory)
        {
            // The grid is bound to a DataTable through dataSet1, so each row object is a
            // DataRowView and the casts expect that binding.
            var row1 = ((DataRowView)e.RowObject1).Row;
            var row2 = ((DataRowView)e.RowObject2).Row;

            if (row1 != null && row2 != null)
            {
                e.Result = Comparer<object>.Default.Compare(
                    row1[dataColumnDisplayCategorySortOrder],
                    row2[dataColumnDisplayCategorySortOrder]);
                e.Handled = true;
            }
        }
    }

    // Populates the library table once, rather than per-group or per-sort-mode.
    // Script metadata (display category, names) does not change between sort modes, and group
    // membership is recalculated natively by the grid's SortInfo. Building every script here up
    // front keeps "Sort By" toggles instantaneous; only changes to the script library itself
    // (ChartScriptLibrary.OnLibraryUpdated) should reload this.
    private void setScriptsData()
    {
        var stopwatch = Stopwatch.StartNew();
        try
        {
            // favoriteScripts is passed in, and the rows built below copy each returned item's
            // IsFavorite value.
            var lib = ChartScriptLibrary.GetAllScripts(favoriteScripts);

            // Index the incoming scripts by their row identity so they can be diffed against
            // the existing table instead of being rebuilt from scratch.
            var newScriptsByKey = new Dictionary<string, DesignerCodeLibraryItem>();
            foreach (var li in lib)
            {
                // The key joins category and display name, for example "My Scripts" and "RSI
                // Cross" give "My Scripts-RSI Cross". Two items with the same key collapse into
                // one entry, and the last one wins.
                var key = li.DisplayCategory + "-" + li.DisplayName;
                newScriptsByKey[key] = li;
            }

            // Group rows are rebuilt after the data changes, so their expansion is captured by
            // display text now and reapplied once the table has settled.
            var expandedGroups = saveGroupExpandedState();

            // Focus is remembered by type full name plus the duplicate flag, because one script
            // can appear twice: under its own category and under Favorites.
            string focusedTypeName = null;
            bool focusedWasDuplicate = false;
            var focusedRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (focusedRow != null)
            {
                if (focusedRow[dataColumnLibraryItem] is DesignerCodeLibraryItem focusedItem)
                {
                    focusedTypeName = focusedItem.CreateType.FullName;
                }
                // Rows are always created with IsFavoriteDuplicate set explicitly, and the column
                // defaults to false, so the conversion gets a real boolean.
                focusedWasDuplicate = Convert.ToBoolean(focusedRow[dataColumnIsFavoriteDuplicate]);
            }

            // BeginLoadData suspends notifications and constraint checks while many rows change.
            // BeginUpdate keeps the grid from repainting intermediate states. Both are closed in
            // the reverse order further down.
            dataTableLibrary.BeginInit();
            dataTableLibrary.BeginLoadData();
            gridView1.BeginUpdate();

            // Remove favorites duplicate rows (will be re-added if still grouped by category)
            for (int i = dataTableLibrary.Rows.Count - 1; i >= 0; i--)
            {
                var r = dataTableLibrary.Rows[i];
                // Duplicates are removed before the matching pass. A duplicate builds the same key
                // from its library item as its original does, so otherwise it would claim the
                // incoming entry and have its Category overwritten with the real category.
                if (r.RowState != DataRowState.Deleted && Convert.ToBoolean(r[dataColumnIsFavoriteDuplicate]))
                {
                    r.Delete();
                }
            }
            // AcceptChanges physically removes the rows just marked Deleted, so the index-based
            // pass below sees only live rows. It also turns Added rows into Unchanged ones.
            dataTableLibrary.AcceptChanges();
            // Walks backwards because deleting an Added row removes it from the collection at
            // once, and walking forwards would then skip the next row.
            for (int i = dataTableLibrary.Rows.Count - 1; i >= 0; i--)
            {
                var row = dataTableLibrary.Rows[i];
                if (row.RowState == DataRowState.Deleted) continue;

                var existingLi = row[dataColumnLibraryItem] as DesignerCodeLibraryItem;
                // Uses the stored library item when there is one; otherwise it rebuilds the same
                // "category-name" key from the cell text.
                var key = existingLi != null
                    ? existingLi.DisplayCategory + "-" + existingLi.DisplayName
                    : $"{row[dataColumnCategory]}-{row[dataColumnDisplayName]}";
                // Matched rows are updated in place and their entry is removed from the
                // dictionary, so whatever remains afterwards are scripts with no row yet.
                // DisplayName is not rewritten because it is part of the key and already matches.
                if (newScriptsByKey.TryGetValue(key, out var li))
                {
                    row[dataColumnLibraryItem] = li;
                    row[dataColumnFilename] = li.SourceFilename;
                    row[dataColumnScriptGroup] = li.ScriptGroup;
                    // Replace strips every "FML." occurrence, so "FML.Trend.MA" becomes
                    // "Trend.MA". A null namespace becomes an empty string.
                    row[dataColumnNamespace] = (li.CreateType.Namespace ?? "").Replace("FML.", "");
                    row[dataColumnIsFavorite] = li.IsFavorite;
                    row[dataColumnCategory] = li.DisplayCategory;
                    row[dataColumnDisplayCategorySortOrder] = li.DisplayCategorySortOrder;
                    newScriptsByKey.Remove(key);
                }
                else
                {
                    // Removes the rows whose key no longer comes back from the library. Rows in
                    // the Added state disappear immediately, and other rows stay in the collection
                    // marked Deleted, which is why later loops skip Deleted rows.
                    row.Delete();
                }
            }

            // Only scripts that matched no existing row get a new original row.
            foreach (var li in newScriptsByKey.Values)
            {
                addOriginalRow(li);
            }

            // If grouped by Category, duplicate favorites into a "Favorites" group.
            // The original rows stay in their own category groups; the duplicates
            // carry IsFavoriteDuplicate = true.
            if (isCurrentlyGroupedByCategory())
            {
                // Duplicates are built from the full lib, not from the leftover dictionary, so
                // favorites whose rows were just updated in place get their Favorites row back as
                // well.
                foreach (var li in lib)
                {
                    if (li.IsFavorite)
                    {
                        addFavoriteDuplicateRow(li);
                    }
                }
            }

            // The table is closed before the grid, so EndUpdate regroups and repaints once over
            // the finished data.
            dataTableLibrary.EndLoadData();
            dataTableLibrary.EndInit();
            // Suspend grid rebuild across the row deletions and additions above so the grid doesn't
            // render intermediate states.
            gridView1.EndUpdate();

            // After the table has settled, restore group expansion and re-select the focused script by type name.
            restoreGroupExpandedState(expandedGroups);
            // When nothing was focused, the grid keeps whatever focus it chose after the rebuild.
            if (focusedTypeName != null)
            {
                restoreFocusedRow(focusedTypeName, focusedWasDuplicate);
            }

            // Listeners are told only after expansion and focus are back, so they see the final
            // state.
            notifyLibraryUpdated();
        }
        finally
        {
            stopwatch.Stop();
        }
    }

    // Adds a normal row (store boolean IsFavorite; no favorites-group duplication for this row)
    private DataRow addOriginalRow(DesignerCodeLibraryItem li)
    {
        // IsFavoriteDuplicate false marks this as the original row. updateIsFavoriteOnOriginalRow
        // and the duplicate-removal loops tell originals from duplicates by that flag alone.
        var row = dataTableLibrary.NewRow();
        row[dataColumnIcon] = li.Icon;
        row[dataColumnName] = li.Name;
        row[dataColumnDisplayName] = li.DisplayName;
        row[dataColumnCategory] = li.DisplayCategory;
        row[dataColumnDisplayCategorySortOrder] = li.DisplayCategorySortOrder;
        row[dataColumnLibraryItem] = li;
        row[dataColumnFilename] = li.SourceFilename;
        row[dataColumnScriptGroup] = li.ScriptGroup;
        row[dataColumnNamespace] = (li.CreateType.Namespace ?? "").Replace("FML.", "");
        row[dataColumnIsFavorite] = li.IsFavorite;
        row[dataColumnIsFavoriteDuplicate] = false;
        dataTableLibrary.Rows.Add(row);
        return row;
    }

    // Adds a "true duplicate" row placed in the Favorites group.
    private DataRow addFavoriteDuplicateRow(DesignerCodeLibraryItem li)
    {
        // The duplicate holds the same DesignerCodeLibraryItem reference as the original row. Its
        // Category is favoritesCategory and its sort order is favoriteScriptSortOrder, which
        // places it in the Favorites group that ChartScriptPicker_CustomColumnSort orders by that
        // value.
        var row = dataTableLibrary.NewRow();
        row[dataColumnIcon] = li.Icon;
        row[dataColumnName] = li.Name;
        row[dataColumnDisplayName] = li.DisplayName;
        row[dataColumnCategory] = favoritesCategory;
        row[dataColumnDisplayCategorySortOrder] = favoriteScriptSortOrder;
        row[dataColumnLibraryItem] = li;
        row[dataColumnFilename] = li.SourceFilename;
        row[dataColumnScriptGroup] = li.ScriptGroup;
        row[dataColumnNamespace] = (li.CreateType.Namespace ?? "").Replace("FML.", "");
        row[dataColumnIsFavorite] = true;
        row[dataColumnIsFavoriteDuplicate] = true;
        dataTableLibrary.Rows.Add(row);
        return row;
    }

    // Captures the currently-expanded group rows so their expansion state can be restored after a rebuild.
    // Group rows are identified by their display text.
    private HashSet<string> saveGroupExpandedState()
    {
        // Group rows use negative handles -1, -2, … so counting down from -1 until
        // IsValidRowHandle fails visits every group row. Groups at different levels with the same
        // text share one entry in the set.
        var expanded = new HashSet<string>();
        for (int handle = -1; gridView1.IsValidRowHandle(handle); handle--)
        {
            if (gridView1.IsGroupRow(handle) && gridView1.GetRowExpanded(handle))
            {
                expanded.Add(gridView1.GetGroupRowDisplayText(handle, false));
            }
        }
        return expanded;
    }

    /// <summary>
    /// Every group whose text is missing from the set ends up collapsed, including groups that did
    /// not exist before the rebuild. Favorites is added first, so it always opens. The caller's set
    /// is modified in place.
    /// </summary>
    private void restoreGroupExpandedState(HashSet<string> expanded)
    {
        // The Favorites group is always shown open
        expanded.Add(favoritesCategory);

        // Walks the negative group handles the same way saveGroupExpandedState does.
        for (int handle = -1; gridView1.IsValidRowHandle(handle); handle--)
        {
            if (gridView1.IsGroupRow(handle))
            {
                var text = gridView1.GetGroupRowDisplayText(handle, false);
                gridView1.SetRowExpanded(handle, expanded.Contains(text));
            }
        }
    }

    // Sets FocusedRowHandle to the first data row whose library item matches the given type, and
    // whose duplicate flag matches the supplied value (so focus stays on the same row instance after a rebuild).
    private void restoreFocusedRow(string typeFullName, bool wasDuplicate)
    {
        // Data row handles run from 0 to DataRowCount - 1 in display order, and the first match
        // wins. When nothing matches, for example when the script was removed or its duplicate is
        // gone, focus stays where the grid put it.
        for (int handle = 0; handle < gridView1.DataRowCount; handle++)
        {
            var row = gridView1.GetDataRow(handle);
            if (row == null) continue;
            if (row[dataColumnLibraryItem] is not DesignerCodeLibraryItem li) continue;
            bool isDup = Convert.ToBoolean(row[dataColumnIsFavoriteDuplicate]);
            if (li.CreateType.FullName == typeFullName && isDup == wasDuplicate)
            {
                gridView1.FocusedRowHandle = handle;
                return;
            }
        }
    }

    private void notifyLibraryUpdated()
    {
        LibraryUpdated?.Invoke(this, new EventArgs());
    }



    /// <summary>
    /// The cast assumes the sender is a GridControl whose main view is a GridView, which is how the
    /// designer wires this handler.
    /// </summary>
    private void grid_MouseDown(object sender, MouseEventArgs e)
    {
        hitInfo = ((sender as DevExpress.XtraGrid.GridControl).MainView as GridView).CalcHitInfo(new Point(e.X, e.Y));
    }

    private void grid_MouseMove(object sender, MouseEventArgs e)
    {
        // A drag starts only while the left button is held and the press was recorded.
        if (hitInfo == null) return;
        if (e.Button != MouseButtons.Left) return;

        var grid = sender as DevExpress.XtraGrid.GridControl;
        if (grid != null)
        {
            // The rectangle is centred on the press point. With a 4x4 drag size and a press at
            // (100,50), it spans x 98–101 and y 48–51, so moving to (102,50) leaves it and starts
            // the drag.
            var dragRect = new Rectangle(new Point(hitInfo.HitPoint.X - SystemInformation.DragSize.Width / 2,
                                                   hitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);
            if (!dragRect.Contains(new Point(e.X, e.Y)))
            {
                // Only presses on a row or a row cell start a drag. The payload is the
                // DesignerCodeLibraryItem object itself, offered with the Copy effect.
                if (hitInfo.InRowCell || hitInfo.HitTest == GridHitTest.Row)
                {
                    var item = (DesignerCodeLibraryItem)gridView1.GetDataRow(hitInfo.RowHandle)[dataColumnLibraryItem];
                    grid.DoDragDrop(item, DragDropEffects.Copy);
                }
            }
        }
    }

    // ─────────────────────────────────────────────────────────────
    // Sort By support
    // ─────────────────────────────────────────────────────────────

    private void ChartScriptPicker_Load(object sender, EventArgs e)
    {
        // Skipped in the designer. loadSettings runs first so favoriteScripts and currentSortMode
        // are known before rows are built. Rows exist before restoreGridLayout, so its duplicate
        // refresh has data to work on. applySortBy runs after the layout, so the saved sort mode
        // replaces any trailing sort column from the XML. isLoaded is set last so EndSorting
        // ignores all of this setup.
        if (DesignMode) return;
        loadSettings();
        setScriptsData();
        restoreGridLayout();
        applySortBy(currentSortMode);
        isLoaded = true;
    }

    // Builds the grid-controlled grouping and sort-by state. GroupCount drives grouping of the two leftmost
    // SortInfo columns; subsequent SortInfo entries (the "Sort By" column) act as secondary sort within each
    // group. Both the first two (group) and third (sort) columns use plain ascending sort.
    private void applyGroupingPreset(DevExpress.XtraGrid.Columns.GridColumn level1,
                                     DevExpress.XtraGrid.Columns.GridColumn level2)
    {
        var sortColumn = currentSortMode == ScriptLibrarySortMode.File ? colFilename : colDisplayName;
        // While the flag is set, gridView1_EndSorting returns early. The duplicate refresh is done
        // once, explicitly, after the new SortInfo is in place.
        isRefreshingDuplicates = true;
        try
        {
            gridView1.BeginUpdate();
            gridView1.SortInfo.ClearAndAddRange(new[]
            {
                new DevExpress.XtraGrid.Columns.GridColumnSortInfo(level1, DevExpress.Data.ColumnSortOrder.Ascending),
                new DevExpress.XtraGrid.Columns.GridColumnSortInfo(level2, DevExpress.Data.ColumnSortOrder.Ascending),
                new DevExpress.XtraGrid.Columns.GridColumnSortInfo(sortColumn, DevExpress.Data.ColumnSortOrder.Ascending)
            });
            // With GroupCount 2, the first two SortInfo entries become the two grouping levels and
            // the third only orders rows inside each group.
            gridView1.GroupCount = 2;
            gridView1.EndUpdate();
        }
        finally
        {
            isRefreshingDuplicates = false;
        }
        // The state is recorded before the refresh, so a later EndSorting compares against the
        // grouping that was just applied.
        lastGroupedByCategory = isCurrentlyGroupedByCategory();
        refreshFavoriteDuplicates();
    }

    /// <summary>
    /// Handles sort changes made outside the presets. It only rebuilds duplicates when Category has
    /// entered or left the grouping columns, so a plain re-sort inside a group does nothing here.
    /// </summary>
    private void gridView1_EndSorting(object sender, EventArgs e)
    {
        if (!isLoaded || isRefreshingDuplicates)
        {
            return;
        }
        var groupedByCategory = isCurrentlyGroupedByCategory();
        if (groupedByCategory != lastGroupedByCategory)
        {
            lastGroupedByCategory = groupedByCategory;
            refreshFavoriteDuplicates();
        }
    }

    /// <summary>
    /// For example, Group By File with Name sorting gives SortInfo [Filename, DisplayName] and
    /// GroupCount 1. Category is then not grouped, so the refresh removes every Favorites
    /// duplicate.
    /// </summary>
    private void applyGroupingPresetSingleLevel(DevExpress.XtraGrid.Columns.GridColumn level1)
    {
        var sortColumn = currentSortMode == ScriptLibrarySortMode.File ? colFilename : colDisplayName;
        isRefreshingDuplicates = true;
        try
        {
            gridView1.BeginUpdate();
            gridView1.SortInfo.ClearAndAddRange(new[]
            {
                new DevExpress.XtraGrid.Columns.GridColumnSortInfo(level1, DevExpress.Data.ColumnSortOrder.Ascending),
                new DevExpress.XtraGrid.Columns.GridColumnSortInfo(sortColumn, DevExpress.Data.ColumnSortOrder.Ascending)
            });
            gridView1.GroupCount = 1;
            gridView1.EndUpdate();
        }
        finally
        {
            isRefreshingDuplicates = false;
        }
        lastGroupedByCategory = isCurrentlyGroupedByCategory();
        refreshFavoriteDuplicates();
    }

    /// <summary>
    /// Each Group By item applies its preset and then writes the layout XML, so the grouping
    /// survives a restart. Sort mode and favorites are left untouched.
    /// </summary>
    private void btnGroupByCategory_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        applyGroupingPresetSingleLevel(colCategory);
        saveGridLayout();
    }

    private void btnGroupByCategoryGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        applyGroupingPreset(colCategory, colScriptGroup);
        saveGridLayout();
    }

    private void btnGroupByFile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        applyGroupingPresetSingleLevel(colFilename);
        saveGridLayout();
    }

    private void btnGroupByFileGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        applyGroupingPreset(colFilename, colScriptGroup);
        saveGridLayout();
    }

    /// <summary>
    /// After confirmation, clears the favorites set, resets the sort to Name and clears IsFavorite
    /// on every library item. It then regroups by Category alone, rebuilds the rows from the
    /// library and saves settings and layout.
    /// </summary>
    private void btnReset_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        var result = System.Windows.Forms.MessageBox.Show(
            "Reset the script library to its default grouping, sorting, and remove all favorites?",
            "Reset Script Library",
            System.Windows.Forms.MessageBoxButtons.YesNo,
            System.Windows.Forms.MessageBoxIcon.Question);
        if (result != System.Windows.Forms.DialogResult.Yes)
        {
            return;
        }

        favoriteScripts.Clear();
        currentSortMode = ScriptLibrarySortMode.Name;
        updateSortByChecks();

        // Clears the flag on each library item currently held by the table, whatever GetAllScripts
        // returns on the next load.
        for (int i = 0; i < dataTableLibrary.Rows.Count; i++)
        {
            var row = dataTableLibrary.Rows[i];
            if (row.RowState == DataRowState.Deleted) continue;
            if (row[dataColumnLibraryItem] is DesignerCodeLibraryItem li)
            {
                li.IsFavorite = false;
            }
        }

        // Regrouping happens before the reload so setScriptsData sees Category grouping. The
        // preset reads currentSortMode, which was already reset to Name, so DisplayName becomes
        // the trailing sort.
        applyGroupingPresetSingleLevel(colCategory);
        setScriptsData();
        saveSettings();
    }

    /// <summary>
    /// Trims SortInfo back to the grouping columns and appends one sort column. For example,
    /// [Category, ScriptGroup, DisplayName] with GroupCount 2 becomes [Category, ScriptGroup,
    /// Filename] when File is chosen. The method saves nothing itself; its callers do.
    /// </summary>
    private void applySortBy(ScriptLibrarySortMode mode)
    {
        currentSortMode = mode;
        updateSortByChecks();

        var newSortColumn = mode == ScriptLibrarySortMode.File ? colFilename : colDisplayName;
        gridView1.BeginUpdate();
        // Only rebuild the post-grouping (secondary) sort; group columns are managed by applyGroupingPreset* only.
        while (gridView1.SortInfo.Count > gridView1.GroupCount)
        {
            gridView1.SortInfo.RemoveAt(gridView1.SortInfo.Count - 1);
        }
        gridView1.SortInfo.Add(new DevExpress.XtraGrid.Columns.GridColumnSortInfo(
            newSortColumn, DevExpress.Data.ColumnSortOrder.Ascending));
        gridView1.EndUpdate();
    }

    /// <summary>
    /// Both checks are set from currentSortMode, so exactly one of them is checked.
    /// </summary>
    private void updateSortByChecks()
    {
        barCheckSortByName.Checked = (currentSortMode == ScriptLibrarySortMode.Name);
        barCheckSortByFile.Checked = (currentSortMode == ScriptLibrarySortMode.File);
    }

    /// <summary>
    /// saveSettings stores the sort mode and the favorites and also writes the grid layout.
    /// </summary>
    private void barCheckSortByName_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        applySortBy(ScriptLibrarySortMode.Name);
        saveSettings();
    }

    private void barCheckSortByFile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        applySortBy(ScriptLibrarySortMode.File);
        saveSettings();
    }

    // ─────────────────────────────────────────────────────────────
    // Favorites support
    // ─────────────────────────────────────────────────────────────

    private void gridView1_ShowingEditor(object sender, CancelEventArgs e)
    {
        // Every editor except the star is cancelled, so other cells stay read-only while row
        // selection and incremental search keep working.
        var view = sender as GridView;
        if (view!.FocusedColumn != colFavorite)
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Posting on every value change commits the star immediately instead of when the cell loses
    /// focus, so gridView1_CellValueChanged runs on each click.
    /// </summary>
    private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
    {
        gridView1.PostEditor();
    }

    /// <summary>
    /// Set while a preset, a layout restore or a duplicate refresh is reworking rows or sorting.
    /// gridView1_EndSorting returns early while it is true, so those steps do not cause a second
    /// refresh.
    /// </summary>
    private bool isRefreshingDuplicates = false;

    /// <summary>
    /// A star click reaches this handler after the new value is already in the edited row. Starring
    /// an original adds the type to favoriteScripts and, while grouped by Category, adds a
    /// Favorites row. Unstarring either copy deletes the duplicate and clears the original's cell,
    /// so clearing the star on a Favorites row removes that row itself.
    /// </summary>
    private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
    {
        if (e.Column != colFavorite) return;

        var row = gridView1.GetDataRow(e.RowHandle);
        if (row == null) return;

        var li = row[dataColumnLibraryItem] as DesignerCodeLibraryItem;
        if (li == null) return;

        var isFavorite = Convert.ToBoolean(e.Value);
        li.IsFavorite = isFavorite;
        var typeKey = li.CreateType.FullName;

        // Batches the row additions and deletions so the grid regroups once.
        gridView1.BeginDataUpdate();

        if (isFavorite)
        {
            // Adding a name that is already in the HashSet leaves the set unchanged.
            favoriteScripts.Add(typeKey);
            updateIsFavoriteOnOriginalRow(li, true);
            if (isCurrentlyGroupedByCategory())
            {
                addFavoriteDuplicateRow(li);
            }
        }
        else
        {
            // The duplicate is deleted before the original's flag is cleared. When the edited row
            // was the duplicate, that row disappears here.
            favoriteScripts.Remove(typeKey);
            removeFavoriteDuplicateRow(li);
            updateIsFavoriteOnOriginalRow(li, false);
        }

        gridView1.EndDataUpdate();
        // Persists after every toggle, including the grid layout.
        saveSettings();
    }

    // Updates the IsFavorite cell on the *original* (non-duplicate) row for this library item so the grid's
    // Favorite column reflects the change. The original lives under its true category group; the
    // duplicate (when favorited) lives in the Favorites group.
    private void updateIsFavoriteOnOriginalRow(DesignerCodeLibraryItem li, bool isFavorite)
    {
        // Both sides of the == are typed object, so this compares references and matches only rows
        // that hold this exact item instance. Only the first original row found is updated.
        for (int i = 0; i < dataTableLibrary.Rows.Count; i++)
        {
            var row = dataTableLibrary.Rows[i];
            if (row.RowState == DataRowState.Deleted) continue;
            if (row[dataColumnLibraryItem] == li && !Convert.ToBoolean(row[dataColumnIsFavoriteDuplicate]))
            {
                row[dataColumnIsFavorite] = isFavorite;
                return;
            }
        }
    }

    /// <summary>
    /// When false, focus changes raise no LibraryItemSelectionChanged. The other events are
    /// unaffected.
    /// </summary>
    public bool EnableEvents { get; set; } = true;

    // Re-syncs the Favorites *duplicate* rows with the current grouping mode. Called after a grouping or
    // sort-mode change that could affect which scripts need duplicates.
    private void refreshFavoriteDuplicates()
    {
        // Removes every duplicate and then, while grouped by Category, adds one duplicate for each
        // live original row whose IsFavorite cell is true. The source is the table's IsFavorite
        // column, not favoriteScripts. The flag stops EndDataUpdate's re-sort from calling back
        // into this method through EndSorting.
        isRefreshingDuplicates = true;
        try
        {
            gridView1.BeginDataUpdate();

            // Remove stale favorites duplicate rows
            for (int i = dataTableLibrary.Rows.Count - 1; i >= 0; i--)
            {
                // Walks backwards so that Added duplicates, which leave the collection as soon as
                // they are deleted, do not shift rows that are still to be checked.
                var row = dataTableLibrary.Rows[i];
                if (row.RowState == DataRowState.Deleted) continue;
                if (Convert.ToBoolean(row[dataColumnIsFavoriteDuplicate]))
                {
                    row.Delete();
                }
            }

            // If still grouped by category, add favorites duplicates.
            if (isCurrentlyGroupedByCategory())
            {
                // The count is captured before appending, so the duplicates added in this loop are
                // not visited again.
                var rowCount = dataTableLibrary.Rows.Count;
                for (int i = 0; i < rowCount; i++)
                {
                    var row = dataTableLibrary.Rows[i];
                    if (row.RowState == DataRowState.Deleted) continue;
                    if (!Convert.ToBoolean(row[dataColumnIsFavorite])) continue;
                    if (Convert.ToBoolean(row[dataColumnIsFavoriteDuplicate])) continue;

                    if (row[dataColumnLibraryItem] is DesignerCodeLibraryItem li)
                    {
                        addFavoriteDuplicateRow(li);
                    }
                }
            }

            gridView1.EndDataUpdate();
        }
        finally
        {
            isRefreshingDuplicates = false;
        }
    }

    /// <summary>
    /// Deletes at most one duplicate holding this item reference, and never touches the original
    /// row.
    /// </summary>
    private void removeFavoriteDuplicateRow(DesignerCodeLibraryItem li)
    {
        for (int i = dataTableLibrary.Rows.Count - 1; i >= 0; i--)
        {
            var row = dataTableLibrary.Rows[i];
            if (row.RowState == DataRowState.Deleted) continue;
            if (row[dataColumnLibraryItem] == li && Convert.ToBoolean(row[dataColumnIsFavoriteDuplicate]))
            {
                row.Delete();
                return;
            }
        }
    }

    private bool isCurrentlyGroupedByCategory()
    {
        // SortInfo.Count tracks every sorted column, not only the grouped ones. Use GroupCount instead, which is
        // the live grouping depth, and check whether the Category column is among the leftmost GroupCount sort columns.
        int groupCount = gridView1.GroupCount;
        // For example, SortInfo [Filename, ScriptGroup, DisplayName] with GroupCount 2 checks only
        // Filename and ScriptGroup and returns false, while [Category, DisplayName] with
        // GroupCount 1 returns true. The grid keeps grouped columns at the front of SortInfo, so
        // indexes below GroupCount exist.
        for (int i = 0; i < groupCount; i++)
        {
            if (gridView1.SortInfo[i].Column == colCategory) return true;
        }
        return false;
    }

    // ─────────────────────────────────────────────────────────────
    // Settings persistence
    // ─────────────────────────────────────────────────────────────

    private void loadSettings()
    {
        // Any failure, such as malformed JSON, is swallowed and leaves the defaults or whatever
        // was read before the failure. For example, the value ["A.X","B.Y"] yields a set of two
        // type names. updateSortByChecks runs either way, so the menu always matches
        // currentSortMode.
        try
        {
            // Enum.TryParse also accepts numeric text, so a stored "1" selects File.
            if (Enum.TryParse<ScriptLibrarySortMode>(SystemSettings.Default.ScriptLibrarySortBy, out var mode))
            {
                currentSortMode = mode;
            }

            var favJson = SystemSettings.Default.ScriptFavoriteScripts;
            if (!string.IsNullOrEmpty(favJson))
            {
                var list = JsonSerializer.Deserialize<List<string>>(favJson);
                if (list != null)
                {
                    favoriteScripts = new HashSet<string>(list);
                }
            }
        }
        catch { }

        updateSortByChecks();
    }

    /// <summary>
    /// Writes the sort mode as its enum name and the favorites as a JSON array of type full names,
    /// then saves. Errors are ignored, and the grid layout is written even when the settings save
    /// failed.
    /// </summary>
    private void saveSettings()
    {
        try
        {
            SystemSettings.Default.ScriptLibrarySortBy = currentSortMode.ToString();
            SystemSettings.Default.ScriptFavoriteScripts = JsonSerializer.Serialize(favoriteScripts.ToList());
            SystemSettings.Default.Save();
        }
        catch { }

        saveGridLayout();
    }

    /// <summary>
    /// The XML holds the view's sorting and grouping, which is how the chosen Group By preset is
    /// remembered. Write errors are ignored.
    /// </summary>
    private void saveGridLayout()
    {
        try
        {
            gridView1.SaveLayoutToXml(PathResolver.AppScriptLibraryGridLayoutXmlFilename);
        }
        catch { }
    }

    private void restoreGridLayout()
    {
        try
        {
            // Without a saved file the designer's layout stays: grouped by Category and sorted by
            // DisplayName.
            var path = PathResolver.AppScriptLibraryGridLayoutXmlFilename;
            if (File.Exists(path))
            {
                // RestoreLayoutFromXml does its own BeginUpdate/EndUpdate internally, which would trigger
                // EndSorting and cause an extra refreshFavoriteDuplicates pass mid-restore. Suppress it while
                // the layout is being applied.
                isRefreshingDuplicates = true;
                try
                {
                    gridView1.RestoreLayoutFromXml(path);
                }
                finally
                {
                    isRefreshingDuplicates = false;
                }
                // A restored layout may group differently from the designer default that
                // setScriptsData used, so the duplicates are resynchronised against the restored
                // grouping.
                lastGroupedByCategory = isCurrentlyGroupedByCategory();
                refreshFavoriteDuplicates();
            }
        }
        catch { }
    }

    /// <summary>
    /// Returns a tooltip for star cells, other data cells and group rows. The finally block assigns
    /// e.Info even on the early return for a missing view, so every other spot ends up with null
    /// info and no tooltip.
    /// </summary>
    private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
        if (e.SelectedControl != gridScriptLibrary)
        {
            return;
        }

        ToolTipControlInfo info = null;
        try
        {
            var view = gridScriptLibrary.GetViewAt(e.ControlMousePosition) as GridView;
            if (view is null) return;
            var hitInfo = view.CalcHitInfo(e.ControlMousePosition);

            if (hitInfo.InRowCell && hitInfo.Column == colFavorite)
            {
                // Create tooltip for view
                info = new ToolTipControlInfo(
                    new DevExpress.XtraGrid.Views.Base.CellToolTipInfo(hitInfo.RowHandle, hitInfo.Column, "cell"),
                    favoriteHintText, "Favorite", ToolTipIconType.WindLogo);
            }
            else if (hitInfo.InRowCell)
            {
                // Data cells show the script's type name with its file and group, under the title
                // "Reference Name".
                info = new ToolTipControlInfo(
                    new DevExpress.XtraGrid.Views.Base.CellToolTipInfo(hitInfo.RowHandle, hitInfo.Column, "cell"),
                    getCellHintText(view, hitInfo.RowHandle, hitInfo.Column), "Reference Name", ToolTipIconType.WindLogo);
            }
            else if (hitInfo.InGroupRow)
            {
                // Group rows get their hint and title from the two group helpers, which choose the
                // text by grouping column and category name.
                info = new ToolTipControlInfo(
                    new DevExpress.XtraGrid.Views.Base.CellToolTipInfo(hitInfo.RowHandle, hitInfo.Column, "cell"),
                    getGroupHintText(view, hitInfo.RowHandle), getGroupTitleText(view, hitInfo.RowHandle),
                    ToolTipIconType.Hand);
            }
        }
        finally
        {
            // Set tooltip info.
            e.Info = info;
        }
    }

    /// <summary>
    /// Builds "type (file) [group]" and leaves out empty parts. For example, "FML.Trend.MA" from
    /// "a.xml" in group "Averages" gives "Trend.MA (a.xml) [Averages]".
    /// </summary>
    private string getCellHintText(GridView view, int rowHandle, GridColumn column)
    {
        var li = view.GetDataRow(rowHandle)[dataColumnLibraryItem] as DesignerCodeLibraryItem;
        var typeName = li.CreateType.FullName;
        typeName = typeName.Replace("FML.", "");
        if (!string.IsNullOrEmpty(li.SourceFilename))
        {
            typeName = typeName + " (" + li.SourceFilename + ")";
        }
        if (!string.IsNullOrEmpty(li.ScriptGroup))
        {
            typeName = typeName + " [" + li.ScriptGroup + "]";
        }
        return typeName;
    }

    // Resolves which grouping column a group row belongs to by its depth in the current grid grouping.
    // Returns null if the group row is outside the current grouping depth.
    private GridColumn getGroupColumnForRow(int rowHandle)
    {
        // A group row's level is its grouping depth, and grouped columns lead SortInfo, so the
        // level indexes SortInfo directly. Under Category/Group, a level-1 row resolves to
        // colScriptGroup. The method reads gridView1 rather than the view passed to the tooltip
        // helpers.
        int level = gridView1.GetRowLevel(rowHandle);
        if (level >= 0 && level < gridView1.GroupCount)
        {
            return gridView1.SortInfo[level].Column;
        }
        return null;
    }

    /// <summary>
    /// File and script-group rows get generic text built from the group value. Any other group text
    /// is matched against the category constants, and an unmatched category returns an empty
    /// string.
    /// </summary>
    private string getGroupHintText(DevExpress.XtraGrid.Views.Grid.GridView view, int rowHandle)
    {
        var returnGroupText = string.Empty;
        var groupText = view.GetGroupRowDisplayText(rowHandle, false);
        var groupColumn = getGroupColumnForRow(rowHandle);

        if (groupColumn == colFilename)
        {
            return "Scripts from file: " + groupText;
        }
        if (groupColumn == colScriptGroup)
        {
            if (string.IsNullOrEmpty(groupText))
            {
                return "Scripts that are not in any group";
            }
            return "Script group: " + groupText;
        }

        // The cases compare the exact display text, which GroupFormat "{1}" makes equal to the
        // category value.
        switch (groupText)
        {
            case favoritesCategory:
                returnGroupText = "Your favorite scripts from across all categories";
                break;

            case catMyScripts: // "My Scripts":
                returnGroupText = "Scripts that you develop will appear in this group";
                break;

            case catOBUGScripts: //"OBUG Scripts":
                // Environment.NewLine breaks the longer descriptions at fixed points inside the
                // tooltip.
                returnGroupText = "A collection of scripts developed and maintained by the OBUG " +
                    System.Environment.NewLine + "(Owl Bundle User Group). To join OBUG, visit https://www.scriptclub.example/";
                break;

            case catBMRScripts: //"BMR Scripts":
                returnGroupText = "A collection of scripts developed and maintained by Applied " +
                    System.Environment.NewLine + "Finance Research. visit https://www.analytics-partner.example/";
                break;

            case catGammaEdgeScripts: //"GammaEdge Scripts":
                returnGroupText = "A collection of scripts developed and maintained by GammaEdge " +
                    System.Environment.NewLine + "To join GammaEdge, visit https://www.trading-community.example/";
                break;

            case catSystemIndicators: //"System Indicators":
                returnGroupText = "Indicator scripts provided by JalveVel";
                break;

            case catSystemScans: //"System Scans":
                returnGroupText = "Scan scripts provided by JalveVel";
                break;

            case catOptionsScripts: //"Options Data Scripts":
                returnGroupText = "A collection of scripts that use JalveVel premium Options data.";
                break;

            case catEarningsDataScripts: // "Earnings Data Scripts":
                returnGroupText = "A collection of scripts that use JalveVel premium Earnings data ";
                break;

            case catPatternRecognitionScripts: //"Pattern Recognition Scripts":
                returnGroupText = "A collection of scripts that use JalveVel premium pattern recognition features";
                break;

            case catNorgateDataScripts: //"Norgate Data Scripts":
                returnGroupText = "A collection of scripts that use Norgate Data features. A Norgate Data subscription is required";
                break;

            case catHPETFTrading: // "High Probability ETF Trading":
                returnGroupText = "Scripts specifically designed for the" +
                    System.Environment.NewLine + "High Probability ETF Trading strategies";
                break;

            case catTALib: // "TALib Candle Pattern Scans":
                returnGroupText = "A collection of Candle Pattern scans provided" +
                    System.Environment.NewLine + "by the open source TALib library";
                break;

            case catHKScripts:
                returnGroupText = "A collection of scripts developed and provided by Jordan Fielding as " +
                    System.Environment.NewLine + "originally posted on the JalveVel forum and gathered together here" +
                    System.Environment.NewLine + "with kind permission for use by all JalveVel users";
                break;
        }
        return returnGroupText;
    }

    /// <summary>
    /// Follows the same dispatch as getGroupHintText. File rows use the file name as the title, an
    /// empty script group shows "(No Group)", a few categories get a reworded title, and unknown
    /// categories get an empty title.
    /// </summary>
    private string getGroupTitleText(DevExpress.XtraGrid.Views.Grid.GridView view, int rowHandle)
    {
        var returnGroupText = string.Empty;
        var groupText = view.GetGroupRowDisplayText(rowHandle, false);
        var groupColumn = getGroupColumnForRow(rowHandle);
        if (groupColumn == colFilename)
        {
            return groupText;
        }
        if (groupColumn == colScriptGroup)
        {
            return !string.IsNullOrEmpty(groupText) ? groupText : "(No Group)";
        }
        switch (groupText)
        {
            case favoritesCategory:
                returnGroupText = favoritesCategory;
                break;

            case catMyScripts: // "My Scripts":
                returnGroupText = catMyScripts;
                break;

            case catSystemIndicators: // "System Indicators":
                returnGroupText = catSystemIndicators;
                break;

            case catSystemScans: // "System Scans":
                returnGroupText = catSystemScans;
                break;

            case catOptionsScripts: // "Options Data Scripts":
                returnGroupText = catOptionsScripts;
                break;

            case catEarningsDataScripts: // "Earnings Data Scripts":
                returnGroupText = catEarningsDataScripts;
                break;

            case catPatternRecognitionScripts: // "Pattern Recognition Scripts":
                returnGroupText = catPatternRecognitionScripts;
                break;

            case catNorgateDataScripts: // "Norgate Data Scripts":
                returnGroupText = catNorgateDataScripts;
                break;

            case catHPETFTrading: // "High Probability ETF Trading":
                returnGroupText = "High Probability ETF Trading Scripts";
                break;

            case catTALib: // "TALib Candle Pattern Scans":
                returnGroupText = "Candle Pattern Scans";
                break;

            case catHKScripts:
                returnGroupText = "Jordan Fielding's Scripts";
                break;
        }
        return returnGroupText;
    }
    /// <summary>
    /// Reacts only to the second click of a double-click. The item is read with as, so a data row
    /// without a library item raises DoubleClickLibraryItem with null.
    /// </summary>
    private void gridView1_RowClick(object sender, RowClickEventArgs e)
    {
        if (e.Clicks == 2)
        {
            var hi = gridView1.CalcHitInfo(e.X, e.Y);
            if (hi.InRow)
            {
                var rh = hi.RowHandle;
                var row = gridView1.GetDataRow(rh);
                if (row == null) return;
                var li = row[dataColumnLibraryItem] as DesignerCodeLibraryItem;
                onDoubleClickLibraryItem(li);
                return;
            }
            // Note: a double-click on a non-data row (e.g. a group header) intentionally does nothing.
        }
    }

    /// <summary>
    /// A null item, such as when a group row is focused, raises no event.
    /// </summary>
    private void editLibraryItem(DesignerCodeLibraryItem libraryItem)
    {
        if (libraryItem is not null)
        {
            onEditLibraryItem(libraryItem);
        }
    }

    private void onEditLibraryItem(DesignerCodeLibraryItem li)
    {
        EditLibraryItem?.Invoke(this, new LibraryItemEventArgs() { LibraryItem = li });
    }

    /// <summary>
    /// The focused script, possibly null, goes along as context for the new script.
    /// </summary>
    private void onNewLibraryItem()
    {
        NewLibraryItem?.Invoke(this, new LibraryItemEventArgs() { LibraryItem = SelectedLibraryItem });
    }

    /// <summary>
    /// A focused group row has no data row and so gives a null item, which is dropped here: moving
    /// through group headers raises no selection change.
    /// </summary>
    private void onLibraryItemSelectionChanged(DesignerCodeLibraryItem li)
    {
        if (li is null) return;
        if (EnableEvents && LibraryItemSelectionChanged is not null)
        {
            LibraryItemSelectionChanged.Invoke(this, new LibraryItemEventArgs() { LibraryItem = li });
        }
    }

    private void onDoubleClickLibraryItem(DesignerCodeLibraryItem li)
    {
        DoubleClickLibraryItem?.Invoke(this, new LibraryItemEventArgs() { LibraryItem = li });
    }

    /// <summary>
    /// Delete routes to the delete command, which ignores its argument. Ctrl+A is handled and its
    /// key press suppressed, so the grid's own select-all and character handling never see it.
    /// </summary>
    private void gridScriptLibrary_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
        {
            ExecuteDeleteCommand(null);
        }
        else if (e.Control && e.KeyCode == Keys.A)
        {
            selectFocusedGroupScripts();
            e.Handled = true;
            e.SuppressKeyPress = true;
        }
    }

    // Ctrl+A: rather than selecting the whole grid, selects just the scripts in the focused script's group.
    // If the focus is on a group-header row, selects the scripts under that group.
    private void selectFocusedGroupScripts()
    {
        int focusedHandle = gridView1.FocusedRowHandle;
        // int.MinValue is the grid's invalid row handle.
        if (focusedHandle == int.MinValue) return; // no focused row

        // On a group row, its own handle is the group; otherwise use the focused row's parent group.
        int groupHandle = gridView1.IsGroupRow(focusedHandle)
            ? focusedHandle
            : gridView1.GetParentRowHandle(focusedHandle);

        // Wrapping the clear and the reselection lets the grid report the selection change once
        // instead of once per row.
        gridView1.BeginSelection();
        try
        {
            gridView1.ClearSelection();
            if (gridView1.IsGroupRow(groupHandle))
            {
                selectDataRowsUnder(groupHandle);
            }
            else
            {
                // Without a parent group, Ctrl+A falls back to just the focused row.
                gridView1.SelectRow(focusedHandle);
            }
        }
        finally
        {
            gridView1.EndSelection();
        }
    }

    // Adds every data (script) row under the given group row handle to the selection, recursing into any
    // nested group rows. Favorite-duplicate data rows sit under the Favorites group, so Ctrl+A on the
    // Favorites group selects the duplicates.
    private void selectDataRowsUnder(int groupRowHandle)
    {
        // Recurses through nested groups. Under Category/Group, Ctrl+A on a category header
        // descends into its script-group rows and selects every script row beneath them.
        int childCount = gridView1.GetChildRowCount(groupRowHandle);
        for (int i = 0; i < childCount; i++)
        {
            int childHandle = gridView1.GetChildRowHandle(groupRowHandle, i);
            if (gridView1.IsGroupRow(childHandle))
            {
                selectDataRowsUnder(childHandle);
            }
            else
            {
                gridView1.SelectRow(childHandle);
            }
        }
    }

    /// <summary>
    /// Falls back to the focused row when nothing is selected. List.Contains uses the item type's
    /// equality, so selecting a script's original row and its Favorites duplicate yields one entry.
    /// Items keep the order of the selected handles.
    /// </summary>
    private List<DesignerCodeLibraryItem> getSelectedLibraryItems()
    {
        var list = new List<DesignerCodeLibraryItem>();
        var rows = gridView1.GetSelectedRows();
        if (rows == null || rows.Length == 0)
        {
            rows = new[] { gridView1.FocusedRowHandle };
        }

        // A script can be selected both as its original row and as a Favorites duplicate row. Both refer to
        // the same library item, so each script is added only once.
        foreach (var rh in rows)
        {
            if (!gridView1.IsDataRow(rh)) continue; // group header rows have no item
            var row = gridView1.GetDataRow(rh);
            if (row == null) continue;
            if (row[dataColumnLibraryItem] is DesignerCodeLibraryItem li && !list.Contains(li))
            {
                list.Add(li);
            }
        }
        return list;
    }

    /// <summary>
    /// Only items with a source file are offered for deletion. When any of them is a system script,
    /// the prompt warns about the next update; otherwise a plain question is asked. After
    /// confirmation, only the items that DeleteLibraryItems reports as deleted drive the row
    /// removal and the favorites cleanup.
    /// </summary>
    private void ExecuteDeleteCommand(Command cmd)
    {
        var items = getSelectedLibraryItems().Where(li => !string.IsNullOrEmpty(li.SourceFilename)).ToList();
        if (items.Count == 0) return;

        var systemItems = items.Where(ChartScriptLibrary.IsSystemScript).ToList();
        string message;
        string caption;
        System.Windows.Forms.MessageBoxIcon icon;
        if (systemItems.Count > 0)
        {
            // Each file is named once, for example "a.xml, b.xml", however many of its scripts
            // were selected.
            var files = string.Join(", ", systemItems.Select(li => li.SourceFilename).Distinct());
            message = (systemItems.Count == 1
                    ? $"'{systemItems[0].Name}' is a system script in {files}. "
                    : $"{systemItems.Count} of these are system scripts in {files}. ")
                + "Any changes will be overwritten when the software is next updated.\n\n"
                + (items.Count == 1
                    ? "Are you sure you want to delete this script?"
                    : $"Are you sure you want to delete these {items.Count} scripts?\n\n{describeScripts(items)}");
            caption = "Delete System Script?";
            icon = System.Windows.Forms.MessageBoxIcon.Warning;
        }
        else
        {
            message = items.Count == 1
                ? "Are you sure you want to delete '" + items[0].Name + "'?"
                : $"Are you sure you want to delete these {items.Count} scripts?\n\n{describeScripts(items)}";
            caption = items.Count == 1 ? "Delete Script" : "Delete Scripts";
            icon = System.Windows.Forms.MessageBoxIcon.Question;
        }

        var result = System.Windows.Forms.MessageBox.Show(message, caption,
            System.Windows.Forms.MessageBoxButtons.YesNo, icon);
        if (result != System.Windows.Forms.DialogResult.Yes)
        {
            return;
        }

        // When nothing is reported as deleted, the rows and favorites stay exactly as they were.
        var deleted = ChartScriptLibrary.DeleteLibraryItems(items);
        if (deleted.Count == 0) return;

        gridView1.BeginDataUpdate();
        try
        {
            // Original and duplicate rows hold the same item, so both copies of a deleted script
            // go in one pass.
            for (int i = dataTableLibrary.Rows.Count - 1; i >= 0; i--)
            {
                var row = dataTableLibrary.Rows[i];
                if (row.RowState == DataRowState.Deleted) continue;
                if (row[dataColumnLibraryItem] is DesignerCodeLibraryItem li && deleted.Contains(li))
                {
                    row.Delete();
                }
            }
        }
        finally
        {
            gridView1.EndDataUpdate();
        }

        bool favoritesChanged = false;
        foreach (var li in deleted)
        {
            // Items without a CreateType are skipped here. Settings are written only when at least
            // one favorite was actually removed.
            if (li.CreateType != null && favoriteScripts.Remove(li.CreateType.FullName))
            {
                favoritesChanged = true;
            }
        }
        if (favoritesChanged)
        {
            saveSettings();
        }
    }

    // Lists up to 15 script names for the delete confirmation message.
    private static string describeScripts(List<DesignerCodeLibraryItem> items)
    {
        // Shows at most 15 names; for example, 20 items list 15 names followed by "...and 5 more".
        var lines = items.Take(15).Select(li => "    " + li.Name).ToList();
        if (items.Count > 15)
        {
            lines.Add($"    ...and {items.Count - 15} more");
        }
        return string.Join("\n", lines);
    }

    /// <summary>
    /// Reflects only the focused row, not a multi-row selection. It is null when a group row is
    /// focused or nothing is focused.
    /// </summary>
    public DesignerCodeLibraryItem SelectedLibraryItem
    {
        get
        {
            DesignerCodeLibraryItem li = null;
            var row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row is not null)
            {
                li = row[dataColumnLibraryItem] as DesignerCodeLibraryItem;
            }
            return li;
        }
    }

    /// <summary>
    /// Every focus change, including those made by restoreFocusedRow and SetFormulaBase, reaches
    /// LibraryItemSelectionChanged unless EnableEvents is false.
    /// </summary>
    private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
    {
        onLibraryItemSelectionChanged(SelectedLibraryItem);
    }

    /// <summary>
    /// Looks for the row whose type name matches the formula's runtime type, ignoring case, in
    /// display order. The first match wins, and it may be a Favorites duplicate rather than the
    /// original. The method expands the row's parent group, focuses the row and scrolls to it. When
    /// nothing matches, focus is left unchanged.
    /// </summary>
    public void SetFormulaBase(FormulaBase fb)
    {
        var typeName = fb.GetType().ToString();
        for (int rowHandle = 0; rowHandle < gridView1.DataRowCount; rowHandle++)
        {
            var row = gridView1.GetDataRow(rowHandle);
            if (row != null)
            {
                var li = row[dataColumnLibraryItem] as DesignerCodeLibraryItem;
                if (li != null && string.Compare(li.CreateType.FullName, typeName, true) == 0)
                {
                    int groupHandle = gridView1.GetParentRowHandle(rowHandle);
                    if (groupHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
                    {
                        gridView1.ExpandGroupRow(groupHandle);
                    }
                    gridView1.FocusedRowHandle = rowHandle;
                    gridView1.MakeRowVisible(rowHandle);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Passes straight through to the find panel's AlwaysVisible option.
    /// </summary>
    public bool FindPanelVisible
    {
        get => gridView1.OptionsFind.AlwaysVisible;
        set => gridView1.OptionsFind.AlwaysVisible = value;
    }

    /// <summary>
    /// Hides or shows the whole toolbar, so Group By, Sort By and Reset go with it.
    /// </summary>
    public bool MenuVisible
    {
        get => bar2.Visible;
        set => bar2.Visible = value;
    }

    /// <summary>
    /// components is created by InitializeComponent, so this branch runs on every disposing call.
    /// Unsubscribing from the library event stops the library from keeping the control referenced
    /// or calling setScriptsData on it after disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
            ChartScriptLibrary.OnLibraryUpdated -= ChartScriptLibrary_OnChartScriptLibraryUpdated;
            localCommandManager.Commands.Remove("New");
            localCommandManager.Commands.Remove("EditScript");
            localCommandManager.Commands.Remove("Edit");
            localCommandManager.Commands.Remove("Delete");
        }
        base.Dispose(disposing);
    }
}
