/*
 * Builds a report workbook from a template workbook. It looks up the template's sheets and
 * worksheet-scoped named ranges, copies the bucket, migration summary, dashboard, parameters and
 * info sheets into a new workbook, and appends one row of bucket counts per date. Buckets are
 * built from the template's bucket definition table. The static methods work on a finished
 * workbook by sheet and range names alone: they point the dashboard charts at one data row, in
 * either count or percent columns depending on the Parameters flag, and refill the 12 by 12
 * migration grid. The dashboard and parameters sheets must be created before the instance chart
 * methods that read those fields.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using SpreadsheetGear;
using SpreadsheetGear.Charts;
using SpreadsheetGear.Shapes;
using System.Text.Json;

namespace JalveVel.Reports;

class PctBMigrationTemplateWrapper
{
    /// <summary>
    /// Only read here: sheets, ranges and formats are copied out of it.
    /// </summary>
    protected IWorkbook templateWorkbook;
    private IWorksheet templateTemplateInfoSheet;
    private IWorksheet templateSettingsSheet;
    /// <summary>
    /// Table on the Settings sheet with a header row, then one row per bucket holding title, bucket
    /// number, lower limit and upper limit.
    /// </summary>
    private IRange templateBucketDefinitionRange;
    private IWorksheet templatePctBBucketsSheet;
    /// <summary>
    /// Ranges on the template %B Buckets sheet; their intersections give the template cells whose
    /// formats are pasted onto new header and data cells.
    /// </summary>
    private IRange templatePctBBucketsDateColRange;
    private IRange templatePctBBucketsBucketColRange;
    private IRange templatePctBBucketsHeaderRowRange;
    private IRange templatePctBBucketsDataRange;
    private IRange templatePctBBucketsFormulaRange;

    private IWorksheet templateInflowOutflowBucketsSheet;
    private IRange templateInflowOutflowDateColRange;
    private IRange templateInflowOutflowBucketColRange;
    private IRange templateInflowOutflowHeaderRowRange;
    private IRange templateInflowOutflowDataRange;
    private IRange templateInflowOutflowFormulaRange;
    /// <summary>
    /// The columns of these ranges in the template are where the three per-row migration cells for
    /// counts and for PCT start.
    /// </summary>
    private IRange templateInflowOutflowGTLTEQCountRange;
    private IRange templateInflowOutflowGTLTEQPctRange;
    

    private IWorksheet templateDashboardSheet;
    private IWorksheet templateParametersSheet;
    private IWorksheet templateMigrationSummaryCountSheet;
    private IWorksheet templateMigrationSummaryPctSheet;

    /// <summary>
    /// The report being built; it starts with one default sheet, which InitializeWorkbook renames
    /// Report.
    /// </summary>
    public IWorkbook workbook;
    protected IWorksheet reportSheet;
    protected IWorksheet dashboardSheet;
    protected IWorksheet parametersSheet;
    protected IWorksheet templateInfoSheet;
    private IRange pctCountRange;

    private IWorksheet migrationSummaryCountSheet;
    private IWorksheet migrationSummaryPctSheet;

    /// <summary>
    /// Every template reference is looked up here, before any report sheet is built.
    /// </summary>
    public PctBMigrationTemplateWrapper(IWorkbook templateWorkbook)
    {
        this.workbook = Factory.GetWorkbook();
        this.templateWorkbook = templateWorkbook;
        Initialize();
    }

    public void Initialize()
    {
        InitializeTemplate();
        InitializeWorkbook();
    }

    public void InitializeTemplate()
    {
        templateSettingsSheet = templateWorkbook.Worksheets["Settings"];
        templateTemplateInfoSheet = templateWorkbook.Worksheets["Template Info"];
        templateBucketDefinitionRange = templateSettingsSheet.Range["ER_SETTING_BUCKETDEFINITION"];
        templatePctBBucketsSheet = templateWorkbook.Worksheets["%B Buckets"];

        // Both bucket sheets define ER_DATE_COL, ER_HEADER_ROW and the rest as worksheet-scoped
        // names, so each lookup goes through that sheet's Names rather than the workbook's.
        templatePctBBucketsDateColRange = templatePctBBucketsSheet.Names["ER_DATE_COL"].RefersToRange;
        templatePctBBucketsHeaderRowRange = templatePctBBucketsSheet.Names["ER_HEADER_ROW"].RefersToRange;
        templatePctBBucketsDataRange = templatePctBBucketsSheet.Names["ER_DATA"].RefersToRange;
        templatePctBBucketsBucketColRange = templatePctBBucketsSheet.Names["ER_BUCKET_COL"].RefersToRange;
        templatePctBBucketsFormulaRange = templatePctBBucketsSheet.Names["ER_FORMULA_RANGE"].RefersToRange;

        templateInflowOutflowBucketsSheet = templateWorkbook.Worksheets["Inflow Outflow Buckets"];

        templateInflowOutflowDateColRange = templateInflowOutflowBucketsSheet.Names["ER_DATE_COL"].RefersToRange;
        templateInflowOutflowHeaderRowRange = templateInflowOutflowBucketsSheet.Names["ER_HEADER_ROW"].RefersToRange;
        templateInflowOutflowDataRange = templateInflowOutflowBucketsSheet.Names["ER_DATA"].RefersToRange;
        templateInflowOutflowBucketColRange = templateInflowOutflowBucketsSheet.Names["ER_BUCKET_COL"].RefersToRange;
        templateInflowOutflowFormulaRange = templateInflowOutflowBucketsSheet.Names["ER_FORMULA_RANGE"].RefersToRange;
        templateInflowOutflowGTLTEQCountRange = templateInflowOutflowBucketsSheet.Names["ER_GTLTEQ_COUNT"].RefersToRange;
        templateInflowOutflowGTLTEQPctRange = templateInflowOutflowBucketsSheet.Names["ER_GTLTEQ_PCT"].RefersToRange;
        
        templateMigrationSummaryCountSheet = templateWorkbook.Worksheets["MigrationSummaryCount"];
        templateMigrationSummaryPctSheet = templateWorkbook.Worksheets["MigrationSummary%"];

        templateDashboardSheet = templateWorkbook.Worksheets["Dashboard"];
        templateParametersSheet = templateWorkbook.Worksheets["Parameters"];
    }

    public void InitializeWorkbook()
    {
        // Adds a name with an empty refers-to and gives it the comment of the template's
        // ER_TEMPLATE_NAME; the ?. leaves the comment null when that lookup yields null.
        workbook.Names.Add("ER_TEMPLATE_NAME", "").Comment = templateWorkbook.Names["ER_TEMPLATE_NAME"]?.Comment;

        // The new workbook's first sheet is renamed Report and serves as the CopyBefore anchor
        // until CreateDashboardSheet deletes it.
        reportSheet = workbook.Worksheets[0];
        reportSheet.Name = "Report";
    }

    /// <summary>
    /// Builds one bucket per definition row, choosing the membership test by which limits are
    /// numbers.
    /// </summary>
    public BucketizerRange CreateBucketizer()
    {
        BucketizerRange bucketizer = new BucketizerRange();
        int defTitleCol = 0;
        int defBucketNumCol = 1;
        int defLowerCol = 2;
        int defUpperCol = 3;

        // Row 0 is the table header, so reading starts at row 1.
        for (int i = 1; i < templateBucketDefinitionRange.RowCount; i++)
        {
            string bucketDefTitle = templateBucketDefinitionRange[i, defTitleCol].Text;
            int bucketDefBucketNum = System.Convert.ToInt32(templateBucketDefinitionRange[i, defBucketNumCol].Value);
            // A limit cell that does not hold a number leaves NaN, which marks that side of the
            // bucket as open.
            double lowerLimit = Double.NaN;
            if (templateBucketDefinitionRange[i, defLowerCol].ValueType == SpreadsheetGear.ValueType.Number) lowerLimit = (double)templateBucketDefinitionRange[i, defLowerCol].Value;
            double upperLimit = Double.NaN;
            if (templateBucketDefinitionRange[i, defUpperCol].ValueType == SpreadsheetGear.ValueType.Number) upperLimit = (double)templateBucketDefinitionRange[i, defUpperCol].Value;
            RangeBucket bucket = null;
            // A blank lower limit with an upper of 0.2 gives val <= 0.2; limits 0.2 and 0.4 give
            // 0.2 < val <= 0.4; a lower of 1.0 with a blank upper gives val > 1.0. A value equal
            // to a shared limit goes to the bucket whose upper limit it is.
            if(Double.IsNaN(lowerLimit) && !Double.IsNaN(upperLimit))
            {
                bucket = bucketizer.CreateBucket(lowerLimit, upperLimit, (lower, upper, val) =>
                {
                    return val <= upper;
                });
            }
            else if (!Double.IsNaN(upperLimit) && !Double.IsNaN(lowerLimit))
            {
                bucket = bucketizer.CreateBucket(lowerLimit, upperLimit, (lower, upper, val) =>
                {
                    return val > lower && val <= upper;
                });
            } 
            else if (!Double.IsNaN(lowerLimit) && Double.IsNaN(upperLimit))
            {
                bucket = bucketizer.CreateBucket(lowerLimit, upperLimit, (lower, upper, val) =>
                {
                    return val > lower;
                });
            }
            bucket.Title = bucketDefTitle;
            bucket.BucketNum = bucketDefBucketNum;
        }
        return bucketizer;
    }

    public IWorksheet CreateInflowOutflowBucketSheet(BucketizerRange bucketizer, string sheetName)
    {
        // Copying before sheet 0 puts the copy first, so sheets created later end up in front of
        // earlier ones.
        IWorksheet bucketSheet = (IWorksheet) templateInflowOutflowBucketsSheet.CopyBefore(this.workbook.Worksheets[0]);
        bucketSheet.Name = sheetName;
        IRange dataRange = bucketSheet.Names["ER_DATA"].RefersToRange;
        IRange headerRange = bucketSheet.Names["ER_HEADER_ROW"].RefersToRange;
        IRange dateColRange = bucketSheet.Names["ER_DATE_COL"].RefersToRange;
        // Column 0 holds dates, so bucket titles start at column 1, one column per bucket in
        // enumeration order.
        int currentCol = 1;
        foreach (var bucket in bucketizer.Buckets)
        {
            headerRange[0, currentCol].Value = bucket.Title;
            // Only the format of the template's header cell is pasted over the title, so the
            // title just written stays in place.
            templateInflowOutflowBucketColRange.Intersect(templateInflowOutflowHeaderRowRange)
                .Copy(headerRange[0, currentCol], PasteType.Formats, PasteOperation.None, true, false);
            currentCol++;
        }
        // Deletes every row spanned by ER_DATA, so the copied sheet starts with no data rows.
        dataRange.EntireRow.Delete();

        return bucketSheet;
    }

    /// <summary>
    /// Same steps as CreateInflowOutflowBucketSheet, but built from the %B Buckets template and its
    /// ranges.
    /// </summary>
    public IWorksheet CreatePctBBucketSheet(BucketizerRange bucketizer, string sheetName)
    {
        IWorksheet bucketSheet = (IWorksheet) templatePctBBucketsSheet.CopyBefore(this.workbook.Worksheets[0]);
        bucketSheet.Name = sheetName;
        IRange dataRange = bucketSheet.Names["ER_DATA"].RefersToRange;
        IRange headerRange = bucketSheet.Names["ER_HEADER_ROW"].RefersToRange;
        IRange dateColRange = bucketSheet.Names["ER_DATE_COL"].RefersToRange;
        int currentCol = 1;
        foreach (var bucket in bucketizer.Buckets)
        {
            headerRange[0, currentCol].Value = bucket.Title;
            templatePctBBucketsBucketColRange.Intersect(templatePctBBucketsHeaderRowRange).
                Copy(headerRange[0, currentCol], PasteType.Formats, PasteOperation.None, true, false);
            currentCol++;
        }
        dataRange.EntireRow.Delete();

        return bucketSheet;
    }

    /// <summary>
    /// Appends one row to a sheet made by CreateInflowOutflowBucketSheet: the date serial, each
    /// bucket's value count, the template's formula block, and three migration cells around
    /// bucketNum, for counts and for PCT.
    /// </summary>
    public void AddInflowOutflowBucketCountRow(IWorksheet worksheet, DateTime date, BucketizerRange bucketizer, int bucketNum)
    {
        IRange report = worksheet.UsedRange;
        // UsedRange.RowCount is the first free row counted from the used range's top. report[...]
        // indexes from that range, while worksheet.Range[...] below indexes from A1, so the two
        // name the same row only when the used range starts at the first row and column.
        int rowCursor = report.RowCount;
        int colOffset = 0;
        // Stored as a date serial number; the date format comes from the template's date cell
        // pasted next.
        report[rowCursor, 0 + colOffset].Value = workbook.DateTimeToNumber(date);
        templateInflowOutflowDateColRange
            .Intersect(templateInflowOutflowDataRange)
            .Copy(report[rowCursor, 0 + colOffset], PasteType.Formats, PasteOperation.None, true, false);

        foreach (RangeBucket bucket in bucketizer.Buckets)
        {
            // Counts land at BucketNum + 1, while header titles were placed in enumeration order,
            // so the two line up only when Buckets enumerates in BucketNum order from 0.
            int bucketCountOffset = bucket.BucketNum + 1; //skip Date col
            report[rowCursor, bucketCountOffset + colOffset].Value = (double) bucket.values.Count;
            templateInflowOutflowBucketColRange
                .Intersect(templateInflowOutflowDataRange)
                .Copy(report[rowCursor, bucketCountOffset + colOffset], PasteType.Formats, PasteOperation.None, true, false);
        }

        // The formula block goes to the same column it has in the template, and pasting formulas
        // rather than values lets relative references follow the new row.
        int migrationSummaryOffset = templateInflowOutflowFormulaRange.Column;
        templateInflowOutflowFormulaRange.Copy(report[rowCursor, migrationSummaryOffset + colOffset],
            PasteType.Formulas, PasteOperation.None, true, false);

        int gtLTEQCountMigrationSummaryOffset = templateInflowOutflowGTLTEQCountRange.Column;
        int gtLTEQPctMigrationSummaryOffset = templateInflowOutflowGTLTEQPctRange.Column;

        // Indexes of the three cells in each migration block and the fixed 12-bucket layout:
        // bucket n's count is in R1C1 column n + 2 (after the date in column 1), so counts fill
        // columns 2 to 13, and the PCT columns are 19 to 30.
        int bucket1BC = 0;
        int bucket2BC = 1;
        int totalBC = 2;
        int bucketCount = 12;

        int bucket1StartOffset = 2;
        int currBucketOffset = bucketNum + bucket1StartOffset;
        int bucketEndOffset = bucket1StartOffset + bucketCount - 1;

        int bucket1PCT = 19;
        int currBucketOffsetPCT = bucketNum + bucket1PCT;
        int bucketEndOffsetPct = bucket1PCT + bucketCount - 1;

        // For bucketNum 3 the count cells get =SUM(RC2:RC4), =RC5 and =SUM(RC6:RC13), and the PCT
        // cells get =SUM(RC19:RC21), =RC22 and =SUM(RC23:RC30). Bucket 0 has nothing below it, so
        // its first pair is set to 0 instead of an inverted range.
        if (bucketNum == 0)
        {
            worksheet.Range[rowCursor, gtLTEQCountMigrationSummaryOffset + bucket1BC].Value = 0;
            worksheet.Range[rowCursor, gtLTEQPctMigrationSummaryOffset + bucket1BC].Value = 0;
        }
        else
        {
            worksheet.Range[rowCursor, gtLTEQCountMigrationSummaryOffset + bucket1BC].FormulaR1C1 =
                $"=SUM(RC{bucket1StartOffset}:RC{currBucketOffset-1})";
            worksheet.Range[rowCursor, gtLTEQPctMigrationSummaryOffset + bucket1BC].FormulaR1C1 =
                $"=SUM(RC{bucket1PCT}:RC{currBucketOffsetPCT-1})";
        }

        worksheet.Range[rowCursor, gtLTEQCountMigrationSummaryOffset + bucket2BC].FormulaR1C1 =
            $"=RC{currBucketOffset}";
        worksheet.Range[rowCursor, gtLTEQPctMigrationSummaryOffset + bucket2BC].FormulaR1C1 =
            $"=RC{currBucketOffsetPCT}";

        // Bucket 11 is the last of the 12, so nothing lies above it and the third pair is 0.
        if (bucketNum == 11)
        {
            worksheet.Range[rowCursor, gtLTEQCountMigrationSummaryOffset + totalBC].Value = 0;
            worksheet.Range[rowCursor, gtLTEQPctMigrationSummaryOffset + totalBC].Value = 0;
        }
        else
        {
            worksheet.Range[rowCursor, gtLTEQCountMigrationSummaryOffset + totalBC].FormulaR1C1 =
                $"=SUM(RC{currBucketOffset + 1}:RC{bucketEndOffset})";
            worksheet.Range[rowCursor, gtLTEQPctMigrationSummaryOffset + totalBC].FormulaR1C1 =
                $"=SUM(RC{currBucketOffsetPCT + 1}:RC{bucketEndOffsetPct})";
        }
    }

    /// <summary>
    /// Same as AddInflowOutflowBucketCountRow up to the formula block, for sheets made by
    /// CreatePctBBucketSheet; it writes no migration cells.
    /// </summary>
    public void AddPctBBucketCountRow(IWorksheet worksheet, DateTime date, BucketizerRange bucketizer)
    {
        IRange report = worksheet.UsedRange;
        int rowCursor = report.RowCount;
        int colOffset = 0;
        report[rowCursor, 0 + colOffset].Value = workbook.DateTimeToNumber(date);
        templatePctBBucketsDateColRange
            .Intersect(templatePctBBucketsDataRange)
            .Copy(report[rowCursor, 0 + colOffset], PasteType.Formats, PasteOperation.None, true, false);

        foreach (RangeBucket bucket in bucketizer.Buckets)
        {
            int bucketCountOffset = bucket.BucketNum + 1; //skip Date col
            report[rowCursor, bucketCountOffset + colOffset].Value = (double) bucket.values.Count;
            templatePctBBucketsBucketColRange
                .Intersect(templatePctBBucketsDataRange)
                .Copy(report[rowCursor, bucketCountOffset + colOffset], PasteType.Formats, PasteOperation.None, true, false);
        }

        int migrationSummaryOffset = templatePctBBucketsFormulaRange.Column;
        templatePctBBucketsFormulaRange.Copy(report[rowCursor, migrationSummaryOffset + colOffset],
            PasteType.Formulas, PasteOperation.None, true, false);
    }

    /// <summary>
    /// Puts the dashboard first and deletes the placeholder Report sheet. Later CopyBefore calls
    /// anchor on Worksheets[0], so sheets created afterwards land before the dashboard. reportSheet
    /// then no longer refers to a live sheet, so this must run only once.
    /// </summary>
    public IWorksheet CreateDashboardSheet()
    {
        dashboardSheet = (IWorksheet) templateDashboardSheet.CopyBefore(workbook.Worksheets[0]);
        dashboardSheet.Name = "Dashboard";
        reportSheet.Delete();
        return dashboardSheet;
    }

    /// <summary>
    /// Appended after the last sheet. Its ER_SETTING_PCTORCOUNT and ROW_CURSOR names hold the
    /// count/percent flag and the viewed row that the chart methods read.
    /// </summary>
    public IWorksheet CreateParametersSheet()
    {
        parametersSheet = (IWorksheet) templateParametersSheet.CopyAfter(workbook.Worksheets[workbook.Worksheets.Count-1]);
        parametersSheet.Name = "Parameters";
        pctCountRange = parametersSheet.Names["ER_SETTING_PCTORCOUNT"].RefersToRange;
        return parametersSheet;
    }

    public IWorksheet CreateTemplateInfoSheet()
    {
        templateInfoSheet = (IWorksheet) templateTemplateInfoSheet.CopyAfter(workbook.Worksheets[workbook.Worksheets.Count-1]);
        templateInfoSheet.Name = "Template Info";
        return templateInfoSheet;
    }

    public IWorksheet CreateMigrationSummaryCountSheet()
    {
        migrationSummaryCountSheet = (IWorksheet) templateMigrationSummaryCountSheet.CopyBefore(this.workbook.Worksheets[0]);
        migrationSummaryCountSheet.Name = "MigrationSummaryCount";
        return migrationSummaryCountSheet;
    }
    
    public IWorksheet CreateMigrationSummaryPctSheet()
    {
        migrationSummaryPctSheet = (IWorksheet) templateMigrationSummaryPctSheet.CopyBefore(this.workbook.Worksheets[0]);
        migrationSummaryPctSheet.Name = "MigrationSummary%";
        IRange migrationPCTData = migrationSummaryPctSheet.Names["MIGRATION_DATA"].RefersToRange;
        // Each cell of MIGRATION_DATA divides the cell at the same position on
        // MigrationSummaryCount by the fixed cell R47C15 there, so the count sheet must exist
        // under exactly that name.
        migrationSummaryPctSheet.Names["MIGRATION_DATA"].RefersToRange.FormulaR1C1 = $"=MigrationSummaryCount!RC/MigrationSummaryCount!R47C15";
        return migrationSummaryPctSheet;
    }


    /// <summary>
    /// Zero-based index of the last row in ER_DATA; 10 data rows give 9.
    /// </summary>
    public int GetLastBucketRowOffset(IWorksheet sourceSheet)
    {
        return sourceSheet.Names["ER_DATA"].RefersToRange.RowCount - 1;
    }

    /// <summary>
    /// Reads the dashboardSheet and parametersSheet fields, so CreateDashboardSheet and
    /// CreateParametersSheet must run first.
    /// </summary>
    public void InitializeChartData(IWorksheet sourceSheet)
    {
        SetChartData(GetLastBucketRowOffset(sourceSheet), sourceSheet, dashboardSheet, parametersSheet);
    }

    /// <summary>
    /// Compares the cell's displayed text to TRUE, ignoring case; a boolean TRUE cell shows as
    /// TRUE, and blank or any other text gives false.
    /// </summary>
    public static bool getShowPct(IWorksheet parametersSheet)
    {
        bool showPct = false;
        if (String.Compare(parametersSheet.Names["ER_SETTING_PCTORCOUNT"].RefersToRange.Text, "TRUE", true) == 0)
        {
            showPct = true;
        }
        return showPct;
    }

    /// <summary>
    /// Flips the count/percent flag in a finished workbook and repoints every dashboard chart at
    /// the same viewed row, found only by sheet, shape and range names.
    /// </summary>
    public static void toggleShowPct(IWorkbook workbook)
    {
        IWorksheet parametersSheet = workbook.Worksheets["Parameters"];
        IWorksheet bucketSheet = workbook.Worksheets["%B Buckets"];
        IWorksheet dashboardSheet = workbook.Worksheets["Dashboard"];
            
        // The flag is written back before any chart changes, so getShowPct in
        // CreateDashboardOutflowSummary below sees the new value.
        bool showPct = !getShowPct(parametersSheet);
        parametersSheet.Names["ER_SETTING_PCTORCOUNT"].RefersToRange.Value = showPct;

        IRange dataRange = bucketSheet.Names["ER_DATA"].RefersToRange;
        IRange headerRange = bucketSheet.Names["ER_HEADER_ROW"].RefersToRange;
        IRange dateColRange = bucketSheet.Names["ER_DATE_COL"].RefersToRange;
        // Row last stored by SetChartData, so flipping the flag keeps the same viewed row.
        int rowCursor = Convert.ToInt32(parametersSheet.Range["ROW_CURSOR"].Value);
        
        // Count view uses bucket columns 1 to 12 and pie columns 14 to 15 of ER_DATA; percent view
        // shifts these to 17 to 28 and 30 to 31. Column 0 is the date.
        int startColNum = 1;
        int endColNum = 12;
        
        int startColNumPie = 14;
        int endColNumPie = 15;
        
        if (showPct)
        {
            startColNum = 17;
            endColNum = 28;
            startColNumPie = 30;
            endColNumPie = 31;
        }

        IChart bucketsChart = dashboardSheet.Shapes["%B Buckets"].Chart;
        ISeries currentSeries = ExcelReportsHelper.getSeriesByName(bucketsChart, "Current");
        currentSeries.XValues = headerRange[0, startColNum, 0, endColNum];
        currentSeries.Values = dataRange[rowCursor, startColNum, rowCursor, endColNum];
        ISeries priorSeries = ExcelReportsHelper.getSeriesByName(bucketsChart, "Prior");
        priorSeries.XValues = headerRange[0, startColNum, 0, endColNum];
        // The Prior series reads the row just above the viewed one.
        priorSeries.Values = dataRange[rowCursor-1, startColNum, rowCursor-1, endColNum];
        
        ISeries pieSeries = ExcelReportsHelper.getSeriesByName(dashboardSheet.Shapes["%B Pie"].Chart, "Series1");
        pieSeries.XValues = headerRange[0, startColNumPie, 0, endColNumPie];
        pieSeries.Values = dataRange[rowCursor, startColNumPie, rowCursor, endColNumPie];

        // In percent view the pie labels show percentages as 0%; in count view they show plain
        // whole values.
        if (showPct)
        {
            pieSeries.DataLabels.NumberFormat = "0%";
            pieSeries.DataLabels.ShowPercentage = true;
            pieSeries.DataLabels.ShowValue = false;
        }
        else
        {
            pieSeries.DataLabels.NumberFormat = "0";
            pieSeries.DataLabels.ShowValue = true;
            pieSeries.DataLabels.ShowPercentage = false;
        }
        
        // Charts named like 3 Outflow or 10 Inflow take their data from the worksheet with the
        // same name, so shape and sheet names must match exactly.
        foreach (IShape shape in dashboardSheet.Shapes)
        {
            string shapeName = shape.Name;
            IChart shapeChart = shape.Chart;
            if (shapeChart is not null && Regex.IsMatch(shapeName, @"[0-9]{1,2}\s(In|Out)flow"))
            {
                IWorksheet dataSheet = dashboardSheet.Workbook.Worksheets[shapeName];
                setChartData(shapeChart, dataSheet, rowCursor, showPct);
            }
        }
        // Refills the migration grid and pastes the count or percent widget that matches the new
        // flag.
        CreateDashboardOutflowSummary(rowCursor, dashboardSheet);
    }
    
    /// <summary>
    /// Points the dashboard at data row rowOffset of bucketDataSheet and records that row. Unlike
    /// toggleShowPct, it leaves the pie label format untouched.
    /// </summary>
    public static void SetChartData(int rowOffset, IWorksheet bucketDataSheet,  IWorksheet dashboardSheet, IWorksheet parametersSheet)
    {
        IRange dataRange = bucketDataSheet.Names["ER_DATA"].RefersToRange;
        IRange headerRange = bucketDataSheet.Names["ER_HEADER_ROW"].RefersToRange;
        IRange dateColRange = bucketDataSheet.Names["ER_DATE_COL"].RefersToRange;

        bool showPct = getShowPct(parametersSheet);
        
        int startColNum = 1;
        int endColNum = 12;
        
        int startColNumPie = 14;
        int endColNumPie = 15;
        
        if (showPct)
        {
            startColNum = 17;
            endColNum = 28;
            startColNumPie = 30;
            endColNumPie = 31;
        }

        IChart bucketsChart = dashboardSheet.Shapes["%B Buckets"].Chart;
        ISeries currentSeries = ExcelReportsHelper.getSeriesByName(bucketsChart, "Current");
        currentSeries.XValues = headerRange[0, startColNum, 0, endColNum];
        currentSeries.Values = dataRange[rowOffset, startColNum, rowOffset, endColNum];
        ISeries priorSeries = ExcelReportsHelper.getSeriesByName(bucketsChart, "Prior");
        priorSeries.XValues = headerRange[0, startColNum, 0, endColNum];
        priorSeries.Values = dataRange[rowOffset-1, startColNum, rowOffset-1, endColNum];
        
        ISeries pieSeries = ExcelReportsHelper.getSeriesByName(dashboardSheet.Shapes["%B Pie"].Chart, "Series1");
        pieSeries.XValues = headerRange[0, startColNumPie, 0, endColNumPie];
        pieSeries.Values = dataRange[rowOffset, startColNumPie, rowOffset, endColNumPie];
        
        // ROW_CURSOR keeps the row for toggleShowPct and CreateDashboardChart, and VIEWING_DATE
        // shows that row's date from column 0.
        parametersSheet.Range["ROW_CURSOR"].Value = rowOffset;
        dashboardSheet.Range["VIEWING_DATE"].Value = dataRange[rowOffset,0].Value;
        
        foreach (IShape shape in dashboardSheet.Shapes)
        {
            string shapeName = shape.Name;
            IChart shapeChart = shape.Chart;
            if (shapeChart is not null && Regex.IsMatch(shapeName, @"[0-9]{1,2}\s(In|Out)flow"))
            {
                IWorksheet dataSheet = dashboardSheet.Workbook.Worksheets[shapeName];
                setChartData(shapeChart, dataSheet, rowOffset, showPct);
            }
        }
        CreateDashboardInflowOutflowSummary(rowOffset, dashboardSheet);

    }

    /// <summary>
    /// Points Series1 of one inflow/outflow chart at row rowOffset of its data sheet and sets the
    /// value axis number format to match the view.
    /// </summary>
    private static void setChartData(IChart bucketsChart, IWorksheet dataSheet, int rowOffset, bool showPct)
    {
        IRange dataRange = dataSheet.Names["ER_DATA"].RefersToRange;
        IRange headerRange = dataSheet.Names["ER_HEADER_ROW"].RefersToRange;
        IRange dateColRange = dataSheet.Names["ER_DATE_COL"].RefersToRange;
        
        int startColNum = 1;
        int endColNum = 12;
        
        if (showPct)
        {
            // These PCT columns start one later than the 17 used for the %B Buckets chart.
            startColNum = 18;
            endColNum = 29;
        }
        
        ISeries currentSeries = ExcelReportsHelper.getSeriesByName(bucketsChart, "Series1");
        currentSeries.XValues = headerRange[0, startColNum, 0, endColNum];
        currentSeries.Values = dataRange[rowOffset, startColNum, rowOffset, endColNum];
        
        if (showPct)
        {
            bucketsChart.Axes[AxisType.Value].TickLabels.NumberFormat = "0%";
        }
        else
        {
            bucketsChart.Axes[AxisType.Value].TickLabels.NumberFormat = "0";
        }
    }

    /// <summary>
    /// Adds a 400 by 250 chart at left, top, styled from the template's InflowOutflowBuckets chart
    /// on Settings. It is named after dataSheet so the name-matching loops in SetChartData and
    /// toggleShowPct find it again. It needs the parametersSheet and dashboardSheet fields set and
    /// ROW_CURSOR already written.
    /// </summary>
    public void CreateDashboardChart(string title, IWorksheet dataSheet, int left, int top, int hilightBarNum)
    {
        IRange dataRange = dataSheet.Names["ER_DATA"].RefersToRange;
        IRange headerRange = dataSheet.Names["ER_HEADER_ROW"].RefersToRange;
        IRange dateColRange = dataSheet.Names["ER_DATE_COL"].RefersToRange;
        int rowOffset = Convert.ToInt32(parametersSheet.Range["ROW_CURSOR"].Value);
        bool showPct = getShowPct(parametersSheet);
        
        int startColNum = 1;
        int endColNum = 12;
        
        IChart templateChart = templateSettingsSheet.Shapes["InflowOutflowBuckets"].Chart;
        IShape chartShape = dashboardSheet.Shapes.AddChart(left, top, 400, 250);
        chartShape.Name = dataSheet.Name;
        IChart chart = chartShape.Chart;
        ChartDuplicator.CopyChartSettings(templateChart, chart);
        chart.ChartTitle.Text = title;
        
        if (showPct)
        {
            startColNum = 17;
            endColNum = 28;
        }
        
        ISeries seriesOne = ExcelReportsHelper.getSeriesByName(chart, "Series1");
        seriesOne.XValues = headerRange[0, startColNum, 0, endColNum];
        seriesOne.Values = dataRange[rowOffset, startColNum, rowOffset, endColNum];
        // Only the point at index hilightBarNum gets a fill color set.
        seriesOne.Points[hilightBarNum].Format.Fill.ForeColor.RGB = default(SpreadsheetGear.Color);

        // setChartData then reassigns Series1's ranges and the axis format, so its column choice
        // is the one that remains.
        setChartData(chart, dataSheet, rowOffset, showPct);
    }

    /// <summary>
    /// Delegates to CreateDashboardOutflowSummary; SetChartData calls this name, while
    /// toggleShowPct calls the other one directly.
    /// </summary>
    public static void CreateDashboardInflowOutflowSummary(int rowCursor, IWorksheet dashboardSheet)
    {
        CreateDashboardOutflowSummary(rowCursor, dashboardSheet);
    }

    /// <summary>
    /// Copies the twelve bucket counts at row rowCursor from each sheet named 0 Outflow to 11
    /// Outflow into the 12 by 12 MIGRATION_DATA grid on MigrationSummaryCount, taking grid row i
    /// from sheet i. The count or percent widget, chosen by the Parameters flag, is then pasted
    /// into the dashboard's MIGRATION_WIDGET.
    /// </summary>
    public static void CreateDashboardOutflowSummary(int rowCursor, IWorksheet dashboardSheet)
    {
        IRange outflowSummaryRange = dashboardSheet.Workbook.Worksheets["MigrationSummaryCount"].Names["MIGRATION_DATA"].RefersToRange;
        
        for (int i = 0; i < 12; i++)
        {
            int targetRow = i;
            IRange bucketCountRange = getBucketCountRange(dashboardSheet.Workbook, i + " Outflow", rowCursor);
            for (int j = 0; j < 12; j++)
            {
                int targetCol = j;
                int rowOffset = j;
                // Grid row 2, column 5 receives the value in ER_DATA column 6 of sheet 2 Outflow,
                // because the count range starts at column 1.
                outflowSummaryRange[targetRow, targetCol].Value = bucketCountRange[0, rowOffset].Value;
            }
        }

        IRange outflowWidget = dashboardSheet.Names["MIGRATION_WIDGET"].RefersToRange;

        bool showPct = getShowPct(dashboardSheet.Workbook.Worksheets["Parameters"]);
        IRange sourceWidget = null;

        if (showPct)
        {
            sourceWidget = dashboardSheet.Workbook.Worksheets["MigrationSummary%"].Names["MIGRATION_WIDGET"].RefersToRange;
        }
        else
        {
            sourceWidget = dashboardSheet.Workbook.Worksheets["MigrationSummaryCount"].Names["MIGRATION_WIDGET"].RefersToRange;
        }

        sourceWidget.Copy(outflowWidget, PasteType.FormattedText, PasteOperation.None, false, false);
    }

    /// <summary>
    /// Returns a 1 by 3 range of ER_DATA on the named sheet: row rowCursor, columns 14 to 16.
    /// </summary>
    private static IRange getSummaryRange(IWorkbook workbook, string worksheetName, int rowCursor)
    {
        IWorksheet summarySheet = workbook.Worksheets[worksheetName];
        int startNumberColNum = 14;
        int columnOffset = 0;
        int numberEndOffset = 2;
        return summarySheet.Names["ER_DATA"].RefersToRange[
                rowCursor, //Current row being viewed
                startNumberColNum + columnOffset,
                rowCursor,
                startNumberColNum + numberEndOffset
            ];
    }

    /// <summary>
    /// Returns a 1 by 12 range of ER_DATA: row rowCursor, count columns 1 to 12.
    /// </summary>
    private static IRange getBucketCountRange(IWorkbook workbook, string worksheetName, int rowCursor)
    {
        IWorksheet inflowOutflowBucketSheet = workbook.Worksheets[worksheetName];
        int startCountColNum = 1;
        int endCountColNum = 12;
        return inflowOutflowBucketSheet.Names["ER_DATA"].RefersToRange[
            rowCursor, //Current row being viewed
            startCountColNum,
            rowCursor,
            endCountColNum
        ];
    }

    public static int GetRowOffsetForDate(DateTime date, IWorksheet worksheet)
    {
        // Dates are always read from %B Buckets in the passed worksheet's workbook, whatever sheet
        // is passed.
        IWorksheet sheet = worksheet.Workbook.Worksheets["%B Buckets"];
        IRange dataRange = sheet.Cells["ER_DATA"];
        IRange dateColRange = sheet.Cells["ER_DATE_COL"];
        IRange datesRange = dataRange.Intersect(dateColRange);

        int rowOffset = 0;
        // Scans date serials from the top and stops at the first one on or after date. With
        // serials 100, 130 and 160, a target of 120 gives 1, and a target past 160 gives 3, one
        // past the last row. The result is the first row on or after the date only when dates
        // ascend, and a date cell that is not a number fails the double cast.
        for (; rowOffset < datesRange.RowCount; rowOffset++)
        {
            double dateNum = (double) datesRange[rowOffset, 0].Value;
            DateTime valDate = worksheet.Workbook.NumberToDateTime(dateNum);
            if (valDate >= date) break;
        }

        return rowOffset;
    }

    
}
