/*
 * Shows and loads the editing panel for trade simulation settings, covering entry and exit rules,
 * stops, position sizing, portfolio limits and risk-off rules. The constructor builds the layout
 * and sets up the script combos so their lists are filled each time they open. It sets the group
 * header captions and expansion, then loads the stored settings object, or a default one if none
 * is stored or reading it fails. SetControlValues then copies each setting into its editor. After
 * all values are written, it calls a fixed series of helpers that set which controls are enabled.
 */
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraEditors.ButtonsPanelControl;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraVerticalGrid;
using JalveVel.Core;
using JalveVel.Reports;
using System.ComponentModel;


namespace JalveVel.Reports
{
    /// <summary>
    /// Control for editing trade simulation settings. Provides properties to configure buy/sell entry rules,
    /// price levels, clears by price drop percentage, etc.
    /// </summary>
    internal partial class TradeSimulationSettingsControl : DevExpress.XtraEditors.XtraUserControl
    {
        private bool scriptIndexWarmed = false;

        /// <summary>
        /// Holds the designer-created components that are not controls; the fields below are the
        /// layout groups, layout items and editors that SetControlValues writes into.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutRoot;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup groupTradeEntry;
        private DevExpress.XtraLayout.LayoutControlGroup groupTradeExit;
        private DevExpress.XtraEditors.RadioGroup radioGroupEntryType;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlEntryBar;
        private DevExpress.XtraEditors.RadioGroup radioGroupEntryCrossComponent;
        private DevExpress.XtraLayout.LayoutControlGroup groupCondition;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlEntryPrice;
        private DevExpress.XtraEditors.RadioGroup radioGroupSide;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlSide;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlDollars;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraEditors.SpinEdit spinEditDollars;
        private DevExpress.XtraEditors.SpinEdit spinEditShares;
        private DevExpress.XtraEditors.CheckEdit checkShares;
        private DevExpress.XtraEditors.CheckEdit checkDollars;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlDollarsPerTradeCheck;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlSharesCheck;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemShares;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraEditors.SpinEdit spinEditClearsBy;
        private DevExpress.XtraEditors.SpinEdit spinEditNumBars;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraEditors.SpinEdit spinEditInitialEquity;
        private DevExpress.XtraEditors.SpinEdit spinEditCommission;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlCommission;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemInitialEquity;
        private DevExpress.XtraEditors.SpinEdit spinEditFixedPercentageProtectiveStop;
        private DevExpress.XtraEditors.SpinEdit spinEditFixedDollarProtectiveStop;
        private DevExpress.XtraLayout.LayoutControlGroup groupStops;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
        private DevExpress.XtraEditors.SpinEdit spinEditFixedPercentageProfitStop;
        private DevExpress.XtraEditors.SpinEdit spinEditFixedDollarProfitStop;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
        private DevExpress.XtraEditors.CheckEdit checkUseProtectDollarLoss;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlFixedDollarLossCheck;
        private DevExpress.XtraEditors.CheckEdit checkUsePercentDollarGain;
        private DevExpress.XtraEditors.CheckEdit checkUseProfitDollarGain;
        private DevExpress.XtraEditors.CheckEdit checkUseProtectPercentLoss;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlFixedPctLossCheck;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlFixedDollarGainCheck;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlFixedPctGainCheck;
        private DevExpress.XtraEditors.CheckEdit checkUseExitSignals;
        private DevExpress.XtraEditors.CheckEdit checkFixedHold;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlFixedHoldRadio;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem36;
        private DevExpress.XtraEditors.RadioGroup radioGroupExitBar;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemExitBar;
        private DevExpress.XtraEditors.SpinEdit spinEditMaxOpenPositions;
        private DevExpress.XtraEditors.CheckEdit checkAllowDupes;
        private DevExpress.XtraLayout.LayoutControlGroup groupPortfolioRules;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlAllowDupes;
        private DevExpress.XtraEditors.CheckEdit checkLimitOpenPositions;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlMaxOpenPosCheck;
        private DevExpress.XtraEditors.SpinEdit spinEditTrailingHighStopLoss;
        private DevExpress.XtraEditors.CheckEdit checkUseTrailingHighStopLoss;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlHighTrailingPctCheck;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem37;
        private DevExpress.XtraLayout.LayoutControlGroup groupExitBar;
        private DevExpress.XtraLayout.SimpleLabelItem labelCommission;
        private DevExpress.XtraLayout.SimpleLabelItem labelInitialEquity;
        private DevExpress.XtraLayout.SimpleLabelItem labelClearsBy;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;
        private DevExpress.XtraEditors.SpinEdit spinScaleIn5;
        private DevExpress.XtraEditors.SpinEdit spinScaleIn4;
        private DevExpress.XtraEditors.SpinEdit spinScaleIn3;
        private DevExpress.XtraEditors.SpinEdit spinScaleIn2;
        private DevExpress.XtraEditors.SpinEdit spinScaleIn1;
        private DevExpress.XtraLayout.LayoutControlGroup groupScaleInPercentages;
        private DevExpress.XtraLayout.SimpleLabelItem labelScaleIn1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.SimpleLabelItem labelScalein2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem21;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.CheckEdit checkExitLastBar;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraEditors.CheckEdit checkScaleInDupes;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlGroup groupScaleInDupes;
        private DevExpress.XtraEditors.SpinEdit spinEditRFR;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem4;
        private DevExpress.XtraEditors.CheckEdit checkUseFirstUnprofitableOpen;
        private DevExpress.XtraEditors.CheckEdit checkUseFirstProfitableOpen;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFirstUnprofitableOpen;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFirstProfitableOpen;
        private DevExpress.XtraEditors.CheckEdit checkUseFirstProfitableClose;
        private DevExpress.XtraEditors.CheckEdit checkUseFirstUnprofitableClose;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraEditors.SpinEdit spinEditPctEquity;
        private DevExpress.XtraEditors.CheckEdit checkEditUsePctEquityPerTrade;
        private DevExpress.XtraEditors.CheckEdit checkEditUseEventWeight;
        private DevExpress.XtraLayout.LayoutControlItem eventWeightCheck;
        private DevExpress.XtraLayout.LayoutControlGroup groupPositionSizing;
        private DevExpress.XtraEditors.CheckEdit checkEditUseAvailableEquity;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlItem pctEquityCheck;
        private DevExpress.XtraLayout.LayoutControlItem pctEquity;
        private DevExpress.XtraEditors.RadioGroup radioGroupUseScriptedRules;
        private DevExpress.XtraLayout.LayoutControlGroup groupScriptSettings;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private DevExpress.XtraEditors.RadioGroup radioGroupEntryRelativePrice;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.TextEdit textEditComparisonSymbol;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraEditors.CheckEdit checkUseRiskOff;
        private DevExpress.XtraEditors.ButtonEdit textEditRiskOffScriptName;
        private DevExpress.XtraEditors.TextEdit textEditRiskOffTriggerSymbol;
        private DevExpress.XtraEditors.TextEdit textEditRiskOffExcludedSymbols;
        private DevExpress.XtraEditors.RadioGroup radioGroupRiskOffReentryMode;
        private DevExpress.XtraLayout.LayoutControlGroup groupRiskOff;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemCheckUseRiskOff;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemRiskOffScriptName;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemRiskOffTriggerSymbol;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemRiskOffExcludedSymbols;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemRiskOffReentryMode;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.SpinEdit spinEditMaxHoldStop;
        private DevExpress.XtraEditors.CheckEdit checkUseMaxHoldStop;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
        private DevExpress.XtraEditors.CheckEdit checkUseScriptStop;
        private DevExpress.XtraEditors.CheckEdit checkUseScriptTarget;
        private DevExpress.XtraEditors.ComboBoxEdit comboScriptStop;
        private DevExpress.XtraEditors.ComboBoxEdit comboScriptTarget;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemScriptStopCheck;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemScriptStopCombo;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemScriptTargetCheck;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemScriptTargetCombo;

        public TradeSimulationSettingsControl()
        {
            // Must run before anything else in the constructor, because the event subscriptions,
            // header captions and SetControlValues below all use the editor and layout fields.
            InitializeComponent();

            // QueryPopUp is raised each time the dropdown is about to open, so the stop list is
            // filled when it is needed. Protective-side scripts go in this combo, and the target
            // combo below gets profit-side scripts.
            comboScriptStop.Properties.QueryPopUp += (s, e) =>
                populateScriptCombo(comboScriptStop, Stop.StopSide.Protective);
            comboScriptTarget.Properties.QueryPopUp += (s, e) =>
                populateScriptCombo(comboScriptTarget, Stop.StopSide.Profit);

            ((GroupBoxButton)groupScriptSettings.CustomHeaderButtons[0]).Caption = "More Info";
            ((GroupBoxButton)groupTradeEntry.CustomHeaderButtons[0]).Caption = "More Info";
            ((GroupBoxButton)groupTradeExit.CustomHeaderButtons[0]).Caption = "More Info";
            ((GroupBoxButton)groupStops.CustomHeaderButtons[0]).Caption = "More Info";
            ((GroupBoxButton)groupPortfolioRules.CustomHeaderButtons[0]).Caption = "More Info";
            ((GroupBoxButton)groupPositionSizing.CustomHeaderButtons[0]).Caption = "More Info";
            ((GroupBoxButton)groupRiskOff.CustomHeaderButtons[0]).Caption = "More Info";

            // Expand the entry and exit groups by default, collapse the rest
            groupTradeEntry.Expanded = true;
            groupTradeExit.Expanded = true;
            groupStops.Expanded = false;
            groupPortfolioRules.Expanded = false;
            groupRiskOff.Expanded = false;

            // This default instance is what the editors show when nothing is stored, or when
            // reading the stored object fails.
            var settings = new TradeSimulationSettings();
            // The null check reads the stored property outside the try block; only the second
            // read, inside the try, is protected.
            if (JalveVel.Properties.TradeSimulationSettings.Default.TradeSimulationSettingsObject != null)
            {
                try
                {
                    settings = JalveVel.Properties.TradeSimulationSettings.Default.TradeSimulationSettingsObject;
                }
                catch
                {
                    // If reading the stored object throws, the stored settings are reset and the
                    // default instance created above is kept, so the control still opens with
                    // usable values.
                    JalveVel.Properties.TradeSimulationSettings.Default.Reset();
                }
            }

            // Runs in every case, so the editors always show either the stored settings or the
            // defaults.
            SetControlValues(settings);
        }


        /// <summary>
        /// Public, so a caller can load a different settings object into an already built control.
        /// Enum settings are written as their ToString names, so a radio group selects an item only
        /// when that item's value equals the name. The enabled-state helpers run last, after every
        /// editor has been filled.
        /// </summary>
        public void SetControlValues(TradeSimulationSettings settings)
        {
            // Assigned as-is rather than as a string, unlike the other radio groups, so this
            // group's item values must match the stored value's type.
            radioGroupUseScriptedRules.EditValue = settings.UseScriptedEntryAndExitScript;
            radioGroupSide.EditValue = settings.Side.ToString();
            radioGroupEntryType.EditValue = settings.EntryBarAndPrice.ToString();
            radioGroupEntryRelativePrice.EditValue = settings.EntryConditionRelativePrice.ToString();
            radioGroupEntryCrossComponent.EditValue = settings.ConditionComponent.ToString();
            // The percentage used by the entry condition, shown next to the cross-component choice
            // above it.
            spinEditClearsBy.EditValue = settings.ConditionPct;

            // Exit Types:
            checkFixedHold.Checked = settings.ExitType == TradeExitCondition.FixedHold;
            // Both checks come from the single ExitType value. For example, FixedHold checks only
            // checkFixedHold, ExitSignal checks only checkUseExitSignals, and any other value
            // leaves both unchecked.
            checkUseExitSignals.Checked = settings.ExitType == TradeExitCondition.ExitSignal;
            // Exit on last bar is a separate flag, so it can be set together with either exit
            // type.
            checkExitLastBar.Checked = settings.ExitOnLastBar;
            spinEditNumBars.EditValue = settings.HoldPeriod;

            // Exit Bar and price
            radioGroupExitBar.EditValue = settings.ExitBarAndPrice.ToString();

            // Each stop has its own on/off check and its own amount editor below, so an amount is
            // kept even while its stop is switched off.
            checkUseProtectDollarLoss.Checked = settings.UsePriceStopLoss;
            checkUseProtectPercentLoss.Checked = settings.UsePercentageStopLoss;
            checkUseProfitDollarGain.Checked = settings.UseProfitPriceStop;
            checkUsePercentDollarGain.Checked = settings.UseProfitPercentageStop;
            checkUseTrailingHighStopLoss.Checked = settings.UseTrailingHighStopLoss;

            spinEditFixedDollarProtectiveStop.EditValue = settings.PriceStop;
            spinEditFixedPercentageProtectiveStop.EditValue = settings.PercentageStop;
            spinEditFixedDollarProfitStop.EditValue = settings.ProfitPriceStop;
            spinEditFixedPercentageProfitStop.EditValue = settings.ProfitPercentageStop;
            spinEditTrailingHighStopLoss.EditValue = settings.TrailingHighPercentage;

            // These four flags are set through EditValue instead of Checked, so the boolean
            // setting is passed to the editor as its value.
            checkUseFirstProfitableOpen.EditValue = settings.UseFirstProfitableOpenStop;
            checkUseFirstUnprofitableOpen.EditValue = settings.UseFirstUnprofitableOpenStop;
            checkUseFirstProfitableClose.EditValue = settings.UseFirstProfitableCloseStop;
            checkUseFirstUnprofitableClose.EditValue = settings.UseFirstUnprofitableCloseStop;

            checkUseMaxHoldStop.Checked = settings.UseMaxHoldBarsStop;
            // The bar count is copied only when it is positive. With a value of 0 or less, the
            // spin editor keeps whatever it held before, while the check above is still set from
            // UseMaxHoldBarsStop.
            if (settings.MaxHoldBarsStop > 0)
                spinEditMaxHoldStop.EditValue = settings.MaxHoldBarsStop;

            checkUseScriptStop.Checked = settings.UseStopScript;
            // A null, empty or whitespace-only script name becomes null, so the combo shows no
            // selection instead of a blank entry. The target combo below follows the same rule.
            comboScriptStop.EditValue = string.IsNullOrWhiteSpace(settings.StopScript) ? null : settings.StopScript;
            checkUseScriptTarget.Checked = settings.UseTargetScript;
            comboScriptTarget.EditValue = string.IsNullOrWhiteSpace(settings.TargetScript) ? null : settings.TargetScript;

            // Only-available-equity and the sizing modes (dollars, shares, percent of equity,
            // event weight) are all written as separate checks. Nothing here forces just one of
            // them to be on.
            checkEditUseAvailableEquity.Checked = settings.UseOnlyAvailableEquity;
            checkDollars.Checked = settings.UseDollarsPerTrade;
            spinEditDollars.EditValue = settings.DollarsPerTrade;
            checkShares.Checked = settings.UseSharesPerTrade;
            spinEditShares.EditValue = settings.SharesPerTrade;
            checkEditUsePctEquityPerTrade.Checked = settings.UsePctEquityPerTrade;
            checkEditUseEventWeight.Checked = settings.UseEventWeight;
            // SpinEdit.Value is a decimal, so starting equity and the commission below are cast on
            // assignment rather than passed through EditValue.
            spinEditInitialEquity.Value = (decimal)settings.StartingEquity;
            spinEditMaxOpenPositions.EditValue = settings.MaxPositions;
            checkLimitOpenPositions.Checked = settings.UseMaxOpenPostions;
            spinEditCommission.Value = (decimal)settings.CommissionPerSide;
            checkAllowDupes.Checked = settings.AllowDuplicates;
            checkScaleInDupes.Checked = settings.ScaleInDuplicates;
            // Runs as soon as both duplicate checks are set, before the scale-in percentages are
            // loaded. It runs again in the final enabled-state pass.
            setScaleInPercentageEnabledState();

            // Five scale-in percentages, one per spin editor, copied in order from setting 1 to
            // setting 5.
            spinScaleIn1.EditValue = settings.ScaleInPercentage1;
            spinScaleIn2.EditValue = settings.ScaleInPercentage2;
            spinScaleIn3.EditValue = settings.ScaleInPercentage3;
            spinScaleIn4.EditValue = settings.ScaleInPercentage4;
            spinScaleIn5.EditValue = settings.ScaleInPercentage5;

            spinEditRFR.EditValue = settings.RiskFreeRateOfReturn;
            spinEditPctEquity.EditValue = settings.PctEquityPerTrade;

            // Sector / relative inputs
            textEditComparisonSymbol.EditValue = settings.ComparisonSymbol ?? string.Empty;

            // Risk-Off
            checkUseRiskOff.Checked = settings.UseRiskOffRule;
            // RiskOffSettings may be null, so it is read with ?. here. A missing or empty script
            // name or trigger symbol becomes null in the editor.
            textEditRiskOffScriptName.EditValue = string.IsNullOrEmpty(settings.RiskOffSettings?.ScriptName) ? null : settings.RiskOffSettings.ScriptName;
            textEditRiskOffTriggerSymbol.EditValue = string.IsNullOrEmpty(settings.RiskOffSettings?.TriggerSymbol) ? null : settings.RiskOffSettings.TriggerSymbol;
            // A non-empty excluded-symbol list is joined with a comma and a space; for example, A
            // and B become "A, B". A null or empty list leaves the editor null.
            textEditRiskOffExcludedSymbols.EditValue = settings.RiskOffSettings?.ExcludedSymbols is { Count: > 0 } rsSym
                ? string.Join(", ", rsSym) : null;
            // When RiskOffSettings or its ReentryMode is null, the radio group falls back to
            // IfRiskOffStoppedTradeElseBackByN, so a mode is always selected.
            radioGroupRiskOffReentryMode.EditValue = (settings.RiskOffSettings?.ReentryMode ?? RiskOffReentryMode.IfRiskOffStoppedTradeElseBackByN).ToString();

            // Now set the global enabled states:
            setDollarsSharesEnabledState();
            setExitControlsEnabledState();
            setEntryControlsEnabledState();
            setEntryExitRulesEnabledState();
            setScaleInDuplicatesEnabledState();
            setScaleInPercentageEnabledState();
            setStopsEnabledState();
            setPortfolioRulesEnabledState();
            setRiskOffControlsEnabledState();
        }
    }
}
