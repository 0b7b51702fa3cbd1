using System;
using DevExpress.XtraTab;

namespace JalveVel.UI
{
    partial class EntriesAndExitsUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntriesAndExitsUserControl));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem2 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem3 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem4 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem5 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem19 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem20 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem21 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem22 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem23 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem18 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem24 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem19 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip20 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem25 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem20 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip21 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem26 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem21 = new DevExpress.Utils.ToolTipItem();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.panelContainer1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanelChartScripts = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.chartScriptPicker1 = new JalveVel.Controls.ChartScriptPicker();
            this.dockPanel2 = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer2 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.codeSelectorPicker1 = new JalveVel.Controls.CodeSelectorPicker();
            this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.activeSymbols1 = new JalveVel.Controls.ActiveSymbols();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupActions = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.imageCollection16x16 = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barBtnRun = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnOpenFolderSymbolLists = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnOpenFolderLogs = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnOpenFolderSnapshots = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnHelp = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckUsePriceFilter = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckUseVolumeFilter = new DevExpress.XtraBars.BarCheckItem();
            this.barBtnSetPriceFilter = new DevExpress.XtraBars.BarButtonItem();
            this.popupControlContainer1 = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.priceRangePicker = new JalveVel.Controls.BarComponentRangePicker();
            this.barBtnSetVolumeFilter = new DevExpress.XtraBars.BarButtonItem();
            this.popupControlContainer2 = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.volumeRangePicker = new JalveVel.Controls.BarComponentRangePicker();
            this.barBtnAttachDetach = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnVersion = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSaveCurrentSymbolList = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckItem3 = new DevExpress.XtraBars.BarCheckItem();
            this.barEditItemIncludeIndex = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.btnViewInReportsViewer = new DevExpress.XtraBars.BarButtonItem();
            this.btnImportSignals = new DevExpress.XtraBars.BarButtonItem();
            this.btnClearSignals = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnViewGridList = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItemDateFrom = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.barEditItemDateTo = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemDateEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.barEditItemGridLookupCustomDate = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemGridLookupEditCustomDate = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.barEditItemCheckEditSpecificDateRange = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.checkItemIsMajorExchangeListed = new DevExpress.XtraBars.BarCheckItem();
            this.checkItemIsIndexConstituent = new DevExpress.XtraBars.BarCheckItem();
            this.barEditItemGridLookupIndexConstituentIndexName = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemGridLookupEditIndexConstituentIndexName = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEdit2View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.barBtnMoreInfo = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnPasteScript = new DevExpress.XtraBars.BarButtonItem();
            this.btnAIScriptBuilder = new DevExpress.XtraBars.BarButtonItem();
            this.dpiAwareImageCollection32x32 = new DevExpress.Utils.DPIAwareImageCollection(this.components);
            this.pageEdgeDesign = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.groupTasks = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupGlobalSeriesFilters = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupNorgateDataFilters = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupAIScriptGen = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupBetaTest = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupMoreInfo = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.groupDataProviders = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barBtnNewSnapshot = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnConfigureProviders = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnPredefinedDatesConfig = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barCheckItem2 = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup9 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDownloadSnapshot = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDownloadSelector = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup10 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.tabControlDesigner = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageEntries = new DevExpress.XtraTab.XtraTabPage();
            this.eventDesignerEntry = new JalveVel.Controls.EventDesigner();
            this.tabPageExits = new DevExpress.XtraTab.XtraTabPage();
            this.eventDesignerExit = new JalveVel.Controls.EventDesigner();
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.noDocumentsView1 = new DevExpress.XtraBars.Docking2010.Views.NoDocuments.NoDocumentsView(this.components);
            this.tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.xtraOpenFileDialog1 = new DevExpress.XtraEditors.XtraOpenFileDialog(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.panelContainer1.SuspendLayout();
            this.dockPanelChartScripts.SuspendLayout();
            this.controlContainer1.SuspendLayout();
            this.dockPanel2.SuspendLayout();
            this.controlContainer2.SuspendLayout();
            this.dockPanel1.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection16x16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).BeginInit();
            this.popupControlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer2)).BeginInit();
            this.popupControlContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookupEditCustomDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookupEditIndexConstituentIndexName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit2View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection32x32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlDesigner)).BeginInit();
            this.tabControlDesigner.SuspendLayout();
            this.tabPageEntries.SuspendLayout();
            this.tabPageExits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noDocumentsView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).BeginInit();
            this.SuspendLayout();
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            this.barAndDockingController1.PropertiesDocking.ViewStyle = DevExpress.XtraBars.Docking2010.Views.DockingViewStyle.Light;
            // 
            // dockManager1
            // 
            this.dockManager1.AutoHiddenPanelShowMode = DevExpress.XtraBars.Docking.AutoHiddenPanelShowMode.SlideOverControls;
            this.dockManager1.AutoHideSpeed = 4;
            this.dockManager1.Controller = this.barAndDockingController1;
            this.dockManager1.DockingOptions.CloseActiveTabOnly = false;
            this.dockManager1.DockingOptions.FloatOnDblClick = false;
            this.dockManager1.DockingOptions.HidePanelsImmediately = DevExpress.XtraBars.Docking.Helpers.HidePanelsImmediatelyMode.ClosingPanel;
            this.dockManager1.DockingOptions.ShowMaximizeButton = false;
            this.dockManager1.DockMode = DevExpress.XtraBars.Docking.Helpers.DockMode.VS2005;
            this.dockManager1.Form = this;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.panelContainer1,
            this.dockPanel1});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            this.dockManager1.BeforeLoadLayout += DockManager1_BeforeLoadLayout;
            this.dockManager1.ClosingPanel += dockManager1_ClosingPanel;
            this.dockManager1.StartDocking += dockManager1_StartDocking;
            this.dockManager1.PopupMenuShowing += dockManager1_PopupMenuShowing;
            // 
            // panelContainer1
            // 
            this.panelContainer1.ActiveChild = this.dockPanelChartScripts;
            this.panelContainer1.Appearance.BackColor =
            System.Drawing.Color.FromArgb(0xF7, 0xF5, 0xF1);
            this.panelContainer1.Appearance.Options.UseBackColor = true;
            this.panelContainer1.Controls.Add(this.dockPanelChartScripts);
            this.panelContainer1.Controls.Add(this.dockPanel2);
            this.panelContainer1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.panelContainer1.FloatVertical = true;
            this.panelContainer1.ID = new System.Guid("3996e7a3-d427-4533-aca8-aa2ed151f5f9");
            this.panelContainer1.Location = new System.Drawing.Point(1343, 124);
            this.panelContainer1.Name = "panelContainer1";
            this.panelContainer1.Options.AllowDockBottom = false;
            this.panelContainer1.Options.AllowDockFill = false;
            this.panelContainer1.Options.AllowDockLeft = false;
            this.panelContainer1.Options.AllowDockTop = false;
            this.panelContainer1.Options.AllowFloating = false;
            this.panelContainer1.Options.FloatOnDblClick = false;
            this.panelContainer1.Options.ShowMaximizeButton = false;
            this.panelContainer1.OriginalSize = new System.Drawing.Size(278, 200);
            this.panelContainer1.Size = new System.Drawing.Size(278, 668);
            this.panelContainer1.Tabbed = true;
            this.panelContainer1.Text = "panelContainer1";
            // 
            // dockPanelChartScripts
            // 
            this.dockPanelChartScripts.Appearance.BackColor =
            System.Drawing.Color.FromArgb(0xF7, 0xF5, 0xF1);
            this.dockPanelChartScripts.Appearance.Options.UseBackColor = true;
            this.dockPanelChartScripts.Controls.Add(this.controlContainer1);
            this.dockPanelChartScripts.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanelChartScripts.ID = new System.Guid("c3464868-4526-4d54-8a70-2c43d7f18df8");
            this.dockPanelChartScripts.Location = new System.Drawing.Point(4, 46);
            this.dockPanelChartScripts.Name = "dockPanelChartScripts";
            this.dockPanelChartScripts.Options.AllowDockBottom = false;
            this.dockPanelChartScripts.Options.AllowDockLeft = false;
            this.dockPanelChartScripts.Options.AllowDockRight = false;
            this.dockPanelChartScripts.Options.AllowDockTop = false;
            this.dockPanelChartScripts.Options.AllowFloating = false;
            this.dockPanelChartScripts.Options.FloatOnDblClick = false;
            this.dockPanelChartScripts.Options.ShowMaximizeButton = false;
            this.dockPanelChartScripts.OriginalSize = new System.Drawing.Size(271, 495);
            this.dockPanelChartScripts.Size = new System.Drawing.Size(271, 590);
            this.dockPanelChartScripts.Text = "Chart Scripts";
            // 
            // controlContainer1
            // 
            this.controlContainer1.Controls.Add(this.chartScriptPicker1);
            this.controlContainer1.Location = new System.Drawing.Point(0, 0);
            this.controlContainer1.Name = "controlContainer1";
            this.controlContainer1.Size = new System.Drawing.Size(271, 590);
            this.controlContainer1.TabIndex = 0;
            // 
            // chartScriptPicker1
            // 
            this.chartScriptPicker1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartScriptPicker1.EnableEvents = true;
            this.chartScriptPicker1.FindPanelVisible = false;
            this.chartScriptPicker1.Location = new System.Drawing.Point(0, 0);
            this.chartScriptPicker1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chartScriptPicker1.MenuVisible = true;
            this.chartScriptPicker1.Name = "chartScriptPicker1";
            this.chartScriptPicker1.Size = new System.Drawing.Size(271, 590);
            this.chartScriptPicker1.TabIndex = 0;
            this.chartScriptPicker1.EditLibraryItem += chartScriptPicker1_EditLibraryItem;
            this.chartScriptPicker1.NewLibraryItem += chartScriptPicker1_NewLibraryItem;
            this.chartScriptPicker1.DoubleClickLibraryItem += chartScriptPicker1_DoubleClickLibraryItem;
            // 
            // dockPanel2
            // 
            this.dockPanel2.Appearance.BackColor =
            System.Drawing.Color.FromArgb(0xF7, 0xF5, 0xF1);
            this.dockPanel2.Appearance.Options.UseBackColor = true;
            this.dockPanel2.Controls.Add(this.controlContainer2);
            this.dockPanel2.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanel2.FloatSize = new System.Drawing.Size(200, 179);
            this.dockPanel2.ID = new System.Guid("9e78285f-2e74-4db8-b510-d5568df35253");
            this.dockPanel2.Location = new System.Drawing.Point(4, 46);
            this.dockPanel2.Name = "dockPanel2";
            this.dockPanel2.Options.AllowDockBottom = false;
            this.dockPanel2.Options.AllowDockLeft = false;
            this.dockPanel2.Options.AllowDockRight = false;
            this.dockPanel2.Options.AllowDockTop = false;
            this.dockPanel2.Options.AllowFloating = false;
            this.dockPanel2.Options.FloatOnDblClick = false;
            this.dockPanel2.Options.ShowMaximizeButton = false;
            this.dockPanel2.OriginalSize = new System.Drawing.Size(271, 495);
            this.dockPanel2.Size = new System.Drawing.Size(271, 590);
            this.dockPanel2.Text = "Rank Selectors";
            // 
            // controlContainer2
            // 
            this.controlContainer2.Controls.Add(this.codeSelectorPicker1);
            this.controlContainer2.Location = new System.Drawing.Point(0, 0);
            this.controlContainer2.Name = "controlContainer2";
            this.controlContainer2.Size = new System.Drawing.Size(271, 590);
            this.controlContainer2.TabIndex = 0;
            // 
            // codeSelectorPicker1
            // 
            this.codeSelectorPicker1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.codeSelectorPicker1.Location = new System.Drawing.Point(0, 0);
            this.codeSelectorPicker1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.codeSelectorPicker1.Name = "codeSelectorPicker1";
            this.codeSelectorPicker1.Size = new System.Drawing.Size(271, 590);
            this.codeSelectorPicker1.TabIndex = 0;
            this.codeSelectorPicker1.EditLibraryItem += chartScriptPicker1_EditLibraryItem;
            this.codeSelectorPicker1.DoubleClickLibraryItem += chartScriptPicker1_DoubleClickLibraryItem;
            // 
            // dockPanel1
            // 
            this.dockPanel1.Controls.Add(this.dockPanel1_Container);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dockPanel1.ID = new System.Guid("97f9f9f1-e34d-4b45-930d-24837d27ef15");
            this.dockPanel1.Location = new System.Drawing.Point(0, 124);
            this.dockPanel1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.Options.AllowFloating = false;
            this.dockPanel1.OriginalSize = new System.Drawing.Size(300, 200);
            this.dockPanel1.Size = new System.Drawing.Size(300, 668);
            this.dockPanel1.Text = "Symbol List";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.xtraTabControl1);
            this.dockPanel1_Container.Location = new System.Drawing.Point(3, 46);
            this.dockPanel1_Container.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(293, 619);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl1.Size = new System.Drawing.Size(293, 619);
            this.xtraTabControl1.TabIndex = 1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.activeSymbols1);
            this.xtraTabPage1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(291, 617);
            this.xtraTabPage1.Text = "Symbols";
            // 
            // activeSymbols1
            // 
            this.activeSymbols1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.activeSymbols1.Location = new System.Drawing.Point(0, 0);
            this.activeSymbols1.Margin = new System.Windows.Forms.Padding(0);
            this.activeSymbols1.MinimumSize = new System.Drawing.Size(237, 0);
            this.activeSymbols1.Mode = JalveVel.Controls.ActiveSymbols.SymbolControlMode.EdgeDesign;
            this.activeSymbols1.Name = "activeSymbols1";
            this.activeSymbols1.Size = new System.Drawing.Size(291, 617);
            this.activeSymbols1.TabIndex = 0;
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Actions";
            // 
            // ribbonPageGroupActions
            // 
            this.ribbonPageGroupActions.Name = "ribbonPageGroupActions";
            this.ribbonPageGroupActions.Text = "Actions";
            // 
            // imageCollection16x16
            // 
            this.imageCollection16x16.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection16x16.ImageStream")));
            this.imageCollection16x16.Images.SetKeyName(1, "DataProviders16x16.png");
            this.imageCollection16x16.Images.SetKeyName(2, "CustomDateRange16x16.png");
            this.imageCollection16x16.Images.SetKeyName(3, "ConfigureSnapshots16x16.png");
            this.imageCollection16x16.Images.SetKeyName(4, "ConfigureSnapshot16x16.png");
            this.imageCollection16x16.Images.SetKeyName(5, "UseGlobalFilter16x16.png");
            this.imageCollection16x16.Images.SetKeyName(6, "RestoreTimeFram16x16.png");
            this.imageCollection16x16.Images.SetKeyName(7, "RestoreDefaultChart16x16.png");
            this.imageCollection16x16.Images.SetKeyName(8, "SquareCancel16x16.png");
            this.imageCollection16x16.Images.SetKeyName(9, "go_16x16.png");
            this.imageCollection16x16.Images.SetKeyName(10, "UsePriceFilter16x16.png");
            this.imageCollection16x16.Images.SetKeyName(11, "UseVolumeFilter16x16.png");
            this.imageCollection16x16.Images.SetKeyName(12, "Folder-Open16x16.png");
            this.imageCollection16x16.Images.SetKeyName(13, "Windows Cascade16x16.png");
            this.imageCollection16x16.Images.SetKeyName(14, "ShieldBlue16x16.png");
            this.imageCollection16x16.Images.SetKeyName(15, "ShieldGreen16x16.png");
            this.imageCollection16x16.Images.SetKeyName(16, "ShieldYellow16x16.png");
            this.imageCollection16x16.Images.SetKeyName(17, "symbollistsave16x16.png");
            this.imageCollection16x16.Images.SetKeyName(18, "DocumentPieChart_16x16.png");
            this.imageCollection16x16.Images.SetKeyName(19, "entrysignals2_16x16.png");
            this.imageCollection16x16.Images.SetKeyName(20, "exitsignals2_16x16.png");
            this.imageCollection16x16.Images.SetKeyName(21, "import_from_excel.png");
            this.imageCollection16x16.Images.SetKeyName(22, "export_to_excel.png");
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ApplicationButtonImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ribbonControl1.ApplicationButtonImageOptions.Image")));
            this.ribbonControl1.ApplicationButtonText = null;
            this.ribbonControl1.AutoSizeItems = true;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Images = this.imageCollection16x16;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.barBtnRun,
            this.barBtnOpenFolderSymbolLists,
            this.barBtnOpenFolderLogs,
            this.barBtnOpenFolderSnapshots,
            this.barBtnHelp,
            this.barCheckUsePriceFilter,
            this.barCheckUseVolumeFilter,
            this.barBtnSetPriceFilter,
            this.barBtnSetVolumeFilter,
            this.barBtnAttachDetach,
            this.barBtnVersion,
            this.barButtonSaveCurrentSymbolList,
            this.barCheckItem3,
            this.barEditItemIncludeIndex,
            this.btnViewInReportsViewer,
            this.btnImportSignals,
            this.btnClearSignals,
            this.barBtnViewGridList,
            this.barEditItemDateFrom,
            this.barEditItemDateTo,
            this.barEditItemGridLookupCustomDate,
            this.barEditItemCheckEditSpecificDateRange,
            this.checkItemIsMajorExchangeListed,
            this.checkItemIsIndexConstituent,
            this.barEditItemGridLookupIndexConstituentIndexName,
            this.barBtnMoreInfo,
            this.barBtnPasteScript,
            this.btnAIScriptBuilder});
            this.ribbonControl1.LargeImages = this.dpiAwareImageCollection32x32;
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 84;
            this.ribbonControl1.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Always;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.pageEdgeDesign});
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemDateEdit1,
            this.repositoryItemDateEdit2,
            this.repositoryItemGridLookupEditCustomDate,
            this.repositoryItemCheckEdit3,
            this.repositoryItemSpinEdit1,
            this.repositoryItemGridLookupEditIndexConstituentIndexName});
            this.ribbonControl1.Size = new System.Drawing.Size(1621, 124);
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // barBtnRun
            // 
            this.barBtnRun.Caption = "Run";
            this.barBtnRun.Enabled = false;
            this.barBtnRun.Id = 21;
            this.barBtnRun.ImageOptions.ImageIndex = 9;
            this.barBtnRun.ImageOptions.LargeImageIndex = 28;
            this.barBtnRun.Name = "barBtnRun";
            toolTipTitleItem1.Text = "Run";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Runs the selectors on the snapshot data.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.barBtnRun.SuperTip = superToolTip1;
            // 
            // barBtnOpenFolderSymbolLists
            // 
            this.barBtnOpenFolderSymbolLists.Caption = "Symbol Lists";
            this.barBtnOpenFolderSymbolLists.Id = 29;
            this.barBtnOpenFolderSymbolLists.ImageOptions.ImageIndex = 12;
            this.barBtnOpenFolderSymbolLists.ImageOptions.LargeImageIndex = 4;
            this.barBtnOpenFolderSymbolLists.Name = "barBtnOpenFolderSymbolLists";
            // 
            // barBtnOpenFolderLogs
            // 
            this.barBtnOpenFolderLogs.Caption = "Logs";
            this.barBtnOpenFolderLogs.Id = 30;
            this.barBtnOpenFolderLogs.ImageOptions.ImageIndex = 12;
            this.barBtnOpenFolderLogs.ImageOptions.LargeImageIndex = 4;
            this.barBtnOpenFolderLogs.Name = "barBtnOpenFolderLogs";
            // 
            // barBtnOpenFolderSnapshots
            // 
            this.barBtnOpenFolderSnapshots.Caption = "Snapshots";
            this.barBtnOpenFolderSnapshots.Id = 31;
            this.barBtnOpenFolderSnapshots.ImageOptions.ImageIndex = 12;
            this.barBtnOpenFolderSnapshots.ImageOptions.LargeImageIndex = 4;
            this.barBtnOpenFolderSnapshots.Name = "barBtnOpenFolderSnapshots";
            // 
            // barBtnHelp
            // 
            this.barBtnHelp.Caption = "Help";
            this.barBtnHelp.Id = 33;
            this.barBtnHelp.ImageOptions.ImageIndex = 0;
            this.barBtnHelp.MergeType = DevExpress.XtraBars.BarMenuMerge.Add;
            this.barBtnHelp.Name = "barBtnHelp";
            toolTipTitleItem2.Text = "JalveVel Help (F1)";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Get help using JalveVel";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.barBtnHelp.SuperTip = superToolTip2;
            // 
            // barCheckUsePriceFilter
            // 
            this.barCheckUsePriceFilter.Caption = "Use";
            this.barCheckUsePriceFilter.Id = 43;
            this.barCheckUsePriceFilter.ImageOptions.ImageIndex = 10;
            this.barCheckUsePriceFilter.ImageOptions.LargeImageIndex = 23;
            this.barCheckUsePriceFilter.Name = "barCheckUsePriceFilter";
            this.barCheckUsePriceFilter.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckUsePriceFilter_CheckedChanged);
            // 
            // barCheckUseVolumeFilter
            // 
            this.barCheckUseVolumeFilter.Caption = "Use";
            this.barCheckUseVolumeFilter.Id = 44;
            this.barCheckUseVolumeFilter.ImageOptions.ImageIndex = 11;
            this.barCheckUseVolumeFilter.ImageOptions.LargeImageIndex = 22;
            this.barCheckUseVolumeFilter.Name = "barCheckUseVolumeFilter";
            this.barCheckUseVolumeFilter.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckUseVolumeFilter_CheckedChanged);
            // 
            // barBtnSetPriceFilter
            // 
            this.barBtnSetPriceFilter.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.barBtnSetPriceFilter.Caption = "Set";
            this.barBtnSetPriceFilter.DropDownControl = this.popupControlContainer1;
            toolTipTitleItem3.Text = "Filter on price";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Click here to set the price filter parameters";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.barBtnSetPriceFilter.DropDownSuperTip = superToolTip3;
            this.barBtnSetPriceFilter.Hint = "Click on dropdown to set the price filter";
            this.barBtnSetPriceFilter.Id = 45;
            this.barBtnSetPriceFilter.ImageOptions.LargeImageIndex = 21;
            this.barBtnSetPriceFilter.Name = "barBtnSetPriceFilter";
            this.barBtnSetPriceFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSetPriceFilter_ItemClick);
            // 
            // popupControlContainer1
            // 
            this.popupControlContainer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupControlContainer1.Controls.Add(this.priceRangePicker);
            this.popupControlContainer1.Location = new System.Drawing.Point(623, 408);
            this.popupControlContainer1.Name = "popupControlContainer1";
            this.popupControlContainer1.Ribbon = this.ribbonControl1;
            this.popupControlContainer1.Size = new System.Drawing.Size(184, 170);
            this.popupControlContainer1.TabIndex = 12;
            this.popupControlContainer1.Visible = false;
            this.popupControlContainer1.CloseUp += new System.EventHandler(this.popupControlContainer1_CloseUp);
            // 
            // priceRangePicker
            // 
            this.priceRangePicker.BarComponent = JalveVel.Edge.BarComponent.Low;
            this.priceRangePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.priceRangePicker.Location = new System.Drawing.Point(0, 0);
            this.priceRangePicker.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.priceRangePicker.Name = "priceRangePicker";
            this.priceRangePicker.Size = new System.Drawing.Size(184, 170);
            this.priceRangePicker.TabIndex = 0;
            // 
            // barBtnSetVolumeFilter
            // 
            this.barBtnSetVolumeFilter.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.barBtnSetVolumeFilter.Caption = "Set";
            this.barBtnSetVolumeFilter.DropDownControl = this.popupControlContainer2;
            toolTipTitleItem4.Text = "Filter on volume";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Click here to set the volume filter parameters";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.barBtnSetVolumeFilter.DropDownSuperTip = superToolTip4;
            this.barBtnSetVolumeFilter.Hint = "Click on dropdown to set the volume filter";
            this.barBtnSetVolumeFilter.Id = 47;
            this.barBtnSetVolumeFilter.ImageOptions.LargeImageIndex = 21;
            this.barBtnSetVolumeFilter.Name = "barBtnSetVolumeFilter";
            this.barBtnSetVolumeFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSetVolumeFilter_ItemClick);
            // 
            // popupControlContainer2
            // 
            this.popupControlContainer2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupControlContainer2.Controls.Add(this.volumeRangePicker);
            this.popupControlContainer2.Location = new System.Drawing.Point(405, 408);
            this.popupControlContainer2.Name = "popupControlContainer2";
            this.popupControlContainer2.Ribbon = this.ribbonControl1;
            this.popupControlContainer2.Size = new System.Drawing.Size(184, 170);
            this.popupControlContainer2.TabIndex = 15;
            this.popupControlContainer2.Visible = false;
            this.popupControlContainer2.CloseUp += new System.EventHandler(this.popupControlContainer2_CloseUp);
            // 
            // volumeRangePicker
            // 
            this.volumeRangePicker.BarComponent = JalveVel.Edge.BarComponent.Volume;
            this.volumeRangePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.volumeRangePicker.Location = new System.Drawing.Point(0, 0);
            this.volumeRangePicker.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.volumeRangePicker.Name = "volumeRangePicker";
            this.volumeRangePicker.Size = new System.Drawing.Size(184, 170);
            this.volumeRangePicker.TabIndex = 0;
            // 
            // barBtnAttachDetach
            // 
            this.barBtnAttachDetach.Caption = "Attach / Detach";
            this.barBtnAttachDetach.Id = 54;
            this.barBtnAttachDetach.ImageOptions.ImageIndex = 13;
            this.barBtnAttachDetach.ImageOptions.LargeImageIndex = 29;
            this.barBtnAttachDetach.LargeWidth = 100;
            this.barBtnAttachDetach.Name = "barBtnAttachDetach";
            // 
            // barBtnVersion
            // 
            this.barBtnVersion.Caption = "Pro";
            this.barBtnVersion.Id = 57;
            this.barBtnVersion.ImageOptions.ImageIndex = 15;
            this.barBtnVersion.ImageOptions.LargeImageIndex = 31;
            this.barBtnVersion.Name = "barBtnVersion";
            toolTipTitleItem5.Text = "Congratulations!";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "You have the professional edition of JalveVel.";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.barBtnVersion.SuperTip = superToolTip5;
            // 
            // barButtonSaveCurrentSymbolList
            // 
            this.barButtonSaveCurrentSymbolList.Caption = "Symbol List";
            this.barButtonSaveCurrentSymbolList.Id = 59;
            this.barButtonSaveCurrentSymbolList.ImageOptions.ImageIndex = 17;
            this.barButtonSaveCurrentSymbolList.ImageOptions.LargeImageIndex = 33;
            this.barButtonSaveCurrentSymbolList.Name = "barButtonSaveCurrentSymbolList";
            toolTipTitleItem6.Text = "Save Symbol List";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Saves the symbols from the currently selected snapshot to a symbol list file.";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.barButtonSaveCurrentSymbolList.SuperTip = superToolTip6;
            // 
            // barCheckItem3
            // 
            this.barCheckItem3.Caption = "barCheckItem3";
            this.barCheckItem3.Id = 63;
            this.barCheckItem3.Name = "barCheckItem3";
            // 
            // barEditItemIncludeIndex
            // 
            this.barEditItemIncludeIndex.Edit = this.repositoryItemCheckEdit1;
            this.barEditItemIncludeIndex.EditValue = false;
            this.barEditItemIncludeIndex.EditWidth = 90;
            this.barEditItemIncludeIndex.Id = 64;
            this.barEditItemIncludeIndex.Name = "barEditItemIncludeIndex";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemCheckEdit1.Appearance.Options.UseBackColor = true;
            this.repositoryItemCheckEdit1.Caption = "Include Index";
            this.repositoryItemCheckEdit1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // btnViewInReportsViewer
            // 
            this.btnViewInReportsViewer.Caption = "View in Reports Viewer";
            this.btnViewInReportsViewer.Id = 84;
            this.btnViewInReportsViewer.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnViewSignals.ImageOptions.SvgImage")));
            this.btnViewInReportsViewer.Name = "btnViewInReportsViewer";
            toolTipTitleItem7.Text = "View in Reports Viewer";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Open the signals in the Reports Viewer to see the chart for each event";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.btnViewInReportsViewer.SuperTip = superToolTip7;
            // 
            // btnImportSignals
            // 
            this.btnImportSignals.Caption = "Import Signals";
            this.btnImportSignals.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnImportSignals.Id = 66;
            this.btnImportSignals.ImageOptions.ImageIndex = 21;
            this.btnImportSignals.ImageOptions.LargeImageIndex = 38;
            this.btnImportSignals.Name = "btnImportSignals";
            // 
            // btnClearSignals
            // 
            this.btnClearSignals.Caption = "Clear Signals";
            this.btnClearSignals.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnClearSignals.Id = 67;
            this.btnClearSignals.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnClearSignals.ImageOptions.Image")));
            this.btnClearSignals.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnClearSignals.ImageOptions.LargeImage")));
            this.btnClearSignals.Name = "btnClearSignals";
            toolTipTitleItem8.Text = "Clear Signals";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Clear the signals from the results view.";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.btnClearSignals.SuperTip = superToolTip8;
            // 
            // barBtnViewGridList
            // 
            this.barBtnViewGridList.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barBtnViewGridList.Caption = "View as Grid or List";
            this.barBtnViewGridList.Down = true;
            this.barBtnViewGridList.Id = 68;
            this.barBtnViewGridList.ImageOptions.LargeImageIndex = 37;
            this.barBtnViewGridList.Name = "barBtnViewGridList";
            // 
            // barEditItemDateFrom
            // 
            this.barEditItemDateFrom.Caption = "From";
            this.barEditItemDateFrom.CaptionAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.barEditItemDateFrom.Edit = this.repositoryItemDateEdit1;
            this.barEditItemDateFrom.EditWidth = 180;
            this.barEditItemDateFrom.Hint = "Start date for scan";
            this.barEditItemDateFrom.Id = 69;
            this.barEditItemDateFrom.Name = "barEditItemDateFrom";
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // barEditItemDateTo
            // 
            this.barEditItemDateTo.Caption = "To";
            this.barEditItemDateTo.Edit = this.repositoryItemDateEdit2;
            this.barEditItemDateTo.EditWidth = 180;
            this.barEditItemDateTo.Hint = "End date for scan";
            this.barEditItemDateTo.Id = 70;
            this.barEditItemDateTo.Name = "barEditItemDateTo";
            // 
            // repositoryItemDateEdit2
            // 
            this.repositoryItemDateEdit2.AutoHeight = false;
            this.repositoryItemDateEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit2.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit2.Name = "repositoryItemDateEdit2";
            // 
            // barEditItemGridLookupCustomDate
            // 
            this.barEditItemGridLookupCustomDate.Caption = "Custom";
            this.barEditItemGridLookupCustomDate.Edit = this.repositoryItemGridLookupEditCustomDate;
            this.barEditItemGridLookupCustomDate.EditWidth = 180;
            this.barEditItemGridLookupCustomDate.Hint = "Choose a predefined date range";
            this.barEditItemGridLookupCustomDate.Id = 71;
            this.barEditItemGridLookupCustomDate.Name = "barEditItemGridLookupCustomDate";
            this.barEditItemGridLookupCustomDate.EditValueChanged += new System.EventHandler(this.gridLookUpCustomDate_EditValueChanged);
            // 
            // repositoryItemGridLookupEditCustomDate
            // 
            this.repositoryItemGridLookupEditCustomDate.AutoHeight = false;
            this.repositoryItemGridLookupEditCustomDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemGridLookupEditCustomDate.Name = "repositoryItemGridLookupEditCustomDate";
            this.repositoryItemGridLookupEditCustomDate.NullText = "[Choose a predefined date]";
            this.repositoryItemGridLookupEditCustomDate.PopupView = this.repositoryItemGridLookUpEdit1View;
            // 
            // repositoryItemGridLookUpEdit1View
            // 
            this.repositoryItemGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
            this.repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // barEditItemCheckEditSpecificDateRange
            // 
            this.barEditItemCheckEditSpecificDateRange.Caption = "Specific Date Range";
            this.barEditItemCheckEditSpecificDateRange.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.barEditItemCheckEditSpecificDateRange.CaptionToEditorIndent = 1;
            this.barEditItemCheckEditSpecificDateRange.Edit = this.repositoryItemCheckEdit3;
            this.barEditItemCheckEditSpecificDateRange.EditValue = true;
            this.barEditItemCheckEditSpecificDateRange.EditWidth = 30;
            this.barEditItemCheckEditSpecificDateRange.Id = 73;
            this.barEditItemCheckEditSpecificDateRange.Name = "barEditItemCheckEditSpecificDateRange";
            // 
            // repositoryItemCheckEdit3
            // 
            this.repositoryItemCheckEdit3.AutoHeight = false;
            this.repositoryItemCheckEdit3.Caption = "";
            this.repositoryItemCheckEdit3.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgToggle3;
            this.repositoryItemCheckEdit3.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            // 
            // checkItemIsMajorExchangeListed
            // 
            this.checkItemIsMajorExchangeListed.Caption = "Major Exchange Listed";
            this.checkItemIsMajorExchangeListed.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.checkItemIsMajorExchangeListed.Id = 76;
            this.checkItemIsMajorExchangeListed.Name = "checkItemIsMajorExchangeListed";
            toolTipTitleItem9.Text = "Major Exchange Listed Filter";
            toolTipItem9.Text = "When checked, an event is generated only if the symbol was listed on a major excha" +
    "nge on the historical date";
            toolTipTitleItem10.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem10.Text = "<i>(Norgate Data platinum subscription required)</i>";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            superToolTip9.Items.Add(toolTipSeparatorItem1);
            superToolTip9.Items.Add(toolTipTitleItem10);
            this.checkItemIsMajorExchangeListed.SuperTip = superToolTip9;
            // 
            // checkItemIsIndexConstituent
            // 
            this.checkItemIsIndexConstituent.Caption = "Index Constituent";
            this.checkItemIsIndexConstituent.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.checkItemIsIndexConstituent.Id = 77;
            this.checkItemIsIndexConstituent.Name = "checkItemIsIndexConstituent";
            toolTipTitleItem11.Text = "Index Constituent Filter";
            toolTipItem10.Text = "When checked, an event is only generated if the symbol was a member of the specif" +
    "ied Index on the historical date.";
            toolTipTitleItem12.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem12.Text = "<i>(Norgate Data platinum subscription required)</i>";
            superToolTip10.Items.Add(toolTipTitleItem11);
            superToolTip10.Items.Add(toolTipItem10);
            superToolTip10.Items.Add(toolTipSeparatorItem2);
            superToolTip10.Items.Add(toolTipTitleItem12);
            this.checkItemIsIndexConstituent.SuperTip = superToolTip10;
            this.checkItemIsIndexConstituent.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.checkItemIsIndexConstituent_CheckedChanged);
            // 
            // barEditItemGridLookupIndexConstituentIndexName
            // 
            this.barEditItemGridLookupIndexConstituentIndexName.CaptionToEditorIndent = 0;
            this.barEditItemGridLookupIndexConstituentIndexName.Edit = this.repositoryItemGridLookupEditIndexConstituentIndexName;
            this.barEditItemGridLookupIndexConstituentIndexName.EditWidth = 150;
            this.barEditItemGridLookupIndexConstituentIndexName.Id = 78;
            this.barEditItemGridLookupIndexConstituentIndexName.Name = "barEditItemGridLookupIndexConstituentIndexName";
            toolTipTitleItem13.Text = "Index Name";
            toolTipItem11.Text = "The name of the index to check whether the symbol was a constituent.";
            toolTipTitleItem14.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem14.Text = "<i>(Norgate Data platinum subscription required)</i>";
            superToolTip11.Items.Add(toolTipTitleItem13);
            superToolTip11.Items.Add(toolTipItem11);
            superToolTip11.Items.Add(toolTipSeparatorItem3);
            superToolTip11.Items.Add(toolTipTitleItem14);
            this.barEditItemGridLookupIndexConstituentIndexName.SuperTip = superToolTip11;
            // 
            // repositoryItemGridLookupEditIndexConstituentIndexName
            // 
            this.repositoryItemGridLookupEditIndexConstituentIndexName.AutoHeight = false;
            this.repositoryItemGridLookupEditIndexConstituentIndexName.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemGridLookupEditIndexConstituentIndexName.Name = "repositoryItemGridLookupEditIndexConstituentIndexName";
            this.repositoryItemGridLookupEditIndexConstituentIndexName.NullText = "[Select Index Name]";
            this.repositoryItemGridLookupEditIndexConstituentIndexName.PopupView = this.repositoryItemGridLookUpEdit2View;
            // 
            // repositoryItemGridLookUpEdit2View
            // 
            this.repositoryItemGridLookUpEdit2View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.repositoryItemGridLookUpEdit2View.Name = "repositoryItemGridLookUpEdit2View";
            this.repositoryItemGridLookUpEdit2View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryItemGridLookUpEdit2View.OptionsView.ShowGroupPanel = false;
            // 
            // barBtnMoreInfo
            // 
            this.barBtnMoreInfo.Caption = "More Info";
            this.barBtnMoreInfo.Id = 81;
            this.barBtnMoreInfo.ImageOptions.ImageIndex = 0;
            this.barBtnMoreInfo.Name = "barBtnMoreInfo";
            toolTipTitleItem15.Text = "More Info";
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "Learn more about how Entries and Exits work";
            superToolTip12.Items.Add(toolTipTitleItem15);
            superToolTip12.Items.Add(toolTipItem12);
            this.barBtnMoreInfo.SuperTip = superToolTip12;
            this.barBtnMoreInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnMoreInfo_ItemClick);
            // 
            // barBtnPasteScript
            // 
            this.barBtnPasteScript.Caption = "Paste AI Script";
            this.barBtnPasteScript.Id = 82;
            this.barBtnPasteScript.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtnPasteScript.ImageOptions.SvgImage")));
            this.barBtnPasteScript.Name = "barBtnPasteScript";
            this.barBtnPasteScript.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText));
            toolTipTitleItem16.Text = "Paste Script";
            toolTipItem13.LeftIndent = 6;
            toolTipItem13.Text = "Imports a chart script from the clipboard to use as the scan entry/exit criteria." +
    "";
            toolTipTitleItem17.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem17.Text = "<i>Copy a script from the AI Trading Script Generator web page, then click this b" +
    "utton to import it.</i>";
            superToolTip13.Items.Add(toolTipTitleItem16);
            superToolTip13.Items.Add(toolTipItem13);
            superToolTip13.Items.Add(toolTipSeparatorItem4);
            superToolTip13.Items.Add(toolTipTitleItem17);
            this.barBtnPasteScript.SuperTip = superToolTip13;
            // 
            // btnAIScriptBuilder
            // 
            this.btnAIScriptBuilder.Caption = "Generate AI Script";
            this.btnAIScriptBuilder.Id = 83;
            this.btnAIScriptBuilder.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnAIScriptBuilder.ImageOptions.SvgImage")));
            this.btnAIScriptBuilder.Name = "btnAIScriptBuilder";
            this.btnAIScriptBuilder.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText));
            toolTipTitleItem18.Text = "AI Trading Script Generator";
            toolTipItem14.LeftIndent = 6;
            toolTipItem14.Text = "Opens the AI Trading Script Generator web page where you can describe what you wa" +
    "nt in plain English and get a trading script generated for you.";
            toolTipTitleItem19.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem19.Text = "<i>Copy the result and use Paste Script to import it.</i>";
            superToolTip14.Items.Add(toolTipTitleItem18);
            superToolTip14.Items.Add(toolTipItem14);
            superToolTip14.Items.Add(toolTipSeparatorItem5);
            superToolTip14.Items.Add(toolTipTitleItem19);
            this.btnAIScriptBuilder.SuperTip = superToolTip14;
            this.btnAIScriptBuilder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAIScriptBuilder_ItemClick);
            // 
            // dpiAwareImageCollection32x32
            // 
            this.dpiAwareImageCollection32x32.Images.AddRange(new DevExpress.Utils.DefaultImage[] {
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("DataProviders32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("CustomDateRange32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("ConfigureSnapshot32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("SetGlobalFilter32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("SetVolumeFilter32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("SetPriceFilter32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("RestoreDefaultChart32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("RestoreTimeFram32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("SquareCancel32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("SquareCancel32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("Go_32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("Windows Cascade32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("ShieldYellow32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("ShieldBlue32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("ShieldGreen32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("symbollistsave32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("DocumentPieChart_32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("exitsignals2_32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("entrysignals2_32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("cells_column-table.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("import_from_excel.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("export_to_excel.png"))});
            this.dpiAwareImageCollection32x32.ImageSize = new System.Drawing.Size(32, 32);
            this.dpiAwareImageCollection32x32.Owner = this;
            this.dpiAwareImageCollection32x32.Stream = ((DevExpress.Utils.DPIAwareImageCollectionStreamer)(resources.GetObject("dpiAwareImageCollection32x32.Stream")));
            // 
            // pageEdgeDesign
            // 
            this.pageEdgeDesign.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.groupTasks,
            this.groupView,
            this.ribbonPageGroup2,
            this.groupGlobalSeriesFilters,
            this.ribbonPageGroup3,
            this.groupNorgateDataFilters,
            this.ribbonPageGroup4,
            this.ribbonPageGroupAIScriptGen,
            this.ribbonPageGroupBetaTest,
            this.ribbonPageGroupMoreInfo});
            this.pageEdgeDesign.Name = "pageEdgeDesign";
            this.pageEdgeDesign.Text = "Entries and Exits";
            // 
            // groupTasks
            // 
            this.groupTasks.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupTasks.ItemLinks.Add(this.barBtnVersion);
            this.groupTasks.Name = "groupTasks";
            this.groupTasks.Text = "Version";
            // 
            // groupView
            // 
            this.groupView.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupView.ItemLinks.Add(this.btnViewInReportsViewer);
            this.groupView.ItemLinks.Add(this.barBtnViewGridList);
            this.groupView.Name = "groupView";
            this.groupView.Text = "View";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.barEditItemDateFrom);
            this.ribbonPageGroup2.ItemLinks.Add(this.barEditItemDateTo);
            this.ribbonPageGroup2.ItemLinks.Add(this.barEditItemGridLookupCustomDate);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "Date Range";
            // 
            // groupGlobalSeriesFilters
            // 
            this.groupGlobalSeriesFilters.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupGlobalSeriesFilters.ItemLinks.Add(this.barCheckUsePriceFilter);
            this.groupGlobalSeriesFilters.ItemLinks.Add(this.barBtnSetPriceFilter);
            this.groupGlobalSeriesFilters.Name = "groupGlobalSeriesFilters";
            this.groupGlobalSeriesFilters.Text = "Price Filter";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup3.ItemLinks.Add(this.barCheckUseVolumeFilter);
            this.ribbonPageGroup3.ItemLinks.Add(this.barBtnSetVolumeFilter);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "Volume Filter";
            // 
            // groupNorgateDataFilters
            // 
            this.groupNorgateDataFilters.ItemLinks.Add(this.checkItemIsMajorExchangeListed);
            this.groupNorgateDataFilters.ItemLinks.Add(this.checkItemIsIndexConstituent);
            this.groupNorgateDataFilters.ItemLinks.Add(this.barEditItemGridLookupIndexConstituentIndexName);
            this.groupNorgateDataFilters.Name = "groupNorgateDataFilters";
            this.groupNorgateDataFilters.Text = "Norgate Data Filters";
            // 
            // ribbonPageGroupAIScriptGen
            // 
            this.ribbonPageGroupAIScriptGen.ItemLinks.Add(this.btnAIScriptBuilder);
            this.ribbonPageGroupAIScriptGen.ItemLinks.Add(this.barBtnPasteScript);
            this.ribbonPageGroupAIScriptGen.Name = "ribbonPageGroupAIScriptGen";
            this.ribbonPageGroupAIScriptGen.Text = "AI Scripts";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup4.ItemLinks.Add(this.barBtnRun);
            this.ribbonPageGroup4.ItemLinks.Add(this.btnClearSignals);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.Text = "Scan";
            // 
            // ribbonPageGroupBetaTest
            // 
            this.ribbonPageGroupBetaTest.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroupBetaTest.Name = "ribbonPageGroupBetaTest";
            this.ribbonPageGroupBetaTest.Text = "Beta Test";
            this.ribbonPageGroupBetaTest.Visible = false;
            // 
            // ribbonPageGroupMoreInfo
            // 
            this.ribbonPageGroupMoreInfo.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroupMoreInfo.ItemLinks.Add(this.barBtnMoreInfo);
            this.ribbonPageGroupMoreInfo.Name = "ribbonPageGroupMoreInfo";
            this.ribbonPageGroupMoreInfo.Text = "Help";
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "Progress";
            this.barEditItem1.Edit = null;
            this.barEditItem1.EditWidth = 900;
            this.barEditItem1.Id = 18;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barStaticItem1.Caption = "CurrentText";
            this.barStaticItem1.Id = 10;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.Size = new System.Drawing.Size(100, 0);
            this.barStaticItem1.Width = 100;
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barStaticItem2.Caption = "TimeComplete";
            this.barStaticItem2.Id = 11;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.Size = new System.Drawing.Size(100, 0);
            this.barStaticItem2.Width = 100;
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.groupDataProviders,
            this.ribbonPageGroup6,
            this.ribbonPageGroup7,
            this.ribbonPageGroup8,
            this.ribbonPageGroup9});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Home";
            // 
            // groupDataProviders
            // 
            this.groupDataProviders.ItemLinks.Add(this.barBtnNewSnapshot);
            this.groupDataProviders.ItemLinks.Add(this.barBtnConfigureProviders);
            this.groupDataProviders.ItemLinks.Add(this.barBtnPredefinedDatesConfig);
            this.groupDataProviders.Name = "groupDataProviders";
            this.groupDataProviders.Text = "Configuration";
            // 
            // barBtnNewSnapshot
            // 
            this.barBtnNewSnapshot.Caption = "Snapshots";
            this.barBtnNewSnapshot.Id = 28;
            this.barBtnNewSnapshot.ImageOptions.ImageIndex = 4;
            this.barBtnNewSnapshot.ImageOptions.LargeImageIndex = 20;
            this.barBtnNewSnapshot.Name = "barBtnNewSnapshot";
            toolTipTitleItem20.Text = "Configure snapshots";
            toolTipItem15.LeftIndent = 6;
            toolTipItem15.Text = "Use this button to configure and create new snapshots";
            superToolTip15.Items.Add(toolTipTitleItem20);
            superToolTip15.Items.Add(toolTipItem15);
            this.barBtnNewSnapshot.SuperTip = superToolTip15;
            // 
            // barBtnConfigureProviders
            // 
            this.barBtnConfigureProviders.Caption = "Data Providers";
            this.barBtnConfigureProviders.Id = 38;
            this.barBtnConfigureProviders.ImageOptions.ImageIndex = 1;
            this.barBtnConfigureProviders.ImageOptions.LargeImageIndex = 18;
            this.barBtnConfigureProviders.Name = "barBtnConfigureProviders";
            // 
            // barBtnPredefinedDatesConfig
            // 
            this.barBtnPredefinedDatesConfig.Caption = "Custom Date Ranges";
            this.barBtnPredefinedDatesConfig.Id = 39;
            this.barBtnPredefinedDatesConfig.ImageOptions.ImageIndex = 2;
            this.barBtnPredefinedDatesConfig.ImageOptions.LargeImageIndex = 19;
            this.barBtnPredefinedDatesConfig.Name = "barBtnPredefinedDatesConfig";
            // 
            // ribbonPageGroup6
            // 
            this.ribbonPageGroup6.ItemLinks.Add(this.barButtonItem2);
            this.ribbonPageGroup6.ItemLinks.Add(this.barButtonItem3);
            this.ribbonPageGroup6.ItemLinks.Add(this.barButtonItem4);
            this.ribbonPageGroup6.ItemLinks.Add(this.barButtonItem5);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            this.ribbonPageGroup6.Text = "Open Folder";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Symbol Lists";
            this.barButtonItem2.Id = 29;
            this.barButtonItem2.ImageOptions.ImageIndex = 12;
            this.barButtonItem2.ImageOptions.LargeImageIndex = 4;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Logs";
            this.barButtonItem3.Id = 30;
            this.barButtonItem3.ImageOptions.ImageIndex = 12;
            this.barButtonItem3.ImageOptions.LargeImageIndex = 4;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Security Selectors";
            this.barButtonItem4.Id = 31;
            this.barButtonItem4.ImageOptions.ImageIndex = 12;
            this.barButtonItem4.ImageOptions.LargeImageIndex = 4;
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "Rank Selectors";
            this.barButtonItem5.Id = 32;
            this.barButtonItem5.ImageOptions.ImageIndex = 12;
            this.barButtonItem5.ImageOptions.LargeImageIndex = 4;
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // ribbonPageGroup7
            // 
            this.ribbonPageGroup7.ItemLinks.Add(this.barCheckItem1);
            this.ribbonPageGroup7.ItemLinks.Add(this.barButtonItem6);
            this.ribbonPageGroup7.Name = "ribbonPageGroup7";
            this.ribbonPageGroup7.Text = "Price Filter";
            // 
            // barCheckItem1
            // 
            this.barCheckItem1.Caption = "Use";
            this.barCheckItem1.Id = 43;
            this.barCheckItem1.ImageOptions.ImageIndex = 10;
            this.barCheckItem1.ImageOptions.LargeImageIndex = 23;
            this.barCheckItem1.Name = "barCheckItem1";
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.barButtonItem6.Caption = "Set";
            this.barButtonItem6.DropDownControl = this.popupControlContainer1;
            toolTipTitleItem21.Text = "Filter on price";
            toolTipItem16.LeftIndent = 6;
            toolTipItem16.Text = "Click here to set the price filter parameters";
            superToolTip16.Items.Add(toolTipTitleItem21);
            superToolTip16.Items.Add(toolTipItem16);
            this.barButtonItem6.DropDownSuperTip = superToolTip16;
            this.barButtonItem6.Hint = "Click on dropdown to set the price filter";
            this.barButtonItem6.Id = 45;
            this.barButtonItem6.ImageOptions.LargeImageIndex = 21;
            this.barButtonItem6.Name = "barButtonItem6";
            // 
            // ribbonPageGroup8
            // 
            this.ribbonPageGroup8.ItemLinks.Add(this.barCheckItem2);
            this.ribbonPageGroup8.ItemLinks.Add(this.barButtonItem7);
            this.ribbonPageGroup8.Name = "ribbonPageGroup8";
            this.ribbonPageGroup8.Text = "Volume Filter";
            // 
            // barCheckItem2
            // 
            this.barCheckItem2.Caption = "Use";
            this.barCheckItem2.Id = 44;
            this.barCheckItem2.ImageOptions.ImageIndex = 11;
            this.barCheckItem2.ImageOptions.LargeImageIndex = 22;
            this.barCheckItem2.Name = "barCheckItem2";
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.barButtonItem7.Caption = "Set";
            this.barButtonItem7.DropDownControl = this.popupControlContainer2;
            toolTipTitleItem22.Text = "Filter on volume";
            toolTipItem17.LeftIndent = 6;
            toolTipItem17.Text = "Click here to set the volume filter parameters";
            superToolTip17.Items.Add(toolTipTitleItem22);
            superToolTip17.Items.Add(toolTipItem17);
            this.barButtonItem7.DropDownSuperTip = superToolTip17;
            this.barButtonItem7.Hint = "Click on dropdown to set the volume filter";
            this.barButtonItem7.Id = 47;
            this.barButtonItem7.ImageOptions.LargeImageIndex = 21;
            this.barButtonItem7.Name = "barButtonItem7";
            // 
            // ribbonPageGroup9
            // 
            this.ribbonPageGroup9.ItemLinks.Add(this.barButtonItem9);
            this.ribbonPageGroup9.ItemLinks.Add(this.barButtonItem10);
            this.ribbonPageGroup9.Name = "ribbonPageGroup9";
            this.ribbonPageGroup9.Text = "Edge Designer";
            // 
            // barButtonItem9
            // 
            this.barButtonItem9.Caption = "Run";
            this.barButtonItem9.Enabled = false;
            this.barButtonItem9.Id = 21;
            this.barButtonItem9.ImageOptions.ImageIndex = 9;
            this.barButtonItem9.ImageOptions.LargeImageIndex = 28;
            this.barButtonItem9.Name = "barButtonItem9";
            toolTipTitleItem23.Text = "Run";
            toolTipItem18.LeftIndent = 6;
            toolTipItem18.Text = "Runs the selectors on the snapshot data.";
            superToolTip18.Items.Add(toolTipTitleItem23);
            superToolTip18.Items.Add(toolTipItem18);
            this.barButtonItem9.SuperTip = superToolTip18;
            // 
            // barButtonItem10
            // 
            this.barButtonItem10.Caption = "Cancel";
            this.barButtonItem10.Enabled = false;
            this.barButtonItem10.Id = 22;
            this.barButtonItem10.ImageOptions.ImageIndex = 8;
            this.barButtonItem10.ImageOptions.LargeImageIndex = 27;
            this.barButtonItem10.Name = "barButtonItem10";
            toolTipTitleItem24.Text = "Cancel";
            toolTipItem19.LeftIndent = 6;
            toolTipItem19.Text = "Cancels a run in progress.";
            superToolTip19.Items.Add(toolTipTitleItem24);
            superToolTip19.Items.Add(toolTipItem19);
            this.barButtonItem10.SuperTip = superToolTip19;
            // 
            // barBtnDownloadSnapshot
            // 
            this.barBtnDownloadSnapshot.Caption = "Snapshot";
            this.barBtnDownloadSnapshot.Id = 25;
            this.barBtnDownloadSnapshot.ImageOptions.LargeImageIndex = 0;
            this.barBtnDownloadSnapshot.Name = "barBtnDownloadSnapshot";
            // 
            // barBtnDownloadSelector
            // 
            this.barBtnDownloadSelector.Caption = "Selector";
            this.barBtnDownloadSelector.Enabled = false;
            this.barBtnDownloadSelector.Id = 27;
            this.barBtnDownloadSelector.ImageOptions.LargeImageIndex = 13;
            this.barBtnDownloadSelector.Name = "barBtnDownloadSelector";
            toolTipTitleItem25.Text = "Not Available in Beta";
            toolTipItem20.LeftIndent = 6;
            toolTipItem20.Text = " When available, you will be able to download selectors into your selector library" +
    " that have been published by other users.";
            superToolTip20.Items.Add(toolTipTitleItem25);
            superToolTip20.Items.Add(toolTipItem20);
            this.barBtnDownloadSelector.SuperTip = superToolTip20;
            // 
            // barButtonItem11
            // 
            this.barButtonItem11.Caption = "Help";
            this.barButtonItem11.Id = 33;
            this.barButtonItem11.ImageOptions.ImageIndex = 0;
            this.barButtonItem11.Name = "barButtonItem11";
            toolTipTitleItem26.Text = "JalveVel Help (F1)";
            toolTipItem21.LeftIndent = 6;
            toolTipItem21.Text = "Get help using JalveVel";
            superToolTip21.Items.Add(toolTipTitleItem26);
            superToolTip21.Items.Add(toolTipItem21);
            this.barButtonItem11.SuperTip = superToolTip21;
            // 
            // ribbonPageGroup10
            // 
            this.ribbonPageGroup10.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup10.Name = "ribbonPageGroup10";
            this.ribbonPageGroup10.Text = "Save";
            // 
            // tabControlDesigner
            // 
            this.tabControlDesigner.AppearancePage.Header.Font = new System.Drawing.Font("Tahoma", 12F);
            this.tabControlDesigner.AppearancePage.Header.Options.UseFont = true;
            this.tabControlDesigner.AppearancePage.PageClient.BackColor = System.Drawing.Color.Transparent;
            this.tabControlDesigner.AppearancePage.PageClient.Options.UseBackColor = true;
            this.tabControlDesigner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlDesigner.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.False;
            this.tabControlDesigner.Images = this.imageCollection16x16;
            this.tabControlDesigner.Location = new System.Drawing.Point(300, 124);
            this.tabControlDesigner.Name = "tabControlDesigner";
            this.tabControlDesigner.SelectedTabPage = this.tabPageEntries;
            this.tabControlDesigner.Size = new System.Drawing.Size(1043, 668);
            this.tabControlDesigner.TabIndex = 5;
            this.tabControlDesigner.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageEntries,
            this.tabPageExits});
            // 
            // tabPageEntries
            // 
            this.tabPageEntries.Controls.Add(this.eventDesignerEntry);
            this.tabPageEntries.ImageOptions.ImageIndex = 19;
            this.tabPageEntries.Name = "tabPageEntries";
            this.tabPageEntries.Size = new System.Drawing.Size(1041, 639);
            this.tabPageEntries.Text = "Entries";
            // 
            // eventDesignerEntry
            // 
            this.eventDesignerEntry.DisplayAsList = false;
            this.eventDesignerEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eventDesignerEntry.EventRole = JalveVel.Business.EventPurpose.Entry;
            this.eventDesignerEntry.Location = new System.Drawing.Point(0, 0);
            this.eventDesignerEntry.Name = "eventDesignerEntry";
            this.eventDesignerEntry.ScanResultContext = JalveVel.Business.ScanResultContext.Run;
            this.eventDesignerEntry.Size = new System.Drawing.Size(1041, 639);
            this.eventDesignerEntry.TabIndex = 0;
            // 
            // tabPageExits
            // 
            this.tabPageExits.Controls.Add(this.eventDesignerExit);
            this.tabPageExits.ImageOptions.ImageIndex = 20;
            this.tabPageExits.Name = "tabPageExits";
            this.tabPageExits.Size = new System.Drawing.Size(1041, 639);
            this.tabPageExits.Text = "Exits";
            // 
            // eventDesignerExit
            // 
            this.eventDesignerExit.DisplayAsList = false;
            this.eventDesignerExit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eventDesignerExit.EventRole = JalveVel.Business.EventPurpose.Exit;
            this.eventDesignerExit.Location = new System.Drawing.Point(0, 0);
            this.eventDesignerExit.Name = "eventDesignerExit";
            this.eventDesignerExit.ScanResultContext = JalveVel.Business.ScanResultContext.Run;
            this.eventDesignerExit.Size = new System.Drawing.Size(1041, 639);
            this.eventDesignerExit.TabIndex = 0;
            // 
            // documentManager1
            // 
            this.documentManager1.BarAndDockingController = this.barAndDockingController1;
            this.documentManager1.ClientControl = this.tabControlDesigner;
            this.documentManager1.MenuManager = this.ribbonControl1;
            this.documentManager1.View = this.noDocumentsView1;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.noDocumentsView1,
            this.tabbedView1});
            // 
            // xtraOpenFileDialog1
            // 
            this.xtraOpenFileDialog1.FileName = "xtraOpenFileDialog1";
            // 
            // EntriesAndExitsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.popupControlContainer1);
            this.Controls.Add(this.popupControlContainer2);
            this.Controls.Add(this.tabControlDesigner);
            this.Controls.Add(this.panelContainer1);
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "EntriesAndExitsUserControl";
            this.Size = new System.Drawing.Size(1621, 792);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.EdgeDesignForm_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.panelContainer1.ResumeLayout(false);
            this.dockPanelChartScripts.ResumeLayout(false);
            this.controlContainer1.ResumeLayout(false);
            this.dockPanel2.ResumeLayout(false);
            this.controlContainer2.ResumeLayout(false);
            this.dockPanel1.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection16x16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).EndInit();
            this.popupControlContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer2)).EndInit();
            this.popupControlContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookupEditCustomDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookupEditIndexConstituentIndexName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit2View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection32x32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlDesigner)).EndInit();
            this.tabControlDesigner.ResumeLayout(false);
            this.tabPageEntries.ResumeLayout(false);
            this.tabPageExits.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noDocumentsView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupActions;
        private DevExpress.Utils.ImageCollection imageCollection16x16;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem barBtnRun;
        private DevExpress.XtraBars.BarButtonItem barBtnOpenFolderSymbolLists;
        private DevExpress.XtraBars.BarButtonItem barBtnOpenFolderLogs;
        private DevExpress.XtraBars.BarButtonItem barBtnOpenFolderSnapshots;
        private DevExpress.XtraBars.BarButtonItem barBtnHelp;
        private DevExpress.XtraBars.BarCheckItem barCheckUsePriceFilter;
        private DevExpress.XtraBars.BarCheckItem barCheckUseVolumeFilter;
        private DevExpress.XtraBars.BarButtonItem barBtnSetPriceFilter;
        private DevExpress.XtraBars.BarButtonItem barBtnSetVolumeFilter;
        private DevExpress.XtraBars.Ribbon.RibbonPage pageEdgeDesign;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupGlobalSeriesFilters;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.BarButtonItem barBtnAttachDetach;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
        private JalveVel.Controls.BarComponentRangePicker priceRangePicker;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer2;
        private JalveVel.Controls.BarComponentRangePicker volumeRangePicker;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupDataProviders;
        private DevExpress.XtraBars.BarButtonItem barBtnNewSnapshot;
        private DevExpress.XtraBars.BarButtonItem barBtnConfigureProviders;
        private DevExpress.XtraBars.BarButtonItem barBtnPredefinedDatesConfig;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup7;
        private DevExpress.XtraBars.BarCheckItem barCheckItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup8;
        private DevExpress.XtraBars.BarCheckItem barCheckItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.XtraBars.BarButtonItem barBtnDownloadSnapshot;
        private DevExpress.XtraBars.BarButtonItem barBtnDownloadSelector;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupTasks;
        private DevExpress.XtraBars.BarButtonItem barBtnVersion;
        private DevExpress.XtraBars.BarButtonItem barButtonSaveCurrentSymbolList;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup10;
        private DevExpress.XtraBars.Docking.DockPanel dockPanelChartScripts;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer1;
        private DevExpress.XtraBars.Docking.DockPanel panelContainer1;
        private JalveVel.Controls.ChartScriptPicker chartScriptPicker1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel2;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer2;
        private JalveVel.Controls.CodeSelectorPicker codeSelectorPicker1;
        private DevExpress.XtraTab.XtraTabControl tabControlDesigner;
        private DevExpress.XtraTab.XtraTabPage tabPageEntries;
        private DevExpress.XtraTab.XtraTabPage tabPageExits;
        private JalveVel.Controls.EventDesigner eventDesignerEntry;
        private JalveVel.Controls.EventDesigner eventDesignerExit;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private JalveVel.Controls.ActiveSymbols activeSymbols1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraBars.BarCheckItem barCheckItem3;
        private DevExpress.XtraBars.BarEditItem barEditItemIncludeIndex;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraBars.BarButtonItem btnViewInReportsViewer;
        private DevExpress.XtraBars.BarButtonItem btnImportSignals;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupBetaTest;
        private DevExpress.XtraBars.BarButtonItem btnClearSignals;
        private DevExpress.XtraBars.BarButtonItem barBtnViewGridList;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupView;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
        private DevExpress.XtraBars.Docking2010.Views.NoDocuments.NoDocumentsView noDocumentsView1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView1;
        private DevExpress.XtraEditors.XtraOpenFileDialog xtraOpenFileDialog1;
        private DevExpress.Utils.DPIAwareImageCollection dpiAwareImageCollection32x32;
        private DevExpress.XtraBars.BarEditItem barEditItemDateFrom;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraBars.BarEditItem barEditItemDateTo;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarEditItem barEditItemGridLookupCustomDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookupEditCustomDate;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;
        private DevExpress.XtraBars.BarEditItem barEditItemCheckEditSpecificDateRange;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupNorgateDataFilters;
        private DevExpress.XtraBars.BarCheckItem checkItemIsMajorExchangeListed;
        private DevExpress.XtraBars.BarCheckItem checkItemIsIndexConstituent;
        private DevExpress.XtraBars.BarEditItem barEditItemGridLookupIndexConstituentIndexName;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookupEditIndexConstituentIndexName;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit2View;
        private DevExpress.XtraBars.BarButtonItem barBtnMoreInfo;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupMoreInfo;
        private DevExpress.XtraBars.BarButtonItem barBtnPasteScript;
        private DevExpress.XtraBars.BarButtonItem btnAIScriptBuilder;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupAIScriptGen;
    }
}
