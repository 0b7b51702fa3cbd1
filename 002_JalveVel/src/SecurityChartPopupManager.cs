using System;
using System.Drawing;
using System.Windows.Forms;
using JalveVel.Controls.BarChart.Win;

namespace JalveVel
{
    /// <summary>
    /// The chart that pops up over the reports and the symbol lists: one floating window kept on
    /// top of the program. Dialogs call CancelTopMost before they open so that they are not hidden
    /// behind it; DetachChart lets the current popup go its own way as an ordinary window, and the
    /// next ViewChart opens a new popup.
    /// </summary>
    public sealed class SecurityChartPopupManager
    {
        private static readonly SecurityChartPopupManager instance = new SecurityChartPopupManager();

        private Form popup;

        private SecurityChartPopupManager()
        {
        }

        public static SecurityChartPopupManager Instance => instance;

        /// <summary>The popup's chart; null until the popup was first shown.</summary>
        public BarChartControl Chart { get; private set; }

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
            Chart = null;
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
            BarChartControl chart = new BarChartControl { Dock = DockStyle.Fill };
            form.Controls.Add(chart);
            form.FormClosed += (s, e) =>
            {
                if (popup == form)
                {
                    popup = null;
                    Chart = null;
                }
            };
            Chart = chart;
            return form;
        }
    }
}
