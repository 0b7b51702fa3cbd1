using System.Data;
using DevExpress.XtraGrid.Columns;

namespace JalveVel.Controls {
    partial class ExcelTemplatePicker {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExcelTemplatePicker));
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            this.detailGrid = new DevExpress.XtraGrid.GridControl();
            this.gridViewTemplates = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFavorite = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.dpiAwareImageCollection1 = new DevExpress.Utils.DPIAwareImageCollection(this.components);
            this.colTemplateName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTemplateSort = new DevExpress.XtraGrid.Columns.GridColumn();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.masterGrid = new DevExpress.XtraGrid.GridControl();
            this.layoutViewCategories = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.colCatName = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colCatIcon = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.layoutViewField_layoutViewColumn1_1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colSortOrder = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn1_2 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewCard1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemTemplates = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCategories = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.simpleLabelItem1 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.simpleLabelItem2 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnReset = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenFolder = new DevExpress.XtraBars.BarButtonItem();
            this.btnSearch = new DevExpress.XtraBars.BarButtonItem();
            this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.detailGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masterGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCategories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCategories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // detailGrid
            // 
            this.detailGrid.AllowDrop = true;
            this.detailGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(2);
            this.detailGrid.Location = new System.Drawing.Point(2, 19);
            this.detailGrid.MainView = this.gridViewTemplates;
            this.detailGrid.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.detailGrid.Name = "detailGrid";
            this.detailGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.detailGrid.Size = new System.Drawing.Size(199, 608);
            this.detailGrid.TabIndex = 0;
            this.detailGrid.ToolTipController = this.toolTipController1;
            this.detailGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTemplates});
            this.detailGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.detailGrid_DragDrop);
            this.detailGrid.DragOver += new System.Windows.Forms.DragEventHandler(this.detailGrid_DragOver);
            // 
            // gridViewTemplates
            // 
            this.gridViewTemplates.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFavorite,
            this.colTemplateName,
            this.colTemplateSort});
            this.gridViewTemplates.GridControl = this.detailGrid;
            this.gridViewTemplates.Images = this.dpiAwareImageCollection1;
            this.gridViewTemplates.Name = "gridViewTemplates";
            this.gridViewTemplates.OptionsBehavior.AutoPopulateColumns = false;
            this.gridViewTemplates.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.Inplace;
            this.gridViewTemplates.OptionsView.ColumnAutoWidth = false;
            this.gridViewTemplates.OptionsView.ShowGroupPanel = false;
            this.gridViewTemplates.OptionsView.ShowIndicator = false;
            this.gridViewTemplates.RowHeight = 50;
            this.gridViewTemplates.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridViewTemplates_RowClick);
            this.gridViewTemplates.StartSorting += new System.EventHandler(this.gridViewTemplates_StartSorting);
            this.gridViewTemplates.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewTemplates_FocusedRowChanged);
            this.gridViewTemplates.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewTemplates_CellValueChanged);
            this.gridViewTemplates.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewTemplates_KeyDown);
            this.gridViewTemplates.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewTemplates_MouseDown);
            this.gridViewTemplates.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridViewTemplates_MouseMove);
            // 
            // colFavorite
            // 
            this.colFavorite.AppearanceHeader.Image = ((System.Drawing.Image)(resources.GetObject("colFavorite.AppearanceHeader.Image")));
            this.colFavorite.AppearanceHeader.Options.UseImage = true;
            this.colFavorite.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colFavorite.FieldName = "IsFavorite";
            this.colFavorite.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colFavorite.ImageOptions.Alignment = System.Drawing.StringAlignment.Center;
            this.colFavorite.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("colFavorite.ImageOptions.SvgImage")));
            this.colFavorite.Name = "colFavorite";
            this.colFavorite.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colFavorite.OptionsColumn.ShowCaption = false;
            this.colFavorite.OptionsFilter.AllowAutoFilter = false;
            this.colFavorite.OptionsFilter.AllowFilter = false;
            this.colFavorite.Visible = true;
            this.colFavorite.VisibleIndex = 0;
            this.colFavorite.Width = 24;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEdit1.Appearance.Image")));
            this.repositoryItemCheckEdit1.Appearance.Options.UseImage = true;
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.AutoWidth = true;
            this.repositoryItemCheckEdit1.Caption = "Favorite";
            this.repositoryItemCheckEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.repositoryItemCheckEdit1.ImageOptions.ImageIndexChecked = 1;
            this.repositoryItemCheckEdit1.ImageOptions.ImageIndexUnchecked = 0;
            this.repositoryItemCheckEdit1.ImageOptions.Images = this.dpiAwareImageCollection1;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit1_EditValueChanged);
            // 
            // dpiAwareImageCollection1
            // 
            this.dpiAwareImageCollection1.Images.AddRange(new DevExpress.Utils.DefaultImage[] {
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("favorite_disabled16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
            new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("favorite_disabled32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("favorite16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
            new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("favorite32x32.png"), 192)})});
            this.dpiAwareImageCollection1.Owner = this;
            this.dpiAwareImageCollection1.Stream = ((DevExpress.Utils.DPIAwareImageCollectionStreamer)(resources.GetObject("dpiAwareImageCollection1.Stream")));
            // 
            // colTemplateName
            // 
            this.colTemplateName.Caption = "Name";
            this.colTemplateName.FieldName = "Name";
            this.colTemplateName.Name = "colTemplateName";
            this.colTemplateName.OptionsColumn.AllowEdit = false;
            this.colTemplateName.OptionsFilter.AllowAutoFilter = false;
            this.colTemplateName.Visible = true;
            this.colTemplateName.VisibleIndex = 1;
            this.colTemplateName.Width = 911;
            // 
            // colTemplateSort
            // 
            this.colTemplateSort.FieldName = "Order";
            this.colTemplateSort.Name = "colTemplateSort";
            this.colTemplateSort.OptionsFilter.AllowAutoFilter = false;
            // 
            // toolTipController1
            // 
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // masterGrid
            // 
            this.masterGrid.AllowDrop = true;
            this.masterGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(2);
            this.masterGrid.Location = new System.Drawing.Point(215, 19);
            this.masterGrid.MainView = this.layoutViewCategories;
            this.masterGrid.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.masterGrid.Name = "masterGrid";
            this.masterGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit2});
            this.masterGrid.Size = new System.Drawing.Size(108, 608);
            this.masterGrid.TabIndex = 1;
            this.masterGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.layoutViewCategories});
            this.masterGrid.DragDrop += masterGrid_DragDrop;
            this.masterGrid.DragOver += masterGrid_DragOver;
            // 
            // layoutViewCategories
            // 
            this.layoutViewCategories.CardMinSize = new System.Drawing.Size(98, 127);
            this.layoutViewCategories.Columns.AddRange(new DevExpress.XtraGrid.Columns.LayoutViewColumn[] {
            this.colCatName,
            this.colCatIcon,
            this.colSortOrder});
            this.layoutViewCategories.GridControl = this.masterGrid;
            this.layoutViewCategories.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_layoutViewColumn1_2,
            this.layoutViewField_layoutViewColumn1});
            this.layoutViewCategories.Name = "layoutViewCategories";
            this.layoutViewCategories.OptionsBehavior.Editable = false;
            this.layoutViewCategories.OptionsCustomization.AllowFilter = false;
            this.layoutViewCategories.OptionsCustomization.AllowSort = false;
            this.layoutViewCategories.OptionsCustomization.ShowGroupLayout = false;
            this.layoutViewCategories.OptionsItemText.TextToControlDistance = 1;
            this.layoutViewCategories.OptionsMultiRecordMode.StretchCardToViewHeight = true;
            this.layoutViewCategories.OptionsMultiRecordMode.StretchCardToViewWidth = true;
            this.layoutViewCategories.OptionsView.CardArrangeRule = DevExpress.XtraGrid.Views.Layout.LayoutCardArrangeRule.AllowPartialCards;
            this.layoutViewCategories.OptionsView.CardsAlignment = DevExpress.XtraGrid.Views.Layout.CardsAlignment.Near;
            this.layoutViewCategories.OptionsView.ShowCardCaption = false;
            this.layoutViewCategories.OptionsView.ShowCardExpandButton = false;
            this.layoutViewCategories.OptionsView.ShowCardFieldBorders = true;
            this.layoutViewCategories.OptionsView.ShowCardLines = false;
            this.layoutViewCategories.OptionsView.ShowHeaderPanel = false;
            this.layoutViewCategories.OptionsView.ViewMode = DevExpress.XtraGrid.Views.Layout.LayoutViewMode.Column;
            this.layoutViewCategories.TemplateCard = this.layoutViewCard1;
            this.layoutViewCategories.ViewCaption = "Category";
            this.layoutViewCategories.CardClick += new DevExpress.XtraGrid.Views.Layout.Events.CardClickEventHandler(this.layoutViewCategories_CardClick);
            this.layoutViewCategories.MouseDown += new System.Windows.Forms.MouseEventHandler(this.layoutViewCategories_MouseDown);
            this.layoutViewCategories.MouseMove += new System.Windows.Forms.MouseEventHandler(this.layoutViewCategories_MouseMove);
            // 
            // colCatName
            // 
            this.colCatName.Caption = "Category";
            this.colCatName.FieldName = "Name";
            this.colCatName.LayoutViewField = this.layoutViewField_layoutViewColumn1;
            this.colCatName.Name = "colCatName";
            // 
            // layoutViewField_layoutViewColumn1
            // 
            this.layoutViewField_layoutViewColumn1.EditorPreferredWidth = 20;
            this.layoutViewField_layoutViewColumn1.Location = new System.Drawing.Point(0, 0);
            this.layoutViewField_layoutViewColumn1.Name = "layoutViewField_layoutViewColumn1";
            this.layoutViewField_layoutViewColumn1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutViewField_layoutViewColumn1.Size = new System.Drawing.Size(105, 150);
            this.layoutViewField_layoutViewColumn1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn1.TextVisible = false;
            // 
            // colCatIcon
            // 
            this.colCatIcon.Caption = "Icon";
            this.colCatIcon.ColumnEdit = this.repositoryItemPictureEdit2;
            this.colCatIcon.FieldName = "Icon";
            this.colCatIcon.LayoutViewField = this.layoutViewField_layoutViewColumn1_1;
            this.colCatIcon.Name = "colCatIcon";
            // 
            // repositoryItemPictureEdit2
            // 
            this.repositoryItemPictureEdit2.InitialImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("repositoryItemPictureEdit2.InitialImageOptions.Image")));
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            this.repositoryItemPictureEdit2.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.StretchVertical;
            // 
            // layoutViewField_layoutViewColumn1_1
            // 
            this.layoutViewField_layoutViewColumn1_1.EditorPreferredWidth = 100;
            this.layoutViewField_layoutViewColumn1_1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("layoutViewField_layoutViewColumn1_1.ImageOptions.Image")));
            this.layoutViewField_layoutViewColumn1_1.Location = new System.Drawing.Point(0, 0);
            this.layoutViewField_layoutViewColumn1_1.Name = "layoutViewField_layoutViewColumn1_1";
            this.layoutViewField_layoutViewColumn1_1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutViewField_layoutViewColumn1_1.Size = new System.Drawing.Size(100, 122);
            this.layoutViewField_layoutViewColumn1_1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn1_1.TextVisible = false;
            // 
            // colSortOrder
            // 
            this.colSortOrder.Caption = "Sort Order";
            this.colSortOrder.FieldName = "Order";
            this.colSortOrder.LayoutViewField = this.layoutViewField_layoutViewColumn1_2;
            this.colSortOrder.Name = "colSortOrder";
            // 
            // layoutViewField_layoutViewColumn1_2
            // 
            this.layoutViewField_layoutViewColumn1_2.EditorPreferredWidth = 8;
            this.layoutViewField_layoutViewColumn1_2.Location = new System.Drawing.Point(0, 0);
            this.layoutViewField_layoutViewColumn1_2.Name = "layoutViewField_layoutViewColumn1_2";
            this.layoutViewField_layoutViewColumn1_2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutViewField_layoutViewColumn1_2.Size = new System.Drawing.Size(105, 150);
            this.layoutViewField_layoutViewColumn1_2.TextSize = new System.Drawing.Size(42, 16);
            // 
            // layoutViewCard1
            // 
            this.layoutViewCard1.CustomizationFormText = "TemplateCard";
            this.layoutViewCard1.GroupBordersVisible = false;
            this.layoutViewCard1.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_layoutViewColumn1_1});
            this.layoutViewCard1.Name = "layoutViewCard1";
            this.layoutViewCard1.OptionsItemText.TextToControlDistance = 1;
            this.layoutViewCard1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutViewCard1.Text = "TemplateCard";
            this.layoutViewCard1.TextLocation = DevExpress.Utils.Locations.Default;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.detailGrid);
            this.layoutControl1.Controls.Add(this.masterGrid);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 27);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(446, -1287, 712, 657);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(325, 629);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemTemplates,
            this.layoutControlItemCategories,
            this.splitterItem1,
            this.simpleLabelItem1,
            this.simpleLabelItem2});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(325, 629);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemTemplates
            // 
            this.layoutControlItemTemplates.Control = this.detailGrid;
            this.layoutControlItemTemplates.Location = new System.Drawing.Point(0, 17);
            this.layoutControlItemTemplates.MinSize = new System.Drawing.Size(106, 26);
            this.layoutControlItemTemplates.Name = "layoutControlItemTemplates";
            this.layoutControlItemTemplates.Size = new System.Drawing.Size(203, 612);
            this.layoutControlItemTemplates.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemTemplates.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemTemplates.TextVisible = false;
            // 
            // layoutControlItemCategories
            // 
            this.layoutControlItemCategories.Control = this.masterGrid;
            this.layoutControlItemCategories.Location = new System.Drawing.Point(213, 17);
            this.layoutControlItemCategories.MinSize = new System.Drawing.Size(106, 26);
            this.layoutControlItemCategories.Name = "layoutControlItemCategories";
            this.layoutControlItemCategories.Size = new System.Drawing.Size(112, 612);
            this.layoutControlItemCategories.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemCategories.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCategories.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.Location = new System.Drawing.Point(203, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(10, 629);
            // 
            // simpleLabelItem1
            // 
            this.simpleLabelItem1.AllowHotTrack = false;
            this.simpleLabelItem1.AppearanceItemCaption.Options.UseTextOptions = true;
            this.simpleLabelItem1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.simpleLabelItem1.Location = new System.Drawing.Point(0, 0);
            this.simpleLabelItem1.Name = "simpleLabelItem1";
            this.simpleLabelItem1.Size = new System.Drawing.Size(203, 17);
            this.simpleLabelItem1.Text = "Template";
            this.simpleLabelItem1.TextSize = new System.Drawing.Size(46, 13);
            // 
            // simpleLabelItem2
            // 
            this.simpleLabelItem2.AllowHotTrack = false;
            this.simpleLabelItem2.AppearanceItemCaption.Options.UseTextOptions = true;
            this.simpleLabelItem2.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.simpleLabelItem2.Location = new System.Drawing.Point(213, 0);
            this.simpleLabelItem2.Name = "simpleLabelItem2";
            this.simpleLabelItem2.Size = new System.Drawing.Size(112, 17);
            this.simpleLabelItem2.Text = "Category";
            this.simpleLabelItem2.TextSize = new System.Drawing.Size(46, 13);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnReset,
            this.btnOpenFolder,
            this.btnSearch,
            this.btnDelete});
            this.barManager1.MaxItemId = 6;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnReset),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOpenFolder),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSearch),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDelete)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // btnReset
            // 
            this.btnReset.Caption = "Reset";
            this.btnReset.Id = 2;
            this.btnReset.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnReset.ImageOptions.SvgImage")));
            this.btnReset.Name = "btnReset";
            this.btnReset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnReset_ItemClick);
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Caption = "Open Templates Folder";
            this.btnOpenFolder.Id = 3;
            this.btnOpenFolder.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnOpenFolder.ImageOptions.SvgImage")));
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpenFolder_ItemClick);
            // 
            // btnSearch
            // 
            this.btnSearch.Caption = "Search";
            this.btnSearch.Id = 4;
            this.btnSearch.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnSearch.ImageOptions.SvgImage")));
            this.btnSearch.Name = "btnSearch";
            toolTipTitleItem3.Text = "Search Templates";
            superToolTip2.Items.Add(toolTipTitleItem3);
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Opens a browser window showing the complete library of templates with descriptions and category information.";
            superToolTip2.Items.Add(toolTipItem2);
            this.btnSearch.SuperTip = superToolTip2;
            this.btnSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnSearch_ItemClick);
            // 
            // btnDelete
            // 
            this.btnDelete.Caption = "Delete";
            this.btnDelete.Enabled = false;
            this.btnDelete.Id = 5;
            this.btnDelete.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnDelete.ImageOptions.SvgImage")));
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDelete_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.barDockControlTop.Size = new System.Drawing.Size(325, 27);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 656);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.barDockControlBottom.Size = new System.Drawing.Size(325, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 27);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 629);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(325, 27);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 629);
            // 
            // ExcelTemplatePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "ExcelTemplatePicker";
            this.Size = new System.Drawing.Size(325, 656);
            ((System.ComponentModel.ISupportInitialize)(this.detailGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.masterGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCategories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCategories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.GridControl detailGrid;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTemplates;
        private DevExpress.XtraGrid.GridControl masterGrid;
        private DevExpress.XtraGrid.Views.Layout.LayoutView layoutViewCategories;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colCatName;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colCatIcon;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCategories;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTemplates;
        private DevExpress.XtraGrid.Columns.GridColumn colTemplateName;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colSortOrder;
        private DevExpress.XtraGrid.Columns.GridColumn colTemplateSort;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnReset;
        private DevExpress.XtraBars.BarButtonItem btnOpenFolder;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        public event System.EventHandler<Business.ExcelTemplateLibraryItemEventArgs> LibraryItemSelected;
        private void onLibraryItemSelected(Business.ExcelTemplateLibraryItem li) {
            if(LibraryItemSelected != null) {
                LibraryItemSelected(this, new Business.ExcelTemplateLibraryItemEventArgs() { LibraryItem = li });
            }
        }

        private GridColumn colFavorite;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem1;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem2;
        private DevExpress.Utils.DPIAwareImageCollection dpiAwareImageCollection1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn1_1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn1_2;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard1;
        private DevExpress.XtraBars.BarButtonItem btnSearch;
        private Dictionary<string, string> categorySelectedTemplateLookup = new();
        private const string STR_Icon = "Icon";
        private DataTable templateTable;

        private int categoryDropTargetRowHandle = -1;
        private AutoScrollHelper categoriesAutoScrollHelper;
        private bool focusedCategoryRowChanged = false;
        private bool templateLibraryItemSelectedHandled = false;
        private DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo categoryDownHitInfo = null;
        private DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo templateDownHitInfo = null;
        private int templateDropTargetRowHandle = -1;
        private string preResetSelectedCategory = String.Empty;
        private string preResetSelectedTemplate = String.Empty;
        private bool restorePreResetSelection { get; set; }
        private DevExpress.XtraBars.BarButtonItem btnDelete;
    }
}
