/*
 * The chart model behind the control: the bars from a data provider, a top-to-bottom stack of
 * areas sized by height shares, a view window of bars from StartBar up to but not including
 * EndBar, and a cursor bar. SetDataProvider and SetView keep the window inside the data and raise
 * ViewChanged, and Bind runs the area scripts on the new bars. Render first calls Layout, which
 * records Rect and each area's rectangle. BarToX, XToBar and GetHitInfo all read Rect, so they
 * only map pixels correctly after a layout at the current size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using JalveVel.Controls.BarChart.Win;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Controls.BarChart
{
    /// <summary>
    /// The chart itself, apart from the control that shows it: the bars (a data provider), the
    /// areas stacked top to bottom, the bars in view (StartBar up to EndBar, EndBar not shown)
    /// and the cursor. Render draws it with GDI+; BarToX and XToBar map bars and pixels.
    /// </summary>
    public class FormulaChart
    {
        /// <summary>
        /// The pixel band at the right of each area where the value labels go; BarWidth and the
        /// area widths leave it out.
        /// </summary>
        public const int AxisYWidth = 60;
        /// <summary>
        /// The strip below the last area where the date labels go; Layout takes it from the plot
        /// height.
        /// </summary>
        public const int AxisXHeight = 18;

        public FormulaChart()
        {
        }

        public List<FormulaArea> Areas { get; } = new List<FormulaArea>();

        public FormulaArea this[int index] => Areas[index];

        public FormulaArea this[string name] => Areas.FirstOrDefault(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase));

        public IDataProvider DataProvider { get; private set; }

        /// <summary>The area the area commands act on; changing it raises AreaChanged.</summary>
        public FormulaArea SelectedArea
        {
            get => selectedArea;
            set
            {
                if (selectedArea != value)
                {
                    selectedArea = value;
                    AreaChanged?.Invoke(this, new SelectedAreaChangedEventArgs { NewArea = value });
                }
            }
        }

        private FormulaArea selectedArea;

        public event EventHandler<SelectedAreaChangedEventArgs> AreaChanged;

        public ScaleType ScaleType { get; set; } = ScaleType.Normal;
        public StickRenderType StickRenderType { get; set; } = StickRenderType.Separate;

        /// <summary>The width of lines whose script set none.</summary>
        public int DefaultLineWidth { get; set; } = 1;

        /// <summary>A fixed price range for the main area when MaxPrice is above MinPrice.</summary>
        public double MaxPrice { get; set; }
        public double MinPrice { get; set; }

        /// <summary>The area with the price bars; the first area when none has them.</summary>
        public FormulaArea MainArea => Areas.FirstOrDefault(a => a.IsMain()) ?? Areas.FirstOrDefault();

        public int CursorPos { get; set; } = -1;
        public int StartBar { get; private set; }
        public int EndBar { get; private set; }

        public StockRenderType StockRenderType { get; set; } = StockRenderType.CANDLE;
        public string XCursorFormat { get; set; } = "dd-MMM-yyyy";
        public string AxisYFormat { get; set; } = "f2";
        public bool ShowXAxisInLastArea { get; set; } = true;
        public bool ShowValueLabel { get; set; } = true;
        public Color UpColor { get; set; } = Color.ForestGreen;
        public Color DownColor { get; set; } = Color.Firebrick;
        public Color DefaultLineColor { get; set; } = Color.RoyalBlue;

        /// <summary>Where the chart was last drawn.</summary>
        public Rectangle Rect { get; private set; }

        public event ViewChangedHandler ViewChanged;

        public int Count => DataProvider?.Count ?? 0;

        /// <summary>The width of one bar in pixels.</summary>
        public float BarWidth => (float)Math.Max(1, Rect.Width - AxisYWidth) / Math.Max(1, EndBar - StartBar);

        /// <summary>The number of bars in view.</summary>
        public int GetTotalBars()
        {
            return EndBar - StartBar;
        }

        /// <summary>The date of the last bar in view.</summary>
        public DateTime EndTime => EndBar > 0 ? IndexToDate(EndBar - 1) : DateTime.MinValue;

        public DateTime StartTime => IndexToDate(StartBar);

        /// <summary>Uses the bars without running the scripts (Bind runs them).</summary>
        public void SetDataProviderNoBind(IDataProvider dp)
        {
            DataProvider = dp;
            if (EndBar > Count || EndBar == 0)
            {
                // When the view runs past the new data or was never set, the view keeps its old
                // width, or 150 bars if there was none, capped at Count and ending at the last
                // bar. For example, Count 1000 with EndBar 0 gives SetView(850, 1000). With no
                // bars at all it becomes SetView(-1, 0), which SetView turns into the view 0 to 1.
                SetView(Count - Math.Max(1, Math.Min(Count, EndBar - StartBar > 0 ? EndBar - StartBar : 150)), Count);
            }
        }

        public void SetDataProvider(IDataProvider dp)
        {
            SetDataProviderNoBind(dp);
            Bind();
        }

        /// <summary>Runs every area's scripts on the bars.</summary>
        public void Bind()
        {
            foreach (FormulaArea area in Areas)
            {
                area.Bind(DataProvider);
            }
        }

        /// <summary>Adds an area below the others holding the script, runs it on the bars and
        /// shares the chart's height out again.</summary>
        public FormulaArea AddArea(FormulaBase formula)
        {
            FormulaArea area = new FormulaArea(this);
            area.AddFormula(formula);
            // The new area gets a share of 1/(n+1), and then every share is divided by the total
            // so the shares add up to 1. For example, two areas at 0.5 plus a new one at 1/3
            // become 0.375, 0.375 and 0.25.
            area.HeightPercent = Areas.Count == 0 ? 1 : 1.0 / (Areas.Count + 1);
            Areas.Add(area);
            double total = Areas.Sum(a => a.HeightPercent);
            foreach (FormulaArea a in Areas)
            {
                a.HeightPercent /= total;
            }
            area.Bind(DataProvider);
            return area;
        }

        /// <summary>Shows bars start up to end (end not shown), kept inside the data.</summary>
        public void SetView(int start, int end)
        {
            int count = Count;
            // The width is at least one bar and at most Count. The end is then clamped so that end
            // - n never drops below 0 and never passes the data. For example, with Count 100,
            // SetView(-20, 30) becomes 0 to 50, keeping its width of 50, and SetView(90, 140)
            // becomes 50 to 100.
            int n = Math.Max(1, end - start);
            if (count > 0)
            {
                n = Math.Min(n, count);
            }
            end = Math.Min(Math.Max(end, n), Math.Max(count, n));
            start = Math.Max(0, end - n);
            // An unchanged view raises no ViewChanged.
            if (start == StartBar && end == EndBar)
            {
                return;
            }
            StartBar = start;
            EndBar = end;
            // The handlers are given the last bar in view (EndBar is the one after it).
            ViewChanged?.Invoke(this, new ViewChangedArgs(StartBar, EndBar - 1, 0, Math.Max(0, count - 1)));
        }

        public DateTime IndexToDate(int index)
        {
            double[] dates = DataProvider?["DATE"];
            if (dates == null || dates.Length == 0)
            {
                return DateTime.MinValue;
            }
            // An index outside the data gives the first or last date, so StartTime and EndTime
            // never go out of range. Dates are stored as OLE Automation values.
            index = Math.Max(0, Math.Min(dates.Length - 1, index));
            return DateTime.FromOADate(dates[index]);
        }

        /// <summary>The bar of the date: the last bar on or before it (0 before the first bar).</summary>
        public int DateToIndex(DateTime date)
        {
            double[] dates = DataProvider?["DATE"];
            if (dates == null || dates.Length == 0)
            {
                return 0;
            }
            // BinarySearch needs the DATE series in ascending order. On a miss, ~index is where
            // the date would be inserted, and one before that is the last earlier bar. For
            // example, with bars on Mon, Tue and Thu, a Wed gives ~index 2 and so bar 1 (Tue). A
            // date after the last bar gives Length - 1.
            int index = Array.BinarySearch(dates, date.ToOADate());
            if (index < 0)
            {
                index = ~index - 1;
            }
            return Math.Max(0, Math.Min(dates.Length - 1, index));
        }

        /// <summary>The centre pixel column of a bar.</summary>
        public float BarToX(int bar)
        {
            // Adding 0.5 puts the point at the middle of the bar's slot. For example, a Rect at 0
            // that is 660 wide, with view 100 to 200, gives a BarWidth of 6, so bar 150 maps to
            // 303, and XToBar(303) gives 150 back.
            return Rect.Left + (bar - StartBar + 0.5f) * BarWidth;
        }

        /// <summary>The bar under a pixel column.</summary>
        public int XToBar(int x)
        {
            return StartBar + (int)Math.Floor((x - Rect.Left) / BarWidth);
        }

        public FormulaHitInfo GetHitInfo(float x, float y)
        {
            return GetHitInfo((int)x, (int)y);
        }

        public FormulaHitInfo GetHitInfo(int x, int y)
        {
            FormulaHitInfo info = new FormulaHitInfo();
            // A point outside the chart gives a hit info with nothing set.
            if (!Rect.Contains(x, y))
            {
                return info;
            }
            // A point past the last bar still picks a bar inside the view.
            info.CursorPos = Math.Max(StartBar, Math.Min(EndBar - 1, XToBar(x)));
            // Rectangle.Bottom is exclusive, so the + 1 counts a border row as a hit.
            // FirstOrDefault gives that row to the upper of the two areas.
            info.Area = Areas.FirstOrDefault(a => a.Rect.Top <= y && y < a.Rect.Bottom + 1);
            // The value-label band is tested first, so it wins over the area it sits beside. A
            // point below every area means the date strip.
            if (x >= Rect.Right - AxisYWidth)
            {
                info.HitType = FormulaHitType.AxisY;
            }
            else if (info.Area == null)
            {
                info.HitType = FormulaHitType.AxisX;
            }
            else if (info.Area.IsMain())
            {
                info.HitType = FormulaHitType.AreaKLine;
            }
            else
            {
                info.HitType = FormulaHitType.Cursor;
            }
            return info;
        }

        /// <summary>Lays the areas out in the rectangle by their height shares.</summary>
        public void Layout(Rectangle rect)
        {
            Rect = rect;
            // Negative shares count as zero, and a zero total becomes 1 so the division is safe.
            double total = Areas.Sum(a => Math.Max(0, a.HeightPercent));
            if (total <= 0)
            {
                total = 1;
            }
            int plotHeight = Math.Max(1, rect.Height - AxisXHeight);
            int top = rect.Top;
            for (int i = 0; i < Areas.Count; i++)
            {
                // The last area takes whatever height is left, so losses from truncation leave no
                // gap. For example, three shares of 1/3 over 400 pixels give 133, 133 and 134.
                int h = i == Areas.Count - 1 ? rect.Top + plotHeight - top : (int)(plotHeight * Math.Max(0, Areas[i].HeightPercent) / total);
                Areas[i].Rect = new Rectangle(rect.Left, top, Math.Max(1, rect.Width - AxisYWidth), Math.Max(1, h));
                top += h;
            }
        }

        public void Render(Graphics g, Rectangle rect)
        {
            // Layout runs first so that the areas and Rect match the rectangle being painted.
            Layout(rect);
            g.FillRectangle(Brushes.White, rect);
            using (Font font = new Font(FontFamily.GenericSansSerif, 7.5f))
            using (Pen grid = new Pen(Color.Gainsboro))
            {
                foreach (FormulaArea area in Areas)
                {
                    // This runs before drawAxisY, which places the grid from area.AxisY.MinY and
                    // MaxY.
                    area.AdjustYRange(StartBar, EndBar);
                    drawAxisY(g, area, font, grid);
                    area.Draw(g, StartBar, EndBar);
                    g.DrawRectangle(area == SelectedArea ? Pens.SteelBlue : Pens.Gray, area.Rect);
                    if (ShowValueLabel)
                    {
                        drawValueLabel(g, area, font);
                    }
                }
                drawAxisX(g, font, grid);
                // The dotted cursor line is drawn only while the cursor bar is in view.
                if (CursorPos >= StartBar && CursorPos < EndBar)
                {
                    float x = BarToX(CursorPos);
                    using (Pen pen = new Pen(Color.DimGray) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot })
                    {
                        g.DrawLine(pen, x, rect.Top, x, rect.Bottom - AxisXHeight);
                    }
                }
            }
        }

        private void drawAxisY(Graphics g, FormulaArea area, Font font, Pen grid)
        {
            // There is about one grid line every 40 pixels, with at least two divisions. The loop
            // leaves out both edges, so a 200-pixel area gets 5 divisions and 4 lines.
            int lines = Math.Max(2, area.Rect.Height / 40);
            double step = (area.AxisY.MaxY - area.AxisY.MinY) / lines;
            for (int i = 1; i < lines; i++)
            {
                double v = area.AxisY.MinY + i * step;
                float y = area.ValueToY(v);
                g.DrawLine(grid, area.Rect.Left, y, area.Rect.Right, y);
                g.DrawString(FormulaHelper.FormatDouble(v, area.AxisY.Format), font, Brushes.Black, area.Rect.Right + 2, y - font.Height / 2);
            }
        }

        private void drawAxisX(Graphics g, Font font, Pen grid)
        {
            if (Count == 0 || Areas.Count == 0)
            {
                return;
            }
            int bottom = Areas[Areas.Count - 1].Rect.Bottom;
            // A date label is placed about every 80 pixels. For example, a BarWidth of 6 gives
            // ceil(13.3), so one label every 14 bars. Labels count from StartBar, so they shift as
            // the view scrolls.
            int labelEvery = Math.Max(1, (int)Math.Ceiling(80 / BarWidth));
            for (int i = StartBar; i < EndBar; i += labelEvery)
            {
                float x = BarToX(i);
                g.DrawLine(grid, x, Rect.Top, x, bottom);
                g.DrawString(IndexToDate(i).ToString("dd-MMM-yy", CultureInfo.InvariantCulture), font, Brushes.Black, x + 2, bottom + 2);
            }
        }

        private void drawValueLabel(Graphics g, FormulaArea area, Font font)
        {
            // The values shown are those at the cursor bar when it is inside the data, otherwise
            // those at the last bar in view.
            int pos = CursorPos >= 0 && CursorPos < Count ? CursorPos : EndBar - 1;
            float x = area.Rect.Left + 4;
            foreach (var fd in area.VisibleData())
            {
                if (fd.ValueTextMode == ValueTextMode.None || string.IsNullOrEmpty(fd.Name) || pos < 0 || pos >= fd.Length)
                {
                    continue;
                }
                // An AxisYIndex past the area's axes uses the last axis's format.
                string text = fd.Name + " " + FormulaHelper.FormatDouble(fd[pos], area.AxisYs[Math.Min(fd.AxisYIndex, area.AxisYs.Count - 1)].Format);
                using (Brush b = new SolidBrush(fd.LineColor.IsEmpty ? DefaultLineColor : fd.LineColor))
                {
                    g.DrawString(text, font, b, x, area.Rect.Top + 2);
                }
                // The labels run left to right along the top of the area, with a 6-pixel gap
                // between them.
                x += g.MeasureString(text, font).Width + 6;
            }
        }
    }
}
