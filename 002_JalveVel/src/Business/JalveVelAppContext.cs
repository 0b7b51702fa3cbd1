/*
 * Prepares the application at startup and then chooses which window acts as the main form, leading
 * the user through EULA, startup choice, login and the main window. The constructor sets up the
 * state folder, UI scaling, deployed data files and the scripts library, then picks the first form
 * from the EULA flag and the licensing preference. OnMainFormClosed continues the flow by
 * installing the next form as MainForm instead of ending the message loop.
 */
using System;
using System.Windows.Forms;
using JalveVel.Core;
using JalveVel.Controls;
using JalveVel.Licensing;
using JalveVel.Properties;
using JalveVel.UI;

namespace JalveVel.Business
{
    internal sealed class JalveVelAppContext : ApplicationContext
    {
        internal JalveVelAppContext()
        {
            // Created before any of the deployment and version steps below run.
            if (!System.IO.Directory.Exists(PathResolver.ApplicationStateDir))
            {
                System.IO.Directory.CreateDirectory(PathResolver.ApplicationStateDir);
            }

            // The DPI mode and compact UI saved by System Settings take effect at the start,
            // before any window is made; DpiUnaware is a process's own default.
            if (SystemSettings.Default.DPIMode == "SystemAware")
                DevExpress.XtraEditors.WindowsFormsSettings.SetDPIAware();
            else if (SystemSettings.Default.DPIMode == "PerMonitorV2")
                DevExpress.XtraEditors.WindowsFormsSettings.SetPerMonitorDpiAware();
            DevExpress.XtraEditors.WindowsFormsSettings.CompactUIMode = SystemSettings.Default.UseCompactUI ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;

            if (VersionHelper.IsNewVersion())
            {
                Serilog.Log.Debug("NewVersion");

                DeploymentHelper.SnapshotBeforePrerelease();

                DeploymentHelper.DeployUserStarterFiles();
                // Written only after the snapshot and deployment calls have returned without
                // throwing.
                VersionHelper.CreateVersionFileForCurrentVersion();
            }
            else
            {
                Serilog.Log.Debug("CurrentVersion");

                // Check whether any critical application data file has gone
                // missing and redeploy from the embedded zip if so.
                string missing = DeploymentHelper.FindMissingApplicationDataFile();
                // A null result means no required file is missing; otherwise the missing name is
                // logged and the embedded data is redeployed with overwriteFiles false.
                if (missing != null)
                {
                    Serilog.Log.Warning("Application data is incomplete ('{MissingFile}' is missing) - redeploying",
                        missing);
                    DeploymentHelper.DeployAppDataZippedFiles(overwriteFiles: false);

                    // Checked again after redeploying; a file that is still missing is only
                    // logged, and startup goes on.
                    string stillMissing = DeploymentHelper.FindMissingApplicationDataFile();
                    if (stillMissing != null)
                    {
                        Serilog.Log.Error("Application data still incomplete after redeploy - '{MissingFile}' is missing",
                            stillMissing);
                    }
                    else
                    {
                        Serilog.Log.Information("Application data redeployed successfully");
                    }
                }
            }

            // Runs on every start, whichever version branch was taken; a non-null result is shown
            // as an information message before any main form exists.
            string myScriptsRepairWarning = DeploymentHelper.RepairMyScriptsIfNeeded();
            if (myScriptsRepairWarning != null)
            {
                MessageBox.Show(
                    myScriptsRepairWarning,
                    "My Scripts Library Repair",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }

            // Until the EULA is accepted, only the EULA form is shown and all licensing steps are
            // skipped; what follows it is decided when it closes.
            if (!LoginSettings.Default.EULAAccepted)
            {
                MainForm = new EULAForm();
                return;
            }

            SerialKeyLicensing.Instance.MigrateFromLegacySuretyIfNeeded();

            if (Licenser.IsAuthenticationPreferenceStartupChoice())
            {
                MainForm = new StartupForm(false);
            }
            else if (Licenser.IsAuthenticationPreferenceLoginDialog())
            {
                // Resumed and ResumedWithWarning both go straight to the main window; any other
                // result asks for a fresh subscriber login.
                SubscriberSession.ResumeResult resumeResult = SubscriberSession.TryResume(out SubscriberSession.SessionOutcome sessionOutcome);
                if (resumeResult == SubscriberSession.ResumeResult.Resumed ||
                    resumeResult == SubscriberSession.ResumeResult.ResumedWithWarning)
                {
                    MainForm = new JalveVelForm();
                }
                else
                {
                    MainForm = new SubscriberLoginForm();
                }
            }
            else if (Licenser.HasFullSerialKeyLicense())
            {
                // bypassing serial number dialog
                Licenser.License = new LicensePermanentFull();
                MainForm = new JalveVelForm();
            }
            else
            {
                // Fallback when no preference applies and no full serial key license exists; true
                // is also passed after EULA acceptance, while the startup-choice preference and a
                // restarted login pass false.
                MainForm = new StartupForm(true);
            }
        }

        /// <summary>
        /// Exit when main form is closed
        /// </summary>
        protected override void OnMainFormClosed(object sender, EventArgs e)
        {
            // Dispatches on the exact runtime type, so a subclass of these forms falls to the
            // final branch. Each branch either assigns and shows a new MainForm, keeping the
            // application alive, or calls the base method, which ends the message loop.
            if (sender.GetType() == typeof(EULAForm))
            {
                if (LoginSettings.Default.EULAAccepted)
                {
                    // The EULA was accepted in the form that just closed, so the startup form
                    // follows, shown modally here.
                    MainForm = new StartupForm(true);
                    MainForm.ShowDialog();
                }
                else
                {
                    base.OnMainFormClosed(sender, e);
                }
            }
            else if (sender.GetType() == typeof(StartupForm))
            {
                StartupForm startupForm = sender as StartupForm;
                // Any result other than OK on the startup form exits the application.
                if (startupForm.DialogResult == DialogResult.OK)
                {
                    if (startupForm.DoSubscriberLogin)
                    {
                        MainForm = new SubscriberLoginForm();
                        MainForm.Show();
                    }
                    else if (startupForm.DoSerialKeyLogin)
                    {
                        // A serial key login reaches the main window only when a full serial key
                        // license is present.
                        if (Licenser.HasFullSerialKeyLicense())
                        {
                            // bypassing serial number dialog
                            Licenser.License = new LicensePermanentFull();
                            MainForm = new JalveVelForm();
                            MainForm.Show();
                        }
                    }
                    else
                    {
                        base.OnMainFormClosed(sender, e);
                    }
                }
                else
                {
                    base.OnMainFormClosed(sender, e);
                }
            }
            else if (sender.GetType() == typeof(Licensing.SubscriberLoginForm))
            {
                Licensing.SubscriberLoginForm loginForm = sender as Licensing.SubscriberLoginForm;

                // RestartLogin is checked first, so it returns to the startup form even if the
                // dialog also reports a successful login.
                if (loginForm.RestartLogin)
                {
                    MainForm = new Licensing.StartupForm(false);
                    MainForm.Show();
                }
                else if (loginForm.DialogResult == DialogResult.OK
                         && loginForm.LoginResult != null
                         && loginForm.LoginResult.Authenticated)
                {
                    // Authentication alone is not enough: the main window opens only once a
                    // license object has been set, otherwise the application exits.
                    if (Licensing.Licenser.License != null)
                    {
                        MainForm = new JalveVelForm();
                        MainForm.Show();
                    }
                    else
                    {
                        base.OnMainFormClosed(sender, e);
                    }
                }
                else
                {
                    base.OnMainFormClosed(sender, e);
                }
            }
            else
            {
                base.OnMainFormClosed(sender, e);
            }
        }
    }
}
