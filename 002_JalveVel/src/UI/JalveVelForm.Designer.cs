namespace JalveVel.UI
{
    partial class JalveVelForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnSystemSettings = new DevExpress.XtraBars.BarButtonItem();
            this.btnConfigureProviders = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckEnableIntraday = new DevExpress.XtraBars.BarCheckItem();
            this.btnConfigureIntradayProviders = new DevExpress.XtraBars.BarButtonItem();
            this.btnNewDataProvider = new DevExpress.XtraBars.BarButtonItem();
            this.btnConfigureCustomDateRanges = new DevExpress.XtraBars.BarButtonItem();
            this.btnConfigureCandlePatterns = new DevExpress.XtraBars.BarButtonItem();
            this.btnInitialDataDownload = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenReportsViewer = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenTemplateLibrary = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenSeriesSelectors = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenEventSelectors = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenSymbolLists = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenSnapshots = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenLogs = new DevExpress.XtraBars.BarButtonItem();
            this.btnViewSupportPage = new DevExpress.XtraBars.BarButtonItem();
            this.btnTemplateSearch = new DevExpress.XtraBars.BarButtonItem();
            this.btnGenericTemplateVideoHelp = new DevExpress.XtraBars.BarButtonItem();
            this.btnGenericTemplatePageHelp = new DevExpress.XtraBars.BarButtonItem();
            this.btnLeaveFeedback = new DevExpress.XtraBars.BarButtonItem();
            this.btnRenewSubscription = new DevExpress.XtraBars.BarButtonItem();
            this.btnConvertTrial = new DevExpress.XtraBars.BarButtonItem();
            this.btnViewNorgateDataMoreInfo = new DevExpress.XtraBars.BarButtonItem();
            this.btnViewPELRATRADataMoreInfo = new DevExpress.XtraBars.BarButtonItem();
            this.btnFollowFacebook = new DevExpress.XtraBars.BarButtonItem();
            this.btnFollowTwitter = new DevExpress.XtraBars.BarButtonItem();
            this.btnFollowYouTube = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnVersion = new DevExpress.XtraBars.BarButtonItem();
            this.btnExit = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageMain = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupSettings = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupFolders = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupHelp = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupProgram = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabExcelTemplates = new DevExpress.XtraTab.XtraTabPage();
            this.tabReportsViewer = new DevExpress.XtraTab.XtraTabPage();
            this.tabEntriesAndExits = new DevExpress.XtraTab.XtraTabPage();
            this.tabTradeSimulation = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnSystemSettings,
            this.btnConfigureProviders,
            this.barCheckEnableIntraday,
            this.btnConfigureIntradayProviders,
            this.btnNewDataProvider,
            this.btnConfigureCustomDateRanges,
            this.btnConfigureCandlePatterns,
            this.btnInitialDataDownload,
            this.btnOpenReportsViewer,
            this.btnOpenTemplateLibrary,
            this.btnOpenSeriesSelectors,
            this.btnOpenEventSelectors,
            this.btnOpenSymbolLists,
            this.btnOpenSnapshots,
            this.btnOpenLogs,
            this.btnViewSupportPage,
            this.btnTemplateSearch,
            this.btnGenericTemplateVideoHelp,
            this.btnGenericTemplatePageHelp,
            this.btnLeaveFeedback,
            this.btnRenewSubscription,
            this.btnConvertTrial,
            this.btnViewNorgateDataMoreInfo,
            this.btnViewPELRATRADataMoreInfo,
            this.btnFollowFacebook,
            this.btnFollowTwitter,
            this.btnFollowYouTube,
            this.barBtnVersion,
            this.btnExit});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 30;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPageMain});
            this.ribbonControl1.Size = new System.Drawing.Size(1264, 143);
            // 
            // btnSystemSettings
            // 
            this.btnSystemSettings.Caption = "System Settings";
            this.btnSystemSettings.Id = 1;
            this.btnSystemSettings.Name = "btnSystemSettings";
            // 
            // btnConfigureProviders
            // 
            this.btnConfigureProviders.Caption = "Data Providers";
            this.btnConfigureProviders.Id = 2;
            this.btnConfigureProviders.Name = "btnConfigureProviders";
            // 
            // barCheckEnableIntraday
            // 
            this.barCheckEnableIntraday.Caption = "Enable Intraday";
            this.barCheckEnableIntraday.Id = 29;
            this.barCheckEnableIntraday.Name = "barCheckEnableIntraday";
            // 
            // btnConfigureIntradayProviders
            // 
            this.btnConfigureIntradayProviders.Caption = "Intraday Data Providers";
            this.btnConfigureIntradayProviders.Id = 3;
            this.btnConfigureIntradayProviders.Name = "btnConfigureIntradayProviders";
            // 
            // btnNewDataProvider
            // 
            this.btnNewDataProvider.Caption = "New Data Provider";
            this.btnNewDataProvider.Id = 4;
            this.btnNewDataProvider.Name = "btnNewDataProvider";
            // 
            // btnConfigureCustomDateRanges
            // 
            this.btnConfigureCustomDateRanges.Caption = "Custom Date Ranges";
            this.btnConfigureCustomDateRanges.Id = 5;
            this.btnConfigureCustomDateRanges.Name = "btnConfigureCustomDateRanges";
            // 
            // btnConfigureCandlePatterns
            // 
            this.btnConfigureCandlePatterns.Caption = "Candle Pattern Settings";
            this.btnConfigureCandlePatterns.Id = 6;
            this.btnConfigureCandlePatterns.Name = "btnConfigureCandlePatterns";
            // 
            // btnInitialDataDownload
            // 
            this.btnInitialDataDownload.Caption = "Initial Data Download";
            this.btnInitialDataDownload.Id = 7;
            this.btnInitialDataDownload.Name = "btnInitialDataDownload";
            // 
            // btnOpenReportsViewer
            // 
            this.btnOpenReportsViewer.Caption = "Reports Viewer";
            this.btnOpenReportsViewer.Id = 8;
            this.btnOpenReportsViewer.Name = "btnOpenReportsViewer";
            // 
            // btnOpenTemplateLibrary
            // 
            this.btnOpenTemplateLibrary.Caption = "Template Library";
            this.btnOpenTemplateLibrary.Id = 9;
            this.btnOpenTemplateLibrary.Name = "btnOpenTemplateLibrary";
            // 
            // btnOpenSeriesSelectors
            // 
            this.btnOpenSeriesSelectors.Caption = "Series Selectors";
            this.btnOpenSeriesSelectors.Id = 10;
            this.btnOpenSeriesSelectors.Name = "btnOpenSeriesSelectors";
            // 
            // btnOpenEventSelectors
            // 
            this.btnOpenEventSelectors.Caption = "Event Selectors";
            this.btnOpenEventSelectors.Id = 11;
            this.btnOpenEventSelectors.Name = "btnOpenEventSelectors";
            // 
            // btnOpenSymbolLists
            // 
            this.btnOpenSymbolLists.Caption = "Symbol Lists";
            this.btnOpenSymbolLists.Id = 12;
            this.btnOpenSymbolLists.Name = "btnOpenSymbolLists";
            // 
            // btnOpenSnapshots
            // 
            this.btnOpenSnapshots.Caption = "Snapshots";
            this.btnOpenSnapshots.Id = 13;
            this.btnOpenSnapshots.Name = "btnOpenSnapshots";
            // 
            // btnOpenLogs
            // 
            this.btnOpenLogs.Caption = "Logs";
            this.btnOpenLogs.Id = 14;
            this.btnOpenLogs.Name = "btnOpenLogs";
            // 
            // btnViewSupportPage
            // 
            this.btnViewSupportPage.Caption = "Support";
            this.btnViewSupportPage.Id = 15;
            this.btnViewSupportPage.Name = "btnViewSupportPage";
            // 
            // btnTemplateSearch
            // 
            this.btnTemplateSearch.Caption = "Template Search";
            this.btnTemplateSearch.Id = 16;
            this.btnTemplateSearch.Name = "btnTemplateSearch";
            // 
            // btnGenericTemplateVideoHelp
            // 
            this.btnGenericTemplateVideoHelp.Caption = "Template Video Help";
            this.btnGenericTemplateVideoHelp.Id = 17;
            this.btnGenericTemplateVideoHelp.Name = "btnGenericTemplateVideoHelp";
            // 
            // btnGenericTemplatePageHelp
            // 
            this.btnGenericTemplatePageHelp.Caption = "Template Help Page";
            this.btnGenericTemplatePageHelp.Id = 18;
            this.btnGenericTemplatePageHelp.Name = "btnGenericTemplatePageHelp";
            // 
            // btnLeaveFeedback
            // 
            this.btnLeaveFeedback.Caption = "Leave Feedback";
            this.btnLeaveFeedback.Id = 19;
            this.btnLeaveFeedback.Name = "btnLeaveFeedback";
            // 
            // btnRenewSubscription
            // 
            this.btnRenewSubscription.Caption = "Renew Subscription";
            this.btnRenewSubscription.Id = 20;
            this.btnRenewSubscription.Name = "btnRenewSubscription";
            // 
            // btnConvertTrial
            // 
            this.btnConvertTrial.Caption = "Upgrade Trial";
            this.btnConvertTrial.Id = 21;
            this.btnConvertTrial.Name = "btnConvertTrial";
            // 
            // btnViewNorgateDataMoreInfo
            // 
            this.btnViewNorgateDataMoreInfo.Caption = "Norgate Data";
            this.btnViewNorgateDataMoreInfo.Id = 22;
            this.btnViewNorgateDataMoreInfo.Name = "btnViewNorgateDataMoreInfo";
            // 
            // btnViewPELRATRADataMoreInfo
            // 
            this.btnViewPELRATRADataMoreInfo.Caption = "PELRATRA Data";
            this.btnViewPELRATRADataMoreInfo.Id = 23;
            this.btnViewPELRATRADataMoreInfo.Name = "btnViewPELRATRADataMoreInfo";
            // 
            // btnFollowFacebook
            // 
            this.btnFollowFacebook.Caption = "Facebook";
            this.btnFollowFacebook.Id = 24;
            this.btnFollowFacebook.Name = "btnFollowFacebook";
            // 
            // btnFollowTwitter
            // 
            this.btnFollowTwitter.Caption = "Twitter";
            this.btnFollowTwitter.Id = 25;
            this.btnFollowTwitter.Name = "btnFollowTwitter";
            // 
            // btnFollowYouTube
            // 
            this.btnFollowYouTube.Caption = "YouTube";
            this.btnFollowYouTube.Id = 26;
            this.btnFollowYouTube.Name = "btnFollowYouTube";
            // 
            // barBtnVersion
            // 
            this.barBtnVersion.Caption = "Version";
            this.barBtnVersion.Id = 27;
            this.barBtnVersion.Name = "barBtnVersion";
            // 
            // btnExit
            // 
            this.btnExit.Caption = "Exit";
            this.btnExit.Id = 28;
            this.btnExit.Name = "btnExit";
            // 
            // ribbonPageMain
            // 
            this.ribbonPageMain.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupSettings,
            this.ribbonPageGroupFolders,
            this.ribbonPageGroupHelp,
            this.ribbonPageGroupProgram});
            this.ribbonPageMain.Name = "ribbonPageMain";
            this.ribbonPageMain.Text = "JalveVel";
            // 
            // ribbonPageGroupSettings
            // 
            this.ribbonPageGroupSettings.ItemLinks.Add(this.btnSystemSettings);
            this.ribbonPageGroupSettings.ItemLinks.Add(this.btnConfigureProviders);
            this.ribbonPageGroupSettings.ItemLinks.Add(this.barCheckEnableIntraday);
            this.ribbonPageGroupSettings.ItemLinks.Add(this.btnConfigureIntradayProviders);
            this.ribbonPageGroupSettings.ItemLinks.Add(this.btnNewDataProvider);
            this.ribbonPageGroupSettings.ItemLinks.Add(this.btnConfigureCustomDateRanges);
            this.ribbonPageGroupSettings.ItemLinks.Add(this.btnConfigureCandlePatterns);
            this.ribbonPageGroupSettings.ItemLinks.Add(this.btnInitialDataDownload);
            this.ribbonPageGroupSettings.ItemLinks.Add(this.btnOpenReportsViewer);
            this.ribbonPageGroupSettings.Name = "ribbonPageGroupSettings";
            this.ribbonPageGroupSettings.Text = "Settings";
            // 
            // ribbonPageGroupFolders
            // 
            this.ribbonPageGroupFolders.ItemLinks.Add(this.btnOpenTemplateLibrary);
            this.ribbonPageGroupFolders.ItemLinks.Add(this.btnOpenSeriesSelectors);
            this.ribbonPageGroupFolders.ItemLinks.Add(this.btnOpenEventSelectors);
            this.ribbonPageGroupFolders.ItemLinks.Add(this.btnOpenSymbolLists);
            this.ribbonPageGroupFolders.ItemLinks.Add(this.btnOpenSnapshots);
            this.ribbonPageGroupFolders.ItemLinks.Add(this.btnOpenLogs);
            this.ribbonPageGroupFolders.Name = "ribbonPageGroupFolders";
            this.ribbonPageGroupFolders.Text = "Folders";
            // 
            // ribbonPageGroupHelp
            // 
            this.ribbonPageGroupHelp.ItemLinks.Add(this.btnViewSupportPage);
            this.ribbonPageGroupHelp.ItemLinks.Add(this.btnTemplateSearch);
            this.ribbonPageGroupHelp.ItemLinks.Add(this.btnGenericTemplateVideoHelp);
            this.ribbonPageGroupHelp.ItemLinks.Add(this.btnGenericTemplatePageHelp);
            this.ribbonPageGroupHelp.ItemLinks.Add(this.btnLeaveFeedback);
            this.ribbonPageGroupHelp.ItemLinks.Add(this.btnRenewSubscription);
            this.ribbonPageGroupHelp.ItemLinks.Add(this.btnConvertTrial);
            this.ribbonPageGroupHelp.ItemLinks.Add(this.btnViewNorgateDataMoreInfo);
            this.ribbonPageGroupHelp.ItemLinks.Add(this.btnViewPELRATRADataMoreInfo);
            this.ribbonPageGroupHelp.ItemLinks.Add(this.btnFollowFacebook);
            this.ribbonPageGroupHelp.ItemLinks.Add(this.btnFollowTwitter);
            this.ribbonPageGroupHelp.ItemLinks.Add(this.btnFollowYouTube);
            this.ribbonPageGroupHelp.Name = "ribbonPageGroupHelp";
            this.ribbonPageGroupHelp.Text = "Help";
            // 
            // ribbonPageGroupProgram
            // 
            this.ribbonPageGroupProgram.ItemLinks.Add(this.barBtnVersion);
            this.ribbonPageGroupProgram.ItemLinks.Add(this.btnExit);
            this.ribbonPageGroupProgram.Name = "ribbonPageGroupProgram";
            this.ribbonPageGroupProgram.Text = "Program";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 143);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.Size = new System.Drawing.Size(1264, 738);
            this.xtraTabControl1.TabIndex = 1;
            this.xtraTabControl1.Controls.Add(this.tabExcelTemplates);
            this.xtraTabControl1.Controls.Add(this.tabReportsViewer);
            this.xtraTabControl1.Controls.Add(this.tabEntriesAndExits);
            this.xtraTabControl1.Controls.Add(this.tabTradeSimulation);
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // tabExcelTemplates
            // 
            this.tabExcelTemplates.Name = "tabExcelTemplates";
            this.tabExcelTemplates.Size = new System.Drawing.Size(1262, 713);
            this.tabExcelTemplates.Text = "Excel Templates";
            // 
            // tabReportsViewer
            // 
            this.tabReportsViewer.Name = "tabReportsViewer";
            this.tabReportsViewer.Size = new System.Drawing.Size(1262, 713);
            this.tabReportsViewer.Text = "Reports Viewer";
            // 
            // tabEntriesAndExits
            // 
            this.tabEntriesAndExits.Name = "tabEntriesAndExits";
            this.tabEntriesAndExits.Size = new System.Drawing.Size(1262, 713);
            this.tabEntriesAndExits.Text = "Entries & Exits";
            // 
            // tabTradeSimulation
            // 
            this.tabTradeSimulation.Name = "tabTradeSimulation";
            this.tabTradeSimulation.Size = new System.Drawing.Size(1262, 713);
            this.tabTradeSimulation.Text = "Trade Simulation";
            // 
            // JalveVelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 881);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "JalveVelForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "JalveVel";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageMain;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupSettings;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupFolders;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupHelp;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupProgram;
        private DevExpress.XtraBars.BarButtonItem btnSystemSettings;
        private DevExpress.XtraBars.BarButtonItem btnConfigureProviders;
        private DevExpress.XtraBars.BarCheckItem barCheckEnableIntraday;
        private DevExpress.XtraBars.BarButtonItem btnConfigureIntradayProviders;
        private DevExpress.XtraBars.BarButtonItem btnNewDataProvider;
        private DevExpress.XtraBars.BarButtonItem btnConfigureCustomDateRanges;
        private DevExpress.XtraBars.BarButtonItem btnConfigureCandlePatterns;
        private DevExpress.XtraBars.BarButtonItem btnInitialDataDownload;
        private DevExpress.XtraBars.BarButtonItem btnOpenReportsViewer;
        private DevExpress.XtraBars.BarButtonItem btnOpenTemplateLibrary;
        private DevExpress.XtraBars.BarButtonItem btnOpenSeriesSelectors;
        private DevExpress.XtraBars.BarButtonItem btnOpenEventSelectors;
        private DevExpress.XtraBars.BarButtonItem btnOpenSymbolLists;
        private DevExpress.XtraBars.BarButtonItem btnOpenSnapshots;
        private DevExpress.XtraBars.BarButtonItem btnOpenLogs;
        private DevExpress.XtraBars.BarButtonItem btnViewSupportPage;
        private DevExpress.XtraBars.BarButtonItem btnTemplateSearch;
        private DevExpress.XtraBars.BarButtonItem btnGenericTemplateVideoHelp;
        private DevExpress.XtraBars.BarButtonItem btnGenericTemplatePageHelp;
        private DevExpress.XtraBars.BarButtonItem btnLeaveFeedback;
        private DevExpress.XtraBars.BarButtonItem btnRenewSubscription;
        private DevExpress.XtraBars.BarButtonItem btnConvertTrial;
        private DevExpress.XtraBars.BarButtonItem btnViewNorgateDataMoreInfo;
        private DevExpress.XtraBars.BarButtonItem btnViewPELRATRADataMoreInfo;
        private DevExpress.XtraBars.BarButtonItem btnFollowFacebook;
        private DevExpress.XtraBars.BarButtonItem btnFollowTwitter;
        private DevExpress.XtraBars.BarButtonItem btnFollowYouTube;
        private DevExpress.XtraBars.BarButtonItem barBtnVersion;
        private DevExpress.XtraBars.BarButtonItem btnExit;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabExcelTemplates;
        private DevExpress.XtraTab.XtraTabPage tabReportsViewer;
        private DevExpress.XtraTab.XtraTabPage tabEntriesAndExits;
        private DevExpress.XtraTab.XtraTabPage tabTradeSimulation;
    }
}
