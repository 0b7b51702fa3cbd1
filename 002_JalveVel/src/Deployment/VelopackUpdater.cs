using System;
using Velopack.Locators;

namespace JalveVel.Deployment
{
    /// <summary>
    /// What Velopack knows of the installed copy of the program.
    /// </summary>
    public static class VelopackUpdater
    {
        /// <summary>
        /// The installed version as Velopack names it, or null when the program was not installed
        /// by Velopack (run from a build folder, as here).
        /// </summary>
        public static string InstalledVersionKey
        {
            get
            {
                try
                {
                    return VelopackLocator.IsCurrentSet ? VelopackLocator.Current.CurrentlyInstalledVersion?.ToString() : null;
                }
                catch (Exception exc)
                {
                    Serilog.Log.Debug(exc, "Velopack install state unavailable");
                    return null;
                }
            }
        }
    }
}
