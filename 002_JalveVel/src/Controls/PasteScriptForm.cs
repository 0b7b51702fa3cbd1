/*
 * A dialog where pasted script text is named, checked and compiled before the caller applies it.
 * Both action buttons run the same chain: ValidateInputs checks the name and code, then TryCompile
 * parses and compiles, either recording the entry and exit event flags or filling the error grid.
 * Only when both pass do they set Action and DialogResult, which closes the modal form. The caller
 * then reads Action, ScriptName, ScriptCode and the event flags. The usage line is computed once,
 * at construction.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using JalveVel.Business;
using JalveVel.Licensing;
using JalveVel.ScriptCompilation;

namespace JalveVel.Controls;

internal class PasteScriptForm : XtraForm
{
    private const string NoteText = "Use 'Save to Library & Use' to save the script to My Scripts and apply it to the current selector, or 'Use Now' to apply without saving to the library.";

    /// <summary>
    /// Anchored at both ends, so the whole trimmed name must match: "Script_1" passes, while
    /// "1Script" and "my-script" fail.
    /// </summary>
    private static readonly Regex ValidNameRegex = new Regex("^[a-zA-Z][a-zA-Z0-9_]*$");

    private IContainer components;
    private TableLayoutPanel tableLayoutPanel;
    private LabelControl labelName;
    internal TextEdit txtName;
    private LabelControl labelUsage;
    private TextEdit txtUsage;
    private LabelControl labelCode;
    private MemoEdit memoCode;
    private LabelControl labelEventInfo;
    private CustomNotePanel notePanel;
    private GroupControl panelErrors;
    private GridControl gridErrors;
    private GridView gridViewErrors;
    private GridColumn colMessage;
    private GridColumn colErrorId;
    private Panel panelButtons;
    private SimpleButton btnSaveAndUse;
    private SimpleButton btnUseNow;
    private SimpleButton btnCancel;
    private DataTable tableErrors;
    private DataColumn dataColumnMessage;
    private DataColumn dataColumnId;

    public PasteScriptAction Action { get; private set; }

    /// <summary>
    /// Trimmed on every read, the same way ValidateInputs trims before matching, so callers get
    /// exactly the name that was validated.
    /// </summary>
    public string? ScriptName => txtName.Text.Trim();

    public string ScriptCode => memoCode.Text;

    /// <summary>
    /// Assigned only after a successful compile in TryCompile. A failed attempt leaves whatever a
    /// previous successful one set.
    /// </summary>
    public bool HasEntryEvents { get; private set; }

    public bool HasExitEvents { get; private set; }

    public PasteScriptForm()
    {
        InitializeComponent();
        Icon = Properties.Resources.AppIcon;
        SetUsageDisplay();
    }

    /// <summary>
    /// The subscription check comes first, so subscribers never see a count. When usage cannot be
    /// tracked, a plain "Available" is shown instead.
    /// </summary>
    private void SetUsageDisplay()
    {
        if (Licenser.HasActiveSubscription)
        {
            txtUsage.Text = "∞  Unlimited — included with your subscription";
            return;
        }

        if (!AITemplateUsageTracker.CanTrackUsage)
        {
            txtUsage.Text = "Available";
            return;
        }

        var usageCount = AITemplateUsageTracker.GetUsageCount();
        var maxUses = AITemplateUsageTracker.MaxFreeUses;
        // Clamped at zero: with MaxFreeUses 5 and 7 recorded uses, this shows "0 of 5 free uses
        // remaining" rather than a negative number.
        var remaining = Math.Max(0, maxUses - usageCount);
        txtUsage.Text = $"{remaining} of {maxUses} free uses remaining";
    }

    /// <summary>
    /// Chains to the parameterless constructor so the controls and usage text exist before they are
    /// filled. Null or empty clipboard text leaves the code box blank, and a null name falls back
    /// to "PastedScript".
    /// </summary>
    public PasteScriptForm(string? clipboardText, string? defaultName = null)
        : this()
    {
        if (!string.IsNullOrEmpty(clipboardText))
        {
            memoCode.Text = clipboardText;
        }

        txtName.Text = defaultName ?? "PastedScript";
        notePanel.Text = NoteText;
    }

    private void btnSaveAndUse_Click(object? sender, EventArgs? e)
    {
        if (!ValidateInputs())
        {
            return;
        }

        if (!TryCompile())
        {
            return;
        }

        // Asked only after compilation succeeds. Declining returns without setting Action, so the
        // dialog stays open for a rename.
        if (AdHocScriptCompiler.ExistsInMyScripts(ScriptName!))
        {
            var overwrite = XtraMessageBox.Show(
                "A script named '" + ScriptName + "' already exists in My Scripts. Overwrite?",
                "Overwrite Script",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
            if (overwrite != DialogResult.Yes)
            {
                return;
            }
        }

        Action = PasteScriptAction.SaveAndUse;
        // Setting DialogResult on a modal form closes it.
        DialogResult = DialogResult.OK;
    }

    private void btnUseNow_Click(object? sender, EventArgs? e)
    {
        if (!ValidateInputs())
        {
            return;
        }

        if (!TryCompile())
        {
            return;
        }

        Action = PasteScriptAction.UseNow;
        DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Stops at the first failing check and focuses that field. A whitespace-only name fails the
    /// first check.
    /// </summary>
    private bool ValidateInputs()
    {
        if (string.IsNullOrWhiteSpace(txtName.Text))
        {
            XtraMessageBox.Show("Script name is required.", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txtName.Focus();
            return false;
        }

        if (!ValidNameRegex.IsMatch(txtName.Text.Trim()))
        {
            XtraMessageBox.Show(
                "Script name must start with a letter and contain only letters, digits, and underscores.",
                "Validation",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
            txtName.Focus();
            return false;
        }

        if (string.IsNullOrWhiteSpace(memoCode.Text))
        {
            XtraMessageBox.Show("Script code cannot be empty.", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            memoCode.Focus();
            return false;
        }

        return true;
    }

    private bool TryCompile()
    {
        // Clears output from any earlier attempt so stale errors or event text do not linger.
        tableErrors.Clear();
        labelEventInfo.Visible = false;

        var req = ScriptTextParser.Parse(ScriptName!, ScriptCode, isHideDisplayScript: false);
        var result = AdHocScriptCompiler.Compile(req);

        if (result.Success)
        {
            // Event types are detected from the raw memo text, not from the parsed request.
            var (hasEntry, hasExit) = ScriptTextParser.DetectEventTypes(memoCode.Text);
            HasEntryEvents = hasEntry;
            HasExitEvents = hasExit;

            if (HasEntryEvents || HasExitEvents)
            {
                // For example, entry events alone give "This script generates entry events."
                var eventTypes = HasEntryEvents && HasExitEvents ? "both entry and exit events"
                    : HasEntryEvents ? "entry events"
                    : "exit events";
                labelEventInfo.Text = $"This script generates {eventTypes}.";
                labelEventInfo.Visible = true;
            }

            return true;
        }

        // Security violations are listed first, tagged "SECURITY" in the Id column. They are
        // followed by compiler diagnostics that are errors or warnings treated as errors; plain
        // warnings are left out.
        foreach (var msg in result.SecurityViolations)
        {
            tableErrors.Rows.Add("Blocked for safety: " + msg, "SECURITY");
        }

        foreach (var diag in result.EmitResult.Diagnostics.Where(d => d.IsWarningAsError || d.Severity == Microsoft.CodeAnalysis.DiagnosticSeverity.Error))
        {
            tableErrors.Rows.Add(diag.GetMessage(), diag.Id);
        }

        return false;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds an eight-row table in which the code box takes 70% and the error grid 30% of the
    /// spare height. The grid is bound to tableErrors, whose Message and Id columns match the rows
    /// TryCompile adds. Cancel is the form's CancelButton, and there is no AcceptButton, so Enter
    /// never starts a compile.
    /// </summary>
    private void InitializeComponent()
    {
        tableLayoutPanel = new TableLayoutPanel();
        labelName = new LabelControl();
        txtName = new TextEdit();
        labelUsage = new LabelControl();
        txtUsage = new TextEdit();
        labelCode = new LabelControl();
        memoCode = new MemoEdit();
        labelEventInfo = new LabelControl();
        notePanel = new CustomNotePanel();
        panelErrors = new GroupControl();
        gridErrors = new GridControl();
        gridViewErrors = new GridView();
        colMessage = new GridColumn();
        colErrorId = new GridColumn();
        panelButtons = new Panel();
        btnCancel = new SimpleButton();
        btnUseNow = new SimpleButton();
        btnSaveAndUse = new SimpleButton();
        tableErrors = new System.Data.DataTable();
        dataColumnMessage = new System.Data.DataColumn();
        dataColumnId = new System.Data.DataColumn();
        ((System.ComponentModel.ISupportInitialize)txtName.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtUsage.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)memoCode.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)panelErrors).BeginInit();
        panelErrors.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)gridErrors).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gridViewErrors).BeginInit();
        ((System.ComponentModel.ISupportInitialize)tableErrors).BeginInit();
        tableLayoutPanel.SuspendLayout();
        panelButtons.SuspendLayout();
        SuspendLayout();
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
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 2;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.Controls.Add(labelName, 0, 0);
        tableLayoutPanel.Controls.Add(txtName, 1, 0);
        tableLayoutPanel.Controls.Add(labelUsage, 0, 1);
        tableLayoutPanel.Controls.Add(txtUsage, 1, 1);
        tableLayoutPanel.Controls.Add(labelCode, 0, 2);
        tableLayoutPanel.Controls.Add(memoCode, 0, 3);
        tableLayoutPanel.Controls.Add(labelEventInfo, 0, 4);
        tableLayoutPanel.Controls.Add(panelErrors, 0, 5);
        tableLayoutPanel.Controls.Add(notePanel, 0, 6);
        tableLayoutPanel.Controls.Add(panelButtons, 0, 7);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel.Padding = new Padding(8);
        tableLayoutPanel.RowCount = 8;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 70F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        tableLayoutPanel.SetColumnSpan(memoCode, 2);
        tableLayoutPanel.SetColumnSpan(labelEventInfo, 2);
        tableLayoutPanel.SetColumnSpan(panelErrors, 2);
        tableLayoutPanel.SetColumnSpan(notePanel, 2);
        tableLayoutPanel.SetColumnSpan(panelButtons, 2);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.Size = new System.Drawing.Size(584, 511);
        tableLayoutPanel.TabIndex = 0;
        // 
        // labelName
        // 
        labelName.Anchor = AnchorStyles.Left;
        labelName.Location = new System.Drawing.Point(11, 14);
        labelName.Name = "labelName";
        labelName.Size = new System.Drawing.Size(70, 13);
        labelName.TabIndex = 0;
        labelName.Text = "Script Name:";
        // 
        // txtName
        // 
        txtName.Dock = DockStyle.Fill;
        txtName.Location = new System.Drawing.Point(87, 11);
        txtName.Name = "txtName";
        txtName.Size = new System.Drawing.Size(486, 20);
        txtName.TabIndex = 1;
        // 
        // labelUsage
        // 
        labelUsage.Anchor = AnchorStyles.Left;
        labelUsage.Location = new System.Drawing.Point(11, 40);
        labelUsage.Name = "labelUsage";
        labelUsage.Size = new System.Drawing.Size(88, 13);
        labelUsage.TabIndex = 10;
        labelUsage.Text = "AI Generator uses:";
        // 
        // txtUsage
        // 
        txtUsage.Dock = DockStyle.Fill;
        txtUsage.Location = new System.Drawing.Point(87, 37);
        txtUsage.Name = "txtUsage";
        txtUsage.Properties.ReadOnly = true;
        txtUsage.Size = new System.Drawing.Size(486, 20);
        txtUsage.TabIndex = 11;
        txtUsage.TabStop = false;
        // 
        // labelCode
        // 
        labelCode.Location = new System.Drawing.Point(11, 63);
        labelCode.Name = "labelCode";
        labelCode.Padding = new Padding(0, 4, 0, 2);
        labelCode.Size = new System.Drawing.Size(63, 19);
        labelCode.TabIndex = 2;
        labelCode.Text = "Script Code:";
        // 
        // memoCode
        // 
        memoCode.Dock = DockStyle.Fill;
        memoCode.Location = new System.Drawing.Point(11, 59);
        memoCode.Name = "memoCode";
        memoCode.Properties.ScrollBars = ScrollBars.Both;
        memoCode.Properties.WordWrap = false;
        memoCode.Size = new System.Drawing.Size(562, 280);
        memoCode.TabIndex = 3;
        // 
        // labelEventInfo
        // 
        labelEventInfo.Appearance.ForeColor = System.Drawing.Color.Blue;
        labelEventInfo.Appearance.Options.UseForeColor = true;
        labelEventInfo.AutoSizeMode = LabelAutoSizeMode.Vertical;
        labelEventInfo.Dock = DockStyle.Fill;
        labelEventInfo.Location = new System.Drawing.Point(11, 345);
        labelEventInfo.Name = "labelEventInfo";
        labelEventInfo.Padding = new Padding(0, 2, 0, 2);
        labelEventInfo.Size = new System.Drawing.Size(562, 17);
        labelEventInfo.TabIndex = 6;
        labelEventInfo.Text = "";
        labelEventInfo.Visible = false;
        // 
        // panelErrors
        // 
        panelErrors.Controls.Add(gridErrors);
        panelErrors.Dock = DockStyle.Fill;
        panelErrors.Location = new System.Drawing.Point(11, 348);
        panelErrors.Name = "panelErrors";
        panelErrors.Size = new System.Drawing.Size(562, 110);
        panelErrors.TabIndex = 4;
        panelErrors.Text = "Compilation Errors";
        // 
        // gridErrors
        // 
        gridErrors.DataSource = tableErrors;
        gridErrors.Dock = DockStyle.Fill;
        gridErrors.Location = new System.Drawing.Point(2, 23);
        gridErrors.MainView = gridViewErrors;
        gridErrors.Name = "gridErrors";
        gridErrors.Size = new System.Drawing.Size(558, 85);
        gridErrors.TabIndex = 0;
        gridErrors.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewErrors });
        // 
        // gridViewErrors
        // 
        gridViewErrors.Columns.AddRange(new GridColumn[] { colMessage, colErrorId });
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
        colMessage.Width = 450;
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
        // notePanel
        // 
        notePanel.BackColor = System.Drawing.SystemColors.Info;
        notePanel.Dock = DockStyle.Fill;
        notePanel.Font = new System.Drawing.Font("Segoe UI", 9F);
        notePanel.ForeColor = System.Drawing.SystemColors.InfoText;
        notePanel.Location = new System.Drawing.Point(11, 430);
        notePanel.Name = "notePanel";
        notePanel.Size = new System.Drawing.Size(562, 40);
        notePanel.TabIndex = 12;
        notePanel.TabStop = false;
        notePanel.Text = "";
        // 
        // panelButtons
        // 
        panelButtons.Controls.Add(btnCancel);
        panelButtons.Controls.Add(btnUseNow);
        panelButtons.Controls.Add(btnSaveAndUse);
        panelButtons.Dock = DockStyle.Fill;
        panelButtons.Location = new System.Drawing.Point(11, 464);
        panelButtons.Name = "panelButtons";
        panelButtons.Padding = new Padding(0, 6, 0, 0);
        panelButtons.Size = new System.Drawing.Size(562, 36);
        panelButtons.TabIndex = 5;
        // 
        // btnCancel
        // 
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Dock = DockStyle.Right;
        btnCancel.Location = new System.Drawing.Point(472, 6);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(90, 30);
        btnCancel.TabIndex = 2;
        btnCancel.Text = "Cancel";
        // 
        // btnUseNow
        // 
        btnUseNow.Dock = DockStyle.Right;
        btnUseNow.Location = new System.Drawing.Point(382, 6);
        btnUseNow.Name = "btnUseNow";
        btnUseNow.Size = new System.Drawing.Size(90, 30);
        btnUseNow.TabIndex = 1;
        btnUseNow.Text = "Use Now";
        btnUseNow.Click += btnUseNow_Click;
        // 
        // btnSaveAndUse
        // 
        btnSaveAndUse.Dock = DockStyle.Right;
        btnSaveAndUse.Location = new System.Drawing.Point(262, 6);
        btnSaveAndUse.Name = "btnSaveAndUse";
        btnSaveAndUse.Size = new System.Drawing.Size(120, 30);
        btnSaveAndUse.TabIndex = 0;
        btnSaveAndUse.Text = "Save to Library && Use";
        btnSaveAndUse.Click += btnSaveAndUse_Click;
        // 
        // PasteScriptForm
        // 
        AcceptButton = null;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btnCancel;
        ClientSize = new System.Drawing.Size(584, 511);
        Controls.Add(tableLayoutPanel);
        MinimizeBox = false;
        MaximizeBox = true;
        MinimumSize = new System.Drawing.Size(500, 400);
        Name = "PasteScriptForm";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Paste Script";
        ((System.ComponentModel.ISupportInitialize)txtName.Properties).EndInit();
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
        ResumeLayout(false);
    }
}
