/*
 * Opens the chart script designer form on a script file: a formula's own source file, the user's
 * MyScripts file, or a file to which a new script is added. Files whose name is in the protected
 * system list first show an OK/Cancel warning, and Cancel aborts the open. EditWithNewScript falls
 * back to MyScripts when the selected item has no source file on disk. Each path creates a fresh
 * form, centers it on the MDI parent only when no saved position was restored, and shows it owned
 * by that parent.
 */
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.UI.Services;
using System.IO;
using System.Windows.Forms;

namespace JalveVel.Controls
{
    internal static class ChartScriptDesignerManager
    {
        public static void EditFormula(FormulaBase fb)
        {
            string? scriptFilename = JalveVel.Controls.BarChart.PluginManager.GetSourceFilename(fb);
            // Nothing opens when the formula has no source file or that file no longer exists on
            // disk.
            if (!string.IsNullOrEmpty(scriptFilename) && File.Exists(scriptFilename))
            {
                if (IsSystemScript(scriptFilename))
                {
                    // ShowSystemScriptWarning returns true only when the user clicks OK, so
                    // closing or cancelling the dialog leaves the file unopened.
                    if (!ShowSystemScriptWarning())
                        return;
                }
                ChartScriptDesignerForm scriptForm = new();
                scriptForm.LoadScript(scriptFilename, fb.TypeName);
                // Centering is skipped when the form restored a remembered position, so the user's
                // last placement wins.
                if (!scriptForm.HasRestoredPosition)
                    scriptForm.CenterForm(WindowManager.Instance.MdiParent!);
                scriptForm.Show(WindowManager.Instance.MdiParent);
            }
        }

        public static bool ShowSystemScriptWarning()
        {
            return MessageBox.Show("You are about to open a system script. Any changes you make to this file will be lost when the software is updated. However you can copy scripts from this file to your own MyScripts file using drag and drop (you need to have MyScripts open as well in order to do this)", "Warning - System File", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK;
        }

        public static void EditMyScripts()
        {
            // A missing path becomes an empty string, which fails the check below, so nothing
            // opens.
            string myScriptsFilename = PathResolver.MyScriptsXml ?? "";
            if (!string.IsNullOrEmpty(myScriptsFilename) && File.Exists(myScriptsFilename))
            {
                ChartScriptDesignerForm scriptForm = new();
                scriptForm.LoadScript(myScriptsFilename, null);
                if (!scriptForm.HasRestoredPosition)
                    scriptForm.CenterForm(WindowManager.Instance.MdiParent!);
                scriptForm.Show(WindowManager.Instance.MdiParent);
            }
        }

        public static void EditWithNewScript(DesignerCodeLibraryItem selectedItem)
        {
            string? scriptFilename = null;
            if (selectedItem != null)
                scriptFilename = JalveVel.Controls.BarChart.PluginManager.GetSourceFilename((FormulaBase)Activator.CreateInstance(selectedItem.CreateType)!);
            // For example, a null item or a deleted source file leaves this path empty or missing,
            // so MyScripts is used; if MyScripts is missing too, the method returns.
            if (string.IsNullOrEmpty(scriptFilename) || !File.Exists(scriptFilename))
                scriptFilename = PathResolver.MyScriptsXml ?? "";
            if (string.IsNullOrEmpty(scriptFilename) || !File.Exists(scriptFilename))
                return;
            // The check runs on the final path, so after a fallback to MyScripts the warning
            // appears only if that file name is itself protected.
            if (IsSystemScript(scriptFilename))
            {
                if (!ShowSystemScriptWarning())
                    return;
            }
            ChartScriptDesignerForm scriptForm = new();
            scriptForm.LoadScriptAndAddNew(scriptFilename);
            if (!scriptForm.HasRestoredPosition)
                scriptForm.CenterForm(WindowManager.Instance.MdiParent!);
            scriptForm.Show(WindowManager.Instance.MdiParent);
        }

        public static bool IsSystemScript(string scriptFilename)
        {
            // Only the file name is compared, so a file with a protected name in any folder counts
            // as a system script.
            return ChartScriptLibrary.AllProtectedSystemScriptFilenames.Contains(Path.GetFileName(scriptFilename));
        }
    }
}
