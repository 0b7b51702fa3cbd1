/*
 * Reads and writes the multi-file report settings held in named cells on a worksheet, looking each
 * cell up through ExcelReportsHelper.TryGetNamedRange on every access. The Monte Carlo settings
 * use the same names MCTask reads from the Template Info sheet. The two Should* flags decide
 * whether each stage runs from those same cells. Tag names and combinations are delegated to a
 * fresh TagComboRangeWrapper on each call.
 */
using JalveVel.Controls;
using JalveVel.Core;
using SpreadsheetGear;
using System.Collections.Generic;

namespace JalveVel.Reports
{
    class MFInfoWrapper
    {
        private IWorksheet worksheet;

        public MFInfoWrapper(IWorksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        private IRange inputFilesRange { get { return ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_TRADELIST_FILES"); } }
        private IRange inputTaggingFileRange { get { return ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_TAGGING_FILE"); } }
        private IRange tradesPerSimulationRange { get { return ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_MC_TRADESPERSIMULATION"); } }
        private IRange varyFixedFractionRange { get { return ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_MC_VARYFIXEDFRACTION"); } }
        private IRange numberOfRunsRange { get { return ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_MC_NUMBEROFRUNS"); } }

        public List<string> TradeSimulationReportFilenames
        {
            get { return ChooseFilesBehavior.GetFilenames(inputFilesRange); }
            set { ChooseFilesBehavior.SetFilenames(value, inputFilesRange); }
        }

        public string TagLayoutFile
        {
            // Reading resolves the stored text through PathResolver, while writing stores the
            // given value as is.
            get { return PathResolver.ResolveFolderPath(inputTaggingFileRange.Text); }
            set { inputTaggingFileRange.Value = value; }
        }

        public int TradesPerSimulation
        {
            // Convert.ToInt32 rounds a fractional cell value to the nearest integer, with halves
            // going to even.
            get { return System.Convert.ToInt32(tradesPerSimulationRange.Value); }
            set { tradesPerSimulationRange.Value = value; }
        }

        public int NumberOfRuns
        {
            get { return System.Convert.ToInt32(numberOfRunsRange.Value); }
            set { numberOfRunsRange.Value = value; }
        }

        public bool VaryFixedFraction
        {
            get { return System.Convert.ToBoolean(varyFixedFractionRange.Value); }
            // Stored as 1 or 0. Reading converts the cell value back, so any non-zero number reads
            // as true.
            set { varyFixedFractionRange.Value = value ? 1 : 0; }
        }

        public bool ShouldRunTaggingAndMultiFactor
        {
            get { return !string.IsNullOrWhiteSpace(inputTaggingFileRange.Text); }
        }
        public bool ShouldRunMonteCarlo
        {
            // Monte Carlo runs only for a positive trades-per-simulation count, so 0 or a negative
            // value turns it off.
            get { return TradesPerSimulation > 0; }
        }

        public List<string> TagNames
        {
            get { 
                var tagComboRange = new TagComboRangeWrapper(worksheet); 
                return tagComboRange.GetTagNamesFromWorksheet(worksheet); 
            }
        }

        public List<List<bool>> TagCombos
        {
            get { 
                var tagComboRange = new TagComboRangeWrapper(worksheet); 
                return tagComboRange.GetTagCombosFromWorksheet(worksheet); 
            }
        }

        public void PopulateTagComboRange(List<string> tagNames, List<List<bool>> tagCombos)
        {
            var tagComboRange = new TagComboRangeWrapper(worksheet);
            tagComboRange.PopulateTagComboRange(tagNames, tagCombos);
        }
    }
}
