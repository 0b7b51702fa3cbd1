/*
 * Merges the bars of a worksheet into N-date windows that each start on a Friday, runs a bottom
 * ranking scan over those windows, and saves two workbooks. The window length, heat and chill
 * periods, weight and source workbook all come from named ranges in the template. The collection
 * built from the source's first sheet is walked backwards, and every Friday date gets a new
 * EventDate merged from the N dates starting at it. A TaskGroupScan over the merged collection
 * produces the ranked events. The merged collection is saved as "GIRCombined", and the ranked
 * output is saved as "GIRCombinedSorted", whose path is returned.
 */
using System;
using System.Collections.Generic;
using JalveVel.Business;
using JalveVel.Edge;
using JalveVel.Edge.Selectors;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;

namespace JalveVel.Reports
{
    class ExcelGIRRankerTask : ExcelTask
    {
        public HashSet<string> inclusionSymbols { get; set; }

        internal ExcelGIRRankerTask(SpreadsheetGear.IWorkbook templateWorkbook) : base(templateWorkbook)
        {
        }

        override protected string DisplayName
        {
            get { return "GIR Ranker Task"; }
        }

        public override Version MinRequiredTemplateLicense
        {
            get { return new Version(2015, 6); }
        }

        protected override bool DoExcelTask()
        {
            ReportFilename = createExcelWorkbook(templateWorkbook);
            return false;
        }

        private string createExcelWorkbook(SpreadsheetGear.IWorkbook templateWorkbook)
        {
            ReportProgress(0, "Creating Spreadsheet", 0.0);

            INames names = templateWorkbook.Names;
            IRange filenameRange = names["ER_SETTING_FILENAME"].RefersToRange;
            IRange nRange = names["ER_SETTING_N"].RefersToRange;
            IRange heatPeriodRange = names["ER_SETTING_HEATPERIOD"].RefersToRange;
            IRange chillPeriodRange = names["ER_SETTING_CHILLPERIOD"].RefersToRange;
            IRange weightRange = names["ER_SETTING_WEIGHT"].RefersToRange;

            // The settings are parsed from cell text, so a blank or non-numeric cell makes Convert
            // throw.
            int n = Convert.ToInt32(nRange.Text);
            int heatPeriod = Convert.ToInt32(heatPeriodRange.Text);
            int chillPeriod = Convert.ToInt32(chillPeriodRange.Text);
            double weight = Convert.ToDouble(weightRange.Text);

            // Open the indicated spreadsheet and build EDC from the bars
            IWorkbook workbook = Factory.GetWorkbook(filenameRange.Text);
            IWorksheet targetSheet = workbook.Worksheets[0];

            EventDateCollection edc, symbolEdc;
            EDCView.BuildEDCFromWorksheet(targetSheet, out edc, out symbolEdc, null);

            // Iterate backwards through the edc
            // Frequency of n bars
            // Calculate the combined GIR value for the N-bars
            // Add them to final collection

            EventDateCollection outputEDC = new EventDateCollection();

            // Starting at Count - n keeps each window n1 to n1+n-1 inside the collection. For
            // example, with 20 dates and n = 5 the first window covers indexes 15 to 19.
            for (int n1 = edc.Count - n; n1 >= 0; n1--)
            {
                EventDate newED = new EventDate(edc[n1].Date);
                // Only windows whose first date falls on a Friday are kept.
                if (newED.Date.DayOfWeek != DayOfWeek.Friday)
                {
                    continue;
                }
                
                // Each window's events are merged from its last date back to its first.
                for (int n2 = n1 + n - 1; n2 >= n1; n2--)
                {
                    newED.MergeEvents(edc[n2]);
                }

                outputEDC.Add(newED);
            }

            outputEDC.SortByDate(SortDirection.Ascending);

            // If there is no Friday window, nothing is scanned and no report path is returned.
            if (outputEDC.Count == 0)
            {
                return null;
            }

            // At this point, we want to calculate the combined GIR value of the
            // most recent N bars
            SimulationDateCollection sdc = new SimulationDateCollection(outputEDC[outputEDC.Count - 1].Date, outputEDC[0].Date);

            // The scan ranks with a fixed N of 10 from the bottom. ER_SETTING_N sets only the
            // merge window above.
            EventSelector selector = new RankByGainLossCombo
                                     {
                                         N = 10, 
                                         TopOrBottom = RankPosition.Bottom, 
                                         Weight = weight,
                                         HeatPeriod = heatPeriod, 
                                         ChillPeriod = chillPeriod
                                     };

            TaskGroupScan tgs = new TaskGroupScan(selector, sdc, outputEDC, SymbolList.GetPriceDataProvider().DataManager);
            tgs.TaskStart(progress);

            EventDateCollection edc2 = tgs.OutputEvents;

            edc2.SortByDate(SortDirection.Ascending);
            IWorkbook wb = EDCGridView.BuildWorkbookFromEDC(edc2);

            // The merged collection is saved as a second workbook; its path is not kept.
            ExcelReportsHelper.SaveExcelReport(EDCGridView.BuildWorkbookFromEDC(outputEDC), "GIRCombined");

            return ExcelReportsHelper.SaveExcelReport(wb, "GIRCombinedSorted");
        }
    }
}
