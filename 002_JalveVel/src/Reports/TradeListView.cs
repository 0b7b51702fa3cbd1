/*
 * Shows the trades of the last simulation in a read-only DevExpress grid and turns a focused row
 * into the base view's click events. UpdateView rebinds the grid to a fresh copy of the strategy's
 * trade list on each refresh, and raiseClicked builds one set of event arguments from the focused
 * trade for both the single and the double click.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using JalveVel.Core;

namespace JalveVel.Reports
{
    /// <summary>
    /// The trade list of the last simulation in a grid, a trade a row. Clicking a row raises
    /// TradeListItemClicked and SymbolClicked (to chart the trade); a double click raises
    /// SymbolDoubleClicked.
    /// </summary>
    internal class TradeListView : EdgeView
    {
        private readonly GridControl gridControl;
        private readonly GridView gridView;

        internal TradeListView(TradeSimulationStrategy strategy) : base(strategy)
        {
            gridControl = new GridControl { Dock = DockStyle.Fill };
            gridView = new GridView();
            gridView.OptionsBehavior.Editable = false;
            gridControl.MainView = gridView;
            gridView.RowClick += (s, e) => raiseClicked(false);
            gridView.DoubleClick += (s, e) => raiseClicked(true);
            Controls.Add(gridControl);
        }

        /// <summary>
        /// Null when the base view's strategy is not a TradeSimulationStrategy; UpdateView then
        /// binds an empty list.
        /// </summary>
        private TradeSimulationStrategy TradeSimulationStrategy => Strategy as TradeSimulationStrategy;

        internal override int ViewId => (int)ViewsType.TradeList;

        internal override string Title => "Trade List";

        protected override void UpdateView()
        {
            base.UpdateView();
            // The grid is bound to a copy, so later changes to the strategy's list leave the shown
            // rows alone until the next update.
            gridControl.DataSource = new List<TradeListItem>(TradeSimulationStrategy?.TradeList ?? new List<TradeListItem>());
            gridView.BestFitColumns();
        }

        private void raiseClicked(bool doubleClick)
        {
            // With no focused row, or a row that is not a TradeListItem, no event is raised.
            if (!(gridView.GetFocusedRow() is TradeListItem item))
                return;
            // Date is the entry date, so a charted trade opens on the bar it was entered.
            var args = new SymbolClickedEventArgs
            {
                Symbol = item.Symbol,
                Date = item.EntryDate,
                EntryDate = item.EntryDate,
                EntryPrice = item.EntryPrice,
                ExitDate = item.ExitDate,
                ExitPrice = item.ExitPrice,
                ExitReason = item.ExitReason,
                ExitReasonText = item.ExitReasonText,
            };
            // A double click raises only SymbolDoubleClicked, never TradeListItemClicked or
            // SymbolClicked.
            if (doubleClick)
            {
                RaiseSymbolDoubleClicked(this, args);
                return;
            }
            RaiseTradeListItemClicked(this, new TradeListItemClickedEventArgs(item));
            RaiseSymbolClicked(this, args);
        }
    }
}
