/*
 * Gives a batch workbook view a file chooser and a folder chooser, and maps Summary cells to
 * hyperlinks. Outside report mode both choosers are created and draw their shapes under the
 * workbook view lock. Clicks are passed to the file chooser first, then to the folder chooser.
 * Link lookup accepts only a non-empty cell inside the Summary sheet's data fill range and prefers
 * the cell's own hyperlink over the first one in its row. Symbol lookup from a range returns an
 * empty list.
 */
using System.Collections.Generic;
using System.Linq;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using JalveVel.Business;
using JalveVel.Core;
using JalveVel.Reports;

namespace JalveVel.Controls
{
    class TSBatchBehavior : WorkbookBehavior
    {
        private ChooseFileBehavior chooseFileBehavior;
        private ChooseFolderBehavior chooseFolderBehavior;

        protected override void initialize()
        {
            // Base initialization runs before the choosers are created.
            base.initialize();

            if (!this.IsReportMode) // show buttons unless in report mode
            {
                chooseFileBehavior = new ChooseFileBehavior(workbookView);
                chooseFolderBehavior = new ChooseFolderBehavior(workbookView);
                createShapes();
            }

        }

        private void createShapes()
        {
            this.workbookView.GetLock();
            try
            {
                // These calls have no null guard and so depend on initialize having created both
                // choosers just before.
                chooseFileBehavior.CreateShapes();
                chooseFolderBehavior.CreateShapes();

            }
            finally
            {
                this.workbookView.ReleaseLock();
            }
        }

        public override void HandleShapeAction(ShapeActionEventArgs e)
        {
            base.HandleShapeAction(e);

            workbookView.GetLock();
            try
            {
                chooseFileBehavior.HandleShapeAction(e);
                chooseFolderBehavior.HandleShapeAction(e);
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }

        /// <summary>
        /// Returns an empty LinkedDocumentInfo unless the active sheet is named Summary in any
        /// letter case and the active cell holds text inside the data fill range.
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

                // A hyperlink on the cell itself takes priority; only when it has none does the
                // first hyperlink anywhere in the row apply.
                var hyperlinks = activeCell.Hyperlinks;
                if (hyperlinks!=null && hyperlinks.Count > 0)
                {
                    l.Link = hyperlinks[0].Address;
                    return l;
                }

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

        public override List<SymbolClickedEventArgs> GetSymbolClickedArgsListFromRange(IRange range, List<ChartLayoutSettingsRangeLookup> chartLayoutLookups)
        {
            // Disabled this for the TS Report and have the MF report on this tab so disabling this may not be safe..
            return new List<SymbolClickedEventArgs>();
        }
    }
}
