// Stand-in for the SpreadsheetGear.Charts interfaces and enums: a chart's series, points, axes, titles, labels and formats.
using SpreadsheetGear.Shapes;

namespace SpreadsheetGear.Charts
{
    public enum AxisType { Category, Value, SeriesAxis }

    public enum AxisGroup { Primary, Secondary }

    public enum AxisCrosses { Automatic, Minimum, Maximum, Custom }

    public enum ChartType { ColumnClustered, BarClustered, Line, LineMarkers, Pie, Area, XYScatter, XYScatterLines, XYScatterLinesNoMarkers, Bubble, Bubble3DEffect }

    public enum DataLabelPosition { Center, InsideEnd, InsideBase, OutsideEnd, Left, Right, Above, Below, BestFit }

    public enum LegendPosition { Bottom, Corner, Top, Right, Left }

    public enum MarkerStyle { Automatic, None, Square, Diamond, Triangle, X, Star, Dot, Dash, Circle, Plus }

    public enum TickMark { None, Inside, Outside, Cross }

    public enum TickLabelPosition { None, Low, High, NextToAxis }

    public enum TickLabelOrientation { Automatic, Downward, Horizontal, Upward, Vertical }

    public interface IChart
    {
        IAxes Axes { get; }
        IChartArea ChartArea { get; }
        IChartGroups ChartGroups { get; }
        IChartTitle ChartTitle { get; }
        IHasAxis HasAxis { get; }
        bool HasLegend { get; set; }
        bool HasTitle { get; set; }
        ILegend Legend { get; }
        ISeriesCollection SeriesCollection { get; }
    }

    /// <summary>The chart's HasAxis[type] / HasAxis[type, group] switches.</summary>
    public interface IHasAxis
    {
        bool this[AxisType axisType] { get; set; }
        bool this[AxisType axisType, AxisGroup axisGroup] { get; set; }
    }

    public interface IAxes
    {
        IAxis this[AxisType axisType] { get; }
        IAxis this[AxisType axisType, AxisGroup axisGroup] { get; }
    }

    public interface IAxis
    {
        bool AxisBetweenCategories { get; set; }
        IAxisTitle AxisTitle { get; }
        bool BaseUnitIsAuto { get; set; }
        AxisCrosses Crosses { get; set; }
        double CrossesAt { get; set; }
        IChartFormat Format { get; }
        bool HasMajorGridlines { get; set; }
        bool HasMinorGridlines { get; set; }
        IGridlines MajorGridlines { get; }
        TickMark MajorTickMark { get; set; }
        TickMark MinorTickMark { get; set; }
        bool MajorUnitIsAuto { get; set; }
        bool MinorUnitIsAuto { get; set; }
        double MaximumScale { get; set; }
        double MinimumScale { get; set; }
        TickLabelPosition TickLabelPosition { get; set; }
        ITickLabels TickLabels { get; }
    }

    public interface IAxisTitle
    {
        string Text { get; set; }
    }

    public interface ITickLabels
    {
        string NumberFormat { get; set; }
        TickLabelOrientation Orientation { get; set; }
    }

    public interface IGridlines
    {
        IChartFormat Format { get; }
    }

    public interface IChartFormat
    {
        IFillFormat Fill { get; }
        ILineFormat Line { get; }
    }

    public interface IChartArea
    {
        IChartFormat Format { get; }
    }

    public interface IChartGroups
    {
        int Count { get; }
        IChartGroup this[int index] { get; }
    }

    public interface IChartGroup
    {
        bool HasDropLines { get; set; }
        IDropLines DropLines { get; }
    }

    public interface IDropLines
    {
        IChartFormat Format { get; }
    }

    public interface IChartTitle
    {
        string Text { get; set; }
    }

    public interface ILegend
    {
        LegendPosition Position { get; set; }
    }

    public interface ISeriesCollection
    {
        int Count { get; }
        ISeries this[int index] { get; }
        ISeries Add();
    }

    public interface ISeries
    {
        ChartType ChartType { get; set; }
        IDataLabels DataLabels { get; }
        IChartFormat Format { get; }
        bool HasDataLabels { get; set; }
        int MarkerSize { get; set; }
        MarkerStyle MarkerStyle { get; set; }
        string Name { get; set; }
        IPoints Points { get; }
        object Values { get; set; }
        object XValues { get; set; }
        void Delete();
    }

    public interface IDataLabels
    {
        string NumberFormat { get; set; }
        bool ShowBubbleSize { get; set; }
        bool ShowPercentage { get; set; }
        bool ShowValue { get; set; }
    }

    public interface IDataLabel
    {
        DataLabelPosition Position { get; set; }
        bool ShowValue { get; set; }
        string Text { get; set; }
    }

    public interface IPoints
    {
        int Count { get; }
        IPoint this[int index] { get; }
    }

    public interface IPoint
    {
        IDataLabel DataLabel { get; }
        IChartFormat Format { get; }
        bool HasDataLabel { get; set; }
    }
}
