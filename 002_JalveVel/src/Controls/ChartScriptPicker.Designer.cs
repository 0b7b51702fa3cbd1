namespace JalveVel.Controls;

partial class ChartScriptPicker
{
    private System.ComponentModel.IContainer components = null;

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartScriptPicker));
        DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
        DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
        DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
        DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
        DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
        DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
        DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
        DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
        DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem2 = new DevExpress.Utils.ToolTipSeparatorItem();
        DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
        DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
        DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
        DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
        DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem3 = new DevExpress.Utils.ToolTipSeparatorItem();
        DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
        DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
        DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
        DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
        DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem4 = new DevExpress.Utils.ToolTipSeparatorItem();
        DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
        gridScriptLibrary = new DevExpress.XtraGrid.GridControl();
        dataSet1 = new System.Data.DataSet();
        dataTableLibrary = new System.Data.DataTable();
        dataColumnIcon = new System.Data.DataColumn();
        dataColumnName = new System.Data.DataColumn();
        dataColumnCategory = new System.Data.DataColumn();
        dataColumnDisplayCategorySortOrder = new System.Data.DataColumn();
        dataColumnDisplayName = new System.Data.DataColumn();
        dataColumnLibraryItem = new System.Data.DataColumn();
        dataColumnFilename = new System.Data.DataColumn();
        dataColumnIsFavorite = new System.Data.DataColumn();
        dataColumnIsFavoriteDuplicate = new System.Data.DataColumn();
        dataColumnScriptGroup = new System.Data.DataColumn();
        dataColumnNamespace = new System.Data.DataColumn();
        gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
        colFavorite = new DevExpress.XtraGrid.Columns.GridColumn();
        repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
        colIcon = new DevExpress.XtraGrid.Columns.GridColumn();
        repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
        colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
        colDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
        colFilename = new DevExpress.XtraGrid.Columns.GridColumn();
        colScriptGroup = new DevExpress.XtraGrid.Columns.GridColumn();
        colNamespace = new DevExpress.XtraGrid.Columns.GridColumn();
        toolTipController1 = new DevExpress.Utils.ToolTipController(components);
        barManager1 = new DevExpress.XtraBars.BarManager(components);
        bar2 = new DevExpress.XtraBars.Bar();
        btnNew = new DevExpress.XtraBars.BarButtonItem();
        btnEditScript = new DevExpress.XtraBars.BarButtonItem();
        btnEditFile = new DevExpress.XtraBars.BarButtonItem();
        btnDelete = new DevExpress.XtraBars.BarButtonItem();
        barSubItemGroupBy = new DevExpress.XtraBars.BarSubItem();
        btnGroupByCategory = new DevExpress.XtraBars.BarButtonItem();
        btnGroupByCategoryGroup = new DevExpress.XtraBars.BarButtonItem();
        btnGroupByFile = new DevExpress.XtraBars.BarButtonItem();
        btnGroupByFileGroup = new DevExpress.XtraBars.BarButtonItem();
        barSubItemSortBy = new DevExpress.XtraBars.BarSubItem();
        barCheckSortByName = new DevExpress.XtraBars.BarCheckItem();
        barCheckSortByFile = new DevExpress.XtraBars.BarCheckItem();
        btnReset = new DevExpress.XtraBars.BarButtonItem();
        barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        imageCollection16x16 = new DevExpress.Utils.ImageCollection(components);
        ((System.ComponentModel.ISupportInitialize)gridScriptLibrary).BeginInit();
        ((System.ComponentModel.ISupportInitialize)dataSet1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)dataTableLibrary).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemPictureEdit1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)imageCollection16x16).BeginInit();
        SuspendLayout();
        // 
        // gridScriptLibrary
        // 
        gridScriptLibrary.DataMember = "Table1";
        gridScriptLibrary.DataSource = dataSet1;
        gridScriptLibrary.Dock = System.Windows.Forms.DockStyle.Fill;
        gridScriptLibrary.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        gridScriptLibrary.Location = new System.Drawing.Point(0, 27);
        gridScriptLibrary.MainView = gridView1;
        gridScriptLibrary.Name = "gridScriptLibrary";
        gridScriptLibrary.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemPictureEdit1, repositoryItemCheckEdit1 });
        gridScriptLibrary.Size = new System.Drawing.Size(508, 493);
        gridScriptLibrary.TabIndex = 0;
        gridScriptLibrary.ToolTipController = toolTipController1;
        gridScriptLibrary.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
        gridScriptLibrary.KeyDown += gridScriptLibrary_KeyDown;
        gridScriptLibrary.MouseDown += grid_MouseDown;
        gridScriptLibrary.MouseMove += grid_MouseMove;
        // 
        // dataSet1
        // 
        dataSet1.DataSetName = "NewDataSet";
        dataSet1.Tables.AddRange(new System.Data.DataTable[] { dataTableLibrary });
        // 
        // dataTableLibrary
        // 
        dataTableLibrary.Columns.AddRange(new System.Data.DataColumn[] { dataColumnIcon, dataColumnName, dataColumnCategory, dataColumnDisplayCategorySortOrder, dataColumnDisplayName, dataColumnLibraryItem, dataColumnFilename, dataColumnIsFavorite, dataColumnIsFavoriteDuplicate, dataColumnScriptGroup, dataColumnNamespace });
        dataTableLibrary.MinimumCapacity = 6000;
        dataTableLibrary.Namespace = "";
        dataTableLibrary.TableName = "Table1";
        // 
        // dataColumnIcon
        // 
        dataColumnIcon.Caption = "";
        dataColumnIcon.ColumnName = "Icon";
        dataColumnIcon.DataType = typeof(object);
        dataColumnIcon.DefaultValue = resources.GetObject("dataColumnIcon.DefaultValue");
        dataColumnIcon.Namespace = "";
        dataColumnIcon.ReadOnly = true;
        // 
        // dataColumnName
        // 
        dataColumnName.Caption = "Name";
        dataColumnName.ColumnName = "Name";
        dataColumnName.DefaultValue = resources.GetObject("dataColumnName.DefaultValue");
        dataColumnName.Namespace = "";
        // 
        // dataColumnCategory
        // 
        dataColumnCategory.Caption = "Category";
        dataColumnCategory.ColumnName = "Category";
        dataColumnCategory.DefaultValue = resources.GetObject("dataColumnCategory.DefaultValue");
        dataColumnCategory.Namespace = "";
        // 
        // dataColumnDisplayCategorySortOrder
        // 
        dataColumnDisplayCategorySortOrder.Caption = "DisplayCategorySortOrder";
        dataColumnDisplayCategorySortOrder.ColumnName = "DisplayCategorySortOrder";
        dataColumnDisplayCategorySortOrder.DefaultValue = resources.GetObject("dataColumnDisplayCategorySortOrder.DefaultValue");
        dataColumnDisplayCategorySortOrder.Namespace = "";
        // 
        // dataColumnDisplayName
        // 
        dataColumnDisplayName.Caption = "DisplayName";
        dataColumnDisplayName.ColumnName = "DisplayName";
        dataColumnDisplayName.DefaultValue = resources.GetObject("dataColumnDisplayName.DefaultValue");
        dataColumnDisplayName.Namespace = "";
        // 
        // dataColumnLibraryItem
        // 
        dataColumnLibraryItem.Caption = "LibraryItem";
        dataColumnLibraryItem.ColumnName = "LibraryItem";
        dataColumnLibraryItem.DataType = typeof(object);
        dataColumnLibraryItem.DefaultValue = resources.GetObject("dataColumnLibraryItem.DefaultValue");
        dataColumnLibraryItem.Namespace = "";
        // 
        // dataColumnFilename
        // 
        dataColumnFilename.Caption = "Filename";
        dataColumnFilename.ColumnName = "Filename";
        dataColumnFilename.DefaultValue = resources.GetObject("dataColumnFilename.DefaultValue");
        dataColumnFilename.Namespace = "";
        // 
        // dataColumnIsFavorite
        // 
        dataColumnIsFavorite.Caption = "IsFavorite";
        dataColumnIsFavorite.ColumnName = "IsFavorite";
        dataColumnIsFavorite.DataType = typeof(bool);
        dataColumnIsFavorite.DefaultValue = false;
        dataColumnIsFavorite.Namespace = "";
        // 
        // dataColumnIsFavoriteDuplicate
        // 
        dataColumnIsFavoriteDuplicate.Caption = "IsFavoriteDuplicate";
        dataColumnIsFavoriteDuplicate.ColumnName = "IsFavoriteDuplicate";
        dataColumnIsFavoriteDuplicate.DataType = typeof(bool);
        dataColumnIsFavoriteDuplicate.DefaultValue = false;
        dataColumnIsFavoriteDuplicate.Namespace = "";
        // 
        // dataColumnScriptGroup
        // 
        dataColumnScriptGroup.Caption = "ScriptGroup";
        dataColumnScriptGroup.ColumnName = "ScriptGroup";
        dataColumnScriptGroup.DefaultValue = resources.GetObject("dataColumnScriptGroup.DefaultValue");
        dataColumnScriptGroup.Namespace = "";
        // 
        // dataColumnNamespace
        // 
        dataColumnNamespace.Caption = "Namespace";
        dataColumnNamespace.ColumnName = "Namespace";
        dataColumnNamespace.DefaultValue = resources.GetObject("dataColumnNamespace.DefaultValue");
        dataColumnNamespace.Namespace = "";
        // 
        // gridView1
        // 
        gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colFavorite, colIcon, colCategory, colDisplayName, colFilename, colScriptGroup, colNamespace });
        gridView1.GridControl = gridScriptLibrary;
        gridView1.GroupCount = 1;
        gridView1.GroupFormat = "{1}";
        gridView1.Name = "gridView1";
        gridView1.OptionsBehavior.AllowIncrementalSearch = true;
        gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
        gridView1.OptionsSelection.MultiSelect = true;
        gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
        gridView1.OptionsView.ShowGroupPanel = false;
        gridView1.OptionsView.ShowIndicator = false;
        gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colCategory, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colDisplayName, DevExpress.Data.ColumnSortOrder.Ascending) });
        gridView1.RowClick += gridView1_RowClick;
        gridView1.ShowingEditor += gridView1_ShowingEditor;
        gridView1.EndSorting += gridView1_EndSorting;
        gridView1.FocusedRowChanged += gridView1_FocusedRowChanged;
        gridView1.CellValueChanged += gridView1_CellValueChanged;
        gridView1.CustomColumnSort += ChartScriptPicker_CustomColumnSort;
        // 
        // colFavorite
        // 
        colFavorite.ColumnEdit = repositoryItemCheckEdit1;
        colFavorite.FieldName = "IsFavorite";
        colFavorite.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
        colFavorite.Name = "colFavorite";
        colFavorite.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        colFavorite.OptionsColumn.ShowCaption = false;
        colFavorite.OptionsFilter.AllowAutoFilter = false;
        colFavorite.OptionsFilter.AllowFilter = false;
        colFavorite.ToolTip = favoriteHintText;
        colFavorite.Visible = true;
        colFavorite.VisibleIndex = 0;
        colFavorite.Width = 24;
        // 
        // repositoryItemCheckEdit1
        // 
        repositoryItemCheckEdit1.AutoHeight = false;
        repositoryItemCheckEdit1.AutoWidth = true;
        repositoryItemCheckEdit1.Caption = "Favorite";
        repositoryItemCheckEdit1.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgStar;
        repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
        repositoryItemCheckEdit1.EditValueChanged += repositoryItemCheckEdit1_EditValueChanged;
        // 
        // colIcon
        // 
        colIcon.ColumnEdit = repositoryItemPictureEdit1;
        colIcon.FieldName = "Icon";
        colIcon.Name = "colIcon";
        colIcon.OptionsColumn.FixedWidth = true;
        colIcon.OptionsColumn.ReadOnly = true;
        colIcon.OptionsColumn.ShowCaption = false;
        colIcon.Visible = true;
        colIcon.VisibleIndex = 1;
        colIcon.Width = 50;
        // 
        // repositoryItemPictureEdit1
        // 
        repositoryItemPictureEdit1.InitialImageOptions.Image = global::JalveVel.Properties.Resources.myscriptsicon_16x16;
        repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
        // 
        // colCategory
        // 
        colCategory.FieldName = "Category";
        colCategory.Name = "colCategory";
        colCategory.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        colCategory.Width = 264;
        // 
        // colDisplayName
        // 
        colDisplayName.Caption = "Name";
        colDisplayName.FieldName = "DisplayName";
        colDisplayName.Name = "colDisplayName";
        colDisplayName.Visible = true;
        colDisplayName.VisibleIndex = 2;
        // 
        // colFilename
        // 
        colFilename.Caption = "File";
        colFilename.FieldName = "Filename";
        colFilename.Name = "colFilename";
        colFilename.Width = 120;
        // 
        // colScriptGroup
        // 
        colScriptGroup.Caption = "Group";
        colScriptGroup.FieldName = "ScriptGroup";
        colScriptGroup.Name = "colScriptGroup";
        colScriptGroup.Width = 120;
        // 
        // colNamespace
        // 
        colNamespace.Caption = "Namespace";
        colNamespace.FieldName = "Namespace";
        colNamespace.Name = "colNamespace";
        colNamespace.Width = 140;
        // 
        // toolTipController1
        // 
        toolTipController1.GetActiveObjectInfo += toolTipController1_GetActiveObjectInfo;
        // 
        // barManager1
        // 
        barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar2 });
        barManager1.DockControls.Add(barDockControlTop);
        barManager1.DockControls.Add(barDockControlBottom);
        barManager1.DockControls.Add(barDockControlLeft);
        barManager1.DockControls.Add(barDockControlRight);
        barManager1.Form = this;
        barManager1.Images = imageCollection16x16;
        barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { btnNew, btnEditScript, btnEditFile, btnDelete, barSubItemGroupBy, btnGroupByCategory, btnGroupByCategoryGroup, btnGroupByFile, btnGroupByFileGroup, barSubItemSortBy, barCheckSortByName, barCheckSortByFile, btnReset });
        barManager1.MainMenu = bar2;
        barManager1.MaxItemId = 19;
        // 
        // bar2
        // 
        bar2.BarName = "Custom 3";
        bar2.DockCol = 0;
        bar2.DockRow = 0;
        bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
        bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(btnNew),
            new DevExpress.XtraBars.LinkPersistInfo(btnEditScript),
            new DevExpress.XtraBars.LinkPersistInfo(btnEditFile),
            new DevExpress.XtraBars.LinkPersistInfo(btnDelete),
            new DevExpress.XtraBars.LinkPersistInfo(barSubItemGroupBy, true),
            new DevExpress.XtraBars.LinkPersistInfo(barSubItemSortBy),
            new DevExpress.XtraBars.LinkPersistInfo(btnReset) });
        bar2.OptionsBar.AllowQuickCustomization = false;
        bar2.OptionsBar.DisableClose = true;
        bar2.OptionsBar.DisableCustomization = true;
        bar2.OptionsBar.DrawDragBorder = false;
        bar2.OptionsBar.MultiLine = true;
        bar2.OptionsBar.UseWholeRow = true;
        bar2.Text = "Custom 3";
        // 
        // btnNew
        // 
        btnNew.Caption = "New";
        btnNew.Id = 0;
        btnNew.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnNew.ImageOptions.SvgImage");
        btnNew.Name = "btnNew";
        toolTipTitleItem1.Text = "New Chart Script";
        toolTipItem1.Text = "Create a new chart script. A blank script will be added to MyScripts and opened in the editor where you can write your indicator or scan logic.";
        toolTipItem2.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
        toolTipItem2.Text = "<i>You can also paste a script from the clipboard or use the AI Script Builder.</i>";
        superToolTip1.Items.Add(toolTipTitleItem1);
        superToolTip1.Items.Add(toolTipItem1);
        superToolTip1.Items.Add(toolTipSeparatorItem1);
        superToolTip1.Items.Add(toolTipItem2);
        btnNew.SuperTip = superToolTip1;
        // 
        // btnEditScript
        // 
        btnEditScript.Caption = "Edit Script";
        btnEditScript.Id = 3;
        btnEditScript.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnEditScript.ImageOptions.SvgImage");
        btnEditScript.Name = "btnEditScript";
        toolTipTitleItem2.Text = "Edit Script";
        toolTipItem3.Text = "Opens the selected chart script in an editor with a live chart preview. Edit the script code, parameters, and see the results immediately on the chart.";
        toolTipItem4.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
        toolTipItem4.Text = "<i>Use this to quickly view or modify a single script.</i>";
        superToolTip2.Items.Add(toolTipTitleItem2);
        superToolTip2.Items.Add(toolTipItem3);
        superToolTip2.Items.Add(toolTipSeparatorItem2);
        superToolTip2.Items.Add(toolTipItem4);
        btnEditScript.SuperTip = superToolTip2;
        // 
        // btnEditFile
        // 
        btnEditFile.Caption = "Edit File";
        btnEditFile.Id = 2;
        btnEditFile.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnEditFile.ImageOptions.SvgImage");
        btnEditFile.Name = "btnEditFile";
        toolTipTitleItem3.Text = "Edit Script File";
        toolTipItem5.Text = resources.GetString("toolTipItem5.Text");
        toolTipItem6.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
        toolTipItem6.Text = "<i>The selected script will be highlighted in the tree when the designer opens.</i>";
        superToolTip3.Items.Add(toolTipTitleItem3);
        superToolTip3.Items.Add(toolTipItem5);
        superToolTip3.Items.Add(toolTipSeparatorItem3);
        superToolTip3.Items.Add(toolTipItem6);
        btnEditFile.SuperTip = superToolTip3;
        // 
        // btnDelete
        // 
        btnDelete.Caption = "Delete";
        btnDelete.Id = 18;
        btnDelete.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnDelete.ImageOptions.SvgImage");
        btnDelete.Name = "btnDelete";
        toolTipTitleItem4.Text = "Delete Chart Script";
        toolTipItem7.Text = "Permanently removes the selected script from its source XML file and recompiles the DLL. This cannot be undone.";
        toolTipItem8.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
        toolTipItem8.Text = "<i>System scripts will prompt with an extra warning since they will be restored on the next software update.</i>";
        superToolTip4.Items.Add(toolTipTitleItem4);
        superToolTip4.Items.Add(toolTipItem7);
        superToolTip4.Items.Add(toolTipSeparatorItem4);
        superToolTip4.Items.Add(toolTipItem8);
        btnDelete.SuperTip = superToolTip4;
        // 
        // barSubItemGroupBy
        // 
        barSubItemGroupBy.Caption = "Group By";
        barSubItemGroupBy.Id = 12;
        barSubItemGroupBy.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("barSubItemGroupBy.ImageOptions.SvgImage");
        barSubItemGroupBy.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(btnGroupByCategory),
            new DevExpress.XtraBars.LinkPersistInfo(btnGroupByCategoryGroup),
            new DevExpress.XtraBars.LinkPersistInfo(btnGroupByFile),
            new DevExpress.XtraBars.LinkPersistInfo(btnGroupByFileGroup) });
        barSubItemGroupBy.Name = "barSubItemGroupBy";
        barSubItemGroupBy.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        // 
        // btnGroupByCategory
        // 
        btnGroupByCategory.Caption = "Category";
        btnGroupByCategory.Id = 16;
        btnGroupByCategory.Name = "btnGroupByCategory";
        btnGroupByCategory.ItemClick += btnGroupByCategory_ItemClick;
        // 
        // btnGroupByCategoryGroup
        // 
        btnGroupByCategoryGroup.Caption = "Category / Group";
        btnGroupByCategoryGroup.Id = 13;
        btnGroupByCategoryGroup.Name = "btnGroupByCategoryGroup";
        btnGroupByCategoryGroup.ItemClick += btnGroupByCategoryGroup_ItemClick;
        // 
        // btnGroupByFile
        // 
        btnGroupByFile.Caption = "File";
        btnGroupByFile.Id = 17;
        btnGroupByFile.Name = "btnGroupByFile";
        btnGroupByFile.ItemClick += btnGroupByFile_ItemClick;
        // 
        // btnGroupByFileGroup
        // 
        btnGroupByFileGroup.Caption = "File / Group";
        btnGroupByFileGroup.Id = 14;
        btnGroupByFileGroup.Name = "btnGroupByFileGroup";
        btnGroupByFileGroup.ItemClick += btnGroupByFileGroup_ItemClick;
        // 
        // barSubItemSortBy
        // 
        barSubItemSortBy.Caption = "Sort By";
        barSubItemSortBy.Id = 8;
        barSubItemSortBy.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("barSubItemSortBy.ImageOptions.SvgImage");
        barSubItemSortBy.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(barCheckSortByName),
            new DevExpress.XtraBars.LinkPersistInfo(barCheckSortByFile) });
        barSubItemSortBy.Name = "barSubItemSortBy";
        barSubItemSortBy.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        // 
        // barCheckSortByName
        // 
        barCheckSortByName.BindableChecked = true;
        barCheckSortByName.Caption = "Name";
        barCheckSortByName.Checked = true;
        barCheckSortByName.Id = 9;
        barCheckSortByName.Name = "barCheckSortByName";
        barCheckSortByName.ItemClick += barCheckSortByName_ItemClick;
        // 
        // barCheckSortByFile
        // 
        barCheckSortByFile.Caption = "File";
        barCheckSortByFile.Id = 10;
        barCheckSortByFile.Name = "barCheckSortByFile";
        barCheckSortByFile.ItemClick += barCheckSortByFile_ItemClick;
        // 
        // btnReset
        // 
        btnReset.Caption = "Reset";
        btnReset.Id = 15;
        btnReset.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnReset.ImageOptions.SvgImage");
        btnReset.Name = "btnReset";
        btnReset.ItemClick += btnReset_ItemClick;
        // 
        // barDockControlTop
        // 
        barDockControlTop.CausesValidation = false;
        barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
        barDockControlTop.Location = new System.Drawing.Point(0, 0);
        barDockControlTop.Manager = barManager1;
        barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        barDockControlTop.Size = new System.Drawing.Size(508, 27);
        // 
        // barDockControlBottom
        // 
        barDockControlBottom.CausesValidation = false;
        barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        barDockControlBottom.Location = new System.Drawing.Point(0, 520);
        barDockControlBottom.Manager = barManager1;
        barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        barDockControlBottom.Size = new System.Drawing.Size(508, 0);
        // 
        // barDockControlLeft
        // 
        barDockControlLeft.CausesValidation = false;
        barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
        barDockControlLeft.Location = new System.Drawing.Point(0, 27);
        barDockControlLeft.Manager = barManager1;
        barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        barDockControlLeft.Size = new System.Drawing.Size(0, 493);
        // 
        // barDockControlRight
        // 
        barDockControlRight.CausesValidation = false;
        barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
        barDockControlRight.Location = new System.Drawing.Point(508, 27);
        barDockControlRight.Manager = barManager1;
        barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        barDockControlRight.Size = new System.Drawing.Size(0, 493);
        // 
        // imageCollection16x16
        // 
        imageCollection16x16.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection16x16.ImageStream");
        imageCollection16x16.Images.SetKeyName(0, "Button Cancel_16x16.png");
        imageCollection16x16.Images.SetKeyName(1, "filenew_16x16.png");
        imageCollection16x16.Images.SetKeyName(2, "scripteditorscripticon.png");
        // 
        // ChartScriptPicker
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        Controls.Add(gridScriptLibrary);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        Name = "ChartScriptPicker";
        Size = new System.Drawing.Size(508, 520);
        Load += ChartScriptPicker_Load;
        ((System.ComponentModel.ISupportInitialize)gridScriptLibrary).EndInit();
        ((System.ComponentModel.ISupportInitialize)dataSet1).EndInit();
        ((System.ComponentModel.ISupportInitialize)dataTableLibrary).EndInit();
        ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemPictureEdit1).EndInit();
        ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
        ((System.ComponentModel.ISupportInitialize)imageCollection16x16).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    private DevExpress.XtraGrid.GridControl gridScriptLibrary;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
    private DevExpress.Utils.ToolTipController toolTipController1;
    private System.Data.DataSet dataSet1;
    private System.Data.DataTable dataTableLibrary;
    private System.Data.DataColumn dataColumnIcon;
    private System.Data.DataColumn dataColumnName;
    private System.Data.DataColumn dataColumnCategory;
    private DevExpress.XtraGrid.Columns.GridColumn colIcon;
    private DevExpress.XtraGrid.Columns.GridColumn colCategory;
    private DevExpress.XtraGrid.Columns.GridColumn colFavorite;
    private DevExpress.XtraGrid.Columns.GridColumn colFilename;
    private System.Data.DataColumn dataColumnDisplayCategorySortOrder;
    private System.Data.DataColumn dataColumnDisplayName;
    private System.Data.DataColumn dataColumnLibraryItem;
    private System.Data.DataColumn dataColumnFilename;
    private System.Data.DataColumn dataColumnIsFavorite;
    private System.Data.DataColumn dataColumnIsFavoriteDuplicate;
    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarButtonItem btnNew;
    private DevExpress.XtraBars.BarButtonItem btnEditScript;
    private DevExpress.XtraBars.BarButtonItem btnEditFile;
    private DevExpress.XtraBars.BarButtonItem btnDelete;
    private DevExpress.XtraBars.BarButtonItem btnReset;
    private DevExpress.XtraBars.BarSubItem barSubItemGroupBy;
    private DevExpress.XtraBars.BarButtonItem btnGroupByCategory;
    private DevExpress.XtraBars.BarButtonItem btnGroupByCategoryGroup;
    private DevExpress.XtraBars.BarButtonItem btnGroupByFile;
    private DevExpress.XtraBars.BarButtonItem btnGroupByFileGroup;
    private DevExpress.XtraBars.BarSubItem barSubItemSortBy;
    private DevExpress.XtraBars.BarCheckItem barCheckSortByName;
    private DevExpress.XtraBars.BarCheckItem barCheckSortByFile;
    private DevExpress.Utils.ImageCollection imageCollection16x16;
    private DevExpress.XtraGrid.Columns.GridColumn colDisplayName;
    private DevExpress.XtraGrid.Columns.GridColumn colScriptGroup;
    private DevExpress.XtraGrid.Columns.GridColumn colNamespace;
    private System.Data.DataColumn dataColumnScriptGroup;
    private System.Data.DataColumn dataColumnNamespace;
    private DevExpress.XtraBars.Bar bar2;
}
