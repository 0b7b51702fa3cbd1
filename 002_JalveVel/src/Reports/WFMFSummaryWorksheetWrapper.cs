/*
 * Appends multifactor-summary rows to a worksheet whose layout is set by workbook names: ER_DATA
 * marks the growing data block, and each ER_FIELD_* name marks the column a value goes into.
 * AddNewReportRow copies the formats of the block's first row onto the row below it, widens
 * ER_DATA by one row, fills the cells, and then calls AddTags for that row. AddTags may add tag
 * columns and widen ER_DATA sideways. RemoveFormatRow deletes that first formatting row and must
 * come last, because every append copies its formats from it.
 */
using System;
using System.Collections.Generic;
using SpreadsheetGear;

namespace JalveVel.Reports {
	class WFMFSummaryWorksheetWrapper {
		/// <summary>
		/// One output row: the walk-forward window it belongs to, plus the multifactor summary
		/// values copied into the remaining columns.
		/// </summary>
		public class SummaryReportRecord {
			public double SampleNum { get; set; }
			public bool InSample { get; set; }
			public DateTime SampleStart { get; set; }
			public DateTime SampleEnd { get; set; }
			public MFSummaryWrapper.SummaryReportRecord MFReportRecord { get; set; }
		}

		SpreadsheetGear.IWorksheet worksheet;

		/// <summary>
		/// Each property looks up its name on every access instead of caching the range, so later
		/// changes to the sheet's names are seen.
		/// </summary>
		IRange fileLinkRange => worksheet.Names["ER_FIELD_FILELINK"].RefersToRange;
		IRange fileTagRange => worksheet.Names["ER_FIELD_FILETAG"].RefersToRange;
		IRange sampleNumRange => worksheet.Names["ER_FIELD_SAMPLENUM"].RefersToRange;
		IRange inOutRange => worksheet.Names["ER_FIELD_INOUT"].RefersToRange;
		IRange sampleStartDateRange => worksheet.Names["ER_FIELD_SAMPLESTART"].RefersToRange;
		IRange sampleEndDateRange => worksheet.Names["ER_FIELD_SAMPLEEND"].RefersToRange;
		IRange ffRange => worksheet.Names["ER_FIELD_FF"].RefersToRange;
		IRange fe5Range => worksheet.Names["ER_FIELD_FE5"].RefersToRange;
		IRange fe50Range => worksheet.Names["ER_FIELD_FE50"].RefersToRange;
		IRange fe95Range => worksheet.Names["ER_FIELD_FE95"].RefersToRange;
		IRange md5Range => worksheet.Names["ER_FIELD_MD5"].RefersToRange;
		IRange md50Range => worksheet.Names["ER_FIELD_MD50"].RefersToRange;
		IRange md95Range => worksheet.Names["ER_FIELD_MD95"].RefersToRange;
		IRange tlCountRange => worksheet.Names["ER_FIELD_TL_COUNT"].RefersToRange;
		IRange tlAvgDaysRange => worksheet.Names["ER_FIELD_TL_AVGDAYS"].RefersToRange;
		IRange tlNeutralRange => worksheet.Names["ER_FIELD_TL_NEUTRAL"].RefersToRange;
		IRange tlpctPosRange => worksheet.Names["ER_FIELD_TL_PCTPOS"].RefersToRange;
		IRange tlPctNegRange => worksheet.Names["ER_FIELD_TL_PCTNEG"].RefersToRange;
		IRange tlAvgReturnRange => worksheet.Names["ER_FIELD_TL_AVGRETURN"].RefersToRange;
		IRange tlComboNameRange => worksheet.Names["ER_FIELD_TL_COMBONAME"].RefersToRange;
		IRange tagField1Range => worksheet.Names["ER_FIELD_TAG_1"].RefersToRange;
		IRange headerRowRange => worksheet.Names["ER_HEADER_ROW"].RefersToRange;

		internal WFMFSummaryWorksheetWrapper(IWorksheet worksheet) {
			this.worksheet = worksheet;
		}

		internal void AddNewReportRow(SummaryReportRecord record) {

			// Row 0 of this range is the format row; the new row goes directly below the last row,
			// just outside the current range.
			IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);
				IRange insertRow = dataFillRange[0, 0, 0, dataFillRange.ColumnCount - 1];
				IRange newRow = dataFillRange[dataFillRange.RowCount, 0, dataFillRange.RowCount, dataFillRange.ColumnCount - 1];
				insertRow.Copy(newRow, PasteType.Formats, PasteOperation.None, false, false);
			// update data range to include new row
			dataFillRange = dataFillRange[0, 0, dataFillRange.RowCount, dataFillRange.ColumnCount - 1];
			// Redefining ER_DATA lets the next call, and AddTags below, see the grown block; a
			// block of one format row plus three data rows goes from RowCount 4 to 5.
			worksheet.Names.Add("ER_DATA", "=" + dataFillRange?.ToString());

			// Zero-based index of the last row in the widened block, e.g. 4 when the block now has
			// 5 rows.
			int newRowNum = dataFillRange.RowCount - 1;
			// Each value lands where the new row crosses the column of its ER_FIELD_* name, so the
			// template can place columns anywhere inside ER_DATA.
			dataFillRange.Intersect(sampleNumRange.EntireColumn)[newRowNum, 0].Value = record.SampleNum;
			// Stored as 1 or 0, not as a boolean.
			dataFillRange.Intersect(inOutRange.EntireColumn)[newRowNum, 0].Value = record.InSample ? 1 : 0;
			// Dates are written as workbook serial numbers, so the template's cell formats decide
			// how they are shown.
			dataFillRange.Intersect(sampleStartDateRange.EntireColumn)[newRowNum, 0].Value = worksheet.Workbook.DateTimeToNumber(record.SampleStart);
			dataFillRange.Intersect(sampleEndDateRange.EntireColumn)[newRowNum, 0].Value = worksheet.Workbook.DateTimeToNumber(record.SampleEnd);
			dataFillRange.Intersect(fileTagRange.EntireColumn)[newRowNum, 0].Value = record.MFReportRecord.FileTag.Value;
			dataFillRange.Intersect(ffRange.EntireColumn)[newRowNum, 0].Value = record.MFReportRecord.FF.Value;
			dataFillRange.Intersect(fe5Range.EntireColumn)[newRowNum, 0].Value = record.MFReportRecord.FE5.Value;
			dataFillRange.Intersect(fe50Range.EntireColumn)[newRowNum, 0].Value = record.MFReportRecord.FE50.Value;
			dataFillRange.Intersect(fe95Range.EntireColumn)[newRowNum, 0].Value = record.MFReportRecord.FE95.Value;
			dataFillRange.Intersect(md5Range.EntireColumn)[newRowNum, 0].Value = record.MFReportRecord.MD5.Value;
			dataFillRange.Intersect(md50Range.EntireColumn)[newRowNum, 0].Value = record.MFReportRecord.MD50.Value;
			dataFillRange.Intersect(md95Range.EntireColumn)[newRowNum, 0].Value = record.MFReportRecord.MD95.Value;
			dataFillRange.Intersect(tlCountRange.EntireColumn)[newRowNum, 0].Value = record.MFReportRecord.TLCount.Value;
			dataFillRange.Intersect(tlAvgDaysRange.EntireColumn)[newRowNum, 0].Value = record.MFReportRecord.TLAvgDays.Value;
			dataFillRange.Intersect(tlNeutralRange.EntireColumn)[newRowNum, 0].Value = record.MFReportRecord.TLNeutral.Value;
			dataFillRange.Intersect(tlpctPosRange.EntireColumn)[newRowNum, 0].Value = record.MFReportRecord.TLPctPos.Value;
			dataFillRange.Intersect(tlPctNegRange.EntireColumn)[newRowNum, 0].Value = record.MFReportRecord.TLPctNeg.Value;
			dataFillRange.Intersect(tlAvgReturnRange.EntireColumn)[newRowNum, 0].Value = record.MFReportRecord.TLAvgReturn.Value;
			dataFillRange.Intersect(tlComboNameRange.EntireColumn)[newRowNum, 0].Value = record.MFReportRecord.TLComboName.Value;
			IRange linkRange = dataFillRange.Intersect(fileLinkRange.EntireColumn)[newRowNum, 0];
			linkRange.Value = record.MFReportRecord.FileLink.Value;
			// The link's address and tooltip are the full path, and the displayed text is only the
			// file name. A row without a Monte Carlo workbook has no link.
			if (record.MFReportRecord.FileLink.Hyperlinks.Count > 0)
				worksheet.Hyperlinks.Add(linkRange, record.MFReportRecord.FileLink.Hyperlinks[0].Address, null, record.MFReportRecord.FileLink.Hyperlinks[0].Address, System.IO.Path.GetFileName(record.MFReportRecord.FileLink.Hyperlinks[0].Address));

			// Add tags
			AddTags(newRowNum, record.MFReportRecord.Tags);
		}
		/// <summary>
		/// Writes the tag values for the row at rowOffset within ER_DATA. Tag i (zero-based) uses
		/// the name ER_FIELD_TAG_{i+1}. Missing tag names are created only when rowOffset is 1, the
		/// first data row after the format row. They are laid out as the columns to the right of
		/// ER_FIELD_TAG_1. Later rows write only into tag columns that already have a name.
		/// </summary>
		public void AddTags(int rowOffset, List<KeyValuePair<string, IRange>> tags) {
			// Read again here so it includes the row AddNewReportRow just appended; calling
			// AddTags before ER_DATA is widened would target the wrong row.
			IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);

			// create new tags if needed
			if (rowOffset == 1 && tagField1Range != null) { // create any NEW tags
				IRange newTag = null;
				for (int i = 0; i < tags.Count; ++i) {
					string tagName = $"ER_FIELD_TAG_{i + 1}";
					if (!ExcelReportsHelper.TryGetTagRange(worksheet, i + 1, out newTag)) {
						// create the name for it
						newTag = tagField1Range[0, i];
						worksheet.Names.Add(tagName, "=" + newTag?.ToString());

						// Updated ER_DATA
						dataFillRange = dataFillRange[0, 0, dataFillRange.RowCount - 1, dataFillRange.ColumnCount];
						worksheet.Names.Add("ER_DATA", "=" + dataFillRange?.ToString());

					}
					newTag.Value = tags[i].Key; // header

					IRange headerRow = tagField1Range;
					// Gives the new header the same formats as the first tag header.
					headerRow.Copy(newTag, PasteType.Formats, PasteOperation.None, false, false);
				}

				// The tag header row cut to every ER_DATA column, including tag columns just
				// added.
				IRange headerRowMustChange = tagField1Range.EntireRow.Intersect(dataFillRange.EntireColumn);
				// The first call switches the existing filter off and the second switches it back
				// on over this wider row, so the filter also covers the new columns.
				headerRowMustChange.AutoFilter();
				headerRowMustChange.AutoFilter(); // toggle twice 
			}

			IRange tagRange = null;
			for (int i = 0; i < tags.Count; ++i) {
				string tagName = $"ER_FIELD_TAG_{i + 1}";
				// A tag with no named column is skipped and its value is not written.
				if (ExcelReportsHelper.TryGetTagRange(worksheet, i + 1, out tagRange)) {

					IRange source = tags[i].Value;
					// The column offset is the tag column's sheet column minus the block's first
					// column; the row offset is the one passed in.
					IRange target = dataFillRange[rowOffset, tagRange.Column - dataFillRange.Column];
					// PasteType.All carries the source cell's value and formatting together.
					source.Copy(target, PasteType.All, PasteOperation.None, false, false);
				}
			}
		}
		/// <summary>
		/// Deletes the format row that every append copies from and shifts the data up; call it
		/// only after the last AddNewReportRow.
		/// </summary>
		internal void RemoveFormatRow() {
			IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(worksheet);
			IRange firstRow = dataFillRange[0, 0, 0, dataFillRange.ColumnCount - 1];
			firstRow.Delete(DeleteShiftDirection.Up);
		}
	}
}
