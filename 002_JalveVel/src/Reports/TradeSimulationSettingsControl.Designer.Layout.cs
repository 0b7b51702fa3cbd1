using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
namespace JalveVel.Reports
{
    internal partial class TradeSimulationSettingsControl : XtraUserControl
    {

        //SECTION: InitializeComponentPart3
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TradeSimulationSettingsControl));
            // 
            // layoutControlSide
            // 
            this.layoutControlSide.TextVisible = false;
            // 
            // layoutControlGroup6
            // 
            this.layoutControlGroup6.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroup6.CustomizationFormText = "Entry Bar";
            this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlEntryBar});
            this.layoutControlGroup6.Location = new System.Drawing.Point(0, 93);
            this.layoutControlGroup6.Name = "layoutControlGroup6";
            this.layoutControlGroup6.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlGroup6.Size = new System.Drawing.Size(354, 117);
            this.layoutControlGroup6.Text = "Entry Bar";
            // 
            // layoutControlEntryBar
            // 
            this.layoutControlEntryBar.Control = this.radioGroupEntryType;
            this.layoutControlEntryBar.CustomizationFormText = "Time and Price";
            this.layoutControlEntryBar.Location = new System.Drawing.Point(0, 0);
            this.layoutControlEntryBar.Name = "layoutControlEntryBar";
            this.layoutControlEntryBar.Size = new System.Drawing.Size(344, 86);
            this.layoutControlEntryBar.Text = "Entry Bar";
            this.layoutControlEntryBar.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlEntryBar.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlEntryBar.TextVisible = false;
            // 
            // groupTradeExit
            // 
            this.groupTradeExit.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.groupTradeExit.AppearanceGroup.Options.UseFont = true;
            this.groupTradeExit.CaptionImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("groupTradeExit.CaptionImageOptions.SvgImage")));
            this.groupTradeExit.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton()});
            this.groupTradeExit.CustomizationFormText = "Trade Exit";
            this.groupTradeExit.ExpandButtonVisible = true;
            this.groupTradeExit.ExpandOnDoubleClick = true;
            this.groupTradeExit.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.groupTradeExit.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupExitBar,
            this.layoutControlGroup2});
            this.groupTradeExit.Location = new System.Drawing.Point(0, 626);
            this.groupTradeExit.Name = "groupTradeExit";
            this.groupTradeExit.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.groupTradeExit.Size = new System.Drawing.Size(364, 240);
            this.groupTradeExit.Text = "Trade Exit Rules";
            this.groupTradeExit.CustomButtonClick += new DevExpress.XtraBars.Docking2010.BaseButtonEventHandler(this.groupTradeExit_CustomButtonClick);
            // 
            // groupExitBar
            // 
            this.groupExitBar.AppearanceGroup.Options.UseFont = true;
            this.groupExitBar.CustomizationFormText = "Exit Bar";
            this.groupExitBar.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutItemExitBar,
            this.layoutControlItem10});
            this.groupExitBar.Location = new System.Drawing.Point(0, 79);
            this.groupExitBar.Name = "groupExitBar";
            this.groupExitBar.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.groupExitBar.Size = new System.Drawing.Size(354, 117);
            this.groupExitBar.Text = "Exit Bar";
            // 
            // layoutItemExitBar
            // 
            this.layoutItemExitBar.Control = this.radioGroupExitBar;
            this.layoutItemExitBar.CustomizationFormText = "Exit Bar";
            this.layoutItemExitBar.Location = new System.Drawing.Point(0, 0);
            this.layoutItemExitBar.Name = "layoutItemExitBar";
            this.layoutItemExitBar.Size = new System.Drawing.Size(344, 62);
            this.layoutItemExitBar.Text = "Exit Bar";
            this.layoutItemExitBar.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemExitBar.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.checkExitLastBar;
            this.layoutControlItem10.CustomizationFormText = "layoutControlItem10";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 62);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(344, 24);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroup2.CustomizationFormText = "Exit After";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlFixedHoldRadio,
            this.layoutControlItem36,
            this.layoutControlItem18});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlGroup2.Size = new System.Drawing.Size(354, 79);
            this.layoutControlGroup2.Text = "Exit After";
            // 
            // layoutControlFixedHoldRadio
            // 
            this.layoutControlFixedHoldRadio.Control = this.checkFixedHold;
            this.layoutControlFixedHoldRadio.CustomizationFormText = "layoutControlItem35";
            this.layoutControlFixedHoldRadio.Location = new System.Drawing.Point(0, 0);
            this.layoutControlFixedHoldRadio.Name = "layoutControlFixedHoldRadio";
            this.layoutControlFixedHoldRadio.Size = new System.Drawing.Size(225, 24);
            this.layoutControlFixedHoldRadio.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlFixedHoldRadio.TextVisible = false;
            // 
            // layoutControlItem36
            // 
            this.layoutControlItem36.Control = this.checkUseExitSignals;
            this.layoutControlItem36.CustomizationFormText = "layoutControlItem36";
            this.layoutControlItem36.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem36.Name = "layoutControlItem36";
            this.layoutControlItem36.Size = new System.Drawing.Size(344, 24);
            this.layoutControlItem36.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem36.TextVisible = false;
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.spinEditNumBars;
            this.layoutControlItem18.CustomizationFormText = "Number of Bars";
            this.layoutControlItem18.Location = new System.Drawing.Point(225, 0);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(119, 24);
            this.layoutControlItem18.Text = "Number of Bars";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextVisible = false;
            // 
            // groupStops
            // 
            this.groupStops.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.groupStops.AppearanceGroup.Options.UseFont = true;
            this.groupStops.CaptionImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("groupStops.CaptionImageOptions.SvgImage")));
            this.groupStops.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton()});
            this.groupStops.CustomizationFormText = "Stops";
            this.groupStops.ExpandButtonVisible = true;
            this.groupStops.ExpandOnDoubleClick = true;
            this.groupStops.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.groupStops.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup3,
            this.layoutControlGroup4});
            this.groupStops.Location = new System.Drawing.Point(0, 866);
            this.groupStops.Name = "groupStops";
            this.groupStops.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.groupStops.Size = new System.Drawing.Size(364, 442);
            this.groupStops.Text = "Stops";
            this.groupStops.CustomButtonClick += new DevExpress.XtraBars.Docking2010.BaseButtonEventHandler(this.groupStops_CustomButtonClick);
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroup3.CustomizationFormText = "Protective Stops";
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlFixedDollarLossCheck,
            this.layoutControlFixedPctLossCheck,
            this.layoutControlHighTrailingPctCheck,
            this.layoutControlItemFirstUnprofitableOpen,
            this.layoutControlItem23,
            this.layoutControlItem37,
            this.layoutControlItem22,
            this.layoutControlItem14,
            this.layoutControlItem24,
            this.layoutControlItem31,
            this.layoutItemScriptStopCheck,
            this.layoutItemScriptStopCombo});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlGroup3.Size = new System.Drawing.Size(354, 223);
            this.layoutControlGroup3.Text = "Protective Stops";
            // 
            // layoutControlFixedDollarLossCheck
            // 
            this.layoutControlFixedDollarLossCheck.Control = this.checkUseProtectDollarLoss;
            this.layoutControlFixedDollarLossCheck.CustomizationFormText = "Fixed $ Loss Check";
            this.layoutControlFixedDollarLossCheck.Location = new System.Drawing.Point(0, 24);
            this.layoutControlFixedDollarLossCheck.Name = "layoutControlFixedDollarLossCheck";
            this.layoutControlFixedDollarLossCheck.Size = new System.Drawing.Size(191, 24);
            this.layoutControlFixedDollarLossCheck.Text = "Fixed $ Loss Check";
            this.layoutControlFixedDollarLossCheck.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlFixedDollarLossCheck.TextVisible = false;
            // 
            // layoutControlFixedPctLossCheck
            // 
            this.layoutControlFixedPctLossCheck.Control = this.checkUseProtectPercentLoss;
            this.layoutControlFixedPctLossCheck.CustomizationFormText = "Fixed % Loss Check";
            this.layoutControlFixedPctLossCheck.Location = new System.Drawing.Point(0, 48);
            this.layoutControlFixedPctLossCheck.Name = "layoutControlFixedPctLossCheck";
            this.layoutControlFixedPctLossCheck.Size = new System.Drawing.Size(191, 24);
            this.layoutControlFixedPctLossCheck.Text = "Fixed % Loss Check";
            this.layoutControlFixedPctLossCheck.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlFixedPctLossCheck.TextVisible = false;
            // 
            // layoutControlHighTrailingPctCheck
            // 
            this.layoutControlHighTrailingPctCheck.Control = this.checkUseTrailingHighStopLoss;
            this.layoutControlHighTrailingPctCheck.CustomizationFormText = "High Trailing % Check";
            this.layoutControlHighTrailingPctCheck.Location = new System.Drawing.Point(0, 72);
            this.layoutControlHighTrailingPctCheck.Name = "layoutControlHighTrailingPctCheck";
            this.layoutControlHighTrailingPctCheck.Size = new System.Drawing.Size(191, 24);
            this.layoutControlHighTrailingPctCheck.Text = "High Trailing % Check";
            this.layoutControlHighTrailingPctCheck.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlHighTrailingPctCheck.TextVisible = false;
            // 
            // layoutControlItemFirstUnprofitableOpen
            // 
            this.layoutControlItemFirstUnprofitableOpen.Control = this.checkUseFirstUnprofitableOpen;
            this.layoutControlItemFirstUnprofitableOpen.CustomizationFormText = "First Unprofitable Open Check";
            this.layoutControlItemFirstUnprofitableOpen.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItemFirstUnprofitableOpen.Name = "layoutControlItemFirstUnprofitableOpen";
            this.layoutControlItemFirstUnprofitableOpen.Size = new System.Drawing.Size(344, 24);
            this.layoutControlItemFirstUnprofitableOpen.Text = "First Unprofitable Open Check";
            this.layoutControlItemFirstUnprofitableOpen.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemFirstUnprofitableOpen.TextVisible = false;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.spinEditFixedPercentageProtectiveStop;
            this.layoutControlItem23.CustomizationFormText = "Fixed % loss SpinEdit";
            this.layoutControlItem23.Location = new System.Drawing.Point(191, 48);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(153, 24);
            this.layoutControlItem23.Text = "Fixed % loss SpinEdit";
            this.layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem23.TextVisible = false;
            // 
            // layoutControlItem37
            // 
            this.layoutControlItem37.Control = this.spinEditTrailingHighStopLoss;
            this.layoutControlItem37.CustomizationFormText = "High Trailing % SpinEdit";
            this.layoutControlItem37.Location = new System.Drawing.Point(191, 72);
            this.layoutControlItem37.Name = "layoutControlItem37";
            this.layoutControlItem37.Size = new System.Drawing.Size(153, 24);
            this.layoutControlItem37.Text = "High Trailing % SpinEdit";
            this.layoutControlItem37.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem37.TextVisible = false;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.spinEditFixedDollarProtectiveStop;
            this.layoutControlItem22.CustomizationFormText = "Fixed $ Loss SpinEdit";
            this.layoutControlItem22.Location = new System.Drawing.Point(191, 24);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(153, 24);
            this.layoutControlItem22.Text = "Fixed $ Loss SpinEdit";
            this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem22.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.checkUseFirstUnprofitableClose;
            this.layoutControlItem14.CustomizationFormText = "First Unprofitable Close Check";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(344, 24);
            this.layoutControlItem14.Text = "First Unprofitable Close Check";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextVisible = false;
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.checkUseMaxHoldStop;
            this.layoutControlItem24.CustomizationFormText = "Max Hold Stop CheckEdit";
            this.layoutControlItem24.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(191, 24);
            this.layoutControlItem24.Text = "Max Hold Stop";
            this.layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem24.TextVisible = false;
            // 
            // layoutControlItem31
            // 
            this.layoutControlItem31.Control = this.spinEditMaxHoldStop;
            this.layoutControlItem31.Location = new System.Drawing.Point(191, 0);
            this.layoutControlItem31.Name = "layoutControlItem31";
            this.layoutControlItem31.Size = new System.Drawing.Size(153, 24);
            this.layoutControlItem31.Text = "Max Hold SpinEdit";
            this.layoutControlItem31.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem31.TextVisible = false;
            // 
            // layoutItemScriptStopCheck
            // 
            this.layoutItemScriptStopCheck.Control = this.checkUseScriptStop;
            this.layoutItemScriptStopCheck.CustomizationFormText = "Script Stop Check";
            this.layoutItemScriptStopCheck.Location = new System.Drawing.Point(0, 144);
            this.layoutItemScriptStopCheck.Name = "layoutItemScriptStopCheck";
            this.layoutItemScriptStopCheck.Size = new System.Drawing.Size(344, 24);
            this.layoutItemScriptStopCheck.Text = "Script Stop Check";
            this.layoutItemScriptStopCheck.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemScriptStopCheck.TextVisible = false;
            // 
            // layoutItemScriptStopCombo
            // 
            this.layoutItemScriptStopCombo.Control = this.comboScriptStop;
            this.layoutItemScriptStopCombo.CustomizationFormText = "Script Stop Combo";
            this.layoutItemScriptStopCombo.Location = new System.Drawing.Point(0, 168);
            this.layoutItemScriptStopCombo.Name = "layoutItemScriptStopCombo";
            this.layoutItemScriptStopCombo.Size = new System.Drawing.Size(344, 24);
            this.layoutItemScriptStopCombo.Text = "Script Stop Combo";
            this.layoutItemScriptStopCombo.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemScriptStopCombo.TextVisible = false;
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroup4.CustomizationFormText = "Profit Stops";
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlFixedDollarGainCheck,
            this.layoutControlFixedPctGainCheck,
            this.layoutControlItem29,
            this.layoutControlItem30,
            this.layoutControlItemFirstProfitableOpen,
            this.layoutControlItem16,
            this.layoutItemScriptTargetCheck,
            this.layoutItemScriptTargetCombo});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 223);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlGroup4.Size = new System.Drawing.Size(354, 175);
            this.layoutControlGroup4.Text = "Profit Stops";
            // 
            // layoutControlFixedDollarGainCheck
            // 
            this.layoutControlFixedDollarGainCheck.Control = this.checkUseProfitDollarGain;
            this.layoutControlFixedDollarGainCheck.CustomizationFormText = "Fixed $ Gain Check";
            this.layoutControlFixedDollarGainCheck.Location = new System.Drawing.Point(0, 0);
            this.layoutControlFixedDollarGainCheck.Name = "layoutControlFixedDollarGainCheck";
            this.layoutControlFixedDollarGainCheck.Size = new System.Drawing.Size(185, 24);
            this.layoutControlFixedDollarGainCheck.Text = "Fixed $ Gain Check";
            this.layoutControlFixedDollarGainCheck.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlFixedDollarGainCheck.TextVisible = false;
            // 
            // layoutControlFixedPctGainCheck
            // 
            this.layoutControlFixedPctGainCheck.Control = this.checkUsePercentDollarGain;
            this.layoutControlFixedPctGainCheck.CustomizationFormText = "Fixed % Gain Check";
            this.layoutControlFixedPctGainCheck.Location = new System.Drawing.Point(0, 24);
            this.layoutControlFixedPctGainCheck.Name = "layoutControlFixedPctGainCheck";
            this.layoutControlFixedPctGainCheck.Size = new System.Drawing.Size(185, 24);
            this.layoutControlFixedPctGainCheck.Text = "Fixed % Gain Check";
            this.layoutControlFixedPctGainCheck.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlFixedPctGainCheck.TextVisible = false;
            // 
            // layoutControlItem29
            // 
            this.layoutControlItem29.Control = this.spinEditFixedDollarProfitStop;
            this.layoutControlItem29.CustomizationFormText = "Fixed dollar gain";
            this.layoutControlItem29.Location = new System.Drawing.Point(185, 0);
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Size = new System.Drawing.Size(159, 24);
            this.layoutControlItem29.Text = "Fixed dollar gain";
            this.layoutControlItem29.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem29.TextVisible = false;
            // 
            // layoutControlItem30
            // 
            this.layoutControlItem30.Control = this.spinEditFixedPercentageProfitStop;
            this.layoutControlItem30.CustomizationFormText = "Fixed % gain";
            this.layoutControlItem30.Location = new System.Drawing.Point(185, 24);
            this.layoutControlItem30.Name = "layoutControlItem30";
            this.layoutControlItem30.Size = new System.Drawing.Size(159, 24);
            this.layoutControlItem30.Text = "Fixed % gain";
            this.layoutControlItem30.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem30.TextVisible = false;
            // 
            // layoutControlItemFirstProfitableOpen
            // 
            this.layoutControlItemFirstProfitableOpen.Control = this.checkUseFirstProfitableOpen;
            this.layoutControlItemFirstProfitableOpen.CustomizationFormText = "First Profitable Open";
            this.layoutControlItemFirstProfitableOpen.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemFirstProfitableOpen.Name = "layoutControlItemFirstProfitableOpen";
            this.layoutControlItemFirstProfitableOpen.Size = new System.Drawing.Size(344, 24);
            this.layoutControlItemFirstProfitableOpen.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemFirstProfitableOpen.TextVisible = false;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.checkUseFirstProfitableClose;
            this.layoutControlItem16.CustomizationFormText = "First Profitable Close";
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(344, 24);
            this.layoutControlItem16.Text = "First Profitable Close";
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextVisible = false;
            // 
            // layoutItemScriptTargetCheck
            // 
            this.layoutItemScriptTargetCheck.Control = this.checkUseScriptTarget;
            this.layoutItemScriptTargetCheck.CustomizationFormText = "Script Target Check";
            this.layoutItemScriptTargetCheck.Location = new System.Drawing.Point(0, 96);
            this.layoutItemScriptTargetCheck.Name = "layoutItemScriptTargetCheck";
            this.layoutItemScriptTargetCheck.Size = new System.Drawing.Size(344, 24);
            this.layoutItemScriptTargetCheck.Text = "Script Target Check";
            this.layoutItemScriptTargetCheck.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemScriptTargetCheck.TextVisible = false;
            // 
            // layoutItemScriptTargetCombo
            // 
            this.layoutItemScriptTargetCombo.Control = this.comboScriptTarget;
            this.layoutItemScriptTargetCombo.CustomizationFormText = "Script Target Combo";
            this.layoutItemScriptTargetCombo.Location = new System.Drawing.Point(0, 120);
            this.layoutItemScriptTargetCombo.Name = "layoutItemScriptTargetCombo";
            this.layoutItemScriptTargetCombo.Size = new System.Drawing.Size(344, 24);
            this.layoutItemScriptTargetCombo.Text = "Script Target Combo";
            this.layoutItemScriptTargetCombo.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemScriptTargetCombo.TextVisible = false;
            // 
            // groupPositionSizing
            // 
            this.groupPositionSizing.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.groupPositionSizing.AppearanceGroup.Options.UseFont = true;
            this.groupPositionSizing.CaptionImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("groupPositionSizing.CaptionImageOptions.SvgImage")));
            this.groupPositionSizing.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton()});
            this.groupPositionSizing.CustomizationFormText = "Position Sizing";
            this.groupPositionSizing.ExpandButtonVisible = true;
            this.groupPositionSizing.ExpandOnDoubleClick = true;
            this.groupPositionSizing.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.groupPositionSizing.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem17,
            this.layoutControlDollarsPerTradeCheck,
            this.layoutControlItem13,
            this.layoutControlSharesCheck,
            this.layoutControlItemShares,
            this.pctEquityCheck,
            this.pctEquity,
            this.eventWeightCheck});
            this.groupPositionSizing.Location = new System.Drawing.Point(0, 1308);
            this.groupPositionSizing.Name = "groupPositionSizing";
            this.groupPositionSizing.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.groupPositionSizing.Size = new System.Drawing.Size(364, 164);
            this.groupPositionSizing.Text = "Position Sizing";
            this.groupPositionSizing.CustomButtonClick += new DevExpress.XtraBars.Docking2010.BaseButtonEventHandler(this.groupPositionSizing_CustomButtonClick);
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.checkEditUseAvailableEquity;
            this.layoutControlItem17.CustomizationFormText = "layoutControlItem17";
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(354, 24);
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextVisible = false;
            // 
            // layoutControlDollarsPerTradeCheck
            // 
            this.layoutControlDollarsPerTradeCheck.Control = this.checkDollars;
            this.layoutControlDollarsPerTradeCheck.CustomizationFormText = "Dollars Check";
            this.layoutControlDollarsPerTradeCheck.Location = new System.Drawing.Point(0, 24);
            this.layoutControlDollarsPerTradeCheck.Name = "layoutControlDollarsPerTradeCheck";
            this.layoutControlDollarsPerTradeCheck.Size = new System.Drawing.Size(219, 24);
            this.layoutControlDollarsPerTradeCheck.Text = "Dollars Check";
            this.layoutControlDollarsPerTradeCheck.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlDollarsPerTradeCheck.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.spinEditDollars;
            this.layoutControlItem13.CustomizationFormText = "Dollars";
            this.layoutControlItem13.Location = new System.Drawing.Point(219, 24);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(135, 24);
            this.layoutControlItem13.Text = "Dollars";
            this.layoutControlItem13.TextLocation = DevExpress.Utils.Locations.Right;
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextVisible = false;
            // 
            // layoutControlSharesCheck
            // 
            this.layoutControlSharesCheck.Control = this.checkShares;
            this.layoutControlSharesCheck.CustomizationFormText = "Shares Check";
            this.layoutControlSharesCheck.Location = new System.Drawing.Point(0, 48);
            this.layoutControlSharesCheck.Name = "layoutControlSharesCheck";
            this.layoutControlSharesCheck.Size = new System.Drawing.Size(219, 24);
            this.layoutControlSharesCheck.Text = "Shares";
            this.layoutControlSharesCheck.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlSharesCheck.TextVisible = false;
            // 
            // layoutControlItemShares
            // 
            this.layoutControlItemShares.Control = this.spinEditShares;
            this.layoutControlItemShares.CustomizationFormText = "Shares";
            this.layoutControlItemShares.Location = new System.Drawing.Point(219, 48);
            this.layoutControlItemShares.Name = "layoutControlItemShares";
            this.layoutControlItemShares.Size = new System.Drawing.Size(135, 24);
            this.layoutControlItemShares.Text = "Shares";
            this.layoutControlItemShares.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemShares.TextVisible = false;
            // 
            // pctEquityCheck
            // 
            this.pctEquityCheck.Control = this.checkEditUsePctEquityPerTrade;
            this.pctEquityCheck.CustomizationFormText = "pctEquityCheck";
            this.pctEquityCheck.Location = new System.Drawing.Point(0, 72);
            this.pctEquityCheck.Name = "pctEquityCheck";
            this.pctEquityCheck.Size = new System.Drawing.Size(219, 24);
            this.pctEquityCheck.TextSize = new System.Drawing.Size(0, 0);
            this.pctEquityCheck.TextVisible = false;
            // 
            // pctEquity
            // 
            this.pctEquity.Control = this.spinEditPctEquity;
            this.pctEquity.Location = new System.Drawing.Point(219, 72);
            this.pctEquity.Name = "pctEquity";
            this.pctEquity.Size = new System.Drawing.Size(135, 24);
            this.pctEquity.TextSize = new System.Drawing.Size(0, 0);
            this.pctEquity.TextVisible = false;
            // 
            // eventWeightCheck
            // 
            this.eventWeightCheck.Control = this.checkEditUseEventWeight;
            this.eventWeightCheck.CustomizationFormText = "eventWeightCheck";
            this.eventWeightCheck.Location = new System.Drawing.Point(0, 96);
            this.eventWeightCheck.Name = "eventWeightCheck";
            this.eventWeightCheck.Size = new System.Drawing.Size(354, 24);
            this.eventWeightCheck.TextSize = new System.Drawing.Size(0, 0);
            this.eventWeightCheck.TextVisible = false;
            // 
            // groupPortfolioRules
            // 
            this.groupPortfolioRules.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.groupPortfolioRules.AppearanceGroup.Options.UseFont = true;
            this.groupPortfolioRules.CaptionImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("groupPortfolioRules.CaptionImageOptions.SvgImage")));
            this.groupPortfolioRules.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton()});
            this.groupPortfolioRules.CustomizationFormText = "Portfolio Rules";
            this.groupPortfolioRules.ExpandButtonVisible = true;
            this.groupPortfolioRules.ExpandOnDoubleClick = true;
            this.groupPortfolioRules.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.groupPortfolioRules.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlAllowDupes,
            this.layoutControlMaxOpenPosCheck,
            this.layoutControlItem7,
            this.labelInitialEquity,
            this.layoutControlItemInitialEquity,
            this.groupScaleInDupes,
            this.labelCommission,
            this.layoutControlCommission,
            this.simpleLabelItem4,
            this.layoutControlItem15,
            this.simpleLabelItem5,
            this.layoutControlItem20});
            this.groupPortfolioRules.Location = new System.Drawing.Point(0, 1472);
            this.groupPortfolioRules.Name = "groupPortfolioRules";
            this.groupPortfolioRules.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.groupPortfolioRules.Size = new System.Drawing.Size(364, 350);
            this.groupPortfolioRules.Text = "Portfolio Rules";
            this.groupPortfolioRules.CustomButtonClick += new DevExpress.XtraBars.Docking2010.BaseButtonEventHandler(this.groupPortfolioRules_CustomButtonClick);
            // 
            // layoutControlAllowDupes
            // 
            this.layoutControlAllowDupes.Control = this.checkAllowDupes;
            this.layoutControlAllowDupes.CustomizationFormText = "Allow Dupes";
            this.layoutControlAllowDupes.Location = new System.Drawing.Point(0, 24);
            this.layoutControlAllowDupes.Name = "layoutControlAllowDupes";
            this.layoutControlAllowDupes.Size = new System.Drawing.Size(354, 24);
            this.layoutControlAllowDupes.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlAllowDupes.TextVisible = false;
            // 
            // layoutControlMaxOpenPosCheck
            // 
            this.layoutControlMaxOpenPosCheck.Control = this.checkLimitOpenPositions;
            this.layoutControlMaxOpenPosCheck.CustomizationFormText = "Max Open Check";
            this.layoutControlMaxOpenPosCheck.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMaxOpenPosCheck.Name = "layoutControlMaxOpenPosCheck";
            this.layoutControlMaxOpenPosCheck.Size = new System.Drawing.Size(232, 24);
            this.layoutControlMaxOpenPosCheck.Text = "Max Open Positions";
            this.layoutControlMaxOpenPosCheck.TextLocation = DevExpress.Utils.Locations.Right;
            this.layoutControlMaxOpenPosCheck.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlMaxOpenPosCheck.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.spinEditMaxOpenPositions;
            this.layoutControlItem7.CustomizationFormText = "Max Open";
            this.layoutControlItem7.Location = new System.Drawing.Point(232, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(122, 24);
            this.layoutControlItem7.Text = "Max Open Positions";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // labelInitialEquity
            // 
            this.labelInitialEquity.AllowHotTrack = false;
            this.labelInitialEquity.CustomizationFormText = "Initial Equity";
            this.labelInitialEquity.Location = new System.Drawing.Point(0, 210);
            this.labelInitialEquity.Name = "labelInitialEquity";
            this.labelInitialEquity.Size = new System.Drawing.Size(224, 24);
            this.labelInitialEquity.Text = "Initial Equity";
            this.labelInitialEquity.TextSize = new System.Drawing.Size(106, 13);
            // 
            // layoutControlItemInitialEquity
            // 
            this.layoutControlItemInitialEquity.Control = this.spinEditInitialEquity;
            this.layoutControlItemInitialEquity.CustomizationFormText = "Initial Equity";
            this.layoutControlItemInitialEquity.Location = new System.Drawing.Point(224, 210);
            this.layoutControlItemInitialEquity.Name = "layoutControlItemInitialEquity";
            this.layoutControlItemInitialEquity.Size = new System.Drawing.Size(130, 24);
            this.layoutControlItemInitialEquity.Text = "Initial Equity";
            this.layoutControlItemInitialEquity.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemInitialEquity.TextVisible = false;
            // 
            // groupScaleInDupes
            // 
            this.groupScaleInDupes.CustomizationFormText = "groupScaleInDupes";
            this.groupScaleInDupes.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupScaleInPercentages,
            this.layoutControlItem12});
            this.groupScaleInDupes.Location = new System.Drawing.Point(0, 48);
            this.groupScaleInDupes.Name = "groupScaleInDupes";
            this.groupScaleInDupes.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupScaleInDupes.Size = new System.Drawing.Size(354, 162);
            this.groupScaleInDupes.TextVisible = false;
            // 
            // groupScaleInPercentages
            // 
            this.groupScaleInPercentages.CustomizationFormText = "groupScaleInPercentages";
            this.groupScaleInPercentages.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.labelScaleIn1,
            this.layoutControlItem1,
            this.labelScalein2,
            this.layoutControlItem3,
            this.simpleLabelItem2,
            this.layoutControlItem4,
            this.simpleLabelItem3,
            this.layoutControlItem5,
            this.simpleLabelItem21,
            this.layoutControlItem21});
            this.groupScaleInPercentages.Location = new System.Drawing.Point(0, 24);
            this.groupScaleInPercentages.Name = "groupScaleInPercentages";
            this.groupScaleInPercentages.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.groupScaleInPercentages.Size = new System.Drawing.Size(348, 132);
            this.groupScaleInPercentages.TextVisible = false;
            // 
            // labelScaleIn1
            // 
            this.labelScaleIn1.AllowHotTrack = false;
            this.labelScaleIn1.CustomizationFormText = "First Scale-In %";
            this.labelScaleIn1.Location = new System.Drawing.Point(0, 0);
            this.labelScaleIn1.Name = "labelScaleIn1";
            this.labelScaleIn1.Size = new System.Drawing.Size(225, 24);
            this.labelScaleIn1.Text = "First Scale-In %";
            this.labelScaleIn1.TextSize = new System.Drawing.Size(106, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.spinScaleIn1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(225, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(111, 24);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // labelScalein2
            // 
            this.labelScalein2.AllowHotTrack = false;
            this.labelScalein2.CustomizationFormText = "Second Scale-In %";
            this.labelScalein2.Location = new System.Drawing.Point(0, 24);
            this.labelScalein2.Name = "labelScalein2";
            this.labelScalein2.Size = new System.Drawing.Size(225, 24);
            this.labelScalein2.Text = "Second Scale-In %";
            this.labelScalein2.TextSize = new System.Drawing.Size(106, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.spinScaleIn2;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(225, 24);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(111, 24);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // simpleLabelItem2
            // 
            this.simpleLabelItem2.AllowHotTrack = false;
            this.simpleLabelItem2.CustomizationFormText = "Third Scale-In %";
            this.simpleLabelItem2.Location = new System.Drawing.Point(0, 48);
            this.simpleLabelItem2.Name = "simpleLabelItem2";
            this.simpleLabelItem2.Size = new System.Drawing.Size(225, 24);
            this.simpleLabelItem2.Text = "Third Scale-In %";
            this.simpleLabelItem2.TextSize = new System.Drawing.Size(106, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.spinScaleIn3;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(225, 48);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(111, 24);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // simpleLabelItem3
            // 
            this.simpleLabelItem3.AllowHotTrack = false;
            this.simpleLabelItem3.CustomizationFormText = "Fourth Scale-In %";
            this.simpleLabelItem3.Location = new System.Drawing.Point(0, 72);
            this.simpleLabelItem3.Name = "simpleLabelItem3";
            this.simpleLabelItem3.Size = new System.Drawing.Size(225, 24);
            this.simpleLabelItem3.Text = "Fourth Scale-In %";
            this.simpleLabelItem3.TextSize = new System.Drawing.Size(106, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.spinScaleIn4;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(225, 72);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(111, 24);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // simpleLabelItem21
            // 
            this.simpleLabelItem21.AllowHotTrack = false;
            this.simpleLabelItem21.CustomizationFormText = "Fifth Scale-In %";
            this.simpleLabelItem21.Location = new System.Drawing.Point(0, 96);
            this.simpleLabelItem21.Name = "simpleLabelItem21";
            this.simpleLabelItem21.Size = new System.Drawing.Size(225, 24);
            this.simpleLabelItem21.Text = "Fifth Scale-In %";
            this.simpleLabelItem21.TextSize = new System.Drawing.Size(106, 13);
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.spinScaleIn5;
            this.layoutControlItem21.CustomizationFormText = "layoutControlItem21";
            this.layoutControlItem21.Location = new System.Drawing.Point(225, 96);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(111, 24);
            this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem21.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.checkScaleInDupes;
            this.layoutControlItem12.CustomizationFormText = "layoutControlItem12";
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(348, 24);
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextVisible = false;
            // 
            // labelCommission
            // 
            this.labelCommission.AllowHotTrack = false;
            this.labelCommission.CustomizationFormText = "Commission per side";
            this.labelCommission.Location = new System.Drawing.Point(0, 234);
            this.labelCommission.Name = "labelCommission";
            this.labelCommission.Size = new System.Drawing.Size(219, 24);
            this.labelCommission.Text = "Commission per side";
            this.labelCommission.TextSize = new System.Drawing.Size(106, 13);
            // 
            // layoutControlCommission
            // 
            this.layoutControlCommission.Control = this.spinEditCommission;
            this.layoutControlCommission.CustomizationFormText = "Commission per side";
            this.layoutControlCommission.Location = new System.Drawing.Point(219, 234);
            this.layoutControlCommission.Name = "layoutControlCommission";
        }
    }
}
