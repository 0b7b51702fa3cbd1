using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalveVel.Business;
using JalveVel.Controls.BarChart;
using Serilog;

namespace JalveVel.Controls
{
    /// <summary>
    /// Rebuilds stale compiled chart indicator scripts. Opens with a list of the
    /// scripts that need rebuilding and does the work in the background, compiling
    /// one file at a time so the user sees exactly where the time is going.
    /// </summary>
    internal sealed class ChartScriptRebuildDialog : XtraForm
    {
        private readonly List<ChartScriptRebuildItem> items;
        private readonly int totalScripts;
        private readonly ListView listView;
        private readonly ProgressBar progressBar;
        private readonly Label statusLabel;
        private readonly TextBox errorBox;
        private readonly Button btnRebuild;
        private readonly Button btnClose;

        /// <summary>
        /// Checks for scripts that need rebuilding and shows this dialog if there are
        /// any. The scan runs on a background thread before the dialog appears so the
        /// UI never blocks on it.
        /// </summary>
        public static void ShowStartupPromptIfNeeded(Form owner)
        {
            Task.Run(() =>
            {
                List<ChartScriptRebuildItem> found;
                try
                {
                    found = ChartScriptRebuildScanner.Scan();
                }
                catch (Exception ex)
                {
                    // A failed scan only skips the prompt; startup carries on with no dialog.
                    Log.Error(ex, "Chart script rebuild scan failed");
                    return;
                }

                // Checked here to skip the marshal when the owner is already gone, and checked
                // again inside the delegate because the owner can close before it runs.
                if (found.Count == 0 || owner.IsDisposed)
                    return;

                owner.BeginInvoke(new Action(() =>
                {
                    if (owner.IsDisposed)
                        return;
                    // Shown modeless, so the main window stays usable while the rebuild runs.
                    new ChartScriptRebuildDialog(found).Show(owner);
                }));
            });
        }

        /// <summary>Opens the dialog from an explicit user request, reporting up to date.</summary>
        public static void ShowManual(IWin32Window owner)
        {
            // Unlike the startup path, this scan runs on the calling thread and lets any exception
            // through to the caller.
            List<ChartScriptRebuildItem> found = ChartScriptRebuildScanner.Scan();
            if (found.Count == 0)
            {
                XtraMessageBox.Show(owner, "All compiled chart scripts are up to date.",
                    "Rebuild Compiled Scripts", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (var dlg = new ChartScriptRebuildDialog(found))
                dlg.ShowDialog(owner);
        }

        /// <summary>
        /// Scales a size given at 96 DPI to this form's current DPI; at 144 DPI, S(560) is 840.
        /// AutoScaleMode is None, so every size goes through this by hand.
        /// </summary>
        private int S(int designPixels) => (int)Math.Round(designPixels * DeviceDpi / 96.0);

        private ChartScriptRebuildDialog(List<ChartScriptRebuildItem> items)
        {
            this.items = items;
            // Floored at 1 so the progress bar always has a positive Maximum, even when every file
            // reports zero scripts.
            totalScripts = Math.Max(1, items.Sum(i => i.ScriptCount));

            Text = "Rebuild Compiled Chart Scripts";
            Icon = Properties.Resources.AppIcon;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            ShowInTaskbar = false;
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(S(560), S(420));
            MinimumSize = new Size(S(480), S(360));

            var header = new Label
            {
                Dock = DockStyle.Top,
                Height = S(48),
                Padding = new Padding(S(8), S(8), S(8), 0),
                Text = $"{items.Count} chart script file(s) ({items.Sum(i => i.ScriptCount):N0} scripts) " +
                       "need recompiling for this version of JalveVel. Until they are rebuilt, " +
                       "these scripts will be missing from the script library."
            };

            listView = new ListView
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                HeaderStyle = ColumnHeaderStyle.Nonclickable,
                MultiSelect = false
            };
            listView.Columns.Add("File", S(240));
            listView.Columns.Add("Scripts", S(70), HorizontalAlignment.Right);
            listView.Columns.Add("Status", S(200));
            foreach (var it in items)
            {
                var lvi = new ListViewItem(new[] { it.Name, it.ScriptCount.ToString("N0"), it.Reason })
                {
                    Tag = it
                };
                listView.Items.Add(lvi);
            }

            errorBox = new TextBox
            {
                Dock = DockStyle.Bottom,
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical,
                Height = S(90),
                Visible = false
            };

            statusLabel = new Label
            {
                Dock = DockStyle.Bottom,
                Height = S(22),
                Padding = new Padding(S(8), S(2), S(8), 0),
                Text = "Ready."
            };
            progressBar = new ProgressBar
            {
                Dock = DockStyle.Bottom,
                Height = S(18),
                Minimum = 0,
                Maximum = totalScripts
            };

            var buttons = new FlowLayoutPanel
            {
                Dock = DockStyle.Bottom,
                FlowDirection = FlowDirection.RightToLeft,
                Height = S(40),
                Padding = new Padding(S(4))
            };
            btnClose = new Button { Text = "Not Now", Width = S(90), Height = S(28) };
            btnRebuild = new Button { Text = "Rebuild Now", Width = S(110), Height = S(28) };
            btnClose.Click += (_, _) => Close();
            btnRebuild.Click += (_, _) => StartRebuild();
            buttons.Controls.Add(btnClose);
            buttons.Controls.Add(btnRebuild);

            // WinForms docks controls in the reverse of their add order, so the
            // filling ListView is added first and is laid out last, taking the
            // space left over by the docked panels.
            Controls.Add(listView);
            // Added in this order so that, after the reverse docking, the header sits at the top
            // and the buttons at the very bottom, with the error box, status label and progress
            // bar stacked above them.
            Controls.Add(header);
            Controls.Add(progressBar);
            Controls.Add(statusLabel);
            Controls.Add(errorBox);
            Controls.Add(buttons);

            AcceptButton = btnRebuild;

            FormClosing += (_, e) =>
            {
                // While the worker runs, closing only sets flags and is cancelled; the worker
                // makes the real Close once the current file finishes, so nothing is disposed
                // under a compile.
                if (running)
                {
                    // Cancel on the way out rather than strand a compile in progress.
                    cancelRequested = true;
                    closeWhenFinished = true;
                    statusLabel.Text = "Finishing the current file, then closing...";
                    btnClose.Enabled = false;
                    e.Cancel = true;
                }
            };
        }

        private bool running;
        private bool cancelRequested;
        private bool closeWhenFinished;

        private void StartRebuild()
        {
            // Guards against a second worker, since AcceptButton and a click can both call this.
            if (running)
                return;
            running = true;
            btnRebuild.Enabled = false;
            btnClose.Text = "Cancel";
            Task.Run(RebuildWorker);
        }

        /// <summary>
        /// At or above this many scripts in a file the progress bar switches to a
        /// moving marquee while that file compiles.
        /// </summary>
        private const int MarqueeScriptCountThreshold = 500;

        private void RebuildWorker()
        {
            int done = 0;
            int failed = 0;

            foreach (var item in items)
            {
                // Cancellation is checked only between files; a compile that has started always
                // runs to the end.
                if (cancelRequested)
                    break;

                OnUi(() =>
                {
                    SetRowStatus(item, "Compiling...");
                    statusLabel.Text = $"Compiling {item.Name} ({item.ScriptCount:N0} scripts)...";
                    // A large file takes long enough that a moving bar shows the
                    // work is still going on.
                    if (item.ScriptCount >= MarqueeScriptCountThreshold)
                        progressBar.Style = ProgressBarStyle.Marquee;
                });

                string error = CompileOne(item);

                if (error == null)
                {
                    done++;
                    OnUi(() =>
                    {
                        // Load the new DLL into the live plugin cache so the rebuilt
                        // scripts can be used without restarting.
                        try
                        {
                            // A load failure is only logged and the row still shows OK, because
                            // the compiled file is already on disk.
                            PluginManager.LoadNow(item.DllPath);
                        }
                        catch (Exception ex)
                        {
                            Log.Error(ex, "Compiled {File} but could not load it", item.Name);
                        }
                        SetRowStatus(item, "OK");
                    });
                    // Recorded on the worker thread only after a successful compile, so a failed
                    // or skipped file is still picked up by the next scan.
                    ChartScriptRebuildScanner.RecordCompiled(item.XmlPath);
                }
                else
                {
                    failed++;
                    Log.Error("Chart script rebuild failed for {File}: {Error}", item.Name, error);
                    OnUi(() =>
                    {
                        SetRowStatus(item, "FAILED - see details below");
                        errorBox.Visible = true;
                        errorBox.AppendText($"--- {item.Name} ---{Environment.NewLine}{error}{Environment.NewLine}");
                    });
                }

                OnUi(() =>
                {
                    // Back to a counted bar once the file is done, so the next item
                    // does not start with the marquee still running.
                    progressBar.Style = ProgressBarStyle.Continuous;
                    // Clamped to totalScripts because ProgressBar throws if Value goes past
                    // Maximum; with Maximum floored at 1, the counts could otherwise add up beyond
                    // it.
                    progressBar.Value = Math.Min(totalScripts, progressBar.Value + item.ScriptCount);
                });
            }

            OnUi(() =>
            {
                running = false;
                // Set by the FormClosing handler; running is cleared first so that this Close is
                // not cancelled again.
                if (closeWhenFinished)
                {
                    Close();
                    return;
                }
                btnClose.Enabled = true;
                btnClose.Text = "Close";
                // After a cancel the bar is left at the partial count; it is filled only when
                // every file was tried and none failed.
                if (failed == 0 && !cancelRequested)
                {
                    progressBar.Value = totalScripts;
                    statusLabel.Text = $"Done - {done} file(s) rebuilt.";
                }
                else if (cancelRequested)
                {
                    statusLabel.Text = $"Cancelled - {done} file(s) rebuilt. The rest will be offered again at next startup.";
                    // Rebuild is enabled again and the flag reset so the user can resume;
                    // StartRebuild runs the whole item list again, including files already
                    // rebuilt.
                    btnRebuild.Enabled = true;
                    cancelRequested = false;
                }
                else
                {
                    statusLabel.Text = $"{done} file(s) rebuilt, {failed} failed. Failed files will be offered again at next startup.";
                }
            });
        }

        /// <returns>null on success, otherwise the error text for this file.</returns>
        private static string CompileOne(ChartScriptRebuildItem item)
        {
            try
            {
                var fs = FormulaSpace.Read(item.XmlPath);
                if (fs == null)
                    return "The script file could not be read.";

                // Makes sure the output folder exists before the compile writes the DLL there.
                Directory.CreateDirectory(Path.GetDirectoryName(item.DllPath));

                var result = fs.Compile(item.DllPath);
                if (result.Success)
                    return null;

                // At most ten compiler errors plus ten security violations, so one bad file cannot
                // flood the error box.
                var msgs = result.EmitResult.Diagnostics
                    .Where(d => d.Severity == Microsoft.CodeAnalysis.DiagnosticSeverity.Error)
                    .Take(10)
                    .Select(d => d.GetMessage())
                    .Concat(result.SecurityViolations.Take(10));
                var joined = string.Join(Environment.NewLine, msgs);
                // A failed result with nothing to show still gives a non-null string, because null
                // is what marks success.
                return joined.Length > 0 ? joined : "The compile failed with no diagnostics.";
            }
            catch (Exception ex)
            {
                // Any exception becomes the error text for this file only, so the worker moves on
                // to the next file.
                return ex.Message;
            }
        }

        private void SetRowStatus(ChartScriptRebuildItem item, string status)
        {
            foreach (ListViewItem row in listView.Items)
            {
                // Rows are matched by reference to the item stored in Tag, not by name, so two
                // files with the same name stay apart.
                if (row.Tag == item)
                {
                    row.SubItems[2].Text = status;
                    row.EnsureVisible();
                    break;
                }
            }
        }

        /// <summary>
        /// BeginInvoke on a form can land after the handle is destroyed if the worker is
        /// between iterations when the dialog closes; this just drops those rather than
        /// throwing on the background thread.
        /// </summary>
        private void OnUi(Action action)
        {
            // The check only skips work that is clearly too late; the catch covers the case where
            // the form is disposed between the check and the call.
            if (IsDisposed)
                return;
            try
            {
                BeginInvoke(action);
            }
            catch (ObjectDisposedException)
            {
            }
        }
    }
}
