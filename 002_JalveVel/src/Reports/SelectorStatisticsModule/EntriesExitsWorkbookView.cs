/*
 * Shows the entry or exit events of a strategy's scan as a spreadsheet, laid out either as a grid
 * or as a list, with a note panel below it. UpdateView takes the events from the strategy.
 * updateWorkbookView builds a new workbook from them and swaps it into the WorkbookView under the
 * view's lock. UpdateNotePanel words the note from Purpose, ScanResultContext and the event
 * counts. Hovering over a cell highlights every cell with the same text through one sheet-wide
 * conditional format. The events field is the state shared by these steps, and it is replaced only
 * when the strategy has scan info.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalveVel.Reports;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using JalveVel.Edge;

namespace JalveVel.Reports.SelectorStatisticsModule {
    internal partial class EntriesExitsWorkbookView : EdgeView {
        private JalveVel.Controls.SGChartServices sgServices;
        /// <summary>
        /// Starts empty, so the note panel asks for a scan until events arrive.
        /// </summary>
        EventDateCollection events = new EventDateCollection();
        JalveVel.Edge.SignalPurpose purpose;
        bool displayAsList;


        private string showValueName = string.Empty;
        private string autoHighlightSymbol = string.Empty;

        /// <summary>
        /// Last cell the mouse-over handled; it is reset whenever a new workbook is shown, so the
        /// next hover always applies the highlight again.
        /// </summary>
        private IRange curMouseOverRange = null;
        private const int MaxConditionalFormatTextLength = 255;
        /// <summary>
        /// Static, so a highlight failure is logged at most once per process, across all instances
        /// of this view.
        /// </summary>
        private static bool loggedHighlightFailure = false;

        private bool showValues;

        private bool autoHilight = true;

        public EntriesExitsWorkbookView() { }
        public EntriesExitsWorkbookView(Strategy strategy)
            : base(strategy) {
            InitializeComponent();
            // Chart services are tied to the grid, with popup charts enabled and symbol-change
            // notifications unsubscribed.
            sgServices = new JalveVel.Controls.SGChartServices(this.workbookView1, null);
            sgServices.AllowPopupChart = true;
            sgServices.UnsubscribeSymbolChanged();
        }

        /// <summary>Returns a detached, caller-owned copy of the current grid workbook.
        /// Null if there is no workbook yet.</summary>
        public IWorkbook GetWorkbookCopyForViewer() {
            IWorkbook copy = sgServices.GetDetachedWorkbookCopy();
            if (copy != null) {
                // The copy's name follows Purpose, so a viewer shows the file as entry signals or
                // exit signals.
                copy.FullName = (Purpose == SignalPurpose.EntrySignals) ? "Entry Signals.xlsx" : "Exit Signals.xlsx";
            }
            return copy;
        }

        /// <summary>
        /// Selects whether this view renders Entry Signals or Exit Signals.
        /// </summary>
        public JalveVel.Edge.SignalPurpose Purpose {
            get {
                return this.purpose;
            }
            set {
                this.purpose = value;
            }
        }

        /// <summary>
        /// Controls the wording of the note panel shown below the grid.
        /// </summary>
        public JalveVel.Business.ScanResultContext ScanResultContext { get; set; }

        /// <summary>
        /// Infers the scan-result context from the shape of the events: empty events -> Unknown;
        /// events that contain scripted entry or exit events -> BothListsScripted;
        /// anything else -> ListedOnList.
        /// </summary>
        public static JalveVel.Business.ScanResultContext DetermineContext(JalveVel.Edge.EventDateCollection edc) {
            if (edc == null || edc.Count == 0) {
                return JalveVel.Business.ScanResultContext.Unknown;
            }
            if (edc.ContainsScriptedEntryEvents() || edc.ContainsScriptedExitEvents()) {
                return JalveVel.Business.ScanResultContext.BothListsScripted;
            }
            return JalveVel.Business.ScanResultContext.ListedOnList;
        }

        internal override string Description {
            get {
                return description;
            }
        }

        internal override string Title {
            get {
                return title;
            }
        }

        protected override void PreHideView() {
        }

        protected override void PreShowView() {
            // The Purpose and ScanResultContext setters do not refresh the note, so it is reworded
            // each time the view is shown.
            UpdateNotePanel();
        }

        protected override void UpdateView() {
            base.UpdateView();
            // Events come from EntryScanInfo for either Purpose. With no scan info, the events
            // held before are kept and the workbook is rebuilt from them.
            if (this.Strategy.EntryScanInfo != null) {
                this.events = this.Strategy.EntryScanInfo.Events;
            }
            updateWorkbookView();
        }

        public bool DisplayAsList {
            get {
                return displayAsList;
            }
            set {
                displayAsList = value;
                // Changing the layout rebuilds the whole workbook at once.
                this.UpdateView();
            }
        }

        private void updateWorkbookView() {
            curMouseOverRange = null;
            IWorkbook tempWorkbook = null;
            if (this.DisplayAsList) {
                // Both builders run outside the view lock; only the swap below is locked.
                tempWorkbook = EDCListView.BuildWorkbookFromEDC(events);
            }
            else {
                tempWorkbook = EDCGridView.BuildWorkbookFromEDC(events); // may have truncated columns for large EDC 
            }
            workbookView1.GetLock();
            try {
                // A null builder result leaves the current workbook in place. Otherwise the old
                // workbook is closed before the new one becomes active and is handed to the chart
                // services.
                if (tempWorkbook != null && events != null) {
                    workbookView1.ActiveWorkbook.Close();
                    workbookView1.ActiveWorkbook = tempWorkbook;
                    sgServices.InitializeWorkbook(tempWorkbook);
                }
            }
            finally {
                // Released in finally, so a failure during the swap does not leave the view
                // locked.
                workbookView1.ReleaseLock();
            }

            UpdateNotePanel();
        }

        private void UpdateNotePanel() {
            notePanel.Visible = true;
            notePanel.ShowCloseButton = false;
            // Covers both the case where no scan has run and an empty scan result.
            if (events == null || events.Count <= 0) {
                notePanel.Text = "Run a scan to generate signals.";
                return;
            }

            string listLabel = (Purpose == JalveVel.Edge.SignalPurpose.EntrySignals)
                ? "Entries" : "Exits";
            // Context values not listed here, Unknown included, use the default wording.
            switch (ScanResultContext) {
                case JalveVel.Business.ScanResultContext.EntriesOnly:
                    notePanel.Text = "Your script generated both entry and exit signals. Use the Trade Simulation tab to run a backtest.";
                    break;
                case JalveVel.Business.ScanResultContext.BothListsScripted:
                    string which = (Purpose == JalveVel.Edge.SignalPurpose.EntrySignals) ? "entry" : "exit";
                    notePanel.Text = "Your script generated " + which + " signals. Use the Trade Simulation tab to run a backtest.";
                    break;
                case JalveVel.Business.ScanResultContext.ListedOnList:
                    notePanel.Text = "Your script generated signals which appear in this " + listLabel + " tab.";
                    break;
                default:
                    notePanel.Text = "This workbook contains " + listLabel.ToLower() + " events. Use the Trade Simulation tab to run a backtest.";
                    break;
            }

            if (!DisplayAsList) {
                // Grid mode is capped at 16384 dates; for example, 20000 dates appends "most
                // recent 16,384 of 20,000 dates".
                if (events.Count > 16384) {
                    notePanel.Text += String.Format(
                        " Note: this grid shows only the most recent {0:N0} of {1:N0} dates (Excel's column limit); the full date range is retained " +
                        "and used when you run the Trade Simulation.",
                        16384, events.Count);
                }
            }
            else {
                // Compute the total events the full EDC carries (not just the rows the workbook
                // could fit), so the note describes whether the event set was trimmed.
                long totalEvents = 0;
                // Sums the event count of each date; for example, three dates holding 2, 5 and 1
                // events give 8.
                for (int e = 0; e < events.Count; e++) {
                    totalEvents += events[e].Count;
                }
                int eventRowCapacity = 1048575;
                // Only totals above 1048575 add the row-limit note.
                if (totalEvents > eventRowCapacity) {
                    notePanel.Text += String.Format(
                        " Note: this list shows only the most recent {0:N0} of {1:N0} events (Excel's row limit); the full set is retained " +
                        "and used when you run the Trade Simulation.",
                        eventRowCapacity, totalEvents);
                }
            }
        }

        protected override void OnLoad(EventArgs e) {
        }

        internal override int ViewId {
            get {
                // ViewId differs by Purpose, so entry and exit instances of this view report
                // different ids.
                if (Purpose == JalveVel.Edge.SignalPurpose.EntrySignals) {
                    return 1;
                }
                else {
                    return 21;
                }
            }
        }


        private void workbookView1_MouseMove(object sender, MouseEventArgs e) {
            workbookView1.GetLock();
            try {
                // LocationToRange gives null outside the cells, and then nothing changes.
                IRange currentCell = workbookView1.LocationToRange(e.Location);
                if (currentCell != null) {
                    // Comparing addresses means the format work runs only when the pointer moves
                    // to a different cell.
                    if (curMouseOverRange == null || string.Compare(curMouseOverRange.Address, currentCell.Address) != 0) {
                        string s = currentCell.Text;
                        // Highlight every cell with the same text as the hovered cell by a conditional
                        // format. A conditional format's text is capped at 255 characters.
                        if (!string.IsNullOrEmpty(s)) {
                            // Only non-empty cells become the tracked cell; hovering an empty cell
                            // keeps the previous highlight.
                            curMouseOverRange = currentCell;
                            // Text longer than the cap still becomes the tracked cell, but the
                            // existing highlight is left untouched.
                            if (s.Length <= MaxConditionalFormatTextLength) {
                                try {
                                    // Every condition on the sheet is deleted first, so only one
                                    // highlight exists at a time.
                                    currentCell.Worksheet.Cells.FormatConditions.Delete();
                                    IFormatCondition fc = currentCell.Worksheet.Cells.FormatConditions.Add(
                                        FormatConditionType.CellValue,
                                        FormatConditionOperator.Equal, s, string.Empty);
                                    fc.Interior.Color = Colors.LightGray;
                                    fc.Font.Color = Colors.MidnightBlue;
                                }
                                catch (Exception ex) {
                                    // Failures are caught so mouse movement never raises an
                                    // exception; only the first failure is logged.
                                    if (!EntriesExitsWorkbookView.loggedHighlightFailure) {
                                        EntriesExitsWorkbookView.loggedHighlightFailure = true;
                                        Serilog.Log.Warning(ex, "Entries/Exits grid: could not apply the mouse-over highlight for cell text of {Length} characters", s.Length);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally {
                workbookView1.ReleaseLock();
            }
        }

        public bool AutoHighlight {
            get {
                return this.autoHilight;
            }
            set {
                this.autoHilight = value;
                // Turning highlighting off also clears the remembered highlight symbol.
                if (!value) {
                    this.autoHighlightSymbol = string.Empty;
                }
            }
        }

        public bool ShowValues {
            get {
                return this.showValues;
            }
            set {
                this.showValues = value;
            }
        }
    }
}
