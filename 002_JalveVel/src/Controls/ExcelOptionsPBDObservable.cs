/*
 * Singleton that turns symbol selections made in an Excel report into an options
 * performance-between-dates report. On each qualifying selection it fills a template workbook with
 * the symbol and date range and runs the report task off the UI thread. It then keeps the
 * resulting "Report" worksheet and notifies its own observers. It subscribes to
 * SymbolChangedObservable once, when the single instance is built.
 */
using JalveVel.Core;
using JalveVel.Reports;
using JalveVel.Business;
using System;
using System.Threading.Tasks;

namespace JalveVel.Controls
{
    public sealed class ExcelOptionsPBDObservable : Observable<ExcelOptionsPBDObservable>, IObserver<SymbolChangedObservable>
    {
        private static readonly ExcelOptionsPBDObservable instance = new ExcelOptionsPBDObservable();
        private SpreadsheetGear.IWorksheet pbdApiResultSheet = null;

        /// <summary>
        /// An explicit static constructor keeps the type from being marked beforefieldinit, so the
        /// instance field is initialized when the type is first used.
        /// </summary>
        static ExcelOptionsPBDObservable()
        {

        }

        private ExcelOptionsPBDObservable()
        {
            SymbolChangedObservable.Instance.Subscribe(this);
        }

        public static ExcelOptionsPBDObservable Instance
        {
            get
            {
                return instance;
            }
        }

        public void OnCompleted()
        {
        }

        public void OnError(Exception error)
        {
        }

        /// <summary>
        /// This is async void, so an exception from the task has no caller and is logged here. Observers
        /// are notified only after the sheet has been loaded.
        /// </summary>
        public async void OnNext(SymbolChangedObservable value)
        {
            var symbols = value.GetNewSymbol().SymbolSelection;

            // Only the first selected symbol is used. Nothing runs when no observer is subscribed
            // or the selection did not come from an Excel workbook.
            if (symbols.Count > 0)
            {
                var symbolClickedArgs = symbols[0];
                if (HasObservers && symbolClickedArgs.Purpose == SymbolClickedEventArgs.SymbolClickedPurpose.SymbolSelectedFromExcelWorkbook)
                {
                    try
                    {
                        await SetActiveSymbol(symbolClickedArgs);
                        Notify(this);
                    }
                    catch (Exception ex)
                    {
                        Serilog.Log.Warning(ex, "Options performance between dates failed for {Symbol}", symbolClickedArgs.Symbol);
                    }
                }
            }
        }

        /// <summary>
        /// Both EntryDate and ExitDate must have values; reading Value on an empty one throws
        /// InvalidOperationException, which OnNext logs.
        /// </summary>
        public async Task SetActiveSymbol(SymbolClickedEventArgs symbolClickedArgs)
        {
            string symbol = symbolClickedArgs.Symbol;
            DateTime from = symbolClickedArgs.EntryDate.Value;
            DateTime to = symbolClickedArgs.ExitDate.Value;

            pbdApiResultSheet = await runTaskOptionsPerformaceBetweenDates(symbol, from, to);
            
        }

        /// <summary>
        /// Each date is split into year, month and day cells of the template before the task
        /// starts. The task runs on the thread pool, and the awaited result is the "Report" sheet
        /// of the workbook at the task's ReportFilename.
        /// </summary>
        private async Task<SpreadsheetGear.IWorksheet> runTaskOptionsPerformaceBetweenDates(string symbol, DateTime from, DateTime to)
        {


            SpreadsheetGear.IWorkbook wbTemplate = SpreadsheetGear.Factory.GetWorkbook(PathResolver.SystemTemplateOptionsPBD);
            wbTemplate.Names["ER_SETTING_SYMBOL"].RefersToRange.Value = symbol;            
            wbTemplate.Names["ER_SETTING_FROMYEAR"].RefersToRange.Value = from.Year;
            wbTemplate.Names["ER_SETTING_FROMMONTH"].RefersToRange.Value = from.Month;
            wbTemplate.Names["ER_SETTING_FROMDAY"].RefersToRange.Value = from.Day;
            wbTemplate.Names["ER_SETTING_TOYEAR"].RefersToRange.Value = to.Year;
            wbTemplate.Names["ER_SETTING_TOMONTH"].RefersToRange.Value = to.Month;
            wbTemplate.Names["ER_SETTING_TODAY"].RefersToRange.Value = to.Day;
            ExcelOptionsPBDTask task = new ExcelOptionsPBDTask(wbTemplate);
            await Task.Run(() =>
            {
                task.TaskStart(TaskProgress.Instance.Progress);
            });
            return SpreadsheetGear.Factory.GetWorkbook(task.ReportFilename).Worksheets["Report"];
        }
        /// <summary>
        /// Null until the first successful load; each later selection replaces it.
        /// </summary>
        public SpreadsheetGear.IWorksheet ApiResultSheet
        {
            get
            {
                return pbdApiResultSheet;
            }
        }
    }
}
