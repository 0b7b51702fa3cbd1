using JalveVel.Edge.DataProviders;

namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// The less common drawing calls (icons, text, axis labels, lines, areas) and the settings a
    /// formula makes for its chart pane. Like DRAWSHAPE they record what the chart draws in the
    /// result's RenderType, Text and Shape; the values give where.
    /// </summary>
    public abstract partial class FormulaBase
    {
        /// <summary>How the value text of the formula's outputs is shown (SETVALUETEXTMODE).</summary>
        public ValueTextMode ValueTextMode { get; set; } = ValueTextMode.Default;

        /// <summary>False when SHOWYGRIDLINE(false) turned the pane's horizontal grid lines off.</summary>
        public bool ShowYGridLine { get; set; } = true;

        /// <summary>The text SETTEMPLATETEXT gave for the template (the series' last value as text).</summary>
        public string TemplateText { get; set; }

        /// <summary>The price where cond is true, NaN elsewhere.</summary>
        private static double[] Where(FormulaData cond, FormulaData price)
        {
            int n = BarsOf(cond, price);
            var r = NaNs(n);
            for (int i = 0; i < n; i++)
                if (RareKernels.True(cond.Get(i)))
                    r[i] = price.Get(i);
            return r;
        }

        /// <summary>An up-arrow icon at the price on the bars where cond is true.</summary>
        public static FormulaData DRAWICONUP(FormulaData p0, FormulaData p1) => Icon(p0, p1, "ArrowUp");

        /// <summary>A down-arrow icon at the price on the bars where cond is true.</summary>
        public static FormulaData DRAWICONDN(FormulaData p0, FormulaData p1) => Icon(p0, p1, "ArrowDown");

        private static FormulaData Icon(FormulaData cond, FormulaData price, string shape)
        {
            return new FormulaData(Where(cond, price))
            {
                RenderType = FormulaRenderType.Icon,
                Shape = new FormulaShape { Shape = shape, BelowBar = shape == "ArrowUp" }
            };
        }

        /// <summary>The text at the price on the bars where cond is true.</summary>
        public FormulaData DRAWTEXT(FormulaData p0, FormulaData p1, string p2)
        {
            return new FormulaData(Where(p0, p1)) { RenderType = FormulaRenderType.Text, Text = p2 };
        }

        /// <summary>
        /// The number on the bars where cond is true, placed at the price and written with the
        /// .NET format p3 ("f2"); the numbers are the sub-series "NUMBER".
        /// </summary>
        public static FormulaData DRAWNUMBER(FormulaData p0, FormulaData p1, FormulaData p2, string p3)
        {
            var result = new FormulaData(Where(p0, p1)) { RenderType = FormulaRenderType.Text, Text = p3 };
            result.SetSubData("NUMBER", new FormulaData(Where(p0, p2)));
            return result;
        }

        /// <summary>
        /// A caption on the Y axis at the series' value, so it rides the line it labels; p2 is its
        /// offset in pixels from the axis.
        /// </summary>
        public static FormulaData DRAWTEXTAXISY(FormulaData p0, string p1, int p2)
        {
            return new FormulaData(Values(p0))
            {
                RenderType = FormulaRenderType.Text,
                Text = p1,
                Shape = new FormulaShape { Shape = "AxisY", Offset = p2 }
            };
        }

        /// <summary>A value mark on the Y axis at the series' value, from p1 to p2 pixels off the axis.</summary>
        public static FormulaData DRAWAXISY(FormulaData p0, int p1, int p2)
        {
            return new FormulaData(Values(p0))
            {
                RenderType = FormulaRenderType.Shape,
                Shape = new FormulaShape { Shape = "AxisY", Offset = p1, Size = p2 }
            };
        }

        /// <summary>The text at a fixed place of the pane, p1 and p2 pixels from its top left corner.</summary>
        public static FormulaData DRAWTEXTFRAME(string p0, int p1, int p2)
        {
            return new FormulaData(NaNs(BarCount))
            {
                RenderType = FormulaRenderType.Text,
                Text = p0,
                Shape = new FormulaShape { Shape = "Frame", Offset = p1, Size = p2 }
            };
        }

        /// <summary>
        /// A line at the price from the bar dated at the start date (its last value) on; p2 is the
        /// bars the line runs past the last bar, -1 to the right edge of the chart.
        /// </summary>
        public static FormulaData DRAWLINE(FormulaData p0, FormulaData p1, int p2)
        {
            double[] dates = Bars("DATE"), price = Over(p0, dates.Length);
            double start = p1.LASTVALUE;
            var r = NaNs(dates.Length);
            if (!double.IsNaN(start))
                for (int i = 0; i < r.Length; i++)
                    if (!double.IsNaN(dates[i]) && dates[i] >= start)
                        r[i] = price[i];
            return new FormulaData(r) { RenderType = FormulaRenderType.Line, Shape = new FormulaShape { Shape = "Line", Offset = p2 } };
        }

        /// <summary>Shades the area under the series down to the bottom of the pane.</summary>
        public static FormulaData FILLAREA(FormulaData p0)
        {
            return new FormulaData(Values(p0)) { RenderType = FormulaRenderType.FillRegion, FillUpper = p0 };
        }

        /// <summary>The series on the bars where cond is true and NaN elsewhere, drawn as a broken line (PartLine).</summary>
        public static FormulaData PARTLINE(FormulaData p0, FormulaData p1) => new FormulaData(Where(p0, p1)).SetAttrs("PartLine");

        /// <summary>
        /// Tags the series with a role the host reads, for example "LongEntryEvent" or
        /// "ShortExitPrice" for the performance editor.
        /// </summary>
        public static void SETATTR(FormulaData p0, string p1) => p0.SetAttrs(p1);

        /// <summary>How the outputs show their value text: "ValueOnly", "None", "Name" ...</summary>
        public void SETVALUETEXTMODE(string p0)
        {
            switch ((p0 ?? "").Trim().ToUpperInvariant())
            {
                case "NONE":
                    ValueTextMode = ValueTextMode.None;
                    break;
                case "VALUE":
                case "VALUEONLY":
                    ValueTextMode = ValueTextMode.Value;
                    break;
                case "NAME":
                case "NAMEONLY":
                    ValueTextMode = ValueTextMode.Name;
                    break;
                case "NAMEANDVALUE":
                    ValueTextMode = ValueTextMode.NameAndValue;
                    break;
                default:
                    ValueTextMode = ValueTextMode.Default;
                    break;
            }
        }

        /// <summary>Shows or hides the pane's horizontal grid lines.</summary>
        public void SHOWYGRIDLINE(bool p0) => ShowYGridLine = p0;

        /// <summary>Gives the template the series' last value as its text (a symbol name for SYMBOL).</summary>
        public void SETTEMPLATETEXT(FormulaData p0) => TemplateText = p0?.Name ?? p0?.LASTVALUE.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
