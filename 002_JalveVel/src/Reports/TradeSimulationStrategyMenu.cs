/*
 * Supplies a ribbon with one Trade Simulation page holding Entries, Exits, Stops and Action
 * groups; only Action has an item, the Run Simulation button.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace JalveVel.Reports
{
    public class TradeSimulationStrategyMenu : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer? components = null;
        private RibbonPageGroup groupEntries;
        public RibbonPage pageTradeSimulation;
        private RibbonPageGroup groupExits;
        private RibbonPageGroup groupStops;
        private RibbonPageGroup groupAction;
        /// <summary>
        /// Public, like the page and the ribbon, so code outside the control can handle its clicks.
        /// </summary>
        public BarButtonItem btnRun;
        public RibbonControl ribbonControl1;

        public TradeSimulationStrategyMenu()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            btnRun = new BarButtonItem();
            pageTradeSimulation = new RibbonPage();
            groupEntries = new RibbonPageGroup();
            groupExits = new RibbonPageGroup();
            groupStops = new RibbonPageGroup();
            groupAction = new RibbonPageGroup();
            ((System.ComponentModel.ISupportInitialize)ribbonControl1).BeginInit();
            SuspendLayout();
            // 
            // ribbonControl1
            // 
            ribbonControl1.ApplicationIcon = null;
            ribbonControl1.Items.AddRange(new BarItem[] { btnRun });
            ribbonControl1.Location = new System.Drawing.Point(0, 0);
            ribbonControl1.MaxItemId = 1;
            ribbonControl1.Name = "ribbonControl1";
            ribbonControl1.Pages.AddRange(new RibbonPage[] { pageTradeSimulation });
            ribbonControl1.SelectedPage = pageTradeSimulation;
            ribbonControl1.Size = new System.Drawing.Size(926, 141);
            // 
            // btnRun
            // 
            btnRun.Caption = "Run Simulation";
            btnRun.Id = 0;
            btnRun.Name = "btnRun";
            // 
            // pageTradeSimulation
            // 
            pageTradeSimulation.Groups.AddRange(new RibbonPageGroup[] { groupEntries, groupExits, groupStops, groupAction });
            pageTradeSimulation.Name = "pageTradeSimulation";
            pageTradeSimulation.Text = "Trade Simulation";
            // 
            // groupEntries
            // 
            groupEntries.Name = "groupEntries";
            groupEntries.Text = "Entries";
            // 
            // groupExits
            // 
            groupExits.Name = "groupExits";
            groupExits.Text = "Exits";
            // 
            // groupStops
            // 
            groupStops.Name = "groupStops";
            groupStops.Text = "Stops";
            // 
            // groupAction
            // 
            groupAction.ItemLinks.Add(btnRun);
            groupAction.Name = "groupAction";
            groupAction.Text = "Action";
            // 
            // TradeSimulationStrategyMenu
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(ribbonControl1);
            Name = "TradeSimulationStrategyMenu";
            Size = new System.Drawing.Size(926, 168);
            ((System.ComponentModel.ISupportInitialize)ribbonControl1).EndInit();
            ResumeLayout(false);

        }

    }

}
