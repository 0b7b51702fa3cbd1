using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Controls.BarChart.Win
{
    public delegate void CursorPosChangedHandler(object sender, FormulaChart Chart, int Pos, IDataProvider idp);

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

        public BarChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Chart = new FormulaChart();
            Chart.ViewChanged += (s, e) => ViewChanged?.Invoke(this, e);
            DefaultFormulasToAreas();
        }

        public event CursorPosChangedHandler CursorPosChanged;
        public event ViewChangedHandler ViewChanged;
        public event EventHandler<BindDataEventArgs> AfterBindData;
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

        public string Symbol { get; set; }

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

        /// <summary>Rebuilds the areas from DefaultFormulas and AreaPercent and runs them on the bars.</summary>
        public void DefaultFormulasToAreas()
        {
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
            Chart.Bind();
            Invalidate();
        }

        /// <summary>Shows the bars and runs the scripts on them.</summary>
        public void BindData(IDataProvider dp)
        {
            Chart.SetDataProviderNoBind(dp);
            int count = dp?.Count ?? 0;
            Chart.SetView(count - Math.Min(count, Math.Max(1, StockBars)), count);
            Chart.Bind();
            if (dp is CommonDataProvider cdp)
            {
                AfterBindData?.Invoke(this, new BindDataEventArgs(cdp));
            }
            Invalidate();
        }

        public void NeedRefresh()
        {
            Chart.Bind();
            Invalidate();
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
                int end = Chart.DateToIndex(value) + 1;
                Chart.SetView(end - Chart.GetTotalBars(), end);
                Invalidate();
            }
        }

        public FormulaArea AddChartArea(string formulas)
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
            base.OnPaint(e);
            Chart.Render(e.Graphics, ClientRectangle);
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
            if (e.Button == MouseButtons.Left && ChartDragMode != ChartDragMode.None)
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

        /// <summary>Raises AfterApplySkin for hosts that set the chart's formats after the look is applied.</summary>
        public void ApplySkin()
        {
            Invalidate();
            AfterApplySkin?.Invoke(this, EventArgs.Empty);
        }
    }
}
