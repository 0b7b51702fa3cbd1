/*
 * Hosts Excel report workbooks as tabs in a tabbed document view, next to a dockable chart panel,
 * and wires its ribbon buttons to commands. One shared instance exists, created lazily, and its
 * ribbon stays hidden; PerformRibbonMerge folds it, together with the active workbook's ribbon,
 * into the main form's ribbon whenever the Reports Viewer tab is selected. The favorites watch
 * list is one workbook kept on disk. It is built from a template when missing, cached as an open
 * viewer, and extended row by row in AddToFavorites while the workbook set is locked. The dock
 * layout and chart width are written when the host form closes, but only after OnLoad has run.
 * RestoreLayout reads the layout back and accepts it only if its version matches.
 */
using DevExpress.Utils;
using DevExpress.Utils.Animation;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using JalveVel.Core;
using JalveVel.Properties;
using JalveVel.Reports;
using JalveVel.UI;
using System;
using System.Drawing;
using System.IO;
using SpreadsheetGear;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using Serilog;

namespace JalveVel.Controls;

internal class ReportsViewerUserControl : XtraUserControl, IReportsViewer
{
    /// <summary>
    /// Lazy creates the control on the first Instance access, and its default mode lets only one
    /// thread run the factory. Because the constructor is private, every caller shares this one
    /// control.
    /// </summary>
    private static readonly Lazy<ReportsViewerUserControl> singleton = new(() => new());

    public static ReportsViewerUserControl Instance => singleton.Value;

    /// <summary>
    /// Cached viewer for the favorites workbook. GetFavoritesWorkbookViewer reopens it when it is
    /// null or disposed, and DetachFavorites clears it.
    /// </summary>
    IWorkbookViewer favoritesWorkbookViewer;
    /// <summary>
    /// Receives this control in the constructor; the chart, the tab header location and the
    /// load-time work are delegated to it.
    /// </summary>
    ReportsViewerImpl reportsViewerImpl;

    /// <summary>
    /// One dialog is reused for every Open call, so Open sets InitialDirectory again each time.
    /// </summary>
    private XtraOpenFileDialog xtraOpenFileDialog1;

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
    private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
    private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView1;
    public DevExpress.XtraBars.Docking.DockManager dockManager1;
    public DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
    private DevExpress.Utils.DPIAwareImageCollection dpiAwareImageCollection1;
    public DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
    private DevExpress.Utils.ImageCollection imageCollection16x16;
    private DevExpress.XtraBars.BarButtonItem barBtnVersion;
    public DevExpress.XtraBars.BarButtonItem btnOpenReport;
    public DevExpress.XtraBars.BarButtonItem btnViewChart;
    public DevExpress.XtraBars.BarButtonItem btnOpenFavorites;
    public DevExpress.XtraBars.BarButtonItem btnResetFavorites;
    public DevExpress.XtraBars.BarButtonItem btnChartShowMultiSettings;
    public DevExpress.XtraBars.BarButtonItem btnChartShowConfigPanels;
    public DevExpress.XtraBars.BarButtonItem btnSaveChartLayout;
    public DevExpress.XtraBars.BarButtonItem btnRemoveFreeze;
    public DevExpress.XtraBars.BarButtonItem btnSave;
    public DevExpress.XtraBars.BarButtonItem btnSaveAs;
    public DevExpress.XtraBars.BarButtonItem btnOpenReportsFolder;
    private DevExpress.Utils.DPIAwareImageCollection dpiAwareImageCollection32x32;
    private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;

    /// <summary>
    /// Adds the Information tab only when no document has been added yet, so a report opened
    /// earlier is not joined by an extra tab.
    /// </summary>
    public void PostInitialize()
    {
        if (tabbedView1.Documents.Count == 0)
        {
            AddInformationView();
        }
    }

    private ReportsViewerUserControl()
    {
        // Must run first: every later step uses ribbonControl1, tabbedView1 or the buttons that
        // this creates.
        InitializeComponent();

        // The ribbon is never shown in place; PerformRibbonMerge merges it into the main form's
        // ribbon instead.
        ribbonControl1.Visible = false;

        xtraOpenFileDialog1 = new XtraOpenFileDialog();

        this.reportsViewerImpl = new ReportsViewerImpl(this);

        // Buttons are bound only after reportsViewerImpl exists, because command handlers such as
        // ExecuteViewChart reach it on click.
        HookButtonHandlers(this);

        tabbedView1.FloatingDocumentContainer = FloatingDocumentContainer.DocumentsHost;
    }

    /// <summary>
    /// Builds a command manager private to this control and registers each command with an execute
    /// lambda and, except OpenReport, an update lambda. Each ribbon button is then bound to its
    /// command by name. The version button is the exception: it binds to ShowProVersionDetails in
    /// the shared CommandManager.Instance, so that command must already be registered there.
    /// </summary>
    public void HookButtonHandlers(IReportsViewer viewer)
    {
        CommandManager cmdManager = CommandManager.CreateForLocalUse();

        cmdManager.Commands.Add(new Command("OpenReport",      (c) => ExecuteOpenReport(c), null));
        cmdManager.Commands.Add(new Command("ViewChart",       (c) => ExecuteViewChart(c),        (c) => UpdateViewChart(c)));

        cmdManager.Commands.Add(new Command("ShowMultiMenu",   (c) => ExecuteShowMultiMenu(c),   (c) => UpdateShowMultiMenu(c)));
        cmdManager.Commands.Add(new Command("ShowConfigPanels",(c) => ExecuteShowConfigPanels(c),(c) => UpdateShowConfigPanels(c)));
        cmdManager.Commands.Add(new Command("OpenFavorites",   (c) => ExecuteOpenFavorites(c), (c)=>UpdateOpenFavorites(c)));
        cmdManager.Commands.Add(new Command("ResetFavorites", (c) => ExecuteResetFavorites(c), (c) => UpdateResetFavorites(c)));
        cmdManager.Commands.Add(new Command("OpenReportsFolder", (c) => ExecuteOpenReportsFolder(c), (c) => UpdateOpenReportsFolder(c)));
        cmdManager.Commands.Add(new Command("SaveChartLayout", (c) => ExecuteSaveChartLayout(c), (c) => UpdateSaveChartLayout(c)));

        CommandManager.Instance.Commands["ShowProVersionDetails"].CommandInstances.Add(barBtnVersion);

        cmdManager.Commands["OpenReport"].CommandInstances.Add(btnOpenReport);

        cmdManager.Commands["ViewChart"].CommandInstances.Add(btnViewChart);
        cmdManager.Commands["ShowConfigPanels"].CommandInstances.Add(btnChartShowConfigPanels);
        cmdManager.Commands["ShowMultiMenu"].CommandInstances.Add(btnChartShowMultiSettings);
        cmdManager.Commands["OpenFavorites"].CommandInstances.Add(btnOpenFavorites);
        cmdManager.Commands["ResetFavorites"].CommandInstances.Add(btnResetFavorites);
        cmdManager.Commands["OpenReportsFolder"].CommandInstances.Add(btnOpenReportsFolder);
        cmdManager.Commands["SaveChartLayout"].CommandInstances.Add(btnSaveChartLayout);
    }

    // ------ ribbon actions --------

    public void ExecuteOpenReport(Command cmd)
    {
        Open();
    }

    public void ExecuteViewChart(Command cmd)
    {
        ToggleChartVisibility();
    }

    public void UpdateViewChart(Command cmd)
    {
        //no op
    }

    public void ExecuteShowConfigPanels(Command cmd)
    {
        // The chart's state is read back after the toggle, so the new state, not the old one, is
        // persisted and saved at once.
        Chart.ToggleConfigControls();
        SeriesChartSettings.Default.ShowConfigControls = Chart.ShowConfigControls;
        SeriesChartSettings.Default.Save();
    }

    public void UpdateShowConfigPanels(Command cmd)
    {
        //no op
    }

    public void ExecuteShowMultiMenu(Command cmd)
    {
        // Same pattern as the config panels: toggle the menu, store the resulting flag, save the
        // settings.
        Chart.ToggleMultiMenu();
        SeriesChartSettings.Default.ShowMultiMenu = Chart.ShowMultiMenu;
        SeriesChartSettings.Default.Save();
    }

    public void UpdateShowMultiMenu(Command cmd)
    {
        //no op
    }

    public void ExecuteOpenFavorites(Command cmd)
    {
        // Fetching the viewer first may create the favorites file from the template; AddDocument
        // then shows it as a tab captioned with its file name and activates it.
        IWorkbookViewer favorites = GetFavoritesWorkbookViewer();
        ReportsViewerImpl.GetConfiguredReportsViewer();

        base.Show();

        AddDocument(favorites);
    }

    public void UpdateOpenFavorites(Command cmd)
    {
        //no op
    }

    public void ExecuteResetFavorites(Command cmd)
    {
        MessageBoxForm f = new()
        {
            Title = "Reset Favorites: Are You Sure?",
            Message = "Your favorites watch list will be permanently deleted and a clean empty version will be created from the system template. This action cannot be undone.",
            Note = "To preserve this watch list before deleting, click 'Cancel' and then use SaveAs to save under a different filename"
        };

        // Only OK deletes. Any other result leaves the file and the open tab as they are. A new
        // empty list is built the next time GetFavoritesWorkbookViewer finds the file missing.
        if (f.ShowDialog() == DialogResult.OK)
        {
            DeleteFavorites();
        }
    }

    public void UpdateResetFavorites(Command cmd)
    {
        //no op
    }

    // Opens the user reports folder in Windows Explorer
    public void ExecuteOpenReportsFolder(Command cmd)
    {
        // A failure to create the folder or to start explorer.exe is logged and shown to the user;
        // nothing is thrown back to the command.
        try
        {
            string reportsPath = PathResolver.UserReportsDir;

            // Create if it doesn't exist
            if (!Directory.Exists(reportsPath))
            {
                Directory.CreateDirectory(reportsPath);
            }

            // Open in Windows Explorer
            System.Diagnostics.Process.Start("explorer.exe", reportsPath);
        }
        catch (Exception ex)
        {
            Serilog.Log.Error(ex, "Error opening reports folder");
            System.Windows.Forms.MessageBox.Show($"An error occurred while opening the reports folder:\n\n{ex.Message}", 
                "Open Folder Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    public void UpdateOpenReportsFolder(Command cmd)
    {
        //no op
    }

    public void ExecuteSaveChartLayout(Command cmd)
    {
        SaveChartLayoutHelper.Execute(this);
    }

    public void UpdateSaveChartLayout(Command cmd)
    {
        // Save is always available for reports viewer
    }

    public void Open()
    {
        // Directory.Exists is false for a null or empty setting, so a first run falls back to the
        // user reports folder.
        if (Directory.Exists(Settings.Default.LastReportDirectory))
        {
            xtraOpenFileDialog1.InitialDirectory = Settings.Default.LastReportDirectory;
        }
        else
        {
            xtraOpenFileDialog1.InitialDirectory = PathResolver.UserReportsDir;
        }

        if (DialogResult.OK == xtraOpenFileDialog1.ShowDialog())
        {
            string filename = xtraOpenFileDialog1.FileName;

            // The directory is remembered, and the document added, only when the dialog returns OK
            // for a file that exists.
            if (File.Exists(filename))
            {
                Settings.Default.LastReportDirectory = Path.GetDirectoryName(filename);
                Settings.Default.Save();

                IReportsViewer viewer = ReportsViewerImpl.GetConfiguredReportsViewer();

                base.Show();

                AddDocument(filename);
            }
        }
    }

    /// <summary>
    /// Opens the favorites workbook at most once per viewer lifetime. It creates the folder and the
    /// file when they are missing and enables editing. The viewer is not added as a tab here;
    /// ExecuteOpenFavorites does that, while AddToFavorites writes into the workbook without a tab.
    /// </summary>
    public IWorkbookViewer GetFavoritesWorkbookViewer()
    {
        if (favoritesWorkbookViewer == null || favoritesWorkbookViewer.IsDisposed)
        {
            if (!Directory.Exists(PathResolver.UserWatchListsDir))
            {
                Directory.CreateDirectory(PathResolver.UserWatchListsDir);
            }

            if (!File.Exists(PathResolver.UserWatchListsFavoritesFilename))
            {
                prepareUserFavoritesWorkbook();
            }

            favoritesWorkbookViewer = ReportsViewerImpl.GetConfiguredReportsViewer().OpenWorkbook(PathResolver.UserWatchListsFavoritesFilename);
            favoritesWorkbookViewer.AllowEditing = true;
        }

        return favoritesWorkbookViewer;
    }

    /// <summary>
    /// Loads the application template and clears the contents of the first worksheet whose
    /// GetDataFillRange is non-null. If no worksheet has a fill range, the template is saved
    /// unchanged. The result is saved as an Open XML workbook at the user's favorites path.
    /// </summary>
    private void prepareUserFavoritesWorkbook()
    {
        IWorkbook favorites = Factory.GetWorkbook(PathResolver.ApplicationTemplateFavorites);

        IRange favDataRange = null;

        foreach(IWorksheet ws in favorites.Worksheets)
        {
            favDataRange = ExcelReportsHelper.GetDataFillRange(ws);

            if (favDataRange != null)
            {
                break;
            }
        }

        if (favDataRange != null)
        {
            favDataRange.ClearContents();
        }

        favorites.SaveAs(PathResolver.UserWatchListsFavoritesFilename, FileFormat.OpenXMLWorkbook);
    }

    public void DeleteFavorites()
    {
        // The tab is closed and the cache cleared before the file is deleted, so no open viewer
        // keeps pointing at the removed file.
        DetachFavorites();

        try
        {
            File.Delete(PathResolver.UserWatchListsFavoritesFilename);
        }
        catch(Exception ex)
        {
            // A deletion error is shown in a message box and swallowed; the cache is already
            // cleared at this point.
            MessageBox.Show(ex.Message);
        }
    }

    /// <summary>
    /// The null check makes a second call a no-op. Afterwards GetFavoritesWorkbookViewer opens the
    /// file again.
    /// </summary>
    public void DetachFavorites()
    {
        if (favoritesWorkbookViewer != null)
        {
            CloseDocument(favoritesWorkbookViewer);

            favoritesWorkbookViewer = null;
        }
    }

    /// <summary>
    /// Set in OnLoad and checked in HostForm_FormClosing, so layout and chart settings are never
    /// written for a viewer that was never shown.
    /// </summary>
    bool _hasBeenLoaded = false;

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        _hasBeenLoaded = true;

        reportsViewerImpl.OnLoad(e);

        if (tabbedView1.Documents.Count > 0)
        {
            // Brings the last added tab to the front; with three documents, that is index 2.
            tabbedView1.ActivateDocument(tabbedView1.Documents[tabbedView1.Documents.Count-1].Control);
        }
    }

    public TabHeaderLocation TabHeaderLocation
    {
        get { return reportsViewerImpl.TabHeaderLocation; }
        set { reportsViewerImpl.TabHeaderLocation = value; }
    }

    public DevExpress.XtraBars.Docking2010.DocumentManager DocumentManager
    {
        get { return documentManager1; }
    }

    public DevExpress.XtraBars.Docking.DockPanel DockPanel
    {
        get { return dockPanel1; }
    }

    public TabbedView TabbedView
    {
        get { return tabbedView1; }
    }

    /// <summary>
    /// The layout file is optional. A read failure is logged at debug level and ignored, so the
    /// chart settings are still restored afterwards. DockManager1_BeforeLoadLayout can also reject
    /// the file.
    /// </summary>
    public void RestoreLayout()
    {
        try
        {
            if (File.Exists(PathResolver.AppReportsViewerUserControlDockLayoutXmlFilename))
            {
                dockManager1.RestoreLayoutFromXml(PathResolver.AppReportsViewerUserControlDockLayoutXmlFilename);
            }
        }
        catch (Exception ex)
        {
            Log.Debug(ex, "Error restoring reports dock layout");
        }

        reportsViewerImpl.Chart.RestoreCurrentSettings();
    }

    private void DockManager1_EndSizing(object sender, EndSizingEventArgs e)
    {
        // Copying the docked size makes the panel float at the same size. The width is saved only
        // when it is positive, so a panel sized down to 0 does not overwrite the stored width.
        dockPanel1.FloatSize = dockPanel1.Size;

        if (dockPanel1.Width > 0)
        {
            SeriesChartSettings.Default.ReportsViewerChartWidth = dockPanel1.Width;
            SeriesChartSettings.Default.Save();
        }
    }

    /// <summary>
    /// These designer-bound handlers forward to the public View_ methods, which hold the logic.
    /// </summary>
    public void TabbedView1_DocumentClosing(object sender, DocumentCancelEventArgs e)
    {
        View_DocumentClosing(sender, e);
    }

    public void TabbedView1_DocumentActivated(object sender, DocumentEventArgs e)
    {
        View_DocumentActivated(sender, e);
    }

    public void TabbedView1_DocumentClosed(object sender, DocumentEventArgs e)
    {
        View_DocumentClosed(sender, e);
    }

    private void DockManager1_StartDocking(object sender, DockPanelCancelEventArgs e)
    {

    }

    /// <summary>
    /// Hides the "Dock as Tabbed Document" menu item, so the chart panel cannot be turned into a
    /// document tab.
    /// </summary>
    private void DockManager1_PopupMenuShowing(object sender, DevExpress.XtraBars.Docking.PopupMenuShowingEventArgs e)
    {
        DevExpress.Utils.Menu.DXMenuItem menu = (e.Menu as DevExpress.Utils.Menu.DXSubMenuItem).Items["Dock as Tabbed Document"];

        if (menu != null)
        {
            menu.Visible = false;
        }
    }

    /// <summary>
    /// Closing is cancelled. The panel is hidden and returned to its saved dock instead, so it
    /// stays in the dock manager rather than being destroyed.
    /// </summary>
    private void DockManager1_ClosingPanel(object sender, DockPanelCancelEventArgs e)
    {
        DockPanel panel = e.Panel;

        panel.Visibility = DockVisibility.Hidden;

        panel.Dock = panel.SavedDock;

        panel.HideImmediately();

        e.Cancel = true;
    }

    public void AddInformationView()
    {
        ReportViewInformation infoView = new();

        BaseDocument doc = tabbedView1.AddDocument(infoView);

        doc.Caption = "Information";

        tabbedView1.ActivateDocument(infoView);
    }

    /// <summary>
    /// Rejects a saved layout whose version differs from the current LayoutVersion;
    /// ResetDockLayouts relies on this to discard old layouts.
    /// </summary>
    private void DockManager1_BeforeLoadLayout(object sender, LayoutAllowEventArgs e)
    {
        if (e.PreviousVersion != dockManager1.LayoutVersion)
        {
            e.Allow = false;
        }
    }

    public RibbonControl Ribbon
    {
        get { return ribbonControl1; }
    }

    /// <summary>
    /// Runs only at run time, and only while the main form's selected tab is "Reports Viewer". Both
    /// ribbons are unmerged first so merges do not pile up. Next, the active workbook's ribbon is
    /// merged into this ribbon. Only then is this ribbon merged into the main one, so the
    /// workbook's items reach the main form through it.
    /// </summary>
    public void PerformRibbonMerge()
    {
        if (this.DesignMode)
        {
            return;
        }

        if (JalveVelForm.Instance.SelectedTabPage.Text != "Reports Viewer")
        {
            return;
        }

        this.SuspendLayout();
        JalveVelForm.Instance.Ribbon.UnMergeRibbon();
        this.Ribbon.UnMergeRibbon();

        if (TabbedView.ActiveDocument != null && TabbedView.ActiveDocument.Control is WorkbookViewerUserControl)
        {
            Ribbon.MergeRibbon(((WorkbookViewerUserControl)(TabbedView.ActiveDocument.Control)).Ribbon);
        }

        JalveVelForm.Instance.Ribbon.MergeRibbon(this.Ribbon);

        this.ResumeLayout();
    }

    /// <summary>
    /// Returns null when no document is active, or when the active control does not implement
    /// IWorkbookViewer.
    /// </summary>
    public IWorkbookViewer GetActiveWorkbookViewer()
    {
        if (tabbedView1.ActiveDocument != null)
        {
            return tabbedView1.ActiveDocument.Control as IWorkbookViewer;
        }

        return null;
    }

    /// <summary>
    /// Creates a viewer with its ribbon hidden but adds no tab; the caller decides where it goes.
    /// </summary>
    public IWorkbookViewer OpenWorkbook(string filename)
    {
        WorkbookViewerUserControl wb = new(filename);

        wb.Ribbon.Visible = false;

        return wb;
    }

    public void View_DocumentActivated(object sender, DocumentEventArgs e)
    {
        // The ribbon is remerged first, so the newly active workbook's ribbon appears; then that
        // workbook is told it was activated.
        PerformRibbonMerge();

        var wb = e.Document.Control as WorkbookViewerUserControl;

        if (wb != null)
        {
            wb.ActivatedInContainerTab();
        }
    }

    /// <summary>
    /// Only workbook viewers receive the closing event, and with it the cancel args they can use to
    /// keep the tab open.
    /// </summary>
    public void View_DocumentClosing(object sender, DocumentCancelEventArgs e)
    {
        if (e.Document.Control is WorkbookViewerUserControl)
        {
            (e.Document.Control as WorkbookViewerUserControl).Closing(sender, e);
        }
    }

    public void View_DocumentClosed(object sender, DocumentEventArgs e)
    {
        PerformRibbonMerge();
    }

    /// <summary>
    /// Writes the dock layout only when the dock manager is initialized. It stores the chart width
    /// only when the panel is visible and wider than 0, and saves chart settings only when the
    /// standalone reports viewer is off.
    /// </summary>
    public void HostForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        //event is invoked when app closes, but we don't want to save if we were never loaded.
        if (!_hasBeenLoaded)
        {
            return;
        }

        if (dockManager1.IsInitialized)
        {
            dockManager1.SaveLayoutToXml(PathResolver.AppReportsViewerUserControlDockLayoutXmlFilename);
        }

        if ((dockPanel1.Visibility == DockVisibility.Visible) && (dockPanel1.Width > 0))
        {
            SeriesChartSettings.Default.ReportsViewerChartWidth = dockPanel1.Width;
            SeriesChartSettings.Default.Save();
        }

        if (!Settings.Default.UseStanaloneReportsViewer)
        {
            reportsViewerImpl.Chart.SaveSettings();
        }
    }

    /// <summary>
    /// Changing LayoutVersion makes the version check above refuse the layout file on the next
    /// restore. The file is written now, as FormClosing skips a viewer that was never loaded.
    /// </summary>
    public void ResetDockLayouts()
    {
        dockManager1.LayoutVersion = "reset"; //this clears everything and resets to default
        dockManager1.SaveLayoutToXml(PathResolver.AppReportsViewerUserControlDockLayoutXmlFilename);
    }

    /// <summary>
    /// Removes the control's document from the document manager's current view.
    /// </summary>
    public void CloseDocument(IWorkbookViewer workbookViewer)
    {
        documentManager1.View.RemoveDocument(workbookViewer as Control);
    }

    /// <summary>
    /// Follows the user's last action: true after a document ends floating, false after one docks.
    /// For example, after a tab is floated the next opened report is added floating too.
    /// </summary>
    Boolean shouldAddFloatDocuments = false;

    /// <summary>
    /// The tab caption is the file name from the workbook's FullName; for example, a path ending in
    /// Scan.xlsx gives "Scan.xlsx". The new tab is activated, which raises DocumentActivated and
    /// the ribbon merge.
    /// </summary>
    public IWorkbookViewer AddDocument(IWorkbookViewer workbookViewer)
    {
        BaseDocument doc = null;

        if (shouldAddFloatDocuments)
        {
            doc = tabbedView1.AddFloatDocument(workbookViewer as Control, null);
        }
        else
        {
            doc = tabbedView1.AddDocument(workbookViewer as Control, null);
        }

        doc.Caption = System.IO.Path.GetFileName(workbookViewer.Workbook.FullName);

        tabbedView1.ActivateDocument(workbookViewer as Control);

        return workbookViewer;
    }

    /// <summary>
    /// ImageIndex 0 is the application icon in dpiAwareImageCollection1. Only this file-based
    /// overload also broadcasts the workbook's active symbol.
    /// </summary>
    public IWorkbookViewer AddDocument(string filename)
    {
        WorkbookViewerUserControl workbookViewer = new(filename);

        workbookViewer.Ribbon.Visible = false;

        AddDocument(workbookViewer);

        documentManager1.GetDocument(workbookViewer).ImageIndex = 0;
        workbookViewer.BroadcastActiveSymbol();

        return workbookViewer;
    }

    /// <summary>
    /// Same as the file-based overload, but wraps an already loaded workbook and broadcasts no
    /// symbol.
    /// </summary>
    public IWorkbookViewer AddDocument(IWorkbook workbook)
    {
        WorkbookViewerUserControl workbookViewer = new(workbook);

        workbookViewer.Ribbon.Visible = false;

        AddDocument(workbookViewer);

        documentManager1.GetDocument(workbookViewer).ImageIndex = 0;

        return workbookViewer;
    }

    public IMultipleChart Chart
    {
        get { return reportsViewerImpl.Chart; }
    }

    public void ToggleChartVisibility()
    {
        reportsViewerImpl.ToggleChartVisibility();
    }

    public void ViewChart(Boolean show)
    {
        reportsViewerImpl.ViewChart(show);
    }

    /// <summary>
    /// Appends one row to the favorites list inside the workbook set lock, which is released in
    /// finally. The first worksheet that has a data fill range is used. Each optional value is
    /// written only when both its column exists and the value is non-null, while the insertion time
    /// is always stamped. The comment cell is selected and ER_DATA is then redefined.
    /// </summary>
    public void AddToFavorites(string symbol, DateTime? date, string? description, double? close, string comment, string linkedDocument, string sourceName, BarSeriesChart? contextChart)
    {
        IWorkbook favorites = GetFavoritesWorkbookViewer().Workbook;

        favorites.WorkbookSet.GetLock();

        try
        {
            IRange dataFillRange = null;

            foreach (IWorksheet ws in favorites.Worksheets)
            {
                dataFillRange = ExcelReportsHelper.GetDataFillRange(ws);

                if (dataFillRange != null)
                {
                    break;
                }
            }

            if (dataFillRange != null)
            {
                IWorksheet ws = dataFillRange.Worksheet;

                IRange headerRow = ExcelReportsHelper.GetWorksheetHeaderRowRange(ws);

                IRange usedRange = ws.UsedRange;
                IRange symbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(ws);
                IRange dateCol = ExcelReportsHelper.GetWorksheetDateColRange(ws);
                IRange descriptionCol = ExcelReportsHelper.GetWorksheetDescriptionColRange(ws);
                IRange closeCol = ExcelReportsHelper.GetWorksheetCloseColRange(ws);
                IRange linkedCol = ExcelReportsHelper.GetWorksheetLinkedDocumentColRange(ws);
                IRange chartSettingsCol = ExcelReportsHelper.GetWorksheetChartSettingsColRange(ws);
                IRange chartDrawingsCol = ExcelReportsHelper.GetWorksheetChartDrawingsColRange(ws);
                IRange commentCol = ExcelReportsHelper.GetWorksheetCommentColRange(ws);
                IRange dateInsertedCol = ExcelReportsHelper.GetWorksheetDateInsertedColRange(ws);
                IRange sourceCol = ExcelReportsHelper.GetWorksheetSourceColRange(ws);
                IRange titleCell = ExcelReportsHelper.GetWorksheetTitleCellRange(ws);

                // Scans down from the first row under the header to the first row with an empty
                // symbol. For example, with the header at row 3 and symbols in rows 4 and 5,
                // newRow becomes 6.
                int newRow = headerRow.Row + 1;

                while (!string.IsNullOrEmpty(symbolCol[newRow, 0].Text))
                {
                    newRow++;
                }

                // When the first data row is already free, it is written directly. Otherwise the
                // row above is filled down into the new row, carrying its formats and formulas,
                // and the copied values in the used columns are then cleared.
                if (newRow != (headerRow.Row + 1)) //if there isn't an empty row available we need to insert.
                {
                    dataFillRange.Worksheet.Range[newRow - 1, 0, newRow, 0].EntireRow.FillDown();
                    ExcelReportsHelper.ClearValues(dataFillRange.Worksheet.Range[newRow, 0].EntireRow.Intersect(usedRange.EntireColumn));
                }

                if (symbolCol != null && symbol != null)
                {
                    dataFillRange.Worksheet.Range[newRow, symbolCol.Column].Value = symbol;
                }

                if (dateCol != null && date != null)
                {
                    dataFillRange.Worksheet.Range[newRow, dateCol.Column].Value = date.Value;
                }

                if (descriptionCol != null && description != null)
                {
                    dataFillRange.Worksheet.Range[newRow, descriptionCol.Column].Value = description;
                }

                if (closeCol != null && close != null)
                {
                    dataFillRange.Worksheet.Range[newRow, closeCol.Column].Value = close.Value;
                }

                if (dateInsertedCol != null)
                {
                    dataFillRange.Worksheet.Range[newRow, dateInsertedCol.Column].Value = DateTime.Now;
                }

                if (commentCol != null && comment != null)
                {
                    dataFillRange.Worksheet.Range[newRow, commentCol.Column].Value = comment;
                }

                if (linkedCol != null && linkedDocument != null)
                {
                    // The linked document is stored relative to the folder of the favorites
                    // workbook.
                    string relativePath = StringUtilities.GetRelativePath(linkedDocument, Path.GetDirectoryName(favorites.FullName));
                    dataFillRange.Worksheet.Range[newRow, linkedCol.Column].Value = relativePath;
                }

                if (sourceCol != null && sourceName != null)
                {
                    // SetText stores the source name, and the chart JSON below, as literal text,
                    // not as a value the cell would parse.
                    dataFillRange.Worksheet.Range[newRow, sourceCol.Column].SetText(sourceName);
                }

                if (chartSettingsCol != null && contextChart != null)
                {
                    string chartSettingsValue = contextChart.Serialize().ToString();
                    dataFillRange.Worksheet.Range[newRow, chartSettingsCol.Column].SetText(chartSettingsValue);
                }

                if (chartDrawingsCol != null && contextChart != null)
                {
                    string chartDrawingsValue = contextChart.ObjectManager.Serialize().ToString();
                    dataFillRange.Worksheet.Range[newRow, chartDrawingsCol.Column].SetText(chartDrawingsValue);
                }

                if (commentCol != null)
                {
                    dataFillRange.Worksheet.Range[newRow, commentCol.Column].Select();
                }

                // Redefines ER_DATA as the used range minus every row from 0 through the header
                // row, with an absolute A1 address, so the name includes the new row.
                ws.Names.Add("ER_DATA", "=" + ws.UsedRange.Subtract(dataFillRange.Worksheet.Range[0, 0, headerRow.Row, 0].EntireRow).GetAddress(true, true, ReferenceStyle.A1, true));
                
                ws.Select();
            }
        }
        finally
        {
            favorites.WorkbookSet.ReleaseLock();
        }


    }

    #region Callbacks for _hostForm

    private void TabbedView1_EndDocking(object sender, DocumentEventArgs e)
    {
        shouldAddFloatDocuments = false;
    }

    private void TabbedView1_EndFloating(object sender, DocumentEventArgs e)
    {
        // Clearing Owner keeps the floating window from staying above, or minimizing with, the
        // form that owned it.
        shouldAddFloatDocuments = true;
        e.Document.Form.Owner = null;
    }

    private void TabbedView1_RegisterDocumentsHostWindow(object sender, DevExpress.XtraBars.Docking2010.DocumentsHostWindowEventArgs e)
    {
    }

    #endregion

    #region IReportsViewer interface

    /// <summary>
    /// IReportsViewer callers get the control's own Show.
    /// </summary>
    void IReportsViewer.Show()
    {
        base.Show();
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
        // components owns the dock manager, the document manager, the tabbed view and the image
        // collections, so they are disposed along with the control.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the designer layout: a dock manager with the chart panel docked on the right, and a
    /// document manager whose single view is tabbedView1. The ribbon page holds four groups, and
    /// btnSave and btnSaveAs start disabled with MergeType Remove. The dock and tab events are
    /// wired here to the handlers defined earlier in this class.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportsViewerUserControl));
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
        this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
        this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
        this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
        this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
        this.dpiAwareImageCollection1 = new DevExpress.Utils.DPIAwareImageCollection(this.components);
        this.tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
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
        this.btnOpenReportsFolder = new DevExpress.XtraBars.BarButtonItem();
        this.dpiAwareImageCollection32x32 = new DevExpress.Utils.DPIAwareImageCollection(this.components);
        this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
        this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
        this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
        this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
        this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
        ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
        this.dockPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.imageCollection16x16)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection32x32)).BeginInit();
        this.SuspendLayout();
        // 
        // dockManager1
        // 
        this.dockManager1.Form = this;
        this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
        this.dockPanel1});
        this.dockManager1.TopZIndexControls.AddRange(new string[] {
        "DevExpress.XtraBars.BarDockControl",
        "DevExpress.XtraBars.StandaloneBarDockControl",
        "System.Windows.Forms.StatusBar",
        "System.Windows.Forms.MenuStrip",
        "System.Windows.Forms.StatusStrip",
        "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
        "DevExpress.XtraBars.Ribbon.RibbonControl",
        "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
        "DevExpress.XtraBars.Navigation.TileNavPane",
        "DevExpress.XtraBars.TabFormControl",
        "DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormControl"});
        this.dockManager1.BeforeLoadLayout += new DevExpress.Utils.LayoutAllowEventHandler(this.DockManager1_BeforeLoadLayout);
        this.dockManager1.ClosingPanel += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.DockManager1_ClosingPanel);
        this.dockManager1.StartDocking += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.DockManager1_StartDocking);
        this.dockManager1.EndSizing += new DevExpress.XtraBars.Docking.EndSizingEventHandler(this.DockManager1_EndSizing);
        this.dockManager1.PopupMenuShowing += new DevExpress.XtraBars.Docking.PopupMenuShowingEventHandler(this.DockManager1_PopupMenuShowing);
        // 
        // dockPanel1
        // 
        this.dockPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        this.dockPanel1.Controls.Add(this.dockPanel1_Container);
        this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
        this.dockPanel1.ID = new System.Guid("52396477-a05a-46ce-8a75-3c535208489d");
        this.dockPanel1.Location = new System.Drawing.Point(701, 124);
        this.dockPanel1.Name = "dockPanel1";
        this.dockPanel1.OriginalSize = new System.Drawing.Size(579, 200);
        this.dockPanel1.Size = new System.Drawing.Size(579, 596);
        this.dockPanel1.Text = "Chart";
        // 
        // dockPanel1_Container
        // 
        this.dockPanel1_Container.Location = new System.Drawing.Point(4, 46);
        this.dockPanel1_Container.Name = "dockPanel1_Container";
        this.dockPanel1_Container.Size = new System.Drawing.Size(572, 547);
        this.dockPanel1_Container.TabIndex = 0;
        // 
        // documentManager1
        // 
        this.documentManager1.ContainerControl = this;
        this.documentManager1.Images = this.dpiAwareImageCollection1;
        this.documentManager1.RibbonAndBarsMergeStyle = DevExpress.XtraBars.Docking2010.Views.RibbonAndBarsMergeStyle.Always;
        this.documentManager1.View = this.tabbedView1;
        this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
        this.tabbedView1});
        // 
        // dpiAwareImageCollection1
        // 
        this.dpiAwareImageCollection1.Images.AddRange(new DevExpress.Utils.DefaultImage[] {
        new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("AppIcon16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
            new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("AppIcon32x32.png"), 192)})});
        this.dpiAwareImageCollection1.Owner = this;
        this.dpiAwareImageCollection1.Stream = ((DevExpress.Utils.DPIAwareImageCollectionStreamer)(resources.GetObject("dpiAwareImageCollection1.Stream")));
        // 
        // tabbedView1
        // 
        this.tabbedView1.DocumentProperties.MaxTabWidth = 150;
        this.tabbedView1.DocumentProperties.TabWidth = 150;
        this.tabbedView1.LoadingIndicatorProperties.Caption = "Loading";
        this.tabbedView1.DocumentActivated += new DevExpress.XtraBars.Docking2010.Views.DocumentEventHandler(this.TabbedView1_DocumentActivated);
        this.tabbedView1.DocumentClosing += new DevExpress.XtraBars.Docking2010.Views.DocumentCancelEventHandler(this.TabbedView1_DocumentClosing);
        this.tabbedView1.DocumentClosed += new DevExpress.XtraBars.Docking2010.Views.DocumentEventHandler(this.TabbedView1_DocumentClosed);
        this.tabbedView1.EndFloating += new DevExpress.XtraBars.Docking2010.Views.DocumentEventHandler(this.TabbedView1_EndFloating);
        this.tabbedView1.EndDocking += new DevExpress.XtraBars.Docking2010.Views.DocumentEventHandler(this.TabbedView1_EndDocking);
        this.tabbedView1.RegisterDocumentsHostWindow += new DevExpress.XtraBars.Docking2010.DocumentsHostWindowEventHandler(this.TabbedView1_RegisterDocumentsHostWindow);
        // 
        // ribbonControl1
        // 
        this.ribbonControl1.ExpandCollapseItem.Id = 0;
        this.ribbonControl1.Images = this.imageCollection16x16;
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
        this.btnSaveAs,
        this.btnOpenReportsFolder});
        this.ribbonControl1.LargeImages = this.dpiAwareImageCollection32x32;
        this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
        this.ribbonControl1.MaxItemId = 13;
        this.ribbonControl1.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Always;
        this.ribbonControl1.Name = "ribbonControl1";
        this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
        this.ribbonPage1});
        this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2007;
        this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
        this.ribbonControl1.ShowMoreCommandsButton = DevExpress.Utils.DefaultBoolean.False;
        this.ribbonControl1.ShowQatLocationSelector = false;
        this.ribbonControl1.ShowToolbarCustomizeItem = false;
        this.ribbonControl1.Size = new System.Drawing.Size(1280, 124);
        this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
        this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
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
        // barBtnVersion
        // 
        this.barBtnVersion.Caption = "Pro";
        this.barBtnVersion.Id = 1;
        this.barBtnVersion.ImageOptions.LargeImageIndex = 6;
        this.barBtnVersion.Name = "barBtnVersion";
        // 
        // btnOpenReport
        // 
        this.btnOpenReport.Caption = "Open Report";
        this.btnOpenReport.Id = 2;
        this.btnOpenReport.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnOpenReport.ImageOptions.SvgImage")));
        this.btnOpenReport.Name = "btnOpenReport";
        toolTipTitleItem1.Text = "Open Report";
        toolTipItem1.LeftIndent = 6;
        toolTipItem1.Text = "Opens an Excel format report file from disk for viewing and analysis. Reports include template reports, trade simulations, and other analysis outputs.";
        superToolTip1.Items.Add(toolTipTitleItem1);
        superToolTip1.Items.Add(toolTipItem1);
        this.btnOpenReport.SuperTip = superToolTip1;
        // 
        // btnViewChart
        // 
        this.btnViewChart.Caption = "Show";
        this.btnViewChart.Id = 3;
        this.btnViewChart.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnViewChart.ImageOptions.SvgImage")));
        this.btnViewChart.Name = "btnViewChart";
        // 
        // btnOpenFavorites
        // 
        this.btnOpenFavorites.Caption = "Open Favorites";
        this.btnOpenFavorites.Id = 4;
        this.btnOpenFavorites.ImageOptions.ImageIndex = 6;
        this.btnOpenFavorites.MergeOrder = 1;
        this.btnOpenFavorites.Name = "btnOpenFavorites";
        this.btnOpenFavorites.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
        toolTipTitleItem2.Text = "Open Favorites Watch List";
        toolTipItem2.LeftIndent = 6;
        toolTipItem2.Text = "The favorties watch list stores all report symbols you have marked as favorite. ";
        superToolTip2.Items.Add(toolTipTitleItem2);
        superToolTip2.Items.Add(toolTipItem2);
        this.btnOpenFavorites.SuperTip = superToolTip2;
        // 
        // btnResetFavorites
        // 
        this.btnResetFavorites.Caption = "Reset Favorites";
        this.btnResetFavorites.Id = 5;
        this.btnResetFavorites.ImageOptions.ImageIndex = 4;
        this.btnResetFavorites.MergeOrder = 1;
        this.btnResetFavorites.Name = "btnResetFavorites";
        this.btnResetFavorites.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
        toolTipTitleItem3.Text = "Reset Favorites";
        toolTipItem3.LeftIndent = 6;
        toolTipItem3.Text = "Deletes your existing favorites watch list and prepares a new empty one.";
        superToolTip3.Items.Add(toolTipTitleItem3);
        superToolTip3.Items.Add(toolTipItem3);
        this.btnResetFavorites.SuperTip = superToolTip3;
        // 
        // btnChartShowMultiSettings
        // 
        this.btnChartShowMultiSettings.Caption = "Show Multi Menu";
        this.btnChartShowMultiSettings.Id = 6;
        this.btnChartShowMultiSettings.ImageOptions.SvgImage = JalveVel.Properties.Resources.charttype_sidebysidebarstacked;
        this.btnChartShowMultiSettings.Name = "btnChartShowMultiSettings";
        this.btnChartShowMultiSettings.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
        toolTipTitleItem4.Text = "Chart Multi Menu";
        toolTipItem4.LeftIndent = 6;
        toolTipItem4.Text = "Shows the multi-chart menu options within the chart. Hide the menu options to create more visible chart space.";
        superToolTip4.Items.Add(toolTipTitleItem4);
        superToolTip4.Items.Add(toolTipItem4);
        this.btnChartShowMultiSettings.SuperTip = superToolTip4;
        // 
        // btnChartShowConfigPanels
        // 
        this.btnChartShowConfigPanels.Caption = "Show Config Panels";
        this.btnChartShowConfigPanels.Id = 7;
        this.btnChartShowConfigPanels.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnChartShowConfigPanels.ImageOptions.SvgImage")));
        this.btnChartShowConfigPanels.Name = "btnChartShowConfigPanels";
        this.btnChartShowConfigPanels.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
        toolTipTitleItem5.Text = "Chart Config Panels";
        toolTipItem5.LeftIndent = 6;
        toolTipItem5.Text = "Show configuration panels within the chart allowing indicator configuration and editing.";
        superToolTip5.Items.Add(toolTipTitleItem5);
        superToolTip5.Items.Add(toolTipItem5);
        this.btnChartShowConfigPanels.SuperTip = superToolTip5;
        // 
        // btnSaveChartLayout
        // 
        this.btnSaveChartLayout.Caption = "Save Layout";
        this.btnSaveChartLayout.Id = 12;
        this.btnSaveChartLayout.ImageOptions.ImageIndex = 5;
        this.btnSaveChartLayout.Name = "btnSaveChartLayout";
        this.btnSaveChartLayout.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
        toolTipTitleItem7.Text = "Save Chart Layout to Report";
        toolTipItem7.LeftIndent = 6;
        toolTipItem7.Text = "Saves the current chart layout (indicators and area sizes) back to the report's Chart Layouts worksheet, so it persists when clicking other symbols.";
        superToolTip7.Items.Add(toolTipTitleItem7);
        superToolTip7.Items.Add(toolTipItem7);
        this.btnSaveChartLayout.SuperTip = superToolTip7;
        // 
        // btnRemoveFreeze
        // 
        this.btnRemoveFreeze.Caption = "Remove Freeze Panes";
        this.btnRemoveFreeze.Id = 8;
        this.btnRemoveFreeze.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnRemoveFreeze.ImageOptions.SvgImage")));
        this.btnRemoveFreeze.Name = "btnRemoveFreeze";
        // 
        // btnSave
        // 
        this.btnSave.Caption = "Save";
        this.btnSave.Enabled = false;
        this.btnSave.Id = 9;
        this.btnSave.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnSave.ImageOptions.SvgImage")));
        this.btnSave.MergeType = DevExpress.XtraBars.BarMenuMerge.Remove;
        this.btnSave.Name = "btnSave";
        this.btnSave.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
        // 
        // btnSaveAs
        // 
        this.btnSaveAs.Caption = "Save As";
        this.btnSaveAs.Enabled = false;
        this.btnSaveAs.Id = 10;
        this.btnSaveAs.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnSaveAs.ImageOptions.SvgImage")));
        this.btnSaveAs.MergeType = DevExpress.XtraBars.BarMenuMerge.Remove;
        this.btnSaveAs.Name = "btnSaveAs";
        this.btnSaveAs.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
        // 
        // btnOpenReportsFolder
        // 
        this.btnOpenReportsFolder.Caption = "Open Reports Folder";
        this.btnOpenReportsFolder.Id = 11;
        this.btnOpenReportsFolder.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnOpenReportsFolder.ImageOptions.SvgImage")));
        this.btnOpenReportsFolder.Name = "btnOpenReportsFolder";
        toolTipTitleItem6.Text = "Open Reports Folder";
        toolTipItem6.LeftIndent = 6;
        toolTipItem6.Text = "Opens Windows Explorer to the folder where trade simulation reports are automatically saved.";
        superToolTip6.Items.Add(toolTipTitleItem6);
        superToolTip6.Items.Add(toolTipItem6);
        this.btnOpenReportsFolder.SuperTip = superToolTip6;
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
        this.ribbonPageGroup1,
        this.ribbonPageGroup2,
        this.ribbonPageGroup3,
        this.ribbonPageGroup4});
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
        this.ribbonPageGroup2.ItemLinks.Add(this.btnOpenReportsFolder);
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
        // ReportsViewerUserControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        this.Controls.Add(this.dockPanel1);
        this.Controls.Add(this.ribbonControl1);
        this.DoubleBuffered = true;
        this.Name = "ReportsViewerUserControl";
        this.Size = new System.Drawing.Size(1280, 720);
        ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
        this.dockPanel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.imageCollection16x16)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection32x32)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
