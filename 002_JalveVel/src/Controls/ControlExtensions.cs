/*
 * Reports design time when the control's site is in design mode or the process is
 * DesignToolsServer.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace JalveVel.Controls;

internal static class ControlExtensions
{
    public static bool IsDesignTime(this Control control)
        => control?.Site?.DesignMode == true
           || Process.GetCurrentProcess().ProcessName.Equals("DesignToolsServer", StringComparison.OrdinalIgnoreCase);
}
