using System;
using System.Reflection;

using DevExpress.XtraSplashScreen;

using JalveVel.Core;
using JalveVel.Deployment;
using JalveVel.Licensing;

namespace JalveVel.Controls
{
    public partial class VersionInfoTrial2024 : DevExpress.XtraEditors.XtraUserControl, IPopupVersionInfoControl
    {
        public VersionInfoTrial2024()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            AssemblyCopyrightAttribute[] ascp = (AssemblyCopyrightAttribute[])Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);

            if (ascp.Length > 0)
            {
                labelCopyright.Text = ascp[0].Copyright.TrimEnd('.', ' ') + ". All rights reserved.";
            }

            // The installed version key is used when set; the computed current version is the
            // fallback only when it is null.
            string current = VelopackUpdater.InstalledVersionKey ?? VersionHelper.GetCurrentVersion().ToString();
            if (FeatureGates.BetaChannel())
                current += "  (beta channel)";
            textEditVersion.Text = current;

            // Any other license type leaves the days label at its designer default of "0".
            if (Licenser.License is LicenseSubscriptionTrial subscriptionTrial)
            {
                int daysRemaining = subscriptionTrial.TrialDaysRemaining;
                txtDaysLeft.Text = daysRemaining.ToString();
            }
        }
        #region IPopupVersionInfoControl

        public void PoppingUp()
        {
            if (!DesignMode)
            {
                textEditLicensedTo.Text = Licenser.TextLicensedTo;
            }
        }

        public void ClosingUp()
        {
        }

        #endregion

        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            WindowManager.Instance.RedirectBrowser("upgrade-trial", "trialversioninfo");
        }


        private void BtnLogOut_Click(object sender, EventArgs e)
        {
            LicenseScreens.ExecuteLogout();
        }

    }
}
