using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using JalveVel.Controls;
using JalveVel.Core;
using JalveVel.Edge.Scripting;
using JalveVel.Licensing;
using JalveVel.Properties;
using Serilog;

namespace JalveVel.UI
{
    /// <summary>
    /// The main window: a ribbon over a tab control holding the program's pages (Excel Templates,
    /// Reports Viewer, Entries &amp; Exits, Trade Simulation). The selected page's own ribbon is
    /// merged into the main ribbon. The main ribbon page carries the menu commands, registered in
    /// the global CommandManager so the pages can bind to the shared ones.
    /// </summary>
    public partial class JalveVelForm : XtraForm
    {
        private static JalveVelForm instance;

        /// <summary>
        /// Per tab, how its page's ribbon is merged into the main ribbon when the tab is selected.
        /// </summary>
        private readonly Dictionary<XtraTabPage, Action> pageRibbonMerges = new Dictionary<XtraTabPage, Action>();

        private readonly List<Action> pageDockLayoutResets = new List<Action>();

        private readonly List<Action> pagePostInitializes = new List<Action>();

        /// <summary>
        /// Per tab not yet shown, its page's FormClosing handler, which saves the page's layout: a page
        /// neither shown nor reset in this session keeps the layout file it had.
        /// </summary>
        private readonly Dictionary<XtraTabPage, FormClosingEventHandler> pageFormClosings = new Dictionary<XtraTabPage, FormClosingEventHandler>();

        /// <summary>
        /// The pages are created here; a page whose control is not part of the build leaves its
        /// tab empty (see the JalveVelForm.*Page.cs files).
        /// </summary>
        public JalveVelForm()
        {
            // Set first: the pages reach the main window through Instance while they are built.
            instance = this;
            // The splash shows while the pages are built; OnShown closes it.
            LicenseScreens.ShowSplashScreen(this);

            InitializeComponent();
            Icon = Resources.AppIcon;

            // Throws if the saved setting is not a TabHeaderLocation name.
            MainTabLocation = (TabHeaderLocation)Enum.Parse(typeof(TabHeaderLocation), Settings.Default.TabLocation);

            // The shared commands must exist before the pages bind their buttons to them.
            addCommand("ShowProVersionDetails", cmd => showProVersionDetails(), barBtnVersion);
            addCommand("Exit", cmd => Close(), btnExit);
            registerDialogCommands();
            registerMenuCommands();

            // The candle patterns measure bars by the settings the user saved.
            CandleOptionsControl.LoadSavedSettings();
            // The scripts' earnings, index, listing and workbook data come from the program's sources.
            ScriptDataHooks.Set();

            createExcelTemplatesPage();
            createReportsViewerPage();
            createEntriesAndExitsPage();
            createTradeSimulationPage();
            // The pages save their dock layouts there when this window closes.
            System.IO.Directory.CreateDirectory(PathResolver.ApplicationLayoutsDir);

            // With the standalone reports viewer the reports open in their own window, so the tab
            // is not shown.
            tabReportsViewer.PageVisible = !Settings.Default.UseStanaloneReportsViewer;
            // The standalone viewer is shown in its own window, and saves its layout only if it was shown there.
            if (!tabReportsViewer.PageVisible)
                closePageWithWindow(tabReportsViewer);
        }

        public static JalveVelForm Instance
        {
            get { return instance; }
        }

        public RibbonControl Ribbon
        {
            get { return ribbonControl1; }
        }

        public XtraTabPage SelectedTabPage
        {
            get { return xtraTabControl1.SelectedTabPage; }
        }

        /// <summary>
        /// Where the page tabs are shown; SystemSettingsForm changes it, Settings.TabLocation keeps it.
        /// </summary>
        public TabHeaderLocation MainTabLocation
        {
            get { return xtraTabControl1.HeaderLocation; }
            set { xtraTabControl1.HeaderLocation = value; }
        }

        /// <summary>
        /// Selects a page by position: 0 Excel Templates, 1 Reports Viewer, 2 Entries &amp; Exits,
        /// 3 Trade Simulation.
        /// </summary>
        public void SetSelectedTabPageIndex(int index)
        {
            xtraTabControl1.SelectedIndex = index;
        }

        /// <summary>
        /// Every page drops its saved dock layout; the default layouts show on the next start.
        /// </summary>
        public void ResetDockLayouts()
        {
            foreach (Action reset in pageDockLayoutResets)
            {
                reset();
            }
            // A reset page saves its layout under the reset version at closing, shown or not.
            foreach (XtraTabPage tab in new List<XtraTabPage>(pageFormClosings.Keys))
            {
                closePageWithWindow(tab);
            }
        }

        partial void registerMenuCommands();
        partial void runFirstRunDataSetup();
        partial void showProVersionDetails();
        partial void createExcelTemplatesPage();
        partial void createReportsViewerPage();
        partial void createEntriesAndExitsPage();
        partial void createTradeSimulationPage();

        /// <summary>
        /// Registers a command in the global manager and binds the ribbon button to it. A command
        /// left by an earlier main window is replaced, so the handlers act on this window.
        /// </summary>
        private void addCommand(string tag, Command.ExecuteHandler executeHandler, BarBaseButtonItem button, Command.UpdateHandler updateHandler = null)
        {
            CommandManager.Instance.Commands.Remove(tag);
            CommandManager.Instance.Commands.Add(new Command(tag, executeHandler, updateHandler));
            CommandManager.Instance.Commands[tag].CommandInstances.Add(button);
        }

        /// <summary>
        /// Puts a page control on its tab. mergeRibbon merges the page's ribbon when the tab is
        /// selected; postInitialize runs when this window is shown; the page saves its own layout
        /// when this window closes, if the page was shown.
        /// </summary>
        private void addPage(XtraTabPage tab, Control page, Action mergeRibbon, Action resetDockLayouts, FormClosingEventHandler hostFormClosing, Action postInitialize)
        {
            page.Dock = DockStyle.Fill;
            tab.Controls.Add(page);
            pageRibbonMerges[tab] = mergeRibbon;
            pageDockLayoutResets.Add(resetDockLayouts);
            pagePostInitializes.Add(postInitialize);
            pageFormClosings[tab] = hostFormClosing;
        }

        private void mergePageRibbon(RibbonControl pageRibbon)
        {
            Ribbon.UnMergeRibbon();
            Ribbon.MergeRibbon(pageRibbon);
        }

        private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            mergeSelectedPageRibbon();
            closePageWithWindow(SelectedTabPage);
        }

        /// <summary>
        /// The tab's page is shown: from now on it saves its layout when this window closes.
        /// </summary>
        private void closePageWithWindow(XtraTabPage tab)
        {
            FormClosingEventHandler hostFormClosing;
            if (tab != null && pageFormClosings.TryGetValue(tab, out hostFormClosing))
            {
                pageFormClosings.Remove(tab);
                FormClosing += hostFormClosing;
            }
        }

        private void mergeSelectedPageRibbon()
        {
            Action merge;
            if (SelectedTabPage != null && pageRibbonMerges.TryGetValue(SelectedTabPage, out merge))
            {
                merge();
            }
            else
            {
                Ribbon.UnMergeRibbon();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            LicenseScreens.CloseSplashScreen();
            mergeSelectedPageRibbon();
            closePageWithWindow(SelectedTabPage);
            // After the ribbon merge and the pages' own handlers, as their PostInitialize asks.
            foreach (Action postInitialize in pagePostInitializes)
            {
                postInitialize();
            }
            Log.Information("Main window shown");

            runFirstRunDataSetup();
            // Offers to compile the chart script files whose compiled library is missing or stale.
            ChartScriptRebuildDialog.ShowStartupPromptIfNeeded(this);
        }

        /// <summary>
        /// The pages save their dock layouts through their own FormClosing handlers; the settings
        /// are saved here.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel)
            {
                return;
            }

            Settings.Default.TabLocation = MainTabLocation.ToString();
            Settings.Default.Save();
        }
    }
}
