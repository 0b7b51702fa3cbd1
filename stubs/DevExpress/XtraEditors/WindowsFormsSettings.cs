// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    public class WindowsFormsSettings
    {
        public static object CompactUIMode { get; set; }

        /// <summary>Makes the process system DPI aware (SetProcessDPIAware); only Windows has DPI awareness to set.</summary>
        public static void SetDPIAware()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                SetProcessDPIAware();
        }

        /// <summary>Makes the process per-monitor (v2) DPI aware where Windows knows it, else system DPI aware.</summary>
        public static void SetPerMonitorDpiAware()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;
            try
            {
                if (SetProcessDpiAwarenessContext(new IntPtr(-4)))
                    return;
            }
            catch (EntryPointNotFoundException)
            {
            }
            SetProcessDPIAware();
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool SetProcessDPIAware();

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool SetProcessDpiAwarenessContext(IntPtr value);
    }

}
