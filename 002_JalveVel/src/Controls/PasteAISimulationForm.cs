/*
 * Shows pasted AI simulation output in a read-only editor, suggests a script name and tells the
 * user whether the text looks usable. Either action button validates the name and text, then
 * re-parses and compiles the script. Parse, security and compiler errors are listed in the errors
 * grid. On success the handler sets Action, ParsedResult is already assigned, and the dialog
 * closes with OK. After ShowDialog the caller reads Action, ScriptName and ParsedResult; Cancel
 * closes the dialog without running any of this.
 */
using JalveVel.Business;
using JalveVel.Licensing;
using JalveVel.Properties;
using JalveVel.ScriptCompilation;
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace JalveVel.Controls
{
    /// <summary>
    /// Modal dialog to paste AI simulation text, preview the pasted content,
    /// optionally name and save the simulation script, and apply settings from the text.
    /// </summary>
    internal class PasteAISimulationForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// NoteValid is shown when parsing yields non-blank ScriptCode. NoteInvalid is shown when
        /// ScriptCode is blank, when parsing throws, or when the clipboard text is null or empty.
        /// </summary>
        private const string NoteValid = "Use 'Save to Library & Use' to save the script to My Scripts and apply settings, or 'Use Now' to apply without saving to the library. The script and all simulation settings will be applied automatically.";
        private const string NoteInvalid = "The clipboard text does not appear to contain valid AI simulation output. Use the AI Simulation Builder at simulation-builder.example to create a simulation configuration, copy the complete output to your clipboard, then try again.";

        private System.ComponentModel.IContainer components = null;

        // Note area (read-only custom panel)
        private CustomNotePanel notePanel;

        // Main layout: form label minimal width, rest fills
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;

        // Script name
        private DevExpress.XtraEditors.LabelControl labelScriptName;
        internal DevExpress.XtraEditors.TextEdit txtScriptName;

        // AI Generator usage
        private DevExpress.XtraEditors.LabelControl labelUsage;
        private DevExpress.XtraEditors.TextEdit txtUsage;

        // Content
        private DevExpress.XtraEditors.LabelControl labelCode;
        /// <summary>
        /// The designer makes this editor read-only, so its text comes only from the constructor,
        /// and TryCompile parses exactly that text.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit memoCode;

        // Compilation errors (hidden by default)
        private DevExpress.XtraEditors.GroupControl panelErrors;
        private DevExpress.XtraGrid.GridControl gridErrors;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewErrors;
        private DevExpress.XtraGrid.Columns.GridColumn colMessage;
        private DevExpress.XtraGrid.Columns.GridColumn colErrorId;

        // Buttons
        private System.Windows.Forms.Panel panelButtons;
        private DevExpress.XtraEditors.SimpleButton btnSaveAndUse;
        private DevExpress.XtraEditors.SimpleButton btnUseNow;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        // Binding source for errors grid
        private System.Data.DataTable tableErrors;
        private System.Data.DataColumn dataColumnMessage;
        private System.Data.DataColumn dataColumnId;

        /// <summary>
        /// Keeps its default value until a button handler passes validation and compilation; it is
        /// assigned immediately before DialogResult becomes OK.
        /// </summary>
        public PasteAISimulationAction Action { get; private set; }

        /// <summary>
        /// Trimmed, like the text ValidateInputs checks, so " Sim1 " passes validation and is used
        /// as "Sim1" for compiling and the My Scripts lookup.
        /// </summary>
        public string ScriptName => txtScriptName.Text.Trim();

        public string AIOutputText => memoCode.Text;

        /// <summary>
        /// Parsed result containing simulation settings and script.
        /// Set in TryCompile; used by caller to apply settings when SaveAndUse or UseNow is selected.
        /// </summary>
        public AISimulationParser.ParsedSimulation ParsedResult { get; private set; }

        public PasteAISimulationForm()
        {
            this.InitializeComponent();
            this.Icon = Resources.AppIcon;
            SetUsageDisplay();
        }

        /// <summary>
        /// Display only; nothing here blocks use. With used 7 and max 5, Math.Max(0, 5 - 7) gives
        /// 0, so the text reads "0 of 5 free uses remaining" rather than a negative count.
        /// </summary>
        private void SetUsageDisplay()
        {
            if (Licenser.HasActiveSubscription)
            {
                this.txtUsage.Text = "∞  Unlimited — included with your subscription";
            }
            else if (!AITemplateUsageTracker.CanTrackUsage)
            {
                this.txtUsage.Text = "Available";
            }
            else
            {
                int used = AITemplateUsageTracker.GetUsageCount();
                int max = AITemplateUsageTracker.MaxFreeUses;
                int remaining = Math.Max(0, max - used);
                this.txtUsage.Text = $"{remaining} of {max} free uses remaining";
            }
        }

        /// <summary>
        /// This parse only chooses the suggested name and the note text; ParsedResult stays unset
        /// until TryCompile runs.
        /// </summary>
        public PasteAISimulationForm(string clipboardText)
            : this()
        {
            if (!string.IsNullOrEmpty(clipboardText))
            {
                this.memoCode.Text = clipboardText;
                try
                {
                    var parsed = AISimulationParser.Parse(clipboardText);
                    bool isValid = !string.IsNullOrWhiteSpace(parsed.ScriptCode);
                    this.txtScriptName.Text = ScriptTextParser.SuggestName(parsed.ScriptCode);
                    notePanel.Text = isValid ? NoteValid : NoteInvalid;
                }
                catch
                {
                    this.txtScriptName.Text = "PastedSimulation";
                    notePanel.Text = NoteInvalid;
                }
            }
            else
            {
                this.txtScriptName.Text = "PastedSimulation";
                notePanel.Text = NoteInvalid;
            }
        }

        /// <summary>
        /// Runs validation, then compilation, and only then the overwrite prompt, so a name clash
        /// is raised only for a script that actually compiles. Declining leaves the dialog open,
        /// with ParsedResult already holding the parsed text.
        /// </summary>
        private void btnSaveAndUse_Click(object sender, EventArgs e)
        {
            if (!ValidateInputs())
            {
                return;
            }

            if (!this.TryCompile())
            {
                return;
            }

            if (AdHocScriptCompiler.ExistsInMyScripts(this.ScriptName))
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show(
                    $"A script named '{this.ScriptName}' already exists in My Scripts. Overwrite?",
                    "Overwrite Script", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    != DialogResult.Yes)
                {
                    return;
                }
            }

            this.Action = PasteAISimulationAction.SaveAndUse;
            // Setting DialogResult on a modal form closes it and returns OK from ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void btnUseNow_Click(object sender, EventArgs e)
        {
            if (!ValidateInputs())
            {
                return;
            }

            if (!this.TryCompile())
            {
                return;
            }

            this.Action = PasteAISimulationAction.UseNow;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The checks run in order (blank name, name pattern, empty text) and stop at the first
        /// failure. For example, "1sim" and "my-sim" fail the pattern, while "my_sim2" passes.
        /// </summary>
        private bool ValidateInputs()
        {
            if (string.IsNullOrWhiteSpace(this.txtScriptName.Text))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Script name is required.", "Validation",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtScriptName.Focus();
                return false;
            }

            if (!ValidNameRegex.IsMatch(this.txtScriptName.Text.Trim()))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(
                    "Script name must start with a letter and contain only letters, digits, and underscores.",
                    "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtScriptName.Focus();
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.memoCode.Text))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Simulation text cannot be empty.", "Validation",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Failures return false and leave the dialog open with the grid visible. Parse errors
        /// produce a single PARSE row.
        /// </summary>
        private bool TryCompile()
        {
            this.tableErrors.Clear();
            this.panelErrors.Visible = false;

            try
            {
                // Assigned before the later checks, so after a failed compile it still holds this
                // parse result.
                this.ParsedResult = AISimulationParser.Parse(this.memoCode.Text);
            }
            catch (Exception ex)
            {
                this.tableErrors.Rows.Add($"Parse error: {ex.Message}", "PARSE");
                this.panelErrors.Visible = true;
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.ParsedResult.ScriptCode))
            {
                this.tableErrors.Rows.Add("Script is empty.", "PARSE");
                this.panelErrors.Visible = true;
                return false;
            }

            // Uses the trimmed ScriptName. On failure, security violations are listed first, then
            // diagnostics that are errors or warnings treated as errors; plain warnings are left
            // out.
            CompilationResult result = AdHocScriptCompiler.Compile(ScriptTextParser.Parse(this.ScriptName, this.ParsedResult.ScriptCode, false));
            if (!result.Success)
            {
                foreach (string violation in result.SecurityViolations)
                {
                    this.tableErrors.Rows.Add($"Blocked for safety: {violation}", "SECURITY");
                }

                foreach (var diagnostic in result.EmitResult.Diagnostics.Where(
                    d => d.IsWarningAsError || d.Severity == Microsoft.CodeAnalysis.DiagnosticSeverity.Error))
                {
                    this.tableErrors.Rows.Add(diagnostic.GetMessage(), diagnostic.Id);
                }

                this.panelErrors.Visible = true;
                // The 150 height is set only on the compile-failure path; the parse-failure paths
                // keep the designer height.
                this.panelErrors.Height = 150;
                return false;
            }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // components holds designer-created non-control components; the child controls are
            // disposed through base.Dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Two columns: the first sizes to its labels and the second fills the rest. Row 3 holds
        /// the memo and takes all spare height. The memo, errors panel, note and button panel span
        /// both columns. The three buttons are docked right: Save sits leftmost and Cancel
        /// rightmost. Escape maps to Cancel, and AcceptButton is null, so Enter triggers neither
        /// action.
        /// </summary>
        private void InitializeComponent()
        {
            notePanel = new CustomNotePanel();
            tableLayoutPanel = new TableLayoutPanel();
            labelScriptName = new DevExpress.XtraEditors.LabelControl();
            txtScriptName = new DevExpress.XtraEditors.TextEdit();
            labelUsage = new DevExpress.XtraEditors.LabelControl();
            txtUsage = new DevExpress.XtraEditors.TextEdit();
            labelCode = new DevExpress.XtraEditors.LabelControl();
            memoCode = new DevExpress.XtraEditors.MemoEdit();
            panelErrors = new DevExpress.XtraEditors.GroupControl();
            gridErrors = new DevExpress.XtraGrid.GridControl();
            gridViewErrors = new DevExpress.XtraGrid.Views.Grid.GridView();
            colMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            colErrorId = new DevExpress.XtraGrid.Columns.GridColumn();
            panelButtons = new Panel();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            btnUseNow = new DevExpress.XtraEditors.SimpleButton();
            btnSaveAndUse = new DevExpress.XtraEditors.SimpleButton();
            tableErrors = new DataTable();
            dataColumnMessage = new DataColumn();
            dataColumnId = new DataColumn();
            ((System.ComponentModel.ISupportInitialize)txtScriptName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtUsage.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)memoCode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelErrors).BeginInit();
            panelErrors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridErrors).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridViewErrors).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tableErrors).BeginInit();
            tableLayoutPanel.SuspendLayout();
            panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableErrors
            // 
            tableErrors.Columns.AddRange(new DataColumn[] { dataColumnMessage, dataColumnId });
            tableErrors.TableName = "Errors";
            // 
            // dataColumnMessage
            // 
            dataColumnMessage.ColumnName = "Message";
            // 
            // dataColumnId
            // 
            dataColumnId.ColumnName = "Id";
            // 
            // notePanel
            // 
            notePanel.BackColor = System.Drawing.SystemColors.Info;
            notePanel.Dock = DockStyle.Fill;
            notePanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            notePanel.ForeColor = System.Drawing.SystemColors.InfoText;
            notePanel.Location = new System.Drawing.Point(11, 511);
            notePanel.Name = "notePanel";
            notePanel.Size = new System.Drawing.Size(662, 40);
            notePanel.TabIndex = 8;
            notePanel.TabStop = false;
            notePanel.Text = "";
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(labelScriptName, 0, 0);
            tableLayoutPanel.Controls.Add(txtScriptName, 1, 0);
            tableLayoutPanel.Controls.Add(labelUsage, 0, 1);
            tableLayoutPanel.Controls.Add(txtUsage, 1, 1);
            tableLayoutPanel.Controls.Add(labelCode, 0, 2);
            tableLayoutPanel.Controls.Add(memoCode, 0, 3);
            tableLayoutPanel.Controls.Add(panelErrors, 0, 4);
            tableLayoutPanel.Controls.Add(notePanel, 0, 5);
            tableLayoutPanel.Controls.Add(panelButtons, 0, 6);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Padding = new Padding(8);
            tableLayoutPanel.RowCount = 7;
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.SetColumnSpan(memoCode, 2);
            tableLayoutPanel.SetColumnSpan(panelErrors, 2);
            tableLayoutPanel.SetColumnSpan(notePanel, 2);
            tableLayoutPanel.SetColumnSpan(panelButtons, 2);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.Size = new System.Drawing.Size(684, 561);
            tableLayoutPanel.TabIndex = 0;
            // 
            // labelScriptName
            // 
            labelScriptName.Anchor = AnchorStyles.Left;
            labelScriptName.Location = new System.Drawing.Point(11, 14);
            labelScriptName.Name = "labelScriptName";
            labelScriptName.Size = new System.Drawing.Size(70, 13);
            labelScriptName.TabIndex = 0;
            labelScriptName.Text = "Script Name:";
            // 
            // txtScriptName
            // 
            txtScriptName.Dock = DockStyle.Fill;
            txtScriptName.Location = new System.Drawing.Point(120, 11);
            txtScriptName.Name = "txtScriptName";
            txtScriptName.Size = new System.Drawing.Size(553, 20);
            txtScriptName.TabIndex = 1;
            // 
            // labelUsage
            // 
            labelUsage.Anchor = AnchorStyles.Left;
            labelUsage.Location = new System.Drawing.Point(11, 40);
            labelUsage.Name = "labelUsage";
            labelUsage.Size = new System.Drawing.Size(88, 13);
            labelUsage.TabIndex = 11;
            labelUsage.Text = "AI Generator uses:";
            // 
            // txtUsage
            // 
            txtUsage.Dock = DockStyle.Fill;
            txtUsage.Location = new System.Drawing.Point(120, 37);
            txtUsage.Name = "txtUsage";
            txtUsage.Properties.ReadOnly = true;
            txtUsage.Size = new System.Drawing.Size(553, 20);
            txtUsage.TabIndex = 12;
            txtUsage.TabStop = false;
            // 
            // labelCode
            // 
            labelCode.Location = new System.Drawing.Point(11, 63);
            labelCode.Name = "labelCode";
            labelCode.Padding = new Padding(0, 4, 0, 2);
            labelCode.Size = new System.Drawing.Size(130, 19);
            labelCode.TabIndex = 4;
            labelCode.Text = "AI Simulation Output:";
            // 
            // memoCode
            // 
            memoCode.Dock = DockStyle.Fill;
            memoCode.Location = new System.Drawing.Point(11, 59);
            memoCode.Name = "memoCode";
            memoCode.Properties.ReadOnly = true;
            memoCode.Properties.ScrollBars = ScrollBars.Both;
            memoCode.Properties.WordWrap = false;
            memoCode.Size = new System.Drawing.Size(662, 250);
            memoCode.TabIndex = 5;
            memoCode.TabStop = false;
            // 
            // panelErrors
            // 
            panelErrors.Controls.Add(gridErrors);
            panelErrors.Dock = DockStyle.Fill;
            panelErrors.Location = new System.Drawing.Point(11, 465);
            panelErrors.Name = "panelErrors";
            panelErrors.Size = new System.Drawing.Size(662, 120);
            panelErrors.TabIndex = 6;
            panelErrors.Text = "Compilation Errors";
            panelErrors.Visible = false;
            // 
            // gridErrors
            // 
            gridErrors.DataSource = tableErrors;
            gridErrors.Dock = DockStyle.Fill;
            gridErrors.Location = new System.Drawing.Point(2, 23);
            gridErrors.MainView = gridViewErrors;
            gridErrors.Name = "gridErrors";
            gridErrors.Size = new System.Drawing.Size(658, 95);
            gridErrors.TabIndex = 0;
            gridErrors.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewErrors });
            // 
            // gridViewErrors
            // 
            gridViewErrors.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colMessage, colErrorId });
            gridViewErrors.GridControl = gridErrors;
            gridViewErrors.Name = "gridViewErrors";
            gridViewErrors.OptionsBehavior.Editable = false;
            gridViewErrors.OptionsView.ShowGroupPanel = false;
            // 
            // colMessage
            // 
            colMessage.Caption = "Message";
            colMessage.FieldName = "Message";
            colMessage.Name = "colMessage";
            colMessage.Visible = true;
            colMessage.VisibleIndex = 0;
            colMessage.Width = 550;
            // 
            // colErrorId
            // 
            colErrorId.Caption = "Id";
            colErrorId.FieldName = "Id";
            colErrorId.Name = "colErrorId";
            colErrorId.Visible = true;
            colErrorId.VisibleIndex = 1;
            colErrorId.Width = 80;
            // 
            // panelButtons
            // 
            panelButtons.Controls.Add(btnCancel);
            panelButtons.Controls.Add(btnUseNow);
            panelButtons.Controls.Add(btnSaveAndUse);
            panelButtons.Dock = DockStyle.Fill;
            panelButtons.Location = new System.Drawing.Point(11, 615);
            panelButtons.Name = "panelButtons";
            panelButtons.Padding = new Padding(0, 6, 0, 0);
            panelButtons.Size = new System.Drawing.Size(662, 39);
            panelButtons.TabIndex = 7;
            // 
            // btnSaveAndUse
            // 
            btnSaveAndUse.Dock = DockStyle.Right;
            btnSaveAndUse.Location = new System.Drawing.Point(352, 6);
            btnSaveAndUse.Name = "btnSaveAndUse";
            btnSaveAndUse.Size = new System.Drawing.Size(130, 33);
            btnSaveAndUse.TabIndex = 0;
            btnSaveAndUse.Text = "Save to Library && Use";
            btnSaveAndUse.Click += btnSaveAndUse_Click;
            // 
            // btnUseNow
            // 
            btnUseNow.Dock = DockStyle.Right;
            btnUseNow.Location = new System.Drawing.Point(482, 6);
            btnUseNow.Name = "btnUseNow";
            btnUseNow.Size = new System.Drawing.Size(90, 33);
            btnUseNow.TabIndex = 1;
            btnUseNow.Text = "Use Now";
            btnUseNow.Click += btnUseNow_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Dock = DockStyle.Right;
            btnCancel.Location = new System.Drawing.Point(572, 6);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(90, 33);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            // 
            // PasteAISimulationForm
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = btnCancel;
            this.ClientSize = new System.Drawing.Size(684, 561);
            this.Controls.Add(tableLayoutPanel);
            this.MinimizeBox = false;
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(500, 500);
            this.Name = "PasteAISimulationForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Paste AI Simulation";
            ((System.ComponentModel.ISupportInitialize)txtScriptName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtUsage.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)memoCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelErrors).EndInit();
            panelErrors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridErrors).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridViewErrors).EndInit();
            ((System.ComponentModel.ISupportInitialize)tableErrors).EndInit();
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Letters are ASCII only, so a name such as "Café" is rejected; underscores and digits are
        /// allowed after the first character.
        /// </summary>
        private static readonly Regex ValidNameRegex = new Regex(@"^[a-zA-Z][a-zA-Z0-9_]*$");
    }
}
