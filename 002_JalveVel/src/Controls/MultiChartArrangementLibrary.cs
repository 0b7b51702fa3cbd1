using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using JalveVel.Core;
using Serilog;

namespace JalveVel.Controls
{
    /// <summary>
    /// The multi-chart arrangements: the user's saved ones (MyChartArrangements.xml in the user's
    /// chart layouts folder), the program's (ChartArrangements.xml in its config folder) and the
    /// one in use when the charts last closed (LastChartArrangement.xml in the state folder). A
    /// restore of the last state is bracketed by a marker file, so that a restore that brought the
    /// program down is not tried again: the state is then put aside as quarantined.
    /// </summary>
    internal static class MultiChartArrangementLibrary
    {
        private static string myArrangementsFile => Path.Combine(PathResolver.UserChartLayoutsConfigDir, "MyChartArrangements.xml");
        private static string systemArrangementsFile => Path.Combine(PathResolver.ApplicationConfigDir, "ChartArrangements.xml");
        private static string savedStateFile => Path.Combine(PathResolver.ApplicationStateDir, "LastChartArrangement.xml");
        private static string restoreMarkerFile => savedStateFile + ".restoring";

        /// <summary>The arrangement in use when the charts last closed; null when there is none or its restore failed before.</summary>
        public static XElement LoadSavedState()
        {
            if (File.Exists(restoreMarkerFile))
            {
                QuarantineSavedState("the last restore did not finish");
                return null;
            }
            if (!File.Exists(savedStateFile))
            {
                return null;
            }
            try
            {
                return XElement.Load(savedStateFile);
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Unable to read the saved chart arrangement {Path}", savedStateFile);
                QuarantineSavedState("unreadable");
                return null;
            }
        }

        public static void SaveCurrentState(XElement chartArrangement)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(savedStateFile));
            chartArrangement.Save(savedStateFile);
        }

        public static void BeginRestoreAttempt()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(restoreMarkerFile));
            File.WriteAllText(restoreMarkerFile, DateTime.Now.ToString("o"));
        }

        public static void EndRestoreAttempt()
        {
            if (File.Exists(restoreMarkerFile))
            {
                File.Delete(restoreMarkerFile);
            }
        }

        /// <summary>Moves the saved state aside (to .quarantined) so that the next start begins with one chart.</summary>
        public static void QuarantineSavedState(string reason)
        {
            Log.Warning("Saved chart arrangement quarantined: {Reason}", reason);
            try
            {
                if (File.Exists(savedStateFile))
                {
                    string target = savedStateFile + ".quarantined";
                    if (File.Exists(target))
                    {
                        File.Delete(target);
                    }
                    File.Move(savedStateFile, target);
                }
                EndRestoreAttempt();
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Unable to quarantine the saved chart arrangement");
            }
        }

        /// <summary>The user's arrangements, then the program's.</summary>
        public static IEnumerable<XElement> GetAllArrangements()
        {
            return load(myArrangementsFile).Concat(load(systemArrangementsFile));
        }

        public static XElement GetChartArrangement(string category, string name)
        {
            return GetAllArrangements().FirstOrDefault(a =>
                string.Equals((string)a.Attribute("Name"), name, StringComparison.OrdinalIgnoreCase)
                && (string.IsNullOrEmpty(category) || string.Equals((string)a.Attribute("Category"), category, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>Adds the arrangement to the user's, replacing one of the same name.</summary>
        public static void SaveMyArrangement(XElement chartArrangement)
        {
            string name = (string)chartArrangement.Attribute("Name");
            XElement root = new XElement("ChartArrangements", load(myArrangementsFile)
                .Where(a => !string.Equals((string)a.Attribute("Name"), name, StringComparison.OrdinalIgnoreCase)));
            root.Add(chartArrangement);
            Directory.CreateDirectory(Path.GetDirectoryName(myArrangementsFile));
            root.Save(myArrangementsFile);
        }

        private static List<XElement> load(string path)
        {
            if (!File.Exists(path))
            {
                return new List<XElement>();
            }
            try
            {
                return XElement.Load(path).Elements("ChartArrangement").ToList();
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Unable to read chart arrangements from {Path}", path);
                return new List<XElement>();
            }
        }
    }
}
