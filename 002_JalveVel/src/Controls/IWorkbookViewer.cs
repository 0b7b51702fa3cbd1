using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

namespace JalveVel.Controls
{
    /// <summary>
    /// A view of one report workbook (a tab of the Reports Viewer or a window of its own), as the
    /// behaviours, the Reports Viewer and the trade simulation page reach it.
    /// </summary>
    internal interface IWorkbookViewer
    {
        IWorkbook Workbook { get; }

        WorkbookView WorkbookView { get; }

        /// <summary>
        /// The chart services of the view: symbol clicks, chart popups, the reports viewer.
        /// </summary>
        SGChartServices SGChartServices { get; }

        bool AllowEditing { get; set; }

        bool IsDisposed { get; }

        /// <summary>
        /// The text of the view's tab or window.
        /// </summary>
        void SetCaption(string caption);

        /// <summary>
        /// The title shown over the workbook.
        /// </summary>
        void SetTitle(string title);
    }
}
