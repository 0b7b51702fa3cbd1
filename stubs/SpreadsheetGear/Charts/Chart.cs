// Stand-in for SpreadsheetGear.Charts (IChart, ISeries, IAxis ...): a chart of a worksheet or chart sheet, over an EPPlus ExcelChart.
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Drawing.Chart;
using SpreadsheetGear.Shapes;

namespace SpreadsheetGear.Charts
{
    internal sealed class Chart : IChart, IHasAxis, IAxes, IChartGroups, IChartArea, ISeriesCollection
    {
        internal readonly Workbook Book;
        internal ExcelChart Xc;
        private readonly Dictionary<string, Axis> axes = new Dictionary<string, Axis>();
        private readonly List<ChartGroup> groups = new List<ChartGroup>();
        private readonly Dictionary<ExcelChartSerie, Series> series = new Dictionary<ExcelChartSerie, Series>(new RefComparer<ExcelChartSerie>());

        internal Chart(Workbook book, ExcelChart chart)
        {
            Book = book;
            Xc = chart;
        }

        private sealed class RefComparer<T> : IEqualityComparer<T> where T : class
        {
            public bool Equals(T x, T y) => ReferenceEquals(x, y);
            public int GetHashCode(T obj) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
        }

        /// <summary>The charts of the plot area (one per chart type) with their series, in order.</summary>
        internal IEnumerable<(ExcelChart chart, ExcelChartSerie serie, int index)> AllSeries()
        {
            var charts = new List<ExcelChart>();
            // A loaded chart lists itself twice among its chart types.
            try { foreach (ExcelChart c in Xc.PlotArea.ChartTypes) if (!charts.Contains(c)) charts.Add(c); } catch (System.Exception) { }
            if (charts.Count == 0) charts.Add(Xc);
            foreach (var c in charts)
                for (int i = 0; i < c.Series.Count; i++) yield return (c, c.Series[i], i);
        }

        internal void Touch() => Book.Touch();

        // IChart
        public IAxes Axes => this;
        public IChartArea ChartArea => this;
        public IChartGroups ChartGroups => this;
        public IChartTitle ChartTitle => new Title(this);
        public IHasAxis HasAxis => this;
        public ILegend Legend => new LegendImpl(this);
        public ISeriesCollection SeriesCollection => this;

        private XmlNode ChartNode => Xc.ChartXml.SelectSingleNode("//*[local-name()='chart']");

        public bool HasLegend
        {
            get => Xc.ChartXml.SelectSingleNode("//*[local-name()='legend']") != null;
            set
            {
                if (value == HasLegend) return;
                if (value) Xc.Legend.Add(); else Xc.Legend.Remove();
                Touch();
            }
        }

        public bool HasTitle
        {
            get => ChartNode?.SelectSingleNode("*[local-name()='title']") != null;
            set
            {
                if (value == HasTitle) return;
                if (value) { var _ = Xc.Title.Text; }
                else
                {
                    var t = ChartNode?.SelectSingleNode("*[local-name()='title']");
                    t?.ParentNode.RemoveChild(t);
                    var atd = ChartNode?.SelectSingleNode("*[local-name()='autoTitleDeleted']") as XmlElement;
                    atd?.SetAttribute("val", "1");
                }
                Touch();
            }
        }

        // IHasAxis
        bool IHasAxis.this[AxisType axisType] { get => ((IHasAxis)this)[axisType, AxisGroup.Primary]; set => ((IHasAxis)this)[axisType, AxisGroup.Primary] = value; }

        bool IHasAxis.this[AxisType axisType, AxisGroup axisGroup]
        {
            get { var a = FindAxis(axisType, axisGroup); return a != null && !a.Deleted; }
            set { var a = FindAxis(axisType, axisGroup); if (a != null) { a.Deleted = !value; Touch(); } }
        }

        internal ExcelChartAxis FindAxis(AxisType type, AxisGroup group)
        {
            var list = Xc.Axis ?? new ExcelChartAxis[0];
            int i = (group == AxisGroup.Secondary ? 2 : 0) + (type == AxisType.Value ? 1 : 0);
            return i < list.Length ? list[i] : null;
        }

        // IAxes
        IAxis IAxes.this[AxisType axisType] => ((IAxes)this)[axisType, AxisGroup.Primary];

        IAxis IAxes.this[AxisType axisType, AxisGroup axisGroup]
        {
            get
            {
                string key = axisType + "/" + axisGroup;
                if (!axes.TryGetValue(key, out var a)) axes[key] = a = new Axis(this, axisType, axisGroup);
                return a;
            }
        }

        // IChartGroups
        int IChartGroups.Count => System.Math.Max(1, AllSeries().Select(s => s.chart).Distinct().Count());

        IChartGroup IChartGroups.this[int index]
        {
            get
            {
                while (groups.Count <= index) groups.Add(new ChartGroup(this));
                return groups[index];
            }
        }

        // IChartArea
        IChartFormat IChartArea.Format => new ChartFormat(this, () => Xc.Fill, () => Xc.Border);

        // ISeriesCollection
        int ISeriesCollection.Count => AllSeries().Count();

        ISeries ISeriesCollection.this[int index]
        {
            get
            {
                var s = AllSeries().ElementAt(index);
                if (!series.TryGetValue(s.serie, out var w)) series[s.serie] = w = new Series(this, s.serie);
                return w;
            }
        }

        /// <summary>Adds a series (values and categories are set afterwards through ISeries).</summary>
        ISeries ISeriesCollection.Add()
        {
            string a = "'" + Xc.WorkSheet.Name.Replace("'", "''") + "'!$A$1";
            var s = Xc.Series.Add(a, a);
            Touch();
            var w = new Series(this, s);
            series[s] = w;
            return w;
        }

        internal void DeleteSeries(ExcelChartSerie s)
        {
            foreach (var x in AllSeries().ToList())
                if (ReferenceEquals(x.serie, s)) { x.chart.Series.Delete(x.index); break; }
            series.Remove(s);
            Touch();
        }

        /// <summary>
        /// Changes the chart type. EPPlus fixes a chart's type when it is made, so a chart of at most
        /// one series is made again with the new type at the same place, keeping its series.
        /// </summary>
        internal bool ChangeType(eChartType type)
        {
            if (Xc.ChartType == type) return true;
            var all = AllSeries().ToList();
            if (all.Count > 1) return false;
            var ws = Xc.WorkSheet;
            var from = Xc.From; var to = Xc.To;
            int fr = from.Row, fro = from.RowOff, fc = from.Column, fco = from.ColumnOff, tr = to.Row, tro = to.RowOff, tc = to.Column, tco = to.ColumnOff;
            string name = Xc.Name;
            string values = all.Count == 1 ? all[0].serie.Series : null, xvalues = all.Count == 1 ? all[0].serie.XSeries : null, header = all.Count == 1 ? all[0].serie.Header : null;
            bool hasTitle = HasTitle; string title = hasTitle ? Xc.Title.Text : null;
            var oldAxes = (Xc.Axis ?? new ExcelChartAxis[0]).Select(a => (a.MinValue, a.MaxValue, a.Format, a.Deleted)).ToList();
            ws.Drawings.Remove(Xc);
            var n = ws.Drawings.AddChart(name, type);
            n.From.Row = fr; n.From.RowOff = fro; n.From.Column = fc; n.From.ColumnOff = fco;
            n.To.Row = tr; n.To.RowOff = tro; n.To.Column = tc; n.To.ColumnOff = tco;
            Xc = n;
            // The series the caller holds stands for the new chart's series from now on.
            Series kept = all.Count == 1 && series.TryGetValue(all[0].serie, out var w) ? w : null;
            series.Clear();
            if (values != null || kept != null)
            {
                var s = n.Series.Add(values ?? "", string.IsNullOrEmpty(xvalues) ? values ?? "" : xvalues);
                s.Header = header;
                if (kept != null) { kept.S = s; series[s] = kept; }
            }
            if (hasTitle) n.Title.Text = title;
            var newAxes = n.Axis ?? new ExcelChartAxis[0];
            for (int i = 0; i < System.Math.Min(oldAxes.Count, newAxes.Length); i++)
            {
                newAxes[i].MinValue = oldAxes[i].MinValue;
                newAxes[i].MaxValue = oldAxes[i].MaxValue;
                if (!string.IsNullOrEmpty(oldAxes[i].Format)) newAxes[i].Format = oldAxes[i].Format;
                newAxes[i].Deleted = oldAxes[i].Deleted;
            }
            Touch();
            return true;
        }

        internal Series Wrap(ExcelChartSerie s)
        {
            if (!series.TryGetValue(s, out var w)) series[s] = w = new Series(this, s);
            return w;
        }

        internal static object Prop(object o, string name) => o?.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance)?.GetValue(o);

        internal static void SetProp(object o, string name, object value)
        {
            var p = o?.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (p != null && p.CanWrite) p.SetValue(o, value);
        }

        private sealed class Title : IChartTitle
        {
            private readonly Chart chart;
            public Title(Chart chart) { this.chart = chart; }
            public string Text
            {
                get => chart.HasTitle ? chart.Xc.Title.Text : "";
                set { chart.Xc.Title.Text = value; chart.Touch(); }
            }
        }

        private sealed class LegendImpl : ILegend
        {
            private readonly Chart chart;
            public LegendImpl(Chart chart) { this.chart = chart; }
            public LegendPosition Position
            {
                get
                {
                    switch (chart.Xc.Legend.Position)
                    {
                        case eLegendPosition.Top: return LegendPosition.Top;
                        case eLegendPosition.Left: return LegendPosition.Left;
                        case eLegendPosition.Bottom: return LegendPosition.Bottom;
                        case eLegendPosition.TopRight: return LegendPosition.Corner;
                        default: return LegendPosition.Right;
                    }
                }
                set
                {
                    var p = value == LegendPosition.Top ? eLegendPosition.Top : value == LegendPosition.Left ? eLegendPosition.Left : value == LegendPosition.Bottom ? eLegendPosition.Bottom : value == LegendPosition.Corner ? eLegendPosition.TopRight : eLegendPosition.Right;
                    chart.Xc.Legend.Position = p;
                    chart.Touch();
                }
            }
        }
    }

    /// <summary>A chart group (the series of one chart type); drop lines are kept with the chart object.</summary>
    internal sealed class ChartGroup : IChartGroup, IDropLines
    {
        private readonly Chart chart;
        private readonly ChartFormat format;
        public ChartGroup(Chart chart) { this.chart = chart; format = new ChartFormat(chart, null, null); }
        public bool HasDropLines { get; set; }
        public IDropLines DropLines => this;
        IChartFormat IDropLines.Format => format;
    }

    internal sealed class Series : ISeries, IDataLabels, IPoints
    {
        private readonly Chart chart;
        internal ExcelChartSerie S;
        private object literalValues, literalXValues;
        private readonly List<Point> points = new List<Point>();
        private ChartType? typeOverride;

        public Series(Chart chart, ExcelChartSerie s)
        {
            this.chart = chart;
            S = s;
        }

        private ExcelChart Owner => chart.AllSeries().Where(x => ReferenceEquals(x.serie, S)).Select(x => x.chart).FirstOrDefault() ?? chart.Xc;

        public ChartType ChartType
        {
            get => typeOverride ?? FromEp(Owner.ChartType);
            // The whole chart is rebuilt with the new type rather than only this series, and on a
            // chart of more than one series ChangeType leaves the chart as it is while the getter
            // still reports the value set; SpreadsheetGear changes the type of this series alone.
            set
            {
                typeOverride = value;
                chart.ChangeType(ToEp(value));
            }
        }

        internal static ChartType FromEp(eChartType t)
        {
            switch (t)
            {
                case eChartType.BarClustered: return ChartType.BarClustered;
                case eChartType.Line: return ChartType.Line;
                case eChartType.LineMarkers: return ChartType.LineMarkers;
                case eChartType.Pie: return ChartType.Pie;
                case eChartType.Area: return ChartType.Area;
                case eChartType.XYScatter: return ChartType.XYScatter;
                case eChartType.XYScatterLines: return ChartType.XYScatterLines;
                case eChartType.XYScatterLinesNoMarkers: return ChartType.XYScatterLinesNoMarkers;
                case eChartType.Bubble: return ChartType.Bubble;
                case eChartType.Bubble3DEffect: return ChartType.Bubble3DEffect;
                default: return ChartType.ColumnClustered;
            }
        }

        internal static eChartType ToEp(ChartType t)
        {
            switch (t)
            {
                case ChartType.BarClustered: return eChartType.BarClustered;
                case ChartType.Line: return eChartType.Line;
                case ChartType.LineMarkers: return eChartType.LineMarkers;
                case ChartType.Pie: return eChartType.Pie;
                case ChartType.Area: return eChartType.Area;
                case ChartType.XYScatter: return eChartType.XYScatter;
                case ChartType.XYScatterLines: return eChartType.XYScatterLines;
                case ChartType.XYScatterLinesNoMarkers: return eChartType.XYScatterLinesNoMarkers;
                case ChartType.Bubble: return eChartType.Bubble;
                case ChartType.Bubble3DEffect: return eChartType.Bubble3DEffect;
                default: return eChartType.ColumnClustered;
            }
        }

        /// <summary>The series values: the range they come from, or the literal text (e.g. "={.5}") they were given.</summary>
        public object Values
        {
            get => literalValues ?? ToRange(string.IsNullOrEmpty(S.Series) ? NodeRef("c:yVal/c:numRef/c:f") : S.Series);
            // A literal array such as "={.5}" is kept only in this object and never written to the
            // series XML, whereas SpreadsheetGear stores literal series values in the chart
            // itself.
            set { literalValues = SetRef(value, a => SetSeries(a)); chart.Touch(); }
        }

        public object XValues
        {
            get => literalXValues ?? ToRange(string.IsNullOrEmpty(S.XSeries) ? NodeRef("c:xVal/c:numRef/c:f") : S.XSeries);
            set { literalXValues = SetRef(value, a => S.XSeries = a); chart.Touch(); }
        }

        // EPPlus reads the series of a scatter chart loaded from a file at the paths of other
        // charts (c:val, c:cat): their references are then read from the series' node.
        private string NodeRef(string path)
        {
            var node = typeof(ExcelChartSerie).GetProperty("TopNode", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(S) as System.Xml.XmlNode;
            if (node?.OwnerDocument == null) return null;
            var ns = new System.Xml.XmlNamespaceManager(node.OwnerDocument.NameTable);
            ns.AddNamespace("c", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            return node.SelectSingleNode(path, ns)?.InnerText;
        }

        private void SetSeries(string address)
        {
            S.Series = address;
        }

        /// <summary>Points the series at a range or reference text; returns the value kept as a literal when it is none.</summary>
        private object SetRef(object value, System.Action<string> set)
        {
            if (value is CellRange r) { set(r.GetAddress(true, true, ReferenceStyle.A1, true, null)); return null; }
            string text = value?.ToString() ?? "";
            if (text.StartsWith("=")) text = text.Substring(1);
            if (text.StartsWith("{")) return value;
            var sheet = (Worksheet)chart.Book.Wrap(chart.Xc.WorkSheet);
            var range = sheet?.ParseReference(text, 0, 0);
            if (range == null) return value;
            set(range.GetAddress(true, true, ReferenceStyle.A1, true, null));
            return null;
        }

        private object ToRange(string address)
        {
            if (string.IsNullOrEmpty(address)) return null;
            var sheet = (Worksheet)chart.Book.Wrap(chart.Xc.WorkSheet);
            return (object)sheet?.ParseReference(address, 0, 0) ?? "=" + address;
        }

        public string Name
        {
            get => S.Header ?? "";
            set { S.Header = value; chart.Touch(); }
        }

        public void Delete() => chart.DeleteSeries(S);

        public IChartFormat Format => new ChartFormat(chart, () => S.Fill, () => S.Border);

        private object DataLabel => Chart.Prop(S, "DataLabel");

        public bool HasDataLabels
        {
            get => DataLabel is ExcelChartDataLabel d && (d.ShowValue || d.ShowPercent || d.ShowBubbleSize || d.ShowCategory);
            set
            {
                if (DataLabel is ExcelChartDataLabel d) { d.ShowValue = value; if (!value) { d.ShowPercent = false; d.ShowBubbleSize = false; d.ShowCategory = false; } }
                chart.Touch();
            }
        }

        public IDataLabels DataLabels => this;

        public int MarkerSize
        {
            get => Chart.Prop(S, "MarkerSize") is int i ? i : 5;
            set { Chart.SetProp(S, "MarkerSize", value); chart.Touch(); }
        }

        public MarkerStyle MarkerStyle
        {
            get => Chart.Prop(S, "Marker") is eMarkerStyle m ? (MarkerStyle)System.Enum.Parse(typeof(MarkerStyle), m == eMarkerStyle.Picture ? "Automatic" : m.ToString()) : MarkerStyle.Automatic;
            set
            {
                // Setting Automatic leaves whatever marker the series already has, where
                // SpreadsheetGear resets the marker to automatic.
                if (value != MarkerStyle.Automatic) Chart.SetProp(S, "Marker", (eMarkerStyle)System.Enum.Parse(typeof(eMarkerStyle), value.ToString()));
                chart.Touch();
            }
        }

        public IPoints Points => this;

        // IDataLabels
        private ExcelChartDataLabel Dl => DataLabel as ExcelChartDataLabel;
        /// <summary>
        /// The label number format is only held in this object and never reaches the chart;
        /// SpreadsheetGear applies it to the series' data labels.
        /// </summary>
        public string NumberFormat { get; set; } = "General";
        public bool ShowBubbleSize { get => Dl?.ShowBubbleSize ?? false; set { if (Dl != null) Dl.ShowBubbleSize = value; chart.Touch(); } }
        public bool ShowPercentage { get => Dl?.ShowPercent ?? false; set { if (Dl != null) Dl.ShowPercent = value; chart.Touch(); } }
        public bool ShowValue { get => Dl?.ShowValue ?? false; set { if (Dl != null) Dl.ShowValue = value; chart.Touch(); } }

        // IPoints
        int IPoints.Count
        {
            get
            {
                var r = Values as CellRange;
                return r != null ? r.CellCount : 0;
            }
        }

        IPoint IPoints.this[int index]
        {
            get
            {
                while (points.Count <= index) points.Add(new Point(chart, this, points.Count));
                return points[index];
            }
        }
    }

    /// <summary>One data point: its fill is written to the chart as a data point format, its label kept with the chart object.</summary>
    internal sealed class Point : IPoint, IDataLabel
    {
        private readonly Chart chart;
        private readonly Series series;
        private readonly int index;
        private readonly PointFill fill;

        public Point(Chart chart, Series series, int index)
        {
            this.chart = chart;
            this.series = series;
            this.index = index;
            fill = new PointFill(this);
        }

        public IDataLabel DataLabel => this;
        public bool HasDataLabel { get; set; }
        public IChartFormat Format => new PointFormat(fill);

        public DataLabelPosition Position { get; set; } = DataLabelPosition.Right;
        public bool ShowValue { get; set; }
        public string Text { get; set; } = "";

        internal Color? Colour;

        /// <summary>Writes c:dPt (index and solid fill) into the series XML.</summary>
        internal void WriteFill()
        {
            try
            {
                var node = (XmlNode)typeof(XmlHelper).GetProperty("TopNode", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)?.GetValue(series.S);
                if (node == null || Colour == null) return;
                const string c = "http://schemas.openxmlformats.org/drawingml/2006/chart", a = "http://schemas.openxmlformats.org/drawingml/2006/main";
                var doc = node.OwnerDocument;
                XmlElement dPt = null;
                foreach (XmlNode n in node.ChildNodes)
                    if (n.LocalName == "dPt" && n.FirstChild?.Attributes?["val"]?.Value == index.ToString()) dPt = (XmlElement)n;
                if (dPt != null) node.RemoveChild(dPt);
                dPt = doc.CreateElement("c", "dPt", c);
                var idx = doc.CreateElement("c", "idx", c); idx.SetAttribute("val", index.ToString()); dPt.AppendChild(idx);
                var inv = doc.CreateElement("c", "invertIfNegative", c); inv.SetAttribute("val", "0"); dPt.AppendChild(inv);
                var bub = doc.CreateElement("c", "bubble3D", c); bub.SetAttribute("val", "0"); dPt.AppendChild(bub);
                var spPr = doc.CreateElement("c", "spPr", c);
                var solid = doc.CreateElement("a", "solidFill", a);
                var clr = doc.CreateElement("a", "srgbClr", a);
                var col = Colour.Value.ToDrawing();
                clr.SetAttribute("val", col.R.ToString("X2") + col.G.ToString("X2") + col.B.ToString("X2"));
                solid.AppendChild(clr); spPr.AppendChild(solid); dPt.AppendChild(spPr);
                XmlNode before = null;
                foreach (XmlNode n in node.ChildNodes)
                    if (n.LocalName == "dLbls" || n.LocalName == "trendline" || n.LocalName == "errBars" || n.LocalName == "cat" || n.LocalName == "val" || n.LocalName == "xVal" || n.LocalName == "yVal" || n.LocalName == "smooth" || n.LocalName == "bubbleSize") { before = n; break; }
                if (before != null) node.InsertBefore(dPt, before); else node.AppendChild(dPt);
                chart.Touch();
            }
            catch (System.Exception)
            {
            }
        }

        private sealed class PointFormat : IChartFormat
        {
            private readonly PointFill fill;
            public PointFormat(PointFill fill) { this.fill = fill; }
            public IFillFormat Fill => fill;
            public ILineFormat Line => new LineFormat(null, null);
        }

        private sealed class PointFill : IFillFormat, IColorFormat
        {
            private readonly Point p;
            public PointFill(Point p) { this.p = p; }
            public IColorFormat ForeColor => this;
            public IColorFormat BackColor => new ColorFormat(null, null);
            public FillType Type => FillType.Solid;
            public bool TypeDefined => p.Colour.HasValue;
            public bool Visible { get; set; } = true;
            /// <summary>
            /// Solid does nothing here and Visible is only remembered, so a point's fill reaches
            /// the chart only through RGB; SpreadsheetGear applies both to the point.
            /// </summary>
            public void Solid() { }
            public Color RGB { get => p.Colour ?? Colors.Black; set { p.Colour = value; p.WriteFill(); } }
            public bool RGBDefined => p.Colour.HasValue;
            public int ThemeColor { get; set; }
        }
    }

    internal sealed class Axis : IAxis, IAxisTitle, ITickLabels, IGridlines
    {
        private readonly Chart chart;
        private readonly AxisType type;
        private readonly AxisGroup group;
        private bool? majorGrid, minorGrid;
        private TickLabelOrientation orientation;

        public Axis(Chart chart, AxisType type, AxisGroup group)
        {
            this.chart = chart;
            this.type = type;
            this.group = group;
        }

        private ExcelChartAxis X => chart.FindAxis(type, group);

        private void Touch() => chart.Touch();

        public bool AxisBetweenCategories
        {
            get => X?.CrossBetween != eCrossBetween.MidCat;
            set { if (X != null) X.CrossBetween = value ? eCrossBetween.Between : eCrossBetween.MidCat; Touch(); }
        }

        public IAxisTitle AxisTitle => this;
        string IAxisTitle.Text { get => X?.Title.Text ?? ""; set { if (X != null) X.Title.Text = value; Touch(); } }

        /// <summary>
        /// Only remembered in this object and never written to the axis, unlike SpreadsheetGear,
        /// which applies it to the category axis.
        /// </summary>
        public bool BaseUnitIsAuto { get; set; } = true;

        public AxisCrosses Crosses
        {
            get => X == null ? AxisCrosses.Automatic : X.CrossesAt.HasValue ? AxisCrosses.Custom : X.Crosses == eCrosses.Min ? AxisCrosses.Minimum : X.Crosses == eCrosses.Max ? AxisCrosses.Maximum : AxisCrosses.Automatic;
            set
            {
                if (X == null) return;
                if (value == AxisCrosses.Minimum) X.Crosses = eCrosses.Min;
                else if (value == AxisCrosses.Maximum) X.Crosses = eCrosses.Max;
                else if (value == AxisCrosses.Automatic) X.Crosses = eCrosses.AutoZero;
                Touch();
            }
        }

        public double CrossesAt
        {
            get => X?.CrossesAt ?? 0;
            set { if (X != null) X.CrossesAt = value; Touch(); }
        }

        public IChartFormat Format => new ChartFormat(chart, () => X?.Fill, () => X?.Border);

        public bool HasMajorGridlines
        {
            get => majorGrid ?? X?.ChartXml().Contains("majorGridlines") ?? false;
            set { majorGrid = value; if (X != null) { if (value) { var _ = X.MajorGridlines; } else X.RemoveGridlines(true, false); } Touch(); }
        }

        public bool HasMinorGridlines
        {
            get => minorGrid ?? X?.ChartXml().Contains("minorGridlines") ?? false;
            set { minorGrid = value; if (X != null) { if (value) { var _ = X.MinorGridlines; } else X.RemoveGridlines(false, true); } Touch(); }
        }

        public IGridlines MajorGridlines => this;
        IChartFormat IGridlines.Format => new ChartFormat(chart, () => X?.MajorGridlines?.Fill, () => X?.MajorGridlines);

        public TickMark MajorTickMark
        {
            get => ToSg(X?.MajorTickMark ?? eAxisTickMark.Out);
            set { if (X != null) X.MajorTickMark = ToEp(value); Touch(); }
        }

        public TickMark MinorTickMark
        {
            get => ToSg(X?.MinorTickMark ?? eAxisTickMark.None);
            set { if (X != null) X.MinorTickMark = ToEp(value); Touch(); }
        }

        private static TickMark ToSg(eAxisTickMark m) => m == eAxisTickMark.In ? TickMark.Inside : m == eAxisTickMark.Out ? TickMark.Outside : m == eAxisTickMark.Cross ? TickMark.Cross : TickMark.None;
        private static eAxisTickMark ToEp(TickMark m) => m == TickMark.Inside ? eAxisTickMark.In : m == TickMark.Outside ? eAxisTickMark.Out : m == TickMark.Cross ? eAxisTickMark.Cross : eAxisTickMark.None;

        public bool MajorUnitIsAuto
        {
            get => X?.MajorUnit == null;
            set { if (X != null && value) X.MajorUnit = null; Touch(); }
        }

        public bool MinorUnitIsAuto
        {
            get => X?.MinorUnit == null;
            set { if (X != null && value) X.MinorUnit = null; Touch(); }
        }

        /// <summary>The axis maximum; an automatic axis reports the largest value of its series.</summary>
        public double MaximumScale
        {
            get => X?.MaxValue ?? AutoScale(true);
            set { if (X != null) X.MaxValue = value; Touch(); }
        }

        public double MinimumScale
        {
            get => X?.MinValue ?? System.Math.Min(0, AutoScale(false));
            set { if (X != null) X.MinValue = value; Touch(); }
        }

        private double AutoScale(bool max)
        {
            var nums = new List<double>();
            foreach (var s in chart.AllSeries())
            {
                var r = chart.Wrap(s.serie).Values as CellRange;
                if (r == null) continue;
                foreach (var cell in r)
                    if (cell.Value is double d) nums.Add(d);
            }
            if (nums.Count == 0) return max ? 1 : 0;
            return max ? nums.Max() : nums.Min();
        }

        public TickLabelPosition TickLabelPosition
        {
            get { var p = X?.LabelPosition ?? eTickLabelPosition.NextTo; return p == eTickLabelPosition.High ? TickLabelPosition.High : p == eTickLabelPosition.Low ? TickLabelPosition.Low : p == eTickLabelPosition.None ? TickLabelPosition.None : TickLabelPosition.NextToAxis; }
            set { if (X != null) X.LabelPosition = value == TickLabelPosition.High ? eTickLabelPosition.High : value == TickLabelPosition.Low ? eTickLabelPosition.Low : value == TickLabelPosition.None ? eTickLabelPosition.None : eTickLabelPosition.NextTo; Touch(); }
        }

        public ITickLabels TickLabels => this;

        string ITickLabels.NumberFormat
        {
            get => X?.Format ?? "General";
            set { if (X != null) { X.Format = value; X.SourceLinked = false; } Touch(); }
        }

        /// <summary>
        /// The orientation is only held in this field and never written to the axis, where
        /// SpreadsheetGear applies it to the tick labels.
        /// </summary>
        TickLabelOrientation ITickLabels.Orientation { get => orientation; set => orientation = value; }
    }

    internal static class AxisXml
    {
        public static string ChartXml(this ExcelChartAxis a)
        {
            var node = (XmlNode)typeof(XmlHelper).GetProperty("TopNode", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)?.GetValue(a);
            return node?.OuterXml ?? "";
        }
    }

    /// <summary>Fill and line of a chart element.</summary>
    internal sealed class ChartFormat : IChartFormat
    {
        private readonly Chart chart;
        private readonly System.Func<ExcelDrawingFill> fill;
        private readonly System.Func<ExcelDrawingBorder> line;
        private FillFormat fillFormat;
        private LineFormat lineFormat;

        public ChartFormat(Chart chart, System.Func<ExcelDrawingFill> fill, System.Func<ExcelDrawingBorder> line)
        {
            this.chart = chart;
            this.fill = fill ?? (() => null);
            this.line = line ?? (() => null);
        }

        public IFillFormat Fill => fillFormat ?? (fillFormat = new FillFormat(fill, chart));
        public ILineFormat Line => lineFormat ?? (lineFormat = new LineFormat(line, chart));
    }

    internal sealed class FillFormat : IFillFormat
    {
        private readonly System.Func<ExcelDrawingFill> fill;
        private readonly Chart chart;
        private readonly ColorFormat back;

        public FillFormat(System.Func<ExcelDrawingFill> fill, Chart chart)
        {
            this.fill = fill;
            this.chart = chart;
            back = new ColorFormat(null, chart);
        }

        public IColorFormat ForeColor => new ColorFormat(fill, chart);
        public IColorFormat BackColor => back;
        /// <summary>
        /// Always reports Solid whatever the underlying fill is, where SpreadsheetGear reports the
        /// fill's actual type, such as a gradient or pattern.
        /// </summary>
        public FillType Type => FillType.Solid;
        public bool TypeDefined => fill()?.Style == eFillStyle.SolidFill;

        public bool Visible
        {
            get => fill()?.Style != eFillStyle.NoFill;
            set { var f = fill(); if (f != null) f.Style = value ? eFillStyle.SolidFill : eFillStyle.NoFill; chart?.Touch(); }
        }

        public void Solid()
        {
            var f = fill();
            if (f != null) f.Style = eFillStyle.SolidFill;
            chart?.Touch();
        }
    }

    internal sealed class ColorFormat : IColorFormat
    {
        private readonly System.Func<ExcelDrawingFill> fill;
        private readonly Chart chart;
        private Color? colour;

        public ColorFormat(System.Func<ExcelDrawingFill> fill, Chart chart)
        {
            this.fill = fill;
            this.chart = chart;
        }

        public Color RGB
        {
            get { var f = fill?.Invoke(); return f != null && f.Style == eFillStyle.SolidFill ? Color.FromDrawing(f.Color) : colour ?? Colors.Black; }
            set
            {
                colour = value;
                var f = fill?.Invoke();
                if (f != null) { f.Style = eFillStyle.SolidFill; f.Color = value.ToDrawing(); }
                chart?.Touch();
            }
        }

        public bool RGBDefined => colour.HasValue || fill?.Invoke()?.Style == eFillStyle.SolidFill;
        /// <summary>
        /// Only held in this object and never applied to the fill, unlike SpreadsheetGear, where
        /// setting it colours the element from the theme.
        /// </summary>
        public int ThemeColor { get; set; }
    }

    internal sealed class LineFormat : ILineFormat
    {
        private readonly System.Func<ExcelDrawingBorder> line;
        private readonly Chart chart;
        private readonly ColorFormat back;

        public LineFormat(System.Func<ExcelDrawingBorder> line, Chart chart)
        {
            this.line = line ?? (() => null);
            this.chart = chart;
            back = new ColorFormat(null, chart);
        }

        public IColorFormat ForeColor => new ColorFormat(() => line()?.Fill, chart);
        public IColorFormat BackColor => back;

        public LineDashStyle DashStyle
        {
            get
            {
                var b = line();
                if (b == null) return LineDashStyle.Solid;
                eLineStyle style;
                // EPPlus throws on a line that names no dash style yet.
                try { style = b.LineStyle; } catch (System.Exception) { return LineDashStyle.Solid; }
                switch (style)
                {
                    case eLineStyle.Dash: return LineDashStyle.Dash;
                    case eLineStyle.DashDot: return LineDashStyle.DashDot;
                    case eLineStyle.LongDashDotDot: return LineDashStyle.DashDotDot;
                    case eLineStyle.LongDash: return LineDashStyle.LongDash;
                    case eLineStyle.LongDashDot: return LineDashStyle.LongDashDot;
                    case eLineStyle.Dot: return LineDashStyle.RoundDot;
                    case eLineStyle.SystemDash: return LineDashStyle.SystemDash;
                    case eLineStyle.SystemDot: return LineDashStyle.SystemDot;
                    case eLineStyle.SystemDashDot: return LineDashStyle.SystemDashDot;
                    default: return LineDashStyle.Solid;
                }
            }
            set
            {
                var b = line();
                if (b == null) return;
                switch (value)
                {
                    case LineDashStyle.Dash: b.LineStyle = eLineStyle.Dash; break;
                    case LineDashStyle.DashDot: b.LineStyle = eLineStyle.DashDot; break;
                    case LineDashStyle.DashDotDot: b.LineStyle = eLineStyle.LongDashDotDot; break;
                    case LineDashStyle.LongDash: b.LineStyle = eLineStyle.LongDash; break;
                    case LineDashStyle.LongDashDot: b.LineStyle = eLineStyle.LongDashDot; break;
                    // SquareDot is written as the same dot as RoundDot and so reads back as
                    // RoundDot, while SpreadsheetGear keeps the two styles apart.
                    case LineDashStyle.RoundDot: case LineDashStyle.SquareDot: b.LineStyle = eLineStyle.Dot; break;
                    case LineDashStyle.SystemDash: b.LineStyle = eLineStyle.SystemDash; break;
                    case LineDashStyle.SystemDot: b.LineStyle = eLineStyle.SystemDot; break;
                    case LineDashStyle.SystemDashDot: b.LineStyle = eLineStyle.SystemDashDot; break;
                    default: b.LineStyle = eLineStyle.Solid; break;
                }
                chart?.Touch();
            }
        }

        public double Transparency
        {
            get => (line()?.Fill.Transparancy ?? 0) / 100.0;
            set { var b = line(); if (b != null) b.Fill.Transparancy = (int)System.Math.Round(value * 100); chart?.Touch(); }
        }

        public bool Visible
        {
            get => line()?.Fill.Style != eFillStyle.NoFill;
            set { var b = line(); if (b != null) b.Fill.Style = value ? eFillStyle.SolidFill : eFillStyle.NoFill; chart?.Touch(); }
        }

        public double Weight
        {
            get => line()?.Width ?? 0.75;
            // The weight is rounded to a whole number before it is stored, so 0.75 becomes 1 and
            // 1.5 becomes 2, whereas SpreadsheetGear keeps fractional line weights.
            set { var b = line(); if (b != null) b.Width = (int)System.Math.Round(value); chart?.Touch(); }
        }
    }
}
