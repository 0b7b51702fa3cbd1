/*
 * Simulates a portfolio over a scan's events and collects the closed trades and a daily equity
 * table. Run groups the entry signals by date and the exit events by symbol and day. It loads each
 * symbol's bars and any stop or target script lines once into a SymbolData cache, then walks the
 * dates, moving signals into PendingEntry, entries into open Positions, and exits into the trade
 * list. The cash field is shared by enter and close: enter debits it, close credits it, and
 * markToMarket reads it with the open positions. Trades and DailyEquity hold results only after
 * Run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Reports.Stop;

namespace JalveVel.Reports
{
    /// <summary>
    /// Trades the entry (and exit) events of a scan on a portfolio, bar by bar over the union of
    /// the symbols' dates. On each date: the exits due at the open, the entries due at the open,
    /// the stops and targets inside the bar (the stop first when both are touched), the exits at
    /// the close, the market timing model, the conditional entries at the close, then the new
    /// signals; then the equity is marked at the close. Cash is debited with a long's cost and credited with a short's proceeds, a
    /// commission on each side; the equity is the cash plus the longs less the shorts at the close.
    /// </summary>
    internal sealed class TradeSimulator
    {
        /// <summary>The event value that sizes a trade when UseEventWeight is on: a fraction of equity.</summary>
        internal const string WeightName = "SIM_WEIGHT";
        /// <summary>
        /// Event value names read when UseScriptedEntryAndExitScript is on. A NaN or non-positive
        /// value is ignored, and the bar's own price is used.
        /// </summary>
        internal const string EntryPriceName = "LongEntryPrice";
        internal const string ExitPriceName = "LongExitPrice";

        private readonly TradeSimulationSettings settings;
        private readonly DataManagerBase dataManager;
        /// <summary>
        /// The per-symbol cache is case-insensitive, so signals that differ only in case share one
        /// bar series and one set of script lines.
        /// </summary>
        private readonly Dictionary<string, SymbolData> symbols = new Dictionary<string, SymbolData>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Positions still held. close removes a position here and appends its item to trades.
        /// </summary>
        private readonly List<Position> open = new List<Position>();
        private readonly List<TradeListItem> trades = new List<TradeListItem>();
        /// <summary>
        /// 1 for long and -1 for short. Multiplying a price difference by it lets one comparison
        /// serve both sides: direction * (price - entry) &gt; 0 always means a gain.
        /// </summary>
        private readonly int direction;
        private double cash;

        internal TradeSimulator(TradeSimulationSettings settings, DataManagerBase dataManager)
        {
            this.settings = settings;
            this.dataManager = dataManager;
            direction = settings.Side == Side.Short ? -1 : 1;
        }

        internal List<TradeListItem> Trades => trades;

        /// <summary>Date, Equity Close, Max Open Trades, Cumulative Return %, Drawdown %: a row a date.</summary>
        internal DataTable DailyEquity { get; private set; }

        /// <summary>
        /// Runs the simulation from..to (either null for no bound) on the symbols of the entry
        /// events (only those of inclusionSymbols when given).
        /// </summary>
        internal void Run(EventDateCollection entries, EventDateCollection exits, DateTime? from, DateTime? to,
            HashSet<string> inclusionSymbols, IProgress<TaskProgressData> progress)
        {
            // Cash and the equity table are reset on every run. With no entry events, Run returns
            // with an empty table and no trades.
            cash = settings.StartingEquity;
            DailyEquity = newEquityTable();
            if (entries == null || entries.Count == 0)
                return;

            DateTime first = from ?? DateTime.MinValue;
            // A to date covers its whole day: it becomes the last tick of that day, so signals
            // stamped later that day still count.
            DateTime last = to.HasValue ? to.Value.Date.AddDays(1).AddTicks(-1) : DateTime.MaxValue;

            // Signals and exit events by date and symbol.
            var signals = new SortedDictionary<DateTime, List<EdgeEvent>>();
            foreach (EventDate ed in entries)
            {
                if (ed.Date < first || ed.Date > last)
                    continue;
                foreach (EdgeEvent ee in ed)
                {
                    // An empty inclusion set filters nothing, just like a null one.
                    if (inclusionSymbols != null && inclusionSymbols.Count > 0 && !inclusionSymbols.Contains(ee.Symbol))
                        continue;
                    // Keyed by the date part only, so signals from different times of day fall on
                    // the same bar.
                    if (!signals.TryGetValue(ed.Date.Date, out List<EdgeEvent> list))
                        signals[ed.Date.Date] = list = new List<EdgeEvent>();
                    list.Add(ee);
                    // Only symbols with a kept signal are loaded, so only their bars make up the
                    // simulated calendar.
                    loadSymbol(ee.Symbol);
                }
            }
            var exitEvents = new Dictionary<(string, DateTime), EdgeEvent>();
            if (exits != null)
            {
                foreach (EventDate ed in exits)
                {
                    foreach (EdgeEvent ee in ed)
                        exitEvents[(ee.Symbol.ToUpperInvariant(), ed.Date.Date)] = ee;
                }
            }

            Dictionary<DateTime, bool> riskOff = loadRiskOff();

            // The calendar is the sorted union of the loaded symbols' bar dates inside the range.
            // A symbol with no bars adds no dates.
            List<DateTime> dates = symbols.Values.Where(s => s.Bars != null)
                .SelectMany(s => s.Bars.Date).Select(d => d.Date)
                .Where(d => d >= first.Date && d <= last).Distinct().OrderBy(d => d).ToList();

            var pendingEntries = new List<PendingEntry>();
            var riskOffExited = new List<PendingEntry>();
            bool wasRiskOff = false;
            // The peak starts at the starting equity, so a loss on the first day already shows as
            // a drawdown.
            double peak = settings.StartingEquity;

            for (int t = 0; t < dates.Count; t++)
            {
                DateTime date = dates[t];
                // Reports about every twentieth of the dates. Math.Max avoids a modulo by zero
                // when there are fewer than 20 dates.
                if (progress != null && t % Math.Max(1, dates.Count / 20) == 0)
                    progress.Report(new TaskProgressData { PercentComplete = t * 100 / dates.Count, CurrentText = "Simulating " + date.ToShortDateString() });

                // 1. Exits due at the open: those scheduled on the bar before, and the first
                // profitable or unprofitable open.
                foreach (Position p in open.ToList())
                {
                    int i = p.Data.IndexOf(date);
                    // A position is skipped when its symbol has no bar today or today is its entry
                    // bar, since an exit at the entry bar's open cannot happen.
                    if (i < 0 || i <= p.EntryIndex)
                        continue;
                    double o = p.Data.Bars.Open[i];
                    // ExitAtOpen was set on the previous bar by checkCloseExits. For a long
                    // entered at 10 with the first profitable open stop on, an open of 10.2 gives
                    // direction * 0.2 > 0, and the trade exits at 10.2.
                    if (p.ExitAtOpen != TradeExitReason.None)
                        close(p, i, o, p.ExitAtOpen, true);
                    else if (settings.UseFirstProfitableOpenStop && direction * (o - p.Item.EntryPrice) > 0)
                        close(p, i, o, TradeExitReason.FirstProfitableOpen, true);
                    else if (settings.UseFirstUnprofitableOpenStop && direction * (o - p.Item.EntryPrice) < 0)
                        close(p, i, o, TradeExitReason.FirstUnprofitableOpen, true);
                }

                // 2. Entries due at the open.
                foreach (PendingEntry pe in pendingEntries.ToList())
                {
                    int i = pe.Data.IndexOf(date);
                    // Conditional entries are left for step 6 at the close. Entries whose symbol
                    // has no bar today wait for a later date.
                    if (i < 0 || pe.Conditional)
                        continue;
                    pendingEntries.Remove(pe);
                    // Uses the scripted entry price when there is one, otherwise the bar's open.
                    double price = scriptedEntryPrice(pe.Event) ?? pe.Data.Bars.Open[i];
                    enter(pe, i, price, true);
                }

                // 3. Stops and targets inside the bar, 4. exits at the close.
                foreach (Position p in open.ToList())
                {
                    int i = p.Data.IndexOf(date);
                    // A position entered at this bar's close is skipped today, because the bar's
                    // range lies before its entry. A position entered at this open is checked
                    // against this bar.
                    if (i < 0 || (i == p.EntryIndex && !p.EnteredAtOpen))
                        continue;
                    // Once a stop or target has closed the position, the close exits are not
                    // checked.
                    if (checkStopsAndTargets(p, i))
                        continue;
                    checkCloseExits(p, i, date, exitEvents);
                }

                // 5. The market timing model.
                bool isRiskOff = riskOff != null && riskOff.TryGetValue(date, out bool off) && off;
                if (isRiskOff)
                {
                    foreach (Position p in open.ToList())
                    {
                        // Positions in excluded symbols are kept through risk-off.
                        if (settings.RiskOffSettings.ExcludedSymbols.Contains(p.Item.Symbol, StringComparer.OrdinalIgnoreCase))
                            continue;
                        int i = p.Data.IndexOf(date);
                        if (i < 0)
                            continue;
                        close(p, i, p.Data.Bars.Close[i], TradeExitReason.RiskOff, false);
                        // Unless the mode is WaitForNewEntry, the closed position is remembered so
                        // it can be re-entered when the model turns risk-on again.
                        if (settings.RiskOffSettings.ReentryMode != RiskOffReentryMode.WaitForNewEntry)
                            riskOffExited.Add(new PendingEntry { Event = p.Event, Data = p.Data });
                    }
                    // Pending entries are dropped unless their symbol is excluded, so no new
                    // trades start while risk-off.
                    pendingEntries.RemoveAll(pe => !settings.RiskOffSettings.ExcludedSymbols.Contains(pe.Data.Symbol, StringComparer.OrdinalIgnoreCase));
                }
                else if (wasRiskOff)
                {
                    // Back to risk-on: the positions the model closed are bought back at this close.
                    foreach (PendingEntry pe in riskOffExited)
                    {
                        int i = pe.Data.IndexOf(date);
                        if (i >= 0)
                            enter(pe, i, pe.Data.Bars.Close[i], false);
                    }
                    riskOffExited.Clear();
                }
                wasRiskOff = isRiskOff;

                // 6. The conditional entries at the close of the bar after the signal.
                foreach (PendingEntry pe in pendingEntries.ToList())
                {
                    int i = pe.Data.IndexOf(date);
                    if (i < 0 || !pe.Conditional)
                        continue;
                    pendingEntries.Remove(pe);
                    // A conditional entry whose condition fails is dropped, not retried on a later
                    // bar.
                    if (entryConditionHolds(pe.Data, pe.SignalIndex, i))
                        enter(pe, i, pe.Data.Bars.Close[i], false);
                }

                // 7. The new signals.
                if (signals.TryGetValue(date, out List<EdgeEvent> todays) && date <= settings.EntryCutOffDate)
                {
                    foreach (EdgeEvent ee in todays)
                    {
                        SymbolData sd = symbols[ee.Symbol];
                        int i = sd.IndexOf(date);
                        if (i < 0)
                            continue;
                        if (isRiskOff && !settings.RiskOffSettings.ExcludedSymbols.Contains(ee.Symbol, StringComparer.OrdinalIgnoreCase))
                            continue;
                        var pe = new PendingEntry { Event = ee, Data = sd, SignalIndex = i };
                        // CurrentBar enters right away at the signal close or the scripted price.
                        // TradedOnClose waits for step 6 on a later bar. Any other setting enters
                        // at a later bar's open in step 2.
                        switch (settings.EntryBarAndPrice)
                        {
                            case TradeBar.CurrentBar:
                                enter(pe, i, scriptedEntryPrice(ee) ?? sd.Bars.Close[i], false);
                                break;
                            case TradeBar.TradedOnClose:
                                pe.Conditional = true;
                                pendingEntries.Add(pe);
                                break;
                            default:
                                pendingEntries.Add(pe);
                                break;
                        }
                    }
                }

                // 8. The equity at the close.
                double equity = markToMarket(date);
                peak = Math.Max(peak, equity);
                DataRow row = DailyEquity.NewRow();
                row["Date"] = date;
                row["Equity Close"] = equity;
                // The count of positions still open at today's close.
                row["Max Open Trades"] = open.Count;
                // Starting from 100,000, an equity of 105,000 gives 5. With a peak of 110,000, an
                // equity of 99,000 gives a drawdown of -10.
                row["Cumulative Return %"] = settings.StartingEquity == 0 ? 0 : 100 * (equity - settings.StartingEquity) / settings.StartingEquity;
                row["Drawdown %"] = peak == 0 ? 0 : 100 * (equity - peak) / peak;
                DailyEquity.Rows.Add(row);
            }

            // The trades still open at the end are closed on their last bar when asked.
            if (settings.ExitOnLastBar)
            {
                foreach (Position p in open.ToList())
                {
                    int i = p.Data.Bars.Count - 1;
                    // Steps back from the series end to the last bar on or before the range end,
                    // but never past the entry bar. Without ExitOnLastBar, positions still open
                    // never reach Trades.
                    while (i > p.EntryIndex && p.Data.Bars.Date[i].Date > last)
                        i--;
                    close(p, i, p.Data.Bars.Close[i], TradeExitReason.LastBar, false);
                }
            }
            // Sorts by entry date, then by symbol ignoring case, for a stable listing.
            trades.Sort((a, b) => a.EntryDate != b.EntryDate ? a.EntryDate.CompareTo(b.EntryDate) : string.Compare(a.Symbol, b.Symbol, StringComparison.OrdinalIgnoreCase));
        }

        private static DataTable newEquityTable()
        {
            var table = new DataTable("DailyEquity");
            table.Columns.Add("Date", typeof(DateTime));
            table.Columns.Add("Equity Close", typeof(double));
            table.Columns.Add("Max Open Trades", typeof(int));
            table.Columns.Add("Cumulative Return %", typeof(double));
            table.Columns.Add("Drawdown %", typeof(double));
            return table;
        }

        private void loadSymbol(string symbol)
        {
            if (symbols.ContainsKey(symbol))
                return;
            // Bars is null without a data manager or a series. IndexOf then always returns -1, so
            // that symbol's signals are never entered.
            var sd = new SymbolData { Symbol = symbol, Bars = dataManager?.GetBarSeries(symbol) };
            // The stop and target scripts run once per symbol over the whole series, and their
            // arrays are indexed by bar.
            if (sd.Bars != null && (settings.UseStopScript || settings.UseTargetScript))
            {
                IDataProvider data = dataManager.GetData(symbol);
                if (settings.UseStopScript && !string.IsNullOrWhiteSpace(settings.StopScript))
                    sd.StopLines = StopScriptRunner.Run(settings.StopScript, data, StopSide.Stop);
                if (settings.UseTargetScript && !string.IsNullOrWhiteSpace(settings.TargetScript))
                    sd.TargetLines = StopScriptRunner.Run(settings.TargetScript, data, StopSide.Target);
            }
            symbols[symbol] = sd;
        }

        // Date -> risk-off, from the market timing script on the trigger symbol.
        private Dictionary<DateTime, bool> loadRiskOff()
        {
            RiskOffSettings ro = settings.RiskOffSettings;
            // Null turns the model off. That happens when the rule is disabled or the script name
            // or trigger symbol is missing.
            if (!settings.UseRiskOffRule || ro == null || string.IsNullOrWhiteSpace(ro.ScriptName) || string.IsNullOrWhiteSpace(ro.TriggerSymbol))
                return null;
            BarSeries bars = dataManager?.GetBarSeries(ro.TriggerSymbol);
            IDataProvider data = dataManager?.GetData(ro.TriggerSymbol);
            FormulaBase formula = FormulaBase.CreateFormula(ro.ScriptName);
            if (bars == null || data == null || formula == null)
            {
                Serilog.Log.Warning("Market timing model: script {Script} or symbol {Symbol} not found", ro.ScriptName, ro.TriggerSymbol);
                return null;
            }
            // Takes the first non-null output of the script. A value above zero on a date marks it
            // risk-off; NaN, zero or negative is risk-on. With no output, the map stays empty.
            FormulaData output = formula.Execute(data).Outputs.FirstOrDefault(o => !(o is null));
            var result = new Dictionary<DateTime, bool>();
            for (int i = 0; i < bars.Count && !(output is null); i++)
            {
                double v = output[i];
                result[bars.Date[i].Date] = !double.IsNaN(v) && v > 0;
            }
            return result;
        }

        private double? scriptedEntryPrice(EdgeEvent ee)
        {
            if (!settings.UseScriptedEntryAndExitScript)
                return null;
            double v = ee.GetEventValue(EntryPriceName);
            return double.IsNaN(v) || v <= 0 ? null : v;
        }

        // The chosen component of bar i against the close of the signal bar, by ConditionPct.
        private bool entryConditionHolds(SymbolData sd, int signal, int i)
        {
            // BarComponent.None falls back to the open. Example: Higher with ConditionPct 2 and a
            // signal close of 50 needs the component at 51 or more; Lower needs 49 or less.
            double value = sd.Bars.GetComponent(settings.ConditionComponent == BarComponent.None ? BarComponent.Open : settings.ConditionComponent)[i];
            double reference = sd.Bars.Close[signal];
            return settings.EntryConditionRelativePrice == RelativePrice.Higher
                ? value >= reference * (1 + settings.ConditionPct / 100.0)
                : value <= reference * (1 - settings.ConditionPct / 100.0);
        }

        private double markToMarket(DateTime date)
        {
            // Longs add their value and shorts subtract it, since direction is -1 for shorts. A
            // position without a bar on the date is valued at its last earlier close.
            double equity = cash;
            foreach (Position p in open)
                equity += direction * p.Item.NumShares * p.LastClose(date);
            return equity;
        }

        private void enter(PendingEntry pe, int i, double price, bool atOpen)
        {
            // Refusals are checked in this order: bad price, a symbol already held without
            // AllowDuplicates, then the position limit. A refused entry leaves no trace.
            if (double.IsNaN(price) || price <= 0)
                return;
            int held = open.Count(p => string.Equals(p.Item.Symbol, pe.Data.Symbol, StringComparison.OrdinalIgnoreCase));
            if (held > 0 && !settings.AllowDuplicates)
                return;
            if (settings.UseMaxOpenPostions && open.Count >= settings.MaxPositions)
                return;

            DateTime date = pe.Data.Bars.Date[i].Date;
            // Sizing uses equity marked on the entry bar's date, before this trade. Example: 10%
            // per trade of 100,000 at a price of 50 is Math.Floor(10,000 / 50) = 200 shares.
            double equity = markToMarket(date);
            double shares;
            if (settings.UseEventWeight)
            {
                double weight = pe.Event.GetEventValue(WeightName);
                // A NaN weight gives 0 shares, so no entry. A weight of 0.05 on 100,000 equity at
                // 40 gives 125 shares.
                shares = double.IsNaN(weight) ? 0 : Math.Floor(equity * weight / price);
            }
            else if (settings.UseSharesPerTrade)
                shares = settings.SharesPerTrade;
            else if (settings.UsePctEquityPerTrade)
                shares = Math.Floor(equity * settings.PctEquityPerTrade / 100.0 / price);
            else
                shares = Math.Floor(settings.DollarsPerTrade / price);

            if (held > 0 && settings.ScaleInDuplicates)
                shares = Math.Floor(shares * settings.ScaleInPercentage(held) / 100.0);

            double commission = settings.CommissionPerSide;
            if (settings.UseOnlyAvailableEquity)
            {
                // What the open positions don't tie up: the cash for longs, less twice the short
                // value (the proceeds held plus the margin).
                double available = equity - open.Sum(p => p.Item.NumShares * p.LastClose(date));
                // Shrinks the trade to fit. With available 10,005, commission 5 and price 50, the
                // trade becomes Math.Floor(10,000 / 50) = 200 shares.
                if (shares * price + commission > available)
                    shares = Math.Floor((available - commission) / price);
            }
            if (shares <= 0)
                return;

            // A long pays its cost plus commission; a short receives its proceeds less commission.
            // The entry commission is kept on the item, and close adds the exit side.
            cash -= direction * shares * price + commission;
            var item = new TradeListItem
            {
                Symbol = pe.Data.Symbol,
                Side = settings.Side,
                EntryDate = date,
                EntryPrice = price,
                NumShares = shares,
                HighestHigh = price,
                LowestLow = price,
                Commission = commission,
            };
            var position = new Position
            {
                Item = item,
                Event = pe.Event,
                Data = pe.Data,
                EntryIndex = i,
                EnteredAtOpen = atOpen,
                SignalIndex = atOpen ? i - 1 : i,
            };
            // The trail starts at the far extreme, so the first scripted trail level always
            // replaces it.
            position.Trail = direction > 0 ? double.MinValue : double.MaxValue;
            open.Add(position);
        }

        private void close(Position p, int i, double price, TradeExitReason reason, bool atOpen)
        {
            TradeListItem item = p.Item;
            // At the open only the open price is part of the trade's range. Otherwise the whole
            // bar counts, except the entry bar of an entry at the close.
            if (atOpen)
            {
                item.HighestHigh = Math.Max(item.HighestHigh, price);
                item.LowestLow = Math.Min(item.LowestLow, price);
            }
            else if (i > p.EntryIndex || p.EnteredAtOpen)
            {
                p.Extend(i);
            }
            item.ExitDate = p.Data.Bars.Date[i].Date;
            item.ExitPrice = price;
            item.ExitReason = reason;
            item.ExitReasonText = reasonText(reason);
            // Both the entry and exit bars are counted: entry at index 10 and exit at 14 give 5.
            item.NumBarsInTrade = i - p.EntryIndex + 1;
            item.Commission += settings.CommissionPerSide;
            // Example: a long of 100 shares from 50 to 55 with 5 commission per side gives 500 -
            // 10 = 490.
            item.PL = direction * (price - item.EntryPrice) * item.NumShares - item.Commission;
            item.MFE = direction > 0 ? (item.HighestHigh - item.EntryPrice) * item.NumShares : (item.EntryPrice - item.LowestLow) * item.NumShares;
            item.MAE = direction > 0 ? (item.EntryPrice - item.LowestLow) * item.NumShares : (item.HighestHigh - item.EntryPrice) * item.NumShares;
            // Reverses the entry's cash flow at the exit price, less the exit commission.
            cash += direction * price * item.NumShares - settings.CommissionPerSide;
            open.Remove(p);
            trades.Add(item);
        }

        internal static string reasonText(TradeExitReason reason)
        {
            // Display text for the grid and the workbook. An unlisted reason gives an empty
            // string.
            switch (reason)
            {
                case TradeExitReason.HoldPeriod: return "Hold Period";
                case TradeExitReason.ExitEvent: return "Exit Event";
                case TradeExitReason.StopLoss: return "Stop Loss";
                case TradeExitReason.ProfitTarget: return "Profit Target";
                case TradeExitReason.TrailingStop: return "Trailing Stop";
                case TradeExitReason.FirstProfitableOpen: return "First Profitable Open";
                case TradeExitReason.FirstUnprofitableOpen: return "First Unprofitable Open";
                case TradeExitReason.FirstProfitableClose: return "First Profitable Close";
                case TradeExitReason.FirstUnprofitableClose: return "First Unprofitable Close";
                case TradeExitReason.MaxHoldBars: return "Max Hold Bars";
                case TradeExitReason.RiskOff: return "Market Timing";
                case TradeExitReason.LastBar: return "Last Bar";
                default: return string.Empty;
            }
        }

        // The stop (loss side) and the target in force on bar i; NaN when none. The stop's reason
        // is StopLoss or TrailingStop.
        private bool checkStopsAndTargets(Position p, int i)
        {
            // Returns true when it closed the position. The stop is then checked before the
            // target, so a bar that touches both exits at the stop.
            BarSeries b = p.Data.Bars;
            double entry = p.Item.EntryPrice;
            double stop = double.NaN;
            TradeExitReason stopReason = TradeExitReason.StopLoss;
            // Keeps the level nearest the price on the loss side: the highest for a long, the
            // lowest for a short. A long entered at 100 with a price stop of 5 (95) and a 3% stop
            // (97) ends with 97.
            void tighten(double level, TradeExitReason reason)
            {
                if (double.IsNaN(level))
                    return;
                if (double.IsNaN(stop) || direction * (level - stop) > 0)
                {
                    stop = level;
                    stopReason = reason;
                }
            }
            // The best price since entry, before this bar.
            double best = direction > 0 ? p.Item.HighestHigh : p.Item.LowestLow;

            if (settings.UsePriceStopLoss && settings.PriceStop > 0)
                tighten(entry - direction * settings.PriceStop, TradeExitReason.StopLoss);
            if (settings.UsePercentageStopLoss && settings.PercentageStop > 0)
                tighten(entry * (1 - direction * settings.PercentageStop / 100.0), TradeExitReason.StopLoss);
            if (settings.UseTrailingHighStopLoss && settings.TrailingHighPercentage > 0)
                tighten(best * (1 - direction * settings.TrailingHighPercentage / 100.0), TradeExitReason.TrailingStop);
            if (p.Data.StopLines != null)
            {
                if (p.Data.StopLines.TryGetValue(StopScriptRunner.StopDistance, out double[] dist) && p.SignalIndex >= 0)
                    tighten(entry - direction * dist[p.SignalIndex], TradeExitReason.StopLoss);
                // Read from the previous bar, so bar i's level uses only data known at its open.
                // p.Trail only moves toward the price, never back.
                if (p.Data.StopLines.TryGetValue(StopScriptRunner.TrailDistance, out double[] trail) && i > 0 && !double.IsNaN(trail[i - 1]))
                {
                    double level = best - direction * trail[i - 1];
                    if (direction * (level - p.Trail) > 0)
                        p.Trail = level;
                    tighten(p.Trail, TradeExitReason.TrailingStop);
                }
                if (p.Data.StopLines.TryGetValue(StopScriptRunner.StopLevel, out double[] levels) && i > 0)
                    tighten(levels[i - 1], TradeExitReason.StopLoss);
            }

            double target = double.NaN;
            // Keeps the target nearest the price: the lowest for a long, the highest for a short.
            void nearer(double level)
            {
                if (!double.IsNaN(level) && (double.IsNaN(target) || direction * (level - target) < 0))
                    target = level;
            }
            if (settings.UseProfitPriceStop && settings.ProfitPriceStop > 0)
                nearer(entry + direction * settings.ProfitPriceStop);
            if (settings.UseProfitPercentageStop && settings.ProfitPercentageStop > 0)
                nearer(entry * (1 + direction * settings.ProfitPercentageStop / 100.0));
            if (p.Data.TargetLines != null)
            {
                if (p.Data.TargetLines.TryGetValue(StopScriptRunner.TargetDistance, out double[] dist) && p.SignalIndex >= 0)
                    nearer(entry + direction * dist[p.SignalIndex]);
                if (p.Data.TargetLines.TryGetValue(StopScriptRunner.TargetLevel, out double[] levels) && i > 0)
                    nearer(levels[i - 1]);
            }

            double o = b.Open[i];
            double adverse = direction > 0 ? b.Low[i] : b.High[i];
            double favourable = direction > 0 ? b.High[i] : b.Low[i];
            // On the entry bar of an entry at the open, the open is the entry price itself, so the
            // gap check is skipped.
            bool fromOpen = i > p.EntryIndex;
            if (!double.IsNaN(stop))
            {
                // A gap through the stop fills at the open. For a long with a stop at 95, an open
                // of 93 exits at 93. Otherwise a low of 95 or less exits at 95.
                if (fromOpen && direction * (o - stop) <= 0)
                {
                    close(p, i, o, stopReason, true);
                    return true;
                }
                if (direction * (adverse - stop) <= 0)
                {
                    close(p, i, stop, stopReason, false);
                    return true;
                }
            }
            if (!double.IsNaN(target))
            {
                // A gap past the target fills at the open, which is better than the target price.
                if (fromOpen && direction * (o - target) >= 0)
                {
                    close(p, i, o, TradeExitReason.ProfitTarget, true);
                    return true;
                }
                if (direction * (favourable - target) >= 0)
                {
                    close(p, i, target, TradeExitReason.ProfitTarget, false);
                    return true;
                }
            }
            // Only a position still open takes this bar into its extremes, ready for the next
            // bar's trailing levels.
            p.Extend(i);
            return false;
        }

        private void checkCloseExits(Position p, int i, DateTime date, Dictionary<(string, DateTime), EdgeEvent> exitEvents)
        {
            BarSeries b = p.Data.Bars;
            double c = b.Close[i];
            // Bars since entry: entered on bar 10 with HoldPeriod 5, the hold exit falls on bar
            // 15.
            int barsHeld = i - p.EntryIndex;
            // Both settings defer the exit to the next open through ExitAtOpen, which step 1
            // carries out on the next date.
            bool nextOpen = settings.ExitBarAndPrice == TradeBar.NextBar || settings.ExitBarAndPrice == TradeBar.NextOpen;

            if (i > p.EntryIndex)
            {
                // The first profitable and unprofitable close rules never apply on the entry bar.
                if (settings.UseFirstProfitableCloseStop && direction * (c - p.Item.EntryPrice) > 0)
                {
                    close(p, i, c, TradeExitReason.FirstProfitableClose, false);
                    return;
                }
                if (settings.UseFirstUnprofitableCloseStop && direction * (c - p.Item.EntryPrice) < 0)
                {
                    close(p, i, c, TradeExitReason.FirstUnprofitableClose, false);
                    return;
                }
            }
            if (settings.UseMaxHoldBarsStop && settings.MaxHoldBarsStop > 0 && barsHeld >= settings.MaxHoldBarsStop)
            {
                close(p, i, c, TradeExitReason.MaxHoldBars, false);
                return;
            }

            switch (settings.ExitType)
            {
                case TradeExitCondition.FixedHold:
                    if (barsHeld >= settings.HoldPeriod)
                    {
                        if (nextOpen)
                            p.ExitAtOpen = TradeExitReason.HoldPeriod;
                        else
                            close(p, i, c, TradeExitReason.HoldPeriod, false);
                    }
                    break;
                case TradeExitCondition.ExitEvent:
                    // An exit event on the entry day is ignored. A scripted exit price fills at
                    // once, even when the exit is otherwise deferred to the next open.
                    if (date > p.Item.EntryDate && exitEvents.TryGetValue((p.Item.Symbol.ToUpperInvariant(), date), out EdgeEvent ee))
                    {
                        double scripted = settings.UseScriptedEntryAndExitScript ? ee.GetEventValue(ExitPriceName) : double.NaN;
                        if (!double.IsNaN(scripted) && scripted > 0)
                            close(p, i, scripted, TradeExitReason.ExitEvent, false);
                        else if (nextOpen)
                            p.ExitAtOpen = TradeExitReason.ExitEvent;
                        else
                            close(p, i, c, TradeExitReason.ExitEvent, false);
                    }
                    break;
            }
        }

        private sealed class SymbolData
        {
            internal string Symbol;
            internal BarSeries Bars;
            internal Dictionary<string, double[]> StopLines;
            internal Dictionary<string, double[]> TargetLines;
            private Dictionary<DateTime, int> index;

            /// <summary>
            /// The date-to-index map is built on the first call. If two bars share a date, the
            /// later index wins.
            /// </summary>
            internal int IndexOf(DateTime date)
            {
                if (Bars == null)
                    return -1;
                if (index == null)
                {
                    index = new Dictionary<DateTime, int>();
                    for (int i = 0; i < Bars.Count; i++)
                        index[Bars.Date[i].Date] = i;
                }
                return index.TryGetValue(date.Date, out int found) ? found : -1;
            }
        }

        /// <summary>
        /// A signal waiting to be entered on a later bar, or a position closed by risk-off that is
        /// waiting to be re-entered.
        /// </summary>
        private sealed class PendingEntry
        {
            internal EdgeEvent Event;
            internal SymbolData Data;
            internal int SignalIndex;
            // Entered at the close of the next bar when the entry condition holds there.
            internal bool Conditional;
        }

        /// <summary>
        /// An open trade. Item collects the results that close finalises. ExitAtOpen is None until
        /// an exit is scheduled for the next open.
        /// </summary>
        private sealed class Position
        {
            internal TradeListItem Item;
            internal EdgeEvent Event;
            internal SymbolData Data;
            internal int EntryIndex;
            internal int SignalIndex;
            internal bool EnteredAtOpen;
            internal double Trail;
            internal TradeExitReason ExitAtOpen;
            private int lastIndex = -1;

            // Takes bar i into the highest high and lowest low of the trade.
            internal void Extend(int i)
            {
                // Each bar counts once. A repeated call for the same or an earlier bar changes
                // nothing.
                if (i <= lastIndex)
                    return;
                lastIndex = i;
                Item.HighestHigh = Math.Max(Item.HighestHigh, Data.Bars.High[i]);
                Item.LowestLow = Math.Min(Item.LowestLow, Data.Bars.Low[i]);
            }

            // The symbol's last close on or before the date.
            internal double LastClose(DateTime date)
            {
                // Falls back to the latest bar on or before the date. With no such bar, the entry
                // price is used.
                int i = Data.IndexOf(date);
                if (i >= 0)
                    return Data.Bars.Close[i];
                for (int j = Data.Bars.Count - 1; j >= 0; j--)
                {
                    if (Data.Bars.Date[j].Date <= date)
                        return Data.Bars.Close[j];
                }
                return Item.EntryPrice;
            }
        }
    }
}
