/*
 * Wraps a bar-chart control in a user control that adds a toolbar, two popup menus, a floating
 * values panel and drawing tools, and links the chart to a template's symbol, date and layout. The
 * constructor builds the designer components, creates the object manager and the pan/zoom linker,
 * wires chart and editor events, and registers named commands whose execute and update handlers
 * drive the toolbar items. Symbol, data-manager and layout changes go through SetChartParams,
 * SetDataManager and SetLayout, and symbol and replay changes notify the pan/zoom linker before
 * the chart changes. Cursor moves rebuild a semicolon-separated name=value string for the values
 * panel, and Serialize and DeSerialize round-trip the chart's settings as a Chart XML element.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using JalveVel.Business;
using JalveVel.Controls.BarChart;
using JalveVel.Controls.BarChart.Objects;
using JalveVel.Controls.BarChart.Win;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Properties;
using JalveVel.Reports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Serilog;

namespace JalveVel.Controls
{
    /// <summary>
    /// Hosts barChartControl1 and owns the ObjectManager for drawings, the ChartLinkPanAndZoom
    /// notified around symbol, date and replay changes, and the three link flags that decide which
    /// template settings this chart follows.
    /// </summary>
    internal class BarSeriesChart : UserControl
    {
        /// <summary>
        /// Raised from the inner chart's AreaChanged event with the original sender and arguments
        /// passed through unchanged.
        /// </summary>
        public event EventHandler<SelectedAreaChangedEventArgs> SelectedAreaChanged;
        /// <summary>
        /// Raised only for mouse clicks whose hit test lands on the price-bar area; the event
        /// carries the date at the chart's cursor position.
        /// </summary>
        public event EventHandler<SymbolClickedEventArgs> ChartAreaClicked;
        /// <summary>
        /// Relays the object manager's AfterCreateFinished once a drawing object has been created
        /// on the chart.
        /// </summary>
        public event ObjectEventHandler AfterObjectCreated;

        /// <summary>
        /// Dereferences HistoryDataManager directly, so it needs a data manager to be attached; the
        /// constructor attaches one through SetDataManager.
        /// </summary>
        public bool IsUsingReplayMode()
        {
            return this.BarChartControl.HistoryDataManager.IsUsingReplayMode();
        }

        /// <summary>
        /// Reads false when no history data manager is attached, and a set is ignored in that case.
        /// Otherwise the linker is told about the change, the new mode is stored together with the
        /// date last given to SetReplayModeDate, and the chart is refreshed.
        /// </summary>
        public bool UseReplayMode
        {
            get
            {
                bool result = false;
                if (this.BarChartControl.HistoryDataManager != null)
                {
                    result = this.BarChartControl.HistoryDataManager.UseReplayMode;
                }

                return result;
            }
            set
            {
                if (this.BarChartControl.HistoryDataManager != null)
                {
                    // UseReplayMode is read here before the assignment below, so the linker
                    // receives the mode in force before the change.
                    ChartLinkPanAndZoom.PreChangeChart(UseReplayMode);
                    this.BarChartControl.HistoryDataManager.UseReplayMode = value;
                    // Takes the date from the field, so SetReplayModeDate should be called before
                    // switching replay on; until then the field holds the default DateTime.
                    this.BarChartControl.HistoryDataManager.ReplayModeDate = replayModeDate;
                    this.BarChartControl.NeedRefresh();
                }
            }
        }

        /// <summary>
        /// Keeps the date in the field as well as in the data manager, so later UseReplayMode sets
        /// push it again. Nothing is stored when no data manager is attached, and no refresh is
        /// requested.
        /// </summary>
        public void SetReplayModeDate(DateTime replayModeDate)
        {
            if (this.BarChartControl.HistoryDataManager != null)
            {
                this.replayModeDate = replayModeDate;
                this.BarChartControl.HistoryDataManager.ReplayModeDate = replayModeDate;
            }
        }

        /// <summary>
        /// Last date passed to SetReplayModeDate; the UseReplayMode setter reads it.
        /// </summary>
        DateTime replayModeDate;
        /// <summary>
        /// Stays true until the constructor has filled the skin and log-scale editors from
        /// settings, so their change handlers neither save nor apply those values during start-up.
        /// </summary>
        private bool _initializing = true;
        private List<BaseObject> transientObject = new List<BaseObject>();

        /// <summary>
        /// Owns the drawing objects on barChartControl1, such as labels and trendlines;
        /// SetChartParams, SetLayout and ClearAllDrawings clear it.
        /// </summary>
        private ObjectManager objectManager;

        /// <summary>
        /// Backing fields for the three Link properties; the constructor turns all three on.
        /// </summary>
        bool linkTemplateChartLayouts;
        bool linkTemplateChartSymbol;
        bool linkTemplateChartDate;

        /// <summary>
        /// Order matters here: InitializeComponent creates the child controls, the object manager
        /// and linker are created before LinkTemplateChartDate is set so its setter can reach the
        /// linker, and _initializing is cleared only after the saved skin and log-scale values have
        /// been loaded into their editors.
        /// </summary>
        public BarSeriesChart()
        {
            InitializeComponent();
            // The property setter stores into objectManager, which the next line subscribes on.
            ObjectManager = new ObjectManager(barChartControl1);
            objectManager.AfterCreateFinished += ObjectManager_AfterCreateFinished;
            ChartLinkPanAndZoom = new ChartLinkPanAndZoom(this);
            barEditChartSkin.EditValue = SeriesChartSettings.Default.ChartSkinName;
            barCheckItemLogScale.Checked = SeriesChartSettings.Default.UseLogScale;
            _initializing = false;

            // Interaction defaults: drag a rectangle to zoom, drag to pan, and scroll with the
            // wheel.
            this.barChartControl1.MouseZoomMode = JalveVel.Controls.BarChart.Win.MouseZoomMode.Rect;
            this.barChartControl1.ChartDragMode = ChartDragMode.Drag;
            this.barChartControl1.MouseWheelMode = MouseWheelMode.Scroll;
            this.barChartControl1.StickRenderType = StickRenderType.Separate;
            // chart_AfterApplySkin applies this same format again after every skin change.
            this.barChartControl1.Chart.XCursorFormat = "dd-MM-yyyy";
            this.barSeriesChartSizeControl1.ShowYMWDButtons = true;
            this.barSeriesChartSizeControl1.Reset += new EventHandler<EventArgs>(sizeToolControl1_Reset);
            // Each skin application is followed by chart_AfterApplySkin, which sets the axis,
            // cursor and label options this control uses.
            this.barChartControl1.AfterApplySkin += chart_AfterApplySkin;

            this.barChartControl1.Chart.AreaChanged += Chart_AreaChanged;
            this.barChartControl1.KeyDown += new KeyEventHandler(barChartControl1_KeyDown);
            this.barChartControl1.MouseClick += BarChartControl1_MouseClick;
            // Drives the values panel; see BarChartControl_CursorPosChanged.
            this.barChartControl1.CursorPosChanged += BarChartControl_CursorPosChanged;

            this.repositoryItemComboBoxBarType.EditValueChanged += repositoryItemComboBoxBarType_EditValueChanged;
            this.repositoryItemComboBoxBarType.SelectedIndexChanged += repositoryItemComboBoxBarType_SelectedIndexChanged;

            // All three link flags start on, in step with the checked state the designer gives
            // their toolbar items.
            LinkTemplateChartLayouts = true;
            LinkTemplateChartSymbol = true;
            LinkTemplateChartDate = true;

            //Attach the new DataManager to the chart
            PriceDataProvider pdp = new EREODPriceDataProvider();
            // Starts the chart on end-of-day prices; SetDataManager also copies FutureBars, which
            // is still 0 at this point.
            SetDataManager(pdp.DataManager);

            // Handle intraday updates on the UI thread
            IntradayDataProviders.Instance.DataUpdated += IntradayDataProviders_DataUpdated;


            // Each command pairs an execute handler with an optional update handler, looked up
            // later by name; commands without an update handler pass null.
            CommandManager cm = CommandManager.CreateForLocalUse();
            cm.Commands.Add(new Command("SaveLayoutAs",
                new Command.ExecuteHandler(this.ExecuteSaveLayoutAs),
                null));
            cm.Commands.Add(new Command("ChartAreaMoveUp",
                new Command.ExecuteHandler(this.ExecuteAreaMoveUp),
                new Command.UpdateHandler(this.UpdateAreaMoveUp)));
            cm.Commands.Add(new Command("ChartAreaMoveDown",
                new Command.ExecuteHandler(this.ExecuteAreaMoveDown),
                new Command.UpdateHandler(this.UpdateAreaMoveDown)));
            cm.Commands.Add(new Command("ChartAreaAdd",
                new Command.ExecuteHandler(this.ExecuteAreaAddNew),
                new Command.UpdateHandler(this.UpdateAreaAddNew)));
            cm.Commands.Add(new Command("ChartAreaRemove",
                new Command.ExecuteHandler(this.ExecuteAreaDelete),
                new Command.UpdateHandler(this.UpdateAreaDelete)));
            cm.Commands.Add(new Command("ChartResetTime",
                new Command.ExecuteHandler(this.ExecuteChartResetTimeCommand),
                null));
            cm.Commands.Add(new Command("ZoomIn",
                new Command.ExecuteHandler(this.ExecuteZoomIn),
                null));
            cm.Commands.Add(new Command("ZoomOut",
                new Command.ExecuteHandler(this.ExecuteZoomOut),
                null));
            cm.Commands.Add(new Command("ShowValuesPanel",
                new Command.ExecuteHandler(this.ExecuteShowValues),
                new Command.UpdateHandler(this.UpdateShowValues)));
            cm.Commands.Add(new Command("ShowAnnotations",
                new Command.ExecuteHandler(this.ExecuteShowAnnotations),
                new Command.UpdateHandler(this.UpdateShowAnnotations)));
            cm.Commands.Add(new Command("LinkTemplateLayout",
                new Command.ExecuteHandler(this.ExecuteLinkTemplateLayouts),
                new Command.UpdateHandler(this.UpdateLinkTemplateLayouts)));
            cm.Commands.Add(new Command("LinkTemplateSymbol",
                new Command.ExecuteHandler(this.ExecuteLinkTemplateSymbol),
                new Command.UpdateHandler(this.UpdateLinkTemplateSymbol)));
            cm.Commands.Add(new Command("LinkTemplateDate",
                new Command.ExecuteHandler(this.ExecuteLinkTemplateDate),
                new Command.UpdateHandler(this.UpdateLinkTemplateDate)));
            cm.Commands.Add(new Command("DrawTextLabel",
                new Command.ExecuteHandler(this.ExecuteDrawTextLabel),
                new Command.UpdateHandler(this.UpdateDrawTextLabel)));
            cm.Commands.Add(new Command("DrawLinearRegression",
                new Command.ExecuteHandler(this.ExecuteDrawLinearRegression),
                new Command.UpdateHandler(this.UpdateDrawLinearRegression)));
            cm.Commands.Add(new Command("DrawRiskRewardGrid",
                new Command.ExecuteHandler(this.ExecuteDrawRiskRewardGrid),
                new Command.UpdateHandler(this.UpdateDrawRiskRewardGrid)));
            cm.Commands.Add(new Command("DrawTrendline",
                new Command.ExecuteHandler(this.ExecuteDrawTrendline),
                new Command.UpdateHandler(this.UpdateDrawTrendline)));
            cm.Commands.Add(new Command("ClearAllDrawings",
                new Command.ExecuteHandler(this.ExecuteClearAllDrawings),
                new Command.UpdateHandler(this.UpdateClearAllDrawings)));
            cm.Commands.Add(new Command("AddToFavorites",
                new Command.ExecuteHandler(this.ExecuteAddToFavorites),
                new Command.UpdateHandler(this.UpdateAddToFavorites)));
            cm.Commands.Add(new Command("ResetLayout",
                new Command.ExecuteHandler(this.ExecuteResetLayout),
                new Command.UpdateHandler(this.UpdateResetLayout)));


            // Sixteen commands get a toolbar item here; ChartResetTime, ZoomIn, ZoomOut and
            // AddToFavorites are registered without one.
            cm.Commands["SaveLayoutAs"].CommandInstances.Add(this.btnSaveAs);
            cm.Commands["ChartAreaMoveUp"].CommandInstances.Add(this.btnUp);
            cm.Commands["ChartAreaMoveDown"].CommandInstances.Add(this.btnDown);
            cm.Commands["ChartAreaAdd"].CommandInstances.Add(this.btnAdd);
            cm.Commands["ChartAreaRemove"].CommandInstances.Add(this.btnRemove);
            cm.Commands["ShowValuesPanel"].CommandInstances.Add(this.barCheckShowValues);
            cm.Commands["ShowAnnotations"].CommandInstances.Add(this.barCheckShowAnnotations);
            cm.Commands["LinkTemplateLayout"].CommandInstances.Add(this.barCheckLinkLayout);
            cm.Commands["LinkTemplateSymbol"].CommandInstances.Add(this.barCheckLinkSymbol);
            cm.Commands["LinkTemplateDate"].CommandInstances.Add(this.barCheckLinkDate);
            cm.Commands["DrawLinearRegression"].CommandInstances.Add(this.btnDrawLinearRegression);
            cm.Commands["DrawRiskRewardGrid"].CommandInstances.Add(this.btnDrawRiskRewardGrid);
            cm.Commands["DrawTrendline"].CommandInstances.Add(this.btnDrawTrendline);
            cm.Commands["DrawTextLabel"].CommandInstances.Add(this.btnDrawTextLabel);
            cm.Commands["ClearAllDrawings"].CommandInstances.Add(this.btnClearAllDrawings);
            cm.Commands["ResetLayout"].CommandInstances.Add(this.btnResetLayout);

            // Load settings from application settings
            spinEditDefaultIndicatorWidth.EditValue = SeriesChartSettings.Default.DefaultLineWidth;
            // The editor and the chart take the same saved width, so they agree when the control
            // opens.
            this.barChartControl1.DefaultLineWidth = SeriesChartSettings.Default.DefaultLineWidth;

            // Future-bar edits go straight to the history data manager; line-width edits are saved
            // to settings and rebind the chart.
            this.repositoryItemSpinEditExpandFutureBars.ValueChanged += RepositoryItemSpinEditExpandFutureBars_ValueChanged;
            this.repositoryItemSpinEditDefaultLineWidth.ValueChanged += repositoryItemSpinEditDefaultLineWidth_EditValueChanged;
        }

        /// <summary>
        /// May be called from a worker thread. It returns early before the window handle exists or
        /// after disposal, because BeginInvoke needs a live handle, and the rebind itself is queued
        /// onto the UI thread.
        /// </summary>
        private void IntradayDataProviders_DataUpdated(object sender, EventArgs e)
        {
            if (!IsHandleCreated || IsDisposed)
                return;
            try
            {
                // Marshal to UI thread (the update may arrive on a worker thread)
                BeginInvoke(new Action(() => this.barChartControl1.NeedRebind()));
            }
            catch (InvalidOperationException)
            {
                // Form handle not yet created or is being recreated; ignore
            }
        }


        /// <summary>
        /// Passes the manager's sender on, not this control.
        /// </summary>
        private void ObjectManager_AfterCreateFinished(object sender, BaseObject Object)
        {
            if (AfterObjectCreated != null)
                AfterObjectCreated.Invoke(sender, Object);
        }

        /// <summary>
        /// Clicks anywhere on the chart go through the hit test in raiseChartAreaClicked.
        /// </summary>
        private void BarChartControl1_MouseClick(object sender, MouseEventArgs e)
        {
            raiseChartAreaClicked();
        }


        /// <summary>
        /// Hit-tests the current mouse position, converted from screen to chart client coordinates,
        /// rather than the event's own coordinates. Only FormulaHitType.AreaKLine raises
        /// ChartAreaClicked, and its date comes from the chart's cursor position, not from the hit
        /// point.
        /// </summary>
        private void raiseChartAreaClicked()
        {
            FormulaChart chart = this.BarChartControl.Chart;
            Point screenPoint = new Point(Control.MousePosition.X, Control.MousePosition.Y);
            Point clientPoint = this.BarChartControl.PointToClient(screenPoint);
            FormulaHitInfo hitInfo = chart.GetHitInfo(clientPoint.X, clientPoint.Y);


            switch (hitInfo.HitType)
            {
                case FormulaHitType.AreaKLine:
                    {
                        DateTime position = chart.IndexToDate(chart.CursorPos);
                        SymbolClickedEventArgs e = new SymbolClickedEventArgs();
                        e.Date = position;
                        if (ChartAreaClicked != null)
                        {
                            ChartAreaClicked.Invoke(this, e);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Runs once when the control loads; every chart gets its bar count set here, and only a
        /// chart without a symbol is then given the default symbol and layout from settings.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Set before the symbol check, so charts that return early below still get this bar
            // count.
            this.BarChartControl.StockBars = 252;
            // A chart given its symbol before it loads (restored, carried over) keeps it and its layout.
            if (!string.IsNullOrEmpty(this.Symbol))
                return;
            this.Symbol = SeriesChartSettings.Default.DefaultChartSymbol;

            // If the configured default layout is not found, the chart shows the single "MAIN"
            // formula, as Reset Layout does.
            ChartLayoutSettings layout = ChartLayoutPicker.FindLayoutByName(SeriesChartSettings.Default.DefaultChartLayout);
            this.BarChartControl.DefaultFormulas = layout?.AreaScripts ?? "MAIN";
            if (layout != null)
            {
                if (layout.AreaPercents != null)
                {
                    // When the layout has no area sizes, the current sizes are kept.
                    this.BarChartControl.AreaPercent = layout.AreaPercents;
                }
            }

        }

        /// <summary>
        /// Set once in the constructor; assigning a new manager later does not move the
        /// AfterCreateFinished subscription to it.
        /// </summary>
        internal ObjectManager ObjectManager
        {
            get { return objectManager; }
            set { objectManager = value; }
        }

        /// <summary>
        /// Space opens the symbol chooser, seeded with the current symbol and history data manager.
        /// Only an OK result with a non-null data manager changes the chart, and it goes through
        /// SetChartParams, so drawings are cleared and the linker is notified as for any other
        /// symbol change.
        /// </summary>
        private void barChartControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                using (SymbolChooserDialog scd = new SymbolChooserDialog())
                {
                    scd.SelectedSymbol = this.Symbol;
                    scd.DataManager = this.barChartControl1.HistoryDataManager;
                    scd.ShowDialog();
                    if (scd.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        ChartLinkSource cls = new ChartLinkSource();
                        cls.Symbol = scd.SelectedSymbol;
                        cls.DataManager = scd.DataManager;
                        if (cls.DataManager != null)
                        {
                            SetChartParams(cls);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Exposes the inner chart so callers can reach its data manager, formulas and areas
        /// directly.
        /// </summary>
        public BarChartControl BarChartControl
        {
            get
            {
                return barChartControl1;
            }
        }

        /// <summary>
        /// Creates one area holding the formula, appends it after the existing areas, selects it
        /// and asks for a rebind so the formula is computed against the current data.
        /// </summary>
        public void AddFormulaToNewArea(FormulaBase fb)
        {
            FormulaChart chart = this.BarChartControl.Chart;
            FormulaArea area = new FormulaArea(chart);
            area.AddFormula(fb);
            chart.Areas.Add(area);
            chart.SelectedArea = area;
            this.BarChartControl.NeedRebind();
        }


        private void Chart_AreaChanged(object sender, SelectedAreaChangedEventArgs e)
        {
            if (this.SelectedAreaChanged != null)
            {
                this.SelectedAreaChanged(sender, e);
            }
        }

        /// <summary>
        /// Write-only; shows or hides the whole configuration bar, whereas ShowConfigControls
        /// toggles only five of its buttons.
        /// </summary>
        public bool ShowEmbeddedControls
        {
            set { barConfig.Visible = value; }
        }

        /// <summary>
        /// The getter reports only btnSaveAs, since the setter always gives all five buttons the
        /// same visibility.
        /// </summary>
        public virtual bool ShowConfigControls
        {
            get { return btnSaveAs.Visibility == DevExpress.XtraBars.BarItemVisibility.Always; }
            set
            {
                DevExpress.XtraBars.BarItemVisibility visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                if (!value)
                {
                    visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }

                btnUp.Visibility = visibility;
                btnDown.Visibility = visibility;
                btnAdd.Visibility = visibility;
                btnRemove.Visibility = visibility;
                btnSaveAs.Visibility = visibility;
            }
        }

        /// <summary>
        /// Re-applies the current symbol and the From/To range held by the pan/zoom linker through
        /// CreateChart, which ends by fitting the Y axis.
        /// </summary>
        public void ResetTimeFrame()
        {
            this.resetTimeFrame(barChartControl1, this.Symbol, this.ChartLinkPanAndZoom.From, this.ChartLinkPanAndZoom.To);
        }

        /// <summary>
        /// Reset on the zoom strip under the chart does the same as ResetTimeFrame.
        /// </summary>
        private void sizeToolControl1_Reset(object sender, EventArgs e)
        {
            resetTimeFrame(barChartControl1, this.Symbol, this.ChartLinkPanAndZoom.From, this.ChartLinkPanAndZoom.To);
        }

        /// <summary>
        /// Delegates to the static CreateChart with the given range.
        /// </summary>
        private void resetTimeFrame(BarChartControl chart, string symbol, DateTime from, DateTime to)
        {
            BarSeriesChart.CreateChart(barChartControl1, this.Symbol, from, to);
        }

        #region Properties
        public bool AdjustData
        {
            get { return this.barChartControl1.AdjustData; }
            set { barChartControl1.AdjustData = value; }
        }

        public void NeedRefresh()
        {
            this.barChartControl1.NeedRefresh();
        }

        /// <summary>
        /// Setting notifies the linker first, with the current replay mode; unlike SetChartParams,
        /// it keeps the drawings and the data manager.
        /// </summary>
        public string Symbol
        {
            get { return this.barChartControl1.Symbol; }
            set
            {
                ChartLinkPanAndZoom.PreChangeChart(UseReplayMode);
                this.barChartControl1.Symbol = value;
            }
        }
        #endregion

        /// <summary>
        /// Runs after every skin application: Y axis with two decimals, day-month-year cursor
        /// label, Y range kept when X changes, X axis drawn only under the last area, and value
        /// labels shown.
        /// </summary>
        private void chart_AfterApplySkin(object sender, EventArgs e)
        {
            this.barChartControl1.Chart.AxisYFormat = "f2";
            this.barChartControl1.Chart.XCursorFormat = "dd-MM-yyyy";
            this.barChartControl1.ResetYAfterXChanged = false;
            this.barChartControl1.Chart.ShowXAxisInLastArea = true;
            this.barChartControl1.Chart.ShowValueLabel = true;
        }

        /// <summary>
        /// Check whether the source (eg. 'Template') is appropriate for this chart.
        /// A 'Template' source is rejected when the chart is not linked to the template symbol.
        /// </summary>
        public bool IsSourceValidForChart(string source)
        {
            // The match ignores case, so "template" counts as well; every other source is
            // accepted, null included.
            bool result = true;
            if ((string.Compare(source, "Template", true) == 0) && (!LinkTemplateChartSymbol))
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// A source without a data manager only shows a message box. Otherwise the new data manager
        /// is attached, drawings are cleared and the linker is notified, and the symbol resolved
        /// through the source is assigned last.
        /// </summary>
        public void SetChartParams(ChartLinkSource chartLinkSource)
        {
            if (chartLinkSource.DataManager == null)
            {
                MessageBox.Show("DataManager not found", "DataManager Issue", MessageBoxButtons.OK);
                return;
            }

            this.barChartControl1.DataManager = chartLinkSource.DataManager;
            ObjectManager.Clear();
            ChartLinkPanAndZoom.PreChangeChart(UseReplayMode);
            this.ChartLinkSource = chartLinkSource;
            this.barChartControl1.Symbol = this.ChartLinkSource.ResolveSymbol();
        }


        /// <summary>
        /// Removes every label whose text equals the given text, ignoring case. Matches are
        /// collected first and removed afterwards, because removing inside the foreach over Objects
        /// would invalidate that enumeration.
        /// </summary>
        public void ClearAnnotation(string annotationText)
        {
            List<LabelObject> list = new List<LabelObject>();
            foreach (BaseObject obj in this.ObjectManager.Objects)
            {
                if (obj is LabelObject)
                {
                    LabelObject label = obj as LabelObject;
                    if (string.Compare(label.Text, annotationText, true) == 0)
                    {
                        list.Add(label);
                    }
                }
            }
            foreach (LabelObject label in list)
            {
                ObjectManager.Objects.Remove(label);
            }

            this.barChartControl1.NeedRedraw();
        }

        /// <summary>
        /// This sets annotations for a trade (buy/sell) entry and exit as well as
        /// for observed events.
        /// </summary>
        public void SetSystemGeneratedAnnotations(ChartLinkSource cls)
        {
            // A trade item yields an Entry and an Exit label in the main area; without one, a
            // non-empty EventText yields a single event label. All of them are flagged
            // system-generated and get a stick height of 30.
            if (cls.TradeListItem != null)
            {
                LabelObject bubbleEntry = new LabelObject();
                bubbleEntry.SetObjectManager(ObjectManager);
                bubbleEntry.Area = this.barChartControl1.Chart.MainArea;
                bubbleEntry.Text = "Entry";
                bubbleEntry.InitLabel();
                bubbleEntry.StickHeight = 30;
                bubbleEntry.StickAlignment = StickAlignment.RightBottom;
                // With an entry price of 0 the label snaps to the bar's close instead of being
                // placed at 0.
                if (cls.TradeListItem.EntryPrice == 0)
                {
                    bubbleEntry.SnapComponent = SnapComponent.Close;
                }
                // X is the OLE Automation date of the entry, the same unit ExistingLabelsAtX
                // compares.
                bubbleEntry.ControlPoints[0] = new ObjectPoint(cls.TradeListItem.EntryDate.ToOADate(), cls.TradeListItem.EntryPrice);
                bubbleEntry.SmoothingMode = ObjectSmoothingMode.AntiAlias;
                bubbleEntry.IsSystemGenerated = true;

                LabelObject bubbleExit = new LabelObject();
                bubbleExit.SetObjectManager(ObjectManager);
                bubbleExit.Area = this.barChartControl1.Chart.MainArea;
                string exitText = "Exit";
                if (!string.IsNullOrEmpty(cls.TradeListItem.ExitReasonText))
                {
                    // For example, ExitReasonText "Stop" gives "Exit: Stop"; an empty or null
                    // reason keeps plain "Exit".
                    exitText = string.Format("Exit: {0}", cls.TradeListItem.ExitReasonText);
                }
                bubbleExit.Text = exitText;
                bubbleExit.InitLabel();
                bubbleExit.StickHeight = 30;
                bubbleExit.StickAlignment = StickAlignment.LeftBottom;
                if (cls.TradeListItem.ExitPrice == 0)
                {
                    bubbleExit.SnapComponent = SnapComponent.Close;
                }
                bubbleExit.ControlPoints[0] = new ObjectPoint(cls.TradeListItem.ExitDate.ToOADate(), cls.TradeListItem.ExitPrice);
                bubbleExit.SmoothingMode = ObjectSmoothingMode.AntiAlias;
                bubbleExit.IsSystemGenerated = true;

                AddLabelIfNotExists(bubbleEntry);
                // Passing the entry label as keep means that when entry and exit fall on the same
                // date, adding the exit does not remove the entry just added.
                AddLabelIfNotExists(bubbleExit, bubbleEntry);
            }
            else
            {
                if (!string.IsNullOrEmpty(cls.EventText))
                {
                    // Event labels sit at cls.Date when given, else at the chart's current end
                    // time; Y is left at 0 and the label snaps to the close.
                    DateTime date = this.barChartControl1.Chart.EndTime;
                    if (cls.Date != null)
                    {
                        date = (DateTime)cls.Date;
                    }
                    LabelObject bubbleEvent = new LabelObject();
                    bubbleEvent.Area = this.barChartControl1.Chart.MainArea;
                    bubbleEvent.Text = cls.EventText;
                    bubbleEvent.SnapComponent = SnapComponent.Close;
                    bubbleEvent.InitLabel();
                    bubbleEvent.StickHeight = 30;
                    bubbleEvent.StickAlignment = StickAlignment.RightTop;
                    bubbleEvent.ControlPoints[0] = new ObjectPoint(date.ToOADate(), 0);
                    bubbleEvent.SmoothingMode = ObjectSmoothingMode.AntiAlias;
                    bubbleEvent.IsSystemGenerated = true;

                    AddLabelIfNotExists(bubbleEvent);
                }
            }
            // The bind that showed the symbol came before these labels, so date linking scrolls
            // to them now.
            if (LinkTemplateChartDate && !UseReplayMode)
            {
                ChartLinkPanAndZoom.restorePreDoiOffset();
            }
        }

        /// <summary>
        /// Removes any label already at the same X, except keep, and the new label takes the
        /// removed label's snap mode and Y. For example, an Exit on the date of an older label
        /// removes that label and takes its Y. The new label is added in every case.
        /// </summary>
        private void AddLabelIfNotExists(LabelObject label, LabelObject keep = null)
        {
            List<LabelObject> existingLabels = ExistingLabelsAtX(label.ControlPoints[0].X);
            foreach (LabelObject exLabel in existingLabels)
            {
                if (exLabel != keep)
                {
                    ObjectManager.Objects.Remove(exLabel);
                    label.SnapComponent = exLabel.SnapComponent;
                    label.ControlPoints[0].Y = exLabel.ControlPoints[0].Y;
                }
            }
            objectManager.AddObject(label);
        }

        /// <summary>
        /// Compares X with exact double equality; labels built from the same date through ToOADate
        /// get the same value.
        /// </summary>
        private List<LabelObject> ExistingLabelsAtX(double X)
        {
            List<LabelObject> result = new List<LabelObject>();
            foreach (BaseObject obj in this.ObjectManager.Objects)
            {
                if (obj is LabelObject)
                {
                    LabelObject label = obj as LabelObject;
                    if ((obj as LabelObject).ControlPoints[0].X == X)
                    {
                        result.Add(obj as LabelObject);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads false without an object manager. Setting true also pans so that the largest
        /// control-point date among all objects sits at the chart's end time: the move is that
        /// date's bar index minus the end index. For example, an object 20 bars before the end
        /// gives a move of -20. With no objects the start value double.MinValue never exceeds 0, so
        /// there is no pan.
        /// </summary>
        public bool ShowAnnotations
        {
            get
            {
                return objectManager?.ShowAll ?? false;
            }
            set
            {
                if (objectManager != null)
                {
                    objectManager.ShowAll = value;
                }
                if (value)
                {
                    double minDate = double.MinValue;
                    foreach (BaseObject obj in this.ObjectManager.Objects)
                    {
                        minDate = Math.Max(minDate, obj.ControlPoints[0].X);
                    }
                    if (minDate > 0)
                    {
                        int bars = this.BarChartControl.Chart.GetTotalBars();
                        DateTime eventDate = DateTime.FromOADate(minDate);
                        int idEvent = this.BarChartControl.Chart.DateToIndex(eventDate);
                        int idEnd = this.barChartControl1.Chart.DateToIndex(this.barChartControl1.Chart.EndTime);
                        int move = idEvent - idEnd;
                        this.barChartControl1.MoveChartXBars(move);
                    }
                }
                // A redraw is enough here, since only visibility and the scroll position changed.
                this.barChartControl1.NeedRedraw();
            }
        }

        /// <summary>
        /// SetLayout ignores template layouts while this is false.
        /// </summary>
        public bool LinkTemplateChartLayouts
        {
            get { return linkTemplateChartLayouts; }
            set { linkTemplateChartLayouts = value; }
        }

        /// <summary>
        /// IsSourceValidForChart rejects "Template" sources while this is false.
        /// </summary>
        public bool LinkTemplateChartSymbol
        {
            get { return linkTemplateChartSymbol; }
            set { linkTemplateChartSymbol = value; }
        }

        /// <summary>
        /// The linker is notified before the flag changes; turning linking on also records the
        /// current offset through RecordValidDoiOffset. The chart is rebound whichever way the flag
        /// changes.
        /// </summary>
        public bool LinkTemplateChartDate
        {
            get { return linkTemplateChartDate; }
            set
            {
                ChartLinkPanAndZoom?.PreChangeChart(UseReplayMode);
                if (value)
                {
                    ChartLinkPanAndZoom?.RecordValidDoiOffset();
                }
                linkTemplateChartDate = value;
                BarChartControl.NeedRebind();
            }
        }


        private string annotation = string.Empty;

        public string Annotation
        {
            get { return annotation; }
            set { annotation = value; }
        }

        /// <summary>
        /// Carries replay mode and date over from the current history data manager, if there is
        /// one, so swapping providers keeps replay state; FutureBars comes from this control's
        /// property. The new manager is attached and the chart rebound.
        /// </summary>
        internal void SetDataManager(DataManagerBase dm)
        {
            DataManagerBase current = this.BarChartControl.HistoryDataManager;
            if (current != null)
            {
                dm.UseReplayMode = current.UseReplayMode;
                dm.ReplayModeDate = current.ReplayModeDate;
            }
            dm.FutureBars = FutureBars;
            this.barChartControl1.DataManager = dm;
            this.BarChartControl.NeedRebind();
        }

        /// <summary>
        /// SetDataManager copies this into each new data manager; the spin editor and DeSerialize
        /// write to the history manager directly instead.
        /// </summary>
        int futureBars;

        public int FutureBars
        {
            get { return futureBars; }
            set { futureBars = value; }
        }

        /// <summary>
        /// Follows PrevItem links back to the first event in the chain; item must not be null.
        /// </summary>
        private EdgeEvent getFirstItem(EdgeEvent item)
        {
            EdgeEvent last = item;
            while (last.PrevItem != null)
            {
                last = last.PrevItem;
            }
            return last;
        }

        /// <summary>
        /// Static, so it works on any BarChartControl: symbol, then start and end times, then the
        /// Y-axis fit, which comes last so it fits the new range.
        /// </summary>
        public static void CreateChart(BarChartControl chart, string symbol, DateTime from, DateTime to)
        {
            chart.Symbol = symbol;
            chart.StartTime = from;
            chart.EndTime = to;
            chart.AutoAdjustYAxis();
        }


        #region Menu Command Handlers

        /// <summary>
        /// Assigning the cycle is left to the chart control to act on.
        /// </summary>
        public void SetCycle(DataCycle cycle)
        {
            this.barChartControl1.CurrentDataCycle = cycle;
        }

        public void ExecuteChartResetTimeCommand(Command cmd)
        {
            ResetTimeFrame();
        }

        /// <summary>
        /// The move and close commands act on the selected area and do nothing when none is
        /// selected; their update handlers disable the item in that case.
        /// </summary>
        public void ExecuteAreaMoveUp(Command cmd)
        {
            FormulaArea area = this.barChartControl1.Chart.SelectedArea;
            if (area != null)
                this.barChartControl1.MoveAreaUp(area);
        }

        /// <summary>
        /// Disabled with no selection; otherwise CanMoveAreaUp decides.
        /// </summary>
        public void UpdateAreaMoveUp(Command cmd)
        {
            FormulaChart chart = this.barChartControl1.Chart;
            cmd.Enabled = chart.SelectedArea == null ? false : this.barChartControl1.CanMoveAreaUp(chart.SelectedArea);
        }


        public void ExecuteAreaMoveDown(Command cmd)
        {
            FormulaArea area = this.barChartControl1.Chart.SelectedArea;
            if (area != null)
                this.barChartControl1.MoveAreaDown(area);
        }

        public void UpdateAreaMoveDown(Command cmd)
        {
            FormulaArea area = this.barChartControl1.Chart.SelectedArea;
            cmd.Enabled = area != null && this.barChartControl1.CanMoveAreaDown(area);
        }

        public void ExecuteAreaDelete(Command cmd)
        {
            FormulaArea area = this.barChartControl1.Chart.SelectedArea;
            if (area != null)
                this.barChartControl1.CloseArea(area);
        }

        public void UpdateAreaDelete(Command cmd)
        {
            FormulaArea area = this.barChartControl1.Chart.SelectedArea;
            cmd.Enabled = area != null && this.barChartControl1.CanCloseArea(area);
        }

        public void ExecuteAreaAddNew(Command cmd)
        {
            this.barChartControl1.AddChartArea();
        }

        /// <summary>
        /// Adding an area is always enabled.
        /// </summary>
        public void UpdateAreaAddNew(Command cmd)
        {
            cmd.Enabled = true;
        }

        /// <summary>
        /// ScaleChart takes a signed step; ZoomIn passes +0.2 and ZoomOut the same step negated.
        /// </summary>
        public void ExecuteZoomIn(Command cmd)
        {
            this.barChartControl1.ScaleChart(0.2);
        }

        public void ExecuteZoomOut(Command cmd)
        {
            this.barChartControl1.ScaleChart(-0.2);
        }

        /// <summary>
        /// The execute handlers copy the check item's state into the property, and the update
        /// handlers copy the property back, keeping the two in step.
        /// </summary>
        public void ExecuteShowValues(Command cmd)
        {
            ShowValues = barCheckShowValues.Checked;
        }


        /// <summary>
        /// Backed by dockPanel1's visibility, which the designer starts Hidden; the attribute keeps
        /// the designer from writing a value for it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowValues
        {
            get
            {
                return this.dockPanel1.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible;
            }
            set
            {
                if (value)
                {
                    dockPanel1.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                }
                else
                {
                    dockPanel1.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
                }
            }
        }

        public void UpdateShowValues(Command cmd)
        {
            cmd.Checked = ShowValues;
        }


        public void ExecuteShowAnnotations(Command cmd)
        {
            ShowAnnotations = barCheckShowAnnotations.Checked;
        }

        public void UpdateShowAnnotations(Command cmd)
        {
            cmd.Checked = ShowAnnotations;
        }

        public void ExecuteLinkTemplateLayouts(Command cmd)
        {
            LinkTemplateChartLayouts = barCheckLinkLayout.Checked;
        }

        /// <summary>
        /// Also refreshes the bar-type combo from the chart's current render type, so the combo
        /// follows changes made elsewhere, for example by DeSerialize.
        /// </summary>
        public void UpdateLinkTemplateLayouts(Command cmd)
        {
            cmd.Checked = LinkTemplateChartLayouts;
            ControlsHelper.UpdateBarType(this.barChartControl1.StockRenderType, barEditItemBarType);
        }

        public void ExecuteLinkTemplateSymbol(Command cmd)
        {
            LinkTemplateChartSymbol = barCheckLinkSymbol.Checked;
        }

        public void UpdateLinkTemplateSymbol(Command cmd)
        {
            cmd.Checked = LinkTemplateChartSymbol;
        }

        public void ExecuteLinkTemplateDate(Command cmd)
        {
            LinkTemplateChartDate = barCheckLinkDate.Checked;
        }

        public void UpdateLinkTemplateDate(Command cmd)
        {
            cmd.Checked = LinkTemplateChartDate;
        }

        /// <summary>
        /// Prefills the name box on the next Save As during this control's lifetime.
        /// </summary>
        private string lastSavedLayoutName;

        /// <summary>
        /// Steps: name dialog, replace confirmation for an existing name, serialize, rewrite
        /// embedded template script references, then save with the trimmed symbol. Declining the
        /// replace or cancelling the script prompt returns without saving; lastSavedLayoutName is
        /// set before the script prompt, so it changes even when that prompt is cancelled.
        /// </summary>
        public void ExecuteSaveLayoutAs(Command cmd)
        {
            ChartLayoutSaveAsForm form = new ChartLayoutSaveAsForm();
            form.Title = "Save Individual Chart Layout";
            form.Message = "Name your chart layout";
            form.txtName.Text = lastSavedLayoutName != null ? lastSavedLayoutName : "";
            // Prefills the layout symbol override that SetLayout may have set.
            form.txtSymbol.Text = this.BarChartControl.LayoutSymbolOverride ?? "";
            if (DialogResult.OK == form.ShowDialog())
            {
                string name = form.txtName.Text;
                if ((ChartLayoutPicker.FindLayoutByName(name) != null) &&
                    (MessageBox.Show("A layout named '" + name + "' already exists. Do you want to replace it?",
                    "Replace Layout", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes))
                {
                    return;
                }
                lastSavedLayoutName = name;
                XElement chartElement = Serialize();

                // The chart may name scripts embedded in a template with plain
                // "Template." references. The saved layout must name them "My.",
                // and may pull in any that aren't already there.
                if (!rePointEmbeddedScriptsForMyLayout(chartElement))
                {
                    return; // cancelled
                }

                string symbol = form.txtSymbol.Text?.Trim() ?? "";
                ChartLayoutPicker.SaveLayoutAs(chartElement, name, symbol);
            }
        }

        /// <summary>
        /// Before a chart layout is saved into the library, check whether its scripts
        /// reference anything embedded in a template. If so, offer to save the template's
        /// copies into My Scripts first, and then re-point the layout at "My.".
        /// Returns false when the save should be abandoned.
        /// </summary>
        private static bool rePointEmbeddedScriptsForMyLayout(XElement chartElem)
        {
            // Scan this layout's area scripts.
            string scriptText = chartElem.Element("AreaScripts")?.Value;
            // embedded holds bare script names; the message below adds the "Template." and "My."
            // prefixes.
            List<string> embedded = EmbeddedScriptCompiler.FindEmbeddedReferences(scriptText);
            if (embedded.Count == 0)
            {
                return true; // nothing to do, and no need to prompt
            }

            // Names already in My Scripts keep the user's version; the rest are the ones that can
            // be copied. Except ignores case and also drops duplicate names.
            List<string> inLibrary = embedded.Where(AdHocScriptCompiler.ExistsInMyScripts).ToList();
            List<string> toAdd = embedded.Except(inLibrary, StringComparer.OrdinalIgnoreCase).ToList();

            StringBuilder message = new StringBuilder();
            message.AppendLine("This layout uses script(s) embedded in a template: "
                + string.Join(", ", embedded.Select(n => "Template." + n)) + ".");
            message.AppendLine();
            message.AppendLine("A saved layout can only use scripts from your library, so it"
                + " will be saved referencing " + string.Join(", ", embedded.Select(n => "My." + n)) + ".");
            if (inLibrary.Count > 0)
            {
                message.AppendLine("Already in My Scripts (your version will be used): "
                    + string.Join(", ", inLibrary) + ".");
            }
            if (toAdd.Count > 0)
            {
                message.AppendLine();
                message.AppendLine("Add the template's copy of " + string.Join(", ", toAdd) + " to My Scripts?");
                message.AppendLine("Yes - add and save.   No - save without adding"
                    + " (the layout will not work until the script exists).");
            }

            // Yes/No/Cancel only when there is something to copy, otherwise OK/Cancel. Only Cancel
            // abandons the save; No and OK both save without copying.
            DialogResult answer = MessageBox.Show(message.ToString(), "Save Chart Layout",
                toAdd.Count > 0 ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question);

            if (answer == DialogResult.Cancel)
            {
                return false;
            }

            if (answer == DialogResult.Yes)
            {
                // Errors are per-script and non-fatal.
                List<string> errors = EmbeddedScriptCompiler.FileIntoMyScripts(toAdd)
                    .Where(o => o.Error != null)
                    .Select(o => o.Name + ": " + o.Error)
                    .ToList();
                // A failure for any script is listed in a warning, but the save still goes ahead.
                if (errors.Count > 0)
                {
                    MessageBox.Show("Could not add to My Scripts:\n" + string.Join("\n", errors)
                        + "\n\nThe layout is saved anyway, referencing "
                        + string.Join(", ", embedded.Select(n => "My." + n)) + ".",
                        "Save Chart Layout", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // Runs for every answer except Cancel, so the saved layout always references "My."
            // names, even when nothing was copied.
            chartElem.Element("AreaScripts").Value =
                EmbeddedScriptCompiler.RewriteToLibraryReferences(chartElem.Element("AreaScripts").Value, embedded);
            return true;
        }


        /// <summary>
        /// The draw commands put the chart in designing mode and tell the object manager which type
        /// to create next, with the name of its init method, or null for none.
        /// </summary>
        public void ExecuteDrawTextLabel(Command cmd)
        {
            this.barChartControl1.Designing = true;
            objectManager.ObjectType = new ObjectInit(typeof(LabelObject), "InitLabel");
        }


        /// <summary>
        /// Left empty, so the command state is never changed from here; the other empty update
        /// handlers below are the same.
        /// </summary>
        public void UpdateDrawTextLabel(Command cmd)
        {
        }


        public void ExecuteDrawLinearRegression(Command cmd)
        {
            barChartControl1.Designing = true;
            objectManager.ObjectType = new ObjectInit(typeof(LinearRegressionTextObject), "InitConsistencyChannel");
        }


        public void UpdateDrawLinearRegression(Command cmd)
        {
        }

        public void ExecuteDrawRiskRewardGrid(Command cmd)
        {
            barChartControl1.Designing = true;
            objectManager.ObjectType = new ObjectInit(typeof(PriceLineObject), null);
        }


        public void UpdateDrawRiskRewardGrid(Command cmd)
        {
        }

        public void ExecuteDrawTrendline(Command cmd)
        {
            barChartControl1.Designing = true;
            objectManager.ObjectType = new ObjectInit(typeof(LineObject), "InitOpenEnd");
        }


        public void UpdateDrawTrendline(Command cmd)
        {
        }


        public void ExecuteDrawExpectedMove(Command cmd)
        {
            barChartControl1.Designing = true;
            objectManager.ObjectType = new ObjectInit(typeof(ExpectedMoveObject), null);
        }


        public void UpdateDrawExpectedMove(Command cmd)
        {
        }

        /// <summary>
        /// Removes all drawings through the object manager.
        /// </summary>
        public void ExecuteClearAllDrawings(Command cmd)
        {
            this.ClearAllDrawings();
        }


        public void UpdateClearAllDrawings(Command cmd)
        {
        }

        public void ExecuteAddToFavorites(Command cmd)
        {
            string symbol = this.Symbol;
            DateTime date = this.barChartControl1.EndTime;
            string desc = this.barChartControl1.Description;

            LabelObject objLabel = null;
            double minDate = double.MinValue;
            // Only objects whose type is exactly LabelObject match, so subclasses are skipped;
            // objLabel ends as the last match in enumeration order.
            foreach (BaseObject obj in this.ObjectManager.Objects)
            {
                // Search For label...
                if (obj.GetType() == typeof(LabelObject))
                {
                    objLabel = obj as LabelObject;
                    minDate = Math.Max(minDate, objLabel.ControlPoints[0].X);
                    DateTime labelDate = DateTime.FromOADate(obj.ControlPoints[0].X);
                }
            }
            double price = 0;
            if (objLabel != null)
            {
                // The price is the Y of that last label, or 0 when there is none.
                price = objLabel.ControlPoints[0].Y;
            }

            string filterText = objLabel?.Text;
            if (filterText == null)
            {
                filterText = string.Empty;
            }

            string layoutName = string.Empty;
            string reportTitle = string.Empty;
            string userPath = string.Empty;
            if (this.Context?.Workbook != null)
            {
                if (this.Context?.Workbook?.FullName == null)
                {
                    userPath = string.Empty;
                }

                // The workbook set is locked around the read and released in finally, so an
                // exception while reading the Parameters sheet does not leave it locked.
                Context?.Workbook.WorkbookSet.GetLock();
                try
                {
                    layoutName = ExcelReportsHelper.GetTemplateSettingNameRange(Context?.Workbook.Worksheets["Parameters"])?.Text;
                }
                finally
                {
                    Context?.Workbook.WorkbookSet.ReleaseLock();
                }

            }
        }

        public void UpdateAddToFavorites(Command cmd)
        {
        }

        /// <summary>
        /// Only Yes resets; No and Cancel leave the chart as it is. A reset clears drawings, loads
        /// the default layout's scripts, or MAIN when none is found, and its area sizes when
        /// present, then sets a one-day daily cycle.
        /// </summary>
        public void ExecuteResetLayout(Command cmd)
        {
            DialogResult dr = MessageBox.Show("You are about to reset the chart to the default layout.", "Are you Sure?", MessageBoxButtons.YesNoCancel);
            if (dr == DialogResult.Yes)
            {
                this.ClearAllDrawings();
                ChartLayoutSettings layout = ChartLayoutPicker.FindLayoutByName(SeriesChartSettings.Default.DefaultChartLayout);
                this.BarChartControl.DefaultFormulas = layout?.AreaScripts ?? "MAIN";
                if (layout != null)
                {
                    if (layout.AreaPercents != null)
                    {
                        this.BarChartControl.AreaPercent = layout.AreaPercents;
                    }
                }

                // Regardless of stored setting, we always toggle to Daily Cycle (so we don't accidentally reset to intraday).
                this.BarChartControl.CurrentDataCycle = new DataCycle(DataCycleBase.Daily, 1);
            }
        }

        public void UpdateResetLayout(Command cmd)
        {
        }

        public void ClearAllDrawings()
        {
            objectManager.Clear();
        }


        /// <summary>
        /// Builds the values panel text as Name=value; pairs for the bar at the cursor, and returns
        /// early when no data provider is given. Prices use the main area's Y-axis format when that
        /// area is the main one, otherwise two decimals.
        /// </summary>
        private void BarChartControl_CursorPosChanged(object sender, FormulaChart Chart, int Pos, IDataProvider idp)
        {
            if (idp == null)
            {
                return;
            }
            string format = "f2";

            if ((Chart.MainArea != null) && Chart.MainArea.IsMain())
            {
                format = Chart.MainArea.AxisY.Format;
            }

            // All six values are read at Chart.CursorPos rather than at the Pos argument.
            double date = idp["DATE"][Chart.CursorPos];
            double open = idp["OPEN"][Chart.CursorPos];
            double high = idp["HIGH"][Chart.CursorPos];
            double low = idp["LOW"][Chart.CursorPos];
            double close = idp["CLOSE"][Chart.CursorPos];
            double volume = idp["VOLUME"][Chart.CursorPos];

            string prevClose = "";
            string change = "";
            string prevChange = "";
            // ... only relevant here when at least one bar is available prior to the 
            // current cursor pos.
            if (Chart.CursorPos > 0)
            {
                double dClose = idp["CLOSE"][Chart.CursorPos - 1];
                if (!double.IsNaN(dClose))
                {
                    prevClose = FormulaHelper.FormatDouble(dClose, format);
                    // For example, a close of 105 after 100 gives Change "5.00" and % Change of
                    // about "5.00%"; the p2 format multiplies by 100.
                    change = (close - dClose).ToString("f2");
                    prevChange = ((close - dClose) / dClose).ToString("p2");
                }
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("Symbol=" + idp.GetStringData("Code") + ";");
            sb.Append("Date=" + DateTime.FromOADate(date).ToString(Chart.XCursorFormat, System.Globalization.DateTimeFormatInfo.InvariantInfo) + ";");
            sb.Append("Open=" + FormulaHelper.FormatDouble(open, format) + ";");
            sb.Append("High=" + FormulaHelper.FormatDouble(high, format) + ";");
            sb.Append("Low=" + FormulaHelper.FormatDouble(low, format) + ";");
            sb.Append("Close=" + FormulaHelper.FormatDouble(close, format) + ";");
            // Volume uses the default ToString rather than the price format.
            sb.Append("Volume=" + volume.ToString() + ";");
            sb.Append("Prev Close=" + prevClose + ";");
            sb.Append("Change=" + change + ";");
            sb.Append("% Change=" + prevChange + ";");

            // ... Continue with remaining plots
            try
            {
                // Walks each area's flat FormulaDataArray while packageIndex and formulaIndex
                // track which formula package each output belongs to; formulaIndex returns to 0
                // when it reaches the package's count. For example, packages of 3 and 2 outputs
                // map the five entries to (0,0), (0,1), (0,2), (1,0), (1,1).
                for (int areaIndex = 0; areaIndex < Chart.Areas.Count; areaIndex++)
                {
                    int packageIndex = 0;
                    int formulaIndex = 0;
                    foreach (FormulaData fd in Chart[areaIndex].FormulaDataArray)
                    {
                        string displayName;
                        bool hasDisplayedHeikinAshi = false;
                        // Only a package's first output is prefixed with the package's display
                        // name. MAIN is suppressed because its OHLC values were written above;
                        // MAIN_HEIKINASHI writes its four Heikin Ashi values and is then
                        // suppressed as well.
                        if (formulaIndex == 0)
                        {
                            displayName = Chart[areaIndex].Formulas[packageIndex].DisplayName;
                            if (string.CompareOrdinal(displayName, "MAIN") == 0)
                            {
                                hasDisplayedHeikinAshi = true;
                            }
                            else if (string.CompareOrdinal(displayName, "MAIN_HEIKINASHI") == 0)
                            {
                                double haClose = fd["O"][Chart.CursorPos];
                                double haHigh = fd["H"][Chart.CursorPos];
                                double haLow = fd["L"][Chart.CursorPos];
                                double haOpen = fd[Chart.CursorPos];

                                sb.Append("Heikin Ashi Open=" + FormulaHelper.FormatDouble(haClose, format) + ";");
                                sb.Append("Heikin Ashi High=" + FormulaHelper.FormatDouble(haHigh, format) + ";");
                                sb.Append("Heikin Ashi Low=" + FormulaHelper.FormatDouble(haLow, format) + ";");
                                sb.Append("Heikin Ashi Close=" + FormulaHelper.FormatDouble(haOpen, format) + ";");
                                hasDisplayedHeikinAshi = true;
                            }
                        }
                        else
                        {
                            displayName = "";
                        }

                        // Outputs with ValueTextMode None, or whose combined name is blank, are
                        // left out; each remaining one uses its own Y axis format.
                        if (!hasDisplayedHeikinAshi && (fd.ValueTextMode != ValueTextMode.None))
                        {
                            string name = (displayName + fd.Name).Trim();
                            if ("" != name)
                            {
                                sb.Append(name + "=" + FormulaHelper.FormatDouble(
                                fd[Chart.CursorPos],
                                Chart[areaIndex].AxisYs[fd.AxisYIndex].Format) + ";");
                            }
                        }

                        formulaIndex++;
                        if (formulaIndex == Chart[areaIndex].Packages[packageIndex].Count)
                        {
                            packageIndex++;
                            formulaIndex = 0;
                        }
                    }
                }
            }
            catch
            {
                // Eat any exceptions.
            }

            // Also runs after an exception in the loop, so the panel shows whatever was built up
            // to that point.
            barSeriesChartValues1.RefreshData(sb.ToString());
        }

        /// <summary>
        /// Drawings and the layout symbol override are cleared every time, even when linking is off
        /// or no layout is given. When linked, the area scripts are first tried as modifications to
        /// the existing areas, and only if that fails do they replace DefaultFormulas; area sizes
        /// apply only in that fallback or when there are no scripts. Data cycle and symbol override
        /// apply when present.
        /// </summary>
        public void SetLayout(ChartLayoutSettings layoutSettings)
        {
            objectManager.Clear();
            this.BarChartControl.LayoutSymbolOverride = null;
            if (linkTemplateChartLayouts && (layoutSettings != null))
            {
                bool applied = false;
                if (!string.IsNullOrEmpty(layoutSettings.AreaScripts))
                {
                    applied = this.BarChartControl.TryApplyLayoutModifications(layoutSettings.AreaScripts);
                    if (!applied)
                    {
                        this.BarChartControl.DefaultFormulas = layoutSettings.AreaScripts;
                    }
                }
                if (!applied && !string.IsNullOrEmpty(layoutSettings.AreaPercents))
                {
                    this.BarChartControl.AreaPercent = layoutSettings.AreaPercents;
                }
                if (!string.IsNullOrEmpty(layoutSettings.DataCycle))
                {
                    BarChartControl.CurrentDataCycle = DataCycle.Parse(layoutSettings.DataCycle);
                }
                if (!string.IsNullOrEmpty(layoutSettings.Symbol))
                {
                    this.BarChartControl.LayoutSymbolOverride = layoutSettings.Symbol;
                }
            }
        }


        /// <summary>
        /// Passes the XML to the object manager unchanged.
        /// </summary>
        public void SetDrawings(string chartDrawingsXml)
        {
            objectManager.Deserialize(chartDrawingsXml);
        }

        #endregion Menu Command Handlers

        /// <summary>
        /// Maps the combo text, such as "Heikin Ashi", to a render type through ControlsHelper.
        /// </summary>
        private void barEditItem1_EditValueChanged(object sender, EventArgs e)
        {
            BarChartControl.StockRenderType = ControlsHelper.GetStockRenderType(barEditItemBarType.EditValue as string);
        }

        private void repositoryItemComboBoxBarType_EditValueChanged(object sender, EventArgs e)
        {
        }

        private void repositoryItemComboBoxBarType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Serializes this control in XML form.
        /// </summary>
        public virtual XElement Serialize()
        {
            // Called before any value below is read.
            BarChartControl.SaveChartProperties();
            // Element names must match what DeSerialize reads: AreaScripts, AreaSizes, BarType,
            // LinkToTemplateLayout, ShowAnnotations, Period and NumBars are required there, while
            // Symbol and FutureBars are optional.
            XElement chartElem = new XElement("Chart");
            chartElem.SetAttributeValue("Name", Name);
            chartElem.SetElementValue("AreaScripts", BarChartControl.DefaultFormulas);
            chartElem.SetElementValue("AreaSizes", BarChartControl.AreaPercent);
            chartElem.SetElementValue("Symbol", BarChartControl.Symbol);
            chartElem.SetElementValue("ShowAnnotations", ShowAnnotations);
            chartElem.SetElementValue("LinkToTemplateLayout", LinkTemplateChartLayouts);
            chartElem.SetElementValue("BarType", BarChartControl.StockRenderType);
            chartElem.SetElementValue("Period", BarChartControl.CurrentDataCycle);
            // The chart's total bar count is written here; DeSerialize restores it as StockBars.
            chartElem.SetElementValue("NumBars", BarChartControl.Chart.GetTotalBars());
            // Read from the toolbar editor rather than from the data manager.
            chartElem.SetElementValue("FutureBars", Convert.ToInt32(barEditFutureBars.EditValue));
            return chartElem;
        }

        /// <summary>
        /// Restores the state of this control to that previously serialized.
        /// </summary>
        public virtual void DeSerialize(XElement chartElem)
        {
            // A missing required element or a bad value stops the rest and is only logged, so
            // settings applied before the failure remain. DefaultFormulasToAreas runs only after
            // scripts, sizes, bar type, cycle and bar count have all been set.
            try
            {
                this.Name = chartElem.Attribute("Name").Value;
                XElement symbolElem = chartElem.Element("Symbol");
                string symbol = string.Empty;
                if (symbolElem != null)
                {
                    symbol = chartElem.Element("Symbol").Value;
                }
                this.BarChartControl.Symbol = symbol;
                BarChartControl.DefaultFormulas = chartElem.Element("AreaScripts").Value;
                BarChartControl.AreaPercent = chartElem.Element("AreaSizes").Value;
                // Enum.Parse expects the member name, which is what Serialize writes for an enum.
                BarChartControl.StockRenderType = (StockRenderType)Enum.Parse(typeof(StockRenderType), chartElem.Element("BarType").Value);
                LinkTemplateChartLayouts = Convert.ToBoolean(chartElem.Element("LinkToTemplateLayout").Value);
                // Goes through the ShowAnnotations setter, so restoring true also pans to the
                // latest drawing.
                ShowAnnotations = Convert.ToBoolean(chartElem.Element("ShowAnnotations").Value);
                BarChartControl.CurrentDataCycle = DataCycle.Parse(chartElem.Element("Period").Value);
                BarChartControl.StockBars = Convert.ToInt32(chartElem.Element("NumBars").Value);
                BarChartControl.DefaultFormulasToAreas();

                // Optional: charts saved without it keep the current future-bar setting.
                if (chartElem.Elements("FutureBars").Any())
                {
                    barEditFutureBars.EditValue = Convert.ToInt32(chartElem.Element("FutureBars").Value);
                    int value = Convert.ToInt32(barEditFutureBars.EditValue);
                    this.BarChartControl.HistoryDataManager.FutureBars = value;
                    this.BarChartControl.NeedRefresh();
                }
            }
            catch (Exception ex)
            {
                // Explicit string casts of a missing attribute or element give null, so building
                // the log message does not throw on them.
                Log.Warning(ex, "Unable to de-serialize chart '{Name}' (symbol '{Symbol}', scripts '{Scripts}')",
                    (string)chartElem.Attribute("Name"), (string)chartElem.Element("Symbol"), (string)chartElem.Element("AreaScripts"));
            }
        }


        /// <summary>
        /// Set by SetChartParams, which resolves the chart's symbol from it.
        /// </summary>
        internal ChartLinkSource ChartLinkSource
        {
            get { return chartLinkSource; }
            set { chartLinkSource = value; }
        }

        /// <summary>
        /// Created in the constructor and given PreChangeChart before symbol, data-manager, replay
        /// and date-link changes.
        /// </summary>
        internal ChartLinkPanAndZoom ChartLinkPanAndZoom
        {
            get { return chartLinkPanAndZoom; }
            set { chartLinkPanAndZoom = value; }
        }

        private ChartLinkSource chartLinkSource;
        private ChartLinkPanAndZoom chartLinkPanAndZoom;

        /// <summary>
        /// Supplies the workbook read by ExecuteAddToFavorites.
        /// </summary>
        internal ChartContext Context
        {
            get { return context; }
            set { context = value; }
        }

        private ChartContext context;

        /// <summary>
        /// Reads the value from the bar manager's active editor, which must be a SpinEdit; it
        /// updates the history manager's FutureBars, not the FutureBars property, and refreshes the
        /// chart.
        /// </summary>
        private void RepositoryItemSpinEditExpandFutureBars_ValueChanged(object sender, EventArgs e)
        {
            int value = Convert.ToInt32((barManager1.ActiveEditor as SpinEdit).EditValue);
            this.BarChartControl.HistoryDataManager.FutureBars = value;
            this.BarChartControl.NeedRefresh();
        }

        private void btnResetLayout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// Ignored during construction; afterwards the chosen skin is saved to settings and then
        /// applied, which triggers chart_AfterApplySkin.
        /// </summary>
        private void barEditChartSkin_EditValueChanged(object sender, EventArgs e)
        {
            if (_initializing)
                return;
            string skinName = barEditChartSkin.EditValue as string;
            SeriesChartSettings.Default.ChartSkinName = skinName;
            SeriesChartSettings.Default.Save();
            this.BarChartControl.Skin = skinName;
        }

        /// <summary>
        /// Takes the value from sender; saves it, applies it as the chart's default width and
        /// rebinds so indicators are drawn again with it.
        /// </summary>
        private void repositoryItemSpinEditDefaultLineWidth_EditValueChanged(object sender, EventArgs e)
        {
            int width = Convert.ToInt32(((SpinEdit)sender).Value);
            SeriesChartSettings.Default.DefaultLineWidth = width;
            SeriesChartSettings.Default.Save();
            this.BarChartControl.DefaultLineWidth = width;
            this.BarChartControl.NeedRebind();
        }

        /// <summary>
        /// Skipped during construction, so the state loaded from settings is not written back;
        /// afterwards it saves the choice and switches the chart between log and normal scale.
        /// </summary>
        private void barCheckItemLogScale_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_initializing)
                return;
            if (barCheckItemLogScale.Checked)
            {
                SeriesChartSettings.Default.UseLogScale = true;
                this.BarChartControl.ScaleType = ScaleType.Log;
            }
            else
            {
                SeriesChartSettings.Default.UseLogScale = false;
                this.BarChartControl.ScaleType = ScaleType.Normal;
            }
            SeriesChartSettings.Default.Save();
        }

        /// <summary>
        /// Opens the display options menu at the mouse position; the next handler does the same for
        /// the draw menu.
        /// </summary>
        private void btnPopupSubmenu_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            popupMenuDisplayOptions.ShowPopup(barManager1, Control.MousePosition);
        }

        private void btnPopupDrawMenu_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            popupMenuDrawOptions.ShowPopup(barManager1, Control.MousePosition);
        }

        /// <summary>
        /// Unhooks every handler the constructor attached, including the one on the shared intraday
        /// provider, whose event would otherwise keep a reference to this control and keep calling
        /// it after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (objectManager != null)
                {
                    objectManager.AfterCreateFinished -= ObjectManager_AfterCreateFinished;
                }
                if (this.barChartControl1.Chart != null)
                {
                    this.barChartControl1.Chart.AreaChanged -= Chart_AreaChanged;
                }
                this.barSeriesChartSizeControl1.Reset -= sizeToolControl1_Reset;
                this.barChartControl1.AfterApplySkin -= chart_AfterApplySkin;
                this.barChartControl1.KeyDown -= barChartControl1_KeyDown;
                this.barChartControl1.MouseClick -= BarChartControl1_MouseClick;
                this.barChartControl1.CursorPosChanged -= BarChartControl_CursorPosChanged;
                this.repositoryItemComboBoxBarType.EditValueChanged -= repositoryItemComboBoxBarType_EditValueChanged;
                this.repositoryItemComboBoxBarType.SelectedIndexChanged -= repositoryItemComboBoxBarType_SelectedIndexChanged;
                this.repositoryItemSpinEditExpandFutureBars.ValueChanged -= RepositoryItemSpinEditExpandFutureBars_ValueChanged;
                this.repositoryItemSpinEditDefaultLineWidth.ValueChanged -= repositoryItemSpinEditDefaultLineWidth_EditValueChanged;
                IntradayDataProviders.Instance.DataUpdated -= IntradayDataProviders_DataUpdated;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer-generated layout of the chart, the zoom strip, the toolbar, both popup menus
        /// and the hidden floating values panel; changes belong in the designer, which regenerates
        /// this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            JalveVel.Edge.Scripting.DataProvider.ExchangeIntraday exchangeIntraday1 = new JalveVel.Edge.Scripting.DataProvider.ExchangeIntraday();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarSeriesChart));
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
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            this.barChartControl1 = new JalveVel.Controls.BarChart.Win.BarChartControl();
            this.barSeriesChartSizeControl1 = new BarSeriesChartZoomControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barConfig = new DevExpress.XtraBars.Bar();
            this.barCheckLinkSymbol = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckLinkDate = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckLinkLayout = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckShowAnnotations = new DevExpress.XtraBars.BarCheckItem();
            this.btnSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.btnResetLayout = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckShowValues = new DevExpress.XtraBars.BarCheckItem();
            this.btnUp = new DevExpress.XtraBars.BarButtonItem();
            this.btnDown = new DevExpress.XtraBars.BarButtonItem();
            this.btnAdd = new DevExpress.XtraBars.BarButtonItem();
            this.btnRemove = new DevExpress.XtraBars.BarButtonItem();
            this.btnPopupSubmenu = new DevExpress.XtraBars.BarButtonItem();
            this.btnPopupDrawMenu = new DevExpress.XtraBars.BarButtonItem();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.barSeriesChartValues1 = new BarSeriesChartValues2();
            this.dpiAwareImageCollection16x16 = new DevExpress.Utils.DPIAwareImageCollection(this.components);
            this.barEditItemBarType = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBoxBarType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.btnDrawLinearRegression = new DevExpress.XtraBars.BarButtonItem();
            this.btnDrawRiskRewardGrid = new DevExpress.XtraBars.BarButtonItem();
            this.btnDrawTrendline = new DevExpress.XtraBars.BarButtonItem();
            this.btnClearAllDrawings = new DevExpress.XtraBars.BarButtonItem();
            this.btnDrawTextLabel = new DevExpress.XtraBars.BarButtonItem();
            this.barEditFutureBars = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSpinEditExpandFutureBars = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.barEditChartSkin = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBoxChartSkin = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barCheckItemLogScale = new DevExpress.XtraBars.BarCheckItem();
            this.spinEditDefaultIndicatorWidth = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSpinEditDefaultLineWidth = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.popupMenuDisplayOptions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuDrawOptions = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.dockPanel1.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection16x16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxBarType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditExpandFutureBars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxChartSkin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditDefaultLineWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDisplayOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDrawOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // barChartControl1
            // 
            this.barChartControl1.AllowDrop = true;
            this.barChartControl1.CausesValidation = false;
            this.barChartControl1.DefaultFormulas = null;
            this.barChartControl1.DefaultLineWidth = 2;
            this.barChartControl1.Designing = false;
            this.barChartControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.barChartControl1.EndTime = new System.DateTime(0L);
            this.barChartControl1.FavoriteFormulas = "VOLMA;RSI;CCI;OBV;ATR;FastSTO;SlowSTO;ROC;TRIX;WR;AD;CMF;PPO;StochRSI;ULT;BBWidth;PVO";
            exchangeIntraday1.TimeZone = -5D;
            this.barChartControl1.IntradayInfo = exchangeIntraday1;
            this.barChartControl1.Location = new System.Drawing.Point(0, 27);
            this.barChartControl1.MaxPrice = 0D;
            this.barChartControl1.MemoryCrossCursor = true;
            this.barChartControl1.MinPrice = 0D;
            this.barChartControl1.Name = "barChartControl1";
            this.barChartControl1.PriceLabelFormat = null;
            this.barChartControl1.Size = new System.Drawing.Size(957, 483);
            this.barChartControl1.StartTime = new System.DateTime(0L);
            this.barChartControl1.TabIndex = 3;
            // 
            // barSeriesChartSizeControl1
            // 
            this.barSeriesChartSizeControl1.ChartControl = this.barChartControl1;
            this.barSeriesChartSizeControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barSeriesChartSizeControl1.Location = new System.Drawing.Point(0, 510);
            this.barSeriesChartSizeControl1.Margin = new System.Windows.Forms.Padding(0);
            this.barSeriesChartSizeControl1.Name = "barSeriesChartSizeControl1";
            this.barSeriesChartSizeControl1.Size = new System.Drawing.Size(957, 25);
            this.barSeriesChartSizeControl1.TabIndex = 4;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barConfig});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockManager = this.dockManager1;
            this.barManager1.Form = this;
            this.barManager1.Images = this.dpiAwareImageCollection16x16;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barCheckShowAnnotations,
            this.btnUp,
            this.btnDown,
            this.btnAdd,
            this.btnRemove,
            this.btnSaveAs,
            this.barCheckShowValues,
            this.barCheckLinkLayout,
            this.barEditItemBarType,
            this.barCheckLinkSymbol,
            this.barCheckLinkDate,
            this.btnDrawLinearRegression,
            this.btnDrawRiskRewardGrid,
            this.btnDrawTrendline,
            this.btnClearAllDrawings,
            this.btnDrawTextLabel,
            this.barEditFutureBars,
            this.btnResetLayout,
            this.barEditChartSkin,
            this.barCheckItemLogScale,
            this.spinEditDefaultIndicatorWidth,
            this.btnPopupSubmenu,
            this.btnPopupDrawMenu});
            this.barManager1.MaxItemId = 56;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemComboBoxBarType,
            this.repositoryItemSpinEditExpandFutureBars,
            this.repositoryItemComboBoxChartSkin,
            this.repositoryItemSpinEditDefaultLineWidth});
            // 
            // barConfig
            // 
            this.barConfig.BarName = "Chart Configuration";
            this.barConfig.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.barConfig.DockCol = 0;
            this.barConfig.DockRow = 0;
            this.barConfig.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barConfig.FloatLocation = new System.Drawing.Point(368, 271);
            this.barConfig.FloatSize = new System.Drawing.Size(172, 69);
            this.barConfig.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckLinkSymbol, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckLinkDate),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckLinkLayout),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckShowAnnotations),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSaveAs, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnResetLayout),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckShowValues),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUp, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDown),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPopupSubmenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPopupDrawMenu)});
            this.barConfig.OptionsBar.AllowQuickCustomization = false;
            this.barConfig.OptionsBar.DisableClose = true;
            this.barConfig.OptionsBar.DisableCustomization = true;
            this.barConfig.OptionsBar.DrawDragBorder = false;
            this.barConfig.OptionsBar.UseWholeRow = true;
            this.barConfig.Text = "Chart Configuration";
            // 
            // barCheckLinkSymbol
            // 
            this.barCheckLinkSymbol.BindableChecked = true;
            this.barCheckLinkSymbol.Caption = "Link To Symbol";
            this.barCheckLinkSymbol.Checked = true;
            this.barCheckLinkSymbol.Id = 31;
            this.barCheckLinkSymbol.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barCheckLinkSymbol.ImageOptions.Image")));
            this.barCheckLinkSymbol.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barCheckLinkSymbol.ImageOptions.LargeImage")));
            this.barCheckLinkSymbol.Name = "barCheckLinkSymbol";
            toolTipTitleItem1.Text = "Link To Template Symbol";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "When checked the chart's symbol is updated when scrolling around a template";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.barCheckLinkSymbol.SuperTip = superToolTip1;
            // 
            // barCheckLinkDate
            // 
            this.barCheckLinkDate.BindableChecked = true;
            this.barCheckLinkDate.Caption = "Date Linking";
            this.barCheckLinkDate.Checked = true;
            this.barCheckLinkDate.Id = 34;
            this.barCheckLinkDate.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barCheckLinkDate.ImageOptions.Image")));
            this.barCheckLinkDate.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barCheckLinkDate.ImageOptions.LargeImage")));
            this.barCheckLinkDate.Name = "barCheckLinkDate";
            toolTipTitleItem2.Text = "Link to Template Date";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "When checked the chart is panned to keep in sync with the template symbol's date when the symbol is clicked.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.barCheckLinkDate.SuperTip = superToolTip2;
            // 
            // barCheckLinkLayout
            // 
            this.barCheckLinkLayout.BindableChecked = true;
            this.barCheckLinkLayout.Caption = "Link to Template Layout";
            this.barCheckLinkLayout.Checked = true;
            this.barCheckLinkLayout.Id = 16;
            this.barCheckLinkLayout.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barCheckLinkLayout.ImageOptions.Image")));
            this.barCheckLinkLayout.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barCheckLinkLayout.ImageOptions.LargeImage")));
            this.barCheckLinkLayout.Name = "barCheckLinkLayout";
            toolTipTitleItem3.Text = "Link to Template Layout";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "When checked, the chart layout is updated based on layouts defined in the template.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.barCheckLinkLayout.SuperTip = superToolTip3;
            // 
            // barCheckShowAnnotations
            // 
            this.barCheckShowAnnotations.BindableChecked = true;
            this.barCheckShowAnnotations.Caption = "Show Annotations";
            this.barCheckShowAnnotations.Checked = true;
            this.barCheckShowAnnotations.Hint = "Show/Hide Yellow Speech Bubble Annotations";
            this.barCheckShowAnnotations.Id = 3;
            this.barCheckShowAnnotations.ImageOptions.ImageIndex = 6;
            this.barCheckShowAnnotations.Name = "barCheckShowAnnotations";
            toolTipTitleItem4.Text = "Show Annotations";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "When checked the yellow speech bubble annotation is shown on the chart at appropriate events.";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.barCheckShowAnnotations.SuperTip = superToolTip4;
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Caption = "Save Chart Layout";
            this.btnSaveAs.Id = 11;
            this.btnSaveAs.ImageOptions.ImageIndex = 12;
            this.btnSaveAs.Name = "btnSaveAs";
            toolTipTitleItem5.Text = "Save Chart Layout";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Save this individual chart layout under a chosen name";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.btnSaveAs.SuperTip = superToolTip5;
            // 
            // btnResetLayout
            // 
            this.btnResetLayout.Caption = "Reset Layout";
            this.btnResetLayout.Id = 44;
            this.btnResetLayout.ImageOptions.ImageIndex = 11;
            this.btnResetLayout.Name = "btnResetLayout";
            toolTipTitleItem6.Text = "Reset Chart Layout";
            toolTipItem6.Text = "Resets the chart to the default layout configured in System Settings.";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.btnResetLayout.SuperTip = superToolTip6;
            this.btnResetLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnResetLayout_ItemClick);
            // 
            // barCheckShowValues
            // 
            this.barCheckShowValues.Caption = "Show Values";
            this.barCheckShowValues.Id = 13;
            this.barCheckShowValues.ImageOptions.ImageIndex = 18;
            this.barCheckShowValues.Name = "barCheckShowValues";
            toolTipTitleItem7.Text = "Show Values Panel";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "When checked shows a panel containing chart values";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.barCheckShowValues.SuperTip = superToolTip7;
            // 
            // btnUp
            // 
            this.btnUp.Caption = "Up";
            this.btnUp.Id = 4;
            this.btnUp.ImageOptions.ImageIndex = 4;
            this.btnUp.Name = "btnUp";
            toolTipTitleItem8.Text = "Move Chart Area Up";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Moves the highlighted chart area up within this individual chart";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.btnUp.SuperTip = superToolTip8;
            // 
            // btnDown
            // 
            this.btnDown.Caption = "Down";
            this.btnDown.Id = 5;
            this.btnDown.ImageOptions.ImageIndex = 2;
            this.btnDown.Name = "btnDown";
            toolTipTitleItem9.Text = "Move Chart Area Down";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Moves the highlighted chart area down within this individual chart";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            this.btnDown.SuperTip = superToolTip9;
            // 
            // btnAdd
            // 
            this.btnAdd.Caption = "Add";
            this.btnAdd.Id = 6;
            this.btnAdd.ImageOptions.ImageIndex = 8;
            this.btnAdd.Name = "btnAdd";
            toolTipTitleItem10.Text = "Add Chart Area";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Adds a new chart area to the bottom of this individual chart";
            superToolTip10.Items.Add(toolTipTitleItem10);
            superToolTip10.Items.Add(toolTipItem10);
            this.btnAdd.SuperTip = superToolTip10;
            // 
            // btnRemove
            // 
            this.btnRemove.Caption = "Remove";
            this.btnRemove.Id = 7;
            this.btnRemove.ImageOptions.ImageIndex = 3;
            this.btnRemove.Name = "btnRemove";
            toolTipTitleItem11.Text = "Remove Chart Area";
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = "Removes the highlighted chart area from this individual chart";
            superToolTip11.Items.Add(toolTipTitleItem11);
            superToolTip11.Items.Add(toolTipItem11);
            this.btnRemove.SuperTip = superToolTip11;
            // 
            // btnPopupSubmenu
            // 
            this.btnPopupSubmenu.Caption = "Display Options";
            this.btnPopupSubmenu.Id = 54;
            this.btnPopupSubmenu.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnPopupSubmenu.ImageOptions.SvgImage")));
            this.btnPopupSubmenu.Name = "btnPopupSubmenu";
            this.btnPopupSubmenu.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnPopupSubmenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPopupSubmenu_ItemClick);
            // 
            // btnPopupDrawMenu
            // 
            this.btnPopupDrawMenu.Caption = "Draw Options";
            this.btnPopupDrawMenu.Id = 55;
            this.btnPopupDrawMenu.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnPopupDrawMenu.ImageOptions.SvgImage")));
            this.btnPopupDrawMenu.Name = "btnPopupDrawMenu";
            this.btnPopupDrawMenu.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnPopupDrawMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPopupDrawMenu_ItemClick);
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            this.barAndDockingController1.PropertiesDocking.ViewStyle = (DevExpress.XtraBars.Docking2010.Views.DockingViewStyle)2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.barDockControlTop.Size = new System.Drawing.Size(957, 27);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 535);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.barDockControlBottom.Size = new System.Drawing.Size(957, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 27);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 508);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(957, 27);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 508);
            // 
            // dockManager1
            // 
            this.dockManager1.AutoHideSpeed = 4;
            this.dockManager1.Controller = this.barAndDockingController1;
            this.dockManager1.DockMode = (DevExpress.XtraBars.Docking.Helpers.DockMode)3;
            this.dockManager1.Form = this;
            this.dockManager1.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanel1});
            this.dockManager1.MenuManager = this.barManager1;
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // dockPanel1
            // 
            this.dockPanel1.Controls.Add(this.dockPanel1_Container);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.dockPanel1.FloatLocation = new System.Drawing.Point(354, 257);
            this.dockPanel1.FloatSize = new System.Drawing.Size(289, 330);
            this.dockPanel1.FloatVertical = true;
            this.dockPanel1.ID = new System.Guid("76fdba71-2182-4116-adc6-5bc39762e2b8");
            this.dockPanel1.Location = new System.Drawing.Point(-32768, -32768);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.Options.AllowDockBottom = false;
            this.dockPanel1.Options.AllowDockFill = false;
            this.dockPanel1.Options.AllowDockLeft = false;
            this.dockPanel1.Options.AllowDockRight = false;
            this.dockPanel1.Options.AllowDockTop = false;
            this.dockPanel1.Options.ShowMaximizeButton = false;
            this.dockPanel1.OriginalSize = new System.Drawing.Size(200, 200);
            this.dockPanel1.SavedIndex = 0;
            this.dockPanel1.Size = new System.Drawing.Size(289, 330);
            this.dockPanel1.Text = "Chart Values";
            this.dockPanel1.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.barSeriesChartValues1);
            this.dockPanel1_Container.Location = new System.Drawing.Point(4, 22);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(281, 305);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // barSeriesChartValues1
            // 
            this.barSeriesChartValues1.BackColor = System.Drawing.SystemColors.Info;
            this.barSeriesChartValues1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.barSeriesChartValues1.Font = new System.Drawing.Font("Verdana", 8F);
            this.barSeriesChartValues1.ForeColor = System.Drawing.Color.Black;
            this.barSeriesChartValues1.Location = new System.Drawing.Point(0, 0);
            this.barSeriesChartValues1.Margin = new System.Windows.Forms.Padding(4);
            this.barSeriesChartValues1.Name = "barSeriesChartValues1";
            this.barSeriesChartValues1.Size = new System.Drawing.Size(281, 305);
            this.barSeriesChartValues1.TabIndex = 10;
            // 
            // dpiAwareImageCollection16x16
            // 
            this.dpiAwareImageCollection16x16.Images.AddRange(new DevExpress.Utils.DefaultImage[] {
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("Windows Cascade16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("chartareadown2_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("chartarearemove3_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("chartareaup2_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("saveas2_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("showannotations2_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("chartvalues_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("chartareaadd2_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("alwaysontop1_16x16.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("favorite2-add.png")),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("reset2_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("reset2_32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("saveandnew_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("saveandnew_32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("text2_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("text2_32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("clear_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("clear_32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("lineitem_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("lineitem_32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("linear_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("linear_32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("gridlines_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("gridlines_32x32.png"), 192)}),
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("solidpurpledatabar_16x16.png"), new DevExpress.Utils.DPIAwareImage[] {
                new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("solidpurpledatabar_32x32.png"), 192)})});
            this.dpiAwareImageCollection16x16.Owner = this;
            this.dpiAwareImageCollection16x16.Stream = ((DevExpress.Utils.DPIAwareImageCollectionStreamer)(resources.GetObject("dpiAwareImageCollection16x16.Stream")));
            // 
            // barEditItemBarType
            // 
            this.barEditItemBarType.Caption = "Bar Type";
            this.barEditItemBarType.Edit = this.repositoryItemComboBoxBarType;
            this.barEditItemBarType.EditValue = "Candlesticks";
            this.barEditItemBarType.EditWidth = 100;
            this.barEditItemBarType.Id = 30;
            this.barEditItemBarType.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barEditItemBarType.ImageOptions.Image")));
            this.barEditItemBarType.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barEditItemBarType.ImageOptions.LargeImage")));
            this.barEditItemBarType.Name = "barEditItemBarType";
            toolTipTitleItem12.Text = "Bar Type";
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "Select the bar display type (eg. Candlesticks, OHLC bars, etc)";
            superToolTip12.Items.Add(toolTipTitleItem12);
            superToolTip12.Items.Add(toolTipItem12);
            this.barEditItemBarType.SuperTip = superToolTip12;
            this.barEditItemBarType.EditValueChanged += new System.EventHandler(this.barEditItem1_EditValueChanged);
            // 
            // repositoryItemComboBoxBarType
            // 
            this.repositoryItemComboBoxBarType.AutoHeight = false;
            this.repositoryItemComboBoxBarType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxBarType.Items.AddRange(new object[] {
            "Candlesticks",
            "OHLC Bars",
            "HLC Bars",
            "Heikin Ashi",
            "Line"});
            this.repositoryItemComboBoxBarType.Name = "repositoryItemComboBoxBarType";
            this.repositoryItemComboBoxBarType.TextEditStyle = (DevExpress.XtraEditors.Controls.TextEditStyles)2;
            // 
            // btnDrawLinearRegression
            // 
            this.btnDrawLinearRegression.Caption = "Draw Linear Regression Line";
            this.btnDrawLinearRegression.Id = 35;
            this.btnDrawLinearRegression.ImageOptions.ImageIndex = 16;
            this.btnDrawLinearRegression.Name = "btnDrawLinearRegression";
            // 
            // btnDrawRiskRewardGrid
            // 
            this.btnDrawRiskRewardGrid.Caption = "Draw Risk/Reward Grid";
            this.btnDrawRiskRewardGrid.Id = 36;
            this.btnDrawRiskRewardGrid.ImageOptions.ImageIndex = 17;
            this.btnDrawRiskRewardGrid.Name = "btnDrawRiskRewardGrid";
            // 
            // btnDrawTrendline
            // 
            this.btnDrawTrendline.Caption = "Draw Trendline";
            this.btnDrawTrendline.Id = 37;
            this.btnDrawTrendline.ImageOptions.ImageIndex = 15;
            this.btnDrawTrendline.Name = "btnDrawTrendline";
            // 
            // btnClearAllDrawings
            // 
            this.btnClearAllDrawings.Caption = "Erase All Drawings";
            this.btnClearAllDrawings.Id = 38;
            this.btnClearAllDrawings.ImageOptions.ImageIndex = 14;
            this.btnClearAllDrawings.Name = "btnClearAllDrawings";
            // 
            // btnDrawTextLabel
            // 
            this.btnDrawTextLabel.Caption = "Draw Text Label";
            this.btnDrawTextLabel.Id = 40;
            this.btnDrawTextLabel.ImageOptions.ImageIndex = 13;
            this.btnDrawTextLabel.Name = "btnDrawTextLabel";
            // 
            // barEditFutureBars
            // 
            this.barEditFutureBars.Caption = "Expand Right Days";
            this.barEditFutureBars.Edit = this.repositoryItemSpinEditExpandFutureBars;
            this.barEditFutureBars.EditValue = 0;
            this.barEditFutureBars.Id = 42;
            this.barEditFutureBars.Name = "barEditFutureBars";
            toolTipTitleItem13.Text = "Expand right bars";
            toolTipItem13.Text = "Indicates how many bars to display beyond the current last bar";
            superToolTip13.Items.Add(toolTipTitleItem13);
            superToolTip13.Items.Add(toolTipItem13);
            this.barEditFutureBars.SuperTip = superToolTip13;
            // 
            // repositoryItemSpinEditExpandFutureBars
            // 
            this.repositoryItemSpinEditExpandFutureBars.AutoHeight = false;
            this.repositoryItemSpinEditExpandFutureBars.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEditExpandFutureBars.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.repositoryItemSpinEditExpandFutureBars.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.repositoryItemSpinEditExpandFutureBars.Name = "repositoryItemSpinEdit1";
            this.repositoryItemSpinEditExpandFutureBars.NullText = "Expand Days";
            this.repositoryItemSpinEditExpandFutureBars.NullValuePrompt = "Expand the chart by a fixed number of days in order to show indicators that project into the future.";
            // 
            // barEditChartSkin
            // 
            this.barEditChartSkin.Caption = "Chart Skin";
            this.barEditChartSkin.Edit = this.repositoryItemComboBoxChartSkin;
            this.barEditChartSkin.EditValue = "GreenRed";
            this.barEditChartSkin.Id = 45;
            this.barEditChartSkin.Name = "barEditChartSkin";
            this.barEditChartSkin.Size = new System.Drawing.Size(100, 0);
            toolTipTitleItem14.Text = "Chart Skin";
            toolTipItem14.Text = "Choose a skin for your chart. The skin changes the background color and bar colors.";
            superToolTip14.Items.Add(toolTipTitleItem14);
            superToolTip14.Items.Add(toolTipItem14);
            this.barEditChartSkin.SuperTip = superToolTip14;
            this.barEditChartSkin.EditValueChanged += new System.EventHandler(this.barEditChartSkin_EditValueChanged);
            // 
            // repositoryItemComboBoxChartSkin
            // 
            this.repositoryItemComboBoxChartSkin.AutoHeight = false;
            this.repositoryItemComboBoxChartSkin.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxChartSkin.DropDownRows = 11;
            this.repositoryItemComboBoxChartSkin.ImmediatePopup = true;
            this.repositoryItemComboBoxChartSkin.Items.AddRange(new object[] {
            "GreenRed",
            "BlackWhite",
            "WhiteBlack",
            "WhiteRed",
            "WhiteBlue",
            "BluePink",
            "PinkGreen"});
            this.repositoryItemComboBoxChartSkin.Name = "repositoryItemComboBoxChartSkin";
            this.repositoryItemComboBoxChartSkin.UseCtrlScroll = false;
            // 
            // barCheckItemLogScale
            // 
            this.barCheckItemLogScale.Caption = "Log Scale";
            this.barCheckItemLogScale.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.barCheckItemLogScale.Id = 46;
            this.barCheckItemLogScale.Name = "barCheckItemLogScale";
            this.barCheckItemLogScale.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemLogScale_CheckedChanged);
            // 
            // spinEditDefaultIndicatorWidth
            // 
            this.spinEditDefaultIndicatorWidth.Caption = "Default Indicator Width";
            this.spinEditDefaultIndicatorWidth.Edit = this.repositoryItemSpinEditDefaultLineWidth;
            this.spinEditDefaultIndicatorWidth.EditValue = "2";
            this.spinEditDefaultIndicatorWidth.EditWidth = 40;
            this.spinEditDefaultIndicatorWidth.Id = 50;
            this.spinEditDefaultIndicatorWidth.Name = "spinEditDefaultIndicatorWidth";
            toolTipTitleItem15.Text = "Default Indicator Width";
            toolTipItem15.Text = "The default width of an indicator line if it is not explicitly set in the chart script";
            superToolTip15.Items.Add(toolTipTitleItem15);
            superToolTip15.Items.Add(toolTipItem15);
            this.spinEditDefaultIndicatorWidth.SuperTip = superToolTip15;
            // 
            // repositoryItemSpinEditDefaultLineWidth
            // 
            this.repositoryItemSpinEditDefaultLineWidth.AutoHeight = false;
            this.repositoryItemSpinEditDefaultLineWidth.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEditDefaultLineWidth.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.repositoryItemSpinEditDefaultLineWidth.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.repositoryItemSpinEditDefaultLineWidth.Name = "repositoryItemSpinEdit2";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = "Show Annotations";
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "&Layout";
            this.barSubItem1.Id = 48;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "barSubItem2";
            this.barSubItem2.Id = 51;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // popupMenuDisplayOptions
            // 
            this.popupMenuDisplayOptions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemBarType),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditChartSkin),
            new DevExpress.XtraBars.LinkPersistInfo(this.spinEditDefaultIndicatorWidth),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditFutureBars),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemLogScale)});
            this.popupMenuDisplayOptions.Manager = this.barManager1;
            this.popupMenuDisplayOptions.Name = "popupMenuDisplayOptions";
            // 
            // popupMenuDrawOptions
            // 
            this.popupMenuDrawOptions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDrawLinearRegression),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDrawRiskRewardGrid),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDrawTextLabel),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDrawTrendline),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnClearAllDrawings)});
            this.popupMenuDrawOptions.Manager = this.barManager1;
            this.popupMenuDrawOptions.Name = "popupMenuDrawOptions";
            // 
            // BarSeriesChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.barChartControl1);
            this.Controls.Add(this.barSeriesChartSizeControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "BarSeriesChart";
            this.Size = new System.Drawing.Size(957, 535);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.dockPanel1.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection16x16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxBarType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditExpandFutureBars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxChartSkin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditDefaultLineWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDisplayOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDrawOptions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Container for designer components; disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The wrapped chart that every member of this control reads or writes.
        /// </summary>
        private JalveVel.Controls.BarChart.Win.BarChartControl barChartControl1;
        /// <summary>
        /// Zoom strip docked under the chart; its Reset event runs sizeToolControl1_Reset.
        /// </summary>
        private BarSeriesChartZoomControl barSeriesChartSizeControl1;
        /// <summary>
        /// Owns the toolbar, its items, their images and both popup menus.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar barConfig;
        private DevExpress.XtraBars.BarButtonItem btnSaveAs;
        private DevExpress.XtraBars.BarButtonItem btnUp;
        private DevExpress.XtraBars.BarButtonItem btnDown;
        private DevExpress.XtraBars.BarButtonItem btnAdd;
        private DevExpress.XtraBars.BarButtonItem btnRemove;
        private DevExpress.XtraBars.BarCheckItem barCheckShowAnnotations;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraBars.BarCheckItem barCheckShowValues;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        /// <summary>
        /// Floating panel that cannot be docked; its visibility is the ShowValues property.
        /// </summary>
        private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        /// <summary>
        /// Receives the Name=value; text built by BarChartControl_CursorPosChanged.
        /// </summary>
        private BarSeriesChartValues2 barSeriesChartValues1;
        private DevExpress.XtraBars.BarCheckItem barCheckLinkLayout;
        /// <summary>
        /// Bar-type combo; UpdateLinkTemplateLayouts refreshes it and barEditItem1_EditValueChanged
        /// reads it.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem barEditItemBarType;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxBarType;
        private DevExpress.XtraBars.BarCheckItem barCheckLinkSymbol;
        private DevExpress.XtraBars.BarCheckItem barCheckLinkDate;
        private DevExpress.XtraBars.BarButtonItem btnDrawLinearRegression;
        private DevExpress.XtraBars.BarButtonItem btnDrawRiskRewardGrid;
        private DevExpress.XtraBars.BarButtonItem btnDrawTrendline;
        private DevExpress.XtraBars.BarButtonItem btnClearAllDrawings;
        private DevExpress.XtraBars.BarButtonItem btnDrawTextLabel;
        /// <summary>
        /// Its value is written by Serialize and restored by DeSerialize as FutureBars.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem barEditFutureBars;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditExpandFutureBars;
        private DevExpress.XtraBars.BarButtonItem btnResetLayout;
        private DevExpress.Utils.DPIAwareImageCollection dpiAwareImageCollection16x16;
        /// <summary>
        /// Chart skin combo, filled from settings in the constructor and saved on change.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem barEditChartSkin;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxChartSkin;
        /// <summary>
        /// Log-scale check item, filled from settings in the constructor and saved on change.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem barCheckItemLogScale;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        /// <summary>
        /// Default indicator width editor, filled from settings in the constructor.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem spinEditDefaultIndicatorWidth;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditDefaultLineWidth;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        /// <summary>
        /// Display options menu opened by btnPopupSubmenu.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu popupMenuDisplayOptions;
        private DevExpress.XtraBars.BarButtonItem btnPopupSubmenu;
        private DevExpress.XtraBars.BarButtonItem btnPopupDrawMenu;
        /// <summary>
        /// Drawing tools menu opened by btnPopupDrawMenu.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu popupMenuDrawOptions;
    }
}
