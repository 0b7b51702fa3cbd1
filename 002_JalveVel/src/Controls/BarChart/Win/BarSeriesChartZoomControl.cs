using System;

namespace JalveVel.Controls.BarChart.Win
{
    /// <summary>
    /// The strip under a chart: zoom in and out, and (with ShowYMWDButtons) show the last year,
    /// six months, three months, month or week up to the chart's end; Reset asks the host to show
    /// its own time frame again.
    /// </summary>
    public class BarSeriesChartZoomControl : UserControl
    {
        private readonly FlowLayoutPanel panel;
        private readonly Control[] spanButtons;
        private bool showYMWDButtons = true;

        public BarSeriesChartZoomControl()
        {
            panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.LeftToRight, WrapContents = false, Margin = new Padding(0) };
            panel.Controls.Add(button("Reset", (s, e) => Reset?.Invoke(this, EventArgs.Empty)));
            panel.Controls.Add(button("+", (s, e) => ChartControl?.ScaleChart(0.2)));
            panel.Controls.Add(button("-", (s, e) => ChartControl?.ScaleChart(-0.2)));
            spanButtons = new Control[]
            {
                button("1Y", (s, e) => showSpan(d => d.AddYears(-1))),
                button("6M", (s, e) => showSpan(d => d.AddMonths(-6))),
                button("3M", (s, e) => showSpan(d => d.AddMonths(-3))),
                button("1M", (s, e) => showSpan(d => d.AddMonths(-1))),
                button("1W", (s, e) => showSpan(d => d.AddDays(-7))),
            };
            panel.Controls.AddRange(spanButtons);
            Controls.Add(panel);
            Height = 25;
        }

        public event EventHandler<EventArgs> Reset;

        public BarChartControl ChartControl { get; set; }

        public bool ShowYMWDButtons
        {
            get => showYMWDButtons;
            set
            {
                showYMWDButtons = value;
                foreach (Control c in spanButtons)
                {
                    c.Visible = value;
                }
            }
        }

        private Button button(string text, EventHandler click)
        {
            Button b = new Button { Text = text, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Height = 22, Margin = new Padding(1, 1, 1, 0), FlatStyle = FlatStyle.Flat };
            b.Click += click;
            return b;
        }

        // Shows the bars from the start the span gives back from the chart's end up to the end.
        private void showSpan(Func<DateTime, DateTime> start)
        {
            if (ChartControl == null || ChartControl.Chart.Count == 0)
            {
                return;
            }
            DateTime end = ChartControl.EndTime;
            ChartControl.StartTime = start(end);
            ChartControl.EndTime = end;
        }
    }
}
