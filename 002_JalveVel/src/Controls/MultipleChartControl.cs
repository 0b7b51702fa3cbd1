/*
 * A user control that holds the charts and the bar above them, and hands its bar items and layout
 * picker to a MultipleChartImpl, which builds and arranges the charts and handles their settings.
 * The constructor gives the replay items their first values before it creates the impl, which
 * reads them at once. OnLoad then lets the impl load, pushes the config-controls flag to every
 * chart and hooks the host form's closing. Chart clicks reach listeners through
 * RaiseChartAreaClicked.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using JalveVel.Properties;

namespace JalveVel.Controls
{
    /// <summary>
    /// The charts docked beside the reports: one or more BarSeriesChartPanels arranged by
    /// MultipleChartImpl, under a bar for the arrangement (add a chart right or below, back to one,
    /// flip, rotate, saved arrangements) and the replay date.
    /// </summary>
    internal partial class MultipleChartControl : UserControl, IMultipleChart
    {
        /// <summary>
        /// Created in the constructor after InitializeComponent, because it is given this control
        /// and reads its bar items.
        /// </summary>
        private readonly MultipleChartImpl impl;
        /// <summary>
        /// Starts from SeriesChartSettings and is flipped by ToggleConfigControls;
        /// applyConfigControls copies it to each chart.
        /// </summary>
        private bool showConfigControls;

        public MultipleChartControl()
        {
            InitializeComponent();
            // MultipleChartImpl reads both replay values as it builds the first chart.
            barEditItemUseReplayMode.EditValue = false;
            barEditItemReplayDate.EditValue = DateTime.Now.Date;
            barEditItemReplayDate.EditValue = DateTime.Now.Date;
            impl = new MultipleChartImpl(this);
            showConfigControls = SeriesChartSettings.Default.ShowConfigControls;
            barMulti.Visible = SeriesChartSettings.Default.ShowMultiMenu;
        }

        /// <summary>A symbol was clicked on one of the charts.</summary>
        public event EventHandler<SymbolClickedEventArgs> ChartAreaClicked;

        public Control Control => this;
        public BarManager BarManager => barManager1;
        public BarEditItem BarEditItemReplayDate => barEditItemReplayDate;
        public BarEditItem BarEditItemUseReplayMode => barEditItemUseReplayMode;
        public RepositoryItemDateEdit RepositoryItemDateEdit => repositoryItemDateEdit1;
        public BarButtonItem ButtonPrevSlow => btnBackSlow;
        public BarButtonItem ButtonNextSlow => btnNextSlow;
        public MultiChartLayoutPicker MultiChartLayoutPicker => multiChartLayoutPicker1;

        internal MultipleChartImpl Impl => impl;

        public bool ShowConfigControls => showConfigControls;

        /// <summary>
        /// The bar's own visibility is the state, so no separate field is kept.
        /// </summary>
        public bool ShowMultiMenu => barMulti.Visible;

        public List<BarSeriesChartPanels> GetCharts() => impl.GetCharts();

        public void ToggleConfigControls()
        {
            showConfigControls = !showConfigControls;
            applyConfigControls();
        }

        public void ToggleMultiMenu()
        {
            barMulti.Visible = !barMulti.Visible;
        }

        /// <summary>
        /// Reaches only the charts that impl.GetCharts returns at the time of the call.
        /// </summary>
        private void applyConfigControls()
        {
            foreach (BarSeriesChartPanels chart in impl.GetCharts())
            {
                chart.ShowConfigControls = showConfigControls;
            }
        }

        public void CancelTopMost()
        {
            if (ParentForm != null)
            {
                ParentForm.TopMost = false;
            }
        }

        public void RaiseChartAreaClicked(SymbolClickedEventArgs e)
        {
            ChartAreaClicked?.Invoke(this, e);
        }

        public void RestoreCurrentSettings() => impl.RestoreCurrentSettings();

        public void SaveSettings() => impl.SaveSettings();

        /// <summary>Scales the bar and the charts for the screen's DPI.</summary>
        public void ScaleForDPI()
        {
            PerformAutoScale();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after the base load and before the flag is applied, so charts the impl holds by
            // then get the current setting.
            impl.OnLoad(e);
            applyConfigControls();
            // Only a parent present at load has its closing hooked; without one,
            // impl.HostForm_FormClosing is never attached.
            if (ParentForm != null)
            {
                ParentForm.FormClosing += impl.HostForm_FormClosing;
            }
        }

        private void btnLayouts_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The impl's popup handler runs first to prepare the picker, then the popup opens at
            // the cursor.
            impl.popupControlContainer1_Popup(popupControlContainer1, EventArgs.Empty);
            popupControlContainer1.ShowPopup(Control.MousePosition);
        }

        /// <summary>
        /// Closing the picker also closes the popup that holds it.
        /// </summary>
        private void multiChartLayoutPicker1_Closed(object sender, EventArgs e)
        {
            popupControlContainer1.HidePopup();
        }
    }
}
