using System;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using JalveVel.Controls;
using SpreadsheetGear;

namespace JalveVel
{
    /// <summary>
    /// The standalone Reports Viewer, shown when Settings.UseStanaloneReportsViewer is set in place
    /// of the main window's Reports Viewer tab: a window holding the Reports Viewer control, with
    /// the control's ribbon shown on the window.
    /// </summary>
    internal class ReportsViewerForm : XtraForm, IReportsViewer
    {
        private static readonly Lazy<ReportsViewerForm> singleton = new(() => new ReportsViewerForm());

        public static ReportsViewerForm Instance => singleton.Value;

        private readonly ReportsViewerUserControl viewer = ReportsViewerUserControl.Instance;

        public DocumentManager documentManager1;

        private ReportsViewerForm()
        {
            Text = "Reports Viewer";
            Size = new Size(1200, 800);
            documentManager1 = viewer.documentManager1;
            // The window takes the viewer only when the user has chosen the standalone Reports Viewer; a
            // look-up of it (a report in a window of its own) leaves the viewer on the Reports Viewer page.
            if (!Properties.Settings.Default.UseStanaloneReportsViewer)
            {
                return;
            }
            viewer.Dock = DockStyle.Fill;
            Controls.Add(viewer);
            viewer.ribbonControl1.Dock = DockStyle.Top;
            viewer.ribbonControl1.Visible = true;
            Controls.Add(viewer.ribbonControl1);
        }

        /// <summary>Closing hides the window, so the viewer and its documents stay for the next show.</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        public DocumentManager DocumentManager => viewer.DocumentManager;

        public DockPanel DockPanel => viewer.DockPanel;

        public TabHeaderLocation TabHeaderLocation
        {
            get => viewer.TabHeaderLocation;
            set => viewer.TabHeaderLocation = value;
        }

        public IMultipleChart Chart => viewer.Chart;

        public IWorkbookViewer GetActiveWorkbookViewer() => viewer.GetActiveWorkbookViewer();

        public IWorkbookViewer OpenWorkbook(string filename) => viewer.OpenWorkbook(filename);

        public IWorkbookViewer AddDocument(IWorkbookViewer workbookViewer) => viewer.AddDocument(workbookViewer);

        public IWorkbookViewer AddDocument(string filename) => viewer.AddDocument(filename);

        public IWorkbookViewer AddDocument(IWorkbook workbook) => viewer.AddDocument(workbook);

        public void CloseDocument(IWorkbookViewer workbookViewer) => viewer.CloseDocument(workbookViewer);

        public void ResetDockLayouts() => viewer.ResetDockLayouts();

        public void ToggleChartVisibility() => viewer.ToggleChartVisibility();

        public void ViewChart(bool show) => viewer.ViewChart(show);

        public void AddToFavorites(string symbol, DateTime? date, string description, double? close, string comment, string linkedDocument, string sourceName, BarSeriesChart contextChart)
            => viewer.AddToFavorites(symbol, date, description, close, comment, linkedDocument, sourceName, contextChart);
    }
}
