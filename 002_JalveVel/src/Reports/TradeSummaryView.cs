/*
 * Hosts a SpreadsheetGear WorkbookView that shows the "Trade Summary" worksheet from a
 * trade-summary strategy's workbook copy. Each UpdateView replaces the view's workbooks while
 * holding the view lock, and hides the workbook tabs. ViewSpreadsheet calls OpenStandalone on the
 * SGChartServices instance built around the same view.
 */
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using JalveVel.Business;
using JalveVel.Core;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Charts;
using SpreadsheetGear.Advanced.Cells;
using SpreadsheetGear.Drawing.Charting;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using JalveVel.Controls;
using Serilog;

namespace JalveVel.Reports
{
    internal class TradeSummaryView : EdgeView
    {
        private static string description = "This spreadsheet shows information about the overall outcome of trades in the simulation.";
        private static string title = "Trade Summary";

        public void ViewSpreadsheet()
        {
            sgServices.OpenStandalone();
        }
        /// <summary>
        /// InitializeComponent must run first, because the chart services are built around
        /// workbookView1. The services are then unsubscribed from symbol changes.
        /// </summary>
        internal TradeSummaryView(TradeSummaryStrategy strategy) : base(strategy)
        {
            InitializeComponent();
            sgServices = new SGChartServices(workbookView1, null);
            sgServices.UnsubscribeSymbolChanged();
        }
        internal override string Description { get => description;  }
        internal override string Title { get => title; }

        private System.ComponentModel.IContainer? components = null;
        private SpreadsheetGear.Windows.Forms.WorkbookView workbookView1;
        private SGChartServices? sgServices;

        /// <summary>
        /// Cast with as, so this is null when the base Strategy is of another type.
        /// </summary>
        private TradeSummaryStrategy? TradeSummaryStrategy
        {
            get
            {
                return this.Strategy as TradeSummaryStrategy;
            }
        }

        /// <summary>
        /// Runs the base update first, then rebuilds the view contents while the view lock is held.
        /// </summary>
        protected override void UpdateView()
        {
            Stopwatch timer = Stopwatch.StartNew();
            base.UpdateView();

            this.workbookView1.GetLock();
            try
            {
                // Closes the workbooks left from earlier updates and adds an empty one, which
                // stays shown when the strategy has no workbook.
                this.workbookView1.ActiveWorkbookSet.Workbooks.Close();
                this.workbookView1.ActiveWorkbookSet.Workbooks.Add();

                if (this.TradeSummaryStrategy.Workbook != null)
                {

                    // Shows the copy returned by GetWorkbookCopy rather than the strategy's
                    // Workbook itself, then selects "Trade Summary" and hides the tabs so no other
                    // sheet is offered.
                    IWorkbook workbook = this.TradeSummaryStrategy.GetWorkbookCopy();
                    this.workbookView1.ActiveWorkbook = workbook;

                    this.workbookView1.ActiveWorksheet = this.workbookView1.ActiveWorkbook.Worksheets["Trade Summary"];
                    this.workbookView1.ActiveWorkbook.WindowInfo.DisplayWorkbookTabs = false;
                    this.workbookView1.ActiveWorksheet.Select();
                }
            }
            finally
            {
                // Logs the elapsed time and releases the lock in the finally block, so both happen
                // even when loading throws.
                timer.Stop();
                Serilog.Log.Debug("TradeSummaryView elapsed time {0}ms", timer.ElapsedMilliseconds);
                this.workbookView1.ReleaseLock();
            }
        }
        /// <summary>
        /// Fixed identifier for this view type, overriding the EdgeView member.
        /// </summary>
        internal override int ViewId => 19;

        private void gridLookUpEditSymbols_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TradeSummaryView));
            this.workbookView1 = new SpreadsheetGear.Windows.Forms.WorkbookView();
            this.SuspendLayout();
            // 
            // workbookView1
            // 
            this.workbookView1.AllowChartExplorer = false;
            this.workbookView1.AllowEditCommands = false;
            this.workbookView1.AllowRangeExplorer = false;
            this.workbookView1.AllowShapeExplorer = false;
            this.workbookView1.AllowWorkbookDesigner = false;
            this.workbookView1.AllowWorkbookExplorer = false;
            this.workbookView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workbookView1.ExtraColor = System.Drawing.Color.White;
            this.workbookView1.Location = new System.Drawing.Point(0, 0);
            this.workbookView1.Name = "workbookView1";
            this.workbookView1.Size = new System.Drawing.Size(1066, 946);
            this.workbookView1.TabIndex = 0;
            // 
            // TradeSummaryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.workbookView1);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "TradeSummaryView";
            this.Size = new System.Drawing.Size(1066, 946);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
