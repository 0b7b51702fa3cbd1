using System;
using System.IO;

namespace JalveVel.Core
{
    /// <summary>
    /// The running version, and the version file in the state folder that tells whether this
    /// version has run here before.
    /// </summary>
    public static class VersionHelper
    {
        private static string versionFilename => Path.Combine(PathResolver.ApplicationStateDir, "version.txt");

        public static Version GetCurrentVersion()
        {
            return typeof(VersionHelper).Assembly.GetName().Version;
        }

        /// <summary>
        /// True when the version file is missing, unreadable or names another version.
        /// </summary>
        public static bool IsNewVersion()
        {
            try
            {
                if (!File.Exists(versionFilename))
                    return true;
                return !Version.TryParse(File.ReadAllText(versionFilename).Trim(), out Version lastVersion)
                       || lastVersion != GetCurrentVersion();
            }
            catch (IOException exc)
            {
                Serilog.Log.Warning(exc, "Version file could not be read");
                return true;
            }
        }

        public static void CreateVersionFileForCurrentVersion()
        {
            Directory.CreateDirectory(PathResolver.ApplicationStateDir);
            File.WriteAllText(versionFilename, GetCurrentVersion().ToString());
        }
    }
}
