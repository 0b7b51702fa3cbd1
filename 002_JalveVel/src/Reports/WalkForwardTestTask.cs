/*
 * Runs a walk-forward test from a template workbook. The overall date range is cut into
 * consecutive in-sample/out-of-sample windows. For each window, a trade simulation batch runs once
 * per half, and its summary rows are appended to the TradeSimulationSummary sheet. Those rows are
 * then grouped by window and half, and each group's reports feed one multifactor analysis whose
 * summary rows go to the MultiFactorSummary sheet. The template workbook, with both sheets filled,
 * is saved as the report. Child tasks run one after another and share this task's progress
 * reporter and symbol list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalveVel.Core;
using JalveVel.Edge;
using SpreadsheetGear;

namespace JalveVel.Reports {
	class WalkForwardTestTask : ExcelTask {
		/// <summary>
		/// Passed unchanged to every trade simulation batch.
		/// </summary>
		public HashSet<string> inclusionSymbols { get; set; }

		/// <summary>
		/// This settings wrapper and the two sheet wrappers below all point into the same template
		/// workbook that is saved at the end.
		/// </summary>
		private WFTemplateInfoWorksheetWrapper templateWrapper;
		private WFTradeSimulationSummaryWorksheetWrapper tsSummaryWorksheetWrapper;
		private WFMFSummaryWorksheetWrapper mfSummaryWorksheetWrapper;

		internal WalkForwardTestTask(IWorkbook templateWorkbook) : base(templateWorkbook) {
			this.templateWrapper = new WFTemplateInfoWorksheetWrapper(templateWorkbook);
			this.tsSummaryWorksheetWrapper = new WFTradeSimulationSummaryWorksheetWrapper(templateWorkbook.Worksheets["TradeSimulationSummary"]);
			this.mfSummaryWorksheetWrapper = new WFMFSummaryWorksheetWrapper(templateWorkbook.Worksheets["MultiFactorSummary"]);
		}
		protected override string DisplayName => "Excel Report";
		public override Version MinRequiredTemplateLicense => new Version(2024, 4);
		protected override bool DoExcelTask() {
			ReportFilename = createExcelWorkbook(templateWorkbook);
			return false;
		}
		private string createExcelWorkbook(IWorkbook templateWorkbook) {
			ReportProgress(0, "Creating Spreadsheet", 0);
			string excelInputFilename = templateWrapper.ConfigFileName;
			string outputFolder = templateWrapper.OutputFolder;

			// A failure to create the folder surfaces as a FileNotFoundException carrying the
			// folder path, with the original error as its inner exception.
			if (!Directory.Exists(outputFolder)) {
				try {
					Directory.CreateDirectory(outputFolder);
				} catch (Exception ex) {
					throw new FileNotFoundException("Unable to create folder", outputFolder, ex);
				}
			}
			// Date ranges
			DateTime? from = templateWrapper.From;
			DateTime? to = templateWrapper.To;
			int numer = templateWrapper.InSampleLength;
			DWMY instDWMY = templateWrapper.InSampleDWMY.Value;
			int outsampLength = templateWrapper.OutSampleLength;
			DWMY outSampDWMY = templateWrapper.OutSampleDWMY.Value;

			List<DateTime> inSampleStarts = new List<DateTime>();
			List<DateTime> inSampleEnds = new List<DateTime>();
			List<DateTime> outSampleStarts = new List<DateTime>();
			List<DateTime> outSampleEnds = new List<DateTime>();

			// Casting From and To to DateTime throws InvalidOperationException when either is
			// null, as the .Value reads above do for an empty unit cell.
			getWFStartEndDates((DateTime)from, (DateTime)to, numer, instDWMY, outsampLength, outSampDWMY,
										inSampleStarts, inSampleEnds, outSampleStarts, outSampleEnds);

			// make a generic simulation batch object
			for (int i = 0; i < inSampleStarts.Count; ++i) {
				// Integer percentage of windows done; window 2 of 8 reports 25.
				ReportProgress(100 * i / inSampleStarts.Count, $"Processing batch Simulation: {i}", 0);
				// Add TradeSimulationSummary worksheet

				foreach (bool inSample in new[] { true, false }) {
				// Each window runs twice, in-sample first, with its dates taken from the matching
				// list entries.
				DateTime windowFrom = inSample ? inSampleStarts[i] : outSampleStarts[i];
				DateTime windowTo = inSample ? inSampleEnds[i] : outSampleEnds[i];
				// Each run opens its own copy of the batch template and sets its own dates on it.
				IWorkbook tradeSimWorkbook = ExcelReportsHelper.OpenTemplateViaStream(PathResolver.SystemTemplateTradeSimulationBatch);
				// This local hides the field of the same name, so the walk-forward settings below
				// are read through this.templateWrapper.
				TSBatchInfoWrapper templateWrapper = new TSBatchInfoWrapper(tradeSimWorkbook.Worksheets["Template Info"]);

				templateWrapper.ConfigFileName = this.templateWrapper.ConfigFileName;
				templateWrapper.OutputFolder = this.templateWrapper.OutputFolder;
				templateWrapper.IsOverrideDates = true;
				templateWrapper.From = windowFrom;
				templateWrapper.To = windowTo;

				TSBatchTask tradeSimulationTask = new TSBatchTask(tradeSimWorkbook);
				tradeSimulationTask.inclusionSymbols = inclusionSymbols;
				tradeSimulationTask.SymbolList = SymbolList;
				tradeSimulationTask.TaskStart(this.progress); // will start background worker and wait for it to finish

				// Copies the batch's summary rows into TradeSimulationSummary, stamped with window
				// number i and the half.
				reportTradeSimBatchResults(tradeSimulationTask.ReportFilename, inSample, i, windowFrom, windowTo);
				}
			}



			// Remove templateInfo row
			tsSummaryWorksheetWrapper.RemoveFormatRow();

			// TradeSimulationSummary worksheet 
			foreach(var newGroup in tsSummaryWorksheetWrapper.GetSummaryReportRecords().GroupBy(record => new { record.SampleNum, record.InSample })
				.Select(newGroup => newGroup)) { // linq to create groups

				// Create filename array
				List < string > fileNames = newGroup.Where(record=> record.Filename != null)
					.Select(record => record.Filename ).ToList();


				// Create worksheet filled with info
				IWorkbook multifactorReportWorkbook = ExcelReportsHelper.OpenTemplateViaStream(PathResolver.SystemTemplateMultiFactorAnalysis);
				MFInfoWrapper templateMWrapper = new MFInfoWrapper(multifactorReportWorkbook.Worksheets["Template Info"]);
				// These are the report paths from this group's summary rows; they are read after
				// RemoveFormatRow, so the format row is not among them.
				templateMWrapper.TradeSimulationReportFilenames = fileNames;
				templateMWrapper.TagLayoutFile = this.templateWrapper.TagLayoutFile;
				templateMWrapper.NumberOfRuns = this.templateWrapper.NumberOfRuns;
				templateMWrapper.TradesPerSimulation = this.templateWrapper.TradesPerSimulation;
				templateMWrapper.VaryFixedFraction = this.templateWrapper.VaryFixedFraction;
				// Tag names and combinations come straight from the walk-forward template.
				templateMWrapper.PopulateTagComboRange(this.templateWrapper.TagNames, this.templateWrapper.TagCombos);

				MFTask multifactorReportTask = new MFTask(multifactorReportWorkbook) { SymbolList = SymbolList };
				multifactorReportTask.TaskStart(this.progress);

				// Create MultifactorReportWorksheetWrapper
				MFSummaryWrapper multifactorReportSummaryWrapper = new MFSummaryWrapper(Factory.GetWorkbook(multifactorReportTask.ReportFilename).Worksheets["Summary"]);
				// Make a new records
				WFTSSummaryRecord tradeSimRecordToCopy= newGroup.FirstOrDefault();
				// Every multifactor summary row becomes one MultiFactorSummary row stamped with
				// the window details of the group's first trade simulation row; all rows in a
				// group come from the same window half, so they share its number and dates.
				foreach (var record in multifactorReportSummaryWrapper.GetSummaryReportRecords()) {
					WFMFSummaryWorksheetWrapper.SummaryReportRecord reportWorksheetRecord = new WFMFSummaryWorksheetWrapper.SummaryReportRecord();
					reportWorksheetRecord.SampleNum = tradeSimRecordToCopy.SampleNum;
					reportWorksheetRecord.InSample = tradeSimRecordToCopy.InSample;
					reportWorksheetRecord.SampleStart = tradeSimRecordToCopy.SampleStartDate;
					reportWorksheetRecord.SampleEnd = tradeSimRecordToCopy.SampleEndDate;
					reportWorksheetRecord.MFReportRecord = record;


					this.mfSummaryWorksheetWrapper.AddNewReportRow(reportWorksheetRecord);
				}


			}

			// Drops the MultiFactorSummary format row once every row, tag columns included, has
			// been added.
			this.mfSummaryWorksheetWrapper.RemoveFormatRow();

			// The filled template workbook is what gets saved, under the name WalkForwardTest in
			// the output folder.
			return ExcelReportsHelper.SaveExcelReport(templateWorkbook, "WalkForwardTest", outputFolder);
		}
			

		/// <summary>
		/// Opens the batch's result workbook and appends one TradeSimulationSummary row for each
		/// record on its Summary sheet.
		/// </summary>
		private void reportTradeSimBatchResults(string resultFilename, bool inSample, int sampleNum, DateTime sampleStart, DateTime sampleEnd) {
			TSBatchSummaryWrapper resultWrapper = new TSBatchSummaryWrapper(Factory.GetWorkbook(resultFilename).Worksheets["Summary"]);
			var records = resultWrapper.GetSummaryReportRecords();
			foreach (var record in records) {
				// Finds a trade simulation value by key suffix and takes the first match.
				object value(string name) => record.TradeSimValues.FirstOrDefault(v => v.Key.EndsWith(name)).Value?.Value;
				// The first hyperlink's address, the full report path, becomes the row's file name
				// and is later read back for the multifactor runs.
				tsSummaryWorksheetWrapper.AddNewReportRow(record.FileTag.Value, value("TS_TRADE_COUNT_ALL"), value("TS_AVG_PROFIT_PCT_ALL"), value("TS_TRADE_LENGTH_AVG"), value("TS_TRADE_PCT_WIN"),
					record.FileLink.Hyperlinks[0].Address, sampleNum, inSample, sampleStart, sampleEnd);
			}
		}
		/// <summary>
		/// Fills the four lists in step, one entry per window. The in-sample part starts at
		/// startDate and the out-of-sample part follows it directly. The next window starts the day
		/// after the out-of-sample end, so windows never overlap. With 12 and 3 months over a
		/// 60-month range ending on the last day of month 60, windows step by 15 months and four of
		/// them fit. The first window whose out-of-sample end passes simEnd is not added and ends
		/// the loop.
		/// </summary>
		private void getWFStartEndDates(DateTime simStart, DateTime simEnd, int inSampleLength, DWMY inSampleDWMY, int outSampleLength, DWMY outSampleDWMY,
													List<DateTime> inSampleStarts, List<DateTime> inSampleEnds, List<DateTime> outSampleStarts, List<DateTime> outSampleEnds) {

			if (inSampleLength <= 0)
				throw new ArgumentException("InSample length must be > 0");
			if (outSampleLength <= 0)
				throw new ArgumentException("OutSample length must be > 0");

			DateTime startDate = simStart;
			DateTime previousStart;
			do {
				DateTime instSampStart = startDate;
				// AddDays(-1) makes the end inclusive: the last day before the period boundary.
				DateTime instSampEnd = instSampStart.AddPeriods(inSampleLength, inSampleDWMY).AddDays(-1);
				DateTime outSampStart = instSampEnd.AddDays(1);
				DateTime outSampEnd = outSampStart.AddPeriods(outSampleLength, outSampleDWMY).AddDays(-1);

				if (outSampEnd > simEnd)
					return;

				inSampleStarts.Add(instSampStart);
				inSampleEnds.Add(instSampEnd);
				outSampleStarts.Add(outSampStart);
				outSampleEnds.Add(outSampEnd);

				previousStart = startDate;
				startDate = outSampEnd + new TimeSpan(1, 0, 0, 0);

			} while (startDate > previousStart);

			// Reached only if a step fails to move startDate forward, which would otherwise loop
			// forever.
			throw new InvalidOperationException("Simulation dates error, please check input and try again");
		}
	}
}
