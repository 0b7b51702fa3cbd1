/*
 * Picks license-dependent UI for the app: trial or PRO variants of the wait screen, splash screen,
 * version icon, version tooltip and version popup, plus the dialog shown when a subscription is
 * required. Every choice reads the current Licenser.License on each call, so results follow
 * license changes without caching. RegisterWithLicenser hands ShowSubscriptionRequiredDialog to
 * Licenser as its callback. ExecuteLogout confirms, clears the license state through Licenser and
 * then exits or restarts the process.
 */
using System;
using System.Diagnostics;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using JalveVel.Controls;
using JalveVel.UI;

namespace JalveVel.Licensing
{
    internal static class LicenseScreens
    {
        public static void RegisterWithLicenser()
        {
            // Stores the callback on Licenser, so the dialog choice below runs whenever Licenser
            // invokes that handler.
            Licenser.SubscriptionRequiredDialogHandler = ShowSubscriptionRequiredDialog;
        }

        /// <summary>
        /// A null license counts as not trial, so callers get the PRO variants before any license
        /// is loaded.
        /// </summary>
        private static bool IsTrial => Licenser.License?.IsTrial ?? false;

        public static void ShowWaitScreen()
        {
            SplashScreenManager.ShowForm(IsTrial ? typeof(WaitScreenTrial) : typeof(WaitScreenPRO));
        }

        public static void CloseWaitScreen()
        {
            // The visibility check makes closing a no-op when no wait screen is shown.
            if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                SplashScreenManager.CloseForm();
        }

        public static void ShowSplashScreen(System.Windows.Forms.Form parentForm)
        {
            // The two true arguments turn on fade-in and fade-out for the splash form.
            SplashScreenManager.ShowForm(parentForm, IsTrial ? typeof(SplashScreenTrial) : typeof(SplashScreenPRO), true, true);
        }

        public static void CloseSplashScreen()
        {
            // Any exception from closing is swallowed so it cannot reach the caller.
            try
            {
                if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                    SplashScreenManager.CloseForm(false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The caller supplies three image indexes and gets one back. For example, (0, 1, 2) yields
        /// 0 for a trial, 1 for a permanent license and 2 otherwise.
        /// </summary>
        public static int GetVersionIconImageIndex(int orange, int blue, int green)
        {
            if (IsTrial) return orange;
            return Licenser.License.HasPermanentLicense ? blue : green;
        }

        public static SuperToolTip GetVersionButtonSuperTip()
        {
            SuperToolTip superToolTip2 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem1 = new ToolTipTitleItem();
            ToolTipItem toolTipItem1 = new ToolTipItem();
            toolTipItem1.LeftIndent = 6;
            if (IsTrial)
            {
                // The trial title is personalised with the user's first name from
                // UserServerProperties.
                toolTipTitleItem1.Text = UserServerProperties.Instance.FirstName + ", here's your upgrade offer";
                toolTipItem1.Text = "Press this button to upgrade to the full PRO version of JalveVel during your trial period and take advantage of our best offer.";
            }
            else
            {
                toolTipTitleItem1.Text = "Congratulations!";
                // The exact, case-sensitive "SerialKeyFull" test comes before HasPermanentLicense,
                // so a serial-key license gets the first message even if it is also permanent.
                if (Licenser.License.LicenseType == "SerialKeyFull")
                    toolTipItem1.Text = "You have the professional edition of JalveVel.";
                else if (Licenser.License.HasPermanentLicense)
                    toolTipItem1.Text = "You have the professional edition of JalveVel. Currently logged in via username/password";
                else
                    toolTipItem1.Text = "You are subscribed to the professional edition of JalveVel";
            }
            superToolTip2.Items.Add(toolTipTitleItem1);
            superToolTip2.Items.Add(toolTipItem1);
            return superToolTip2;
        }

        public static System.Windows.Forms.UserControl GetPopupVersionInfoControl()
        {
            return IsTrial ? new VersionInfoTrial2024() : new VersionInfoERPRO2024();
        }

        /// <summary>
        /// Asks for confirmation, clears the license/credential state and restarts
        /// the app so the next start shows the startup screen. When a debugger is
        /// attached the app just exits.
        /// </summary>
        public static void ExecuteLogout()
        {
            // The wording depends on IsSubscriberSession. Any result other than OK, including
            // closing the box, returns with nothing changed.
            if (XtraMessageBox.Show(
                    Licenser.IsSubscriberSession
                        ? "Log out of JalveVel on this machine?" + Environment.NewLine + Environment.NewLine +
                          "JalveVel will close, and the next start will show the startup screen where you can sign in again. Chart Central on this machine will be logged out as well."
                        : "Return to the startup screen?" + Environment.NewLine + Environment.NewLine +
                          "JalveVel will close, and the next start will let you choose how to sign in. Your serial-key license remains on this machine.",
                    "Log Out",
                    System.Windows.Forms.MessageBoxButtons.OKCancel,
                    System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                return;

            // Logout runs before exit or restart, so the next process starts with the cleared
            // state.
            Licenser.Logout();
            if (Debugger.IsAttached)
                System.Windows.Forms.Application.Exit();
            else
                System.Windows.Forms.Application.Restart();
        }

        public static void ShowSubscriptionRequiredDialog()
        {
            // Checks run in a fixed order: trial, then serial key, then everything else. Each
            // using block disposes the modal form after ShowDialog returns.
            if (IsTrial)
            {
                using (TrialExpiredForm dialog = new TrialExpiredForm())
                    dialog.ShowDialog();
                return;
            }

            // A null license fails this test and falls through to SubscriptionExpiredForm.
            if (Licenser.License?.LicenseType == "SerialKeyFull")
            {
                using (PremiumDataSubscriptionRequiredForm dialog = new PremiumDataSubscriptionRequiredForm())
                {
                    dialog.Message = Licenser.TextNotSubscribedDownloadData;
                    dialog.ShowDialog();
                }
                return;
            }

            // A missing license passes false as the permanent-license flag.
            using (SubscriptionExpiredForm dialog = new SubscriptionExpiredForm(Licenser.License?.HasPermanentLicense ?? false))
                dialog.ShowDialog();
        }
    }
}
