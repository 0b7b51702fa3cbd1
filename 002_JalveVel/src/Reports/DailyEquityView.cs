/*
 * Displays a trade summary strategy's daily equity results on a chart with three series: an equity
 * line, an open-positions bar series in a lower pane, and a comparison line that starts hidden.
 * OnLoad wires the argument and value columns and then calls ApplyDisplayMode. That method plots
 * the equity line either in dollars on the primary axis or as cumulative return on the "Return %"
 * secondary axis. UpdateView rebinds the chart to the strategy's Results table. OverlayData writes
 * two comparison columns into that same table and binds the comparison series to them, and
 * ClearComparisonData removes both. Because the table is shared, mode changes and overlays must
 * agree on its column names.
 */
#region using

using DevExpress.XtraCharts;
using JalveVel.Edge.DataProviders;
using System;
using System.Windows.Forms;
using DevExpress.XtraLayout;

#endregion

namespace JalveVel.Reports
{
    /// <summary>
    /// View displaying equity data with toggle between Equity dollars and Return %
    /// </summary>
    internal class DailyEquityView : EdgeView
    {
        /// <summary>
        /// Container that Dispose releases when disposing is true and it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraCharts.ChartControl chartControl1;
        private LayoutControl layout1;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem1;

        /// <summary>
        /// These strings must equal the Name values given to the series in InitializeComponent,
        /// because every series is looked up by name through chartControl1.Series.
        /// </summary>
        private string seriesNameDailyEquity = "Daily Equity";
        private string seriesNameOpenPositions = "Open Positions";
        private string seriesNameComparisonSymbol = "Comparison";
        /// <summary>
        /// Axis names used to index diagram.SecondaryAxesY, so they must match the names set on the
        /// secondary axes in InitializeComponent.
        /// </summary>
        private string axisNameIndexComparisonSymbol = "Comparison Symbol";
        private string axisNameReturnPct = "Return %";

        /// <summary>
        /// Callers pass and read these as plain ints through ExecuteEquityDisplayMode and
        /// GetCurrentDisplayMode, so 0 and 1 are the values they depend on.
        /// </summary>
        internal enum EquityDisplayMode { EquityDollars = 0, ReturnPercent = 1 };
        /// <summary>
        /// The view starts in return mode, and OnLoad applies this value before anything is drawn.
        /// </summary>
        private EquityDisplayMode currentDisplayMode = EquityDisplayMode.ReturnPercent;

        public DailyEquityView(TradeSummaryStrategy strategy)
            : base(strategy)
        {
            InitializeComponent();
        }

        internal override string Description
        {
            get { return description; }
        }

        private static string description = "This chart shows how daily equity would change if each of the trades in the simulation were taken.";

        internal override string Title
        {
            get { return title; }
        }

        private static string title = "Daily Equity";

        /// <summary>
        /// Direct cast of the base Strategy, so a strategy of any other type throws
        /// InvalidCastException here rather than returning null.
        /// </summary>
        private DailyEquityStrategy DailyEquityStrategy
        {
            get
            {
                return ((TradeSummaryStrategy)Strategy).DailyEquityStrategy;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            XYDiagram diagram = (XYDiagram)this.chartControl1.Diagram;
            //
            // Equity data set has two series, daily equity and open positions count
            //
            this.chartControl1.Series[seriesNameDailyEquity].ArgumentDataMember = "Date";
            // Despite its name, this variable holds the Open Positions series, whose bars take
            // their values from the Max Open Trades column.
            var dailyEquitySeries = chartControl1.Series[this.seriesNameOpenPositions];
            dailyEquitySeries.ArgumentDataMember = "Date";
            dailyEquitySeries.ValueDataMembers.AddRange(new string[] { "Max Open Trades" });

            // Comparison series setup
            var compSeries = chartControl1.Series[this.seriesNameComparisonSymbol];
            compSeries.ArgumentDataMember = "Date";
            // The comparison line stays hidden until OverlayData has filled its columns;
            // ApplyDisplayMode then binds the equity line for the current mode.
            compSeries.Visible = false;

            // Set the display mode
            ApplyDisplayMode();
        }

        /// <summary>
        /// Called at the end of ApplyDisplayMode so the Return % axis title is set whichever mode
        /// was applied.
        /// </summary>
        private void UpdateReturnAxisTitle()
        {
            XYDiagram diagram = (XYDiagram)this.chartControl1.Diagram;
            diagram.SecondaryAxesY[this.axisNameReturnPct].Title.Text = "Cumulative Return %";
        }

        /// <summary>
        /// Each refresh points the whole chart at the current Results table, which must supply the
        /// Date, Equity Close, Cumulative Return % and Max Open Trades columns the series read.
        /// </summary>
        protected override void UpdateView()
        {
            base.UpdateView();

            // Daily Equity
            XYDiagram daily_diagram = (XYDiagram)chartControl1.Diagram;

            this.chartControl1.DataSource = this.DailyEquityStrategy.Results;
        }

        internal override int ViewId
        {
            get { return 18; }
        }

        private void tradeSimulationSettingsControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Overlay buy and hold data
        /// </summary>
        public void OverlayData(string symbol, PriceDataCollection pdc)
        {
            // Nothing is overlaid when there is no price data or no result rows; the chart and
            // table are then left as they were.
            if (pdc == null || pdc.Count == 0)
                return;

            System.Data.DataTable dt = this.DailyEquityStrategy.Results;

            if (dt.Rows.Count == 0)
                return;

            // These column names also appear as literals in ClearComparisonData and
            // UpdateComparisonSeriesBinding, so all three places must change together.
            const string compColumnName = "ComparisonSymbolData"; // dollar-based
            const string compReturnColumnName = "Comparison Return %"; // return-based

            // Recreate comparison columns, removing any previous data
            if (dt.Columns.Contains(compColumnName))
                dt.Columns.Remove(compColumnName);

            // Removing and re-adding the column clears earlier values, so new cells start as
            // DBNull and rows the loop never reaches stay empty.
            dt.Columns.Add(compColumnName, typeof(double));

            if (dt.Columns.Contains(compReturnColumnName))
                dt.Columns.Remove(compReturnColumnName);

            dt.Columns.Add(compReturnColumnName, typeof(double));


           //
            // Days many not exactly align between trades results and buy/hold data
            // Determine how to construct the buy/hold series by looking at the start
            // date of each dataset
            //
            int jj = 0, kk = 0;

            // Get the beginning date in both datasets
            System.DateTime firstPdcDate = pdc[0].Date;
            // The alignment below walks both sequences forward by index, so it treats price bars
            // and result rows as sorted by ascending date.
            System.DateTime firstTradeResultDate = Convert.ToDateTime(dt.Rows[0]["Date"]);

            // Stays false when the later-starting series has no date exactly equal to the other's
            // first date, and then nothing is written or bound.
            bool areCommonDatesFound = false;

            // If first date in pdc (price data) is less than first trade result
            if (firstPdcDate < firstTradeResultDate)
            {
                // Price data starts earlier, so kk moves to the bar on the first result date while
                // jj stays 0. For example, bars from Jan 2 and results from Jan 5 leave kk on the
                // Jan 5 bar.
                for (kk = 0; kk < pdc.Count; kk++)
                {
                    if (pdc[kk].Date == firstTradeResultDate)
                    {
                        areCommonDatesFound = true;
                        break;
                    }
                }
            }
            // Else if first date in pdc (price data) is greater than first trade result
            else if (firstTradeResultDate < firstPdcDate)
            {
                // Results start earlier, so jj moves to the row on the first price date while kk
                // stays 0; rows before jj keep null comparison values.
                for (jj = 0; jj < dt.Rows.Count; jj++)
                {
                    if (Convert.ToDateTime(dt.Rows[jj]["Date"]) == firstPdcDate)
                    {
                        areCommonDatesFound = true;
                        break;
                    }
                }
            }
            else
                areCommonDatesFound = true;

            if (areCommonDatesFound)
            {
                // Every comparison value scales the starting equity by the close ratio. With
                // 10,000 starting equity, a base close of 50 and a later close of 55, the value is
                // 11,000 and the return is 10%.
                double startValue = this.DailyEquityStrategy.StartingEquity;

                //
                // Calculate the ratio of the symbol's closing price to the
                // closing price at the start of the buy/hold series
                //
                double series2BaseValue = pdc[kk].Close;
                double previousClosingValue = series2BaseValue;

                for (; jj < dt.Rows.Count; jj++)
                {
                    System.DateTime date1 = Convert.ToDateTime(dt.Rows[jj]["Date"]);
                    double currentClosingPrice;

                    // Price bars dated before this row have no results row of their own. kk moves
                    // past them, and the last of their closes is carried forward.
                    while (kk < pdc.Count && pdc[kk].Date < date1)
                    {
                        previousClosingValue = pdc[kk].Close;
                        kk++;
                    }

                    // Only an exact date match consumes a bar; otherwise kk stays on the later bar
                    // so a following result row can still match it.
                    if (kk < pdc.Count && pdc[kk].Date == date1)
                    {
                        currentClosingPrice = pdc[kk].Close;
                        previousClosingValue = currentClosingPrice;
                        kk++;
                    }
                    else
                    {
                        currentClosingPrice = previousClosingValue; // Use last price if no new date in pdc
                    }
                    // Calculate new comparison series data value, using current closing price as offset from starting close price and initial equity
                    double value;
                    // A zero base close would make the ratio infinite or NaN, so the line is held
                    // flat at the starting equity instead.
                    if (series2BaseValue != 0)
                        value = (currentClosingPrice / series2BaseValue * startValue);
                    else
                        value = startValue;
                    // The dollar value is stored first, and the return percent below is derived
                    // from it; a non-positive starting equity gives 0%.
                    dt.Rows[jj][compColumnName] = value;

                    // Calculate return based value: Comparison Return % = (Value - StartingEquity) / StartingEquity * 100
                    double compReturnPct = startValue > 0 ? (value - startValue) * 100.0 / startValue : 0.0;
                    // Once every price bar has been used, the loop ends after this row, so result
                    // rows dated after the last bar keep null comparison values.
                    dt.Rows[jj][compReturnColumnName] = compReturnPct;

                    //
                    // If writing to the array reaches the end of pdc, break out of the loop to avoid overwriting
                    //
                    if (kk == pdc.Count)
                        break;
                }

                //
                // Add buy and hold series and enable comparison series if not already enabled
                //
                var compSeries = chartControl1.Series[this.seriesNameComparisonSymbol];
                XYDiagram diagram = (XYDiagram)this.chartControl1.Diagram;
                var lsv = (LineSeriesView)compSeries.View;

                // This must be read before the DataSource is cleared below. Visibility is forced
                // on only for the first overlay, so a series the user hid after an earlier overlay
                // stays hidden.
                bool missingSeries = compSeries.DataSource == null && compSeries.Points.Count == 0;

                // Remove buy and hold series to force it to refresh
                compSeries.ValueDataMembers.Clear();
                // Detaching and reattaching the same table with cleared value members makes the
                // series reread the newly added columns.
                compSeries.DataSource = null;
                compSeries.LegendText = "Buy and hold " + symbol;

                if (missingSeries)
                    compSeries.Visible = true;

                compSeries.DataSource = this.DailyEquityStrategy.Results;
                compSeries.ArgumentDataMember = "Date";

                // Bind comparison series based on current display mode (only once, after DataSource set)
                if (this.IsShowingReturnPct)
                {
                    // Only one value column is bound, chosen by the current mode: return percent
                    // on the Return % axis, or dollars on the primary equity axis.
                    compSeries.ValueDataMembers.AddRange(new string[] { compReturnColumnName });
                    compSeries.CrosshairLabelPattern = "Comp Return: {V:0.00}%";
                    lsv.AxisY = diagram.SecondaryAxesY[this.axisNameReturnPct];
                }
                else
                {
                    compSeries.ValueDataMembers.AddRange(new string[] { compColumnName });
                    compSeries.CrosshairLabelPattern = string.Format("{0}:{{V:#,##0.00}}", symbol);
                    lsv.AxisY = diagram.AxisY; // equity primary axis
                }
                // The Comparison Symbol axis is kept hidden in both modes, because the comparison
                // line is always drawn against the equity or return axis.
                diagram.SecondaryAxesY[this.axisNameIndexComparisonSymbol].Visibility = DevExpress.Utils.DefaultBoolean.False;

                // Update the command state in the simulation result window
                var results = this.Strategy as TradeSummaryStrategy;
                // The as-cast gives null for any other strategy type, and the workbook update is
                // then skipped.
                results?.UpdateWorkbookWithComparisonData(symbol);
            }
        }

        /// <summary>
        /// Clear comparison data for this view to avoid cross-settling
        /// </summary>
        public void ClearComparisonData()
        {
            // Clear comparison series
            var compSeries = this.chartControl1.Series[this.seriesNameComparisonSymbol];

            // Resetting the data source, value field, argument field and points leaves the series
            // empty, so ExecuteShowCompSymbol will ignore later show requests.
            if (compSeries != null)
            {
                compSeries.DataSource = null;
                compSeries.ValueDataMembers.Clear();

                compSeries.ArgumentDataMember = string.Empty;
                compSeries.Points.Clear();
                compSeries.Visible = false;
            }

            // Remove comparison columns from current strategy data
            var dt = this.DailyEquityStrategy?.Results;

            // The column names here must match the constants in OverlayData, or stale comparison
            // columns would stay in the shared table.
            if (dt != null)
            {
                if (dt.Columns.Contains("ComparisonSymbolData"))
                    dt.Columns.Remove("ComparisonSymbolData");

                if (dt.Columns.Contains("Comparison Return %"))
                    dt.Columns.Remove("Comparison Return %");

            }
        }

        public void UpdateGetComparisonSymbolData(JalveVel.Controls.Command cmd)
        {

        }

        /// <summary>
        /// The int is cast without a range check. A value other than 0 or 1 matches no case in
        /// ApplyDisplayMode and leaves the equity series with no value field, while
        /// IsShowingReturnPct reports true.
        /// </summary>
        public void ExecuteEquityDisplayMode(int modeValue)
        {
            this.currentDisplayMode = (EquityDisplayMode)modeValue;
            ApplyDisplayMode();
        }

        public int GetCurrentDisplayMode()
        {
            return (int)this.currentDisplayMode;
        }

        /// <summary>
        /// The two cases mirror each other: one axis is shown with its labels, title and grid, and
        /// the other is hidden, so only the axis the equity line uses is visible.
        /// </summary>
        private void ApplyDisplayMode()
        {
            XYDiagram diagram = (XYDiagram)this.chartControl1.Diagram;
            Series equitySeries = this.chartControl1.Series[this.seriesNameDailyEquity];
            var lsv = (LineSeriesView)equitySeries.View;

            // Clearing first guarantees the equity series is bound to exactly one column after the
            // switch.
            equitySeries.ValueDataMembers.Clear();

            switch (this.currentDisplayMode)
            {
                case EquityDisplayMode.EquityDollars:
                {
                    equitySeries.ValueDataMembers.AddRange(new string[] { "Equity Close" });
                    lsv.AxisY = diagram.AxisY; // primary axis
                    equitySeries.CrosshairLabelPattern = "Daily Equity:{V:#,##0.00}";
                    equitySeries.Visible = true;
                    diagram.AxisY.Visibility = DevExpress.Utils.DefaultBoolean.True;
                    diagram.AxisY.Label.Visible = true;
                    diagram.AxisY.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
                    diagram.AxisY.GridLines.Visible = true;

                    var secAxis = diagram.SecondaryAxesY[this.axisNameReturnPct];
                    secAxis.Visibility = DevExpress.Utils.DefaultBoolean.False;
                    secAxis.Label.Visible = false;
                    secAxis.Title.Visibility = DevExpress.Utils.DefaultBoolean.False;
                    secAxis.GridLines.Visible = false;

                    // Keeps the comparison line on the same scale as the equity line; before any
                    // overlay this call does nothing.
                    UpdateComparisonSeriesBinding(false);
                    break;
                }
                case EquityDisplayMode.ReturnPercent:
                {
                    equitySeries.ValueDataMembers.AddRange(new string[] { "Cumulative Return %" });
                    lsv.AxisY = diagram.SecondaryAxesY[this.axisNameReturnPct];
                    equitySeries.CrosshairLabelPattern = "Return: {V:0.00}%";
                    equitySeries.Visible = true;
                    diagram.AxisY.Visibility = DevExpress.Utils.DefaultBoolean.False;
                    diagram.AxisY.Label.Visible = false;
                    diagram.AxisY.Title.Visibility = DevExpress.Utils.DefaultBoolean.False;
                    diagram.AxisY.GridLines.Visible = false;

                    var retAxis = diagram.SecondaryAxesY[this.axisNameReturnPct];
                    retAxis.Visibility = DevExpress.Utils.DefaultBoolean.True;
                    retAxis.Label.Visible = true;
                    retAxis.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
                    retAxis.GridLines.Visible = true;

                    UpdateComparisonSeriesBinding(true);
                    break;
                }
            }

            // Ensure the secondary axis title is set after any potential visibility adjustments
            UpdateReturnAxisTitle();
        }

        /// <summary>
        /// Returns early when no overlay has set a data source or when there is no Results table.
        /// If the column for the requested mode is missing, the series is left with no value field.
        /// </summary>
        private void UpdateComparisonSeriesBinding(bool useReturnPercent)
        {
            XYDiagram diagram = (XYDiagram)this.chartControl1.Diagram;
            Series compSeries = this.chartControl1.Series[this.seriesNameComparisonSymbol];
            if (compSeries.DataSource == null)
                return;

            var dt = this.DailyEquityStrategy?.Results;

            if (dt == null)
                return;

            // Rebind comparison value field and axis based on mode
            compSeries.ValueDataMembers.Clear();

            if (useReturnPercent && dt.Columns.Contains("Comparison Return %"))
            {
                compSeries.ValueDataMembers.AddRange(new string[] { "Comparison Return %" });
                var lsv = (LineSeriesView)compSeries.View;
                lsv.AxisY = diagram.SecondaryAxesY[this.axisNameReturnPct];
                compSeries.CrosshairLabelPattern = "Comp Return: {V:0.00}%";
            }
            else if (!useReturnPercent && dt.Columns.Contains("ComparisonSymbolData"))
            {
                compSeries.ValueDataMembers.AddRange(new string[] { "ComparisonSymbolData" });
                var lsv = (LineSeriesView)compSeries.View;
                lsv.AxisY = diagram.AxisY; // primary equity axis
                // Unlike OverlayData, which puts the symbol into the label, a rebind into dollar
                // mode uses the fixed "Comp Symbol" label.
                compSeries.CrosshairLabelPattern = "Comp Symbol:{V:#,##0.00}";
            }
        }

        /// <summary>
        /// A show request is ignored while the series has neither a data source nor points, so
        /// checking the command cannot reveal an empty line.
        /// </summary>
        public void ExecuteShowCompSymbol(JalveVel.Controls.Command cmd)
        {
    
            var compSeries = this.chartControl1.Series[this.seriesNameComparisonSymbol];

            if (compSeries == null)
                return;

            // Ignore state change if there is no comparison data loaded
            if (compSeries.DataSource == null && compSeries.Points.Count == 0)
            {
                return;
            }

            compSeries.Visible = cmd.Checked;
        }

        /// <summary>
        /// Mirrors the series visibility into the command's checked state; the state reads as
        /// unchecked when the series cannot be found.
        /// </summary>
        public void UpdateShowCompSymbol(JalveVel.Controls.Command cmd)
        {
            var compSeries = this.chartControl1.Series[this.seriesNameComparisonSymbol];

            if (compSeries == null)
            {
                cmd.Checked = false;
                return;
            }

            cmd.Checked = compSeries.Visible;
        }

        /// <summary>
        /// Convenience accessor if callers/tests want to check.
        /// </summary>
        public bool IsShowingReturnPct
        {
            get
            {
                // Any mode other than EquityDollars counts as return mode, including out-of-range
                // values set through ExecuteEquityDisplayMode.
                return this.currentDisplayMode != EquityDisplayMode.EquityDollars;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            XYDiagram xyDiagram1 = new XYDiagram();
            XYDiagramPane xyDiagramPane1 = new XYDiagramPane();
            SecondaryAxisY secondaryAxisY1 = new SecondaryAxisY();
            SecondaryAxisY secondaryAxisY2 = new SecondaryAxisY();
            SecondaryAxisY secondaryAxisY3 = new SecondaryAxisY();
            Series series1 = new Series();
            PointSeriesLabel pointSeriesLabel1 = new PointSeriesLabel();
            LineSeriesView lineSeriesView1 = new LineSeriesView();
            Series series2 = new Series();
            StackedBarSeriesView stackedBarSeriesView1 = new StackedBarSeriesView();
            Series series3 = new Series();
            LineSeriesView lineSeriesView2 = new LineSeriesView();
            PointSeriesLabel pointSeriesLabel2 = new PointSeriesLabel();
            LineSeriesView lineSeriesView3 = new LineSeriesView();
            chartControl1 = new DevExpress.XtraCharts.ChartControl();
            layout1 = new LayoutControl();
            layoutControlGroup1 = new LayoutControlGroup();
            layoutControlItem1 = new LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(chartControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagramPane1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layout1)).BeginInit();
            layout1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            SuspendLayout();
            // 
            // chartControl1
            // 
            chartControl1.AppearanceNameSerializable = "Nature Colors";
            chartControl1.AutoLayout = false;
            // 
            // xyDiagram1
            // 
            xyDiagram1.AxisX.GridLines.Visible = true;
            xyDiagram1.AxisX.Label.Angle = 45;
            xyDiagram1.AxisX.Label.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram1.AxisX.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram1.AxisX.VisibleInPanesSerializable = "0";
            xyDiagram1.AxisY.Alignment = DevExpress.XtraCharts.AxisAlignment.Far;
            xyDiagram1.AxisY.Title.Text = "Daily Equity";
            xyDiagram1.AxisY.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.WholeRange.AlwaysShowZeroLevel = false;
            xyDiagram1.DefaultPane.LayoutOptions.Row = 1;
            xyDiagram1.DefaultPane.LayoutOptions.RowSpan = 3;
            xyDiagram1.EnableAxisXScrolling = true;
            xyDiagram1.EnableAxisXZooming = true;
            xyDiagram1.EnableAxisYScrolling = true;
            xyDiagram1.EnableAxisYZooming = true;
            xyDiagram1.PaneDistance = 4;
            xyDiagramPane1.EnableAxisXScrolling = DevExpress.Utils.DefaultBoolean.True;
            xyDiagramPane1.EnableAxisXZooming = DevExpress.Utils.DefaultBoolean.True;
            xyDiagramPane1.LayoutOptions.Row = 4;
            xyDiagramPane1.Name = "Pane 1";
            xyDiagramPane1.PaneID = 0;
            xyDiagram1.Panes.AddRange(new DevExpress.XtraCharts.XYDiagramPane[] { xyDiagramPane1 });
            secondaryAxisY1.Alignment = DevExpress.XtraCharts.AxisAlignment.Far;
            secondaryAxisY1.AxisID = 0;
            secondaryAxisY1.Name = "Open Positions";
            secondaryAxisY1.Thickness = 2;
            secondaryAxisY1.Title.Text = "Open Positions";
            secondaryAxisY1.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
            secondaryAxisY1.VisibleInPanesSerializable = "0";
            secondaryAxisY2.Alignment = DevExpress.XtraCharts.AxisAlignment.Far;
            secondaryAxisY2.AxisID = 1;
            secondaryAxisY2.Name = "Comparison Symbol";
            secondaryAxisY2.Title.Text = "Comparison Symbol";
            secondaryAxisY2.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
            secondaryAxisY2.Visibility = DevExpress.Utils.DefaultBoolean.False;
            secondaryAxisY2.VisibleInPanesSerializable = "-1";
            secondaryAxisY2.WholeRange.AlwaysShowZeroLevel = false;
            secondaryAxisY3.Alignment = DevExpress.XtraCharts.AxisAlignment.Far;
            secondaryAxisY3.AxisID = 3;
            secondaryAxisY3.CrosshairAxisLabelOptions.Pattern = "{V:0}%";
            secondaryAxisY3.GridLines.Visible = true;
            secondaryAxisY3.Label.TextPattern = "{V:0}%";
            secondaryAxisY3.Name = "Return %";
            secondaryAxisY3.Title.Text = "Cumulative Return %";
            secondaryAxisY3.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
            secondaryAxisY3.Visibility = DevExpress.Utils.DefaultBoolean.False;
            secondaryAxisY3.VisibleInPanesSerializable = "-1";
            secondaryAxisY3.WholeRange.AlwaysShowZeroLevel = true;
            xyDiagram1.SecondaryAxesY.AddRange(new DevExpress.XtraCharts.SecondaryAxisY[] { secondaryAxisY1, secondaryAxisY2, secondaryAxisY3 });
            chartControl1.Diagram = xyDiagram1;
            chartControl1.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Right;
            chartControl1.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
            chartControl1.Legend.Name = "Default Legend";
            chartControl1.Location = new System.Drawing.Point(12, 12);
            chartControl1.Name = "chartControl1";
            chartControl1.PaletteRepository.Add("Palette 1", new DevExpress.XtraCharts.Palette("Palette 1", DevExpress.XtraCharts.PaletteScaleMode.Repeat, new DevExpress.XtraCharts.PaletteEntry[] { new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(206, 146, 30), System.Drawing.Color.FromArgb(239, 188, 88)), new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(200, 76, 27), System.Drawing.Color.FromArgb(234, 118, 72)), new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(102, 168, 9), System.Drawing.Color.FromArgb(102, 168, 9)) }));
            // 
            // 
            // 
            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series1.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.True;
            series1.CrosshairHighlightPoints = DevExpress.Utils.DefaultBoolean.True;
            series1.CrosshairLabelPattern = "Daily Equity:{V:#.00}";
            series1.CrosshairLabelVisibility = DevExpress.Utils.DefaultBoolean.True;
            pointSeriesLabel1.LineVisibility = DevExpress.Utils.DefaultBoolean.True;
            pointSeriesLabel1.TextPattern = "{A:MMMM d, yyyy}{V:#.00}";
            series1.Label = pointSeriesLabel1;
            series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            series1.Name = "Daily Equity";
            lineSeriesView1.Color = System.Drawing.Color.FromArgb(73, 68, 41);
            lineSeriesView1.MarkerVisibility = DevExpress.Utils.DefaultBoolean.False;
            series1.View = lineSeriesView1;
            // 
            // 
            // 
            series2.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series2.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            series2.Name = "Open Positions";
            series2.ShowInLegend = false;
            stackedBarSeriesView1.AxisYName = "Open Positions";
            stackedBarSeriesView1.Color = System.Drawing.Color.FromArgb(23, 54, 93);
            stackedBarSeriesView1.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            stackedBarSeriesView1.PaneName = "Pane 1";
            series2.View = stackedBarSeriesView1;
            // 
            // 
            // 
            series3.CrosshairLabelPattern = "Comp Symbol:{V:#.00}";
            series3.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            series3.Name = "Comparison";
            lineSeriesView2.AxisYName = "Comparison Symbol";
            lineSeriesView2.Color = System.Drawing.Color.FromArgb(191, 191, 191);
            lineSeriesView2.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Dot;
            series3.View = lineSeriesView2;
            chartControl1.SeriesSerializable = new Series[] { series1, series2, series3 };
            pointSeriesLabel2.LineVisibility = DevExpress.Utils.DefaultBoolean.True;
            chartControl1.SeriesTemplate.Label = pointSeriesLabel2;
            chartControl1.SeriesTemplate.View = lineSeriesView3;
            chartControl1.Size = new System.Drawing.Size(849, 634);
            chartControl1.TabIndex = 11;
            // 
            // layout1
            // 
            layout1.Controls.Add(chartControl1);
            layout1.Dock = System.Windows.Forms.DockStyle.Fill;
            layout1.Location = new System.Drawing.Point(0, 0);
            layout1.Name = "layout1";
            layout1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(780, -1074, 650, 400);
            layout1.Root = layoutControlGroup1;
            layout1.Size = new System.Drawing.Size(873, 658);
            layout1.TabIndex = 12;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(873, 658);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = chartControl1;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "chartControl1item";
            layoutControlItem1.Size = new System.Drawing.Size(853, 638);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // DailyEquityView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(layout1);
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            Name = "DailyEquityView";
            Size = new System.Drawing.Size(873, 658);
            ((System.ComponentModel.ISupportInitialize)(xyDiagramPane1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chartControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layout1)).EndInit();
            layout1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
