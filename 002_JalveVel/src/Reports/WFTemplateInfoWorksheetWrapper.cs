/*
 * Reads walk-forward settings from a template workbook: paths, the overall date range, the
 * in-sample and out-of-sample window lengths and units, and the Monte Carlo and tag settings
 * passed on to each multifactor run. Every property re-reads its cell on each access, and nothing
 * is cached. Some names are looked up on the "Template Info" sheet and others in the workbook's
 * own names collection.
 */
using System;
using System.Collections.Generic;
using JalveVel.Core;
using JalveVel.Edge;
using SpreadsheetGear;

namespace JalveVel.Reports {
	class WFTemplateInfoWorksheetWrapper {
		IWorkbook templateWorkbook;
		IWorksheet templateInfoSheet;

		internal WFTemplateInfoWorksheetWrapper(IWorkbook templateWorkbook) {
			this.templateWorkbook = templateWorkbook;
			templateInfoSheet = templateWorkbook.Worksheets["Template Info"];
		}
		/// <summary>
		/// Unlike OutputFolder, this setting has no fallback when its name is absent.
		/// </summary>
		public string ConfigFileName => PathResolver.ResolveFolderPath(ExcelReportsHelper.TryGetNamedRange(templateInfoSheet, "ER_SETTING_FILE").Text);

		/// <summary>
		/// Falls back to the user reports folder when the sheet has no ER_SETTING_FOLDER name; a
		/// name that is present is resolved through PathResolver.
		/// </summary>
		public string OutputFolder {
			get {
				IRange outputFolderRange = ExcelReportsHelper.TryGetNamedRange(templateInfoSheet, "ER_SETTING_FOLDER");
				string folder = PathResolver.UserReportsDir;
				if (outputFolderRange != null) {
					folder = PathResolver.ResolveFolderPath(outputFolderRange.Text);
				}
				return folder;
			}
		}
		/// <summary>
		/// Either date may come back null; the walk-forward task needs both to be set.
		/// </summary>
		public DateTime? From => ExcelReportsHelper.GetCellDate(templateWorkbook.Names["ER_SETTING_FROM"].RefersToRange); 
		public DateTime? To => ExcelReportsHelper.GetCellDate(templateWorkbook.Names["ER_SETTING_TO"].RefersToRange);

		/// <summary>
		/// If the cell holds a fractional number, Convert.ToInt32 rounds it to the nearest integer
		/// with halves going to even, so 2.5 becomes 2.
		/// </summary>
		public int InSampleLength => Convert.ToInt32(templateWorkbook.Names["ER_SETTING_INSAMPLE_LENGTH"].RefersToRange.Value);
		public int OutSampleLength => Convert.ToInt32(templateWorkbook.Names["ER_SETTING_OUTSAMPLE_LENGTH"].RefersToRange.Value);

		public DWMY? InSampleDWMY => ExcelReportsHelper.GetCellDWMY(templateWorkbook.Names["ER_SETTING_INSAMPLE_DWMY"].RefersToRange);
		public DWMY? OutSampleDWMY => ExcelReportsHelper.GetCellDWMY(templateWorkbook.Names["ER_SETTING_OUTSAMPLE_DWMY"].RefersToRange);

		public string TagLayoutFile {
			get {
				return PathResolver.ResolveFolderPath(inputTaggingFileRange.Text);
			}
			set {

			}
		}
		public int TradesPerSimulation {
			get {
				return Convert.ToInt32(TradesPerSimulationRange.Value);
			}
			set {

			}
		}
		public int NumberOfRuns {
			get {
				return Convert.ToInt32(numberOfRunsRange.Value);
			}
			set {

			}
		}
		public bool VaryFixedFraction {
			get {
				return Convert.ToBoolean(varyFixedFractionRange.Value);
			}
			set {

			}
		}

		public System.Collections.Generic.List<string> TagNames {
			get { 
				// A new TagComboRangeWrapper is built on each access, so TagNames and TagCombos
				// each read the sheet afresh.
				TagComboRangeWrapper tagComboRange = new TagComboRangeWrapper(this.templateInfoSheet);
				return tagComboRange.GetTagNamesFromWorksheet(templateInfoSheet);
			} 
		}
		public System.Collections.Generic.List<System.Collections.Generic.List<bool>> TagCombos {
			get {
				TagComboRangeWrapper tagComboRange = new TagComboRangeWrapper(this.templateInfoSheet);
				return tagComboRange.GetTagCombosFromWorksheet(templateInfoSheet);
			}
		}
	
		IRange inputTaggingFileRange => ExcelReportsHelper.TryGetNamedRange(templateInfoSheet, "ER_SETTING_TAGGING_FILE");
		IRange TradesPerSimulationRange => ExcelReportsHelper.TryGetNamedRange(templateInfoSheet, "ER_SETTING_MC_TRADESPERSIMULATION");
		IRange varyFixedFractionRange => ExcelReportsHelper.TryGetNamedRange(templateInfoSheet, "ER_SETTING_MC_VARYFIXEDFRACTION");
		IRange numberOfRunsRange => ExcelReportsHelper.TryGetNamedRange(templateInfoSheet, "ER_SETTING_MC_NUMBEROFRUNS");
	}
}
