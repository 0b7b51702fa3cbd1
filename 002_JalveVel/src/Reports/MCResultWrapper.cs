/*
 * Reads the Monte Carlo summary area of a report worksheet through workbook names rather than
 * fixed cell addresses, so ranges that were moved or resized are still found. Every range property
 * looks its name up again on each access, so it sees the extents that MCTask re-points while
 * building the report. The two record builders walk the rows of ER_DISTRIBUTION_SUMMARY_DATA. For
 * each row they intersect a field's column with that row, which gives a live cell reference rather
 * than a copied value.
 */
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.Design;

namespace JalveVel.Reports
{
    /// <summary>
    /// Used to interact with DistributionSummaryContents sheets in High Fidelity Montecarlo.xlsx .
    /// Implementation: uses range names to access individual parameters and read data 
    /// (which makes the implementation work with modified versions of the file).
    /// </summary>
    class MCResultWrapper
    {
        public IWorksheet Worksheet { get { return worksheet; } }
        private  IWorksheet worksheet;

        public MCResultWrapper(IWorksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        /// <summary>
        /// Resolved anew on every access, so the wrapper always sees the range as currently
        /// defined, including after MCTask shrinks or grows it.
        /// </summary>
        private IRange originalReturnsRange { get { return worksheet.Names["ER_ORIGINAL_RETURNS"].RefersToRange; } }
        private IRange distSummaryRange { get { return worksheet.Names["ER_DISTRIBUTION_SUMMARY_DATA"].RefersToRange; } }
        private IRange fieldsMonteCarloRange { get { return worksheet.Names["ER_FIELDS_MONTECARLO"].RefersToRange; } }

        /// <summary>
        /// Each ER_FIELD_* name marks a cell in one summary column. Only its column matters, since
        /// it is widened with EntireColumn before being intersected with a data row.
        /// </summary>
        private IRange fixedFractionRange { get { return worksheet.Names["ER_FIELD_FF"].RefersToRange; } }
        private IRange fe5Range { get { return worksheet.Names["ER_FIELD_FE5"].RefersToRange; } }
        private IRange fe50Range { get { return worksheet.Names["ER_FIELD_FE50"].RefersToRange; } }
        private IRange fe95Range { get { return worksheet.Names["ER_FIELD_FE95"].RefersToRange; } }
        private IRange md5Range { get { return worksheet.Names["ER_FIELD_MD5"].RefersToRange; } }
        private IRange md50Range { get { return worksheet.Names["ER_FIELD_MD50"].RefersToRange; } }
        private IRange md95Range { get { return worksheet.Names["ER_FIELD_MD95"].RefersToRange; } }

        /// <summary>
        /// Returns all cells with numeric values in the range named 'ER_ORIGINAL_RETURNS', as a list.
        /// This does not consider the placement of these cells in the workbook; the result
        /// is a simple list.
        /// </summary>
        /// <returns></returns>
        public List<double> GetOriginalReturns()
        {
            List<double> returnsShortRange = new List<double>();
            // Cells are visited in the range's enumeration order. Blank, text and error cells are
            // dropped, so the list can be shorter than the range.
            foreach (IRange item in originalReturnsRange)
            {
                if (item.ValueType == SpreadsheetGear.ValueType.Number)
                {
                    returnsShortRange.Add(Convert.ToDouble(item.Value));
                }
            }
            return returnsShortRange;
        }

        /// <summary>
        /// Gets DistributionSummaryRecords for each row in the report's DistributionSummary table, from the
        /// MonteCarlo worksheet.
        /// </summary>
        /// <returns></returns>
        public List<DistributionSummaryRecord> GetDistributionSummaryReport()
        {
            var list = new List<DistributionSummaryRecord>();
            // Builds one record per row of the summary range. If no distribution was run, the
            // range keeps one cleared row, so one record of empty cells comes back.
            for (int row = 0; row < distSummaryRange.RowCount; row++)
            {
                var record = new DistributionSummaryRecord();
                // FixedFraction is intersected with the row's first cell only, not the whole row.
                // It is therefore a cell only when the fixed-fraction column is the summary
                // range's first column; the other fields intersect the entire row.
                record.FixedFraction = fixedFractionRange.EntireColumn.Intersect(distSummaryRange[row, 0]);
                record.FE5 = fe5Range.EntireColumn.Intersect(distSummaryRange[row, 0].EntireRow);
                record.FE50 = fe50Range.EntireColumn.Intersect(distSummaryRange[row, 0].EntireRow);
                record.FE95 = fe95Range.EntireColumn.Intersect(distSummaryRange[row, 0].EntireRow);
                record.MD5 = md5Range.EntireColumn.Intersect(distSummaryRange[row, 0].EntireRow);
                record.MD50 = md50Range.EntireColumn.Intersect(distSummaryRange[row, 0].EntireRow);
                record.MD95 = md95Range.EntireColumn.Intersect(distSummaryRange[row, 0].EntireRow);
                list.Add(record);
            }
            return list;
        }

        /// <summary>
        /// Holds live cell references, not values. Reading a property later returns whatever the
        /// sheet holds at that time.
        /// </summary>
        public class DistributionSummaryRecord
        {
            public IRange FixedFraction { get; set; }
            public IRange FE5 { get; set; }
            public IRange FE50 { get; set; }
            public IRange FE95 { get; set; }
            public IRange MD5 { get; set; }
            public IRange MD50 { get; set; }
            public IRange MD95 { get; set; }
        }

        /// <summary>
        /// Gets SummaryRecords from the MonteCarloHF Report.
        /// </summary>
        /// <returns></returns>
        public List<SummaryRecord> GetSummaryRecords()
        {
            var list = new List<SummaryRecord>();
            // Uses the same row count as GetDistributionSummaryReport, but the fields come from
            // whichever cells of ER_FIELDS_MONTECARLO carry names.
            for (int row = 0; row < distSummaryRange.RowCount; row++)
            {
                var record = new SummaryRecord();
                record.MonteCarloValues = GetListValues(row);
                list.Add(record);
            }
            return list;
        }

        public class SummaryRecord
        {
            public List<KeyValuePair<string, IRange>> MonteCarloValues {  get; set; }
        }

        /// <summary>
        /// For each cell in ER_FIELDS_MONTECARLO that has a defined name, pairs that name with the
        /// cell where its column meets the given summary row. Unnamed cells are skipped, and the
        /// list keeps the field range's order. rowOffset is zero-based within
        /// ER_DISTRIBUTION_SUMMARY_DATA.
        /// </summary>
        public List<KeyValuePair<string, IRange>> GetListValues(int rowOffset)
        {
            var valueList = new List<KeyValuePair<string, IRange>>();
            IRange distributionSummary = worksheet.Names["ER_DISTRIBUTION_SUMMARY_DATA"].RefersToRange;
            foreach (IRange field in fieldsMonteCarloRange)
            {
                IName fieldName = field.Name;
                if (fieldName != null)
                {
                    IRange dataRange = field.EntireColumn.Intersect(distributionSummary[rowOffset, 0].EntireRow);
                    KeyValuePair<string, IRange> keyValue = new KeyValuePair<string, IRange>(fieldName.Name, dataRange);
                    valueList.Add(keyValue);
                }
            }
            return valueList;
        }

        /// <summary>
        /// Delegates to ExcelReportsHelper with this wrapper's worksheet and returns a bool result
        /// together with the out range.
        /// </summary>
        public bool TryGetWorksheetRange(string rangeName, out IRange range)
        {
            return ExcelReportsHelper.TryGetWorksheetRange(worksheet, rangeName, out range);
        }
    }
}
