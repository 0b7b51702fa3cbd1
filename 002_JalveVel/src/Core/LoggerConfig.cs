using System;
using System.IO;
using JalveVel.Properties;
using Serilog;
using Serilog.Core;
using Serilog.Events;

namespace JalveVel.Core
{
    /// <summary>
    /// Sets up the program's log: a daily file in the user's log folder, at the level saved in
    /// the settings.
    /// </summary>
    public static class LoggerConfig
    {
        private static readonly LoggingLevelSwitch levelSwitch = new LoggingLevelSwitch(LogEventLevel.Information);

        public static string LogFilePattern => Path.Combine(PathResolver.UserLogDir, "JalveVel-.log");

        public static void Configure()
        {
            if (Enum.TryParse(Settings.Default.LogLevel, out LogLevel level))
                levelSwitch.MinimumLevel = (LogEventLevel)level;

            Log.Logger = new LoggerConfiguration()
                .MinimumLevel.ControlledBy(levelSwitch)
                .WriteTo.File(LogFilePattern, rollingInterval: RollingInterval.Day, retainedFileCountLimit: 14)
                .CreateLogger();
        }

        /// <summary>
        /// Changes the level at once and keeps it for the next start.
        /// </summary>
        public static void UpdateLogLevel(LogLevel level)
        {
            levelSwitch.MinimumLevel = (LogEventLevel)level;
            Settings.Default.LogLevel = level.ToString();
            Settings.Default.Save();
            Log.Information("Log level set to {LogLevel}", level);
        }
    }
}
