using DevExpress.XtraEditors;

namespace JalveVel.Reports;

internal partial class TradeSimulationSettingsControl : XtraUserControl
{
    private void InitializeComponent()
    {
        layoutRoot = new DevExpress.XtraLayout.LayoutControl();
        spinEditMaxHoldStop = new DevExpress.XtraEditors.SpinEdit();
        checkUseMaxHoldStop = new DevExpress.XtraEditors.CheckEdit();
        checkUseScriptStop = new DevExpress.XtraEditors.CheckEdit();
        comboScriptStop = new DevExpress.XtraEditors.ComboBoxEdit();
        checkUseScriptTarget = new DevExpress.XtraEditors.CheckEdit();
        comboScriptTarget = new DevExpress.XtraEditors.ComboBoxEdit();
        radioGroupEntryRelativePrice = new DevExpress.XtraEditors.RadioGroup();
        spinEditPctEquity = new DevExpress.XtraEditors.SpinEdit();
        checkEditUsePctEquityPerTrade = new DevExpress.XtraEditors.CheckEdit();
        checkEditUseEventWeight = new DevExpress.XtraEditors.CheckEdit();
        checkEditUseAvailableEquity = new DevExpress.XtraEditors.CheckEdit();
        checkUseFirstProfitableClose = new DevExpress.XtraEditors.CheckEdit();
        checkUseFirstUnprofitableClose = new DevExpress.XtraEditors.CheckEdit();
        checkUseFirstUnprofitableOpen = new DevExpress.XtraEditors.CheckEdit();
        checkUseFirstProfitableOpen = new DevExpress.XtraEditors.CheckEdit();
        checkExitLastBar = new DevExpress.XtraEditors.CheckEdit();
        spinScaleIn5 = new DevExpress.XtraEditors.SpinEdit();
        spinScaleIn4 = new DevExpress.XtraEditors.SpinEdit();
        spinScaleIn3 = new DevExpress.XtraEditors.SpinEdit();
        spinScaleIn2 = new DevExpress.XtraEditors.SpinEdit();
        spinEditRFR = new DevExpress.XtraEditors.SpinEdit();
        checkScaleInDupes = new DevExpress.XtraEditors.CheckEdit();
        spinScaleIn1 = new DevExpress.XtraEditors.SpinEdit();
        spinEditTrailingHighStopLoss = new DevExpress.XtraEditors.SpinEdit();
        checkUseTrailingHighStopLoss = new DevExpress.XtraEditors.CheckEdit();
        checkLimitOpenPositions = new DevExpress.XtraEditors.CheckEdit();
        spinEditMaxOpenPositions = new DevExpress.XtraEditors.SpinEdit();
        checkUseExitSignals = new DevExpress.XtraEditors.CheckEdit();
        checkFixedHold = new DevExpress.XtraEditors.CheckEdit();
        checkUsePercentDollarGain = new DevExpress.XtraEditors.CheckEdit();
        checkAllowDupes = new DevExpress.XtraEditors.CheckEdit();
        checkUseProfitDollarGain = new DevExpress.XtraEditors.CheckEdit();
        checkUseProtectPercentLoss = new DevExpress.XtraEditors.CheckEdit();
        checkUseProtectDollarLoss = new DevExpress.XtraEditors.CheckEdit();
        spinEditFixedPercentageProfitStop = new DevExpress.XtraEditors.SpinEdit();
        spinEditFixedDollarProfitStop = new DevExpress.XtraEditors.SpinEdit();
        spinEditFixedPercentageProtectiveStop = new DevExpress.XtraEditors.SpinEdit();
        spinEditInitialEquity = new DevExpress.XtraEditors.SpinEdit();
        spinEditNumBars = new DevExpress.XtraEditors.SpinEdit();
        spinEditFixedDollarProtectiveStop = new DevExpress.XtraEditors.SpinEdit();
        radioGroupExitBar = new DevExpress.XtraEditors.RadioGroup();
        radioGroupSide = new DevExpress.XtraEditors.RadioGroup();
        spinEditCommission = new DevExpress.XtraEditors.SpinEdit();
        spinEditClearsBy = new DevExpress.XtraEditors.SpinEdit();
        radioGroupEntryCrossComponent = new DevExpress.XtraEditors.RadioGroup();
        radioGroupEntryType = new DevExpress.XtraEditors.RadioGroup();
        spinEditDollars = new DevExpress.XtraEditors.SpinEdit();
        checkShares = new DevExpress.XtraEditors.CheckEdit();
        checkDollars = new DevExpress.XtraEditors.CheckEdit();
        spinEditShares = new DevExpress.XtraEditors.SpinEdit();
        radioGroupUseScriptedRules = new DevExpress.XtraEditors.RadioGroup();
        textEditComparisonSymbol = new DevExpress.XtraEditors.TextEdit();
        checkUseRiskOff = new DevExpress.XtraEditors.CheckEdit();
        textEditRiskOffScriptName = new DevExpress.XtraEditors.ButtonEdit();
        textEditRiskOffTriggerSymbol = new DevExpress.XtraEditors.TextEdit();
        textEditRiskOffExcludedSymbols = new DevExpress.XtraEditors.TextEdit();
        radioGroupRiskOffReentryMode = new DevExpress.XtraEditors.RadioGroup();
        layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
        groupTradeEntry = new DevExpress.XtraLayout.LayoutControlGroup();
        groupCondition = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutControlEntryPrice = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
        labelClearsBy = new DevExpress.XtraLayout.SimpleLabelItem();
        layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
        emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
        layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutControlSide = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutControlEntryBar = new DevExpress.XtraLayout.LayoutControlItem();
        groupTradeExit = new DevExpress.XtraLayout.LayoutControlGroup();
        groupExitBar = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutItemExitBar = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutControlFixedHoldRadio = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem36 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
        groupStops = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutControlFixedDollarLossCheck = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlFixedPctLossCheck = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlHighTrailingPctCheck = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItemFirstUnprofitableOpen = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem37 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutItemScriptStopCheck = new DevExpress.XtraLayout.LayoutControlItem();
        layoutItemScriptStopCombo = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutControlFixedDollarGainCheck = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlFixedPctGainCheck = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItemFirstProfitableOpen = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutItemScriptTargetCheck = new DevExpress.XtraLayout.LayoutControlItem();
        layoutItemScriptTargetCombo = new DevExpress.XtraLayout.LayoutControlItem();
        groupPositionSizing = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlDollarsPerTradeCheck = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlSharesCheck = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItemShares = new DevExpress.XtraLayout.LayoutControlItem();
        pctEquityCheck = new DevExpress.XtraLayout.LayoutControlItem();
        pctEquity = new DevExpress.XtraLayout.LayoutControlItem();
        eventWeightCheck = new DevExpress.XtraLayout.LayoutControlItem();
        groupPortfolioRules = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutControlAllowDupes = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlMaxOpenPosCheck = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
        labelInitialEquity = new DevExpress.XtraLayout.SimpleLabelItem();
        layoutControlItemInitialEquity = new DevExpress.XtraLayout.LayoutControlItem();
        groupScaleInDupes = new DevExpress.XtraLayout.LayoutControlGroup();
        groupScaleInPercentages = new DevExpress.XtraLayout.LayoutControlGroup();
        labelScaleIn1 = new DevExpress.XtraLayout.SimpleLabelItem();
        layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
        labelScalein2 = new DevExpress.XtraLayout.SimpleLabelItem();
        layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
        simpleLabelItem2 = new DevExpress.XtraLayout.SimpleLabelItem();
        layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
        simpleLabelItem3 = new DevExpress.XtraLayout.SimpleLabelItem();
        layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
        simpleLabelItem21 = new DevExpress.XtraLayout.SimpleLabelItem();
        layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
        labelCommission = new DevExpress.XtraLayout.SimpleLabelItem();
        layoutControlCommission = new DevExpress.XtraLayout.LayoutControlItem();
        simpleLabelItem4 = new DevExpress.XtraLayout.SimpleLabelItem();
        layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
        simpleLabelItem5 = new DevExpress.XtraLayout.SimpleLabelItem();
        layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
        groupScriptSettings = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutControlGroup8 = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
        emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
        groupRiskOff = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutItemCheckUseRiskOff = new DevExpress.XtraLayout.LayoutControlItem();
        layoutItemRiskOffScriptName = new DevExpress.XtraLayout.LayoutControlItem();
        layoutItemRiskOffExcludedSymbols = new DevExpress.XtraLayout.LayoutControlItem();
        layoutItemRiskOffTriggerSymbol = new DevExpress.XtraLayout.LayoutControlItem();
        layoutItemRiskOffReentryMode = new DevExpress.XtraLayout.LayoutControlItem();
        emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
        layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlDollars = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
        simpleLabelItem1 = new DevExpress.XtraLayout.SimpleLabelItem();
        layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
        ((System.ComponentModel.ISupportInitialize)layoutRoot).BeginInit();
        ((System.Windows.Forms.Control)layoutRoot).SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)spinEditMaxHoldStop.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkUseMaxHoldStop.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkUseScriptStop.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)comboScriptStop.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkUseScriptTarget.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)comboScriptTarget.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)radioGroupEntryRelativePrice.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spinEditPctEquity.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkEditUsePctEquityPerTrade.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkEditUseEventWeight.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkEditUseAvailableEquity.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkUseFirstProfitableClose.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkUseFirstUnprofitableClose.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkUseFirstUnprofitableOpen.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkUseFirstProfitableOpen.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkExitLastBar.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spinScaleIn5.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spinScaleIn4.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spinScaleIn3.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spinScaleIn2.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spinEditRFR.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkScaleInDupes.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spinScaleIn1.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spinEditTrailingHighStopLoss.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkUseTrailingHighStopLoss.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkLimitOpenPositions.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spinEditMaxOpenPositions.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkUseExitSignals.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkFixedHold.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkUsePercentDollarGain.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkAllowDupes.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkUseProfitDollarGain.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkUseProtectPercentLoss.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkUseProtectDollarLoss.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spinEditFixedPercentageProfitStop.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spinEditFixedDollarProfitStop.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spinEditFixedPercentageProtectiveStop.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spinEditInitialEquity.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spinEditNumBars.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spinEditFixedDollarProtectiveStop.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)radioGroupExitBar.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)radioGroupSide.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spinEditCommission.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spinEditClearsBy.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)radioGroupEntryCrossComponent.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)radioGroupEntryType.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spinEditDollars.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkShares.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkDollars.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spinEditShares.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)radioGroupUseScriptedRules.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)textEditComparisonSymbol.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkUseRiskOff.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)textEditRiskOffScriptName.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)textEditRiskOffTriggerSymbol.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)textEditRiskOffExcludedSymbols.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)radioGroupRiskOffReentryMode.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)groupTradeEntry).BeginInit();
        ((System.ComponentModel.ISupportInitialize)groupCondition).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlEntryPrice).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem19).BeginInit();
        ((System.ComponentModel.ISupportInitialize)labelClearsBy).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem28).BeginInit();
        ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlGroup5).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlSide).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlGroup6).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlEntryBar).BeginInit();
        ((System.ComponentModel.ISupportInitialize)groupTradeExit).BeginInit();
        ((System.ComponentModel.ISupportInitialize)groupExitBar).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemExitBar).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem10).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlGroup2).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlFixedHoldRadio).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem36).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem18).BeginInit();
        ((System.ComponentModel.ISupportInitialize)groupStops).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlGroup3).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlFixedDollarLossCheck).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlFixedPctLossCheck).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlHighTrailingPctCheck).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItemFirstUnprofitableOpen).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem23).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem37).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem22).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem14).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem24).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem31).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemScriptStopCheck).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemScriptStopCombo).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlGroup4).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlFixedDollarGainCheck).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlFixedPctGainCheck).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem29).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem30).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItemFirstProfitableOpen).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem16).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemScriptTargetCheck).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemScriptTargetCombo).BeginInit();
        ((System.ComponentModel.ISupportInitialize)groupPositionSizing).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem17).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlDollarsPerTradeCheck).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem13).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlSharesCheck).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItemShares).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pctEquityCheck).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pctEquity).BeginInit();
        ((System.ComponentModel.ISupportInitialize)eventWeightCheck).BeginInit();
        ((System.ComponentModel.ISupportInitialize)groupPortfolioRules).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlAllowDupes).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlMaxOpenPosCheck).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem7).BeginInit();
        ((System.ComponentModel.ISupportInitialize)labelInitialEquity).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItemInitialEquity).BeginInit();
        ((System.ComponentModel.ISupportInitialize)groupScaleInDupes).BeginInit();
        ((System.ComponentModel.ISupportInitialize)groupScaleInPercentages).BeginInit();
        ((System.ComponentModel.ISupportInitialize)labelScaleIn1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)labelScalein2).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
        ((System.ComponentModel.ISupportInitialize)simpleLabelItem2).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
        ((System.ComponentModel.ISupportInitialize)simpleLabelItem3).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
        ((System.ComponentModel.ISupportInitialize)simpleLabelItem21).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem21).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem12).BeginInit();
        ((System.ComponentModel.ISupportInitialize)labelCommission).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlCommission).BeginInit();
        ((System.ComponentModel.ISupportInitialize)simpleLabelItem4).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem15).BeginInit();
        ((System.ComponentModel.ISupportInitialize)simpleLabelItem5).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem20).BeginInit();
        ((System.ComponentModel.ISupportInitialize)groupScriptSettings).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlGroup8).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem27).BeginInit();
        ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)groupRiskOff).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemCheckUseRiskOff).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemRiskOffScriptName).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemRiskOffExcludedSymbols).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemRiskOffTriggerSymbol).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemRiskOffReentryMode).BeginInit();
        ((System.ComponentModel.ISupportInitialize)emptySpaceItem3).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem6).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlDollars).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem8).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem9).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem11).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem25).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem26).BeginInit();
        ((System.ComponentModel.ISupportInitialize)simpleLabelItem1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
        SuspendLayout();
        // 
        // layoutRoot
        // 
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)spinEditMaxHoldStop);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkUseMaxHoldStop);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkUseScriptStop);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)comboScriptStop);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkUseScriptTarget);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)comboScriptTarget);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)radioGroupEntryRelativePrice);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)spinEditPctEquity);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkEditUsePctEquityPerTrade);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkEditUseEventWeight);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkEditUseAvailableEquity);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkUseFirstProfitableClose);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkUseFirstUnprofitableClose);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkUseFirstUnprofitableOpen);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkUseFirstProfitableOpen);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkExitLastBar);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)spinScaleIn5);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)spinScaleIn4);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)spinScaleIn3);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)spinScaleIn2);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)spinEditRFR);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkScaleInDupes);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)spinScaleIn1);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)spinEditTrailingHighStopLoss);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkUseTrailingHighStopLoss);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkLimitOpenPositions);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)spinEditMaxOpenPositions);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkUseExitSignals);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkFixedHold);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkUsePercentDollarGain);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkAllowDupes);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkUseProfitDollarGain);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkUseProtectPercentLoss);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkUseProtectDollarLoss);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)spinEditFixedPercentageProfitStop);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)spinEditFixedDollarProfitStop);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)spinEditFixedPercentageProtectiveStop);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)spinEditInitialEquity);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)spinEditNumBars);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)spinEditFixedDollarProtectiveStop);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)radioGroupExitBar);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)radioGroupSide);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)spinEditCommission);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)spinEditClearsBy);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)radioGroupEntryCrossComponent);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)radioGroupEntryType);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)spinEditDollars);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkShares);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkDollars);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)spinEditShares);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)radioGroupUseScriptedRules);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)textEditComparisonSymbol);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)checkUseRiskOff);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)textEditRiskOffScriptName);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)textEditRiskOffTriggerSymbol);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)textEditRiskOffExcludedSymbols);
        ((System.Windows.Forms.Control)layoutRoot).Controls.Add((System.Windows.Forms.Control)radioGroupRiskOffReentryMode);
        ((System.Windows.Forms.Control)layoutRoot).Dock = System.Windows.Forms.DockStyle.Fill;
        ((System.Windows.Forms.Control)layoutRoot).Location = new System.Drawing.Point(0, 0);
        ((System.Windows.Forms.Control)layoutRoot).Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        ((System.Windows.Forms.Control)layoutRoot).Name = "layoutRoot";
        layoutRoot.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Nullable<System.Drawing.Rectangle>(new System.Drawing.Rectangle(591, 155, 650, 400));
        layoutRoot.Root = layoutControlGroup1;
        ((System.Windows.Forms.Control)layoutRoot).Size = new System.Drawing.Size(372, 946);
        ((System.Windows.Forms.Control)layoutRoot).TabIndex = 0;
        // 
        // spinEditMaxHoldStop
        // 
        ((DevExpress.XtraEditors.BaseEdit)spinEditMaxHoldStop).EditValue = (object)new decimal(new int[4] { 10, 0, 0, 0 });
        ((System.Windows.Forms.Control)spinEditMaxHoldStop).Location = new System.Drawing.Point(203, 1);
        ((System.Windows.Forms.Control)spinEditMaxHoldStop).Name = "spinEditMaxHoldStop";
        ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)spinEditMaxHoldStop.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton() });
        spinEditMaxHoldStop.Properties.IsFloatValue = false;
        spinEditMaxHoldStop.Properties.MaxValue = new decimal(new int[4] { 99999, 0, 0, 0 });
        spinEditMaxHoldStop.Properties.MinValue = new decimal(new int[4] { 1, 0, 0, 0 });
        ((System.Windows.Forms.Control)spinEditMaxHoldStop).Size = new System.Drawing.Size(149, 20);
        ((DevExpress.XtraEditors.BaseControl)spinEditMaxHoldStop).StyleController = (DevExpress.XtraEditors.IStyleController)(object)layoutRoot;
        ((System.Windows.Forms.Control)spinEditMaxHoldStop).TabIndex = 53;
        // 
        // checkUseMaxHoldStop
        // 
        ((System.Windows.Forms.Control)checkUseMaxHoldStop).Location = new System.Drawing.Point(12, 1);
        ((System.Windows.Forms.Control)checkUseMaxHoldStop).Name = "checkUseMaxHoldStop";
        ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)checkUseMaxHoldStop.Properties).Caption = "Max Hold (Bars)";
        ((System.Windows.Forms.Control)checkUseMaxHoldStop).Size = new System.Drawing.Size(187, 20);
        ((DevExpress.XtraEditors.BaseControl)checkUseMaxHoldStop).StyleController = (DevExpress.XtraEditors.IStyleController)(object)layoutRoot;
        ((System.Windows.Forms.Control)checkUseMaxHoldStop).TabIndex = 52;
        checkUseMaxHoldStop.CheckedChanged += new System.EventHandler(checkStops_CheckedChanged);
        // 
        // checkUseScriptStop
        // 
        ((System.Windows.Forms.Control)checkUseScriptStop).Location = new System.Drawing.Point(12, 145);
        ((System.Windows.Forms.Control)checkUseScriptStop).Name = "checkUseScriptStop";
        ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)checkUseScriptStop.Properties).Caption = "Stop Script";
        ((System.Windows.Forms.Control)checkUseScriptStop).Size = new System.Drawing.Size(187, 20);
        ((DevExpress.XtraEditors.BaseControl)checkUseScriptStop).StyleController = (DevExpress.XtraEditors.IStyleController)(object)layoutRoot;
        ((System.Windows.Forms.Control)checkUseScriptStop).TabIndex = 60;
        checkUseScriptStop.CheckedChanged += new System.EventHandler(checkStops_CheckedChanged);
        // 
        // comboScriptStop
        // 
        ((System.Windows.Forms.Control)comboScriptStop).Location = new System.Drawing.Point(203, 145);
        ((System.Windows.Forms.Control)comboScriptStop).Name = "comboScriptStop";
        ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)comboScriptStop.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[2]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "Choose the script and set its parameters")
        });
        ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)comboScriptStop.Properties).NullValuePrompt = "Pick a script, or click ... to browse";
        ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)comboScriptStop.Properties).ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(comboScriptStop_ButtonClick);
        ((System.Windows.Forms.Control)comboScriptStop).Size = new System.Drawing.Size(149, 20);
        ((DevExpress.XtraEditors.BaseControl)comboScriptStop).StyleController = (DevExpress.XtraEditors.IStyleController)(object)layoutRoot;
        ((System.Windows.Forms.Control)comboScriptStop).TabIndex = 61;
        // 
        // checkUseScriptTarget
        // 
        ((System.Windows.Forms.Control)checkUseScriptTarget).Location = new System.Drawing.Point(12, 320);
        ((System.Windows.Forms.Control)checkUseScriptTarget).Name = "checkUseScriptTarget";
        ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)checkUseScriptTarget.Properties).Caption = "Target Script";
        ((System.Windows.Forms.Control)checkUseScriptTarget).Size = new System.Drawing.Size(187, 20);
        ((DevExpress.XtraEditors.BaseControl)checkUseScriptTarget).StyleController = (DevExpress.XtraEditors.IStyleController)(object)layoutRoot;
        ((System.Windows.Forms.Control)checkUseScriptTarget).TabIndex = 64;
        checkUseScriptTarget.CheckedChanged += new System.EventHandler(checkStops_CheckedChanged);
        // 
        // comboScriptTarget
        // 
        ((System.Windows.Forms.Control)comboScriptTarget).Location = new System.Drawing.Point(203, 320);
        ((System.Windows.Forms.Control)comboScriptTarget).Name = "comboScriptTarget";
        ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)comboScriptTarget.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[2]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "Choose the script and set its parameters")
        });
        ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)comboScriptTarget.Properties).NullValuePrompt = "Pick a script, or click ... to browse";
        ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)comboScriptTarget.Properties).ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(comboScriptTarget_ButtonClick);
        ((System.Windows.Forms.Control)comboScriptTarget).Size = new System.Drawing.Size(149, 20);
        ((DevExpress.XtraEditors.BaseControl)comboScriptTarget).StyleController = (DevExpress.XtraEditors.IStyleController)(object)layoutRoot;
        ((System.Windows.Forms.Control)comboScriptTarget).TabIndex = 65;
        // 
        // radioGroupEntryRelativePrice
        // 
        ((System.Windows.Forms.Control)radioGroupEntryRelativePrice).Location = new System.Drawing.Point(12, -526);
        ((System.Windows.Forms.Control)radioGroupEntryRelativePrice).Name = "radioGroupEntryRelativePrice";
        radioGroupEntryRelativePrice.Properties.Columns = 1;
        radioGroupEntryRelativePrice.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[2]
        {
            new DevExpress.XtraEditors.Controls.RadioGroupItem((object)"Higher", "Higher"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((object)"Lower", "Lower")
        });
        ((System.Windows.Forms.Control)radioGroupEntryRelativePrice).Size = new System.Drawing.Size(340, 58);
        ((DevExpress.XtraEditors.BaseControl)radioGroupEntryRelativePrice).StyleController = (DevExpress.XtraEditors.IStyleController)(object)layoutRoot;
        ((System.Windows.Forms.Control)radioGroupEntryRelativePrice).TabIndex = 5;
        // 
        // spinEditPctEquity
        // 
        ((DevExpress.XtraEditors.BaseEdit)spinEditPctEquity).EditValue = (object)new decimal(new int[4] { 1, 0, 0, 0 });
        ((System.Windows.Forms.Control)spinEditPctEquity).Location = new System.Drawing.Point(226, 489);
        ((System.Windows.Forms.Control)spinEditPctEquity).Margin = new System.Windows.Forms.Padding(2);
        ((System.Windows.Forms.Control)spinEditPctEquity).Name = "spinEditPctEquity";
        ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)spinEditPctEquity.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
        });
        ((DevExpress.XtraEditors.Repository.RepositoryItem)spinEditPctEquity.Properties).DisplayFormat.FormatString = "P1";
        ((DevExpress.XtraEditors.Repository.RepositoryItem)spinEditPctEquity.Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        ((DevExpress.XtraEditors.Repository.RepositoryItem)spinEditPctEquity.Properties).EditFormat.FormatString = "P1";
        ((DevExpress.XtraEditors.Repository.RepositoryItem)spinEditPctEquity.Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        spinEditPctEquity.Properties.Increment = new decimal(new int[4] { 1, 0, 0, 65536 });
        ((DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>)((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)spinEditPctEquity.Properties).MaskSettings).Set("mask", (object)"P1");
        spinEditPctEquity.Properties.MaxValue = new decimal(new int[4] { 100, 0, 0, 0 });
        ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)spinEditPctEquity.Properties).UseMaskAsDisplayFormat = true;
        ((System.Windows.Forms.Control)spinEditPctEquity).Size = new System.Drawing.Size(131, 20);
        ((DevExpress.XtraEditors.BaseControl)spinEditPctEquity).StyleController = (DevExpress.XtraEditors.IStyleController)(object)layoutRoot;
        ((System.Windows.Forms.Control)spinEditPctEquity).TabIndex = 43;
        // 
        // checkEditUsePctEquityPerTrade
        // 
        ((System.Windows.Forms.Control)checkEditUsePctEquityPerTrade).Location = new System.Drawing.Point(7, 489);
        ((System.Windows.Forms.Control)checkEditUsePctEquityPerTrade).Margin = new System.Windows.Forms.Padding(2);
        ((System.Windows.Forms.Control)checkEditUsePctEquityPerTrade).Name = "checkEditUsePctEquityPerTrade";
        ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)checkEditUsePctEquityPerTrade.Properties).Caption = "% Equity per trade";
        checkEditUsePctEquityPerTrade.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
        checkEditUsePctEquityPerTrade.Properties.RadioGroupIndex = 1;
        ((System.Windows.Forms.Control)checkEditUsePctEquityPerTrade).Size = new System.Drawing.Size(215, 20);
        ((DevExpress.XtraEditors.BaseControl)checkEditUsePctEquityPerTrade).StyleController = (DevExpress.XtraEditors.IStyleController)(object)layoutRoot;
        ((System.Windows.Forms.Control)checkEditUsePctEquityPerTrade).TabIndex = 1;
        ((DevExpress.XtraEditors.BaseEdit)checkEditUsePctEquityPerTrade).TabStop = false;
        checkEditUsePctEquityPerTrade.CheckedChanged += new System.EventHandler(checkEditUsePctEquityPerTrade_CheckedChanged);
        // 
        // checkEditUseEventWeight
        // 
        ((System.Windows.Forms.Control)checkEditUseEventWeight).Location = new System.Drawing.Point(7, 513);
        ((System.Windows.Forms.Control)checkEditUseEventWeight).Margin = new System.Windows.Forms.Padding(2);
        ((System.Windows.Forms.Control)checkEditUseEventWeight).Name = "checkEditUseEventWeight";
        ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)checkEditUseEventWeight.Properties).Caption = "By Event Weight";
        checkEditUseEventWeight.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
        checkEditUseEventWeight.Properties.RadioGroupIndex = 1;
        ((System.Windows.Forms.Control)checkEditUseEventWeight).Size = new System.Drawing.Size(350, 20);
        ((DevExpress.XtraEditors.BaseControl)checkEditUseEventWeight).StyleController = (DevExpress.XtraEditors.IStyleController)(object)layoutRoot;
        ((System.Windows.Forms.Control)checkEditUseEventWeight).TabIndex = 44;
        ((DevExpress.XtraEditors.BaseEdit)checkEditUseEventWeight).TabStop = false;
        checkEditUseEventWeight.CheckedChanged += new System.EventHandler(checkEditUseEventWeight_CheckedChanged);
        // 
        // checkEditUseAvailableEquity
        // 
        ((DevExpress.XtraEditors.BaseEdit)checkEditUseAvailableEquity).EditValue = (object)true;
        ((System.Windows.Forms.Control)checkEditUseAvailableEquity).Location = new System.Drawing.Point(7, 417);
        ((System.Windows.Forms.Control)checkEditUseAvailableEquity).Margin = new System.Windows.Forms.Padding(2);
        ((System.Windows.Forms.Control)checkEditUseAvailableEquity).Name = "checkEditUseAvailableEquity";
        ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)checkEditUseAvailableEquity.Properties).Caption = "Use Only Available Equity";
        ((System.Windows.Forms.Control)checkEditUseAvailableEquity).Size = new System.Drawing.Size(350, 20);
        ((DevExpress.XtraEditors.BaseControl)checkEditUseAvailableEquity).StyleController = (DevExpress.XtraEditors.IStyleController)(object)layoutRoot;
        ((System.Windows.Forms.Control)checkEditUseAvailableEquity).TabIndex = 39;
        // 
        // checkUseFirstProfitableClose
        // 
        ((System.Windows.Forms.Control)checkUseFirstProfitableClose).Location = new System.Drawing.Point(12, 296);
        ((System.Windows.Forms.Control)checkUseFirstProfitableClose).Margin = new System.Windows.Forms.Padding(2);
        ((System.Windows.Forms.Control)checkUseFirstProfitableClose).Name = "checkUseFirstProfitableClose";
        ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)checkUseFirstProfitableClose.Properties).Caption = "First Profitable Close";
        ((System.Windows.Forms.Control)checkUseFirstProfitableClose).Size = new System.Drawing.Size(340, 20);
        ((DevExpress.XtraEditors.BaseControl)checkUseFirstProfitableClose).StyleController = (DevExpress.XtraEditors.IStyleController)(object)layoutRoot;
        ((System.Windows.Forms.Control)checkUseFirstProfitableClose).TabIndex = 27;
        // 
        // checkUseFirstUnprofitableClose
        // 
        ((System.Windows.Forms.Control)checkUseFirstUnprofitableClose).Location = new System.Drawing.Point(12, 121);
        ((System.Windows.Forms.Control)checkUseFirstUnprofitableClose).Margin = new System.Windows.Forms.Padding(2);
        ((System.Windows.Forms.Control)checkUseFirstUnprofitableClose).Name = "checkUseFirstUnprofitableClose";
        ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)checkUseFirstUnprofitableClose.Properties).Caption = "First Unprofitable Close";
        ((System.Windows.Forms.Control)checkUseFirstUnprofitableClose).Size = new System.Drawing.Size(340, 20);
        ((DevExpress.XtraEditors.BaseControl)checkUseFirstUnprofitableClose).StyleController = (DevExpress.XtraEditors.IStyleController)(object)layoutRoot;
        ((System.Windows.Forms.Control)checkUseFirstUnprofitableClose).TabIndex = 21;
        // 
        // checkUseFirstUnprofitableOpen
        // 
        ((System.Windows.Forms.Control)checkUseFirstUnprofitableOpen).Location = new System.Drawing.Point(12, 97);
        ((System.Windows.Forms.Control)checkUseFirstUnprofitableOpen).Margin = new System.Windows.Forms.Padding(2);
        ((System.Windows.Forms.Control)checkUseFirstUnprofitableOpen).Name = "checkUseFirstUnprofitableOpen";
        ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)checkUseFirstUnprofitableOpen.Properties).Caption = "First Unprofitable Open";
        ((System.Windows.Forms.Control)checkUseFirstUnprofitableOpen).Size = new System.Drawing.Size(340, 20);
        ((DevExpress.XtraEditors.BaseControl)checkUseFirstUnprofitableOpen).StyleController = (DevExpress.XtraEditors.IStyleController)(object)layoutRoot;
        ((System.Windows.Forms.Control)checkUseFirstUnprofitableOpen).TabIndex = 20;
        // 
        // checkUseFirstProfitableOpen
        // 
        ((System.Windows.Forms.Control)checkUseFirstProfitableOpen).Location = new System.Drawing.Point(12, 272);
        ((System.Windows.Forms.Control)checkUseFirstProfitableOpen).Margin = new System.Windows.Forms.Padding(2);
        ((System.Windows.Forms.Control)checkUseFirstProfitableOpen).Name = "checkUseFirstProfitableOpen";
        ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)checkUseFirstProfitableOpen.Properties).Caption = "First Profitable Open";
        ((System.Windows.Forms.Control)checkUseFirstProfitableOpen).Size = new System.Drawing.Size(340, 20);
        ((DevExpress.XtraEditors.BaseControl)checkUseFirstProfitableOpen).StyleController = (DevExpress.XtraEditors.IStyleController)(object)layoutRoot;
        ((System.Windows.Forms.Control)checkUseFirstProfitableOpen).TabIndex = 26;
        // 
        // checkExitLastBar
        // 
        ((System.Windows.Forms.Control)checkExitLastBar).Location = new System.Drawing.Point(12, -98);
        ((System.Windows.Forms.Control)checkExitLastBar).Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        ((System.Windows.Forms.Control)checkExitLastBar).Name = "checkExitLastBar";
        ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)checkExitLastBar.Properties).Caption = "Exit On Last Bar";
        ((System.Windows.Forms.Control)checkExitLastBar).Size = new System.Drawing.Size(340, 20);
        ((DevExpress.XtraEditors.BaseControl)checkExitLastBar).StyleController = (DevExpress.XtraEditors.IStyleController)(object)layoutRoot;
        ((System.Windows.Forms.Control)checkExitLastBar).TabIndex = 12;
        // 
        // spinScaleIn5
        // 
        ((DevExpress.XtraEditors.BaseEdit)spinScaleIn5).EditValue = (object)new decimal(new int[4] { 0, 0, 0, 0 });
        ((System.Windows.Forms.Control)spinScaleIn5).Location = new System.Drawing.Point(241, 758);
        ((System.Windows.Forms.Control)spinScaleIn5).Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        ((System.Windows.Forms.Control)spinScaleIn5).Name = "spinScaleIn5";
        ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)spinScaleIn5.Properties).AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
        ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)spinScaleIn5.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton() });
        ((DevExpress.XtraEditors.Repository.RepositoryItem)spinScaleIn5.Properties).DisplayFormat.FormatString = "P0";
        ((DevExpress.XtraEditors.Repository.RepositoryItem)spinScaleIn5.Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        ((DevExpress.XtraEditors.Repository.RepositoryItem)spinScaleIn5.Properties).EditFormat.FormatString = "P0";
        ((DevExpress.XtraEditors.Repository.RepositoryItem)spinScaleIn5.Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        spinScaleIn5.Properties.Increment = new decimal(new int[4] { 10, 0, 0, 0 });
        ((DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>)((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)spinScaleIn5.Properties).MaskSettings).Set("mask", (object)"P0");
        spinScaleIn5.Properties.MaxValue = new decimal(new int[4] { 100, 0, 0, 0 });
        ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)spinScaleIn5.Properties).UseMaskAsDisplayFormat = true;
        ((System.Windows.Forms.Control)spinScaleIn5).Size = new System.Drawing.Size(107, 20);
        ((DevExpress.XtraEditors.BaseControl)spinScaleIn5).StyleController = (DevExpress.XtraEditors.IStyleController)(object)layoutRoot;
        ((System.Windows.Forms.Control)spinScaleIn5).TabIndex = 37;
        // 
        // spinScaleIn4
        // 
        ((DevExpress.XtraEditors.BaseEdit)spinScaleIn4).EditValue = (object)new decimal(new int[4] { 0, 0, 0, 0 });
        ((System.Windows.Forms.Control)spinScaleIn4).Location = new System.Drawing.Point(241, 734);
        ((System.Windows.Forms.Control)spinScaleIn4).Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        ((System.Windows.Forms.Control)spinScaleIn4).Name = "spinScaleIn4";
        ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)spinScaleIn4.Properties).AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
        ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)spinScaleIn4.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton() });
        ((DevExpress.XtraEditors.Repository.RepositoryItem)spinScaleIn4.Properties).DisplayFormat.FormatString = "P0";
        ((DevExpress.XtraEditors.Repository.RepositoryItem)spinScaleIn4.Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        ((DevExpress.XtraEditors.Repository.RepositoryItem)spinScaleIn4.Properties).EditFormat.FormatString = "P0";
        ((DevExpress.XtraEditors.Repository.RepositoryItem)spinScaleIn4.Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        spinScaleIn4.Properties.Increment = new decimal(new int[4] { 10, 0, 0, 0 });
        ((DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>)((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)spinScaleIn4.Properties).MaskSettings).Set("mask", (object)"P0");
        spinScaleIn4.Properties.MaxValue = new decimal(new int[4] { 100, 0, 0, 0 });
        ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)spinScaleIn4.Properties).UseMaskAsDisplayFormat = true;
        ((System.Windows.Forms.Control)spinScaleIn4).Size = new System.Drawing.Size(107, 20);
        ((DevExpress.XtraEditors.BaseControl)spinScaleIn4).StyleController = (DevExpress.XtraEditors.IStyleController)(object)layoutRoot;
        ((System.Windows.Forms.Control)spinScaleIn4).TabIndex = 36;
        // 
        // spinScaleIn3
        // 
        ((DevExpress.XtraEditors.BaseEdit)spinScaleIn3).EditValue = (object)new decimal(new int[4] { 0, 0, 0, 0 });
        ((System.Windows.Forms.Control)spinScaleIn3).Location = new System.Drawing.Point(241, 710);
        ((System.Windows.Forms.Control)spinScaleIn3).Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        ((System.Windows.Forms.Control)spinScaleIn3).Name = "spinScaleIn3";
        ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)spinScaleIn3.Properties).AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
        ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)spinScaleIn3.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton() });
        ((DevExpress.XtraEditors.Repository.RepositoryItem)spinScaleIn3.Properties).DisplayFormat.FormatString = "P0";
        ((DevExpress.XtraEditors.Repository.RepositoryItem)spinScaleIn3.Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        ((DevExpress.XtraEditors.Repository.RepositoryItem)spinScaleIn3.Properties).EditFormat.FormatString = "P0";
        ((DevExpress.XtraEditors.Repository.RepositoryItem)spinScaleIn3.Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        spinScaleIn3.Properties.Increment = new decimal(new int[4] { 10, 0, 0, 0 });
        ((DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>)((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)spinScaleIn3.Properties).MaskSettings).Set("mask", (object)"P0");
        spinScaleIn3.Properties.MaxValue = new decimal(new int[4] { 100, 0, 0, 0 });
        ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)spinScaleIn3.Properties).UseMaskAsDisplayFormat = true;
        ((System.Windows.Forms.Control)spinScaleIn3).Size = new System.Drawing.Size(107, 20);
        ((DevExpress.XtraEditors.BaseControl)spinScaleIn3).StyleController = (DevExpress.XtraEditors.IStyleController)(object)layoutRoot;
        ((System.Windows.Forms.Control)spinScaleIn3).TabIndex = 35;
        // 
        // spinScaleIn2
        // 
        ((DevExpress.XtraEditors.BaseEdit)spinScaleIn2).EditValue = (object)new decimal(new int[4] { 5, 0, 0, 65536 });
        ((System.Windows.Forms.Control)spinScaleIn2).Location = new System.Drawing.Point(241, 686);
        ((System.Windows.Forms.Control)spinScaleIn2).Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        ((System.Windows.Forms.Control)spinScaleIn2).Name = "spinScaleIn2";
        ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)spinScaleIn2.Properties).AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
        ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)spinScaleIn2.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton() });
        ((DevExpress.XtraEditors.Repository.RepositoryItem)spinScaleIn2.Properties).DisplayFormat.FormatString = "P0";
        ((DevExpress.XtraEditors.Repository.RepositoryItem)spinScaleIn2.Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        ((DevExpress.XtraEditors.Repository.RepositoryItem)spinScaleIn2.Properties).EditFormat.FormatString = "P0";
        ((DevExpress.XtraEditors.Repository.RepositoryItem)spinScaleIn2.Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        InitializeComponentPart2();
        InitializeComponentPart3();
        InitializeComponentPart4();
    }
}
