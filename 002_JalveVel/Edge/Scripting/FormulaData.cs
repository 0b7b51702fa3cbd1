using System.Drawing;
using System.Globalization;
using JalveVel.Edge.DataProviders;

namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// A per-bar series of doubles. NaN means "no value" on that bar: nothing is drawn there and
    /// a comparison or logical operation involving it is NaN too (neither true nor false).
    ///
    /// A FormulaData made from a number (the implicit conversion from double or bool, or
    /// new FormulaData(5.0)) is a constant: one value standing for every bar. A constant combines
    /// with a series by broadcast: its value is used on each bar of the series, and the result
    /// has the series' length. Two constants give a constant. Two series of different lengths
    /// give a series of the longer length, NaN where the shorter one has no bar. Functions that
    /// need bars (windows, REF, ...) expand a constant to the bar count of the provider the
    /// running formula was given (FormulaBase.DataProvider).
    ///
    /// Besides the values it keeps what the chart needs to draw it: Name, the SetAttrs
    /// attributes (width, colours, styles), the render type set by the drawing functions, and
    /// named sub-series (STOCK carries "O", "H", "L", "C" and "V").
    /// </summary>
    public class FormulaData : ICloneable
    {
        private double[] data;
        private bool isConstant;
        private Dictionary<string, FormulaData> subData;

        #region Constructors

        /// <summary>An empty series (no bars yet).</summary>
        public FormulaData()
        {
            data = new double[0];
        }

        /// <summary>An empty per-bar series of the given kind.</summary>
        public FormulaData(FormulaType type)
            : this()
        {
        }

        /// <summary>A copy of another series: values, name, attributes and sub-series.</summary>
        public FormulaData(FormulaData other)
        {
            data = (double[])other.data.Clone();
            isConstant = other.isConstant;
            CopyAttributesFrom(other);
            Name = other.Name;
            if (other.subData != null)
            {
                subData = new Dictionary<string, FormulaData>(StringComparer.OrdinalIgnoreCase);
                foreach (var kv in other.subData)
                    subData[kv.Key] = new FormulaData(kv.Value);
            }
        }

        /// <summary>A constant: the value on every bar.</summary>
        public FormulaData(double value)
        {
            data = new[] { value };
            isConstant = true;
        }

        /// <summary>
        /// A constant: the value on every bar. (Also makes new FormulaData(0) bind here rather than
        /// being ambiguous with the FormulaType constructor.)
        /// </summary>
        public FormulaData(int value)
            : this((double)value)
        {
        }

        /// <summary>A series over the given values, one a bar.</summary>
        public FormulaData(double[] values)
        {
            data = values ?? new double[0];
        }

        /// <summary>A series over the given values with a name.</summary>
        public FormulaData(double[] values, string name)
            : this(values)
        {
            Name = name;
        }

        #endregion

        #region Values

        /// <summary>The output name; the chart and other scripts (FML) find a series by it.</summary>
        public string Name { get; set; }

        /// <summary>True for a constant made from a number (one value for every bar).</summary>
        public bool IsConstant => isConstant;

        /// <summary>The stored values (one for a constant).</summary>
        public double[] Data => data;

        /// <summary>The number of stored values (1 for a constant).</summary>
        public int Length => data.Length;

        /// <summary>The "no value" marker.</summary>
        public static double NaN => double.NaN;

        /// <summary>
        /// The value on bar i: a constant's value on every bar, NaN outside the series. Setting a
        /// bar beyond the end grows the series (NaN in between).
        /// </summary>
        public double this[int index]
        {
            get { return Get(index); }
            set
            {
                if (index < 0)
                    return;
                if (isConstant)
                {
                    data = ToArray(Math.Max(FormulaBase.CurrentBarCount, index + 1));
                    isConstant = false;
                }
                if (index >= data.Length)
                {
                    int oldLength = data.Length;
                    Array.Resize(ref data, Math.Max(index + 1, FormulaBase.CurrentBarCount));
                    for (int i = oldLength; i < data.Length; i++)
                        data[i] = double.NaN;
                }
                data[index] = value;
            }
        }

        /// <summary>
        /// A named sub-series of a multi-field series, for example STOCK["H"] or STOCKHEIKINASHI["O"];
        /// null when there is none.
        /// </summary>
        public FormulaData this[string name]
        {
            get
            {
                if (subData == null || name == null)
                    return null;
                subData.TryGetValue(name.Trim(), out var sub);
                return sub;
            }
        }

        /// <summary>The names of the sub-series, empty for a plain series.</summary>
        public IEnumerable<string> SubDataNames => subData != null ? subData.Keys : Enumerable.Empty<string>();

        /// <summary>Sets a named sub-series.</summary>
        public void SetSubData(string name, FormulaData sub)
        {
            if (subData == null)
                subData = new Dictionary<string, FormulaData>(StringComparer.OrdinalIgnoreCase);
            subData[name] = sub;
        }

        /// <summary>The value on the last bar.</summary>
        public double LASTVALUE => data.Length == 0 ? double.NaN : data[data.Length - 1];

        /// <summary>The value on the last bar.</summary>
        public double LASTDATA => LASTVALUE;

        /// <summary>The first value that is not NaN, as a constant.</summary>
        public FormulaData FIRST => new FormulaData(FirstValue());

        /// <summary>The first value that is not NaN, as a constant.</summary>
        public FormulaData FIRSTVALUE => FIRST;

        /// <summary>An independent copy.</summary>
        public FormulaData CLONE => Clone();

        /// <summary>An independent copy, so renaming it leaves this series as it is.</summary>
        public FormulaData Clone()
        {
            return new FormulaData(this);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>Sets every bar to NaN (a constant becomes a series of the current bar count).</summary>
        public void SetNaNs()
        {
            if (isConstant)
            {
                data = new double[FormulaBase.CurrentBarCount];
                isConstant = false;
            }
            for (int i = 0; i < data.Length; i++)
                data[i] = double.NaN;
        }

        /// <summary>The value on bar i (a constant's value on any bar, NaN outside the series).</summary>
        internal double Get(int index)
        {
            if (isConstant)
                return data[0];
            return index >= 0 && index < data.Length ? data[index] : double.NaN;
        }

        /// <summary>The values over the given number of bars (a constant is repeated).</summary>
        internal double[] ToArray(int length)
        {
            var result = new double[length];
            for (int i = 0; i < length; i++)
                result[i] = Get(i);
            return result;
        }

        private double FirstValue()
        {
            foreach (double d in data)
                if (!double.IsNaN(d))
                    return d;
            return double.NaN;
        }

        #endregion

        #region Drawing attributes

        /// <summary>The SetAttrs strings as given, in order.</summary>
        public List<string> Attrs { get; private set; } = new List<string>();

        /// <summary>Line width in pixels (Width2); 0 means the chart's default.</summary>
        public int LineWidth { get; set; }

        /// <summary>Line colour (ColorRed, Color#AARRGGBB); Color.Empty means the chart's default.</summary>
        public Color LineColor { get; set; } = Color.Empty;

        /// <summary>Fill colour (Brush#AARRGGBB, BrushWhite); Color.Empty means none given.</summary>
        public Color BrushColor { get; set; } = Color.Empty;

        /// <summary>Style tokens of SetAttrs, upper case (EXTENDLR, PARTLINE, POINTDOT, NOVALUELABEL, STYLEDASH ...).</summary>
        public HashSet<string> Styles { get; private set; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Font of text drawings (Font(Verdana,8pt)); null for the chart's default.</summary>
        public string FontName { get; set; }

        /// <summary>Font size in points; 0 for the chart's default.</summary>
        public float FontSize { get; set; }

        /// <summary>What the chart draws for this series.</summary>
        public FormulaRenderType RenderType { get; set; } = FormulaRenderType.Line;

        /// <summary>Whether the value shows in the chart's value text (SETTEXTVISIBLE).</summary>
        public ValueTextMode ValueTextMode { get; set; } = ValueTextMode.Default;

        /// <summary>The index of the Y axis of its area the series is scaled on.</summary>
        public int AxisYIndex { get; set; }

        /// <summary>For FILLRGN: the two edges of the shaded region; this series' values are the condition.</summary>
        public FormulaData FillUpper { get; set; }

        /// <summary>For FILLRGN: the two edges of the shaded region; this series' values are the condition.</summary>
        public FormulaData FillLower { get; set; }

        /// <summary>For DRAWSHAPE: how the marker looks.</summary>
        public FormulaShape Shape { get; set; }

        /// <summary>For DRAWTEXT and the icons: the text or icon name drawn on the bars that have a value.</summary>
        public string Text { get; set; }

        /// <summary>True when the series has the style token, for example HasStyle("EXTENDLR").</summary>
        public bool HasStyle(string style)
        {
            return Styles.Contains(style);
        }

        /// <summary>
        /// Applies a comma-separated, case-insensitive list of drawing attributes: Width&lt;n&gt;
        /// (also Width:&lt;n&gt;), Color&lt;Name&gt; / Color#AARRGGBB / Color:Name / Color.Name,
        /// Brush#AARRGGBB / Brush&lt;Name&gt;, Font(Name,&lt;n&gt;pt), and style tokens kept in
        /// Styles (ExtendLR and its spellings ExpandLR/ExpandLLR, PartLine, PointDot, CircleDot,
        /// CrossDot, NoValueLabel, StyleDash, Label&lt;n&gt; ...). MONOSTOCK draws bars, COLORSTICK,
        /// STICKLINE and VOLSTICK draw sticks, POINTDOT/CIRCLEDOT/CROSSDOT draw dots. Returns this
        /// series so calls can be chained.
        /// </summary>
        public FormulaData SetAttrs(string attrs)
        {
            if (string.IsNullOrEmpty(attrs))
                return this;
            Attrs.Add(attrs);
            foreach (string raw in SplitAttrs(attrs))
                ApplyAttr(raw.Trim());
            return this;
        }

        /// <summary>Applies several attribute strings.</summary>
        public FormulaData SetAttrs(string[] attrs)
        {
            if (attrs != null)
                foreach (string a in attrs)
                    SetAttrs(a);
            return this;
        }

        private static IEnumerable<string> SplitAttrs(string attrs)
        {
            // Commas inside parentheses belong to the token: Font(Verdana,8pt).
            int depth = 0, start = 0;
            for (int i = 0; i < attrs.Length; i++)
            {
                char c = attrs[i];
                if (c == '(')
                    depth++;
                else if (c == ')')
                    depth = Math.Max(0, depth - 1);
                else if (c == ',' && depth == 0)
                {
                    yield return attrs.Substring(start, i - start);
                    start = i + 1;
                }
            }
            yield return attrs.Substring(start);
        }

        private void ApplyAttr(string token)
        {
            if (token.Length == 0)
                return;
            string upper = token.ToUpperInvariant();
            if (upper.StartsWith("WIDTH"))
            {
                if (int.TryParse(token.Substring(5).TrimStart(':', '=', ' '), NumberStyles.Integer, CultureInfo.InvariantCulture, out int width))
                    LineWidth = width;
                return;
            }
            if (upper.StartsWith("COLOR") && upper != "COLORSTICK")
            {
                Color color = ParseColor(token.Substring(5));
                if (!color.IsEmpty)
                    LineColor = color;
                return;
            }
            if (upper.StartsWith("BRUSH"))
            {
                Color color = ParseColor(token.Substring(5));
                if (!color.IsEmpty)
                    BrushColor = color;
                return;
            }
            if (upper.StartsWith("FONT(") && upper.EndsWith(")"))
            {
                string[] parts = token.Substring(5, token.Length - 6).Split(',');
                FontName = parts[0].Trim();
                if (parts.Length > 1 && float.TryParse(parts[1].Trim().ToLowerInvariant().Replace("pt", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out float size))
                    FontSize = size;
                return;
            }
            switch (upper)
            {
                case "EXPANDLR":
                case "EXPANDLLR":
                    upper = "EXTENDLR";
                    break;
                case "MONOSTOCK":
                    RenderType = FormulaRenderType.Stock;
                    break;
                case "COLORSTICK":
                    RenderType = FormulaRenderType.ColorStick;
                    break;
                case "STICKLINE":
                    RenderType = FormulaRenderType.Stick;
                    break;
                case "VOLSTICK":
                    RenderType = FormulaRenderType.VolumeStick;
                    break;
                case "POINTDOT":
                case "CIRCLEDOT":
                case "CROSSDOT":
                    RenderType = FormulaRenderType.Dot;
                    break;
            }
            Styles.Add(upper);
        }

        /// <summary>
        /// A colour from "#AARRGGBB" (alpha first), "#RRGGBB", or a known colour name, each
        /// optionally after ':' or '.'; Color.Empty when it cannot be read.
        /// </summary>
        internal static Color ParseColor(string text)
        {
            if (text == null)
                return Color.Empty;
            string s = text.Trim().TrimStart(':', '.', '=').Trim().TrimEnd(')');
            if (s.StartsWith("#"))
            {
                string hex = s.TrimStart('#');
                if (uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint argb))
                {
                    if (hex.Length <= 6)
                        argb |= 0xFF000000;
                    return Color.FromArgb(unchecked((int)argb));
                }
                return Color.Empty;
            }
            if (Enum.TryParse(s, true, out KnownColor known))
                return Color.FromKnownColor(known);
            return Color.Empty;
        }

        /// <summary>Copies the drawing attributes (not the values or the name) of another series.</summary>
        internal void CopyAttributesFrom(FormulaData other)
        {
            Attrs = new List<string>(other.Attrs);
            LineWidth = other.LineWidth;
            LineColor = other.LineColor;
            BrushColor = other.BrushColor;
            Styles = new HashSet<string>(other.Styles, StringComparer.OrdinalIgnoreCase);
            FontName = other.FontName;
            FontSize = other.FontSize;
            RenderType = other.RenderType;
            ValueTextMode = other.ValueTextMode;
            AxisYIndex = other.AxisYIndex;
            FillUpper = other.FillUpper;
            FillLower = other.FillLower;
            Shape = other.Shape;
            Text = other.Text;
        }

        #endregion

        #region Fluent helpers

        /// <summary>Sets the name and returns this series.</summary>
        public FormulaData SetName(string name)
        {
            Name = name;
            return this;
        }

        /// <summary>Sets the name and returns this series.</summary>
        public FormulaData Named(string name) => SetName(name);

        /// <summary>Sets the name and returns this series.</summary>
        public FormulaData named(string name) => SetName(name);

        /// <summary>Sets the name and the drawing attributes and returns this series.</summary>
        public FormulaData named(string name, string attrs) => SetName(name).SetAttrs(attrs);

        /// <summary>Sets the name and returns this series.</summary>
        public FormulaData Set(string name) => SetName(name);

        /// <summary>Sets the name and returns this series.</summary>
        public FormulaData Assign(string name) => SetName(name);

        /// <summary>Sets the drawing attributes and returns this series.</summary>
        public FormulaData WithAttrs(string attrs) => SetAttrs(attrs);

        /// <summary>Per bar: a where cond is non-zero, b where it is zero, NaN where cond is NaN.</summary>
        public static FormulaData Iif(FormulaData cond, double a, double b) => FormulaBase.IF(cond, a, b);

        public FormulaData REF(double n) => FormulaBase.REF(this, n);

        public FormulaData MA(double n) => FormulaBase.MA(this, n);

        public FormulaData WMA(int n) => FormulaBase.WMA(this, n);

        public FormulaData SUM(int n) => FormulaBase.SUM(this, n);

        public FormulaData STDP(double n) => FormulaBase.STDP(this, n);

        public FormulaData LLV(double n) => FormulaBase.LLV(this, n);

        public FormulaData HHV(double n) => FormulaBase.HHV(this, n);

        public FormulaData ROR(int n) => FormulaBase.ROR(this, n);

        public FormulaData BARSSINCE() => FormulaBase.BARSSINCE(this);

        #endregion

        #region Operators and conversions

        public static implicit operator FormulaData(double value) => new FormulaData(value);

        /// <summary>true is 1 and false is 0 on every bar.</summary>
        public static implicit operator FormulaData(bool value) => new FormulaData(value ? 1.0 : 0.0);

        /// <summary>The value on the last bar (a constant's value).</summary>
        public static explicit operator double(FormulaData f) => f.LASTVALUE;

        /// <summary>Applies f bar by bar, broadcasting constants (see the class comment).</summary>
        internal static FormulaData Combine(FormulaData a, FormulaData b, Func<double, double, double> f)
        {
            if (a.isConstant && b.isConstant)
                return new FormulaData(f(a.data[0], b.data[0]));
            int length = Math.Max(a.isConstant ? 0 : a.data.Length, b.isConstant ? 0 : b.data.Length);
            var result = new double[length];
            for (int i = 0; i < length; i++)
                result[i] = f(a.Get(i), b.Get(i));
            return new FormulaData(result);
        }

        /// <summary>Applies f bar by bar (a constant stays a constant).</summary>
        internal static FormulaData Map(FormulaData a, Func<double, double> f)
        {
            if (a.isConstant)
                return new FormulaData(f(a.data[0]));
            var result = new double[a.data.Length];
            for (int i = 0; i < result.Length; i++)
                result[i] = f(a.data[i]);
            return new FormulaData(result);
        }

        // Comparisons give 1 or 0, or NaN when either side has no value.
        private static double Compare(double a, double b, Func<double, double, bool> test)
        {
            if (double.IsNaN(a) || double.IsNaN(b))
                return double.NaN;
            return test(a, b) ? 1 : 0;
        }

        public static FormulaData operator +(FormulaData a, FormulaData b) => Combine(a, b, (x, y) => x + y);
        public static FormulaData operator -(FormulaData a, FormulaData b) => Combine(a, b, (x, y) => x - y);
        public static FormulaData operator *(FormulaData a, FormulaData b) => Combine(a, b, (x, y) => x * y);

        /// <summary>Division; a zero divisor gives NaN (no value) rather than an infinity.</summary>
        public static FormulaData operator /(FormulaData a, FormulaData b) => Combine(a, b, (x, y) => y == 0 ? double.NaN : x / y);

        public static FormulaData operator -(FormulaData a) => Map(a, x => -x);

        public static FormulaData operator >(FormulaData a, FormulaData b) => Combine(a, b, (x, y) => Compare(x, y, (p, q) => p > q));
        public static FormulaData operator <(FormulaData a, FormulaData b) => Combine(a, b, (x, y) => Compare(x, y, (p, q) => p < q));
        public static FormulaData operator >=(FormulaData a, FormulaData b) => Combine(a, b, (x, y) => Compare(x, y, (p, q) => p >= q));
        public static FormulaData operator <=(FormulaData a, FormulaData b) => Combine(a, b, (x, y) => Compare(x, y, (p, q) => p <= q));
        public static FormulaData operator ==(FormulaData a, FormulaData b) => Combine(a, b, (x, y) => Compare(x, y, (p, q) => p == q));
        public static FormulaData operator !=(FormulaData a, FormulaData b) => Combine(a, b, (x, y) => Compare(x, y, (p, q) => p != q));

        /// <summary>
        /// Both must hold on the same bar: 0 when either side is 0, else NaN when either has no
        /// value, else 1.
        /// </summary>
        public static FormulaData operator &(FormulaData a, FormulaData b) => Combine(a, b, And);

        /// <summary>Either holds: 1 when either side is non-zero, else NaN when either has no value, else 0.</summary>
        public static FormulaData operator |(FormulaData a, FormulaData b) => Combine(a, b, Or);

        /// <summary>1 where the value is 0, 0 where it is non-zero, NaN where it has no value.</summary>
        public static FormulaData operator !(FormulaData a) => Map(a, x => double.IsNaN(x) ? double.NaN : (x == 0 ? 1 : 0));

        internal static double And(double x, double y)
        {
            if (x == 0 || y == 0)
                return 0;
            if (double.IsNaN(x) || double.IsNaN(y))
                return double.NaN;
            return 1;
        }

        internal static double Or(double x, double y)
        {
            if ((!double.IsNaN(x) && x != 0) || (!double.IsNaN(y) && y != 0))
                return 1;
            if (double.IsNaN(x) || double.IsNaN(y))
                return double.NaN;
            return 0;
        }

        /// <summary>Identity: two FormulaData are the same object (== compares values bar by bar).</summary>
        public override bool Equals(object obj) => ReferenceEquals(this, obj);

        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public override string ToString() => Name ?? (isConstant ? data[0].ToString(CultureInfo.InvariantCulture) : base.ToString());

        #endregion
    }
}
