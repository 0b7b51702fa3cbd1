using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using JalveVel.Controls.BarChart;
using JalveVel.Deployment;
using Serilog;

namespace JalveVel.Core
{
    /// <summary>
    /// Puts the files that ship with the program where it reads them: the application data
    /// (settings files, templates, layouts) packed in the program as the AppData zip, the system
    /// script libraries the build places in the program's Scripts folder, and the user's starter
    /// files (My Scripts, My Layouts) in the user's documents folder.
    /// </summary>
    public static class DeploymentHelper
    {
        // Entries under LocalAppData/ go to PathResolver.LocalAppDataRoot, entries under
        // Documents/ to PathResolver.UserDocumentsRoot.
        private const string AppDataZipResourceName = "JalveVel.AppData.zip";
        private const string LocalAppDataPrefix = "LocalAppData/";
        private const string DocumentsPrefix = "Documents/";
        private const string MyScriptsEntry = DocumentsPrefix + "ChartScripts/MyScripts.xml";

        #region Deployment

        /// <summary>
        /// A new version's deployment: the application data and system script libraries are
        /// replaced by the shipped ones, the user's folders are made and the user's starter files
        /// are placed where none exist yet.
        /// </summary>
        public static void DeployUserStarterFiles()
        {
            DeployAppDataZippedFiles(overwriteFiles: true);

            foreach (string dir in new[]
                     {
                         PathResolver.UserReportsDir, PathResolver.UserLogDir, PathResolver.UserSnapshotsDir,
                         PathResolver.UserSymbolListsDir, PathResolver.UserSelectorsEventDir, PathResolver.UserSelectorsSeriesDir,
                         PathResolver.UserWatchListsDir, PathResolver.UserChartScriptsDir, PathResolver.UserChartLayoutsConfigDir,
                         PathResolver.ExcelTemplatesDir, PathResolver.UserConfigDir
                     })
            {
                Directory.CreateDirectory(dir);
            }

            int deployed = extract(DocumentsPrefix, PathResolver.UserDocumentsRoot, overwriteFiles: false);
            Log.Information("Deployed {Count} user starter files", deployed);
        }

        /// <summary>
        /// Extracts the shipped application data and copies the system script libraries to the
        /// compiled scripts folder. Without overwriting, only missing files are placed.
        /// </summary>
        public static void DeployAppDataZippedFiles(bool overwriteFiles)
        {
            Directory.CreateDirectory(PathResolver.ApplicationStateDir);
            int deployed = extract(LocalAppDataPrefix, PathResolver.LocalAppDataRoot, overwriteFiles);
            deployed += copySystemScriptLibraries(overwriteFiles);
            Log.Information("Deployed {Count} application data files", deployed);
        }

        /// <summary>
        /// The full path of the first shipped application data file or system script library that
        /// is missing, or null when all are in place.
        /// </summary>
        public static string FindMissingApplicationDataFile()
        {
            foreach (string entry in appDataEntries(LocalAppDataPrefix))
            {
                string target = targetPath(PathResolver.LocalAppDataRoot, entry.Substring(LocalAppDataPrefix.Length));
                if (!File.Exists(target))
                    return target;
            }

            foreach (string library in systemScriptLibraries())
            {
                string target = Path.Combine(PathResolver.ChartScriptCompiledDir, Path.GetFileName(library));
                if (!File.Exists(target))
                    return target;
            }
            return null;
        }

        /// <summary>
        /// Before a prerelease replaces the files of the version that ran last, copies the state
        /// folder and the user's chart scripts and layouts to a snapshot folder, so they can be
        /// taken back.
        /// </summary>
        public static void SnapshotBeforePrerelease()
        {
            string versionKey = VelopackUpdater.InstalledVersionKey;
            if (versionKey == null || versionKey.IndexOf('-') < 0)
                return;

            try
            {
                string snapshotDir = Path.Combine(PathResolver.LocalAppDataRoot, "PrereleaseSnapshots", DateTime.Now.ToString("yyyyMMdd-HHmmss"));
                copyDirectory(PathResolver.ApplicationStateDir, Path.Combine(snapshotDir, "State"));
                copyDirectory(PathResolver.UserChartScriptsDir, Path.Combine(snapshotDir, "ChartScripts"));
                copyDirectory(PathResolver.UserChartLayoutsConfigDir, Path.Combine(snapshotDir, "ChartLayouts"));
                Log.Information("Snapshot taken before prerelease {Version} in {SnapshotDir}", versionKey, snapshotDir);
            }
            catch (Exception exc)
            {
                Log.Error(exc, "Snapshot before prerelease failed");
            }
        }

        #endregion

        #region Chart scripts

        /// <summary>
        /// Checks the user's My Scripts file: a missing one is deployed from the shipped default,
        /// an unreadable one is backed up and replaced by the default. Returns the text to show the
        /// user after a replacement, otherwise null.
        /// </summary>
        public static string RepairMyScriptsIfNeeded()
        {
            string myScripts = PathResolver.MyScriptsXml;
            if (!File.Exists(myScripts))
            {
                if (writeDefaultMyScripts())
                    Log.Information("My Scripts deployed from the default");
                return null;
            }

            try
            {
                new XmlDocument().Load(myScripts);
                return null;
            }
            catch (Exception exc) when (exc is XmlException || exc is IOException)
            {
                Log.Error(exc, "My Scripts file is unreadable");
            }

            if (!hasDefaultMyScripts())
                return "Your My Scripts file (" + myScripts + ") could not be read. No default is available to replace it.";

            string backup = backupMyScripts();
            if (backup == null)
                return "Your My Scripts file (" + myScripts + ") could not be read, and no backup of it could be written, so it was left as it is.";

            writeDefaultMyScripts();
            return "Your My Scripts file could not be read and has been replaced by the default My Scripts library." + Environment.NewLine + Environment.NewLine +
                   "The unreadable file was saved as " + backup + ".";
        }

        /// <summary>
        /// Replaces the user's My Scripts file by the shipped default after backing it up; nothing
        /// changes when the backup fails.
        /// </summary>
        public static bool ResetMyScriptsToDefault(out string message)
        {
            if (!hasDefaultMyScripts())
            {
                message = "No default My Scripts library ships with this version; My Scripts was not changed.";
                return false;
            }

            string backup = null;
            if (File.Exists(PathResolver.MyScriptsXml))
            {
                backup = backupMyScripts();
                if (backup == null)
                {
                    message = "The backup of your My Scripts file could not be written, so My Scripts was not reset.";
                    return false;
                }
            }

            writeDefaultMyScripts();
            // The library is compiled and loaded again, so only the default scripts are listed and run.
            FormulaSpace.Read(PathResolver.MyScriptsXml)?.Compile(PluginManager.GetCompiledFilename(PathResolver.MyScriptsXml));
            message = backup == null
                ? "My Scripts has been reset to the default."
                : "My Scripts has been reset to the default. Your previous file was saved as " + backup + ".";
            return true;
        }

        /// <summary>
        /// Puts back the shipped system chart scripts: the script library files of the
        /// application data and the system script libraries.
        /// </summary>
        public static bool RestoreSystemChartScripts(out string message)
        {
            int restored = 0;
            try
            {
                restored += extract(LocalAppDataPrefix + "Scripts/", Path.Combine(PathResolver.LocalAppDataRoot, "Scripts"), overwriteFiles: true);
                restored += copySystemScriptLibraries(overwriteFiles: true);
            }
            catch (Exception exc)
            {
                Log.Error(exc, "Restoring system chart scripts failed");
                message = "Restoring the system scripts failed: " + exc.Message;
                return restored > 0;
            }

            message = restored == 0
                ? "No system script files ship with this version; nothing was restored."
                : "Restored " + restored + " system script files.";
            return restored > 0;
        }

        #endregion

        /// <summary>
        /// Deletes the saved dock layouts of the pages, so each page opens with its designed
        /// layout.
        /// </summary>
        public static void DeleteDockLayouts()
        {
            foreach (string layout in new[]
                     {
                         PathResolver.AppEdgeClubActiveSymbolsLayoutXmlFilename, PathResolver.AppEntriesAndExitsDockLayoutXmlFilename,
                         PathResolver.AppReportsViewerUserControlDockLayoutXmlFilename, PathResolver.AppScriptLibraryGridLayoutXmlFilename,
                         PathResolver.AppSecurityChartDockLayoutXmlFilename, PathResolver.AppTemplatesDockLayoutXmlFilename,
                         PathResolver.AppTradeSimulationDockLayoutXmlFilename
                     })
            {
                try
                {
                    if (File.Exists(layout))
                        File.Delete(layout);
                }
                catch (IOException exc)
                {
                    Log.Warning(exc, "Dock layout {Layout} could not be deleted", layout);
                }
            }
        }

        #region Helpers

        private static Stream openAppDataZip()
        {
            return typeof(DeploymentHelper).Assembly.GetManifestResourceStream(AppDataZipResourceName);
        }

        // Entry names with forward slashes, whatever the zip was made with.
        private static List<string> appDataEntries(string prefix)
        {
            using (Stream zipStream = openAppDataZip())
            {
                if (zipStream == null)
                    return new List<string>();
                using (var zip = new ZipArchive(zipStream, ZipArchiveMode.Read))
                {
                    return zip.Entries
                        .Select(e => e.FullName.Replace('\\', '/'))
                        .Where(name => name.StartsWith(prefix, StringComparison.Ordinal) && !name.EndsWith("/", StringComparison.Ordinal))
                        .ToList();
                }
            }
        }

        private static string targetPath(string root, string relativeEntryName)
        {
            return Path.Combine(root, relativeEntryName.Replace('/', Path.DirectorySeparatorChar));
        }

        private static int extract(string prefix, string root, bool overwriteFiles)
        {
            int extracted = 0;
            using (Stream zipStream = openAppDataZip())
            {
                if (zipStream == null)
                {
                    Log.Error("The application data zip is missing from the program");
                    return 0;
                }
                using (var zip = new ZipArchive(zipStream, ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        string name = entry.FullName.Replace('\\', '/');
                        if (!name.StartsWith(prefix, StringComparison.Ordinal) || name.EndsWith("/", StringComparison.Ordinal))
                            continue;

                        string target = targetPath(root, name.Substring(prefix.Length));
                        if (!overwriteFiles && File.Exists(target))
                            continue;

                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        entry.ExtractToFile(target, true);
                        extracted++;
                    }
                }
            }
            return extracted;
        }

        private static IEnumerable<string> systemScriptLibraries()
        {
            return Directory.Exists(PathResolver.ProgramScriptsDir)
                ? Directory.GetFiles(PathResolver.ProgramScriptsDir, "*.dll")
                : new string[0];
        }

        private static int copySystemScriptLibraries(bool overwriteFiles)
        {
            int copied = 0;
            Directory.CreateDirectory(PathResolver.ChartScriptCompiledDir);
            foreach (string library in systemScriptLibraries())
            {
                string target = Path.Combine(PathResolver.ChartScriptCompiledDir, Path.GetFileName(library));
                if (!overwriteFiles && File.Exists(target))
                    continue;
                File.Copy(library, target, true);
                copied++;
            }
            return copied;
        }

        private static bool hasDefaultMyScripts()
        {
            return appDataEntries(MyScriptsEntry).Count > 0;
        }

        // The entry name is the whole prefix, so the default lands exactly at MyScriptsXml.
        private static bool writeDefaultMyScripts()
        {
            if (extract(MyScriptsEntry, PathResolver.MyScriptsXml, overwriteFiles: true) == 0)
                return false;
            // Written now, not at the zip's time, so a library compiled before is seen as older.
            File.SetLastWriteTimeUtc(PathResolver.MyScriptsXml, DateTime.UtcNow);
            return true;
        }

        // Returns the backup's path, or null when it could not be written.
        private static string backupMyScripts()
        {
            string backup = PathResolver.MyScriptsXml + "." + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".bak";
            try
            {
                File.Copy(PathResolver.MyScriptsXml, backup, true);
                return backup;
            }
            catch (Exception exc)
            {
                Log.Error(exc, "My Scripts backup failed");
                return null;
            }
        }

        private static void copyDirectory(string source, string destination)
        {
            if (!Directory.Exists(source))
                return;
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(destination, file.Substring(source.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }

        #endregion
    }
}
