/*
 * A form that wraps one MultipleChartControl filling its client area and forwards every
 * IMultipleChart member to it, except Control and CancelTopMost, which act on the form itself.
 * When the user closes it, the chart settings are saved and the form only hides, so the same
 * instance and its charts can be shown again.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;

namespace JalveVel.Controls
{
    /// <summary>
    /// The charts in a window of their own (the standalone chart viewer setting): a
    /// MultipleChartControl filling the window. Hiding on close keeps the charts for the next show.
    /// </summary>
    internal class MultipleChartDialog : Form, IMultipleChart
    {
        private readonly MultipleChartControl charts;

        public MultipleChartDialog()
        {
            charts = new MultipleChartControl { Dock = DockStyle.Fill };
            Controls.Add(charts);
            Text = "Charts";
            Size = new Size(900, 650);
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = true;
        }

        /// <summary>
        /// The form itself, not the inner control, is what callers place and show.
        /// </summary>
        public Control Control => this;
        public BarManager BarManager => charts.BarManager;
        public BarEditItem BarEditItemReplayDate => charts.BarEditItemReplayDate;
        public BarEditItem BarEditItemUseReplayMode => charts.BarEditItemUseReplayMode;
        public RepositoryItemDateEdit RepositoryItemDateEdit => charts.RepositoryItemDateEdit;
        public BarButtonItem ButtonPrevSlow => charts.ButtonPrevSlow;
        public BarButtonItem ButtonNextSlow => charts.ButtonNextSlow;
        public MultiChartLayoutPicker MultiChartLayoutPicker => charts.MultiChartLayoutPicker;
        public bool ShowConfigControls => charts.ShowConfigControls;
        public bool ShowMultiMenu => charts.ShowMultiMenu;

        public List<BarSeriesChartPanels> GetCharts() => charts.GetCharts();
        public void ToggleConfigControls() => charts.ToggleConfigControls();
        public void ToggleMultiMenu() => charts.ToggleMultiMenu();
        public void RaiseChartAreaClicked(SymbolClickedEventArgs e) => charts.RaiseChartAreaClicked(e);
        public void RestoreCurrentSettings() => charts.RestoreCurrentSettings();
        public void SaveSettings() => charts.SaveSettings();
        public void ScaleForDPI() => charts.ScaleForDPI();

        public void CancelTopMost()
        {
            TopMost = false;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base call raises FormClosing first, so the impl's HostForm_FormClosing, hooked
            // on this form when the inner control loaded, runs before the close is cancelled.
            base.OnFormClosing(e);
            // Other reasons, such as the application exiting or Windows shutting down, let the
            // form close without this SaveSettings call.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                charts.SaveSettings();
                Hide();
            }
        }
    }
}
