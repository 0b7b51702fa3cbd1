/*
 * Sets formats, limits, defaults and change handlers on the simulation settings editors, then
 * places some of them in layout groups.
 */
#nullable disable
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using System;
using System.Drawing;
using System.Windows.Forms;

#nullable disable
namespace JalveVel.Reports
{
  internal partial class TradeSimulationSettingsControl : XtraUserControl
  {
    #region InitializeComponent

    /// <summary>
    /// Each decimal array holds the low, mid and high bits, then the scale flags: {5,0,0,65536} has
    /// scale 1, so it is 0.5.
    /// </summary>
    private void InitializeComponentPart2()
    {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JalveVel.Reports.TradeSimulationSettingsControl));
            this.spinScaleIn2.Properties.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinScaleIn2.Properties.MaskSettings.Set("mask", "P0");
            this.spinScaleIn2.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinScaleIn2.Properties.UseMaskAsDisplayFormat = true;
            this.spinScaleIn2.Size = new System.Drawing.Size(107, 20);
            this.spinScaleIn2.StyleController = this.layoutRoot;
            this.spinScaleIn2.TabIndex = 34;
            this.spinEditRFR.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditRFR.Location = new System.Drawing.Point(226, 839);
            this.spinEditRFR.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.spinEditRFR.Name = "spinEditRFR";
            this.spinEditRFR.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.spinEditRFR.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditRFR.Properties.DisplayFormat.FormatString = "P2";
            this.spinEditRFR.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditRFR.Properties.EditFormat.FormatString = "P2";
            this.spinEditRFR.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditRFR.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinEditRFR.Properties.MaskSettings.Set("mask", "P2");
            this.spinEditRFR.Properties.UseMaskAsDisplayFormat = true;
            this.spinEditRFR.Size = new System.Drawing.Size(131, 20);
            this.spinEditRFR.StyleController = this.layoutRoot;
            this.spinEditRFR.TabIndex = 45;
            this.spinEditRFR.ToolTip = "Risk Free Rate of Return";
            // 
            // checkScaleInDupes
            // 
            this.checkScaleInDupes.Location = new System.Drawing.Point(10, 632);
            this.checkScaleInDupes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkScaleInDupes.Name = "checkScaleInDupes";
            this.checkScaleInDupes.Properties.Caption = "Scale-In Duplicates";
            this.checkScaleInDupes.Size = new System.Drawing.Size(344, 20);
            this.checkScaleInDupes.StyleController = this.layoutRoot;
            this.checkScaleInDupes.TabIndex = 32;
            this.checkScaleInDupes.CheckedChanged += new System.EventHandler(this.checkScaleInDupes_CheckedChanged);
            // 
            // spinScaleIn1
            // 
            this.spinScaleIn1.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.spinScaleIn1.Location = new System.Drawing.Point(241, 662);
            this.spinScaleIn1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.spinScaleIn1.Name = "spinScaleIn1";
            this.spinScaleIn1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.spinScaleIn1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinScaleIn1.Properties.DisplayFormat.FormatString = "P0";
            this.spinScaleIn1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinScaleIn1.Properties.EditFormat.FormatString = "P0";
            this.spinScaleIn1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinScaleIn1.Properties.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinScaleIn1.Properties.MaskSettings.Set("mask", "P0");
            this.spinScaleIn1.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinScaleIn1.Properties.UseMaskAsDisplayFormat = true;
            this.spinScaleIn1.Size = new System.Drawing.Size(107, 20);
            this.spinScaleIn1.StyleController = this.layoutRoot;
            this.spinScaleIn1.TabIndex = 33;
            // 
            // spinEditTrailingHighStopLoss
            // 
            this.spinEditTrailingHighStopLoss.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditTrailingHighStopLoss.Location = new System.Drawing.Point(203, 73);
            this.spinEditTrailingHighStopLoss.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.spinEditTrailingHighStopLoss.Name = "spinEditTrailingHighStopLoss";
            this.spinEditTrailingHighStopLoss.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditTrailingHighStopLoss.Properties.DisplayFormat.FormatString = "P1";
            this.spinEditTrailingHighStopLoss.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditTrailingHighStopLoss.Properties.EditFormat.FormatString = "P1";
            this.spinEditTrailingHighStopLoss.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditTrailingHighStopLoss.Properties.MaskSettings.Set("mask", "P1");
            this.spinEditTrailingHighStopLoss.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditTrailingHighStopLoss.Properties.UseMaskAsDisplayFormat = true;
            this.spinEditTrailingHighStopLoss.Size = new System.Drawing.Size(149, 20);
            this.spinEditTrailingHighStopLoss.StyleController = this.layoutRoot;
            this.spinEditTrailingHighStopLoss.TabIndex = 19;
            // 
            // checkUseTrailingHighStopLoss
            // 
            this.checkUseTrailingHighStopLoss.Location = new System.Drawing.Point(12, 73);
            this.checkUseTrailingHighStopLoss.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkUseTrailingHighStopLoss.Name = "checkUseTrailingHighStopLoss";
            this.checkUseTrailingHighStopLoss.Properties.Caption = "High Trailing %";
            this.checkUseTrailingHighStopLoss.Size = new System.Drawing.Size(187, 20);
            this.checkUseTrailingHighStopLoss.StyleController = this.layoutRoot;
            this.checkUseTrailingHighStopLoss.TabIndex = 18;
            this.checkUseTrailingHighStopLoss.CheckedChanged += new System.EventHandler(this.checkStops_CheckedChanged);
            // 
            // checkLimitOpenPositions
            // 
            this.checkLimitOpenPositions.Location = new System.Drawing.Point(7, 581);
            this.checkLimitOpenPositions.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkLimitOpenPositions.Name = "checkLimitOpenPositions";
            this.checkLimitOpenPositions.Properties.Caption = "Max Open Positions";
            this.checkLimitOpenPositions.Size = new System.Drawing.Size(228, 20);
            this.checkLimitOpenPositions.StyleController = this.layoutRoot;
            this.checkLimitOpenPositions.TabIndex = 29;
            this.checkLimitOpenPositions.CheckedChanged += new System.EventHandler(this.checkPortfolioRules_CheckedChanged);
            // 
            // spinEditMaxOpenPositions
            // 
            this.spinEditMaxOpenPositions.EditValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.spinEditMaxOpenPositions.Location = new System.Drawing.Point(239, 581);
            this.spinEditMaxOpenPositions.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.spinEditMaxOpenPositions.Name = "spinEditMaxOpenPositions";
            this.spinEditMaxOpenPositions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditMaxOpenPositions.Properties.MaxValue = new decimal(new int[] {
            276447231,
            23283,
            0,
            0});
            this.spinEditMaxOpenPositions.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditMaxOpenPositions.Size = new System.Drawing.Size(118, 20);
            this.spinEditMaxOpenPositions.StyleController = this.layoutRoot;
            this.spinEditMaxOpenPositions.TabIndex = 30;
            // 
            // checkUseExitSignals
            // 
            this.checkUseExitSignals.Location = new System.Drawing.Point(12, -215);
            this.checkUseExitSignals.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkUseExitSignals.Name = "checkUseExitSignals";
            this.checkUseExitSignals.Properties.Caption = "Exit Event";
            this.checkUseExitSignals.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
            this.checkUseExitSignals.Properties.RadioGroupIndex = 2;
            this.checkUseExitSignals.Size = new System.Drawing.Size(340, 20);
            this.checkUseExitSignals.StyleController = this.layoutRoot;
            this.checkUseExitSignals.TabIndex = 1;
            this.checkUseExitSignals.TabStop = false;
            this.checkUseExitSignals.CheckedChanged += new System.EventHandler(this.checkFixedHold_CheckedChanged);
            // 
            // checkFixedHold
            // 
            this.checkFixedHold.EditValue = true;
            this.checkFixedHold.Location = new System.Drawing.Point(12, -239);
            this.checkFixedHold.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkFixedHold.Name = "checkFixedHold";
            this.checkFixedHold.Properties.Caption = "Fixed Hold Period:";
            this.checkFixedHold.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
            this.checkFixedHold.Properties.RadioGroupIndex = 2;
            this.checkFixedHold.Size = new System.Drawing.Size(221, 20);
            this.checkFixedHold.StyleController = this.layoutRoot;
            this.checkFixedHold.TabIndex = 9;
            this.checkFixedHold.CheckedChanged += new System.EventHandler(this.checkFixedHold_CheckedChanged);
            // 
            // checkUsePercentDollarGain
            // 
            this.checkUsePercentDollarGain.Location = new System.Drawing.Point(12, 248);
            this.checkUsePercentDollarGain.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkUsePercentDollarGain.Name = "checkUsePercentDollarGain";
            this.checkUsePercentDollarGain.Properties.Caption = "Fixed % Gain";
            this.checkUsePercentDollarGain.Size = new System.Drawing.Size(181, 20);
            this.checkUsePercentDollarGain.StyleController = this.layoutRoot;
            this.checkUsePercentDollarGain.TabIndex = 24;
            this.checkUsePercentDollarGain.CheckedChanged += new System.EventHandler(this.checkStops_CheckedChanged);
            // 
            // checkAllowDupes
            // 
            this.checkAllowDupes.EditValue = true;
            this.checkAllowDupes.Location = new System.Drawing.Point(7, 605);
            this.checkAllowDupes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkAllowDupes.Name = "checkAllowDupes";
            this.checkAllowDupes.Properties.Caption = "Allow Duplicates";
            this.checkAllowDupes.Size = new System.Drawing.Size(350, 20);
            this.checkAllowDupes.StyleController = this.layoutRoot;
            this.checkAllowDupes.TabIndex = 31;
            this.checkAllowDupes.CheckedChanged += new System.EventHandler(this.checkAllowDupes_CheckedChanged);
            // 
            // checkUseProfitDollarGain
            // 
            this.checkUseProfitDollarGain.Location = new System.Drawing.Point(12, 224);
            this.checkUseProfitDollarGain.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkUseProfitDollarGain.Name = "checkUseProfitDollarGain";
            this.checkUseProfitDollarGain.Properties.Caption = "Fixed $ Gain";
            this.checkUseProfitDollarGain.Size = new System.Drawing.Size(181, 20);
            this.checkUseProfitDollarGain.StyleController = this.layoutRoot;
            this.checkUseProfitDollarGain.TabIndex = 22;
            this.checkUseProfitDollarGain.CheckedChanged += new System.EventHandler(this.checkStops_CheckedChanged);
            // 
            // checkUseProtectPercentLoss
            // 
            this.checkUseProtectPercentLoss.Location = new System.Drawing.Point(12, 49);
            this.checkUseProtectPercentLoss.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkUseProtectPercentLoss.Name = "checkUseProtectPercentLoss";
            this.checkUseProtectPercentLoss.Properties.Caption = "Fixed % Loss";
            this.checkUseProtectPercentLoss.Size = new System.Drawing.Size(187, 20);
            this.checkUseProtectPercentLoss.StyleController = this.layoutRoot;
            this.checkUseProtectPercentLoss.TabIndex = 16;
            this.checkUseProtectPercentLoss.CheckedChanged += new System.EventHandler(this.checkStops_CheckedChanged);
            // 
            // checkUseProtectDollarLoss
            // 
            this.checkUseProtectDollarLoss.Location = new System.Drawing.Point(12, 25);
            this.checkUseProtectDollarLoss.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkUseProtectDollarLoss.Name = "checkUseProtectDollarLoss";
            this.checkUseProtectDollarLoss.Properties.Caption = "Fixed $ Loss";
            this.checkUseProtectDollarLoss.Size = new System.Drawing.Size(187, 20);
            this.checkUseProtectDollarLoss.StyleController = this.layoutRoot;
            this.checkUseProtectDollarLoss.TabIndex = 14;
            this.checkUseProtectDollarLoss.CheckedChanged += new System.EventHandler(this.checkStops_CheckedChanged);
            // 
            // spinEditFixedPercentageProfitStop
            // 
            this.spinEditFixedPercentageProfitStop.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditFixedPercentageProfitStop.Location = new System.Drawing.Point(197, 248);
            this.spinEditFixedPercentageProfitStop.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.spinEditFixedPercentageProfitStop.Name = "spinEditFixedPercentageProfitStop";
            this.spinEditFixedPercentageProfitStop.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditFixedPercentageProfitStop.Properties.DisplayFormat.FormatString = "P1";
            this.spinEditFixedPercentageProfitStop.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditFixedPercentageProfitStop.Properties.EditFormat.FormatString = "P1";
            this.spinEditFixedPercentageProfitStop.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditFixedPercentageProfitStop.Properties.MaskSettings.Set("mask", "P1");
            this.spinEditFixedPercentageProfitStop.Properties.UseMaskAsDisplayFormat = true;
            this.spinEditFixedPercentageProfitStop.Size = new System.Drawing.Size(155, 20);
            this.spinEditFixedPercentageProfitStop.StyleController = this.layoutRoot;
            this.spinEditFixedPercentageProfitStop.TabIndex = 25;
            // 
            // spinEditFixedDollarProfitStop
            // 
            this.spinEditFixedDollarProfitStop.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditFixedDollarProfitStop.Location = new System.Drawing.Point(197, 224);
            this.spinEditFixedDollarProfitStop.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.spinEditFixedDollarProfitStop.Name = "spinEditFixedDollarProfitStop";
            this.spinEditFixedDollarProfitStop.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditFixedDollarProfitStop.Properties.EditFormat.FormatString = "c2";
            this.spinEditFixedDollarProfitStop.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditFixedDollarProfitStop.Properties.MaxValue = new decimal(new int[] {
            276447231,
            23283,
            0,
            0});
            this.spinEditFixedDollarProfitStop.Size = new System.Drawing.Size(155, 20);
            this.spinEditFixedDollarProfitStop.StyleController = this.layoutRoot;
            this.spinEditFixedDollarProfitStop.TabIndex = 23;
            // 
            // spinEditFixedPercentageProtectiveStop
            // 
            this.spinEditFixedPercentageProtectiveStop.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditFixedPercentageProtectiveStop.Location = new System.Drawing.Point(203, 49);
            this.spinEditFixedPercentageProtectiveStop.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.spinEditFixedPercentageProtectiveStop.Name = "spinEditFixedPercentageProtectiveStop";
            this.spinEditFixedPercentageProtectiveStop.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditFixedPercentageProtectiveStop.Properties.DisplayFormat.FormatString = "P1";
            this.spinEditFixedPercentageProtectiveStop.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditFixedPercentageProtectiveStop.Properties.EditFormat.FormatString = "P1";
            this.spinEditFixedPercentageProtectiveStop.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditFixedPercentageProtectiveStop.Properties.MaskSettings.Set("mask", "P1");
            this.spinEditFixedPercentageProtectiveStop.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditFixedPercentageProtectiveStop.Properties.UseMaskAsDisplayFormat = true;
            this.spinEditFixedPercentageProtectiveStop.Size = new System.Drawing.Size(149, 20);
            this.spinEditFixedPercentageProtectiveStop.StyleController = this.layoutRoot;
            this.spinEditFixedPercentageProtectiveStop.TabIndex = 17;
            // 
            // spinEditInitialEquity
            // 
            this.spinEditInitialEquity.EditValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.spinEditInitialEquity.Location = new System.Drawing.Point(231, 791);
            this.spinEditInitialEquity.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.spinEditInitialEquity.Name = "spinEditInitialEquity";
            this.spinEditInitialEquity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditInitialEquity.Properties.EditFormat.FormatString = "n0";
            this.spinEditInitialEquity.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditInitialEquity.Properties.MaxValue = new decimal(new int[] {
            276447231,
            23283,
            0,
            0});
            this.spinEditInitialEquity.Size = new System.Drawing.Size(126, 20);
            this.spinEditInitialEquity.StyleController = this.layoutRoot;
            this.spinEditInitialEquity.TabIndex = 38;
            // 
            // spinEditNumBars
            // 
            this.spinEditNumBars.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinEditNumBars.Location = new System.Drawing.Point(237, -239);
            this.spinEditNumBars.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.spinEditNumBars.Name = "spinEditNumBars";
            this.spinEditNumBars.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditNumBars.Properties.MaxValue = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.spinEditNumBars.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditNumBars.Size = new System.Drawing.Size(115, 20);
            this.spinEditNumBars.StyleController = this.layoutRoot;
            this.spinEditNumBars.TabIndex = 10;
            // 
            // spinEditFixedDollarProtectiveStop
            // 
            this.spinEditFixedDollarProtectiveStop.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditFixedDollarProtectiveStop.Location = new System.Drawing.Point(203, 25);
            this.spinEditFixedDollarProtectiveStop.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.spinEditFixedDollarProtectiveStop.Name = "spinEditFixedDollarProtectiveStop";
            this.spinEditFixedDollarProtectiveStop.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditFixedDollarProtectiveStop.Properties.EditFormat.FormatString = "c2";
            this.spinEditFixedDollarProtectiveStop.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditFixedDollarProtectiveStop.Properties.MaxValue = new decimal(new int[] {
            276447231,
            23283,
            0,
            0});
            this.spinEditFixedDollarProtectiveStop.Size = new System.Drawing.Size(149, 20);
            this.spinEditFixedDollarProtectiveStop.StyleController = this.layoutRoot;
            this.spinEditFixedDollarProtectiveStop.TabIndex = 15;
            // 
            // radioGroupExitBar
            // 
            this.radioGroupExitBar.EditValue = "NextBarOpen";
            this.radioGroupExitBar.Location = new System.Drawing.Point(12, -160);
            this.radioGroupExitBar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioGroupExitBar.Name = "radioGroupExitBar";
            this.radioGroupExitBar.Properties.Columns = 1;
            this.radioGroupExitBar.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("ThisBarClose", "Event Bar On Close"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("NextBarOpen", "Next Bar On Open")});
            this.radioGroupExitBar.Size = new System.Drawing.Size(340, 58);
            this.radioGroupExitBar.StyleController = this.layoutRoot;
            this.radioGroupExitBar.TabIndex = 11;
            // 
            // radioGroupSide
            // 
            this.radioGroupSide.EditValue = "Long";
            this.radioGroupSide.Location = new System.Drawing.Point(12, -752);
            this.radioGroupSide.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioGroupSide.Name = "radioGroupSide";
            this.radioGroupSide.Properties.Columns = 1;
            this.radioGroupSide.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Long", "Long"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Short", "Short")});
            this.radioGroupSide.Size = new System.Drawing.Size(340, 58);
            this.radioGroupSide.StyleController = this.layoutRoot;
            this.radioGroupSide.TabIndex = 3;
            // 
            // spinEditCommission
            // 
            this.spinEditCommission.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditCommission.Location = new System.Drawing.Point(226, 815);
            this.spinEditCommission.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.spinEditCommission.Name = "spinEditCommission";
            this.spinEditCommission.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditCommission.Properties.DisplayFormat.FormatString = "{0:N1}";
            this.spinEditCommission.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditCommission.Properties.EditFormat.FormatString = "{0:N1}";
            this.spinEditCommission.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditCommission.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.spinEditCommission.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.spinEditCommission.Size = new System.Drawing.Size(131, 20);
            this.spinEditCommission.StyleController = this.layoutRoot;
            this.spinEditCommission.TabIndex = 44;
            // 
            // spinEditClearsBy
            // 
            this.spinEditClearsBy.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditClearsBy.Location = new System.Drawing.Point(47, -338);
            this.spinEditClearsBy.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.spinEditClearsBy.Name = "spinEditClearsBy";
            this.spinEditClearsBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditClearsBy.Properties.DisplayFormat.FormatString = "P1";
            this.spinEditClearsBy.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditClearsBy.Properties.EditFormat.FormatString = "P1";
            this.spinEditClearsBy.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditClearsBy.Properties.MaskSettings.Set("mask", "P1");
            this.spinEditClearsBy.Properties.UseMaskAsDisplayFormat = true;
            this.spinEditClearsBy.Size = new System.Drawing.Size(100, 20);
            this.spinEditClearsBy.StyleController = this.layoutRoot;
            this.spinEditClearsBy.TabIndex = 7;
            // 
            // radioGroupEntryCrossComponent
            // 
            this.radioGroupEntryCrossComponent.EditValue = "Open";
            this.radioGroupEntryCrossComponent.Location = new System.Drawing.Point(12, -448);
            this.radioGroupEntryCrossComponent.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioGroupEntryCrossComponent.Name = "radioGroupEntryCrossComponent";
            this.radioGroupEntryCrossComponent.Properties.Columns = 1;
            this.radioGroupEntryCrossComponent.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Open", "Open"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("High", "High"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Low", "Low"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Close", "Close")});
            this.radioGroupEntryCrossComponent.Size = new System.Drawing.Size(340, 106);
            this.radioGroupEntryCrossComponent.StyleController = this.layoutRoot;
            this.radioGroupEntryCrossComponent.TabIndex = 6;
            // 
            // radioGroupEntryType
            // 
            this.radioGroupEntryType.AutoSizeInLayoutControl = true;
            this.radioGroupEntryType.EditValue = "NextBarOpen";
            this.radioGroupEntryType.Location = new System.Drawing.Point(12, -659);
            this.radioGroupEntryType.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioGroupEntryType.Name = "radioGroupEntryType";
            this.radioGroupEntryType.Properties.Columns = 1;
            this.radioGroupEntryType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("ThisBarClose", "Event Bar On Close"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("NextBarOpen", "Next Bar On Open"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("NextBarConditional", "Next Bar Conditional")});
            this.radioGroupEntryType.Size = new System.Drawing.Size(340, 82);
            this.radioGroupEntryType.StyleController = this.layoutRoot;
            this.radioGroupEntryType.TabIndex = 4;
            this.radioGroupEntryType.SelectedIndexChanged += new System.EventHandler(this.radioGroupEntryType_SelectedIndexChanged);
            // 
            // spinEditDollars
            // 
            this.spinEditDollars.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spinEditDollars.Location = new System.Drawing.Point(226, 441);
            this.spinEditDollars.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.spinEditDollars.MinimumSize = new System.Drawing.Size(71, 0);
            this.spinEditDollars.Name = "spinEditDollars";
            this.spinEditDollars.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditDollars.Properties.EditFormat.FormatString = "n0";
            this.spinEditDollars.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditDollars.Properties.IsFloatValue = false;
            this.spinEditDollars.Properties.Mask.EditMask = "N00";
            this.spinEditDollars.Properties.MaxValue = new decimal(new int[] {
            276447231,
            23283,
            0,
            0});
            this.spinEditDollars.Size = new System.Drawing.Size(131, 20);
            this.spinEditDollars.StyleController = this.layoutRoot;
            this.spinEditDollars.TabIndex = 41;
            // 
            // checkShares
            // 
            this.checkShares.Location = new System.Drawing.Point(7, 465);
            this.checkShares.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkShares.Name = "checkShares";
            this.checkShares.Properties.Caption = "Shares per trade";
            this.checkShares.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
            this.checkShares.Properties.RadioGroupIndex = 1;
            this.checkShares.Size = new System.Drawing.Size(215, 20);
            this.checkShares.StyleController = this.layoutRoot;
            this.checkShares.TabIndex = 1;
            this.checkShares.TabStop = false;
            this.checkShares.CheckedChanged += new System.EventHandler(this.checkShares_CheckedChanged);
            // 
            // checkDollars
            // 
            this.checkDollars.EditValue = true;
            this.checkDollars.Location = new System.Drawing.Point(7, 441);
            this.checkDollars.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkDollars.Name = "checkDollars";
            this.checkDollars.Properties.Caption = "Dollars per trade";
            this.checkDollars.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
            this.checkDollars.Properties.RadioGroupIndex = 1;
            this.checkDollars.Size = new System.Drawing.Size(215, 20);
            this.checkDollars.StyleController = this.layoutRoot;
            this.checkDollars.TabIndex = 40;
            this.checkDollars.CheckedChanged += new System.EventHandler(this.checkDollars_CheckedChanged);
            // 
            // spinEditShares
            // 
            this.spinEditShares.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditShares.Location = new System.Drawing.Point(226, 465);
            this.spinEditShares.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.spinEditShares.MinimumSize = new System.Drawing.Size(71, 0);
            this.spinEditShares.Name = "spinEditShares";
            this.spinEditShares.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditShares.Properties.EditFormat.FormatString = "n0";
            this.spinEditShares.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditShares.Properties.IsFloatValue = false;
            this.spinEditShares.Properties.Mask.EditMask = "N00";
            this.spinEditShares.Properties.MaxValue = new decimal(new int[] {
            276447231,
            23283,
            0,
            0});
            this.spinEditShares.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditShares.Size = new System.Drawing.Size(131, 20);
            this.spinEditShares.StyleController = this.layoutRoot;
            this.spinEditShares.TabIndex = 42;
            // 
            // radioGroupUseScriptedRules
            // 
            this.radioGroupUseScriptedRules.EditValue = false;
            this.radioGroupUseScriptedRules.Location = new System.Drawing.Point(12, -865);
            this.radioGroupUseScriptedRules.Name = "radioGroupUseScriptedRules";
            this.radioGroupUseScriptedRules.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Yes"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "No")});
            this.radioGroupUseScriptedRules.Size = new System.Drawing.Size(340, 34);
            this.radioGroupUseScriptedRules.StyleController = this.layoutRoot;
            toolTipTitleItem1.Text = "Use Scripted Entry and Exit Rules";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "If Yes, use the entry and exit rules defined in the entry/exit script. Otherwise" +
    " use the entry and exit rules defined here\r\n";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.radioGroupUseScriptedRules.SuperTip = superToolTip1;
            this.radioGroupUseScriptedRules.TabIndex = 0;
            this.radioGroupUseScriptedRules.SelectedIndexChanged += new System.EventHandler(this.radioGroupOverrideScript_SelectedIndexChanged);
            // 
            // textEditComparisonSymbol
            // 
            this.textEditComparisonSymbol.Location = new System.Drawing.Point(226, 863);
            this.textEditComparisonSymbol.Name = "textEditComparisonSymbol";
            this.textEditComparisonSymbol.Properties.NullText = "<Enter Symbol>";
            this.textEditComparisonSymbol.Size = new System.Drawing.Size(131, 20);
            this.textEditComparisonSymbol.StyleController = this.layoutRoot;
            this.textEditComparisonSymbol.TabIndex = 46;
            // 
            // checkUseRiskOff
            // 
            this.checkUseRiskOff.Location = new System.Drawing.Point(7, 931);
            this.checkUseRiskOff.Name = "checkUseRiskOff";
            this.checkUseRiskOff.Properties.Caption = "Enable Market Timing Model";
            this.checkUseRiskOff.Size = new System.Drawing.Size(350, 20);
            this.checkUseRiskOff.StyleController = this.layoutRoot;
            this.checkUseRiskOff.TabIndex = 47;
            this.checkUseRiskOff.CheckedChanged += new System.EventHandler(this.checkUseRiskOff_CheckedChanged);
            // 
            // textEditRiskOffScriptName
            // 
            this.textEditRiskOffScriptName.Location = new System.Drawing.Point(125, 979);
            this.textEditRiskOffScriptName.Name = "textEditRiskOffScriptName";
            this.textEditRiskOffScriptName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.textEditRiskOffScriptName.Properties.NullValuePrompt = "Click ... to select a script and output line";
            this.textEditRiskOffScriptName.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.textEditRiskOffScriptName_ButtonClick);
            this.textEditRiskOffScriptName.Size = new System.Drawing.Size(232, 20);
            this.textEditRiskOffScriptName.StyleController = this.layoutRoot;
            this.textEditRiskOffScriptName.TabIndex = 48;
            // 
            // textEditRiskOffTriggerSymbol
            // 
            this.textEditRiskOffTriggerSymbol.Location = new System.Drawing.Point(125, 955);
            this.textEditRiskOffTriggerSymbol.Name = "textEditRiskOffTriggerSymbol";
            this.textEditRiskOffTriggerSymbol.Properties.NullValuePrompt = "e.g. SPY";
            this.textEditRiskOffTriggerSymbol.Size = new System.Drawing.Size(232, 20);
            this.textEditRiskOffTriggerSymbol.StyleController = this.layoutRoot;
            this.textEditRiskOffTriggerSymbol.TabIndex = 49;
            // 
            // textEditRiskOffExcludedSymbols
            // 
            this.textEditRiskOffExcludedSymbols.Location = new System.Drawing.Point(125, 1041);
            this.textEditRiskOffExcludedSymbols.Name = "textEditRiskOffExcludedSymbols";
            this.textEditRiskOffExcludedSymbols.Properties.NullValuePrompt = "e.g. TLT, GLD";
            this.textEditRiskOffExcludedSymbols.Size = new System.Drawing.Size(232, 20);
            this.textEditRiskOffExcludedSymbols.StyleController = this.layoutRoot;
            this.textEditRiskOffExcludedSymbols.TabIndex = 50;
            // 
            // radioGroupRiskOffReentryMode
            // 
            this.radioGroupRiskOffReentryMode.EditValue = "ReenterExitedPositions";
            this.radioGroupRiskOffReentryMode.Location = new System.Drawing.Point(7, 1003);
            this.radioGroupRiskOffReentryMode.Name = "radioGroupRiskOffReentryMode";
            this.radioGroupRiskOffReentryMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("ReenterExitedPositions", "Re-enter exited positions"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("WaitForNewEntry", "Wait for new entry")});
            this.radioGroupRiskOffReentryMode.Size = new System.Drawing.Size(350, 34);
            this.radioGroupRiskOffReentryMode.StyleController = this.layoutRoot;
            this.radioGroupRiskOffReentryMode.TabIndex = 51;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupTradeEntry,
            this.groupTradeExit,
            this.groupStops,
            this.groupPositionSizing,
            this.groupPortfolioRules,
            this.groupScriptSettings,
            this.emptySpaceItem1,
            this.groupRiskOff});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(364, 2020);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // groupTradeEntry
            // 
            this.groupTradeEntry.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.groupTradeEntry.AppearanceGroup.Options.UseFont = true;
            this.groupTradeEntry.CaptionImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("groupTradeEntry.CaptionImageOptions.SvgImage")));
            this.groupTradeEntry.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton()});
            this.groupTradeEntry.CustomizationFormText = "Trade Entry";
            this.groupTradeEntry.ExpandButtonVisible = true;
            this.groupTradeEntry.ExpandOnDoubleClick = true;
            this.groupTradeEntry.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.groupTradeEntry.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupCondition,
            this.layoutControlGroup5,
            this.layoutControlGroup6});
            this.groupTradeEntry.Location = new System.Drawing.Point(0, 113);
            this.groupTradeEntry.Name = "groupTradeEntry";
            this.groupTradeEntry.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.groupTradeEntry.Size = new System.Drawing.Size(364, 513);
            this.groupTradeEntry.Text = "Trade Entry Rules";
            this.groupTradeEntry.CustomButtonClick += new DevExpress.XtraBars.Docking2010.BaseButtonEventHandler(this.groupTradeEntry_CustomButtonClick);
            // 
            // groupCondition
            // 
            this.groupCondition.AppearanceGroup.Options.UseFont = true;
            this.groupCondition.CustomizationFormText = "Entry Condition";
            this.groupCondition.ExpandOnDoubleClick = true;
            this.groupCondition.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlEntryPrice,
            this.layoutControlItem19,
            this.labelClearsBy,
            this.layoutControlItem28,
            this.emptySpaceItem2});
            this.groupCondition.Location = new System.Drawing.Point(0, 210);
            this.groupCondition.Name = "groupCondition";
            this.groupCondition.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.groupCondition.Size = new System.Drawing.Size(354, 259);
            this.groupCondition.Text = "Entry Condition";
            // 
            // layoutControlEntryPrice
            // 
            this.layoutControlEntryPrice.Control = this.radioGroupEntryCrossComponent;
            this.layoutControlEntryPrice.CustomizationFormText = "Price Better Than Event Bar\'s";
            this.layoutControlEntryPrice.Location = new System.Drawing.Point(0, 78);
            this.layoutControlEntryPrice.Name = "layoutControlEntryPrice";
            this.layoutControlEntryPrice.Size = new System.Drawing.Size(344, 126);
            this.layoutControlEntryPrice.Text = "Than event bar\'s";
            this.layoutControlEntryPrice.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlEntryPrice.TextSize = new System.Drawing.Size(106, 13);
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.spinEditClearsBy;
            this.layoutControlItem19.CustomizationFormText = "And Clears By";
            this.layoutControlItem19.Location = new System.Drawing.Point(35, 204);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(104, 24);
            this.layoutControlItem19.Text = "And Clears By";
            this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem19.TextVisible = false;
            // 
            // labelClearsBy
            // 
            this.labelClearsBy.AllowHotTrack = false;
            this.labelClearsBy.CustomizationFormText = "By %";
            this.labelClearsBy.Location = new System.Drawing.Point(0, 204);
            this.labelClearsBy.Name = "labelClearsBy";
            this.labelClearsBy.Size = new System.Drawing.Size(35, 24);
            this.labelClearsBy.Text = "By";
            this.labelClearsBy.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.labelClearsBy.TextSize = new System.Drawing.Size(12, 13);
            // 
            // layoutControlItem28
            // 
            this.layoutControlItem28.Control = this.radioGroupEntryRelativePrice;
            this.layoutControlItem28.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(344, 78);
            this.layoutControlItem28.Text = "Price must be";
            this.layoutControlItem28.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem28.TextSize = new System.Drawing.Size(106, 13);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(139, 204);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(205, 24);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroup5.CustomizationFormText = "Side";
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlSide});
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlGroup5.Size = new System.Drawing.Size(354, 93);
            this.layoutControlGroup5.Text = "Side";
            // 
            // layoutControlSide
            // 
            this.layoutControlSide.Control = this.radioGroupSide;
            this.layoutControlSide.CustomizationFormText = "Side";
            this.layoutControlSide.Location = new System.Drawing.Point(0, 0);
            this.layoutControlSide.MaxSize = new System.Drawing.Size(0, 62);
            this.layoutControlSide.MinSize = new System.Drawing.Size(54, 62);
            this.layoutControlSide.Name = "layoutControlSide";
            this.layoutControlSide.Size = new System.Drawing.Size(344, 62);
            this.layoutControlSide.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlSide.Text = "Side";
            this.layoutControlSide.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlSide.TextSize = new System.Drawing.Size(0, 0);
    }

    #endregion
  }
}
