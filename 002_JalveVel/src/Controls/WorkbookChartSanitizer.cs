/*
 * Walks the shapes on every worksheet of a workbook and checks each chart's series. On any
 * non-bubble series whose labels are set to show bubble size, it turns the data labels off and
 * logs the change. Errors are logged rather than thrown. A failure on one series skips only that
 * series, but a failure while iterating sheets or shapes ends the scan for all remaining ones. A
 * null workbook is ignored.
 */
namespace JalveVel.Controls
{
    using Serilog;
    using SpreadsheetGear;
    using SpreadsheetGear.Charts;
    using SpreadsheetGear.Shapes;
    using System;

    internal static class WorkbookChartSanitizer
    {
        /// <summary>
        /// Changes the given workbook in place and returns nothing; the only effects are the
        /// changed chart settings and the log entries.
        /// </summary>
        public static void SanitizeForRendering(IWorkbook workbook)
        {
            if (workbook == null)
            {
                return;
            }

            try
            {
                IWorksheets sheets = workbook.Worksheets;
                for (int s = 0; s < sheets.Count; s++)
                {
                    IShapes shapes = sheets[s].Shapes;
                    for (int i = 0; i < shapes.Count; i++)
                    {
                        IShape shape = shapes[i];
                        // Shapes that are not charts, such as pictures or text boxes, have no
                        // series and are skipped.
                        if (!shape.HasChart)
                        {
                            continue;
                        }
                        SanitizeChart(shape.Chart);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "WorkbookChartSanitizer: failed while scanning charts; continuing.");
            }
        }

        private static void SanitizeChart(IChart chart)
        {
            if (chart == null)
            {
                return;
            }

            ISeriesCollection seriesCollection = chart.SeriesCollection;
            for (int idx = 0; idx < seriesCollection.Count; idx++)
            {
                try
                {
                    ISeries series = seriesCollection[idx];
                    // Bubble series are left untouched because bubble size is a valid label option
                    // for them. Only series of other chart types are changed.
                    if (series.ChartType == ChartType.Bubble || series.ChartType == ChartType.Bubble3DEffect)
                    {
                        continue;
                    }

                    if (series.HasDataLabels && series.DataLabels.ShowBubbleSize)
                    {
                        // Turning HasDataLabels off removes every data label on the series, not
                        // just the bubble-size part.
                        series.HasDataLabels = false;
                        Log.Information(
                            "WorkbookChartSanitizer: disabled data labels on non-bubble series (chart type {ChartType}) carrying ShowBubbleSize to prevent SpreadsheetGear paint crash.",
                            series.ChartType);
                    }
                }
                catch (Exception ex)
                {
                    // Because the try is inside the loop, a failure on series idx is logged with
                    // that index and the loop moves on to the next series.
                    Log.Warning(ex, "WorkbookChartSanitizer: failed to sanitize series #{Index}; continuing.", idx);
                }
            }
        }
    }
}
