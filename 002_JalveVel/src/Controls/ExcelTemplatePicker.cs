/*
 * Lets the user pick an Excel template by choosing a category card in the master grid and then a
 * template row in the detail grid, raising LibraryItemSelected with the library item that ends up
 * chosen. Categories bind directly to the library's Categories table, while templates are copied
 * into a local DataTable each time a category is loaded. Both grids can be reordered by drag and
 * drop, which writes an Order value between the neighbouring rows and asks the library to persist
 * the new order. A per-category lookup remembers the last template picked in each category, and
 * the library's reset events detach, rebind and reselect the category grid around a reload.
 */
using System.Data;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using JalveVel.Business;
using JalveVel.Core;

namespace JalveVel.Controls {
    internal sealed partial class ExcelTemplatePicker : DevExpress.XtraEditors.XtraUserControl {
        /// <summary>
        /// Builds the local template table that the detail grid shows, subscribes to the library
        /// singleton's reset and item-change events, and sets both views to sort by their Order
        /// column.
        /// </summary>
        public ExcelTemplatePicker() {
            this.InitializeComponent();
            this.templateTable = new DataTable("Templates");
            this.templateTable.Columns.Add("Filename", typeof(string));
            this.templateTable.Columns.Add("Name", typeof(string));
            this.templateTable.Columns.Add("UsesSymbolList", typeof(bool));
            this.templateTable.Columns.Add("IsSystemTemplate", typeof(bool));
            this.templateTable.Columns.Add("LibraryItem", typeof(object));
            this.templateTable.Columns.Add(STR_Icon, typeof(Image));
            // Order is decimal rather than int so that moveRowBetween can store midpoints such as
            // 2.5 between rows ordered 2 and 3 without renumbering the rest.
            this.templateTable.Columns.Add("Order", typeof(decimal));
            this.templateTable.Columns.Add("IsFavorite", typeof(bool));
            this.layoutControl1.UseLocalBindingContext = true;
            this.detailGrid.DataSource = this.templateTable;
            ExcelTemplateLibrary.Instance.BeginLibraryReset += Instance_BeginLibraryReset;
            ExcelTemplateLibrary.Instance.EndLibraryReset += Instance_EndLibraryReset;
            ExcelTemplateLibrary.Instance.LibraryItemChanged += Instance_LibraryItemChanged;

            // Drag reordering depends on this sort: the drop handlers read the rows at handles
            // target-1 and target as the two neighbours, which only matches Order when the view is
            // sorted by it.
            this.layoutViewCategories.SortInfo.ClearAndAddRange(new GridColumnSortInfo[] {
                new GridColumnSortInfo(colSortOrder, DevExpress.Data.ColumnSortOrder.Ascending)
            });

            this.gridViewTemplates.SortInfo.ClearAndAddRange(new GridColumnSortInfo[] {
                new GridColumnSortInfo(colTemplateSort, DevExpress.Data.ColumnSortOrder.Ascending)
            });
        }

        /// <summary>
        /// Category binding is done at load time through a BindingSource over the library's
        /// Categories table; Instance_EndLibraryReset rebuilds the same binding after each reset.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Replaces the stretch mode set by InitializeComponent, so category icons scale to fit
            // their card.
            this.repositoryItemPictureEdit2.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;

            var src = new System.Windows.Forms.BindingSource(ExcelTemplateLibrary.Instance.TemplateDataSet, "Categories");
            this.masterGrid.DataSource = src;

            // Created for the category view and called from masterGrid_DragOver, so it has to
            // exist before any category drag can start.
            categoriesAutoScrollHelper = new AutoScrollHelper(layoutViewCategories);
            // This handler only marks that focus moved; the card click that follows decides
            // whether templates must be reloaded.
            layoutViewCategories.FocusedRowChanged += layoutViewCategories_FocusedRowChanged;
        }

        /// <summary>
        /// Handles a click on a category card in one of two ways, depending on whether the click
        /// moved focus to a different card. When it did, the template list is reloaded, the
        /// template last chosen in that category is refocused, and the focused template is
        /// announced. When the same card was clicked again, the category's own library item is
        /// announced instead.
        /// </summary>
        private void layoutViewCategories_CardClick(object sender, DevExpress.XtraGrid.Views.Layout.Events.CardClickEventArgs e) {
            var view = sender as DevExpress.XtraGrid.Views.Layout.LayoutView;
            var pt = new Point(e.X, e.Y);
            var hitInfo = view.CalcHitInfo(pt);
            if(hitInfo.InCard) {
                var card = hitInfo.HitCard;
                var row = this.layoutViewCategories.GetDataRow(card.RowHandle);
                if(row != null) {
                    var li = row["LibraryItem"] as ExcelTemplateLibraryItem;
                    if(li != null) {
                        if(this.focusedCategoryRowChanged) {
                            // The focused-row handler is detached while the list is rebuilt and
                            // refocused, so clearing and refilling the table does not announce
                            // intermediate templates or overwrite the category's remembered
                            // choice.
                            this.gridViewTemplates.FocusedRowChanged -= gridViewTemplates_FocusedRowChanged;
                            loadTemplatesForCategory(li.Filename); // reload
                            string selectedTemplateFilename = string.Empty;
                            // With a null category, SetSelectedTemplate only locates the
                            // remembered filename in the freshly loaded rows, falling back to the
                            // first row if it is gone.
                            if(categorySelectedTemplateLookup.ContainsKey(li.Filename)) {
                                selectedTemplateFilename = categorySelectedTemplateLookup[li.Filename];
                                SetSelectedTemplate(null, selectedTemplateFilename);
                            }
                            this.gridViewTemplates.FocusedRowChanged += gridViewTemplates_FocusedRowChanged;
                            var focusedRow = this.gridViewTemplates.GetFocusedDataRow();
                            if(focusedRow != null) {
                                var focusedItem = focusedRow["LibraryItem"] as ExcelTemplateLibraryItem;
                                if(focusedItem != null) {
                                    onLibraryItemSelected(focusedItem);
                                }
                            }
                        } else {
                            // Focus did not move, so the templates already shown are current and
                            // only the category item itself is announced.
                            onLibraryItemSelected(li);
                        }
                    }
                }
                // Cleared after every click inside a card, so the next click only reloads if focus
                // moves again.
                this.focusedCategoryRowChanged = false;
            }
        }

        private void layoutViewCategories_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            // Events that report the same handle before and after are ignored, so only a real move
            // to another card sets the flag.
            if(e.PrevFocusedRowHandle != e.FocusedRowHandle) {
                this.focusedCategoryRowChanged = true;
            }
        }

        /// <summary>
        /// Empties the template table and refills it from the library for one category, numbering
        /// Order 1, 2, 3 and so on in the order the library returns them; a category with three
        /// templates gets Order values 1, 2 and 3, discarding any fractional values from earlier
        /// drags.
        /// </summary>
        private void loadTemplatesForCategory(string filename) {
            this.templateTable.Clear();
            int nextOrder = 1;
            foreach(var template in ExcelTemplateLibrary.Instance.GetTemplatesInCategory(filename)) {
                var dr = this.templateTable.NewRow();
                dr["Filename"] = template.Filename;
                dr["Name"] = template.Name;
                dr["UsesSymbolList"] = template.UsesSymbolList;
                dr["IsSystemTemplate"] = template.IsSystemTemplate;
                dr[STR_Icon] = template.Icon;
                dr["LibraryItem"] = template;
                dr["Order"] = nextOrder++;
                dr["IsFavorite"] = template.IsFavorite;
                this.templateTable.Rows.Add(dr);
            }
            // Run after the rows are in, so the favourites column, the header label and the delete
            // button all reflect the category just loaded.
            setFavoritesColumnVisibilityForCategory(filename);
            updateDeleteButtonState();
        }

        /// <summary>
        /// Announces a template whenever keyboard or mouse moves focus in the template grid, and
        /// sets a flag so the RowClick that may follow does not announce it a second time.
        /// </summary>
        private void gridViewTemplates_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            var li = (ExcelTemplateLibraryItem)this.gridViewTemplates.GetRowCellValue(e.FocusedRowHandle, "LibraryItem");
            handleTemplateLibraryItemSelected(li);
            this.templateLibraryItemSelectedHandled = true;
            updateDeleteButtonState();
        }

        /// <summary>
        /// Covers clicks on the row that is already focused: such a click changes no focus, so the
        /// flag is still false and the selection is handled here.
        /// </summary>
        private void gridViewTemplates_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e) {
            if(!this.templateLibraryItemSelectedHandled) {
                var row = this.gridViewTemplates.GetDataRow(e.RowHandle);
                if(row != null) {
                    var li = row["LibraryItem"] as ExcelTemplateLibraryItem;
                    handleTemplateLibraryItemSelected(li);
                }
            }
            // Reset on every click so the next click starts with a clear flag.
            this.templateLibraryItemSelectedHandled = false;
        }

        /// <summary>
        /// Records the chosen template's filename under the focused category's filename, which is
        /// what CardClick reads back when the user returns to that category, then announces the
        /// template. A null item does nothing.
        /// </summary>
        private void handleTemplateLibraryItemSelected(ExcelTemplateLibraryItem templateItem) {
            if(templateItem != null) {
                var catRowHandle = this.layoutViewCategories.FocusedRowHandle;
                var catRow = this.layoutViewCategories.GetDataRow(catRowHandle);

                if(catRow != null) {
                    var catItem = catRow["LibraryItem"] as ExcelTemplateLibraryItem;
                    categorySelectedTemplateLookup[catItem.Filename] = templateItem.Filename;
                }
                onLibraryItemSelected(templateItem);
            }
        }

        /// <summary>
        /// Focuses a category and/or template by filename and announces the result. Either argument
        /// may be null or empty to skip that part. A filename that is not found falls back to row
        /// 0. The announced item is the template if one was focused, otherwise the category, and
        /// may be null if neither was found.
        /// </summary>
        internal void SetSelectedTemplate(string catFilename, string tempFilename) {
            ExcelTemplateLibraryItem templateLibraryItem = null;
            if(!String.IsNullOrEmpty(catFilename)) {
                int index = this.layoutViewCategories.LocateByValue("Filename", catFilename);
                // Int32.MinValue is what LocateByValue returns when no row matches, so an unknown
                // category filename selects the first card.
                if(index == Int32.MinValue) {
                    index = 0;
                }
                this.layoutViewCategories.FocusedRowHandle = index;

                if(this.layoutViewCategories.FocusedRowHandle != Int32.MinValue) {
                    // need to load templates for this category now
                    loadTemplatesForCategory(catFilename);
                    // The category item is kept as the result in case no template filename is
                    // given or no template row can be focused below.
                    var row = this.layoutViewCategories.GetFocusedDataRow();
                    if(row != null) {
                        templateLibraryItem = row["LibraryItem"] as ExcelTemplateLibraryItem;
                    }
                }
            }

            if(!String.IsNullOrEmpty(tempFilename)) {
                int index = this.gridViewTemplates.LocateByValue("Filename", tempFilename);
                // As with categories, an unknown template filename selects the first template row.
                if(index == Int32.MinValue) {
                    index = 0;
                }
                this.gridViewTemplates.FocusedRowHandle = index;
                if(this.gridViewTemplates.FocusedRowHandle != Int32.MinValue) {
                    var row = this.gridViewTemplates.GetFocusedDataRow();
                    if(row != null) {
                        templateLibraryItem = row["LibraryItem"] as ExcelTemplateLibraryItem;
                        // Moves keyboard focus to the template grid so the selected row is
                        // highlighted as the active one.
                        this.gridViewTemplates.Focus();
                    }
                }
            }

            // Raised even when nothing could be found, in which case listeners receive a null
            // LibraryItem.
            onLibraryItemSelected(templateLibraryItem);

        }

        /// <summary>
        /// Starts a possible category drag: remembers where a plain left-button press landed on a
        /// card, and clears any earlier press so a stale hit cannot start a drag later.
        /// </summary>
        private void layoutViewCategories_MouseDown(object sender, MouseEventArgs e) {
            var view = sender as DevExpress.XtraGrid.Views.Layout.LayoutView;
            this.categoryDownHitInfo = null;
            var hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
            // A press with Ctrl, Shift or Alt held never starts a drag.
            if(Control.ModifierKeys != Keys.None)
                return;
            if(e.Button == MouseButtons.Left && hitInfo.InCard && hitInfo.RowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle) {
                this.categoryDownHitInfo = hitInfo;
            }
        }

        /// <summary>
        /// Begins the drag only once the pointer leaves a system drag rectangle centred on the
        /// press point. With a 4x4 drag size and a press at (100, 50) the rectangle spans x 98 to
        /// 101 and y 48 to 51, so a move to (103, 50) starts the drag while (101, 50) does not.
        /// </summary>
        private void layoutViewCategories_MouseMove(object sender, MouseEventArgs e) {
            var view = sender as DevExpress.XtraGrid.Views.Layout.LayoutView;
            if(e.Button == MouseButtons.Left && this.categoryDownHitInfo != null) {
                Size dragSize = SystemInformation.DragSize;
                Rectangle dragRect = new Rectangle(new Point(this.categoryDownHitInfo.HitPoint.X - dragSize.Width / 2,
                                                                          this.categoryDownHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);
                if(!dragRect.Contains(new Point(e.X, e.Y))) {
                    // The payload is the press hit info itself; the drop handlers read it back by
                    // its LayoutViewHitInfo type to learn the source row handle.
                    view.GridControl.DoDragDrop(categoryDownHitInfo, DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Scroll);
                    // Cleared so that continued movement during the same press does not start a
                    // second drag.
                    categoryDownHitInfo = null;
                }
            }
        }

        /// <summary>
        /// Allows a move only while the pointer is over a different valid card than the one being
        /// dragged; dragging over empty space or the source card shows no-drop.
        /// </summary>
        private void masterGrid_DragOver(object sender, DragEventArgs e) {
            if(e.Data.GetDataPresent(typeof(LayoutViewHitInfo))) {
                LayoutViewHitInfo sourceHitInfo = e.Data.GetData(typeof(LayoutViewHitInfo)) as LayoutViewHitInfo;
                if(sourceHitInfo == null)
                    return;
                var grid = sender as DevExpress.XtraGrid.GridControl;
                LayoutViewHitInfo upHitInfo = (grid.MainView as DevExpress.XtraGrid.Views.Layout.LayoutView).CalcHitInfo(grid.PointToClient(new Point(e.X, e.Y)));
                if(upHitInfo.InCard && upHitInfo.RowHandle != sourceHitInfo.RowHandle && upHitInfo.RowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
                    e.Effect = DragDropEffects.Move;
                else
                    e.Effect = DragDropEffects.None;

                // Called on every drag-over so the card column can scroll while the user drags
                // toward a card that is out of view.
                this.categoriesAutoScrollHelper.ScrollIfNeeded();
            }
        }

        /// <summary>
        /// Places the dragged category just before the card it was dropped on by giving it an Order
        /// between that card and the one above it, then persists the category order.
        /// </summary>
        private void masterGrid_DragDrop(object sender, DragEventArgs e) {
            var grid = sender as DevExpress.XtraGrid.GridControl;
            var view = grid.MainView as DevExpress.XtraGrid.Views.Layout.LayoutView;
            var downHit = e.Data.GetData(typeof(LayoutViewHitInfo)) as LayoutViewHitInfo;
            var upHit = view.CalcHitInfo(grid.PointToClient(new Point(e.X, e.Y)));
            int sourceRowHandle = downHit.RowHandle;
            int targetRowHandle = upHit.RowHandle;
            var sourceRow = view.GetDataRow(sourceRowHandle);
            // Handle 0 is the first card, so there is no row above it and moveRowBetween halves
            // the first card's Order instead.
            var upperRow = targetRowHandle == 0 ? null : view.GetDataRow(targetRowHandle - 1);
            var lowerRow = view.GetDataRow(targetRowHandle);

            moveRowBetween(sourceRow, upperRow, lowerRow);
            saveCategories();
        }

        /// <summary>
        /// Sets the source row's Order between two neighbours. Dropped above the first row with
        /// Order 1 it becomes 0.5; after a last row with Order 5 it becomes 15; between rows with 3
        /// and 4 it becomes 3.5. Only the source row changes, and the sorted view moves it.
        /// </summary>
        private void moveRowBetween(DataRow sourceRow, DataRow upperRow, DataRow lowerRow) {
            // Both neighbours null means neither could be read, so the source row keeps its Order.
            if(ReferenceEquals(upperRow, lowerRow)) {
                return;
            }
            decimal newOrderValue = (decimal)sourceRow["Order"];
            if(upperRow == null) {
                newOrderValue = (decimal)lowerRow["Order"] / 2;
            } else if(lowerRow == null) {
                newOrderValue = (decimal)upperRow["Order"] + 10;
            } else {
                decimal upper = (decimal)upperRow["Order"];
                decimal lower = (decimal)lowerRow["Order"];
                newOrderValue = (upper + lower) / 2;
            }
            sourceRow["Order"] = newOrderValue;
        }

        private int CategoryDropTargetRowHandle {
            get { return categoryDropTargetRowHandle; }
            set {
                categoryDropTargetRowHandle = value;
                this.masterGrid.Invalidate();
            }
        }

        /// <summary>
        /// Same press tracking as for category cards, applied to template rows; the press must land
        /// inside a data row.
        /// </summary>
        private void gridViewTemplates_MouseDown(object sender, MouseEventArgs e) {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            this.templateDownHitInfo = null;
            if(Control.ModifierKeys != Keys.None)
                return;
            var hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
            if(e.Button == MouseButtons.Left && hitInfo.InRow && hitInfo.RowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle) {
                this.templateDownHitInfo = hitInfo;
            }
        }

        /// <summary>
        /// Same drag threshold as the category grid; the payload is a GridHitInfo, which keeps it
        /// apart from category drags that carry a LayoutViewHitInfo.
        /// </summary>
        private void gridViewTemplates_MouseMove(object sender, MouseEventArgs e) {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if(e.Button == MouseButtons.Left && this.templateDownHitInfo != null) {

                Size dragSize = SystemInformation.DragSize;
                Rectangle dragRect = new Rectangle(new Point(templateDownHitInfo.HitPoint.X - dragSize.Width / 2, templateDownHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                if(!dragRect.Contains(new Point(e.X, e.Y))) {
                    view.GridControl.DoDragDrop(templateDownHitInfo, DragDropEffects.All);
                    this.templateDownHitInfo = null;
                }
            }
        }

        /// <summary>
        /// Accepts only template drags, and only over a different valid row than the source.
        /// </summary>
        private void detailGrid_DragOver(object sender, DragEventArgs e) {
            if(e.Data.GetDataPresent(typeof(GridHitInfo))) {
                GridHitInfo sourceHitInfo = e.Data.GetData(typeof(GridHitInfo)) as GridHitInfo;
                if(sourceHitInfo == null)
                    return;
                var grid = sender as DevExpress.XtraGrid.GridControl;
                GridHitInfo upHitInfo = (grid.MainView as DevExpress.XtraGrid.Views.Grid.GridView).CalcHitInfo(grid.PointToClient(new Point(e.X, e.Y)));
                if(upHitInfo.InRow && upHitInfo.RowHandle != sourceHitInfo.RowHandle && upHitInfo.RowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
                    e.Effect = DragDropEffects.Move;
                else
                    e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Reorders a template within the focused category, then saves the new template order for
        /// that category.
        /// </summary>
        private void detailGrid_DragDrop(object sender, DragEventArgs e) {
            // Clicking another column header removes the Order sort; it is restored first so the
            // rows at target-1 and target are the Order neighbours that moveRowBetween expects.
            if(colTemplateSort.SortIndex == -1) {
                this.gridViewTemplates.SortInfo.ClearAndAddRange(new GridColumnSortInfo[] {
                    new GridColumnSortInfo(colTemplateSort, DevExpress.Data.ColumnSortOrder.Ascending)
               });
            }
            var grid = sender as DevExpress.XtraGrid.GridControl;
            var view = grid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            var downHit = e.Data.GetData(typeof(GridHitInfo)) as GridHitInfo;
            var upHit = view.CalcHitInfo(grid.PointToClient(new Point(e.X, e.Y)));
            int sourceRowHandle = downHit.RowHandle;
            int targetRowHandle = upHit.RowHandle;
            var sourceRow = view.GetDataRow(sourceRowHandle);
            var upperRow = targetRowHandle == 0 ? null : view.GetDataRow(targetRowHandle - 1);
            var lowerRow = view.GetDataRow(targetRowHandle);

            moveRowBetween(sourceRow, upperRow, lowerRow);

            saveCategoryTemplates(this.layoutViewCategories.GetFocusedDataRow());
        }

        /// <summary>
        /// Returns the focused category's filename, or an empty string when no category row is
        /// focused.
        /// </summary>
        public string GetSelectedCategory() {
            string selectedCat = String.Empty;
            var row = this.layoutViewCategories.GetFocusedDataRow();
            if(row != null) {
                selectedCat = row["Filename"] as string;
            }
            return selectedCat;
        }

        /// <summary>
        /// Returns the focused template's filename, or an empty string when no template row is
        /// focused.
        /// </summary>
        public string GetSelectedTemplate() {
            string selectedTemp = String.Empty;
            var row = this.gridViewTemplates.GetFocusedDataRow();
            if(row != null) {
                selectedTemp = row["Filename"] as string;
            }
            return selectedTemp;
        }

        /// <summary>
        /// The reordered Order values live in the library's own Categories table through the
        /// binding, so only a save request is needed here.
        /// </summary>
        private void saveCategories() {
            ExcelTemplateLibrary.Instance.SaveCategores();
        }

        /// <summary>
        /// Sends the shown templates to the library in ascending Order as the new content order of
        /// the given category; does nothing when no category row is passed.
        /// </summary>
        private void saveCategoryTemplates(DataRow curCat) {
            if(curCat == null) {
                return;
            }

            string catFilename = curCat["Filename"] as string;
            var templates = new List<ExcelTemplateLibraryItem>();
            // Sorting by Order here rather than by table position means fractional values from a
            // drag produce the visible order, such as 1, 2, 2.5, 3.
            foreach(var row in this.templateTable.AsEnumerable().OrderBy(template => template.Field<decimal>("Order")).Select(template => template.Field<object>("LibraryItem"))) {
                templates.Add((ExcelTemplateLibraryItem)row);
            }
            ExcelTemplateLibrary.Instance.SaveTemplatesInCategory(templates, catFilename);
        }

        private int TemplateDropTargetRowHandle {
            get { return categoryDropTargetRowHandle; }
            set {
                templateDropTargetRowHandle = value;
                this.detailGrid.Invalidate();
            }
        }

        /// <summary>
        /// Refreshes the row for a library item that changed, looking first in the template grid
        /// and then in the category grid by filename, and re-announces the item if it is the
        /// template currently focused so listeners see the new data.
        /// </summary>
        private void Instance_LibraryItemChanged(object sender, ExcelTemplateLibraryItemEventArgs e) {
            Serilog.Log.Debug("TemplatePicker LibraryItemChanged: Name: " + e.LibraryItem.Name);
            DataRowView row = null;

            int rowHandle = this.gridViewTemplates.LocateByValue("Filename", e.LibraryItem.Filename);
            if(rowHandle != Int32.MinValue) {
                row = this.gridViewTemplates.GetRow(rowHandle) as DataRowView;
            }
            // A filename not found among the shown templates may belong to a category card, so the
            // category view is searched second.
            if(row == null) {
                rowHandle = this.layoutViewCategories.LocateByValue("Filename", e.LibraryItem.Filename);
                if(rowHandle != Int32.MinValue) {
                    row = this.layoutViewCategories.GetRow(rowHandle) as DataRowView;
                }
            }
            
            if(row != null) {
                // BeginEdit and EndEdit group the four updates so the row is committed once.
                row.BeginEdit();
                row["Filename"] = e.LibraryItem.Filename;
                row["Name"] = e.LibraryItem.Name;
                row[STR_Icon] = e.LibraryItem.Icon;
                row["LibraryItem"] = e.LibraryItem;
                row.EndEdit();
            }

            var curRow = this.gridViewTemplates.GetFocusedDataRow();
            if(curRow != null) {
                var li = curRow["LibraryItem"] as ExcelTemplateLibraryItem;
                // Filenames are compared without regard to case here, whereas the row lookups
                // above use LocateByValue.
                if(li != null && string.Equals(li.Filename, e.LibraryItem.Filename, StringComparison.OrdinalIgnoreCase)) {
                    onLibraryItemSelected(li);
                }
            }
        }

        /// <summary>
        /// Saves the current category and template filenames and detaches the category grid from
        /// the library's dataset while it is rebuilt, inside BeginUpdate so the grid does not
        /// repaint in between.
        /// </summary>
        private void Instance_BeginLibraryReset(object sender, EventArgs e) {
            if(!InvokeRequired) {
                Serilog.Log.Debug("Begin Template Library Reset");
                this.preResetSelectedCategory = this.GetSelectedCategory();
                this.preResetSelectedTemplate = this.GetSelectedTemplate();
                this.masterGrid.BeginUpdate();
                this.masterGrid.DataSource = null;
            } else {
                // When the library raises this from another thread, the handler re-posts itself
                // onto the control's UI thread and returns immediately.
                this.BeginInvoke(new EventHandler<EventArgs>(Instance_BeginLibraryReset), new object[] { sender, e });
            }
        }

        /// <summary>
        /// Pairs with Instance_BeginLibraryReset: clears the templates, rebinds the category grid
        /// to the rebuilt dataset, selects a category and template, and then ends the update begun
        /// there. It is marshalled to the UI thread the same way.
        /// </summary>
        private void Instance_EndLibraryReset(object sender, EventArgs e) {
            if(!InvokeRequired) {
                Serilog.Log.Debug("End Template Library Reset");
                this.templateTable.Clear();
                var src = new System.Windows.Forms.BindingSource(ExcelTemplateLibrary.Instance.TemplateDataSet, "Categories");
                this.masterGrid.DataSource = src;

                string selectedCatFilename = this.preResetSelectedCategory;
                string selectedTemplateFilename = this.preResetSelectedTemplate;
                // Unless restoring the pre-reset choice is requested, the user's saved selection
                // is used, and the system default replaces it when the user has no template saved.
                if(!this.restorePreResetSelection){
                    ExcelTemplateLibrary.Instance.GetUserConfigSelectedTemplate(out selectedCatFilename, out selectedTemplateFilename);
                    if(String.IsNullOrEmpty(selectedTemplateFilename)) {
                        ExcelTemplateLibrary.Instance.GetSystemConfigSelectedTemplate(out selectedCatFilename, out selectedTemplateFilename);
                    }
                }
                SetSelectedTemplate(selectedCatFilename, selectedTemplateFilename);

                this.masterGrid.EndUpdate();
            } else {
                this.BeginInvoke(new EventHandler<EventArgs>(Instance_EndLibraryReset), new object[] { sender, e });
            }
        }

        /// <summary>
        /// Supplies tooltips only for cells of the template grid. The text is the cell's own value
        /// followed by the values of the hidden columns.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e) {
            if(e.SelectedControl != this.detailGrid) {
                return;
            }

            DevExpress.Utils.ToolTipControlInfo info = null;
            // The finally block always assigns e.Info, so moving off a cell or over a spot without
            // a view sets null and no cell tooltip is shown.
            try {
                var view = this.detailGrid.GetViewAt(e.ControlMousePosition) as DevExpress.XtraGrid.Views.Grid.GridView;
                if(view == null) return;
                GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);
                if(hitInfo.InRowCell) {
                    info = new DevExpress.Utils.ToolTipControlInfo(
                        new DevExpress.XtraGrid.Views.Base.CellToolTipInfo(hitInfo.RowHandle, hitInfo.Column, "cell"), GetCellHintText(view, hitInfo.RowHandle, hitInfo.Column));
                }
            } finally {
                e.Info = info;
            }
        }

        /// <summary>
        /// Starts with the hovered cell's display text and appends one line per column whose
        /// VisibleIndex is negative. The hidden Order column is such a column, so a template
        /// ordered third gets its name plus a line holding the Order caption and 3.
        /// </summary>
        private string GetCellHintText(DevExpress.XtraGrid.Views.Grid.GridView view, int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column) {
            string text = view.GetRowCellDisplayText(rowHandle, column);
            foreach(DevExpress.XtraGrid.Columns.GridColumn col in view.Columns) {
                if(col.VisibleIndex < 0) text += string.Format("\r\n {0}: {1}", col.GetTextCaption(), view.GetRowCellDisplayText(rowHandle, col));
            }
            return text;
        }

        /// <summary>
        /// Runs when a sort starts. If Order is no longer among the sort columns, Order is
        /// renumbered 1, 2, 3 in the table's row order, so integer values are in place when a later
        /// drop restores the Order sort.
        /// </summary>
        private void gridViewTemplates_StartSorting(object sender, EventArgs e) {
            if(colTemplateSort.SortIndex == -1) {
                var nextOrder = Decimal.One;
                foreach(var row in this.templateTable.Rows) {
                    ((DataRow)row)["Order"] = nextOrder++;
                }
            }
        }

        /// <summary>
        /// After a Yes answer, deletes the user's category configuration file and reloads the
        /// library from files, which discards custom ordering. Nothing happens when that file does
        /// not exist. Errors are only logged at debug level.
        /// </summary>
        private void btnReset_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            try {
                if(MessageBox.Show("This action will remove your custom sorting from the template library. Existing templates will not be deleted",
                    "Are you sure?", MessageBoxButtons.YesNo) == DialogResult.Yes) {

                    if(File.Exists(PathResolver.UserCategoryConfigXmlFilename)) {
                        File.Delete(PathResolver.UserCategoryConfigXmlFilename);
                        ExcelTemplateLibrary.Instance.LoadLibraryFromFiles();
                    }
                }
            } catch(Exception ex) {
                Serilog.Log.Debug(ex, "Error Resetting Template Library");
            }
        }

        private void btnOpenFolder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            WindowManager.Instance.ExecuteOpenTemplateLibraryLocation();
        }

        /// <summary>
        /// Reacts to the favourite checkbox only. It adds or removes the template's filename in the
        /// library's favourites, or shows a message and stops when the favourites category file is
        /// absent.
        /// </summary>
        private void gridViewTemplates_CellValueChanged(object sender, CellValueChangedEventArgs e) {
            if(e.Column == this.colFavorite) {
                if(!File.Exists(PathResolver.SystemCategoryFavoritesFilename)) {
                    MessageBoxForm messageBoxForm = new MessageBoxForm();
                    messageBoxForm.Title = "Add To Favorites";
                    messageBoxForm.Message = "Favorites category is missing, please download the latest templates.";
                    messageBoxForm.Note = "Clicking on the favorites icon will add the template to your favorites category for quick access.";
                    messageBoxForm.ShowDialog();
                    return;
                }
                var li = (ExcelTemplateLibraryItem)this.gridViewTemplates.GetRowCellValue(e.RowHandle, "LibraryItem");
                if(Convert.ToBoolean(e.Value)) {
                    ExcelTemplateLibrary.Instance.AddToFavorites(li.Filename);
                } else {
                    ExcelTemplateLibrary.Instance.RemoveFromFavorites(li.Filename);
                }
            }
        }

        /// <summary>
        /// Posts the checkbox value as soon as it changes, so CellValueChanged and the favourites
        /// update happen on the click itself.
        /// </summary>
        private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e) {
            this.gridViewTemplates.PostEditor();
        }

        /// <summary>
        /// The comparison ignores case. In the what's-new category the favourite column is hidden
        /// and the header label is changed, and every other category shows the column and the
        /// normal label.
        /// </summary>
        private void setFavoritesColumnVisibilityForCategory(string categoryFilename) {
            if(String.Compare(PathResolver.SystemCategoryWhatsNewFilename, categoryFilename, true) == 0) {
                this.colFavorite.Visible = false;
                this.simpleLabelItem1.Text = "What's New Info";
            } else {
                this.colFavorite.Visible = true;
                this.simpleLabelItem1.Text = "Template";
            }
        }

        private void BtnSearch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            WindowManager.Instance.ExecuteTemplateSearchCommand();
        }

        /// <summary>
        /// Delete is enabled only when a template row is focused and it is not a system template.
        /// </summary>
        private void updateDeleteButtonState() {
            var row = this.gridViewTemplates.GetFocusedDataRow();
            if(row != null) {
                var isSystem = Convert.ToBoolean(row["IsSystemTemplate"]);
                this.btnDelete.Enabled = !isSystem;
            } else {
                this.btnDelete.Enabled = false;
            }
        }

        /// <summary>
        /// Deletes the focused template after confirmation, removing its file if present and then
        /// its row. System templates and an empty selection are ignored silently.
        /// </summary>
        private void deleteSelectedTemplate() {
            var row = this.gridViewTemplates.GetFocusedDataRow();
            if(row == null) {
                return;
            }

            var isSystem = Convert.ToBoolean(row["IsSystemTemplate"]);
            if(isSystem) {
                return;
            }

            var templateName = row["Name"] as string;
            var templateFilename = row["Filename"] as string;

            var resp = MessageBox.Show(
                $"Delete template '{templateName}'?",
                "Confirm Delete",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question
            );
            if(resp != DialogResult.Yes) {
                return;
            }

            // If the file delete throws, the row is not removed, and the error is logged and shown
            // instead.
            try {
                if(File.Exists(templateFilename)) {
                    File.Delete(templateFilename);
                }
                // remove row from the ADO.NET table so the grid updates immediately
                row.Delete();
            } catch(Exception ex) {
                Serilog.Log.Error(ex, "Error deleting template {Filename}", templateFilename);
                MessageBox.Show(
                    $"Error deleting template: {ex.Message}",
                    "Delete Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        private void btnDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            deleteSelectedTemplate();
        }

        /// <summary>
        /// The Delete key goes through the same checks and confirmation as the toolbar button.
        /// </summary>
        private void gridViewTemplates_KeyDown(object sender, KeyEventArgs e) {
            if(e.KeyCode == Keys.Delete) {
                deleteSelectedTemplate();
            }
        }
    }
}
