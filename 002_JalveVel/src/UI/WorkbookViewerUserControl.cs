/*
 * Hosts a SpreadsheetGear workbook in a DevExpress user control with a ribbon, formula bar, header
 * label and note panel, and routes each ribbon item through a named command to a handler in this
 * class. Initialize hands a workbook to the view and to SGChartServices, which then reports
 * selection changes that drive UpdateButtonStates. Tab changes re-detect the sheet's mode
 * (Settings, TradeList, Report or General), and the mode decides which ribbon groups show, what
 * the note panel says and which groups of a parent ReportsViewerForm stay visible. Import To
 * Design reads one configuration from a settings sheet, repoints its script references, and pushes
 * it into the Trade Simulation and Entries and Exits tabs. Almost every workbook read or write
 * sits between workbookView1.GetLock and ReleaseLock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using JalveVel.Business;
using JalveVel.Controls;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Reports;
using JalveVel.Reports.PostSimulation;
using Serilog;
using SpreadsheetGear;
using SpreadsheetGear.CustomFunctions;
using SpreadsheetGear.Windows.Forms;
using Settings = JalveVel.Properties.Settings;

namespace JalveVel.UI
{
    internal partial class WorkbookViewerUserControl : XtraUserControl, IWorkbookViewer
        {
            /// <summary>
            /// Created by the default constructor around workbookView1. Selection lookups, editing
            /// state, popup charts, calculation and the reports viewer are all reached through this
            /// object.
            /// </summary>
            private SGChartServices sgServices;
            /// <summary>
            /// Read and replace access to the chart services object. The SymbolSelectionChanged
            /// handler is attached only to the instance the constructor creates.
            /// </summary>
            public SGChartServices SGChartServices
            {
                get => sgServices;
                set => sgServices = value;
            }
            /// <summary>
            /// Holds the named commands that the constructor registers. Ribbon items are attached
            /// to them by looking each command up by the same name string.
            /// </summary>
            private CommandManager commandManager;

            // Tracks which worksheets have had their note panel closed by the user
            private static readonly Dictionary<string, bool> hiddenNotePanels = new Dictionary<string, bool>();

            /// <summary>
            /// Assigned only by Initialize, so it is null on a control built with the parameterless
            /// constructor until Initialize runs. The zoom, freeze and headings handlers
            /// dereference it directly.
            /// </summary>
            private IWorkbook workbook;
            public IWorkbook Workbook => workbook;
            private static Dictionary<string, string> symbol2ValueDict = new Dictionary<string, string>();
            private static string headerText = string.Empty;

            /// <summary>
            /// Forwards to sgServices. Setting this does not change the formula bar; only OnLoad
            /// and ExecuteAllowEdit make the bar's visibility follow the editing state.
            /// </summary>
            public bool AllowEditing
            {
                get { return sgServices.AllowEditing; }
                set { sgServices.AllowEditing = value; }
            }

            /// <summary>
            /// Forwards to sgServices in the same way as AllowEditing, with no other side effect
            /// here.
            /// </summary>
            public bool AllowPopupChart
            {
                get { return sgServices.AllowPopupChart; }
                set { sgServices.AllowPopupChart = value; }
            }

            /// <summary>
            /// Filled by setFormTitle from the Parameters sheet. While it is empty, the More Info
            /// button opens the fixed default page instead.
            /// </summary>
            string helpPageUrl = string.Empty;

            /// <summary>
            /// Starts as General. UpdateRibbonForActiveWorksheet compares the newly detected mode
            /// against this value and skips the ribbon update when they are equal.
            /// UpdateRibbonVisibility also writes it, so a mode forced from outside is remembered
            /// too.
            /// </summary>
            private WorkbookViewerMode _lastDetectedMode = WorkbookViewerMode.General;

            /// <summary>
            /// InitializeComponent must run first, because the services object wraps workbookView1
            /// and the command bindings below reference ribbon items that it creates. No workbook
            /// is loaded yet; the other constructors call Initialize afterwards.
            /// </summary>
            public WorkbookViewerUserControl()
            {
                InitializeComponent();
                sgServices = new SGChartServices(workbookView1,null);
                // Every selection change re-evaluates which selection-dependent buttons are
                // enabled.
                sgServices.SymbolSelectionChanged += sgServices_SymbolSelectionChanged;
                // Switching worksheet tabs triggers mode detection, so the ribbon and note panel
                // follow the sheet being shown.
                workbookView1.ActiveTabChanged += WorkbookView1_ActiveTabChanged;
                // Records that the user closed the panel, so it stays hidden for that worksheet.
                notePanel.Closed += NotePanel_Closed;

                commandManager = CommandManager.CreateForLocalUse();

                // The name strings given here must match exactly the strings used in the binding
                // lookups further down.
                var cmds = commandManager.Commands;
                cmds.Add(new Command("OpenReport", ExecuteOpenReport));
                cmds.Add(new Command("SaveReport", ExecuteSaveReport));
                cmds.Add(new Command("SaveReportAs", ExecuteSaveReportAs));

                cmds.Add(new Command("AddToEntries", ExecuteAddToEntries));
                cmds.Add(new Command("AddToExits", ExecuteAddToExits));

                cmds.Add(new Command("CreateSymbolListFromEvents", ExecuteCreateSymbolList, UpdateSelectionButtons));
                cmds.Add(new Command("CopyColumn", ExecuteCopyColumn, UpdateSelectionButtons));
                cmds.Add(new Command("InsertCopiedColumn", ExecuteInsertCopiedColumn));

                cmds.Add(new Command("AllowEdit", ExecuteAllowEdit, UpdateAllowEdit));

                cmds.Add(new Command("OpenLinkedDocument", ExecuteOpenLinkedDoc, UpdateOpenLinkedDoc));

                cmds.Add(new Command("ZoomIn", ExecuteZoomIn));
                cmds.Add(new Command("ZoomOut", ExecuteZoomOut));
                cmds.Add(new Command("Zoom100", ExecuteZoom100));
                cmds.Add(new Command("DisplayHeadings", ExecuteShowHeadings));

                cmds.Add(new Command("FreezePanes", ExecuteFreezePanes));


                cmds.Add(new Command("AddToFavorites", ExecuteAddToFavorites, UpdateAddToFavorites));
                cmds.Add(new Command("GenerateIndexList", ExecuteGenerateIndexList, UpdateGenerateIndexList));

                cmds.Add(new Command("CalculateNow", ExecuteCalculateNow));
                cmds.Add(new Command("Resort", ExecuteResort));
                cmds.Add(new Command("Refilter", ExecuteRefilter));
                // ImportToDesign and RunPostSimAction receive update delegates that set
                // cmd.Enabled from the current sheet and cursor position.
                cmds.Add(new Command("ImportToDesign", ExecuteImportToDesign, UpdateImportToDesign));
                cmds.Add(new Command("RunPostSimAction", ExecuteRunPostSimAction, UpdateRunPostSimAction));

                // bind to ribbon buttons
                cmds["OpenReport"].CommandInstances.Add(btnOpenReport);
                // Each ribbon item is attached to the command registered above under the same
                // name, so clicking the item runs that command's execute delegate.
                cmds["SaveReport"].CommandInstances.Add(btnSave);
                cmds["SaveReportAs"].CommandInstances.Add(btnSaveAs);

                cmds["AddToEntries"].CommandInstances.Add(btnAddEntries);
                cmds["AddToExits"].CommandInstances.Add(btnAddExits);

                cmds["CreateSymbolListFromEvents"].CommandInstances.Add(btnCreateSymbolList);
                cmds["CopyColumn"].CommandInstances.Add(btnCopyColumn);
                cmds["InsertCopiedColumn"].CommandInstances.Add(btnInsertColumn);

                cmds["AllowEdit"].CommandInstances.Add(btnAllowEditing);
                cmds["OpenLinkedDocument"].CommandInstances.Add(btnOpenLinkedDoc);

                cmds["FreezePanes"].CommandInstances.Add(btnFreezePanes);

                cmds["AddToFavorites"].CommandInstances.Add(btnAddToFavoritesWatchList);
                cmds["GenerateIndexList"].CommandInstances.Add(btnGenerateIndexlist);

                cmds["ZoomIn"].CommandInstances.Add(btnZoomIn);
                cmds["ZoomOut"].CommandInstances.Add(btnZoomOut);
                cmds["Zoom100"].CommandInstances.Add(btnZoom100);
                cmds["DisplayHeadings"].CommandInstances.Add(btnShowHeadings);

                cmds["CalculateNow"].CommandInstances.Add(barBtnCalculateNow);
                // The check items hold their own Checked state. The Resort and Refilter handlers
                // copy that state into flags on sgServices, which apply on the next Calculate Now.
                cmds["Resort"].CommandInstances.Add(barCheckItemResort);
                cmds["Refilter"].CommandInstances.Add(barCheckItemRefilter);
                cmds["ImportToDesign"].CommandInstances.Add(btnImportToDesign);
                cmds["RunPostSimAction"].CommandInstances.Add(btnPostSimActions);
            }

            /// <summary>
            /// Exposes the view itself, for callers that need direct SpreadsheetGear access.
            /// </summary>
            public SpreadsheetGear.Windows.Forms.WorkbookView WorkbookView => workbookView1;

        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get => ribbonControl1; }


        private void sgServices_SymbolSelectionChanged(object sender, SymbolSelectionChangedEventArgs e)
        {
            UpdateButtonStates();
        }

        /// <summary>
        /// Converts the current selection into symbol click arguments and enables the trade
        /// simulation group, copy, symbol list and favorites only when the first entry has a
        /// symbol. For example, a selected result row that yields a symbol enables them, while a
        /// header row that yields no entries disables them. The linked document button depends only
        /// on whether the active cell has a link.
        /// </summary>
        private void UpdateButtonStates()
        {
            try
            {
                var rng = sgServices.GetRangeSelection();
                var l = sgServices.GetSymbolClickedArgsListFromRange(rng);
                // Only the first entry is checked. A multi-row selection whose first row has a
                // symbol counts as usable even when later rows have none.
                var i = l.Count > 0 && !string.IsNullOrEmpty(l[0].Symbol);
                groupTradeSimulation.Enabled = i;
                btnCopyColumn.Enabled = i;
                btnCreateSymbolList.Enabled = i;
                // CopyFromRange is a static on ExcelReportsHelper, so a column copied in any
                // viewer enables insertion here once a symbol row is also selected.
                btnInsertColumn.Enabled = i && ExcelReportsHelper.CopyFromRange != null;
                btnAddToFavoritesWatchList.Enabled = i;
                string linkUrl = sgServices.GetLinkForActiveCell().Link;
                btnOpenLinkedDoc.Enabled = !string.IsNullOrEmpty(linkUrl);
            }
            catch
            {
                // Any failure, such as no active worksheet yet or a selection the services cannot
                // map, leaves all six items disabled rather than half updated.
                groupTradeSimulation.Enabled = false;
                btnCopyColumn.Enabled = false;
                btnCreateSymbolList.Enabled = false;
                btnInsertColumn.Enabled = false;
                btnAddToFavoritesWatchList.Enabled = false;
                btnOpenLinkedDoc.Enabled = false;
            }
        }


        /// <summary>
        /// Loads the file through Factory.GetWorkbook before Initialize. A load failure throws out
        /// of the constructor.
        /// </summary>
        public WorkbookViewerUserControl(string filename) : this() // call default ctor first
        {
            Initialize(Factory.GetWorkbook(filename));
        }

        public WorkbookViewerUserControl(IWorkbook workbook) : this() // call default ctor first
        {
            Initialize(workbook);
        }

        /// <summary>
        /// Every step runs under the view's lock, and the finally releases it even when sanitizing
        /// or compiling throws; the exception still reaches the caller. Charts are sanitized and
        /// embedded scripts compiled before the workbook is given to the view and the services, so
        /// the workbook is already prepared when they first see it.
        /// </summary>
        public void Initialize(IWorkbook workbook)
        {
            workbookView1.GetLock();
            try
            {
                this.workbook = workbook;

                // Scrub chart content that does not render so the embedded charts open cleanly.
                WorkbookChartSanitizer.SanitizeForRendering(workbook);

                // Compile and register any embedded chart scripts first.
                EmbeddedScriptCompiler.CompileAndRegisterFromWorkbook(workbook);

                workbookView1.ActiveWorkbook = workbook;

                // Initialize SG services with the workbook
                sgServices.InitializeWorkbook(workbook);

                // Each newly initialized workbook starts read-only. A caller that wants editing
                // must set AllowEditing after Initialize.
                sgServices.AllowEditing = false;
                // The caption must be set before the title, because setFormTitle uses this.Text,
                // which is the file name, as its fallback title.
                setFormCaption(workbookView1.ActiveWorkbook);
                setFormTitle(workbookView1.ActiveWorkbook);

                // Add our custom functions to the workbook.
                workbook.WorkbookSet.Add(CustomFunctionER.singleton);
            }
            finally
            {
                workbookView1.ReleaseLock();
            }
        }

        /// <summary>
        /// Applies whatever mode was last recorded. On a freshly built control that is General,
        /// unless a tab change or a direct UpdateRibbonVisibility call has already set a different
        /// mode.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad( e);
            formulaBar1.Visible = sgServices.AllowEditing;

            // Counts open viewers. Close decrements the same counter.
            WindowManager.Instance.NumWorkbookViewerFormsOpen++;

            // Check worksheet type and update note panel/ribbon
            UpdateRibbonVisibility(_lastDetectedMode);
            UpdateButtonStates();
        }



        void saveImagesToDisk()
        {
            int n = 0;
            foreach (Image i in imageCollection32x32.Images)
            {
                i.Save(@$"c:\code\image_{n++}.png");
            }
        }



        // commands

        private void ExecuteOpenReport(Command cmd)
        {
            // Lets the user pick a workbook and opens it in a new WorkbookViewerForm set to
            // Settings mode with editing on and popup charts off. The starting folder is the last
            // report folder if it still exists, then the user reports folder, and otherwise the
            // dialog's default.
            try
            {
                using (var openFileDialog = new XtraOpenFileDialog())
                {
                    openFileDialog.Title = "Open Simulation Configuration";
                    openFileDialog.Filter = "Excel Files (*.xlsx)|*.xlsx|All Files (*.*)|*.*";
                    openFileDialog.FilterIndex = 1;

                    // Set initial directory to last used report directory if it exists
                    if (Directory.Exists(Settings.Default.LastReportDirectory))
                    {
                        openFileDialog.InitialDirectory = Settings.Default.LastReportDirectory;
                    }
                    else if (Directory.Exists(PathResolver.UserReportsDir))
                    {
                        openFileDialog.InitialDirectory = PathResolver.UserReportsDir;
                    }

                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string filePath = openFileDialog.FileName;

                        // The path is checked again after the dialog closes, and a missing file
                        // produces a warning instead of a load attempt.
                        if (File.Exists(filePath))
                        {
                            // Load the workbook from the selected file
                            var workbook = Factory.GetWorkbook(filePath);

                            // Create new form with the loaded workbook
                            var newForm = new WorkbookViewerForm(workbook)
                            {
                                ViewMode = WorkbookViewerMode.Settings,
                                AllowEditing = true,
                                AllowPopupChart = false
                            };

                            newForm.Show();

                            // Save the directory for next time
                            Settings.Default.LastReportDirectory = Path.GetDirectoryName(filePath);
                            // Remembers the folder only after a successful open, so a cancelled or
                            // failed open leaves the previous folder in place.
                            Settings.Default.Save();
                        }
                        else
                        {
                            MessageBox.Show($"The selected file does not exist:\n\n{filePath}",
                                "File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Load errors and form errors alike end up here. They are logged and shown, and
                // nothing is rethrown to the ribbon.
                Log.Error(ex, "Error opening simulation configuration file");
                MessageBox.Show($"An error occurred while opening the file:\n\n{ex.Message}",
                    "Open Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }




        private void ExecuteSaveReport(Command cmd)
        {
            // The success value of save is not needed here; save shows its own error messages.
            save();
        }

        private void ExecuteSaveReportAs(Command cmd)
        {
            saveAs();
        }

        /// <summary>
        /// Turns the selected report rows into scan info, merges it with the window manager's
        /// current entry scan info, and passes it to the entry designer's ShowResults inside a
        /// completed-scan event.
        /// </summary>
        private void ExecuteAddToEntries(Command cmd)
        {
            var ed = EntriesAndExitsUserControl.Instance.EventDesignerEntry;

            DateTime? entryDate = null;
            if (barEditEntryDate.EditValue != null)
            {
                // An empty date editor leaves the date null, so the date choice is left to
                // getScanInfoFromSymbolClickedArgsList. Convert.ToDateTime throws on a value it
                // cannot convert, and nothing here catches that.
                entryDate = Convert.ToDateTime(barEditEntryDate.EditValue);
            }

            var rng = sgServices.GetRangeSelection();
            ScanInfo si = ExcelReportsHelper.getScanInfoFromSymbolClickedArgsList(sgServices.GetSymbolClickedArgsListFromRange(rng), entryDate);
            si.Merge(WindowManager.Instance.CurrentEntryScanInfo);

            ScanTaskCompletedEventArgs e = new ScanTaskCompletedEventArgs(0d, false, null, null);
            e.ScanInfo = si;
            ed.ShowResults(e);
        }

        /// <summary>
        /// Sends each selected data row to the reports viewer's favorites. A row supplies symbol,
        /// date, description, close, comment, linked document and a source name, with each field
        /// read only when its column exists. Any exception is logged and stops the remaining rows,
        /// and the lock is released in every case.
        /// </summary>
        private void ExecuteAddToFavorites(Command cmd)
        {
            workbookView1.GetLock();
            try
            {
                IRange rngSelection = workbookView1.RangeSelection;

                IWorksheet ws = rngSelection.Worksheet;
                IRange rngAllData = ExcelReportsHelper.GetDataFillRange(ws);
                // Returning from inside the try still runs the finally, so the lock is released.
                if (rngAllData == null)
                    return;
                // The rows of the data the selection touches, also through cells beside the data
                // (the symbols of a Relative Strength report).
                rngSelection = rngSelection.EntireRow.Intersect(rngAllData);
                // The intersection is null when none of the selected rows fall within the data, so
                // nothing is added.
                if (rngSelection == null)
                    return;

                IRange rngSymbolCol = ExcelReportsHelper.GetWorksheetSymbolColRange(ws);
                IRange rngDateCol = ExcelReportsHelper.GetWorksheetDateColRange(ws);
                IRange rngHeaderRow = ExcelReportsHelper.GetWorksheetHeaderRowRange(ws);
                IRange rngDescrCol = ExcelReportsHelper.GetWorksheetDescriptionColRange(ws);
                IRange rngCloseCol = ExcelReportsHelper.GetWorksheetCloseColRange(ws);
                IRange rngCommentCol = ExcelReportsHelper.GetWorksheetCommentColRange(ws);
                IRange rngDateInsertedCol = ExcelReportsHelper.GetWorksheetDateInsertedColRange(ws);
                IRange rngSourceDescrCol = ExcelReportsHelper.GetWorksheetSourceColRange(ws);
                IRange rngLinkedDocumentCol = ExcelReportsHelper.GetWorksheetLinkedDocumentColRange(ws);
                IRange rngTitle = ExcelReportsHelper.GetWorksheetTitleCellRange(ws);

                // A formula cell whose text is CLOSE or DESCRIPTION, in any letter case, replaces
                // the named column with its own column. For example, a formula cell reading
                // "Close" in column F makes column F the close column.
                foreach (IRange rng in ExcelReportsHelper.GetFormulaCells(ws))
                {
                    if (String.Compare(rng.Text, "CLOSE", true) == 0)
                        rngCloseCol = rng.EntireColumn;
                    else if (String.Compare(rng.Text, "DESCRIPTION", true) == 0)
                        rngDescrCol = rng.EntireColumn;
                }

                foreach (IRange rngRow in rngSelection.Rows)
                {
                    // The services' symbol for the row comes first; the symbol column's cell text
                    // is only a fallback.
                    string symbol = sgServices.GetSymbolForRow(rngRow.Worksheet, rngRow.Row);
                    if (string.IsNullOrEmpty(symbol) && rngSymbolCol != null)
                        symbol = rngSymbolCol[rngRow.Row, 0].Text;

                    DateTime? date = null;
                    if (rngDateCol != null)
                        date = ExcelReportsHelper.GetCellDate(rngDateCol[rngRow.Row, 0]);

                    string descr = null;
                    if (rngDescrCol != null)
                        descr = rngDescrCol[rngRow.Row, 0].Text;

                    double? close = null;
                    if (rngCloseCol != null)
                        close = Convert.ToDouble(rngCloseCol[rngRow.Row, 0].Value);

                    string comment = null;
                    if (rngCommentCol != null)
                        comment = rngCommentCol[rngRow.Row, 0].Text;

                    // Defaults to this workbook's full path; a non-empty cell in the
                    // linked-document column overrides it for that row.
                    string linkDocm = workbookView1.ActiveWorkbook.FullName;
                    if (rngLinkedDocumentCol != null)
                    {
                        string ldoc = rngLinkedDocumentCol[rngRow.Row, 0].Text;
                        if (!string.IsNullOrEmpty(ldoc))
                            linkDocm = ldoc;
                    }

                    // The source name is resolved by rising priority: the Parameters sheet's
                    // setting name, then the title cell, then a non-empty per-row source cell.
                    // Each later one that exists overwrites the earlier ones.
                    string templateSettingName = null;
                    IWorksheet templateWorkSheet = ((ISheet)ws).Workbook.Worksheets["Parameters"];
                    IRange templateNameRange = null;
                    if (templateWorkSheet != null)
                        templateNameRange = ExcelReportsHelper.GetTemplateSettingNameRange(templateWorkSheet);
                    if (templateNameRange != null)
                        templateSettingName = templateNameRange.Text;
                    if (rngTitle != null)
                        templateSettingName = rngTitle.Text;

                    if (rngSourceDescrCol != null)
                    {
                        string descrSource = rngSourceDescrCol[rngRow.Row, 0].Text;
                        if (!string.IsNullOrEmpty(descrSource))
                            templateSettingName = descrSource;
                    }

                    // Only the first chart's bar series is passed along, and null is passed when
                    // there are no charts.
                    BarSeriesChart barSeriesChart = null;
                    var charts = ReportsViewer.Chart.GetCharts();
                    if (charts.Count > 0)
                        barSeriesChart = charts[0].BarSeriesChart;

                    if (ReportsViewer != null)
                        ReportsViewer.AddToFavorites(symbol, date, descr, close, comment, linkDocm, templateSettingName, barSeriesChart);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Add To Favorites failed");
            }
            finally
            {
                workbookView1.ReleaseLock();

            }
        }


        private void UpdateAddToFavorites(Command cmd)
        {
        }
        private void ExecuteGenerateIndexList(Command cmd)
        {
        }
        private void UpdateGenerateIndexList(Command cmd)
        {
        }

        /// <summary>
        /// The Re-sort and Re-filter flags set by the check items are applied by the services after
        /// this calculation.
        /// </summary>
        private void ExecuteCalculateNow(Command cmd)
        {
            sgServices.Calculate();
        }
        private void ExecuteRefilter(Command cmd)
        {
            sgServices.ReFilterAfterCalculate = barCheckItemRefilter.Checked;
        }
        private void ExecuteResort(Command cmd)
        {
            sgServices.ReSortAfterCalculate = barCheckItemResort.Checked;
        }
        /// <summary>
        /// Mirrors ExecuteAddToEntries, but uses the exit designer, the exit date editor and the
        /// window manager's current exit scan info.
        /// </summary>
        private void ExecuteAddToExits(Command cmd)
        {
            var ed = EntriesAndExitsUserControl.Instance.EventDesignerExit;

            DateTime? exitDate = null;
            if (barEditExitDate.EditValue != null)
            {
                exitDate = Convert.ToDateTime(barEditExitDate.EditValue);
            }

            var rng = sgServices.GetRangeSelection();
            ScanInfo si = ExcelReportsHelper.getScanInfoFromSymbolClickedArgsList(sgServices.GetSymbolClickedArgsListFromRange(rng), exitDate);
            si.Merge(WindowManager.Instance.CurrentExitScanInfo);
            ScanTaskCompletedEventArgs e = new ScanTaskCompletedEventArgs(0d, false, null, null);
            e.ScanInfo = si;
            ed.ShowResults(e);
        }

        private void ExecuteCreateSymbolList(Command cmd)
        {
            sgServices.CreateSymbolList();
        }

        /// <summary>
        /// Copying runs under the view's lock. Errors are shown as a plain message box and nothing
        /// else happens.
        /// </summary>
        private void ExecuteCopyColumn(Command cmd)
        {
            workbookView1.GetLock();
            try
            {
                ExcelReportsHelper.ExecuteCopyColumn(workbookView1.RangeSelection);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                workbookView1.ReleaseLock();
            }
        }

        /// <summary>
        /// Does nothing while no column has been copied. The copied range can belong to a different
        /// workbook set, so that set's lock is taken along with this view's locks before inserting
        /// at the active cell.
        /// </summary>
        private void ExecuteInsertCopiedColumn(Command cmd)
        {
            if (ExcelReportsHelper.CopyFromRange == null)
                return;

            workbookView1.GetLock();
            ExcelReportsHelper.CopyFromRange.WorkbookSet.GetLock();
            workbookView1.ActiveWorkbookSet.GetLock();
            try
            {
                ExcelReportsHelper.ExecuteInsertCopiedColumn(workbookView1.ActiveCell);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                ExcelReportsHelper.CopyFromRange.WorkbookSet.ReleaseLock();
                workbookView1.ReleaseLock();
                workbookView1.ActiveWorkbookSet.ReleaseLock();
            }
        }

        /// <summary>
        /// Toggles editing and keeps the formula bar's visibility in step with it.
        /// </summary>
        private void ExecuteAllowEdit(Command cmd)
        {
            sgServices.AllowEditing = !sgServices.AllowEditing;
            formulaBar1.Visible = sgServices.AllowEditing;
        }
        private void UpdateAllowEdit(Command cmd)
        {
        }

        /// <summary>
        /// Toggles row and column headings for the active worksheet's window in this view. Chart
        /// sheets fail the IWorksheet test and are left unchanged.
        /// </summary>
        private void ExecuteShowHeadings(Command cmd)
        {
            try
            {
                workbook.WorkbookSet.GetLock();
                if (workbook.ActiveSheet is IWorksheet ws)
                {
                    workbookView1.ActiveWorksheetWindowInfo.DisplayHeadings = !workbookView1.ActiveWorksheetWindowInfo.DisplayHeadings;
                }
            }
            finally
            {
                workbook.WorkbookSet.ReleaseLock();
            }
        }


        private void ExecuteOpenLinkedDoc(Command cmd)
        {
            sgServices.OpenLinkedSheet();
        }
        private void UpdateOpenLinkedDoc(Command cmd)
        {
        }

        private void ExecuteRunPostSimAction(Command cmd)
        {
            // Passes this control along with the workbook, so the run can act on this viewer.
            PostSimulationManualRun.Run(Workbook, this);
        }

        private void UpdateRunPostSimAction(Command cmd)
        {
            // Enabled only while the workbook passes PostSimulationManualRun.CanRun.
            cmd.Enabled = PostSimulationManualRun.CanRun(Workbook);
        }
        /// <summary>
        /// Toggles frozen panes on the active worksheet, under the workbook set's lock.
        /// </summary>
        private void ExecuteFreezePanes(Command cmd)
        {
            try
            {
                workbook.WorkbookSet.GetLock();
                if (workbook.ActiveSheet is IWorksheet ws)
                {
                    ws.WindowInfo.FreezePanes = !ws.WindowInfo.FreezePanes;
                }
            }
            finally
            {
                workbook.WorkbookSet.ReleaseLock();
            }
        }


        /// <summary>
        /// Each step multiplies the zoom by 1.2, truncates, and caps it at 400. Starting at 100 the
        /// steps give 120, 144, 172, 206, 247, 296, 355, then 400, since 426 is capped.
        /// </summary>
        private void ExecuteZoomIn(Command cmd)
        {
            try
            {
                workbook.WorkbookSet.GetLock();
                if (workbook.ActiveSheet is IWorksheet ws)
                {
                    ws.WindowInfo.Zoom = Math.Min(400, (int)(ws.WindowInfo.Zoom * 1.2));
                }
            }
            finally
            {
                workbook.WorkbookSet.ReleaseLock();
            }
        }
        /// <summary>
        /// Each step multiplies the zoom by 0.8, truncates, and floors it at 10. Starting at 100
        /// the steps give 80, 64, 51, 40 and so on down to 10. The two directions are not inverses
        /// because of truncation: 100 out gives 80, and back in gives 96.
        /// </summary>
        private void ExecuteZoomOut(Command cmd)
        {
            try
            {
                workbook.WorkbookSet.GetLock();
                if (workbook.ActiveSheet is IWorksheet ws)
                {
                    ws.WindowInfo.Zoom = Math.Max(10, (int)(ws.WindowInfo.Zoom * 0.8));
                }
            }
            finally
            {
                workbook.WorkbookSet.ReleaseLock();
            }
        }
        /// <summary>
        /// Resets only the active worksheet's zoom; other sheets keep their own zoom.
        /// </summary>
        private void ExecuteZoom100(Command cmd)
        {
            try
            {
                workbook.WorkbookSet.GetLock();
                if (workbook.ActiveSheet is IWorksheet ws)
                {
                    ws.WindowInfo.Zoom = 100;
                }
            }
            finally
            {
                workbook.WorkbookSet.ReleaseLock();
            }
        }

        /// <summary>
        /// Returns true only when the workbook was written to its existing path. A workbook with no
        /// path, or whose file no longer exists, goes through saveAs instead, so the user picks a
        /// location. Errors are shown and reported as false, so Closing can cancel the close.
        /// </summary>
        private bool save()
        {
            var filename = workbookView1.ActiveWorkbook.FullName;
            if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
            {
                return saveAs();
            }
            workbookView1.GetLock();
            try
            {
                // Convert custom functions to TOS (ThinkOrSwim) RTD format for Excel interop
                ExcelReportsHelper.ConvertJalveVelCustomFunctionsToTosRtd(workbookView1.ActiveWorkbook);

                workbookView1.ActiveWorkbook.Save();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error saving file");
                return false;
            }
            finally
            {
                workbookView1.ReleaseLock();
            }
        }


        /// <summary>
        /// Returns true only after SaveAs completes. A cancelled dialog or any caught error returns
        /// false. On success the caption changes to the new file name and the folder is remembered
        /// for the next Open or Save As.
        /// </summary>
        private bool saveAs()
        {
            bool success = false;
            xtraSaveFileDialog1.Filter = "Excel Workbook (*.xlsx)|*.xlsx|Excel Macro-Enabled Workbook(*.xlsm)|*.xlsm";
            if (Directory.Exists(Settings.Default.LastReportDirectory))
            {
                xtraSaveFileDialog1.InitialDirectory = Settings.Default.LastReportDirectory;
            }
            else
            {
                xtraSaveFileDialog1.InitialDirectory = PathResolver.UserReportsDir;
            }
            xtraSaveFileDialog1.FileName = Path.GetFileName(workbookView1.ActiveWorkbook.FullName);
            xtraSaveFileDialog1.SupportMultiDottedExtensions = true;
            xtraSaveFileDialog1.ShowHelp = false;
            xtraSaveFileDialog1.Filter = "Excel Workbook (*.xlsx;*.xlsm)|*.xlsx;*.xlsm|All files (*.*)|*.*";
            if (xtraSaveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                workbookView1.GetLock();
                try
                {
                    string filename = xtraSaveFileDialog1.FileName;
                    string folder = Path.GetDirectoryName(filename);
                    Log.Debug("SaveAs: Saving workbook to {SaveFilename}", filename);

                    // The format follows only the chosen extension, with a case-insensitive match.
                    // "Report.XLSM" is saved macro-enabled, and any other extension, including one
                    // typed under All files, is saved as an .xlsx workbook.
                    FileFormat saveFormat = FileFormat.OpenXMLWorkbook; // .xlsx
                    if (String.Compare(Path.GetExtension(filename), ".xlsm", true) == 0)
                        saveFormat = FileFormat.OpenXMLWorkbookMacroEnabled; // .xlsm

                    workbookView1.ActiveWorkbook.SaveAs(filename, saveFormat);
                    Log.Debug("SaveAs: Successfully saved workbook to {SaveFilename}", filename);
                    setFormCaption(workbookView1.ActiveWorkbook);

                    Settings.Default.LastReportDirectory = folder;
                    Settings.Default.Save();
                    success = true;
                }
                catch (UnauthorizedAccessException uaEx)
                {
                    // The more specific exception types are caught before the general one, so each
                    // failure gets its own message and log entry. The lock is released in the
                    // shared finally.
                    Log.Error(uaEx, "SaveAs: Access denied saving to {SaveFilename}", xtraSaveFileDialog1.FileName);
                    MessageBox.Show(
                        "Cannot save the file - access denied.\n\n" +
                        "This can happen if:\n" +
                        "• Windows Controlled Folder Access is blocking the app (ransomware protection)\n" +
                        "• The file is open in another application\n" +
                        "• The file or folder is marked as read-only\n" +
                        "• A cloud sync service (OneDrive, Dropbox, etc.) has the file locked\n\n" +
                        "To allow this app in Controlled Folder Access:\n" +
                        "1. Open Windows Security → Virus & threat protection\n" +
                        "2. Under Ransomware protection, click 'Manage ransomware protection'\n" +
                        "3. Click 'Allow an app through Controlled folder access'\n" +
                        "4. Add this application to the allowed list",
                        "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                catch (IOException ioEx)
                {
                    Log.Error(ioEx, "SaveAs: IO error saving to {SaveFilename}", xtraSaveFileDialog1.FileName);
                    string ioMessage;
                    // The hint text is chosen by matching the exception message. An IO error whose
                    // message contains "Could not find file" gets the folder-access steps; any
                    // other IO error gets the generic in-use message with the original text.
                    if (ioEx.Message.Contains("Could not find file"))
                    {
                        ioMessage =
                            "Cannot save the file - the system reports the file could not be found.\n\n" +
                            "This error often occurs when Windows Controlled Folder Access is blocking the app.\n\n" +
                            "To fix this:\n" +
                            "1. Open Windows Security → Virus & threat protection\n" +
                            "2. Under Ransomware protection, click 'Manage ransomware protection'\n" +
                            "3. Click 'Allow an app through Controlled folder access'\n" +
                            "4. Add this application to the allowed list\n\n" +
                            "Alternatively, save to a non-protected folder.";
                    }
                    else
                    {
                        ioMessage =
                            $"Cannot save the file - it may be in use or the location is not accessible.\n\n" +
                            $"Error: {ioEx.Message}\n\n" +
                            "Try closing the file in other applications or save to a different location.";
                    }
                    MessageBox.Show(ioMessage, "File Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "SaveAs: Unexpected error saving to {SaveFilename}", xtraSaveFileDialog1.FileName);
                    // A substring heuristic on the message. For example, any message containing
                    // "Access" or "denied" adds the folder-access steps below the original error.
                    bool isLikelyControlledFolderAccess =
                        ex.Message.Contains("stream with a starting length") ||
                        ex.Message.Contains("Could not find file") ||
                        ex.Message.Contains("Access") ||
                        ex.Message.Contains("denied");

                    string errorMessage = $"Error saving file:\n\n{ex.Message}";
                    if (isLikelyControlledFolderAccess)
                    {
                        errorMessage +=
                            "\n\nThis error may be caused by Windows Controlled Folder Access (ransomware protection).\n\n" +
                            "To fix this:\n" +
                            "1. Open Windows Security → Virus & threat protection\n" +
                            "2. Under Ransomware protection, click 'Manage ransomware protection'\n" +
                            "3. Click 'Allow an app through Controlled folder access'\n" +
                            "4. Add this application to the allowed list";
                    }

                    MessageBox.Show(errorMessage, "Error Saving File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    workbookView1.ReleaseLock();
                }
            }
            return success;
        }

        private void setFormCaption(IWorkbook workbook)
        {
            // Path.GetFileName yields null only for a null path; in that case the caption becomes
            // empty.
            this.Text = Path.GetFileName(workbook.FullName) ?? "";
        }

        public void SetCaption(string caption)
        {
            this.Text = caption;
        }

        public void SetTitle(string title)
        {
            // Overwrites the header label that setFormTitle fills during Initialize, so it has to
            // be called afterwards for the value to stay.
            lblHeader.Text = title;
        }

        /// <summary>
        /// The header falls back to the caption, which is the file name. A Parameters sheet with a
        /// range whose name starts with ER_SETTING_NAME replaces it with that range's text. For
        /// example, "Momentum.xlsx" with no Parameters sheet shows "Momentum.xlsx". The help URL
        /// comes from a range whose name starts with ER_SETTING_HELPPAGEURL.
        /// </summary>
        private void setFormTitle(IWorkbook workbook)
        {
            string title = this.Text;

            IWorksheet workSheet = workbook.Worksheets["Parameters"];
            if (workSheet != null)
            {
                IRange name = ExcelReportsHelper.GetFirstRangeWithNamePrefix(workSheet, "ER_SETTING_NAME");
                if (name != null)
                    title = name.Text;


            }
            lblHeader.Text = title;
            IWorksheet helpWorkSheet = workbook.Worksheets["Parameters"];
            if (helpWorkSheet != null)
            {
                IRange hurl = ExcelReportsHelper.GetFirstRangeWithNamePrefix(helpWorkSheet, "ER_SETTING_HELPPAGEURL");
                if (hurl != null)
                    helpPageUrl = hurl.Text;
            }
        }

        /// <summary>
        /// Handles a document closing. An unmodified workbook closes straight away. For a modified
        /// one, Yes saves (or saves as when the file does not exist) and cancels the close if
        /// saving fails, No closes and discards the changes, and Cancel keeps the document open.
        /// Close runs only when nothing cancelled.
        /// </summary>
        public void Closing(object sender, DevExpress.XtraBars.Docking2010.Views.DocumentCancelEventArgs e)
        {
            workbookView1.GetLock();
            try
            {
                if (workbookView1.ActiveWorkbook.IsModified)
                {
                    string name = workbookView1.ActiveWorkbook.Name;
                    DialogResult r = DevExpress.XtraEditors.XtraMessageBox.Show((IWin32Window)JalveVelForm.Instance, string.Format("Want to save your changes to '{0}'", name), "JalveVel Trading Templates", MessageBoxButtons.YesNoCancel);
                    if (r == DialogResult.Yes)
                    {
                        bool success = true;
                        // Chooses between save and saveAs with the same file-existence test that
                        // save itself uses.
                        if (File.Exists(workbookView1.ActiveWorkbook.FullName))
                            success = save();
                        else
                            success = saveAs();

                        if (!success)
                            e.Cancel = true;
                    }
                    else if (r == DialogResult.Cancel)
                        e.Cancel = true;
                }
                if (!e.Cancel)
                    Close();
            }
            finally
            {
                workbookView1.ReleaseLock();
            }
        }

        /// <summary>
        /// Runs once per closing viewer. It balances the counter incremented in OnLoad and disposes
        /// the services object.
        /// </summary>
        public void Close()
        {
            workbookView1.GetLock();
            try
            {
                WindowManager.Instance.NumWorkbookViewerFormsOpen--;
                sgServices.Dispose(); // Dispose SGChartServices (which disposes EventDesigner)
            }
            finally
            {
                workbookView1.ReleaseLock();
            }
        }

        void UpdateSelectionButtons(Command cmd)
        {
        }

        public bool IsLinked { get; set; } = false;

        /// <summary>
        /// Set the Active Symbol for the workbook.
        /// If Linked, announce the symbol clicked event.
        /// Otherwise a private event will be raised.
        /// </summary>
        /// <param name="clickedArgs"></param>
        public void SetActiveSymbol(SymbolClickedEventArgs clickedArgs)
        {
            // Delegates entirely to the services, which decide whether to broadcast the symbol.
            sgServices.SetActiveSymbol(clickedArgs);
        }

        public void ActivatedInContainerTab()
        {
        }
        public void BroadcastActiveSymbol()
        {
            // Announces the services' current active symbol to the rest of the application.
            sgServices.BroadcastActiveSymbol();
        }

        private void BtnOpenReport_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// Comes from the services and can be null. ExecuteAddToFavorites and
        /// UpdateParentReportsViewerRibbon both read it.
        /// </summary>
        public IReportsViewer ReportsViewer => sgServices.ReportsViewer;



        private void WorkbookViewerUserControl_Resize(object sender, EventArgs e)
        {
        }

        private void btnMoreInfo_Click(object sender, EventArgs e)
        {
            // A help URL taken from the workbook's Parameters sheet wins over the built-in default
            // page.
            if (!string.IsNullOrEmpty(helpPageUrl))
            {
                WindowManager.Instance.OpenNewBrowser(helpPageUrl);
            }
            else
            {
                WindowManager.Instance.OpenNewBrowser("https://www.vendor.example/details.aspx?ctx=tradingtemplates");
            }
        }

        /// <summary>
        /// Check if the currently active worksheet is a Settings worksheet.
        /// </summary>
        private bool IsSimulationSettingsWorksheet()
        {
            // A disposed view, or one with no active worksheet, is never a settings sheet; this
            // also keeps the lock calls below off a disposed view.
            if (workbookView1 == null || workbookView1.IsDisposed)
                return false;

            if (workbookView1.ActiveWorksheet == null)
                return false;

            try
            {
                // Need to lock the workbook to safely access named ranges
                workbookView1.GetLock();
                try
                {
                    // Only worksheet-scoped names are tested here. ER_SETTING_HEADER_RANGE must
                    // resolve to a range, while ER_HEADER_ROW only has to exist. Any exception
                    // counts as not a settings sheet.
                    IWorksheet ws = workbookView1.ActiveWorksheet;

                    // Check worksheet-scoped Settings ranges first (col-per-config format)
                    if (ws.Names["ER_SETTING_HEADER_RANGE"] != null &&
                        ws.Names["ER_SETTING_HEADER_RANGE"].RefersToRange != null)
                        return true;

                    // Check worksheet-scoped Settings ranges (row-per-config format)
                    if (ws.Names["ER_HEADER_ROW"] != null)
                        return true;

                    return false;
                }
                finally
                {
                    workbookView1.ReleaseLock();
                }
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Imports the configuration under the cursor into the Design tab. It reads the settings
        /// and embedded scripts under the lock, rewrites legacy references, repoints embedded
        /// scripts that match library scripts, applies and saves the settings, caches script
        /// sources, and loads the selectors. It then offers to file unmatched scripts and, if any
        /// are filed, applies and saves the settings a second time. Every failure ends in the outer
        /// catch with a message.
        /// </summary>
        private void ExecuteImportToDesign(Command cmd)
        {
            try
            {
                // Get current worksheet
                IWorksheet worksheet = workbookView1.ActiveWorksheet;

                if (worksheet == null)
                {
                    MessageBox.Show("No active worksheet found.", "Import Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Read the settings of the configuration at the active cell.
                TradeSimulationSettings settings;
                string configSourceDescription;
                List<(string Name, string Source)> embeddedScripts = null;
                // The lock covers only the workbook reads. It is released before any message box
                // or cross-tab update runs.
                workbookView1.GetLock();
                try
                {
                    // Compile and register the workbook's embedded chart scripts first.
                    var compileWorkbook = worksheet.Workbook;
                    EmbeddedScriptCompiler.CompileAndRegisterFromWorkbook(compileWorkbook);

                    // Read the embedded script sources, if the workbook has a Scripts worksheet.
                    var wsScripts = TSScriptsWorksheetWrapper.TryGetScriptsWorksheet(compileWorkbook);
                    if (wsScripts != null)
                    {
                        embeddedScripts = new TSScriptsWorksheetWrapper(wsScripts).GetScripts();
                    }
                    // The worksheet's layout decides whether the active cell's column or its row
                    // identifies the configuration.
                    var batchWrapper = new TSBatchConfigWorksheetWrapper(worksheet);
                    if (batchWrapper.IsColPerConfigFormat())
                    {
                        // Column/Short format - multiple settings sets horizontally
                        int activeColumn = workbookView1.ActiveCell.Column;
                        settings = batchWrapper.ReadSettingsFromColumn(activeColumn);
                        // For example, activeColumn 27 gives "column AB" in the success message.
                        configSourceDescription = $"column {GetExcelColumnName(activeColumn)}";
                    }
                    else
                    {
                        // Row/Full format - multiple settings sets vertically
                        int activeRow = workbookView1.ActiveCell.Row;
                        settings = batchWrapper.ReadSettingsFromRow(activeRow);
                        // Rows are zero-based, so activeRow 4 is reported to the user as "row 5".
                        configSourceDescription = $"row {activeRow + 1}";
                    }
                }
                finally
                {
                    workbookView1.ReleaseLock();
                }

                // Rewrite legacy script references so they point at the worksheet's
                // own embedded scripts before the settings reach the Design tab.
                if (embeddedScripts != null && embeddedScripts.Count > 0)
                {
                    // The legacy rewrite receives only the embedded script names, and it runs
                    // before the library dedup step, so dedup sees references already in their
                    // current form.
                    var embeddedNames = embeddedScripts.Select(sc => sc.Name).ToList();
                    settings.EntryScript = EmbeddedScriptCompiler.RewriteLegacyReferences(settings.EntryScript, embeddedNames);
                    settings.ExitScript = EmbeddedScriptCompiler.RewriteLegacyReferences(settings.ExitScript, embeddedNames);
                    settings.ScriptedEntryExitScript = EmbeddedScriptCompiler.RewriteLegacyReferences(settings.ScriptedEntryExitScript, embeddedNames);
                    settings.StopScript = EmbeddedScriptCompiler.RewriteLegacyReferences(settings.StopScript, embeddedNames);
                    settings.TargetScript = EmbeddedScriptCompiler.RewriteLegacyReferences(settings.TargetScript, embeddedNames);
                    if (settings.RiskOffSettings != null)
                    {
                        settings.RiskOffSettings.ScriptName = EmbeddedScriptCompiler.RewriteLegacyReferences(settings.RiskOffSettings.ScriptName, embeddedNames);
                    }
                }

                // Embedded-script dedup: point each script reference at the library
                // when the embedded source is identical to a library script.
                var promoteCandidates = RepointEmbeddedReferencesToLibrary(settings, embeddedScripts);

                // Get the Trade Simulation control and configure it
                var tsControl = TradeSimulationUserControl.Instance;
                // At this point the settings have been rewritten in memory, but nothing has been
                // applied or saved yet.
                if (tsControl == null)
                {
                    MessageBox.Show("Trade Simulation control not found.",
                        "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Populate the Design tab
                tsControl.tradeSimulationSettingsControl1.SetControlValues(settings);

                // Save to user settings
                JalveVel.Properties.TradeSimulationSettings.Default.TradeSimulationSettingsObject = settings;
                // Persists the imported settings as the user's current trade simulation settings.
                JalveVel.Properties.TradeSimulationSettings.Default.Save();

                // Cache the embedded script sources
                if (embeddedScripts != null && embeddedScripts.Count > 0)
                {
                    // Caches every embedded source by name, including ones later repointed to the
                    // library, so references left pointing at embedded scripts can still be
                    // resolved.
                    foreach (var sc in embeddedScripts)
                    {
                        string name = sc.Name;
                        string source = sc.Source;
                        JalveVel.Business.AdHocScriptCompiler.CacheScriptSource(name, source);
                    }
                }

                // If we have entry/exit scripts, try loading them into Entries and Exits tab
                if (!string.IsNullOrWhiteSpace(settings.EntryScript) || !string.IsNullOrWhiteSpace(settings.ExitScript))
                {
                    try
                    {
                        // A failure while loading selectors does not undo the settings already
                        // applied and saved; it only changes the message to partial success.
                        LoadScriptsToTradeSimulation(settings, tsControl, embeddedScripts);

                        // Uses the configuration's Tag in quotes when there is one, for example
                        // 'Breakout'; otherwise the generic word "configuration".
                        string configDisplayName = string.IsNullOrWhiteSpace(settings.Tag) ? "configuration" : $"'{settings.Tag}'";
                        MessageBox.Show(
                            $"Configuration {configDisplayName} from {configSourceDescription} imported successfully!\n\n" +
                            "Entry and exit selectors have been loaded into the 'Entries and Exits' tab.\n\n" +
                            "Click 'Run Simulation' to execute with the imported configuration.",
                            "Import Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        Log.Warning(ex, "Failed to load selectors, but settings were imported");

                        MessageBox.Show(
                            "Settings imported successfully.\n\n" +
                            "However, the entry/exit selectors could not be loaded automatically.\n\n" +
                            "Please manually configure entry/exit selectors in the 'Entries and Exits' tab.",
                            "Import Partial Success", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show(
                        "Settings imported successfully.\n\n" +
                        "Note: No entry/exit selectors found in the configuration.\n" +
                        "You'll need to create entry/exit selectors in the 'Entries and Exits' tab.",
                        "Import Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // Embedded scripts with no library match: offer to file them in My Scripts.
                if (promoteCandidates.Count > 0)
                {
                    var filed = PromptSaveEmbeddedScriptsToLibrary(promoteCandidates);
                    // Scripts that were just filed must resolve by their library name.
                    if (filed.Count > 0)
                    {
                        // Only references to scripts that were actually filed are rewritten. The
                        // Design tab and the stored settings are refreshed so both use the new
                        // library names.
                        RepointEmbeddedReferences(settings, r =>
                            EmbeddedScriptCompiler.RewriteToLibraryReferences(r, filed));
                        tsControl.tradeSimulationSettingsControl1.SetControlValues(settings);
                        JalveVel.Properties.TradeSimulationSettings.Default.TradeSimulationSettingsObject = settings;
                        JalveVel.Properties.TradeSimulationSettings.Default.Save();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Failed to import simulation settings from Excel");

                MessageBox.Show(
                    $"Failed to import settings:\n\n{ex.Message}",
                    "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void UpdateImportToDesign(Command cmd)
        {
            // Enable button only when a configuration in a Settings worksheet is selected
            cmd.Enabled = IsConfigurationColumnSelected();
        }

        /// <summary>
        /// Converts a zero-based index to a bijective base-26 column label. 0 gives A and 25 gives
        /// Z. 26 gives remainder 0 ('A'), then 26/26-1 = 0 ('A'), so "AA"; 27 gives "AB"; 701 gives
        /// "ZZ". A negative index yields an empty string.
        /// </summary>
        private string GetExcelColumnName(int columnIndex)
        {
            // Convert 0-based column index to Excel column letter (A, B, C, ... AA, AB, ...)
            string columnName = "";
            while (columnIndex >= 0)
            {
                char c = (char)('A' + (columnIndex % 26));
                columnName = c + columnName;
                columnIndex = (columnIndex / 26) - 1;
            }
            return columnName;
        }

        /// <summary>
        /// True only when the cursor sits on an importable configuration. In the column layout, the
        /// cell must be in column C or later, within the rows of ER_SETTING_HEADER_RANGE, in a
        /// column that has some text. In the row layout, the row must be below the ER_HEADER_ROW
        /// row and have text in column A. Any error returns false.
        /// </summary>
        private bool IsConfigurationColumnSelected()
        {
            if (!IsSimulationSettingsWorksheet())
                return false;

            try
            {
                // IsSimulationSettingsWorksheet has already taken and released its own lock, so
                // this lock is a separate, second acquisition.
                workbookView1.GetLock();
                try
                {
                    IRange activeCell = workbookView1.ActiveCell;
                    if (activeCell == null)
                        return false;

                    IWorksheet ws = workbookView1.ActiveWorksheet;
                    var batchWrapper = new TSBatchConfigWorksheetWrapper(ws);
                    if (batchWrapper.IsColPerConfigFormat())
                    {
                        // Column/Short format - check if cursor is within a configuration column

                        // Get the worksheet-scoped Settings Header Range
                        IRange settingsHeaderRange = ws.Names["ER_SETTING_HEADER_RANGE"]?.RefersToRange;
                        if (settingsHeaderRange == null)
                            return false;

                        int selectedColumn = activeCell.Column;
                        int selectedRow = activeCell.Row;

                        // Column must be past the label columns
                        if (selectedColumn < 2)
                            return false;

                        // Check if cursor is within the Settings block row range
                        int headerRow = settingsHeaderRange.Row;
                        int lastRow = settingsHeaderRange.Row + settingsHeaderRange.RowCount - 1;
                        if (selectedRow < headerRow || selectedRow > lastRow)
                            return false;

                        // Check if the column has data (any cell in the Settings range)
                        if (IsColumnBlank(settingsHeaderRange, selectedColumn))
                            return false;

                        return true;
                    }
                    else
                    {
                        // Row/Full format - check if cursor is on a data row (not header row)
                        int selectedRow = activeCell.Row;

                        // Get header row index
                        int headerRow = 0;
                        // A missing or unreadable ER_HEADER_ROW leaves headerRow at 0, so row 0 is
                        // always treated as the header. For example, with the header at row 3,
                        // cursor row 3 returns false, and row 4 with text in column A returns
                        // true.
                        try
                        {
                            if (ws.Names["ER_HEADER_ROW"] != null)
                            {
                                headerRow = ws.Names["ER_HEADER_ROW"].RefersToRange.Row;
                            }
                        }
                        catch { }

                        // Selected row must be below the header row
                        if (selectedRow <= headerRow)
                            return false;

                        // Check if the row has data in the SETTING column (column A)
                        var symbolCell = ws.Cells[selectedRow, 0];
                        if (string.IsNullOrWhiteSpace(symbolCell?.Text))
                            return false;

                        return true;
                    }
                }
                finally
                {
                    workbookView1.ReleaseLock();
                }
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks the same rows as the header range, but in the given column of the active
        /// worksheet. A column is blank only when none of those cells has non-whitespace text. An
        /// exception counts as blank, which keeps the import disabled.
        /// </summary>
        private bool IsColumnBlank(IRange settingsHeaderRange, int columnIndex)
        {
            try
            {
                int firstRow = settingsHeaderRange.Row;
                int lastRow = settingsHeaderRange.Row + settingsHeaderRange.RowCount - 1;
                for (int row = firstRow; row <= lastRow; row++)
                {
                    var cell = workbookView1.ActiveWorksheet.Cells[row, columnIndex];
                    if (!string.IsNullOrWhiteSpace(cell?.Text))
                        return false;
                }
                return true;
            }
            catch
            {
                return true;
            }
        }

        private void LoadScriptsToTradeSimulation(TradeSimulationSettings settings, TradeSimulationUserControl tsControl, List<(string Name, string Source)> embeddedScripts = null)
        {
            // Earlier scan results are cleared before the new configuration's list, dates and
            // selectors are applied.
            tsControl.ClearScanResults();
            // Set symbol list by its composite key. No match keeps the current selection.
            if (settings.UseSymbolList && !string.IsNullOrWhiteSpace(settings.SymbolListName))
            {
                // When the named list is not found, the current selection stays and only a warning
                // is logged.
                var listNode = JalveVel.Edge.SymbolListManager.Instance.SymbolListViewModel.FindNodeByCompositeKey(settings.SymbolListName);
                if (listNode != null && listNode.SymbolList != null)
                {
                    EntriesAndExitsUserControl.Instance.SetSelectedSymbolList(listNode.SymbolList.NormalizedCompositeKey);
                }
                else
                {
                    Log.Warning("Could not find symbol list: " + settings.SymbolListName);
                }
            }

            // Set dates
            if (settings.UseSimulationDates)
            {
                // Dates are copied only when the configuration turns simulation dates on;
                // otherwise the tab keeps its current range.
                EntriesAndExitsUserControl.Instance.DateFrom = settings.SimulationStartDate;
                EntriesAndExitsUserControl.Instance.DateTo = settings.SimulationEndDate;
            }

            // Set up entry/exit selectors - prefer embedded scripts first
            var eetuc = EntriesAndExitsUserControl.Instance;
            // When the entry script is embedded, SetupEntryExitFromScript receives only the entry
            // reference and rank selector, and the method returns without applying ExitScript
            // separately.
            if (!string.IsNullOrWhiteSpace(settings.EntryScript) && embeddedScripts != null)
            {
                string scanFormula = FindEmbeddedScriptSource(settings.EntryScript, embeddedScripts);
                if (scanFormula != null)
                {
                    // Entry and exit are set up side by side from the embedded script.
                    SelectorUIHelper.SetupEntryExitFromScript(eetuc, scanFormula, settings.EntryScript, settings.EntryRankSelector);
                    return;
                }
            }

            // Fallback: use the library-reference-based approach
            SetupSelectorUI(eetuc.EventDesignerEntry, settings.EntryScript, settings.EntryRankSelector);
            SetupSelectorUI(eetuc.EventDesignerExit, settings.ExitScript, settings.ExitRankSelector);
        }

        /// <summary>
        /// Finds the source of the embedded script named by a script reference
        /// (arguments stripped, part after the last '.', case-insensitive).
        /// </summary>
        private static string FindEmbeddedScriptSource(string scriptReference, List<(string Name, string Source)> embeddedScripts)
        {
            // Cuts at '[' and then at '(' and keeps the text after the last dot. For example,
            // "A.MyScan(14)[x]" becomes "A.MyScan(14)", then "A.MyScan", then "MyScan". With no
            // match, FirstOrDefault returns the default tuple, whose Source is null, so the caller
            // falls back.
            string baseName = scriptReference;
            int idx = baseName.IndexOf('[');
            if (idx >= 0) baseName = baseName.Substring(0, idx);
            idx = baseName.IndexOf('(');
            if (idx >= 0) baseName = baseName.Substring(0, idx);

            baseName = baseName.Trim();
            int dotIdx = baseName.LastIndexOf('.');
            if (dotIdx >= 0)
                baseName = baseName.Substring(dotIdx + 1);

            return embeddedScripts.FirstOrDefault(s => string.Equals(s.Name, baseName, StringComparison.OrdinalIgnoreCase)).Source;
        }

        /// <summary>
        /// Configures an entry or exit designer from a scan formula and rank selector.
        /// </summary>
        private void SetupSelectorUI(EventDesigner eventDesigner, string scanFormulaString, string rankSelectorString)
        {
            // A thin pass-through, so both code paths configure designers in the same way.
            SelectorUIHelper.SetupSelectorUI(eventDesigner, scanFormulaString, rankSelectorString);
        }

        #region Embedded script dedup

        /// <summary>
        /// Runs every script-reference property of the imported settings through the
        /// given rewrite.
        /// </summary>
        private static void RepointEmbeddedReferences(TradeSimulationSettings settings, Func<string, string> rewrite)
        {
            // The rewrite receives each value as stored, including null or empty ones, and
            // whatever it returns replaces the value. The risk-off script is included only when
            // RiskOffSettings exists.
            settings.EntryScript = rewrite(settings.EntryScript);
            settings.ExitScript = rewrite(settings.ExitScript);
            settings.ScriptedEntryExitScript = rewrite(settings.ScriptedEntryExitScript);
            settings.StopScript = rewrite(settings.StopScript);
            settings.TargetScript = rewrite(settings.TargetScript);
            if (settings.RiskOffSettings != null)
            {
                settings.RiskOffSettings.ScriptName = rewrite(settings.RiskOffSettings.ScriptName);
            }
        }

        /// <summary>
        /// Repoints settings references to embedded scripts whose source is identical
        /// to a known library script over to those library scripts; returns the
        /// embedded scripts that had no library match, which the caller may offer to file.
        /// </summary>
        private static List<(string Name, string Source)> RepointEmbeddedReferencesToLibrary(
            TradeSimulationSettings settings, List<(string Name, string Source)> embeddedScripts)
        {
            // Leaves a reference unchanged when it cannot be split, is not owned by the embedded
            // namespace, or names no embedded script. A reference whose embedded source matches a
            // library script becomes the library's namespaced name plus the original member
            // argument. An embedded script with no library match keeps its reference and is
            // returned for promotion.
            var unresolved = new List<(string Name, string Source)>();
            if (embeddedScripts == null || embeddedScripts.Count == 0)
            {
                return unresolved;
            }

            // Embedded sources with no library match, to promote as custom scripts.
            var unresolvedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            RepointEmbeddedReferences(settings, reference =>
            {
                if (!EmbeddedScriptCompiler.TrySplitReference(reference, out string owner, out string name, out string memberArg))
                {
                    return reference;
                }

                if (!string.Equals(owner, EmbeddedScriptCompiler.EmbeddedNamespace, StringComparison.OrdinalIgnoreCase))
                {
                    return reference; // only Template-owned references are deduplicated
                }

                string embeddedSource = embeddedScripts
                    .Where(sc => string.Equals(sc.Name, name, StringComparison.OrdinalIgnoreCase))
                    .Select(sc => sc.Source)
                    .FirstOrDefault();
                if (embeddedSource == null)
                {
                    return reference;
                }

                // The match uses both the name and the source text, so an embedded script that
                // differs from the library one in any way stays embedded.
                var match = ChartScriptLibrary.FindLibraryScriptWithSource(name, embeddedSource);
                if (match == null)
                {
                    unresolvedNames.Add(name);
                    return reference;
                }

                Log.Information("Import: embedded script {Name} is identical to {Library} in {File}; the settings reference that",
                    name, match.NamespacedName, match.SourceFile);
                return match.NamespacedName + memberArg;
            });

            // Back into the caller's list, keeping its order.
            unresolved.AddRange(embeddedScripts.Where(sc => unresolvedNames.Contains(sc.Name)));
            return unresolved;
        }

        /// <summary>
        /// Offers to file the embedded scripts with no library match in My Scripts.
        /// Declining leaves them running the workbook's embedded source.
        /// </summary>
        private List<string> PromptSaveEmbeddedScriptsToLibrary(List<(string Name, string Source)> scripts)
        {
            // Returns the names actually saved to My Scripts. Choosing No at the first prompt,
            // declining an overwrite, or failing to parse or save leaves a script out, and it
            // keeps running from the workbook's embedded source.
            var filedNames = new List<string>();
            string names = string.Join(", ", scripts.Select(s => s.Name));
            // Wording follows the count. One script gives "1 embedded script (X) ... save it", and
            // three give "3 embedded scripts (X, Y, Z) ... save them".
            string scriptWord = scripts.Count == 1 ? "script" : "scripts";
            var result = MessageBox.Show(
                $"This configuration includes {scripts.Count} embedded {scriptWord} ({names}) not found in your Chart Script Library.\n\n" +
                $"Would you like to save {(scripts.Count == 1 ? "it" : "them")} to My Scripts?\n\n" +
                "If you choose No, the scripts will be available for this session only.",
                "Save Embedded Scripts to Library",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

            if (result != DialogResult.Yes)
                return filedNames;

            int savedCount = 0;
            foreach (var (scriptName, scriptSource) in scripts)
            {
                // An existing name needs a separate overwrite confirmation. Declining skips only
                // that script and moves on to the next.
                if (AdHocScriptCompiler.ExistsInMyScripts(scriptName))
                {
                    if (MessageBox.Show(
                        $"A script named '{scriptName}' already exists in My Scripts. Overwrite?",
                        "Overwrite Script",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) != DialogResult.Yes)
                        continue;
                }

                try
                {
                    var methodInfo = ScriptTextParser.Parse(scriptName, scriptSource);
                    AdHocScriptCompiler.SaveToMyScripts(methodInfo);
                    savedCount++;
                    filedNames.Add(scriptName);
                }
                catch (Exception ex)
                {
                    // One failed script is reported and skipped, and the remaining scripts are
                    // still attempted.
                    Log.Error(ex, "Error saving embedded script '{ScriptName}' to library", scriptName);
                    MessageBox.Show(
                        $"Error saving script '{scriptName}':\n\n{ex.Message}",
                        "Save Scripts to Library",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }

            // The summary appears only when at least one script was saved.
            if (savedCount > 0)
            {
                MessageBox.Show(
                    $"Saved {savedCount} script(s) to My Scripts library.",
                    "Save Scripts to Library",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            return filedNames;
        }

        #endregion

        private void WorkbookView1_ActiveTabChanged(object sender, ActiveTabChangedEventArgs e)
        {
            try
            {
                // Errors are logged so that switching tabs never surfaces an exception.
                UpdateRibbonForActiveWorksheet();
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Error updating ribbon visibility on worksheet tab change");
            }
        }

        /// <summary>
        /// Detects the active worksheet's mode under the lock and applies ribbon and note panel
        /// changes only when the mode differs from the last one. Two consecutive sheets with the
        /// same mode leave the ribbon and panel as they are.
        /// </summary>
        public void UpdateRibbonForActiveWorksheet()
        {
            workbookView1.GetLock();
            try
            {
                if (workbookView1.ActiveWorksheet == null)
                    return;

                WorkbookViewerMode detectedMode = DetectViewModeForWorksheet(workbookView1.ActiveWorksheet);

                // Only update if mode changed
                if (detectedMode != _lastDetectedMode)
                {
                    _lastDetectedMode = detectedMode;
                    UpdateRibbonVisibility(detectedMode);
                }
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Error updating ribbon for active worksheet");
            }
            finally
            {
                workbookView1.ReleaseLock();
            }
        }

        /// <summary>
        /// Detect the view mode of a workbook from its active worksheet, then from
        /// workbook-level named ranges.
        /// </summary>
        public WorkbookViewerMode DetectViewMode(IWorkbook workbook)
        {
            // A null workbook is treated as General.
            if (workbook == null)
                return WorkbookViewerMode.General;

            workbookView1.GetLock();
            try
            {
                // The active worksheet's own markers win. Workbook-level names are consulted only
                // when the sheet alone looks General.
                if (workbook.ActiveSheet is IWorksheet ws)
                {
                    WorkbookViewerMode sheetMode = DetectViewModeForWorksheet(ws);
                    if (sheetMode != WorkbookViewerMode.General)
                        return sheetMode;
                }

                if (workbook.Names["ER_SETTINGS_FORMAT"] != null || workbook.Names["ER_SETTING_HEADER_RANGE"] != null)
                    return WorkbookViewerMode.Settings;

                // At workbook level either name is enough, whereas the worksheet rule needs both
                // ER_DATA and ER_SYMBOL_COL to point at that sheet.
                if (workbook.Names["ER_DATA"] != null || workbook.Names["ER_SYMBOL_COL"] != null)
                    return WorkbookViewerMode.Report;

                return WorkbookViewerMode.General;
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Error detecting view mode");
                return WorkbookViewerMode.General;
            }
            finally
            {
                workbookView1.ReleaseLock();
            }
        }

        /// <summary>
        /// Checks run in priority order: Settings, then TradeList, then Report, then General. The
        /// Settings test only needs the worksheet-scoped name to exist. TradeList needs any one
        /// TL_HDR name on this sheet. Report needs both ER_DATA and ER_SYMBOL_COL on this sheet. It
        /// takes no lock itself; both callers already hold one.
        /// </summary>
        private WorkbookViewerMode DetectViewModeForWorksheet(IWorksheet worksheet)
        {
            try
            {
                if (worksheet.Names["ER_SETTINGS_FORMAT"] != null || worksheet.Names["ER_SETTING_HEADER_RANGE"] != null)
                {
                    Log.Debug("Detected worksheet '{WorksheetName}' as Settings mode", worksheet.Name);
                    return WorkbookViewerMode.Settings;
                }

                if (HasNamedRange(worksheet, "TL_HDR_SYMBOL") || HasNamedRange(worksheet, "TL_HDR_ENTRYDATE") || HasNamedRange(worksheet, "TL_HDR_EXITDATE"))
                {
                    Log.Debug("Detected worksheet '{WorksheetName}' as TradeList mode", worksheet.Name);
                    return WorkbookViewerMode.TradeList;
                }

                if (HasNamedRange(worksheet, "ER_DATA") && HasNamedRange(worksheet, "ER_SYMBOL_COL"))
                {
                    Log.Debug("Detected worksheet '{WorksheetName}' as Report mode", worksheet.Name);
                    return WorkbookViewerMode.Report;
                }

                Log.Debug("Detected worksheet '{WorksheetName}' as General mode", worksheet.Name);
                return WorkbookViewerMode.General;
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Error detecting view mode for worksheet '{WorksheetName}'", worksheet?.Name ?? "null");
                return WorkbookViewerMode.General;
            }
        }

        /// <summary>
        /// True when the name exists at worksheet or workbook scope and refers to a range on this worksheet.
        /// </summary>
        private bool HasNamedRange(IWorksheet worksheet, string name)
        {
            // A worksheet-scoped name counts only if it refers to a range on this sheet, and a
            // workbook-scoped one is held to the same test. For example, a workbook-level ER_DATA
            // pointing at Sheet2 returns false for Sheet1, so one report sheet does not mark the
            // others. A name with no range counts as absent.
            IName sheetName = worksheet.Names[name];
            if (sheetName != null)
            {
                IRange sheetRange = sheetName.RefersToRange;
                if (sheetRange != null && sheetRange.Worksheet == worksheet)
                    return true;
            }

            IName bookName = worksheet.Workbook.Names[name];
            if (bookName != null)
            {
                IRange bookRange = bookName.RefersToRange;
                if (bookRange != null && bookRange.Worksheet == worksheet)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Public, so callers can force a mode without detection. The note panel is updated first,
        /// then the groups and the parent form. Import shows only in Settings, Trade Simulation
        /// only in Report, Calculation and Copy Columns in Report and General, and Watch Lists in
        /// every mode except Settings. groupTradeSimulation's Enabled state is set separately by
        /// UpdateButtonStates.
        /// </summary>
        public void UpdateRibbonVisibility(WorkbookViewerMode mode)
        {
            _lastDetectedMode = mode;

            Log.Debug("Updating ribbon visibility for mode: {Mode}", mode);

            // Update note panel first
            UpdateNotePanel(mode);

            switch (mode)
            {
                case WorkbookViewerMode.Settings:
                    // Simulation Settings: Report, View, Tools, Import
                    groupReport.Visible = true;
                    groupWatchLists.Visible = false;
                    groupView.Visible = true;
                    ribbonPageCalculation.Visible = false;
                    groupTools.Visible = true;
                    groupSelection.Visible = false;
                    groupTradeSimulation.Visible = false;
                    groupImport.Visible = true;
                    break;

                case WorkbookViewerMode.Report:
                    // Individual Scan Report with formulas and bar chart
                    groupReport.Visible = true;
                    groupWatchLists.Visible = true;
                    groupView.Visible = true;
                    ribbonPageCalculation.Visible = true;
                    groupTools.Visible = true;
                    groupSelection.Visible = true;
                    groupTradeSimulation.Visible = true;
                    groupImport.Visible = false;
                    break;

                case WorkbookViewerMode.TradeList:
                    // Trade List: no simulation trigger, but navigation + highlight still useful
                    groupReport.Visible = true;
                    groupWatchLists.Visible = true;
                    groupView.Visible = true;
                    ribbonPageCalculation.Visible = false;
                    groupTools.Visible = true;
                    groupSelection.Visible = false;
                    groupTradeSimulation.Visible = false;
                    groupImport.Visible = false;
                    break;

                case WorkbookViewerMode.General:
                    // General worksheet: everything except trade simulation and import
                    groupReport.Visible = true;
                    groupWatchLists.Visible = true;
                    groupView.Visible = true;
                    ribbonPageCalculation.Visible = true;
                    groupTools.Visible = true;
                    groupSelection.Visible = true;
                    groupTradeSimulation.Visible = false; // Hide by default for general docs, no formulas or bar chart yet with this setup
                    groupImport.Visible = false;
                    break;
            }

            // Also update parent ReportsViewerForm ribbon visibility
            UpdateParentReportsViewerRibbon(mode);
        }

        /// <summary>
        /// Sets the text and close button for the mode, then decides visibility. Only Report mode
        /// offers the close button, and only Report mode consults the per-worksheet hidden state.
        /// TradeList and Settings always show the panel, and General always hides it.
        /// </summary>
        private void UpdateNotePanel(WorkbookViewerMode mode)
        {
            Log.Debug("UpdateNotePanel called with mode: {Mode}", mode);

            // Update note panel text
            switch (mode)
            {
                case WorkbookViewerMode.Settings:
                    notePanel.Text = "Simulation Settings worksheet. Use the Import to Design button to apply these settings to the Trade Simulation tab.";
                    notePanel.ShowCloseButton = false;
                    break;

                case WorkbookViewerMode.TradeList:
                    notePanel.Text = "Trade List worksheet. Double-click a cell to view the chart, then select individual trades to see entry and exit bars highlighted (via Show Annotations).";
                    notePanel.ShowCloseButton = false;
                    break;

                case WorkbookViewerMode.Report:
                    notePanel.Text = "Scan Report worksheet. Double-click a cell to view the chart, then select result rows to highlight the signal bar (via Show Annotations).";
                    notePanel.ShowCloseButton = true;
                    Log.Debug("Set ShowCloseButton = true for Report mode");
                    break;

                case WorkbookViewerMode.General:
                    notePanel.Text = "Standard worksheet. You can edit and save this workbook.";
                    notePanel.ShowCloseButton = false;
                    break;
            }

            // Show/hide note panel based on mode and per-worksheet custom setting
            switch (mode)
            {
                case WorkbookViewerMode.Report:
                    // Only show panel if not explicitly closed by user
                    string reportPanelWorksheetKey = GetCurrentWorksheetKey();
                    // A null key or an unrecorded worksheet means the panel is shown.
                    bool reportPanelIsHidden = !string.IsNullOrEmpty(reportPanelWorksheetKey) &&
                                              hiddenNotePanels.ContainsKey(reportPanelWorksheetKey) &&
                                              hiddenNotePanels[reportPanelWorksheetKey];
                    notePanel.Visible = !reportPanelIsHidden;
                    Log.Debug("Report mode - worksheet '{WorksheetKey}' panel hidden: {IsHidden}",
                        reportPanelWorksheetKey, reportPanelIsHidden);
                    break;

                case WorkbookViewerMode.TradeList:
                case WorkbookViewerMode.Settings:
                    notePanel.Visible = true;
                    break;

                case WorkbookViewerMode.General:
                    notePanel.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// The dictionary is static and keyed by workbook name and sheet name. A panel closed here
        /// stays hidden for every viewer in this process that shows a sheet with the same names,
        /// until the application exits.
        /// </summary>
        private void NotePanel_Closed(object sender, EventArgs e)
        {
            Log.Information("NotePanel_Closed - User clicked X to close panel for this session");

            // Track this worksheet's note panel as hidden for this session
            string worksheetKey = GetCurrentWorksheetKey();
            if (!string.IsNullOrEmpty(worksheetKey))
            {
                hiddenNotePanels[worksheetKey] = true;
                Log.Debug("Marked note panel as hidden for worksheet: {WorksheetKey}", worksheetKey);
            }

            notePanel.Visible = false;
        }

        /// <summary>
        /// Builds a key from the workbook and sheet names, for example "Scan.xlsx:Results". It
        /// returns null when no workbook is loaded, the active sheet is not a worksheet, or reading
        /// the names fails.
        /// </summary>
        private string GetCurrentWorksheetKey()
        {
            try
            {
                if (Workbook == null)
                {
                    return null;
                }

                workbookView1.GetLock();
                try
                {
                    if (!(Workbook.ActiveSheet is IWorksheet ws))
                    {
                        return null;
                    }

                    // A workbook without a name falls back to "Untitled", so all such workbooks
                    // share panel state by sheet name.
                    string workbookName = Workbook.Name ?? "Untitled";
                    string worksheetName = ws.Name;

                    // Create composite key: "WorkbookName:SheetName"
                    // This allows multiple sheets from same workbook to have different note panel states
                    return $"{workbookName}:{worksheetName}";
                }
                finally
                {
                    workbookView1.ReleaseLock();
                }
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Error getting worksheet key for note panel tracking");
                return null;
            }
        }

        /// <summary>
        /// Works only when the reports viewer is a ReportsViewerForm. It takes the first ribbon
        /// among that form's direct child controls and toggles the third and fourth groups of its
        /// first page by position, so it depends on the group order in that form. Ribbons with
        /// fewer than four groups are left alone, and errors are only logged.
        /// </summary>
        private void UpdateParentReportsViewerRibbon(WorkbookViewerMode mode)
        {
            try
            {
                // Only applies when the reports viewer is a ReportsViewerForm
                if (ReportsViewer is ReportsViewerForm)
                {
                    var reportsViewerForm = ReportsViewer as ReportsViewerForm;

                    // Find the form's ribbon control
                    var ribbonControl = reportsViewerForm.Controls.OfType<DevExpress.XtraBars.Ribbon.RibbonControl>().FirstOrDefault();

                    if (ribbonControl != null && ribbonControl.Pages.Count > 0)
                    {
                        var ribbonPage = ribbonControl.Pages[0];

                        if (ribbonPage.Groups.Count >= 4)
                        {
                            // Settings hides the third and fourth groups, General hides only the
                            // third, and Report and TradeList show all four.
                            switch (mode)
                            {
                                case WorkbookViewerMode.Settings:
                                    // Simulation Settings: hide the third and fourth groups
                                    ribbonPage.Groups[0].Visible = true;
                                    ribbonPage.Groups[1].Visible = true;
                                    ribbonPage.Groups[2].Visible = false;
                                    ribbonPage.Groups[3].Visible = false;
                                    break;

                                case WorkbookViewerMode.Report:
                                case WorkbookViewerMode.TradeList:
                                    // Scan Results/Trade List: show all groups
                                    ribbonPage.Groups[0].Visible = true;
                                    ribbonPage.Groups[1].Visible = true;
                                    ribbonPage.Groups[2].Visible = true;
                                    ribbonPage.Groups[3].Visible = true;
                                    break;

                                case WorkbookViewerMode.General:
                                    // General worksheet: hide the third group
                                    ribbonPage.Groups[0].Visible = true;
                                    ribbonPage.Groups[1].Visible = true;
                                    ribbonPage.Groups[2].Visible = false;
                                    ribbonPage.Groups[3].Visible = true;
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Error updating parent ReportsViewerForm ribbon visibility");
            }
        }
    }
}
