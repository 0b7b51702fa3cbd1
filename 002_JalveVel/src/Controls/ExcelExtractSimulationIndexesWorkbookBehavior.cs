using System.Collections.Generic;
using System.Linq;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using JalveVel.Edge;
using System.Windows.Forms;
using JalveVel.Edge.DataProviders;

namespace JalveVel.Controls
{
    /// <summary>
    /// Reads the symbols from the "Values" sheet of this workbook through an Excel lookup provider,
    /// then opens the symbol list editor on a new user list of them.
    /// </summary>
    class ExcelExtractSimulationIndexesWorkbookBehavior : WorkbookBehavior
    {
        protected override void createSymbolList()
        {
            this.workbookView.GetLock();
            try
            {
                SpreadsheetGear.IWorksheet worksheet = this.workbookView.ActiveWorkbook.Worksheets["Values"];

                // The returned file name is not used, and the helper always returns null.
                string filename = buildSnapshotFromIndexWorksheet(worksheet);
            }
            finally
            {
                this.workbookView.ReleaseLock();
            }
        }

        private string buildSnapshotFromIndexWorksheet(IWorksheet worksheet)
        {
            string workbookname = worksheet.Workbook.FullName;

            PriceDataProvider dataprovider = new ExcelSymbolLookupPriceDataProvider()
            {
                Name = "Excel Symbol Lookup Custom",
                Description = "Custom configuration for this list only",
                SheetName = "Values", // Always Values
                Filename = workbookname,
            };

            // The symbols read here fill the newly made list the editor opens on.
            IEnumerable<SymbolInfo> symbols = dataprovider.GetAllSymbols();

            SymbolList expectedlist = SymbolListManager.MakeNewJalveVelUserSymbolList();
            expectedlist.SetSymbols(symbols);

            SymbolListEditorForm dlg = new SymbolListEditorForm();
            dlg.SymbolList = expectedlist;
            dlg.ShowDialog();

            return null;
        }
    }
}
