/*
 * Ribbon menu for the reports viewer: it binds its buttons to named commands, opens report files
 * in a configured reports viewer, and manages a per-user favorites watch-list workbook.
 * HookButtonHandlers must run before any command fires, because the chart, layout and detach
 * handlers all use the viewer it stores. The favorites workbook is built on demand from a
 * template, cached in a field, and reused until it is disposed or detached. AddToFavorites appends
 * one row to that workbook while holding the workbook set lock. The two chart toggles save the
 * chart's resulting state to SeriesChartSettings.
 */
using DevExpress.XtraEditors;
using JalveVel.Core;
using JalveVel.Licensing;
using JalveVel.Properties;
using JalveVel.Reports;
using SpreadsheetGear;
using System;
using System.IO;
using System.Windows.Forms;
namespace JalveVel.Controls 
{
    internal partial class ReportsViewerMenu : DevExpress.XtraEditors.XtraUserControl
    {
        public ReportsViewerMenu() 
        {
            // InitializeComponent has to come first, because it creates barBtnVersion, which
            // initVersionButton then restyles.
            InitializeComponent();
            initVersionButton();
            xtraOpenFileDialog1 = new XtraOpenFileDialog();
        }

        void initVersionButton()
        {
            // The arguments 5, 6 and 7 are indices into the 32x32 large-image collection;
            // LicenseScreens picks one of them, replacing the designer's index 6.
            barBtnVersion.LargeImageIndex = LicenseScreens.GetVersionIconImageIndex(5, 6, 7);
            barBtnVersion.Caption = Licenser.GetVersionButtonCaption();
            barBtnVersion.SuperTip = LicenseScreens.GetVersionButtonSuperTip();
        }

        /// <summary>
        /// The command manager is local, so these commands are bound only to this menu's buttons.
        /// Each command must be added before its button is bound, because binding looks the command
        /// up by name. The version button is the exception: it is bound to "ShowProVersionDetails"
        /// in the global CommandManager.Instance.
        /// </summary>
        public void HookButtonHandlers(IReportsViewer viewer)
        {
            this.viewer = viewer;

            CommandManager cmdManager = CommandManager.CreateForLocalUse();

            Command cmd;
            // OpenReport gets a null update handler; every other command gets an empty one.
            cmd = new Command("OpenReport", ExecuteOpenReport, null);
            cmdManager.Commands.Add(cmd);

            cmd = new Command("ViewChart", ExecuteViewChart, UpdateViewChart);
            cmdManager.Commands.Add(cmd);

            cmd = new Command("ShowMultiMenu", ExecuteShowMultiMenu, UpdateShowMultiMenu);
            cmdManager.Commands.Add(cmd);

            cmd = new Command("ShowConfigPanels", ExecuteShowConfigPanels, UpdateShowConfigPanels);
            cmdManager.Commands.Add(cmd);

            cmd = new Command("OpenFavorites", ExecuteOpenFavorites, UpdateOpenFavorites);
            cmdManager.Commands.Add(cmd);

            cmd = new Command("ResetFavorites", ExecuteResetFavorites, UpdateResetFavorites);
            cmdManager.Commands.Add(cmd);

            cmd = new Command("SaveChartLayout", ExecuteSaveChartLayout, UpdateSaveChartLayout);
            cmdManager.Commands.Add(cmd);


            // Commands shared by other menus:

            // Bind button instances to the commands
            CommandManager.Instance.Commands["ShowProVersionDetails"].CommandInstances.Add(this.barBtnVersion);

            cmdManager.Commands["OpenReport"].CommandInstances.Add(this.btnOpenReport);
            cmdManager.Commands["ViewChart"].CommandInstances.Add(this.btnViewChart);
            cmdManager.Commands["ShowConfigPanels"].CommandInstances.Add(this.btnChartShowConfigPanels);
            cmdManager.Commands["ShowMultiMenu"].CommandInstances.Add(this.btnChartShowMultiSettings);
            cmdManager.Commands["OpenFavorites"].CommandInstances.Add(this.btnOpenFavorites);
            cmdManager.Commands["ResetFavorites"].CommandInstances.Add(this.btnResetFavorites);
            cmdManager.Commands["SaveChartLayout"].CommandInstances.Add(this.btnSaveChartLayout);
        }

        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get { return this.ribbonControl1; } }

        public void ExecuteOpenReport(Command cmd)
        {
            Open();
        }


        /// <summary>
        /// This uses the viewer stored by HookButtonHandlers, so it depends on that call having
        /// happened.
        /// </summary>
        public void ExecuteViewChart(Command cmd)
        {
            viewer.ToggleChartVisibility();
        }

        public void UpdateViewChart(Command cmd)
        {
        }


        public void ExecuteShowConfigPanels(Command cmd)
        {
            // After toggling, the setting is read back from the chart, so the stored value matches
            // what the chart actually shows.
            viewer.Chart.ToggleConfigControls();

            SeriesChartSettings.Default.ShowConfigControls = viewer.Chart.ShowConfigControls;
            SeriesChartSettings.Default.Save();
        }

        public void UpdateShowConfigPanels(Command cmd)
        {
        }


        public void ExecuteShowMultiMenu(Command cmd)
        {
            // This follows the same pattern as the config panels: toggle, read the chart's state
            // back, then persist it.
            viewer.Chart.ToggleMultiMenu();

            SeriesChartSettings.Default.ShowMultiMenu = viewer.Chart.ShowMultiMenu;
            SeriesChartSettings.Default.Save();
        }

        public void UpdateShowMultiMenu(Command cmd)
        {
        }


        /// <summary>
        /// This gets or creates the cached favorites workbook viewer, asks ReportsViewerImpl for a
        /// configured reports viewer, shows that viewer, and adds the workbook to it as a document.
        /// </summary>
        public void ExecuteOpenFavorites(Command cmd)
        {
            IWorkbookViewer workbookViewer = GetFavoritesWorkbookViewer();
            IReportsViewer reportsViewer = ReportsViewerImpl.GetConfiguredReportsViewer();
            reportsViewer.Show();
            reportsViewer.AddDocument(workbookViewer);
        }

        public void UpdateOpenFavorites(Command cmd)
        {
        }

        /// <summary>
        /// The favorites are deleted only when the dialog returns OK; Cancel or closing the box
        /// leaves the file untouched.
        /// </summary>
        public void ExecuteResetFavorites(Command cmd)
        {
            MessageBoxForm msgBox = new MessageBoxForm();
            msgBox.Title = "Reset Favorites: Are You Sure?";
            msgBox.Message = "Your favorites watch list will be permanently deleted and a clean empty version will be created from the system template. This action cannot be undone.";
            msgBox.Note = "To preserve this watch list before deleting, click 'Cancel' and then use SaveAs to save under a different filename";

            if (msgBox.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                DeleteFavorites();
            }
        }

        public void UpdateResetFavorites(Command cmd)
        {
        }

        public void ExecuteSaveChartLayout(Command cmd)
        {
            SaveChartLayoutHelper.Execute(viewer);
        }

        public void UpdateSaveChartLayout(Command cmd)
        {
        }


        /// <summary>
        /// If the remembered folder no longer exists, the dialog starts in the user reports
        /// directory. The folder is remembered only after a picked file is confirmed to exist, so a
        /// cancelled or missing selection leaves it unchanged. For example, opening a file in a
        /// Reports folder stores that folder for the next Open.
        /// </summary>
        public void Open()
        {
            // Initialize the dialog
            if (Directory.Exists(Settings.Default.LastReportDirectory))
            {
                xtraOpenFileDialog1.InitialDirectory = Settings.Default.LastReportDirectory;
            }
            else
            {
                xtraOpenFileDialog1.InitialDirectory = PathResolver.UserReportsDir;
            }

            // Show the dialog and get result.
            if (DialogResult.OK == xtraOpenFileDialog1.ShowDialog())
            {
                var filename = xtraOpenFileDialog1.FileName;

                if (File.Exists(filename))
                {
                    Settings.Default.LastReportDirectory = Path.GetDirectoryName(filename);
                    Settings.Default.Save();

                    IReportsViewer workbookViewer = ReportsViewerImpl.GetConfiguredReportsViewer();
                    workbookViewer.Show();
                    workbookViewer.AddDocument(filename);
                }
            }
        }

        /// <summary>
        /// The viewer is rebuilt only when the field is null (first use, or after DetachFavorites)
        /// or the cached viewer has been disposed. The directory is created before the template is
        /// prepared, because the SaveAs inside it writes into that directory. Editing is enabled so
        /// that rows added by AddToFavorites, and the user's comments, can be changed.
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
        /// This uses the first worksheet for which ExcelReportsHelper finds a data fill range and
        /// clears that range's contents only, keeping cell formatting. If no worksheet has such a
        /// range, the template is saved unchanged. The save uses the OpenXML format so that chart
        /// objects in the template survive in the new file.
        /// </summary>
        private void prepareUserFavoritesWorkbook()
        {
            IWorkbook templateWorkbook = Factory.GetWorkbook(PathResolver.ApplicationTemplateFavorites);
            IRange dataFillRange = null;

            foreach (IWorksheet ws in templateWorkbook.Worksheets)
            {
                dataFillRange = ExcelReportsHelper.GetDataFillRange(ws);
                if (dataFillRange != null)
                {
                    break;
                }
            }

            if (dataFillRange != null)
            {
                dataFillRange.ClearContents();
            }

            //A nuance in that the FavoritesReportTemplate may have ChartObjs in the iframe/favorites control
            //A new file will LOSE those if we don't save it explicitly as ooxml

            templateWorkbook.SaveAs(PathResolver.UserWatchListsFavoritesFilename, FileFormat.OpenXMLWorkbook);
        }

        /// <summary>
        /// The workbook is detached before the file is deleted, so the viewer closes the document
        /// first. Any deletion error is shown in a message box and not rethrown. Because the file
        /// is then missing, the next GetFavoritesWorkbookViewer call recreates it from the
        /// template.
        /// </summary>
        public void DeleteFavorites()
        {
            DetachFavorites();

            try
            {
                File.Delete(PathResolver.UserWatchListsFavoritesFilename);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }

        public void DetachFavorites()
        {
            // The field is cleared after closing, so the next GetFavoritesWorkbookViewer call
            // opens the file again instead of returning the closed viewer.
            if (favoritesWorkbookViewer != null)
            {
                viewer.CloseDocument(favoritesWorkbookViewer);
                favoritesWorkbookViewer = null;
            }
        }

        /// <summary>
        /// This appends one favorites row. Each value is written only when both its column is found
        /// and its argument is non-null. The date-inserted cell is stamped with DateTime.Now
        /// whenever that column exists. If no worksheet has a data fill range, nothing is written.
        /// </summary>
        public void AddToFavorites(String symbol, DateTime? date, String description, Double? close, String comment, String linkedDocument, String sourceName, BarSeriesChart contextChart)
        {
            IWorkbook favoritesWorkbook = GetFavoritesWorkbookViewer().Workbook;
            // The lock covers every read and write below, and the finally block releases it even
            // when a step throws.
            favoritesWorkbook.WorkbookSet.GetLock();
            try
            {
                IRange dataFillRange = null;

                foreach (IWorksheet ws in favoritesWorkbook.Worksheets)
                {
                    dataFillRange = ExcelReportsHelper.GetDataFillRange(ws);
                    if (dataFillRange != null)
                    {
                        break;
                    }
                }


                if (dataFillRange != null)
                {
                    // After the row is written, ER_DATA is redefined as the worksheet's used range
                    // minus rows 0 through the header row, as an absolute A1 address. For example,
                    // with the header on zero-based row 3 and the new row at 6, ER_DATA covers
                    // rows 4 to 6.
                    IWorksheet worksheet = dataFillRange.Worksheet;
                    IRange headerRange = ExcelReportsHelper.GetWorksheetHeaderRowRange(worksheet);
                    IRange usedRange = worksheet.UsedRange;
                    IRange symbolRange = ExcelReportsHelper.GetWorksheetSymbolColRange(worksheet);
                    IRange dateRange = ExcelReportsHelper.GetWorksheetDateColRange(worksheet);
                    IRange descriptionRange = ExcelReportsHelper.GetWorksheetDescriptionColRange(worksheet);
                    IRange closeRange = ExcelReportsHelper.GetWorksheetCloseColRange(worksheet);
                    IRange linkedDocRange = ExcelReportsHelper.GetWorksheetLinkedDocumentColRange(worksheet);
                    IRange chartSettingsRange = ExcelReportsHelper.GetWorksheetChartSettingsColRange(worksheet);
                    IRange chartDrawingsRange = ExcelReportsHelper.GetWorksheetChartDrawingsColRange(worksheet);
                    IRange commentRange = ExcelReportsHelper.GetWorksheetCommentColRange(worksheet);
                    IRange dateInsertedRange = ExcelReportsHelper.GetWorksheetDateInsertedColRange(worksheet);
                    IRange sourceRange = ExcelReportsHelper.GetWorksheetSourceColRange(worksheet);
                    IRange titleRange = ExcelReportsHelper.GetWorksheetTitleCellRange(worksheet);

                    // Search down til empty symbol cell found:
                    int curRow = headerRange.Row + 1;
                    // The scan starts on the row just below the header and walks down the symbol
                    // column until a cell's text is empty. For example, with the header on row 3,
                    // symbols on rows 4 and 5, and row 6 blank, curRow ends at 6.
                    while (true)
                    {
                        if (String.IsNullOrEmpty(symbolRange[curRow, 0].Text))
                        {
                            break;
                        }
                        curRow++;
                    }

                    // Grab cell format as we are going to insert a new row:
                    if (curRow != headerRange.Row + 1)
                    {
                        // When data rows already exist, FillDown copies the previous row's formats
                        // and contents into curRow. The copied values are then cleared across the
                        // used columns, so only formatting carries over. For example, curRow 6
                        // copies row 5. A first data row is left with the template's own
                        // formatting.
                        dataFillRange.Worksheet.Range[curRow - 1, 0, curRow, 0].EntireRow.FillDown();
                        //clear important values that shouldnt be copied
                        ExcelReportsHelper.ClearValues(dataFillRange.Worksheet.Range[curRow, 0].EntireRow.Intersect(usedRange.EntireColumn));
                    }

                    if (symbolRange != null && symbol != null)
                    {
                        dataFillRange.Worksheet.Range[curRow, symbolRange.Column].Value = symbol;
                    }

                    if (dateRange != null && date != null)
                    {
                        dataFillRange.Worksheet.Range[curRow, dateRange.Column].Value = date.Value;
                    }

                    if (descriptionRange != null && description != null)
                    {
                        dataFillRange.Worksheet.Range[curRow, descriptionRange.Column].Value = description;
                    }

                    if (closeRange != null && close != null)
                    {
                        dataFillRange.Worksheet.Range[curRow, closeRange.Column].Value = close.Value;
                    }

                    if (dateInsertedRange != null)
                    {
                        dataFillRange.Worksheet.Range[curRow, dateInsertedRange.Column].Value = DateTime.Now;
                    }

                    if (commentRange != null && comment != null)
                    {
                        dataFillRange.Worksheet.Range[curRow, commentRange.Column].Value = comment;
                    }

                    if (linkedDocRange != null && linkedDocument != null)
                    {
                        String workbookDirectory = Path.GetDirectoryName(favoritesWorkbook.FullName);

                        // The linked document is stored as a path relative to the favorites
                        // workbook's folder, not as the absolute path that was passed in.
                        String localizedPath = StringUtilities.GetRelativePath(linkedDocument, workbookDirectory);

                        dataFillRange.Worksheet.Range[curRow, linkedDocRange.Column].Value = localizedPath;
                    }

                    if (sourceRange != null && sourceName != null)
                    {
                        ExcelReportsHelper.SetText(dataFillRange.Worksheet.Range[curRow, sourceRange.Column], sourceName);
                    }

                    if (chartSettingsRange != null && contextChart != null)
                    {
                        // The chart's settings and its drawn objects are serialized to text and
                        // written through SetText, each to its own column.
                        String settingsSerialized = contextChart.Serialize().ToString();
                        ExcelReportsHelper.SetText(dataFillRange.Worksheet.Range[curRow, chartSettingsRange.Column], settingsSerialized);
                    }

                    if (chartDrawingsRange != null && contextChart != null)
                    {
                        String drawingsSerialized = contextChart.ObjectManager.Serialize().ToString();
                        ExcelReportsHelper.SetText(dataFillRange.Worksheet.Range[curRow, chartDrawingsRange.Column], drawingsSerialized);
                    }

                    //final user action is to enter a comment
                    if (commentRange != null)
                    {
                        // The comment cell is selected so that the user lands where they are
                        // expected to type next.
                        dataFillRange.Worksheet.Range[curRow, commentRange.Column].Select();
                    }

                    // Update the defined DATA name to include the new row
                    IName nameData = worksheet.Names.Add("ER_DATA", "=" + worksheet.UsedRange.Subtract(dataFillRange.Worksheet.Range[0, 0, headerRange.Row, 0].EntireRow).GetAddress(true, true, ReferenceStyle.A1, true, null));

                    // Finally after all data has been entered, also select the tab
                    worksheet.Select();
                }
            }
            finally
            {
                // This runs on every exit from the try block, including the path where no data
                // fill range is found.
                favoritesWorkbook.WorkbookSet.ReleaseLock();
            }
        }
    }
}
