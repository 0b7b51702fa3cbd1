/*
 * Holds one chart pane's scripts and draws their results. Scripts are added one at a time or
 * parsed from a separator-split formula string. Bind runs each script on a data provider and
 * refills Packages and the flat FormulaDataArray. AdjustYRange then sizes the axis from the
 * visible outputs over the bars in view, and Draw maps each visible output to pixels through
 * ValueToY and the chart's BarToX. Rect must be set before ValueToY or YToValue return meaningful
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using Serilog;

namespace JalveVel.Controls.BarChart
{
    /// <summary>
    /// One pane of a chart: the scripts shown in it ("MAIN#MA(20)"), their output series after
    /// the last bind, its share of the chart's height and its value axes. Each output is drawn as
    /// its SetAttrs said: line width and colour, FILLRGN fills, dots, sticks and price bars.
    /// </summary>
    public class FormulaArea
    {
        public FormulaArea(FormulaChart chart)
        {
            Chart = chart;
            // The first axis is created here, so AxisY (AxisYs[0]) always exists; its format is
            // "f2" when there is no chart or the chart gives none.
            AxisYs.Add(new FormulaAxisY { Format = chart?.AxisYFormat ?? "f2" });
        }

        public FormulaArea(FormulaChart chart, string formulas) : this(chart)
        {
            ConvertStringToFormula(formulas, '#', "");
        }

        public FormulaChart Chart { get; }

        /// <summary>The chart the area is drawn on (the objects' name for it).</summary>
        public FormulaChart Canvas => Chart;

        /// <summary>The area's scripts in the order they were added.</summary>
        public List<FormulaBase> Formulas { get; } = new List<FormulaBase>();

        /// <summary>The output of each script after the last bind, in the order of Formulas.</summary>
        public List<FormulaPackage> Packages { get; } = new List<FormulaPackage>();

        /// <summary>Every output series of the area's scripts in one list, script after script.</summary>
        public List<FormulaData> FormulaDataArray { get; } = new List<FormulaData>();

        /// <summary>The area's share of the chart's height (the shares of all areas add up to 1).</summary>
        public double HeightPercent { get; set; } = 1.0;

        public List<FormulaAxisY> AxisYs { get; } = new List<FormulaAxisY>();

        public FormulaAxisY AxisY => AxisYs[0];

        /// <summary>Where the area was last drawn, in the chart control's pixels.</summary>
        public Rectangle Rect { get; internal set; }

        /// <summary>The area's formulas as the layout string writes them ("MAIN#MA(20)").</summary>
        public string Name => string.Join("#", Formulas.Select(f => f.CreateName));

        /// <summary>Whether the area holds the price bars.</summary>
        public bool IsMain()
        {
            // Main when any script's type name starts with MAIN, ignoring case, or any output is
            // drawn as price bars.
            return Formulas.Any(f => f.TypeName.StartsWith("MAIN", StringComparison.OrdinalIgnoreCase))
                || FormulaDataArray.Any(fd => fd.RenderType == FormulaRenderType.Stock);
        }

        public void AddFormula(FormulaBase formula)
        {
            if (formula != null)
            {
                Formulas.Add(formula);
            }
        }

        /// <summary>Adds the script the formula string names; false when no loaded script has the name.</summary>
        public bool AddFormula(string formula)
        {
            FormulaBase fb = ChartScriptLibrary.GetFormulaByName(formula);
            if (fb == null)
            {
                Log.Warning("Chart area: no script named {Formula}", formula);
                return false;
            }
            AddFormula(fb);
            return true;
        }

        /// <summary>
        /// Adds the scripts of a formula list ("MAIN#MA(20)", parts split by the separator);
        /// a part without a group is looked up with the prefix first when one is given.
        /// </summary>
        public void ConvertStringToFormula(string formulas, char separator, string prefix)
        {
            if (string.IsNullOrWhiteSpace(formulas))
            {
                return;
            }
            foreach (string part in splitTopLevel(formulas, separator))
            {
                string name = part.Trim();
                if (name.Length == 0)
                {
                    continue;
                }
                FormulaBase fb = null;
                // The prefix is tried only for names without a dot. With prefix "X", "MA(20)" is
                // looked up as "X.MA(20)" first and then as "MA(20)".
                if (!string.IsNullOrEmpty(prefix) && !name.Contains('.'))
                {
                    fb = ChartScriptLibrary.GetFormulaByName(prefix + "." + name);
                }
                fb = fb ?? ChartScriptLibrary.GetFormulaByName(name);
                if (fb == null)
                {
                    Log.Warning("Chart area: no script named {Formula}", name);
                    continue;
                }
                AddFormula(fb);
            }
        }

        // Splits on the separator outside quotes and brackets.
        internal static List<string> splitTopLevel(string s, char separator)
        {
            var parts = new List<string>();
            // depth counts open brackets and quoted flips on each double quote, so a separator
            // inside brackets or quotes stays in its part: MAIN#F(1,"a#b") splits into MAIN and
            // F(1,"a#b").
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '"')
                    quoted = !quoted;
                else if (!quoted && (c == '(' || c == '['))
                    depth++;
                else if (!quoted && (c == ')' || c == ']'))
                    depth--;
                else if (!quoted && depth == 0 && c == separator)
                {
                    parts.Add(s.Substring(start, i - start));
                    start = i + 1;
                }
            }
            // The text after the last separator is always added: an empty string gives one empty
            // part, and a trailing separator gives an empty last part, which the caller skips.
            parts.Add(s.Substring(start));
            return parts;
        }

        /// <summary>Runs the area's scripts on the bars.</summary>
        public void Bind(IDataProvider dp)
        {
            // Clearing comes before the null check, so binding to no provider leaves the area with
            // no output at all.
            Packages.Clear();
            FormulaDataArray.Clear();
            if (dp == null)
            {
                return;
            }
            foreach (FormulaBase fb in Formulas)
            {
                FormulaPackage package;
                try
                {
                    package = fb.Execute(dp);
                }
                catch (Exception ex)
                {
                    // A failing script gets an empty package under its type name, so Packages
                    // stays index-aligned with Formulas, which VisibleData relies on.
                    Log.Error(ex, "Chart script {Formula} failed", fb.CreateName);
                    package = new FormulaPackage(new FormulaData[0], fb.TypeName);
                }
                Packages.Add(package);
                // Null outputs are left out of the flat list but stay in the package, where
                // VisibleData skips them again.
                FormulaDataArray.AddRange(package.Outputs.Where(o => !(o is null)));
            }
        }

        /// <summary>The outputs the chart shows: hidden scripts and hidden output lines left out.</summary>
        internal IEnumerable<FormulaData> VisibleData()
        {
            // Bounded by both counts, since Formulas can grow after the last Bind.
            for (int i = 0; i < Packages.Count && i < Formulas.Count; i++)
            {
                FormulaBase fb = Formulas[i];
                if (fb.Hidden)
                    continue;
                foreach (FormulaData fd in Packages[i].Outputs)
                {
                    // Output lines are hidden by name, so an output with no name is always shown.
                    if (fd is null || (fb.HiddenOutputLines != null && fd.Name != null && fb.HiddenOutputLines.Contains(fd.Name)))
                        continue;
                    yield return fd;
                }
            }
        }

        /// <summary>Sets the value axis to the range of the outputs on the bars in view.</summary>
        internal void AdjustYRange(int start, int end)
        {
            // The bounds start inverted; if no finite value is seen, min stays above max and the
            // axis falls back to 0..1.
            double min = double.MaxValue, max = double.MinValue;
            foreach (FormulaData fd in VisibleData())
            {
                // Constant lines and fill regions never widen the range.
                if (fd.IsConstant || fd.RenderType == FormulaRenderType.FillRegion)
                    continue;
                // For price bars the range runs from the L series to the H series, since fd itself
                // holds the closes. It falls back to fd's own values when a sub-series is missing
                // or shorter.
                FormulaData lows = fd.RenderType == FormulaRenderType.Stock ? fd["L"] : fd;
                FormulaData highs = fd.RenderType == FormulaRenderType.Stock ? fd["H"] : fd;
                for (int i = Math.Max(0, start); i < end && i < fd.Length; i++)
                {
                    double lo = !(lows is null) && i < lows.Length ? lows[i] : fd[i];
                    double hi = !(highs is null) && i < highs.Length ? highs[i] : fd[i];
                    if (!double.IsNaN(lo) && !double.IsInfinity(lo)) min = Math.Min(min, lo);
                    if (!double.IsNaN(hi) && !double.IsInfinity(hi)) max = Math.Max(max, hi);
                }
            }
            if (min > max)
            {
                min = 0;
                max = 1;
            }
            // A flat series is widened by 0.5 each way. Example: all values 5 give 4.5..5.5, and
            // the 5% pad then makes it 4.45..5.55.
            if (max == min)
            {
                max += 0.5;
                min -= 0.5;
            }
            // Example: values from 90 to 110 give a pad of 1 and an axis of 89..111.
            double pad = (max - min) * 0.05;
            AxisY.MinY = min - pad;
            AxisY.MaxY = max + pad;
            // The main area takes the chart's price range instead whenever that range is valid,
            // dropping the padding.
            if (Chart != null && Chart.MaxPrice > Chart.MinPrice && IsMain())
            {
                AxisY.MinY = Chart.MinPrice;
                AxisY.MaxY = Chart.MaxPrice;
            }
        }

        /// <summary>The pixel row of a value in this area.</summary>
        public float ValueToY(double value)
        {
            if (isLog())
            {
                // Values are clamped to double.Epsilon so Log stays finite. Example: MinY 10, MaxY
                // 1000, height 200 put the value 100 halfway, 100 pixels above Rect.Bottom.
                return (float)(Rect.Bottom - (Math.Log(Math.Max(value, double.Epsilon)) - Math.Log(AxisY.MinY)) / (Math.Log(AxisY.MaxY) - Math.Log(AxisY.MinY)) * Rect.Height);
            }
            // Example: MinY 0, MaxY 100, Rect.Bottom 300 and height 200 put the value 25 at row
            // 300 - 0.25 * 200 = 250.
            return (float)(Rect.Bottom - (value - AxisY.MinY) / (AxisY.MaxY - AxisY.MinY) * Rect.Height);
        }

        // The main area is drawn on a log scale when the chart asks for one and its prices are all above 0.
        private bool isLog()
        {
            // MinY must be above 0 because its logarithm is the scale's origin.
            return Chart != null && Chart.ScaleType == ScaleType.Log && AxisY.MinY > 0 && IsMain();
        }

        /// <summary>The value at a pixel row of this area.</summary>
        public double YToValue(int y)
        {
            if (isLog())
            {
                // Inverse of ValueToY: in its linear example, row 250 gives back 25.
                return Math.Exp(Math.Log(AxisY.MinY) + (Rect.Bottom - y) * (Math.Log(AxisY.MaxY) - Math.Log(AxisY.MinY)) / Rect.Height);
            }
            return AxisY.MinY + (Rect.Bottom - y) * (AxisY.MaxY - AxisY.MinY) / Rect.Height;
        }

        internal void Draw(Graphics g, int start, int end)
        {
            // The caller's clip is saved and restored around the drawing, so the outputs stay
            // inside Rect without changing the clip for later drawing.
            Region clip = g.Clip;
            g.SetClip(Rect);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (FormulaData fd in VisibleData())
            {
                if (fd.IsConstant)
                {
                    continue;
                }
                // An empty colour falls back to the chart's default line colour.
                Color color = fd.LineColor.IsEmpty ? Chart.DefaultLineColor : fd.LineColor;
                switch (fd.RenderType)
                {
                    case FormulaRenderType.Stock:
                        drawStock(g, fd, start, end);
                        break;
                    case FormulaRenderType.FillRegion:
                        drawFill(g, fd, start, end);
                        break;
                    case FormulaRenderType.Dot:
                        drawDots(g, fd, color, start, end);
                        break;
                    case FormulaRenderType.Stick:
                    case FormulaRenderType.ColorStick:
                    case FormulaRenderType.VolumeStick:
                        drawSticks(g, fd, color, start, end);
                        break;
                    default:
                        drawLine(g, fd, color, start, end);
                        break;
                }
            }
            g.Clip = clip;
        }

        private void drawLine(Graphics g, FormulaData fd, Color color, int start, int end)
        {
            using (Pen pen = new Pen(color, fd.LineWidth > 0 ? fd.LineWidth : Math.Max(1, Chart.DefaultLineWidth)))
            {
                // last is reset at NaN or infinite values, so gaps break the line instead of
                // bridging it.
                PointF? last = null;
                for (int i = Math.Max(0, start); i < end && i < fd.Length; i++)
                {
                    double v = fd[i];
                    if (double.IsNaN(v) || double.IsInfinity(v))
                    {
                        last = null;
                        continue;
                    }
                    PointF p = new PointF(Chart.BarToX(i), ValueToY(v));
                    if (last.HasValue)
                    {
                        g.DrawLine(pen, last.Value, p);
                    }
                    last = p;
                }
            }
        }

        private void drawDots(Graphics g, FormulaData fd, Color color, int start, int end)
        {
            // The dot radius is one more than the line width, and at least 2 pixels.
            float r = Math.Max(2, fd.LineWidth + 1);
            using (Brush brush = new SolidBrush(color))
            {
                for (int i = Math.Max(0, start); i < end && i < fd.Length; i++)
                {
                    double v = fd[i];
                    if (!double.IsNaN(v))
                        g.FillEllipse(brush, Chart.BarToX(i) - r, ValueToY(v) - r, 2 * r, 2 * r);
                }
            }
        }

        private void drawSticks(Graphics g, FormulaData fd, Color color, int start, int end)
        {
            // Sticks grow from 0 clamped into the axis range. With MinY 10 they rise from the
            // bottom edge; with MaxY below 0 they hang from the top.
            float zero = ValueToY(Math.Max(AxisY.MinY, Math.Min(AxisY.MaxY, 0)));
            float w = Math.Max(1, Chart.BarWidth * 0.6f);
            using (Brush up = new SolidBrush(color))
            using (Brush down = new SolidBrush(Chart.DownColor))
            {
                for (int i = Math.Max(0, start); i < end && i < fd.Length; i++)
                {
                    double v = fd[i];
                    if (double.IsNaN(v))
                        continue;
                    float y = ValueToY(v);
                    // Only ColorStick uses the down colour, and only for negative values; other
                    // stick types always use the line colour.
                    Brush b = fd.RenderType == FormulaRenderType.ColorStick && v < 0 ? down : up;
                    g.FillRectangle(b, Chart.BarToX(i) - w / 2, Math.Min(y, zero), w, Math.Max(1, Math.Abs(zero - y)));
                }
            }
        }

        private void drawFill(Graphics g, FormulaData fd, int start, int end)
        {
            if (fd.FillUpper is null || fd.FillLower is null)
                return;
            Color c = fd.BrushColor.IsEmpty ? (fd.LineColor.IsEmpty ? Chart.DefaultLineColor : fd.LineColor) : fd.BrushColor;
            // Fully opaque colours are drawn at alpha 80 so the lines beneath show through;
            // colours that already carry transparency are used as given.
            using (Brush brush = new SolidBrush(c.A == 255 ? Color.FromArgb(80, c) : c))
            {
                float half = Chart.BarWidth / 2;
                for (int i = Math.Max(0, start); i < end && i < fd.Length; i++)
                {
                    // A band is drawn only where the output itself is non-zero and not NaN and
                    // both bounds have a value; each such bar gets one rectangle a bar wide.
                    if (fd[i] == 0 || double.IsNaN(fd[i]) || i >= fd.FillUpper.Length || i >= fd.FillLower.Length)
                        continue;
                    float y1 = ValueToY(fd.FillUpper[i]), y2 = ValueToY(fd.FillLower[i]);
                    g.FillRectangle(brush, Chart.BarToX(i) - half, Math.Min(y1, y2), Chart.BarWidth, Math.Abs(y2 - y1));
                }
            }
        }

        private void drawStock(Graphics g, FormulaData fd, int start, int end)
        {
            // Without O, H and L sub-series the output is drawn as a plain line of closes.
            FormulaData o = fd["O"], h = fd["H"], l = fd["L"];
            if (o is null || h is null || l is null)
            {
                drawLine(g, fd, Chart.DefaultLineColor, start, end);
                return;
            }
            StockRenderType type = Chart.StockRenderType;
            if (type == StockRenderType.LINE)
            {
                // The LINE style draws the closes in the up colour.
                drawLine(g, fd, Chart.UpColor, start, end);
                return;
            }
            float w = Math.Max(1, Chart.BarWidth * 0.7f);
            Color upColor = fd.LineColor.IsEmpty ? Chart.UpColor : fd.LineColor;
            using (Pen up = new Pen(upColor))
            using (Pen down = new Pen(fd.LineColor.IsEmpty ? Chart.DownColor : fd.LineColor))
            using (Brush downBrush = new SolidBrush(down.Color))
            {
                for (int i = Math.Max(0, start); i < end && i < fd.Length; i++)
                {
                    double oi = o[i], hi = h[i], li = l[i], ci = fd[i];
                    if (double.IsNaN(ci) || double.IsNaN(hi) || double.IsNaN(li))
                        continue;
                    // A missing open is taken as the close, giving a flat body that counts as
                    // rising.
                    if (double.IsNaN(oi))
                        oi = ci;
                    float x = Chart.BarToX(i);
                    bool rising = ci >= oi;
                    Pen pen = rising ? up : down;
                    float yo = ValueToY(oi), yh = ValueToY(hi), yl = ValueToY(li), yc = ValueToY(ci);
                    g.DrawLine(pen, x, yh, x, yl);
                    switch (type)
                    {
                        case StockRenderType.BAR:
                            // BAR style puts the open tick on the left and the close tick on the
                            // right.
                            g.DrawLine(pen, x - w / 2, yo, x, yo);
                            g.DrawLine(pen, x, yc, x + w / 2, yc);
                            break;
                        case StockRenderType.HLC:
                            g.DrawLine(pen, x, yc, x + w / 2, yc);
                            break;
                        default:
                            // CANDLE, CandleLine and HeikinAshi (whose series are already Heikin-Ashi bars)
                            float top = Math.Min(yo, yc), height = Math.Max(1, Math.Abs(yo - yc));
                            // Rising candles are hollow, a white fill with an outline; falling
                            // ones are filled with the down colour.
                            if (rising)
                            {
                                g.FillRectangle(Brushes.White, x - w / 2, top, w, height);
                                g.DrawRectangle(pen, x - w / 2, top, w, height);
                            }
                            else
                            {
                                g.FillRectangle(downBrush, x - w / 2, top, w, height);
                            }
                            break;
                    }
                }
            }
        }
    }
}
