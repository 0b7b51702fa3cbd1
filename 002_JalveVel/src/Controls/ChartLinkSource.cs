/*
 * Describes what a linked chart should show: a symbol and a date, given directly or taken from a
 * trade list item or an event date, along with layout settings and a data manager. Both Resolve
 * methods use the same priority: trade list item first, then event date, then the plain Symbol and
 * Date values.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Reports;

namespace JalveVel.Controls
{
    internal class ChartLinkSource
    {
        private string eventText = string.Empty;

        private string sourceId;

        private string symbol;

        private DateTime? date;

        private TradeListItem tradeListItem;

        private EventDate eventDate;

        private ChartLayoutSettings layoutSettings;
        private DataManagerBase dataManager;

        public string SourceId { get => this.sourceId; set => this.sourceId = value; }

        public string Symbol { get => this.symbol; set => this.symbol = value; }

        public DateTime? Date { get => this.date; set => this.date = value; }

        internal TradeListItem TradeListItem { get => this.tradeListItem; set => this.tradeListItem = value; }

        public EventDate EventDate { get => this.eventDate; set => this.eventDate = value; }

        public string EventText { get => this.eventText; set => this.eventText = value; }

        internal ChartLayoutSettings LayoutSettings { get => this.layoutSettings; set => this.layoutSettings = value; }

        /// <summary>
        /// When a trade list item and a Date are both set, the trade's entry date wins and Date is
        /// ignored.
        /// </summary>
        public DateTime? ResolveDateOfInterest()
        {
            DateTime? d = null;

            if (this.tradeListItem != null)
            {
                d = this.tradeListItem.EntryDate;
            }
            else if (this.eventDate != null)
            {
                d = eventDate.Date;
            }
            else
            {
                d = this.date;
            }

            return d;
        }

        /// <summary>
        /// A non-null event date with no entries returns an empty string, even if Symbol is set.
        /// With neither a trade nor an event date, Symbol is returned as is, null included.
        /// </summary>
        public string ResolveSymbol()
        {
            string s = string.Empty;

            if (this.tradeListItem != null)
            {
                s = this.tradeListItem.Symbol;
            }
            else if (this.eventDate != null)
            {
                // pick the first event...
                if (this.eventDate.Count > 0)
                {
                    s = this.eventDate[0].Symbol;
                }
            }
            else
            {
                s = this.symbol;
            }

            return s;
        }

        public DataManagerBase DataManager { get => this.dataManager; set => this.dataManager = value; }

    }
}
