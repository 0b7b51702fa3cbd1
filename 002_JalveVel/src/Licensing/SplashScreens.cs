using Resources = JalveVel.Properties.Resources;

namespace JalveVel.Licensing
{
    /// <summary>
    /// The start-up splash of the licensed program.
    /// </summary>
    public class SplashScreenPRO : LicenseScreenForm
    {
        public SplashScreenPRO()
            : base(Resources.jalvevelpro2020splash_03, "Starting JalveVel PRO...")
        {
            Name = "SplashScreenPRO";
        }
    }

    /// <summary>
    /// The start-up splash during a trial.
    /// </summary>
    public class SplashScreenTrial : LicenseScreenForm
    {
        public SplashScreenTrial()
            : base(Resources.jalvevelpro2013splash_05, "Starting JalveVel PRO trial...")
        {
            Name = "SplashScreenTrial";
        }
    }

    /// <summary>
    /// Shown while a report task runs.
    /// </summary>
    public class WaitScreenPRO : LicenseScreenForm
    {
        public WaitScreenPRO()
            : base(Resources.jalvevelpro2020splash_03, "Please wait...")
        {
            Name = "WaitScreenPRO";
        }
    }

    /// <summary>
    /// Shown while a report task runs during a trial.
    /// </summary>
    public class WaitScreenTrial : LicenseScreenForm
    {
        public WaitScreenTrial()
            : base(Resources.jalvevelpro2013splash_07, "Please wait...")
        {
            Name = "WaitScreenTrial";
        }
    }
}
