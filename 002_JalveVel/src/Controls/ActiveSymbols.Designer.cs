namespace JalveVel.Controls
{
    partial class ActiveSymbols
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActiveSymbols));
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
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colUse = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colSymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.btnDeleteCache = new DevExpress.XtraEditors.SimpleButton();
            this.symbolListTreeLookupEditor1 = new SymbolListTreeLookupEditor();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlListDropdown = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupCache = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lblDataProviderHeading = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lblDataProvider = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lblCacheStatusHeading = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lblCacheStatus = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lblLastUpdatedHeading = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lblLastUpdated = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lblListSourceName = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lblListSource = new DevExpress.XtraLayout.SimpleLabelItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnNewList = new DevExpress.XtraBars.BarButtonItem();
            this.btnEditList = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeleteList = new DevExpress.XtraBars.BarButtonItem();
            this.btnUpdateList = new DevExpress.XtraBars.BarButtonItem();
            this.btnIntradayUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.btnClearIntraday = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenSymbolListsFolder = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection16x16 = new DevExpress.Utils.ImageCollection(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.colDisplayName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colConstituentCount = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlListDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCache)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataProviderHeading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCacheStatusHeading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCacheStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLastUpdatedHeading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLastUpdated)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblListSourceName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblListSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection16x16)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.DataMember = "Table1";
            this.gridControl1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gridControl1.Location = new System.Drawing.Point(5, 187);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridControl1.Size = new System.Drawing.Size(214, 411);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ToolTipController = this.toolTipController1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUse,
            this.colSymbol,
            this.colDescription});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.ViewCaption = "Symbol List Data";
            // 
            // colUse
            // 
            this.colUse.Caption = "Use";
            this.colUse.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colUse.FieldName = "Use";
            this.colUse.MaxWidth = 30;
            this.colUse.MinWidth = 30;
            this.colUse.Name = "colUse";
            this.colUse.OptionsColumn.AllowSize = false;
            this.colUse.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colUse.OptionsColumn.FixedWidth = true;
            this.colUse.OptionsColumn.ShowCaption = false;
            this.colUse.Visible = true;
            this.colUse.VisibleIndex = 0;
            this.colUse.Width = 30;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = "Check";
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit1_EditValueChanged);
            // 
            // colSymbol
            // 
            this.colSymbol.Caption = "Symbol";
            this.colSymbol.FieldName = "Symbol";
            this.colSymbol.MaxWidth = 50;
            this.colSymbol.Name = "colSymbol";
            this.colSymbol.OptionsColumn.AllowEdit = false;
            this.colSymbol.OptionsColumn.ReadOnly = true;
            this.colSymbol.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count)});
            this.colSymbol.Visible = true;
            this.colSymbol.VisibleIndex = 1;
            this.colSymbol.Width = 50;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Name";
            this.colDescription.FieldName = "Name";
            this.colDescription.MinWidth = 10;
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.ReadOnly = true;
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 2;
            // 
            // toolTipController1
            // 
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.btnDeleteCache);
            this.layoutControl1.Controls.Add(this.symbolListTreeLookupEditor1);
            this.layoutControl1.Controls.Add(this.gridControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 27);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1019, 224, 766, 651);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(224, 603);
            this.layoutControl1.TabIndex = 1;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // btnDeleteCache
            // 
            this.btnDeleteCache.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnDeleteCache.ImageOptions.SvgImage")));
            this.btnDeleteCache.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.btnDeleteCache.Location = new System.Drawing.Point(110, 131);
            this.btnDeleteCache.Name = "btnDeleteCache";
            this.btnDeleteCache.Size = new System.Drawing.Size(22, 22);
            this.btnDeleteCache.StyleController = this.layoutControl1;
            this.btnDeleteCache.TabIndex = 8;
            this.btnDeleteCache.Click += new System.EventHandler(this.btnDeleteCache_Click);
            // 
            // symbolListTreeLookupEditor1
            // 
            this.symbolListTreeLookupEditor1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.symbolListTreeLookupEditor1.EditValue = null;
            this.symbolListTreeLookupEditor1.Location = new System.Drawing.Point(5, 26);
            this.symbolListTreeLookupEditor1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.symbolListTreeLookupEditor1.Name = "symbolListTreeLookupEditor1";
            this.symbolListTreeLookupEditor1.Size = new System.Drawing.Size(214, 20);
            this.symbolListTreeLookupEditor1.TabIndex = 7;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2,
            this.layoutControlGroup3,
            this.groupCache});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(224, 603);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "List";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlListDropdown});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.Size = new System.Drawing.Size(224, 51);
            this.layoutControlGroup2.Text = "Symbol List";
            // 
            // layoutControlListDropdown
            // 
            this.layoutControlListDropdown.Control = this.symbolListTreeLookupEditor1;
            this.layoutControlListDropdown.Location = new System.Drawing.Point(0, 0);
            this.layoutControlListDropdown.MaxSize = new System.Drawing.Size(0, 24);
            this.layoutControlListDropdown.MinSize = new System.Drawing.Size(104, 24);
            this.layoutControlListDropdown.Name = "layoutControlListDropdown";
            this.layoutControlListDropdown.Size = new System.Drawing.Size(218, 24);
            this.layoutControlListDropdown.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlListDropdown.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlListDropdown.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 161);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup3.Size = new System.Drawing.Size(224, 442);
            this.layoutControlGroup3.Text = "Symbols";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.gridControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(10, 24);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(218, 415);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // groupCache
            // 
            this.groupCache.ExpandButtonVisible = true;
            this.groupCache.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.BeforeText;
            this.groupCache.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lblDataProviderHeading,
            this.lblDataProvider,
            this.lblCacheStatusHeading,
            this.lblCacheStatus,
            this.lblLastUpdatedHeading,
            this.lblLastUpdated,
            this.lblListSourceName,
            this.lblListSource,
            this.layoutControlItem2});
            this.groupCache.Location = new System.Drawing.Point(0, 51);
            this.groupCache.Name = "groupCache";
            this.groupCache.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.groupCache.Size = new System.Drawing.Size(224, 110);
            this.groupCache.Text = "Symbol List Info";
            // 
            // lblDataProviderHeading
            // 
            this.lblDataProviderHeading.AllowHotTrack = false;
            this.lblDataProviderHeading.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lblDataProviderHeading.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblDataProviderHeading.Location = new System.Drawing.Point(0, 17);
            this.lblDataProviderHeading.MaxSize = new System.Drawing.Size(102, 17);
            this.lblDataProviderHeading.MinSize = new System.Drawing.Size(102, 17);
            this.lblDataProviderHeading.Name = "lblDataProviderHeading";
            this.lblDataProviderHeading.Size = new System.Drawing.Size(102, 17);
            this.lblDataProviderHeading.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lblDataProviderHeading.Text = "Data Provider:";
            this.lblDataProviderHeading.TextSize = new System.Drawing.Size(98, 13);
            // 
            // lblDataProvider
            // 
            this.lblDataProvider.AllowHotTrack = false;
            this.lblDataProvider.AppearanceItemCaption.FontStyleDelta = System.Drawing.FontStyle.Italic;
            this.lblDataProvider.AppearanceItemCaption.Options.UseFont = true;
            this.lblDataProvider.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lblDataProvider.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblDataProvider.Location = new System.Drawing.Point(102, 17);
            this.lblDataProvider.MinSize = new System.Drawing.Size(10, 17);
            this.lblDataProvider.Name = "lblDataProvider";
            this.lblDataProvider.Size = new System.Drawing.Size(110, 17);
            this.lblDataProvider.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lblDataProvider.Text = "Data Provider Name";
            this.lblDataProvider.TextSize = new System.Drawing.Size(98, 13);
            // 
            // lblCacheStatusHeading
            // 
            this.lblCacheStatusHeading.AllowHotTrack = false;
            this.lblCacheStatusHeading.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lblCacheStatusHeading.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblCacheStatusHeading.Location = new System.Drawing.Point(0, 51);
            this.lblCacheStatusHeading.MaxSize = new System.Drawing.Size(102, 17);
            this.lblCacheStatusHeading.MinSize = new System.Drawing.Size(102, 17);
            this.lblCacheStatusHeading.Name = "lblCacheStatusHeading";
            this.lblCacheStatusHeading.Size = new System.Drawing.Size(102, 26);
            this.lblCacheStatusHeading.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lblCacheStatusHeading.Text = "Cache Status:";
            this.lblCacheStatusHeading.TextSize = new System.Drawing.Size(98, 13);
            // 
            // lblCacheStatus
            // 
            this.lblCacheStatus.AllowHotTrack = false;
            this.lblCacheStatus.AppearanceItemCaption.FontStyleDelta = System.Drawing.FontStyle.Italic;
            this.lblCacheStatus.AppearanceItemCaption.Options.UseFont = true;
            this.lblCacheStatus.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lblCacheStatus.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblCacheStatus.Location = new System.Drawing.Point(128, 51);
            this.lblCacheStatus.MinSize = new System.Drawing.Size(10, 17);
            this.lblCacheStatus.Name = "lblCacheStatus";
            this.lblCacheStatus.Size = new System.Drawing.Size(84, 26);
            this.lblCacheStatus.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lblCacheStatus.Text = "Direct Access";
            this.lblCacheStatus.TextSize = new System.Drawing.Size(98, 13);
            // 
            // lblLastUpdatedHeading
            // 
            this.lblLastUpdatedHeading.AllowHotTrack = false;
            this.lblLastUpdatedHeading.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lblLastUpdatedHeading.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblLastUpdatedHeading.Location = new System.Drawing.Point(0, 34);
            this.lblLastUpdatedHeading.MaxSize = new System.Drawing.Size(102, 17);
            this.lblLastUpdatedHeading.MinSize = new System.Drawing.Size(102, 17);
            this.lblLastUpdatedHeading.Name = "lblLastUpdatedHeading";
            this.lblLastUpdatedHeading.Size = new System.Drawing.Size(102, 17);
            this.lblLastUpdatedHeading.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lblLastUpdatedHeading.Text = "Last Provider Date:";
            this.lblLastUpdatedHeading.TextSize = new System.Drawing.Size(98, 13);
            // 
            // lblLastUpdated
            // 
            this.lblLastUpdated.AllowHotTrack = false;
            this.lblLastUpdated.AppearanceItemCaption.FontStyleDelta = System.Drawing.FontStyle.Italic;
            this.lblLastUpdated.AppearanceItemCaption.Options.UseFont = true;
            this.lblLastUpdated.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lblLastUpdated.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblLastUpdated.Location = new System.Drawing.Point(102, 34);
            this.lblLastUpdated.MinSize = new System.Drawing.Size(10, 17);
            this.lblLastUpdated.Name = "lblLastUpdated";
            this.lblLastUpdated.Size = new System.Drawing.Size(110, 17);
            this.lblLastUpdated.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lblLastUpdated.Text = "Last provider date";
            this.lblLastUpdated.TextSize = new System.Drawing.Size(98, 13);
            // 
            // lblListSourceName
            // 
            this.lblListSourceName.AllowHotTrack = false;
            this.lblListSourceName.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lblListSourceName.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblListSourceName.Location = new System.Drawing.Point(0, 0);
            this.lblListSourceName.MaxSize = new System.Drawing.Size(102, 17);
            this.lblListSourceName.MinSize = new System.Drawing.Size(102, 17);
            this.lblListSourceName.Name = "lblListSourceName";
            this.lblListSourceName.Size = new System.Drawing.Size(102, 17);
            this.lblListSourceName.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lblListSourceName.Text = "List Source:";
            this.lblListSourceName.TextSize = new System.Drawing.Size(98, 13);
            // 
            // lblListSource
            // 
            this.lblListSource.AllowHotTrack = false;
            this.lblListSource.AppearanceItemCaption.FontStyleDelta = System.Drawing.FontStyle.Italic;
            this.lblListSource.AppearanceItemCaption.Options.UseFont = true;
            this.lblListSource.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lblListSource.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblListSource.Location = new System.Drawing.Point(102, 0);
            this.lblListSource.MinSize = new System.Drawing.Size(10, 17);
            this.lblListSource.Name = "lblListSource";
            this.lblListSource.Size = new System.Drawing.Size(110, 17);
            this.lblListSource.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lblListSource.Text = "List Source Name";
            this.lblListSource.TextSize = new System.Drawing.Size(98, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btnDeleteCache;
            this.layoutControlItem2.Location = new System.Drawing.Point(102, 51);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(26, 26);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(26, 26);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(26, 26);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection16x16;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnNewList,
            this.btnEditList,
            this.btnDeleteList,
            this.btnUpdateList,
            this.btnIntradayUpdate,
            this.btnClearIntraday,
            this.btnOpenSymbolListsFolder});
            this.barManager1.MaxItemId = 13;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.FloatLocation = new System.Drawing.Point(411, 192);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnNewList),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEditList),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeleteList),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUpdateList),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnIntradayUpdate),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnClearIntraday),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOpenSymbolListsFolder)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // btnNewList
            // 
            this.btnNewList.Caption = "Create New Symbol List";
            this.btnNewList.Id = 1;
            this.btnNewList.ImageOptions.ImageIndex = 1;
            this.btnNewList.Name = "btnNewList";
            toolTipTitleItem1.Text = "Create New Symbol List";
            toolTipItem1.Text = "Displays a pop-up form allowing you to create a new symbol list. \r\n\r\nNote, new lists can also be created by adding a text file of symbols to the symbol lists folder on your hard drive";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnNewList.SuperTip = superToolTip1;
            // 
            // btnEditList
            // 
            this.btnEditList.Caption = "Edit Symbol List";
            this.btnEditList.Id = 2;
            this.btnEditList.ImageOptions.ImageIndex = 5;
            this.btnEditList.Name = "btnEditList";
            toolTipTitleItem2.Text = "Edit Symbol List";
            toolTipItem2.Text = "Displays a pop up form allowing the currently selected list to be edited.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnEditList.SuperTip = superToolTip2;
            // 
            // btnDeleteList
            // 
            this.btnDeleteList.Caption = "Delete Symbol List";
            this.btnDeleteList.Id = 3;
            this.btnDeleteList.ImageOptions.ImageIndex = 4;
            this.btnDeleteList.Name = "btnDeleteList";
            toolTipTitleItem3.Text = "Delete Symbol List";
            toolTipItem3.Text = "Deletes the currently selected symbol list. This removes the symbol list file and the associated historical data snapshot.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnDeleteList.SuperTip = superToolTip3;
            // 
            // btnUpdateList
            // 
            this.btnUpdateList.Caption = "Cache this list's data";
            this.btnUpdateList.Id = 4;
            this.btnUpdateList.ImageOptions.ImageIndex = 2;
            this.btnUpdateList.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnUpdateList.ImageOptions.SvgImage")));
            this.btnUpdateList.Name = "btnUpdateList";
            toolTipTitleItem4.Text = "Cache this list's data";
            toolTipItem4.Text = "Builds a local cache of this list's data. Anything that uses the list then reads the cache instead of the data provider. For the daily data update use EOD Data on the Templates tab.";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnUpdateList.SuperTip = superToolTip4;
            // 
            // btnIntradayUpdate
            // 
            this.btnIntradayUpdate.Caption = "Update Intraday Data";
            this.btnIntradayUpdate.Id = 5;
            this.btnIntradayUpdate.ImageOptions.ImageIndex = 3;
            this.btnIntradayUpdate.Name = "btnIntradayUpdate";
            toolTipTitleItem5.Text = "Update Intraday Data";
            toolTipItem5.Text = "Updates the currently selected symbol list with a last bar representing the intraday OHLCV data from your default intraday data provider.";
            toolTipItem6.Text = resources.GetString("toolTipItem6.Text");
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            superToolTip5.Items.Add(toolTipItem6);
            this.btnIntradayUpdate.SuperTip = superToolTip5;
            // 
            // btnClearIntraday
            // 
            this.btnClearIntraday.Caption = "Clear Intraday Data";
            this.btnClearIntraday.Id = 6;
            this.btnClearIntraday.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnClearIntraday.ImageOptions.SvgImage")));
            this.btnClearIntraday.Name = "btnClearIntraday";
            toolTipTitleItem6.Text = "Clear Intraday Data";
            toolTipItem7.Text = "Clears intraday data from the currently selected symbol list, reverting back to end-of-day data only";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem7);
            this.btnClearIntraday.SuperTip = superToolTip6;
            // 
            // btnOpenSymbolListsFolder
            // 
            this.btnOpenSymbolListsFolder.Caption = "Open Symbol Lists Folder";
            this.btnOpenSymbolListsFolder.Id = 10;
            this.btnOpenSymbolListsFolder.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnOpenSymbolListsFolder.ImageOptions.SvgImage")));
            this.btnOpenSymbolListsFolder.Name = "btnOpenSymbolListsFolder";
            toolTipTitleItem7.Text = "Open Symbol Lists Folder";
            toolTipItem8.Text = "Opens the symbol lists folder in windows file explorer";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem8);
            this.btnOpenSymbolListsFolder.SuperTip = superToolTip7;
            this.btnOpenSymbolListsFolder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpenSymbolListsFolder_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlTop.Size = new System.Drawing.Size(224, 27);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 630);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlBottom.Size = new System.Drawing.Size(224, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 27);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 603);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(224, 27);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 603);
            // 
            // imageCollection16x16
            // 
            this.imageCollection16x16.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection16x16.ImageStream")));
            this.imageCollection16x16.Images.SetKeyName(0, "delete_black_16x16.png");
            this.imageCollection16x16.Images.SetKeyName(1, "filenew_16x16.png");
            this.imageCollection16x16.Images.SetKeyName(2, "refresh2_16x16.png");
            this.imageCollection16x16.Images.SetKeyName(3, "borderDownload_16x16.png");
            this.imageCollection16x16.Images.SetKeyName(4, "Button Cancel_16x16.png");
            this.imageCollection16x16.Images.SetKeyName(5, "Pencil_16x16.png");
            this.imageCollection16x16.Images.SetKeyName(6, "writemessage_black_16x16.png");
            this.imageCollection16x16.Images.SetKeyName(7, "star");
            // 
            // bar2
            // 
            this.bar2.BarName = "Cache Control Bar";
            this.bar2.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar2.FloatLocation = new System.Drawing.Point(3063, 246);
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEditList)});
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.Text = "Cache Control Bar";
            // 
            // colDisplayName
            // 
            this.colDisplayName.Caption = "Symbol List Name";
            this.colDisplayName.FieldName = "DisplayName";
            this.colDisplayName.Name = "colDisplayName";
            this.colDisplayName.Visible = true;
            this.colDisplayName.VisibleIndex = 0;
            // 
            // colConstituentCount
            // 
            this.colConstituentCount.AppearanceCell.Options.UseTextOptions = true;
            this.colConstituentCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colConstituentCount.Caption = "Symbol Count";
            this.colConstituentCount.FieldName = "ConstituentCount";
            this.colConstituentCount.Name = "colConstituentCount";
            this.colConstituentCount.Visible = true;
            this.colConstituentCount.VisibleIndex = 1;
            // 
            // ActiveSymbols
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(50, 0);
            this.Name = "ActiveSymbols";
            this.Size = new System.Drawing.Size(224, 630);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlListDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCache)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataProviderHeading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCacheStatusHeading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCacheStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLastUpdatedHeading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLastUpdated)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblListSourceName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblListSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection16x16)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colSymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colUse;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnNewList;
        private DevExpress.XtraBars.BarButtonItem btnEditList;
        private DevExpress.XtraBars.BarButtonItem btnDeleteList;
        private DevExpress.XtraBars.BarButtonItem btnUpdateList;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.Utils.ImageCollection imageCollection16x16;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraBars.BarButtonItem btnIntradayUpdate;
        private DevExpress.XtraBars.BarButtonItem btnClearIntraday;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDisplayName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colConstituentCount;
        private DevExpress.XtraLayout.SimpleLabelItem lblDataProviderHeading;
        private DevExpress.XtraLayout.SimpleLabelItem lblCacheStatusHeading;
        private SymbolListTreeLookupEditor symbolListTreeLookupEditor1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlListDropdown;
        private DevExpress.XtraLayout.SimpleLabelItem lblDataProvider;
        private DevExpress.XtraLayout.SimpleLabelItem lblCacheStatus;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraLayout.LayoutControlGroup groupCache;
        private DevExpress.XtraLayout.SimpleLabelItem lblLastUpdatedHeading;
        private DevExpress.XtraLayout.SimpleLabelItem lblLastUpdated;
        private DevExpress.XtraLayout.SimpleLabelItem lblListSourceName;
        private DevExpress.XtraLayout.SimpleLabelItem lblListSource;
        private DevExpress.XtraEditors.SimpleButton btnDeleteCache;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraBars.BarButtonItem btnOpenSymbolListsFolder;
    }
}
