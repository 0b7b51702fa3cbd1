using System;
using System.IO;
using System.Xml.Linq;
using JalveVel.DataServers;
using Serilog;

namespace JalveVel.Core
{
    /// <summary>
    /// Keeps track of what was last downloaded from the data server (end-of-day data, templates,
    /// symbol lists, the options package) and tells listeners when the server has newer data.
    /// </summary>
    public sealed class DataUpdateStatusManager
    {
        static string address;

        /// <summary>
        /// The address of the program's server: the data updates and the AI market analysis API of
        /// the warehouse dashboard. On this machine it is the report servers' address
        /// (ReportServersAddress), where the stand-in answers the API and the data server's
        /// stand-in works on the listener's folder; setting an address (a folder will do for the
        /// data server) points the program elsewhere.
        /// </summary>
        public static string baseAddress
        {
            get => address ?? ReportServersAddress.BaseAddress;
            set => address = value;
        }

        static readonly Lazy<DataUpdateStatusManager> instance = new Lazy<DataUpdateStatusManager>(() => new DataUpdateStatusManager());

        DataUpdateStatusManager()
        {
        }

        public static DataUpdateStatusManager Instance => instance.Value;

        public event EventHandler<DataUpdateStatusEventArgs> OnDataStatusUpdate;

        /// <summary>
        /// The last status found; all false before the first check.
        /// </summary>
        public DataUpdateStatusEventArgs LastStatus { get; private set; } = new DataUpdateStatusEventArgs();

        static string stateFilename => Path.Combine(PathResolver.ApplicationStateDir, "DataUpdateStatus.xml");

        public DataServer Server => new DataServer(baseAddress);

        /// <summary>
        /// When an area was last downloaded; null when never.
        /// </summary>
        public DateTime? GetLastDownloaded(string area)
        {
            if (!File.Exists(stateFilename))
                return null;
            try
            {
                XAttribute a = XDocument.Load(stateFilename).Root.Attribute(area);
                return a == null ? null : DateTime.Parse(a.Value, null, System.Globalization.DateTimeStyles.RoundtripKind);
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Could not read {Filename}", stateFilename);
                return null;
            }
        }

        /// <summary>
        /// Records that an area was downloaded as the server had it at <paramref name="serverTime"/>.
        /// </summary>
        public void SetLastDownloaded(string area, DateTime serverTime)
        {
            XDocument doc = File.Exists(stateFilename) ? XDocument.Load(stateFilename) : new XDocument(new XElement("DataUpdateStatus"));
            doc.Root.SetAttributeValue(area, serverTime.ToString("o"));
            Directory.CreateDirectory(Path.GetDirectoryName(stateFilename));
            doc.Save(stateFilename);
        }

        bool isNewer(DataServer server, string area)
        {
            DateTime? onServer = server.GetAreaTimestamp(area);
            DateTime? downloaded = GetLastDownloaded(area);
            return onServer != null && (downloaded == null || onServer > downloaded);
        }

        /// <summary>
        /// Asks the server what it has and tells the listeners. An unreachable server reports
        /// nothing new.
        /// </summary>
        public DataUpdateStatusEventArgs CheckStatus()
        {
            DataServer server = Server;
            DataUpdateStatusEventArgs status = new DataUpdateStatusEventArgs();
            if (server.IsReachable)
            {
                status.IsNewEodDataAvailable = isNewer(server, DataServer.EodArea);
                status.IsNewTemplateDataAvailable = isNewer(server, DataServer.TemplatesArea);
                status.IsNewPkgADataAvailable = isNewer(server, DataServer.PackageArea);
            }
            LastStatus = status;
            OnDataStatusUpdate?.Invoke(this, status);
            return status;
        }

        /// <summary>
        /// Run before a template is used: checks whether the server has newer templates than
        /// those downloaded, and tells the listeners.
        /// </summary>
        public void TemplateUpdateCheck(string templateFilename)
        {
            try
            {
                CheckStatus();
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Template update check failed for {Template}", templateFilename);
            }
        }
    }
}
