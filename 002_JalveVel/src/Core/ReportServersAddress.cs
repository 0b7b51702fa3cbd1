using System;
using System.IO;
using JalveVel.ReportServers;

namespace JalveVel.Core
{
    /// <summary>
    /// The address of the web servers the report tasks ask: the stock screener page of the web
    /// picks report, the options performance-by-delta API and, as the program's own server
    /// (DataUpdateStatusManager.baseAddress), the AI market analysis API and the data updates. On this machine they are the
    /// stand-in's loopback listener (stubs/ReportServers), answering from the "ReportServer" folder
    /// of the local application data root; it starts on first use. Setting an address points the
    /// reports elsewhere.
    /// </summary>
    public static class ReportServersAddress
    {
        static string baseAddress;

        public static string BaseAddress
        {
            get => baseAddress ?? LocalReportServer.Start(Path.Combine(PathResolver.LocalAppDataRoot, "ReportServer")).BaseAddress;
            set => baseAddress = value;
        }
    }
}
