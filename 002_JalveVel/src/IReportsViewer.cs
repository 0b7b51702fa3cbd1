using System;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraTab;
using JalveVel.Controls;
using SpreadsheetGear;

namespace JalveVel
{
    /// <summary>
    /// The Reports Viewer: report workbooks in tabs beside a docked chart, and the favourites
    /// workbook.
    /// </summary>
    internal interface IReportsViewer
    {
        DocumentManager DocumentManager { get; }

        DockPanel DockPanel { get; }

        TabHeaderLocation TabHeaderLocation { get; set; }

        /// <summary>
        /// The docked chart.
        /// </summary>
        IMultipleChart Chart { get; }

        void Show();

        IWorkbookViewer GetActiveWorkbookViewer();

        /// <summary>
        /// Shows the workbook of the file, in its tab when it is open already.
        /// </summary>
        IWorkbookViewer OpenWorkbook(string filename);

        IWorkbookViewer AddDocument(IWorkbookViewer workbookViewer);

        IWorkbookViewer AddDocument(string filename);

        IWorkbookViewer AddDocument(IWorkbook workbook);

        void CloseDocument(IWorkbookViewer workbookViewer);

        void ResetDockLayouts();

        void ToggleChartVisibility();

        void ViewChart(bool show);

        /// <summary>
        /// Adds a row for the symbol to the favourites workbook.
        /// </summary>
        void AddToFavorites(string symbol, DateTime? date, string description, double? close, string comment, string linkedDocument, string sourceName, BarSeriesChart contextChart);
    }
}
