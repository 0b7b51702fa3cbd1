using System;
using JalveVel.Core;
using JalveVel.Edge.Scripting.DataProvider;
using Serilog;

namespace JalveVel.Edge.Selectors
{
    /// <summary>
    /// Runs an event selector over events already found (read from a report, say): each date of
    /// the input within the dates is copied and the selector keeps its pick of the date's events.
    /// </summary>
    public class TaskGroupScan
    {
        private readonly EventSelector selector;
        private readonly SimulationDateCollection dates;
        private readonly EventDateCollection inputEvents;
        private readonly DataManagerBase dataManager;

        public TaskGroupScan(EventSelector selector, SimulationDateCollection dates, EventDateCollection inputEvents, DataManagerBase dataManager)
        {
            this.selector = selector;
            this.dates = dates;
            this.inputEvents = inputEvents;
            this.dataManager = dataManager;
        }

        /// <summary>
        /// The selected events, one date for each input date in the range that keeps an event.
        /// </summary>
        public EventDateCollection OutputEvents { get; private set; } = new EventDateCollection();

        public void TaskStart(IProgress<TaskProgressData> progress)
        {
            EventDateCollection output = new EventDateCollection();
            int done = 0;
            foreach (EventDate input in inputEvents)
            {
                done++;
                if (dates != null && !dates.Contains(input.Date))
                    continue;

                EventDate ed = new EventDate(input.Date);
                foreach (EdgeEvent ee in input)
                    ed.Add(ee.Copy(ed));
                selector?.SelectEvents(ed, dataManager);
                if (ed.Count > 0)
                    output.Add(ed);
                progress?.Report(new TaskProgressData { PercentComplete = done * 100 / Math.Max(1, inputEvents.Count), CurrentText = "Selecting events of " + input.Date.ToShortDateString() });
            }
            output.SortByDate(SortDirection.Ascending);
            OutputEvents = output;
            Log.Debug("Group scan with {Selector} kept {Dates} dates of {Input}", selector?.GetType().Name, output.Count, inputEvents.Count);
        }
    }
}
