/*
 * Dialog for editing application preferences. OnLoad copies the stored values into the controls.
 * Most controls then write back and apply a change as soon as their value changes. The default
 * chart symbol and default layout are saved later, on Leave or OK. Two flags stop programmatic
 * assignments from acting like user edits: one for the update-channel combo and one for the popup
 * that hosts the layout picker. The update-channel choice is sent asynchronously through
 * UpdateChannelClient, and the combo is reverted if that call reports an error.
 */
using System;
using JalveVel.Business;
using JalveVel.Core;
using JalveVel.Properties;
using JalveVel.UI;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace JalveVel.Controls
{
    public partial class SystemSettingsForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Created in OnLoad and docked inside the popup container; its selected layout name
        /// becomes the popup editor's text.
        /// </summary>
        private ChartLayoutPicker chartLayoutPicker;
        /// <summary>
        /// Set while the Popup handler preselects the current layout, so that the LayoutChanged
        /// raised by that preselection updates the text without closing the popup as it opens.
        /// </summary>
        private bool suppressPopupClose;
        /// <summary>
        /// Set around code that assigns the update-channel combo, so the handler does not send that
        /// value to the server as a new choice.
        /// </summary>
        private bool suppressUpdateChannelEvent;

        public SystemSettingsForm()
        {
            InitializeComponent();
            this.Icon = Properties.Resources.AppIcon;

            // The items are the LogLevel member names, so any item the user picks parses back with
            // Enum.TryParse.
            comboBoxLogLevel.Properties.Items.AddRange(System.Enum.GetNames(typeof(LogLevel)));
            comboBoxLogLevel.SelectedItem = Settings.Default.LogLevel;
            // Subscribed after the stored level is selected, so the initial selection does not
            // call LoggerConfig.UpdateLogLevel.
            comboBoxLogLevel.SelectedIndexChanged += ComboBoxLogLevel_SelectedIndexChanged;
        }

        /// <summary>
        /// Applies the chosen level to the logger at once; nothing is saved here. A non-string item
        /// or an unparsable name leaves logging unchanged.
        /// </summary>
        private void ComboBoxLogLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            var logLevelString = comboBoxLogLevel.SelectedItem as string;
            if (logLevelString != null)
            {
                LogLevel logLevel;
                if (System.Enum.TryParse(logLevelString, out logLevel))
                {
                    LoggerConfig.UpdateLogLevel(logLevel);
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Each stored value is assigned between BeginInit and EndInit on the editor's
            // Properties.
            radioGroup1.Properties.BeginInit();
            radioGroup1.EditValue = SystemSettings.Default.DPIMode;
            radioGroup1.Properties.EndInit();

            checkEditUseCompactUI.Properties.BeginInit();
            checkEditUseCompactUI.Checked = SystemSettings.Default.UseCompactUI;
            checkEditUseCompactUI.Properties.EndInit();

            // Initialize the CheckEdit control with the current setting
            checkEditSeparateWindow.Properties.BeginInit();
            checkEditSeparateWindow.Checked = Settings.Default.UseStanaloneReportsViewer;
            checkEditSeparateWindow.Properties.EndInit();

            // Initialize the CheckEdit control with the current setting
            checkEditOpenChartSeparate.Properties.BeginInit();
            checkEditOpenChartSeparate.Checked = Settings.Default.UseStandaloneChartViewer;
            checkEditOpenChartSeparate.Properties.EndInit();

            // Initialize the ComboBoxEdit control with the current setting
            comboBoxTabLocation.EditValue = Settings.Default.TabLocation;

            // The tab-location handlers are wired through Properties in InitializeComponent. When
            // these assignments change the value, the handlers run, save the value back and apply
            // it.
            comboBoxTabLocationReportsViewer.EditValue = Settings.Default.ReportsViewerTabLocation;

            // When the gate is closed, the row is hidden and the handler is never attached, so the
            // combo cannot reach the server.
            if (FeatureGates.BetaChannelEligible())
            {
                suppressUpdateChannelEvent = true;
                // The stored preference is compared case-insensitively. "BETA" shows Beta; any
                // other value, including null, shows Stable.
                comboBoxUpdateChannel.EditValue = string.Equals(JalveVel.Licensing.Licenser.UpdateChannelPreference, "beta", StringComparison.OrdinalIgnoreCase)
                    ? "Beta" : "Stable";
                suppressUpdateChannelEvent = false;
                // Attached only after the initial value is set, as a second guard against
                // reporting it.
                comboBoxUpdateChannel.EditValueChanged += ComboBoxUpdateChannel_EditValueChanged;
            }
            else
            {
                layoutControlItemUpdateChannel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }

            // Initialize chart settings
            textEditDefaultSymbol.Text = SeriesChartSettings.Default.DefaultChartSymbol;
            textEditDefaultSymbol.Leave += TextEditDefaultSymbol_Leave;

            // Create inline layout picker and add it to the popup container
            chartLayoutPicker = new ChartLayoutPicker
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
                ShowMenuBar = false
            };
            popupDefaultLayoutContainer.Controls.Add(chartLayoutPicker);

            // A null selection shows as empty text. The popup stays open while suppressPopupClose
            // is set.
            chartLayoutPicker.LayoutChanged += (s, args) =>
            {
                popupDefaultLayout.Text = chartLayoutPicker.SelectedLayoutName ?? "";
                if (!suppressPopupClose) popupDefaultLayout.ClosePopup();
            };

            // A double click closes the popup whether or not the flag is set.
            chartLayoutPicker.DoubleClick += (s, args) =>
            {
                popupDefaultLayout.Text = chartLayoutPicker.SelectedLayoutName ?? "";
                popupDefaultLayout.ClosePopup();
            };

            // Preselects the layout named by the trimmed current text. The finally block clears
            // the flag even if SelectLayoutByName throws.
            popupDefaultLayout.Popup += (s, args) =>
            {
                suppressPopupClose = true;
                try
                {
                    var currentName = popupDefaultLayout.Text?.Trim();
                    if (!string.IsNullOrEmpty(currentName))
                        chartLayoutPicker.SelectLayoutByName(currentName);
                }
                finally
                {
                    suppressPopupClose = false;
                }
            };

            var defaultLayout = SeriesChartSettings.Default.DefaultChartLayout;
            popupDefaultLayout.Text = string.IsNullOrEmpty(defaultLayout) ? "" : defaultLayout;
        }

        /// <summary>
        /// The other settings were already saved when they changed; only the symbol and layout are
        /// written here before the dialog closes with OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SaveDefaultSymbol();
            SaveDefaultLayout();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Every selection change deletes dock layouts and resets window settings before saving the
        /// mode. The saved mode is the item value, for example "PerMonitorV2", not the caption.
        /// </summary>
        private void radioGroupDPISettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            DeploymentHelper.DeleteDockLayouts();

            WindowSettings.Default.Reset();

            var radioGroupDPIModeSetting = radioGroup1.EditValue.ToString();
            SystemSettings.Default.DPIMode = radioGroupDPIModeSetting;
            SystemSettings.Default.Save();

            System.Windows.Forms.MessageBox.Show("This setting will take effect the next time you run the program.",
                "Program restart required",
                System.Windows.Forms.MessageBoxButtons.OK);
        }

        /// <summary>
        /// Runs as async void on the UI thread. For example, EditValue "Beta" becomes "beta"; a
        /// null or unrecognized value returns before anything is sent.
        /// </summary>
        private async void ComboBoxUpdateChannel_EditValueChanged(object sender, EventArgs e)
        {
            if (suppressUpdateChannelEvent)
                return;

            var channel = comboBoxUpdateChannel.EditValue?.ToString()?.ToLowerInvariant();
            if (channel != "stable" && channel != "beta")
                return;

            // Disabled while the request is pending so a second change cannot start another
            // request. The finally block re-enables it even if SetAsync throws.
            comboBoxUpdateChannel.Enabled = false;
            try
            {
                var error = await JalveVel.Licensing.UpdateChannelClient.SetAsync(channel);
                // A non-null result is an error message. The combo is restored to the stored
                // preference under the suppress flag, so the revert does not send another request.
                if (error != null)
                {
                    // Revert to current preference.
                    suppressUpdateChannelEvent = true;
                    comboBoxUpdateChannel.EditValue = string.Equals(JalveVel.Licensing.Licenser.UpdateChannelPreference, "beta", StringComparison.OrdinalIgnoreCase)
                        ? "Beta" : "Stable";
                    suppressUpdateChannelEvent = false;
                    System.Windows.Forms.MessageBox.Show(error, "Update Channel", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                else if (channel == "beta")
                {
                    System.Windows.Forms.MessageBox.Show(
                        "You will now receive beta releases of JalveVel PRO as they become available.",
                        "Update Channel", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(
                        "You will no longer receive beta releases. If you are currently running a beta build, you will move to the stable release when it catches up.",
                        "Update Channel", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            finally
            {
                comboBoxUpdateChannel.Enabled = true;
            }
        }

        private void CheckEditResetLayouts_CheckedChanged(object sender, EventArgs e)
        {
            // Only checking triggers the reset; unchecking does nothing.
            if (checkEditResetLayouts.Checked)
            {
                JalveVelForm.Instance.ResetDockLayouts();

                System.Windows.Forms.MessageBox.Show("This setting will take effect the next time you run the program.",
    "Program restart required",
    System.Windows.Forms.MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Persists the choice and switches the global editor CompactUIMode in the same step.
        /// </summary>
        private void CheckEditUseCompactUI_CheckedChanged(object sender, EventArgs e)
        {
            if (checkEditUseCompactUI.Checked)
            {
                SystemSettings.Default.UseCompactUI = true;
                SystemSettings.Default.Save();
                DevExpress.XtraEditors.WindowsFormsSettings.CompactUIMode = DevExpress.Utils.DefaultBoolean.True;
            }
            else
            {
                SystemSettings.Default.UseCompactUI = false;
                SystemSettings.Default.Save();
                DevExpress.XtraEditors.WindowsFormsSettings.CompactUIMode = DevExpress.Utils.DefaultBoolean.False;
            }
        }

        private void ComboBoxEdit1_Properties_EditValueChanged(object sender, EventArgs e)
        {
            // Text editing is disabled, so the value is one of the designer items Top, Left, Right
            // or Bottom. Each matches a TabHeaderLocation name. The value is saved before parsing,
            // and Enum.Parse throws for any other string.
            var selectedValue = comboBoxTabLocation.EditValue.ToString();
            Settings.Default.TabLocation = selectedValue;
            Settings.Default.Save();

            TabHeaderLocation location = (TabHeaderLocation)Enum.Parse(typeof(TabHeaderLocation), selectedValue);

            JalveVelForm.Instance.MainTabLocation = location;
        }

        /// <summary>
        /// Saved immediately; no other code in this form reads this flag.
        /// </summary>
        private void CheckEditSeparateWindow_CheckedChanged(object sender, EventArgs e)
        {
            Settings.Default.UseStanaloneReportsViewer = checkEditSeparateWindow.Checked;
            Settings.Default.Save();
        }

        private void CheckEditOpenChartSeparate_CheckedChanged(object sender, EventArgs e)
        {
            Settings.Default.UseStandaloneChartViewer = checkEditOpenChartSeparate.Checked;
            Settings.Default.Save();
        }

        private void TextEditDefaultSymbol_Leave(object sender, EventArgs e)
        {
            SaveDefaultSymbol();
        }

        /// <summary>
        /// Called from both Leave and OK; the second call is a no-op because the value is already
        /// equal. For example, " abc " becomes "ABC". An empty entry is ignored, so clearing the
        /// box keeps the previous symbol.
        /// </summary>
        private void SaveDefaultSymbol()
        {
            var newSymbol = textEditDefaultSymbol.Text?.Trim().ToUpperInvariant();
            if (!string.IsNullOrEmpty(newSymbol) && newSymbol != SeriesChartSettings.Default.DefaultChartSymbol)
            {
                SeriesChartSettings.Default.DefaultChartSymbol = newSymbol;
                SeriesChartSettings.Default.Save();
            }
        }

        private void SaveDefaultLayout()
        {
            // Unlike the symbol, an empty layout name is saved, which clears the stored default.
            var newLayout = popupDefaultLayout.Text?.Trim() ?? "";
            if (newLayout != SeriesChartSettings.Default.DefaultChartLayout)
            {
                SeriesChartSettings.Default.DefaultChartLayout = newLayout;
                SeriesChartSettings.Default.Save();
            }
        }

        private void ComboBoxTabLocationReportsViewer_Properties_EditValueChanged(object sender, EventArgs e)
        {
            var selectedValue = comboBoxTabLocationReportsViewer.EditValue.ToString();
            Settings.Default.ReportsViewerTabLocation = selectedValue;
            Settings.Default.Save();

            TabHeaderLocation location = (TabHeaderLocation)Enum.Parse(typeof(TabHeaderLocation), selectedValue);

            // Same flow as the main tab location, but applied to the viewer returned by
            // GetConfiguredReportsViewer.
            ReportsViewerImpl.GetConfiguredReportsViewer().TabHeaderLocation = location;
        }
    }
}
