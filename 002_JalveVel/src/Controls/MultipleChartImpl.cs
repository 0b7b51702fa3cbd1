/*
 * Hosts a set of bar-series charts inside one DevExpress layout control and keeps them in step. It
 * builds, adds, splits, flips and resets the chart panels, saves and restores their arrangement as
 * XML, and drives replay mode from a shared date editor. The layout control is never held in a
 * field: each operation finds it again among the host's child controls, and getCharts rebuilds the
 * chart list from its items, so both always reflect the current tree. Symbol selections flow both
 * ways through the SymbolChangedObservable singleton: chart clicks and drawn objects publish to
 * it, and OnNext applies incoming layout selections. OnLoad must run after construction, because
 * restoring saved state replaces the single starting chart, and click handlers are attached only
 * after that.
 */
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using JalveVel.Business;
using JalveVel.Controls.BarChart;
using JalveVel.Controls.BarChart.Objects;
using JalveVel.Controls.BarChart.Win;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Properties;
using JalveVel.Reports;
using Serilog;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace JalveVel.Controls
{
    /// <summary>
    /// Implements the behaviour behind an IMultipleChart host, which supplies the bar items,
    /// editors, layout picker and container control that this class reads and changes. It observes
    /// symbol changes so that selections published elsewhere can reach its charts.
    /// </summary>
    internal class MultipleChartImpl : IObserver<SymbolChangedObservable>
    {
        /// <summary>
        /// The host whose Control contains the layout control, and whose bar items carry the replay
        /// date and replay toggle values read throughout this class.
        /// </summary>
        IMultipleChart multipleChart;

        /// <summary>
        /// Symbol whose replay dates were last loaded into availableReplayDatesCache. It is
        /// compared case-insensitively, so a change of the first chart's symbol triggers a reload.
        /// </summary>
        string replaySymbolCache = null;
        /// <summary>
        /// Dates from the first chart's history for replaySymbolCache, reused by the step buttons
        /// and the calendar bounds. The step buttons sort this list in place, so its order is
        /// whatever the last step left.
        /// </summary>
        List<DateTime> availableReplayDatesCache = null;

        /// <summary>
        /// resetToOneChart runs before the replay date is set here, so it reads whatever values the
        /// host's replay date and toggle items already hold. Date editor setup happens between
        /// BeginInit and EndInit on the repository item and its calendar properties.
        /// </summary>
        internal MultipleChartImpl(IMultipleChart multipleChart)
        {
            this.multipleChart = multipleChart;

            // Setup the events for the multi chart layout picker
            this.multipleChart.MultiChartLayoutPicker.LoadLayout += new EventHandler<LoadLayoutEventArgs>(multiChartLayoutPicker1_LoadLayout);
            this.multipleChart.MultiChartLayoutPicker.Cancel += new EventHandler<EventArgs>(multiChartLayoutPicker1_Cancel);
            this.multipleChart.MultiChartLayoutPicker.OK += new EventHandler<EventArgs>(multiChartLayoutPicker1_OK);

            // Setup intial layout
            resetToOneChart();

            // Setup replay date
            RepositoryItemDateEdit repositoryItemDateEdit = multipleChart.BarEditItemReplayDate.Edit as RepositoryItemDateEdit;

            ((ISupportInitialize)repositoryItemDateEdit).BeginInit();
            ((ISupportInitialize)repositoryItemDateEdit.CalendarTimeProperties).BeginInit();
            // This runs before the EditValueChanged handler below is attached, so today's date
            // reaches the charts without that handler switching replay mode on.
            SetReplayModeDate(DateTime.Now.Date);
            repositoryItemDateEdit.BeforePopup += new EventHandler(RepositoryItemDateEdit_BeforePopup);
            multipleChart.BarEditItemReplayDate.EditValueChanged += new EventHandler(barEditItemReplayDate_EditValueChanged);
            ((ISupportInitialize)repositoryItemDateEdit).EndInit();
            ((ISupportInitialize)repositoryItemDateEdit.CalendarTimeProperties).EndInit();

            // Registers for selections published by any source. OnNext ignores the ones this
            // instance publishes itself.
            SymbolChangedObservable.Instance.Subscribe(this);
        }

        private void RepositoryItemDateEdit_BeforePopup(object sender, EventArgs e)
        {
            RepositoryItemDateEdit repositoryItemDateEdit = multipleChart.BarEditItemReplayDate.Edit as RepositoryItemDateEdit;
        }

        /// <summary>
        /// Restores the last saved arrangement, if any, with layout suspended on the host so the
        /// rebuild is laid out once. The finally block resumes layout even when the restore or the
        /// hookup throws.
        /// </summary>
        internal void OnLoad(EventArgs e)
        {
            multipleChart.ScaleForDPI();
            multipleChart.SuspendLayout();
            try
            {
                // Replay controls start enabled or disabled according to the toggle's current
                // value.
                setReplayControlsEnabledState();
                XElement chartArrangement = MultiChartArrangementLibrary.LoadSavedState();
                if (chartArrangement != null)
                {
                    // Guard the restore attempt: if it fails, quarantine the saved state
                    // so the next launch starts clean instead of failing again.
                    MultiChartArrangementLibrary.BeginRestoreAttempt();
                    try
                    {
                        deserializeArrangement(chartArrangement);
                        MultiChartArrangementLibrary.EndRestoreAttempt();
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex, "Error restoring saved chart arrangement");
                        MultiChartArrangementLibrary.QuarantineSavedState("restore failed");
                        // Falls back to a single chart so the window still has a working layout
                        // after a failed or partial rebuild.
                        resetToOneChart();
                    }
                }
                // Events are attached after any restore because charts rebuilt from saved state
                // have no ChartAreaClicked handler. On the fallback path, the chart built by
                // resetToOneChart already has one, and hookupChartEvents keeps it to a single one.
                hookupChartEvents();
            }
            finally
            {
                multipleChart.ResumeLayout();
            }
        }

        public void CancelTopMost()
        {
            multipleChart.CancelTopMost();
        }

        /// <summary>
        /// Removing before adding leaves each chart with exactly one subscription to this handler.
        /// That holds whether the chart had none (deserialized charts) or one (charts from newChart
        /// or resetToOneChart), so repeated calls never multiply notifications.
        /// </summary>
        private void hookupChartEvents()
        {
            foreach (var bsc in GetCharts())
            {
                bsc.BarSeriesChart.ChartAreaClicked -= new EventHandler<SymbolClickedEventArgs>(BarSeriesChart_ChartAreaClicked);
                bsc.BarSeriesChart.ChartAreaClicked += new EventHandler<SymbolClickedEventArgs>(BarSeriesChart_ChartAreaClicked);
            }
        }

        private void BarSeriesChart_ChartAreaClicked(object sender, SymbolClickedEventArgs e)
        {
            // Call method to notify listeners that a symbol has been selected
            raiseChartAreaClicked(e);

        }

        /// <summary>
        /// Publishes the click to all observers first, as a one-item selection with this instance
        /// as source so that OnNext here skips it. It then raises the host's own event.
        /// </summary>
        private void raiseChartAreaClicked(SymbolClickedEventArgs e)
        {
            SymbolChangedObservable.Instance.SetNewSymbol(this, new SymbolSelectionChangedEventArgs()
            {
                SymbolSelection = new List<SymbolClickedEventArgs>()
                    {
                        e
                    }
            });
            multipleChart.RaiseChartAreaClicked(e);
        }

        public void ClearAllDrawings()
        {
            foreach (var bsc in GetCharts())
            {
                bsc.BarSeriesChart.ClearAllDrawings();
            }
        }

        /// <summary>
        /// Applies a published selection to every chart. Only the first entry of SymbolSelection is
        /// used, so an empty list throws. A non-default Date takes priority over EntryDate for the
        /// replay date: a selection with Date unset and EntryDate set moves replay to the entry
        /// date, and one with neither leaves the replay date unchanged.
        /// </summary>
        public void SetLayout(SymbolSelectionChangedEventArgs args)
        {
            SymbolClickedEventArgs psa = args.SymbolSelection[0];
            ClearAllDrawings();

            if (psa.Date.HasValue && psa.Date.Value != default(DateTime))
                SetReplayModeDate(psa.Date.Value);
            else if (psa.EntryDate.HasValue)
                SetReplayModeDate(psa.EntryDate.Value);

            foreach (var bsc in GetCharts())
            {
                bsc.BarSeriesChart.ClearAllDrawings();
                ChartLayoutSettings cls = psa.ChartLayoutSettings;
                // With layout settings the chart takes their layout and drawings; without them,
                // any layout symbol override on the chart control is cleared.
                if (cls != null)
                {
                    bsc.BarSeriesChart.SetLayout(cls);
                    bsc.BarSeriesChart.SetDrawings(cls.ChartDrawings);
                }
                else
                {
                    bsc.BarSeriesChart.BarChartControl.LayoutSymbolOverride = null;
                }

                // Each chart gets its own context carrying the source workbook, which may be null.
                ChartContext context = new ChartContext();
                context.Workbook = args.SourceWorkbook;
                bsc.BarSeriesChart.Context = context;

                // Data manager resolution runs only for charts linked to template layouts. A
                // provider named in the workbook wins, the selection's own DataManagerBase is the
                // fallback, and if neither is found the chart keeps its current data manager.
                if (bsc.BarSeriesChart.LinkTemplateChartLayouts)
                {
                    DataManagerBase sharedDataManager = null;

                    if (args.SourceWorkbook != null)
                    {
                        // First try the named range on the current workbook, then on its worksheets
                        IRange chartDataProviderRange = args.SourceWorkbook.Names["ER_SETTING_DATAPROVIDERNAME"]?.RefersToRange
                            ?? args.SourceWorkbook.Worksheets.Cast<IWorksheet>().Select(ws => ws.Names["ER_SETTING_DATAPROVIDERNAME"]?.RefersToRange).FirstOrDefault(r => r != null);

                        // The null-conditional steps yield null when the range, its value or its
                        // text is missing. Surrounding whitespace is trimmed before the provider
                        // lookup.
                        string providerName = chartDataProviderRange?.Value?.ToString()?.Trim();

                        // Look up the data provider by its global name
                        if (!string.IsNullOrEmpty(providerName))
                        {
                            PriceDataProvider package = Providers.GetDataProviderByGlobalName(providerName);
                            if (package != null)
                                sharedDataManager = package.DataManager;
                        }
                    }
                    // Fallback: use the DataManagerBase directly from context
                    if (sharedDataManager == null && psa.DataManager is DataManagerBase dmb)
                        sharedDataManager = dmb;

                    if (sharedDataManager != null)
                        bsc.BarSeriesChart.SetDataManager(sharedDataManager);
                }

                // finally, set any remaining symbol from the call that is not included in the chartsettings
                if (!string.IsNullOrEmpty(psa.Symbol))
                    bsc.BarSeriesChart.Symbol = psa.Symbol;

                // Annotations are rebuilt for each chart from the same selection.
                SetSystemGeneratedAnnotations(psa, bsc.BarSeriesChart);
            }
        }

        /// <summary>
        /// Builds one annotation source from the selection, choosing the first case that applies.
        /// With EntryDate present it builds a trade item. With Date present it builds a dated event
        /// labelled with EventAnnotationText, or "Edge Event" if that text is empty. With only the
        /// text present it builds an undated event; otherwise it sets just the symbol. For example,
        /// a selection with Date set and no text yields an event labelled "Edge Event".
        /// </summary>
        public void SetSystemGeneratedAnnotations(SymbolClickedEventArgs clickedArgs, BarSeriesChart chart)
        {
            ChartLinkSource clsa = new ChartLinkSource();
            if (clickedArgs.EntryDate.HasValue)
            {
                TradeListItem tli = new TradeListItem();
                tli.Symbol = clickedArgs.Symbol;
                if (clickedArgs.EntryDate.HasValue)
                {
                    tli.EntryDate = clickedArgs.EntryDate.Value;
                    // Entry price, exit date and exit price are copied only when present, so
                    // missing values keep the TradeListItem's own defaults.
                    if (clickedArgs.EntryPrice.HasValue)
                        tli.EntryPrice = clickedArgs.EntryPrice.Value;

                    if (clickedArgs.ExitDate.HasValue)
                        tli.ExitDate = clickedArgs.ExitDate.Value;

                    if (clickedArgs.ExitPrice.HasValue)
                        tli.ExitPrice = clickedArgs.ExitPrice.Value;

                    tli.ExitReasonText = clickedArgs.ExitReasonText;

                }
                clsa.TradeListItem = tli;
            }
            else if (clickedArgs.Date.HasValue)
            {
                if (!string.IsNullOrEmpty(clickedArgs.EventAnnotationText))
                {
                    clsa.Symbol = clickedArgs.Symbol;
                    clsa.Date = clickedArgs.Date;
                    clsa.EventText = clickedArgs.EventAnnotationText;
                }
                else
                {
                    clsa.Symbol = clickedArgs.Symbol;
                    clsa.Date = clickedArgs.Date;
                    clsa.EventText = "Edge Event";
                }
            }
            else if (!string.IsNullOrEmpty(clickedArgs.EventAnnotationText))
            {
                clsa.Symbol = clickedArgs.Symbol;
                // Date is null on this branch, because the branch above takes every selection that
                // has a Date value.
                clsa.Date = clickedArgs.Date;
                clsa.EventText = clickedArgs.EventAnnotationText;
            }
            else
            {
                clsa.Symbol = clickedArgs.Symbol;
            }

            chart.SetSystemGeneratedAnnotations(clsa);
        }

        /// <summary>
        /// Returns the first LayoutControl among the host's direct children, or null if there is
        /// none. Callers other than getCharts use the result directly, so they rely on one being
        /// present.
        /// </summary>
        private LayoutControl findLayoutControl()
        {
            LayoutControl layoutControl = null;
            foreach (Control c in multipleChart.Control.Controls)
            {
                if (c is LayoutControl)
                {
                    layoutControl = c as LayoutControl;
                    break;
                }
            }
            return layoutControl;
        }

        public List<BarSeriesChartPanels> GetCharts()
        {
            return getCharts();
        }

        /// <summary>
        /// Collects the panel of each layout item whose control is a BarSeriesChartPanels, in the
        /// layout control's item order. Splitters and other items are skipped, and a missing layout
        /// control gives an empty list.
        /// </summary>
        private List<BarSeriesChartPanels> getCharts()
        {
            List<BarSeriesChartPanels> list = new List<BarSeriesChartPanels>();
            LayoutControl layoutControl = findLayoutControl();
            if (layoutControl != null)
            {
                foreach (BaseLayoutItem item in layoutControl.Items)
                {
                    if (item is LayoutControlItem)
                    {
                        BarSeriesChartPanels bsc = getChartFromLayoutItem(item as LayoutControlItem);
                        if (bsc != null)
                        {
                            list.Add(bsc);
                        }
                    }
                }
            }
            return list;
        }

        private BarSeriesChartPanels getChartFromLayoutItem(LayoutControlItem item)
        {
            return (item.Control as BarSeriesChartPanels);
        }

        public void SaveSettings()
        {
            // Save the current multichart arrangement to the "last used" state.
            // This record is rewritten whenever the service app is exited, so a
            // failure here must never block the exit. Note this is independent of
            // the user's "My Chart Arrangements" default, which is set only via the
            // explicit Save Arrangement command.
            XElement chartArrangement = serializeArrangement("lastUsed", "Last Used Arrangements");
            try
            {
                MultiChartArrangementLibrary.SaveCurrentState(chartArrangement);
            }
            catch (Exception ex)
            {
                // The error is logged at debug level and swallowed, so closing continues.
                Log.Debug(ex, "Error during save of current chart arrangement state");
            }
        }

        public void RestoreCurrentSettings()
        {
            restoreSettings();
        }

        public void RestoreDefaultSettings()
        {
            restoreSettings();
        }

        private void restoreSettings()
        {
        }

        public void UpdateToggleChartPanels(Command cmd)
        {
        }

        /// <summary>
        /// Creates a chart that copies formulas, render type, area percentages and template-link
        /// flags from the last chart in the list, after telling that chart to save its properties.
        /// With no existing charts it returns a bare chart that has only the AfterObjectCreated
        /// handler. The click handler is attached only in the copying branch, and hookupChartEvents
        /// later replaces it rather than adding a second one.
        /// </summary>
        private BarSeriesChartPanels newChart()
        {
            BarSeriesChartPanels chart = new BarSeriesChartPanels();
            chart.BarSeriesChart.AfterObjectCreated += new ObjectEventHandler(BarSeriesChart_AfterObjectCreated);
            List<BarSeriesChartPanels> all = getCharts();
            if (all.Count > 0)
            {
                BarSeriesChart last = all[all.Count - 1].BarSeriesChart;
                last.BarChartControl.SaveChartProperties();
                chart.BarSeriesChart.BarChartControl.DefaultFormulas = last.BarChartControl.DefaultFormulas;
                chart.BarSeriesChart.BarChartControl.StockRenderType = last.BarChartControl.StockRenderType;
                chart.BarSeriesChart.BarChartControl.AreaPercent = last.BarChartControl.AreaPercent;
                chart.BarSeriesChart.LinkTemplateChartLayouts = last.LinkTemplateChartLayouts;
                chart.BarSeriesChart.LinkTemplateChartSymbol = last.LinkTemplateChartSymbol;
                chart.BarSeriesChart.ChartAreaClicked += new EventHandler<SymbolClickedEventArgs>(BarSeriesChart_ChartAreaClicked);
            }
            return chart;
        }

        /// <summary>
        /// Adds a new chart below the whole arrangement. It finds the root item whose bottom edge
        /// is lowest, inserts a splitter below it, then puts the chart below the splitter. Names
        /// follow the chart count: with two charts, the splitter is "Splitter 2" and the new chart
        /// is "Chart 3" in item "Chart 3 Layout".
        /// </summary>
        public void barButtonItemAddBottom_ItemClick(object sender, ItemClickEventArgs e)
        {
            LayoutControl layout = findLayoutControl();
            layout.BeginUpdate();

            int index = getCharts().Count;

            BaseLayoutItem bottomMostItem = null;
            foreach (BaseLayoutItem item in layout.Root.Items)
            {
                if (bottomMostItem == null)
                    bottomMostItem = item;

                // Because the test is >=, the later item in Root.Items wins a tie for the lowest
                // bottom edge.
                if ((item.Location.Y + item.Size.Height) >= (bottomMostItem.Location.Y + bottomMostItem.Size.Height))
                    bottomMostItem = item;

            }

            // A root with no items leaves the layout unchanged.
            if (bottomMostItem != null)
            {
                SplitterItem splitter = new SplitterItem(layout.Root);
                splitter.AllowHotTrack = true;
                splitter.Name = string.Format("Splitter {0}", index);
                splitter.Move(bottomMostItem, InsertType.Bottom);

                LayoutControlItem item = new LayoutControlItem(layout.Root, false);
                BarSeriesChartPanels chart = newChart();
                chart.Name = string.Format("Chart {0}", index + 1);
                item.Control = chart;
                item.Name = string.Format("Chart {0} Layout", index + 1);
                item.TextVisible = false;
                item.AllowHotTrack = true;
                item.Move(splitter, InsertType.Bottom);
            }

            // EndUpdate applies the inserted splitter and chart together, and BestFit is called
            // only after that.
            layout.EndUpdate();
            layout.BestFit();
        }

        /// <summary>
        /// Mirrors the bottom case along the X axis. The item with the rightmost edge gets a
        /// splitter to its right, then the new chart to the right of the splitter, with names
        /// numbered the same way.
        /// </summary>
        public void barButtonItemAddRight_ItemClick(object sender, ItemClickEventArgs e)
        {
            LayoutControl layout = findLayoutControl();
            layout.BeginUpdate();

            int index = getCharts().Count;

            BaseLayoutItem rightMostItem = null;
            foreach (BaseLayoutItem item in layout.Root.Items)
            {
                if (rightMostItem == null)
                    rightMostItem = item;

                if ((item.Location.X + item.Size.Width) >= (rightMostItem.Location.X + rightMostItem.Size.Width))
                    rightMostItem = item;

            }

            if (rightMostItem != null)
            {
                SplitterItem splitter = new SplitterItem(layout.Root);
                splitter.AllowHotTrack = true;
                splitter.Name = string.Format("Splitter {0}", index);
                splitter.Move(rightMostItem, InsertType.Right);

                LayoutControlItem item = new LayoutControlItem(layout.Root, false);
                BarSeriesChartPanels chart = newChart();
                chart.Name = string.Format("Chart {0}", index + 1);
                item.Control = chart;
                item.Name = string.Format("Chart {0} Layout", index + 1);
                item.TextVisible = false;
                item.AllowHotTrack = true;
                item.Move(splitter, InsertType.Right);
            }

            layout.EndUpdate();
            layout.BestFit();
        }

        public void barButtonItemResetToOne_ItemClick(object sender, ItemClickEventArgs e)
        {
            SecurityChartPopupManager.Instance.CancelTopMost();
            if (DialogResult.Yes == XtraMessageBox.Show("Are you sure you want to reset to a single chart arrangement?", "Reset Chart", MessageBoxButtons.YesNo))
            {
                resetToOneChart();
            }
        }

        /// <summary>
        /// Replaces the whole layout with a single chart. The symbol carries over from the last
        /// existing chart, or comes from the default chart symbol setting when there are none, as
        /// on first construction. Formulas come from the default layout's area scripts, falling
        /// back to "MAIN" when that layout can't be found. Area percentages are applied only when
        /// the layout defines them.
        /// </summary>
        private void resetToOneChart()
        {
            multipleChart.SuspendLayout();
            try
            {
                string symbol = SeriesChartSettings.Default.DefaultChartSymbol;
                List<BarSeriesChartPanels> all = getCharts();
                if (all.Count > 0)
                {
                    symbol = all[all.Count - 1].BarSeriesChart.Symbol;
                }

                foreach (BarSeriesChartPanels bsc in all)
                {
                    // Old panels are disposed before a new layout control replaces the old one.
                    bsc.Dispose();
                }

                BarSeriesChartPanels chart = new BarSeriesChartPanels();
                chart.BarSeriesChart.AfterObjectCreated += new ObjectEventHandler(BarSeriesChart_AfterObjectCreated);

                ChartLayoutSettings chartLayout = ChartLayoutPicker.FindLayoutByName(SeriesChartSettings.Default.DefaultChartLayout);
                chart.BarSeriesChart.BarChartControl.DefaultFormulas = chartLayout?.AreaScripts ?? "MAIN";
                if (chartLayout != null && chartLayout.AreaPercents != null)
                {
                    chart.BarSeriesChart.BarChartControl.AreaPercent = chartLayout.AreaPercents;
                }
                chart.BarSeriesChart.Symbol = symbol;
                // Replay date and toggle are taken from the host bar items, so the new chart
                // matches the current replay settings. These casts require the two EditValues to
                // already hold a DateTime and a bool.
                chart.BarSeriesChart.SetReplayModeDate((DateTime)multipleChart.BarEditItemReplayDate.EditValue);
                chart.BarSeriesChart.UseReplayMode = (bool)multipleChart.BarEditItemUseReplayMode.EditValue;
                chart.BarSeriesChart.ChartAreaClicked += new EventHandler<SymbolClickedEventArgs>(BarSeriesChart_ChartAreaClicked);

                LayoutControl layoutControl = findLayoutControl();

                // On first construction findLayoutControl returns null, and removing null from a
                // WinForms control collection does nothing. This same path therefore serves both
                // the first build and later resets.
                multipleChart.Control.Controls.Remove(layoutControl);
                layoutControl = new LayoutControl();
                layoutControl.OptionsView.AllowHotTrack = true;
                layoutControl.Dock = DockStyle.Fill;
                multipleChart.Control.Controls.Add(layoutControl);
                // Child index 0 puts the layout control at the front of the z-order. With
                // DockStyle.Fill it is docked last, so it fills the space left by the host's other
                // docked controls.
                multipleChart.Control.Controls.SetChildIndex(layoutControl, 0);

                layoutControl.BeginUpdate();
                layoutControl.Root.Clear();
                layoutControl.Clear();

                LayoutControlItem layout = layoutControl.Root.AddItem();
                chart.Name = string.Format("Chart {0}", 1);
                layout.Control = chart;
                layout.Name = string.Format("Chart {0} Layout", 1);
                layout.TextVisible = false;
                layout.AllowHotTrack = true;
                layoutControl.EndUpdate();
            }
            finally
            {
                multipleChart.ResumeLayout();
            }
        }

        private void flipLayout()
        {
            LayoutControl layoutControl = findLayoutControl();
            layoutControl.Root.FlipLayout();
        }

        private void rotateLayout()
        {
            LayoutControl layoutControl = findLayoutControl();
            layoutControl.Root.RotateLayout();
        }

        public void barButtonItemFlip_ItemClick(object sender, ItemClickEventArgs e)
        {
            flipLayout();
        }

        public void barButtonItemRotate_ItemClick(object sender, ItemClickEventArgs e)
        {
            rotateLayout();
        }

        /// <summary>
        /// Builds the horizontal flip from rotate, flip and rotate inside one update, so only the
        /// final arrangement is laid out before BestFit.
        /// </summary>
        public void barButtonItemFlipHorizontal_ItemClick(object sender, ItemClickEventArgs e)
        {
            LayoutControl layoutControl = findLayoutControl();
            layoutControl.BeginUpdate();
            rotateLayout();
            flipLayout();
            rotateLayout();
            layoutControl.EndUpdate();
            layoutControl.BestFit();

        }

        private void multiChartLayoutPicker1_OK(object sender, EventArgs e)
        {
        }

        // Cancel: closes the menus without loading a MultiChart layout
        private void multiChartLayoutPicker1_Cancel(object sender, EventArgs e)
        {
            multipleChart.BarManager.CloseMenus();
        }

        // LoadLayout:  Loads the MultiChart layout selected in the controller into the MultiChart
        private void multiChartLayoutPicker1_LoadLayout(object sender, LoadLayoutEventArgs e)
        {
            multipleChart.BarManager.CloseMenus();
            XElement chartArrangement = MultiChartArrangementLibrary.GetChartArrangement(e.Category, e.Name);
            // Existing charts are disposed only once the arrangement is found, so a missing
            // arrangement leaves the current charts intact.
            if (chartArrangement != null)
            {
                foreach (BarSeriesChartPanels bsc in getCharts())
                {
                    bsc.Dispose();
                }

                deserializeArrangement(chartArrangement);
                // Deserialized charts have no click handler, so events are attached after the
                // rebuild.
                hookupChartEvents();
            }
            else
            {
                MessageBox.Show("Unable to find the selected chart arrangement");
            }
        }

        public void popupControlContainer1_Popup(object sender, EventArgs e)
        {
            // The mainform (AttachForm) must be visible in order to do this
            PopupHelper.AllowClosePopupOnModalFormShow = false;
            SecurityChartPopupManager.Instance.CancelTopMost();
            multipleChart.MultiChartLayoutPicker.LoadLayoutsFromFileSystem();
        }

        /// <summary>
        /// Saves to the "My Chart Arrangements" category under the name typed in the dialog.
        /// Cancelling the dialog saves nothing.
        /// </summary>
        public void barButtonItemSaveArrangement_ItemClick(object sender, ItemClickEventArgs e)
        {
            multipleChart.BarManager.CloseMenus();
            ChartLayoutSaveAsForm form = new ChartLayoutSaveAsForm();
            form.Text = "Save Multi-Chart Arrangement";
            form.Message = "Name your multi-chart arrangement";
            form.ShowSymbolField = false;
            if (DialogResult.OK == form.ShowDialog())
            {
                string name = form.txtName.Text;
                MultiChartArrangementLibrary.SaveMyArrangement(serializeArrangement(name, "My Chart Arrangements"));
            }
        }

        /// <summary>
        /// Produces a ChartArrangement element with Name and Category attributes and two children.
        /// LayoutXml wraps the layout control's own saved layout XML, and Charts holds one
        /// serialized element per chart, in getCharts order. deserializeArrangement reads back the
        /// same Charts and LayoutXml children.
        /// </summary>
        private XElement serializeArrangement(string name, string category)
        {
            XElement chartArrangement = new XElement("ChartArrangement");
            chartArrangement.SetAttributeValue("Name", name);
            chartArrangement.SetAttributeValue("Category", category);

            LayoutControl layoutControl = findLayoutControl();
            Stream stream = new MemoryStream();
            layoutControl.SaveLayoutToStream(stream);
            // Rewinds the stream so XElement.Load reads the saved layout from its start.
            stream.Seek(0, SeekOrigin.Begin);
            XElement arrangement = XElement.Load(stream);
            XElement elmLayout = new XElement("LayoutXml");
            elmLayout.Add(arrangement);

            XElement assos = new XElement("Charts");
            foreach (BarSeriesChartPanels bsc in getCharts())
            {
                XElement chart = bsc.BarSeriesChart.Serialize();
                assos.Add(chart);
            }

            chartArrangement.Add(elmLayout);
            chartArrangement.Add(assos);

            return chartArrangement;
        }

        /// <summary>
        /// Rebuilds the charts from saved XML into a fresh layout control, adding one panel per
        /// Chart element and then restoring the saved geometry over them. A chart that fails to
        /// deserialize is skipped and counted, and a geometry failure counts as one more. Any
        /// nonzero count quarantines the saved state. Failures outside those two try blocks, such
        /// as a missing Charts or LayoutXml element, propagate to the caller.
        /// </summary>
        private void deserializeArrangement(XElement chartArrangement)
        {

            XElement charts = chartArrangement.Element("Charts");

            LayoutControl layoutControl = findLayoutControl();

            // The old layout is cleared of items and controls and detached before a new one takes
            // its place at child index 0. This is the same front position that resetToOneChart
            // uses.
            layoutControl.Clear(true, true);
            multipleChart.Control.Controls.Remove(layoutControl);
            layoutControl = new LayoutControl();

            layoutControl.BeginUpdate();
            layoutControl.OptionsView.AllowHotTrack = true;

            // Dragons! This code "magically" produces a new tree containing the chart layout and the associates
            // without the chart duplicating symbols, volume, studies, selected symbol, or custom symbol overrides (mostly)
            layoutControl.Dock = DockStyle.Fill;
            multipleChart.Control.Controls.Add(layoutControl);
            multipleChart.Control.Controls.SetChildIndex(layoutControl, 0);

            int failedCharts = 0;
            int chartIndex = 0;
            Log.Information("Restoring chart arrangement: {ChartCount} chart(s)", charts.Elements("Chart").Count());
            foreach (XElement chart in charts.Elements("Chart"))
            {
                chartIndex++;
                Log.Information("Restoring chart {Index}: name '{Name}', symbol '{Symbol}', scripts '{Scripts}'",
                    chartIndex, (string)chart.Attribute("Name"), (string)chart.Element("Symbol"), (string)chart.Element("AreaScripts"));
                try
                {
                    LayoutControlItem item = new LayoutControlItem();
                    BarSeriesChartPanels bsc = new BarSeriesChartPanels();
                    bsc.DeSerialize(chart);
                    // Replay date and toggle come from the host bar items, so restored charts
                    // match the current replay settings.
                    bsc.SetReplayModeDate((DateTime)multipleChart.BarEditItemReplayDate.EditValue);
                    bsc.UseReplayMode = (bool)multipleChart.BarEditItemUseReplayMode.EditValue;
                    bsc.BarSeriesChart.AfterObjectCreated += new ObjectEventHandler(BarSeriesChart_AfterObjectCreated);
                    item.Control = bsc;
                    // The item name is built from the restored chart's name; a chart named "Chart
                    // 2" gets "Chart 2 Layout", the pattern used when charts are added.
                    item.Name = string.Format("{0} Layout", bsc.BarSeriesChart.Name);
                    item.TextVisible = false;
                    item.AllowHotTrack = true;
                    layoutControl.AddItem(item);
                }
                catch (Exception ex)
                {
                    failedCharts++;
                    Log.Error(ex, "Error restoring chart {Index} from saved arrangement - skipping it", chartIndex);
                }
            }
            Log.Information("Restoring chart arrangement: applying layout geometry");
            layoutControl.EndUpdate();

            // Restore the splitter/column geometry now that all the charts exist
            XElement layoutXml = chartArrangement.Element("LayoutXml");
            MemoryStream geometryStream = new MemoryStream();
            layoutXml.Save(geometryStream);
            // The geometry is written to memory and rewound, so the layout control reads it from
            // the start.
            geometryStream.Seek(0, SeekOrigin.Begin);
            try
            {
                layoutControl.RestoreLayoutFromStream(geometryStream);
            }
            catch (Exception ex)
            {
                failedCharts++;
                Log.Error(ex, "Error restoring saved chart arrangement geometry");
            }
            Log.Information("Restoring chart arrangement: complete ({FailedCharts} chart(s) skipped)", failedCharts);
            // The method returns normally after quarantining, so OnLoad still ends the restore
            // attempt and keeps the charts that did load.
            if (failedCharts > 0)
                MultiChartArrangementLibrary.QuarantineSavedState(string.Format("{0} chart(s) could not be restored", failedCharts));
        }

        /// <summary>
        /// Turns a drawn chart object with at least two control points into an Add selection. The
        /// smaller X of the first and last points becomes the entry date and the larger becomes the
        /// exit date, both read as OLE Automation dates. For example, a first point at X 45000 and
        /// a last at 44990 give an entry from 44990 and an exit from 45000. Objects with one point
        /// or none publish nothing.
        /// </summary>
        private void BarSeriesChart_AfterObjectCreated(object sender, BaseObject BaseObject)
        {
            if (BaseObject != null)
            {
                DateTime? entryDate = null, exitDate = null;
                ObjectPoint[] points = BaseObject.ControlPoints;
                if (points.Length > 1)
                {
                    if (points[0].X < points[points.Length - 1].X)
                    {
                        entryDate = DateTime.FromOADate(points[0].X);
                        exitDate = DateTime.FromOADate(points[points.Length - 1].X);
                    }
                    else
                    {
                        entryDate = DateTime.FromOADate(points[points.Length - 1].X);
                        exitDate = DateTime.FromOADate(points[0].X);
                    }

                    SymbolClickedEventArgs psa = new SymbolClickedEventArgs();
                    psa.Purpose = SymbolClickedEventArgs.SymbolClickedPurpose.Add;
                    psa.EntryDate = entryDate;
                    psa.ExitDate = exitDate;

                    // The sender must be an ObjectManager, and the chart's provider a
                    // CommonDataProvider whose CODE string becomes the symbol. Any other type
                    // throws on these casts.
                    ObjectManager om = (ObjectManager)sender;
                    IDataProvider data = om.Canvas.Chart.DataProvider;
                    var close = data["CLOSE"];
                    string symbol = ((CommonDataProvider)data).GetStringData("CODE");
                    psa.Symbol = symbol;
                    psa.DataProvider = data;
                    SymbolChangedObservable.Instance.SetNewSymbol(this, new SymbolSelectionChangedEventArgs()
                    {
                        SymbolSelection = new List<SymbolClickedEventArgs>()
                    {
                        psa
                    }
                    });
                }
            }
        }

        /// <summary>
        /// Updates the host date editor first, then pushes the date to each chart. Setting
        /// EditValue can raise barEditItemReplayDate_EditValueChanged, which also switches replay
        /// mode on when the item is enabled.
        /// </summary>
        public void SetReplayModeDate(DateTime date)
        {
            multipleChart.BarEditItemReplayDate.EditValue = date;
            foreach (BarSeriesChartPanels bscp in getCharts())
            {
                bscp.SetReplayModeDate(date);
            }
        }

        public void SetUseReplayMode(bool use)
        {
            foreach (BarSeriesChartPanels bscp in getCharts())
            {
                bscp.UseReplayMode = use;
            }
        }

        /// <summary>
        /// Steps to the first available date after the current replay date, by sorting the dates
        /// ascending and taking the first later one. With dates on days 2, 3 and 5 and day 3
        /// current, it moves to day 5. Find returns default(DateTime) when no later date exists,
        /// which the check below treats as no step. The new EditValue reaches the charts through
        /// the change handler.
        /// </summary>
        public void btnNextSlow_ItemClick(object sender, ItemClickEventArgs e)
        {
            List<DateTime> dates = getSymbolDatesAvailableForReplay();
            if (dates != null)
            {
                dates.Sort((DateTime a, DateTime b) => { return a.CompareTo(b); });
                DateTime nextDate = dates.Find((DateTime d) => { return d > (DateTime)multipleChart.BarEditItemReplayDate.EditValue; });
                if (nextDate != default(DateTime))
                {
                    multipleChart.BarEditItemReplayDate.EditValue = nextDate;
                }
            }
        }

        public void btnBackSlow_ItemClick(object sender, ItemClickEventArgs e)
        {
            List<DateTime> dates = getSymbolDatesAvailableForReplay();
            if (dates != null)
            {
                // Sorting descending makes Find return the nearest earlier date: with days 2, 3
                // and 5 and day 3 current, it moves to day 2. The sort reorders the shared cache
                // in place.
                dates.Sort((DateTime a, DateTime b) => { return b.CompareTo(a); });
                DateTime nextDate = dates.Find((DateTime d) => { return d < (DateTime)multipleChart.BarEditItemReplayDate.EditValue; });
                if (nextDate != default(DateTime))
                {
                    multipleChart.BarEditItemReplayDate.EditValue = nextDate;
                }
            }
        }

        /// <summary>
        /// Returns replay dates for the first chart's symbol, reloading them only when that symbol
        /// differs, case-insensitively, from the cached one. The returned list is the cache itself,
        /// so callers that sort it change the cache. It returns null when there are no charts, or
        /// when the symbol matches the cache but the cache is empty.
        /// </summary>
        private List<DateTime> getSymbolDatesAvailableForReplay()
        {
            List<DateTime> dates = null;
            List<BarSeriesChartPanels> all = getCharts();
            if (all.Count > 0)
            {
                string symbol = all[0].BarSeriesChart.Symbol;
                if (string.Compare(symbol, replaySymbolCache, true) == 0)
                {
                    if (availableReplayDatesCache != null && availableReplayDatesCache.Count > 0)
                        dates = availableReplayDatesCache;
                }
                else
                {
                    DataManagerBase dm = all[0].BarSeriesChart.BarChartControl.HistoryDataManager;
                    if (dm != null)
                    {
                        // The history manager's replay mode is switched off for the read and put
                        // back to its earlier value afterwards.
                        bool orgVal = dm.UseReplayMode;
                        dm.UseReplayMode = false;
                        // DATE values are OLE Automation doubles, converted one by one to
                        // DateTime.
                        DateTime[] all_dates = Array.ConvertAll<double, DateTime>(dm[symbol]["DATE"], (double d) => { return DateTime.FromOADate(d); });
                        availableReplayDatesCache = new List<DateTime>(all_dates);
                        replaySymbolCache = symbol;
                        dm.UseReplayMode = orgVal;
                    }
                    dates = availableReplayDatesCache;
                }
            }
            return dates;
        }

        /// <summary>
        /// Replay turns on only if the first chart has a history manager that supports it.
        /// Otherwise, even with the box checked, replay is switched off on every chart and the
        /// replay controls are disabled. On success the replay date jumps to the chart's end time,
        /// and the calendar is limited to the available dates.
        /// </summary>
        public void repositoryItemCheckEdit1_CheckedChanged(object sender, EventArgs e)
        {
            bool useReplayMode = ((CheckEdit)sender).Checked;
            bool allowReplayMode = false;
            if (useReplayMode)
            {
                List<BarSeriesChartPanels> all = getCharts();
                if (all.Count > 0)
                {
                    BarSeriesChart chart = all[0].BarSeriesChart;
                    if (chart.BarChartControl.HistoryDataManager != null && chart.BarChartControl.HistoryDataManager.SupportsReplayMode)
                    {
                        DateTime endDate = chart.BarChartControl.Chart.EndTime;
                        multipleChart.BarEditItemReplayDate.EditValue = endDate;
                        SetReplayModeDate(endDate);

                        List<DateTime> dates = getSymbolDatesAvailableForReplay();
                        if (dates != null)
                        {
                            // The calendar is bounded by the earliest and latest dates, whatever
                            // order the cached list is currently in.
                            multipleChart.RepositoryItemDateEdit.MinValue = dates.Min();
                            multipleChart.RepositoryItemDateEdit.MaxValue = dates.Max();
                        }
                        allowReplayMode = true;
                    }
                }
            }

            SetUseReplayMode(allowReplayMode);
            setReplayControlsEnabledState(allowReplayMode);
        }

        /// <summary>
        /// Acts only while the date item is enabled, which setReplayControlsEnabledState ties to
        /// replay being on. A date picked by the user or by a step button is then applied to all
        /// charts, and replay mode is switched on.
        /// </summary>
        public void barEditItemReplayDate_EditValueChanged(object sender, EventArgs e)
        {
            BarEditItem barEditItem = (BarEditItem)sender;
            if (barEditItem.Enabled)
            {
                SetReplayModeDate((DateTime)multipleChart.BarEditItemReplayDate.EditValue);
                SetUseReplayMode(true);
            }
        }

        /// <summary>
        /// Reads the toggle's EditValue as a bool, so it must already hold one when OnLoad calls
        /// this.
        /// </summary>
        private void setReplayControlsEnabledState()
        {
            bool enabled = (bool)multipleChart.BarEditItemUseReplayMode.EditValue;
            setReplayControlsEnabledState(enabled);
        }

        private void setReplayControlsEnabledState(bool enabled)
        {
            multipleChart.BarEditItemReplayDate.Enabled = enabled;
            multipleChart.ButtonPrevSlow.Enabled = enabled;
            multipleChart.ButtonNextSlow.Enabled = enabled;
        }

        public void HostForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Save the chart state when the service app is closing
            SaveSettings();
        }

        /// <summary>
        /// True if any chart's control is in design mode, checked across the current charts; OnNext
        /// uses it to leave the charts untouched meanwhile.
        /// </summary>
        public bool Designing
        {
            get
            {
                bool designing = false;
                foreach (var bsc in GetCharts())
                {
                    if (bsc.BarSeriesChart.BarChartControl.Designing)
                    {
                        designing = true;
                        break;
                    }
                }
                return designing;
            }
        }

        // IObserver implementations
        public void OnNext(SymbolChangedObservable value)
        {
            // Selections are ignored while designing and when this instance published them. Only
            // selections whose first entry has the Layout purpose are applied, so Add selections
            // from drawn objects never reach SetLayout.
            if (Designing)
                return;
            if (value.Source == this)
                return;
            SymbolSelectionChangedEventArgs args = value.GetNewSymbol();
            if (args.SymbolSelection.Count >= 1 && args.SymbolSelection[0].Purpose == SymbolClickedEventArgs.SymbolClickedPurpose.Layout)
                SetLayout(args);
        }

        public void OnError(Exception error)
        {
        }

        public void OnCompleted()
        {
        }
    }
}
