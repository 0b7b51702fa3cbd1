/*
 * Extension methods that hand each call, unchanged, to the static ExcelReportsHelper method of the
 * same name, with the sheet or range as the first argument. Results, and behaviour on missing
 * names or empty sheets, are therefore the helper's own.
 */
using SpreadsheetGear;

namespace JalveVel.Reports
{
    /// <summary>
    /// The parts of report sheets read as methods of the sheet or range (tradeSheet.GetDataFillRange()),
    /// the same as the ExcelReportsHelper calls.
    /// </summary>
    internal static class ExcelReportsHelperExtensions
    {
        public static int GetColNumReferredToByName(this IWorksheet worksheet, string name) => ExcelReportsHelper.GetColNumReferredToByName(worksheet, name);
        public static IRange GetWorksheetDataRange(this IWorksheet worksheet) => ExcelReportsHelper.GetWorksheetDataRange(worksheet);
        public static IRange GetDataFillRange(this IWorksheet worksheet) => ExcelReportsHelper.GetDataFillRange(worksheet);
        public static IRange GetFirstRangeWithNamePrefix(this IWorksheet worksheet, string prefix) => ExcelReportsHelper.GetFirstRangeWithNamePrefix(worksheet, prefix);
        public static IRange GetWorksheetHeaderRowRange(this IWorksheet worksheet) => ExcelReportsHelper.GetWorksheetHeaderRowRange(worksheet);
        /// <summary>
        /// The one extension on a range rather than a worksheet; hue, min and max go to the helper
        /// as given, with no check here.
        /// </summary>
        public static void FormatRangeUsingColorScale(this IRange range, float hue, double min, double max) => ExcelReportsHelper.FormatRangeUsingColorScale(range, hue, min, max);
    }
}
