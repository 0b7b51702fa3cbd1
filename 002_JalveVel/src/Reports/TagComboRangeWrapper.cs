/*
 * Keeps the tag-combination table on a settings sheet. The table sits just below the cell named
 * ER_SETTING_TAGCOMBINATIONS_START and is registered as the workbook name
 * ER_SETTING_TAGCOMBINATIONS. Its first row holds the tag names after a blank corner cell, and
 * each following row holds a "Tag Combo n" label and a 1 or 0 per tag. Both writers delete the
 * previous table and rebuild it, either as one combo per tag from a layout file or from explicit
 * lists, then copy formats from a ConfigFormat sheet if one exists. The two readers turn the table
 * back into the name and bool lists that MFTask uses.
 */
using System;
using System.Collections.Generic;
using SpreadsheetGear;
using JalveVel.Core;

namespace JalveVel.Reports {
    internal class TagComboRangeWrapper
    {
        /// <summary>
        /// Both ranges are looked up again on every access, so they still point at the right cells
        /// after rows are inserted or deleted; a null tagComboRange is treated as "no table yet".
        /// </summary>
        private IRange tagComboStartRange { get => this.worksheet.Range["ER_SETTING_TAGCOMBINATIONS_START"]; }
        private IRange tagComboRange { get => ExcelReportsHelper.TryGetNamedRange(this.worksheet, "ER_SETTING_TAGCOMBINATIONS"); }

        //info is the info worksheet
        IWorksheet worksheet;

        public TagComboRangeWrapper(IWorksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public void ExtractTagsToWorksheet(string tagLayoutFile)
        {
            if(this.tagComboRange != null)
            {
                // Deleting the old table's whole rows first keeps repeated calls from stacking
                // tables on top of each other.
                this.tagComboRange.EntireRow.Delete();
            }

            MultiTagFileWrapper tagWrapper = new MultiTagFileWrapper(tagLayoutFile);
            List<MultiTagFileWrapper.MultiTagFileItem> tagItems = tagWrapper.Items;

            // One row for the header plus one per tag, each inserted directly below the start
            // cell, so content already below is pushed down rather than overwritten; e.g. 3 tags
            // insert 4 rows.
            int iterations = 1 + tagItems.Count;
            for (int i = 0; i < iterations; i++) {
                this.tagComboStartRange[1, 0, 1, 0].EntireRow.Insert();
            }

            
            // The block covers the inserted rows and one label column plus one column per tag,
            // e.g. 3 tags give a 4 by 4 block.
            IRange outputRange = this.tagComboStartRange[1, 0, tagItems.Count + 1, tagItems.Count];

            this.tagComboStartRange.Worksheet.Workbook.Names.Add("ER_SETTING_TAGCOMBINATIONS", "=" + outputRange.GetAddress(true, true, ReferenceStyle.R1C1, true, null));

            for (int i = 0; i < tagItems.Count; i++)
            {
                MultiTagFileWrapper.MultiTagFileItem info = tagItems[i];
                outputRange[0, (i + 1)].Value = info.TagName;
            }

            // Writes an identity pattern: combo j+1 switches on only tag j. The labels are written
            // during the first outer pass.
            for (int i = 0; i < tagItems.Count; i++)
            {
                for (int j = 0; j < tagItems.Count; j++)
                {
                    if (i == 0)
                    {
                        outputRange[j + 1, i].Value = $"Tag Combo {j + 1}";
                    }

                    if (j == i)
                    {
                        outputRange[j + 1, i + 1].Value = 1;
                    }
                    else
                    {
                        outputRange[j + 1, i + 1].Value = 0;
                    }
                    
                }
            }

            IWorksheet formatSheet = outputRange.Worksheet.Workbook.Worksheets["ConfigFormat"];
            if (formatSheet != null)
            {
                IRange formatData = formatSheet.Names["ER_FORMAT_DATA"].RefersToRange;
                IRange formatColHeader = formatSheet.Names["ER_FORMAT_HEADER"].RefersToRange;
                IRange formatRowHeader = formatSheet.Names["ER_FORMAT_ROWHEADER"].RefersToRange;

                // The header row, the 1/0 data block and the label column each get their own
                // format source.
                IRange colHeader = outputRange[0, 0, 0, outputRange.ColumnCount - 1];
                formatColHeader.Copy(colHeader, PasteType.Formats, PasteOperation.None, false, false);

                IRange data = outputRange[1, 1, outputRange.RowCount - 1, outputRange.ColumnCount - 1];
                formatData.Copy(data, PasteType.Formats, PasteOperation.None, false, false);

                IRange rowHeader = outputRange[1, 0, outputRange.RowCount - 1, 0];
                formatRowHeader.Copy(rowHeader, PasteType.Formats, PasteOperation.None, false, false);
            }
        }

        /// <summary>
        /// Same layout as ExtractTagsToWorksheet, but with one row per given combo; each inner list
        /// needs at least tagNames.Count entries. Labels are written inside the tag loop, so with
        /// no tag names the rows stay unlabeled.
        /// </summary>
        public void PopulateTagComboRange(List<string> tagNames, List<List<bool>> tagCombos)
        {
            if(this.tagComboRange != null) 
            {
                this.tagComboRange.EntireRow.Delete();
            }

            int iterations = 1 + tagCombos.Count;
            for (int i = 0; i < iterations; i++)
            {
                this.tagComboStartRange[1, 0, 1, 0].EntireRow.Insert();
            }
            
            IRange outputRange = this.tagComboStartRange[1, 0, tagCombos.Count + 1, tagNames.Count];

            this.tagComboStartRange.Worksheet.Workbook.Names.Add("ER_SETTING_TAGCOMBINATIONS", "=" + outputRange.GetAddress(true, true, ReferenceStyle.R1C1, true, null));

            for (int i = 0; i < tagNames.Count; i++)
            {
                string tagname = tagNames[i];
                outputRange[0, (i + 1)].Value = tagname;
            }

            for (int i = 0; i < tagCombos.Count; i++)
            {
                for (int j = 0; j < tagNames.Count; j++)
                {
                    if (j == 0)
                    {
                        outputRange[i + 1, j].Value = $"Tag Combo {i + 1}";
                    }

                    bool val = tagCombos[i][j];
                    outputRange[i + 1, j + 1].Value = val ? 1 : 0;
                }
            }

            IWorksheet formatSheet = outputRange.Worksheet.Workbook.Worksheets["ConfigFormat"];
            if(formatSheet != null) 
            {
                IRange formatData = formatSheet.Names["ER_FORMAT_DATA"].RefersToRange;
                IRange formatColHeader = formatSheet.Names["ER_FORMAT_HEADER"].RefersToRange;
                IRange formatRowHeader = formatSheet.Names["ER_FORMAT_ROWHEADER"].RefersToRange;

                IRange colHeader = outputRange[0, 0, 0, outputRange.ColumnCount - 1];
                formatColHeader.Copy(colHeader, PasteType.Formats, PasteOperation.None, false, false);

                IRange data = outputRange[1, 1, outputRange.RowCount - 1, outputRange.ColumnCount - 1];
                formatData.Copy(data, PasteType.Formats, PasteOperation.None, false, false);

                IRange rowHeader = outputRange[1, 0, outputRange.RowCount - 1, 0];
                formatRowHeader.Copy(rowHeader, PasteType.Formats, PasteOperation.None, false, false);
            }
        }

        /// <summary>
        /// Reads the header row, skipping the corner cell, as displayed text; the table name must
        /// exist or tagComboRange is null.
        /// </summary>
        public List<string> GetTagNamesFromWorksheet(IWorksheet worksheet)
        {
            List<string> tagNames = new List<string>();
            for (int i = 1; i <= this.tagComboRange.ColumnCount - 1; i++)
            {
                tagNames.Add(tagComboRange[0, i].Text);
            }

            return tagNames;
        }

        /// <summary>
        /// Reads each combo row, skipping the label column. Convert.ToBoolean turns 1 into true and
        /// 0 into false, and an empty cell's null value into false.
        /// </summary>
        public List <List<bool>> GetTagCombosFromWorksheet(IWorksheet worksheet)
        {
            List<List<bool>> outer = new List<List<bool>>();
            for (int i = 1;  i <= this.tagComboRange.RowCount - 1; i++) { 

                List<bool> inner = new List<bool>();

                for (int j = 1; j <= this.tagComboRange.ColumnCount - 1; j++)
                {
                    inner.Add(Convert.ToBoolean(tagComboRange[i, j].Value));
                }

                outer.Add(inner);
            }

            return outer;
        }
    }
}
