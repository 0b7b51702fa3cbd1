/*
 * Cuts each date's events down to N by giving every event a random key, sorting by that key and
 * truncating, which leaves a random sample.
 */
using System;
using System.ComponentModel;
using System.Linq;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Edge.Selectors
{
    /// <summary>
    /// Keeps N events of each date picked at random, a different sample on every run.
    /// </summary>
    [DisplayName("Random N")]
    public class RandomN : EventSelector
    {
        private static readonly Random random = new Random();

        [Category("Selection")]
        [Description("How many events of each date to keep.")]
        public int N { get; set; } = 10;

        public override void SelectEvents(EventDate eventDate, DataManagerBase dataManager)
        {
            if (eventDate.Count <= N)
                return;
            int[] keys;
            // The single Random is static and shared by every instance, and Random is not
            // thread-safe, so the keys are drawn under a lock.
            lock (random)
                keys = Enumerable.Range(0, eventDate.Count).Select(_ => random.Next()).ToArray();
            int i = 0;
            foreach (EdgeEvent ee in eventDate)
                ee["random"] = (double)keys[i++];
            eventDate.SortByEventValue("random", SortDirection.Ascending);
            eventDate.Truncate(N);
        }
    }
}
