/*
 * Shows chart layouts from a per-user XML file and, unless ShowOnlyMyLayouts is set, from a system
 * XML file, in a grid grouped by category. When the user moves to another layout, it raises
 * LayoutChanged with that row's settings. On load, and again whenever the file watcher sees the
 * user file written, setLayoutsData reads the sources into dataTableLibrary, keyed by name and
 * category, and numbers each category for colCategory's custom group sort. Two flags,
 * clickedGroupRow and suppressLayoutChanged, keep group-row clicks and file reloads from raising
 * LayoutChanged. The static SaveLayoutAs and FindLayoutByName work on the XML files directly,
 * without a control instance. Deletion, through the Delete command or the Delete key, is allowed
 * for "My Layouts" rows only.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Serilog;
using JalveVel.Business;
using JalveVel.Core;
using JalveVel.Properties;

namespace JalveVel.Controls
{
    internal sealed class ChartLayoutPicker : XtraUserControl
    {
        /// <summary>
        /// Column name shared by dataColumnIcon and colIcon's FieldName, which is what binds the
        /// grid column to the data column.
        /// </summary>
        private const string STR_Icon = "Icon";

        #region Public

        /// <summary>
        /// The directory is created before the watcher's Path is set, because FileSystemWatcher
        /// rejects a Path that does not exist. The filter narrows events to the user layouts file
        /// alone, and the custom sort lets gridView1_CustomColumnSort order category groups.
        /// </summary>
        public ChartLayoutPicker()
        {
            this.InitializeComponent();
            if (!Directory.Exists(PathResolver.UserChartLayoutsConfigDir))
            {
                Directory.CreateDirectory(PathResolver.UserChartLayoutsConfigDir);
            }
            this.fileSystemWatcher1.Path = PathResolver.UserChartLayoutsConfigDir;
            this.fileSystemWatcher1.Filter = Path.GetFileName(PathResolver.MyLayoutsXml);
            this.fileSystemWatcher1.Changed += new FileSystemEventHandler(this.fileSystemWatcher1_Changed);
            this.colCategory.SortMode = ColumnSortMode.Custom;
            this.gridView1.CustomColumnSort += new CustomColumnSortEventHandler(gridView1_CustomColumnSort);
            this.gridScriptLibrary.MouseDown += new MouseEventHandler(this.gridScriptLibrary_MouseDown);

            // The Delete command calls ExecuteDeleteCommand when btnDelete is clicked, and
            // UpdateDeleteCommand to decide whether the button is enabled.
            CommandManager cmdManager = CommandManager.CreateForLocalUse();
            cmdManager.Commands.Add(new Command("Delete", ExecuteDeleteCommand, UpdateDeleteCommand));
            cmdManager.Commands["Delete"].CommandInstances.Add(this.btnDelete);
        }

        /// <summary>
        /// Raised from onLayoutChanged with the area scripts, area sizes, period, bar type and
        /// symbol of the newly focused row; name and category are not filled in.
        /// </summary>
        public event EventHandler<LayoutChangedEventArgs> LayoutChanged;

        /// <summary>
        /// Acts on the focused row, which is null when a group row has focus; deleteRow handles
        /// that case.
        /// </summary>
        public void ExecuteDeleteCommand(Command cmd)
        {
            DataRow row = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
            deleteRow(row);
        }

        /// <summary>
        /// Keeps the button's enabled state in step with canDeleteRow, so it is enabled only on a
        /// "My Layouts" data row.
        /// </summary>
        public void UpdateDeleteCommand(Command cmd)
        {
            DataRow row = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
            cmd.Enabled = this.canDeleteRow(row);
        }

        /// <summary>
        /// Shows or hides the bar that holds the Delete button.
        /// </summary>
        public bool ShowMenuBar
        {
            get
            {
                return this.menuMain.Visible;
            }
            set
            {
                this.menuMain.Visible = value;
            }
        }

        /// <summary>
        /// Read by setLayoutsData, so it must be set before OnLoad, or before a file reload, to
        /// take effect.
        /// </summary>
        public bool ShowOnlyMyLayouts { get; set; }

        /// <summary>
        /// Gets the name of the currently selected layout in the grid, or null if none selected.
        /// </summary>
        public string SelectedLayoutName
        {
            // GetDataRow returns null for group rows and invalid handles, so the result is null
            // there as well as when nothing is focused.
            get
            {
                DataRow row = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
                return row?[this.dataColumnDisplayName]?.ToString();
            }
        }

        /// <summary>
        /// Selects the row in the grid matching the given layout name.
        /// </summary>
        public void SelectLayoutByName(string layoutName)
        {
            // Null or empty names leave the focus where it is.
            if (string.IsNullOrEmpty(layoutName))
            {
                return;
            }

            // Matching ignores case and stops at the first hit. Setting FocusedRowHandle goes
            // through gridView1_FocusedRowChanged, so a successful match can raise LayoutChanged.
            // If nothing matches, the focus is unchanged.
            for (int i = 0; i < this.gridView1.DataRowCount; i++)
            {
                DataRow row = this.gridView1.GetDataRow(i);
                if (row != null && string.Equals(row[this.dataColumnDisplayName].ToString(), layoutName, StringComparison.OrdinalIgnoreCase))
                {
                    this.gridView1.FocusedRowHandle = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Replaces every layout with exactly this name (case-sensitive) in the user file with
        /// chartElem, reshaped for storage. chartElem must carry a Name attribute and
        /// ShowAnnotations, LinkToTemplateLayout, NumBars and Symbol elements, since each is
        /// accessed without a null check. If the existing file is not valid XML, the method logs
        /// and returns without saving, so nothing in the file is lost.
        /// </summary>
        public static void SaveLayoutAs(XElement chartElem, string layoutName, string symbol = "")
        {
            XElement layoutsElem = new XElement("Layouts");

            if (File.Exists(PathResolver.MyLayoutsXml))
            {
                try
                {
                    layoutsElem = XElement.Load(PathResolver.MyLayoutsXml);
                }
                catch (XmlException ex) { Log.Debug(ex, $"Error loading Layouts XML"); return; }
            }

            // ToList below takes a snapshot first, so removing elements does not disturb the lazy
            // query being enumerated.
            var elemsToRemove = from q in layoutsElem.Elements("Layout")
                                where q.Element("Name").Value == layoutName
                                select q;

            foreach (var item in elemsToRemove.ToList())
            {
                item.Remove();
            }
            // The element becomes a "Layout" child in the form setDataRowValues and
            // FindLayoutByName read.
            chartElem.Name = "Layout";
            chartElem.Attribute("Name").Remove();
            // Remove user specific elements
            chartElem.Element("ShowAnnotations").Remove();
            chartElem.Element("LinkToTemplateLayout").Remove();
            chartElem.Element("NumBars").Remove();

            // Set the symbol of the layout
            chartElem.Element("Symbol").Value = symbol ?? "";

            // Add user specific elements
            chartElem.AddFirst(new XElement("Category", "My Layouts"));
            // AddFirst prepends, so adding Category before Name leaves the order Name, Category,
            // then the rest.
            chartElem.AddFirst(new XElement("Name", layoutName));

            // Quote the area formula parameters where needed
            var elemAreaFormulas = chartElem.Element("AreaScripts");
            // Each ';'-separated formula is trimmed and then quoted. For example, "A; B" splits
            // into "A" and " B", is trimmed to "A" and "B", and is rejoined as "A;B" after
            // quoting.
            if (elemAreaFormulas != null)
            {
                string[] areaFormulas = elemAreaFormulas.Value.Split(';');
                for (int i = 0; i < areaFormulas.Length; i++)
                {
                    areaFormulas[i] = FormulaQuoter.QuoteAreaFormulaParametersIfNeeded(areaFormulas[i].Trim());
                }
                elemAreaFormulas.Value = string.Join(";", areaFormulas);
            }

            // Add our new layout
            layoutsElem.Add(chartElem);

            // Saving writes the watched file, which can raise fileSystemWatcher1_Changed and
            // reload the grid in any open picker.
            if (!Directory.Exists(PathResolver.UserChartLayoutsConfigDir))
            {
                Directory.CreateDirectory(PathResolver.UserChartLayoutsConfigDir);
            }
            layoutsElem.Save(PathResolver.MyLayoutsXml);
        }

        /// <summary>
        /// Finds a layout by name and returns its settings as a ChartLayoutSettings object.
        /// Searches user layouts first, then system layouts.
        /// </summary>
        public static ChartLayoutSettings FindLayoutByName(string layoutName)
        {
            // Returns null for an empty name, for a name found in neither file, and for a missing
            // or unreadable file.
            if (string.IsNullOrEmpty(layoutName))
                return null;

            // Try user layouts first
            var element = FindLayoutElement(PathResolver.MyLayoutsXml, layoutName);
            // A user layout with the same name hides the system layout of that name.
            if (element == null)
            {
                // Fall back to system layouts
                element = FindLayoutElement(PathResolver.ApplicationChartLayoutsXmlFilename, layoutName);
            }

            if (element == null)
                return null;

            // Optional elements missing from the XML leave the matching property null.
            return new ChartLayoutSettings
            {
                LayoutName = element.Element("Name")?.Value,
                AreaScripts = element.Element("AreaScripts")?.Value,
                AreaPercents = element.Element("AreaSizes")?.Value,
                LayoutCategory = element.Element("Category")?.Value,
                DataCycle = element.Element("Period")?.Value,
                StockRenderType = element.Element("BarType")?.Value,
                Symbol = element.Element("Symbol")?.Value,
            };
        }

        /// <summary>
        /// Name comparison here ignores case, unlike the exact match SaveLayoutAs uses for
        /// replacement. Any load or parse exception yields null rather than propagating.
        /// </summary>
        private static XElement FindLayoutElement(string xmlPath, string layoutName)
        {
            if (!File.Exists(xmlPath))
                return null;

            try
            {
                var root = XElement.Load(xmlPath);
                return root.Elements("Layout")
                    .FirstOrDefault(q => string.Equals(q.Element("Name")?.Value, layoutName, StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion Public

        #region Protected
        /// <summary>
        /// The table is cleared only here. Later file reloads update rows in place.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.dataTableLibrary.Clear();
            this.setLayoutsData();
            this.gridView1.ExpandAllGroups();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Protected

        #region Private

        private bool clickedGroupRow = false;
        private bool suppressLayoutChanged = false;

        #region Events

        /// <summary>
        /// Nothing is raised while a group row is being clicked, while files are being reloaded, or
        /// for group rows (null data row). A change coming from Int32.MinValue, the grid's invalid
        /// row handle, is also skipped. Missing optional columns hold DBNull, which ToString turns
        /// into "".
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (this.clickedGroupRow || this.suppressLayoutChanged)
            {
                return;
            }
            DataRow row = this.gridView1.GetDataRow(e.FocusedRowHandle);
            if (row != null && e.PrevFocusedRowHandle != System.Int32.MinValue)
            {
                this.onLayoutChanged(
                    row[this.dataColumnDefaultFormulas].ToString(),
                    row[this.dataColumnAreaPercents].ToString(),
                    row[this.dataColumnTimePeriod].ToString(),
                    row[this.dataColumnBarType].ToString(),
                    row[this.dataColumnSymbol].ToString());
            }
        }

        /// <summary>
        /// Suppresses layout change notifications while a group row
        /// is being clicked
        /// </summary>
        private void gridScriptLibrary_MouseDown(object sender, MouseEventArgs e)
        {
            // The flag is set on MouseDown, before the grid moves focus to the group row.
            GridHitInfo hitInfo = this.gridView1.CalcHitInfo(e.Location);
            if (hitInfo.InGroupRow)
            {
                // BeginInvoke queues the reset behind the current mouse message, so the flag is
                // still set while the grid changes focus for this click, and is cleared
                // afterwards.
                this.clickedGroupRow = true;
                // Reset flag after the grid has processed
                this.BeginInvoke((Action)(() => this.clickedGroupRow = false));
            }
        }

        // This event is raised when someone editing an xml file on disk causing the ChartLayoutPicker to reload
        private void fileSystemWatcher1_Changed(object sender, FileSystemEventArgs e)
        {
            // SynchronizingObject is this control, so the handler runs on the UI thread and may
            // touch the grid.
            Log.Debug($"Layout File Changed: {e.FullPath}");
            // Rewriting focused rows during reload can move focus; the flag keeps that from being
            // reported as a user choice. The finally block clears it even if loading throws.
            this.suppressLayoutChanged = true;
            try
            {
                this.setLayoutsData();
            }
            finally
            {
                this.suppressLayoutChanged = false;
            }
        }

        /// <summary>
        /// Raises nothing when no handler is attached.
        /// </summary>
        private void onLayoutChanged(string areaScripts, string areaPercents, string dataCycle, string barType, string symbol = null)
        {
            if (this.LayoutChanged != null)
            {
                ChartLayoutSettings layoutSettings = new ChartLayoutSettings
                {
                    AreaPercents = areaPercents,
                    AreaScripts = areaScripts,
                    DataCycle = dataCycle,
                    StockRenderType = barType,
                    Symbol = symbol,
                };

                this.LayoutChanged(this, new LayoutChangedEventArgs { LayoutSettings = layoutSettings });
            }
        }
        #endregion Events

        #region Methods

        /// <summary>
        /// Load data from fixed and user defined XML files and populate the grid control
        /// </summary>
        private void setLayoutsData()
        {
            // User layouts are read first, so their categories get the lowest numbers. For
            // example, "My Layouts" gets 0, and system categories "Trend" and "Volume" then get 1
            // and 2, placing the user group at the top.
            int nextCategorySortOrder = 0;
            Dictionary<string, int> categorySortOrder = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

            // Setup My Layouts XML
            IEnumerable<XElement> myLayoutsQuery = this.getMyLayoutXMLQuery();
            this.setDataTableData(myLayoutsQuery, categorySortOrder, ref nextCategorySortOrder);

            if (!this.ShowOnlyMyLayouts)
            {
                // Setup System Layouts XML
                IEnumerable<XElement> systemLayoutsQuery = this.getSystemLayoutsXMLQuery();
                this.setDataTableData(systemLayoutsQuery, categorySortOrder, ref nextCategorySortOrder);
            }
        }

        /// <summary>
        /// Adds layouts defined in an XML element to the data table
        /// </summary>
        /// <param name="elements">Collection of "Layout" elements</param>
        /// <param name="categorySortOrder">Collection for mapping category name to a sort order</param>
        /// <param name="nextSortOrder">Next unique sort order for a new category</param>
        private void setDataTableData(IEnumerable<XElement> elements, Dictionary<string, int> categorySortOrder, ref int nextSortOrder)
        {
            // Each element is handled in its own try block. An element missing Name or Category,
            // or a required child read in setDataRowValues, is skipped without stopping the rest.
            foreach (var elem in elements)
            {
                try
                {
                    string category = elem.Element("Category").Value;
                    if (!categorySortOrder.ContainsKey(category))
                    {
                        // The post-increment gives the current number to the new category and
                        // advances the counter for the next unseen category.
                        categorySortOrder[category] = nextSortOrder++;
                    }
                    // The lookup uses the table's primary key (DisplayName, Category). A duplicate
                    // name within the same category overwrites the earlier row instead of adding a
                    // second one.
                    DataRow existingRow = this.dataTableLibrary.Rows.Find(new object[] { elem.Element("Name").Value, category });
                    if (existingRow == null)
                    {
                        DataRow row = this.dataTableLibrary.NewRow();
                        this.setDataRowValues(row, elem, categorySortOrder[category]);
                        this.dataTableLibrary.Rows.Add(row);
                    }
                    else
                    {
                        this.setDataRowValues(existingRow, elem, categorySortOrder[category]);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Name, AreaScripts, AreaSizes and Category are required. Period, BarType and Symbol are
        /// written only when present, so an existing row keeps its earlier value for an absent
        /// element, and a new row holds DBNull.
        /// </summary>
        private void setDataRowValues(DataRow row, XElement element, int sortOrder)
        {
            // Index 3 of imageCollection16x16 is the icon shown for every layout row.
            row[this.dataColumnIcon] = this.imageCollection16x16.Images[3];
            row[this.dataColumnDisplayName] = element.Element("Name").Value;
            row[this.dataColumnDefaultFormulas] = element.Element("AreaScripts").Value;
            row[this.dataColumnAreaPercents] = element.Element("AreaSizes").Value;
            row[this.dataColumnCategory] = element.Element("Category").Value;
            row[this.dataColumnDisplayCategorySortOrder] = sortOrder;
            if (element.Element("Period") != null)
            {
                row[this.dataColumnTimePeriod] = element.Element("Period").Value;
            }
            if (element.Element("BarType") != null)
            {
                row[this.dataColumnBarType] = element.Element("BarType").Value;
            }
            if (element.Element("Symbol") != null)
            {
                row[this.dataColumnSymbol] = element.Element("Symbol").Value;
            }
        }

        private IEnumerable<XElement> getMyLayoutXMLQuery()
        {
            return ChartLayoutLibrary.GetMyLayoutsXMLQuery();
        }

        private IEnumerable<XElement> getSystemLayoutsXMLQuery()
        {
            return ChartLayoutLibrary.GetSystemLayoutsXMLQuery();
        }

        #endregion Methods
        #endregion Private

        #region Hint
        /// <summary>
        /// Only row cells get a tooltip. Because info starts null and is assigned in finally, every
        /// early return and every non-cell hit clears any tooltip.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != this.gridScriptLibrary) return;

            ToolTipControlInfo info = null;
            try
            {
                GridView view = this.gridScriptLibrary.GetViewAt(e.ControlMousePosition) as GridView;
                if (view == null) return;

                GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);
                if (hitInfo.InRowCell)
                {
                    info = new ToolTipControlInfo(new CellToolTipInfo(hitInfo.RowHandle, hitInfo.Column, "cell"), GetCellHintText(view, hitInfo.RowHandle, hitInfo.Column));
                }
            }
            finally
            {
                e.Info = info;
            }
        }
        /// <summary>
        /// Starts with the cell's display text, then adds one line of "caption: value" for each
        /// column with a negative VisibleIndex, showing hidden fields that the grid does not
        /// display.
        /// </summary>
        private string GetCellHintText(GridView view, int rowHandle, GridColumn column)
        {
            string cellText = view.GetRowCellDisplayText(rowHandle, column);
            foreach (GridColumn col in view.Columns)
            {
                if (col.VisibleIndex < 0)
                {
                    cellText += string.Format("\r\n {0}: {1}", col.GetTextCaption(), view.GetRowCellDisplayText(rowHandle, col));
                }
            }
            return cellText;
        }
        #endregion

        /// <summary>
        /// Orders Category groups by the numbers setDataTableData assigned, not alphabetically. The
        /// row indexes are list-source indexes, so values are read from the underlying table. Other
        /// columns keep default sorting.
        /// </summary>
        private void gridView1_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Column == this.colCategory)
            {
                GridView view = sender as GridView;
                int sortOrder1 = Convert.ToInt32(view.GetListSourceRowCellValue(e.ListSourceRowIndex1, this.dataColumnDisplayCategorySortOrder.ColumnName));
                int sortOrder2 = Convert.ToInt32(view.GetListSourceRowCellValue(e.ListSourceRowIndex2, this.dataColumnDisplayCategorySortOrder.ColumnName));
                e.Result = sortOrder1.CompareTo(sortOrder2);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same path as the Delete command, including the confirmation prompt.
        /// </summary>
        private void gridScriptLibrary_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DataRow row = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
                deleteRow(row);
            }
        }

        /// <summary>
        /// The XML entry is removed before the table row is deleted. Any row that fails
        /// canDeleteRow gets the refusal message instead, including a null row when a group row has
        /// focus.
        /// </summary>
        private void deleteRow(DataRow row)
        {
            if (this.canDeleteRow(row))
            {
                if (MessageBox.Show("Are you sure you want to delete this layout?", "Delete Confirmation", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.deleteLayoutFromXml(row);
                    row.Delete();
                }
            }
            else
            {
                MessageBox.Show("Cannot delete system layouts", "Delete not allowed");
            }
        }

        /// <summary>
        /// Removes every layout with exactly this name from the user file, whatever its Category
        /// element says. A load failure logs and returns, leaving both the file and the table
        /// unchanged. Reloads never drop rows, so the caller must delete the grid row itself.
        /// </summary>
        private void deleteLayoutFromXml(DataRow row)
        {
            XElement layoutsElem = new XElement("Layouts");

            if (File.Exists(PathResolver.MyLayoutsXml))
            {
                try
                {
                    layoutsElem = XElement.Load(PathResolver.MyLayoutsXml);
                }
                catch (XmlException ex) { Log.Debug(ex, $"Error loading Layouts XML"); return; }
            }

            var elemsToRemove = from q in layoutsElem.Elements("Layout")
                                where q.Element("Name").Value == row[this.dataColumnDisplayName].ToString()
                                select q;

            foreach (var item in elemsToRemove.ToList())
            {
                item.Remove();
            }

            if (!Directory.Exists(PathResolver.UserChartLayoutsConfigDir))
            {
                Directory.CreateDirectory(PathResolver.UserChartLayoutsConfigDir);
            }
            layoutsElem.Save(PathResolver.MyLayoutsXml);
        }

        /// <summary>
        /// Compares the category with "My Layouts", the value SaveLayoutAs writes, ignoring case.
        /// </summary>
        private bool canDeleteRow(DataRow row)
        {
            bool canDelete = false;
            if (row != null && String.Compare(row[this.dataColumnCategory].ToString(), "My Layouts", true) == 0)
            {
                canDelete = true;
            }
            return canDelete;
        }

        #region Component Designer generated code

        /// <summary>
        /// Holds the tooltip controller, bar manager and image collection, and is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GridControl gridScriptLibrary;
        private GridView gridView1;
        private RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private ToolTipController toolTipController1;
        private DataSet dataSet1;
        private DataTable dataTableLibrary;
        private DataColumn dataColumnIcon;
        private DataColumn dataColumnCategory;
        private GridColumn colIcon;
        private DataColumn dataColumnDisplayCategorySortOrder;
        private DataColumn dataColumnDisplayName;
        private DataColumn dataColumnDefaultFormulas;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem btnDelete;
        private ImageCollection imageCollection16x16;
        private GridColumn colDisplayName;
        private DataColumn dataColumnAreaPercents;
        private FileSystemWatcher fileSystemWatcher1;
        private GridColumn colCategory;
        private DataColumn dataColumnTimePeriod;
        private Bar menuMain;
        private DataColumn dataColumnBarType;
        private DataColumn dataColumnSymbol;

        /// <summary>
        /// Sets up the grid, grouped on Category through GroupCount 1 and the single Category sort
        /// entry. It also gives the table the (DisplayName, Category) key that Rows.Find needs, and
        /// makes the watcher report LastWrite changes on this control's thread.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartLayoutPicker));
            this.gridScriptLibrary = new GridControl();
            this.dataSet1 = new DataSet();
            this.dataTableLibrary = new DataTable();
            this.dataColumnIcon = new DataColumn();
            this.dataColumnCategory = new DataColumn();
            this.dataColumnDisplayCategorySortOrder = new DataColumn();
            this.dataColumnDisplayName = new DataColumn();
            this.dataColumnDefaultFormulas = new DataColumn();
            this.dataColumnAreaPercents = new DataColumn();
            this.dataColumnTimePeriod = new DataColumn();
            this.gridView1 = new GridView();
            this.colIcon = new GridColumn();
            this.repositoryItemPictureEdit1 = new RepositoryItemPictureEdit();
            this.colDisplayName = new GridColumn();
            this.colCategory = new GridColumn();
            this.toolTipController1 = new ToolTipController(this.components);
            this.barManager1 = new BarManager(this.components);
            this.menuMain = new Bar();
            this.btnDelete = new BarButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.imageCollection16x16 = new ImageCollection(this.components);
            this.fileSystemWatcher1 = new FileSystemWatcher();
            this.dataColumnBarType = new DataColumn();
            this.dataColumnSymbol = new DataColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridScriptLibrary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTableLibrary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection16x16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.SuspendLayout();
            //
            // gridScriptLibrary
            //
            this.gridScriptLibrary.DataMember = "Table1";
            this.gridScriptLibrary.DataSource = this.dataSet1;
            this.gridScriptLibrary.Dock = DockStyle.Fill;
            this.gridScriptLibrary.EmbeddedNavigator.Margin = new Padding(3, 4, 3, 4);
            this.gridScriptLibrary.Location = new System.Drawing.Point(0, 28);
            this.gridScriptLibrary.MainView = this.gridView1;
            this.gridScriptLibrary.Margin = new Padding(3, 4, 3, 4);
            this.gridScriptLibrary.Name = "gridScriptLibrary";
            this.gridScriptLibrary.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemPictureEdit1 });
            this.gridScriptLibrary.Size = new System.Drawing.Size(593, 612);
            this.gridScriptLibrary.TabIndex = 0;
            this.gridScriptLibrary.ToolTipController = this.toolTipController1;
            this.gridScriptLibrary.ViewCollection.AddRange(new BaseView[] { this.gridView1 });
            this.gridScriptLibrary.KeyDown += new KeyEventHandler(this.gridScriptLibrary_KeyDown);
            //
            // dataSet1
            //
            this.dataSet1.DataSetName = "NewDataSet";
            this.dataSet1.Tables.AddRange(new DataTable[] { this.dataTableLibrary });
            //
            // dataTableLibrary
            //
            this.dataTableLibrary.Columns.AddRange(new DataColumn[] {
                this.dataColumnIcon,
                this.dataColumnCategory,
                this.dataColumnDisplayCategorySortOrder,
                this.dataColumnDisplayName,
                this.dataColumnDefaultFormulas,
                this.dataColumnAreaPercents,
                this.dataColumnTimePeriod,
                this.dataColumnBarType,
                this.dataColumnSymbol});
            this.dataTableLibrary.Constraints.AddRange(new Constraint[] {
                new UniqueConstraint("Constraint1", new string[] { "DisplayName", "Category" }, true)});
            this.dataTableLibrary.PrimaryKey = new DataColumn[] { this.dataColumnDisplayName, this.dataColumnCategory };
            this.dataTableLibrary.TableName = "Table1";
            //
            // dataColumnIcon
            //
            this.dataColumnIcon.Caption = "";
            this.dataColumnIcon.ColumnName = STR_Icon;
            this.dataColumnIcon.DataType = typeof(object);
            //
            // dataColumnCategory
            //
            this.dataColumnCategory.AllowDBNull = false;
            this.dataColumnCategory.ColumnName = "Category";
            //
            // dataColumnDisplayCategorySortOrder
            //
            this.dataColumnDisplayCategorySortOrder.ColumnName = "DisplayCategorySortOrder";
            //
            // dataColumnDisplayName
            //
            this.dataColumnDisplayName.AllowDBNull = false;
            this.dataColumnDisplayName.ColumnName = "DisplayName";
            //
            // dataColumnDefaultFormulas
            //
            this.dataColumnDefaultFormulas.ColumnName = "AreaScripts";
            this.dataColumnDefaultFormulas.DataType = typeof(object);
            //
            // dataColumnAreaPercents
            //
            this.dataColumnAreaPercents.ColumnName = "AreaPercents";
            //
            // dataColumnTimePeriod
            //
            this.dataColumnTimePeriod.ColumnName = "TimePeriod";
            //
            // gridView1
            //
            this.gridView1.Columns.AddRange(new GridColumn[] {
                this.colIcon,
                this.colDisplayName,
                this.colCategory});
            this.gridView1.GridControl = this.gridScriptLibrary;
            this.gridView1.GroupCount = 1;
            this.gridView1.GroupFormat = "{1}";
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.SortInfo.AddRange(new GridColumnSortInfo[] {
                new GridColumnSortInfo(this.colCategory, ColumnSortOrder.Ascending)});
            this.gridView1.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            //
            // colIcon
            //
            this.colIcon.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colIcon.FieldName = STR_Icon;
            this.colIcon.Name = "colIcon";
            this.colIcon.OptionsColumn.FixedWidth = true;
            this.colIcon.OptionsColumn.ReadOnly = true;
            this.colIcon.OptionsColumn.ShowCaption = false;
            this.colIcon.Visible = true;
            this.colIcon.VisibleIndex = 0;
            this.colIcon.Width = 50;
            //
            // repositoryItemPictureEdit1
            //
            this.repositoryItemPictureEdit1.InitialImage = Resources.myscriptsicon_16x16;
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            //
            // colDisplayName
            //
            this.colDisplayName.Caption = "Name";
            this.colDisplayName.FieldName = "DisplayName";
            this.colDisplayName.Name = "colDisplayName";
            this.colDisplayName.Visible = true;
            this.colDisplayName.VisibleIndex = 1;
            //
            // colCategory
            //
            this.colCategory.FieldName = "Category";
            this.colCategory.Name = "colCategory";
            this.colCategory.Visible = true;
            this.colCategory.VisibleIndex = 2;
            //
            // toolTipController1
            //
            this.toolTipController1.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            //
            // barManager1
            //
            this.barManager1.Bars.AddRange(new Bar[] { this.menuMain });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection16x16;
            this.barManager1.Items.AddRange(new BarItem[] { this.btnDelete });
            this.barManager1.MainMenu = this.menuMain;
            this.barManager1.MaxItemId = 3;
            //
            // menuMain
            //
            this.menuMain.BarName = "Main Menu";
            this.menuMain.DockCol = 0;
            this.menuMain.DockRow = 0;
            this.menuMain.DockStyle = BarDockStyle.Top;
            this.menuMain.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.btnDelete)});
            this.menuMain.OptionsBar.AllowQuickCustomization = false;
            this.menuMain.OptionsBar.DisableClose = true;
            this.menuMain.OptionsBar.DisableCustomization = true;
            this.menuMain.OptionsBar.DrawDragBorder = false;
            this.menuMain.OptionsBar.MultiLine = true;
            this.menuMain.OptionsBar.UseWholeRow = true;
            this.menuMain.Text = "Layout Menu";
            //
            // btnDelete
            //
            this.btnDelete.Caption = "Delete";
            this.btnDelete.Id = 1;
            this.btnDelete.ImageIndex = 0;
            this.btnDelete.Name = "btnDelete";
            //
            // barDockControlTop
            //
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Margin = new Padding(3, 2, 3, 2);
            this.barDockControlTop.Size = new System.Drawing.Size(593, 28);
            //
            // barDockControlBottom
            //
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 640);
            this.barDockControlBottom.Margin = new Padding(3, 2, 3, 2);
            this.barDockControlBottom.Size = new System.Drawing.Size(593, 0);
            //
            // barDockControlLeft
            //
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 28);
            this.barDockControlLeft.Margin = new Padding(3, 2, 3, 2);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 612);
            //
            // barDockControlRight
            //
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(593, 28);
            this.barDockControlRight.Margin = new Padding(3, 2, 3, 2);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 612);
            //
            // imageCollection16x16
            //
            this.imageCollection16x16.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imageCollection16x16.ImageStream")));
            this.imageCollection16x16.Images.SetKeyName(0, "Button Cancel_16x16.png");
            this.imageCollection16x16.Images.SetKeyName(1, "filenew_16x16.png");
            this.imageCollection16x16.Images.SetKeyName(2, "scripteditorscripticon.png");
            this.imageCollection16x16.Images.SetKeyName(3, "scripteditorscripticon16x16.png");
            //
            // fileSystemWatcher1
            //
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.NotifyFilter = NotifyFilters.LastWrite;
            this.fileSystemWatcher1.SynchronizingObject = this;
            this.fileSystemWatcher1.Changed += new FileSystemEventHandler(this.fileSystemWatcher1_Changed);
            //
            // dataColumnBarType
            //
            this.dataColumnBarType.ColumnName = "BarType";
            //
            // dataColumnSymbol
            //
            this.dataColumnSymbol.ColumnName = "Symbol";
            //
            // ChartLayoutPicker
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.gridScriptLibrary);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "ChartLayoutPicker";
            this.Size = new System.Drawing.Size(593, 640);
            ((System.ComponentModel.ISupportInitialize)(this.gridScriptLibrary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTableLibrary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection16x16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
