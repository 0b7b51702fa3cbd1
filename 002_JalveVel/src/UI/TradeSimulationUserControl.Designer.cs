namespace JalveVel.UI
{
    partial class TradeSimulationUserControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TradeSimulationUserControl));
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
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem2 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroupTradeSimulation = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemTradeList = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemPLDistribution = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemDailyEquity = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemTradeSummary = new DevExpress.XtraNavBar.NavBarItem();
            this.dpiAwareImageCollection_Navbar64x64 = new DevExpress.Utils.DPIAwareImageCollection(this.components);
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.panelNotes = new JalveVel.Controls.CustomNotePanel();
            this.groupControlDescription = new DevExpress.XtraEditors.GroupControl();
            this.labelTitle = new DevExpress.XtraEditors.LabelControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.lblPL = new DevExpress.XtraEditors.LabelControl();
            this.lblAvgHold = new DevExpress.XtraEditors.LabelControl();
            this.lblNumTrades = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.dpiAwareImageCollection16x16 = new DevExpress.Utils.DPIAwareImageCollection(this.components);
            this.barBtnAttachDetach = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnVersion = new DevExpress.XtraBars.BarButtonItem();
            this.btnRunSimulation = new DevExpress.XtraBars.BarButtonItem();
            this.checkShowValues = new DevExpress.XtraBars.BarCheckItem();
            this.btnViewReport = new DevExpress.XtraBars.BarButtonItem();
            this.btnShowAfterRun = new DevExpress.XtraBars.BarCheckItem();
            this.btnExportConfiguration = new DevExpress.XtraBars.BarButtonItem();
            this.barEditEquityMode = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemRadioGroupEquityMode = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.barCheckShowCompSymbol = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.btnOpenSimulation = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenReportsFolder = new DevExpress.XtraBars.BarButtonItem();
            this.btnAISimulationBuilder = new DevExpress.XtraBars.BarButtonItem();
            this.btnPasteAISimulation = new DevExpress.XtraBars.BarButtonItem();
            this.btnPostSimulationActions = new DevExpress.XtraBars.BarButtonItem();
            this.dpiAwareImageCollection32x32 = new DevExpress.Utils.DPIAwareImageCollection(this.components);
            this.pageReportSettings = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.groupTasks = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupConfiguration = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupPlots = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupAISimulation = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemColorEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.repositoryItemColorEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.repositoryItemColorEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.panelContainer = new DevExpress.XtraEditors.PanelControl();
            this.groupControlView = new DevExpress.XtraEditors.GroupControl();
            this.panelControlHorizSpacer = new DevExpress.XtraEditors.PanelControl();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.tradeSimulationSettingsControl1 = new JalveVel.Reports.TradeSimulationSettingsControl();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.dpiAwareImageCollectionNavbar128x128 = new DevExpress.Utils.DPIAwareImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection_Navbar64x64)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDescription)).BeginInit();
            this.groupControlDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection16x16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroupEquityMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection32x32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelContainer)).BeginInit();
            this.panelContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlHorizSpacer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.dockPanel1.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollectionNavbar128x128)).BeginInit();
            this.SuspendLayout();
            // 
            // navBarControl1
            // 
            this.navBarControl1.ActiveGroup = this.navBarGroupTradeSimulation;
            this.navBarControl1.Appearance.GroupHeader.Options.UseTextOptions = true;
            this.navBarControl1.Appearance.GroupHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.navBarControl1.Appearance.GroupHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.navBarControl1.ContentButtonHint = null;
            this.navBarControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControl1.ExplorerBarShowGroupButtons = false;
            this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroupTradeSimulation});
            this.navBarControl1.HideGroupCaptions = true;
            this.navBarControl1.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItemTradeList,
            this.navBarItemDailyEquity,
            this.navBarItemTradeSummary,
            this.navBarItemPLDistribution});
            this.navBarControl1.LargeImages = this.dpiAwareImageCollection_Navbar64x64;
            this.navBarControl1.LinkInterval = 20;
            this.navBarControl1.LinkSelectionMode = DevExpress.XtraNavBar.LinkSelectionModeType.OneInGroup;
            this.navBarControl1.Location = new System.Drawing.Point(2, 2);
            this.navBarControl1.Margin = new System.Windows.Forms.Padding(2);
            this.navBarControl1.Name = "navBarControl1";
            this.navBarControl1.OptionsNavPane.ExpandedWidth = 122;
            this.navBarControl1.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.ExplorerBar;
            this.navBarControl1.Size = new System.Drawing.Size(122, 481);
            this.navBarControl1.TabIndex = 0;
            this.navBarControl1.Text = "View a report";
            // 
            // navBarGroupTradeSimulation
            // 
            this.navBarGroupTradeSimulation.Caption = "Reports";
            this.navBarGroupTradeSimulation.Expanded = true;
            this.navBarGroupTradeSimulation.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Large;
            this.navBarGroupTradeSimulation.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsList;
            this.navBarGroupTradeSimulation.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemTradeList),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemPLDistribution),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDailyEquity),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemTradeSummary)});
            this.navBarGroupTradeSimulation.Name = "navBarGroupTradeSimulation";
            // 
            // navBarItemTradeList
            // 
            this.navBarItemTradeList.Caption = "Trade List";
            this.navBarItemTradeList.ImageOptions.LargeImageIndex = 0;
            this.navBarItemTradeList.Name = "navBarItemTradeList";
            this.navBarItemTradeList.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemTradeList_LinkClicked);
            // 
            // navBarItemPLDistribution
            // 
            this.navBarItemPLDistribution.Caption = "P&L Distribution";
            this.navBarItemPLDistribution.ImageOptions.LargeImageIndex = 1;
            this.navBarItemPLDistribution.Name = "navBarItemPLDistribution";
            this.navBarItemPLDistribution.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemNextNBars_LinkClicked);
            // 
            // navBarItemDailyEquity
            // 
            this.navBarItemDailyEquity.Caption = "Daily Equity";
            this.navBarItemDailyEquity.ImageOptions.LargeImageIndex = 2;
            this.navBarItemDailyEquity.Name = "navBarItemDailyEquity";
            this.navBarItemDailyEquity.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemDailyEquity_LinkClicked);
            // 
            // navBarItemTradeSummary
            // 
            this.navBarItemTradeSummary.Caption = "Trade Summary";
            this.navBarItemTradeSummary.ImageOptions.LargeImageIndex = 3;
            this.navBarItemTradeSummary.Name = "navBarItemTradeSummary";
            this.navBarItemTradeSummary.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemTradeSummary_LinkClicked);
            // 
            // dpiAwareImageCollection_Navbar64x64
            // 
            this.dpiAwareImageCollection_Navbar64x64.Images.AddRange(new DevExpress.Utils.DefaultImage[] {
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("list.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("charts-list.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("calendar2.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("auto_sum-new.png"))});
            this.dpiAwareImageCollection_Navbar64x64.ImageSize = new System.Drawing.Size(64, 64);
            this.dpiAwareImageCollection_Navbar64x64.Owner = this;
            this.dpiAwareImageCollection_Navbar64x64.Stream = ((DevExpress.Utils.DPIAwareImageCollectionStreamer)(resources.GetObject("dpiAwareImageCollection_Navbar64x64.Stream")));
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.navBarControl1);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupControl1.Location = new System.Drawing.Point(0, 124);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(126, 485);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "groupControl1";
            // 
            // panelNotes
            // 
            this.panelNotes.BackColor = System.Drawing.SystemColors.Info;
            this.panelNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNotes.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.panelNotes.ForeColor = System.Drawing.SystemColors.InfoText;
            this.panelNotes.Location = new System.Drawing.Point(2, 2);
            this.panelNotes.Name = "panelNotes";
            this.panelNotes.Size = new System.Drawing.Size(599, 40);
            this.panelNotes.TabIndex = 0;
            this.panelNotes.TabStop = false;
            // 
            // groupControlDescription
            // 
            this.groupControlDescription.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.groupControlDescription.Appearance.Options.UseBackColor = true;
            this.groupControlDescription.Controls.Add(this.panelNotes);
            this.groupControlDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupControlDescription.Location = new System.Drawing.Point(3, 403);
            this.groupControlDescription.Name = "groupControlDescription";
            this.groupControlDescription.ShowCaption = false;
            this.groupControlDescription.Size = new System.Drawing.Size(603, 45);
            this.groupControlDescription.TabIndex = 2;
            this.groupControlDescription.Text = "Description";
            // 
            // labelTitle
            // 
            this.labelTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
            this.labelTitle.Appearance.Options.UseFont = true;
            this.labelTitle.Location = new System.Drawing.Point(5, 5);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(109, 25);
            this.labelTitle.StyleController = this.layoutControl1;
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Report Title";
            // 
            // layoutControl1
            // 
            this.layoutControl1.AutoSize = true;
            this.layoutControl1.Controls.Add(this.labelTitle);
            this.layoutControl1.Controls.Add(this.lblPL);
            this.layoutControl1.Controls.Add(this.lblAvgHold);
            this.layoutControl1.Controls.Add(this.lblNumTrades);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutControl1.Location = new System.Drawing.Point(126, 124);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1314, 271, 614, 851);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(609, 35);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // lblPL
            // 
            this.lblPL.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.lblPL.Appearance.Options.UseFont = true;
            this.lblPL.Location = new System.Drawing.Point(494, 5);
            this.lblPL.Name = "lblPL";
            this.lblPL.Size = new System.Drawing.Size(16, 18);
            this.lblPL.StyleController = this.layoutControl1;
            this.lblPL.TabIndex = 6;
            this.lblPL.Text = "$0";
            // 
            // lblAvgHold
            // 
            this.lblAvgHold.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.lblAvgHold.Appearance.Options.UseFont = true;
            this.lblAvgHold.Location = new System.Drawing.Point(385, 5);
            this.lblAvgHold.Name = "lblAvgHold";
            this.lblAvgHold.Size = new System.Drawing.Size(46, 18);
            this.lblAvgHold.StyleController = this.layoutControl1;
            this.lblAvgHold.TabIndex = 5;
            this.lblAvgHold.Text = "0 Days";
            // 
            // lblNumTrades
            // 
            this.lblNumTrades.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.lblNumTrades.Appearance.Options.UseFont = true;
            this.lblNumTrades.Location = new System.Drawing.Point(244, 5);
            this.lblNumTrades.Name = "lblNumTrades";
            this.lblNumTrades.Size = new System.Drawing.Size(59, 18);
            this.lblNumTrades.StyleController = this.layoutControl1;
            this.lblNumTrades.TabIndex = 4;
            this.lblNumTrades.Text = "0 Trades";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(609, 35);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.DefaultLayoutType = DevExpress.XtraLayout.Utils.LayoutType.Horizontal;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem1,
            this.emptySpaceItem1});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.Size = new System.Drawing.Size(609, 35);
            this.layoutControlGroup2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 11F);
            this.layoutControlItem3.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem3.Control = this.lblNumTrades;
            this.layoutControlItem3.CustomizationFormText = "Trades:";
            this.layoutControlItem3.Location = new System.Drawing.Point(239, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(141, 29);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.SupportHorzAlignment;
            this.layoutControlItem3.Text = "Trades:";
            this.layoutControlItem3.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 11F);
            this.layoutControlItem4.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem4.Control = this.lblAvgHold;
            this.layoutControlItem4.CustomizationFormText = "Avg Hold:";
            this.layoutControlItem4.Location = new System.Drawing.Point(380, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(109, 29);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.SupportHorzAlignment;
            this.layoutControlItem4.Text = "Avg Hold:";
            this.layoutControlItem4.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 11F);
            this.layoutControlItem5.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem5.Control = this.lblPL;
            this.layoutControlItem5.CustomizationFormText = "P/L:";
            this.layoutControlItem5.Location = new System.Drawing.Point(489, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(114, 29);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.SupportHorzAlignment;
            this.layoutControlItem5.Text = "P/L:";
            this.layoutControlItem5.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.labelTitle;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(124, 29);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.SupportHorzAlignment;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(124, 0);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(115, 29);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ApplicationButtonImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ribbonControl1.ApplicationButtonImageOptions.Image")));
            this.ribbonControl1.ApplicationButtonText = null;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Images = this.dpiAwareImageCollection16x16;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.barBtnAttachDetach,
            this.barBtnVersion,
            this.btnRunSimulation,
            this.checkShowValues,
            this.btnViewReport,
            this.btnShowAfterRun,
            this.btnExportConfiguration,
            this.barEditEquityMode,
            this.barCheckShowCompSymbol,
            this.btnOpenSimulation,
            this.btnOpenReportsFolder,
            this.btnAISimulationBuilder,
            this.btnPasteAISimulation,
            this.btnPostSimulationActions});
            this.ribbonControl1.LargeImages = this.dpiAwareImageCollection32x32;
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 85;
            this.ribbonControl1.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Always;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.pageReportSettings});
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit2,
            this.repositoryItemTextEdit3,
            this.repositoryItemColorEdit1,
            this.repositoryItemColorEdit2,
            this.repositoryItemColorEdit3,
            this.repositoryItemRadioGroupEquityMode,
            this.repositoryItemCheckEdit5});
            this.ribbonControl1.Size = new System.Drawing.Size(972, 124);
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // dpiAwareImageCollection16x16
            // 
            this.dpiAwareImageCollection16x16.Images.AddRange(new DevExpress.Utils.DefaultImage[] {
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("Windows Cascade16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("ShieldBlue16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("ShieldGreen16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("ShieldYellow16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("ShieldGreen16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("Button Redo_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("go_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("save_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("open_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("DocumentPieChart_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("internet_download.png"))});
            this.dpiAwareImageCollection16x16.Owner = this;
            this.dpiAwareImageCollection16x16.Stream = ((DevExpress.Utils.DPIAwareImageCollectionStreamer)(resources.GetObject("dpiAwareImageCollection16x16.Stream")));
            // 
            // barBtnAttachDetach
            // 
            this.barBtnAttachDetach.Caption = "Attach / Detach";
            this.barBtnAttachDetach.Id = 54;
            this.barBtnAttachDetach.ImageOptions.ImageIndex = 5;
            this.barBtnAttachDetach.ImageOptions.LargeImageIndex = 5;
            this.barBtnAttachDetach.LargeWidth = 100;
            this.barBtnAttachDetach.Name = "barBtnAttachDetach";
            // 
            // barBtnVersion
            // 
            this.barBtnVersion.Caption = "Pro";
            this.barBtnVersion.Id = 57;
            this.barBtnVersion.ImageOptions.ImageIndex = 4;
            this.barBtnVersion.ImageOptions.LargeImageIndex = 8;
            this.barBtnVersion.Name = "barBtnVersion";
            toolTipTitleItem1.Text = "Congratulations!";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "You have the professional edition of JalveVel.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.barBtnVersion.SuperTip = superToolTip1;
            // 
            // btnRunSimulation
            // 
            this.btnRunSimulation.Caption = "Run";
            this.btnRunSimulation.Id = 66;
            this.btnRunSimulation.ImageOptions.ImageIndex = 6;
            this.btnRunSimulation.ImageOptions.LargeImageIndex = 13;
            this.btnRunSimulation.LargeWidth = 50;
            this.btnRunSimulation.Name = "btnRunSimulation";
            toolTipTitleItem2.Text = "Run Simulation";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Executes a trade simulation using the current settings. Automatically runs any missing entry/exit scans, then generates a comprehensive trade simulation report.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnRunSimulation.SuperTip = superToolTip2;
            // 
            // checkShowValues
            // 
            this.checkShowValues.Caption = "Values";
            this.checkShowValues.Id = 67;
            this.checkShowValues.Name = "checkShowValues";
            this.checkShowValues.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.checkShowValues_CheckedChanged);
            // 
            // btnViewReport
            // 
            this.btnViewReport.Caption = "View Report";
            this.btnViewReport.Id = 70;
            this.btnViewReport.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnViewReport.ImageOptions.SvgImage")));
            this.btnViewReport.LargeWidth = 50;
            this.btnViewReport.Name = "btnViewReport";
            toolTipTitleItem3.Text = "View Report";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Navigate to the Reports Viewer tab and display the most recent simulation report. Only enabled after running a simulation.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnViewReport.SuperTip = superToolTip3;
            // 
            // btnShowAfterRun
            // 
            this.btnShowAfterRun.BindableChecked = true;
            this.btnShowAfterRun.Caption = "Switch To Report";
            this.btnShowAfterRun.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.btnShowAfterRun.Checked = true;
            this.btnShowAfterRun.Id = 84;
            this.btnShowAfterRun.Name = "btnShowAfterRun";
            toolTipTitleItem4.Text = "Switch To Report";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Switch to the Reports Viewer tab immediately after the simulation completes.\r\n\r\nUncheck this option if you wish to run multiple simulations before viewing reports.";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnShowAfterRun.SuperTip = superToolTip4;
            this.btnShowAfterRun.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnShowAfterRun_CheckedChanged);
            // 
            // btnExportConfiguration
            // 
            this.btnExportConfiguration.Caption = "Export";
            this.btnExportConfiguration.Id = 71;
            this.btnExportConfiguration.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnExportConfiguration.ImageOptions.SvgImage")));
            this.btnExportConfiguration.LargeWidth = 50;
            this.btnExportConfiguration.Name = "btnExportConfiguration";
            toolTipTitleItem5.Text = "Export Configuration";
            toolTipItem5.Text = "Creates an Excel workbook containing your current trade simulation settings. Use this to save configurations for batch testing or documentation.";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.btnExportConfiguration.SuperTip = superToolTip5;
            // 
            // barEditEquityMode
            // 
            this.barEditEquityMode.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.barEditEquityMode.Edit = this.repositoryItemRadioGroupEquityMode;
            this.barEditEquityMode.EditHeight = 50;
            this.barEditEquityMode.EditValue = 1;
            this.barEditEquityMode.EditWidth = 130;
            this.barEditEquityMode.Id = 73;
            this.barEditEquityMode.Name = "barEditEquityMode";
            toolTipTitleItem6.Text = "Equity Display Mode";
            toolTipItem6.Text = resources.GetString("toolTipItem6.Text");
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.barEditEquityMode.SuperTip = superToolTip6;
            // 
            // repositoryItemRadioGroupEquityMode
            // 
            this.repositoryItemRadioGroupEquityMode.Columns = 1;
            this.repositoryItemRadioGroupEquityMode.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Show as Equity ($)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Show as Return %")});
            this.repositoryItemRadioGroupEquityMode.Name = "repositoryItemRadioGroupEquityMode";
            // 
            // barCheckShowCompSymbol
            // 
            this.barCheckShowCompSymbol.Caption = "Show Comp Returns";
            this.barCheckShowCompSymbol.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.barCheckShowCompSymbol.Edit = this.repositoryItemCheckEdit5;
            this.barCheckShowCompSymbol.EditValue = "true";
            this.barCheckShowCompSymbol.EditWidth = 20;
            this.barCheckShowCompSymbol.Id = 78;
            this.barCheckShowCompSymbol.Name = "barCheckShowCompSymbol";
            toolTipTitleItem7.Text = "Comparison Index";
            toolTipItem7.Text = "Shows the comparison symbol data returns. Choose a comparison symbol in the Portfolio Rules section";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.barCheckShowCompSymbol.SuperTip = superToolTip7;
            // 
            // repositoryItemCheckEdit5
            // 
            this.repositoryItemCheckEdit5.AutoHeight = false;
            this.repositoryItemCheckEdit5.Caption = "";
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            // 
            // btnOpenSimulation
            // 
            this.btnOpenSimulation.Caption = "Import";
            this.btnOpenSimulation.Id = 83;
            this.btnOpenSimulation.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnOpenSimulation.ImageOptions.SvgImage")));
            this.btnOpenSimulation.LargeWidth = 50;
            this.btnOpenSimulation.Name = "btnOpenSimulation";
            toolTipTitleItem8.Text = "Import Configuration";
            toolTipItem8.Text = "Allows you to open an Excel file containing a simulation settings worksheet. Loads the settings into the Trade Simulation designer without running scans.";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.btnOpenSimulation.SuperTip = superToolTip8;
            // 
            // btnOpenReportsFolder
            // 
            this.btnOpenReportsFolder.Caption = "Open Reports Folder";
            this.btnOpenReportsFolder.Id = 84;
            this.btnOpenReportsFolder.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnOpenReportsFolder.ImageOptions.SvgImage")));
            this.btnOpenReportsFolder.Name = "btnOpenReportsFolder";
            toolTipTitleItem9.Text = "Open Reports Folder";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Opens Windows Explorer to the folder where trade simulation reports are automatically saved.";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            this.btnOpenReportsFolder.SuperTip = superToolTip9;
            // 
            // btnAISimulationBuilder
            // 
            this.btnAISimulationBuilder.Caption = "AI Simulation\nBuilder";
            this.btnAISimulationBuilder.Id = 85;
            this.btnAISimulationBuilder.ImageOptions.ImageIndex = 16;
            this.btnAISimulationBuilder.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnAISimulationBuilder.ImageOptions.SvgImage")));
            this.btnAISimulationBuilder.Name = "btnAISimulationBuilder";
            this.btnAISimulationBuilder.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItem10.Text = "AI Simulation Builder";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Opens the AI Simulation Builder web page where you can describe a complete trading strategy in plain English and get a simulation configuration generated for you.";
            toolTipTitleItem11.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem11.Text = "<i>Copy the result and use Paste AI Simulation to import it.</i>";
            superToolTip10.Items.Add(toolTipTitleItem10);
            superToolTip10.Items.Add(toolTipItem10);
            superToolTip10.Items.Add(toolTipSeparatorItem1);
            superToolTip10.Items.Add(toolTipTitleItem11);
            this.btnAISimulationBuilder.SuperTip = superToolTip10;
            // 
            // btnPasteAISimulation
            // 
            this.btnPasteAISimulation.Caption = "Paste AI\nSimulation";
            this.btnPasteAISimulation.Id = 86;
            this.btnPasteAISimulation.ImageOptions.ImageIndex = 16;
            this.btnPasteAISimulation.ImageOptions.LargeImageIndex = 16;
            this.btnPasteAISimulation.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnPasteAISimulation.ImageOptions.SvgImage")));
            this.btnPasteAISimulation.Name = "btnPasteAISimulation";
            this.btnPasteAISimulation.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItem12.Text = "Paste AI Simulation";
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = "Imports a complete simulation configuration from the clipboard, including the trading script, simulation settings, ranking, and date range.";
            toolTipTitleItem13.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem13.Text = "<i>Copy a simulation from the AI Simulation Builder web page, then click this button to import it.</i>";
            superToolTip11.Items.Add(toolTipTitleItem12);
            superToolTip11.Items.Add(toolTipItem11);
            superToolTip11.Items.Add(toolTipSeparatorItem2);
            superToolTip11.Items.Add(toolTipTitleItem13);
            this.btnPasteAISimulation.SuperTip = superToolTip11;
            // 
            // btnPostSimulationActions
            // 
            this.btnPostSimulationActions.Caption = "Post Simulation Actions";
            this.btnPostSimulationActions.Id = 84;
            this.btnPostSimulationActions.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnPostSimulationActions.ImageOptions.SvgImage")));
            this.btnPostSimulationActions.Name = "btnPostSimulationActions";
            // 
            // dpiAwareImageCollection32x32
            // 
            this.dpiAwareImageCollection32x32.Images.AddRange(new DevExpress.Utils.DefaultImage[] {
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("Windows Cascade32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("Window Application32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("ShieldYellow32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("ShieldBlue32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("ShieldGreen32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("EntrySignals32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("ExitSignals32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("Button Redo_32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("Go_32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("statsblue_32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("DocumentPieChart_32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("internet_download.png"))});
            this.dpiAwareImageCollection32x32.ImageSize = new System.Drawing.Size(32, 32);
            this.dpiAwareImageCollection32x32.Owner = this;
            this.dpiAwareImageCollection32x32.Stream = ((DevExpress.Utils.DPIAwareImageCollectionStreamer)(resources.GetObject("dpiAwareImageCollection32x32.Stream")));
            // 
            // pageReportSettings
            // 
            this.pageReportSettings.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.groupTasks,
            this.groupConfiguration,
            this.ribbonPageGroup1,
            this.groupPlots,
            this.groupAISimulation,
            this.ribbonPageGroup3});
            this.pageReportSettings.Name = "pageReportSettings";
            this.pageReportSettings.Text = "Trade Simulation";
            // 
            // groupTasks
            // 
            this.groupTasks.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupTasks.ItemLinks.Add(this.barBtnVersion);
            this.groupTasks.Name = "groupTasks";
            this.groupTasks.Text = "Version";
            // 
            // groupConfiguration
            // 
            this.groupConfiguration.ItemLinks.Add(this.btnOpenSimulation);
            this.groupConfiguration.ItemLinks.Add(this.btnExportConfiguration);
            this.groupConfiguration.Name = "groupConfiguration";
            this.groupConfiguration.Text = "Configuration";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup1.ItemLinks.Add(this.btnRunSimulation);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnShowAfterRun);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnViewReport);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Trade Simulation";
            // 
            // groupPlots
            // 
            this.groupPlots.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupPlots.ItemLinks.Add(this.barEditEquityMode);
            this.groupPlots.ItemLinks.Add(this.barCheckShowCompSymbol);
            this.groupPlots.ItemsLayout = DevExpress.XtraBars.Ribbon.RibbonPageGroupItemsLayout.TwoRows;
            this.groupPlots.Name = "groupPlots";
            toolTipTitleItem14.Text = "Daily Equity Chart Options";
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "Choose the display mode for the equity chart and toggle comparison symbol overlay";
            superToolTip12.Items.Add(toolTipTitleItem14);
            superToolTip12.Items.Add(toolTipItem12);
            this.groupPlots.SuperTip = superToolTip12;
            this.groupPlots.Text = "Daily Equity Plots";
            // 
            // groupAISimulation
            // 
            this.groupAISimulation.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupAISimulation.ItemLinks.Add(this.btnAISimulationBuilder);
            this.groupAISimulation.ItemLinks.Add(this.btnPasteAISimulation);
            this.groupAISimulation.Name = "groupAISimulation";
            this.groupAISimulation.Text = "AI Simulation";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.btnPostSimulationActions);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "Custom Actions";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // repositoryItemColorEdit1
            // 
            this.repositoryItemColorEdit1.AutoHeight = false;
            this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
            // 
            // repositoryItemColorEdit2
            // 
            this.repositoryItemColorEdit2.AutoHeight = false;
            this.repositoryItemColorEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColorEdit2.Name = "repositoryItemColorEdit2";
            // 
            // repositoryItemColorEdit3
            // 
            this.repositoryItemColorEdit3.AutoHeight = false;
            this.repositoryItemColorEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColorEdit3.Name = "repositoryItemColorEdit3";
            // 
            // panelContainer
            // 
            this.panelContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelContainer.Controls.Add(this.groupControlView);
            this.panelContainer.Controls.Add(this.panelControlHorizSpacer);
            this.panelContainer.Controls.Add(this.groupControlDescription);
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainer.Location = new System.Drawing.Point(126, 159);
            this.panelContainer.Margin = new System.Windows.Forms.Padding(0);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelContainer.Size = new System.Drawing.Size(609, 450);
            this.panelContainer.TabIndex = 4;
            // 
            // groupControlView
            // 
            this.groupControlView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControlView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControlView.Location = new System.Drawing.Point(3, 2);
            this.groupControlView.Name = "groupControlView";
            this.groupControlView.ShowCaption = false;
            this.groupControlView.Size = new System.Drawing.Size(603, 391);
            this.groupControlView.TabIndex = 0;
            this.groupControlView.Text = "groupControl2";
            // 
            // panelControlHorizSpacer
            // 
            this.panelControlHorizSpacer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlHorizSpacer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlHorizSpacer.Enabled = false;
            this.panelControlHorizSpacer.Location = new System.Drawing.Point(3, 393);
            this.panelControlHorizSpacer.Name = "panelControlHorizSpacer";
            this.panelControlHorizSpacer.Size = new System.Drawing.Size(603, 10);
            this.panelControlHorizSpacer.TabIndex = 3;
            // 
            // dockManager1
            // 
            this.dockManager1.AutoHiddenPanelShowMode = DevExpress.XtraBars.Docking.AutoHiddenPanelShowMode.MouseClick;
            this.dockManager1.AutoHideSpeed = 4;
            this.dockManager1.DockingOptions.CloseActiveTabOnly = false;
            this.dockManager1.DockingOptions.FloatOnDblClick = false;
            this.dockManager1.DockingOptions.HidePanelsImmediately = DevExpress.XtraBars.Docking.Helpers.HidePanelsImmediatelyMode.Always;
            this.dockManager1.DockingOptions.ShowMaximizeButton = false;
            this.dockManager1.DockMode = DevExpress.XtraBars.Docking.Helpers.DockMode.VS2005;
            this.dockManager1.Form = this;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanel1});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            this.dockManager1.BeforeLoadLayout += new DevExpress.Utils.LayoutAllowEventHandler(this.DockManager1_BeforeLoadLayout);
            this.dockManager1.ClosingPanel += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.dockManager1_ClosingPanel);
            this.dockManager1.StartDocking += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.dockManager1_StartDocking);
            this.dockManager1.PopupMenuShowing += new DevExpress.XtraBars.Docking.PopupMenuShowingEventHandler(this.dockManager1_PopupMenuShowing);
            // 
            // dockPanel1
            // 
            this.dockPanel1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.dockPanel1.Appearance.Options.UseBackColor = true;
            this.dockPanel1.Controls.Add(this.dockPanel1_Container);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.dockPanel1.ID = new System.Guid("9dafe663-f544-4c91-9e25-947fc80eff6b");
            this.dockPanel1.Location = new System.Drawing.Point(735, 124);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.OriginalSize = new System.Drawing.Size(237, 200);
            this.dockPanel1.Size = new System.Drawing.Size(237, 485);
            this.dockPanel1.Text = "Simulation Settings";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.xtraTabControl1);
            this.dockPanel1_Container.Location = new System.Drawing.Point(4, 46);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(230, 436);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(230, 436);
            this.xtraTabControl1.TabIndex = 2;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.tradeSimulationSettingsControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(228, 413);
            this.xtraTabPage1.Text = "Trade Simulation";
            // 
            // tradeSimulationSettingsControl1
            // 
            this.tradeSimulationSettingsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tradeSimulationSettingsControl1.Location = new System.Drawing.Point(0, 0);
            this.tradeSimulationSettingsControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tradeSimulationSettingsControl1.Name = "tradeSimulationSettingsControl1";
            this.tradeSimulationSettingsControl1.Size = new System.Drawing.Size(228, 413);
            this.tradeSimulationSettingsControl1.TabIndex = 0;
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "Signal Highlighting";
            // 
            // dpiAwareImageCollectionNavbar128x128
            // 
            this.dpiAwareImageCollectionNavbar128x128.Images.AddRange(new DevExpress.Utils.DefaultImage[] {
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("list.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("charts-list.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("calendar2.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("auto_sum-new.png"))});
            this.dpiAwareImageCollectionNavbar128x128.ImageSize = new System.Drawing.Size(128, 128);
            this.dpiAwareImageCollectionNavbar128x128.Owner = this;
            this.dpiAwareImageCollectionNavbar128x128.Stream = ((DevExpress.Utils.DPIAwareImageCollectionStreamer)(resources.GetObject("dpiAwareImageCollectionNavbar128x128.Stream")));
            // 
            // TradeSimulationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelContainer);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "TradeSimulationUserControl";
            this.Size = new System.Drawing.Size(972, 609);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection_Navbar64x64)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDescription)).EndInit();
            this.groupControlDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection16x16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroupEquityMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection32x32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelContainer)).EndInit();
            this.panelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlHorizSpacer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.dockPanel1.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollectionNavbar128x128)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraNavBar.NavBarControl navBarControl1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private JalveVel.Controls.CustomNotePanel panelNotes;
        private DevExpress.XtraEditors.GroupControl groupControlDescription;
        private DevExpress.XtraEditors.PanelControl panelContainer;
        private DevExpress.XtraEditors.GroupControl groupControlView;
        private DevExpress.XtraEditors.PanelControl panelControlHorizSpacer;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupTradeSimulation;
        private DevExpress.XtraNavBar.NavBarItem navBarItemTradeList;
        private DevExpress.XtraNavBar.NavBarItem navBarItemDailyEquity;
        private DevExpress.XtraNavBar.NavBarItem navBarItemTradeSummary;
        private DevExpress.XtraEditors.LabelControl labelTitle;
        private DevExpress.XtraNavBar.NavBarItem navBarItemPLDistribution;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem barBtnAttachDetach;
        private DevExpress.XtraBars.Ribbon.RibbonPage pageReportSettings;
        private DevExpress.XtraBars.BarButtonItem barBtnVersion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupTasks;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit3;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.LabelControl lblPL;
        private DevExpress.XtraEditors.LabelControl lblAvgHold;
        private DevExpress.XtraEditors.LabelControl lblNumTrades;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraBars.BarButtonItem btnRunSimulation;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarCheckItem checkShowValues;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraBars.BarButtonItem btnViewReport;
        private DevExpress.XtraBars.BarCheckItem btnShowAfterRun;
        private DevExpress.XtraBars.BarButtonItem btnExportConfiguration;
        public JalveVel.Reports.TradeSimulationSettingsControl tradeSimulationSettingsControl1;
        private DevExpress.XtraBars.BarEditItem barEditEquityMode;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroupEquityMode;
        private DevExpress.XtraBars.BarEditItem barCheckShowCompSymbol;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupPlots;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.Utils.DPIAwareImageCollection dpiAwareImageCollection_Navbar64x64;
        private DevExpress.Utils.DPIAwareImageCollection dpiAwareImageCollection16x16;
        private DevExpress.Utils.DPIAwareImageCollection dpiAwareImageCollection32x32;
        private DevExpress.Utils.DPIAwareImageCollection dpiAwareImageCollectionNavbar128x128;
        private DevExpress.XtraBars.BarButtonItem btnOpenSimulation;
        private DevExpress.XtraBars.BarButtonItem btnOpenReportsFolder;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupConfiguration;
        private DevExpress.XtraBars.BarButtonItem btnAISimulationBuilder;
        private DevExpress.XtraBars.BarButtonItem btnPasteAISimulation;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupAISimulation;
        private DevExpress.XtraBars.BarButtonItem btnPostSimulationActions;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
    }
}
