using System;
using System.Collections.Generic;
using System.Linq;
using JalveVel.Edge;

namespace JalveVel.Core
{
    /// <summary>
    /// Builds the equal-weight index of every symbol of a snapshot (see TaskCreateIndexOfSymbols),
    /// named for the snapshot file.
    /// </summary>
    public class TaskCreateIndex : TaskBase
    {
        readonly string snapshotFilename;

        public TaskCreateIndex(string snapshotFilename)
        {
            this.snapshotFilename = snapshotFilename;
        }

        /// <summary>
        /// The index made by TaskStart; null when no symbol of the snapshot has bars.
        /// </summary>
        public BarSeries IndexSeries { get; private set; }

        protected override string DisplayName => "Create Index";

        protected override bool DoTask()
        {
            SnapshotInfoProxy snapshot = new SnapshotInfoProxy(snapshotFilename);
            TaskCreateIndexOfSymbols task = new TaskCreateIndexOfSymbols
            {
                Snapshot = snapshot,
                Symbols = new HashSet<string>(snapshot.SymbolInfos.Select(s => s.Symbol), StringComparer.OrdinalIgnoreCase)
            };
            task.TaskStart(progress);
            IndexSeries = task.IndexSeries;
            if (IndexSeries != null)
                IndexSeries.Name = System.IO.Path.GetFileNameWithoutExtension(snapshotFilename);
            return false;
        }
    }
}
