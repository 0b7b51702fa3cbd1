/*
 * Hosts a script tree editor on the left of a split view and a live bar chart on the right, and
 * routes the menu commands to the editor. The chart panel is created in Load, so the handlers that
 * add the focused script to the chart do nothing before that point. The constructor restores the
 * window size, position and both splitter positions from saved settings, and closing writes them
 * back. Closing also offers to save unsaved edits. While the form is open, an idle handler keeps
 * the tree-editing buttons in step with the editor's current selection. The restore and reset
 * commands reload the open file from disk when the operation rewrote it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using JalveVel.Business;
using JalveVel.Core;
using JalveVel.Edge.Scripting;
using JalveVel.Controls.BarChart;
using JalveVel.Controls.BarChart.Win;
using System.IO;
using DevExpress.XtraBars;
using JalveVel.Properties;


namespace JalveVel.Controls
{
    public partial class ChartScriptDesignerForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set in the Load handler from the chart panel placed in the right pane; it stays null
        /// until then, which is why both add-script handlers check it first.
        /// </summary>
        private BarChartControl chartControl = null;

        /// <summary>
        /// True only when the saved location and size were on screen and were applied, which
        /// replaces the designer's centre-on-parent start position with a manual one.
        /// </summary>
        public bool HasRestoredPosition { get; private set; }

        public ChartScriptDesignerForm()
        {
            InitializeComponent();
            Icon = Properties.Resources.AppIcon;

            xtraOpenFileDialog1.InitialDirectory = PathResolver.UserChartScriptsDir;
            xtraSaveFileDialog1.InitialDirectory = PathResolver.UserChartScriptsDir;

            Load += new EventHandler(this.ChartScriptDesignerForm_Load);
            fseUserControl1.AddScriptToMainAreaClicked += FseUserControl1_AddScriptToMainAreaClicked;
            fseUserControl1.AddScriptToSubAreaClicked += FseUserControl1_AddScriptToSubAreaClicked;
            FormClosed += ChartScriptDesignerForm_FormClosed;
            FormClosing += ChartScriptDesignerForm_SaveLayout;
            Application.Idle += Application_Idle;

            // The saved values are read only after a layout has been stored once; before that, the
            // designer defaults remain (splitter 732, tree splitter 323).
            if (WindowSettings.Default.ScriptDesignerFormSet)
            {
                var size = WindowSettings.Default.ScriptDesignerFormSize;
                var loc = WindowSettings.Default.ScriptDesignerFormLocation;

                // An off-screen position, for example one saved on a monitor that is no longer
                // attached, is ignored as a whole, so the form keeps its default size and centred
                // start.
                if (ControlsHelper.IsOnScreen(loc, size))
                {
                    StartPosition = FormStartPosition.Manual;
                    Location = loc;
                    ClientSize = size;
                    HasRestoredPosition = true;
                }

                int splitterPos = WindowSettings.Default.ScriptDesignerSplitterPosition;
                // Small saved values are ignored: a stored 150 leaves the designer's 732. This
                // keeps the tree pane from being restored almost hidden.
                if (splitterPos >= 200)
                {
                    splitContainerControl1.SplitterPosition = splitterPos;
                }

                int treeSplitterPos = WindowSettings.Default.ScriptDesignerTreeSplitterPosition;
                // The same guard for the editor's inner splitter: anything below 100 keeps the
                // default of 323.
                if (treeSplitterPos >= 100)
                {
                    fseUserControl1.TreeSplitterPosition = treeSplitterPos;
                }
            }
        }

        private void ChartScriptDesignerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Application.Idle is a static event, so without this the application would keep a
            // reference to the closed form and keep running its handler.
            Application.Idle -= Application_Idle;
        }


        /// <summary>
        /// Registered after the designer's closing handler, so it runs after the save prompt. It
        /// does not check e.Cancel, so the layout is stored even when closing is then cancelled.
        /// </summary>
        private void ChartScriptDesignerForm_SaveLayout(object sender, FormClosingEventArgs e)
        {
            WindowSettings.Default.ScriptDesignerFormSize = ClientSize;
            WindowSettings.Default.ScriptDesignerFormLocation = Location;
            WindowSettings.Default.ScriptDesignerSplitterPosition = splitContainerControl1.SplitterPosition;
            WindowSettings.Default.ScriptDesignerTreeSplitterPosition = fseUserControl1.TreeSplitterPosition;
            WindowSettings.Default.ScriptDesignerFormSet = true;
            WindowSettings.Default.Save();
        }

        /// <summary>
        /// Runs each time the application's message queue empties, so the button states follow the
        /// tree selection without per-event wiring.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            btnAddGroup.Enabled = this.fseUserControl1.CanAddNamespace;
            this.btnAddScript.Enabled = this.fseUserControl1.CanAddProgram;
            this.btnAddParameter.Enabled = this.fseUserControl1.CanAddParameter;
            this.btnDeleteNode.Enabled = this.fseUserControl1.CanDeleteNode;
        }

        /// <summary>
        /// Looks up the compiled formula by the focused script's full type name and places it in a
        /// new chart area of its own; with no focused script nothing changes.
        /// </summary>
        private void FseUserControl1_AddScriptToSubAreaClicked(object sender, EventArgs e)
        {
            if (chartControl != null)
            {
                var currFormProgram = this.fseUserControl1.GetFocusedFormulaProgram();
                if (currFormProgram == null) return;
                FormulaBase newFormula = ChartScriptLibrary.GetFormulaByName(currFormProgram.GetFullTypeName());
                chartControl.Chart.AddArea(newFormula);
                chartControl.NeedRefresh();
            }
        }

        private void FseUserControl1_AddScriptToMainAreaClicked(object sender, EventArgs e)
        {
            if (chartControl != null)
            {
                // The inner loop only serves to reach the main-area check once per area. Its break
                // leaves after one addition, so each main area that already holds at least one
                // formula receives the script once, and a main area with no formulas receives
                // nothing.
                foreach (FormulaArea area in chartControl.Chart.Areas)
                {
                    foreach (var formula in area.Formulas)
                    {
                        var candidateFormula = formula;
                        if (area.IsMain())
                        {
                            var currFormProgram = this.fseUserControl1.GetFocusedFormulaProgram();
                            if (currFormProgram == null) break;
                            FormulaBase newFormula = ChartScriptLibrary.GetFormulaByName(currFormProgram.GetFullTypeName());
                            area.AddFormula(newFormula);
                            chartControl.NeedRefresh();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The formula argument is passed through to the editor unchanged; the callers in this form
        /// pass null.
        /// </summary>
        public void LoadScript(string filename, string formula)
        {
            this.fseUserControl1.LoadFromFile(filename, formula);
            setFormCaptionForFilename(filename);
        }
        /// <summary>
        /// Loads the file, then appends a script with a unique name to it, so the file counts as
        /// changed immediately.
        /// </summary>
        public void LoadScriptAndAddNew(string filename)
        {
            this.fseUserControl1.LoadFromFile(filename);
            setFormCaptionForFilename(filename);
            this.fseUserControl1.AddNewScriptWithUniqueName();
        }

        private void setFormCaptionForFilename(string filename)
        {
            // An empty or null name means an unsaved, newly created tree.
            if (string.IsNullOrEmpty(filename)){
                this.Text = "New Script";
                return;
            }
            this.Text = "Chart Script Designer - " + filename;
        }


        private void ChartScriptDesignerForm_Load(object sender, EventArgs e)
        {
            // The chart is built here rather than in the constructor; chartControl is assigned
            // before the panel is added to the right pane.
            BarSeriesChartPanels barSeriesChartPanels = new BarSeriesChartPanels();          
            chartControl = barSeriesChartPanels.BarSeriesChart.BarChartControl;

            this.splitContainerControl1.Panel2.Controls.Add(barSeriesChartPanels);
            barSeriesChartPanels.Dock = DockStyle.Fill;
        }

        private void btnAddGroup_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.fseUserControl1.AddNamespace();
        }

        private void ChartScriptDesignerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With no unsaved edits the form closes without a prompt. Yes closes only if the save
            // succeeds, No discards the edits, and Cancel or dismissing the box keeps the form
            // open.
            if (this.fseUserControl1.Modified)
            {
                DialogResult saveDiag = MessageBox.Show("Script modified. Save modifications ?", "Confirmation",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question);
                if (saveDiag == DialogResult.Yes)
                {
                    if (!this.fseUserControl1.Save())
                        e.Cancel = true;
                }
                else if (saveDiag == DialogResult.No)
                    e.Cancel = false;
                else
                    e.Cancel = true;
            }
        }

        private void btnOpenScriptXml_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Unsaved edits need an explicit OK before the file dialog is even shown.
            bool readyForNewFile = false;
            if (this.fseUserControl1.Modified)
            {
                if (MessageBox.Show("Current script has been modified, loading a new script will lose those changes",
                    "Are you sure?", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                    readyForNewFile = true;
            }
            else
                readyForNewFile = true;

            if (readyForNewFile && (this.xtraOpenFileDialog1.ShowDialog() == DialogResult.OK))
            {
                // Later Save As dialogs start in the folder of the file just chosen.
                this.xtraSaveFileDialog1.InitialDirectory = Path.GetDirectoryName(this.xtraOpenFileDialog1.FileName);

                // The system-script warning is shown after the file is picked; declining it aborts
                // the load and leaves the current tree in place.
                if (ChartScriptDesignerManager.IsSystemScript(this.xtraOpenFileDialog1.FileName)
                    && !ChartScriptDesignerManager.ShowSystemScriptWarning()) return;

                LoadScript(this.xtraOpenFileDialog1.FileName, null);
            }
        }

        private void btnSaveScriptXml_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Saving to a protected system file needs confirmation first.
            if (!confirmUpdateSystemScript(this.fseUserControl1.Filename))
                return;

            // A false result from Save is reported to the user as a compile failure, and the file
            // is not written.
            if (!this.fseUserControl1.Save())
                MessageBox.Show("Unable to compile script", "Script not saved");
        }

        private bool confirmUpdateSystemScript(string filename)
        {
            bool carryOn = true;
            // Only the file name is compared, so a copy in any folder that shares a protected
            // system file's name also triggers the prompt. Only Yes continues; No and Cancel both
            // stop.
            if (ChartScriptLibrary.AllProtectedSystemScriptFilenames.Contains(Path.GetFileName(filename)))
            {
                var res = MessageBox.Show("You are about to overwrite a system script. Any changes you have made will be lost when the software is updated", "Are you Sure?", MessageBoxButtons.YesNoCancel);
                if (res != DialogResult.Yes)
                    carryOn = false;
            }
            return carryOn;
        }

        private void barBtnCompile_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.fseUserControl1.Compile();
        }


        private void btnSaveAs_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.xtraSaveFileDialog1.Title = "Save Current Script File As";
            this.xtraSaveFileDialog1.Filter = "Script file (*.xml)|*.xml";
            // Pre-fills the dialog with just the current file's name; the folder comes from the
            // dialog's initial directory.
            this.xtraSaveFileDialog1.FileName = Path.GetFileName(this.fseUserControl1.Filename);

            if (this.xtraSaveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!confirmUpdateSystemScript(this.xtraSaveFileDialog1.FileName))
                    return;

                // Only IOException is caught and shown to the user; any other failure from SaveAs
                // propagates. The caption changes only after the save returns normally.
                try
                {
                    var newFileName = this.xtraSaveFileDialog1.FileName;
                    this.fseUserControl1.SaveAs(newFileName);
                    setFormCaptionForFilename(newFileName);
                }
                catch (IOException ex)
                {
                    MessageBox.Show(ex.Message, "Error saving file");
                }
            }
        }


        private void barBtnNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Unsaved edits lead into the Save As flow. The new empty tree is then loaded whatever
            // the outcome of that flow, including a cancelled dialog.
            if (this.fseUserControl1.Modified)
                this.btnSaveAs_ItemClick(sender, e);

            FormulaSpace space = FormulaSpace.CreateNewDomainTree();
            this.fseUserControl1.LoadFromFormulaSpace(space);
            setFormCaptionForFilename(string.Empty);
        }

        private void btnAddScript_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.fseUserControl1.AddFormulaProgram();
        }

        private void btnAddGroup_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            this.fseUserControl1.AddFormulaSpace();
        }

        private void btnAddParameter_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.fseUserControl1.AddFormulaParam();
        }

        private void btnDeleteNode_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.fseUserControl1.DeleteNode();
        }

        private void btnExpandAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.fseUserControl1.treeList1.ExpandAll();
        }

        private void btnCollapseAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.fseUserControl1.treeList1.CollapseAll();
        }

        private void btnPasteScript_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Text is read only when the clipboard holds text; anything else becomes empty and is
            // reported below.
            string clipboardText = Clipboard.ContainsText() ? Clipboard.GetText() : string.Empty;
            if (string.IsNullOrWhiteSpace(clipboardText))
            {
                MessageBox.Show("The clipboard does not contain any text.", "Paste Script",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The script's name is derived from the pasted text itself before the text is parsed
            // into a program and added to the open tree.
            string suggestedName = ScriptTextParser.SuggestName(clipboardText);
            var program = ScriptTextParser.Parse(suggestedName, clipboardText, false);
            this.fseUserControl1.ImportFormulaProgram(program);
        }

        private void btnAIScriptBuilder_ItemClick(object sender, ItemClickEventArgs e)
        {
            WindowManager.Instance.RedirectBrowser("aiscriptbuilder", null);
        }

        private void btnRebuildCompiled_ItemClick(object sender, ItemClickEventArgs e)
        {
            ChartScriptRebuildDialog.ShowManual(this);
        }

        private void btnRestoreSystemScripts_ItemClick(object sender, ItemClickEventArgs e)
        {
            executeRestoreSystemScripts();
        }

        private void btnResetMyScripts_ItemClick(object sender, ItemClickEventArgs e)
        {
            executeResetMyScripts();
        }

        private void executeRestoreSystemScripts()
        {
            var confirm = MessageBox.Show(
                "This restores every system-supplied chart script file (SystemIndicators, SystemScans, etc.) to the version shipped with this release.\n\n" +
                "Any changes you have made to system scripts will be lost. Your MyScripts file is not affected.\n\n" +
                "Restore system scripts?",
                "Restore System Scripts", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (confirm != DialogResult.Yes)
                return;

            Cursor.Current = Cursors.WaitCursor;
            string message;
            try
            {
                // Returns whether any files were rewritten and sets the message that is shown
                // afterwards. If the call throws, the finally block still restores the cursor, but
                // the message box is never reached.
                bool changed = DeploymentHelper.RestoreSystemChartScripts(out message);
                if (changed)
                    reloadOpenFileIfAffected(openFile =>
                        ChartScriptLibrary.AllProtectedSystemScriptFilenames.Contains(Path.GetFileName(openFile)));
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            MessageBox.Show(message, "Restore System Scripts", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void executeResetMyScripts()
        {
            var confirm = MessageBox.Show(
                "This replaces your MyScripts file with the system-supplied default. All scripts you have saved to MyScripts will be removed from the library.\n\n" +
                "A backup of your current MyScripts.xml is saved first, and the reset is cancelled if the backup cannot be written.\n\n" +
                "Reset MyScripts?",
                "Reset MyScripts", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (confirm != DialogResult.Yes)
                return;

            Cursor.Current = Cursors.WaitCursor;
            string message;
            try
            {
                bool changed = DeploymentHelper.ResetMyScriptsToDefault(out message);
                if (changed)
                    reloadOpenFileIfAffected(openFile =>
                        string.Equals(Path.GetFullPath(openFile), Path.GetFullPath(PathResolver.MyScriptsXml), StringComparison.OrdinalIgnoreCase));
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            MessageBox.Show(message, "Reset MyScripts", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Re-loads the currently open script file from disk if it is among the files just changed by a
        /// restore or reset, so the designer does not keep a stale copy in memory. Any unsaved edits to
        /// that file in the designer are lost in that case - the prompt before the operation tells the
        /// user to expect exactly that.
        /// </summary>
        private void reloadOpenFileIfAffected(Func<string, bool> wasAffected)
        {
            string openFile = fseUserControl1.Filename;
            // The predicate runs only after the name is known to be non-empty and the file exists.
            // This keeps Path.GetFullPath in the reset predicate from receiving an empty string,
            // which would throw. A new, never-saved tree is left untouched.
            if (!string.IsNullOrEmpty(openFile) && File.Exists(openFile) && wasAffected(openFile))
                LoadScript(openFile, null);
        }
    }
}
