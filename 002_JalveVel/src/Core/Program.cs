/*
 * Starts the desktop program. Velopack first handles its installer hooks, then logging and the
 * global exception handlers are set up, and the program records whether the data API can be
 * loaded. It then registers the licence screens and runs the application context on an STA thread
 * until the context ends. Logging is configured before anything else that might fail, so startup
 * errors and the final flush are both recorded.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using JalveVel.Business;
using JalveVel.DataServers;
using JalveVel.Licensing;
using Serilog;

namespace JalveVel.Core
{
    internal static class Program
    {
        /// <summary>
        /// True only where the Norgate data API can be loaded.
        /// </summary>
        public static bool IsNorgateAPIAvailable { get; private set; }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for COM-based features such as the
        /// clipboard and common dialogs.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Velopack handles its install and update hooks first and exits when one was run.
            Velopack.VelopackApp.Build().Run();

            // Serilog's static Log discards messages until it is configured, so this must precede
            // the first Log call.
            LoggerConfig.Configure();
            Log.Information("JalveVel {Version} starting", VersionHelper.GetCurrentVersion());

            // The UI handler lets the message loop survive exceptions on the UI thread; the
            // AppDomain handler covers other threads, where the process still ends.
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            try
            {
                IsNorgateAPIAvailable = NorgateDataApi.IsInstalled;
                Log.Information("Norgate data API available: {Available}", IsNorgateAPIAvailable);

                // Both calls must come before any window is created;
                // SetCompatibleTextRenderingDefault throws once a window exists.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Registered before the first form, so any licensed action can show its dialog.
                LicenseScreens.RegisterWithLicenser();

                Application.Run(new JalveVelAppContext());
            }
            catch (Exception exc)
            {
                Log.Fatal(exc, "JalveVel stopped by an unhandled exception");
                // Rethrown after logging so the process still ends with the error instead of
                // appearing to exit normally.
                throw;
            }
            finally
            {
                // Runs on a normal exit and after the fatal log alike, so buffered log events are
                // written either way.
                Log.Information("JalveVel exiting");
                Log.CloseAndFlush();
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Log.Error(e.Exception, "Unhandled UI thread exception");
            // Returning from the handler lets the application keep running after showing the
            // message.
            MessageBox.Show(e.Exception.Message, "JalveVel", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The process is ending here and Main's finally may not run, so the log is flushed
            // now; a non-Exception object is logged with a null exception.
            Log.Fatal(e.ExceptionObject as Exception, "Unhandled exception");
            Log.CloseAndFlush();
        }
    }
}
