using System;
using System.Windows.Forms;
using Serilog;

namespace JalveVel.Licensing
{
    public static class LicenseValidator
    {
        /// <summary>
        /// Ends the program when no licence is in force, so no licensed work goes on without one.
        /// </summary>
        public static void ValidateAppExit()
        {
            if (Licenser.License != null)
                return;

            Log.Error("No license in force; exiting");
            MessageBox.Show("JalveVel has no valid license and will close.", "License", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Environment.Exit(1);
        }
    }
}
