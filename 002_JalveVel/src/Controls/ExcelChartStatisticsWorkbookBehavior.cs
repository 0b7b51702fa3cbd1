/*
 * Builds a statistics sheet when a date range is picked on a chart. A fresh copy of the "Template"
 * sheet replaces the "Statistics" sheet. The copy receives the dates, the symbol and the bar
 * count, plus one row per bar holding the date, the price and the percent change. The workbook set
 * is then recalculated, and two histograms are filled. Each histogram gets observed counts and,
 * next to them, counts from 2000 draws of a normal distribution with the same mean and variance.
 * Bucket bounds are midpoints between the bin values listed in each histogram's second column.
 */
namespace JalveVel.Controls;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using DevExpress.XtraEditors;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Core;

using JalveVel.Reports;
using JalveVel.Controls;

class ExcelChartStatisticsWorkbookBehavior : WorkbookBehavior
{
    #region Init

    ///**************************START - INIT functions***************************************///

    /// <summary>
    /// Initializes the control.
    /// </summary>
    protected override void initialize()
    {
        // Adds nothing to the base initialization.
        base.initialize();
    }

    ///**************************END - INIT functions*****************************************///
    #endregion



    #region UI Handlers

    ///**************************START - UI Handler functions*********************************///

    public override void SetActiveSymbol(SymbolClickedEventArgs symbolClickedArgs)
    {
        base.SetActiveSymbol(symbolClickedArgs);
        // Only date-range clicks rebuild the sheet; every other purpose just goes through the base
        // handler.
        if (symbolClickedArgs.Purpose == SymbolClickedEventArgs.SymbolClickedPurpose.ChartEventDateRange)
        {
            //Create the Temp sheet here and fill out the date range names.
            DateTime startDate = symbolClickedArgs.EntryDate.Value;
            DateTime endDate = symbolClickedArgs.ExitDate.Value;

            //This is where we would copy the Template sheet to a temp sheet and fill out the the start and end dates.
            IWorkbook workbook = workbookView.ActiveWorkbook;
            IWorksheet tempStatisticsWorksheet = workbook.Worksheets["Statistics"];
            IWorksheet templateWorksheet = workbook.Worksheets["Template"];
            //Delete temp before copying it.
            tempStatisticsWorksheet.Delete();
            // The copy is placed just before "Template" and then renamed to "Statistics".
            tempStatisticsWorksheet = templateWorksheet.CopyBefore(templateWorksheet) as IWorksheet;
            tempStatisticsWorksheet.Name = "Statistics";

            // Set the start/end date.
            tempStatisticsWorksheet.Names["ER_DATE_FROM"].RefersToRange.Value = workbook.DateTimeToNumber(startDate);
            tempStatisticsWorksheet.Names["ER_DATE_TO"].RefersToRange.Value = workbook.DateTimeToNumber(endDate);
            //Set the symbol.
            tempStatisticsWorksheet.Names["ER_SYMBOL"].RefersToRange.Value = symbolClickedArgs.Symbol;
            //Set the number of bars.
            CommonDataProvider cdp = symbolClickedArgs.DataProvider as CommonDataProvider;
            // The dates are mapped to bar indexes, and the count is inclusive: bars 10 to 14 give
            // 5.
            int firstDataRow = FormulaBase.DateToBar(cdp, workbook.DateTimeToNumber(startDate));
            int lastDataRow = FormulaBase.DateToBar(cdp, workbook.DateTimeToNumber(endDate));
            tempStatisticsWorksheet.Names["ER_BAR_COUNT"].RefersToRange.Value = lastDataRow - firstDataRow + 1;

            //Fill out the data ranges manually.
            IRange dataRange = tempStatisticsWorksheet.Names["ER_DATE_START"].RefersToRange;
            // Prices go one column right of the dates, and percent changes two columns right.
            IRange dataRangeValue = dataRange[0, 1];
            IRange dataRangePctChange = dataRange[0, 2];

            String formulaPctChange = "TMPL_ChartStatistics(C, 1)[PCTCHG]";
            String formulaPrice = "TMPL_ChartStatistics(C, 1)[Val]";

            // One FormulaBase, looked up by the percent-change expression, evaluates both
            // expressions.
            FormulaBase formulaBase = ChartScriptLibrary.GetFormulaByName(formulaPctChange);
            FormulaData formulaDataPctChange = formulaBase.GetFormulaData(cdp, formulaPctChange);
            FormulaData formulaDataPrice = formulaBase.GetFormulaData(cdp, formulaPrice);

            List<double> pctChangeData = new List<double>();
            List<double> priceData = new List<double>();
            List<double> dateData = new List<double>();

            // The date, price and percent-change lists are filled in step, so index j in each
            // refers to the same bar.
            for (int i = firstDataRow; i <= lastDataRow; i++)
            {
                dateData.Add(cdp["Date"][i]);
                pctChangeData.Add(formulaDataPctChange[i]);
                priceData.Add(formulaDataPrice[i]);
            }

            for (int j = 0; j <= lastDataRow - firstDataRow; j++)
            {
                dataRange[j, 0].Value = dateData[j];
                dataRange[j, 0].Copy(dataRange[j, 0], PasteType.Values, PasteOperation.None, true, false);

                dataRangeValue[j, 0].Value = priceData[j];
                dataRangeValue[j, 0].Copy(dataRangeValue[j, 0], PasteType.Values, PasteOperation.None, true, false);


                dataRangePctChange[j, 0].Value = pctChangeData[j];
                dataRangePctChange[j, 0].Copy(dataRangePctChange[j, 0], PasteType.Values, PasteOperation.None, true, false);
            }


            // The block covers one row per bar across the three filled columns.
            IRange resultDataRange = dataRange[0, 0, lastDataRow - firstDataRow, 2];
            tempStatisticsWorksheet.Names.Add("ER_DATA", "=" + resultDataRange);

            // The recalculation runs after the data and ER_DATA are in place, so formulas on the
            // new sheet see the new values.
            templateWorksheet.WorkbookSet.Calculate();

            //Now populate the histogram...
            populateHistogram(tempStatisticsWorksheet, "ER_HISTOGRAM_PRICE", priceData);

            //Percent change.
            populateHistogram(tempStatisticsWorksheet, "ER_HISTOGRAM_PCTCHG", pctChangeData);
        }
    }

    private void populateHistogram(IWorksheet worksheet, String histogramRangeName, List<double> data)
    {
        // In this range, column 1 holds bin values, column 2 receives observed counts and column 3
        // receives normal-sample counts.
        IRange histogramRange = worksheet.Names[histogramRangeName].RefersToRange;
        BucketizerRange bucket = createBucketizer(worksheet, histogramRangeName);
        // Each value lands in exactly one bucket, because the buckets are contiguous, half-open
        // and unbounded at both ends.
        foreach (double d in data) bucket.AddToBucket(d);

        //Populate first column.
        int i = 0;
        foreach (RangeBucket rBucket in bucket.Buckets)
        {
            // Row i receives the count of the i-th bucket as enumerated.
            histogramRange[i, 2].Value = rBucket.values.Count;
            i++;
        }

        // The squared standard deviation is passed in as the variance parameter. An empty range makes
        // Average throw.
        double mean = data.Average();
        double variance = Math.Pow(data.StandardDeviationEntirePopulation(), 2);
        Gaussian gaussian = new Gaussian(mean, variance);
        List<double> normalData = new List<double>();
        // The sample size is fixed at 2000, so column 3 sums to 2000 whatever the number of bars;
        // for 50 bars, column 2 sums to 50.
        for (int j = 0; j < 2000; j++) normalData.Add(gaussian.NextGaussian());

        // The same bucket bounds are reused, so both columns count against identical bins.
        bucket.EmptyBuckets();
        foreach (double d in normalData) bucket.AddToBucket(d);

        //Populate second column
        i = 0;
        foreach (RangeBucket rBucket in bucket.Buckets)
        {
            histogramRange[i, 3].Value = rBucket.values.Count;
            i++;
        }
    }

    private BucketizerRange createBucketizer(IWorksheet worksheet, String histogramRangeName)
    {
        BucketizerRange bucket = new BucketizerRange();
        IRange histogramRange = worksheet.Names[histogramRangeName].RefersToRange;
        // There is one bucket per histogram row, and each bound reads the next or previous row, so
        // the range needs at least two rows.
        int countPoints = histogramRange.RowCount;
        double lower = 0;
        double upper = 0;
        for (int i = 0; i < countPoints; i++)
        {
            if (i == 0)
            {
                // For bin values 0, 10 and 20, the buckets are below 5, from 5 up to 15, and 15 or
                // more.
                lower = double.MinValue;
                upper = (Convert.ToDouble(histogramRange[i, 1].Value) + Convert.ToDouble(histogramRange[i + 1, 1].Value)) / 2.0;
            }
            else if (i == countPoints - 1)
            {
                lower = (Convert.ToDouble(histogramRange[i - 1, 1].Value) + Convert.ToDouble(histogramRange[i, 1].Value)) / 2.0;
                upper = double.MaxValue;
            }
            else
            {
                lower = (Convert.ToDouble(histogramRange[i - 1, 1].Value) + Convert.ToDouble(histogramRange[i, 1].Value)) / 2.0;
                upper = (Convert.ToDouble(histogramRange[i, 1].Value) + Convert.ToDouble(histogramRange[i + 1, 1].Value)) / 2.0;
            }
            // Each bucket includes its lower bound and excludes its upper bound, so a value on a
            // midpoint counts in the higher bucket.
            bucket.CreateBucket(lower, upper, (l, u, val) => { if (val < u && val >= l) return true; return false; });
        }
        return bucket;
    }

    public override void HandleSymbolChanged(SymbolChangedEventArgs e)
    {
        // No behaviour beyond the base handler.
        base.HandleSymbolChanged(e);
    }

    public override List<SymbolClickedEventArgs> GetSymbolClickedArgsListFromRange(IRange range, List<ChartLayoutSettingsRangeLookup> chartLayoutLookups)
    {
        // Always returns an empty list, whatever range is given.
        return new List<SymbolClickedEventArgs>();
    }

    ///**************************END - UI Handler functions***********************************///
    #endregion

}
