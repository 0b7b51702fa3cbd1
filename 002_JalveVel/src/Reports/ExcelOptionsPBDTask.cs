/*
 * Produces an options report for one symbol over a date range. The symbol and dates come from
 * named cells in the template, and the model data is fetched as JSON from the report server. A
 * separate system template workbook, wrapped by ExcelOptionsPBDWorkbookWrapper, is filled and
 * charted with that data. When the license does not allow premium data, DoExcelTask first
 * overwrites the settings cells with a fixed sample symbol and range, and the output gets
 * subscription message rows. The underlying's percentage gain over the range comes from a
 * chart-script formula. Finally the filled report sheet is copied into the template workbook,
 * which is saved as the report.
 */
using JalveVel.Core;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Licensing;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SpreadsheetGear;
using System;
using System.Linq;
using System.Net.Http;
namespace JalveVel.Reports
{
    class ExcelOptionsPBDTask : ExcelTask
    {
        // -------------------------------------------------------------------------------------


        internal ExcelOptionsPBDTask(IWorkbook templateWorkbook) 
            : base(templateWorkbook)
        {
        }

        public override Version MinRequiredTemplateLicense => new Version(2021, 8);


        // -------------------------------------------------------------------------------------

        protected override string DisplayName => "ExcelOptionsPBDTask";

        // -------------------------------------------------------------------------------------


        DateTime inputFromDate;
        /// <summary>
        /// These three fields are set in DoExcelTask before createExcelWorkbook reads them. The
        /// symbol is upper-cased, and it stays null if the cell text is null.
        /// </summary>
        DateTime inputToDate;

        string inputSymbol;

        protected override bool DoExcelTask()
        {
            if (!Licenser.AllowFetchPremiumData)
            {
                // Without premium data access, a fixed sample symbol and range are written into
                // the symbol cell and the year, month and day cells before the settings are read
                // back.
                string symbol = "AAPL";
                DateTime dtFrom = new DateTime(2021, 6, 7);
                DateTime dtTo = new DateTime(2021, 7, 14);

                templateWorkbook.Names["ER_SETTING_SYMBOL"].RefersToRange.Value = symbol;
                templateWorkbook.Names["ER_SETTING_FROMYEAR"].RefersToRange.Value = dtFrom.Year;
                templateWorkbook.Names["ER_SETTING_FROMMONTH"].RefersToRange.Value = dtFrom.Month;
                templateWorkbook.Names["ER_SETTING_FROMDAY"].RefersToRange.Value = dtFrom.Day;
                templateWorkbook.Names["ER_SETTING_TOYEAR"].RefersToRange.Value = dtTo.Year;
                templateWorkbook.Names["ER_SETTING_TOMONTH"].RefersToRange.Value = dtTo.Month;
                templateWorkbook.Names["ER_SETTING_TODAY"].RefersToRange.Value = dtTo.Day;
            }
            // The dates are read as Excel serial numbers from the FROMDATE and TODATE names, which
            // are different names from the year, month and day cells written above.
            inputFromDate = templateWorkbook.NumberToDateTime(Convert.ToDouble(templateWorkbook.Names["ER_SETTING_FROMDATE"].RefersToRange.Value));
            inputToDate = templateWorkbook.NumberToDateTime(Convert.ToDouble(templateWorkbook.Names["ER_SETTING_TODATE"].RefersToRange.Value));
            inputSymbol = (templateWorkbook.Names["ER_SETTING_SYMBOL"].RefersToRange.Text)?.ToUpper();

            ReportFilename = createExcelWorkbook(templateWorkbook);
            return false;
        }

        // -------------------------------------------------------------------------------------
        private string createExcelWorkbook(IWorkbook templateWorkbook)
        {
            ReportProgress(0, "Creating Spreadsheet", 0.0);

            string jsonModel = string.Empty;
            bool error = false;

            // The ApiKey header value is produced by E.EW from the current UTC time, formatted to
            // the minute.
            string apiKey = E.EW($"{DateTime.UtcNow:yyyy-MM-dd HH:mm}");
            try
            {
                using HttpClient httpClient = new HttpClient();
                httpClient.BaseAddress = new Uri(ReportServersAddress.BaseAddress);
                httpClient.DefaultRequestHeaders.Add("ApiKey", apiKey);
                string url = $"api/v1/pbd/{inputSymbol}/{inputFromDate:yyyy-MM-dd}/{inputToDate:yyyy-MM-dd}";
                // Blocks on the asynchronous request. Any failure, including a non-success status
                // that GetStringAsync raises as an exception, only sets error.
                jsonModel = httpClient.GetStringAsync(url).Result;
            }
            catch (Exception)
            {
                error = true;
            }

            // The output is built in a separate system template rather than in templateWorkbook.
            // Only its report sheet is copied across at the end.
            ExcelOptionsPBDWorkbookWrapper pbdWorkbookWrapper = new ExcelOptionsPBDWorkbookWrapper(Factory.GetWorkbook(PathResolver.SystemTemplateOptionsPBD));
            pbdWorkbookWrapper.SetSymbol(inputSymbol);
            pbdWorkbookWrapper.SetDateFrom(inputFromDate);
            pbdWorkbookWrapper.SetDateTo(inputToDate);

            // On success the header, model data and both chart series are applied in that order.
            // On failure only the error message is set and selected.
            if (!error)
            {
                pbdWorkbookWrapper.SetApiMesssage("API OK!");            
                pbdWorkbookWrapper.CreateHeader();
                pbdWorkbookWrapper.ApplyModelData(jsonModel);
                pbdWorkbookWrapper.CreateChartDeltaSeries();
                pbdWorkbookWrapper.CreateChartDTESeries();
            }
            else
            {
                pbdWorkbookWrapper.SetApiMesssage("API Error!");
                pbdWorkbookWrapper.SelectApiMesssage();
            }

            //add stock price gain
            try
            {
                // If the provider indexer returns null, no gain is set. Any exception in this
                // block is logged at debug level and the report carries on.
                IDataProvider priceData = Providers.Instance.GetDefaultProvider().DataManager[inputSymbol];
                if (priceData != null)
                {
                    // The formula text puts both dates in as year, month and day arguments and
                    // selects the [Pct] output. LASTVALUE takes its final value.
                    string priceFormula = $"TMPL_PERFBETWEEN_VALS({inputFromDate.Year},{inputFromDate.Month},{inputFromDate.Day},{inputToDate.Year},{inputToDate.Month},{inputToDate.Day})[Pct]";
                    double v = ChartScriptLibrary.GetFormulaByName(priceFormula).GetFormulaData(priceData, priceFormula).LASTVALUE;

                    pbdWorkbookWrapper.SetPctChg(v);
                }

                if (!Licenser.AllowFetchPremiumData)
                {
                    pbdWorkbookWrapper.InsertDataSubscriptionMessageRows();
                }

            }
            catch (Exception)
            {
                Serilog.Log.Debug($"OptionsPBD: Error calculating underlying %Gain");
            }

            //delete template sheets not required in the output
            IWorksheet templateInfoSheet = templateWorkbook.Worksheets["Template Info"];
            // Each sheet is deleted only if it is present. Template Info is kept because it is the
            // anchor for the copy below.
            templateWorkbook.Worksheets["Template"]?.Delete();
            templateWorkbook.Worksheets["Format"]?.Delete();

            //create the required report worksheet
            IWorksheet reportSheet = pbdWorkbookWrapper.GetReportSheet();
            // The report sheet from the system workbook is copied after Template Info and renamed
            // Report.
            ISheet newSheet = reportSheet.CopyAfter(templateInfoSheet);
            newSheet.Name = "Report";
            reportSheet.Select();


            return ExcelReportsHelper.SaveExcelReport(templateWorkbook);
        }


    }
}
