namespace JalveVel.Controls
{
    partial class SystemSettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.CheckEdit checkEditResetLayouts;
        private DevExpress.XtraEditors.CheckEdit checkEditUseCompactUI;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxTabLocation;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.CheckEdit checkEditSeparateWindow;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.CheckEdit checkEditOpenChartSeparate;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxTabLocationReportsViewer;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraEditors.RadioGroup radioGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxLogLevel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxUpdateChannel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUpdateChannel;
        private DevExpress.XtraEditors.TextEdit textEditDefaultSymbol;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDefaultSymbol;
        private DevExpress.XtraEditors.PopupContainerEdit popupDefaultLayout;
        private DevExpress.XtraEditors.PopupContainerControl popupDefaultLayoutContainer;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDefaultLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;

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
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemSettingsForm));
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTipReports = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemReports = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItemReports = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTipUpdateChannel = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemUpdateChannel = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItemUpdateChannel = new DevExpress.Utils.ToolTipItem();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            checkEditOpenChartSeparate = new DevExpress.XtraEditors.CheckEdit();
            checkEditSeparateWindow = new DevExpress.XtraEditors.CheckEdit();
            comboBoxTabLocation = new DevExpress.XtraEditors.ComboBoxEdit();
            checkEditUseCompactUI = new DevExpress.XtraEditors.CheckEdit();
            checkEditResetLayouts = new DevExpress.XtraEditors.CheckEdit();
            btnOK = new DevExpress.XtraEditors.SimpleButton();
            comboBoxTabLocationReportsViewer = new DevExpress.XtraEditors.ComboBoxEdit();
            radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            comboBoxLogLevel = new DevExpress.XtraEditors.ComboBoxEdit();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            comboBoxUpdateChannel = new DevExpress.XtraEditors.ComboBoxEdit();
            layoutControlItemUpdateChannel = new DevExpress.XtraLayout.LayoutControlItem();
            textEditDefaultSymbol = new DevExpress.XtraEditors.TextEdit();
            layoutControlItemDefaultSymbol = new DevExpress.XtraLayout.LayoutControlItem();
            popupDefaultLayout = new DevExpress.XtraEditors.PopupContainerEdit();
            popupDefaultLayoutContainer = new DevExpress.XtraEditors.PopupContainerControl();
            layoutControlItemDefaultLayout = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)checkEditOpenChartSeparate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditSeparateWindow.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxTabLocation.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditUseCompactUI.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditResetLayouts.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxTabLocationReportsViewer.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radioGroup1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxLogLevel.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxUpdateChannel.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemUpdateChannel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditDefaultSymbol.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemDefaultSymbol).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupDefaultLayout.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupDefaultLayoutContainer).BeginInit();
            popupDefaultLayoutContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemDefaultLayout).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup6).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(checkEditOpenChartSeparate);
            layoutControl1.Controls.Add(checkEditSeparateWindow);
            layoutControl1.Controls.Add(comboBoxTabLocation);
            layoutControl1.Controls.Add(checkEditUseCompactUI);
            layoutControl1.Controls.Add(checkEditResetLayouts);
            layoutControl1.Controls.Add(btnOK);
            layoutControl1.Controls.Add(comboBoxTabLocationReportsViewer);
            layoutControl1.Controls.Add(radioGroup1);
            layoutControl1.Controls.Add(comboBoxLogLevel);
            layoutControl1.Controls.Add(comboBoxUpdateChannel);
            layoutControl1.Controls.Add(textEditDefaultSymbol);
            layoutControl1.Controls.Add(popupDefaultLayout);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Margin = new System.Windows.Forms.Padding(1);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1080, 388, 650, 508);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(336, 601);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // checkEditOpenChartSeparate
            // 
            checkEditOpenChartSeparate.Location = new System.Drawing.Point(24, 410);
            checkEditOpenChartSeparate.Name = "checkEditOpenChartSeparate";
            checkEditOpenChartSeparate.Properties.Caption = "Use Standalone Chart Viewer";
            checkEditOpenChartSeparate.Size = new System.Drawing.Size(271, 20);
            checkEditOpenChartSeparate.StyleController = layoutControl1;
            toolTipTitleItem7.Text = "Use Standalone Chart Viewer";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = resources.GetString("toolTipItem7.Text");
            toolTipTitleItem8.LeftIndent = 6;
            toolTipTitleItem8.Text = "Default is to not use a standalone chart viewer.";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            superToolTip7.Items.Add(toolTipTitleItem8);
            checkEditOpenChartSeparate.SuperTip = superToolTip7;
            checkEditOpenChartSeparate.TabIndex = 11;
            checkEditOpenChartSeparate.CheckedChanged += CheckEditOpenChartSeparate_CheckedChanged;
            // 
            // checkEditSeparateWindow
            // 
            checkEditSeparateWindow.Location = new System.Drawing.Point(24, 386);
            checkEditSeparateWindow.Name = "checkEditSeparateWindow";
            checkEditSeparateWindow.Properties.Caption = "Use Standalone Reports Viewer";
            checkEditSeparateWindow.Size = new System.Drawing.Size(271, 20);
            checkEditSeparateWindow.StyleController = layoutControl1;
            toolTipTitleItem1.Text = "Use Standalone Reports Viewer";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            checkEditSeparateWindow.SuperTip = superToolTip1;
            checkEditSeparateWindow.TabIndex = 10;
            checkEditSeparateWindow.CheckedChanged += CheckEditSeparateWindow_CheckedChanged;
            // 
            // comboBoxTabLocation
            // 
            comboBoxTabLocation.Location = new System.Drawing.Point(103, 293);
            comboBoxTabLocation.Name = "comboBoxTabLocation";
            comboBoxTabLocation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxTabLocation.Properties.Items.AddRange(new object[] { "Top", "Left", "Right", "Bottom" });
            comboBoxTabLocation.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxTabLocation.Properties.EditValueChanged += ComboBoxEdit1_Properties_EditValueChanged;
            comboBoxTabLocation.Size = new System.Drawing.Size(84, 20);
            comboBoxTabLocation.StyleController = layoutControl1;
            toolTipTitleItem3.Text = "Tab Location";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Choose where the main application tabs appear on your screen.\r\n\r\nMoving tabs can create more usable height and width for data. ";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            comboBoxTabLocation.SuperTip = superToolTip3;
            comboBoxTabLocation.TabIndex = 9;
            // 
            // checkEditUseCompactUI
            // 
            checkEditUseCompactUI.EditValue = true;
            checkEditUseCompactUI.Location = new System.Drawing.Point(24, 45);
            checkEditUseCompactUI.Name = "checkEditUseCompactUI";
            checkEditUseCompactUI.Properties.Caption = "Use Compact UI";
            checkEditUseCompactUI.Size = new System.Drawing.Size(271, 20);
            checkEditUseCompactUI.StyleController = layoutControl1;
            toolTipTitleItem5.Text = "Use Compact UI";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "The compact UI removes spaces and padding to fit more data on the screen. \r\n\r\nUncheck this option if you would like more spaces and padding.";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            checkEditUseCompactUI.SuperTip = superToolTip5;
            checkEditUseCompactUI.TabIndex = 8;
            checkEditUseCompactUI.CheckedChanged += CheckEditUseCompactUI_CheckedChanged;
            // 
            // checkEditResetLayouts
            // 
            checkEditResetLayouts.Location = new System.Drawing.Point(24, 69);
            checkEditResetLayouts.Name = "checkEditResetLayouts";
            checkEditResetLayouts.Properties.Caption = "Reset Docking Layouts";
            checkEditResetLayouts.Size = new System.Drawing.Size(271, 20);
            checkEditResetLayouts.StyleController = layoutControl1;
            toolTipTitleItem9.Text = "Reset Docking Layouts (Requires Restart)";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Resets all application docking layouts to their defaults. \r\n\r\nCheck this option then restart the program if you are having issues with docking layouts.";
            toolTipTitleItem10.LeftIndent = 6;
            toolTipTitleItem10.Text = "Requires Program Restart";
            superToolTip8.Items.Add(toolTipTitleItem9);
            superToolTip8.Items.Add(toolTipItem8);
            superToolTip8.Items.Add(toolTipTitleItem10);
            checkEditResetLayouts.SuperTip = superToolTip8;
            checkEditResetLayouts.TabIndex = 7;
            checkEditResetLayouts.CheckedChanged += CheckEditResetLayouts_CheckedChanged;
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(183, 456);
            btnOK.Margin = new System.Windows.Forms.Padding(1);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(124, 22);
            btnOK.StyleController = layoutControl1;
            btnOK.TabIndex = 5;
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            // 
            // comboBoxTabLocationReportsViewer
            // 
            comboBoxTabLocationReportsViewer.Location = new System.Drawing.Point(103, 362);
            comboBoxTabLocationReportsViewer.Name = "comboBoxTabLocationReportsViewer";
            comboBoxTabLocationReportsViewer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxTabLocationReportsViewer.Properties.Items.AddRange(new object[] { "Top", "Left", "Right", "Bottom" });
            comboBoxTabLocationReportsViewer.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxTabLocationReportsViewer.Properties.EditValueChanged += ComboBoxTabLocationReportsViewer_Properties_EditValueChanged;
            comboBoxTabLocationReportsViewer.Size = new System.Drawing.Size(84, 20);
            comboBoxTabLocationReportsViewer.StyleController = layoutControl1;
            toolTipTitleItemReports.Text = "Reports Viewer Tab Location";
            toolTipItemReports.LeftIndent = 6;
            toolTipItemReports.Text = "Choose where the tabs appear in the Reports Viewer\r\n\r\nMoving tabs can create more usable height and width for data. ";
            superToolTipReports.Items.Add(toolTipTitleItemReports);
            superToolTipReports.Items.Add(toolTipItemReports);
            comboBoxTabLocationReportsViewer.SuperTip = superToolTipReports;
            comboBoxTabLocationReportsViewer.TabIndex = 9;
            // 
            // radioGroup1
            // 
            radioGroup1.Location = new System.Drawing.Point(24, 162);
            radioGroup1.Name = "radioGroup1";
            radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] { new DevExpress.XtraEditors.Controls.RadioGroupItem("DpiUnaware", "DPI Unaware"), new DevExpress.XtraEditors.Controls.RadioGroupItem("SystemAware", "System Aware"), new DevExpress.XtraEditors.Controls.RadioGroupItem("PerMonitorV2", "Per Monitor DPI") });
            radioGroup1.Size = new System.Drawing.Size(271, 82);
            radioGroup1.StyleController = layoutControl1;
            radioGroup1.TabIndex = 12;
            radioGroup1.SelectedIndexChanged += radioGroupDPISettings_SelectedIndexChanged;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem2, emptySpaceItem1, emptySpaceItem2, layoutControlGroup3, layoutControlGroup2, layoutControlGroup5, layoutControlGroup4, layoutControlGroup6 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.OptionsItemText.TextToControlDistance = 8;
            layoutControlGroup1.Size = new System.Drawing.Size(319, 607);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = btnOK;
            layoutControlItem2.Location = new System.Drawing.Point(171, 468);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(128, 26);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 458);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(299, 10);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new System.Drawing.Point(0, 468);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(171, 26);
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup3
            // 
            layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem9, emptySpaceItem4, layoutControlItem7, layoutControlItem8 });
            layoutControlGroup3.Location = new System.Drawing.Point(0, 341);
            layoutControlGroup3.Name = "layoutControlGroup3";
            layoutControlGroup3.Size = new System.Drawing.Size(299, 117);
            layoutControlGroup3.Text = "Reports Viewer";
            // 
            // layoutControlItem9
            // 
            layoutControlItem9.Control = comboBoxTabLocationReportsViewer;
            layoutControlItem9.CustomizationFormText = "Main Application Tab Location";
            layoutControlItem9.Location = new System.Drawing.Point(0, 0);
            layoutControlItem9.Name = "layoutControlItem9";
            layoutControlItem9.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 2);
            layoutControlItem9.Size = new System.Drawing.Size(167, 24);
            layoutControlItem9.Text = "Tab Location";
            layoutControlItem9.TextSize = new System.Drawing.Size(63, 13);
            // 
            // emptySpaceItem4
            // 
            emptySpaceItem4.AllowHotTrack = false;
            emptySpaceItem4.CustomizationFormText = "emptySpaceItem3";
            emptySpaceItem4.Location = new System.Drawing.Point(167, 0);
            emptySpaceItem4.Name = "emptySpaceItem4";
            emptySpaceItem4.Size = new System.Drawing.Size(108, 24);
            emptySpaceItem4.Text = "emptySpaceItem3";
            emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = checkEditSeparateWindow;
            layoutControlItem7.Location = new System.Drawing.Point(0, 24);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new System.Drawing.Size(275, 24);
            layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            layoutControlItem8.Control = checkEditOpenChartSeparate;
            layoutControlItem8.Location = new System.Drawing.Point(0, 48);
            layoutControlItem8.Name = "layoutControlItem8";
            layoutControlItem8.Size = new System.Drawing.Size(275, 24);
            layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem8.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem5, emptySpaceItem3 });
            layoutControlGroup2.Location = new System.Drawing.Point(0, 272);
            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.Size = new System.Drawing.Size(299, 69);
            layoutControlGroup2.Text = "Main Application Window";
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = comboBoxTabLocation;
            layoutControlItem5.CustomizationFormText = "Main Application Tab Location";
            layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 2);
            layoutControlItem5.Size = new System.Drawing.Size(167, 24);
            layoutControlItem5.Text = "Tab Location";
            layoutControlItem5.TextSize = new System.Drawing.Size(63, 13);
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.AllowHotTrack = false;
            emptySpaceItem3.Location = new System.Drawing.Point(167, 0);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new System.Drawing.Size(108, 24);
            emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup5
            // 
            layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem3 });
            layoutControlGroup5.Location = new System.Drawing.Point(0, 234);
            layoutControlGroup5.Name = "layoutControlGroup5";
            layoutControlGroup5.Size = new System.Drawing.Size(299, 131);
            layoutControlGroup5.Text = "High Resolution DPI Settings";
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = radioGroup1;
            layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(275, 86);
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // layoutControlGroup4
            // 
            layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem6, layoutControlItem4, layoutControlItem1, layoutControlItemUpdateChannel });
            layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup4.Name = "layoutControlGroup4";
            layoutControlGroup4.Size = new System.Drawing.Size(299, 141);
            layoutControlGroup4.Text = "General Settings";
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = checkEditUseCompactUI;
            layoutControlItem6.Location = new System.Drawing.Point(0, 0);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new System.Drawing.Size(275, 24);
            layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = checkEditResetLayouts;
            layoutControlItem4.Location = new System.Drawing.Point(0, 24);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(275, 24);
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextVisible = false;
            // 
            // comboBoxLogLevel
            // 
            comboBoxLogLevel.EditValue = "";
            comboBoxLogLevel.Location = new System.Drawing.Point(95, 93);
            comboBoxLogLevel.Name = "comboBoxLogLevel";
            comboBoxLogLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxLogLevel.Properties.NullText = "<Choose a Log Level>";
            comboBoxLogLevel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            comboBoxLogLevel.Size = new System.Drawing.Size(200, 20);
            comboBoxLogLevel.StyleController = layoutControl1;
            comboBoxLogLevel.TabIndex = 13;
            // 
            // comboBoxUpdateChannel
            // 
            comboBoxUpdateChannel.EditValue = "";
            comboBoxUpdateChannel.Location = new System.Drawing.Point(95, 117);
            comboBoxUpdateChannel.Name = "comboBoxUpdateChannel";
            comboBoxUpdateChannel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxUpdateChannel.Properties.Items.AddRange(new object[] { "Stable", "Beta" });
            comboBoxUpdateChannel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxUpdateChannel.Size = new System.Drawing.Size(200, 20);
            comboBoxUpdateChannel.StyleController = layoutControl1;
            toolTipTitleItemUpdateChannel.Text = "Update Channel";
            toolTipItemUpdateChannel.LeftIndent = 6;
            toolTipItemUpdateChannel.Text = "Beta delivers pre-release builds of JalveVel PRO as ordinary updates.\r\n\r\nSwitching back to Stable stops further betas; if you are on a beta build you will return to the stable release when it catches up.";
            superToolTipUpdateChannel.Items.Add(toolTipTitleItemUpdateChannel);
            superToolTipUpdateChannel.Items.Add(toolTipItemUpdateChannel);
            comboBoxUpdateChannel.SuperTip = superToolTipUpdateChannel;
            comboBoxUpdateChannel.TabIndex = 16;
            // 
            // layoutControlItemUpdateChannel
            // 
            layoutControlItemUpdateChannel.Control = comboBoxUpdateChannel;
            layoutControlItemUpdateChannel.Location = new System.Drawing.Point(0, 72);
            layoutControlItemUpdateChannel.Name = "layoutControlItemUpdateChannel";
            layoutControlItemUpdateChannel.Size = new System.Drawing.Size(275, 24);
            layoutControlItemUpdateChannel.Text = "Update Channel";
            layoutControlItemUpdateChannel.TextSize = new System.Drawing.Size(75, 13);
            // 
            // textEditDefaultSymbol
            // 
            textEditDefaultSymbol.Location = new System.Drawing.Point(95, 141);
            textEditDefaultSymbol.Name = "textEditDefaultSymbol";
            textEditDefaultSymbol.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            textEditDefaultSymbol.Size = new System.Drawing.Size(200, 20);
            textEditDefaultSymbol.StyleController = layoutControl1;
            textEditDefaultSymbol.TabIndex = 14;
            // 
            // layoutControlGroup6
            // 
            layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItemDefaultSymbol, layoutControlItemDefaultLayout });
            layoutControlGroup6.Location = new System.Drawing.Point(0, 141);
            layoutControlGroup6.Name = "layoutControlGroup6";
            layoutControlGroup6.Size = new System.Drawing.Size(299, 93);
            layoutControlGroup6.Text = "Chart Settings";
            // 
            // layoutControlItemDefaultSymbol
            // 
            layoutControlItemDefaultSymbol.Control = textEditDefaultSymbol;
            layoutControlItemDefaultSymbol.Location = new System.Drawing.Point(0, 0);
            layoutControlItemDefaultSymbol.Name = "layoutControlItemDefaultSymbol";
            layoutControlItemDefaultSymbol.Size = new System.Drawing.Size(275, 24);
            layoutControlItemDefaultSymbol.Text = "Default Symbol";
            layoutControlItemDefaultSymbol.TextSize = new System.Drawing.Size(75, 13);
            // 
            // popupDefaultLayout
            // 
            popupDefaultLayout.Location = new System.Drawing.Point(107, 141);
            popupDefaultLayout.Name = "popupDefaultLayout";
            popupDefaultLayout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            popupDefaultLayout.Properties.PopupControl = popupDefaultLayoutContainer;
            popupDefaultLayout.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            popupDefaultLayout.Properties.NullText = "(None)";
            popupDefaultLayout.Size = new System.Drawing.Size(188, 20);
            popupDefaultLayout.StyleController = layoutControl1;
            popupDefaultLayout.TabIndex = 15;
            // 
            // popupDefaultLayoutContainer
            // 
            popupDefaultLayoutContainer.Location = new System.Drawing.Point(0, 0);
            popupDefaultLayoutContainer.Name = "popupDefaultLayoutContainer";
            popupDefaultLayoutContainer.Size = new System.Drawing.Size(350, 400);
            // 
            // layoutControlItemDefaultLayout
            // 
            layoutControlItemDefaultLayout.Control = popupDefaultLayout;
            layoutControlItemDefaultLayout.Location = new System.Drawing.Point(0, 24);
            layoutControlItemDefaultLayout.Name = "layoutControlItemDefaultLayout";
            layoutControlItemDefaultLayout.Size = new System.Drawing.Size(275, 24);
            layoutControlItemDefaultLayout.Text = "Default Layout";
            layoutControlItemDefaultLayout.TextSize = new System.Drawing.Size(75, 13);
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = comboBoxLogLevel;
            layoutControlItem1.Location = new System.Drawing.Point(0, 48);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(275, 24);
            layoutControlItem1.Text = "Log Level";
            layoutControlItem1.TextSize = new System.Drawing.Size(75, 13);
            // 
            // SystemSettingsForm
            // 
            AcceptButton = btnOK;
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(336, 601);
            Controls.Add(popupDefaultLayoutContainer);
            Controls.Add(layoutControl1);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            Margin = new System.Windows.Forms.Padding(1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SystemSettingsForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "System Settings";
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)checkEditOpenChartSeparate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditSeparateWindow.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxTabLocation.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditUseCompactUI.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditResetLayouts.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxTabLocationReportsViewer.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)radioGroup1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem9).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem8).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup5).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxLogLevel.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxUpdateChannel.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemUpdateChannel).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditDefaultSymbol.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemDefaultSymbol).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupDefaultLayout.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupDefaultLayoutContainer).EndInit();
            popupDefaultLayoutContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)layoutControlItemDefaultLayout).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup6).EndInit();
            ResumeLayout(false);
        }
    }
}
