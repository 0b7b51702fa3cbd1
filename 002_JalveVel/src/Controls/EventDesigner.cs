using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using JalveVel.Business;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Licensing;
using JalveVel.Reports;
using JalveVel.Reports.SelectorStatisticsModule;
using Serilog;

namespace JalveVel.Controls
{
    /// <summary>
    /// One side of the Entries and Exits page: the signal design (a series selector, usually a
    /// chart script, and an optional event selector that picks among each day's events), the
    /// run of that design over the symbols and dates, and the events it gave, as a grid (one
    /// column a date) or a list (one row an event). The selectors can be saved to the user's
    /// selectors folders and opened again.
    /// </summary>
    internal sealed class EventDesigner : XtraUserControl
    {
        private readonly SplitContainer splitDesign = new SplitContainer();
        private readonly SplitContainer splitSelectors = new SplitContainer();
        private readonly SelectorDesigner seriesSelectorDesigner = new SelectorDesigner();
        private readonly SelectorDesigner eventSelectorDesigner = new SelectorDesigner();
        private readonly ToolStrip toolStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
        private readonly Strategy resultsStrategy = new ResultsStrategy();
        private readonly EntriesExitsWorkbookView resultsView;
        private EventPurpose eventRole = EventPurpose.Entry;
        private bool resultsVisible;
        private bool isRunning;

        /// <summary>
        /// Raised when a run ends or results are shown, on the thread that ran it.
        /// </summary>
        public event EventHandler<ScanTaskCompletedEventArgs> completed;

        public EventDesigner()
        {
            resultsView = new EntriesExitsWorkbookView(resultsStrategy) { Dock = DockStyle.Fill };

            seriesSelectorDesigner.Dock = DockStyle.Fill;
            seriesSelectorDesigner.DisplayName = "Signal Design";
            seriesSelectorDesigner.Purpose = DesignerPurpose.SeriesSelectorDesigner;
            seriesSelectorDesigner.ShowUseButton = false;
            eventSelectorDesigner.Dock = DockStyle.Fill;
            eventSelectorDesigner.DisplayName = "Event Selector";
            eventSelectorDesigner.Purpose = DesignerPurpose.EventSelectorDesigner;

            splitSelectors.Dock = DockStyle.Fill;
            splitSelectors.Panel1.Controls.Add(seriesSelectorDesigner);
            splitSelectors.Panel2.Controls.Add(eventSelectorDesigner);

            toolStrip.Items.Add(new ToolStripButton("Save Selectors...", null, (s, e) => saveSelectors()) { ToolTipText = "Saves the signal design's selectors to your selectors folders." });
            toolStrip.Items.Add(new ToolStripButton("Open Selector...", null, (s, e) => openSelector()) { ToolTipText = "Opens a selector saved in your selectors folders." });

            splitDesign.Dock = DockStyle.Fill;
            splitDesign.Orientation = Orientation.Vertical;
            splitDesign.Panel1.Controls.Add(splitSelectors);
            splitDesign.Panel1.Controls.Add(toolStrip);
            splitDesign.Panel2.Controls.Add(resultsView);
            Controls.Add(splitDesign);
        }

        #region Properties

        public EventPurpose EventRole
        {
            get { return eventRole; }
            set
            {
                eventRole = value;
                resultsView.Purpose = value == EventPurpose.Entry ? SignalPurpose.EntrySignals : SignalPurpose.ExitSignals;
            }
        }

        public ScanResultContext ScanResultContext
        {
            get { return resultsView.ScanResultContext; }
            set { resultsView.ScanResultContext = value; }
        }

        public SelectorDesigner SeriesSelectorDesigner => seriesSelectorDesigner;

        public SelectorDesigner EventSelectorDesigner => eventSelectorDesigner;

        /// <summary>
        /// A copy of the designed series selector (the chart script); null when there is none.
        /// </summary>
        public SeriesSelector SeriesSelector => seriesSelectorDesigner.Prototype as SeriesSelector;

        /// <summary>
        /// A copy of the designed event selector; null when there is none or it is switched off.
        /// </summary>
        public EventSelector EventSelector => eventSelectorDesigner.Prototype as EventSelector;

        /// <summary>
        /// Shows the events as a list (one row an event) rather than a grid (one column a date).
        /// </summary>
        public bool DisplayAsList
        {
            get { return resultsView.DisplayAsList; }
            set
            {
                if (resultsView.DisplayAsList != value)
                    resultsView.DisplayAsList = value;
            }
        }

        public bool ResultsVisible => resultsVisible;

        #endregion Properties

        #region Run and results

        /// <summary>
        /// Runs the design: refuses settings it cannot run with the message the page shows (no
        /// chart script, no symbols), then scans the symbols on a worker thread and shows the
        /// events. An error of the run is handed to the completed handlers.
        /// </summary>
        public async Task RunDesign(SelectorSettings ss)
        {
            TaskDesignProcessor.Validate(ss);
            LicenseValidator.ValidateAppExit(); // do not scan without a valid license

            isRunning = true;
            TaskProgress.Instance.SetStartTask();
            Stopwatch sw = Stopwatch.StartNew();
            TaskDesignProcessor task = new TaskDesignProcessor { SelectorSettings = ss };
            ScanTaskCompletedEventArgs e;
            try
            {
                await Task.Run(() => task.TaskStart(TaskProgress.Instance.Progress));
                e = new ScanTaskCompletedEventArgs(sw.ElapsedMilliseconds, false, task.SeriesResults, ss) { ScriptedExitEvents = task.ScriptedExitEvents };
                ScanResultContext = task.ScriptedExitEvents != null ? ScanResultContext.EntriesOnly
                    : task.SeriesResults.ContainsScriptedEntryEvents() ? ScanResultContext.BothListsScripted : ScanResultContext.Run;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error running the {Role} design", eventRole);
                e = new ScanTaskCompletedEventArgs(sw.ElapsedMilliseconds, false, null, ss) { UnhandledException = ex };
            }
            finally
            {
                sw.Stop();
                TaskProgress.Instance.SetCompletedTask(sw.ElapsedMilliseconds);
                isRunning = false;
            }

            if (e.UnhandledException == null)
                ShowResultsNoRaiseEvent(e);
            completed?.Invoke(this, e);
        }

        public void UpdateRunCommand(Command cmd)
        {
            cmd.Enabled = !isRunning && !TaskProgress.Instance.IsRunningTask && SeriesSelector != null;
        }

        public void ShowResults(ScanTaskCompletedEventArgs e)
        {
            ShowResultsNoRaiseEvent(e);
            completed?.Invoke(this, e);
        }

        public void ShowResultsNoRaiseEvent(ScanTaskCompletedEventArgs e)
        {
            resultsStrategy.EntryScanInfo = e.ScanInfo;
            resultsView.OnUpdate();
            resultsVisible = e.ScanInfo?.Events != null;
        }

        /// <summary>
        /// Clears the events shown.
        /// </summary>
        public void ClearSignals()
        {
            resultsStrategy.EntryScanInfo = new ScanInfo { Events = new EventDateCollection() };
            resultsView.OnUpdate();
            resultsVisible = false;
        }

        public SpreadsheetGear.IWorkbook GetWorkbookCopyForViewer()
        {
            return resultsVisible ? resultsView.GetWorkbookCopyForViewer() : null;
        }

        #endregion Run and results

        #region Selector files

        private void saveSelectors()
        {
            Selector series = seriesSelectorDesigner.Prototype;
            Selector events = eventSelectorDesigner.Prototype;
            if (series == null && events == null)
            {
                MessageBox.Show("There is no selector to save.", "Save Selectors", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Selectors (*" + RankSelectorSerializer.FileExtension + ")|*" + RankSelectorSerializer.FileExtension, InitialDirectory = PathResolver.UserSelectorsSeriesDir })
            {
                Directory.CreateDirectory(PathResolver.UserSelectorsSeriesDir);
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                string name = Path.GetFileName(dialog.FileName);
                if (series != null)
                    RankSelectorSerializer.SaveToFile(series, Path.Combine(PathResolver.UserSelectorsSeriesDir, name));
                if (events != null)
                    RankSelectorSerializer.SaveToFile(events, Path.Combine(PathResolver.UserSelectorsEventDir, name));
                WindowManager.Instance.RaiseSelectorDirectoryUpdated(this, new SelectorDirectoryUpdatedEventArgs(Path.GetDirectoryName(dialog.FileName)));
            }
        }

        private void openSelector()
        {
            Directory.CreateDirectory(PathResolver.UserSelectorsSeriesDir);
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Selectors (*" + RankSelectorSerializer.FileExtension + ")|*" + RankSelectorSerializer.FileExtension, InitialDirectory = PathResolver.UserSelectorsSeriesDir })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                Selector selector = RankSelectorSerializer.LoadFromFile(dialog.FileName);
                if (selector is Edge.Selectors.ChartScriptSelector scriptSelector)
                    SelectorUIHelper.SetupSelectorUI(this, scriptSelector.ScanFormulaString, eventSelectorDesigner.AsText);
                else if (selector is EventSelector)
                    SelectorUIHelper.SetupSelectorUI(this, (SeriesSelector as Edge.Selectors.ChartScriptSelector)?.ScanFormulaString, RankSelectorSerializer.Serialize(selector));
                else
                    MessageBox.Show("The file holds no selector this designer can use.", "Open Selector", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion Selector files

        /// <summary>
        /// The strategy the results view reads the shown events from; it runs nothing itself.
        /// </summary>
        private sealed class ResultsStrategy : Strategy
        {
        }
    }
}
