namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// Drawing calls and runtime declarations. Nothing is drawn here: each call records what the
    /// chart should draw, on the returned FormulaData (FILLRGN, DRAWSHAPE, SETTEXTVISIBLE ...) or
    /// on the formula (PANE, SETHLINE, SETYMINMAX, SETNAME, TIMEFRAMES ...), for the chart to read.
    /// </summary>
    public abstract partial class FormulaBase
    {
        /// <summary>"MAIN" to draw over the price bars, "SUB" for an own pane; null when the script did not say.</summary>
        public string Pane { get; set; }

        /// <summary>The timeframe expression of TIMEFRAMES, for example ">=D"; null when not given.</summary>
        public string Timeframes { get; set; }

        /// <summary>Set by PREMIUM(): the script is a premium script.</summary>
        public bool IsPremium { get; set; }

        /// <summary>Empty bars the script needs after the last bar (REQUIRESFUTUREBARS).</summary>
        public int FutureBars { get; set; }

        /// <summary>Levels of the horizontal guide lines (SETHLINE).</summary>
        public List<double> HorizontalLines { get; } = new List<double>();

        /// <summary>The fixed Y range of the pane (SETYMINMAX); NaN when the chart scales itself.</summary>
        public double YMin { get; set; } = double.NaN;

        public double YMax { get; set; } = double.NaN;

        /// <summary>The legend name the script gave itself (SETNAME(name)); null when not set.</summary>
        public string ChartName { get; set; }

        /// <summary>Whether the legend shows the parameters after ChartName (SETNAME(name, true)).</summary>
        public bool ChartNameShowsParams { get; set; }

        /// <summary>False when SETTEXTVISIBLE(false) hid the value text of all outputs.</summary>
        public bool TextVisible { get; set; } = true;

        /// <summary>
        /// Shades the region between A and B on the bars where cond is non-zero (and A differs
        /// from B). The result's values are the condition (1 where filled, 0 where not); its
        /// FillUpper/FillLower are A and B and its colour comes from SetAttrs("Brush#AARRGGBB").
        /// It must come after the lines it shades in the package.
        /// </summary>
        public FormulaData FILLRGN(FormulaData p0, FormulaData p1, FormulaData p2)
        {
            int n = BarsOf(p0, p1, p2);
            var r = new double[n];
            for (int i = 0; i < n; i++)
            {
                double a = p1.Get(i), b = p2.Get(i);
                r[i] = IsTrue(p0.Get(i)) && !double.IsNaN(a) && !double.IsNaN(b) && a != b ? 1 : 0;
            }
            return new FormulaData(r)
            {
                RenderType = FormulaRenderType.FillRegion,
                FillUpper = p1,
                FillLower = p2
            };
        }

        /// <summary>Shades the region between A and B on every bar.</summary>
        public FormulaData FILLRGN(FormulaData p0, FormulaData p1) => FILLRGN(1, p0, p1);

        /// <summary>Shows or hides the value text of the series while it still plots.</summary>
        public void SETTEXTVISIBLE(FormulaData p0, bool isVisible)
        {
            p0.ValueTextMode = isVisible ? DataProviders.ValueTextMode.Default : DataProviders.ValueTextMode.None;
        }

        /// <summary>Hides the value text of the series.</summary>
        public void SETTEXTVISIBLE(FormulaData p0) => SETTEXTVISIBLE(p0, false);

        /// <summary>Shows or hides the value text of all the formula's outputs.</summary>
        public void SETTEXTVISIBLE(bool isVisible)
        {
            TextVisible = isVisible;
        }

        /// <summary>"MAIN" draws over the price bars, "SUB" in an own pane.</summary>
        public void PANE(string p0)
        {
            Pane = p0;
        }

        public void TIMEFRAMES(string p0)
        {
            Timeframes = p0;
        }

        /// <summary>Marks the script as premium (the host decides what that allows).</summary>
        public void PREMIUM()
        {
            IsPremium = true;
        }

        public void REQUIRESFUTUREBARS(int p0)
        {
            FutureBars = p0;
        }

        /// <summary>Horizontal guide lines at the levels.</summary>
        public void SETHLINE(params double[] p0)
        {
            HorizontalLines.AddRange(p0);
        }

        /// <summary>Fixes the pane's Y range.</summary>
        public void SETYMINMAX(double p0, double p1)
        {
            YMin = p0;
            YMax = p1;
        }

        /// <summary>Sets the legend label of the series.</summary>
        public void SETNAME(FormulaData p0, string p1)
        {
            p0.Name = p1;
        }

        /// <summary>Gives the series the other one's name (SETNAME(m, STKLABEL) labels it with the symbol).</summary>
        public void SETNAME(FormulaData p0, FormulaData p1)
        {
            p0.Name = p1.Name;
        }

        /// <summary>The formula's legend name.</summary>
        public void SETNAME(string p0)
        {
            ChartName = p0;
        }

        /// <summary>The formula's legend name, with or without the parameters after it.</summary>
        public void SETNAME(string p0, bool p1)
        {
            ChartName = p0;
            ChartNameShowsParams = p1;
        }

        /// <summary>The formula's legend name; the second text is kept as the description of the name.</summary>
        public void SETNAME(string p0, string p1)
        {
            ChartName = p0;
        }

        /// <summary>Clears the series' legend label.</summary>
        public void SETNAME(FormulaData p0)
        {
            p0.Name = "";
        }

        /// <summary>
        /// Markers on the bars where cond is true, at the price given (its value there is the
        /// result's value; NaN elsewhere). Offset shifts them sideways by bars, BelowBar puts them
        /// under the bar, Shape names the marker, the colours are "#AARRGGBB" or colour names.
        /// </summary>
        public FormulaData DRAWSHAPE(FormulaData p0, FormulaData p1, int Offset, bool BelowBar, double Size, string Shape, double Thickness, string BorderColor, string FillColor)
        {
            int n = BarsOf(p0, p1);
            var r = NaNs(n);
            for (int i = 0; i < n; i++)
                if (IsTrue(p0.Get(i)))
                    r[i] = p1.Get(i);
            return new FormulaData(r)
            {
                RenderType = FormulaRenderType.Shape,
                Shape = new FormulaShape
                {
                    Offset = Offset,
                    BelowBar = BelowBar,
                    Size = Size,
                    Shape = Shape,
                    Thickness = Thickness,
                    BorderColor = FormulaData.ParseColor(BorderColor),
                    FillColor = FormulaData.ParseColor(FillColor)
                }
            };
        }
    }
}
