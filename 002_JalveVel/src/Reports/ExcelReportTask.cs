using System;
using System.IO;
using System.Linq;

using JalveVel.Controls;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Utils;

using Newtonsoft.Json;

using Serilog;

using SpreadsheetGear;
using SpreadsheetGear.CustomFunctions;
using SpreadsheetGear.Formatting;


using HtmlAgilityPack;


namespace JalveVel.Reports
{
    /// <summary>
    /// General template report. It registers the ER custom functions, chooses the price provider,
    /// and passes the workbook to ProcessWorkbook.
    /// </summary>
    internal class ExcelReportTask : ExcelTask
    {
        internal ExcelReportTask(IWorkbook templateWorkbook) : base(templateWorkbook)
        {
            
        }

        protected override string DisplayName
        {
            get { return "Excel Report";  }
        }

        protected override bool DoExcelTask()
        {
            ReportFilename = createExcelWorkbook(templateWorkbook); 
            return false;
        }


        private string createExcelWorkbook(IWorkbook templateWorkbook)
        {
            
            ReportProgress(0, "Creating Spreadsheet", 0);


            // The custom functions must be registered on the workbook set before processing, so
            // that template formulas using them can be calculated.
            templateWorkbook.WorkbookSet.Add(CustomFunctionER.singleton);

            //check for a Default provider.
            Providers dataProviders = Providers.Instance;
            // A default provider is required even when the template names an override, because
            // this check runs first.
            PriceDataProvider dataProvider = dataProviders.GetDefaultProvider();
            if (dataProvider == null)
            {
                //This is fatal as I wont know what provider to use.
                throw new ArgumentNullException("Default Provider", "A data provider needs to be set as the Default provider");
            }

            int maxLookback = 504; //2 years
            IName nameMaxLookback = templateWorkbook.Names["ER_SETTING_MAXLOOKBACK"];
            if (nameMaxLookback != null)
            {
                IRange rangeSelected = nameMaxLookback.RefersToRange;
                if (rangeSelected != null)
                {
                    // The value is taken as an absolute number, so a negative entry such as -252
                    // is read as 252 bars.
                    maxLookback = Math.Abs(Convert.ToInt32(rangeSelected.Value));
                }
            }

            //check for ER_SETTING_DATAPROVIDERNAME
            IName nameDataProviderOverride = templateWorkbook.Names["ER_SETTING_DATAPROVIDERNAME"];
            if (nameDataProviderOverride != null)
            {
                IRange rangeSelected = nameDataProviderOverride.RefersToRange;
                if (rangeSelected != null)
                {
                    string dataProviderGlobalName = rangeSelected.Text?.Trim();
                    //validate the provider.
                    PriceDataProvider dataProviderOverride = Providers.GetDataProviderByGlobalName(dataProviderGlobalName); 
                    if (dataProviderOverride == null)
                    {
                        // The workbook name is added straight after "recognized" with no separator
                        // in between.
                        string message = $"The template specified a Data Provider '{dataProviderGlobalName}' which is not recognized{templateWorkbook.Name}.";
                        Serilog.Log.Error(message);
                        throw new System.InvalidOperationException(message);
                    }
                    //else all is well to go!
                    dataProvider = dataProviderOverride;
                }
            }


            //cache off all the Symbol information.
            ExcelReportsHelper.GetSymbolInfos(templateWorkbook.Names);

            //this retrieves the data from the data provider ONLY for days the caller has requested via the input report Date.  It is smart enough to go get data as needed if there is a calendar change using symbolInfo, or request a long period of time on a chart.
            // A manager of its own: the window set below holds for this report only.
            DataManagerBase dataMgr = new DataManagerBase(dataProvider);

          

            dataMgr.IsDataProviderCachingEnabled = true;
            dataMgr.IsBarSeriesCachingEnabled = true;
            // The lookback is capped by a bar count instead of a start time. The end time comes
            // from the input report date.
            dataMgr.Limit = maxLookback;
            dataMgr.EndTime = InputReportDate;

            //OK do the work!
            ExcelReportsHelper.ProcessWorkbook(templateWorkbook, dataMgr);
            // With more than one sheet, the second sheet is selected before saving, so it is the
            // one shown when the file opens.
            if (templateWorkbook.Worksheets.Count > 1)
            {
                templateWorkbook.Worksheets[1].Select();
            }
            return ExcelReportsHelper.SaveExcelReport(templateWorkbook, Path.GetFileNameWithoutExtension(templateWorkbook.FullName));
        }
    }
}
