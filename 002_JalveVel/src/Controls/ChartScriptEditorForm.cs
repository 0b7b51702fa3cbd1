using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalveVel.Business;
using JalveVel.Controls.BarChart;
using JalveVel.ScriptCompilation;
using Serilog;

namespace JalveVel.Controls
{
    /// <summary>
    /// Edits one chart script as C# text (as FormulaProgram.ToScriptText writes it). Opened on a
    /// script file and script name, Save puts the edited script back in the file, compiles the
    /// file and writes it. Opened on script text alone (a script kept in memory), Apply compiles
    /// it for use in this session and Save to My Scripts files it in My Scripts; WasSavedToFile
    /// then tells the caller the script is in the library.
    /// </summary>
    internal sealed class ChartScriptEditorForm : XtraForm
    {
        private readonly string sourceFilename;
        private readonly string scriptName;
        private readonly TextBox codeBox;
        private readonly ListView errorList;

        /// <summary>True once the script has been saved to a script file.</summary>
        public bool WasSavedToFile { get; private set; }

        /// <summary>Edits the script of the name (its class name) in the script file.</summary>
        public ChartScriptEditorForm(string sourceFilename, string typeName)
            : this()
        {
            this.sourceFilename = sourceFilename;
            scriptName = typeName;
            Text = "Chart Script - " + typeName + " (" + Path.GetFileName(sourceFilename) + ")";
            FormulaProgram program = findProgram(FormulaSpace.Read(sourceFilename));
            codeBox.Text = program != null ? program.ToScriptText() : "";
            addButtons(("Save", saveToSourceFile), ("Close", Close));
        }

        /// <summary>Edits script text that is in no script file.</summary>
        public ChartScriptEditorForm(string scriptText)
            : this()
        {
            codeBox.Text = scriptText ?? "";
            scriptName = JalveVel.ScriptTextParser.SuggestName(scriptText);
            Text = "Chart Script - " + scriptName;
            addButtons(("Save to My Scripts", saveToMyScripts), ("Apply", apply), ("Close", Close));
        }

        private ChartScriptEditorForm()
        {
            Icon = Properties.Resources.AppIcon;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(760, 600);
            MinimizeBox = false;

            codeBox = new TextBox
            {
                Dock = DockStyle.Fill,
                Multiline = true,
                ScrollBars = ScrollBars.Both,
                WordWrap = false,
                AcceptsTab = true,
                Font = new Font(FontFamily.GenericMonospace, 9.75f)
            };
            errorList = new ListView
            {
                Dock = DockStyle.Bottom,
                Height = 110,
                View = View.Details,
                FullRowSelect = true,
                HeaderStyle = ColumnHeaderStyle.Nonclickable,
                Visible = false
            };
            errorList.Columns.Add("Error", 700);
            // The fill control is added first so it takes the space the docked ones leave.
            Controls.Add(codeBox);
            Controls.Add(errorList);
        }

        private void addButtons(params (string Text, Action Click)[] buttons)
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(4) };
            foreach (var (text, click) in Enumerable.Reverse(buttons))
            {
                var button = new Button { Text = text, AutoSize = true, Height = 28 };
                button.Click += (_, _) => click();
                panel.Controls.Add(button);
            }
            Controls.Add(panel);
        }

        private FormulaProgram findProgram(FormulaSpace root)
        {
            return root?.AllPrograms().FirstOrDefault(p => string.Equals(p.Name, scriptName, StringComparison.OrdinalIgnoreCase));
        }

        private FormulaProgram parse() => JalveVel.ScriptTextParser.Parse(scriptName, codeBox.Text);

        private void saveToSourceFile()
        {
            try
            {
                FormulaSpace root = FormulaSpace.Read(sourceFilename);
                FormulaProgram program = findProgram(root);
                if (program == null)
                {
                    XtraMessageBox.Show(this, $"'{scriptName}' is no longer in {sourceFilename}.", "Save Script", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                FormulaProgram edited = parse();
                program.Code = edited.Code;
                program.FullName = edited.FullName;
                program.Description = edited.Description;
                program.Hidden = edited.Hidden;
                program.Params = edited.Params;
                string dll = PluginManager.GetCompiledFilename(sourceFilename);
                Directory.CreateDirectory(Path.GetDirectoryName(dll));
                if (!showResult(root.Compile(dll)))
                    return;
                root.WriteWithLibrary(sourceFilename);
                WasSavedToFile = true;
                Close();
            }
            catch (Exception exc)
            {
                Log.Error(exc, "Script {Name} could not be saved to {File}", scriptName, sourceFilename);
                XtraMessageBox.Show(this, exc.Message, "Save Script", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void saveToMyScripts()
        {
            FormulaProgram program = parse();
            if (!showResult(AdHocScriptCompiler.Compile(program)))
                return;
            string error = AdHocScriptCompiler.SaveToMyScripts(program);
            if (error != null)
            {
                XtraMessageBox.Show(this, error, "Save to My Scripts", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            WasSavedToFile = true;
            DialogResult = DialogResult.OK;
        }

        private void apply()
        {
            FormulaProgram program = parse();
            CompilationResult result = AdHocScriptCompiler.Compile(program);
            if (!showResult(result))
                return;
            AdHocScriptCompiler.CacheScriptSource(program.Name, program.ToScriptText());
            AdHocScriptCompiler.RegisterAsHiPri(result);
            DialogResult = DialogResult.OK;
        }

        // Lists what stopped the compile; true when it succeeded.
        private bool showResult(CompilationResult result)
        {
            errorList.Items.Clear();
            if (result.Success)
            {
                errorList.Visible = false;
                return true;
            }
            foreach (string violation in result.SecurityViolations)
                errorList.Items.Add("Blocked for safety: " + violation);
            foreach (var d in result.EmitResult.Diagnostics.Where(d => d.IsWarningAsError || d.Severity == Microsoft.CodeAnalysis.DiagnosticSeverity.Error))
                errorList.Items.Add(d.GetMessage());
            errorList.Visible = true;
            return false;
        }
    }
}
