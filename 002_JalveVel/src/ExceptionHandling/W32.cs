using System;
using System.Runtime.InteropServices;

namespace JalveVel.ExceptionHandling
{
    /// <summary>
    /// The Windows calls the program makes about windows of other programs.
    /// </summary>
    internal static class W32
    {
        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint processId);
    }
}
