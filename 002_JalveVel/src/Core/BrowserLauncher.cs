using System;
using System.Diagnostics;
using System.Text;

namespace JalveVel.Core
{
    /// <summary>
    /// Builds the web site's redirect links (the site sends a context, with where the user came
    /// from and an optional target, to the matching page, so the program holds no page
    /// addresses) and opens links in the system's browser.
    /// </summary>
    public static class BrowserLauncher
    {
        private const string RedirUrl = "https://www.jalvevel.example/redir.aspx";

        /// <summary>
        /// The redirect link for a context; from and to are left out when null.
        /// </summary>
        public static string GetRedirUrl(string context, string from, string to)
        {
            StringBuilder url = new StringBuilder(RedirUrl);
            url.Append("?ctx=").Append(Uri.EscapeDataString(context));
            if (from != null)
                url.Append("&frm=").Append(Uri.EscapeDataString(from));
            if (to != null)
                url.Append("&to=").Append(Uri.EscapeDataString(to));
            return url.ToString();
        }

        /// <summary>
        /// The shell hands the link to the default browser; a failure to start it is swallowed,
        /// as for WindowManager.OpenNewBrowser.
        /// </summary>
        public static void Open(string url)
        {
            try
            {
                Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
            }
            catch
            {
                //no browser?
            }
        }
    }
}
