/*
 * Reads and writes batch-run settings kept in named cells on one worksheet. Each private range
 * property looks its name up again on every access, so the public properties always reflect the
 * current sheet contents. File and folder paths pass through the chooser helpers, and dates pass
 * through the workbook's serial-number conversion. Flags and counts go through Convert.
 */
using JalveVel.Controls;
using SpreadsheetGear;
using System;

namespace JalveVel.Reports
{
    class TSBatchInfoWrapper
    {
        /// <summary>
        /// Worksheet holding the ER_SETTING_* names; every property reads and writes through it.
        /// </summary>
        IWorksheet worksheet;

        internal TSBatchInfoWrapper(IWorksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public IWorkbook Workbook
        {
            get { return worksheet.Workbook; }
        }

        /// <summary>
        /// Resolved on each call rather than cached, so a name added or moved after construction is
        /// still found.
        /// </summary>
        IRange outputFolderRange
        {
            get { return ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_FOLDER"); }
        }

        IRange inputFileRange
        {
            get { return ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_FILE"); }
        }

        IRange fromRange
        {
            get { return ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_FROM"); }
        }

        IRange toRange
        {
            get { return ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_TO"); }
        }

        IRange overrideDatesRange
        {
            get { return ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_OVERRIDEDATES"); }
        }

        IRange overrideSymbolListRange
        {
            get { return ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_OVERRIDESYMBOLLIST"); }
        }

        IRange tradesPerSimulationRange
        {
            get { return ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_MC_TRADESPERSIMULATION"); }
        }

        IRange varyFixedFractionRange
        {
            get { return ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_MC_VARYFIXEDFRACTION"); }
        }

        IRange numberOfRunsRange
        {
            get { return ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_MC_NUMBEROFRUNS"); }
        }

        public string ConfigFileName
        {
            get { return ChooseFileBehavior.GetFile(inputFileRange); }
            set { ChooseFileBehavior.SetFile(value, inputFileRange); }
        }


        public string OutputFolder
        {
            get { return ChooseFolderBehavior.GetFolder(outputFolderRange); }
            set { ChooseFolderBehavior.SetFolder(value, outputFolderRange); }
        }

        public bool IsOverrideDates
        {
            get
            {
                // A numeric cell converts to true when nonzero, so the 1 or 0 written by the
                // setter and an Excel TRUE/FALSE both read back as expected.
                return Convert.ToBoolean(overrideDatesRange.Value);
            }
            set
            {
                // Stored as 1 or 0 rather than as a boolean; the getter's Convert.ToBoolean
                // accepts either form.
                overrideDatesRange.Value = value ? 1 : 0;
            }
        }

        public bool IsOverrideSymbolList
        {
            get
            {
                return Convert.ToBoolean(overrideSymbolListRange.Value);
            }
            set
            {
                overrideSymbolListRange.Value = value ? 1 : 0;
            }
        }

        public DateTime? From
        {
            // The getter is nullable, so a cell without a usable date can come back as no date;
            // callers check HasValue or null before using it.
            get { return ExcelReportsHelper.GetCellDate(fromRange); }
            set
            {

                // The setter requires a value. It converts the date to the workbook's serial
                // number so the cell holds a true Excel date.
                fromRange.Value = Workbook.DateTimeToNumber(value.Value);
            }
        }

        public DateTime? To
        {
            get { return ExcelReportsHelper.GetCellDate(toRange); }
            set { toRange.Value = Workbook.DateTimeToNumber(value.Value); }
        }

        public int TradesPerSimulation
        {
            // Convert.ToInt32 rounds a fractional cell to the nearest integer, with halves going
            // to even: 2.5 gives 2 and 3.5 gives 4.
            get { return Convert.ToInt32(tradesPerSimulationRange.Value); }
            set { tradesPerSimulationRange.Value = value; }
        }

        public int NumberOfRuns
        {
            get { return Convert.ToInt32(numberOfRunsRange.Value); }
            set { numberOfRunsRange.Value = value; }
        }

        public bool VaryFixedFraction
        {
            get { return Convert.ToBoolean(varyFixedFractionRange.Value); }
            // Unlike the two override flags, this writes a boolean, so the cell holds TRUE or
            // FALSE.
            set { varyFixedFractionRange.Value = value; }
        }
    }
}
