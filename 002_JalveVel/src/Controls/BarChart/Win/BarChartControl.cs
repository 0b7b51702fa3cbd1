using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using Serilog;

namespace JalveVel.Controls.BarChart.Win
{
    public delegate void CursorPosChangedHandler(object sender, FormulaChart Chart, int Pos, IDataProvider idp);

    public delegate void AfterBindData(object sender, BindDataEventArgs e);

    public class BindDataEventArgs : EventArgs
    {
        public BindDataEventArgs(CommonDataProvider cdp)
        {
            this.cdp = cdp;
        }

        public CommonDataProvider cdp;
    }

    /// <summary>
    /// The Windows Forms control that shows a FormulaChart: the areas come from DefaultFormulas
    /// ("MAIN#MA(20);RSI(14)", one area a part) and AreaPercent ("0.7;0.3"); the wheel scrolls
    /// or zooms, dragging scrolls, the cursor follows the mouse and reports its bar.
    /// </summary>
    public class BarChartControl : UserControl
    {
        private const int DefaultBars = 150;
        private string defaultFormulas = "MAIN";
        private string areaPercent;
        private int dragX = -1;
        private int dragStart;
        private string symbol;
        private string layoutSymbolOverride;
        private DataManagerBase dataManager;
        private DataCycle currentDataCycle = DataCycle.Day;
        private bool adjustData = true;
        private string skin;
        private bool useDefaultFormulas = true;

        public BarChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Chart = new FormulaChart();
            // A view set is told when the chart is next drawn, once the caller has set all it sets; a view
            // the control sets itself (a bind, new areas, a reload putting the view back) is no change of
            // the user's view, nor is a view set before it that it replaces.
            Chart.ViewChanged += (s, e) => viewChanged = !settingOwnView;
            DefaultFormulasToAreas();
        }

        public event CursorPosChangedHandler CursorPosChanged;
        public event ViewChangedHandler ViewChanged;
        private bool settingOwnView, viewChanged;
        // The view NeedRefresh's reload shows in place of the last bars, before AfterBindData sets its own.
        private (int start, int end)? reloadView;
        public event AfterBindData AfterBindData;
        public event EventHandler AfterApplySkin;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FormulaChart Chart { get; }

        public ChartDragMode ChartDragMode { get; set; } = ChartDragMode.Drag;
        public MouseZoomMode MouseZoomMode { get; set; } = MouseZoomMode.None;
        public MouseWheelMode MouseWheelMode { get; set; } = MouseWheelMode.Scroll;
        public bool ResetYAfterXChanged { get; set; } = true;
        public bool Designing { get; set; }

        /// <summary>The bars shown when data is first bound.</summary>
        public int StockBars { get; set; } = DefaultBars;

        /// <summary>The symbol shown; setting it loads its bars from the DataManager.</summary>
        public string Symbol
        {
            get => symbol;
            set
            {
                symbol = value;
                loadData();
            }
        }

        /// <summary>A symbol the layout fixes: shown instead of Symbol while set.</summary>
        public string LayoutSymbolOverride
        {
            get => layoutSymbolOverride;
            set
            {
                if (layoutSymbolOverride != value)
                {
                    layoutSymbolOverride = value;
                    loadData();
                }
            }
        }

        /// <summary>Where the bars of Symbol come from.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataManagerBase DataManager
        {
            get => dataManager;
            set
            {
                dataManager = value;
                loadData();
            }
        }

        [Browsable(false)]
        public DataManagerBase HistoryDataManager => dataManager;

        /// <summary>The bar period; other than daily the daily bars are converted.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataCycle CurrentDataCycle
        {
            get => currentDataCycle;
            set
            {
                currentDataCycle = value ?? DataCycle.Day;
                loadData();
            }
        }

        /// <summary>Whether prices are adjusted for splits and dividends.</summary>
        public bool AdjustData
        {
            get => adjustData;
            set
            {
                adjustData = value;
                loadData();
            }
        }

        /// <summary>The symbol's name, as its data names it.</summary>
        [Browsable(false)]
        public string Description => Chart.DataProvider?.GetStringData("Name") ?? "";

        public int DefaultLineWidth
        {
            get => Chart.DefaultLineWidth;
            set => Chart.DefaultLineWidth = value;
        }

        /// <summary>The scripts and periods the chart's menus offer first, split by ';'.</summary>
        public string FavoriteFormulas { get; set; }
        public string FavoriteCycles { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ExchangeIntraday IntradayInfo { get; set; }

        /// <summary>A fixed price range for the main area when MaxPrice is above MinPrice.</summary>
        public double MaxPrice
        {
            get => Chart.MaxPrice;
            set => Chart.MaxPrice = value;
        }

        public double MinPrice
        {
            get => Chart.MinPrice;
            set => Chart.MinPrice = value;
        }

        /// <summary>Whether the cursor stays where it was when the mouse leaves the chart.</summary>
        public bool MemoryCrossCursor { get; set; }

        /// <summary>The number format of the main area's price labels; the chart's own when empty.</summary>
        public string PriceLabelFormat { get; set; }

        public ScaleType ScaleType
        {
            get => Chart.ScaleType;
            set
            {
                Chart.ScaleType = value;
                Invalidate();
            }
        }

        public StickRenderType StickRenderType
        {
            get => Chart.StickRenderType;
            set => Chart.StickRenderType = value;
        }

        /// <summary>The chart's look by name; applying it raises AfterApplySkin.</summary>
        public string Skin
        {
            get => skin;
            set
            {
                skin = value;
                ApplySkin();
            }
        }

        // Loads the bars of the shown symbol in the chart's period and runs the scripts on them.
        private void loadData()
        {
            string shown = string.IsNullOrEmpty(layoutSymbolOverride) ? symbol : layoutSymbolOverride;
            if (dataManager == null || string.IsNullOrEmpty(shown))
            {
                return;
            }
            IDataProvider dp = null;
            try
            {
                if (currentDataCycle.Equals(DataCycle.Day))
                {
                    dp = dataManager.GetData(shown);
                }
                else
                {
                    BarSeries series = dataManager.GetBarSeries(shown);
                    dp = series == null ? null : CommonDataProvider.FromBarSeries(dataManager, currentDataCycle.Convert(series), dataManager.FutureBars);
                }
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Chart: no data for {Symbol}", shown);
            }
            BindData(dp);
        }

        public StockRenderType StockRenderType
        {
            get => Chart.StockRenderType;
            set
            {
                Chart.StockRenderType = value;
                Invalidate();
            }
        }

        /// <summary>The scripts of each area, areas split by ';' and scripts in an area by '#'.</summary>
        public string DefaultFormulas
        {
            get
            {
                if (Chart.Areas.Count > 0)
                {
                    defaultFormulas = string.Join(";", Chart.Areas.Select(a => a.Name));
                }
                return defaultFormulas;
            }
            set
            {
                defaultFormulas = value;
                DefaultFormulasToAreas();
            }
        }

        /// <summary>The height share of each area, split by ';'.</summary>
        public string AreaPercent
        {
            get
            {
                if (Chart.Areas.Count > 0)
                {
                    areaPercent = string.Join(";", Chart.Areas.Select(a => a.HeightPercent.ToString("0.###", CultureInfo.InvariantCulture)));
                }
                return areaPercent;
            }
            set
            {
                areaPercent = value;
                applyAreaPercent();
                Invalidate();
            }
        }

        /// <summary>Rebuilds the areas from DefaultFormulas and AreaPercent and runs them on the last StockBars bars.</summary>
        public void DefaultFormulasToAreas()
        {
            if (!useDefaultFormulas)
            {
                return;
            }
            Chart.Areas.Clear();
            if (!string.IsNullOrWhiteSpace(defaultFormulas))
            {
                foreach (string part in FormulaArea.splitTopLevel(defaultFormulas, ';'))
                {
                    FormulaArea area = new FormulaArea(Chart, part);
                    area.HeightPercent = Chart.Areas.Count == 0 ? 2 : 1;
                    Chart.Areas.Add(area);
                }
            }
            normalizeHeights();
            applyAreaPercent();
            Chart.SelectedArea = Chart.Areas.FirstOrDefault();
            showLastBars(Chart.DataProvider?.Count ?? 0);
            Chart.Bind();
            Invalidate();
        }

        /// <summary>Shows the bars the DataManager gives for the symbol and runs the scripts on them.</summary>
        public void BindData()
        {
            BindData(dataManager?.GetData(symbol));
        }

        /// <summary>Shows the bars and runs the scripts on them.</summary>
        public void BindData(IDataProvider dp)
        {
            settingOwnView = true;
            int before = Chart.Count;
            Chart.SetDataProviderNoBind(dp);
            if (reloadView is (int start, int end))
            {
                // A view that ended at the last bar ends at the last bar again (bars added or dropped: intraday, replay).
                int shift = end >= before ? (dp?.Count ?? 0) - before : 0;
                setOwnView(start + shift, end + shift);
            }
            else
            {
                showLastBars(dp?.Count ?? 0);
            }
            Chart.Bind();
            if (dp is CommonDataProvider cdp)
            {
                AfterBindData?.Invoke(this, new BindDataEventArgs(cdp));
            }
            Invalidate();
        }

        // Shows the last StockBars of count bars.
        private void showLastBars(int count) => setOwnView(count - Math.Min(count, Math.Max(1, StockBars)), count);

        // Sets a view of the control's own, which is no change of the user's view.
        private void setOwnView(int start, int end)
        {
            settingOwnView = true;
            Chart.SetView(start, end);
            settingOwnView = false;
        }

        /// <summary>Loads the bars again (after the data manager's settings changed) and reruns the scripts.</summary>
        public void NeedRefresh()
        {
            if (dataManager != null && !string.IsNullOrEmpty(symbol ?? layoutSymbolOverride))
            {
                reloadView = (Chart.StartBar, Chart.EndBar);
                loadData();
                reloadView = null;
            }
            else
            {
                Chart.Bind();
            }
            Invalidate();
        }

        /// <summary>Loads the bars again and reruns the scripts, as NeedRefresh (after the data manager's bars, the areas or the scripts changed).</summary>
        public void NeedRebind()
        {
            NeedRefresh();
        }

        public void NeedRedraw()
        {
            Invalidate();
        }

        /// <summary>Fits the value axes to the bars in view again.</summary>
        public void AutoAdjustYAxis()
        {
            Invalidate();
        }

        /// <summary>Makes DefaultFormulas and AreaPercent what the areas now are (they are saved from there).</summary>
        public void SaveChartProperties()
        {
            defaultFormulas = DefaultFormulas;
            areaPercent = AreaPercent;
        }

        /// <summary>With false, setting DefaultFormulas builds no areas: the host adds its own.</summary>
        public void UseDefaultFormulas(bool use)
        {
            useDefaultFormulas = use;
        }

        /// <summary>Gives the area the scripts of a formula string ("MA(20)#RSI(14)") in place of its own.</summary>
        public void SetAreaByName(FormulaArea area, string formulas)
        {
            area.Formulas.Clear();
            area.ConvertStringToFormula(formulas, '#', "");
            area.Bind(Chart.DataProvider);
            Invalidate();
        }

        /// <summary>
        /// Puts a layout's area scripts ("MAIN;RSI(14)") into the areas there are, keeping their
        /// heights and drawings; false (nothing changed) when the layout has another number of areas.
        /// </summary>
        public bool TryApplyLayoutModifications(string areaScripts)
        {
            List<string> parts = FormulaArea.splitTopLevel(areaScripts ?? "", ';');
            if (parts.Count != Chart.Areas.Count)
            {
                return false;
            }
            for (int i = 0; i < parts.Count; i++)
            {
                if (!string.Equals(Chart.Areas[i].Name, parts[i].Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    SetAreaByName(Chart.Areas[i], parts[i]);
                }
            }
            defaultFormulas = areaScripts;
            return true;
        }

        public DateTime StartTime
        {
            get => Chart.StartTime;
            set => Chart.SetView(Chart.DateToIndex(value), Chart.EndBar);
        }

        public DateTime EndTime
        {
            get => Chart.EndTime;
            set
            {
                // The view ends at that date, as many bars wide as the bars before it allow.
                int end = Chart.DateToIndex(value) + 1;
                Chart.SetView(Math.Max(0, end - Chart.GetTotalBars()), end);
                Invalidate();
            }
        }

        public FormulaArea AddChartArea(string formulas = null)
        {
            FormulaArea area = new FormulaArea(Chart, formulas);
            area.HeightPercent = Chart.Areas.Count == 0 ? 1 : 1.0 / (Chart.Areas.Count + 1);
            Chart.Areas.Add(area);
            normalizeHeights();
            area.Bind(Chart.DataProvider);
            Chart.SelectedArea = area;
            Invalidate();
            return area;
        }

        public bool CanCloseArea(FormulaArea area)
        {
            return area != null && Chart.Areas.Count > 1 && !area.IsMain();
        }

        public void CloseArea(FormulaArea area)
        {
            if (!CanCloseArea(area))
            {
                return;
            }
            Chart.Areas.Remove(area);
            normalizeHeights();
            if (Chart.SelectedArea == area)
            {
                Chart.SelectedArea = Chart.MainArea;
            }
            Invalidate();
        }

        public void MoveAreaUp(FormulaArea area) => MoveArea(area, -1);

        public void MoveAreaDown(FormulaArea area) => MoveArea(area, 1);

        public bool CanMoveAreaUp(FormulaArea area) => Chart.Areas.IndexOf(area) > 0;

        public bool CanMoveAreaDown(FormulaArea area)
        {
            int i = Chart.Areas.IndexOf(area);
            return i >= 0 && i < Chart.Areas.Count - 1;
        }

        public void MoveArea(FormulaArea area, int by)
        {
            int i = Chart.Areas.IndexOf(area);
            int j = i + by;
            if (i < 0 || j < 0 || j >= Chart.Areas.Count)
            {
                return;
            }
            Chart.Areas.RemoveAt(i);
            Chart.Areas.Insert(j, area);
            Invalidate();
        }

        /// <summary>Shows more (factor above 1) or fewer bars, keeping the last bar in view.</summary>
        public void Zoom(double factor)
        {
            int n = Math.Max(5, (int)Math.Round(Chart.GetTotalBars() * factor));
            Chart.SetView(Chart.EndBar - n, Chart.EndBar);
            Invalidate();
        }

        /// <summary>Shows fewer bars for a positive step (0.2: a fifth fewer) and more for a negative one.</summary>
        public void ScaleChart(double step)
        {
            Zoom(step >= 0 ? 1 - step : 1 / (1 + step));
        }

        public void MoveChartXBars(int bars)
        {
            Scroll(bars);
        }

        public void Scroll(int bars)
        {
            Chart.SetView(Chart.StartBar + bars, Chart.EndBar + bars);
            Invalidate();
        }

        private void normalizeHeights()
        {
            double total = Chart.Areas.Sum(a => a.HeightPercent);
            if (total > 0)
            {
                foreach (FormulaArea area in Chart.Areas)
                {
                    area.HeightPercent /= total;
                }
            }
        }

        private void applyAreaPercent()
        {
            if (string.IsNullOrWhiteSpace(areaPercent))
            {
                return;
            }
            string[] parts = areaPercent.Split(';');
            for (int i = 0; i < parts.Length && i < Chart.Areas.Count; i++)
            {
                if (double.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double p) && p > 0)
                {
                    Chart.Areas[i].HeightPercent = p;
                }
            }
            normalizeHeights();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!string.IsNullOrEmpty(PriceLabelFormat) && Chart.MainArea != null)
            {
                Chart.MainArea.AxisY.Format = PriceLabelFormat;
            }
            if (viewChanged)
            {
                viewChanged = false;
                ViewChanged?.Invoke(this, new ViewChangedArgs(Chart.StartBar, Chart.EndBar - 1, 0, Math.Max(0, Chart.Count - 1)));
            }
            Chart.Render(e.Graphics, ClientRectangle);
            // The Paint handlers (the drawings) paint over the chart.
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            FormulaHitInfo hit = Chart.GetHitInfo(e.X, e.Y);
            if (hit.Area != null)
            {
                Chart.SelectedArea = hit.Area;
            }
            if (e.Button == MouseButtons.Left && ChartDragMode != ChartDragMode.None && !Designing)
            {
                dragX = e.X;
                dragStart = Chart.StartBar;
            }
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragX = -1;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragX >= 0)
            {
                int bars = (int)Math.Round((dragX - e.X) / Chart.BarWidth);
                int n = Chart.GetTotalBars();
                Chart.SetView(dragStart + bars, dragStart + bars + n);
                Invalidate();
                return;
            }
            FormulaHitInfo hit = Chart.GetHitInfo(e.X, e.Y);
            if (hit.CursorPos >= 0 && hit.CursorPos != Chart.CursorPos)
            {
                Chart.CursorPos = hit.CursorPos;
                CursorPosChanged?.Invoke(this, Chart, Chart.CursorPos, Chart.DataProvider);
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (!MemoryCrossCursor && Chart.CursorPos >= 0)
            {
                Chart.CursorPos = -1;
                Invalidate();
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            int notches = e.Delta / 120;
            if (MouseWheelMode == MouseWheelMode.Zoom || (ModifierKeys & Keys.Control) != 0)
            {
                Zoom(notches > 0 ? 0.8 : 1.25);
            }
            else if (MouseWheelMode == MouseWheelMode.Scroll)
            {
                Scroll(-notches * Math.Max(1, Chart.GetTotalBars() / 10));
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Left: Scroll(-1); break;
                case Keys.Right: Scroll(1); break;
                case Keys.Up: Zoom(0.8); break;
                case Keys.Down: Zoom(1.25); break;
            }
        }

        /// <summary>Asks for a script (the script chooser); its formula string ("RSI(14)"), or null when cancelled.</summary>
        public static string DoSelectFormula(string formula, IWin32Window owner, bool selectWholeScript)
        {
            using (ScriptChooserForm form = new ScriptChooserForm())
            {
                form.SelectWholeScript = selectWholeScript;
                form.FormulaString = formula;
                form.StartPosition = FormStartPosition.CenterParent;
                return form.ShowDialog(owner) == DialogResult.OK && form.FormulaString.Length > 0 ? form.FormulaString : null;
            }
        }

        /// <summary>Asks for one of the engine's functions; its call with the parameter names ("MA(f, N)"), or null when cancelled.</summary>
        public static string OnSelectMethod(IWin32Window owner)
        {
            List<string> calls = typeof(FormulaBase).GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static)
                .Where(m => !m.IsSpecialName && m.DeclaringType == typeof(FormulaBase) && (m.ReturnType == typeof(FormulaData) || m.ReturnType == typeof(double)))
                .Select(m => m.Name + "(" + string.Join(", ", m.GetParameters().Select(p => p.Name)) + ")")
                .Distinct().OrderBy(c => c, StringComparer.OrdinalIgnoreCase).ToList();
            using (Form form = new Form { Text = "Insert Function", Size = new Size(360, 480), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false, MinimizeBox = false, MaximizeBox = false })
            {
                TextBox filter = new TextBox { Dock = DockStyle.Top };
                ListBox list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                Action fill = () =>
                {
                    list.BeginUpdate();
                    list.Items.Clear();
                    list.Items.AddRange(calls.Where(c => c.IndexOf(filter.Text.Trim(), StringComparison.OrdinalIgnoreCase) >= 0).Cast<object>().ToArray());
                    list.EndUpdate();
                };
                filter.TextChanged += (s, e) => fill();
                list.DoubleClick += (s, e) => form.DialogResult = DialogResult.OK;
                form.Controls.Add(list);
                form.Controls.Add(filter);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                fill();
                return form.ShowDialog(owner) == DialogResult.OK ? list.SelectedItem as string : null;
            }
        }

        /// <summary>Raises AfterApplySkin for hosts that set the chart's formats after the look is applied.</summary>
        public void ApplySkin()
        {
            Invalidate();
            AfterApplySkin?.Invoke(this, EventArgs.Empty);
        }
    }
}
