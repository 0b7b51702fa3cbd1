using System;
using System.Drawing;
using System.Windows.Forms;
using JalveVel.Controls;
using JalveVel.Controls.BarChart.Win;
using JalveVel.Reports;

namespace JalveVel
{
    /// <summary>
    /// The chart that pops up over the reports and the symbol lists: one floating window kept on
    /// top of the program. Dialogs call CancelTopMost before they open so that they are not hidden
    /// behind it; DetachChart lets the current popup go its own way as an ordinary window, and the
    /// next ViewChart opens a new popup. The popup follows the symbols picked anywhere in the
    /// program (SymbolChangedObservable): their symbol, data and chart layout.
    /// </summary>
    public sealed class SecurityChartPopupManager : IObserver<SymbolChangedObservable>
    {
        private static readonly SecurityChartPopupManager instance = new SecurityChartPopupManager();

        private Form popup;
        private SymbolClickedEventArgs lastPick;

        private SecurityChartPopupManager()
        {
            SymbolChangedObservable.Instance.Subscribe(this);
        }

        public static SecurityChartPopupManager Instance => instance;

        /// <summary>The popup's chart; null until the popup was first shown.</summary>
        public BarChartControl Chart => SeriesChart?.BarChartControl;

        /// <summary>The popup's chart with its bars of commands; null until the popup was first shown.</summary>
        internal BarSeriesChart SeriesChart { get; private set; }

        public void ViewChart()
        {
            if (popup == null || popup.IsDisposed)
            {
                popup = createPopup();
            }
            popup.TopMost = true;
            if (!popup.Visible)
            {
                popup.Show();
            }
            if (popup.WindowState == FormWindowState.Minimized)
            {
                popup.WindowState = FormWindowState.Normal;
            }
            popup.BringToFront();
            if (lastPick != null)
            {
                showPick(lastPick);
            }
        }

        /// <summary>Shows the picked symbol in its layout, with its data manager when it names one.</summary>
        private void showPick(SymbolClickedEventArgs pick)
        {
            BarSeriesChart chart = SeriesChart;
            if (chart == null)
            {
                return;
            }
            if (pick.ChartLayoutSettings != null)
            {
                chart.SetLayout(pick.ChartLayoutSettings);
                chart.SetDrawings(pick.ChartLayoutSettings.ChartDrawings);
            }
            if (pick.DataManager != null)
            {
                chart.SetDataManager(pick.DataManager);
            }
            if (!string.IsNullOrEmpty(pick.Symbol))
            {
                chart.Symbol = pick.Symbol;
                popup.Text = string.IsNullOrEmpty(pick.Name) ? pick.Symbol : pick.Symbol + " - " + pick.Name;
            }
            if (pick.Date.HasValue && pick.Date.Value != default(DateTime) && chart.BarChartControl.Chart.Count > 0)
            {
                chart.BarChartControl.EndTime = pick.Date.Value;
            }
        }

        // A pick made by a chart (Add: a span drawn on it) is not a symbol to show.
        void IObserver<SymbolChangedObservable>.OnNext(SymbolChangedObservable value)
        {
            SymbolSelectionChangedEventArgs args = value.GetNewSymbol();
            if (args?.SymbolSelection == null || args.SymbolSelection.Count == 0 || args.SymbolSelection[0].Purpose == SymbolClickedEventArgs.SymbolClickedPurpose.Add)
            {
                return;
            }
            lastPick = args.SymbolSelection[0];
            if (popup != null && !popup.IsDisposed && popup.Visible)
            {
                showPick(lastPick);
            }
        }

        void IObserver<SymbolChangedObservable>.OnError(Exception error)
        {
        }

        void IObserver<SymbolChangedObservable>.OnCompleted()
        {
        }

        public void CancelTopMost()
        {
            if (popup != null && !popup.IsDisposed)
            {
                popup.TopMost = false;
            }
        }

        public void DetachChart()
        {
            if (popup == null || popup.IsDisposed)
            {
                return;
            }
            popup.TopMost = false;
            popup.Text = popup.Text + " (detached)";
            popup = null;
            SeriesChart = null;
        }

        private Form createPopup()
        {
            Form form = new Form
            {
                Text = "Chart",
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterScreen,
                Size = new Size(900, 600),
            };
            BarSeriesChart chart = new BarSeriesChart { Dock = DockStyle.Fill };
            form.Controls.Add(chart);
            form.FormClosed += (s, e) =>
            {
                if (popup == form)
                {
                    popup = null;
                    SeriesChart = null;
                }
            };
            SeriesChart = chart;
            return form;
        }
    }
}
