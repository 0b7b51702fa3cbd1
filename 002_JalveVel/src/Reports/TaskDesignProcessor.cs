/*
 * Scans every symbol in parallel, each worker producing its symbol's entry and exit bars together
 * with the selector's values on each bar. The per-symbol results are gathered in a concurrent
 * dictionary and then merged on one thread, in sorted symbol order, into date-keyed collections.
 * The optional group filter then prunes each date, and dates left empty are dropped before
 * sorting. SelectorSettings must be set, and must pass Validate and carry a data manager, before
 * TaskStart. SeriesResults and ScriptedExitEvents are replaced only at the end of a run that
 * completes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using Serilog;

namespace JalveVel.Reports
{
    /// <summary>
    /// Runs a scan: the series selector over every symbol's bars, keeping the bars of the
    /// simulation dates that every pre-selector (price and volume filter) also picks, then the
    /// event selector over each date's events. SeriesResults holds the events by date in
    /// ascending order; a script with its own exit events gives them in ScriptedExitEvents.
    /// </summary>
    public class TaskDesignProcessor
    {
        public const string NoSymbolsMessage = "The selected symbol list has no checked symbols. Check at least one symbol in the symbol list before running the scan.";
        public const string NoScriptMessage = "Cannot run the scan without a chart script. Please add a chart script to the Signal Design section.";

        public SelectorSettings SelectorSettings { get; set; }

        public EventDateCollection SeriesResults { get; private set; } = new EventDateCollection();

        public EventDateCollection ScriptedExitEvents { get; private set; }

        /// <summary>
        /// The run's time in milliseconds.
        /// </summary>
        public double Duration { get; private set; }

        /// <summary>
        /// Throws InvalidOperationException with the message the page shows when the settings
        /// cannot run: no series selector, or no symbols.
        /// </summary>
        public static void Validate(SelectorSettings settings)
        {
            if (settings?.BaseFilterPrototype == null)
                throw new InvalidOperationException(NoScriptMessage);
            if (settings.RuntimeSymbols?.RunList == null || settings.RuntimeSymbols.RunList.Count == 0)
                throw new InvalidOperationException(NoSymbolsMessage);
        }

        public void TaskStart(IProgress<TaskProgressData> progress)
        {
            SelectorSettings ss = SelectorSettings;
            Validate(ss);
            // Checked after Validate, so the script and symbol messages come first.
            DataManagerBase dm = ss.DataManager ?? throw new InvalidOperationException("The scan has no price data to run on.");
            Stopwatch sw = Stopwatch.StartNew();

            // Sorting ignores case, so symbols are merged in the same order on every run, whatever
            // order the threads finish in.
            List<string> symbols = ss.RuntimeSymbols.RunList.OrderBy(s => s, StringComparer.OrdinalIgnoreCase).ToList();
            // Keys ignore case, like the sort comparer, so the TryGetValue in the merge finds
            // every stored symbol.
            ConcurrentDictionary<string, SymbolEvents> found = new ConcurrentDictionary<string, SymbolEvents>(StringComparer.OrdinalIgnoreCase);
            ConcurrentQueue<Exception> errors = new ConcurrentQueue<Exception>();
            int done = 0;

            // All workers share ss and dm, so the selectors and the data manager are called from
            // several threads at once.
            Parallel.ForEach(symbols, new ParallelOptions { MaxDegreeOfParallelism = Math.Max(1, Environment.ProcessorCount) }, symbol =>
            {
                try
                {
                    SymbolEvents events = scanSymbol(ss, dm, symbol);
                    // A symbol without bars leaves no entry, and the merge skips it.
                    if (events != null)
                        found[symbol] = events;
                }
                catch (InvalidOperationException ex)
                {
                    // Kept instead of logged, because it stops the scan only when no symbol at all
                    // produced results.
                    errors.Enqueue(ex);
                }
                catch (Exception ex)
                {
                    // Any other failure costs only this symbol.
                    Log.Warning(ex, "Scan of {Symbol} failed", symbol);
                }
                // Counted after success and failure alike, so the last symbol reports 100. For
                // example, the 3rd of 8 reports 3*100/8 = 37 by integer division.
                int n = System.Threading.Interlocked.Increment(ref done);
                progress?.Report(new TaskProgressData { PercentComplete = n * 100 / symbols.Count, CurrentText = "Scanning " + symbol });
            });

            // A selector that cannot run at all (a script missing from the library) stops the scan.
            if (found.Count == 0 && errors.TryPeek(out Exception first))
                throw first;

            EventDateCollection results = new EventDateCollection();
            EventDateCollection exits = null;
            // Scripted when any symbol's selection was scripted.
            bool scripted = found.Values.Any(e => e.IsScripted);
            foreach (string symbol in symbols)
            {
                SymbolEvents events;
                if (!found.TryGetValue(symbol, out events))
                    continue;
                addEvents(results, symbol, events.Entries);
                if (events.Exits != null)
                {
                    // Created on the first symbol whose selector gives exit events, so it stays
                    // null when none does.
                    exits = exits ?? new EventDateCollection();
                    addEvents(exits, symbol, events.Exits);
                }
            }

            if (ss.GroupFilterPrototype != null)
            {
                // The group filter sees all symbols of a date at once, which is why it runs after
                // the merge. Dates it leaves empty are removed next.
                foreach (EventDate ed in results)
                    ss.GroupFilterPrototype.SelectEvents(ed, dm);
                // Walks backwards so that RemoveAt does not shift indexes still to be visited.
                for (int i = results.Count - 1; i >= 0; i--)
                {
                    if (results[i].Count == 0)
                        results.RemoveAt(i);
                }
            }

            // Sorting comes after the merge and the filter, because dates are added in the order
            // each symbol's bars are reached.
            results.SortByDate(SortDirection.Ascending);
            results.ScriptedEntryEvents = scripted;
            results.ScriptedExitEvents = exits != null;
            if (exits != null)
            {
                exits.SortByDate(SortDirection.Ascending);
                exits.ScriptedExitEvents = true;
            }

            SeriesResults = results;
            ScriptedExitEvents = exits;
            sw.Stop();
            Duration = sw.ElapsedMilliseconds;
            Log.Information("Scan of {Symbols} symbols with {Selector} gave {Events} events on {Dates} dates in {Ms} ms",
                symbols.Count, ss.BaseFilterPrototype, results.GetTotalEventCount(), results.Count, sw.ElapsedMilliseconds);
        }

        private static void addEvents(EventDateCollection edc, string symbol, List<KeyValuePair<DateTime, Dictionary<string, double>>> events)
        {
            foreach (var pair in events)
            {
                // A null from the date indexer means the date is new, so it is created and added.
                EventDate ed = edc[pair.Key];
                if (ed == null)
                {
                    ed = new EventDate(pair.Key);
                    edc.Add(ed);
                }
                EdgeEvent ee = new EdgeEvent(ed, symbol);
                // Each event gets its own copy of the bar's values; the dictionary is shared with
                // any exit on the same bar but only read here.
                foreach (var value in pair.Value)
                    ee[value.Key] = value.Value;
                ed.Add(ee);
            }
        }

        /// <summary>
        /// One symbol's result, built on a single worker and read only after Parallel.ForEach
        /// returns, so its lists need no locking. Exits stays null unless the selection has exit
        /// events.
        /// </summary>
        private sealed class SymbolEvents
        {
            public bool IsScripted;
            public List<KeyValuePair<DateTime, Dictionary<string, double>>> Entries = new List<KeyValuePair<DateTime, Dictionary<string, double>>>();
            public List<KeyValuePair<DateTime, Dictionary<string, double>>> Exits;
        }

        // The symbol's events: the bars of the simulation dates the series selector and every
        // pre-selector pick. Null when the symbol has no bars.
        private static SymbolEvents scanSymbol(SelectorSettings ss, DataManagerBase dm, string symbol)
        {
            IDataProvider data = dm.GetData(symbol);
            if (data == null || data.Count == 0)
                return null;

            // The values FromOADate reads below, one OLE Automation date per bar.
            double[] dates = data["DATE"];
            SeriesSelection selection = ss.BaseFilterPrototype.Select(data);
            // Null pre-selectors are skipped, and without any, filters.All is true for every bar.
            List<SeriesSelection> filters = (ss.PreSelectors ?? new List<SeriesSelector>()).Where(p => p != null).Select(p => p.Select(data)).ToList();

            SymbolEvents result = new SymbolEvents { IsScripted = selection.IsScripted };
            if (selection.ExitEvents != null)
                result.Exits = new List<KeyValuePair<DateTime, Dictionary<string, double>>>();

            for (int i = 0; i < data.Count; i++)
            {
                // Bars beyond the date series or with a NaN date are skipped.
                if (dates == null || i >= dates.Length || double.IsNaN(dates[i]))
                    continue;
                // .Date drops any time of day, so the bar matches SimulationDates and groups with
                // its day.
                DateTime date = DateTime.FromOADate(dates[i]).Date;
                // With no SimulationDates, every dated bar is considered.
                if (ss.SimulationDates != null && !ss.SimulationDates.Contains(date))
                    continue;

                // An entry needs the series selector and every pre-selector on this bar. An exit
                // needs only the selector's exit events.
                bool entry = selection.Events[i] && filters.All(f => f.Events[i]);
                bool exit = selection.ExitEvents != null && selection.ExitEvents[i];
                if (!entry && !exit)
                    continue;

                Dictionary<string, double> values = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
                foreach (var v in selection.Values)
                {
                    // NaN values and series shorter than the bars are left out, so a bar's
                    // dictionary may lack some keys.
                    if (i < v.Value.Length && !double.IsNaN(v.Value[i]))
                        values[v.Key] = v.Value[i];
                }
                if (entry)
                    result.Entries.Add(new KeyValuePair<DateTime, Dictionary<string, double>>(date, values));
                if (exit)
                    result.Exits.Add(new KeyValuePair<DateTime, Dictionary<string, double>>(date, values));
            }
            return result;
        }
    }
}
