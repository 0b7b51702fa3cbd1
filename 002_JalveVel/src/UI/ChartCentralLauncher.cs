/*
 * Brings an already running chart application to the front if one has a main window, otherwise
 * starts its executable from the per-user local application data folder, otherwise opens a
 * download page in a browser window. Any exception is logged and shown in a warning box owned by
 * the given window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using JalveVel.Controls;
using Serilog;

namespace JalveVel.UI;

/// <summary>
/// Static helpers to launch or focus the Chart Central application.
/// </summary>
internal static class ChartCentralLauncher
{
	private const string ChartCentralDownloadUrl = "https://www.chartvendor.example/chartcentral?frm=pro";
	private const int SW_RESTORE = 9;

	[DllImport("user32.dll", SetLastError = true)]
	[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
	private static extern bool SetForegroundWindow(nint hWnd);

	[DllImport("user32.dll", SetLastError = true)]
	[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
	private static extern bool ShowWindow(nint hWnd, int nCmdShow);

	internal static SvgImage Icon()
	{
		// The stream is disposed when the method returns, so the image is built from it before
		// then.
		using (var stream = typeof(ChartCentralLauncher).Assembly.GetManifestResourceStream("JalveVel.ChartCentral.svg"))
		{
			return SvgImage.FromStream(stream);
		}
	}

	internal static void Launch(IWin32Window owner)
	{
		try
		{
			var running = Process.GetProcessesByName("ChartCentral")
				.FirstOrDefault(p => p.MainWindowHandle != IntPtr.Zero);
			if (running != null)
			{
				// Restoring first makes a minimized window visible before it is brought to the
				// foreground.
				ShowWindow(running.MainWindowHandle, SW_RESTORE);
				SetForegroundWindow(running.MainWindowHandle);
				return;
			}
			var exePath = Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
				"JalveVelChartCentral", "current", "ChartCentral.exe");
			if (File.Exists(exePath))
			{
				Process.Start(new ProcessStartInfo(exePath) { UseShellExecute = true, WorkingDirectory = Path.GetDirectoryName(exePath) });
				return;
			}
			// Reached only when no windowed process exists and the executable is missing.
			WindowManager.Instance.OpenNewBrowser(ChartCentralDownloadUrl);
		}
		catch (Exception ex)
		{
			Log.Error(ex, "Chart Central launch failed");
			MessageBox.Show(owner,
				$"Chart Central could not be started:\n\n{ex.Message}",
				"Chart Central", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}
}
