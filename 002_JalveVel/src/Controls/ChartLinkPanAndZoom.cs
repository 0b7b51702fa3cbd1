/*
 * Keeps a bar chart's visible date range steady when its data is rebound, or when replay mode or
 * template date linking is switched. Each user pan or zoom, seen through ViewChanged, is saved
 * three ways: as a From/To range, as a width in bars, and as the bar distance from the latest
 * annotation to the view's end. A caller runs PreChangeChart before rebinding to snapshot the
 * modes and the view's gap past the last data bar. The AfterBindData handler then runs
 * PostChangeChart, which picks one way to rebuild the view from those saved values.
 */
using System;
using System.Linq;

using SpreadsheetGear;

using JalveVel.Edge.Scripting;

namespace JalveVel.Controls
{
    internal class ChartLinkPanAndZoom
    {
        private BarSeriesChart chart;

        /// <summary>
        /// Width in bars of the last user-chosen view, reused as the span when a view is rebuilt;
        /// 252 until the user zooms.
        /// </summary>
        private int _validBarsInView;
        /// <summary>
        /// Bars from the latest annotation's date to the view's end, measured by
        /// RecordValidDoiOffset and re-applied by restorePreDoiOffset.
        /// </summary>
        private int _validDoiOffset;

        private DateTime _from;
        private DateTime _to;

        /// <summary>
        /// Bars between the last data date and the view's end, taken before a rebind and re-applied
        /// in replay mode.
        /// </summary>
        private int preAnnotationOffset;
        private int preBarsInView;
        /// <summary>
        /// Set by PreChangeChart and cleared by PostChangeChart, so only the first bind after a
        /// snapshot moves the view.
        /// </summary>
        private bool preSeen;

        private bool preUseReplayMode;
        private bool preUseDateLinking;

        public ChartLinkPanAndZoom(BarSeriesChart chart)
        {
            this.chart = chart;

            this.chart.BarChartControl.ViewChanged += new JalveVel.Controls.BarChart.ViewChangedHandler(BarChartControl_ViewChanged);
            this.chart.BarChartControl.AfterBindData += new JalveVel.Controls.BarChart.Win.AfterBindData(BarChartControl_AfterBindData);

            From = System.DateTime.Now.AddYears(-1);
            To = System.DateTime.Now;

            // These defaults stand until the first user zoom: a one-year range ending now, 252
            // bars wide.
            validBarsInView = 252;
            validDoiOffset = 0;

        }

        private int validBarsInView
        {
            get { return this._validBarsInView; }
            set { this._validBarsInView = value; }
        }

        private int validDoiOffset
        {
            get { return this._validDoiOffset; }
            set { this._validDoiOffset = value; }
        }


        private void BarChartControl_AfterBindData(object sender, JalveVel.Controls.BarChart.Win.BindDataEventArgs e)
        {
            PostChangeChart(e);
        }

        public DateTime From
        {
            get { return this._from; }
            set { this._from = value; }
        }

        public DateTime To
        {
            get { return this._to; }
            set { this._to = value; }
        }


        private void BarChartControl_ViewChanged(object sender, JalveVel.Controls.BarChart.ViewChangedArgs e)
        {
            DateTime startBarDate = ((JalveVel.Controls.BarChart.Win.BarChartControl)sender).Chart.IndexToDate(e.StartBar);
            DateTime endBarDate = ((JalveVel.Controls.BarChart.Win.BarChartControl)sender).Chart.IndexToDate(e.EndBar);
            DateTime firstBarDate = ((JalveVel.Controls.BarChart.Win.BarChartControl)sender).Chart.IndexToDate(e.FirstBar);
            DateTime lastBarDate = ((JalveVel.Controls.BarChart.Win.BarChartControl)sender).Chart.IndexToDate(e.LastBar);

            // True only when the control's range differs from the saved From/To. The restore code
            // writes both sides equal, so views it produces are not recorded as user zooms.
            if (this.hasUserChangedZoom)
            {
                From = startBarDate;
                To = endBarDate;

                // Inclusive count: bars 100 to 351 give 252.
                this.validBarsInView = e.EndBar - e.StartBar + 1;

                RecordValidDoiOffset();
            }
        }

        public bool hasUserChangedZoom
        {
            get
            {
                return (this.From != this.chart.BarChartControl.StartTime || this.To != this.chart.BarChartControl.EndTime);
            }
        }

        /// <summary>
        /// Takes the latest first-control-point X among the chart's objects, read as an OLE
        /// Automation date, and stores how many bars the view's end lies after it. For example, end
        /// index 500 and annotation index 480 give 20. With no objects the maximum stays
        /// double.MinValue, which fails the positive check, so the offset stays 0.
        /// </summary>
        public void RecordValidDoiOffset()
        {
            this.validDoiOffset = 0;

            double totalOffset = double.MinValue;
            foreach (JalveVel.Controls.BarChart.Objects.BaseObject bo in this.chart.ObjectManager.Objects)
            {
                totalOffset = Math.Max(totalOffset, bo.ControlPoints[0].X);
            }

            if (totalOffset > 0.0d)
            {
                int totalBars = this.chart.BarChartControl.Chart.GetTotalBars();
                DateTime dateOfInterest = DateTime.FromOADate(totalOffset);
                int doiIndex = this.chart.BarChartControl.Chart.DateToIndex(dateOfInterest);

                int endIndex = this.chart.BarChartControl.Chart.DateToIndex(this.chart.BarChartControl.Chart.EndTime);

                this.validDoiOffset = endIndex - doiIndex;
            }
        }


        /// <summary>
        /// Must run before the data is rebound. When DATE has values it stores the gap between the
        /// view's end and the last data bar; view end index 310 and last date index 300 give 10.
        /// With no dates, the previous gap is kept.
        /// </summary>
        public void PreChangeChart(bool preUseReplayMode)
        {
            preSeen = true;

            this.preUseReplayMode = preUseReplayMode;
            preUseDateLinking = this.chart.LinkTemplateChartDate;

            JalveVel.Controls.BarChart.FormulaChart fc = this.chart.BarChartControl.Chart;

            if (fc.DataProvider != null && fc.DataProvider["DATE"].Length != 0)
            {
                DateTime endDate = DateTime.FromOADate(fc.DataProvider["DATE"].Last());
                int lastDateTimeIndex = fc.DateToIndex(endDate);

                DateTime viewEndDate = fc.EndTime;
                int viewEndDateIndex = fc.DateToIndex(viewEndDate);

                preAnnotationOffset = viewEndDateIndex - lastDateTimeIndex;
                preBarsInView = fc.GetTotalBars();
            }
        }


        /// <summary>
        /// Runs after every bind but acts only on a pending snapshot. The new provider is attached
        /// without rebinding first, so the index lookups below use the new data.
        /// </summary>
        public void PostChangeChart(JalveVel.Controls.BarChart.Win.BindDataEventArgs bindEventArgs)
        {
            if (preSeen)
            {
                JalveVel.Controls.BarChart.FormulaChart fc = this.chart.BarChartControl.Chart;

                if (fc.DataProvider != null)
                {
                    fc.SetDataProviderNoBind(bindEventArgs.cdp);

                    // Date linking just turned off: go back to the saved From/To range.
                    if (this.preUseDateLinking && !this.chart.LinkTemplateChartDate)
                    {
                        restorePreViewport();
                    }
                    else if (!this.preUseDateLinking && this.chart.LinkTemplateChartDate)
                    {
                        // Date linking just turned on: place the view relative to the latest
                        // annotation.
                        this.restorePreDoiOffset();
                    }
                    else
                    {
                        // Replay just turned on: end at the new data's last date and keep the
                        // saved width. Index 400 with 252 bars starts at 149.
                        if (this.preUseReplayMode == false && this.chart.UseReplayMode == true && bindEventArgs.cdp["DATE"].Length != 0)
                        {
                            DateTime edt = DateTime.FromOADate(bindEventArgs.cdp["DATE"].Last());
                            int dateTimeIndex = fc.DateToIndex(edt);

                            DateTime endTime = fc.IndexToDate(dateTimeIndex);

                            this.chart.BarChartControl.EndTime = endTime;
                            this.To = endTime;

                            int startIndex = dateTimeIndex - this.validBarsInView + 1;
                            DateTime startTime = fc.IndexToDate(startIndex);

                            this.chart.BarChartControl.StartTime = startTime;
                            this.From = startTime;
                        }
                        else
                        {
                            // Reached when both modes are on. It is also reached when replay just
                            // turned on but the new data has no dates, and then nothing moves.
                            if (this.chart.UseReplayMode)
                            {
                                double[] d = bindEventArgs.cdp["DATE"];

                                if (d.Length != 0)
                                {
                                    DateTime edt = DateTime.FromOADate(d.Last());
                                    int dateTimeIndex = fc.DateToIndex(edt);

                                    // Keeps the pre-bind gap past the last bar; a gap of 10 puts
                                    // the end 10 bars after the new last date.
                                    dateTimeIndex += this.preAnnotationOffset;
                                    DateTime endTime = fc.IndexToDate(dateTimeIndex);

                                    this.chart.BarChartControl.EndTime = endTime;
                                    To = endTime;

                                    int startIndex = dateTimeIndex - this.validBarsInView + 1;
                                    DateTime startTime = fc.IndexToDate(startIndex);

                                    this.chart.BarChartControl.StartTime = startTime;
                                    From = startTime;
                                }
                            }
                            else // this.preUseReplayMode == true and this.chart.UseReplayMode == false
                            {
                                // Reached whenever replay is now off, whether or not it was on
                                // before.
                                if (this.chart.LinkTemplateChartDate) // still need to maintain aspect of preDoiOffset
                                {
                                    this.restorePreDoiOffset();
                                }
                                else // simply try to restore this rangeview
                                {
                                    this.restorePreViewport();
                                }
                            }
                        }
                    }
                }
            }

            // this is important so we don't continuously set the StartTime and Endtime...

            preSeen = false;
        }

        /// <summary>
        /// The end lands validDoiOffset bars after the latest annotation date, and the start lands
        /// validBarsInView - 1 bars before the end. Annotation index 480, offset 20 and width 252
        /// give 500 and 249. Nothing happens without data or without an object with a positive
        /// date.
        /// </summary>
        internal void restorePreDoiOffset()
        {
            JalveVel.Controls.BarChart.FormulaChart fc = this.chart.BarChartControl.Chart;

            if (fc.DataProvider != null)
            {
                double totalOffset = double.MinValue;
                foreach (JalveVel.Controls.BarChart.Objects.BaseObject bo in this.chart.ObjectManager.Objects)
                {
                    totalOffset = Math.Max(totalOffset, bo.ControlPoints[0].X);
                }

                if (totalOffset > 0.0d)
                {
                    DateTime dateOfInterest = DateTime.FromOADate(totalOffset);
                    int doiIndex = fc.DateToIndex(dateOfInterest);

                    doiIndex += this.validDoiOffset;
                    DateTime endTime = fc.IndexToDate(doiIndex);

                    this.chart.BarChartControl.EndTime = endTime;
                    this.To = endTime;

                    int startIndex = doiIndex - this.validBarsInView + 1;
                    DateTime startTime = fc.IndexToDate(startIndex);

                    this.chart.BarChartControl.StartTime = startTime;
                    this.From = startTime;
                }
            }
        }

        /// <summary>
        /// Pushes the last saved user range back into the control, but only when the chart has
        /// data.
        /// </summary>
        private void restorePreViewport()
        {
            if (this.chart.BarChartControl.Chart.DataProvider != null)
            {
                this.chart.BarChartControl.EndTime = this.To;
                this.chart.BarChartControl.StartTime = this.From;
            }
        }

        /// <summary>
        /// Let callers read or override the PreChangeChart snapshot before PostChangeChart uses it.
        /// </summary>
        public bool PreUseReplayMode
        {
            get { return this.preUseReplayMode; }
            set { this.preUseReplayMode = value;  }
        }
        public bool PreUseDateLinking
        {
            get { return this.preUseDateLinking; }
            set { this.preUseDateLinking = value; }
        }
    }
}
