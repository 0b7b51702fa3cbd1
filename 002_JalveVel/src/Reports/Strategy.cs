using System;
using System.Collections.Generic;
using System.Diagnostics;
using JalveVel.Core;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Reports
{
    /// <summary>
    /// One step of the Trade Simulation page's chain of results: the root strategy works on the
    /// scan's entry and exit events, and each strategy built on another (its RequiredStrategy)
    /// runs from that one's results once it has run. Running the root runs the whole chain, each
    /// strategy raising completed when its own results are ready.
    /// </summary>
    public class Strategy
    {
        private readonly List<Strategy> dependents = new List<Strategy>();

        protected Strategy()
        {
        }

        protected Strategy(Strategy requiredStrategy)
        {
            RequiredStrategy = requiredStrategy;
            requiredStrategy?.dependents.Add(this);
        }

        /// <summary>The strategy whose results this one works from; null for the root.</summary>
        protected Strategy RequiredStrategy { get; }

        public StrategySettings Settings { get; set; }

        /// <summary>The entry scan; a dependent strategy has its root's.</summary>
        public ScanInfo EntryScanInfo
        {
            get { return RequiredStrategy != null ? RequiredStrategy.EntryScanInfo : entryScanInfo; }
            set { entryScanInfo = value; }
        }
        private ScanInfo entryScanInfo;

        /// <summary>The exit scan; null when the exits come from the stops or the hold period.</summary>
        public ScanInfo ExitScanInfo
        {
            get { return RequiredStrategy != null ? RequiredStrategy.ExitScanInfo : exitScanInfo; }
            set { exitScanInfo = value; }
        }
        private ScanInfo exitScanInfo;

        /// <summary>The price data of the run under way.</summary>
        protected DataManagerBase DataManager
        {
            get { return RequiredStrategy != null ? RequiredStrategy.DataManager : dataManager; }
        }
        private DataManagerBase dataManager;

        /// <summary>The progress sink of the run under way; null when nobody listens.</summary>
        protected IProgress<TaskProgressData> Progress
        {
            get { return RequiredStrategy != null ? RequiredStrategy.Progress : progress; }
        }
        private IProgress<TaskProgressData> progress;

        public event EventHandler<StrategyCompletedEventArgs> completed;

        /// <summary>
        /// Runs this strategy on the bars of the data manager, then every strategy built on it.
        /// </summary>
        public void DoExecuteRootStrategy(IProgress<TaskProgressData> progress, DataManagerBase dataManager)
        {
            this.progress = progress;
            this.dataManager = dataManager;
            executeChain();
        }

        private void executeChain()
        {
            Stopwatch sw = Stopwatch.StartNew();
            Execute();
            sw.Stop();
            completed?.Invoke(this, new StrategyCompletedEventArgs(sw.ElapsedMilliseconds));
            foreach (Strategy dependent in dependents)
                dependent.executeChain();
        }

        /// <summary>Works out this strategy's results; overrides call the base first.</summary>
        protected virtual void Execute()
        {
        }

        protected void ReportProgress(int percentComplete, string text)
        {
            Progress?.Report(new TaskProgressData { PercentComplete = percentComplete, CurrentText = text });
        }
    }
}
