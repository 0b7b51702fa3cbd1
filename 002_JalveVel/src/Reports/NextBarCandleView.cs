/*
 * Shows the histogram of trade results in one split panel and, in the other, a candle chart in
 * which each candle is one trade's percent result from NextBarStrategy. UpdateView copies the
 * strategy's lists into a NextBarDataManager that the chart pulls data from. It then binds the
 * chart to a window of the first 150 trades and passes the strategy to the histogram control. A
 * single or double click on a candle maps the chart's cursor position back into TradeItems, which
 * is in the same order as the chart data, and raises the matching view event; a double click also
 * publishes the trade through the SymbolChangedObservable singleton. The size control's Reset
 * restores the same 150-trade window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Controls;
using JalveVel.Controls.BarChart;
using JalveVel.Controls.BarChart.Win;

namespace JalveVel.Reports
{
    internal class NextBarCandleView : EdgeView
    {
        #region "Private members"
        /// <summary>
        /// Created once and reused; UpdateView replaces its lists on every refresh, and Date stays
        /// null until the first refresh.
        /// </summary>
        private NextBarDataManager dataManager = new NextBarDataManager();

        private IContainer components;
        private HistogramControl histogramView1;
        private BarChartControl BarChartControl1;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem1;
        private BarSeriesChartZoomControl barSeriesChartSizeControl1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        #endregion

        #region "public members"
        /// <summary>
        /// Caption texts returned through the Description and Title overrides, shared by every
        /// instance.
        /// </summary>
        private static string description = "Each candle represents a trade. The high of the candle repesents the Maximum Favorable Excursion, the low the Maximum Adverse Excursion";

        private static string title = "P&L Distribution";
        #endregion

        #region "constructor"

        public NextBarCandleView(HistogramStrategy strategy)
            : base(strategy)
        {
            this.InitializeComponent();

            // Must follow InitializeComponent, because it configures and subscribes to the
            // controls created there.
            setupChart(this.BarChartControl1);
        }
        #region Chart Set-up
        private void setupChart(BarChartControl chart)
        {
            // The default formula areas are dropped and replaced by one area that takes the
            // chart's full height.
            chart.UseDefaultFormulas(false);
            FormulaArea priceArea = new FormulaArea(chart.Chart);
            priceArea.HeightPercent = 1.0;
            priceArea.ConvertStringToFormula("MAIN#HL(0)", '#', "");
            chart.Chart.Areas.Clear();
            chart.Chart.Areas.Add(priceArea);
            chart.StockRenderType = StockRenderType.CandleLine;
            chart.ChartDragMode = ChartDragMode.DragXandY;
            chart.CurrentDataCycle = DataCycle.Tick;
            // Hooked here rather than in the designer code, and detached again in Dispose.
            this.barSeriesChartSizeControl1.Reset += new EventHandler<EventArgs>(sizeToolControl_Reset);
            this.barSeriesChartSizeControl1.ShowYMWDButtons = false;
            // Axis and label settings live in this handler, so they are set again each time a skin
            // is applied.
            chart.AfterApplySkin += new EventHandler(chart_AfterApplySkin);
        }

        private void chart_AfterApplySkin(object sender, EventArgs e)
        {
            // Y axis values show two decimals, matching the percent scale of the candles.
            this.BarChartControl1.Chart.AxisYFormat = "f2";
            this.BarChartControl1.Chart.XCursorFormat = "dd-MM-yyyy";
            this.BarChartControl1.ResetYAfterXChanged = false;
            this.BarChartControl1.Chart.ShowXAxisInLastArea = true;
            this.BarChartControl1.Chart.ShowValueLabel = false;
        }

        private void sizeToolControl_Reset(object sender, EventArgs e)
        {
            // Before the first UpdateView the data manager has no dates, so a reset does nothing.
            if (this.dataManager == null || this.dataManager.Date == null)
            { return; }

            // Example: 40 trades give a window from Date[0] to Date[39], while 500 trades show
            // Date[0] to Date[149], including any per-second shifts GetData made.
            int count = Math.Min(this.dataManager.Date.Count, 150);

            if (count > 0)
            {
                DateTime minDate = this.dataManager.Date[0];
                DateTime maxDate = this.dataManager.Date[count - 1];

                this.BarChartControl1.StartTime = minDate;
                this.BarChartControl1.EndTime = maxDate;
            }
        }
        #endregion
        #endregion
        #region "Public methods"
        internal override string Description
        {
            get { return description; }
        }

        internal override string Title
        {
            get { return title; }
        }

        #endregion

        #region "Private methods"
        private HistogramStrategy HistogramStrategy
        {
            get { return this.Strategy as HistogramStrategy; }
        }

        /// <summary>
        /// The data manager holds a copy of the strategy's date list, because GetData shifts
        /// dates in its lists.
        /// </summary>
        protected override void UpdateView()
        {
            base.UpdateView();
            //P&L Distribution Tab - Chart
            this.dataManager.Date = new List<DateTime>(this.HistogramStrategy.NextBarStrategy.Dates);
            // Price lists are handed over by reference; GetData only reads them through ToArray.
            this.dataManager.Open = this.HistogramStrategy.NextBarStrategy.Opens;
            this.dataManager.High = this.HistogramStrategy.NextBarStrategy.Highs;
            this.dataManager.Low = this.HistogramStrategy.NextBarStrategy.Lows;
            this.dataManager.Close = this.HistogramStrategy.NextBarStrategy.Closes;
            this.dataManager.Volume = this.HistogramStrategy.NextBarStrategy.Volumes;

            // The chart takes its data from this manager when BindData runs below.
            this.BarChartControl1.DataManager = this.dataManager;

            // With no trades, both ends of the window stay DateTime.MinValue.
            DateTime startTime = DateTime.MinValue;
            DateTime endTime = DateTime.MinValue;

            if (this.dataManager.Date.Count > 0)
            {
                startTime = this.dataManager.Date[0];
                int count = Math.Min(this.dataManager.Date.Count, 150);
                endTime = this.dataManager.Date[count - 1];
            }

            this.BarChartControl1.StartTime = startTime;
            this.BarChartControl1.EndTime = endTime;
            this.BarChartControl1.BindData();

            //Histogram Tab - Chart
           this.histogramView1.UpdateChart(this.HistogramStrategy);
        }

        private void BarChartControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Without trades there is nothing to map a cursor position to.
            if (this.HistogramStrategy.NextBarStrategy.TradeItems == null || this.HistogramStrategy.NextBarStrategy.TradeItems.Count == 0)
            { return; }
            
            FormulaHitInfo hitInfo = this.BarChartControl1.Chart.GetHitInfo( (float)e.X, (float)e.Y);

            if (hitInfo.HitType == FormulaHitType.Cursor)
            {
                // CursorPos indexes TradeItems directly; this matches because NextBarStrategy
                // appends each trade and its candle values in the same pass.
                TradeListItem item = this.HistogramStrategy.NextBarStrategy.TradeItems[hitInfo.CursorPos];
                SymbolClickedEventArgs clickedArgs = new SymbolClickedEventArgs();
                clickedArgs.Symbol = item.Symbol;
                // Date is left at its default value; the entry and exit fields carry the trade's
                // timing.
                clickedArgs.Date = new DateTime();
                clickedArgs.EntryDate = item.EntryDate;
                clickedArgs.ExitDate = item.ExitDate;
                clickedArgs.EntryPrice = item.EntryPrice;
                clickedArgs.ExitPrice = item.ExitPrice;
                clickedArgs.ExitReasonText = item.ExitReasonText;
                clickedArgs.ExitReason = item.ExitReason;
                SymbolSelectionChangedEventArgs selectionArgs = new SymbolSelectionChangedEventArgs();
                selectionArgs.Source = this;
                selectionArgs.SymbolSelection = new List<SymbolClickedEventArgs>()
                {
                    clickedArgs
                };
                // The selection is published with a null source before the view's own double-click
                // event fires.
                SymbolChangedObservable.Instance.SetNewSymbol(null, selectionArgs);
                this.RaiseSymbolDoubleClicked(this, clickedArgs);
            }
        }

        private void BarChartControl1_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.HistogramStrategy.NextBarStrategy.TradeItems == null || this.HistogramStrategy.NextBarStrategy.TradeItems.Count == 0)
            { return; }

            FormulaHitInfo hitInfo = this.BarChartControl1.Chart.GetHitInfo( (float)e.X, (float)e.Y);

            if (hitInfo.HitType == FormulaHitType.Cursor)
            {
                // A single click hands over the whole trade, with the chart rather than the view
                // as sender.
                TradeListItemClickedEventArgs clickedArgs = new TradeListItemClickedEventArgs(this.HistogramStrategy.NextBarStrategy.TradeItems[hitInfo.CursorPos]);
                this.RaiseTradeListItemClicked(sender, clickedArgs);
            }
        }
        internal override int ViewId
        {
            // Fixed identifier for this view type.
            get { return 2; }
        }
        #endregion

        #region "Dispose"
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The double-click, skin and reset handlers are removed before the components are
                // disposed.
                this.BarChartControl1.MouseDoubleClick -= new System.Windows.Forms.MouseEventHandler(this.BarChartControl1_MouseDoubleClick);
                this.BarChartControl1.AfterApplySkin -= new EventHandler(chart_AfterApplySkin);
                this.barSeriesChartSizeControl1.Reset -= new EventHandler<EventArgs>(this.sizeToolControl_Reset);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ExchangeIntraday exchangeIntraday1 = new ExchangeIntraday();
            this.BarChartControl1 = new BarChartControl();
            this.histogramView1 = new HistogramControl();
            this.barSeriesChartSizeControl1 = new BarSeriesChartZoomControl();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.simpleLabelItem1 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).BeginInit();
            this.splitContainerControl1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).BeginInit();
            this.splitContainerControl1.Panel2.SuspendLayout();
            this.splitContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BarChartControl1
            // 
            this.BarChartControl1.AllowDrop = true;
            this.BarChartControl1.CausesValidation = false;
            this.BarChartControl1.DefaultFormulas = null;
            this.BarChartControl1.Designing = false;
            this.BarChartControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BarChartControl1.EndTime = new System.DateTime(0L);
            this.BarChartControl1.FavoriteCycles = "DAY1;WEEK1;MONTH1;YEAR1";
            this.BarChartControl1.FavoriteFormulas = "VOLMA;RSI;CCI;OBV;ATR;FastSTO;SlowSTO;ROC;TRIX;WR;AD;CMF;PPO;StochRSI;ULT;BBWidth" +
    ";PVO";
            exchangeIntraday1.TimeZone = -4D;
            this.BarChartControl1.IntradayInfo = exchangeIntraday1;
            this.BarChartControl1.Location = new System.Drawing.Point(0, 0);
            this.BarChartControl1.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.BarChartControl1.MaxPrice = 0D;
            this.BarChartControl1.MemoryCrossCursor = true;
            this.BarChartControl1.MinPrice = 0D;
            this.BarChartControl1.Name = "BarChartControl1";
            this.BarChartControl1.PriceLabelFormat = null;
            this.BarChartControl1.Size = new System.Drawing.Size(1225, 149);
            this.BarChartControl1.StartTime = new System.DateTime(0L);
            this.BarChartControl1.TabIndex = 1;
            this.BarChartControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BarChartControl1_MouseClick);
            this.BarChartControl1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.BarChartControl1_MouseDoubleClick);
            // 
            // histogramView1
            // 
            this.histogramView1.Appearance.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.histogramView1.Appearance.Options.UseFont = true;
            this.histogramView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.histogramView1.Location = new System.Drawing.Point(0, 0);
            this.histogramView1.Margin = new System.Windows.Forms.Padding(0);
            this.histogramView1.Name = "histogramView1";
            this.histogramView1.Size = new System.Drawing.Size(1225, 474);
            this.histogramView1.TabIndex = 12;
            // 
            // barSeriesChartSizeControl1
            // 
            this.barSeriesChartSizeControl1.ChartControl = this.BarChartControl1;
            this.barSeriesChartSizeControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barSeriesChartSizeControl1.Location = new System.Drawing.Point(0, 124);
            this.barSeriesChartSizeControl1.Margin = new System.Windows.Forms.Padding(6, 9, 6, 9);
            this.barSeriesChartSizeControl1.Name = "barSeriesChartSizeControl1";
            this.barSeriesChartSizeControl1.Size = new System.Drawing.Size(1225, 25);
            this.barSeriesChartSizeControl1.TabIndex = 2;
            // 
            // toolTipController1
            // 
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // simpleLabelItem1
            // 
            this.simpleLabelItem1.AllowHotTrack = false;
            this.simpleLabelItem1.AppearanceItemCaption.Options.UseTextOptions = true;
            this.simpleLabelItem1.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.simpleLabelItem1.CustomizationFormText = "Only if next bar crosses";
            this.simpleLabelItem1.Location = new System.Drawing.Point(0, 76);
            this.simpleLabelItem1.MaxSize = new System.Drawing.Size(0, 24);
            this.simpleLabelItem1.MinSize = new System.Drawing.Size(1, 24);
            this.simpleLabelItem1.Name = "simpleLabelItem2";
            this.simpleLabelItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 5, 5, 5);
            this.simpleLabelItem1.Size = new System.Drawing.Size(184, 24);
            this.simpleLabelItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.simpleLabelItem1.Text = "Event bar\'s...";
            this.simpleLabelItem1.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.simpleLabelItem1.TextSize = new System.Drawing.Size(66, 13);
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.histogramView1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.barSeriesChartSizeControl1);
            this.splitContainerControl1.Panel2.Controls.Add(this.BarChartControl1);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1225, 633);
            this.splitContainerControl1.SplitterPosition = 474;
            this.splitContainerControl1.TabIndex = 3;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // NextBarCandleView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainerControl1);
            this.Margin = new System.Windows.Forms.Padding(6, 9, 6, 9);
            this.Name = "NextBarCandleView";
            this.Size = new System.Drawing.Size(1225, 633);
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).EndInit();
            this.splitContainerControl1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).EndInit();
            this.splitContainerControl1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
