/*
 * Reads the trade simulation settings panel into a new TradeSimulationSettings object, and keeps
 * each editor's enabled or visible state in line with the check box or radio group that governs
 * it. GetControlValues takes a one-way snapshot: every call copies the current editor values, and
 * it turns radio group values into enum members by parsing their text. Each CheckedChanged or
 * SelectedIndexChanged handler hands off to a set...EnabledState method that recomputes state only
 * from the current checks, so those methods can be called again at any time to resync the panel.
 * Turning on a stop or target script starts a background scan of the script library once per
 * control, guarded by the scriptIndexWarmed flag. The stop and target script combos are filled by
 * populateScriptCombo, and group header buttons open named pages through
 * WindowManager.RedirectBrowser.
 */
using DevExpress.XtraEditors;
using JalveVel.Controls;
using JalveVel.Reports.Stop;

namespace JalveVel.Reports
{
    internal partial class TradeSimulationSettingsControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Nothing is cached, so edits made after this call need another call. Enum.Parse runs on
        /// each radio group's EditValue text, so every item value must be the name of a member of
        /// the target enum. A null EditValue throws NullReferenceException and an unknown name
        /// throws ArgumentException.
        /// </summary>
        public TradeSimulationSettings GetControlValues()
        {
            TradeSimulationSettings settings = new TradeSimulationSettings();

            // Convert.ToBoolean accepts a bool or the strings "True" and "False", and returns
            // false for a null EditValue.
            settings.UseScriptedEntryAndExitScript = Convert.ToBoolean(radioGroupUseScriptedRules.EditValue);

            settings.Side = (Edge.Side)Enum.Parse(typeof(Edge.Side), radioGroupSide.EditValue.ToString());

            settings.EntryBarAndPrice = (TradeBar)Enum.Parse(typeof(TradeBar), radioGroupEntryType.EditValue.ToString());
            settings.EntryConditionRelativePrice = (Edge.RelativePrice)Enum.Parse(typeof(Edge.RelativePrice), radioGroupEntryRelativePrice.EditValue.ToString());
            settings.ConditionComponent = (Edge.BarComponent)Enum.Parse(typeof(Edge.BarComponent), radioGroupEntryCrossComponent.EditValue.ToString());
            // Spin editor values are decimal and are cast to double here.
            settings.ConditionPct = (double)spinEditClearsBy.Value;


            // When fixed hold is unchecked, exits come only from stops. HoldPeriod is still copied
            // on the next line, so the consumer must check ExitType before using it.
            settings.ExitType = checkFixedHold.Checked ? TradeExitCondition.FixedMinHold : TradeExitCondition.StopsOnly;
            // The decimal-to-int cast truncates toward zero, so 4.7 bars becomes 4.
            settings.HoldPeriod = (int)spinEditNumBars.Value;
            settings.ExitBarAndPrice = (TradeBar)Enum.Parse(typeof(TradeBar), radioGroupExitBar.EditValue.ToString());
            settings.ExitOnLastBar = checkExitLastBar.Checked;
            // Each stop flag is copied apart from its amount, and the amounts below are copied
            // even when their flag is off and their editor is disabled.
            settings.UseFirstProfitableOpenStop = checkUseFirstProfitableOpen.Checked;
            settings.UseFirstUnprofitableOpenStop = checkUseFirstUnprofitableOpen.Checked;
            settings.UseFirstProfitableCloseStop = checkUseFirstProfitableClose.Checked;
            settings.UseFirstUnprofitableCloseStop = checkUseFirstUnprofitableClose.Checked;
            settings.UsePriceStopLoss = checkUseProtectDollarLoss.Checked;
            settings.UsePercentageStopLoss = checkUseProtectPercentLoss.Checked;
            settings.UseProfitPriceStop = checkUseProfitDollarGain.Checked;
            settings.UseProfitPercentageStop = checkUsePercentDollarGain.Checked;
            settings.UseTrailingHighStopLoss = checkUseTrailingHighStopLoss.Checked;


            settings.PriceStop = (double)spinEditFixedDollarProtectiveStop.Value;
            settings.PercentageStop = (double)spinEditFixedPercentageProtectiveStop.Value;
            settings.ProfitPriceStop = (double)spinEditFixedDollarProfitStop.Value;
            settings.ProfitPercentageStop = (double)spinEditFixedPercentageProfitStop.Value;
            settings.TrailingHighPercentage = (double)spinEditTrailingHighStopLoss.Value;

            settings.UseMaxHoldBarsStop = checkUseMaxHoldStop.Checked;
            settings.MaxHoldBarsStop = (int)spinEditMaxHoldStop.Value;
            settings.UseStopScript = checkUseScriptStop.Checked;
            // Script names are trimmed and a null EditValue becomes an empty string, so StopScript
            // and TargetScript are never null.
            settings.StopScript = comboScriptStop.EditValue?.ToString()?.Trim() ?? string.Empty;
            settings.UseTargetScript = checkUseScriptTarget.Checked;
            settings.TargetScript = comboScriptTarget.EditValue?.ToString()?.Trim() ?? string.Empty;

            settings.UseOnlyAvailableEquity = checkEditUseAvailableEquity.Checked;
            settings.UseDollarsPerTrade = checkDollars.Checked;
            // Dollars per trade is truncated to a whole number, so 2500.9 becomes 2500.
            settings.DollarsPerTrade = (int)spinEditDollars.Value;

            settings.UseSharesPerTrade = checkShares.Checked;
            settings.SharesPerTrade = (int)spinEditShares.Value;

            settings.UsePctEquityPerTrade = checkEditUsePctEquityPerTrade.Checked;
            settings.PctEquityPerTrade = (double)spinEditPctEquity.Value;

            settings.UseEventWeight = checkEditUseEventWeight.Checked;

            settings.StartingEquity = (double)spinEditInitialEquity.Value;
            settings.MaxPositions = (int)spinEditMaxOpenPositions.Value;
            settings.UseMaxOpenPostions = checkLimitOpenPositions.Checked;
            settings.CommissionPerSide = (double)spinEditCommission.Value;
 
            settings.AllowDuplicates = checkAllowDupes.Checked;


            settings.ScaleInDuplicates = checkScaleInDupes.Checked;
            // The five scale-in percentages are read as integers whatever the state of the
            // scale-in and duplicate check boxes.
            settings.ScaleInPercentage1 = (int)spinScaleIn1.Value;
            settings.ScaleInPercentage2 = (int)spinScaleIn2.Value;
            settings.ScaleInPercentage3 = (int)spinScaleIn3.Value;
            settings.ScaleInPercentage4 = (int)spinScaleIn4.Value;
            settings.ScaleInPercentage5 = (int)spinScaleIn5.Value;

            settings.RiskFreeRateOfReturn = (double)spinEditRFR.Value;
            settings.UseOnlyAvailableEquity = checkEditUseAvailableEquity.Checked;

            settings.ComparisonSymbol = textEditComparisonSymbol.EditValue?.ToString()?.Trim() ?? string.Empty;

            settings.UseRiskOffRule = checkUseRiskOff.Checked;
            // A new RiskOffSettings is built on every call. Enabled and UseRiskOffRule both come
            // from the same check box, so they always agree.
            settings.RiskOffSettings = new RiskOffSettings();
            settings.RiskOffSettings.Enabled = checkUseRiskOff.Checked;
            settings.RiskOffSettings.ScriptName = textEditRiskOffScriptName.EditValue?.ToString()?.Trim() ?? string.Empty;
            settings.RiskOffSettings.TriggerSymbol = textEditRiskOffTriggerSymbol.EditValue?.ToString()?.Trim() ?? string.Empty;
            // For "AAA, ,BBB ," the split drops the trailing empty entry but keeps " ", then Trim
            // and the length filter remove it, giving ["AAA","BBB"]. Case is left as typed and
            // duplicates are kept.
            settings.RiskOffSettings.ExcludedSymbols = (textEditRiskOffExcludedSymbols.EditValue?.ToString() ?? string.Empty)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
            settings.RiskOffSettings.ReentryMode = (RiskOffReentryMode)Enum.Parse(typeof(RiskOffReentryMode), radioGroupRiskOffReentryMode.EditValue.ToString());

            return settings;
        }

        private void checkFixedHold_CheckedChanged(object sender, EventArgs e)
        {
            setExitControlsEnabledState();
        }

        private void setExitControlsEnabledState()
        {
            // Only the bar-count editor follows the fixed hold box. The exit bar and last-bar
            // options stay enabled either way.
            spinEditNumBars.Enabled = checkFixedHold.Checked;
        }

        private void radioGroupEntryType_SelectedIndexChanged(object sender, EventArgs e)
        {
            setEntryControlsEnabledState();
        }

        private void setEntryControlsEnabledState()
        {
            // This parses the same radio group as GetControlValues, so it throws in the same way
            // on a null or unknown value.
            TradeBar entryType = (TradeBar)Enum.Parse(typeof(TradeBar), radioGroupEntryType.EditValue.ToString());

            // Only an entry traded on the close shows and enables the condition group. Every other
            // entry type hides and disables it. Expanded is set true in both branches, so the
            // group is open whenever it reappears.
            if (entryType == TradeBar.TradedOnClose)
            {
                groupCondition.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                groupCondition.Expanded = true;
                groupCondition.Enabled = true;
            }
            else
            {
                groupCondition.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                groupCondition.Expanded = true;
                groupCondition.Enabled = false;
            }
        }


        private void checkAllowDupes_CheckedChanged(object sender, EventArgs e)
        {
            setScaleInDuplicatesEnabledState();
        }

        private void setScaleInDuplicatesEnabledState()
        {
            // Only the group's Enabled state changes. The scale-in check box keeps its value, and
            // GetControlValues still reads it.
            this.groupScaleInDupes.Enabled = checkAllowDupes.Checked;
        }

        private void checkScaleInDupes_CheckedChanged(object sender, EventArgs e)
        {
            setScaleInPercentageEnabledState();
        }

        private void setScaleInPercentageEnabledState()
        {
            this.groupScaleInPercentages.Enabled = checkScaleInDupes.Checked;
        }

        private void checkShares_CheckedChanged(object sender, EventArgs e)
        {
            // The handler acts only when the box becomes checked. Unchecking leaves the amount
            // editors as they were until some sizing box is checked again.
            if ((sender as DevExpress.XtraEditors.CheckEdit).Checked)
            {
                setDollarsSharesEnabledState();
            }
        }

        private void checkEditUsePctEquityPerTrade_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as DevExpress.XtraEditors.CheckEdit).Checked)
            {
                setDollarsSharesEnabledState();
            }
        }

        private void checkEditUseEventWeight_CheckedChanged(object sender, EventArgs e)
        {
            // Event weight has no amount editor of its own. Checking it just refreshes the three
            // editors from the other boxes' current states.
            if ((sender as DevExpress.XtraEditors.CheckEdit).Checked)
            {
                setDollarsSharesEnabledState();
            }
        }

        private void checkDollars_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as DevExpress.XtraEditors.CheckEdit).Checked)
            {
                setDollarsSharesEnabledState();
            }
        }

        /// <summary>
        /// Each editor follows only its own box, so two editors can be enabled together if both
        /// boxes are checked.
        /// </summary>
        private void setDollarsSharesEnabledState()
        {
            spinEditDollars.Enabled = checkDollars.Checked;
            spinEditShares.Enabled = checkShares.Checked;
            spinEditPctEquity.Enabled = checkEditUsePctEquityPerTrade.Checked;
        }

        private void setStopsEnabledState()
        {
            // Each value editor follows its own check box. The check boxes share
            // checkStops_CheckedChanged, so one handler refreshes every stop editor.
            spinEditFixedDollarProtectiveStop.Enabled = checkUseProtectDollarLoss.Checked;
            spinEditFixedPercentageProtectiveStop.Enabled = checkUseProtectPercentLoss.Checked;
            spinEditTrailingHighStopLoss.Enabled = checkUseTrailingHighStopLoss.Checked;
            spinEditFixedDollarProfitStop.Enabled = checkUseProfitDollarGain.Checked;
            spinEditFixedPercentageProfitStop.Enabled = checkUsePercentDollarGain.Checked;
            spinEditMaxHoldStop.Enabled = checkUseMaxHoldStop.Checked;
            comboScriptStop.Enabled = checkUseScriptStop.Checked;
            comboScriptTarget.Enabled = checkUseScriptTarget.Checked;

            // Turning a stop script on is a strong hint the scripts are about to be used: warm the index so the
            // dropdown opens fast. No-op if already warmed.
            if (checkUseScriptStop.Checked || checkUseScriptTarget.Checked)
                warmScriptIndex();
        }

        private void checkStops_CheckedChanged(object sender, EventArgs e)
        {
            setStopsEnabledState();
        }

        /// <summary>
        /// Populates a Stop/Target script combo box with the scripts that declare at least one
        /// line for the given side, keeping whatever text the combo already showed.
        /// If the script library cannot be listed, a warning is logged and the combo is left as it is.
        /// </summary>
        private void populateScriptCombo(ComboBoxEdit combo, Stop.StopSide side)
        {
            // Any exception while listing scripts is logged as a warning, and the method returns
            // before touching the combo's items or text.
            List<string> names;
            try
            {
                names = StopScriptRunner.ScriptsDeclaringLinesFor(side);
            }
            catch (Exception ex)
            {
                Serilog.Log.Warning(ex, "Stop script combo: could not list the chart script library");
                return;
            }

            // The stop lines are the common case, so surface them above the rest; alphabetical within each group.
            names.Sort((a, b) =>
            {
                // The prefix test ignores case. For ["Trend","stop.B","Stop.A"] the sorted result
                // is Stop.A, stop.B, Trend.
                bool aStop = a.StartsWith("Stop.", StringComparison.OrdinalIgnoreCase);
                bool bStop = b.StartsWith("Stop.", StringComparison.OrdinalIgnoreCase);
                if (aStop != bStop) return aStop ? -1 : 1;
                return string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
            });

            // The text is saved before the items are replaced and restored afterwards, so a typed
            // or earlier choice survives even when it is not in the new list.
            string previous = combo.Text;
            combo.Properties.Items.Clear();
            combo.Properties.Items.AddRange(names.ToArray());
            combo.Text = previous;
        }

        /// <summary>
        /// Starts the shared script index's whole-library scan on a background thread the first time this form
        /// needs it, so the combo options are ready before the user opens a dropdown. A no-op once warmed.
        /// </summary>
        private void warmScriptIndex()
        {
            // The flag is set before the task starts, so a scan that fails is not retried for this
            // control.
            if (scriptIndexWarmed) return;
            scriptIndexWarmed = true;

            System.Threading.Tasks.Task.Run(() =>
            {
                // The returned list is discarded and only the call's work matters. Failures are
                // logged at debug level and never reach the user.
                try { StopScriptRunner.ScriptsDeclaringLinesFor(Stop.StopSide.Target); }
                catch (Exception ex) { Serilog.Log.Debug(ex, "Stop script combo: background library scan failed"); }
            });
        }

        private void comboScriptStop_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            chooseScript(comboScriptStop, e);
        }

        private void comboScriptTarget_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            chooseScript(comboScriptTarget, e);
        }

        /// <summary>
        /// Opens the script chooser, set to select a whole script, for a script combo when its ellipsis button
        /// is pressed. Other buttons, such as the dropdown, are left alone.
        /// </summary>
        private void chooseScript(ComboBoxEdit combo, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind != DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
                return;

            // The chooser is seeded with the combo's current text and disposed when the using
            // block ends.
            using (ScriptChooserForm chooser = new ScriptChooserForm())
            {
                chooser.SelectWholeScript = true;
                chooser.FormulaString = combo.Text;
                chooser.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

                // Cancelling, or pressing OK with a blank result, leaves the combo's value
                // unchanged.
                if (chooser.ShowDialog() == System.Windows.Forms.DialogResult.OK && !string.IsNullOrWhiteSpace(chooser.FormulaString))
                    combo.EditValue = chooser.FormulaString;
            }
        }

        private void checkPortfolioRules_CheckedChanged(object sender, EventArgs e)
        {
            setPortfolioRulesEnabledState();
        }

        private void setPortfolioRulesEnabledState()
        {
            // Only the count editor follows the limit box. GetControlValues copies MaxPositions
            // even while it is disabled.
            spinEditMaxOpenPositions.Enabled = checkLimitOpenPositions.Checked;
        }

        private void radioGroupOverrideScript_SelectedIndexChanged(object sender, EventArgs e)
        {
            setEntryExitRulesEnabledState();
        }

        private void setEntryExitRulesEnabledState()
        {
            // With scripted rules chosen, the entry and exit groups are disabled but stops stay
            // enabled. The other branch also forces all three groups to be visible and enabled.
            if (Convert.ToBoolean(radioGroupUseScriptedRules.EditValue))
            {
                groupTradeEntry.Enabled = false;
                groupTradeExit.Enabled = false;
                groupStops.Enabled = true;
            }
            else
            {
                groupTradeEntry.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                groupTradeEntry.Enabled = true;
                groupTradeExit.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                groupTradeExit.Enabled = true;
                groupStops.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                groupStops.Enabled = true;
            }
        }

        private void textEditRiskOffScriptName_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Unlike chooseScript, this handler opens the chooser for any button of the editor,
            // with whole-script selection off. After OK the result is assigned even when it is
            // blank.
            using var chooser = new JalveVel.Controls.ScriptChooserForm();
            chooser.SelectWholeScript = false;
            chooser.FormulaString = textEditRiskOffScriptName.Text;
            chooser.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            if (chooser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                textEditRiskOffScriptName.EditValue = chooser.FormulaString;
        }

        /// <summary>
        /// Each group button sends a fixed page key. The position sizing and portfolio rules
        /// buttons both send "portfoliorules".
        /// </summary>
        private void groupRiskOff_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.BaseButtonEventArgs e) =>
            JalveVel.Controls.WindowManager.Instance.RedirectBrowser("markettimingmodel", null);

        private void groupScriptSettings_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.BaseButtonEventArgs e) =>
            JalveVel.Controls.WindowManager.Instance.RedirectBrowser("scriptsettings", null);

        private void groupTradeEntry_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.BaseButtonEventArgs e) =>
            JalveVel.Controls.WindowManager.Instance.RedirectBrowser("tradeentryrules", null);

        private void groupTradeExit_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.BaseButtonEventArgs e) =>
            JalveVel.Controls.WindowManager.Instance.RedirectBrowser("tradeexitrules", null);

        private void groupStops_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.BaseButtonEventArgs e) =>
            JalveVel.Controls.WindowManager.Instance.RedirectBrowser("tradestops", null);

        private void groupPortfolioRules_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.BaseButtonEventArgs e) =>
            JalveVel.Controls.WindowManager.Instance.RedirectBrowser("portfoliorules", null);

        private void groupPositionSizing_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.BaseButtonEventArgs e) =>
            JalveVel.Controls.WindowManager.Instance.RedirectBrowser("portfoliorules", null);

        private void checkUseRiskOff_CheckedChanged(object sender, EventArgs e)
        {
            setRiskOffControlsEnabledState();
        }

        private void setRiskOffControlsEnabledState()
        {
            // All four risk-off editors share one enabled state, taken from the risk-off check
            // box.
            bool enabled = checkUseRiskOff.Checked;
            textEditRiskOffScriptName.Enabled = enabled;
            textEditRiskOffTriggerSymbol.Enabled = enabled;
            textEditRiskOffExcludedSymbols.Enabled = enabled;
            radioGroupRiskOffReentryMode.Enabled = enabled;
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, and the base class
            // is always called after it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
