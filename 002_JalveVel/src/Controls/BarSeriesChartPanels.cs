/*
 * A user control that hosts a bar series chart between two tabbed dock containers: symbols and
 * formula parameters on the left, chart scripts and layouts on the right. Event handlers carry
 * panel actions into the chart: a picked symbol becomes chart parameters, a picked layout sets
 * area formulas and display options, and script library actions create formulas or open the
 * designer. When a chart area is selected, its parameters load into the parameters panel, and
 * edits there go back to that area by name. Docking, panel menus and closing are blocked, so the
 * containers only switch between visible, auto-hidden and hidden.
 */
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using JalveVel.Controls.BarChart;
using JalveVel.Core;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Properties;

namespace JalveVel.Controls;

internal partial class BarSeriesChartPanels : UserControl
{
    public BarSeriesChartPanels()
    {
        InitializeComponent();
        // Subscribed after InitializeComponent because that is where barSeriesChart1 is created.
        BarSeriesChart.SelectedAreaChanged += BarSeriesChartPanels_SelectedAreaChanged;
    }

    public BarSeriesChart BarSeriesChart => barSeriesChart1;

    protected override void OnLoad(EventArgs e)
    {
        var sw = Stopwatch.StartNew();
        try
        {
            base.OnLoad(e);
            // At design time, return before changing dock state or reading saved settings.
            if (ControlsHelper.InDesignMode())
                return;

            dockManager1.BeginUpdate();
            
            // Both containers switch to auto-hide and then collapse to their edge tabs at once.
            dockPanelSymbols.ParentPanel.Visibility = DockVisibility.AutoHide;
            dockPanelChartScripts.ParentPanel.Visibility = DockVisibility.AutoHide;
            
            dockPanelSymbols.ParentPanel.HideImmediately();
            dockPanelChartScripts.ParentPanel.HideImmediately();
            
            // This setter also shows or closes the panels, so with the setting off it replaces the
            // auto-hidden state set just above.
            ShowConfigControls = SeriesChartSettings.Default.ShowConfigControls;
            
            dockManager1.EndUpdate();
        }
        finally
        {
            sw.Stop();
        }
    }


    /// <summary>
    /// Declared with new rather than override, so the inner chart's name is kept in step only when
    /// Name is set through this type.
    /// </summary>
    public new string Name
    {
        get { return base.Name; }
        set
        {
            BarSeriesChart.Name = value;
            base.Name = value;
        }
    }

    public virtual void DeSerialize(XElement chartElem)
    {
        try
        {
            // If the Name attribute is missing, reading Value throws, which is caught below, and
            // the chart itself is not deserialized.
            Name = chartElem.Attribute(nameof(Name)).Value;
            BarSeriesChart.DeSerialize(chartElem);
        }
        catch (Exception e)
        {
            // Errors are only logged, so the control may end up with its name set but the chart
            // unchanged.
            Serilog.Log.Debug(e, "Unable to de-serialize chart");
        }
    }

    public void SetReplayModeDate(DateTime replayModeDate)
    {
        BarSeriesChart.SetReplayModeDate(replayModeDate);
    }

    public bool UseReplayMode
    {
        get { return BarSeriesChart.UseReplayMode; }
        set { BarSeriesChart.UseReplayMode = value; }
    }

    public bool ShowConfigControls
    {
        get { return BarSeriesChart.ShowConfigControls; }
        set
        {
            BarSeriesChart.ShowConfigControls = value;
            if (value)
                ShowAutoHiddenDockPanels();
            else
                CloseDockPanels();
        }
    }

    /// <summary>
    /// Panels leave auto-hide before Hide, so they end up hidden rather than as auto-hidden edge
    /// tabs.
    /// </summary>
    public void CloseDockPanels()
    {
        dockManager1.BeginUpdate();
        dockPanelSymbols.ParentPanel.Visibility = DockVisibility.Visible;
        dockPanelChartScripts.ParentPanel.Visibility = DockVisibility.Visible;
        dockPanelSymbols.ParentPanel.Hide();
        dockPanelChartScripts.ParentPanel.Hide();
        dockManager1.EndUpdate();
    }

    public void ShowAutoHiddenDockPanels()
    {
        dockManager1.BeginUpdate();
        dockPanelSymbols.ParentPanel.Visibility = DockVisibility.AutoHide;
        dockPanelChartScripts.ParentPanel.Visibility = DockVisibility.AutoHide;
        dockManager1.EndUpdate();
    }
    
    public void ShowDockPanels()
    {
        dockManager1.BeginUpdate();
        dockPanelSymbols.ParentPanel.Visibility = DockVisibility.Visible;
        dockPanelChartScripts.ParentPanel.Visibility = DockVisibility.Visible;
        dockManager1.EndUpdate();
    }

    public void RestoreDockLayout()
    {
        // Panels are made visible first; if no saved layout file exists, they stay visible.
        ShowDockPanels();
        
        try
        {
            if (File.Exists(PathResolver.AppSecurityChartDockLayoutXmlFilename))
                dockManager1.RestoreLayoutFromXml(PathResolver.AppSecurityChartDockLayoutXmlFilename);
        }
        catch (Exception e)
        {
            Serilog.Log.Debug(e, "Error restoring security chart dock layout");
        }
    }

    public void SaveDockLayout()
    {
        // Not wrapped, so write errors reach the caller.
        dockManager1.SaveLayoutToXml(PathResolver.AppSecurityChartDockLayoutXmlFilename);
    }

    private void activeSymbols1_SymbolChanged(object sender, SymbolChangedEventArgs e)
    {
        var link = new ChartLinkSource();
        link.Symbol = e.Symbol;
        // The data manager comes from the symbol's own list, so the chart loads data from the same
        // source the symbol was picked from.
        link.DataManager = e.SymbolList.GetDataManager();
        BarSeriesChart.SetChartParams(link);
    }

    private void BarSeriesChartPanels_SelectedAreaChanged(object sender, SelectedAreaChangedEventArgs e)
    {
        chartAreaScriptParameters1.SetChartArea(e.NewArea);
    }

    private void chartAreaScriptParameters1_PropertiesChanged(object sender, ChartAreaPropertiesChangedEventArgs e)
    {
        BarSeriesChart.BarChartControl.SetAreaByName(e.ChartArea, e.SerializedFormulas);
    }

    private void chartLayoutPicker1_LayoutChanged(object sender, LayoutChangedEventArgs e)
    {
        // Formulas and area percents are always replaced; data cycle, render type and symbol
        // change only when given, so blank fields keep the chart's current values.
        BarSeriesChart.BarChartControl.DefaultFormulas = e.LayoutSettings.AreaScripts;
        BarSeriesChart.BarChartControl.AreaPercent = e.LayoutSettings.AreaPercents;
        if(!string.IsNullOrEmpty(e.LayoutSettings.DataCycle))
            BarSeriesChart.BarChartControl.CurrentDataCycle = DataCycle.Parse(e.LayoutSettings.DataCycle);
        if(!string.IsNullOrEmpty(e.LayoutSettings.StockRenderType))
            BarSeriesChart.BarChartControl.StockRenderType = Enum.Parse<StockRenderType>(e.LayoutSettings.StockRenderType, true);
        if(!string.IsNullOrEmpty(e.LayoutSettings.Symbol))
            BarSeriesChart.BarChartControl.LayoutSymbolOverride = e.LayoutSettings.Symbol;
    }

    private void chartScriptPicker1_EditLibraryItem(object sender, LibraryItemEventArgs e)
    {
        // CreateType must have a parameterless constructor and derive from FormulaBase, or this
        // line throws.
        var formula = (FormulaBase)Activator.CreateInstance(e.LibraryItem.CreateType);
        ChartScriptDesignerManager.EditFormula(formula);
    }

    private void chartScriptPicker1_LibraryUpdated(object sender, EventArgs e)
    {
        BarSeriesChart.BarChartControl.NeedRefresh();
    }

    private void chartScriptPicker1_NewLibraryItem(object sender, LibraryItemEventArgs e)
    {
        ChartScriptDesignerManager.EditWithNewScript(e.LibraryItem);
    }

    private void chartScriptPicker1_DoubleClickLibraryItem(object sender, LibraryItemEventArgs e)
    {
        var formula = (FormulaBase)Activator.CreateInstance(e.LibraryItem.CreateType);
        // Unlike editing, a double click adds the new formula instance to the chart in a new area
        // of its own.
        BarSeriesChart.AddFormulaToNewArea(formula);
    }

    private void dockManager1_StartDocking(object sender, DockPanelCancelEventArgs e)
    {
        // Cancelling every drag keeps the panels in the places set up in InitializeComponent.
        e.Cancel = true;
    }

    private void dockManager1_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        e.Cancel = true;
    }

    private void dockManager1_ClosingPanel(object sender, DockPanelCancelEventArgs e)
    {
        (e.Panel as DockPanel).Visibility = DockVisibility.AutoHide;
        (e.Panel as DockPanel).HideImmediately();
        // The panel is collapsed to auto-hide, and the close is cancelled so the panel is never
        // removed.
        e.Cancel = true;
    }
}
