/*
 * Hosts the trade simulation page: a ribbon of commands, a navigation bar that swaps one report
 * view into the centre panel, a header that summarises the last run's trades, and a docked
 * settings panel. Run gathers settings from the settings panel and from the Entries and Exits tab.
 * It reruns the entry or exit scan when that scan's fingerprint shows changed inputs, runs the
 * simulation on a worker thread, then saves the resulting workbook and passes it to the reports
 * viewer. Report views are created lazily and cached. The scan fingerprints and the last report
 * path are shared across runs, and the dock layout and settings are saved when the host form
 * closes.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors.Controls;
using JalveVel.Controls;
using JalveVel.Controls.BarChart;
using JalveVel.Core;
using JalveVel.DataProviders;
using JalveVel.Edge.DataProviders;
using JalveVel.Business;
using JalveVel.Edge.Selectors;
using JalveVel.ScriptCompilation;
using JalveVel.UI;
using JalveVel.Reports;
using System;
using DevExpress.XtraEditors.Repository;
using JalveVel.Licensing;
using JalveVel.Reports.PostSimulation;
using JalveVel.Reports.Stop;
using JalveVel.Edge.Scripting.DataProvider;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using JalveVel.Reports.SelectorStatisticsModule;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace JalveVel.UI
{
    internal sealed partial class TradeSimulationUserControl : XtraUserControl
    {
        #region Singleton

        /// <summary>
        /// Lazy&lt;T&gt; in its default thread-safe mode runs this factory at most once, on the
        /// first read of Instance, so every caller of Instance shares one control and the one set
        /// of command registrations its constructor makes.
        /// </summary>
        private static readonly Lazy<TradeSimulationUserControl> singleton = new Lazy<TradeSimulationUserControl>(() =>
        {
            return new TradeSimulationUserControl();
        });
        public static TradeSimulationUserControl Instance
        {
            get { return singleton.Value; }
        }

        #endregion

        #region Members

        /// <summary>
        /// Holds the simulation strategy, the summary strategy and the factories for the report
        /// views. It is assigned only in the constructor, so the completed handler subscribed there
        /// stays attached for the control's lifetime.
        /// </summary>
        private TradeSimulationModule tradeSimModule;
        /// <summary>
        /// Path of the workbook saved by the most recent run that produced one, and empty until
        /// then. View Report enables itself only while this file exists, and document lookups
        /// compare a viewer workbook's FullName against this path.
        /// </summary>
        private string lastReportFilename = "";
        // Scan fingerprint guard: compared against the event designer fingerprint at run time to
        // detect when scan signals must be regenerated (e.g. entry script changed after a prior run).
        private string _lastEntryScanFingerprint;
        private string _lastExitScanFingerprint;

        #endregion

        #region Properties

        public TradeSimulationModule TradeSimulationModule
        {
            get { return tradeSimModule; }
        }

        #endregion

        #region Ctor

        /// <summary>
        /// Loads the designer layout, creates the module, then binds ribbon items to named commands
        /// in the shared command manager. Each Command pairs an execute callback with an optional
        /// update callback that sets Enabled.
        /// </summary>
        public TradeSimulationUserControl()
        {
            InitializeComponent();
            // Only the embedded ribbon control is hidden; its items stay alive and are driven
            // through the command manager bindings below.
            Ribbon.Visible = false;

            tradeSimModule = new TradeSimulationModule();
            // The strategy runs inside Task.Run in ExecuteRunSimulation, so this event can arrive
            // off the UI thread, which is why the handler marshals back before touching the
            // labels.
            tradeSimModule.TradeSimulationStrategy.completed += TradeSimulationStrategy_completed;

            CommandManager.Instance.Commands.Add(new Command("RunSimulation", ExecuteRunSimulation, UpdateRunSimulation));
            CommandManager.Instance.Commands.Add(new Command("ViewSpreadsheet", ExecuteViewSpreadsheet, UpdateViewSpreadsheet));
            CommandManager.Instance.Commands.Add(new Command("ShowCompSymbol", ExecuteShowCompSymbol, UpdateShowCompSymbol));
            // This is not a command: the handler reads the radio group value directly and forwards
            // it to the daily equity view.
            barEditEquityMode.EditValueChanged += BarEditEquityMode_EditValueChanged;

            CommandManager.Instance.Commands.Add(new Command("ExportSettingsToExcel", ExecuteExportSettingsToExcel, UpdateExportSettingsToExcel));

            CommandManager.Instance.Commands.Add(new Command("OpenSimulation", ExecuteOpenSimulation, UpdateOpenSimulation));

            CommandManager.Instance.Commands.Add(new Command("OpenReportsFolder", ExecuteOpenReportsFolder, UpdateOpenReportsFolder));

            // ShowProVersionDetails is only looked up here, not added, so it must already be in
            // the command manager when this constructor runs.
            CommandManager.Instance.Commands["ShowProVersionDetails"].CommandInstances.Add(barBtnVersion);
            CommandManager.Instance.Commands["RunSimulation"].CommandInstances.Add(btnRunSimulation);
            CommandManager.Instance.Commands["ViewSpreadsheet"].CommandInstances.Add(btnViewReport);

            CommandManager.Instance.Commands["ExportSettingsToExcel"].CommandInstances.Add(btnExportConfiguration);

            CommandManager.Instance.Commands["OpenSimulation"].CommandInstances.Add(btnOpenSimulation);

            CommandManager.Instance.Commands["OpenReportsFolder"].CommandInstances.Add(btnOpenReportsFolder);


            CommandManager.Instance.Commands["ShowCompSymbol"].CommandInstances.Add(barCheckShowCompSymbol);
            // AI Simulation Builder commands
            CommandManager.Instance.Commands.Add(new Command("AISimulationBuilder", ExecuteAISimulationBuilder));
            // The two AI commands are registered without an update callback, unlike Run, Export
            // and Import, so their enabled state does not follow TaskProgress.
            CommandManager.Instance.Commands.Add(new Command("PasteAISimulation", ExecutePasteAISimulation));
            CommandManager.Instance.Commands.Add(new Command("PostSimulationActions", ExecutePostSimulationActions, UpdatePostSimulationActions));

            CommandManager.Instance.Commands["AISimulationBuilder"].CommandInstances.Add(btnAISimulationBuilder);
            CommandManager.Instance.Commands["PasteAISimulation"].CommandInstances.Add(btnPasteAISimulation);
            CommandManager.Instance.Commands["PostSimulationActions"].CommandInstances.Add(btnPostSimulationActions);

            // Runs last, so the version button's image, caption and tooltip replace the designer
            // defaults.
            initVersionButton();
        }

        #endregion

        #region Methods

        public void PostInitialize()
        {
            // Completes the dock manager's initialization ahead of first display.
            // HostForm_FormClosing saves the dock layout only when IsInitialized is true.
            dockManager1.ForceInitialize();
        }

        private void initVersionButton()
        {
            // The three arguments are candidate indices into the 32x32 image collection, and
            // LicenseScreens picks one of them.
            barBtnVersion.LargeImageIndex = LicenseScreens.GetVersionIconImageIndex(7, 8, 9);

            barBtnVersion.Caption = Licenser.GetVersionButtonCaption();
            barBtnVersion.SuperTip = LicenseScreens.GetVersionButtonSuperTip();
        }

        #endregion

        #region Event Handlers & Overrides

        /// <summary>
        /// When raised off the UI thread, the handler queues itself again through BeginInvoke with
        /// the same sender and arguments. The header labels are therefore only updated on the
        /// thread that owns them.
        /// </summary>
        private void TradeSimulationStrategy_completed(object sender, StrategyCompletedEventArgs e)
        {
            if (InvokeRequired)
            {
                EventHandler<StrategyCompletedEventArgs> d = new EventHandler<StrategyCompletedEventArgs>(TradeSimulationStrategy_completed);
                BeginInvoke(d, sender, e);
            }
            else
            {
                setHeaderSummary();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // A missing or unreadable layout file is not an error: the designer layout stays in
            // place and the exception is logged only at debug level. BeforeLoadLayout can also
            // reject the file because of its version.
            try
            {
                if (File.Exists(PathResolver.AppTradeSimulationDockLayoutXmlFilename))
                {
                    dockManager1.RestoreLayoutFromXml(PathResolver.AppTradeSimulationDockLayoutXmlFilename);
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Debug(ex, "Error restoring trade simulation dock layout");
            }

            // Applies the persisted Switch To Report choice. BtnShowAfterRun_CheckedChanged writes
            // the same setting back.
            btnShowAfterRun.Checked = Properties.Settings.Default.ShowReportAfterRunTradeSimulation;

            // On first use GetTradeListView creates the view and runs its first OnUpdate, so the
            // initial view is already filled when it is attached.
            ShowView(GetTradeListView());
            // Building the summary view here, even though it is not shown, means Run can call
            // OnUpdate on an existing, handle-backed control after each simulation.
            var handle = GetTradeSummaryView().Handle; // Force view to be fully created
        }

        public RibbonControl Ribbon
        {
            get { return ribbonControl1; }
        }

        /// <summary>
        /// Command entry point for Run. The steps are: refresh entry signals if needed, assemble
        /// settings, refresh exit signals when exit events are used, validate scripted levels,
        /// event weights and stop or target scripts, record fingerprints, run the strategy off the
        /// UI thread, then save and publish the workbook. Each failed check shows a message and
        /// returns before anything is simulated.
        /// </summary>
        public async void ExecuteRunSimulation(Command cmd)
        {
            var entriesAndExitsTab = EntriesAndExitsUserControl.Instance;

            // Step 1: Run an entry scan if none exists or if scan criteria have changed since the last run.
            // An entry chart script is required — without it there is nothing to generate signals from.
            if (NeedsEntryScan(entriesAndExitsTab))
            {
                // A scan is needed but cannot run without an entry selector, so the else branch
                // stops the run with an explanatory dialog.
                if (entriesAndExitsTab.HasEntrySelectors())
                {
                    try
                    {
                        // A false result means the scan finished without signals. An
                        // InvalidOperationException carries a message for the user and is shown as
                        // is; any other exception is logged and shown with its message.
                        bool success = await entriesAndExitsTab.RunEntryScanAsync();
                        if (!success)
                        {
                            MessageBox.Show(
                                "Failed to generate entry signals. The scan completed but no signals were found.",
                                "No Entry Signals",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    catch (InvalidOperationException ex)
                    {
                        MessageBox.Show(ex.Message, "Cannot Generate Entry Signals",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    catch (Exception ex)
                    {
                        Serilog.Log.Error(ex, "Error generating entry signals");
                        MessageBox.Show(
                            "An error occurred while generating entry signals:\n\n" + ex.Message,
                            "Error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    MessageBoxForm messageBox = new MessageBoxForm
                    {
                        Title = "No Entry Chart Script",
                        Message = "To run a Trade Simulation you must configure an entry chart script in the 'Entries and Exits' tab.",
                        Note = "A chart script (security selector) is required to generate entry signals. " +
                               "Please add a chart script in the Entry Signal Design section of the Entries and Exits tab."
                    };

                    messageBox.ShowDialog();
                    return;
                }
            }

            // Step 2: Build the simulation settings and wire in the current scan prototypes.
            TradeSimulationSettings settings = tradeSimulationSettingsControl1.GetControlValues();
            // The prototypes come from the entry scan info stored on the strategy. When it is
            // absent, the settings keep whatever entry script and rank selector the settings panel
            // returned.
            if (tradeSimModule.TradeSimulationStrategy.EntryScanInfo?.Settings?.BaseFilterPrototype is not null)
            {
                settings.SetEntryScript(tradeSimModule.TradeSimulationStrategy.EntryScanInfo.Settings.BaseFilterPrototype);
            }

            if (tradeSimModule.TradeSimulationStrategy.EntryScanInfo?.Settings?.GroupFilterPrototype is not null)
            {
                settings.SetEntryRankSelector(tradeSimModule.TradeSimulationStrategy.EntryScanInfo.Settings.GroupFilterPrototype);
            }

            // Exit scan selectors are only wired in when the user has chosen explicit exit events.
            if (entriesAndExitsTab.HasExitSelectors())
            {
                // Each prototype is copied only when the exit scan info actually holds one;
                // missing parts leave the panel's values in place.
                if (tradeSimModule.TradeSimulationStrategy.ExitScanInfo?.Settings?.BaseFilterPrototype is not null)
                {
                    settings.SetExitScript(tradeSimModule.TradeSimulationStrategy.ExitScanInfo.Settings.BaseFilterPrototype);
                }

                if (tradeSimModule.TradeSimulationStrategy.ExitScanInfo?.Settings?.GroupFilterPrototype is not null)
                {
                    settings.SetExitRankSelector(tradeSimModule.TradeSimulationStrategy.ExitScanInfo.Settings.GroupFilterPrototype);
                }
            }

            // Preserve any existing tag (e.g. imported from an Excel config file) — only assign
            // the run date when there is no existing tag so imported identities are not overwritten.
            string? existingTag = Properties.TradeSimulationSettings.Default.TradeSimulationSettingsObject?.Tag;
            // Example: a stored tag of "Batch A" is kept unchanged, while a blank or missing tag
            // becomes today's date as an eight-digit year, month, day string.
            settings.Tag = !string.IsNullOrWhiteSpace(existingTag) ? existingTag : DateTime.Now.ToString("yyyyMMdd");

            // Dates and universe always come from the Entries and Exits tab and override any range
            // or list held by the settings panel. They are the same inputs the scan fingerprints
            // are built from.
            settings.UseSimulationDates = true;
            settings.SimulationStartDate = EntriesAndExitsUserControl.Instance.DateFrom;
            settings.SimulationEndDate = EntriesAndExitsUserControl.Instance.DateTo;

            settings.UseSymbolList = true;
            SymbolList symbolList = EntriesAndExitsUserControl.Instance.SelectedSymbolList;
            // A null symbol list gives an empty name rather than null. The list itself is reused
            // after the run to name the symbol list in the workbook.
            settings.SymbolListName = symbolList?.CompositeKey ?? string.Empty;

            // From here on the strategy holds these settings, even if a later check returns early.
            tradeSimModule.TradeSimulationStrategy.Settings = settings;

            // Step 3: If exit-event mode is selected, ensure an exit scan exists.
            // Scripted stop/target levels are part of the entry result, not an exit scan.
            bool exitScanChecked = false;
            if (settings.ExitType == TradeExitCondition.ExitEvent)
            {
                // True only when the entry events include scripted exit events. A null scan info
                // or null event set compares as false here.
                bool scriptConfiguredLevels = tradeSimModule.TradeSimulationStrategy.EntryScanInfo?
                    .Events?.ContainsScriptedExitEvents() == true;
                // Records whether this run depends on an exit scan. RecordScanFingerprints uses it
                // to decide whether to refresh the exit fingerprint.
                exitScanChecked = !scriptConfiguredLevels;

                // Example: ExitEvent mode with scripted exit levels skips the exit scan entirely.
                // Without scripted levels, the scan runs only when NeedsExitScan reports missing
                // events or a changed fingerprint.
                bool needsExitScan = !scriptConfiguredLevels && NeedsExitScan(entriesAndExitsTab);

                if (needsExitScan)
                {
                    if (entriesAndExitsTab.HasExitSelectors())
                    {
                        try
                        {
                            // Handled like the entry scan: no signals, an
                            // InvalidOperationException, or any other exception each end the run
                            // with a matching dialog.
                            bool success = await entriesAndExitsTab.RunExitScanAsync();
                            if (!success)
                            {
                                MessageBox.Show(
                                    "Failed to generate exit signals. The scan completed but no signals were found.",
                                    "No Exit Signals",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        catch (InvalidOperationException ex)
                        {
                            MessageBox.Show(ex.Message, "Cannot Generate Exit Signals",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        catch (Exception ex)
                        {
                            Serilog.Log.Error(ex, "Error generating exit signals");
                            MessageBox.Show(
                                "An error occurred while generating exit signals:\n\n" + ex.Message,
                                "Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            return;
                        }
                    }
                    else
                    {
                        MessageBoxForm messageBox = new MessageBoxForm
                        {
                            Title = "No Exit Chart Script",
                            Message = "You chose to use exit events, but no exit chart script is configured in the 'Entries and Exits' tab.",
                            Note = "A chart script (security selector) is required to generate exit signals. " +
                                   "Please add a chart script in the Exit Signal Design section of the Entries and Exits tab, " +
                                   "or use a combined entry/exit script in the Entry Signal Design section."
                        };

                        messageBox.ShowDialog();
                        return;
                    }
                }
            }

            // Step 4: Only need entries to be scripted.
            if (settings.UseScriptedEntryAndExitScript)
            {
                // Scripted entry and exit mode needs entry events that carry scripted entry
                // levels; without them the run stops before any simulation work.
                if (!tradeSimModule.TradeSimulationStrategy.EntryScanInfo.Events.ContainsScriptedEntryEvents())
                {
                    MessageBox.Show("You chose to use scripted entry and exit levels but your script does not contain these levels.");
                    return;
                }
            }

            if (settings.UseEventWeight && !tradeSimModule.TradeSimulationStrategy.EntryScanInfo.Events.ContainsEventWeights())
            {
                MessageBox.Show(
                    "Position sizing is set to Use Event Weight, but none of the entry events carries a SIM_WEIGHT value, " +
                    "so every trade would be sized to zero shares." + Environment.NewLine + Environment.NewLine +
                    "Either choose another position sizing rule in Simulation Settings, or have the entry script set SIM_WEIGHT " +
                    "(or add the Position Weight Allocator as the entry rank selector).",
                    "Position Sizing", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Both scripts are validated up front and their messages merged, so one dialog lists
            // every problem, one per line. For example, two stop errors and one target error give
            // three lines.
            var stopScriptErrors = new List<string>();
            if (settings.UseStopScript)
                stopScriptErrors.AddRange(StopScriptRunner.ValidateScript(settings.StopScript, StopSide.Stop));
            if (settings.UseTargetScript)
                stopScriptErrors.AddRange(StopScriptRunner.ValidateScript(settings.TargetScript, StopSide.Target));

            if (stopScriptErrors.Count > 0)
            {
                MessageBox.Show(string.Join(Environment.NewLine, stopScriptErrors), "Stop Script",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Record fingerprints now so a subsequent run with the same criteria skips the scan step.
            RecordScanFingerprints(entriesAndExitsTab, exitScanChecked);

            // The fingerprints recorded just above are kept even if the simulation below throws,
            // so the next Run with unchanged inputs skips the scans. The stopwatch covers only the
            // simulation and report publishing, and finally passes its elapsed milliseconds to
            // SetCompletedTask on success and failure alike.
            Stopwatch watch = Stopwatch.StartNew();
            try
            {
                // Read on the UI thread before the worker starts; the lambda uses only this
                // captured value and the strategy.
                var dataManager = tradeSimModule.TradeSimulationStrategy.EntryScanInfo.Settings.DataManager;
                TaskProgress.Instance.SetStartTask();
                // The strategy runs on a thread-pool thread. Awaiting from a WinForms event
                // handler resumes on the UI thread, so the workbook and view code below runs
                // there.
                await Task.Run(() =>
                {
                    tradeSimModule.TradeSimulationStrategy.DoExecuteRootStrategy(TaskProgress.Instance.Progress, dataManager);
                });

                // A null workbook means there is no report: nothing is saved, lastReportFilename
                // keeps its previous value and the viewers are not touched.
                SpreadsheetGear.IWorkbook workbook = tradeSimModule.TradeSummaryStrategy.Workbook;
                if (workbook is not null)
                {
                    ExcelTask.NameSymbolList(workbook, symbolList);
                    // The generated path is in the user reports folder. SaveAs writes an .xlsx
                    // file there, and FullName is then set to the same path so that later lookups
                    // by lastReportFilename match this workbook.
                    string tempFilename = ExcelReportsHelper.GenerateReportFilename(workbook, "Trade Simulation Run", PathResolver.UserReportsDir);
                    workbook.SaveAs(tempFilename, SpreadsheetGear.FileFormat.OpenXMLWorkbook);
                    workbook.FullName = tempFilename;

                    Serilog.Log.Information("Trade simulation report saved to: {ReportFilename}", tempFilename);

                    // Store the filename for later viewing
                    lastReportFilename = tempFilename;

                    // Fetch and overlay comparison symbol data before activating the workbook
                    if (!string.IsNullOrWhiteSpace(settings.ComparisonSymbol))
                    {
                        // A found symbol is overlaid on the daily equity chart and the workbook is
                        // saved again to the same path. A missing symbol clears any earlier
                        // overlay on the chart and records an error in the report through the
                        // summary strategy.
                        bool symbolFound = FetchAndOverlayComparisonSymbol(settings.ComparisonSymbol);
                        if (symbolFound)
                        {
                            workbook.Save();
                        }
                        else
                        {
                            // Symbol not found — clear the equity chart too so no stale overlay remains
                            GetDailyEquityView()?.ClearComparisonData();
                            AddComparisonSymbolErrorToReport(settings.ComparisonSymbol);
                        }
                    }
                    else
                    {
                        // No comparison symbol specified — clear any data left over from a previous run
                        GetDailyEquityView()?.ClearComparisonData();
                        // With no comparison symbol, both the chart overlay and the workbook's
                        // comparison data are cleared before the final save, so no series from an
                        // earlier run remains.
                        tradeSimModule.TradeSummaryStrategy.ClearWorkbookComparisonData();
                        workbook.Save();
                    }

                    // Update user control grid with latest results.
                    GetTradeSummaryView().OnUpdate();

                    // Switch to report tab if the user has the option enabled
                    if (!Properties.Settings.Default.UseStanaloneReportsViewer && btnShowAfterRun.Checked)
                    {
                        // Tab index 1 is the Reports Viewer tab of the host form. The switch
                        // applies only when reports are viewed in tabs rather than in the
                        // standalone viewer.
                        JalveVelForm.Instance.SetSelectedTabPageIndex(1);
                    }

                    // Add the report to the configured reports viewer (standalone or dockable)
                    ReportsViewerImpl.GetConfiguredReportsViewer().AddDocument(tempFilename);

                    // Runs the configured post-simulation steps with the trades, the saved
                    // workbook and its path, the settings used, and this control as context.
                    PostSimulationRunner.Run(new PostSimulationContext(
                        tradeSimModule.TradeSummaryStrategy.Trades,
                        workbook,
                        tempFilename,
                        settings,
                        this));
                }
            }
            catch (Exception ex)
            {
                // Failures in the simulation or while publishing are logged and shown, and the
                // finally block still reports the elapsed time.
                Serilog.Log.Error(ex, "Error during Trade Simulation");
                MessageBox.Show(ex.Message, "Trade Simulation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                watch.Stop();

                TaskProgress.Instance.SetCompletedTask(watch.ElapsedMilliseconds);
            }
        }

        public void UpdateRunSimulation(Command cmd)
        {
            // Run is disabled whenever TaskProgress reports a running task.
            cmd.Enabled = !TaskProgress.Instance.IsRunningTask;
        }

        /// <summary>
        /// Opens the designer for the actions that run after a simulation.
        /// </summary>
        internal void ShowPostSimulationActions()
        {
            PostSimulationStepsXtraForm.ShowConfigDialog(this);
        }

        private void ExecutePostSimulationActions(Command cmd)
        {
            ShowPostSimulationActions();
        }

        private void UpdatePostSimulationActions(Command cmd)
        {
            // Always enabled, even while a simulation is running.
            cmd.Enabled = true;
        }

        /// <summary>
        /// In tab mode, switches to the Reports Viewer tab, then shows the viewer. It then
        /// activates a document whose workbook FullName equals lastReportFilename, or adds a new
        /// document when none matches.
        /// </summary>
        private void ExecuteViewSpreadsheet(Command cmd)
        {
            var reportsViewer = ReportsViewerImpl.GetConfiguredReportsViewer();

            // Navigate to the Reports Viewer tab first (only in tab mode).
            if (!Properties.Settings.Default.UseStanaloneReportsViewer)
                JalveVelForm.Instance.SetSelectedTabPageIndex(1); // Reports Viewer tab

            reportsViewer.Show();

            // Activate the existing document tab rather than opening a blank one.
            // AddDocument is only used when no document for this file exists yet.
            try
            {
                bool foundExisting = false;

                // Only the dockable ReportsViewerUserControl exposes its document manager here.
                // For any other viewer, foundExisting stays false and AddDocument runs. The
                // FullName match is an exact, case-sensitive comparison.
                if (reportsViewer is ReportsViewerUserControl userCtrl)
                {
                    foreach (BaseDocument doc in userCtrl.DocumentManager.View.Documents)
                    {
                        if (doc.Control is WorkbookViewerUserControl wb &&
                            wb.Workbook?.FullName == lastReportFilename)
                        {
                            userCtrl.DocumentManager.View.ActivateDocument(doc.Control);
                            foundExisting = true;
                            break;
                        }
                    }
                }

                if (!foundExisting)
                    reportsViewer.AddDocument(lastReportFilename);
            }
            catch (Exception ex)
            {
                // If walking the documents fails, a new document is opened instead, so the command
                // still shows the report.
                Serilog.Log.Warning(ex, "Could not activate report document, opening new instance");
                reportsViewer.AddDocument(lastReportFilename);
            }
        }

        /// <summary>
        /// Checks the file on disk each time the command state is refreshed, so deleting the report
        /// file disables the button.
        /// </summary>
        private void UpdateViewSpreadsheet(Command cmd)
        {
            // Enable only if we have a report file and it exists
            cmd.Enabled = !string.IsNullOrEmpty(lastReportFilename) &&
                          System.IO.File.Exists(lastReportFilename) &&
                          !TaskProgress.Instance.IsRunningTask;
        }

        private void BtnShowAfterRun_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Saved at once and read back in OnLoad, so the choice survives restarts.
            Properties.Settings.Default.ShowReportAfterRunTradeSimulation = btnShowAfterRun.Checked;
            Properties.Settings.Default.Save();
        }



        private void ExecuteRunMonteCarlo(Command cmd)
        {
        }

        /// <summary>
        /// Loads prices for the comparison symbol and overlays them on the daily equity chart. It
        /// returns false for a blank symbol, an unknown explicit provider, or no price data; only
        /// the unknown provider case shows a dialog.
        /// </summary>
        private bool FetchAndOverlayComparisonSymbol(string symbol)
        {
            if (string.IsNullOrWhiteSpace(symbol))
                return false;

            // Example: " xyz " becomes "XYZ". A value with a provider prefix keeps that prefix
            // until parsing splits it off.
            symbol = symbol.ToUpper().Trim();

            PriceDataProvider provider;
            // The explicit provider path is taken only when parsing succeeds and the prefix names
            // a provider other than the default. A prefix equal to the default provider name falls
            // through to the default provider with the full string as the symbol.
            if (SymbolParser.TryParseSymbol(symbol, out string? baseSymbol, out string? dataProviderGlobalName)
                && !string.Equals(Providers.DefaultProviderName, dataProviderGlobalName))
            {
                // Explicit "DataProvider:Symbol" prefix — use that specific provider,
                // not the global default.
                provider = Providers.GetDataProviderByGlobalName(dataProviderGlobalName)!;
                if (provider == null)
                {
                    Serilog.Log.Warning("Comparison symbol data provider '{DataProvider}' not found", dataProviderGlobalName);
                    MessageBox.Show($"Data provider '{dataProviderGlobalName}' not found for comparison symbol '{baseSymbol}'.",
                        "Comparison Symbol", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // Only this branch strips the prefix, so the log message and the overlay below use
                // the bare symbol.
                symbol = baseSymbol;
            }
            else
            {
                provider = Providers.Instance.GetDefaultProvider();
            }

            provider?.Initialize();
            // Asks for the full history of the symbol, bounded only by DateTime.MinValue and
            // DateTime.MaxValue.
            PriceDataCollection priceData = provider!.GetPrices(symbol, DateTime.MinValue, DateTime.MaxValue, -1);

            if (priceData == null || priceData.Count == 0)
            {
                Serilog.Log.Warning("Comparison symbol {Symbol} not found via default data provider", symbol);
                return false;
            }

            // Overlay directly on the existing chart (no re-render needed)
            GetDailyEquityView().OverlayData(symbol, priceData);
            return true;
        }

        private void AddComparisonSymbolErrorToReport(string symbol)
        {
            // Stores the failed symbol in the summary strategy so the report can show that the
            // comparison could not be loaded.
            tradeSimModule.TradeSummaryStrategy.SetComparisonSymbolError(symbol);
        }

        /// <summary>
        /// Reloads the last report from disk in whichever open viewer shows it. It returns quietly
        /// when there is no report file and stops at the first viewer it refreshes. Any exception
        /// is logged as a warning rather than shown.
        /// </summary>
        private void RefreshOpenReport()
        {
            if (string.IsNullOrEmpty(lastReportFilename) || !System.IO.File.Exists(lastReportFilename))
                return;

            Serilog.Log.Debug("RefreshOpenReport: Looking for report file {Filename}", lastReportFilename);

            try
            {
                // Iterate all open forms to find one with a matching workbook viewer
                foreach (Form openForm in System.Windows.Forms.Application.OpenForms)
                {
                    // 1) Standalone WorkbookViewerForm popup
                    if (openForm is WorkbookViewerForm popupForm)
                    {
                        // A matching popup is refreshed directly. A non-matching popup moves on to
                        // the next form without its children being searched.
                        if (RefreshWorkbookViewer(popupForm))
                        {
                            Serilog.Log.Debug("RefreshOpenReport: Successfully refreshed WorkbookViewerForm");
                            return;
                        }
                        continue;
                    }

                    // 2) Search for IWorkbookViewer inside the host form
                    var viewer = FindWorkbookViewerInForm(openForm);
                    // Only the first viewer found in a form is compared, so a form that hosts
                    // several viewers is refreshed only when that first one shows the report.
                    if (viewer != null && RefreshWorkbookViewer(viewer))
                    {
                        Serilog.Log.Debug("RefreshOpenReport: Successfully refreshed viewer in {FormType}", openForm.GetType().Name);
                        return;
                    }
                }

                Serilog.Log.Debug("RefreshOpenReport: No matching document found");
            }
            catch (Exception ex)
            {
                Serilog.Log.Warning(ex, "Could not refresh open report after adding comparison symbol data");
            }
        }

        /// <summary>
        /// Attempts to reload the workbook inside the given viewer control.
        /// </summary>
        /// <returns>True if this viewer displays our report file and was refreshed.</returns>
        private bool RefreshWorkbookViewer(IWorkbookViewer? wbViewer)
        {
            // Matches by FullName ignoring case, then swaps in a newly loaded copy of the file, so
            // only changes already saved to disk appear.
            if (wbViewer == null || wbViewer.IsDisposed)
                return false;

            string? openFile = wbViewer.Workbook?.FullName;
            if (string.IsNullOrEmpty(openFile) ||
                !string.Equals(openFile, lastReportFilename, StringComparison.OrdinalIgnoreCase))
                return false;

            var sgSpreadSheet = wbViewer.WorkbookView;
            // The view's lock is held while the active workbook is replaced and is released in
            // finally, even if loading the file throws.
            sgSpreadSheet.GetLock();
            try
            {
                var refreshedWorkbook = SpreadsheetGear.Factory.GetWorkbook(lastReportFilename);
                sgSpreadSheet.ActiveWorkbook = refreshedWorkbook;
            }
            finally
            {
                sgSpreadSheet.ReleaseLock();
            }

            return true;
        }

        /// <summary>
        /// Depth-first search for any control that implements IWorkbookViewer.
        /// </summary>
        private IWorkbookViewer? FindWorkbookViewerInForm(Form form)
        {
            return FindWorkbookViewerInControls(form.Controls);
        }

        /// <summary>
        /// Checks each control before its children, in collection order, and returns the first
        /// IWorkbookViewer it meets, or null when the tree holds none.
        /// </summary>
        private IWorkbookViewer? FindWorkbookViewerInControls(Control.ControlCollection controls)
        {
            foreach (Control ctrl in controls)
            {
                if (ctrl is IWorkbookViewer wbv)
                    return wbv;

                // Recurse into child controls (TabPages, Panels, etc.)
                if (ctrl.Controls.Count > 0)
                {
                    var found = FindWorkbookViewerInControls(ctrl.Controls);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        private void BarEditEquityMode_EditValueChanged(object sender, EventArgs e)
        {
            if (barEditEquityMode.EditValue != null)
            {
                // The designer gives the radio items the values 0 for equity in dollars and 1 for
                // return percent, so choosing "Show as Return %" passes 1. The first call creates
                // the daily equity view if it does not exist yet.
                int displayMode = Convert.ToInt32(barEditEquityMode.EditValue);
                GetDailyEquityView().ExecuteEquityDisplayMode(displayMode);
            }
        }

        private void ExecuteShowCompSymbol(Command cmd)
        {
            // Both callbacks delegate to the daily equity view and create it on first use, so the
            // comparison toggle works before that view has ever been shown.
            GetDailyEquityView().ExecuteShowCompSymbol(cmd);
        }
        private void UpdateShowCompSymbol(Command cmd)
        {
            GetDailyEquityView().UpdateShowCompSymbol(cmd);
        }

        /// <summary>
        /// Builds the settings object Run would use, with the same entry and exit prototypes, tag,
        /// dates and symbol list, but scans and runs nothing. It opens the result as an editable
        /// settings workbook; this method writes no file.
        /// </summary>
        private void ExecuteExportSettingsToExcel(Command cmd)
        {
            // Export settings to Excel and display in WorkbookViewerForm
            try
            {
                TradeSimulationSettings settings = tradeSimulationSettingsControl1.GetControlValues();
                if (tradeSimModule.TradeSimulationStrategy.EntryScanInfo?.Settings?.BaseFilterPrototype is not null)
                {
                    settings.SetEntryScript(tradeSimModule.TradeSimulationStrategy.EntryScanInfo.Settings.BaseFilterPrototype);
                }

                if (tradeSimModule.TradeSimulationStrategy.EntryScanInfo?.Settings?.GroupFilterPrototype is not null)
                {
                    settings.SetEntryRankSelector(tradeSimModule.TradeSimulationStrategy.EntryScanInfo.Settings.GroupFilterPrototype);
                }

                if (EntriesAndExitsUserControl.Instance.HasExitSelectors())
                {
                    if (tradeSimModule.TradeSimulationStrategy.ExitScanInfo?.Settings?.BaseFilterPrototype is not null)
                    {
                        settings.SetExitScript(tradeSimModule.TradeSimulationStrategy.ExitScanInfo.Settings.BaseFilterPrototype);
                    }

                    if (tradeSimModule.TradeSimulationStrategy.ExitScanInfo?.Settings?.GroupFilterPrototype is not null)
                    {
                        settings.SetExitRankSelector(tradeSimModule.TradeSimulationStrategy.ExitScanInfo.Settings.GroupFilterPrototype);
                    }
                }

                // Preserve any existing tag (e.g. imported from an Excel config file)
                string? existingTag = JalveVel.Properties.TradeSimulationSettings.Default.TradeSimulationSettingsObject?.Tag;
                settings.Tag = !string.IsNullOrWhiteSpace(existingTag) ? existingTag : DateTime.Now.ToString("yyyyMMdd");

                settings.UseSimulationDates = true;
                settings.SimulationStartDate = EntriesAndExitsUserControl.Instance.DateFrom;
                settings.SimulationEndDate = EntriesAndExitsUserControl.Instance.DateTo;

                settings.UseSymbolList = true;
                settings.SymbolListName = EntriesAndExitsUserControl.Instance.SelectedSymbolList?.CompositeKey ?? string.Empty;

                // Create Excel workbook with settings
                var workbook = TradeSimSettingsBatchExporter.CreateBatchConfigWorkbook(settings, embedLibraryScripts: true);

                // Open in Settings viewer mode
                var viewer = new WorkbookViewerForm(workbook);
                viewer.ViewMode = WorkbookViewerMode.Settings;
                viewer.AllowEditing = true;
                viewer.AllowPopupChart = false;  // No chart button needed
                viewer.Show();
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, "Error exporting trade simulation settings to Excel");
                MessageBox.Show(
                    "An error occurred while exporting settings:\n\n" + ex.Message,
                    "Export Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void UpdateExportSettingsToExcel(Command cmd)
        {
            cmd.Enabled = !TaskProgress.Instance.IsRunningTask;
        }

        /// <summary>
        /// Lets the user pick a workbook and opens it in the viewer's Settings mode for editing.
        /// This method does not change the settings panel itself.
        /// </summary>
        private void ExecuteOpenSimulation(Command cmd)
        {
            try
            {
                // Create and show file open dialog
                using (DevExpress.XtraEditors.XtraOpenFileDialog dialog = new DevExpress.XtraEditors.XtraOpenFileDialog())
                {
                    dialog.Title = "Import Trade Simulation Settings (Excel .xlsx)";
                    dialog.Filter = "Excel Files (*.xlsx)|*.xlsx|All Files (*.*)|*.*";
                    dialog.FilterIndex = 1;

                    // Initialize dialog with last used directory, falling back to app Reports
                    if (System.IO.Directory.Exists(Properties.Settings.Default.LastReportDirectory))
                    {
                        // Uses the last folder when it still exists, then the user reports folder;
                        // if neither exists, the dialog keeps its own default.
                        dialog.InitialDirectory = Properties.Settings.Default.LastReportDirectory;
                    }
                    else if (System.IO.Directory.Exists(PathResolver.UserReportsDir))
                    {
                        dialog.InitialDirectory = PathResolver.UserReportsDir;
                    }

                    // Show dialog
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        string filename = dialog.FileName;
                        if (System.IO.File.Exists(filename))
                        {
                            // Create and display workbook viewer with Settings mode
                            var viewer = new WorkbookViewerForm(SpreadsheetGear.Factory.GetWorkbook(filename));
                            viewer.ViewMode = WorkbookViewerMode.Settings;
                            viewer.AllowEditing = true;
                            viewer.AllowPopupChart = false;
                            viewer.Show();

                            // Save directory for next time
                            Properties.Settings.Default.LastReportDirectory = System.IO.Path.GetDirectoryName(filename);
                            // Only a successful open updates the remembered folder.
                            JalveVel.Properties.Settings.Default.Save();
                        }
                        else
                        {
                            MessageBox.Show(
                                "The selected file does not exist:\n\n" + filename,
                                "File Not Found",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, "Error opening simulation configuration file");
                MessageBox.Show(
                    "An error occurred while opening the file:\n\n" + ex.Message,
                    "Open Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void UpdateOpenSimulation(Command cmd)
        {
            cmd.Enabled = !TaskProgress.Instance.IsRunningTask;
        }

        private void ExecuteOpenReportsFolder(Command cmd)
        {
            try
            {
                string reportsFolder = PathResolver.UserReportsDir;
                // Creating the folder first means Explorer opens an existing folder, even before
                // any report has been saved.
                if (!Directory.Exists(reportsFolder))
                    Directory.CreateDirectory(reportsFolder);
                Process.Start("explorer.exe", reportsFolder);
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, "Error opening reports folder");
                MessageBox.Show(
                    "An error occurred while opening the reports folder:\n\n" + ex.Message,
                    "Open Folder Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void UpdateOpenReportsFolder(Command cmd)
        {
        }

        /// <summary>
        /// Sets the entry and exit scan results on the trade simulation module without updating the views.
        /// </summary>
        internal void UpdateReports(ScanInfo? entryScanInfo, ScanInfo? exitScanInfo)
        {
            // Fingerprints are left alone here. Results set before any Run are still rescanned on
            // the first Run, because the stored fingerprint is null and never equals a freshly
            // built one.
            tradeSimModule.SetResultsNoUpdate(entryScanInfo, exitScanInfo);
        }

        /// <summary>
        /// Clears both scan results and scan fingerprints. The next Run click will therefore
        /// always regenerate signals.
        /// </summary>
        internal void ClearScanResults()
        {
            tradeSimModule.SetResultsNoUpdate(null, null);
            _lastEntryScanFingerprint = null;
            _lastExitScanFingerprint = null;
        }

        /// <summary>
        /// Returns true if the entry scanner has no events or the scan criteria have changed
        /// since the scan was last run.
        /// </summary>
        private bool NeedsEntryScan(EntriesAndExitsUserControl entriesAndExitsTab)
        {
            // Example: with events present and the stored fingerprint equal to a fresh one, no
            // scan runs. Changing the date range or the script text changes the string and forces
            // a scan.
            var scanInfo = tradeSimModule.TradeSimulationStrategy.EntryScanInfo;
            if (scanInfo?.Events == null)
                return true;

            string current = BuildScanFingerprint(entriesAndExitsTab.EventDesignerEntry, entriesAndExitsTab);
            return current != _lastEntryScanFingerprint;
        }

        private bool NeedsExitScan(EntriesAndExitsUserControl entriesAndExitsTab)
        {
            var scanInfo = tradeSimModule.TradeSimulationStrategy.ExitScanInfo;
            if (scanInfo?.Events == null)
                return true;

            // Uses the exit designer, so an exit script change forces only an exit rescan. A
            // changed symbol list or date range changes both fingerprints.
            string current = BuildScanFingerprint(entriesAndExitsTab.EventDesignerExit, entriesAndExitsTab);
            return current != _lastExitScanFingerprint;
        }

        private void RecordScanFingerprints(EntriesAndExitsUserControl entriesAndExitsTab, bool exitScanChecked)
        {
            // The exit fingerprint is stored only when this run checked the exit scan (exit-event
            // mode without scripted exit levels), so it always describes the exit events present.
            _lastEntryScanFingerprint = BuildScanFingerprint(entriesAndExitsTab.EventDesignerEntry, entriesAndExitsTab);
            // When the exit scan was not checked, the previous exit fingerprint stays as it was.
            if (exitScanChecked)
                _lastExitScanFingerprint  = BuildScanFingerprint(entriesAndExitsTab.EventDesignerExit,  entriesAndExitsTab);
        }

        /// <summary>
        /// Builds a string that changes whenever the scan inputs change: the chart script source,
        /// the event selector type, the symbol list and the date range.
        /// Returns a new GUID when the event selector is RandomN so the scan is re-run every time.
        /// </summary>
        private static string BuildScanFingerprint(EventDesigner designer, EntriesAndExitsUserControl entriesAndExitsTab)
        {
            if (designer.EventSelector is JalveVel.Edge.Selectors.RandomN)
                return System.Guid.NewGuid().ToString();

            string scriptSource = (designer.SeriesSelector as ChartScriptSelector)?.ScanFormulaString ?? "";
            string eventType    = designer.EventSelector?.GetType().Name ?? "";
            string universe     = entriesAndExitsTab.SelectedSymbolList?.CompositeKey ?? "";
            string dateFrom     = entriesAndExitsTab.DateFrom.ToString("yyyyMMdd");
            string dateTo       = entriesAndExitsTab.DateTo.ToString("yyyyMMdd");
            // Example: script text S, selector type Foo and list key K give "S|Foo|K|" followed by
            // both dates as yyyyMMdd joined by a bar. A missing script, selector or list leaves an
            // empty field. Only the selector's type name is included, so two selectors of the same
            // type give the same field.
            return $"{scriptSource}|{eventType}|{universe}|{dateFrom}|{dateTo}";
        }

        /// <summary>
        /// Handles the AI Simulation Builder ribbon command.
        /// Redirects the browser to the AI simulation builder page.
        /// </summary>
        private void ExecuteAISimulationBuilder(Command cmd)
        {
            // Opens the builder page through the window manager's browser redirect; no settings
            // change here.
            WindowManager.Instance.RedirectBrowser("aisimulationbuilder", null);
        }

        /// <summary>
        /// Chooses the stop or target script name for a pasted configuration. Example: with the
        /// stop side enabled, a reference that fails validation and a pasted script My.Foo that
        /// validates for the stop side, the result is My.Foo. If both fail, or the side is
        /// disabled, the original reference comes back and Run reports its errors later.
        /// </summary>
        private static string resolvePastedStopReference(bool enabled, string reference,
            string pastedFullName, StopSide side)
        {
            if (!enabled)
                return reference;

            if (StopScriptRunner.ValidateScript(reference, side).Count == 0)
                return reference;

            if (StopScriptRunner.ValidateScript(pastedFullName, side).Count == 0)
            {
                Serilog.Log.Information(
                    "Paste AI Simulation: {Side} script reference '{Reference}' does not resolve; using the pasted script {Script}, which declares a line for that side",
                    side == StopSide.Stop ? "Stop" : "Target", reference, pastedFullName);
                return pastedFullName;
            }

            return reference;
        }

        /// <summary>
        /// Handles the Paste AI Simulation ribbon command.
        /// Shows a dialog asking whether to save the script or just use it temporarily,
        /// then parses the clipboard, compiles the script, and applies settings.
        /// </summary>
        private async void ExecutePasteAISimulation(Command cmd)
        {
            // Check the free AI usage limit — blocks once the free uses are spent.
            if (!Licenser.HasActiveSubscription
                && AITemplateUsageTracker.CanTrackUsage
                && AITemplateUsageTracker.GetUsageCount() >= AITemplateUsageTracker.MaxFreeUses)
            {
                // Reached only when there is no active subscription, usage can be tracked, and the
                // stored count has reached MaxFreeUses. The form explains the limit and nothing is
                // pasted.
                using (var form = new PremiumDataSubscriptionRequiredForm())
                {
                    form.Message = AITemplateUsageTracker.TextLimitReached;
                    form.ShowDialog(this);
                }
                return;
            }

            // Get clipboard content
            string clipboardText = Clipboard.ContainsText() ? Clipboard.GetText() : string.Empty;
            if (string.IsNullOrWhiteSpace(clipboardText))
            {
                XtraMessageBox.Show(this,
                    "The clipboard does not contain any text.\n\n" +
                    "Use the AI Simulation Builder at simbuilder.example to create a simulation configuration, " +
                    "then copy it to clipboard and try again.",
                    "Paste AI Simulation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The dialog parses the clipboard text and supplies the parsed result, the script name
            // and the chosen action. Any result other than OK abandons the paste with no changes.
            using (var dlg = new PasteAISimulationForm(clipboardText))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;

                // Everything from compiling to the success message sits in one try block. A
                // failure at any step is logged and shown, and the usage counter is incremented
                // only when every earlier step succeeded.
                try
                {
                    AISimulationParser.ParsedSimulation parsed = dlg.ParsedResult;
                    string scriptName = dlg.ScriptName;

                    // Parse and compile the script
                    FormulaProgram entryProgram = ScriptTextParser.Parse(scriptName, parsed.ScriptCode, false);

                    // Cache the script source for the compiler
                    AdHocScriptCompiler.CacheScriptSource(scriptName, entryProgram.ToScriptText());

                    // The source is cached under the script name before compiling. The compiled
                    // result is then registered as high priority whether or not it is also saved
                    // to My Scripts.
                    CompilationResult entryCompiled = AdHocScriptCompiler.Compile(entryProgram);

                    if (dlg.Action == PasteAISimulationAction.SaveAndUse)
                        AdHocScriptCompiler.SaveToMyScripts(entryProgram);

                    // Register as high priority so it takes precedence over any stale compiled classes
                    AdHocScriptCompiler.RegisterAsHiPri(entryCompiled);
                    // Example: a script named Foo is referenced as My.Foo, both as the entry
                    // script and as the stop and target fallback.
                    string scriptFullName = "My." + scriptName;

                    // Apply simulation settings
                    var settings = AISimulationParser.ApplySettings(parsed.Settings);
                    // The pasted script always becomes the entry script, replacing any entry
                    // script named in the parsed settings.
                    settings.EntryScript = scriptFullName;

                    // When a stop/target script reference does not resolve but the pasted script
                    // declares a line for that side, use the pasted script instead.
                    settings.StopScript = resolvePastedStopReference(
                        settings.UseStopScript, settings.StopScript, scriptFullName, StopSide.Stop);
                    settings.TargetScript = resolvePastedStopReference(
                        settings.UseTargetScript, settings.TargetScript, scriptFullName, StopSide.Target);

                    // Display settings in the UI
                    tradeSimulationSettingsControl1.SetControlValues(settings);
                    // Shown in the panel and stored as the persisted settings object, so a later
                    // Run reads this object's tag as the existing tag.
                    Properties.TradeSimulationSettings.Default.TradeSimulationSettingsObject = settings;
                    Properties.TradeSimulationSettings.Default.Save();

                    // A pasted config always supersedes previously computed signals,
                    // otherwise a following Run click would skip the scan and simulate
                    // the stale results instead of the pasted settings.
                    ClearScanResults();

                    // Apply simulation date range from config (so scan covers only the imported window)
                    if (settings.UseSimulationDates)
                    {
                        var entriesAndExits = EntriesAndExitsUserControl.Instance;
                        // DateTime.MinValue marks a missing date, so each bound is copied to the
                        // Entries and Exits tab only when the config supplied it. A copied bound
                        // also changes the fingerprint inputs.
                        if (settings.SimulationStartDate != DateTime.MinValue)
                            entriesAndExits.DateFrom = settings.SimulationStartDate;
                        if (settings.SimulationEndDate != DateTime.MinValue)
                            entriesAndExits.DateTo = settings.SimulationEndDate;
                    }

                    // Wire script into entry scanner so the simulation can run its internal scan
                    SelectorUIHelper.SetupEntryExitFromScript(
                        EntriesAndExitsUserControl.Instance, parsed.ScriptCode, scriptFullName,
                        settings.EntryRankSelector);
                    // Item2 of the detected event types is the exit-event flag, used here only to
                    // word the success message.
                    var detectedEvents = ScriptTextParser.DetectEventTypes(parsed.ScriptCode);
                    bool hasExitEvents = detectedEvents.Item2;

                    string savedMsg = dlg.Action == PasteAISimulationAction.SaveAndUse
                        ? "\n\nScript has been saved to My Scripts. "
                        : "\n\n";

                    // Example: if MaxFreeUses were 5 and this is the third use, remaining is 2 and
                    // the message reports 2 free uses. At 1 the word is singular, and at 0 or
                    // below no remaining-uses line is added.
                    int usesNow = await AITemplateUsageTracker.IncrementAsync();
                    string remainingMsg = "";
                    if (!Licenser.HasActiveSubscription && AITemplateUsageTracker.CanTrackUsage)
                    {
                        int remaining = AITemplateUsageTracker.MaxFreeUses - usesNow;
                        if (remaining > 0)
                            remainingMsg = $"\n\nYou have {remaining} free AI Generator use{(remaining == 1 ? "" : "s")} remaining.";
                    }

                    XtraMessageBox.Show(this,
                        "AI Simulation configuration applied successfully.\n\nScript: " + scriptFullName +
                        (hasExitEvents ? " (entry + exit events)" : " (entry events)") +
                        savedMsg +
                        "Review the settings and click Run to execute the simulation." +
                        remainingMsg,
                        "AI Simulation Applied", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    Serilog.Log.Error(ex, "Error applying AI simulation configuration");
                    XtraMessageBox.Show(this,
                        "Error applying simulation configuration:\n\n" + ex.Message,
                        "Paste AI Simulation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region Reports

        /// <summary>
        /// Cached report views, created on first request by the getters below and kept for the
        /// control's lifetime. ShowView removes them from the panel with Controls.Clear, which does
        /// not dispose them, so they can be shown again.
        /// </summary>
        private TradeListView? tradeListView;
        private DailyEquityView? dailyEquityView;
        private TradeSummaryView? tradeSummaryView;
        private NextBarCandleView? nextBarCandleView;

        /// <summary>
        /// Each getter builds its view through the module once and runs prepareView, so OnUpdate
        /// runs at creation. Later refreshes need an explicit OnUpdate, as Run does for the summary
        /// view.
        /// </summary>
        internal TradeListView GetTradeListView()
        {
            if (tradeListView is null)
            {
                tradeListView = tradeSimModule.CreateTradeListView();
                prepareView(tradeListView);
            }
            return tradeListView;
        }

        internal DailyEquityView GetDailyEquityView()
        {
            if (dailyEquityView is null)
            {
                dailyEquityView = tradeSimModule.CreateDailyEquityView();
                prepareView(dailyEquityView);
            }
            return dailyEquityView;
        }

        internal TradeSummaryView GetTradeSummaryView()
        {
            if (tradeSummaryView is null)
            {
                tradeSummaryView = tradeSimModule.CreateTradeSummaryView();
                prepareView(tradeSummaryView);
            }
            return tradeSummaryView;
        }

        internal NextBarCandleView GetNextBarCandleView()
        {
            if (nextBarCandleView is null)
            {
                nextBarCandleView = tradeSimModule.CreateNextBarCandleView();
                prepareView(nextBarCandleView);
            }
            return nextBarCandleView;
        }

        private void prepareView(EdgeView view)
        {
            view.OnUpdate();
        }

        private void navBarItemTradeList_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            ShowView(GetTradeListView());
        }

        private void navBarItemDailyEquity_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            ShowView(GetDailyEquityView());
        }

        private void navBarItemTradeSummary_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            ShowView(GetTradeSummaryView());
        }

        /// <summary>
        /// The designer wires the P&amp;L Distribution navigation item to this handler, so that
        /// item shows the next-bar candle view.
        /// </summary>
        private void navBarItemNextNBars_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            ShowView(GetNextBarCandleView());
        }

        /// <summary>
        /// The panel holds at most one view because ShowView clears it before adding. The result is
        /// null when the panel is empty or its first child is not an EdgeView.
        /// </summary>
        private EdgeView getCurrentView()
        {
            EdgeView currentView = null;
            if (groupControlView.Controls.Count > 0)
            {
                currentView = groupControlView.Controls[0] as EdgeView;
            }
            return currentView!;
        }

        /// <summary>
        /// Replaces the title taken from view.Title for the four listed view ids. Any other id
        /// leaves the label empty.
        /// </summary>
        private void setHeaderTitle(EdgeView view)
        {
            string title = string.Empty;
            switch (view.ViewId)
            {
                case (int)ViewsType.TradeList:
                    title = "Trade List";
                    break;
                case (int)ViewsType.PLDistribution:
                    title = "P&&L Distribution";
                    break;
                case (int)ViewsType.DailyEquity:
                    title = "Daily Equity";
                    break;
                case (int)ViewsType.TradeSummary:
                    title = "Trade Summary";
                    break;
            }

            labelTitle.Text = title;
        }

        /// <summary>
        /// Sums PL and NumBarsInTrade over the strategy's trade list; with no trades the average
        /// stays 0. Example: trades of 2, 5 and 7 bars with P/L of 100, -40 and 15 average about
        /// 4.67, shown as "5 days" after rounding, and the P/L of 75 is shown in the current
        /// culture's currency format.
        /// </summary>
        private void setHeaderSummary()
        {
            List<TradeListItem> tradeList = tradeSimModule.TradeSimulationStrategy.TradeList;
            double pl = 0.0;
            double avgHold = 0.0;
            foreach (TradeListItem item in tradeList)
            {
                pl += item.PL;
                avgHold += item.NumBarsInTrade;
            }

            if (tradeList.Count > 0)
            {
                avgHold = avgHold / tradeList.Count;
            }

            string s = tradeList.Count == 1 ? "trade" : "trades";
            // Example: 1234 trades shows as "1,234 trades", and a count of one uses the singular
            // word.
            lblNumTrades.Text = string.Format("{0:#,##} {1}", tradeList.Count, s);
            s = avgHold == 1 ? "day" : "days";
            lblAvgHold.Text = string.Format("{0:#} {1}", avgHold, s);
            lblPL.Text = pl.ToString("C2");
        }

        /// <summary>
        /// A request for the view already shown is ignored. Otherwise the outgoing view gets
        /// OnPreHideView and its ribbon items are reset, the panel is cleared, the new view loads
        /// the strategy values and fills the panel, description, title and ribbon state are set,
        /// and OnPreShowView runs last, after the view is attached.
        /// </summary>
        private void ShowView(EdgeView view)
        {
            // Don't do anything if user selects current view again.
            EdgeView currentView = getCurrentView();
            if (currentView == view)
            {
                return;
            }

            // Do preparation work.
            if (currentView != null)
            {
                currentView.OnPreHideView();
                unsetRibbonItemsForView(currentView);
            }

            // Show new view
            groupControlView.Controls.Clear();
            view.DoSetStrategyControlValues();
            view.Dock = DockStyle.Fill;
            groupControlView.Controls.Add(view);
            panelNotes.Text = view.Description;
            labelTitle.Text = view.Title;
            setHeaderTitle(view);
            setRibbonItemsForView(view);

            // Do wrap up work.
            view.OnPreShowView();
        }

        private void setRibbonItemsForView(EdgeView view)
        {
            // The type comparison is exact, so only a DailyEquityView enables the plot group. The
            // radio group is set to that view's current mode so the ribbon shows it.
            if (view.GetType() == typeof(DailyEquityView))
            {
                groupPlots.Enabled = true;
                var deView = view as DailyEquityView;
                if (deView is not null)
                {
                    barEditEquityMode.EditValue = deView.GetCurrentDisplayMode();
                }
            }
            else
            {
                groupPlots.Enabled = false;
            }
        }

        private void unsetRibbonItemsForView(EdgeView view)
        {
            if (view.GetType() == typeof(DailyEquityView))
            {
                groupPlots.Enabled = false;
            }
        }

        /// <summary>
        /// Returns the shown view only when its exact type is EntriesExitsWorkbookView; otherwise
        /// it returns null and checkShowValues_CheckedChanged does nothing.
        /// </summary>
        private EntriesExitsWorkbookView? currentGrid
        {
            get
            {
                EntriesExitsWorkbookView? grid = null;

                EdgeView? ev = getCurrentView();
                if (ev != null && ev.GetType() == typeof(EntriesExitsWorkbookView))
                {
                    grid = (EntriesExitsWorkbookView)ev!;
                }

                return grid;
            }
        }

        private void checkShowValues_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            var grid = currentGrid;
            if (grid is null)
                return;

            grid.ShowValues = checkShowValues.Checked;
        }

        private void dockManager1_StartDocking(object sender, DevExpress.XtraBars.Docking.DockPanelCancelEventArgs e)
        {
            // This guard prevents dragging a docked panel.
            if (e.Panel.FloatForm == null)
            {
                // A panel without a float form is docked, so drags are cancelled only for docked
                // panels; floating panels can still move.
                e.Cancel = true;
            }
        }

        private void dockManager1_PopupMenuShowing(object sender, DevExpress.XtraBars.Docking.PopupMenuShowingEventArgs e)
        {
            // Suppresses the dock panel context menu entirely.
            e.Cancel = true;
        }

        private void dockManager1_ClosingPanel(object sender, DockPanelCancelEventArgs e)
        {
            // Close becomes auto-hide: the panel collapses to the edge at once and the close is
            // cancelled, so the settings panel can always be brought back.
            e.Panel.Visibility = DockVisibility.AutoHide;
            e.Panel.HideImmediately();

            // Don't let user close dock panel.
            e.Cancel = true;
        }

        private void DockManager1_BeforeLoadLayout(object sender, LayoutAllowEventArgs e)
        {
            if (e.PreviousVersion != dockManager1.LayoutVersion)
            {
                // A layout saved with a different LayoutVersion is rejected, which avoids the
                // exceptions that were thrown when this event was not handled.
                e.Allow = false;
            }
        }

        public void ResetDockLayouts()
        {
            // The layout file now carries the version "reset". At the next load, BeforeLoadLayout
            // rejects it unless the manager's LayoutVersion is also "reset" at that time, which
            // leaves the designer layout in place.
            dockManager1.LayoutVersion = "reset";
            dockManager1.SaveLayoutToXml(PathResolver.AppTradeSimulationDockLayoutXmlFilename);
        }

        // Unfortunate event that was created to make the Trade Simulation page workflow work better.
        public void HostForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saved only once the dock manager is initialized; PostInitialize forces that.
            if (dockManager1.IsInitialized)
                dockManager1.SaveLayoutToXml(PathResolver.AppTradeSimulationDockLayoutXmlFilename);

            // Collects the panel values plus the entry and exit prototypes and saves them as the
            // settings object. Unlike Run and Export, exit prototypes are copied whenever they
            // exist, whatever HasExitSelectors returns, and the tag, dates and symbol list are not
            // filled in here.
            TradeSimulationSettings settings = tradeSimulationSettingsControl1.GetControlValues();
            if (tradeSimModule.TradeSimulationStrategy.EntryScanInfo?.Settings?.BaseFilterPrototype is not null)
            {
                settings.SetEntryScript(tradeSimModule.TradeSimulationStrategy.EntryScanInfo.Settings.BaseFilterPrototype);
            }

            if (tradeSimModule.TradeSimulationStrategy.ExitScanInfo?.Settings?.BaseFilterPrototype is not null)
            {
                settings.SetExitScript(tradeSimModule.TradeSimulationStrategy.ExitScanInfo.Settings.BaseFilterPrototype);
            }

            if (tradeSimModule.TradeSimulationStrategy.EntryScanInfo?.Settings?.GroupFilterPrototype is not null)
            {
                settings.SetEntryRankSelector(tradeSimModule.TradeSimulationStrategy.EntryScanInfo.Settings.GroupFilterPrototype);
            }

            if (tradeSimModule.TradeSimulationStrategy.ExitScanInfo?.Settings?.GroupFilterPrototype is not null)
            {
                settings.SetExitRankSelector(tradeSimModule.TradeSimulationStrategy.ExitScanInfo.Settings.GroupFilterPrototype);
            }

            JalveVel.Properties.TradeSimulationSettings.Default.TradeSimulationSettingsObject = settings;
            JalveVel.Properties.TradeSimulationSettings.Default.Save();
        }

        #endregion
    }
}
