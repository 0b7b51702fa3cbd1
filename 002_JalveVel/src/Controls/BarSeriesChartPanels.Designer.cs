using JalveVel.Controls.BarChart;

namespace JalveVel.Controls
{
    partial class BarSeriesChartPanels
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.panelContainer2 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanelChartScripts = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel4_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.chartScriptPicker1 = new ChartScriptPicker();
            this.dockPanelLayouts = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel3_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.chartLayoutPicker1 = new ChartLayoutPicker();
            this.panelContainer1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanelSymbols = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.activeSymbols1 = new ActiveSymbols();
            this.dockPanelFormulaParameters = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.chartAreaScriptParameters1 = new ChartAreaScriptParameters();
            this.tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.noDocumentsView1 = new DevExpress.XtraBars.Docking2010.Views.NoDocuments.NoDocumentsView(this.components);
            this.barSeriesChart1 = new BarSeriesChart();
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.noDocumentsView2 = new DevExpress.XtraBars.Docking2010.Views.NoDocuments.NoDocumentsView(this.components);
            this.tabbedView2 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.panelContainer2.SuspendLayout();
            this.dockPanelChartScripts.SuspendLayout();
            this.dockPanel4_Container.SuspendLayout();
            this.dockPanelLayouts.SuspendLayout();
            this.dockPanel3_Container.SuspendLayout();
            this.panelContainer1.SuspendLayout();
            this.dockPanelSymbols.SuspendLayout();
            this.dockPanel2_Container.SuspendLayout();
            this.dockPanelFormulaParameters.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noDocumentsView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noDocumentsView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView2)).BeginInit();
            this.SuspendLayout();
            // 
            // dockManager1
            // 
            this.dockManager1.AutoHiddenPanelShowMode = DevExpress.XtraBars.Docking.AutoHiddenPanelShowMode.MouseClick;
            this.dockManager1.AutoHideSpeed = 4;
            this.dockManager1.DockingOptions.CloseActiveTabOnly = false;
            this.dockManager1.DockingOptions.FloatOnDblClick = false;
            this.dockManager1.DockingOptions.HidePanelsImmediately = DevExpress.XtraBars.Docking.Helpers.HidePanelsImmediatelyMode.Always;
            this.dockManager1.DockingOptions.ShowMaximizeButton = false;
            this.dockManager1.DockMode = DevExpress.XtraBars.Docking.Helpers.DockMode.Standard;
            this.dockManager1.Form = this;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.panelContainer2,
            this.panelContainer1});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            this.dockManager1.ClosingPanel += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.dockManager1_ClosingPanel);
            this.dockManager1.StartDocking += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.dockManager1_StartDocking);
            this.dockManager1.PopupMenuShowing += new DevExpress.XtraBars.Docking.PopupMenuShowingEventHandler(this.dockManager1_PopupMenuShowing);
            // 
            // panelContainer2
            // 
            this.panelContainer2.ActiveChild = this.dockPanelChartScripts;
            this.panelContainer2.Controls.Add(this.dockPanelChartScripts);
            this.panelContainer2.Controls.Add(this.dockPanelLayouts);
            this.panelContainer2.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.panelContainer2.FloatSize = new System.Drawing.Size(269, 498);
            this.panelContainer2.ID = new System.Guid("ee1f69f2-fceb-495e-8672-9644770962c3");
            this.panelContainer2.Location = new System.Drawing.Point(1121, 0);
            this.panelContainer2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panelContainer2.Name = "panelContainer2";
            this.panelContainer2.Options.AllowDockBottom = false;
            this.panelContainer2.Options.AllowDockFill = false;
            this.panelContainer2.Options.AllowDockLeft = false;
            this.panelContainer2.Options.AllowDockTop = false;
            this.panelContainer2.Options.AllowFloating = false;
            this.panelContainer2.Options.FloatOnDblClick = false;
            this.panelContainer2.Options.ShowMaximizeButton = false;
            this.panelContainer2.OriginalSize = new System.Drawing.Size(280, 631);
            this.panelContainer2.Size = new System.Drawing.Size(280, 688);
            this.panelContainer2.Tabbed = true;
            this.panelContainer2.Text = "panelContainer2";
            // 
            // dockPanelChartScripts
            // 
            this.dockPanelChartScripts.Controls.Add(this.dockPanel4_Container);
            this.dockPanelChartScripts.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanelChartScripts.FloatSize = new System.Drawing.Size(269, 498);
            this.dockPanelChartScripts.ID = new System.Guid("7be8959e-aadb-4bb0-a998-60f9c2bb7b0d");
            this.dockPanelChartScripts.Location = new System.Drawing.Point(4, 46);
            this.dockPanelChartScripts.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dockPanelChartScripts.Name = "dockPanelChartScripts";
            this.dockPanelChartScripts.Options.AllowDockBottom = false;
            this.dockPanelChartScripts.Options.AllowDockTop = false;
            this.dockPanelChartScripts.Options.FloatOnDblClick = false;
            this.dockPanelChartScripts.Options.ShowMaximizeButton = false;
            this.dockPanelChartScripts.OriginalSize = new System.Drawing.Size(271, 543);
            this.dockPanelChartScripts.Size = new System.Drawing.Size(273, 610);
            this.dockPanelChartScripts.Text = "Chart Scripts";
            // 
            // dockPanel4_Container
            // 
            this.dockPanel4_Container.Controls.Add(this.chartScriptPicker1);
            this.dockPanel4_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel4_Container.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dockPanel4_Container.Name = "dockPanel4_Container";
            this.dockPanel4_Container.Size = new System.Drawing.Size(273, 610);
            this.dockPanel4_Container.TabIndex = 0;
            // 
            // chartScriptPicker1
            // 
            this.chartScriptPicker1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartScriptPicker1.EnableEvents = true;
            this.chartScriptPicker1.FindPanelVisible = false;
            this.chartScriptPicker1.Location = new System.Drawing.Point(0, 0);
            this.chartScriptPicker1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.chartScriptPicker1.MenuVisible = true;
            this.chartScriptPicker1.Name = "chartScriptPicker1";
            this.chartScriptPicker1.Size = new System.Drawing.Size(273, 610);
            this.chartScriptPicker1.TabIndex = 0;
            this.chartScriptPicker1.EditLibraryItem += new System.EventHandler<LibraryItemEventArgs>(this.chartScriptPicker1_EditLibraryItem);
            this.chartScriptPicker1.NewLibraryItem += new System.EventHandler<LibraryItemEventArgs>(this.chartScriptPicker1_NewLibraryItem);
            this.chartScriptPicker1.DoubleClickLibraryItem += new System.EventHandler<LibraryItemEventArgs>(this.chartScriptPicker1_DoubleClickLibraryItem);
            this.chartScriptPicker1.LibraryUpdated += new System.EventHandler<System.EventArgs>(this.chartScriptPicker1_LibraryUpdated);
            // 
            // dockPanelLayouts
            // 
            this.dockPanelLayouts.Controls.Add(this.dockPanel3_Container);
            this.dockPanelLayouts.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanelLayouts.FloatSize = new System.Drawing.Size(306, 497);
            this.dockPanelLayouts.FloatVertical = true;
            this.dockPanelLayouts.ID = new System.Guid("09432178-cba9-4aa6-8512-e4404c2eab1f");
            this.dockPanelLayouts.Location = new System.Drawing.Point(4, 46);
            this.dockPanelLayouts.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dockPanelLayouts.Name = "dockPanelLayouts";
            this.dockPanelLayouts.Options.AllowDockBottom = false;
            this.dockPanelLayouts.Options.AllowDockTop = false;
            this.dockPanelLayouts.Options.FloatOnDblClick = false;
            this.dockPanelLayouts.Options.ShowMaximizeButton = false;
            this.dockPanelLayouts.OriginalSize = new System.Drawing.Size(271, 543);
            this.dockPanelLayouts.Size = new System.Drawing.Size(273, 610);
            this.dockPanelLayouts.Text = "Chart Layouts";
            // 
            // dockPanel3_Container
            // 
            this.dockPanel3_Container.Controls.Add(this.chartLayoutPicker1);
            this.dockPanel3_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel3_Container.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dockPanel3_Container.Name = "dockPanel3_Container";
            this.dockPanel3_Container.Size = new System.Drawing.Size(273, 610);
            this.dockPanel3_Container.TabIndex = 0;
            // 
            // chartLayoutPicker1
            // 
            this.chartLayoutPicker1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartLayoutPicker1.Location = new System.Drawing.Point(0, 0);
            this.chartLayoutPicker1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.chartLayoutPicker1.Name = "chartLayoutPicker1";
            this.chartLayoutPicker1.Size = new System.Drawing.Size(273, 610);
            this.chartLayoutPicker1.TabIndex = 0;
            this.chartLayoutPicker1.LayoutChanged += new System.EventHandler<LayoutChangedEventArgs>(this.chartLayoutPicker1_LayoutChanged);
            // 
            // panelContainer1
            // 
            this.panelContainer1.ActiveChild = this.dockPanelSymbols;
            this.panelContainer1.Controls.Add(this.dockPanelSymbols);
            this.panelContainer1.Controls.Add(this.dockPanelFormulaParameters);
            this.panelContainer1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.panelContainer1.FloatSize = new System.Drawing.Size(269, 500);
            this.panelContainer1.FloatVertical = true;
            this.panelContainer1.ID = new System.Guid("9a28ee80-e854-4571-8839-0fd80f8c3a8e");
            this.panelContainer1.Location = new System.Drawing.Point(0, 0);
            this.panelContainer1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panelContainer1.Name = "panelContainer1";
            this.panelContainer1.Options.AllowDockBottom = false;
            this.panelContainer1.Options.AllowDockFill = false;
            this.panelContainer1.Options.AllowDockRight = false;
            this.panelContainer1.Options.AllowDockTop = false;
            this.panelContainer1.Options.AllowFloating = false;
            this.panelContainer1.Options.FloatOnDblClick = false;
            this.panelContainer1.Options.ShowMaximizeButton = false;
            this.panelContainer1.OriginalSize = new System.Drawing.Size(280, 631);
            this.panelContainer1.Size = new System.Drawing.Size(280, 688);
            this.panelContainer1.Tabbed = true;
            this.panelContainer1.Text = "panelContainer1";
            // 
            // dockPanelSymbols
            // 
            this.dockPanelSymbols.Controls.Add(this.dockPanel2_Container);
            this.dockPanelSymbols.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanelSymbols.FloatSize = new System.Drawing.Size(269, 500);
            this.dockPanelSymbols.FloatVertical = true;
            this.dockPanelSymbols.ID = new System.Guid("f15e8fa2-2cb4-4e80-b60a-40c42c0079b3");
            this.dockPanelSymbols.Location = new System.Drawing.Point(3, 46);
            this.dockPanelSymbols.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dockPanelSymbols.Name = "dockPanelSymbols";
            this.dockPanelSymbols.Options.AllowDockBottom = false;
            this.dockPanelSymbols.Options.AllowDockTop = false;
            this.dockPanelSymbols.Options.FloatOnDblClick = false;
            this.dockPanelSymbols.Options.ShowMaximizeButton = false;
            this.dockPanelSymbols.OriginalSize = new System.Drawing.Size(271, 543);
            this.dockPanelSymbols.Size = new System.Drawing.Size(273, 610);
            this.dockPanelSymbols.Text = "Symbols";
            // 
            // dockPanel2_Container
            // 
            this.dockPanel2_Container.Controls.Add(this.activeSymbols1);
            this.dockPanel2_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel2_Container.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dockPanel2_Container.Name = "dockPanel2_Container";
            this.dockPanel2_Container.Size = new System.Drawing.Size(273, 610);
            this.dockPanel2_Container.TabIndex = 0;
            // 
            // activeSymbols1
            // 
            this.activeSymbols1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.activeSymbols1.Location = new System.Drawing.Point(0, 0);
            this.activeSymbols1.Margin = new System.Windows.Forms.Padding(0);
            this.activeSymbols1.MinimumSize = new System.Drawing.Size(50, 0);
            this.activeSymbols1.Mode = ActiveSymbols.SymbolControlMode.EdgeDesign;
            this.activeSymbols1.Name = "activeSymbols1";
            this.activeSymbols1.Size = new System.Drawing.Size(273, 610);
            this.activeSymbols1.TabIndex = 0;
            this.activeSymbols1.SymbolChanged += new System.EventHandler<SymbolChangedEventArgs>(this.activeSymbols1_SymbolChanged);
            // 
            // dockPanelFormulaParameters
            // 
            this.dockPanelFormulaParameters.Controls.Add(this.dockPanel1_Container);
            this.dockPanelFormulaParameters.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanelFormulaParameters.FloatSize = new System.Drawing.Size(282, 497);
            this.dockPanelFormulaParameters.FloatVertical = true;
            this.dockPanelFormulaParameters.ID = new System.Guid("b85974e7-80a7-4bfc-9d14-4647893d3aa4");
            this.dockPanelFormulaParameters.Location = new System.Drawing.Point(3, 46);
            this.dockPanelFormulaParameters.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dockPanelFormulaParameters.Name = "dockPanelFormulaParameters";
            this.dockPanelFormulaParameters.Options.AllowDockBottom = false;
            this.dockPanelFormulaParameters.Options.AllowDockTop = false;
            this.dockPanelFormulaParameters.Options.FloatOnDblClick = false;
            this.dockPanelFormulaParameters.Options.ShowMaximizeButton = false;
            this.dockPanelFormulaParameters.OriginalSize = new System.Drawing.Size(271, 543);
            this.dockPanelFormulaParameters.Size = new System.Drawing.Size(273, 610);
            this.dockPanelFormulaParameters.Text = "Formula Parameters";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.chartAreaScriptParameters1);
            this.dockPanel1_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel1_Container.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(273, 610);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // chartAreaScriptParameters1
            // 
            this.chartAreaScriptParameters1.AutoScroll = true;
            this.chartAreaScriptParameters1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartAreaScriptParameters1.Location = new System.Drawing.Point(0, 0);
            this.chartAreaScriptParameters1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.chartAreaScriptParameters1.Name = "chartAreaScriptParameters1";
            this.chartAreaScriptParameters1.Size = new System.Drawing.Size(273, 610);
            this.chartAreaScriptParameters1.TabIndex = 0;
            this.chartAreaScriptParameters1.PropertiesChanged += new System.EventHandler<ChartAreaPropertiesChangedEventArgs>(this.chartAreaScriptParameters1_PropertiesChanged);
            // 
            // barSeriesChart1
            // 
            this.barSeriesChart1.AdjustData = true;
            this.barSeriesChart1.Annotation = "";
            this.barSeriesChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.barSeriesChart1.FutureBars = 0;
            this.barSeriesChart1.LinkTemplateChartDate = true;
            this.barSeriesChart1.LinkTemplateChartLayouts = true;
            this.barSeriesChart1.LinkTemplateChartSymbol = true;
            this.barSeriesChart1.Location = new System.Drawing.Point(280, 0);
            this.barSeriesChart1.Name = "barSeriesChart1";
            this.barSeriesChart1.ShowAnnotations = false;
            this.barSeriesChart1.ShowConfigControls = true;
            this.barSeriesChart1.Size = new System.Drawing.Size(841, 688);
            this.barSeriesChart1.Symbol = "MSFT";
            this.barSeriesChart1.TabIndex = 2;
            this.barSeriesChart1.UseReplayMode = false;
            // 
            // documentManager1
            // 
            this.documentManager1.ClientControl = this.barSeriesChart1;
            this.documentManager1.View = this.noDocumentsView2;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.noDocumentsView2,
            this.tabbedView2});
            // 
            // BarSeriesChartPanels
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.barSeriesChart1);
            this.Controls.Add(this.panelContainer2);
            this.Controls.Add(this.panelContainer1);
            this.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.Name = "BarSeriesChartPanels";
            this.Size = new System.Drawing.Size(1401, 688);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.panelContainer2.ResumeLayout(false);
            this.dockPanelChartScripts.ResumeLayout(false);
            this.dockPanel4_Container.ResumeLayout(false);
            this.dockPanelLayouts.ResumeLayout(false);
            this.dockPanel3_Container.ResumeLayout(false);
            this.panelContainer1.ResumeLayout(false);
            this.dockPanelSymbols.ResumeLayout(false);
            this.dockPanel2_Container.ResumeLayout(false);
            this.dockPanelFormulaParameters.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noDocumentsView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noDocumentsView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView2)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanelChartScripts;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel4_Container;
        private DevExpress.XtraBars.Docking.DockPanel dockPanelLayouts;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel3_Container;
        private DevExpress.XtraBars.Docking.DockPanel dockPanelSymbols;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
        private DevExpress.XtraBars.Docking.DockPanel dockPanelFormulaParameters;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private ActiveSymbols activeSymbols1;
        private ChartAreaScriptParameters chartAreaScriptParameters1;
        private ChartLayoutPicker chartLayoutPicker1;
        private ChartScriptPicker chartScriptPicker1;
        private DevExpress.XtraBars.Docking.DockPanel panelContainer2;
        private DevExpress.XtraBars.Docking.DockPanel panelContainer1;
        private DevExpress.XtraBars.Docking2010.Views.NoDocuments.NoDocumentsView noDocumentsView1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView1;
        private BarSeriesChart barSeriesChart1;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
        private DevExpress.XtraBars.Docking2010.Views.NoDocuments.NoDocumentsView noDocumentsView2;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView2;
    }
}
