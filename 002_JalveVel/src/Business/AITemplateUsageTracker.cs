using System;
using System.IO;
using System.Threading.Tasks;
using JalveVel.Core;
using JalveVel.Licensing;

namespace JalveVel.Business
{
    /// <summary>
    /// Counts the uses of the AI features (AI templates, pasted AI scripts and simulations) on this
    /// machine; without an active subscription only MaxFreeUses are allowed.
    /// </summary>
    public static class AITemplateUsageTracker
    {
        public const int MaxFreeUses = 5;

        private static readonly object countLock = new object();

        public static string TextLimitReached =>
            "You have used all " + MaxFreeUses + " free uses of the AI features. Subscribe to JalveVel PRO for unlimited use.";

        private static string usageFilename => Path.Combine(PathResolver.ApplicationStateDir, "aiusage.dat");

        /// <summary>
        /// Uses are counted per machine, so counting needs the machine's identifier.
        /// </summary>
        public static bool CanTrackUsage => Licenser.MachineSid != null;

        public static int GetUsageCount()
        {
            lock (countLock)
            {
                return readCount();
            }
        }

        /// <summary>
        /// Counts one use and returns the count so far.
        /// </summary>
        public static Task<int> IncrementAsync()
        {
            return Task.Run(() =>
            {
                lock (countLock)
                {
                    int count = readCount() + 1;
                    Directory.CreateDirectory(PathResolver.ApplicationStateDir);
                    File.WriteAllText(usageFilename, count.ToString());
                    return count;
                }
            });
        }

        private static int readCount()
        {
            try
            {
                if (!File.Exists(usageFilename))
                    return 0;
                return int.TryParse(File.ReadAllText(usageFilename).Trim(), out int count) ? count : 0;
            }
            catch (IOException exc)
            {
                Serilog.Log.Warning(exc, "AI usage count could not be read");
                return 0;
            }
        }
    }
}
