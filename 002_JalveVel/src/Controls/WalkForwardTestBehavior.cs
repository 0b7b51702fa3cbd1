using JalveVel.Core;
using JalveVel.Reports;
using SpreadsheetGear;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using System;

namespace JalveVel.Controls
{
    /// <summary>
    /// Walk-forward test behaviour with file, folder and tag-layout chooser buttons.
    /// </summary>
    class WalkForwardTestBehavior : WorkbookBehavior
    {
        private ChooseFileBehavior chooseFileBehavior;
        private ChooseFolderBehavior chooseFolderBehavior;
        private ChooseTagLayoutFileBehavior chooseTagLayoutFileBehavior;

        protected override void initialize()
        {
            base.initialize();

            // Outside report mode all three choosers are created; in report mode they stay null,
            // and the shape action handler skips them.
            if (!this.IsReportMode) // show buttons unless in report mode
            {
                chooseFileBehavior = new ChooseFileBehavior(workbookView);
                chooseFolderBehavior = new ChooseFolderBehavior(workbookView);
                chooseTagLayoutFileBehavior = new ChooseTagLayoutFileBehavior(workbookView);
                createShapes();
            }

        }

        private void createShapes()
        {
            this.workbookView.GetLock();
            try
            {
                chooseFileBehavior.CreateShapes();
                chooseFolderBehavior.CreateShapes();
                chooseTagLayoutFileBehavior.CreateShapes();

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
                // Each chooser sees every action and reacts only to its own shapes.
                chooseFileBehavior?.HandleShapeAction(e);
                chooseFolderBehavior?.HandleShapeAction(e);
                chooseTagLayoutFileBehavior?.HandleShapeAction(e);
            }
            finally
            {
                workbookView.ReleaseLock();
            }
        }

        /// <summary>
        /// GetLinkForActiveCell is overridden here because this workbook may have multiple symbols in consecutive 
        /// rows -- i.e. the WFAA Test may have blocks of single symbol realizations.
        /// </summary>
        /// <returns></returns>
        public override LinkedDocumentInfo GetLinkInfoForActiveCell()
        {
            var linkInfo = new LinkedDocumentInfo();

            workbookView.GetLock();
            try
            {
                IWorksheet activeSheet = workbookView.ActiveWorksheet;

                // If this isn't a summary sheet (MultiFactorSummary, TradeSimulationSummary) then just return
                if (!activeSheet.Name.EndsWith("Summary", StringComparison.OrdinalIgnoreCase)) // not a summary tab
                    return linkInfo;

                // Ensure that they don't have a non-data row selected, if so, just return
                var dataFillRange = ExcelReportsHelper.GetDataFillRange(activeSheet);
                var activeCell = workbookView.ActiveCell;
                // The rule is the same as in the other Summary behaviours: the cell must lie in
                // the data fill range and have text.
                if (dataFillRange == null || activeCell == null || activeCell.Intersect(dataFillRange) == null || string.IsNullOrEmpty(activeCell.Text)) // not in data range
                {
                    return linkInfo;
                }

                // Get the link for the entire row
                var hyperlinks = activeCell.EntireRow.Hyperlinks;
                // Only row-level hyperlinks are read here, and the first one in the row is used.
                if (hyperlinks.Count > 0)
                {
                    var language = hyperlinks[0];
                    linkInfo.Link = language.Address;
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }

            return linkInfo;
        }
    }
}
