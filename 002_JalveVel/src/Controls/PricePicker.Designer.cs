namespace JalveVel.Controls;

partial class PricePicker {
  /// <summary>
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.IContainer components = null;

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
  protected override void Dispose(bool disposing) {
    if (disposing && (components != null)) {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  #region Component Designer generated code

  /// <summary> 
  /// Required method for Designer support - do not modify 
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent() {
    checkGroupBoxRestrict = new CheckGroupBox();
    layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
    spinEditTo = new DevExpress.XtraEditors.SpinEdit();
    spinEditFrom = new DevExpress.XtraEditors.SpinEdit();
    layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
    layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
    layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
    ((System.ComponentModel.ISupportInitialize)checkGroupBoxRestrict).BeginInit();
    checkGroupBoxRestrict.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
    layoutControl1.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)spinEditTo.Properties).BeginInit();
    ((System.ComponentModel.ISupportInitialize)spinEditFrom.Properties).BeginInit();
    ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
    ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
    ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
    SuspendLayout();
    // 
    // checkGroupBoxRestrict
    // 
    checkGroupBoxRestrict.CaptionLocation = DevExpress.Utils.Locations.Right;
    checkGroupBoxRestrict.CheckBoxText = "Filter Price";
    checkGroupBoxRestrict.Checked = false;
    checkGroupBoxRestrict.Controls.Add(layoutControl1);
    checkGroupBoxRestrict.Dock = System.Windows.Forms.DockStyle.Fill;
    checkGroupBoxRestrict.Location = new System.Drawing.Point(0, 0);
    checkGroupBoxRestrict.Name = "checkGroupBoxRestrict";
    checkGroupBoxRestrict.Size = new System.Drawing.Size(153, 87);
    checkGroupBoxRestrict.TabIndex = 0;
    // 
    // layoutControl1
    // 
    layoutControl1.Controls.Add(spinEditTo);
    layoutControl1.Controls.Add(spinEditFrom);
    layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
    layoutControl1.Location = new System.Drawing.Point(2, 22);
    layoutControl1.Name = "layoutControl1";
    layoutControl1.OptionsView.UseSkinIndents = false;
    layoutControl1.Root = layoutControlGroup1;
    layoutControl1.Size = new System.Drawing.Size(149, 63);
    layoutControl1.TabIndex = 1;
    layoutControl1.Text = "layoutControl1";
    // 
    // spinEditTo
    // 
    spinEditTo.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
    spinEditTo.Location = new System.Drawing.Point(38, 35);
    spinEditTo.Name = "spinEditTo";
    spinEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
    spinEditTo.Properties.ButtonClick += spinEdit2_Properties_ButtonClick;
    spinEditTo.Size = new System.Drawing.Size(106, 20);
    spinEditTo.StyleController = layoutControl1;
    spinEditTo.TabIndex = 9;
    // 
    // spinEditFrom
    // 
    spinEditFrom.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
    spinEditFrom.Location = new System.Drawing.Point(38, 5);
    spinEditFrom.Name = "spinEditFrom";
    spinEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
    spinEditFrom.Properties.ButtonClick += spinEditFrom_Properties_ButtonClick;
    spinEditFrom.Size = new System.Drawing.Size(106, 20);
    spinEditFrom.StyleController = layoutControl1;
    spinEditFrom.TabIndex = 5;
    // 
    // layoutControlGroup1
    // 
    layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
    layoutControlGroup1.GroupBordersVisible = false;
    layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2 });
    layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
    layoutControlGroup1.Name = "layoutControlGroup1";
    layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
    layoutControlGroup1.Size = new System.Drawing.Size(149, 63);
    layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
    layoutControlGroup1.Text = "layoutControlGroup1";
    layoutControlGroup1.TextVisible = false;
    // 
    // layoutControlItem1
    // 
    layoutControlItem1.Control = spinEditFrom;
    layoutControlItem1.CustomizationFormText = "layoutControlItem1";
    layoutControlItem1.Location = new System.Drawing.Point(0, 0);
    layoutControlItem1.Name = "layoutControlItem1";
    layoutControlItem1.Size = new System.Drawing.Size(149, 30);
    layoutControlItem1.Text = "From:";
    layoutControlItem1.TextSize = new System.Drawing.Size(28, 13);
    layoutControlItem1.TextToControlDistance = 5;
    // 
    // layoutControlItem2
    // 
    layoutControlItem2.Control = spinEditTo;
    layoutControlItem2.CustomizationFormText = "To:";
    layoutControlItem2.Location = new System.Drawing.Point(0, 30);
    layoutControlItem2.Name = "layoutControlItem2";
    layoutControlItem2.Size = new System.Drawing.Size(149, 33);
    layoutControlItem2.Text = "To:";
    layoutControlItem2.TextSize = new System.Drawing.Size(28, 13);
    layoutControlItem2.TextToControlDistance = 5;
    // 
    // PricePicker
    // 
    AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
    AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
    Controls.Add(checkGroupBoxRestrict);
    Name = "PricePicker";
    Size = new System.Drawing.Size(153, 87);
    ((System.ComponentModel.ISupportInitialize)checkGroupBoxRestrict).EndInit();
    checkGroupBoxRestrict.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
    layoutControl1.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)spinEditTo.Properties).EndInit();
    ((System.ComponentModel.ISupportInitialize)spinEditFrom.Properties).EndInit();
    ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
    ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
    ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
    ResumeLayout(false);
  }

  #endregion

  private CheckGroupBox checkGroupBoxRestrict;
  private DevExpress.XtraLayout.LayoutControl layoutControl1;
  private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
  private DevExpress.XtraEditors.SpinEdit spinEditFrom;
  private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
  private DevExpress.XtraEditors.SpinEdit spinEditTo;
  private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
}
