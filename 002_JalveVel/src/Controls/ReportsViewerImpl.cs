/*
 * Manages a reports viewer's chart, which is either a separate dialog or a control docked in the
 * viewer's dock panel, depending on application settings. The constructor applies the saved tab
 * header location and creates the chart. OnLoad then docks the chart and restores its saved width
 * and visibility. ToggleChartVisibility and ViewChart show or hide the chart, rebuild it when its
 * kind no longer matches the setting, and save the visibility choice for the next load.
 */
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using JalveVel.Core;
using JalveVel.Properties;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace JalveVel.Controls;

internal class ReportsViewerImpl
{
    private IReportsViewer viewer;
    public IMultipleChart Chart { get; private set; }

    internal ReportsViewerImpl(IReportsViewer viewer)
    {
        this.viewer = viewer;

        // Enum.Parse throws if the stored text is not a TabHeaderLocation name. The property casts
        // the view with "as", so a document manager without a TabbedView fails here with a null
        // reference.
        TabHeaderLocation = (TabHeaderLocation)Enum.Parse(typeof(TabHeaderLocation), Settings.Default.ReportsViewerTabLocation);
        initializeChart();
    }

    public TabHeaderLocation TabHeaderLocation
    {
        get { return (viewer.DocumentManager.View as TabbedView).DocumentGroupProperties.HeaderLocation; }
        set { (viewer.DocumentManager.View as TabbedView).DocumentGroupProperties.HeaderLocation = value; }
    }

    public static IReportsViewer GetConfiguredReportsViewer()
    {
        IReportsViewer reportsViewer = null;
        if (Settings.Default.UseStanaloneReportsViewer)
            reportsViewer = ReportsViewerForm.Instance;
        else
            reportsViewer = ReportsViewerUserControl.Instance;

        return reportsViewer;
    }

    private void initializeChart()
    {
        if (Settings.Default.UseStandaloneChartViewer)
            Chart = new MultipleChartDialog();
        else
            Chart = new MultipleChartControl();
        // Every rebuild of the chart must re-register it here, so that the manager holds the
        // current instance.
        SecurityChartManager.Instance.MultipleChartControl = Chart;
    }

    public void OnLoad(EventArgs e)
    {
        viewer.DockPanel.Visibility = DockVisibility.Hidden;
        // In standalone mode the chart lives in its own dialog, so the dock panel stays closed and
        // hidden.
        if (Settings.Default.UseStandaloneChartViewer)
        {
            viewer.DockPanel.Close();
            viewer.DockPanel.Visibility = DockVisibility.Hidden;
            return;
        }
        // A dialog here was built under the standalone setting. It is rebuilt so that a dockable
        // control is added instead.
        if (Chart.Control is MultipleChartDialog)
            initializeChart();

        Chart.Control.Dock = DockStyle.Fill;
        viewer.DockPanel.SuspendLayout();
        Stopwatch sw = Stopwatch.StartNew();
        try
        {
            viewer.DockPanel.Controls.Add(Chart.Control);
        }
        finally
        {
            viewer.DockPanel.ResumeLayout();
            sw.Stop();
        }

        // Floating starts at the docked size.
        viewer.DockPanel.FloatSize = viewer.DockPanel.Size;
        int chartWidth = SeriesChartSettings.Default.ReportsViewerChartWidth;
        if (SeriesChartSettings.Default.ReportsViewerChartVisible)
        {
            // A saved width of 0 or less keeps the panel's default width. The width goes into
            // OriginalSize before Show and into Width after it.
            if (chartWidth > 0)
                viewer.DockPanel.OriginalSize = new Size(chartWidth, viewer.DockPanel.OriginalSize.Height);
            viewer.DockPanel.Show();
            viewer.DockPanel.Visibility = DockVisibility.Visible;

            if (chartWidth > 0)
                viewer.DockPanel.Width = chartWidth;
        }
    }

    public void ToggleChartVisibility()
    {
        bool show = false;
        // Each mode judges visibility by the window that actually shows the chart.
        if (Settings.Default.UseStandaloneChartViewer)
            show = !Chart.Control.Visible;
        else
            show = viewer.DockPanel.Visibility != DockVisibility.Visible;
        ViewChart(show);
    }

    public void ViewChart(bool show)
    {
        if (Settings.Default.UseStandaloneChartViewer)
        {
            if (show)
            {
                if (!(Chart.Control is MultipleChartDialog))
                    initializeChart();
                Chart.Control.Show();
                Chart.Control.BringToFront();
            }
            else
                Chart.Control.Hide();
        }
        else
        {
            try
            {
                if (show)
                {
                    // An empty first child means no chart is hosted, so a new one is built and
                    // added. If the panel has no child at all, the indexer throws and the catch
                    // below handles it.
                    if (viewer.DockPanel.Controls[0].Controls.Count == 0)
                    {
                        initializeChart();
                        Chart.Control.Dock = DockStyle.Fill;
                        viewer.DockPanel.Controls[0].Controls.Add(Chart.Control);
                    }
                    viewer.DockPanel.Show();
                    viewer.DockPanel.Visibility = DockVisibility.Visible;
                }
                else
                {
                    viewer.DockPanel.Hide();
                    viewer.DockPanel.Visibility = DockVisibility.Hidden;
                }
            }
            catch (Exception)
            {
                // Any failure while showing or hiding falls back to resetting the dock layouts.
                XtraMessageBox.Show("Error during View Chart. Please restart the application", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                viewer.ResetDockLayouts();
            }
        }
        // Saved in both modes. OnLoad reads it to decide whether the docked chart starts visible.
        SeriesChartSettings.Default.ReportsViewerChartVisible = show;
        SeriesChartSettings.Default.Save();
    }
}
