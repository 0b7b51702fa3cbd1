/*
 * Report behavior that subscribes to ExcelOptionsPBDObservable. Whenever a new options performance
 * result sheet is ready, it copies that sheet into the active workbook right after the "Template
 * Info" sheet. It also turns a click on the ER_SYMBOL, ER_DATE_FROM or ER_DATE_TO cells into a
 * symbol selection carrying the entry and exit dates the observable requires. The subscription is
 * made only in report mode and dropped on Dispose.
 */
namespace JalveVel.Controls
{
    using System.Collections.Generic;

    using SpreadsheetGear;

    using IRange = SpreadsheetGear.IRange;
    using SpreadsheetGear.Windows.Forms;
    using System;
    using JalveVel.Reports;

    
    using SpreadsheetGear.Charts;
    using SpreadsheetGear.Advanced.Cells;
    
    
    using SpreadsheetGear.Shapes;
    using JalveVel.Core;
    using JalveVel.Business;

    class ExcelOptionsPBDWorkbookBehavior : WorkbookBehavior, IObserver<ExcelOptionsPBDObservable>
    {
        private IDisposable unsubscribePBDObservable;

        protected override void initialize()
        {
            base.initialize();

            if (IsReportMode)
            {
                unsubscribePBDObservable = ExcelOptionsPBDObservable.Instance.Subscribe(this);
                
            }
        }

        /// <summary>
        /// Can be called more than once; after the first call the handle is null and later calls do
        /// nothing.
        /// </summary>
        public void UnsubscribePBDObservable()
        {
            if (unsubscribePBDObservable != null)
            {
                unsubscribePBDObservable.Dispose();
            }
            unsubscribePBDObservable = null;
        }

        public override void SetActiveSymbol(SymbolClickedEventArgs symbolClickedArgs)
        {
                base.SetActiveSymbol(symbolClickedArgs);
        }

        /// <summary>
        /// Returns one entry when all three named ranges exist on the clicked sheet and the click
        /// overlaps any of them, otherwise an empty list. The symbol is the ER_SYMBOL text and the
        /// dates come from ER_DATE_FROM and ER_DATE_TO, whichever of the three cells was clicked.
        /// </summary>
        public override List<SymbolClickedEventArgs> GetSymbolClickedArgsListFromRange(SpreadsheetGear.IRange range, List<ChartLayoutSettingsRangeLookup> chartLayoutLookups)
        {
            List<SymbolClickedEventArgs> symbolClickedArgsList = new List<SymbolClickedEventArgs>();
            workbookView.GetLock();
            try
            {
                SymbolClickedEventArgs symbolClickedArgs = new SymbolClickedEventArgs();

                SpreadsheetGear.IRange symbolRange = range.Worksheet.Names["ER_SYMBOL"]?.RefersToRange;
                SpreadsheetGear.IRange fromDateRange = range.Worksheet.Names["ER_DATE_FROM"]?.RefersToRange;
                SpreadsheetGear.IRange toDateRange = range.Worksheet.Names["ER_DATE_TO"]?.RefersToRange;



                if (symbolRange != null && fromDateRange != null && toDateRange != null && range.Intersect(symbolRange.Union(fromDateRange).Union(toDateRange)) != null)
                {
                    string columnName = symbolRange.Text;

                    symbolClickedArgs.Symbol = columnName;

                    symbolClickedArgsList.Add(symbolClickedArgs);
                    symbolClickedArgs.EntryDate = ExcelReportsHelper.GetCellDate( fromDateRange); 
                    symbolClickedArgs.ExitDate =  ExcelReportsHelper.GetCellDate(toDateRange); 
                    
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }

            return symbolClickedArgsList;
        }

        

        /// <summary>
        /// Each notification adds another copy of the result sheet; ApiResultSheet is read while
        /// the view lock is held.
        /// </summary>
        public void OnNext(ExcelOptionsPBDObservable value)
        {
            workbookView.GetLock();
            try
            {
               SpreadsheetGear.IWorksheet pbdApiResult = value.ApiResultSheet;
                SpreadsheetGear.IWorksheet worksheet = workbookView.ActiveWorkbook.Worksheets["Template Info"];

                
                pbdApiResult.CopyAfter(worksheet);
                pbdApiResult.Select();
            }
            finally
            {
                workbookView.ReleaseLock();
            }

        }

        public void OnError(Exception error)
        {
        }

        public void OnCompleted()
        {
        }

        /// <summary>
        /// The base is disposed first, then the observable subscription is dropped.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            UnsubscribePBDObservable();
        }
    }
}
