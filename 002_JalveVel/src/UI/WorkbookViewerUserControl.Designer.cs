using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace JalveVel.UI
{
    partial class WorkbookViewerUserControl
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
            if (disposing)
            {
                sgServices.Dispose();
                if (components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkbookViewerUserControl));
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
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem19 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem18 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem20 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem19 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip20 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem21 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem20 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip21 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem22 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem21 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip22 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem23 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem22 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip23 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem24 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem23 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem25 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip24 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem26 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem24 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip25 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem25 = new DevExpress.Utils.ToolTipItem();
            this.workbookView1 = new SpreadsheetGear.Windows.Forms.WorkbookView();
            this.formulaBar1 = new SpreadsheetGear.Windows.Forms.FormulaBar();
            this.notePanel = new JalveVel.Controls.CustomNotePanel();
            this.imageCollection16x16 = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnRun = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenReport = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddEntries = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddExits = new DevExpress.XtraBars.BarButtonItem();
            this.barEditEntryDate = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemDateEditEntry = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.barEditExitDate = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemDateEditExit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.btnCreateSymbolList = new DevExpress.XtraBars.BarButtonItem();
            this.btnSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.btnViewChart = new DevExpress.XtraBars.BarButtonItem();
            this.btnCopyColumn = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertColumn = new DevExpress.XtraBars.BarButtonItem();
            this.btnAllowEditing = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenLinkedDoc = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddToFavoritesWatchList = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenFavorites = new DevExpress.XtraBars.BarButtonItem();
            this.btnResetFavorites = new DevExpress.XtraBars.BarButtonItem();
            this.btnGenerateIndexlist = new DevExpress.XtraBars.BarButtonItem();
            this.btnFreezePanes = new DevExpress.XtraBars.BarButtonItem();
            this.btnZoomIn = new DevExpress.XtraBars.BarButtonItem();
            this.btnZoomOut = new DevExpress.XtraBars.BarButtonItem();
            this.btnZoom100 = new DevExpress.XtraBars.BarButtonItem();
            this.btnShowHeadings = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnCalculateNow = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckItemResort = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemRefilter = new DevExpress.XtraBars.BarCheckItem();
            this.btnImportToDesign = new DevExpress.XtraBars.BarButtonItem();
            this.btnPostSimActions = new DevExpress.XtraBars.BarButtonItem();
            this.imageCollection32x32 = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.groupReport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupWatchLists = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageCalculation = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupTools = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupSelection = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupTradeSimulation = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupImport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.xtraSaveFileDialog1 = new DevExpress.XtraEditors.XtraSaveFileDialog(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.lblHeader = new DevExpress.XtraEditors.LabelControl();
            this.btnMoreInfo = new DevExpress.XtraEditors.SimpleButton();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection16x16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditEntry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditEntry.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditExit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditExit.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection32x32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // workbookView1
            // 
            this.workbookView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workbookView1.FormulaBar = this.formulaBar1;
            this.workbookView1.Location = new System.Drawing.Point(0, 193);
            this.workbookView1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.workbookView1.Name = "workbookView1";
            this.workbookView1.Size = new System.Drawing.Size(1532, 486);
            this.workbookView1.TabIndex = 0;
            this.workbookView1.WorkbookSetState = resources.GetString("workbookView1.WorkbookSetState");
            // 
            // formulaBar1
            // 
            this.formulaBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.formulaBar1.Location = new System.Drawing.Point(0, 164);
            this.formulaBar1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.formulaBar1.Name = "formulaBar1";
            this.formulaBar1.Size = new System.Drawing.Size(1532, 29);
            this.formulaBar1.TabIndex = 5;
            this.formulaBar1.TabStop = false;
            // 
            // notePanel
            // 
            this.notePanel.BackColor = System.Drawing.SystemColors.Info;
            this.notePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.notePanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.notePanel.ForeColor = System.Drawing.SystemColors.InfoText;
            this.notePanel.Location = new System.Drawing.Point(0, 679);
            this.notePanel.Name = "notePanel";
            this.notePanel.Size = new System.Drawing.Size(1532, 42);
            this.notePanel.TabIndex = 6;
            this.notePanel.TabStop = false;
            this.notePanel.Text = "Standard worksheet. You can edit and save this workbook.";
            // 
            // imageCollection16x16
            // 
            this.imageCollection16x16.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection16x16.ImageStream")));
            this.imageCollection16x16.Images.SetKeyName(0, "cells_column_new.png");
            this.imageCollection16x16.Images.SetKeyName(1, "cells_column_insert.png");
            this.imageCollection16x16.Images.SetKeyName(2, "cells-logs.png");
            this.imageCollection16x16.Images.SetKeyName(3, "sheet-link.png");
            this.imageCollection16x16.Images.SetKeyName(4, "document_spreadsheet_template-remove.png");
            this.imageCollection16x16.Images.SetKeyName(5, "document_spreadsheet_template-edit.png");
            this.imageCollection16x16.Images.SetKeyName(6, "sheet-favorite2.png");
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ApplicationButtonText = null;
            this.ribbonControl1.AutoSizeItems = true;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Images = this.imageCollection16x16;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.btnRun,
            this.btnOpenReport,
            this.btnAddEntries,
            this.btnAddExits,
            this.barEditEntryDate,
            this.barEditExitDate,
            this.btnCreateSymbolList,
            this.btnSaveAs,
            this.btnSave,
            this.btnViewChart,
            this.btnCopyColumn,
            this.btnInsertColumn,
            this.btnAllowEditing,
            this.btnOpenLinkedDoc,
            this.btnAddToFavoritesWatchList,
            this.btnOpenFavorites,
            this.btnResetFavorites,
            this.btnGenerateIndexlist,
            this.btnFreezePanes,
            this.btnZoomIn,
            this.btnZoomOut,
            this.btnZoom100,
            this.btnShowHeadings,
            this.barBtnCalculateNow,
            this.barCheckItemResort,
            this.barCheckItemRefilter,
            this.btnImportToDesign,
            this.btnPostSimActions});
            this.ribbonControl1.LargeImages = this.imageCollection32x32;
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ribbonControl1.MaxItemId = 58;
            this.ribbonControl1.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Always;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEditEntry,
            this.repositoryItemDateEditExit,
            this.repositoryItemCheckEdit1,
            this.repositoryItemSpinEdit1,
            this.repositoryItemCheckEdit2});
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2007;
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.ShowMoreCommandsButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbonControl1.ShowQatLocationSelector = false;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(1532, 124);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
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
            toolTipItem1.Text = " Runs this template against the selected symbol list and displays the resulting re" +
    "port";
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = "*Choose a runnable template to enable this button\r\n";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipSeparatorItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.btnRun.SuperTip = superToolTip1;
            // 
            // btnOpenReport
            // 
            this.btnOpenReport.Caption = "Open";
            this.btnOpenReport.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnOpenReport.Id = 15;
            this.btnOpenReport.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenReport.ImageOptions.Image")));
            this.btnOpenReport.ImageOptions.ImageIndex = 15;
            this.btnOpenReport.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnOpenReport.ImageOptions.LargeImage")));
            this.btnOpenReport.MergeType = DevExpress.XtraBars.BarMenuMerge.Remove;
            this.btnOpenReport.Name = "btnOpenReport";
            toolTipTitleItem3.Text = "Open Report";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Open this report in a separate window for editing";
            superToolTip2.Items.Add(toolTipTitleItem3);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnOpenReport.SuperTip = superToolTip2;
            this.btnOpenReport.ItemClick += BtnOpenReport_ItemClick;
            // 
            // btnAddEntries
            // 
            this.btnAddEntries.Caption = "Add to Entries";
            this.btnAddEntries.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnAddEntries.Id = 17;
            this.btnAddEntries.ImageOptions.ImageIndex = 18;
            this.btnAddEntries.Name = "btnAddEntries";
            toolTipTitleItem4.Text = "Add Signals to Entries";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Adds the selected signals to the Entries list in the Entries and Exits tab. Allow" +
    "ing you to run a trade simulation using the signals as entries";
            superToolTip3.Items.Add(toolTipTitleItem4);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnAddEntries.SuperTip = superToolTip3;
            // 
            // btnAddExits
            // 
            this.btnAddExits.Caption = "Add to Exits";
            this.btnAddExits.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnAddExits.Id = 18;
            this.btnAddExits.ImageOptions.ImageIndex = 19;
            this.btnAddExits.Name = "btnAddExits";
            toolTipTitleItem5.Text = "Add Signals to Exits";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Adds the selected signals to the Exits list in the Entries and Exits tab. Allowin" +
    "g you to run a trade simulation using the signals as exits";
            superToolTip4.Items.Add(toolTipTitleItem5);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnAddExits.SuperTip = superToolTip4;
            // 
            // barEditEntryDate
            // 
            this.barEditEntryDate.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barEditEntryDate.Edit = this.repositoryItemDateEditEntry;
            this.barEditEntryDate.EditWidth = 100;
            this.barEditEntryDate.Id = 19;
            this.barEditEntryDate.Name = "barEditEntryDate";
            toolTipTitleItem6.Text = "Entry Date";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "The date to be used for the entry signals added to the Entries and Exits tab. If" +
    " not set the date from the report row is used";
            superToolTip5.Items.Add(toolTipTitleItem6);
            superToolTip5.Items.Add(toolTipItem5);
            this.barEditEntryDate.SuperTip = superToolTip5;
            // 
            // repositoryItemDateEditEntry
            // 
            this.repositoryItemDateEditEntry.AutoHeight = false;
            this.repositoryItemDateEditEntry.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEditEntry.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEditEntry.Name = "repositoryItemDateEditEntry";
            this.repositoryItemDateEditEntry.NullText = "Entry Date";
            // 
            // barEditExitDate
            // 
            this.barEditExitDate.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barEditExitDate.Edit = this.repositoryItemDateEditExit;
            this.barEditExitDate.EditWidth = 100;
            this.barEditExitDate.Id = 22;
            this.barEditExitDate.Name = "barEditExitDate";
            toolTipTitleItem7.Text = "Exit Date";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "The date to be used for the exit signals added to the Entries and Exits tab. If " +
    "not set the date from the report row is used";
            superToolTip6.Items.Add(toolTipTitleItem7);
            superToolTip6.Items.Add(toolTipItem6);
            this.barEditExitDate.SuperTip = superToolTip6;
            // 
            // repositoryItemDateEditExit
            // 
            this.repositoryItemDateEditExit.AutoHeight = false;
            this.repositoryItemDateEditExit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEditExit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEditExit.Name = "repositoryItemDateEditExit";
            this.repositoryItemDateEditExit.NullText = "Exit Date";
            // 
            // btnCreateSymbolList
            // 
            this.btnCreateSymbolList.Caption = "Create Symbol List";
            this.btnCreateSymbolList.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnCreateSymbolList.Id = 23;
            this.btnCreateSymbolList.ImageOptions.ImageIndex = 2;
            this.btnCreateSymbolList.ImageOptions.LargeImageIndex = 5;
            this.btnCreateSymbolList.Name = "btnCreateSymbolList";
            toolTipTitleItem8.Text = "Create Symbol List";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Creates a symbol list from the selected events in the report";
            superToolTip7.Items.Add(toolTipTitleItem8);
            superToolTip7.Items.Add(toolTipItem7);
            this.btnCreateSymbolList.SuperTip = superToolTip7;
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Caption = "Save As";
            this.btnSaveAs.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnSaveAs.Id = 32;
            this.btnSaveAs.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveAs.ImageOptions.Image")));
            this.btnSaveAs.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnSaveAs.ImageOptions.LargeImage")));
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItem9.Text = "Save the current report";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Save the current report to a chosen location";
            superToolTip8.Items.Add(toolTipTitleItem9);
            superToolTip8.Items.Add(toolTipItem8);
            this.btnSaveAs.SuperTip = superToolTip8;
            // 
            // btnSave
            // 
            this.btnSave.Caption = "Save";
            this.btnSave.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnSave.Id = 33;
            this.btnSave.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.ImageOptions.Image")));
            this.btnSave.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnSave.ImageOptions.LargeImage")));
            this.btnSave.Name = "btnSave";
            this.btnSave.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // btnViewChart
            // 
            this.btnViewChart.Caption = "View Chart";
            this.btnViewChart.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnViewChart.Id = 34;
            this.btnViewChart.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnViewChart.ImageOptions.Image")));
            this.btnViewChart.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnViewChart.ImageOptions.LargeImage")));
            this.btnViewChart.MergeType = DevExpress.XtraBars.BarMenuMerge.Remove;
            this.btnViewChart.Name = "btnViewChart";
            toolTipTitleItem10.Text = "View Chart";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Opens a popup chart showing the selected stock";
            superToolTip9.Items.Add(toolTipTitleItem10);
            superToolTip9.Items.Add(toolTipItem9);
            this.btnViewChart.SuperTip = superToolTip9;
            // 
            // btnCopyColumn
            // 
            this.btnCopyColumn.Caption = "Copy Column";
            this.btnCopyColumn.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnCopyColumn.Id = 35;
            this.btnCopyColumn.ImageOptions.ImageIndex = 0;
            this.btnCopyColumn.ImageOptions.LargeImageIndex = 3;
            this.btnCopyColumn.Name = "btnCopyColumn";
            toolTipTitleItem11.Text = "Copy Column";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Copies the currently selected column of data so that it can be inserted into ano" +
    "ther template report.";
            superToolTip10.Items.Add(toolTipTitleItem11);
            superToolTip10.Items.Add(toolTipItem10);
            this.btnCopyColumn.SuperTip = superToolTip10;
            // 
            // btnInsertColumn
            // 
            this.btnInsertColumn.Caption = "Insert Copied Column";
            this.btnInsertColumn.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnInsertColumn.Id = 36;
            this.btnInsertColumn.ImageOptions.ImageIndex = 1;
            this.btnInsertColumn.ImageOptions.LargeImageIndex = 4;
            this.btnInsertColumn.Name = "btnInsertColumn";
            toolTipTitleItem12.Text = "Insert Copied Column";
            toolTipItem11.LeftIndent = 6;
            superToolTip11.Items.Add(toolTipTitleItem12);
            superToolTip11.Items.Add(toolTipItem11);
            this.btnInsertColumn.SuperTip = superToolTip11;
            // 
            // btnAllowEditing
            // 
            this.btnAllowEditing.Caption = "Allow Editing";
            this.btnAllowEditing.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnAllowEditing.Id = 37;
            this.btnAllowEditing.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnAllowEditing.ImageOptions.Image")));
            this.btnAllowEditing.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnAllowEditing.ImageOptions.LargeImage")));
            this.btnAllowEditing.Name = "btnAllowEditing";
            toolTipTitleItem13.Text = "Allow Workbook Editing";
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "When checked the workbook is put into edit mode. In edit mode, double-clicking a" +
    " cell will edit the cell rather than bring up the chart dialog.";
            superToolTip12.Items.Add(toolTipTitleItem13);
            superToolTip12.Items.Add(toolTipItem12);
            this.btnAllowEditing.SuperTip = superToolTip12;
            // 
            // btnOpenLinkedDoc
            // 
            this.btnOpenLinkedDoc.Caption = "Open Linked Document";
            this.btnOpenLinkedDoc.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnOpenLinkedDoc.Id = 39;
            this.btnOpenLinkedDoc.ImageOptions.ImageIndex = 3;
            this.btnOpenLinkedDoc.ImageOptions.LargeImageIndex = 6;
            this.btnOpenLinkedDoc.Name = "btnOpenLinkedDoc";
            toolTipTitleItem14.Text = "Open Linked Document";
            toolTipItem13.LeftIndent = 6;
            toolTipItem13.Text = "Opens the spreadsheet that the selected cell links to (If linked via the Links s" +
    "heet).";
            superToolTip13.Items.Add(toolTipTitleItem14);
            superToolTip13.Items.Add(toolTipItem13);
            this.btnOpenLinkedDoc.SuperTip = superToolTip13;
            // 
            // btnAddToFavoritesWatchList
            // 
            this.btnAddToFavoritesWatchList.Caption = "Add To Favorites";
            this.btnAddToFavoritesWatchList.Id = 40;
            this.btnAddToFavoritesWatchList.ImageOptions.LargeImageIndex = 11;
            this.btnAddToFavoritesWatchList.Name = "btnAddToFavoritesWatchList";
            toolTipTitleItem15.Text = "Add To Favorites";
            toolTipItem14.LeftIndent = 6;
            toolTipItem14.Text = "Adds the selected stock to the favorites watch list.";
            superToolTip14.Items.Add(toolTipTitleItem15);
            superToolTip14.Items.Add(toolTipItem14);
            this.btnAddToFavoritesWatchList.SuperTip = superToolTip14;
            // 
            // btnOpenFavorites
            // 
            this.btnOpenFavorites.Caption = "Open Favorites";
            this.btnOpenFavorites.Id = 41;
            this.btnOpenFavorites.ImageOptions.ImageIndex = 6;
            this.btnOpenFavorites.MergeType = DevExpress.XtraBars.BarMenuMerge.Remove;
            this.btnOpenFavorites.Name = "btnOpenFavorites";
            toolTipTitleItem16.Text = "Open Favorites Watch List";
            toolTipItem15.LeftIndent = 6;
            toolTipItem15.Text = "Opens the favorites watch list containing stocks that you have previously added" +
    " to favorites.";
            superToolTip15.Items.Add(toolTipTitleItem16);
            superToolTip15.Items.Add(toolTipItem15);
            this.btnOpenFavorites.SuperTip = superToolTip15;
            // 
            // btnResetFavorites
            // 
            this.btnResetFavorites.Caption = "Reset Favorites";
            this.btnResetFavorites.Id = 42;
            this.btnResetFavorites.ImageOptions.ImageIndex = 4;
            this.btnResetFavorites.MergeType = DevExpress.XtraBars.BarMenuMerge.Remove;
            this.btnResetFavorites.Name = "btnResetFavorites";
            toolTipTitleItem17.Text = "Reset Favorites Watch List";
            toolTipItem16.LeftIndent = 6;
            toolTipItem16.Text = "Removes all contents from the favorites watch list and resets the formatting to " +
    "the system favorites template";
            superToolTip16.Items.Add(toolTipTitleItem17);
            superToolTip16.Items.Add(toolTipItem16);
            this.btnResetFavorites.SuperTip = superToolTip16;
            // 
            // btnGenerateIndexlist
            // 
            this.btnGenerateIndexlist.Caption = "Generate Index list";
            this.btnGenerateIndexlist.Id = 43;
            this.btnGenerateIndexlist.ImageOptions.LargeImageIndex = 12;
            this.btnGenerateIndexlist.Name = "btnGenerateIndexlist";
            toolTipTitleItem18.Text = "Generate Index List From Column";
            toolTipItem17.LeftIndent = 6;
            toolTipItem17.Text = "Builds an index list from items in the column, creating an entry in the list for" +
    " each unique value in the column.";
            superToolTip17.Items.Add(toolTipTitleItem18);
            superToolTip17.Items.Add(toolTipItem17);
            this.btnGenerateIndexlist.SuperTip = superToolTip17;
            // 
            // btnFreezePanes
            // 
            this.btnFreezePanes.Caption = "Freeze Panes";
            this.btnFreezePanes.Id = 44;
            this.btnFreezePanes.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnFreezePanes.ImageOptions.SvgImage")));
            this.btnFreezePanes.Name = "btnFreezePanes";
            toolTipTitleItem19.Text = "Freeze Panes";
            toolTipItem18.LeftIndent = 6;
            toolTipItem18.Text = resources.GetString("toolTipItem18.Text");
            superToolTip18.Items.Add(toolTipTitleItem19);
            superToolTip18.Items.Add(toolTipItem18);
            this.btnFreezePanes.SuperTip = superToolTip18;
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.Caption = "Zoom In";
            this.btnZoomIn.Id = 45;
            this.btnZoomIn.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnZoomIn.ImageOptions.SvgImage")));
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.Caption = "Zoom Out";
            this.btnZoomOut.Id = 46;
            this.btnZoomOut.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnZoomOut.ImageOptions.SvgImage")));
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // btnZoom100
            // 
            this.btnZoom100.Caption = "Zoom 100%";
            this.btnZoom100.Id = 47;
            this.btnZoom100.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnZoom100.ImageOptions.SvgImage")));
            this.btnZoom100.Name = "btnZoom100";
            this.btnZoom100.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // btnShowHeadings
            // 
            this.btnShowHeadings.Caption = "Display Headings";
            this.btnShowHeadings.Id = 48;
            this.btnShowHeadings.ImageOptions.SvgImage = JalveVel.Properties.Resources.inserttable;
            this.btnShowHeadings.Name = "btnShowHeadings";
            toolTipTitleItem20.Text = "View Headings";
            toolTipItem19.LeftIndent = 6;
            toolTipItem19.Text = "Show column headings and row numbers. Column headings are the letters or numbers" +
    " that appear above the columns on a sheet.";
            superToolTip19.Items.Add(toolTipTitleItem20);
            superToolTip19.Items.Add(toolTipItem19);
            this.btnShowHeadings.SuperTip = superToolTip19;
            // 
            // barBtnCalculateNow
            // 
            this.barBtnCalculateNow.Caption = "Calculate Now";
            this.barBtnCalculateNow.Id = 52;
            this.barBtnCalculateNow.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtnCalculateNow.ImageOptions.SvgImage")));
            this.barBtnCalculateNow.Name = "barBtnCalculateNow";
            toolTipTitleItem21.Text = "Calcluate Now (F9)";
            toolTipItem20.Text = "Calculate the entire workbook now.\r\n\r\nIf Intraday Updates have just been enabled (" +
    "Home->Enable Intraday Updates) this will intiate the connection to the intraday" +
    " data.";
            superToolTip20.Items.Add(toolTipTitleItem21);
            superToolTip20.Items.Add(toolTipItem20);
            this.barBtnCalculateNow.SuperTip = superToolTip20;
            // 
            // barCheckItemResort
            // 
            this.barCheckItemResort.Caption = "Re-sort";
            this.barCheckItemResort.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.barCheckItemResort.Id = 54;
            this.barCheckItemResort.Name = "barCheckItemResort";
            toolTipTitleItem22.Text = "Re-sort";
            toolTipItem21.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipItem21.Text = "Re-sort after Calculate Now";
            superToolTip21.Items.Add(toolTipTitleItem22);
            superToolTip21.Items.Add(toolTipItem21);
            this.barCheckItemResort.SuperTip = superToolTip21;
            // 
            // barCheckItemRefilter
            // 
            this.barCheckItemRefilter.Caption = "Re-filter";
            this.barCheckItemRefilter.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.barCheckItemRefilter.Id = 55;
            this.barCheckItemRefilter.Name = "barCheckItemRefilter";
            toolTipTitleItem23.Text = "Re-filter";
            toolTipItem22.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipItem22.Text = "Re-filter after Calculate Now";
            superToolTip22.Items.Add(toolTipTitleItem23);
            superToolTip22.Items.Add(toolTipItem22);
            this.barCheckItemRefilter.SuperTip = superToolTip22;
            // 
            // btnImportToDesign
            // 
            this.btnImportToDesign.Caption = "Import To Design";
            this.btnImportToDesign.Id = 56;
            this.btnImportToDesign.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnImportToDesign.ImageOptions.SvgImage")));
            this.btnImportToDesign.Name = "btnImportToDesign";
            // 
            // btnPostSimActions
            // 
            this.btnPostSimActions.Caption = "Run Post-Sim Actions";
            this.btnPostSimActions.Id = 57;
            this.btnPostSimActions.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnPostSimActions.ImageOptions.SvgImage")));
            this.btnPostSimActions.Name = "btnPostSimActions";
            toolTipTitleItem24.Text = "Run Post Simulation Actions";
            toolTipItem23.Text = "Post simulation actions are configured in the Trade Simulation tab. Pressing thi" +
    "s button while viewing a trade simulation report will run any enabled action.";
            superToolTip23.Items.Add(toolTipTitleItem24);
            superToolTip23.Items.Add(toolTipItem23);
            this.btnPostSimActions.SuperTip = superToolTip23;
            // 
            // imageCollection32x32
            // 
            this.imageCollection32x32.ImageSize = new System.Drawing.Size(32, 32);
            this.imageCollection32x32.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection32x32.ImageStream")));
            this.imageCollection32x32.Images.SetKeyName(0, "ShieldBlue32x32.png");
            this.imageCollection32x32.Images.SetKeyName(1, "ShieldGreen32x32.png");
            this.imageCollection32x32.Images.SetKeyName(2, "ShieldYellow32x32.png");
            this.imageCollection32x32.Images.SetKeyName(3, "cells_column_new.png");
            this.imageCollection32x32.Images.SetKeyName(4, "cells_column_insert.png");
            this.imageCollection32x32.Images.SetKeyName(5, "cells-logs.png");
            this.imageCollection32x32.Images.SetKeyName(6, "sheet-link.png");
            this.imageCollection32x32.Images.SetKeyName(7, "sheet-favorite2.png");
            this.imageCollection32x32.Images.SetKeyName(8, "sheet-delete.png");
            this.imageCollection32x32.Images.SetKeyName(9, "sheet-add.png");
            this.imageCollection32x32.Images.SetKeyName(10, "document_spreadsheet_template-delete.png");
            this.imageCollection32x32.Images.SetKeyName(11, "favorite2-add.png");
            this.imageCollection32x32.Images.SetKeyName(12, "GenerateIndexlist32x32.png");
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.groupReport,
            this.groupWatchLists,
            this.groupView,
            this.ribbonPageCalculation,
            this.groupTools,
            this.groupSelection,
            this.groupTradeSimulation,
            this.groupImport});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Reports Viewer";
            // 
            // groupReport
            // 
            this.groupReport.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupReport.ItemLinks.Add(this.btnSave);
            this.groupReport.ItemLinks.Add(this.btnSaveAs);
            this.groupReport.ItemLinks.Add(this.btnOpenReport);
            this.groupReport.ItemLinks.Add(this.btnAllowEditing);
            this.groupReport.Name = "groupReport";
            this.groupReport.Text = "Report";
            // 
            // groupWatchLists
            // 
            this.groupWatchLists.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupWatchLists.ItemLinks.Add(this.btnAddToFavoritesWatchList);
            this.groupWatchLists.ItemLinks.Add(this.btnOpenFavorites);
            this.groupWatchLists.ItemLinks.Add(this.btnResetFavorites);
            this.groupWatchLists.Name = "groupWatchLists";
            this.groupWatchLists.Text = "Watch Lists";
            // 
            // groupView
            // 
            this.groupView.ItemLinks.Add(this.btnFreezePanes);
            this.groupView.ItemLinks.Add(this.btnShowHeadings);
            this.groupView.ItemLinks.Add(this.btnZoomIn);
            this.groupView.ItemLinks.Add(this.btnZoomOut);
            this.groupView.ItemLinks.Add(this.btnZoom100);
            this.groupView.Name = "groupView";
            this.groupView.Text = "View";
            // 
            // ribbonPageCalculation
            // 
            this.ribbonPageCalculation.ItemLinks.Add(this.barBtnCalculateNow);
            this.ribbonPageCalculation.ItemLinks.Add(this.barCheckItemResort);
            this.ribbonPageCalculation.ItemLinks.Add(this.barCheckItemRefilter);
            this.ribbonPageCalculation.Name = "ribbonPageCalculation";
            this.ribbonPageCalculation.Text = "Calculation";
            // 
            // groupTools
            // 
            this.groupTools.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupTools.ItemLinks.Add(this.btnViewChart);
            this.groupTools.ItemLinks.Add(this.btnCreateSymbolList);
            this.groupTools.ItemLinks.Add(this.btnOpenLinkedDoc);
            this.groupTools.ItemLinks.Add(this.btnPostSimActions);
            this.groupTools.Name = "groupTools";
            this.groupTools.Text = "Tools";
            // 
            // groupSelection
            // 
            this.groupSelection.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupSelection.ItemLinks.Add(this.btnCopyColumn);
            this.groupSelection.ItemLinks.Add(this.btnInsertColumn);
            this.groupSelection.Name = "groupSelection";
            this.groupSelection.Text = "Copy Columns";
            // 
            // groupTradeSimulation
            // 
            this.groupTradeSimulation.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupTradeSimulation.Enabled = false;
            this.groupTradeSimulation.ItemLinks.Add(this.btnAddEntries);
            this.groupTradeSimulation.ItemLinks.Add(this.btnAddExits);
            this.groupTradeSimulation.ItemLinks.Add(this.barEditEntryDate, true);
            this.groupTradeSimulation.ItemLinks.Add(this.barEditExitDate);
            this.groupTradeSimulation.Name = "groupTradeSimulation";
            toolTipTitleItem25.Text = "Selected Events";
            toolTipItem24.LeftIndent = 6;
            toolTipItem24.Text = "Operations in this group apply to the currently selected data in the report";
            superToolTip24.Items.Add(toolTipTitleItem25);
            superToolTip24.Items.Add(toolTipItem24);
            this.groupTradeSimulation.SuperTip = superToolTip24;
            this.groupTradeSimulation.Text = "Trade Simulation";
            // 
            // groupImport
            // 
            this.groupImport.ItemLinks.Add(this.btnImportToDesign);
            this.groupImport.Name = "groupImport";
            this.groupImport.Text = "Import";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = "";
            this.repositoryItemCheckEdit1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEdit1.IsFloatValue = false;
            this.repositoryItemSpinEdit1.MaskSettings.Set("mask", "N00");
            this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // xtraSaveFileDialog1
            // 
            this.xtraSaveFileDialog1.FileName = "xtraSaveFileDialog1";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.layoutControl1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 124);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1532, 40);
            this.panelControl1.TabIndex = 7;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.lblHeader);
            this.layoutControl1.Controls.Add(this.btnMoreInfo);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(2, 2);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(291, -860, 650, 550);
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(1528, 36);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // lblHeader
            // 
            this.lblHeader.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
            this.lblHeader.Appearance.Options.UseFont = true;
            this.lblHeader.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblHeader.Location = new System.Drawing.Point(119, 0);
            this.lblHeader.Margin = new System.Windows.Forms.Padding(0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(984, 36);
            this.lblHeader.StyleController = this.layoutControl1;
            this.lblHeader.TabIndex = 6;
            this.lblHeader.Text = "This Is The Report Title";
            // 
            // btnMoreInfo
            // 
            this.btnMoreInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.btnMoreInfo.Appearance.Options.UseFont = true;
            this.btnMoreInfo.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnMoreInfo.ImageOptions.SvgImage")));
            this.btnMoreInfo.Location = new System.Drawing.Point(2, 2);
            this.btnMoreInfo.Margin = new System.Windows.Forms.Padding(0);
            this.btnMoreInfo.Name = "btnMoreInfo";
            this.btnMoreInfo.Size = new System.Drawing.Size(105, 32);
            this.btnMoreInfo.StyleController = this.layoutControl1;
            toolTipTitleItem26.Text = "More Info";
            toolTipItem25.Text = "Opens a web browser page to show details about this report and links to more inf" +
    "ormation";
            superToolTip25.Items.Add(toolTipTitleItem26);
            superToolTip25.Items.Add(toolTipItem25);
            this.btnMoreInfo.SuperTip = superToolTip25;
            this.btnMoreInfo.TabIndex = 5;
            this.btnMoreInfo.Text = "More Info";
            this.btnMoreInfo.Click += new System.EventHandler(this.btnMoreInfo_Click);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(1528, 36);
            this.Root.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(1103, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem1.Size = new System.Drawing.Size(425, 36);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.lblHeader;
            this.layoutControlItem1.Location = new System.Drawing.Point(109, 0);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(230, 25);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(994, 36);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Spacing = new DevExpress.XtraLayout.Utils.Padding(10, 0, 0, 0);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btnMoreInfo;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(109, 0);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(109, 29);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(109, 36);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // WorkbookViewerUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.workbookView1);
            this.Controls.Add(this.notePanel);
            this.Controls.Add(this.formulaBar1);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.ribbonControl1);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "WorkbookViewerUserControl";
            this.Size = new System.Drawing.Size(1532, 721);
            this.Resize += new System.EventHandler(this.WorkbookViewerUserControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection16x16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditEntry.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditEntry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditExit.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditExit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection32x32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        bool JalveVel.Controls.IWorkbookViewer.IsDisposed { get { return IsDisposed; } }
        public SpreadsheetGear.Windows.Forms.WorkbookView workbookView1;
        private DevExpress.Utils.ImageCollection imageCollection16x16;
        private SpreadsheetGear.Windows.Forms.FormulaBar formulaBar1;
        private JalveVel.Controls.CustomNotePanel notePanel;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem btnRun;
        private DevExpress.XtraBars.BarButtonItem btnOpenReport;
        private DevExpress.XtraBars.BarButtonItem btnAddEntries;
        private DevExpress.XtraBars.BarButtonItem btnAddExits;
        private DevExpress.XtraBars.BarEditItem barEditEntryDate;
        private DevExpress.XtraBars.BarEditItem barEditExitDate;
        private DevExpress.XtraBars.BarButtonItem btnCreateSymbolList;
        private DevExpress.XtraBars.BarButtonItem btnSaveAs;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        private DevExpress.Utils.ImageCollection imageCollection32x32;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupReport;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupTradeSimulation;
        private RepositoryItemDateEdit repositoryItemDateEditEntry;
        private RepositoryItemDateEdit repositoryItemDateEditExit;
        private DevExpress.XtraBars.BarButtonItem btnViewChart;
        private DevExpress.XtraBars.BarButtonItem btnCopyColumn;
        private DevExpress.XtraBars.BarButtonItem btnInsertColumn;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupSelection;
        private DevExpress.XtraBars.BarButtonItem btnAllowEditing;
        private DevExpress.XtraBars.BarButtonItem btnOpenLinkedDoc;
        private DevExpress.XtraBars.BarButtonItem btnAddToFavoritesWatchList;
        private DevExpress.XtraBars.BarButtonItem btnOpenFavorites;
        private DevExpress.XtraBars.BarButtonItem btnResetFavorites;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupWatchLists;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupTools;
        private DevExpress.XtraBars.BarButtonItem btnGenerateIndexlist;
        private DevExpress.XtraBars.BarButtonItem btnFreezePanes;
        private DevExpress.XtraEditors.XtraSaveFileDialog xtraSaveFileDialog1;
        private DevExpress.XtraBars.BarButtonItem btnZoomIn;
        private DevExpress.XtraBars.BarButtonItem btnZoomOut;
        private DevExpress.XtraBars.BarButtonItem btnZoom100;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupView;
        private DevExpress.XtraBars.BarButtonItem btnShowHeadings;
        private PanelControl panelControl1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageCalculation;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraBars.BarButtonItem barBtnCalculateNow;
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraBars.BarCheckItem barCheckItemResort;
        private DevExpress.XtraBars.BarCheckItem barCheckItemRefilter;
        private SimpleButton btnMoreInfo;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.LabelControl lblHeader;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraBars.BarButtonItem btnImportToDesign;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupImport;
        private DevExpress.XtraBars.BarButtonItem btnPostSimActions;
    }
}
