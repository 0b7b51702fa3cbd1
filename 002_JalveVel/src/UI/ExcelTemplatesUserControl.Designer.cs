namespace JalveVel.UI
{
    internal partial class ExcelTemplatesUserControl
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExcelTemplatesUserControl));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem2 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem3 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.dpiAwareImageCollection16x16 = new DevExpress.Utils.DPIAwareImageCollection(this.components);
            this.btnRun = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnVersion = new DevExpress.XtraBars.BarButtonItem();
            this.btnHelpTemplate = new DevExpress.XtraBars.BarButtonItem();
            this.barEditDate = new DevExpress.XtraBars.BarEditItem();
            this.barCheckLookahead = new DevExpress.XtraBars.BarCheckItem();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.barEditEntryDate = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemDateEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.barEditExitDate = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemDateEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.btnCreateSymbolList = new DevExpress.XtraBars.BarButtonItem();
            this.btnGetLatestUpdates = new DevExpress.XtraBars.BarButtonItem();
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.btnShowAfterRun = new DevExpress.XtraBars.BarCheckItem();
            this.barBtnEODData = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnTemplates = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnOptionsData = new DevExpress.XtraBars.BarButtonItem();
            this.btnPasteAITemplate = new DevExpress.XtraBars.BarButtonItem();
            this.btnAITemplateBuilder = new DevExpress.XtraBars.BarButtonItem();
            this.btnSaveScriptsToLibrary = new DevExpress.XtraBars.BarButtonItem();
            this.dpiAwareImageCollection32x32 = new DevExpress.Utils.DPIAwareImageCollection(this.components);
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.groupTasks = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupPremiumData = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupRunTemplate = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupAITemplates = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupHelp = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemDateEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemColorEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.statusBarCurrentText = new DevExpress.XtraBars.BarStaticItem();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockPanel2 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.activeSymbols1 = new JalveVel.Controls.ActiveSymbols();
            this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.excelTemplatePicker1 = new JalveVel.Controls.ExcelTemplatePicker();
            this.ribbonPageGroupCharting = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.templateView1 = new JalveVel.Controls.TemplateView();
            this.noDocumentsView1 = new DevExpress.XtraBars.Docking2010.Views.NoDocuments.NoDocumentsView(this.components);
            this.tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection16x16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit3.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection32x32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit4.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.dockPanel2.SuspendLayout();
            this.dockPanel2_Container.SuspendLayout();
            this.dockPanel1.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noDocumentsView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ApplicationButtonText = null;
            this.ribbonControl1.AutoSizeItems = true;
            this.ribbonControl1.Controller = this.barAndDockingController1;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Images = this.dpiAwareImageCollection16x16;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.btnRun,
            this.barBtnVersion,
            this.btnHelpTemplate,
            this.barEditDate,
            this.barCheckLookahead,
            this.barEditEntryDate,
            this.barEditExitDate,
            this.btnCreateSymbolList,
            this.btnGetLatestUpdates,
            this.btnSave,
            this.barStaticItem1,
            this.btnShowAfterRun,
            this.barBtnEODData,
            this.barBtnTemplates,
            this.barBtnOptionsData,
            this.btnPasteAITemplate,
            this.btnAITemplateBuilder,
            this.btnSaveScriptsToLibrary});
            this.ribbonControl1.LargeImages = this.dpiAwareImageCollection32x32;
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ribbonControl1.MaxItemId = 56;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.OptionsPageCategories.Alignment = DevExpress.XtraBars.Ribbon.RibbonPageCategoryAlignment.Right;
            this.ribbonControl1.OptionsPageCategories.ShowCaptions = false;
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit1,
            this.repositoryItemDateEdit2,
            this.repositoryItemDateEdit3,
            this.repositoryItemDateEdit4,
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemColorEdit1});
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2007;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(1292, 124);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            this.barAndDockingController1.PropertiesDocking.ViewStyle = DevExpress.XtraBars.Docking2010.Views.DockingViewStyle.Light;
            // 
            // dpiAwareImageCollection16x16
            // 
            this.dpiAwareImageCollection16x16.Images.AddRange(new DevExpress.Utils.DefaultImage[] {
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("ManageLists1_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("internet_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("EditSymbols_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("go_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("DocumentPieChart_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("ResetTemplates_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("RefreshSymbolData_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("refresh2_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("ShieldBlue16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("ShieldGreen16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("ShieldYellow16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("helpinfo_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("TV_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("helpinfo_generic_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("tv_generic_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("fileopen_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("popout1_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("createsymbollist1_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("addtoentries1_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("addtoexits1_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("apply_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("apply_32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("download_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("download_32x32.png"), 192)})});
            this.dpiAwareImageCollection16x16.Owner = this;
            this.dpiAwareImageCollection16x16.Stream = ((DevExpress.Utils.DPIAwareImageCollectionStreamer)(resources.GetObject("dpiAwareImageCollection16x16.Stream")));
            // 
            // btnRun
            // 
            this.btnRun.Caption = "Run";
            this.btnRun.Id = 3;
            this.btnRun.ImageOptions.ImageIndex = 3;
            this.btnRun.ImageOptions.LargeImageIndex = 1;
            this.btnRun.Name = "btnRun";
            toolTipTitleItem1.Text = "Run Selected Template";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = " Runs this template against the selected symbol list and displays the resulting report";
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = "*Choose a runnable template to enable this button\r\n";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipSeparatorItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.btnRun.SuperTip = superToolTip1;
            // 
            // barBtnVersion
            // 
            this.barBtnVersion.Caption = "Pro";
            this.barBtnVersion.Id = 11;
            this.barBtnVersion.ImageOptions.ImageIndex = 9;
            this.barBtnVersion.ImageOptions.LargeImageIndex = 6;
            this.barBtnVersion.Name = "barBtnVersion";
            toolTipTitleItem3.Text = "Congratulations!";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "You have the professional edition of JalveVel.";
            superToolTip2.Items.Add(toolTipTitleItem3);
            superToolTip2.Items.Add(toolTipItem2);
            this.barBtnVersion.SuperTip = superToolTip2;
            // 
            // btnHelpTemplate
            // 
            this.btnHelpTemplate.Caption = "Template Info";
            this.btnHelpTemplate.Id = 14;
            this.btnHelpTemplate.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnHelpTemplate.ImageOptions.Image")));
            this.btnHelpTemplate.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnHelpTemplate.ImageOptions.LargeImage")));
            this.btnHelpTemplate.Name = "btnHelpTemplate";
            toolTipTitleItem4.Text = "Template Info";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Opens a browser window and shows the template information page for this template";
            superToolTip3.Items.Add(toolTipTitleItem4);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnHelpTemplate.SuperTip = superToolTip3;
            // 
            // barEditDate
            // 
            this.barEditDate.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barEditDate.Edit = this.repositoryItemDateEdit1;
            this.barEditDate.EditWidth = 150;
            this.barEditDate.Id = 16;
            this.barEditDate.Name = "barEditDate";
            toolTipTitleItem5.Text = "Choose Report Date";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Choose a prior date for the report or leave empty to use the latest available date.";
            superToolTip4.Items.Add(toolTipTitleItem5);
            superToolTip4.Items.Add(toolTipItem4);
            this.barEditDate.SuperTip = superToolTip4;
            // 
            // barCheckLookahead
            // 
            this.barCheckLookahead.Caption = "Include Future Data";
            this.barCheckLookahead.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.barCheckLookahead.Id = 55;
            this.barCheckLookahead.Name = "barCheckLookahead";
            toolTipTitleItem16.Text = "Include Future Data";
            toolTipItem16.LeftIndent = 6;
            toolTipItem16.Text = "When a report date is set, also load all bars after that date (through today) so forward-looking formulas (e.g. REF(C,-21)) show what actually happened. Pre-set from the template's ER_SETTING_LOOKAHEADBARS declaration when you select it; check or uncheck to override for this run.";
            superToolTip16.Items.Add(toolTipTitleItem16);
            superToolTip16.Items.Add(toolTipItem16);
            this.barCheckLookahead.SuperTip = superToolTip16;
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            this.repositoryItemDateEdit1.NullText = "Choose Report Date";
            // 
            // barEditEntryDate
            // 
            this.barEditEntryDate.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barEditEntryDate.Edit = this.repositoryItemDateEdit2;
            this.barEditEntryDate.EditWidth = 100;
            this.barEditEntryDate.Id = 19;
            this.barEditEntryDate.Name = "barEditEntryDate";
            toolTipTitleItem6.Text = "Entry Date";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "The date to be used for the entry signals added to the Entries and Exits tab. If not set the date from the report row is used";
            superToolTip5.Items.Add(toolTipTitleItem6);
            superToolTip5.Items.Add(toolTipItem5);
            this.barEditEntryDate.SuperTip = superToolTip5;
            // 
            // repositoryItemDateEdit2
            // 
            this.repositoryItemDateEdit2.AutoHeight = false;
            this.repositoryItemDateEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit2.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit2.Name = "repositoryItemDateEdit2";
            this.repositoryItemDateEdit2.NullText = "Entry Date";
            // 
            // barEditExitDate
            // 
            this.barEditExitDate.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barEditExitDate.Edit = this.repositoryItemDateEdit3;
            this.barEditExitDate.EditWidth = 100;
            this.barEditExitDate.Id = 22;
            this.barEditExitDate.Name = "barEditExitDate";
            toolTipTitleItem7.Text = "Exit Date";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "The date to be used for the exit signals added to the Entries and Exits tab. If not set the date from the report row is used";
            superToolTip6.Items.Add(toolTipTitleItem7);
            superToolTip6.Items.Add(toolTipItem6);
            this.barEditExitDate.SuperTip = superToolTip6;
            // 
            // repositoryItemDateEdit3
            // 
            this.repositoryItemDateEdit3.AutoHeight = false;
            this.repositoryItemDateEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit3.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit3.Name = "repositoryItemDateEdit3";
            this.repositoryItemDateEdit3.NullText = "Exit Date";
            // 
            // btnCreateSymbolList
            // 
            this.btnCreateSymbolList.Caption = "Create Symbol List";
            this.btnCreateSymbolList.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnCreateSymbolList.Id = 23;
            this.btnCreateSymbolList.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnCreateSymbolList.ImageOptions.Image")));
            this.btnCreateSymbolList.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnCreateSymbolList.ImageOptions.LargeImage")));
            this.btnCreateSymbolList.Name = "btnCreateSymbolList";
            toolTipTitleItem8.Text = "Create Symbol List";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Creates a symbol list from the selected events in the report";
            superToolTip7.Items.Add(toolTipTitleItem8);
            superToolTip7.Items.Add(toolTipItem7);
            this.btnCreateSymbolList.SuperTip = superToolTip7;
            // 
            // btnGetLatestUpdates
            // 
            this.btnGetLatestUpdates.Caption = "Get Latest Data";
            this.btnGetLatestUpdates.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnGetLatestUpdates.Id = 30;
            this.btnGetLatestUpdates.ImageOptions.LargeImageIndex = 16;
            this.btnGetLatestUpdates.Name = "btnGetLatestUpdates";
            toolTipTitleItem9.Text = "Get Latest Data";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Fetches the latest ElriLia premium data from the server.\r\n\r\nIf new data is available the data status icons will be green and enabled. Otherwise the status icons will be disabled.";
            superToolTip8.Items.Add(toolTipTitleItem9);
            superToolTip8.Items.Add(toolTipItem8);
            this.btnGetLatestUpdates.SuperTip = superToolTip8;
            // 
            // btnSave
            // 
            this.btnSave.Caption = "Save";
            this.btnSave.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnSave.Id = 33;
            this.btnSave.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.ImageOptions.Image")));
            this.btnSave.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnSave.ImageOptions.LargeImage")));
            this.btnSave.Name = "btnSave";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barStaticItem1.Id = 41;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // btnShowAfterRun
            // 
            this.btnShowAfterRun.BindableChecked = true;
            this.btnShowAfterRun.Caption = "Switch To Report";
            this.btnShowAfterRun.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.btnShowAfterRun.Checked = true;
            this.btnShowAfterRun.Id = 48;
            this.btnShowAfterRun.Name = "btnShowAfterRun";
            toolTipTitleItem10.Text = "Switch To Report";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Switch to the report immediately after the template has been run.\r\n\r\nUncheck this option if you wish to run multiple templates prior to viewing the reports.";
            superToolTip9.Items.Add(toolTipTitleItem10);
            superToolTip9.Items.Add(toolTipItem9);
            this.btnShowAfterRun.SuperTip = superToolTip9;
            this.btnShowAfterRun.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnShowAfterRun_CheckedChanged);
            // 
            // barBtnEODData
            // 
            this.barBtnEODData.Caption = "EOD Data";
            this.barBtnEODData.Id = 50;
            this.barBtnEODData.ImageOptions.ImageIndex = 20;
            this.barBtnEODData.Name = "barBtnEODData";
            toolTipItem10.Text = "New data available";
            superToolTip10.Items.Add(toolTipItem10);
            this.barBtnEODData.SuperTip = superToolTip10;
            // 
            // barBtnTemplates
            // 
            this.barBtnTemplates.Caption = "Templates Data";
            this.barBtnTemplates.Id = 51;
            this.barBtnTemplates.ImageOptions.ImageIndex = 20;
            this.barBtnTemplates.Name = "barBtnTemplates";
            toolTipItem11.Text = "New data available";
            superToolTip11.Items.Add(toolTipItem11);
            this.barBtnTemplates.SuperTip = superToolTip11;
            // 
            // barBtnOptionsData
            // 
            this.barBtnOptionsData.Caption = "Options Data";
            this.barBtnOptionsData.Id = 52;
            this.barBtnOptionsData.ImageOptions.ImageIndex = 20;
            this.barBtnOptionsData.Name = "barBtnOptionsData";
            toolTipItem12.Text = "New data available";
            superToolTip12.Items.Add(toolTipItem12);
            this.barBtnOptionsData.SuperTip = superToolTip12;
            // 
            // btnPasteAITemplate
            // 
            this.btnPasteAITemplate.Caption = "Paste AI Template";
            this.btnPasteAITemplate.Id = 53;
            this.btnPasteAITemplate.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnPasteAITemplate.ImageOptions.SvgImage")));
            this.btnPasteAITemplate.Name = "btnPasteAITemplate";
            this.btnPasteAITemplate.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItem11.Text = "Paste AI Template";
            toolTipItem13.LeftIndent = 6;
            toolTipItem13.Text = "Imports an AI-generated template from the clipboard. The template will be validated, and you can review and rename it before saving.";
            toolTipTitleItem12.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem12.Text = "<i>Copy the template from the AI Template Builder web page, then click this button to import it.</i>";
            superToolTip13.Items.Add(toolTipTitleItem11);
            superToolTip13.Items.Add(toolTipItem13);
            superToolTip13.Items.Add(toolTipSeparatorItem2);
            superToolTip13.Items.Add(toolTipTitleItem12);
            this.btnPasteAITemplate.SuperTip = superToolTip13;
            // 
            // btnAITemplateBuilder
            // 
            this.btnAITemplateBuilder.Caption = "AI Template Builder";
            this.btnAITemplateBuilder.Id = 54;
            this.btnAITemplateBuilder.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnAITemplateBuilder.ImageOptions.SvgImage")));
            this.btnAITemplateBuilder.Name = "btnAITemplateBuilder";
            this.btnAITemplateBuilder.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItem13.Text = "AI Template Builder";
            toolTipItem14.LeftIndent = 6;
            toolTipItem14.Text = "Opens the AI Template Builder web page where you can describe your trading strategy in plain English and have AI generate a complete report template for you.";
            toolTipTitleItem14.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem14.Text = "<i>Copy the generated output, then use Paste AI Template to complete the creation process.</i>";
            superToolTip14.Items.Add(toolTipTitleItem13);
            superToolTip14.Items.Add(toolTipItem14);
            superToolTip14.Items.Add(toolTipSeparatorItem3);
            superToolTip14.Items.Add(toolTipTitleItem14);
            this.btnAITemplateBuilder.SuperTip = superToolTip14;
            // 
            // btnSaveScriptsToLibrary
            // 
            this.btnSaveScriptsToLibrary.Caption = "Save Scripts\nto Library";
            this.btnSaveScriptsToLibrary.Id = 55;
            this.btnSaveScriptsToLibrary.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnSaveScriptsToLibrary.ImageOptions.SvgImage")));
            this.btnSaveScriptsToLibrary.Name = "btnSaveScriptsToLibrary";
            this.btnSaveScriptsToLibrary.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItem15.Text = "Save Scripts to Library";
            toolTipItem15.LeftIndent = 6;
            toolTipItem15.Text = "Saves any chart scripts embedded in the current template's Scripts worksheet to your Chart Script Library, making them available for use in charts and other templates.";
            superToolTip15.Items.Add(toolTipTitleItem15);
            superToolTip15.Items.Add(toolTipItem15);
            this.btnSaveScriptsToLibrary.SuperTip = superToolTip15;
            // 
            // dpiAwareImageCollection32x32
            // 
            this.dpiAwareImageCollection32x32.Images.AddRange(new DevExpress.Utils.DefaultImage[] {
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("updatedata_a32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("Go_32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("DocumentPieChart_32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("ResetTemplates_32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("DataProviders1_32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("ShieldYellow32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("ShieldBlue32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("ShieldGreen32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("helpinfo_32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("TV_32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("helpinfo_generic_32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("tv_generic_32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("fileopen_32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("popout1_32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("createsymbollist1_32x32.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("sheet-favorite2.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("cloud-download.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("cloud-download_disabled.png"))});
            this.dpiAwareImageCollection32x32.ImageSize = new System.Drawing.Size(32, 32);
            this.dpiAwareImageCollection32x32.Owner = this;
            this.dpiAwareImageCollection32x32.Stream = ((DevExpress.Utils.DPIAwareImageCollectionStreamer)(resources.GetObject("dpiAwareImageCollection32x32.Stream")));
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.groupTasks,
            this.groupPremiumData,
            this.groupRunTemplate,
            this.groupAITemplates,
            this.groupHelp});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Templates";
            // 
            // groupTasks
            // 
            this.groupTasks.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupTasks.ItemLinks.Add(this.barBtnVersion);
            this.groupTasks.Name = "groupTasks";
            this.groupTasks.Text = "Version";
            // 
            // groupPremiumData
            // 
            this.groupPremiumData.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupPremiumData.ItemLinks.Add(this.btnGetLatestUpdates);
            this.groupPremiumData.ItemLinks.Add(this.barBtnEODData, true);
            this.groupPremiumData.ItemLinks.Add(this.barBtnTemplates);
            this.groupPremiumData.ItemLinks.Add(this.barBtnOptionsData);
            this.groupPremiumData.Name = "groupPremiumData";
            this.groupPremiumData.Text = "Premium Data Status";
            // 
            // groupRunTemplate
            // 
            this.groupRunTemplate.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupRunTemplate.ItemLinks.Add(this.barEditDate);
            this.groupRunTemplate.ItemLinks.Add(this.barCheckLookahead);
            this.groupRunTemplate.ItemLinks.Add(this.btnShowAfterRun);
            this.groupRunTemplate.ItemLinks.Add(this.btnRun);
            this.groupRunTemplate.Name = "groupRunTemplate";
            this.groupRunTemplate.Text = "Run Template";
            // 
            // groupAITemplates
            // 
            this.groupAITemplates.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupAITemplates.ItemLinks.Add(this.btnAITemplateBuilder);
            this.groupAITemplates.ItemLinks.Add(this.btnPasteAITemplate);
            this.groupAITemplates.ItemLinks.Add(this.btnSaveScriptsToLibrary);
            this.groupAITemplates.Name = "groupAITemplates";
            this.groupAITemplates.Text = "AI Templates";
            // 
            // groupHelp
            // 
            this.groupHelp.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupHelp.ItemLinks.Add(this.btnHelpTemplate);
            this.groupHelp.Name = "groupHelp";
            this.groupHelp.Text = "Help";
            // 
            // repositoryItemDateEdit4
            // 
            this.repositoryItemDateEdit4.AutoHeight = false;
            this.repositoryItemDateEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit4.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit4.Name = "repositoryItemDateEdit4";
            this.repositoryItemDateEdit4.NullText = "Earliest";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // repositoryItemColorEdit1
            // 
            this.repositoryItemColorEdit1.AutoHeight = false;
            this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
            // 
            // statusBarCurrentText
            // 
            this.statusBarCurrentText.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.statusBarCurrentText.Id = 74;
            this.statusBarCurrentText.Name = "statusBarCurrentText";
            this.statusBarCurrentText.Size = new System.Drawing.Size(140, 0);
            this.statusBarCurrentText.Width = 140;
            // 
            // dockManager1
            // 
            this.dockManager1.AutoHiddenPanelShowMode = DevExpress.XtraBars.Docking.AutoHiddenPanelShowMode.MouseClick;
            this.dockManager1.AutoHideSpeed = 4;
            this.dockManager1.Controller = this.barAndDockingController1;
            this.dockManager1.DockingOptions.CloseActiveTabOnly = false;
            this.dockManager1.DockingOptions.FloatOnDblClick = false;
            this.dockManager1.DockingOptions.HidePanelsImmediately = DevExpress.XtraBars.Docking.Helpers.HidePanelsImmediatelyMode.Always;
            this.dockManager1.DockingOptions.ShowMaximizeButton = false;
            this.dockManager1.DockMode = DevExpress.XtraBars.Docking.Helpers.DockMode.Standard;
            this.dockManager1.Form = this;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanel2,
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
            // dockPanel2
            // 
            this.dockPanel2.Controls.Add(this.dockPanel2_Container);
            this.dockPanel2.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dockPanel2.ID = new System.Guid("68bf4d46-a749-4439-a04c-8bd4f929aaa5");
            this.dockPanel2.Location = new System.Drawing.Point(0, 124);
            this.dockPanel2.Name = "dockPanel2";
            this.dockPanel2.Options.AllowDockBottom = false;
            this.dockPanel2.Options.AllowDockFill = false;
            this.dockPanel2.Options.AllowDockRight = false;
            this.dockPanel2.Options.AllowDockTop = false;
            this.dockPanel2.Options.AllowFloating = false;
            this.dockPanel2.Options.FloatOnDblClick = false;
            this.dockPanel2.Options.ShowMaximizeButton = false;
            this.dockPanel2.OriginalSize = new System.Drawing.Size(200, 200);
            this.dockPanel2.Size = new System.Drawing.Size(200, 583);
            this.dockPanel2.Text = "Symbol Lists";
            // 
            // dockPanel2_Container
            // 
            this.dockPanel2_Container.Controls.Add(this.activeSymbols1);
            this.dockPanel2_Container.Location = new System.Drawing.Point(3, 46);
            this.dockPanel2_Container.Name = "dockPanel2_Container";
            this.dockPanel2_Container.Size = new System.Drawing.Size(193, 534);
            this.dockPanel2_Container.TabIndex = 0;
            // 
            // activeSymbols1
            // 
            this.activeSymbols1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.activeSymbols1.Location = new System.Drawing.Point(0, 0);
            this.activeSymbols1.Margin = new System.Windows.Forms.Padding(0);
            this.activeSymbols1.MinimumSize = new System.Drawing.Size(237, 0);
            this.activeSymbols1.Mode = JalveVel.Controls.ActiveSymbols.SymbolControlMode.EdgeDesign;
            this.activeSymbols1.Name = "activeSymbols1";
            this.activeSymbols1.Size = new System.Drawing.Size(237, 534);
            this.activeSymbols1.TabIndex = 0;
            // 
            // dockPanel1
            // 
            this.dockPanel1.Controls.Add(this.dockPanel1_Container);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPanel1.ID = new System.Guid("3c58c95a-f43c-4283-bfdf-fe579ac05dce");
            this.dockPanel1.Location = new System.Drawing.Point(962, 124);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.Options.AllowDockAsTabbedDocument = false;
            this.dockPanel1.Options.AllowDockBottom = false;
            this.dockPanel1.Options.AllowDockFill = false;
            this.dockPanel1.Options.AllowDockLeft = false;
            this.dockPanel1.Options.AllowDockTop = false;
            this.dockPanel1.Options.AllowFloating = false;
            this.dockPanel1.Options.FloatOnDblClick = false;
            this.dockPanel1.Options.ShowMaximizeButton = false;
            this.dockPanel1.OriginalSize = new System.Drawing.Size(330, 200);
            this.dockPanel1.Size = new System.Drawing.Size(330, 583);
            this.dockPanel1.Text = "Template Library";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.excelTemplatePicker1);
            this.dockPanel1_Container.Location = new System.Drawing.Point(4, 46);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(323, 534);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // excelTemplatePicker1
            // 
            this.excelTemplatePicker1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.excelTemplatePicker1.Location = new System.Drawing.Point(0, 0);
            this.excelTemplatePicker1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.excelTemplatePicker1.Name = "excelTemplatePicker1";
            this.excelTemplatePicker1.Size = new System.Drawing.Size(323, 534);
            this.excelTemplatePicker1.TabIndex = 0;
            // 
            // ribbonPageGroupCharting
            // 
            this.ribbonPageGroupCharting.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroupCharting.Name = "ribbonPageGroupCharting";
            this.ribbonPageGroupCharting.Text = "Charting";
            // 
            // documentManager1
            // 
            this.documentManager1.BarAndDockingController = this.barAndDockingController1;
            this.documentManager1.ClientControl = this.templateView1;
            this.documentManager1.MenuManager = this.ribbonControl1;
            this.documentManager1.View = this.noDocumentsView1;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.noDocumentsView1,
            this.tabbedView1});
            // 
            // templateView1
            // 
            this.templateView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.templateView1.Location = new System.Drawing.Point(0, 0);
            this.templateView1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.templateView1.Name = "templateView1";
            this.templateView1.Size = new System.Drawing.Size(760, 555);
            this.templateView1.TabIndex = 4;
            // 
            // tabbedView1
            // 
            this.tabbedView1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tabbedView1.RootContainer.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(200, 124);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(762, 583);
            this.xtraTabControl1.TabIndex = 8;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Appearance.Header.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.xtraTabPage1.Appearance.Header.Options.UseFont = true;
            this.xtraTabPage1.Controls.Add(this.templateView1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(760, 555);
            this.xtraTabPage1.Text = "Template Name";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup1.ItemLinks.Add(this.btnGetLatestUpdates);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Premium Data Status";
            // 
            // ExcelTemplatesUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.dockPanel2);
            this.Controls.Add(this.ribbonControl1);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "ExcelTemplatesUserControl";
            this.Size = new System.Drawing.Size(1292, 707);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection16x16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit3.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection32x32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit4.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.dockPanel2.ResumeLayout(false);
            this.dockPanel2_Container.ResumeLayout(false);
            this.dockPanel1.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noDocumentsView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.BarButtonItem btnRun;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupRunTemplate;
        private DevExpress.XtraBars.BarStaticItem statusBarCurrentText;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private JalveVel.Controls.ExcelTemplatePicker excelTemplatePicker1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupTasks;
        private DevExpress.XtraBars.BarButtonItem barBtnVersion;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel2;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
        private JalveVel.Controls.ActiveSymbols activeSymbols1;
        private DevExpress.XtraBars.BarButtonItem btnHelpTemplate;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupHelp;
        private DevExpress.XtraBars.BarEditItem barEditDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraBars.BarEditItem barEditEntryDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit2;
        private DevExpress.XtraBars.BarEditItem barEditExitDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit3;
        private DevExpress.XtraBars.BarButtonItem btnCreateSymbolList;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraBars.BarButtonItem btnGetLatestUpdates;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupCharting;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView1;
        private JalveVel.Controls.TemplateView templateView1;
        private DevExpress.XtraBars.Docking2010.Views.NoDocuments.NoDocumentsView noDocumentsView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupPremiumData;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraBars.BarCheckItem btnShowAfterRun;
        private DevExpress.XtraBars.BarCheckItem barCheckLookahead;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.Utils.DPIAwareImageCollection dpiAwareImageCollection16x16;
        private DevExpress.Utils.DPIAwareImageCollection dpiAwareImageCollection32x32;
        private DevExpress.XtraBars.BarButtonItem barBtnEODData;
        private DevExpress.XtraBars.BarButtonItem barBtnTemplates;
        private DevExpress.XtraBars.BarButtonItem barBtnOptionsData;
        private DevExpress.XtraBars.BarButtonItem btnPasteAITemplate;
        private DevExpress.XtraBars.BarButtonItem btnAITemplateBuilder;
        private DevExpress.XtraBars.BarButtonItem btnSaveScriptsToLibrary;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupAITemplates;
    }
}
