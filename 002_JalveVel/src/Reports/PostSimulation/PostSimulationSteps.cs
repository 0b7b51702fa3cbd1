using System;
using System.IO;
using System.Xml.Serialization;
using JalveVel.Core;

namespace JalveVel.Reports.PostSimulation
{
    /// <summary>
    /// The actions run after each trade simulation (and on demand on a simulation report): a
    /// Monte Carlo analysis of the trade list, as the batch simulation does after each run, with
    /// the Monte Carlo settings of the batch. Kept in the application state folder.
    /// </summary>
    [Serializable]
    public class PostSimulationSteps
    {
        public bool RunMonteCarlo { get; set; }

        public int TradesPerSimulation { get; set; } = 100;

        public int NumberOfRuns { get; set; } = 1000;

        public bool VaryFixedFraction { get; set; }

        /// <summary>Whether any action is enabled.</summary>
        [XmlIgnore]
        public bool AnyEnabled => RunMonteCarlo;

        private static string Filename => Path.Combine(PathResolver.ApplicationStateDir, "PostSimulationSteps.xml");

        /// <summary>The saved actions; none enabled when nothing was saved or the file can't be read.</summary>
        public static PostSimulationSteps Load()
        {
            try
            {
                if (File.Exists(Filename))
                {
                    using (var reader = File.OpenText(Filename))
                        return (PostSimulationSteps)new XmlSerializer(typeof(PostSimulationSteps)).Deserialize(reader);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidOperationException || ex is UnauthorizedAccessException)
            {
                Serilog.Log.Warning(ex, "Post-simulation actions could not be read from {File}", Filename);
            }
            return new PostSimulationSteps();
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Filename));
            using (var writer = File.CreateText(Filename))
                new XmlSerializer(typeof(PostSimulationSteps)).Serialize(writer, this);
        }
    }
}
