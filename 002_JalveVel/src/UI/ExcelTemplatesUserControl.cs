/*
 * Hosts the template workspace: a hidden ribbon of run, data-update and AI-template commands, a
 * symbol-list panel on the left, a template library picker on the right and a spreadsheet view of
 * the chosen template in the middle. Choosing a library item opens a read-only copy of its file in
 * the view. Run copies that displayed workbook, maps its template type to a task, runs the task on
 * a worker thread and passes the resulting report file to the reports viewer. Ribbon buttons are
 * bound to commands whose update callbacks set their enabled state, and the spreadsheet view is
 * only touched between WorkbookView.GetLock and ReleaseLock. Dock and symbol-panel layouts are
 * restored on load and saved when the host form closes.
 */
using DevExpress.XtraEditors;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.CustomEditor;
using JalveVel.Controls;
using JalveVel.Reports;
using DevExpress.Utils.Svg;
using JalveVel.Business;
using JalveVel.Core;
using JalveVel.Licensing;
using JalveVel.Properties;
using Serilog;


namespace JalveVel.UI
{
    internal partial class ExcelTemplatesUserControl : XtraUserControl
    {
        public static ExcelTemplatesUserControl Instance => singleton.Value;
        /// <summary>
        /// Chart services bound to the template's WorkbookView and the symbol panel;
        /// setCurrentReportView detaches and reattaches their events around each workbook swap.
        /// </summary>
        private Controls.SGChartServices sgServices;
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the instance once, on first access to Instance,
        /// even if several threads reach it at the same moment.
        /// </summary>
        private static readonly Lazy<ExcelTemplatesUserControl> singleton =
            new Lazy<ExcelTemplatesUserControl>(() => new ExcelTemplatesUserControl());

        /// <summary>
        /// Marquee bar shown along the bottom edge while templates are scanned at startup; it is
        /// removed, disposed and set to null once the library has been loaded.
        /// </summary>
        private ProgressBar _loadingBar;
        const string WhatsNewUrl = "https://www.jalvevel.example/Features/WhatsNew?frm=pro";
        /// <summary>
        /// Maps a template's file name to the file name of the last report it produced; running the
        /// same template again overwrites the entry.
        /// </summary>
        private Dictionary<string, string> reportLookup = new Dictionary<string, string>();
        /// <summary>
        /// Item last chosen in the picker, or null until one is chosen. Run, Template Info, the Run
        /// button's enabled state and form closing all read it.
        /// </summary>
        private ExcelTemplateLibraryItem currentLibraryItem;

        public ExcelTemplatesUserControl()
        {
            InitializeComponent();
            // The designer builds the full ribbon, but it is hidden inside this control; the
            // Ribbon property below exposes it to other code.
            ribbonControl1.Visible = false;           // hide ribbon

            // The lookahead box follows the report date: it is re-evaluated on every date edit,
            // and the direct call sets the starting state, which is disabled while the date is
            // still empty.
            barEditDate.EditValueChanged += (s, e) => updateLookaheadCheckEnabled();
            updateLookaheadCheckEnabled();

            // The chart services get editing rights and are taken off symbol-change notifications
            // right after they are created.
            sgServices = new Controls.SGChartServices(templateView1.workbookView1, activeSymbols1);
            sgServices.AllowEditing = true;
            sgServices.UnsubscribeSymbolChanged();
            
            // The premium data status control is hosted in a bar edit item through a
            // RepositoryItemAnyControl, and its Owner is pointed back at that item.
            var psc  = new PremiumDataStatusControl();
            var ctrl = new RepositoryItemAnyControl { Control = psc };
            var item = new BarEditItem(ribbonControl1.Manager) { Edit = ctrl };
            psc.Owner = item;

            // Commands live in a local manager; each pairs an execute callback with an optional
            // update callback that decides enabled state. HelpTemplate, PasteAITemplate and
            // AITemplateBuilder get no update callback here.
            var cmdManager = CommandManager.CreateForLocalUse();
            cmdManager.Commands.Add(new Command("RunReport", ExecuteRunReport, UpdateRunReport));
            cmdManager.Commands.Add(new Command("HelpTemplate", ExecuteHelpTemplate, null));
            cmdManager.Commands.Add(new Command("GetLatestUpdates", ExecuteGetLatestUpdates, UpdateGetLatestUpdates));
            cmdManager.Commands.Add(new Command("DoEODDataUpdate", ExecuteDoEODDataUpdate, UpdateDoEODDataUpdate));
            cmdManager.Commands.Add(new Command("DoTemplatesUpdate", ExecuteDoTemplatesUpdate, UpdateDoTemplatesUpdate));
            cmdManager.Commands.Add(new Command("DoOptionsDataUpdate", ExecuteDoPkgUpdate, UpdateDoPkgUpdate));
            cmdManager.Commands.Add(new Command("PasteAITemplate", ExecutePasteAITemplate, null));
            cmdManager.Commands.Add(new Command("AITemplateBuilder", ExecuteAITemplateBuilder, null));
            cmdManager.Commands.Add(new Command("SaveScriptsToLibrary", ExecuteSaveScriptsToLibrary, UpdateSaveScriptsToLibrary));
            
            //register callbacks for opening the version panel
            CommandManager.Instance.Commands["ShowProVersionDetails"].CommandInstances.Add(barBtnVersion);
            
            //register callbacks for this usercontrol
            cmdManager.Commands["RunReport"].CommandInstances.Add(btnRun);
            // Adding a bar item as a command instance lets that command's execute and update
            // callbacks drive the button; the RunReport binding just above works the same way.
            cmdManager.Commands["HelpTemplate"].CommandInstances.Add(btnHelpTemplate);
            cmdManager.Commands["GetLatestUpdates"].CommandInstances.Add(btnGetLatestUpdates);
            cmdManager.Commands["DoEODDataUpdate"].CommandInstances.Add(barBtnEODData);
            cmdManager.Commands["DoTemplatesUpdate"].CommandInstances.Add(barBtnTemplates);
            cmdManager.Commands["DoOptionsDataUpdate"].CommandInstances.Add(barBtnOptionsData);
            cmdManager.Commands["PasteAITemplate"].CommandInstances.Add(btnPasteAITemplate);
            cmdManager.Commands["AITemplateBuilder"].CommandInstances.Add(btnAITemplateBuilder);
            cmdManager.Commands["SaveScriptsToLibrary"].CommandInstances.Add(btnSaveScriptsToLibrary);
            
            // Initialize the Paste AI Template super tooltip
            UpdatePasteAITemplateSuperTip();
            
            //wire up events
            excelTemplatePicker1.LibraryItemSelected += excelTemplatePicker1_LibraryItemSelected;
            // Single and double clicks in the symbol panel both publish the symbol through
            // SymbolChangedObservable; a double click also opens the chart popup first.
            activeSymbols1.SymbolChanged += activeSymbols1_SymbolChanged;
            activeSymbols1.SymbolDoubleClicked += activeSymbols1_SymbolDoubleClicked;
            sgServices.SymbolSelectionChanged += sgServices_SymbolSelectionChanged;

            //global events
            DataUpdateStatusManager.Instance.OnDataStatusUpdate += DataUpdateStatus_OnDataAvailable; //show EOD status notification

            // Version button icon, caption and tip reflect the licence state at construction time.
            initVersionButton();
            addLaunchButtons();
            
            _loadingBar = new ProgressBar
            {
                Style = ProgressBarStyle.Marquee,
                MarqueeAnimationSpeed = 30,
                Height = 6,
                Dock = DockStyle.Bottom
            };
            Controls.Add(_loadingBar);
            
            // The library preparation and the template scan run off the UI thread so the control
            // appears straight away. Only LoadLibraryFromTemplates is run back on the UI thread,
            // because it feeds the picker. The handle is made first: the scan can end before the
            // page is shown, and BeginInvoke needs one.
            CreateHandle();
            // All three Log calls read one stopwatch that is never reset, so the times are
            // cumulative: for example 120 ms after PrepareUserConfig and 450 ms after
            // GetAllTemplates means the scan itself took about 330 ms.
            Task.Run(() =>
            {
                var sw = Stopwatch.StartNew();
                ExcelTemplateLibrary.Instance.PrepareUserConfig();
                Log.Information("Startup: PrepareUserConfig completed in {Elapsed}ms", sw.ElapsedMilliseconds);
                var templates = ExcelTemplateLibrary.GetAllTemplates();
                Log.Information("Startup: GetAllTemplates completed in {Elapsed}ms ({Count} templates)", sw.ElapsedMilliseconds, templates.Count);
                BeginInvoke((Action)(() =>
                {
                    ExcelTemplateLibrary.Instance.LoadLibraryFromTemplates(templates);
                    Log.Information("Startup: LoadLibraryFromTemplates completed in {Elapsed}ms", sw.ElapsedMilliseconds);
                    // The loading bar goes only after LoadLibraryFromTemplates has run, so it
                    // stays visible for the whole scan and load.
                    Controls.Remove(_loadingBar);
                    _loadingBar.Dispose();
                    _loadingBar = null;
                }));
            });
        }

        /// <summary>
        /// Public entry point for forcing dock manager initialization; HostForm_FormClosing saves
        /// layouts only once the dock manager reports IsInitialized.
        /// </summary>
        public void PostInitialize()
        {
            //restore symbols layout and trigger symbol changed callbacks
            dockManager1.ForceInitialize();
        }

        void initVersionButton()
        {
            // Indices 5, 6 and 7 of the 32x32 collection are its yellow, blue and green shield
            // images; GetVersionIconImageIndex picks one of the three.
            barBtnVersion.LargeImageIndex = LicenseScreens.GetVersionIconImageIndex(5, 6, 7);
            barBtnVersion.Caption = Licenser.GetVersionButtonCaption();
            barBtnVersion.SuperTip = LicenseScreens.GetVersionButtonSuperTip();
        }

        // Inserts the "Chart Central" and "What's New" groups after the first group of the page.
        private void addLaunchButtons()
        {
            // Created on the ribbon's own bar manager so it joins the same item collection as the
            // designer items.
            var chartCentralButton = new DevExpress.XtraBars.BarButtonItem(ribbonControl1.Manager, "Chart Central");
            chartCentralButton.ImageOptions.SvgImage = ChartCentralLauncher.Icon();
            chartCentralButton.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            chartCentralButton.ItemClick += (s, e) => ChartCentralLauncher.Launch(this);

            var chartCentralGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("Chart Central")
            {
                CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False
            };
            chartCentralGroup.ItemLinks.Add(chartCentralButton);

            var whatsNewButton = new DevExpress.XtraBars.BarButtonItem(ribbonControl1.Manager, "What's New");
            whatsNewButton.ImageOptions.SvgImage = whatsNewIcon();
            whatsNewButton.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            whatsNewButton.ItemClick += (s, e) =>
                JalveVel.Controls.WindowManager.Instance.OpenNewBrowser(WhatsNewUrl);

            var whatsNewGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("What's New")
            {
                CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False
            };
            whatsNewGroup.ItemLinks.Add(whatsNewButton);

            // Inserting at 1 and then at 2 puts both groups straight after the first designer
            // group, giving the order Version, Chart Central, What's New, Premium Data Status, Run
            // Template, AI Templates, Help.
            ribbonPage1.Groups.Insert(1, chartCentralGroup);
            ribbonPage1.Groups.Insert(2, whatsNewGroup);
        }

        private static DevExpress.Utils.Svg.SvgImage whatsNewIcon()
        {
            var asm = typeof(ExcelTemplatesUserControl).Assembly;
            // The icon is read from an embedded resource; the using declaration disposes the
            // stream once FromStream has returned.
            using var stream = asm.GetManifestResourceStream("JalveVel.WhatsNew.svg");
            return DevExpress.Utils.Svg.SvgImage.FromStream(stream);
        }

        private void DataUpdateStatus_OnDataAvailable(object sender, DataUpdateStatusEventArgs e)
        {
            // Status events can arrive off the UI thread; BeginInvoke queues this same handler
            // with the same arguments on the UI thread and returns at once.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<DataUpdateStatusEventArgs>(DataUpdateStatus_OnDataAvailable), sender, e);
                return;
            }

            // Each flag enables its button and a false flag disables it again, so the three
            // buttons track the latest status reported.
            barBtnEODData.Enabled = e.IsNewEodDataAvailable;
            barBtnTemplates.Enabled = e.IsNewTemplateDataAvailable;
            barBtnOptionsData.Enabled = e.IsNewPkgADataAvailable;
        }

        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon => ribbonControl1;

        #region symbols logic

        /// <summary>
        /// Opens the chart popup, then publishes the double-clicked symbol exactly as a single
        /// click does.
        /// </summary>
        private void activeSymbols1_SymbolDoubleClicked(object sender, SymbolChangedEventArgs e)
        {
            SecurityChartPopupManager.Instance.ViewChart();

            //notify the main form that the symbol has changed
            var symbolChosen = new SymbolClickedEventArgs { Symbol = e.Symbol, Date = DateTime.MinValue };
            var template = new SymbolSelectionChangedEventArgs
                { Source = this, SymbolSelection = new List<SymbolClickedEventArgs> { symbolChosen } };
            // The selection holds only the chosen symbol, with Date set to DateTime.MinValue and
            // this control as Source; the sender passed is null.
            SymbolChangedObservable.Instance.SetNewSymbol(null, template);
        }

        private void activeSymbols1_SymbolChanged(object sender, SymbolChangedEventArgs e)
        {
            //notify the main form that the symbol has changed
            var symbolChosen = new SymbolClickedEventArgs { Symbol = e.Symbol, Date = DateTime.MinValue };
            var template = new SymbolSelectionChangedEventArgs
                { Source = this, SymbolSelection = new List<SymbolClickedEventArgs> { symbolChosen } };
            SymbolChangedObservable.Instance.SetNewSymbol(null, template);
        }

        // We keep this for now so we can see which rows were selected in the Template Spreadsheet View.
        // Eventually might want to open new reports based on these too so keep this method here.
        private void sgServices_SymbolSelectionChanged(object sender, SymbolSelectionChangedEventArgs e)
        {
            var count = e.SymbolSelection.Count;
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                // The saved layout is applied only when its file exists;
                // DockManager1_BeforeLoadLayout can still reject it by version, and any exception
                // is logged at debug level and ignored, leaving the designer layout in place.
                if (File.Exists(PathResolver.AppTemplatesDockLayoutXmlFilename))
                {
                    dockManager1.RestoreLayoutFromXml(PathResolver.AppTemplatesDockLayoutXmlFilename);
                }
            }
            catch (Exception ex)
            {
                Log.Debug(ex, "Error restoring templates dock layout");
            }

            activeSymbols1.RestoreLayoutFromXML(PathResolver.AppEdgeClubActiveSymbolsLayoutXmlFilename);
            // Uses whatever item is already current; while none has been chosen it does nothing.
            showViewForLibraryItem(currentLibraryItem);

            //get previously selected template
            ExcelTemplateLibrary.Instance.GetUserConfigSelectedTemplate(out var category, out var template);
            excelTemplatePicker1.SetSelectedTemplate(category, template);

            // If the stored value differs from the designer default (checked), the change raises
            // BtnShowAfterRun_CheckedChanged, which writes the same value back to settings.
            btnShowAfterRun.Checked = JalveVel.Properties.Settings.Default.ShowReportAfterRun;
        }
        
        /// <summary>
        /// Copies the displayed template, builds the matching task, checks the licence, runs it off
        /// the UI thread and shows the report. The wait screen and TaskProgress start/complete
        /// calls bracket the whole run, whatever path it takes.
        /// </summary>
        private async void ExecuteRunReport(Command cmd)
        {
            var sw = new Stopwatch();
            try
            {
                TaskProgress.Instance.SetStartTask();
                IWorkbook templateWorkbook = null;
                // The displayed workbook is copied under the view lock; the task then works on
                // that detached copy rather than on the workbook in the view.
                WorkbookView.GetLock();
                try
                {
                    templateWorkbook = loadTemplate(WorkbookView.ActiveWorkbook);
                }
                finally
                {
                    WorkbookView.ReleaseLock();
                }

                // The Run button is enabled only while currentLibraryItem is set (see
                // UpdateRunReport), which this dereference relies on.
                DataUpdateStatusManager.Instance.TemplateUpdateCheck(currentLibraryItem.Filename);
                var task = getReportTaskFor(templateWorkbook);
                if (task != null)
                {
                    // Gated by the task's own minimum template licence; if refused, the
                    // subscription dialog is shown and nothing runs.
                    if (Licenser.AllowRunExcelTask(task.MinRequiredTemplateLicense))
                    {
                        LicenseScreens.ShowWaitScreen();
                        sw.Start();
                        // The task runs on a thread-pool thread and reports through the shared
                        // progress object; the await resumes on the UI thread for the tab switch
                        // and viewer update.
                        await Task.Run(() => task.TaskStart(TaskProgress.Instance.Progress));
                        sw.Stop();
                        // Switches the host to tab index 1 only when reports open in the embedded
                        // viewer and Switch To Report is checked.
                        if (!Settings.Default.UseStanaloneReportsViewer && btnShowAfterRun.Checked)
                        {
                            JalveVelForm.Instance.SetSelectedTabPageIndex(1);
                        }

                        updateReportView(task.ReportFilename);
                    }
                    else
                    {
                        Licenser.ShowSubscriptionRequiredDialog();
                    }
                }
            }
            catch (PremiumDataLicenseException)
            {
                // A premium data licence failure leads to the subscription dialog instead of an
                // error box; the wait screen is closed here and again in finally.
                LicenseScreens.CloseWaitScreen();
                Licenser.ShowSubscriptionRequiredDialog();
            }
            catch (Exception exc)
            {
                LicenseScreens.CloseWaitScreen();
                Log.Error(exc, "Error running template");
                XtraMessageBox.Show(this, exc.Message, "Error Running Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                LicenseScreens.CloseWaitScreen();
                // Completion is reported on every path; if the task never started, the stopwatch
                // still reads 0 ms.
                TaskProgress.Instance.SetCompletedTask(sw.ElapsedMilliseconds);
            }
        }

        private async void ExecuteGetLatestUpdates(Command cmd)
        {
            // The DialogCenteringService scope stays open for the whole awaited update and is
            // disposed when it finishes.
            using (new DialogCenteringService(this))
                await DataUpdateUIManager.Instance.ExecuteGetLatestUpdates();
        }

        private void UpdateGetLatestUpdates(Command cmd)
        {
            // 16 and 17 index the 32x32 collection, its cloud-download image and its disabled
            // variant; 16 is also the button's designer large image.
            DataUpdateUIManager.Instance.UpdateGetLatestUpdates(btnGetLatestUpdates, 16, 17);
        }

        private async void ExecuteDoEODDataUpdate(Command cmd)
            => await DataUpdateUIManager.Instance.ExecuteDoRequiredEODDataDownload(TaskProgress.Instance.Progress);

        /// <summary>
        /// 21 and 20 index the 16x16 collection, its download and apply images; the three status
        /// buttons all pass this same pair.
        /// </summary>
        private void UpdateDoEODDataUpdate(Command cmd)
            => DataUpdateUIManager.Instance.UpdateDoEODDataUpdate(barBtnEODData, 21, 20);

        private async void ExecuteDoTemplatesUpdate(Command cmd)
            => await DataUpdateUIManager.Instance.ExecuteDoFullTemplateDownload(TaskProgress.Instance.Progress);

        private void UpdateDoTemplatesUpdate(Command cmd)
            => DataUpdateUIManager.Instance.UpdateDoTemplatesDataUpdate(barBtnTemplates, 21, 20);

        private async void ExecuteDoPkgUpdate(Command cmd)
            => await DataUpdateUIManager.DoPkgUpdates(TaskProgress.Instance.Progress);

        private void UpdateDoPkgUpdate(Command cmd)
            => DataUpdateUIManager.Instance.UpdateDoPkgUpdate(barBtnOptionsData, 21, 20);
        
        /// <summary>
        /// Opens a read-only copy of the item's file and copies settings from the displayed
        /// workbook into it, then refreshes the displayed workbook's Template Info sheet.
        /// </summary>
        private IWorkbook loadTemplate(ExcelTemplateLibraryItem li)
        {
            var templateWorkbook = ExcelReportsHelper.GetReadOnlyWorkbook(li.Filename);
            WorkbookView.GetLock();
            try
            {
                var workbook = WorkbookView.ActiveWorkbook;
                ExcelReportsHelper.CopySettings(workbook, templateWorkbook);
                var templateInfoSheet = workbook.Worksheets["Template Info"];
                if (templateInfoSheet != null)
                {
                    templateInfoSheet.Name = "OrigTemplateInfo";
                    // Renaming the original, copying it before itself and deleting the original
                    // leaves a fresh copy called Template Info at the same tab position.
                    var newTemplateInfo = templateInfoSheet.CopyBefore(templateInfoSheet);
                    newTemplateInfo.Name = "Template Info";
                    templateInfoSheet.Delete();
                }
            }
            finally
            {
                WorkbookView.ReleaseLock();
            }

            return templateWorkbook;
        }

        /// <summary>
        /// Round-trips the workbook through an in-memory XLSX so the returned workbook shares no
        /// objects with the one passed in.
        /// </summary>
        private IWorkbook loadTemplate(IWorkbook templateWorkbook)
        {
            var stream = new MemoryStream();
            templateWorkbook.SaveToStream(stream, FileFormat.XLSX);
            // Factory.GetWorkbookSet creates a new workbook set, so the copy is also outside the
            // view's workbook set.
            var newWb = Factory.GetWorkbookSet().Workbooks.OpenFromStream(stream);
            newWb.FullName = templateWorkbook.Name; //so we still can see the sheetname in the status bar instead of "Untitled"
            newWb.WindowInfo.DisplayWorkbookTabs = true;
            return newWb;
        }

        /// <summary>
        /// Every access to this view in this class is wrapped in GetLock and ReleaseLock, with the
        /// release in a finally block.
        /// </summary>
        private SpreadsheetGear.Windows.Forms.WorkbookView WorkbookView => templateView1.workbookView1;
        
        /// <summary>
        /// Opens the item's help page when it has a URL, otherwise falls back to the template
        /// search command; with no current item it does nothing.
        /// </summary>
        private void ExecuteHelpTemplate(Command cmd)
        {
            if (currentLibraryItem != null)
            {
                if (!string.IsNullOrEmpty(currentLibraryItem.HelpPageUrl))
                {
                    WindowManager.Instance.OpenNewBrowser(currentLibraryItem.HelpPageUrl);
                }
                else
                {
                    WindowManager.Instance.ExecuteTemplateSearchCommand();
                }
            }
        }

        /// <summary>
        /// Chooses the task class from the template type detected in the workbook and fills in the
        /// inputs that type uses, mostly the checked symbols and, for some, the report date.
        /// </summary>
        private ExcelTask getReportTaskFor(IWorkbook templateWorkbook)
        {
            ExcelTask task = null;

            var type = ExcelReportsHelper.GetTemplateType(templateWorkbook);

            switch (type)
            {
                // Workbooks whose type is not recognised run as the generic ExcelReportTask.
                case EdgeXcelTemplateType.Unknown:
                    task = new ExcelReportTask(templateWorkbook);
                    break;
                case EdgeXcelTemplateType.BasketTS:
                    task = new ExcelHPETFTradeSimTask(templateWorkbook) { InputInclusionSymbols = activeSymbols1.GetCheckedSymbols() };
                    break;
                case EdgeXcelTemplateType.TradeSim:
                    task = new TSBatchTask(templateWorkbook) { inclusionSymbols = activeSymbols1.GetCheckedSymbols() };
                    break;
                case EdgeXcelTemplateType.ESTradeSim:
                    task = new TSSelfContainedTemplate(templateWorkbook) { inclusionSymbols = activeSymbols1.GetCheckedSymbols() };
                    break;
                case EdgeXcelTemplateType.MonteCarlo:
                    task = new MCBatchTask(templateWorkbook);
                    break;
                case EdgeXcelTemplateType.WalkForward:
                    task = new WalkForwardTestTask(templateWorkbook) { inclusionSymbols = activeSymbols1.GetCheckedSymbols() };
                    break;
                case EdgeXcelTemplateType.LastBarEvents:
                    // Convert.ToDateTime turns an empty (null) date editor value into
                    // DateTime.MinValue; a chosen date passes through unchanged.
                    task = new ExcelLastBarEventsTask(templateWorkbook) { InputInclusionSymbols = activeSymbols1.GetCheckedSymbols(), InputReportDate = Convert.ToDateTime(this.barEditDate.EditValue) };
                    break;
                case EdgeXcelTemplateType.PricePredictor:
                    task = new ExcelPricePredictorTask(templateWorkbook) { inclusionSymbols = activeSymbols1.GetCheckedSymbols() };
                    break;
                case EdgeXcelTemplateType.CreatePctBBucketsReport:
                    task = new CreatePctBBucketsReportTask(templateWorkbook);
                    break;
                case EdgeXcelTemplateType.ExcelScriptParamCombo:
                    task = new ExcelScriptParamComboTask(templateWorkbook) { inclusionSymbols = activeSymbols1.GetCheckedSymbols() };
                    break;
                // All these last-bar-event variants share one task class with identical inputs;
                // the workbook's own type decides how it behaves.
                case EdgeXcelTemplateType.LastBarEventsV2:
                case EdgeXcelTemplateType.LastBarEventsTrimmedScript:
                case EdgeXcelTemplateType.LastBarEventsV2TrimmedScript:
                case EdgeXcelTemplateType.LastBarEventsV2Extreme:
                case EdgeXcelTemplateType.LastBarEventsV3:
                case EdgeXcelTemplateType.LastBarEventsV3Extreme:
                case EdgeXcelTemplateType.LastBarEventsV3PctB:
                case EdgeXcelTemplateType.LastBarEventsV3PctBSkew:
                case EdgeXcelTemplateType.LastBarEventsV3PctBMRGLSMA:
                case EdgeXcelTemplateType.LastBarEventsV3PctBMRPctCOLSME:
                case EdgeXcelTemplateType.LastBarEventsV3PctBMRGLQC:
                case EdgeXcelTemplateType.LastBarEventsCompactDailyMinGLS:
                case EdgeXcelTemplateType.StanEqLongProbabilityTemplate:
                case EdgeXcelTemplateType.LastBarEventsCompactMinGLS:
                case EdgeXcelTemplateType.LastBarEventsCompactAutoScriptSelector:
                case EdgeXcelTemplateType.LastBarEventsCompactDailyAutoScriptSelector:
                case EdgeXcelTemplateType.DashboardMultiScriptComboTemplate:
                    task = new ExcelLastBarEventsTask(templateWorkbook)
                    {
                        InputInclusionSymbols = activeSymbols1.GetCheckedSymbols(),
                        InputReportDate = Convert.ToDateTime(this.barEditDate.EditValue)
                    };
                    break;
                case EdgeXcelTemplateType.RelativeStrength:
                    task = new ExcelRelativeStrengthTask(templateWorkbook) { inclusionSymbols = activeSymbols1.GetCheckedSymbols() };
                    break;
                case EdgeXcelTemplateType.WarehouseMaster:
                    task = new WarehouseReportTask(templateWorkbook) { inclusionSymbols = activeSymbols1.GetCheckedSymbols() };
                    break;
                case EdgeXcelTemplateType.WarehouseReturns:
                    task = new WarehouseReturnsTask(templateWorkbook) { inclusionSymbols = activeSymbols1.GetCheckedSymbols() };
                    break;
                case EdgeXcelTemplateType.WarehouseDashboard:
                    task = new WarehouseDashboardTask(templateWorkbook);
                    break;
                case EdgeXcelTemplateType.HindenburgOmen:
                    task = new ExcelHindenburgOmenTask(templateWorkbook) { inclusionSymbols = activeSymbols1.GetCheckedSymbols() };
                    break;
                case EdgeXcelTemplateType.PctChange:
                    task = new ExcelPctChangeTask(templateWorkbook) { inclusionSymbols = activeSymbols1.GetCheckedSymbols() };
                    break;
                case EdgeXcelTemplateType.ValChange:
                    task = new ExcelValChangeTask(templateWorkbook) { inclusionSymbols = activeSymbols1.GetCheckedSymbols() };
                    break;
                case EdgeXcelTemplateType.GroupRotation:
                    task = new ExcelGroupRotationTask(templateWorkbook) { inclusionSymbols = activeSymbols1.GetCheckedSymbols() };
                    break;
                case EdgeXcelTemplateType.GroupRotationV2:
                    task = new ExcelGroupRotationV2Task(templateWorkbook) { inclusionSymbols = activeSymbols1.GetCheckedSymbols() };
                    break;
                case EdgeXcelTemplateType.PELRATRAWarehouseIndexes:
                    task = new ExcelPELRATRAWarehouseIndexesTask(templateWorkbook);
                    break;
                case EdgeXcelTemplateType.PELRATRAWarehouseConvert:
                    task = new ExcelPELRATRAWarehouseConvertTask(templateWorkbook);
                    break;
                case EdgeXcelTemplateType.GroupHistoryAnalysis:
                    task = new ExcelGroupHistoryAnalysisTask(templateWorkbook);
                    break;
                case EdgeXcelTemplateType.WebPicksReport:
                    task = new ExcelWebPicksTask(templateWorkbook);
                    break;
                case EdgeXcelTemplateType.CorrelationMatrix:
                    task = new ExcelCorrelationMatrixTask(templateWorkbook) { inclusionSymbols = activeSymbols1.GetCheckedSymbols(), ReportDate = Convert.ToDateTime(this.barEditDate.EditValue) };
                    break;
                case EdgeXcelTemplateType.GIRRanker:
                    task = new ExcelGIRRankerTask(templateWorkbook);
                    break;
                case EdgeXcelTemplateType.ProbabilityOfTouching:
                    task = new ExcelProbabilityOfTouchingTask(templateWorkbook) { inclusionSymbols = activeSymbols1.GetCheckedSymbols() };
                    break;
                case EdgeXcelTemplateType.ProbabilityOfTouchingOrBouncing:
                    // Touching-or-bouncing and exceeding use the same task class and differ only
                    // in IsPOE.
                    task = new ExcelPOTBOTTask(templateWorkbook){IsPOE = false};
                    break;
                case EdgeXcelTemplateType.ProbabilityOfExceeding:
                    task = new ExcelPOTBOTTask(templateWorkbook) { IsPOE = true };
                    break;
                case EdgeXcelTemplateType.ProbabilityOfTouchingOrBouncingFromTradeList:
                    task = new ExcelPOTBOTFromTradeListTask(templateWorkbook) { inclusionSymbols = activeSymbols1.GetCheckedSymbols() };
                    break;
                case EdgeXcelTemplateType.ProbabilityOfTouchingOrBouncingFromTradeListFolder:
                    task = new ExcelPOTBOTFromTradeListFolderTask(templateWorkbook);
                    break;
                case EdgeXcelTemplateType.ProbOfTouchingOrExceedingAllInOneTemplate:
                    task = new ExcelPOTPOEEventMultiSymbolsTask(templateWorkbook){ inclusionSymbols = activeSymbols1.GetCheckedSymbols()};
                    break;
                case EdgeXcelTemplateType.WarehouseFieldExtractor:
                    task = new ExcelWarehouseFieldExtractorTask(templateWorkbook);
                    break;
                case EdgeXcelTemplateType.ExtractSimulationIndexes:
                    task = new ExcelExtractSimulationIndexesTask(templateWorkbook);
                    break;
                case EdgeXcelTemplateType.GoodBadUglyV2:
                    task = new ExcelGoodBadUglyV2Task(templateWorkbook) { ReportDate = Convert.ToDateTime(this.barEditDate.EditValue) };
                    break;
                case EdgeXcelTemplateType.ExportToCSV:
                    task = new ExcelExportToCSVTask(templateWorkbook) { inclusionSymbols = activeSymbols1.GetCheckedSymbols() };
                    break;
                case EdgeXcelTemplateType.PctBMigration:
                    task = new ExcelPctBMigrationTask(templateWorkbook) { inclusionSymbols = activeSymbols1.GetCheckedSymbols() };
                    break;
                case EdgeXcelTemplateType.ChartStatistics:
                    task = new ExcelChartStatisticsTask(templateWorkbook);
                    break;
                case EdgeXcelTemplateType.OptionsPerformance:
                    task = new ExcelOptionsPerformanceTask(templateWorkbook);
                    break;
                case EdgeXcelTemplateType.OptionsPerformanceByDelta:
                    task = new ExcelOptionsPBDTask(templateWorkbook);
                    break;
                case EdgeXcelTemplateType.MonteCarloSim:
                    task = new MCTask(templateWorkbook);
                    break;
                case EdgeXcelTemplateType.MonteSimCheck:
                    task = new MFTask(templateWorkbook);
                    break;
                    
            }
            
            // Every task then gets the selected symbol list, report date and lookahead flag; for
            // types that already set InputReportDate above, it is assigned again with the same
            // value.
            task.SymbolList = activeSymbols1.SelectedSymbolList;
            task.InputReportDate = Convert.ToDateTime(this.barEditDate.EditValue);
            task.InputIncludeLookaheadBars = barCheckLookahead.Checked;

            return task;
        }

        /// <summary>
        /// Run is allowed only when no task is running and the current item exists and can run.
        /// </summary>
        private void UpdateRunReport(Command cmd)
        {
            var enabled = btnRun.Enabled;
            var newEnabled = !TaskProgress.Instance.IsRunningTask &&
                             currentLibraryItem != null && currentLibraryItem.CanRun;
            // The UI is touched only when the computed state differs from the button's, so
            // repeated update calls with no change do nothing.
            if (enabled != newEnabled)
            {
                string errMessage = string.Empty;
                if (!newEnabled)
                {
                    errMessage = "Select a runnable template from the template library on the right hand side to enable";
                }

                ((DevExpress.Utils.ToolTipItem)btnRun.SuperTip.Items[3]).Text = errMessage;
                // The date editor follows the Run button, and the lookahead box is recomputed
                // because it depends on the editor's Enabled.
                btnRun.Enabled = newEnabled;
                barEditDate.Enabled = newEnabled;
                updateLookaheadCheckEnabled();
            }
        }

        // Lookahead only makes sense when there's a date to look ahead from.
        private void updateLookaheadCheckEnabled()
        {
            // Null or a value whose text is empty counts as no date; for example a cleared editor,
            // or a disabled date editor, leaves the lookahead box disabled.
            var dateText = barEditDate.EditValue;
            var hasDate = dateText != null && !string.IsNullOrEmpty(dateText.ToString());
            barCheckLookahead.Enabled = barEditDate.Enabled && hasDate;
        }

        /// <summary>
        /// An empty or null report file name is ignored, so nothing is recorded or opened.
        /// </summary>
        private void updateReportView(string reportFilename)
        {
            if (!string.IsNullOrEmpty(reportFilename))
            {
                // Keyed by the current item's file name, so the latest report of each template is
                // remembered.
                reportLookup[currentLibraryItem.Filename] = reportFilename;
                IReportsViewer rv = ReportsViewerImpl.GetConfiguredReportsViewer();
                rv.Show();
                rv.AddDocument(reportFilename);
                // The viewer's chart is shown only when the chart-visible setting is on.
                if (SeriesChartSettings.Default.ReportsViewerChartVisible)
                    rv.ViewChart(true);
            }
        }

        private void setCurrentReportView(ExcelTemplateLibraryItem li)
        {
            // The whole swap happens under the view lock; exceptions are logged at debug level and
            // the lock is released in finally.
            WorkbookView.GetLock();
            try
            {
                // If the file is missing, the workbook already in the view stays.
                if (File.Exists(li.Filename))
                {
                    var templateWorkbook = ExcelReportsHelper.GetReadOnlyWorkbook(li.Filename); //open template as uneditable copy
                    if (templateWorkbook != null)
                    {
                        // The custom function is added to the template's workbook set before the
                        // workbook is displayed.
                        templateWorkbook.WorkbookSet.Add(CustomFunctionER.singleton);
                        initializeView(templateWorkbook);
                        // For example "Buy & Hold" becomes "Buy && Hold", which the tab shows with
                        // a single ampersand.
                        this.xtraTabPage1.Text = li.Name.Replace("&", "&&"); //escape for DX controls
                        // Events are off while ActiveWorkbook changes and come back before the
                        // services initialize against the new workbook.
                        sgServices.DetachEvents();
                        WorkbookView.ActiveWorkbook = templateWorkbook;
                        sgServices.AttachEvents();
                        sgServices.InitializeWorkbook(templateWorkbook);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Debug(ex, "Error setting library item");
            }
            finally
            {
                WorkbookView.ReleaseLock();
            }
        }

        /// <summary>
        /// Hides row and column headings on the first sheet only and hides sheet tabs; loadTemplate
        /// turns tabs back on for the copy used in a run.
        /// </summary>
        private void initializeView(IWorkbook workbook)
        {
            workbook.Worksheets[0].WindowInfo.DisplayHeadings = false;
            workbook.WindowInfo.DisplayWorkbookTabs = false;
        }

        private void excelTemplatePicker1_LibraryItemSelected(object sender, ExcelTemplateLibraryItemEventArgs e)
        {
            setCurrentLibraryItem(e.LibraryItem);
        }
        
        private void setCurrentLibraryItem(ExcelTemplateLibraryItem li)
        {
            currentLibraryItem = li;
            // The lookahead box is preset from the item's declaration and unchecked when the item
            // is null; the user can change it before running.
            barCheckLookahead.Checked = li?.DeclaresLookahead ?? false;
            showViewForLibraryItem(li);
        }

        private void showViewForLibraryItem(ExcelTemplateLibraryItem li)
        {
            if (li != null)
                setCurrentReportView(li);
        }

        /// <summary>
        /// Cancelling every drag keeps both panels at the sides where the designer docks them.
        /// </summary>
        private void dockManager1_StartDocking(object sender, DevExpress.XtraBars.Docking.DockPanelCancelEventArgs e)
        {
            e.Cancel = true; // Cancel docking
        }

        private void dockManager1_PopupMenuShowing(object sender, DevExpress.XtraBars.Docking.PopupMenuShowingEventArgs e)
        {
            // No dock panel context menu is shown.
            e.Cancel = true; // Suppress the dock panel menu
        }

        private void dockManager1_ClosingPanel(object sender, DevExpress.XtraBars.Docking.DockPanelCancelEventArgs e)
        {
            // Closing is turned into auto-hide, so the panel stays reachable from its side tab.
            e.Panel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide; //auto-hide the panel instead of closing it
            e.Panel.HideImmediately();
            e.Cancel = true;
        }

        #region AI Template Generator

        /// <summary>
        /// Checks the free-use limit, takes the clipboard text, lets the user review and name it,
        /// builds and saves the template, reloads the library, selects the new file and counts the
        /// use.
        /// </summary>
        private async void ExecutePasteAITemplate(Command cmd)
        {
            // Subscription / usage gating. Paid subscribers bypass the counter entirely;
            // free users get AITemplateUsageTracker.MaxFreeUses calls before the dialog body
            // (and any generated workbook) becomes unreachable.
            if (!Licenser.HasActiveSubscription && AITemplateUsageTracker.CanTrackUsage &&
                AITemplateUsageTracker.GetUsageCount() >= AITemplateUsageTracker.MaxFreeUses)
            {
                using var limitForm = new JalveVel.Licensing.PremiumDataSubscriptionRequiredForm();
                limitForm.Message = AITemplateUsageTracker.TextLimitReached;
                limitForm.ShowDialog(this);
                return;
            }

            // A clipboard with no text is treated the same as an empty one.
            string clipboardText = Clipboard.ContainsText() ? Clipboard.GetText() : string.Empty;
            if (string.IsNullOrWhiteSpace(clipboardText))
            {
                XtraMessageBox.Show(this, "The clipboard does not contain any text.\n\nUse the AI Template Builder at jalvevel.example to create template text, then copy it to clipboard and try again.",
                    "Paste AI Template", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using var dlg = new PasteAITemplateForm(clipboardText);
            // Cancelling the dialog creates nothing and does not count a use.
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return;

            string templateName = dlg.TemplateName;
            string aiOutputText = dlg.AIOutputText;

            try
            {
                // Only the workbook is kept; the second value returned is discarded.
                var (tplWb, _) = LastBarValuesTemplateBuilder.CreateFromAIOutput(aiOutputText, templateName);

                // Save to MyTemplates folder
                string savePath = System.IO.Path.Combine(PathResolver.ExcelTemplatesDir,
                    FileHelpers.SanitizeFilename(templateName) + ".xlsx");
                // The file name is the sanitized template name plus .xlsx inside
                // ExcelTemplatesDir; the workbook is closed right after saving.
                tplWb.SaveAs(savePath, FileFormat.XLSX);
                tplWb.Close();

                // Refresh library and select the new template
                ExcelTemplateLibrary.Instance.LoadLibraryFromFiles();
                // The library is reloaded from files first so the new file exists there to select
                // under the My Templates category.
                excelTemplatePicker1.SetSelectedTemplate(PathResolver.SystemCategoryMyTemplatesFilename, savePath);

                // The counter is incremented only after the template has been saved; any exception
                // earlier skips it. Subscribers are counted too but see no message.
                int used = await AITemplateUsageTracker.IncrementAsync();
                if (!Licenser.HasActiveSubscription && AITemplateUsageTracker.CanTrackUsage)
                {
                    // For example, with MaxFreeUses of 5 and used of 4, remaining is 1 and the
                    // message reads "use" without an s; at 5 used no message is shown.
                    int remaining = AITemplateUsageTracker.MaxFreeUses - used;
                    if (remaining > 0)
                    {
                        XtraMessageBox.Show(this,
                            $"Template created successfully.\n\nYou have {remaining} " +
                            $"free AI Generator use{(remaining == 1 ? "" : "s")} remaining.",
                            "AI Template Created", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error creating AI template");
                XtraMessageBox.Show(this, "Error creating template:\n\n" + ex.Message,
                    "Paste AI Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the builder page through the window manager's redirect for the aitemplatebuilder
        /// key.
        /// </summary>
        private void ExecuteAITemplateBuilder(Command cmd)
        {
            JalveVel.Controls.WindowManager.Instance.RedirectBrowser(
                "aitemplatebuilder", null);
        }

        /// <summary>
        /// Replaces the designer tooltip with a two-item tip chosen by subscription status; it is
        /// called from the constructor, so it shows the status at that moment.
        /// </summary>
        private void UpdatePasteAITemplateSuperTip()
        {
            var superTip = new DevExpress.Utils.SuperToolTip();
            
            var titleItem = new DevExpress.Utils.ToolTipTitleItem { Text = "Paste AI Template" };
            superTip.Items.Add(titleItem);
            
            string tooltipText;
            
            tooltipText = "Create a trading template using the AI Template Builder.\n\nSubscribe for unlimited access.";
            
            if (Licenser.HasActiveSubscription)
            {
                tooltipText = "Create a trading template using the AI Template Builder.\n\n✓ Unlimited AI Template generation with your subscription.";
            }
            
            var descItem = new DevExpress.Utils.ToolTipItem 
            { 
                LeftIndent = 6, 
                Text = tooltipText
            };
            superTip.Items.Add(descItem);
            
            btnPasteAITemplate.SuperTip = superTip;
        }

        #endregion

        private void UpdateSaveScriptsToLibrary(Command cmd)
        {
            // Enabled only when the displayed workbook has a Scripts worksheet; any exception,
            // including one from taking the lock, leaves it disabled.
            bool enabled = false;
            try
            {
                WorkbookView.GetLock();
                try
                {
                    var wb = WorkbookView.ActiveWorkbook;
                    if (wb != null)
                    {
                        enabled = TSScriptsWorksheetWrapper.TryGetScriptsWorksheet(wb) != null;
                    }
                }
                finally { WorkbookView.ReleaseLock(); }
            }
            catch { }
            cmd.Enabled = enabled;
        }

        private void ExecuteSaveScriptsToLibrary(Command cmd)
        {
            // Reads the scripts under the view lock; the early returns for no workbook or no
            // Scripts worksheet still release it through finally.
            WorkbookView.GetLock();
            List<(string Name, string Content)> scripts;
            try
            {
                var wb = WorkbookView.ActiveWorkbook;
                if (wb == null) return;
                var wsh = TSScriptsWorksheetWrapper.TryGetScriptsWorksheet(wb);
                if (wsh == null) return;
                var wrapper = new TSScriptsWorksheetWrapper(wsh);
                scripts = wrapper.GetScripts();
            }
            finally { WorkbookView.ReleaseLock(); }

            // Dialogs below are shown after the lock has been released.
            if (scripts.Count == 0)
            {
                XtraMessageBox.Show(this, "No scripts found in the Scripts worksheet.", "Save Scripts to Library",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            int saved = 0;
            foreach (var (name, content) in scripts)
            {
                // A name that already exists in My Scripts needs a Yes to overwrite; any other
                // answer skips that script.
                if (AdHocScriptCompiler.ExistsInMyScripts(name))
                {
                    var confirm = XtraMessageBox.Show(this,
                        $"A script named '{name}' already exists in My Scripts. Overwrite?",
                        "Overwrite Script", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (confirm != DialogResult.Yes) continue;
                }

                // A failure on one script is logged and shown, and the loop goes on with the rest.
                try
                {
                    var parsed = ScriptTextParser.Parse(name, content);
                    AdHocScriptCompiler.SaveToMyScripts(parsed);
                    saved++;
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Error saving script '{ScriptName}' to library", name);
                    XtraMessageBox.Show(this, $"Error saving script '{name}':\n\n{ex.Message}",
                        "Save Scripts to Library", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // For example, three scripts with one overwrite declined and one failing report "Saved
            // 1 script(s)"; when none are saved no summary is shown.
            if (saved > 0)
            {
                XtraMessageBox.Show(this, $"Saved {saved} script(s) to My Scripts library.",
                    "Save Scripts to Library", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The form is closing
        /// </summary>
        public void HostForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stores the picker selection so OnLoad can reselect it next time; nothing is stored
            // while no item has been chosen.
            if (currentLibraryItem != null)
            {
                string category = string.Empty;
                string template = string.Empty;
                // A category item saves the category with an empty template name; a template item
                // saves both.
                if (currentLibraryItem.IsCategory)
                {
                    category = excelTemplatePicker1.GetSelectedCategory();
                }
                else
                {
                    category = excelTemplatePicker1.GetSelectedCategory();
                    template = excelTemplatePicker1.GetSelectedTemplate();
                }

                ExcelTemplateLibrary.Instance.SaveSelectedTemplate(category, template);

            }

            // Both layouts are saved only when the dock manager has been initialized; otherwise
            // the existing files are left untouched.
            if (dockManager1.IsInitialized)
            {
                dockManager1.SaveLayoutToXml(PathResolver.AppTemplatesDockLayoutXmlFilename);
                activeSymbols1.SaveLayoutToXML(PathResolver.AppEdgeClubActiveSymbolsLayoutXmlFilename);
            }
        }

        private void BtnShowAfterRun_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            //save to settings file
            JalveVel.Properties.Settings.Default.ShowReportAfterRun = btnShowAfterRun.Checked;
            // The setting is written to disk on every change of the check box.
            JalveVel.Properties.Settings.Default.Save();
        }

        private void DockManager1_BeforeLoadLayout(object sender, DevExpress.Utils.LayoutAllowEventArgs e)
        {
            // A saved layout whose version differs from the current LayoutVersion is rejected, and
            // the designer layout is used.
            if (e.PreviousVersion != dockManager1.LayoutVersion)
                e.Allow = false;
        }

        /// <summary>
        /// Resets docking panel layouts back to "factory" style when next launched.
        /// </summary>
        public void ResetDockLayouts()
        {
            // The next save at closing writes the layout with version "reset"; on the next launch
            // the dock manager's own version differs, so DockManager1_BeforeLoadLayout rejects
            // that file and the designer layout comes back.
            dockManager1.LayoutVersion = "reset"; //forces the program to clean up old panels leftovers that got added due to the NoDock3 allow float bug DX for old layouts
        }
    }
}
