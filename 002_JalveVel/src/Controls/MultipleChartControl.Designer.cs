namespace JalveVel.Controls
{
    partial class MultipleChartControl
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barMulti = new DevExpress.XtraBars.Bar();
            this.btnLayouts = new DevExpress.XtraBars.BarButtonItem();
            this.btnSaveArrangement = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddRight = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddBottom = new DevExpress.XtraBars.BarButtonItem();
            this.btnResetToOne = new DevExpress.XtraBars.BarButtonItem();
            this.btnFlip = new DevExpress.XtraBars.BarButtonItem();
            this.btnRotate = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItemUseReplayMode = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.barEditItemReplayDate = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.btnBackSlow = new DevExpress.XtraBars.BarButtonItem();
            this.btnNextSlow = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.popupControlContainer1 = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.multiChartLayoutPicker1 = new JalveVel.Controls.MultiChartLayoutPicker();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMulti});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnLayouts,
            this.btnSaveArrangement,
            this.btnAddRight,
            this.btnAddBottom,
            this.btnResetToOne,
            this.btnFlip,
            this.btnRotate,
            this.barEditItemUseReplayMode,
            this.barEditItemReplayDate,
            this.btnBackSlow,
            this.btnNextSlow});
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemDateEdit1});
            // 
            // barMulti
            // 
            this.barMulti.BarName = "Charts";
            this.barMulti.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMulti.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnLayouts),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSaveArrangement),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddRight, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddBottom),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnResetToOne),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFlip),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRotate),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemUseReplayMode, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemReplayDate),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBackSlow),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnNextSlow)});
            this.barMulti.Text = "Charts";
            // 
            // items
            // 
            this.btnLayouts.Caption = "Arrangements";
            this.btnLayouts.Name = "btnLayouts";
            this.btnLayouts.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLayouts_ItemClick);
            this.btnSaveArrangement.Caption = "Save Arrangement";
            this.btnSaveArrangement.Name = "btnSaveArrangement";
            this.btnSaveArrangement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.impl_SaveArrangement);
            this.btnAddRight.Caption = "Add Right";
            this.btnAddRight.Name = "btnAddRight";
            this.btnAddRight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.impl_AddRight);
            this.btnAddBottom.Caption = "Add Below";
            this.btnAddBottom.Name = "btnAddBottom";
            this.btnAddBottom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.impl_AddBottom);
            this.btnResetToOne.Caption = "One Chart";
            this.btnResetToOne.Name = "btnResetToOne";
            this.btnResetToOne.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.impl_ResetToOne);
            this.btnFlip.Caption = "Flip";
            this.btnFlip.Name = "btnFlip";
            this.btnFlip.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.impl_Flip);
            this.btnRotate.Caption = "Rotate";
            this.btnRotate.Name = "btnRotate";
            this.btnRotate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.impl_Rotate);
            this.barEditItemUseReplayMode.Caption = "Replay";
            this.barEditItemUseReplayMode.Edit = this.repositoryItemCheckEdit1;
            this.barEditItemUseReplayMode.Name = "barEditItemUseReplayMode";
            this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.impl_ReplayCheckedChanged);
            this.barEditItemReplayDate.Caption = "Date";
            this.barEditItemReplayDate.Edit = this.repositoryItemDateEdit1;
            this.barEditItemReplayDate.EditWidth = 90;
            this.barEditItemReplayDate.Name = "barEditItemReplayDate";
            this.btnBackSlow.Caption = "<";
            this.btnBackSlow.Name = "btnBackSlow";
            this.btnBackSlow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.impl_BackSlow);
            this.btnNextSlow.Caption = ">";
            this.btnNextSlow.Name = "btnNextSlow";
            this.btnNextSlow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.impl_NextSlow);
            // 
            // barDockControls
            // 
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Manager = this.barManager1;
            // 
            // popupControlContainer1
            // 
            this.popupControlContainer1.Controls.Add(this.multiChartLayoutPicker1);
            this.popupControlContainer1.Manager = this.barManager1;
            this.popupControlContainer1.Name = "popupControlContainer1";
            this.popupControlContainer1.Size = new System.Drawing.Size(380, 260);
            this.popupControlContainer1.Visible = false;
            this.multiChartLayoutPicker1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multiChartLayoutPicker1.Name = "multiChartLayoutPicker1";
            this.multiChartLayoutPicker1.OK += new System.EventHandler<System.EventArgs>(this.multiChartLayoutPicker1_Closed);
            this.multiChartLayoutPicker1.Cancel += new System.EventHandler<System.EventArgs>(this.multiChartLayoutPicker1_Closed);
            // 
            // MultipleChartControl
            // 
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "MultipleChartControl";
            this.Size = new System.Drawing.Size(600, 500);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void impl_SaveArrangement(object sender, DevExpress.XtraBars.ItemClickEventArgs e) => impl.barButtonItemSaveArrangement_ItemClick(sender, e);
        private void impl_AddRight(object sender, DevExpress.XtraBars.ItemClickEventArgs e) => impl.barButtonItemAddRight_ItemClick(sender, e);
        private void impl_AddBottom(object sender, DevExpress.XtraBars.ItemClickEventArgs e) => impl.barButtonItemAddBottom_ItemClick(sender, e);
        private void impl_ResetToOne(object sender, DevExpress.XtraBars.ItemClickEventArgs e) => impl.barButtonItemResetToOne_ItemClick(sender, e);
        private void impl_Flip(object sender, DevExpress.XtraBars.ItemClickEventArgs e) => impl.barButtonItemFlip_ItemClick(sender, e);
        private void impl_Rotate(object sender, DevExpress.XtraBars.ItemClickEventArgs e) => impl.barButtonItemRotate_ItemClick(sender, e);
        private void impl_BackSlow(object sender, DevExpress.XtraBars.ItemClickEventArgs e) => impl.btnBackSlow_ItemClick(sender, e);
        private void impl_NextSlow(object sender, DevExpress.XtraBars.ItemClickEventArgs e) => impl.btnNextSlow_ItemClick(sender, e);
        private void impl_ReplayCheckedChanged(object sender, System.EventArgs e) => impl?.repositoryItemCheckEdit1_CheckedChanged(sender, e);

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar barMulti;
        private DevExpress.XtraBars.BarButtonItem btnLayouts;
        private DevExpress.XtraBars.BarButtonItem btnSaveArrangement;
        private DevExpress.XtraBars.BarButtonItem btnAddRight;
        private DevExpress.XtraBars.BarButtonItem btnAddBottom;
        private DevExpress.XtraBars.BarButtonItem btnResetToOne;
        private DevExpress.XtraBars.BarButtonItem btnFlip;
        private DevExpress.XtraBars.BarButtonItem btnRotate;
        private DevExpress.XtraBars.BarEditItem barEditItemUseReplayMode;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraBars.BarEditItem barEditItemReplayDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraBars.BarButtonItem btnBackSlow;
        private DevExpress.XtraBars.BarButtonItem btnNextSlow;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
        private JalveVel.Controls.MultiChartLayoutPicker multiChartLayoutPicker1;
    }
}
