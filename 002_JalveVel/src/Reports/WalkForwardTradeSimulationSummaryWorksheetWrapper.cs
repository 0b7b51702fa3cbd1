/*
 * Maintains the TradeSimulationSummary sheet, one row per trade simulation result, stamped with
 * the walk-forward window number, half and dates. Its layout uses the same kind of names as the
 * multifactor summary sheet: ER_DATA for the data block, whose first row holds the formats to
 * copy, and ER_FIELD_* names for the columns. AddNewReportRow appends rows, RemoveFormatRow drops
 * the format row, and GetSummaryReportRecords reads the rows back. Reading must come after
 * RemoveFormatRow, or the format row is returned as a record.
 */
using System;
using System.Collections.Generic;
using SpreadsheetGear;

namespace JalveVel.Reports {
	class WFTradeSimulationSummaryWorksheetWrapper {
		private IWorksheet worksheet;
		internal WFTradeSimulationSummaryWorksheetWrapper(IWorksheet worksheet) {
			this.worksheet = worksheet;
		}
		IRange sampleNumRange => worksheet.Names["ER_FIELD_SAMPLENUM"].RefersToRange;
		/// <summary>
		/// This sheet's in/out column is named ER_FIELD_INOROUT, unlike ER_FIELD_INOUT on the
		/// multifactor sheet.
		/// </summary>
		IRange inOutRange => worksheet.Names["ER_FIELD_INOROUT"].RefersToRange;
		IRange sampleStartDateRange => worksheet.Names["ER_FIELD_SAMPLESTART"].RefersToRange;
		IRange sampleEndDateRange => worksheet.Names["ER_FIELD_SAMPLEEND"].RefersToRange;
		IRange tagRange => worksheet.Names["ER_FIELD_FILETAG"].RefersToRange;
		IRange tradeCountRange => worksheet.Names["ER_FIELD_TL_COUNT"].RefersToRange;
		IRange avgPctRange => worksheet.Names["ER_FIELD_TL_AVGRETURN"].RefersToRange;
		IRange avgNumBarsPerTradeRange => worksheet.Names["ER_FIELD_TL_AVGDAYS"].RefersToRange;
		IRange winPctRange => worksheet.Names["ER_FIELD_TL_PCTPOS"].RefersToRange;
		IRange filenameRange => worksheet.Names["ER_FIELD_FILENAME"].RefersToRange;

		internal void AddNewReportRow(object tag, object tradeCount, object avgPct, object avgNumBars, object winPct
			, object filename, int sampleNum, bool inSample, DateTime sampleStartDate, DateTime sampleEndDate) {
			// Copies row 0's formats onto the row below the block, then widens ER_DATA by that row
			// so the next append lands one row further down.
			IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);
				IRange insertRow = dataFillRange[0, 0, 0, dataFillRange.ColumnCount - 1];
			    IRange newRow = dataFillRange[dataFillRange.RowCount, 0, dataFillRange.RowCount, dataFillRange.ColumnCount-1];
				insertRow.Copy(newRow, PasteType.Formats, PasteOperation.None, false, false);

			// update data range to include new row
			dataFillRange = dataFillRange[0, 0, dataFillRange.RowCount, dataFillRange.ColumnCount - 1];
			worksheet.Names.Add("ER_DATA", "=" + dataFillRange?.ToString());

			// Last row of the widened block, e.g. 3 when it holds the format row and three data
			// rows.
			int newRowNum = dataFillRange.RowCount - 1;
			dataFillRange.Intersect(tagRange.EntireColumn)[newRowNum, 0].Value = tag;
			dataFillRange.Intersect(tradeCountRange.EntireColumn)[newRowNum, 0].Value = tradeCount;
			dataFillRange.Intersect(avgPctRange.EntireColumn)[newRowNum, 0].Value = avgPct;
			dataFillRange.Intersect(avgNumBarsPerTradeRange.EntireColumn)[newRowNum, 0].Value = avgNumBars;
			dataFillRange.Intersect(winPctRange.EntireColumn)[newRowNum, 0].Value = winPct;
			dataFillRange.Intersect(sampleNumRange.EntireColumn)[newRowNum, 0].Value = sampleNum;
			// Stored as 1 or 0; GetSummaryReportRecords turns it back into a bool with
			// Convert.ToBoolean.
			dataFillRange.Intersect(inOutRange.EntireColumn)[newRowNum, 0].Value = inSample ? 1 : 0;
			// Dates are stored as workbook serial numbers and converted back with NumberToDateTime
			// when read.
			dataFillRange.Intersect(sampleStartDateRange.EntireColumn)[newRowNum, 0].Value = worksheet.Workbook.DateTimeToNumber(sampleStartDate);
			dataFillRange.Intersect(sampleEndDateRange.EntireColumn)[newRowNum, 0].Value = worksheet.Workbook.DateTimeToNumber(sampleEndDate);
		
			IRange linkRange = dataFillRange.Intersect(filenameRange.EntireColumn)[newRowNum, 0];
			linkRange.Value =filename;
			// The hyperlink's address and tooltip are the full path, and its text is the file name
			// alone; the address is what GetSummaryReportRecords later returns as Filename.
			worksheet.Hyperlinks.Add(linkRange, filename.ToString(), null, filename.ToString(), System.IO.Path.GetFileName(filename.ToString()));

		}
		/// <summary>
		/// Deletes row 0, the format row, and shifts the rest up; AddNewReportRow copies formats
		/// from row 0, so an append after this would copy a data row's formats.
		/// </summary>
		internal void RemoveFormatRow() {
			IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);
			IRange firstRow  = dataFillRange[0,0,0,dataFillRange.ColumnCount-1];
			firstRow.Delete(DeleteShiftDirection.Up);
		}
		/// <summary>
		/// Reads every row of ER_DATA into a record, converting the sample number, the 1/0 flag and
		/// the serial dates back to their types and keeping the other cells as raw values.
		/// </summary>
		public List<WFTSSummaryRecord> GetSummaryReportRecords() {
			List<WFTSSummaryRecord> records = new List<WFTSSummaryRecord>();

			IRange data = ExcelReportsHelper.GetDataFillRange(worksheet);
			int Lenght = data.RowCount;
			for(int row = 0;row<Lenght; row++) {
				WFTSSummaryRecord record = new WFTSSummaryRecord();
				record.SampleNum = Convert.ToInt32(data[row, sampleNumRange.Column].Value);
				record.InSample = Convert.ToBoolean(data[row, inOutRange.Column].Value);
				record.SampleStartDate = worksheet.Workbook.NumberToDateTime(Convert.ToDouble(data[row, sampleStartDateRange.Column].Value));
				record.SampleEndDate = worksheet.Workbook.NumberToDateTime(Convert.ToDouble(data[row, sampleEndDateRange.Column].Value));

				record.Tag = data[row, tagRange.Column].Value;
				record.TradeCount = data[row, tradeCountRange.Column].Value;
				record.AvgPct = data[row, avgPctRange.Column].Value;
				record.AvgNumBars = data[row, avgNumBarsPerTradeRange.Column].Value;
				record.WinPct = data[row, winPctRange.Column].Value;

				// Each row is expected to carry the hyperlink that AddNewReportRow added.
				IHyperlink hyperlink = data[row, filenameRange.Column].Hyperlinks[0];
				record.Filename = hyperlink.Address;
				records.Add(record);
			}

			return records;
		}
	}

	/// <summary>
	/// One row of the TradeSimulationSummary sheet as read back; the walk-forward task groups these
	/// by SampleNum and InSample.
	/// </summary>
	public class WFTSSummaryRecord {
		public int SampleNum;
		public bool InSample;
		public DateTime SampleStartDate;
		public DateTime SampleEndDate;

		public object Tag;
		public object TradeCount;
		public object AvgPct;
		public object AvgNumBars;
		public object WinPct;
		public string Filename;
	}
}
