/*
 * Shows one ChartScriptParameters editor per formula of a FormulaArea, stacked top to bottom.
 * SetChartArea throws away the old editors and builds new ones, and a DPI change repeats that so
 * the editors get the new scale factor. When any editor changes, every editor's formula string is
 * joined with "#" and raised as PropertiesChanged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraEditors;
using JalveVel.Controls.BarChart;

namespace JalveVel.Controls
{
    internal sealed partial class ChartAreaScriptParameters : XtraUserControl
    {
        private BarChart.FormulaArea curArea;
        private List<ChartScriptParameters> formulas = new List<ChartScriptParameters>();

        public event EventHandler<ChartAreaPropertiesChangedEventArgs> PropertiesChanged;
        public ChartAreaScriptParameters()
        {
            InitializeComponent();
        }

        public void SetChartArea(BarChart.FormulaArea fa)
        {
            this.SuspendLayout();
            curArea = fa;
            // Also removes the designer-created editor, so after the first call only the
            // per-formula editors remain.
            Controls.Clear();
            // Handlers are detached before disposal so a discarded editor can no longer reach
            // scriptProps_SettingsChanged.
            foreach (ChartScriptParameters old in formulas)
            {
                old.SettingsChanged -= scriptProps_SettingsChanged;
                old.Dispose();
            }
            formulas.Clear();
            createControls(fa);
            this.ResumeLayout();
        }

        private void createControls(FormulaArea fa)
        {
            // For example, 144 DPI gives a factor of 1.5.
            float scaleFactor = this.DeviceDpi / 96.0f;
            if (fa.Formulas.Count >= 0)
            {
                // Top-docked controls added later sit higher, so adding in reverse puts
                // Formulas[0] at the top; the formulas list therefore holds the formulas in
                // reverse order.
                for (int x = fa.Formulas.Count - 1; x >= 0; x--)
                {
                    ChartScriptParameters scriptProps = new ChartScriptParameters(scaleFactor);
                    scriptProps.Dock = System.Windows.Forms.DockStyle.Top;
                    scriptProps.SetFormulaBase(fa.Formulas[x]);
                    scriptProps.SettingsChanged += scriptProps_SettingsChanged;
                    formulas.Add(scriptProps);
                    Controls.Add(scriptProps);
                }
            }
        }

        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
            // Before the first SetChartArea there is no area to rebuild.
            if (curArea != null)
            {
                SetChartArea(curArea);
            }
        }

        private void scriptProps_SettingsChanged(object sender, EventArgs e)
        {
            raiseSettingsChanged();
        }

        private void raiseSettingsChanged()
        {
            // With no subscribers, the serialization work is skipped entirely.
            if (PropertiesChanged != null)
            {
                StringBuilder serializedFormulas = new StringBuilder();
                ChartAreaPropertiesChangedEventArgs cap;

                //Serialize all of the controls
                if (formulas.Count > 0)
                {
                    // Walking backwards undoes the reversed list: formulas A, B, C are stored as
                    // [C, B, A] and come out as "A#B#C". With no editors the string is empty.
                    for (int x = formulas.Count - 1; x >= 0; x--)
                    {
                        serializedFormulas.Append(formulas[x].BuildFormulaString());
                        // The separator goes only between entries, never after the last one.
                        if (x > 0)
                        {
                            serializedFormulas.Append("#");
                        }
                    }
                }

                cap = new ChartAreaPropertiesChangedEventArgs(curArea, serializedFormulas.ToString());
                PropertiesChanged(this, cap);
            }
        }
    }
}
