/*
 * Hosts the Entries and Exits page: a hidden ribbon, a symbol-list panel, script and selector
 * pickers, and two EventDesigner tabs, one for entries and one for exits. Ribbon commands act on
 * whichever designer tab is selected. A run builds a SelectorSettings from the selected designer's
 * scripts, the ribbon filters, the From/To dates and a symbol set, then awaits that designer. The
 * completion handlers store results in WindowManager, and an exit scan takes its symbols from the
 * stored entry results. Date ranges, filters and index names are saved to Settings. PostInitialize
 * must run after hosting; HostForm_FormClosing saves the dock layout.
 */
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using JalveVel.Business;
using JalveVel.Controls;
using JalveVel.Controls.BarChart;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Selectors;
using JalveVel.Licensing;
using JalveVel.Properties;
using JalveVel.Reports;
using JalveVel.Reports.SelectorStatisticsModule;
using JalveVel.ScriptCompilation;
using Serilog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TaskProgress = JalveVel.Business.TaskProgress;

namespace JalveVel.UI
{
    internal sealed partial class EntriesAndExitsUserControl : XtraUserControl
    {
        #region Fields

        /// <summary>
        /// Lazy builds the shared instance on the first read of Instance. The constructor is still
        /// public, so other code can create separate instances that Instance never returns.
        /// </summary>
        private static readonly System.Lazy<EntriesAndExitsUserControl> singleton = new System.Lazy<EntriesAndExitsUserControl>(() => new EntriesAndExitsUserControl());

        /// <summary>
        /// Supplies both the configured and the rolling date ranges to the Custom lookup. It is
        /// created in initPredefinedDates, so every date handler needs the constructor to have run
        /// first.
        /// </summary>
        private Controls.DateRangeService _dateRangeService;
        /// <summary>
        /// Set while code writes the From/To editors itself, so barEditItemDate_EditValueChanged
        /// does not take those writes for a manual edit and clear the Custom lookup. It is always
        /// reset in a finally block.
        /// </summary>
        private bool _suppressCustomDateClear;

        /// <summary>
        /// These names are added after the names from the Norgate helper, unless a name that is
        /// equal ignoring case is already in the list.
        /// </summary>
        private static readonly string[] SupplementalIndexConstituentNames = new[]
        {
            "NYSE Composite"
        };

        /// <summary>
        /// Binds the index-name table to the lookup editor. It is only created when the Norgate API
        /// is available and stays null otherwise.
        /// </summary>
        private BindingSource bindingSourceIndexNames;

        #endregion Fields

        #region Properties

        public static EntriesAndExitsUserControl Instance => singleton.Value;

        /// <summary>
        /// Returns the currently selected symbol list from the Symbols control.
        /// </summary>
        public SymbolList SelectedSymbolList => activeSymbols1?.SelectedSymbolList;

        public DateTime DateFrom
        {
            // Convert.ToDateTime turns a null EditValue into DateTime.MinValue instead of
            // throwing, so an empty From editor reads as the earliest possible date.
            get { return Convert.ToDateTime(barEditItemDateFrom.EditValue); }
            set { barEditItemDateFrom.EditValue = value; }
        }

        public DateTime DateTo
        {
            // Same conversion as DateFrom, so an empty To editor also reads as DateTime.MinValue.
            get { return Convert.ToDateTime(barEditItemDateTo.EditValue); }
            set { barEditItemDateTo.EditValue = value; }
        }

        /// <summary>
        /// Selects a symbol list by its full composite key (e.g. "builtin:MyLists/QQQ-100.csv").
        /// </summary>
        public void SetSelectedSymbolList(string compositeKey)
        {
            // Null, empty or whitespace-only keys are ignored and leave the current selection as
            // it is.
            if (string.IsNullOrWhiteSpace(compositeKey))
                return;

            // Selection is delegated to the symbols control, which owns the list lookup.
            activeSymbols1.SetSymbolListByCompositeKey(compositeKey);
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Run raises this before an entry scan, never before an exit scan, so subscribers can add
        /// pre-selectors. The constructor subscribes this control's own filter handler.
        /// </summary>
        public event EventHandler<GatherSeriesSelectorsEventArgs> GatherSeriesSelectors;

        #endregion Events

        #region Methods

        /// <summary>
        /// Completes post-creation setup that cannot run during the constructor.
        /// Must run after the ribbon has been added to the hosting form so that
        /// DockManager.ForceInitialize() can resolve it.
        /// </summary>
        public void PostInitialize()
        {
            dockManager1.ForceInitialize();
        }

        /// <summary>
        /// Holds the DPI the lookup column widths were last scaled for. It starts at 96, so the
        /// first ScaleForDPI call scales from the designer's 96-DPI widths.
        /// </summary>
        private int scaledForDpi = 96;

        public EntriesAndExitsUserControl()
        {
            InitializeComponent();

            // The ribbon stays hidden here. It is reached through the Ribbon property, and the
            // designer sets it to always merge in MDI.
            ribbonControl1.Visible = false;
            // Each command below is built from a name, an execute method and an update method. The
            // ribbon items added to its CommandInstances further down are tied to that command.
            CommandManager localCmdMgr = CommandManager.CreateForLocalUse();

            localCmdMgr.Commands.Add(new Command("Run", ExecuteRunCommand, UpdateRunCommand));
            localCmdMgr.Commands.Add(new Command("ViewInReportsViewer", ExecuteViewInReportsViewer, UpdateViewInReportsViewer));
            localCmdMgr.Commands.Add(new Command("ClearSignals", ExecuteClearSignals, UpdateClearSignals));
            localCmdMgr.Commands.Add(new Command("ViewGridList", ExecuteViewGridList, UpdateViewGridList));
            localCmdMgr.Commands.Add(new Command("ImportFile", ExecuteImportFile, UpdateImportFile));
            // Once the page is disposed (the main window closed at Log Out or exit) its designer
            // tabs are gone, so its commands are dropped rather than updated on idle.
            Disposed += (s, e) => { foreach (Command command in localCmdMgr.Commands.Cast<Command>().ToList()) localCmdMgr.Commands.Remove(command.Tag); };
            // PasteScript is added after the Disposed handler is attached. That handler copies the
            // command list only when it runs, so PasteScript is removed along with the others.
            localCmdMgr.Commands.Add(new Command("PasteScript", ExecutePasteScript, UpdatePasteScript));

            // The version command comes from the global manager, not the local one. If no command
            // of that name is registered, the null-conditional skips the binding and the button
            // stays unbound.
            CommandManager.Instance.Commands["ShowProVersionDetails"]?.CommandInstances.Add(barBtnVersion);
            localCmdMgr.Commands["Run"].CommandInstances.Add(barBtnRun);
            localCmdMgr.Commands["ViewInReportsViewer"].CommandInstances.Add(btnViewInReportsViewer);
            localCmdMgr.Commands["ClearSignals"].CommandInstances.Add(btnClearSignals);
            localCmdMgr.Commands["ViewGridList"].CommandInstances.Add(barBtnViewGridList);
            localCmdMgr.Commands["ImportFile"].CommandInstances.Add(btnImportSignals);
            localCmdMgr.Commands["PasteScript"].CommandInstances.Add(barBtnPasteScript);

            // Wires this control's own filter handler and the two designers' completion events.
            // The completion handlers are what store scan results in WindowManager.
            GatherSeriesSelectors += EdgeDesignForm_GatherSeriesSelectors;
            eventDesignerEntry.completed += eventdesignerentry_completed;
            eventDesignerExit.completed += eventdesignerexit_completed;
            priceRangePicker.HelpRequested += priceRangePicker_HelpRequested;
            volumeRangePicker.HelpRequested += volumeRangePicker_HelpRequested;
            initVersionButton();
            // Must follow InitializeComponent, because it writes values into the designer-created
            // date editors and hooks their change events.
            initPredefinedDates();

            // The Norgate filter group is usable only when the API is present. The index names are
            // loaded only then, so bindingSourceIndexNames stays null otherwise.
            if (Program.IsNorgateAPIAvailable == true)
            {
                groupNorgateDataFilters.Enabled = true;
                initIndexNames();
            }
            else
            {
                groupNorgateDataFilters.Enabled = false;
            }
        }

        private void initVersionButton()
        {
            barBtnVersion.Caption = Licenser.GetVersionButtonCaption();
            // Passes three candidate large-image indexes to the licensing helper, which chooses
            // which one the version button shows.
            barBtnVersion.LargeImageIndex = LicenseScreens.GetVersionIconImageIndex(30, 31, 32);
            barBtnVersion.SuperTip = LicenseScreens.GetVersionButtonSuperTip();
        }

        private void initPredefinedDates()
        {
            // Order matters here. The rolling ranges are added first, the lookup columns are built
            // next, and the change handlers are attached before the initial values are written.
            _dateRangeService = new Controls.DateRangeService();
            loadMostRecentDates();
            InitializeCustomDatesLookupEdit();
            repositoryItemGridLookupEditCustomDate.DataSource = _dateRangeService.PredefinedDates;
            barEditItemDateFrom.EditValueChanged += barEditItemDate_EditValueChanged;
            barEditItemDateTo.EditValueChanged += barEditItemDate_EditValueChanged;

            string lastUsedTitle = JalveVel.Properties.Settings.Default.LastUsedCustomDateTitle;

            // The saved title is matched by text. A renamed or deleted range returns null, and the
            // code then falls back to the rolling "Last 1 year" range added above.
            var dates = _dateRangeService.GetDateRangeByTitle(lastUsedTitle);
            if (dates == null)
            {
                dates = _dateRangeService.GetDateRangeByTitle("Last 1 year");
            }

            if (dates != null)
            {
                // The lookup value is written before the dates. The From/To writes then happen
                // under the flag, so they do not clear the lookup that was just set.
                _suppressCustomDateClear = true;
                try
                {
                    barEditItemGridLookupCustomDate.EditValue = dates.Value.rowID;
                    barEditItemDateFrom.EditValue = dates.Value.from;
                    barEditItemDateTo.EditValue = dates.Value.to;
                }
                finally
                {
                    _suppressCustomDateClear = false;
                }
            }
            else
            {
                // This branch runs only when even the fallback title is missing. The lookup is
                // left empty and the dates default to one year back from today up to today.
                barEditItemGridLookupCustomDate.EditValue = null;
                barEditItemDateFrom.EditValue = DateTime.Today.AddYears(-1);
                barEditItemDateTo.EditValue = DateTime.Today;
            }
        }

        private void RepositoryItemGridLookupEditCustomDates_QueryPopUp(object sender, CancelEventArgs e)
        {
            // Reloads the configured ranges every time the popup opens, so edits made elsewhere
            // show up without a restart.
            var addedOrRemoved = _dateRangeService.ReloadPredefinedDates();
            if (addedOrRemoved == true)
            {
                // When the reload reports a change, the rolling ranges are added again and the
                // grid is rebound to the refreshed table.
                loadMostRecentDates();
                repositoryItemGridLookupEditCustomDate.DataSource = _dateRangeService.PredefinedDates;
            }
        }

        private void loadMostRecentDates()
        {
            var today = DateTime.Today;

            // Each rolling range ends today and starts a fixed offset back. For example, "Last 3
            // weeks" is today minus 21 days through today. AddMonths clamps to the month's end, so
            // on the 31st, "Last 1 month" starts on the last day of a shorter month.
            _dateRangeService.AddCustomDateRange("Last 30 years", "The last 30 years including today.", today.AddYears(-30), today);
            _dateRangeService.AddCustomDateRange("Last 20 years", "The last 20 years including today.", today.AddYears(-20), today);
            _dateRangeService.AddCustomDateRange("Last 10 years", "The last 10 years including today.", today.AddYears(-10), today);
            _dateRangeService.AddCustomDateRange("Last 5 years", "The last 5 years including today.", today.AddYears(-5), today);
            _dateRangeService.AddCustomDateRange("Last 2 years", "The last 2 years including today.", today.AddYears(-2), today);
            _dateRangeService.AddCustomDateRange("Last 1 year", "The last year including today.", today.AddYears(-1), today);
            _dateRangeService.AddCustomDateRange("Last 6 months", "The last 6 months including today.", today.AddMonths(-6), today);
            _dateRangeService.AddCustomDateRange("Last 3 months", "The last 3 months including today.", today.AddMonths(-3), today);
            _dateRangeService.AddCustomDateRange("Last 1 month", "The last month including today.", today.AddMonths(-1), today);
            _dateRangeService.AddCustomDateRange("Last 3 weeks", "The last 3 weeks including today.", today.AddDays(-21), today);
            _dateRangeService.AddCustomDateRange("Last 2 weeks", "The last 2 weeks including today.", today.AddDays(-14), today);
            _dateRangeService.AddCustomDateRange("Last 1 week", "The last week including today.", today.AddDays(-7), today);
        }

        private void InitializeCustomDatesLookupEdit()
        {
            // With auto-population off, only the four columns added below appear in the popup,
            // whatever other fields the table has.
            repositoryItemGridLookupEditCustomDate.View.OptionsBehavior.AutoPopulateColumns = false;
            repositoryItemGridLookupEditCustomDate.View.OptionsView.ShowIndicator = false;
            repositoryItemGridLookupEditCustomDate.DataSource = _dateRangeService.PredefinedDates;
            repositoryItemGridLookupEditCustomDate.DisplayMember = "Title";
            // Because ValueMember is "ID", barEditItemGridLookupCustomDate.EditValue holds the row
            // ID. gridLookUpCustomDate_EditValueChanged depends on this when it casts to int.
            repositoryItemGridLookupEditCustomDate.ValueMember = "ID";

            // The widths are 96-DPI values. ScaleForDPI multiplies them later and sizes the popup
            // from their sum.
            addGridColumn("Title", "Title", 0, FixedStyle.Left, 200);
            addGridColumn("Description", "Description", 1, FixedStyle.None, 300);
            addGridColumn("From", "From", 2, FixedStyle.None, 100);
            addGridColumn("To", "To", 3, FixedStyle.None, 100);
            repositoryItemGridLookupEditCustomDate.QueryPopUp += RepositoryItemGridLookupEditCustomDates_QueryPopUp;
        }

        private GridColumn addGridColumn(String fieldName, String caption, int visibleIndex, FixedStyle fs, int width)
        {
            // AddField creates a column bound to the named table field. Each call adds a new
            // column, so calling InitializeCustomDatesLookupEdit twice would add duplicates.
            GridColumn col = repositoryItemGridLookupEditCustomDate.View.Columns.AddField(fieldName);
            col.VisibleIndex = visibleIndex;
            col.Caption = caption;
            col.Visible = true;
            col.Fixed = fs;
            col.Width = width;
            return col;
        }

        private void gridLookUpCustomDate_EditValueChanged(object sender, EventArgs e)
        {
            // A null value means the lookup was cleared, for example by a manual date edit. The
            // From/To values are then left untouched.
            if (barEditItemGridLookupCustomDate.EditValue != null)
            {
                int rowID = (int)barEditItemGridLookupCustomDate.EditValue;
                // Resolves the ID back to its range. Both editors take that range's dates.
                var days = _dateRangeService.GetDateRangeById(rowID);
                var fromDate = days.FromDate;
                var toDate = days.ToDate;
                // Setting the dates would otherwise fire barEditItemDate_EditValueChanged, which
                // would immediately clear the lookup the user just chose.
                _suppressCustomDateClear = true;
                try
                {
                    barEditItemDateFrom.EditValue = fromDate;
                    barEditItemDateTo.EditValue = toDate;
                }
                finally
                {
                    _suppressCustomDateClear = false;
                }

                // Persist the selected title so it survives restarts
                var selectedRow = (from DataRow row in _dateRangeService.PredefinedDates.Rows
                                   where Convert.ToInt32(row["ID"]) == rowID
                                   select row).FirstOrDefault();
                // The title, not the row ID, is saved. This matches initPredefinedDates, which
                // looks the range up by title on the next start.
                if (selectedRow != null)
                {
                    Settings.Default.LastUsedCustomDateTitle = selectedRow["Title"].ToString();
                    Settings.Default.Save();
                }
            }
        }

        private void barEditItemDate_EditValueChanged(object sender, EventArgs e)
        {
            // Any date change made outside the suppressed blocks counts as a manual edit. The
            // Custom lookup is cleared so it no longer claims a named range.
            if (!_suppressCustomDateClear)
            {
                barEditItemGridLookupCustomDate.EditValue = null;
            }
        }

        private void initIndexNames()
        {
            DataTable indexNameTable = loadIndexNames();

            bindingSourceIndexNames = new BindingSource()
            {
                DataSource = indexNameTable,
            };

            RepositoryItemGridLookUpEdit repoGridLookupIndexConstituentIndexName = this.repositoryItemGridLookupEditIndexConstituentIndexName;

            // Display and value are the same column, so the editor's EditValue is the plain
            // index-name string that the filter handler and Settings use.
            repoGridLookupIndexConstituentIndexName.DataSource = bindingSourceIndexNames;
            repoGridLookupIndexConstituentIndexName.DisplayMember = "IndexName";
            repoGridLookupIndexConstituentIndexName.ValueMember = "IndexName";
            repoGridLookupIndexConstituentIndexName.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            repoGridLookupIndexConstituentIndexName.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            repoGridLookupIndexConstituentIndexName.NullText = "[Select an Index]";

            string lastUsedIndex = Settings.Default.LastUsedIndexConstituentIndexName;
            // The saved name is restored only if it is still in the table. Apostrophes are doubled
            // to escape the DataTable.Select literal, so a saved name A'B becomes the filter
            // IndexName = 'A''B'.
            if (!string.IsNullOrEmpty(lastUsedIndex) &&
                indexNameTable.Select($"IndexName = '{lastUsedIndex.Replace("'", "''")}'").Length > 0)
            {
                barEditItemGridLookupIndexConstituentIndexName.EditValue = lastUsedIndex;
            }

            // The change handler is attached only after the restore, so restoring the saved value
            // does not write it straight back to Settings.
            barEditItemGridLookupIndexConstituentIndexName.EditValueChanged += gridLookUpIndexNames_EditValueChanged;
            // The name picker starts enabled only if the Index Constituent check is already on.
            // checkItemIsIndexConstituent_CheckedChanged keeps the two in step afterwards.
            barEditItemGridLookupIndexConstituentIndexName.Enabled = checkItemIsIndexConstituent.Checked;
        }

        private DataTable loadIndexNames()
        {
            DataTable table = new DataTable();
            table.Columns.Add("IndexName", typeof(string));

            // The set compares ignoring case. For example, "ABC" and "abc" from the helper give
            // one row, which keeps the first spelling.
            var indexNameSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // A null result from the helper is treated as an empty list, so the table then holds
            // only the supplemental names.
            var norgateIndexNames = NorgateApiHelper.GetIndexConstituentIndexNames() ?? new List<string>();
            foreach (var indexName in norgateIndexNames)
            {
                // Blank names are skipped. HashSet.Add returns false for a repeat, so later
                // duplicates are skipped too.
                if (string.IsNullOrWhiteSpace(indexName) || !indexNameSet.Add(indexName))
                    continue;

                table.Rows.Add(indexName);
            }

            foreach (var indexName in SupplementalIndexConstituentNames)
            {
                // Supplemental names go through the same set, so a name the helper already
                // returned in any casing is not added twice.
                if (!indexNameSet.Add(indexName))
                    continue;

                table.Rows.Add(indexName);
            }

            return table;
        }

        private void gridLookUpIndexNames_EditValueChanged(object sender, EventArgs e)
        {
            // The "as string" cast gives null when the lookup is cleared, and null is then saved
            // as the last used name.
            string selectedIndexName = barEditItemGridLookupIndexConstituentIndexName.EditValue as string;
            Settings.Default.LastUsedIndexConstituentIndexName = selectedIndexName;
            Settings.Default.Save();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                // A saved layout is restored only if the file exists.
                // DockManager1_BeforeLoadLayout can still reject it on a version mismatch.
                if (File.Exists(PathResolver.AppEntriesAndExitsDockLayoutXmlFilename))
                {
                    dockManager1.RestoreLayoutFromXml(PathResolver.AppEntriesAndExitsDockLayoutXmlFilename);
                }
            }
            catch (Exception ex)
            {
                // A broken or incompatible layout file is logged at Debug level and ignored, so
                // the designer layout stays in place and loading continues.
                Log.Debug(ex, "Error restoring entries and exits dock layout");
            }

            // Scaling runs before the grid is forced to initialize and best-fit. The popup size is
            // set from the scaled widths at this point.
            ScaleForDPI();

            repositoryItemGridLookupEditCustomDate.View.GridControl.ForceInitialize();
            repositoryItemGridLookupEditCustomDate.View.BestFitColumns();
        }

        public void ScaleForDPI()
        {
            // The factor is relative to the DPI of the last scaling. For example, a first call at
            // 144 DPI gives 1.5, so Title goes from 200 to 300, Description from 300 to 450, and
            // From/To from 100 to 150. A repeat call at the same DPI gives 1.0 and changes
            // nothing.
            float factor = base.DeviceDpi / (float)scaledForDpi;
            scaledForDpi = base.DeviceDpi;

            foreach (GridColumn col in repositoryItemGridLookupEditCustomDate.View.Columns)
            {
                // The cast truncates, so rounding losses build up over repeated DPI changes. For
                // example, 101 × 1.5 = 151.5 becomes 151.
                col.Width = (int)(col.Width * factor);
            }

            // The popup width is the sum of the visible column widths. For example, at 144 DPI
            // with the four columns scaled, it is 300 + 450 + 150 + 150 = 1050.
            int totalWidth = 0;
            foreach (GridColumn col in repositoryItemGridLookupEditCustomDate.View.Columns)
            {
                if (col.Visible)
                    totalWidth += col.Width;
            }

            // The popup is 400 pixels high at 96 DPI, scaled directly. For example, 144 DPI gives
            // 600.
            int popupHeight = (int)(400 * base.DeviceDpi / 96.0f);
            repositoryItemGridLookupEditCustomDate.PopupFormSize = new Size(totalWidth, popupHeight);
        }

        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
            // Called on every DPI change after the parent's. The stored scaledForDpi makes each
            // call apply only the step from the previous DPI.
            ScaleForDPI();
        }

        public RibbonControl Ribbon => ribbonControl1;

        #endregion Methods

        #region Private program methods

        private void priceRangePicker_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ContextHelp.ShowHelp("92");
        }

        private void volumeRangePicker_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ContextHelp.ShowHelp("91");
        }

        /// <summary>
        /// This is an async void command target, so nothing awaits it. All exceptions must be
        /// caught here, or they would surface on the UI thread.
        /// </summary>
        public async void ExecuteRunCommand(Command cmd)
        {
            try
            {
                // If no symbol list is selected, this dereference throws. That exception ends up
                // in the general error branch below.
                var runtimeSymbols = activeSymbols1.SelectedSymbolList.GetRuntimeSymbols();
                await Run(runtimeSymbols);
            }
            catch (InvalidOperationException iex)
            {
                // Run's validation failures throw InvalidOperationException, for example a missing
                // chart script or missing entry results. They are shown as a warning and not
                // logged.
                MessageBox.Show(iex.Message, "Cannot Run Scan", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error running scan");
                MessageBox.Show(ex.Message, "Error Running Scan", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        public HashSet<string> GetCheckedSymbols()
        {
            return activeSymbols1.GetCheckedSymbols();
        }

        public void UpdateRunCommand(Command cmd)
        {
            // Whether Run is enabled is left entirely to the selected designer.
            SelectedEventDesigner.UpdateRunCommand(cmd);
        }

        public void ExecuteViewInReportsViewer(Command cmd)
        {
            // The designer returns a copy of its results workbook, or null when there is nothing
            // to show. In that case the viewer is not opened.
            SpreadsheetGear.IWorkbook wb = SelectedEventDesigner.GetWorkbookCopyForViewer();
            if (wb == null)
                return;

            IReportsViewer rv = ReportsViewerImpl.GetConfiguredReportsViewer();
            // With the embedded viewer, the main window is switched to tab page index 1 before the
            // viewer is shown.
            if (!Settings.Default.UseStanaloneReportsViewer)
            {
                JalveVelForm.Instance.SetSelectedTabPageIndex(1);
            }

            rv.Show();

            // The workbook is added only after Show, so it goes into a viewer that is already
            // visible.
            rv.AddDocument(wb);
        }

        public void UpdateViewInReportsViewer(Command cmd)
        {
            // Re-evaluated on each command update, so the button follows the selected tab's
            // results visibility.
            btnViewInReportsViewer.Enabled = SelectedEventDesigner.ResultsVisible;
        }

        public void ExecuteClearSignals(Command cmd)
        {
            // Clears only the selected designer's signals. The other tab keeps its results.
            SelectedEventDesigner.ClearSignals();
        }

        public void UpdateClearSignals(Command cmd)
        {
            btnClearSignals.Enabled = SelectedEventDesigner.ResultsVisible;
        }

        public void ExecuteViewGridList(Command cmd)
        {
            // Times the switch so TaskProgress can report how long the regrid took. Start and
            // completion are always paired through the finally block.
            Stopwatch sw = Stopwatch.StartNew();

            try
            {
                JalveVel.Business.TaskProgress.Instance.SetStartTask();

                // The button is a check-style item. Its Down state after the click decides list
                // mode (down) or grid mode (up).
                SelectedEventDesigner.DisplayAsList = barBtnViewGridList.Down;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error during View Grid/List");
            }
            finally
            {
                sw.Stop();
                JalveVel.Business.TaskProgress.Instance.SetCompletedTask(sw.ElapsedMilliseconds);
            }
        }

        public void UpdateViewGridList(Command cmd)
        {
            // Syncs the button from the designer, so switching tabs shows that tab's own display
            // mode.
            barBtnViewGridList.Down = SelectedEventDesigner.DisplayAsList;
        }

        public void ExecuteImportFile(Command cmd)
        {
            // Cancels the chart popup's topmost state first, so the file dialog is not hidden
            // behind it.
            SecurityChartPopupManager.Instance.CancelTopMost();

            // A saved report folder that no longer exists falls back to the user reports
            // directory.
            if (Directory.Exists(Settings.Default.LastReportDirectory))
                xtraOpenFileDialog1.InitialDirectory = Settings.Default.LastReportDirectory;
            else
                xtraOpenFileDialog1.InitialDirectory = PathResolver.UserReportsDir;

            // Nothing happens on cancel or if the chosen file has vanished. The folder is
            // remembered only after a confirmed selection.
            if (xtraOpenFileDialog1.ShowDialog() == DialogResult.OK && File.Exists(xtraOpenFileDialog1.FileName))
            {
                Settings.Default.LastReportDirectory = Path.GetDirectoryName(xtraOpenFileDialog1.FileName);
                Settings.Default.Save();

                SelectorSettings ss = new SelectorSettings();
                JalveVel.Edge.Scripting.DataProvider.DataManagerBase dataManager = activeSymbols1.SelectedSymbolList.GetDataManager();
                // Both caching flags are turned on, the same as Run does for a live scan.
                dataManager.IsBarSeriesCachingEnabled = true;
                dataManager.IsDataProviderCachingEnabled = true;
                ss.DataManager = dataManager;

                EventDateCollection firstEdc, secondEdc;
                // loadEvents returns false when no first collection could be built. The import
                // then ends without changing either designer.
                if (loadEvents(xtraOpenFileDialog1.FileName, out firstEdc, out secondEdc) == true)
                {
                    // The date windows are set only for a non-empty first collection. An empty one
                    // is still shown but keeps the data manager's existing time range.
                    if (firstEdc != null && firstEdc.Count > 0)
                    {
                        ss.SimulationDates = new SimulationDateCollection(firstEdc.Earliest.Date, firstEdc.Latest.Date);
                        // The third argument is the same 252 that Run passes as
                        // minBarSeriesValueCount.
                        ss.SymbolLoadDates = new SimulationDateCollection(firstEdc.Earliest.Date, firstEdc.Latest.Date,
                                                                          252);
                        dataManager.StartTime = Enumerable.First(ss.SymbolLoadDates);
                        dataManager.EndTime = Enumerable.Last(ss.SymbolLoadDates);
                    }

                    // Two collections mean the file held both entries and exits. Each goes to its
                    // own designer, with its own context, no matter which tab is selected.
                    if (firstEdc != null && secondEdc != null)
                    {
                        ScanResultContext entryContext = EntriesExitsWorkbookView.DetermineContext(firstEdc);
                        ScanResultContext exitContext = EntriesExitsWorkbookView.DetermineContext(secondEdc);

                        ScanTaskCompletedEventArgs entryArgs = new ScanTaskCompletedEventArgs(0, false, firstEdc, ss);
                        ScanTaskCompletedEventArgs exitArgs = new ScanTaskCompletedEventArgs(0, false, secondEdc, ss);

                        EventDesignerEntry.ScanResultContext = entryContext;
                        EventDesignerExit.ScanResultContext = exitContext;

                        EventDesignerEntry.ShowResults(entryArgs);
                        EventDesignerExit.ShowResults(exitArgs);
                    }
                    else if (firstEdc != null)
                    {
                        // A single collection goes to the selected tab, with its context derived
                        // from the events themselves.
                        ScanResultContext context = EntriesExitsWorkbookView.DetermineContext(firstEdc);

                        ScanTaskCompletedEventArgs args = new ScanTaskCompletedEventArgs(0, false, firstEdc, ss);

                        SelectedEventDesigner.ScanResultContext = context;
                        SelectedEventDesigner.ShowResults(args);
                    }
                }
            }
        }

        public void UpdateImportFile(Command cmd)
        {
            barBtnViewGridList.Down = SelectedEventDesigner.DisplayAsList;
        }

        /// <summary>
        /// This is async void so it can await the usage counter. Its whole body after the limit
        /// check is wrapped, so errors are reported instead of escaping.
        /// </summary>
        public async void ExecutePasteScript(Command cmd)
        {
            // Check if user has reached their free usage limit (only for non-subscribed users)
            if (!Licenser.HasActiveSubscription && AITemplateUsageTracker.CanTrackUsage)
            {
                var usageCount = AITemplateUsageTracker.GetUsageCount();
                // For a tracked user without a subscription who has reached the limit, only the
                // subscription form is shown. The return means the clipboard is never read.
                if (usageCount >= AITemplateUsageTracker.MaxFreeUses)
                {
                    // Show the subscription required dialog
                    using (var subscriptionForm = new PremiumDataSubscriptionRequiredForm())
                    {
                        subscriptionForm.Message = AITemplateUsageTracker.TextLimitReached;
                        subscriptionForm.ShowDialog(this);
                    }
                    return;
                }
            }

            try
            {
                // A clipboard without text becomes an empty string, so parsing and the form always
                // get a non-null value.
                string clipboardText = Clipboard.ContainsText() ? Clipboard.GetText() : string.Empty;

                // Detect event types from the script code
                var (hasEntryEvents, hasExitEvents) = ScriptTextParser.DetectEventTypes(clipboardText);

                string recommendedRole;
                // The detected events pick the suggested role. For example, a script with only
                // exit events suggests "exit_event". Only when neither kind is found is the role
                // taken from the selected tab.
                if (hasEntryEvents && hasExitEvents)
                    recommendedRole = "entry_exit_event";
                else if (hasEntryEvents)
                    recommendedRole = "entry_event";
                else if (hasExitEvents)
                    recommendedRole = "exit_event";
                else
                    // Fallback to context-based detection
                    recommendedRole = SelectedEventDesigner.EventRole == EventPurpose.Entry
                        ? "entry_event" : "exit_event";

                using (var form = new PasteScriptForm(clipboardText, recommendedRole))
                {
                    // Any result other than OK ends the paste without compiling, applying anything
                    // or counting usage.
                    if (form.ShowDialog() != DialogResult.OK)
                        return;

                    var parsed = ScriptTextParser.Parse(form.ScriptName, form.ScriptCode, false);
                    DesignerCodeLibraryItem libraryItem = null;

                    // SaveAndUse writes the script to My Scripts before compiling. A save error
                    // stops everything, and a failed compile leaves the saved file in place.
                    if (form.Action == PasteScriptAction.SaveAndUse)
                    {
                        var error = AdHocScriptCompiler.SaveToMyScripts(parsed);
                        if (error != null)
                        {
                            MessageBox.Show(error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        var result = AdHocScriptCompiler.Compile(parsed);
                        if (!result.Success)
                        {
                            MessageBox.Show("Script was saved but could not be compiled for immediate use.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // Both branches look up the compiled type under "My." plus the parsed
                        // name, using the assembly returned by RegisterAsHiPri.
                        var formula = ChartScriptLibrary.GetFormulaByName(AdHocScriptCompiler.RegisterAsHiPri(result), "My." + parsed.Name);
                        if (formula == null)
                        {
                            MessageBox.Show("Script was saved but could not be loaded.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // The saved script is listed under the My Scripts category and stays
                        // editable.
                        libraryItem = new DesignerCodeLibraryItem
                        {
                            Name = formula.Name,
                            DisplayName = formula.CombineName,
                            DisplayCategory = ChartScriptLibrary.MyScriptsCategory,
                            Description = formula.Description,
                            CreateType = formula.GetType(),
                            Category = DesignerCodeCategory.UserScript,
                            IsCodeEditable = true
                        };
                    }
                    else if (form.Action == PasteScriptAction.UseNow)
                    {
                        // UseNow does not save a file. It caches the source text by name and lists
                        // the item as an ad-hoc script that cannot be edited.
                        var result = AdHocScriptCompiler.Compile(parsed);
                        if (!result.Success)
                        {
                            MessageBox.Show("Compilation failed unexpectedly.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        AdHocScriptCompiler.CacheScriptSource(parsed.Name, parsed.ToScriptText());

                        var formula = ChartScriptLibrary.GetFormulaByName(AdHocScriptCompiler.RegisterAsHiPri(result), "My." + parsed.Name);
                        if (formula == null)
                        {
                            MessageBox.Show("Script compiled but the formula type could not be loaded.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        libraryItem = new DesignerCodeLibraryItem
                        {
                            Name = formula.Name,
                            DisplayName = formula.CombineName,
                            DisplayCategory = "Ad-Hoc Script",
                            Description = formula.Description,
                            CreateType = formula.GetType(),
                            Category = DesignerCodeCategory.UserScript,
                            IsCodeEditable = false
                        };
                    }

                    // libraryItem stays null if the form returned some other action. In that case
                    // nothing is applied to a designer.
                    if (libraryItem != null)
                    {
                        // The event flags come from the form rather than the earlier detection, so
                        // choices made in the form decide which tab is targeted.
                        libraryItem.HasEntryEvents = form.HasEntryEvents;
                        libraryItem.HasExitEvents = form.HasExitEvents;

                        // Auto-select the appropriate designer tab based on event types
                        if (libraryItem.HasEntryEvents && SelectedEventDesigner != EventDesignerEntry)
                        {
                            SelectedEventDesigner = EventDesignerEntry;
                        }
                        else if (libraryItem.HasExitEvents && !libraryItem.HasEntryEvents && SelectedEventDesigner != EventDesignerExit)
                        {
                            SelectedEventDesigner = EventDesignerExit;
                        }

                        // If both entry and exit, remove the existing entry and exit,
                        // because can't have both an entry and exit signal on the same day
                        if (libraryItem.HasEntryEvents && libraryItem.HasExitEvents)
                        {
                            // A script with both kinds of events lands on the Entries tab. Old
                            // entry signals and the exit tab's selector are removed first.
                            EventDesignerEntry.ClearSignals();
                            EventDesignerExit.SeriesSelectorDesigner.RemoveSelector();
                        }
                        // Applied to whichever tab the steps above left selected.
                        SelectedEventDesigner.SeriesSelectorDesigner.SetLibraryItem(libraryItem);
                    }

                    // Track usage for non-subscribed users
                    var usageCount = await AITemplateUsageTracker.IncrementAsync();
                    // Usage is counted for every accepted dialog. The remaining count is shown
                    // only to tracked users without a subscription while it is above zero. For
                    // example, with a limit of 5 and a new count of 4, the message says "1 free AI
                    // Generator use".
                    if (!Licenser.HasActiveSubscription && AITemplateUsageTracker.CanTrackUsage)
                    {
                        var remainingUses = AITemplateUsageTracker.MaxFreeUses - usageCount;
                        if (remainingUses > 0)
                        {
                            XtraMessageBox.Show(this,
                                $"Script applied successfully.\n\nYou have {remainingUses} free AI Generator use{(remainingUses == 1 ? "" : "s")} remaining.",
                                "Script Applied",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error pasting script");
                // The stack trace is included in the dialog, so the user sees full failure detail.
                MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace, "Error Pasting Script", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void UpdatePasteScript(Command cmd)
        {
            // Pasting is disabled while any task is running, because it may change the designers'
            // selectors.
            cmd.Enabled = !TaskProgress.Instance.IsRunningTask;
        }

        public EventDesigner SelectedEventDesigner
        {
            get
            {
                // The tab is recognized by its Name. Only tabPageEntries contains "Entries", so
                // renaming the tab pages would change which designer is returned.
                if (tabControlDesigner.SelectedTabPage.Name.Contains("Entries"))
                    return eventDesignerEntry;
                else
                    return eventDesignerExit;
            }
            set
            {
                // Any value other than the entry designer, including null, selects the Exits tab.
                if (value == EventDesignerEntry)
                    tabControlDesigner.SelectedTabPage = tabPageEntries;
                else
                    tabControlDesigner.SelectedTabPage = tabPageExits;
            }
        }

        public EventDesigner EventDesignerEntry
        {
            get { return eventDesignerEntry; }
        }

        public EventDesigner EventDesignerExit
        {
            get { return eventDesignerExit; }
        }

        private async Task Run(RuntimeSymbols runtimeSymbols)
        {
            Log.Debug("Run Started");
            SelectorSettings ss = new SelectorSettings();
            // The chart script is checked first, so a missing script is reported before any
            // entry-results or symbol checks run.
            ss.BaseFilterPrototype = SelectedEventDesigner.SeriesSelector;

            // Validate that chart script is selected before running
            if (ss.BaseFilterPrototype == null)
            {
                string scanType = SelectedEventDesigner.EventRole == EventPurpose.Entry ? "entry" : "exit";
                throw new InvalidOperationException($"Cannot run {scanType} scan without a chart script. " +
                    $"Please add a chart script to the Signal Design section to generate {scanType} events.");
            }

            // The designer's event selector is passed along as is.
            ss.GroupFilterPrototype = SelectedEventDesigner.EventSelector;

            // Determine what additional pre-selectors to run
            if (SelectedEventDesigner.EventRole != EventPurpose.Exit)
            {
                GatherSeriesSelectorsEventArgs e = new GatherSeriesSelectorsEventArgs();
                RaiseGatherSeriesSelectors(e);
                ss.PreSelectors = e.Selectors;
            }

            if (SelectedEventDesigner.EventRole == EventPurpose.Exit)
            {
                // An exit scan ignores the runtimeSymbols argument. It scans only the symbols
                // found in the stored entry results, so an entry scan must have completed first.
                EventDateCollection edc =
                    WindowManager.Instance.CurrentEntryScanInfo.Events;
                if (edc != null && edc.Count > 0)
                {
                    HashSet<SymbolInfo> symbolInfos = edc.GetAllSymbolInfos();
                    if (symbolInfos.Count > 0)
                    {
                        RuntimeSymbols exitSymbols = new RuntimeSymbols();
                        // Only the symbol strings are kept. Duplicate SymbolInfos for the same
                        // symbol collapse to one entry in the run list.
                        exitSymbols.RunList = new HashSet<string>(symbolInfos.Select(si => si.Symbol));
                        ss.RuntimeSymbols = exitSymbols;
                    }
                    else
                    {
                        throw new InvalidOperationException("Entry scan results exist but contain no symbols. Please run entry scan again.");
                    }
                }
                else
                {
                    throw new InvalidOperationException("Entry scan must be run before exit scan. Entry scan results are required to determine which symbols to evaluate for exit conditions.");
                }
            }
            else
            {
                ss.RuntimeSymbols = runtimeSymbols;
            }

            // The editors are read directly. An empty editor gives DateTime.MinValue, as in
            // DateFrom and DateTo.
            DateTime dateFrom =
                Convert.ToDateTime(barEditItemDateFrom.EditValue);
            DateTime dateTo =
                Convert.ToDateTime(barEditItemDateTo.EditValue);

            ss.SimulationDates = new SimulationDateCollection(dateFrom, dateTo);

            int minBarSeriesValueCount = 252;

            // The load range is built from the same From/To plus a minimum bar count of 252, so
            // data can be loaded ahead of the first simulated date.
            ss.SymbolLoadDates = new SimulationDateCollection(dateFrom, dateTo, minBarSeriesValueCount);

            // start symbol checking chart scripts against this date
            JalveVel.Edge.Scripting.DataProvider.DataManagerBase dm = activeSymbols1.SelectedSymbolList.GetDataManager();
            // The data manager's window is the load range, not the simulation range.
            dm.StartTime = ss.SymbolLoadDates.First;
            dm.EndTime = ss.SymbolLoadDates.Last;
            dm.IsDataProviderCachingEnabled = true;
            dm.IsBarSeriesCachingEnabled = true;
            ss.DataManager = dm;

            // get results
            await SelectedEventDesigner.RunDesign(ss);

            // When this task finishes, the designer's run is awaited. The completion handlers,
            // which may be queued with BeginInvoke, are what store the results.
            return;
        }

        public void RaiseGatherSeriesSelectors(GatherSeriesSelectorsEventArgs e)
        {
            // The null check covers the case where every subscriber has been removed.
            if (this.GatherSeriesSelectors != null)
            {
                this.GatherSeriesSelectors(this, e);
            }
        }

        private void EdgeDesignForm_GatherSeriesSelectors(object sender, GatherSeriesSelectorsEventArgs e)
        {
            if (barCheckUsePriceFilter.Checked)
            {
                // We can't just use the picker's SeriesSelector generator because the
                // resulting series selector does not retain the edited high and low range values
                // from the picker's user interface.
                e.AddSelector(priceRangePicker.Prototype);
            }

            // The volume filter uses its picker's prototype, like the price filter.
            if (barCheckUseVolumeFilter.Checked)
                e.AddSelector(volumeRangePicker.Prototype);

            // Norgate filters are added only when the API is available, even if the check items
            // were left on.
            if (Program.IsNorgateAPIAvailable == true)
            {
                if (checkItemIsMajorExchangeListed.Checked == true)
                {
                    ChartScriptSelector majorExchangeScriptSelector =
                        new ChartScriptSelector();

                    // The filter is a chart-script selector driven by a fixed formula string, not
                    // a dedicated selector type.
                    majorExchangeScriptSelector.ScanFormulaString = "ND.IS_MAJOR_EXCHANGE_LISTED()";
                    e.AddSelector(majorExchangeScriptSelector);
                }

                if (checkItemIsIndexConstituent.Checked == true)
                {
                    string indexName = barEditItemGridLookupIndexConstituentIndexName.EditValue as string;

                    ChartScriptSelector indexConsituentScriptSelector = new ChartScriptSelector();
                    // The chosen name is inserted as is. A null selection gives the formula with
                    // empty parentheses.
                    indexConsituentScriptSelector.ScanFormulaString = $"ND.IS_INDEX_CONSTITUENT({indexName})";
                    e.AddSelector(indexConsituentScriptSelector);
                }
            }
        }

        private void popupControlContainer1_CloseUp(object sender, EventArgs e)
        {
            // The range is saved when the dropdown closes, not on each edit inside the picker.
            Settings.Default.GlobalPriceFilter = priceRangePicker.Serialize();
            Settings.Default.Save();
        }

        private void popupControlContainer2_CloseUp(object sender, EventArgs e)
        {
            Settings.Default.GlobalVolumeFilter = volumeRangePicker.Serialize();
            Settings.Default.Save();
        }

        private void barCheckUsePriceFilter_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Saved on every toggle. RestoreSettings reads this value back.
            Settings.Default.UseGlobalPriceFilter = barCheckUsePriceFilter.Checked;
            Settings.Default.Save();
        }

        private void barCheckUseVolumeFilter_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            Settings.Default.UseGlobalVolumeFilter = barCheckUseVolumeFilter.Checked;
            Settings.Default.Save();
        }

        private void barBtnSetPriceFilter_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Clicking the main part of the Set button toggles the Use check. The dropdown arrow
            // opens the range picker instead.
            barCheckUsePriceFilter.Checked = !barCheckUsePriceFilter.Checked;
        }

        private void barBtnSetVolumeFilter_ItemClick(object sender, ItemClickEventArgs e)
        {
            barCheckUseVolumeFilter.Checked = !barCheckUseVolumeFilter.Checked;
        }

        internal void RestoreSettings()
        {
            // Setting Checked fires the CheckedChanged handlers, which save the same values back
            // to Settings.
            barCheckUsePriceFilter.Checked = Settings.Default.UseGlobalPriceFilter;
            barCheckUseVolumeFilter.Checked = Settings.Default.UseGlobalVolumeFilter;
            priceRangePicker.Deserialize(Settings.Default.GlobalPriceFilter);
            volumeRangePicker.Deserialize(Settings.Default.GlobalVolumeFilter);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        #endregion Private program methods

        private void EdgeDesignForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 help depends on whichever tooltip is active. With no tooltip showing, no help
            // opens.
            ToolTipControlInfo toolTipInfo = ToolTipController.DefaultController.ActiveObjectInfo;

            if (toolTipInfo == null)
                return;

            // Topic 1 is the default. Only the Run button's first link maps to a different topic.
            int id = 1;

            if (toolTipInfo.Object == barBtnRun.Links[0])
                id = 22;

            ContextHelp.ShowHelp(id.ToString());
        }



        private void eventdesignerentry_completed(object sender, ScanTaskCompletedEventArgs e)
        {
            // Completion can arrive off the UI thread. In that case the handler re-posts itself
            // with BeginInvoke and does its work on the UI thread.
            if (InvokeRequired == false)
            {
                WindowManager.Instance.CurrentEntryScanInfo = e.ScanInfo;

                // A script that produces exit events along with its entries fills the exit tab
                // straight away. The exit ScanInfo reuses the entry run's settings.
                if (e.ScriptedExitEvents != null)
                {
                    ScanInfo edcInfo = new ScanInfo();
                    edcInfo.Events = e.ScriptedExitEvents;
                    edcInfo.Settings = e.ScanInfo.Settings;
                    WindowManager.Instance.CurrentExitScanInfo = edcInfo;

                    EventDesignerExit.ScanResultContext = ScanResultContext.ResolveWithoutMicrostack;

                    // e.ScanInfo is replaced only after the entry info has been stored. From here
                    // on, e carries the exit results.
                    e.ScanInfo = edcInfo;

                    EventDesignerExit.ShowResultsNoRaiseEvent(e);
                }


                // The common completion step runs once, for the entry event, even when exit
                // results were also shown.
                this.eventDesignerComplete(sender, e);
            }
            else
            {
                EventHandler<ScanTaskCompletedEventArgs> stcea = new EventHandler<ScanTaskCompletedEventArgs>(eventdesignerentry_completed);
                BeginInvoke(stcea, new object[] { sender, e });
            }
        }

        private void eventdesignerexit_completed(object sender, ScanTaskCompletedEventArgs e)
        {
            if (InvokeRequired == false)
            {
                // Stores the exit results. Other code reads them from WindowManager.
                WindowManager.Instance.CurrentExitScanInfo = e.ScanInfo;
                this.eventDesignerComplete(sender, e);
            }
            else
            {
                EventHandler<ScanTaskCompletedEventArgs> stcea = new EventHandler<ScanTaskCompletedEventArgs>(eventdesignerexit_completed);
                BeginInvoke(stcea, new object[] { sender, e });
            }
        }

        private void eventDesignerComplete(object sender, ScanTaskCompletedEventArgs e)
        {
            // The license check comes before any error reporting.
            LicenseValidator.ValidateAppExit(); // do not continue if license is invalid

            if (e.UnhandledException != null)
            {
                // The exact type is compared, so subclasses of OutOfMemoryException get the
                // generic message instead.
                if (e.UnhandledException.GetType() == typeof(OutOfMemoryException))
                {
                    MessageBox.Show("Your analysis exhausted your computer's memory. Reduce the quantity of data you are analyzing be either using a smaller snapshot, using inclusion lists, or reducing the date range.", "Error Running Design", MessageBoxButtons.OK);
                }
                else
                {
                    MessageBox.Show(e.UnhandledException.Message, "Error Running Design", MessageBoxButtons.OK);
                }
            }
        }

        private void chartScriptPicker1_EditLibraryItem(object sender, LibraryItemEventArgs e)
        {
            // The designer file also wires the rank-selector picker to this handler and to the
            // double-click handler.
            DesignerCodeLibraryItem designerCodeLibraryItem = e.LibraryItem;

            // Only user scripts can be opened for editing. A fresh instance of the item's
            // CreateType is handed to the chart script designer.
            if (designerCodeLibraryItem.Category == DesignerCodeCategory.UserScript)
            {
                ChartScriptDesignerManager.EditFormula((FormulaBase)Activator.CreateInstance(e.LibraryItem.CreateType));
            }
        }

        private void chartScriptPicker1_NewLibraryItem(object sender, LibraryItemEventArgs e)
        {
            ChartScriptDesignerManager.EditWithNewScript(e.LibraryItem);
        }

        private void chartScriptPicker1_DoubleClickLibraryItem(object sender, LibraryItemEventArgs e)
        {
            DesignerCodeLibraryItem designerCodeLibraryItem = e.LibraryItem;

            // Auto-select the appropriate designer tab based on event types
            if (designerCodeLibraryItem.HasEntryEvents && SelectedEventDesigner != EventDesignerEntry)
            {
                SelectedEventDesigner = EventDesignerEntry;
            }
            else if (designerCodeLibraryItem.HasExitEvents && !designerCodeLibraryItem.HasEntryEvents && SelectedEventDesigner != EventDesignerExit)
            {
                SelectedEventDesigner = EventDesignerExit;
            }

            // If both entry and exit, remove the existing entry and exit,
            // because can't have both an entry and exit signal on the same day
            if (designerCodeLibraryItem.HasEntryEvents && designerCodeLibraryItem.HasExitEvents)
            {
                // An item with both kinds of events behaves as in ExecutePasteScript. Entry
                // signals and the exit selector are cleared first, then the item goes to Entries.
                EventDesignerEntry.ClearSignals();
                EventDesignerExit.SeriesSelectorDesigner.RemoveSelector();
            }

            // Series selectors go into the series-selector slot. Any other item goes into the
            // event-selector slot.
            if (designerCodeLibraryItem.IsSeriesSelector)
            {
                SelectedEventDesigner.SeriesSelectorDesigner.SetLibraryItem(designerCodeLibraryItem);
            }
            else 
            {
                SelectedEventDesigner.EventSelectorDesigner.SetLibraryItem(designerCodeLibraryItem);
            }

        }

        private bool loadEvents(string filename, out EventDateCollection firstEdc, out EventDateCollection secondEdc)
        {
            // The out parameters start as null, so a failure anywhere leaves firstEdc null and the
            // method returns false.
            firstEdc = null;
            secondEdc = null;

            try
            {
                SpreadsheetGear.IWorkbook wb = SpreadsheetGear.Factory.GetWorkbook(filename);
                SpreadsheetGear.IWorksheet ws = wb.Worksheets[0];

                // Sheet priority is "Values", then "Trade List", then the first sheet. The later
                // lookup overrides the earlier one when both sheets exist.
                SpreadsheetGear.IWorksheet tradeListWs = wb.Worksheets["Trade List"];
                if (tradeListWs != null)
                {
                    ws = tradeListWs;
                }

                SpreadsheetGear.IWorksheet valueS = wb.Worksheets["Values"];
                if (valueS != null)
                {
                    ws = valueS;
                }

                // Get checked symbols from the symbol list control
                HashSet<string> checkedSymbols = activeSymbols1.GetCheckedSymbols();

                // Only the symbols currently checked in the symbols control are passed to the
                // builder.
                JalveVel.Reports.EDCView.BuildEDCFromWorksheet(ws, out firstEdc, out secondEdc, checkedSymbols);
            }
            catch (Exception)
            {
            }

            // Any exception above is swallowed. Success is judged only by whether a first
            // collection was built.
            return firstEdc != null;
        }

        private void dockManager1_StartDocking(object sender, DockPanelCancelEventArgs e)
        {
            // Docked panels cannot be dragged. Docking may start only from a panel that is already
            // floating.
            if (e.Panel.FloatForm == null)
                e.Cancel = true;
        }

        private void dockManager1_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // The docking context menu is suppressed completely.
            e.Cancel = true;
        }

        private void dockManager1_ClosingPanel(object sender, DockPanelCancelEventArgs e)
        {
            // Closing a panel is turned into auto-hide, so the panel is never removed from the
            // layout.
            e.Panel.Visibility = DockVisibility.AutoHide;
            e.Panel.HideImmediately();
            e.Cancel = true;
        }

        private void DockManager1_BeforeLoadLayout(object sender, LayoutAllowEventArgs e)
        {
            // If the layout version saved to the XML doesn't match the current
            // layout version, don't restore anything.
            if (e.PreviousVersion != dockManager1.LayoutVersion)
            {
                // A saved layout whose version differs from dockManager1.LayoutVersion is not
                // applied, and the designer layout stays in place.
                e.Allow = false;
            }
        }

        public void ResetDockLayouts()
        {
            // Changes the current layout version, so the next restore sees a mismatch and is
            // rejected.
            dockManager1.LayoutVersion = "reset"; // force init from scratch, old dock settings are no longer compatible
        }


        public void HostForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves only an initialized manager. PostInitialize forces initialization.
            if (dockManager1.IsInitialized == true)
            {
                dockManager1.SaveLayoutToXml(PathResolver.AppEntriesAndExitsDockLayoutXmlFilename);
            }
        }

        private void checkItemIsIndexConstituent_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // The index-name picker is usable only while the constituent check is on.
            barEditItemGridLookupIndexConstituentIndexName.Enabled = checkItemIsIndexConstituent.Checked;
        }

        private void barBtnMoreInfo_ItemClick(object sender, ItemClickEventArgs e)
        {
            WindowManager.Instance.RedirectBrowser("entriesandexits", null);
        }

        private void btnAIScriptBuilder_ItemClick(object sender, ItemClickEventArgs e)
        {
            WindowManager.Instance.RedirectBrowser("aiscriptbuilder", null);
        }

        #region Public Methods for Programmatic Access

        /// <summary>
        /// Checks if the entry event designer has a valid series selector (chart script).
        /// </summary>
        /// <returns>True if there is a valid chart script selector; otherwise, false.</returns>
        public bool HasEntrySelectors()
        {
            // A designer with no chart script has a null SeriesSelector, which is also what Run
            // rejects.
            return EventDesignerEntry.SeriesSelector != null;
        }

        /// <summary>
        /// Checks if the exit event designer has a valid series selector (chart script).
        /// </summary>
        /// <returns>True if there is a valid chart script selector; otherwise, false.</returns>
        public bool HasExitSelectors()
        {
            return EventDesignerExit.SeriesSelector != null;
        }

        /// <summary>
        /// Programmatically runs the entry scan using the current selections.
        /// </summary>
        /// <returns>True if entry scan completed successfully with results; otherwise, false.</returns>
        /// <exception cref="Exception">Thrown when no symbol list is selected or scan fails.</exception>
        public async Task<bool> RunEntryScanAsync()
        {
            // Errors are logged here and then rethrown, so the caller still receives the original
            // exception.
            try
            {
                // Check if symbol list is selected
                if (activeSymbols1?.SelectedSymbolList == null)
                {
                    // Checked before switching tabs, so a missing list leaves the selected tab
                    // unchanged.
                    throw new InvalidOperationException("No symbol list is currently selected in the 'Entries and Exits' tab. Please select a symbol list before running the scan.");
                }

                // Get the runtime symbols from the symbol manager
                var runtimeSymbols = activeSymbols1.SelectedSymbolList.GetRuntimeSymbols();

                // Set the current designer to entry designer
                SelectedEventDesigner = EventDesignerEntry;

                // Run the scan
                await Run(runtimeSymbols);

                // Check if we got results
                return WindowManager.Instance.CurrentEntryScanInfo?.Events != null &&
                       WindowManager.Instance.CurrentEntryScanInfo.Events.Count > 0;
            }
            catch (Exception ex)
            {
                // Rethrown with throw; to keep the original stack trace.
                Log.Error(ex, "Error running entry scan programmatically");
                throw;
            }
        }

        /// <summary>
        /// Programmatically runs the exit scan using the current selections and entry scan results.
        /// </summary>
        /// <returns>True if exit scan completed successfully with results; otherwise, false.</returns>
        /// <exception cref="Exception">Thrown when no symbol list is selected, entry scan hasn't been run, or scan fails.</exception>
        public async Task<bool> RunExitScanAsync()
        {
            try
            {
                // Check if symbol list is selected
                if (activeSymbols1?.SelectedSymbolList == null)
                {
                    // Same check as the entry scan. Run will still replace this symbol set with
                    // the symbols from the stored entry results.
                    throw new InvalidOperationException("No symbol list is currently selected in the 'Entries and Exits' tab. Please select a symbol list before running the scan.");
                }

                // Get the runtime symbols from the symbol manager
                var runtimeSymbols = activeSymbols1.SelectedSymbolList.GetRuntimeSymbols();

                // Set the current designer to exit designer
                SelectedEventDesigner = EventDesignerExit;

                // Run the scan
                await Run(runtimeSymbols);

                // Check if we got results
                return WindowManager.Instance.CurrentExitScanInfo?.Events != null &&
                       WindowManager.Instance.CurrentExitScanInfo.Events.Count > 0;
            }
            catch (Exception ex)
            {
                // Missing entry results reach this point as Run's InvalidOperationException.
                Log.Error(ex, "Error running exit scan programmatically");
                throw;
            }
        }
        #endregion Public Methods for Programmatic Access


    }
}
