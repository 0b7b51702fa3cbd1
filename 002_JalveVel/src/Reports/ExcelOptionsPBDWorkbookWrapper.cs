/*
 * Builds an options report workbook from a template. The constructor copies the template's
 * "Template" sheet into a new workbook as "Report" and caches the named ranges it needs. Each DTE
 * entry, whether deserialized by ApplyModelData or passed in directly, becomes a column block
 * added to the right of the previous one. Each block's cells are recorded in the sheet names
 * ER_REPEATING_HEADER, ER_HEADERRANGE and ER_DATA. The chart methods and GetDTESeriesObjectModel
 * read those names back, so they depend on at least one earlier CreateRepeatingGroup call. The
 * setters fill single named cells: symbol, dates, percent gain and API message.
 */
using Newtonsoft.Json;
using SpreadsheetGear;
using SpreadsheetGear.Charts;
using System;
using System.Collections.Generic;
namespace JalveVel.Reports
{
    class ExcelOptionsPBDWorkbookWrapper
    {
        public IWorkbook reportWorkbook;
        protected IWorksheet reportSheet;
        protected IWorkbook templateWorkbook;
        protected IWorksheet templateFormatSheet;
        protected IWorksheet templateReportSheet;
        /// <summary>
        /// Starts null, is set by the first CreateRepeatingGroup call and then grows by union with
        /// each new block. The null check is what tells the first block from later ones.
        /// </summary>
        private IRange reportSheetHeaderRange;
        private IRange reportSheetDemoDataRange;
        private IRange reportSheetInsertMessageRange;
        private IRange reportSheetSymbolRange;
        private IRange reportSheetDateFromRange;
        private IRange reportSheetDateToRange;
        private IRange reportSheetPctGainRange;
        private IRange reportSheetAPIMessageRange;
        /// <summary>
        /// The header block copied once per DTE entry. Its size sets the size of every block in the
        /// report.
        /// </summary>
        private IRange templateRepeatingHeaderRange;
        /// <summary>
        /// Row 0 is a label row. Rows 1 and up hold the target deltas, one data row per delta.
        /// </summary>
        private IRange templateRowSpecifierRange;
        private IRange templateCellFormatsRange;
        private IRange templateHeaderRowRange;
        private IRange templateFormatDataSubscriptionMessageRowsRange;
        /// <summary>
        /// The constructor runs Initialize at once, so the template must already contain every name
        /// used below, or a lookup fails.
        /// </summary>
        public ExcelOptionsPBDWorkbookWrapper(IWorkbook templateWorkbook)
        {
            this.reportWorkbook = Factory.GetWorkbook();
            this.templateWorkbook = templateWorkbook;
            this.Initialize();
        }
        /// <summary>
        /// The template comes first, because InitializeWorkbook copies templateReportSheet, which
        /// InitializeTemplate sets.
        /// </summary>
        public void Initialize()
        {
            this.InitializeTemplate();
            this.InitializeWorkbook();
        }
        public void InitializeTemplate()
        {
            this.templateFormatSheet = templateWorkbook.Worksheets["Format"];
            this.templateReportSheet = templateWorkbook.Worksheets["Template"];
            this.templateRepeatingHeaderRange = templateWorkbook.Names["ER_REPEATING_HEADER"].RefersToRange;
            this.templateRowSpecifierRange = templateWorkbook.Names["ER_ROW_SPECIFIER"].RefersToRange;
            this.templateCellFormatsRange = templateWorkbook.Names["ER_CELL_FORMATS"].RefersToRange;
            this.templateHeaderRowRange = templateReportSheet.Names["ER_HEADER_ROW"].RefersToRange;
            this.templateFormatDataSubscriptionMessageRowsRange = templateFormatSheet.Names["ER_DATA_SUBSCRIPTION_MESSAGE_ROWS"].RefersToRange;
        }
        public void InitializeWorkbook()
        {
            reportSheet = templateReportSheet.CopyAfter(reportWorkbook.Worksheets[0]) as IWorksheet;
            reportSheet.Name = "Report";
            // The header-range name copied from the template is dropped, so CreateRepeatingGroup
            // defines it again from only the blocks it adds.
            reportSheet.Names["ER_HEADERRANGE"].Delete();
            this.reportSheetDemoDataRange = reportSheet.Names["ER_DEMO_DATA"].RefersToRange;
            ((IRange)reportSheetDemoDataRange).Clear();
            this.reportSheetInsertMessageRange = reportSheet.Names["ER_INSERT_MESSAGE"].RefersToRange;
            this.reportSheetSymbolRange = reportSheet.Names["ER_SYMBOL"].RefersToRange;
            this.reportSheetDateFromRange = reportSheet.Names["ER_DATE_FROM"].RefersToRange;
            this.reportSheetDateToRange = reportSheet.Names["ER_DATE_TO"].RefersToRange;
            this.reportSheetPctGainRange = reportSheet.Names["ER_PCT_GAIN"].RefersToRange;
            this.reportSheetAPIMessageRange = reportSheet.Names["ER_API_MESSAGES"].RefersToRange;
            this.SetApiMesssage("");
        }
        public IWorksheet GetReportSheet()
        {
            return reportSheet;
        }
        public void ApplyModelData(string jsonData)
        {
            List<DTEDeltaPct> dtePctsList = JsonConvert.DeserializeObject<List<DTEDeltaPct>>(jsonData);
            foreach(DTEDeltaPct dte in dtePctsList)
            {
                CreateRepeatingGroup(dte);
            }

        }
        /// <summary>
        /// Starts at index 1 to skip the label row. Each value is unboxed as double, so a cell that
        /// holds text or is empty throws.
        /// </summary>
        public List<double> GetTargetDeltas()
        {
            List<double> targetDeltas = new List<double>();
            for (int i = 1; i < this.templateRowSpecifierRange.RowCount; i++)
            {
                targetDeltas.Add((double)templateRowSpecifierRange[i, 0].Value);
            }
            return targetDeltas;
        }
        [JsonObject]
        public class DTEDeltaPct
        {
            [JsonProperty("dte")]
            public double DTE { get; set; }
            [JsonProperty("pcts")]
            public List<double> Pcts { get; set; }
        }
        /// <summary>
        /// Block placement, worked for a 2-row by 1-column repeating header: the first block sits
        /// at row workTop, column 1. A second block is indexed from the current header range's
        /// top-left at column offset ColumnCount (1), which is sheet column 2.
        /// </summary>
        internal void CreateRepeatingGroup(DTEDeltaPct dTEDeltaPct)
        {
            IRange newHeaderCell = null;
            // Row is zero-based, so the blocks start one row above the template header row.
            int workTop = templateHeaderRowRange.Row - 1;
            int workLeft = 1;
            if (this.reportSheetHeaderRange == null)
            {
                newHeaderCell = reportSheet.Range[workTop, workLeft, workTop + this.templateRepeatingHeaderRange.RowCount - 1, workLeft + this.templateRepeatingHeaderRange.ColumnCount - 1];
                this.reportSheetHeaderRange = newHeaderCell;
            }
            else
            {
                newHeaderCell = reportSheetHeaderRange[0, this.reportSheetHeaderRange.ColumnCount, this.templateRepeatingHeaderRange.RowCount - 1, this.reportSheetHeaderRange.ColumnCount + this.templateRepeatingHeaderRange.ColumnCount - 1];
            }
            this.templateRepeatingHeaderRange.Copy(newHeaderCell);
            // This name is redefined for every block, so it always points at the most recent one.
            reportSheet.Names.Add("ER_REPEATING_HEADER", "=" + newHeaderCell);
            this.reportSheetHeaderRange = this.reportSheetHeaderRange.Union(newHeaderCell) as IRange;
            reportSheet.Names.Add("ER_HEADERRANGE", "=" + this.reportSheetHeaderRange?.ToString());
            double dte = dTEDeltaPct.DTE;
            newHeaderCell[0, 0].Value = dte;
            for (int i = 1; i < this.templateRowSpecifierRange.RowCount; i++)
            {
                double target = (double)templateRowSpecifierRange[i, 0].Value;
                // Needs at least RowCount-1 entries in Pcts, or the index throws.
                double pct = dTEDeltaPct.Pcts[i - 1];
                // The first data row sits directly under the block's last header row. With a 2-row
                // header, delta i lands on row workTop+1+i, the same row where CreateHeader writes
                // that delta's label.
                IRange dataCell = newHeaderCell[newHeaderCell.RowCount - 1 + i, 0];
                this.addToDataRange(dataCell);
                string header = (string)newHeaderCell[1, 0].Value;
                // The second header row's text picks the format row. Column 3 of that row supplies
                // the number format, and only formats are pasted.
                int offset = getFormatRowOffset(header);
                IRange formatRange = templateCellFormatsRange[offset, 3];
                if (formatRange != null)
                {
                    formatRange.Copy(dataCell, PasteType.Formats, PasteOperation.None, false, false);  // sorry about this hard coding
                }
                // A NaN leaves the cell formatted but empty. GetDTESeriesObjectModel turns an
                // empty cell back into NaN.
                if (!Double.IsNaN(pct))
                {
                    dataCell.Value = pct;
                }

            }
        }

        /// <summary>
        /// Grows ER_DATA by one cell per call. The name is absent before the first call and is then
        /// redefined as a union of every data cell added so far.
        /// </summary>
        private void addToDataRange(IRange dataCell)
        {
            IRange tempRange = null;
            IName er_data = reportSheet.Names["ER_DATA"];
            if (er_data == null)
            {
                tempRange = dataCell;
            }
            else
            {
                tempRange = er_data.RefersToRange;
                tempRange = tempRange.Union(dataCell);
            }

            reportSheet.Names.Add("ER_DATA", "=" + tempRange);

        }
        /// <summary>
        /// The match ignores case and the first matching row wins. With no match the result is 0,
        /// so the first format row is used.
        /// </summary>
        internal int getFormatRowOffset(string header)
        {
            int offset = 0;
            for (int i = 0; i < this.templateCellFormatsRange.RowCount; i++)
            {
                if (String.Compare(header, Convert.ToString(templateCellFormatsRange[i, 0].Value), true) == 0)
                {
                    offset = i;
                    break;
                }
            }
            return offset;
        }
        internal void CreateChartDeltaSeries()
        {
            IChart chart = reportSheet.Shapes["Chart 1"].Chart;
            // The series names are mapped in this fixed order to consecutive rows, so "-0.9" reads
            // row 2 of the header range and "0.9" reads row 19.
            int series = 2; // skip first row -- labels!
            setSeriesDataDelta(ExcelReportsHelper.getSeriesByName(chart, "-0.9"), series++);
            setSeriesDataDelta(ExcelReportsHelper.getSeriesByName(chart, "-0.8"), series++);
            setSeriesDataDelta(ExcelReportsHelper.getSeriesByName(chart, "-0.7"), series++);
            setSeriesDataDelta(ExcelReportsHelper.getSeriesByName(chart, "-0.6"), series++);
            setSeriesDataDelta(ExcelReportsHelper.getSeriesByName(chart, "-0.5"), series++);
            setSeriesDataDelta(ExcelReportsHelper.getSeriesByName(chart, "-0.4"), series++);
            setSeriesDataDelta(ExcelReportsHelper.getSeriesByName(chart, "-0.3"), series++);
            setSeriesDataDelta(ExcelReportsHelper.getSeriesByName(chart, "-0.2"), series++);
            setSeriesDataDelta(ExcelReportsHelper.getSeriesByName(chart, "-0.1"), series++);
            setSeriesDataDelta(ExcelReportsHelper.getSeriesByName(chart, "0.1"), series++);
            setSeriesDataDelta(ExcelReportsHelper.getSeriesByName(chart, "0.2"), series++);
            setSeriesDataDelta(ExcelReportsHelper.getSeriesByName(chart, "0.3"), series++);
            setSeriesDataDelta(ExcelReportsHelper.getSeriesByName(chart, "0.4"), series++);
            setSeriesDataDelta(ExcelReportsHelper.getSeriesByName(chart, "0.5"), series++);
            setSeriesDataDelta(ExcelReportsHelper.getSeriesByName(chart, "0.6"), series++);
            setSeriesDataDelta(ExcelReportsHelper.getSeriesByName(chart, "0.7"), series++);
            setSeriesDataDelta(ExcelReportsHelper.getSeriesByName(chart, "0.8"), series++);
            setSeriesDataDelta(ExcelReportsHelper.getSeriesByName(chart, "0.9"), series++);
        }
        internal void CreateChartDTESeries()
        {
            IChart templateChart = templateReportSheet.Shapes["Chart 2"].Chart;
            IChart reportChart = reportSheet.Shapes["Chart 2"].Chart;
            // With no blocks added yet, the name is absent and the chart is left as the template
            // made it.
            IRange headerToUse = reportSheet.Names["ER_HEADERRANGE"]?.RefersToRange;

            if (headerToUse != null)
            {
                IRange dataToUse = reportSheet.Names["ER_DATA"].RefersToRange;
                // Column -1 is the one left of the header range, where CreateHeader writes the
                // delta labels. Its rows within ER_DATA become the X values.
                IRange headerRow = dataToUse.EntireRow.Intersect(headerToUse[0, -1].EntireColumn);
                ISeriesCollection reportChartSeriesCollection = reportChart.SeriesCollection;
                // Deletes from the end, so the remaining indexes stay valid while the collection
                // shrinks.
                for (int i = reportChartSeriesCollection.Count - 1; i >= 0; i--)
                {
                    reportChartSeriesCollection[i].Delete();
                }
                // Each new series takes its line weight and marker size from the template chart's
                // first series.
                ISeries deltaLine = templateChart.SeriesCollection[0];
                for (int i = 0; i < dataToUse.ColumnCount; i++)
                {
                    ISeries s = reportChart.SeriesCollection.Add();
                    s.Format.Line.Weight = deltaLine.Format.Line.Weight;
                    s.MarkerSize = deltaLine.MarkerSize;
                    s.XValues = headerRow;
                    s.Values = dataToUse[0, i].EntireColumn.Intersect(dataToUse);
                    // The name comes from the DTE value in the top header row of the same column.
                    s.Name = "DTE: " + dataToUse[0, i].EntireColumn.Intersect(headerToUse[0, 0].EntireRow).Text;
                }
            }
        }
        private void setSeriesDataDelta(ISeries series, int dataRow)
        {
            if (this.reportSheetHeaderRange != null)
            {
                // The X values are the header range's first row, which holds each block's DTE. The
                // Y values are one row across all blocks.
                series.XValues = reportSheetHeaderRange.Intersect(reportSheetHeaderRange[0, 0].EntireRow);
                series.Values = reportSheetHeaderRange[dataRow, 0, dataRow, this.reportSheetHeaderRange.ColumnCount - 1];
            }
        }
        private void setSeriesDataDTE(ISeries series, int dataCol)
        {
        }
        /// <summary>
        /// Writes the row labels in column 0. The DTE header cell goes at workTop, and the row
        /// specifier column follows from workTop+1, so delta labels line up with the data rows.
        /// </summary>
        internal void CreateHeader()
        {
            int workTop = templateHeaderRowRange.Row - 1;

            IRange fromDTERange = this.templateFormatSheet.Names["ER_DTE_HEADER"].RefersToRange;
            IRange toDTERange = reportSheet.Range[workTop, 0];
            fromDTERange.Copy(toDTERange);

            IRange fromDteRange = this.templateRowSpecifierRange[0, 0, this.templateRowSpecifierRange.RowCount - 1, 0];
            IRange toTdeRange = reportSheet.Range[workTop + 1, 0];
            fromDteRange.Copy(toTdeRange);

        }
        /// <summary>
        /// Reverses ApplyModelData by reading one DTEDeltaPct per ER_DATA column. ER_HEADERRANGE is
        /// deleted during initialization, so a CreateRepeatingGroup call must come first or the
        /// name lookup fails.
        /// </summary>
        internal List<DTEDeltaPct> GetDTESeriesObjectModel()
        {
            List<DTEDeltaPct> dteWithPctList = new List<DTEDeltaPct>();
            IRange headerToUse = reportSheet.Names["ER_HEADERRANGE"].RefersToRange;
            IRange dataToUse = reportSheet.Names["ER_DATA"].RefersToRange;
            IRange headerRow = dataToUse.EntireRow.Intersect(headerToUse[0, -1].EntireColumn);
            for (int i = 0; i < dataToUse.ColumnCount; i++)
            {
                DTEDeltaPct dTEDeltaPct = new DTEDeltaPct();
                dTEDeltaPct.DTE = System.Convert.ToDouble(dataToUse[0, i].EntireColumn.Intersect(headerToUse[0, 0].EntireRow).Value);
                dTEDeltaPct.Pcts = new List<double>();
                for (int j = 0; j < dataToUse.RowCount; j++)
                {
                    // An empty cell becomes NaN and other values are rounded to 4 decimals. A
                    // stored 0.123456 reads back as 0.1235.
                    double pct = double.NaN;
                    if (dataToUse[j, i].Value != null)
                    {
                        pct = System.Convert.ToDouble(dataToUse[j, i].Value);
                        pct = Math.Round(pct, 4);
                    }
                    dTEDeltaPct.Pcts.Add(pct);
                }
                dteWithPctList.Add(dTEDeltaPct);
            }
            return dteWithPctList;
        }
        internal void SetSymbol(string symbol)
        {
            this.reportSheetSymbolRange.Value = symbol;
        }
        internal void SetDateFrom(DateTime from)
        {
            // Stores the date as a workbook serial number, using the workbook's own date system,
            // so the cell's date format can show it.
            this.reportSheetDateFromRange.Value = reportSheet.Workbook.DateTimeToNumber(from);
        }
        internal void SetDateTo(DateTime to)
        {
            this.reportSheetDateToRange.Value = reportSheet.Workbook.DateTimeToNumber(to);
        }
        internal void SetPctChg(double pctChg)
        {
            this.reportSheetPctGainRange.Value = pctChg;
        }
        internal void SetApiMesssage(string message)
        {
            this.reportSheetAPIMessageRange.Value = message;
        }
        internal void SelectApiMesssage()
        {
            this.reportSheetAPIMessageRange.Select();
        }

        /// <summary>
        /// Inserts RowCount+2 times at the marker range, then pastes the template message rows into
        /// the entire row at the marker's top cell.
        /// </summary>
        internal void InsertDataSubscriptionMessageRows()
        {
            IRange messageRow = this.reportSheetInsertMessageRange[-1, 0].EntireRow;
            for (int i = 0; i < this.templateFormatDataSubscriptionMessageRowsRange.RowCount + 2; i++)
            {
                this.reportSheetInsertMessageRange.Insert();
            }
            this.templateFormatDataSubscriptionMessageRowsRange.Copy(this.reportSheetInsertMessageRange[0, 0].EntireRow);
        }


    }
}
