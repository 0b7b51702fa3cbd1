/*
 * Lets the user pick a symbol list from a tree lookup, shows that list's symbols in a grid with a
 * per-symbol Use checkbox and a tri-state header checkbox, and offers toolbar commands to create,
 * edit, delete, cache and intraday-update the list. A selection enters through the lookup's
 * EditValueChanged into HandleSymbolListSelection. That method moves event subscriptions to the
 * new tree node and list, stores the list (which saves its key to settings), then refreshes the
 * info labels and the grid. The grid is bound to the list returned by GetResolvedSymbolInfos, held
 * in symbolsCloneForDisplay. Checkbox edits are copied into the list's SymbolInfoLookup by
 * syncUse, and Use changes raised by the list are copied back by OnSymbolUseChanged. The last used
 * list is restored lazily from settings on the first read of SelectedSymbolList, and bar buttons
 * are enabled through a local CommandManager's update handlers.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using Serilog;
using JalveVel.Edge;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using JalveVel.Licensing;
using JalveVel.Edge.DataProviders;
using System.Threading.Tasks;
using JalveVel.Business;
using JalveVel.Core;
using JalveVel.SymbolLists;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace JalveVel.Controls
{
    internal partial class ActiveSymbols : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Check editor created in the constructor with 0/1/2 values; within this class it is read
        /// only by DrawCheckBox to paint the Use column header.
        /// </summary>
        RepositoryItemCheckEdit checkEdit;
        

        /// <summary>
        /// Holds the commands that tie each toolbar button to its execute and update handlers.
        /// </summary>
        private CommandManager localCommandManager;
        /// <summary>
        /// Backing field for SelectedSymbolList; read directly wherever the lazy restore in the
        /// property getter must not run, such as unsubscribing from the previous list.
        /// </summary>
        private SymbolList _selectedSymbolList;
        /// <summary>
        /// Becomes true on the first SelectedSymbolList read, so the restore from settings runs at
        /// most once per control instance.
        /// </summary>
        private bool _symbolListRestored;

        public enum SymbolControlMode { EdgeDesign, SecurityChart }
        /// <summary>
        /// Raised when focus moves to a row with a non-empty symbol, but not on the first focus
        /// after binding (see gridView1_FocusedRowChanged).
        /// </summary>
        public event EventHandler<SymbolChangedEventArgs> SymbolChanged;
        public event EventHandler<SymbolChangedEventArgs> SymbolDoubleClicked;

        public SymbolControlMode Mode { get; set; }
        /// <summary>
        /// Grid data source; replaced as a whole on every population or clear, and counted by
        /// headerCheckState to draw the header checkbox.
        /// </summary>
        private List<SymbolInfo> symbolsCloneForDisplay = new List<SymbolInfo>();


        /// <summary>
        /// InitializeComponent must run first because the bar buttons it creates are attached to
        /// the commands below. The final two lines: assigning null does not touch the saved key,
        /// because saveToSettings skips null; reading SelectedSymbolList then triggers
        /// EnsureSymbolListRestored, which sets the lookup's EditValue from settings.
        /// setControlState then receives whatever that restore selected, or null, which clears the
        /// control.
        /// </summary>
        public ActiveSymbols()
        {
            InitializeComponent();

            // set up command manager
            localCommandManager = CommandManager.CreateForLocalUse();

            localCommandManager.Commands.Add(new Command("UpdateData", new Command.ExecuteHandler(ExecuteUpdateData),
                new Command.UpdateHandler(UpdateUpdateData)));
            localCommandManager.Commands.Add(new Command("EditSymbolList", new Command.ExecuteHandler(ExecuteEditSymbolListCommand),
                new Command.UpdateHandler(UpdateEditSymbolListCommand)));
            localCommandManager.Commands.Add(new Command("DeleteSymbolList", new Command.ExecuteHandler(ExecuteDeleteSymbolListCommand),
                new Command.UpdateHandler(UpdateDeleteSymbolListCommand)));
            localCommandManager.Commands.Add(new Command("NewSymbolList", new Command.ExecuteHandler(ExecuteNewSymbolListCommand), null));
            localCommandManager.Commands.Add(new Command("UpdateIntraday", new Command.ExecuteHandler(ExecuteIntradayUpdateData),
                new Command.UpdateHandler(UpdateIntradayUpdateData)));
            localCommandManager.Commands.Add(new Command("ClearIntraday", new Command.ExecuteHandler(ExecuteClearIntraday), 
                new Command.UpdateHandler(UpdateClearIntraday)));


            localCommandManager.Commands["UpdateData"].CommandInstances.Add(btnUpdateList);
            localCommandManager.Commands["EditSymbolList"].CommandInstances.Add(btnEditList);
            localCommandManager.Commands["NewSymbolList"].CommandInstances.Add(btnNewList);
            localCommandManager.Commands["DeleteSymbolList"].CommandInstances.Add(btnDeleteList);
            localCommandManager.Commands["UpdateIntraday"].CommandInstances.Add(btnIntradayUpdate);
            localCommandManager.Commands["ClearIntraday"].CommandInstances.Add(btnClearIntraday);

            // Gives the layout control its own BindingContext, so its child editors do not share
            // binding positions with the parent form's context.
            layoutControl1.UseLocalBindingContext = true;

            // checkbox column
            checkEdit = gridControl1.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
            // Unchecked, checked and grayed are stored as 0, 1 and 2, and AllowGrayed enables the
            // third state.
            checkEdit.ValueUnchecked = 0;
            checkEdit.ValueChecked = 1;
            checkEdit.ValueGrayed = 2;
            checkEdit.AllowGrayed = true;
            // Grid and lookup handlers are attached here, not in the designer file, which wires
            // only the check editor, tooltip and delete-cache events.
            gridView1.CustomDrawColumnHeader += gridView1_CustomDrawColumnHeader;
            gridView1.Click += gridView1_Click;
            gridView1.DoubleClick += gridView1_DoubleClick;
            gridView1.FocusedRowChanged += gridView1_FocusedRowChanged;
            symbolListTreeLookupEditor1.EditValueChanged += SymbolListTreeLookupEditor1_EditValueChanged;

            // Listen to ViewModel regeneration events to preserve selection
            SymbolListManager.Instance.ViewModelRegenerated += OnViewModelRegenerated;
            SelectedSymbolList = null;
            setControlState(SelectedSymbolList);
        }
        

        /// <summary>
        /// Does nothing when no list is selected, and reads the field rather than the property so a
        /// regeneration never runs the settings restore. If no node in the regenerated view model
        /// matches the saved key, savedNode is null and HandleSymbolListSelection clears the
        /// control through setNullSymbolList.
        /// </summary>
        private void OnViewModelRegenerated(object sender, EventArgs e)
        {
            if (_selectedSymbolList != null)
            {
                // After ViewModel regeneration, tree view nodes are recreated
                // Capture current key before refreshing the lookup data
                string saveKey = _selectedSymbolList.NormalizedCompositeKey;

                // Refresh the lookup data binding FIRST so the lookup knows about new nodes
                symbolListTreeLookupEditor1.RefreshDataBinding();

                // Now find the corresponding tree view node in the NEW view model
                var savedNode = SymbolListManager.Instance.SymbolListViewModel?.FindNodeByCompositeKey(saveKey);

                // After RefreshDataBinding, set EditValue to the composite key
                // This triggers the EditValueChanged event, which will update everything
                symbolListTreeLookupEditor1.EditValue = saveKey;

                // Directly restore the selected node by calling HandleSymbolListSelection explicitly
                // Some events (Validated) may fire after EditValueChanged, overriding the selection
                // So we manually restore it to make sure it stays
                HandleSymbolListSelection(savedNode);
            }
        }

        /// <summary>
        /// Single path for a selection change. Each subscription is removed from the old object
        /// before the reference is replaced. Without this, an old list would keep updating clones
        /// of the new one that share a symbol. Because the removal comes first, calling this twice
        /// with the same node, as OnViewModelRegenerated can, still leaves one handler each.
        /// </summary>
        private void HandleSymbolListSelection(SymbolListTreeViewNode newNode)
        {
            // Save the selected symbol list to global manager for other panels to restore
            SymbolListManager.Instance.CurrentSymbolListViewNode = newNode;

            // Unsubscribe from old node
            if (_currentViewNode != null)
            {
                _currentViewNode.PropertyChanged -= OnCurrentViewNodePropertyChanged;
            }

            // Update current view node reference
            _currentViewNode = newNode;

            // Subscribe to new node
            if (_currentViewNode != null)
            {
                _currentViewNode.PropertyChanged += OnCurrentViewNodePropertyChanged;
            }

            // Unsubscribe from old symbol list
            if (_selectedSymbolList != null)
            {
                _selectedSymbolList.SymbolUseChanged -= OnSymbolUseChanged;
            }

            // A null node gives a null list; the property setter then keeps the previously saved
            // settings key.
            SelectedSymbolList = newNode?.SymbolList;

            if (SelectedSymbolList != null)
            {
                SelectedSymbolList.SymbolUseChanged += OnSymbolUseChanged;
                setControlState(SelectedSymbolList);
                populateGridWithWatchlistData(SelectedSymbolList);
            }
            else
            {
                setNullSymbolList();
            }
        }


        /// <summary>
        /// The getter restores the last used list from settings on its first read. The setter saves
        /// the key of any non-null list, so every assignment of a list writes the user settings.
        /// </summary>
        internal SymbolList SelectedSymbolList
        {
            get
            {
                EnsureSymbolListRestored();
                return _selectedSymbolList;
            }
            set
            {
                _selectedSymbolList = value;
                saveToSettings(_selectedSymbolList);
            }
        }

        /// <summary>
        /// Blank keys are ignored. Otherwise only the lookup's EditValue changes, and its change
        /// event drives the rest of the selection.
        /// </summary>
        public void SetSymbolListByCompositeKey(string compositeKey)
        {
            if (string.IsNullOrWhiteSpace(compositeKey))
                return;

            symbolListTreeLookupEditor1.EditValue = compositeKey;
        }

        /// <summary>
        /// Null is never saved, so clearing the selection leaves the previous key in settings to
        /// restore next time; each non-null assignment calls Save.
        /// </summary>
        private void saveToSettings(SymbolList list)
        {
            if (list != null)
            {
                Properties.Settings.Default.LastUsedSymbolList = list.NormalizedCompositeKey;
                Properties.Settings.Default.Save();
            }
        }
        /// <summary>
        /// The flag is set before restoring so that property reads made while the restore runs
        /// (through the lookup's change event) return the field instead of recursing. A failure is
        /// logged at debug level and swallowed, leaving no list selected.
        /// </summary>
        private void EnsureSymbolListRestored()
        {
            if (_symbolListRestored)
                return;

            _symbolListRestored = true;

            var savedKey = Properties.Settings.Default.LastUsedSymbolList;
            if (!string.IsNullOrWhiteSpace(savedKey))
            {
                try
                {
                    SetSymbolListByCompositeKey(savedKey);
                }
                catch (Exception ex)
                {
                    Log.Debug(ex, "Failed to restore last used symbol list: {SymbolList}", savedKey);
                }
            }
        }


        /// <summary>
        /// Hands the event's SymbolListTreeViewModel value to HandleSymbolListSelection as the new
        /// node.
        /// </summary>
        private void SymbolListTreeLookupEditor1_EditValueChanged(object sender, JalveVel.Business.SymbolListChangedEventArgs e)
        {
            HandleSymbolListSelection(e.SymbolListTreeViewModel);
        }

        // Track current subscription
        private SymbolListTreeViewNode _currentViewNode;

        /// <summary>
        /// Fires when the watched node swaps its list. The SymbolUseChanged subscription moves to
        /// the new list, and the grid and labels refresh only when the new list is non-null.
        /// </summary>
        private void OnCurrentViewNodePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // If SymbolList property changed, update UI IMMEDIATELY
            if (e.PropertyName == "SymbolList" && _currentViewNode != null)
            {
                // Unsubscribe from old symbol list
                if (_selectedSymbolList != null)
                {
                    _selectedSymbolList.SymbolUseChanged -= OnSymbolUseChanged;
                }

                // Update reference
                SelectedSymbolList = _currentViewNode.SymbolList;

                if (SelectedSymbolList != null)
                {
                    // Subscribe to new symbol list
                    SelectedSymbolList.SymbolUseChanged += OnSymbolUseChanged;
                    setControlState(SelectedSymbolList);
                    populateGridWithWatchlistData(SelectedSymbolList);
                }
            }
        }

        /// <summary>
        /// Symbols are matched ignoring case and only the first match is updated. Use is written
        /// only when it differs; the grid is not redrawn here.
        /// </summary>
        private void OnSymbolUseChanged(object sender, SymbolUseChangedEventArgs e)
        {
            // Sync the displayed clone when the use state changes in the model
            // Only sync that single symbol, don't replace the entire list
            var cloneToUpdate = symbolsCloneForDisplay.FirstOrDefault(
                s => s.Symbol.Equals(e.Symbol, StringComparison.OrdinalIgnoreCase));
            if (cloneToUpdate != null && cloneToUpdate.Use != e.Use)
            {
                cloneToUpdate.Use = e.Use;
            }
        }




        /// <summary>
        /// For a non-null list, btnDeleteCache.Enabled is first set from CanChangeDataProvider.
        /// setCacheControlsInfo, which runs next, sets it again from whether a cached snapshot
        /// exists, so that later value is the one that stays.
        /// </summary>
        private void setControlState(SymbolList symbolList)
        {
            if (symbolList == null)
            {
                setNullSymbolList();
                return;
            }
            else
            {
                btnDeleteCache.Enabled = symbolList?.CanChangeDataProvider ?? false;

                setCacheControlsInfo();

                setSourceDataInfo();

            
            }
        }

        /// <summary>
        /// Sizes the columns once the control has loaded; populateGridWithWatchlistData does the
        /// same after each rebind.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            gridView1.BestFitColumns();
        }

        /// <summary>
        /// Any error is logged at debug level and swallowed, so callers get no sign of a failed
        /// save.
        /// </summary>
        public void SaveLayoutToXML(string filename)
        {
            try
            {
                gridView1.SaveLayoutToXml(filename);
            }
            catch (Exception ex)
            {
 
                Log.Debug(ex, "Error saving as layout");
            }
        }

        /// <summary>
        /// A missing file is skipped silently, and read errors are logged and swallowed, leaving
        /// the current layout in place.
        /// </summary>
        public void RestoreLayoutFromXML(string filename)
        {
            try
            {
                if (File.Exists(filename))
                {
                    gridView1.RestoreLayoutFromXml(filename);
                }
            }
            catch (Exception ex)
            {
                Log.Debug(ex, "Error restoring as layout");
            }
        }

        /// <summary>
        /// A null list is ignored and the grid keeps its previous rows. Replacing
        /// symbolsCloneForDisplay also changes what headerCheckState and toggleAllSymbols operate
        /// on.
        /// </summary>
        private void populateGridWithWatchlistData(SymbolList symbolList)
        {
            if (symbolList != null)
            {
                symbolsCloneForDisplay = symbolList.GetResolvedSymbolInfos();
                gridControl1.DataSource = symbolsCloneForDisplay;
                gridView1.BestFitColumns();
            }
        }

        /// <summary>
        /// Copies only Use from the grid row to the list's entry with the same symbol; a symbol
        /// missing from SymbolInfoLookup is left alone.
        /// </summary>
        private void syncUse(SymbolInfo clone)
        {
            if (SelectedSymbolList == null || clone == null)
                return;

            if (SelectedSymbolList.SymbolInfoLookup.TryGetValue(clone.Symbol, out var symbol))
            {
                symbol.Use = clone.Use;
            }
        }

        /// <summary>
        /// Resets the lookup, the selection and the grid, blanks the four info labels with a single
        /// space, and disables the list-specific buttons directly. The saved settings key is not
        /// cleared.
        /// </summary>
        private void setNullSymbolList()
        {
            symbolListTreeLookupEditor1.EditValue = null;
            SelectedSymbolList = null;
            symbolsCloneForDisplay = new List<SymbolInfo>();
            gridControl1.DataSource = symbolsCloneForDisplay;
            string nullString = " ";

            lblListSource.Text = nullString;
            lblDataProvider.Text = nullString;
            lblLastUpdated.Text = nullString;
            lblCacheStatus.Text = nullString;
            btnDeleteCache.Enabled = false;
            btnUpdateList.Enabled = false;
            btnIntradayUpdate.Enabled = false;
            btnClearIntraday.Enabled = false;
        }

        /// <summary>
        /// CloseEditor ends any open cell edit, and the empty BeginUpdate/EndUpdate pair makes the
        /// view redraw.
        /// </summary>
        private void invalidate()
        {
            gridView1.CloseEditor();
            gridView1.BeginUpdate();
            gridView1.EndUpdate();
        }

        /// <summary>
        /// Reads Use from the selected list's own symbols, not the grid rows, and compares
        /// case-insensitively, so MSFT and msft both checked give one entry. With no list selected
        /// the set is empty.
        /// </summary>
        public HashSet<string> GetCheckedSymbols()
        {
            return new HashSet<string>(
                SelectedSymbolList?.GetSymbols()
                    .Where(s => s.Use)
                    .Select(s => s.Symbol)
                ?? Enumerable.Empty<string>(),
                StringComparer.OrdinalIgnoreCase);
        }
        #region Tooltip


        /// <summary>
        /// Only cells of the symbol grid get a tip. The CellToolTipInfo object is keyed by row
        /// handle and column, so moving to another cell produces a new tip.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != this.gridControl1) return;
            GridView view = gridControl1.GetViewAt(e.ControlMousePosition) as GridView;
            if (view == null) return;
            GridHitInfo hi = view.CalcHitInfo(e.ControlMousePosition);
            if (hi.InRowCell)
            {
                e.Info = new DevExpress.Utils.ToolTipControlInfo(new DevExpress.XtraGrid.Views.Base.CellToolTipInfo(hi.RowHandle, hi.Column, "cell"), getCellHintText(view, hi.RowHandle, hi.Column));
                return;
            }
        }

        /// <summary>
        /// Only the Symbol column yields text, namely that row's Name value. Other columns, DBNull
        /// cells and empty names all return an empty string, so no text is shown.
        /// </summary>
        private string getCellHintText(GridView view, int rowHandle, GridColumn col)
        {
            if (view.GetRowCellValue(rowHandle, col) == DBNull.Value) return string.Empty;

            System.Text.StringBuilder sb = new StringBuilder();
            if (col == colSymbol)
            {
                if (view.GetRowCellValue(rowHandle, colDescription) is string s && !string.IsNullOrEmpty(s))
                {
                    sb.Append(s);
                }
            }

            return sb.ToString();
        }
        #endregion

        #region Commands


        /// <summary>
        /// Shows the editor modally for a new list object; this control changes no selection and
        /// refreshes nothing afterwards.
        /// </summary>
        public void ExecuteNewSymbolListCommand(Command cmd)
        {
            var newlist = SymbolListManager.MakeNewJalveVelUserSymbolList();
            var dialog = new SymbolListEditorForm(newlist,DialogState.New);
            dialog.ShowDialog();

        }

        /// <summary>
        /// Waits for the cache build, refreshes the cache labels, then reports symbols the new
        /// snapshot lacks. cmd is not read, which lets showMissingItems call this with null.
        /// </summary>
        public async void ExecuteUpdateData(Command cmd)
        {
            await SelectedSymbolList?.UpdateCache();
            setCacheControlsInfo();
            showMissingItems();
        }

        /// <summary>
        /// Comparing with false means a null list gives false. The button is enabled only for a
        /// non-system list whose metadata allows data updates, and only while no task is running.
        /// </summary>
        public void UpdateUpdateData(Command cmd)
        {
            var enableUpdate = SelectedSymbolList?.IsSystemList == false;
            
            cmd.Enabled = enableUpdate && !TaskProgress.Instance.IsRunningTask && (SelectedSymbolList?.Metadata?.AllowDataUpdates ?? false);
        }

        /// <summary>
        /// The ListIdentifier is captured before the dialog so a rename can be detected afterwards.
        /// A rename reselects the list through the lookup by its new key; otherwise, including when
        /// dialog.SymbolList is null, the current list is refreshed in place.
        /// </summary>
        public void ExecuteEditSymbolListCommand(Command cmd)
        {
            if (SelectedSymbolList != null)
            {
                var oldlistname = SelectedSymbolList.ListIdentifier;
                var dialog = new SymbolListEditorForm(SelectedSymbolList,DialogState.Edit);
                dialog.ShowDialog();

                // Note, if filename is blank assume user aborted dialog, no changes made
                if (dialog.SymbolList != null && dialog.SymbolList.ListIdentifier != oldlistname)
                { 
                    // Set the symbol list using the composite key, not the ListIdentifier
                    // ListIdentifier is just the file path for file systems, but tree lookup needs the composite key
                    SetSymbolListByCompositeKey(dialog.SymbolList.NormalizedCompositeKey);
                    // Setting the symbol list causes refreshing of everything
                }
                else
                {
                    // Symbol list was actually edited, may need to update symbol checkmarks as well as refreshing whole UI
                    setControlState(SelectedSymbolList);
                    populateGridWithWatchlistData(SelectedSymbolList);

                    setCacheControlsInfo();
                }
            }

        }

        /// <summary>
        /// Editing needs only a selected list; system lists are included.
        /// </summary>
        public void UpdateEditSymbolListCommand(Command cmd)
        {
            cmd.Enabled = SelectedSymbolList != null;
        }

        /// <summary>
        /// Nothing happens without a selection or confirmation. The selection is cleared only when
        /// Delete succeeds; a thrown exception's message is shown as a warning and the list stays
        /// selected.
        /// </summary>
        public void ExecuteDeleteSymbolListCommand(Command cmd)
        {
            if (SelectedSymbolList == null) return;

            if (DialogResult.Yes == MessageBox.Show("Are you sure you want to delete the selected symbol list?", "Confirm Delete", MessageBoxButtons.YesNo))
            {
                try
                {
                    SelectedSymbolList.Delete();
                    setNullSymbolList();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

        }

        /// <summary>
        /// A null list makes the comparison false, so deleting is enabled only for a selected
        /// non-system list.
        /// </summary>
        public void UpdateDeleteSymbolListCommand(Command cmd)
        {
            var enableDelete = SelectedSymbolList?.IsSystemList == false;
                
            cmd.Enabled = enableDelete;
        }

        #endregion


        #region commands

        /// <summary>
        /// Only a running task or a missing list disables this; whether intraday data is enabled is
        /// checked when the command executes.
        /// </summary>
        public void UpdateIntradayUpdateData(Command cmd)
        {
            cmd.Enabled = TaskProgress.Instance.IsRunningTask == false && SelectedSymbolList != null;
        }


        /// <summary>
        /// Checks that intraday is enabled before doing anything. While the update runs,
        /// lblLastUpdated shows progress; on success setSourceDataInfo replaces that text, and on
        /// an exception the label shows an error and the exception is logged. The finally log runs
        /// on both paths, including after the return.
        /// </summary>
        public async void ExecuteIntradayUpdateData(Command cmd)
        {
            if (IntradayDataProviders.Instance.EnableIntraday == false)
            {
                MessageBox.Show("Intraday data is not enabled. To enable intraday data choose menu option \"Home->Enable Intraday\"", "Error", MessageBoxButtons.OK);
                return;
            }

            try
            {
                Log.Debug("Execute Intraday Try");
                lblLastUpdated.Text = "Updating Intraday";
                await SelectedSymbolList.UpdateOnDemand();
                setSourceDataInfo();
      
                return;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Execute Intraday Exception");
                lblLastUpdated.Text = "error updating intraday";
            }
            finally
            {
                Log.Debug("Execute Intraday Finally");
            }
        }

        /// <summary>
        /// Unlike the other update handlers, this one sets btnClearIntraday.Enabled directly and
        /// leaves cmd.Enabled unchanged. Only on a change from disabled to enabled does it hide the
        /// item and show it again.
        /// </summary>
        public void UpdateClearIntraday(Command cmd)
        {
            var newEnabled = 
                    TaskProgress.Instance.IsRunningTask == false &&
                    SelectedSymbolList?.IsActiveOnDemand == true;

            var previouslyEnabled = btnClearIntraday.Enabled;

            btnClearIntraday.Enabled = newEnabled;
            if (previouslyEnabled == false && newEnabled == true)
            {
                btnClearIntraday.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                btnClearIntraday.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

            }
             
        }
        /// <summary>
        /// After on-demand data is deactivated, setSourceDataInfo shows the provider's last date
        /// instead of the intraday count.
        /// </summary>
        public void ExecuteClearIntraday(Command cmd)
        {
            SelectedSymbolList?.DeactivateOnDemand();
            setSourceDataInfo();

        }

   
        #endregion commands

        /// <summary>
        /// Returns null when there is no focused row or its Symbol value is not a string.
        /// </summary>
        private string getFocusedRowSymbol()
        {
            return gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colSymbol) as string;
        }

        /// <summary>
        /// A click on the Use column header toggles every row. When all rows are checked it
        /// unchecks them all; when none or only some are checked it checks them all. For example, 3
        /// of 10 checked gives Indeterminate, so all 10 become checked.
        /// </summary>
        private void gridView1_Click(object sender, EventArgs e)
        {
            var args = e as MouseEventArgs;
            if (args == null)
                return;
            GridHitInfo hitInfo = gridView1.CalcHitInfo(args.Location);
            if (hitInfo.InColumn && hitInfo.Column == colUse)
            {
                bool next = headerCheckState != CheckState.Checked;
                toggleAllSymbols(next);
            }
        }

        /// <summary>
        /// Any double-click inside a row reports the focused row's symbol, which the click has
        /// already moved to that row.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            var args = e as MouseEventArgs;
            if (args == null)
                return;
            GridHitInfo hitInfo = gridView1.CalcHitInfo(args.Location);
            if (hitInfo.InRow)
            {
                string symbol = getFocusedRowSymbol();
                if (!string.IsNullOrEmpty(symbol))
                {
                    raiseSymbolDoubleClicked(symbol);
                }
            }
        }

        private void raiseSymbolDoubleClicked(string symbol)
        {
            SymbolDoubleClicked?.Invoke(this, new SymbolChangedEventArgs { Symbol = symbol, SymbolList = SelectedSymbolList });
        }

        /// <summary>
        /// PrevFocusedRowHandle equals int.MinValue, the grid's invalid row handle, when focus
        /// arrives from no row, so the first focus after binding raises no event.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            string symbol = getFocusedRowSymbol();
            if (!string.IsNullOrEmpty(symbol) && (e.PrevFocusedRowHandle != int.MinValue))
            {
                raiseSymbolChanged(symbol);
            }
        }
        private void raiseSymbolChanged(string symbol)
        {
            SymbolChanged?.Invoke(this, new SymbolChangedEventArgs { Symbol = symbol, SymbolList = SelectedSymbolList });
        }

        /// <summary>
        /// Derived from the rows on display. An empty list or no checked rows gives Unchecked, all
        /// checked gives Checked, and anything between gives Indeterminate; for example 10 rows
        /// with 3 checked is Indeterminate.
        /// </summary>
        private CheckState headerCheckState
        {
            get
            {
                if (symbolsCloneForDisplay.Count == 0)
                    return CheckState.Unchecked;
                int checkCount = symbolsCloneForDisplay.Count(s => s.Use);
                if (checkCount == 0)
                    return CheckState.Unchecked;
                if (checkCount == symbolsCloneForDisplay.Count)
                    return CheckState.Checked;
                return CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// Clearing the inner elements removes the caption and glyphs before the header background
        /// is painted. The checkbox is then drawn over the whole header. Handled stops the grid
        /// from painting the header again over it.
        /// </summary>
        void gridView1_CustomDrawColumnHeader(object sender, DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column != colUse)
                return;
            e.Info.InnerElements.Clear();
            e.Painter.DrawObject(e.Info);
            DrawCheckBox(e.Cache.Graphics, e.Bounds, headerCheckState);
            e.Handled = true;
        }

        /// <summary>
        /// A view info and painter are built from checkEdit on each paint. Checked maps to true,
        /// Unchecked to false and Indeterminate to null, and the box is laid out within the given
        /// rectangle.
        /// </summary>
        protected void DrawCheckBox(Graphics g, Rectangle r, CheckState state)
        {
            var checkedEditViewInfo = checkEdit.CreateViewInfo() as CheckEditViewInfo;
            var checkEditPainter = checkEdit.CreatePainter() as CheckEditPainter;
            checkedEditViewInfo.EditValue = state == CheckState.Checked ? true : state == CheckState.Unchecked ? false : (object)null;
            checkedEditViewInfo.Bounds = r;
            checkedEditViewInfo.CalcViewInfo(g);
            using (GraphicsCache cache = new GraphicsCache(g))
            {
                ControlGraphicsInfoArgs info = new ControlGraphicsInfoArgs(checkedEditViewInfo, cache, r);
                checkEditPainter.Draw(info);
            }
        }

        /// <summary>
        /// PostEditor commits the new check value to the row before it is read. The focused row is
        /// used because the edited row has focus. Negative row handles are skipped because they are
        /// not data rows.
        /// </summary>
        private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
        {
            // make sure editor is closed
            gridView1.PostEditor();
            // update model from current row
            int index = gridView1.FocusedRowHandle;
            if (index < 0)
                return;
            var row = gridView1.GetRow(index) as SymbolInfo;
            if (row != null)
            {
                syncUse(row);
                refreshHeaderCheckbox();
            }
        }

        /// <summary>
        /// Redrawing the whole view also repaints the header, where headerCheckState is
        /// recalculated.
        /// </summary>
        private void refreshHeaderCheckbox()
        {
            gridView1.Invalidate();
        }

        /// <summary>
        /// The data-update pair batches the changes so the grid refreshes once. Each row's Use is
        /// set and copied into the list through syncUse.
        /// </summary>
        private void toggleAllSymbols(bool check)
        {
            gridView1.BeginDataUpdate();

            foreach (var clone in symbolsCloneForDisplay)
            {
                clone.Use = check;
                // changing model
                syncUse(clone);
            }

            gridView1.EndDataUpdate();
            refreshHeaderCheckbox();
        }

        /// <summary>
        /// Runs the same steps as ExecuteUpdateData: cache build, cache labels, then the
        /// missing-items report.
        /// </summary>
        private async void btnUpdateCache_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await SelectedSymbolList?.UpdateCache();
            setCacheControlsInfo();
            showMissingItems();
        }

        /// <summary>
        /// Shows what the snapshot just made lacks of the list: the symbols it holds no bars for.
        /// The list's cache asks for every date, so the dates compared are the snapshot's own.
        /// </summary>
        private void showMissingItems()
        {
            // No snapshot means there is nothing to compare, so no report is shown.
            SnapshotInfoProxy snapshot = SelectedSymbolList?.CachedSnapshot;
            if (snapshot == null)
                return;
            // Symbols come from the selected list, and the date range is the snapshot's own
            // earliest to latest date.
            SnapshotMissingItemsReport report = SnapshotMissingItemsReport.Create(snapshot, SelectedSymbolList.GetSymbols().Select(s => s.Symbol), snapshot.EarliestDate, snapshot.LatestDate);
            // The form appears only when symbols or dates are missing. Choosing to create a new
            // snapshot calls ExecuteUpdateData, which ends in this method again, so the form can
            // reappear.
            if (report.IsMissingSymbols || report.IsMissingDates)
            {
                using (MissingItemsForm form = new MissingItemsForm(report))
                {
                    // Continue keeps the snapshot; a new snapshot reads the list's data again.
                    if (form.ShowDialog(this) == DialogResult.OK && form.checkEditCreate.Checked)
                        ExecuteUpdateData(null);
                }
            }
        }

        /// <summary>
        /// The pattern with var always matches, so the null check alone decides between showing the
        /// cached date range with delete enabled and showing direct access with delete disabled.
        /// With no list selected, both text labels at the end are set to null.
        /// </summary>
        private void setCacheControlsInfo()
        {

            if (SelectedSymbolList?.CachedSnapshot is var snapshot && snapshot != null)
            {
                lblCacheStatus.Text = snapshot.EarliestDate.ToShortDateString() + " - " + snapshot.LatestDate.ToShortDateString();
                btnDeleteCache.Enabled = true;
            }
            else
            {
                btnDeleteCache.Enabled = false;
                lblCacheStatus.Text = "Not cached - direct access";
            }

            lblDataProvider.Text = SelectedSymbolList?.GetPriceDataProvider()?.Name;
            lblListSource.Text = SelectedSymbolList?.SymbolListSourceDisplayName;
        }

        /// <summary>
        /// Sets the list source control info asynchronously without blocking the UI.
        /// </summary>
        private void setSourceDataInfo()
        {
            // The list and provider are captured first so the continuation can tell whether the
            // selection changed while the last date was fetched. The continuation runs on the
            // synchronization context captured here, so this must be called from the UI thread; a
            // result for a list no longer selected is discarded. When the list has on-demand data,
            // the label shows that instead, such as Intraday Updated [45/50] followed by the short
            // update time, where 45 of the list's 50 symbols have intraday bars.
            var symbolList = SelectedSymbolList;
            var priceDataProvider = symbolList?.GetPriceDataProvider();
            if (priceDataProvider == null)
            {
                lblLastUpdated.Text = "Not specified";
                return;
            }

            // Show loading indicator while fetching async
            lblLastUpdated.Text = "Loading...";

            // Capture symbolList reference to avoid stale data if selection changes
            // Run on background thread to avoid blocking UI
            Task.Run(() => priceDataProvider.GetLastDate())
                .ContinueWith(t =>
                {
                    // Only update UI if this is still the current symbol list
                    if (SelectedSymbolList != symbolList)
                        return;

                    var lastDate = t.Result;
                    if (lastDate != null)
                        lblLastUpdated.Text = lastDate.Value.ToShortDateString();
                    else
                        lblLastUpdated.Text = "Not specified";

                    // Update intraday info if available
                    if (symbolList.OnDemandData is { } onDemand)
                        lblLastUpdated.Text = $"Intraday Updated [{onDemand.OnDemandBars.Count}/{symbolList.GetSymbols().Count}] {onDemand.DateAndTimeUpdated.ToShortTimeString()}";
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Deletes the list's cache, then refreshes the labels, which then show direct access.
        /// </summary>
        private void btnDeleteCache_Click(object sender, EventArgs e)
        {
            SelectedSymbolList?.DeleteCache();
            setCacheControlsInfo();
        }


        /// <summary>
        /// For a selected non-system list whose file exists, Explorer opens with that file
        /// highlighted through /select. A missing file only shows a warning. With no node or a
        /// system list, the user symbol lists folder opens if it exists. No process starts when
        /// argument stays empty, and any exception is shown in an error box.
        /// </summary>
        public void OpenWindowsFolderAndSelectFile()
        {
            try
            {

                var symbolListComposite = symbolListTreeLookupEditor1.EditValue?.ToString();

                var treeviewnode = SymbolListManager.Instance.SymbolListViewModel.FindNodeByCompositeKey(symbolListComposite);
                
                string argument = string.Empty;
                // Construct the argument to highlight a specific file
                if (treeviewnode != null && !treeviewnode.SymbolList.IsSystemList)
                {
                    var fullPath = Path.GetFullPath(treeviewnode.SymbolList.ListIdentifier);
                    if(File.Exists(fullPath))
                        argument = "/select, \"" + fullPath + "\"";
                    else

                        MessageBox.Show("File not found: " + fullPath, "File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else 
                {
                    // System folder case - get the path of the user symbol list folder - open and dont highlight

                    var user_files_folder = PathResolver.UserSymbolListsDir;

                    if (Directory.Exists(user_files_folder))
                        argument = user_files_folder;
                    else
                        MessageBox.Show("Symbol Lists folder not found: " + user_files_folder, "Folder Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }

                        // Start an explorer.exe process with the argument
                        
                if (!string.IsNullOrEmpty(argument))
                    Process.Start("explorer.exe", argument);

            }
            catch (Exception ex)
            {
                MessageBox.Show("An error occurred: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Opens Explorer for the selected list's file, or for the user symbol lists folder.
        /// </summary>
        private void btnOpenSymbolListsFolder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenWindowsFolderAndSelectFile();
        }


    }



}
