namespace JalveVel.Controls
{
    partial class ReportsViewerMenu
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportsViewerMenu));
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

            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.imageCollection16x16 = new DevExpress.Utils.ImageCollection(this.components);
            this.barBtnVersion = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenReport = new DevExpress.XtraBars.BarButtonItem();
            this.btnViewChart = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenFavorites = new DevExpress.XtraBars.BarButtonItem();
            this.btnResetFavorites = new DevExpress.XtraBars.BarButtonItem();
            this.btnChartShowMultiSettings = new DevExpress.XtraBars.BarButtonItem();
            this.btnChartShowConfigPanels = new DevExpress.XtraBars.BarButtonItem();
            this.btnSaveChartLayout = new DevExpress.XtraBars.BarButtonItem();
            this.btnRemoveFreeze = new DevExpress.XtraBars.BarButtonItem();
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.btnSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.dpiAwareImageCollection32x32 = new DevExpress.Utils.DPIAwareImageCollection(this.components);
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection16x16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection32x32)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.Images = this.imageCollection16x16;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.barBtnVersion,
            this.btnOpenReport,
            this.btnViewChart,
            this.btnOpenFavorites,
            this.btnResetFavorites,
            this.btnChartShowMultiSettings,
            this.btnChartShowConfigPanels,
            this.btnSaveChartLayout,
            this.btnRemoveFreeze,
            this.btnSave,
            this.btnSaveAs});
            this.ribbonControl1.LargeImages = this.dpiAwareImageCollection32x32;
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 12;
            this.ribbonControl1.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Never;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2007;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.ShowMoreCommandsButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowQatLocationSelector = false;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(1280, 126);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;

            this.imageCollection16x16.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection16x16.ImageStream")));
            this.imageCollection16x16.Images.SetKeyName(0, "cells_column_new.png");
            this.imageCollection16x16.Images.SetKeyName(1, "cells_column_insert.png");
            this.imageCollection16x16.Images.SetKeyName(2, "cells-logs.png");
            this.imageCollection16x16.Images.SetKeyName(3, "sheet-link.png");
            this.imageCollection16x16.Images.SetKeyName(4, "document_spreadsheet_template-remove.png");
            this.imageCollection16x16.Images.SetKeyName(5, "document_spreadsheet_template-edit.png");
            this.imageCollection16x16.Images.SetKeyName(6, "sheet-favorite2.png");

            this.barBtnVersion.Caption = "Pro";
            this.barBtnVersion.ImageOptions.LargeImageIndex = 6;
            this.barBtnVersion.Id = 1;
            this.barBtnVersion.Name = "barBtnVersion";
            // 
            // btnOpenReport
            // 
            this.btnOpenReport.Caption = "Open";
            this.btnOpenReport.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenReport.ImageOptions.Image")));
            this.btnOpenReport.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnOpenReport.ImageOptions.LargeImage")));
            this.btnOpenReport.Id = 2;
            this.btnOpenReport.Name = "btnOpenReport";
            // 
            // btnViewChart
            // 
            this.btnViewChart.Caption = "Show";
            this.btnViewChart.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnViewChart.ImageOptions.SvgImage")));
            this.btnViewChart.Id = 3;
            this.btnViewChart.Name = "btnViewChart";
            // 
            // btnOpenFavorites
            // 
            this.btnOpenFavorites.Caption = "Open Favorites";
            this.btnOpenFavorites.ImageOptions.ImageIndex = 6;
            this.btnOpenFavorites.Id = 4;
            this.btnOpenFavorites.MergeOrder = 1;
            this.btnOpenFavorites.Name = "btnOpenFavorites";
            this.btnOpenFavorites.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            toolTipTitleItem1.Text = "Open Favorites Watch List";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "The favorties watch list stores all report symbols you have marked as favorite. ";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnOpenFavorites.SuperTip = superToolTip1;
            // 
            // btnResetFavorites
            // 
            this.btnResetFavorites.Caption = "Reset Favorites";
            this.btnResetFavorites.ImageOptions.ImageIndex = 4;
            this.btnResetFavorites.Id = 5;
            this.btnResetFavorites.MergeOrder = 1;
            this.btnResetFavorites.Name = "btnResetFavorites";
            this.btnResetFavorites.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            toolTipTitleItem2.Text = "Reset Favorites";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Deletes your existing favorites watch list and prepares a new empty one.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnResetFavorites.SuperTip = superToolTip2;
            // 
            // btnChartShowMultiSettings
            // 
            this.btnChartShowMultiSettings.Caption = "Show Multi Menu";
            this.btnChartShowMultiSettings.ImageOptions.SvgImage = Properties.Resources.charttype_sidebysidebarstacked;
            this.btnChartShowMultiSettings.Id = 6;
            this.btnChartShowMultiSettings.Name = "btnChartShowMultiSettings";
            this.btnChartShowMultiSettings.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            toolTipTitleItem3.Text = "Chart Multi Menu";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Shows the multi-chart menu options within the chart. Hide the menu options to cre" +
    "ate more visible chart space.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnChartShowMultiSettings.SuperTip = superToolTip3;
            // 
            // btnChartShowConfigPanels
            // 
            this.btnChartShowConfigPanels.Caption = "Show Config Panels";
            this.btnChartShowConfigPanels.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnChartShowConfigPanels.ImageOptions.SvgImage")));
            this.btnChartShowConfigPanels.Id = 7;
            this.btnChartShowConfigPanels.Name = "btnChartShowConfigPanels";
            this.btnChartShowConfigPanels.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            toolTipTitleItem4.Text = "Chart Config Panels";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Show configuration panels within the chart allowing indicator configuration and " +
    "editing.";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnChartShowConfigPanels.SuperTip = superToolTip4;
            // 
            // btnSaveChartLayout
            // 
            this.btnSaveChartLayout.Caption = "Save Layout";
            this.btnSaveChartLayout.ImageOptions.ImageIndex = 5;
            this.btnSaveChartLayout.Id = 11;
            this.btnSaveChartLayout.Name = "btnSaveChartLayout";
            this.btnSaveChartLayout.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            toolTipTitleItem5.Text = "Save Chart Layout to Report";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Saves the current chart layout (indicators and area sizes) back to the report\'s C" +
    "hart Layouts worksheet, so it persists when clicking other symbols.";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.btnSaveChartLayout.SuperTip = superToolTip5;
            // 
            // btnRemoveFreeze
            // 
            this.btnRemoveFreeze.Caption = "Remove Freeze Panes";
            this.btnRemoveFreeze.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnRemoveFreeze.ImageOptions.SvgImage")));
            this.btnRemoveFreeze.Id = 8;
            this.btnRemoveFreeze.Name = "btnRemoveFreeze";
            // 
            // btnSave
            // 
            this.btnSave.Caption = "Save";
            this.btnSave.Enabled = false;
            this.btnSave.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnSave.ImageOptions.SvgImage")));
            this.btnSave.Id = 9;
            this.btnSave.MergeType = DevExpress.XtraBars.BarMenuMerge.Merge;
            this.btnSave.Name = "btnSave";
            this.btnSave.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Caption = "Save As";
            this.btnSaveAs.Enabled = false;
            this.btnSaveAs.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnSaveAs.ImageOptions.SvgImage")));
            this.btnSaveAs.Id = 10;
            this.btnSaveAs.MergeType = DevExpress.XtraBars.BarMenuMerge.Merge;
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));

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
            this.ribbonPageGroup1,
            this.ribbonPageGroup2,
            this.ribbonPageGroup3,
            this.ribbonPageGroup4
            });
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Reports Viewer";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup1.ItemLinks.Add(this.barBtnVersion);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup2.ItemLinks.Add(this.btnOpenReport);
            this.ribbonPageGroup2.ItemLinks.Add(this.btnSave);
            this.ribbonPageGroup2.ItemLinks.Add(this.btnSaveAs);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "Report";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup3.ItemLinks.Add(this.btnViewChart);
            this.ribbonPageGroup3.ItemLinks.Add(this.btnChartShowMultiSettings);
            this.ribbonPageGroup3.ItemLinks.Add(this.btnChartShowConfigPanels);
            this.ribbonPageGroup3.ItemLinks.Add(this.btnSaveChartLayout);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "Chart";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup4.ItemLinks.Add(this.btnOpenFavorites);
            this.ribbonPageGroup4.ItemLinks.Add(this.btnResetFavorites);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.Text = "Watch Lists";
            // 
            // ReportsViewerMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.ribbonControl1);
            this.DoubleBuffered = true;
            this.Name = "ReportsViewerMenu";
            this.Size = new System.Drawing.Size(1280, 118);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection16x16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection32x32)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.XtraOpenFileDialog xtraOpenFileDialog1;
        private IWorkbookViewer favoritesWorkbookViewer;
        private IReportsViewer viewer;
        private DevExpress.XtraBars.BarButtonItem barBtnVersion;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        public DevExpress.XtraBars.BarButtonItem btnOpenReport;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        public DevExpress.XtraBars.BarButtonItem btnViewChart;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        public DevExpress.XtraBars.BarButtonItem btnOpenFavorites;
        public DevExpress.XtraBars.BarButtonItem btnResetFavorites;
        private DevExpress.Utils.ImageCollection imageCollection16x16;
        public DevExpress.XtraBars.BarButtonItem btnChartShowMultiSettings;
        public DevExpress.XtraBars.BarButtonItem btnChartShowConfigPanels;
        public DevExpress.XtraBars.BarButtonItem btnSaveChartLayout;
        public DevExpress.XtraBars.BarButtonItem btnRemoveFreeze;
        public DevExpress.XtraBars.BarButtonItem btnSave;
        public DevExpress.XtraBars.BarButtonItem btnSaveAs;
        public DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.Utils.DPIAwareImageCollection dpiAwareImageCollection32x32;
    }
}
