/*
 * Exposes the Monte Carlo batch settings kept in named cells of one worksheet as typed properties:
 * output folder, input files, trades per simulation, run count and the fixed-fraction flag.
 * MCBatchTask reads them to prepare its output folder and to configure each Monte Carlo template.
 * Every access resolves its named range again. Folder and file values pass through the chooser
 * behaviours' own get and set helpers.
 */
using JalveVel.Controls;
using SpreadsheetGear;
using System;
using System.Collections.Generic;

namespace JalveVel.Reports
{
    internal class MCBatchInfoWrapper
    {
        private IWorksheet worksheet;

        public MCBatchInfoWrapper(IWorksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        /// <summary>
        /// Expression-bodied, so each read looks the defined name up afresh instead of holding a
        /// range that could go stale.
        /// </summary>
        private IRange outputFolderRange => ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_FOLDER");
        private IRange inputFilesRange => ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_TRADELIST_FILES");
        private IRange tradesPerSimulationRange => ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_MC_TRADESPERSIMULATION");
        private IRange varyFixedFractionRange => ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_MC_VARYFIXEDFRACTION");
        private IRange numberOfRunsRange => ExcelReportsHelper.TryGetNamedRange(worksheet, "ER_SETTING_MC_NUMBEROFRUNS");

        public string OutputFolder
        {
            get { return ChooseFolderBehavior.GetFolder(outputFolderRange); }
            set { ChooseFolderBehavior.SetFolder(value, outputFolderRange); }
        }

        public List<string> InputFilenames
        {
            get { return ChooseFilesBehavior.GetFilenames(inputFilesRange); }
            set { ChooseFilesBehavior.SetFilenames(value, inputFilesRange); }
        }

        public int TradesPerSimulation
        {
            // Convert.ToInt32 rounds a fractional cell number to nearest with halves to even (2.5
            // gives 2, 3.5 gives 4), and a null value gives 0.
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
            // Convert.ToBoolean takes a boolean, or a number where any nonzero value is true; text
            // other than True or False throws.
            get { return Convert.ToBoolean(varyFixedFractionRange.Value); }
            set { varyFixedFractionRange.Value = value; }
        }
    }
}
