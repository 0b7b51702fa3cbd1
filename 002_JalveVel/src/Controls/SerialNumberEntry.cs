/*
 * A dialog that takes a serial number, checks it against the install keyset, then activates it and
 * reports the outcome in a message box. Only a valid activation sets ActivationSucceeded. A serial
 * that fails the keyset check leaves the form open. Every other activation result closes the form
 * with DialogResult.OK, so callers read ActivationSucceeded rather than the dialog result to learn
 * whether activation worked.
 */
#region Namespace Imports

using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using JalveVel.Licensing;
using JalveVel.Properties;

#endregion // Namespace Imports

#nullable enable

namespace JalveVel.Controls;

public class SerialNumberEntry : XtraForm
{
    #region Constructors

    public SerialNumberEntry() => InitializeComponent();

    #endregion // Constructors

    #region Overrides

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        SecurityChartPopupManager.Instance.CancelTopMost();
        Icon = Resources.AppIcon;
        // Focus goes to the serial box and DeselectAll clears any selection, so the first
        // keystroke does not replace highlighted text.
        _ = txtSerial.Focus();
        txtSerial.DeselectAll();
    }

    #endregion

    #region Event Handlers

    private void btnOK_Click(object? sender, EventArgs e)
    {
        // Upper-casing and trimming normalise the input before both the keyset check and Activate,
        // and Serial keeps this normalised form. The box's mask asks for six hyphen-joined groups
        // of five word characters.
        Serial = txtSerial.Text.ToUpper().Trim();
        // A serial outside the keyset returns here without calling Activate, so the dialog stays
        // open for another try.
        if (!SerialKeyLicensing.DoesInstallKeyMatchKeyset(Serial))
        {
            _ = MessageBox.Show("Invalid Serial Number");
            return;
        }

        var validateResult =  SerialKeyLicensing.Instance.Activate(Serial);
        // A result value not listed below shows no message but still reaches the code that closes
        // the form.
        switch (validateResult)
        {
        case EnumValidateResult.valid:
            ActivationSucceeded = true;
            _ = MessageBox.Show(ContinueAfterActivation
                                ? "Congratulations! You have successfully unlocked your copy of JalveVel PRO."
                                : "Congratulations! You have successfully unlocked your copy of JalveVel PRO. Please close and re-open the program to complete the process.");
                break;
        case EnumValidateResult.invalidBase32:
        case EnumValidateResult.invalid:
                _ = MessageBox.Show("The serial number is invalid");
                break;
        case EnumValidateResult.maxExceed:
                _ = MessageBox.Show("The serial number has been used too many times - please contact support@helpdesk.example.");
                break;
        }

        DialogResult = DialogResult.OK;
        Close();
    }

    private void btnCancel_Click(object? sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    #endregion // Event Handlers

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">True if disposing, false otherwise.</param>
    protected override void Dispose(bool disposing)
    {
        // Designer components are released only on explicit disposal, not on the finalizer path.
        if (disposing)
            components?.Dispose();

        base.Dispose(disposing);
    }

    #region Properties

    public string? Serial { get; set; }

    /// <summary>
    /// Only a valid activation in the OK handler sets this to true; it stays false after cancel or
    /// any failure.
    /// </summary>
    public bool ActivationSucceeded { get; private set; }

    /// <summary>
    /// Picks only between the two success messages.
    /// </summary>
    public bool ContinueAfterActivation { get; set; }

    #endregion // Properties

    #region private

    private IContainer? components;
    private DevExpress.XtraLayout.LayoutControl layoutControl1;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    private PictureEdit pictureEdit1;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem1;
    private SimpleButton btnOK;
    private SimpleButton btnCancel;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
    private TextEdit txtSerial;

    private void InitializeComponent()
    {
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            btnOK = new SimpleButton();
            btnCancel = new SimpleButton();
            txtSerial = new TextEdit();
            pictureEdit1 = new PictureEdit();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            simpleLabelItem1 = new DevExpress.XtraLayout.SimpleLabelItem();
            emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtSerial.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)simpleLabelItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(btnOK);
            layoutControl1.Controls.Add(btnCancel);
            layoutControl1.Controls.Add(txtSerial);
            layoutControl1.Controls.Add(pictureEdit1);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(474, 342);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(269, 304);
            btnOK.MaximumSize = new System.Drawing.Size(0, 50);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(94, 26);
            btnOK.StyleController = layoutControl1;
            btnOK.TabIndex = 10;
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(367, 304);
            btnCancel.MaximumSize = new System.Drawing.Size(0, 50);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(95, 26);
            btnCancel.StyleController = layoutControl1;
            btnCancel.TabIndex = 9;
            btnCancel.Text = "Cancel";
            btnCancel.Click += btnCancel_Click;
            // 
            // txtSerial
            // 
            txtSerial.EditValue = "";
            txtSerial.Location = new System.Drawing.Point(15, 250);
            txtSerial.Margin = new System.Windows.Forms.Padding(30, 3, 30, 3);
            txtSerial.Name = "txtSerial";
            txtSerial.Properties.Appearance.Font = new System.Drawing.Font("Calibri", 18F);
            txtSerial.Properties.Appearance.Options.UseFont = true;
            txtSerial.Properties.Mask.BeepOnError = true;
            txtSerial.Properties.Mask.EditMask = @"\w{5}-\w{5}-\w{5}-\w{5}-\w{5}-\w{5}";
            txtSerial.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtSerial.Properties.Mask.ShowPlaceHolders = false;
            txtSerial.Size = new System.Drawing.Size(444, 36);
            txtSerial.StyleController = layoutControl1;
            txtSerial.TabIndex = 0;
            // 
            // pictureEdit1
            // 
            pictureEdit1.EditValue = Resources.jalvevelpro2020splash_03;
            pictureEdit1.Location = new System.Drawing.Point(12, 12);
            pictureEdit1.Name = "pictureEdit1";
            pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            pictureEdit1.Size = new System.Drawing.Size(450, 172);
            pictureEdit1.StyleController = layoutControl1;
            pictureEdit1.TabIndex = 7;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { emptySpaceItem1, layoutControlItem4, layoutControlItem1, simpleLabelItem1, emptySpaceItem3, layoutControlItem2, layoutControlItem3 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(474, 342);
            layoutControlGroup1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new System.Drawing.Point(0, 281);
            emptySpaceItem1.MinSize = new System.Drawing.Size(104, 10);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(454, 11);
            emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = pictureEdit1;
            layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(454, 176);
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.AppearanceItemCaption.Font = new System.Drawing.Font("Calibri", 12F);
            layoutControlItem1.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem1.AppearanceItemCaption.Options.UseTextOptions = true;
            layoutControlItem1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            layoutControlItem1.Control = txtSerial;
            layoutControlItem1.CustomizationFormText = "Please enter your email address to begin your 30-day trial.";
            layoutControlItem1.Location = new System.Drawing.Point(0, 235);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            layoutControlItem1.Size = new System.Drawing.Size(454, 46);
            layoutControlItem1.Text = "Please enter your email address to begin your 30-day trial.";
            layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // simpleLabelItem1
            // 
            simpleLabelItem1.AllowHotTrack = false;
            simpleLabelItem1.AppearanceItemCaption.Font = new System.Drawing.Font("Calibri", 12F);
            simpleLabelItem1.AppearanceItemCaption.Options.UseFont = true;
            simpleLabelItem1.AppearanceItemCaption.Options.UseTextOptions = true;
            simpleLabelItem1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            simpleLabelItem1.CustomizationFormText = "Please enter your email address to begin your 30-day trial.";
            simpleLabelItem1.Location = new System.Drawing.Point(0, 176);
            simpleLabelItem1.Name = "simpleLabelItem1";
            simpleLabelItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 20, 20, 20);
            simpleLabelItem1.Size = new System.Drawing.Size(454, 59);
            simpleLabelItem1.Text = "Please enter your serial number.";
            simpleLabelItem1.TextSize = new System.Drawing.Size(210, 19);
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.AllowHotTrack = false;
            emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            emptySpaceItem3.Location = new System.Drawing.Point(0, 292);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new System.Drawing.Size(257, 30);
            emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = btnCancel;
            layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            layoutControlItem2.Location = new System.Drawing.Point(355, 292);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(99, 30);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = btnOK;
            layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            layoutControlItem3.Location = new System.Drawing.Point(257, 292);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(98, 30);
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // SerialNumberEntry
            // 
            AcceptButton = btnOK;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(474, 342);
            Controls.Add(layoutControl1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SerialNumberEntry";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "JalveVel PRO 2026";
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtSerial.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)simpleLabelItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ResumeLayout(false);

        }

    #endregion // private

}
