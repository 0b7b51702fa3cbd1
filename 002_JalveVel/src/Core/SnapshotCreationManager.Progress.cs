using System;
using System.IO;

namespace JalveVel.Core
{
    public sealed partial class SnapshotCreationManager
    {
        /// <summary>
        /// Writes the snapshot into the user's snapshots folder, named after the definition's
        /// user filename, and returns its file.
        /// </summary>
        public string CreateSnapshotFromSnapshotDefinition(SnapshotDefinition definition, IProgress<TaskProgressData> progress)
        {
            string name = Path.GetFileNameWithoutExtension(definition.SnapshotUserFilename ?? "Snapshot");
            string filename = Path.Combine(PathResolver.UserSnapshotsDir, name + SnapshotInfoProxy.Extension);
            return CreateSnapshot(definition, filename, (percent, text) => progress?.Report(new TaskProgressData { CurrentText = text, PercentComplete = percent }));
        }

    }
}
