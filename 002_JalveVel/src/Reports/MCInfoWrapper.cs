/*
 * Wraps the Template Info sheet of a Monte Carlo template workbook, exposing its input filename,
 * trades per simulation, run count and fixed-fraction flag as properties. MCBatchTask sets these
 * before starting an MCTask on the same workbook. Each property resolves its named range again on
 * every access.
 */
using System;
using JalveVel.Core;
using SpreadsheetGear;

namespace JalveVel.Reports
{
    internal class MCInfoWrapper
    {
        private IWorksheet templateInfoSheet;

        private IRange inputFileRange => ExcelReportsHelper.TryGetNamedRange(templateInfoSheet, "ER_SETTING_FILENAME");
        private IRange tradesPerSimulationRange => ExcelReportsHelper.TryGetNamedRange(templateInfoSheet, "ER_SETTING_MC_TRADESPERSIMULATION");
        private IRange varyFixedFractionRange => ExcelReportsHelper.TryGetNamedRange(templateInfoSheet, "ER_SETTING_MC_VARYFIXEDFRACTION");
        private IRange numberOfRunsRange => ExcelReportsHelper.TryGetNamedRange(templateInfoSheet, "ER_SETTING_MC_NUMBEROFRUNS");

        public string TradeSimulationFilename
        {
            // Convert.ToString turns a null cell value into an empty string and a number into its
            // text.
            get { return Convert.ToString(inputFileRange.Value); }
            set { inputFileRange.Value = value; }
        }
        public int TradesPerSimulation
        {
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
            set { varyFixedFractionRange.Value = value; }
        }

        public MCInfoWrapper(IWorkbook templateWorkbook)
        {
            this.templateInfoSheet = templateWorkbook.Worksheets["Template Info"];
        }
    }
}
