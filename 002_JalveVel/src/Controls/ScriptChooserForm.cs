/*
 * A dialog that lists the chart script library, filtered by name, and builds a formula string in
 * the box at the bottom as the user picks. Scripts load in OnLoad; fillScripts rebuilds the rows
 * from them and the filter, selecting the script the current formula names. Picking a script runs
 * scriptSelected, which writes its reference with its parameters and, unless the whole script is
 * wanted, runs it on flat sample bars to list its outputs. Picking an output lets outputSelected
 * replace any output suffix, and the caller reads FormulaString after an OK close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using Serilog;

namespace JalveVel.Controls
{
    /// <summary>
    /// Picks a script of the chart script library for a setting that takes a formula string.
    /// Choosing a script writes its reference with its default parameters ("My.RSI2(14)");
    /// unless SelectWholeScript is set, one of its outputs can be chosen as well
    /// ("My.RSI2(14)[Out]"). The formula can also be typed.
    /// </summary>
    internal sealed class ScriptChooserForm : XtraForm
    {
        private readonly TextBox filterBox;
        private readonly ListView scriptList;
        private readonly ListBox outputList;
        private readonly TextBox formulaBox;
        /// <summary>
        /// Null until OnLoad, so filter changes made before then do nothing.
        /// </summary>
        private List<DesignerCodeLibraryItem> scripts;
        private bool selectWholeScript;

        public ScriptChooserForm()
        {
            Text = "Choose Script";
            Icon = Properties.Resources.AppIcon;
            ClientSize = new Size(640, 480);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            filterBox = new TextBox { Dock = DockStyle.Top };
            // Every keystroke rebuilds the rows from the loaded scripts.
            filterBox.TextChanged += (_, _) => fillScripts();
            scriptList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            scriptList.Columns.Add("Script", 220);
            scriptList.Columns.Add("Category", 160);
            scriptList.Columns.Add("Description", 400);
            scriptList.SelectedIndexChanged += (_, _) => scriptSelected();
            // A double click closes with OK only when a row is selected.
            scriptList.DoubleClick += (_, _) => { if (scriptList.SelectedItems.Count > 0) DialogResult = DialogResult.OK; };
            outputList = new ListBox { Dock = DockStyle.Right, Width = 150 };
            outputList.SelectedIndexChanged += (_, _) => outputSelected();

            formulaBox = new TextBox { Dock = DockStyle.Bottom };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(4) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 90, Height = 28 };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Width = 90, Height = 28 };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;

            // The filling list is added first and the bottom buttons last: WinForms docks controls
            // in reverse order of adding, so the buttons take the very bottom, the formula box
            // sits above them, and the list gets the space left over.
            Controls.Add(scriptList);
            Controls.Add(outputList);
            Controls.Add(filterBox);
            Controls.Add(formulaBox);
            Controls.Add(buttons);
        }

        /// <summary>The chosen formula string.</summary>
        public string FormulaString
        {
            // Trimmed on read; a null assignment is stored as empty text.
            get { return formulaBox.Text.Trim(); }
            set { formulaBox.Text = value ?? ""; }
        }

        /// <summary>Whether the whole script is chosen (no output list).</summary>
        public bool SelectWholeScript
        {
            get { return selectWholeScript; }
            set
            {
                selectWholeScript = value;
                // Besides hiding the list, this makes scriptSelected skip running the script.
                outputList.Visible = !value;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            scripts = ChartScriptLibrary.GetAllScripts(null)
                .OrderBy(s => s.DisplayCategorySortOrder).ThenBy(s => s.Name, StringComparer.OrdinalIgnoreCase).ToList();
            fillScripts();
        }

        private void fillScripts()
        {
            if (scripts == null)
                return;
            string filter = filterBox.Text.Trim();
            // The name part of the current formula, compared with each row's reference name so a
            // formula set before showing comes up selected.
            string current = FormulaSpec.Parse(FormulaString).Name;
            scriptList.BeginUpdate();
            scriptList.Items.Clear();
            // The filter matches the script's own name in any case, not the namespace prefix shown
            // in the Script column.
            foreach (DesignerCodeLibraryItem script in scripts.Where(s => filter.Length == 0 || s.Name.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0))
            {
                // The row's text is the reference name, and Tag keeps the script for
                // scriptSelected.
                var item = new ListViewItem(new[] { referenceName(script), script.DisplayCategory, script.Description ?? "" }) { Tag = script };
                scriptList.Items.Add(item);
                if (string.Equals(item.Text, current, StringComparison.OrdinalIgnoreCase))
                {
                    item.Selected = true;
                    item.EnsureVisible();
                }
            }
            scriptList.EndUpdate();
        }

        // The name formulas use for the script: scripts compiled from a script file carry their
        // namespace without "FML" ("My.RSI2"), the system scripts their class name.
        private static string referenceName(DesignerCodeLibraryItem script)
        {
            // A namespace of "FML.My" loses its first four characters, "FML.", giving "My.RSI2";
            // "FML" itself or any namespace outside it leaves the bare name.
            string ns = script.CreateType.Namespace ?? "";
            return ns == "FML" || !ns.StartsWith("FML.", StringComparison.Ordinal) ? script.Name : ns.Substring(4) + "." + script.Name;
        }

        private void scriptSelected()
        {
            if (scriptList.SelectedItems.Count == 0)
                return;
            var script = (DesignerCodeLibraryItem)scriptList.SelectedItems[0].Tag;
            // Cleared first so outputs of the previous script never remain if this one fails.
            outputList.Items.Clear();
            try
            {
                // Created through the parameterless constructor, so GetParamString writes the
                // parameters a fresh instance has.
                var formula = (FormulaBase)Activator.CreateInstance(script.CreateType);
                FormulaString = referenceName(script) + formula.GetParamString();
                // The formula box is already written here, so a failure while running still leaves
                // the script chosen.
                if (!SelectWholeScript)
                    foreach (string output in formula.Execute(sampleBars()).OutputNames.Where(n => n.Length > 0))
                        outputList.Items.Add(output);
            }
            catch (Exception exc)
            {
                // A script that cannot run on the sample bars shows no outputs; one can still be typed.
                Log.Warning(exc, "Outputs of {Script} could not be listed", script.CreateType.FullName);
            }
        }

        private void outputSelected()
        {
            if (outputList.SelectedItem == null)
                return;
            string formula = FormulaString;
            // Only a trailing "[...]" after the first character is cut: "My.RSI2(14)[Out]" with
            // output Signal picked becomes "My.RSI2(14)[Signal]".
            int bracket = formula.LastIndexOf('[');
            if (bracket > 0 && formula.EndsWith("]"))
                formula = formula.Substring(0, bracket);
            FormulaString = formula + "[" + outputList.SelectedItem + "]";
        }

        // A short run of flat bars to learn a script's output names.
        private static IDataProvider sampleBars()
        {
            // Fifty daily dates from 50 days ago up to yesterday, every price 100 and every volume
            // 1000, so the script can run and report its output names.
            const int n = 50;
            DateTime start = DateTime.Today.AddDays(-n);
            double[] price = Enumerable.Repeat(100.0, n).ToArray();
            return new MemoryDataProvider(Enumerable.Range(0, n).Select(i => start.AddDays(i)).ToArray(), price, price, price, price, Enumerable.Repeat(1000.0, n).ToArray());
        }
    }
}
