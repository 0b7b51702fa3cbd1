/*
 * Adds file-chooser buttons to a workbook view and resolves the hyperlink behind the active cell
 * on the Summary sheet. A ChooseFilesBehavior is built only outside report mode. Creating shapes
 * and handling shape clicks are both passed to it while the workbook view lock is held, so in
 * report mode the chooser is null and nothing is drawn or handled. Link lookup prefers a hyperlink
 * on the active cell itself and falls back to the first hyperlink anywhere in its row. Symbol
 * lookup from a range always yields an empty list.
 */
using JalveVel.Business;
using JalveVel.Core;
using JalveVel.Reports;
using SpreadsheetGear;
using SpreadsheetGear.Charting;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace JalveVel.Controls
{
    class MCBatchBehavior : WorkbookBehavior
    {
        /// <summary>
        /// Stays null in report mode; every use below checks for null first.
        /// </summary>
        private ChooseFilesBehavior chooseFilesBehavior;

        protected override void initialize()
        {
            if (!this.IsReportMode) // show buttons unless in report mode
            {
                chooseFilesBehavior = new ChooseFilesBehavior(workbookView);
                createShapes();
            }
        }

        private void createShapes()
        {
            // Shape changes run between GetLock and ReleaseLock, and the finally releases the lock
            // even if creation throws.
            this.workbookView.GetLock();
            try
            {
                if (chooseFilesBehavior != null)
                    chooseFilesBehavior.CreateShapes();
            }
            finally
            {
                this.workbookView.ReleaseLock();
            }
        }

        public override void HandleShapeAction(ShapeActionEventArgs e)
        {
            // The base handler runs first, then the chooser gets the same event under the lock.
            base.HandleShapeAction(e);

            workbookView.GetLock();
            try
            {
                if (chooseFilesBehavior != null)
                    chooseFilesBehavior.HandleShapeAction(e);
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }

        /// <summary>
        /// Returns an empty LinkedDocumentInfo, with Link unset, unless three things hold: the
        /// active sheet is named Summary in any letter case, the active cell lies inside the data
        /// fill range, and the cell shows non-empty text.
        /// </summary>
        public override LinkedDocumentInfo GetLinkInfoForActiveCell()
        {
            var l = new LinkedDocumentInfo();

            this.workbookView.GetLock();
            try
            {
                IWorksheet wksht = this.workbookView.ActiveWorksheet;
                if (string.Compare(wksht.Name, "Summary", true) != 0) // not Summary tab
                    return l;

                var fillRange = ExcelReportsHelper.GetDataFillRange(wksht);
                var activeCell = this.workbookView.ActiveCell;
                if (fillRange == null || activeCell == null || activeCell.Intersect(fillRange) == null || string.IsNullOrEmpty(activeCell.Text)) // not in data range
                    return l;

                // A hyperlink on the cell itself wins over others in the row; with links in B5 and
                // F5 and F5 active, F5's address is returned even though B5 comes first in the
                // row.
                var hyperlinks = activeCell.Hyperlinks;
                if (hyperlinks != null && hyperlinks.Count > 0)
                {
                    l.Link = hyperlinks[0].Address;
                    return l;
                }

                // Fallback: the first hyperlink anywhere in the active cell's row.
                hyperlinks = activeCell.EntireRow.Hyperlinks;
                if (hyperlinks.Count > 0)
                {
                    l.Link = hyperlinks[0].Address;
                }

            }
            finally
            {
                this.workbookView.ReleaseLock();
            }

            return l;
        }

        /// <summary>
        /// The arguments are ignored and no symbol is ever reported from a range here.
        /// </summary>
        public override List<SymbolClickedEventArgs> GetSymbolClickedArgsListFromRange(IRange range, List<ChartLayoutSettingsRangeLookup> chartLayoutLookups)
        {
            return new List<SymbolClickedEventArgs>();
        }


    }
}
