using System;
using JalveVel.Controls;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel
{
    /// <summary>
    /// A symbol picked in a workbook, chart or list, with what goes with the pick: the date or the
    /// trade clicked, the bars it came from, and the chart layout to show it in.
    /// </summary>
    public class SymbolClickedEventArgs : EventArgs
    {
        /// <summary>
        /// Why the symbol was picked.
        /// </summary>
        public enum SymbolClickedPurpose
        {
            None,
            Add,
            Layout,
            ChartEventDateRange,
            SymbolSelectedFromExcelWorkbook
        }

        public string Symbol { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// A plain pick (a report row, a symbol list) asks the charts to show it: Layout.
        /// </summary>
        public SymbolClickedPurpose Purpose { get; set; } = SymbolClickedPurpose.Layout;

        /// <summary>
        /// The date clicked; DateTime.MinValue or null for none.
        /// </summary>
        public DateTime? Date { get; set; }

        public DateTime? EntryDate { get; set; }
        public double? EntryPrice { get; set; }
        public DateTime? ExitDate { get; set; }
        public double? ExitPrice { get; set; }
        public object ExitReason { get; set; }
        public string ExitReasonText { get; set; }

        /// <summary>
        /// The text shown on the chart at the event's bar.
        /// </summary>
        public string EventAnnotationText { get; set; }

        public IDataProvider DataProvider { get; set; }
        public DataManagerBase DataManager { get; set; }
        internal ChartLayoutSettings ChartLayoutSettings { get; set; }
    }
}
