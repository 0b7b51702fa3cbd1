/*
 * Copies the look of a template chart onto another chart without copying any data references.
 * CopyChartSettings appends one new destination series per source series and passes each pair to
 * CopySeriesSettings for the name, line, fill and marker settings. It then copies the category and
 * value axis settings through CopyAxisSettings, followed by the title, legend, chart-area fill and
 * the drop lines of the first chart group. Series already on the destination chart stay, and the
 * new ones follow them.
 */
using SpreadsheetGear;
using SpreadsheetGear.Charts;

namespace JalveVel.Reports
{
    /// <summary>
    /// Helper class used to copy chart settings from a source chart
    /// (as defined in the template) to a destination chart.  In particular,
    /// it copies the series types and formatting, axis formatting, etc.
    /// </summary>
    internal class ChartDuplicator
    {
        /// <summary>
        /// Both charts must have at least one chart group, because ChartGroups[0] is read on each
        /// side; a source with no series still gets its axes, title, legend and fill copied.
        /// </summary>
        public static void CopyChartSettings(IChart sourceChart, IChart destChart)
        {
            ISeries sourceSeries = null;
            // Only the first series added takes the source chart type; later series keep whatever
            // type Add gives them, so they can still follow the chart's main type.
            bool first = false;
            for (int i = 0; i < sourceChart.SeriesCollection.Count; i++)
            {
                sourceSeries = sourceChart.SeriesCollection[i];
                var dataSeriesAdded = destChart.SeriesCollection.Add();
                if (first == false)
                {
                    dataSeriesAdded.ChartType = sourceSeries.ChartType;
                    first = true;
                }
                CopySeriesSettings(destChart, sourceSeries, dataSeriesAdded);
            }

            var axesSource = sourceChart.Axes;
            var axesDest = destChart.Axes;

            // A missing source axis turns the destination axis off rather than leaving the
            // destination's default axis visible.
            if (sourceChart.HasAxis[AxisType.Category])
            {
                CopyAxisSettings(axesSource[AxisType.Category], axesDest[AxisType.Category]);
            }
            else
            {
                destChart.HasAxis[AxisType.Category] = false;
            }
            if (sourceChart.HasAxis[AxisType.Value])
            {
                CopyAxisSettings(axesSource[AxisType.Value], axesDest[AxisType.Value]);
            }
            else
            {
                destChart.HasAxis[AxisType.Value] = false;
            }
            destChart.HasTitle = sourceChart.HasTitle;
            destChart.ChartTitle.Text = sourceChart.ChartTitle.Text;
            destChart.HasLegend = sourceChart.HasLegend;


            // Only a solid source fill switches the destination to solid; other fill types are not
            // copied, although both theme colours below are copied in every case.
            if (sourceChart.ChartArea.Format.Fill.Type == SpreadsheetGear.Shapes.FillType.Solid)
            {
                destChart.ChartArea.Format.Fill.Solid();
            }
            destChart.ChartArea.Format.Fill.BackColor.ThemeColor = sourceChart.ChartArea.Format.Fill.BackColor.ThemeColor;
            destChart.ChartArea.Format.Fill.ForeColor.ThemeColor = sourceChart.ChartArea.Format.Fill.ForeColor.ThemeColor;
            // RGB values are copied only when the source defines them, so an undefined source
            // colour does not overwrite a colour the destination already has.
            if (sourceChart.ChartArea.Format.Fill.BackColor.RGBDefined)
            {
                destChart.ChartArea.Format.Fill.BackColor.RGB = sourceChart.ChartArea.Format.Fill.BackColor.RGB;
            }
            if (sourceChart.ChartArea.Format.Fill.ForeColor.RGBDefined)
            {
                destChart.ChartArea.Format.Fill.ForeColor.RGB = sourceChart.ChartArea.Format.Fill.ForeColor.RGB;
            }
            // The flag is copied first, and the drop-line colour and transparency are read from
            // the source only when the copied flag turned drop lines on.
            destChart.ChartGroups[0].HasDropLines = sourceChart.ChartGroups[0].HasDropLines;
            if (destChart.ChartGroups[0].HasDropLines)
            {
                destChart.ChartGroups[0].DropLines.Format.Line.ForeColor.ThemeColor = sourceChart.ChartGroups[0].DropLines.Format.Line.ForeColor.ThemeColor;
                destChart.ChartGroups[0].DropLines.Format.Line.Transparency = sourceChart.ChartGroups[0].DropLines.Format.Line.Transparency;
            }
        }

        private static void CopySeriesSettings(IChart destChart, ISeries source, ISeries dest)
        {
            dest.Name = source.Name;
            CopySeriesFormats(source, dest);
        }
        public static void CopySeriesFormats(ISeries source, ISeries dest)
        {
            // Line colour and weight are copied only for a source with a defined solid fill; dash
            // style, visibility, back theme colour and marker style are copied for every series.
            if (source.Format.Fill.TypeDefined && source.Format.Fill.Type == SpreadsheetGear.Shapes.FillType.Solid)
            {
                dest.Format.Fill.Solid();
                if (source.Format.Line.ForeColor.RGBDefined)
                {
                    dest.Format.Line.ForeColor.RGB = source.Format.Line.ForeColor.RGB;
                }
                dest.Format.Line.Weight = source.Format.Line.Weight;
            }
            dest.Format.Line.DashStyle = source.Format.Line.DashStyle;
            dest.Format.Line.Visible = source.Format.Line.Visible;
            dest.Format.Line.BackColor.ThemeColor = source.Format.Line.BackColor.ThemeColor;
            dest.MarkerStyle = source.MarkerStyle;
        }

        /// <summary>
        /// Unlike the chart-area fill, the axis line RGB is copied without checking RGBDefined, and
        /// gridline colour is copied only when both axes expose major gridlines.
        /// </summary>
        private static void CopyAxisSettings(IAxis source, IAxis dest)
        {
            dest.TickLabels.Orientation = source.TickLabels.Orientation;
            dest.TickLabelPosition = source.TickLabelPosition;
            dest.MajorTickMark = source.MajorTickMark;
            dest.MinorTickMark = source.MinorTickMark;
            dest.HasMajorGridlines = source.HasMajorGridlines;
            dest.HasMinorGridlines = source.HasMinorGridlines;
            dest.TickLabels.NumberFormat = source.TickLabels.NumberFormat;
            dest.Format.Line.ForeColor.RGB = source.Format.Line.ForeColor.RGB;
            dest.Format.Line.Weight = source.Format.Line.Weight;
            
            
            if (dest.MajorGridlines != null && source.MajorGridlines != null)
            {
                dest.MajorGridlines.Format.Line.ForeColor.RGB = source.MajorGridlines.Format.Line.ForeColor.RGB;
            }
        }
    }
}
