/*
 * Builds a SpreadsheetGear workbook from a finished simulation. Create adds the sheets in a fixed
 * order (summary, trade list, optional daily equity) and then writes the settings. Each writer
 * puts a workbook name on its key cells and ranges, so other code can find a value by name rather
 * than by position. The column table drives the trade list sheet, and the values written for each
 * trade must stay in the same order as that table. WriteEquityColumn can be called later on the
 * finished workbook to add or replace one column of the equity sheet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SpreadsheetGear;

namespace JalveVel.Reports
{
    /// <summary>
    /// Writes a simulation's results as the simulation workbook: the Trade Summary sheet (one
    /// statistic a row, each value cell named TS_...), the Trade List sheet (a group header row,
    /// a header row ER_HEADER_ROW with the columns named TL_HDR_..., the trades in ER_DATA, P/L
    /// and excursion percentages as fractions), the Daily Equity sheet and the Simulation
    /// Settings sheet.
    /// </summary>
    internal static class TradeSimulationWorkbook
    {
        // Trade list columns: name, group header, header, number format.
        private static readonly (string Name, string Group, string Header, string Format)[] tradeListColumns =
        {
            ("TL_HDR_SYMBOL", "", "Symbol", "@"),
            ("TL_HDR_SIDE", "", "Side", "@"),
            ("TL_HDR_ENTRYDATE", "Entry", "Date", "yyyy-mm-dd"),
            ("TL_HDR_ENTRYPRICE", "Entry", "Price", "#,##0.00"),
            ("TL_HDR_EXITDATE", "Exit", "Date", "yyyy-mm-dd"),
            ("TL_HDR_EXITPRICE", "Exit", "Price", "#,##0.00"),
            ("TL_HDR_SHARES", "", "Shares", "#,##0"),
            ("TL_HDR_LENGTH", "", "Days", "0"),
            ("TL_HDR_TRADES", "", "Trades", "0"),
            ("TL_HDR_COMM", "", "Commission", "#,##0.00"),
            ("TL_HDR_PL", "", "PL", "#,##0.00"),
            ("TL_HDR_PLP", "", "PL %", "0.00%"),
            ("TL_HDR_MFE", "Excursion", "MFE", "#,##0.00"),
            ("TL_HDR_MAE", "Excursion", "MAE", "#,##0.00"),
            ("TL_HDR_MFEP", "Excursion", "MFE %", "0.00%"),
            ("TL_HDR_MAEP", "Excursion", "MAE %", "0.00%"),
            ("TL_HDR_EXITREASON", "", "Exit Reason", "@"),
        };

        /// <summary>
        /// The summary takes Worksheets[0], so it is the first sheet. It is selected last, so it is
        /// the active sheet when the workbook is shown or saved.
        /// </summary>
        internal static IWorkbook Create(TradeSimulationSettings settings, List<TradeListItem> trades, DataTable dailyEquity, bool includeDailyEquity)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet summary = workbook.Worksheets[0];
            summary.Name = "Trade Summary";
            // The statistics are computed from the same settings, trades and equity table that the
            // other sheets are written from.
            writeSummary(summary, TradeSummaryStatistics.Compute(settings, trades, dailyEquity));

            IWorksheet tradeList = workbook.Worksheets.Add();
            tradeList.Name = "Trade List";
            writeTradeList(tradeList, trades);

            // A null equity table gives no equity sheet even when includeDailyEquity is set.
            // WriteEquityColumn then finds no sheet and does nothing.
            if (includeDailyEquity && dailyEquity != null)
            {
                IWorksheet equity = workbook.Worksheets.Add();
                equity.Name = "Daily Equity";
                writeDailyEquity(equity, dailyEquity);
            }

            TSSimulationSettingsWrapper.Create(workbook).ReportSettings(settings);
            summary.Select();
            return workbook;
        }

        /// <summary>
        /// The title goes in row 0, row 1 stays blank, and statistic i goes in row i + 2, with its
        /// label in column A and its value in column B.
        /// </summary>
        private static void writeSummary(IWorksheet sheet, List<TradeSummaryStatistics.Statistic> statistics)
        {
            sheet.Cells[0, 0].Value = "Trade Summary";
            sheet.Cells[0, 0].Font.Bold = true;
            for (int i = 0; i < statistics.Count; i++)
            {
                var s = statistics[i];
                IRange label = sheet.Cells[i + 2, 0];
                IRange value = sheet.Cells[i + 2, 1];
                label.Value = s.Label;
                // NaN or infinite values, such as a ratio over zero trades, are written as empty
                // cells rather than as numbers.
                value.Value = double.IsNaN(s.Value) || double.IsInfinity(s.Value) ? null : (object)s.Value;
                value.NumberFormat = s.Format;
                // Every value cell gets a name with an absolute address, so the name keeps
                // pointing at that cell.
                sheet.Names.Add(s.Name, "=" + value.GetAddress(true, true));
                // The price predictor reads the average profit % as ER_FIELD_AVGPROFITPCT_ALL, the
                // walk forward (through the batch summary) as TS_AVG_PROFIT_PCT_ALL.
                if (s.Name == "ER_FIELD_AVGPROFITPCT_ALL")
                    sheet.Names.Add("TS_AVG_PROFIT_PCT_ALL", "=" + value.GetAddress(true, true));
            }
            // Autofits columns A and B across the title row and all statistic rows.
            sheet.Cells[0, 0, statistics.Count + 1, 1].EntireColumn.AutoFit();
        }

        /// <summary>
        /// Row 0 holds the group headers, row 1 the column headers, and trades start at row 2.
        /// Trade r goes in row r + 2.
        /// </summary>
        private static void writeTradeList(IWorksheet sheet, List<TradeListItem> trades)
        {
            int columns = tradeListColumns.Length;
            for (int c = 0; c < columns; c++)
            {
                var col = tradeListColumns[c];
                // An empty group is written as null, so the cell stays blank rather than holding
                // an empty string.
                sheet.Cells[0, c].Value = col.Group.Length == 0 ? null : col.Group;
                sheet.Cells[1, c].Value = col.Header;
                sheet.Names.Add(col.Name, "=" + sheet.Cells[1, c].GetAddress(true, true));
                // Formats rows 2 to Math.Max(2, count + 1). Three trades format rows 2 to 4. No
                // trades still format row 2, the single empty data row that ER_DATA names.
                sheet.Cells[2, c, Math.Max(2, trades.Count + 1), c].NumberFormat = col.Format;
            }
            sheet.Cells[0, 0, 1, columns - 1].Font.Bold = true;
            // The header row reaches past the columns for the tag columns a multi-factor analysis
            // adds to the right of them (TSTradeListWrapper.CreateTagColumn).
            sheet.Names.Add("ER_HEADER_ROW", "=" + sheet.Cells[1, 0, 1, columns + 19].GetAddress(true, true));

            for (int r = 0; r < trades.Count; r++)
            {
                TradeListItem t = trades[r];
                // Cost is the basis for the three percentage columns. With entry 50, 100 shares
                // and PL 250, the PL % cell holds 0.05 and shows as 5.00%. A zero cost writes 0
                // instead of dividing by zero.
                double cost = t.EntryPrice * t.NumShares;
                // The order must match tradeListColumns one for one. Dates are converted to the
                // workbook's serial numbers so the yyyy-mm-dd format applies to them.
                object[] values =
                {
                    t.Symbol, t.Side.ToString(),
                    sheet.Workbook.DateTimeToNumber(t.EntryDate), t.EntryPrice,
                    sheet.Workbook.DateTimeToNumber(t.ExitDate), t.ExitPrice,
                    t.NumShares, t.NumBarsInTrade, t.NumTrades, t.Commission,
                    t.PL, cost == 0 ? 0 : t.PL / cost,
                    t.MFE, t.MAE, cost == 0 ? 0 : t.MFE / cost, cost == 0 ? 0 : t.MAE / cost,
                    t.ExitReasonText,
                };
                for (int c = 0; c < columns; c++)
                    sheet.Cells[r + 2, c].Value = values[c];
            }
            // One row at least, empty when there are no trades.
            sheet.Names.Add("ER_DATA", "=" + sheet.Cells[2, 0, Math.Max(2, trades.Count + 1), columns - 1].GetAddress(true, true));
            // Autofits every column from the group row down to the last data row.
            sheet.Cells[0, 0, Math.Max(2, trades.Count + 1), columns - 1].EntireColumn.AutoFit();
        }

        /// <summary>
        /// The header row is row 0 with the table's column names, and data starts at row 1. The
        /// sheet gets its own ER_HEADER_ROW and ER_DATA names in the same layout as the trade list.
        /// </summary>
        private static void writeDailyEquity(IWorksheet sheet, DataTable dailyEquity)
        {
            for (int c = 0; c < dailyEquity.Columns.Count; c++)
                sheet.Cells[0, c].Value = dailyEquity.Columns[c].ColumnName;
            // Math.Max keeps the ranges valid when the table has no columns.
            int lastCol = Math.Max(0, dailyEquity.Columns.Count - 1);
            sheet.Cells[0, 0, 0, lastCol].Font.Bold = true;
            sheet.Names.Add("ER_HEADER_ROW", "=" + sheet.Cells[0, 0, 0, lastCol].GetAddress(true, true));
            for (int r = 0; r < dailyEquity.Rows.Count; r++)
            {
                for (int c = 0; c < dailyEquity.Columns.Count; c++)
                {
                    object v = dailyEquity.Rows[r][c];
                    // DateTime cells become serial numbers so the date format applies. DBNull
                    // becomes an empty cell.
                    sheet.Cells[r + 1, c].Value = v is DateTime d ? sheet.Workbook.DateTimeToNumber(d) : (v == DBNull.Value ? null : v);
                }
            }
            // At least row 1, so the format ranges and ER_DATA stay valid for an empty table.
            int lastRow = Math.Max(1, dailyEquity.Rows.Count);
            // Column A is formatted as a date. Column B, when there is one, is formatted as a
            // number; any later columns keep the default format.
            sheet.Cells[1, 0, lastRow, 0].NumberFormat = "yyyy-mm-dd";
            if (dailyEquity.Columns.Count > 1)
                sheet.Cells[1, 1, lastRow, 1].NumberFormat = "#,##0.00";
            sheet.Names.Add("ER_DATA", "=" + sheet.Cells[1, 0, lastRow, lastCol].GetAddress(true, true));
            sheet.Cells[0, 0, lastRow, lastCol].EntireColumn.AutoFit();
        }

        /// <summary>
        /// Writes a column of the daily equity table (the comparison symbol's) into the Daily
        /// Equity sheet, matched by date; removes the column when the table has none.
        /// </summary>
        internal static void WriteEquityColumn(IWorkbook workbook, DataTable dailyEquity, string column)
        {
            // Does nothing when the workbook is null or has no Daily Equity sheet.
            IWorksheet sheet = workbook?.Worksheets["Daily Equity"];
            if (sheet == null)
                return;
            int col = -1;
            // Scans the first 50 header cells. It takes the first cell whose header already
            // matches the name, ignoring case, or else the first blank header. If neither turns up
            // in 50 cells, the method returns and writes nothing.
            for (int c = 0; c < 50; c++)
            {
                string text = sheet.Cells[0, c].Text;
                if (string.Equals(text, column, StringComparison.OrdinalIgnoreCase))
                {
                    col = c;
                    break;
                }
                if (string.IsNullOrEmpty(text))
                {
                    col = c;
                    break;
                }
            }
            if (col < 0)
                return;
            int rows = dailyEquity?.Rows.Count ?? 0;
            // Clears the header and the cells down to row Math.Max(1, rows) before writing, so a
            // second call replaces the earlier values. When the table lacks the column, the
            // cleared column is left empty.
            sheet.Cells[0, col, Math.Max(1, rows), col].ClearContents();
            if (dailyEquity == null || !dailyEquity.Columns.Contains(column))
                return;
            sheet.Cells[0, col].Value = column;
            sheet.Cells[0, col].Font.Bold = true;
            // Table row r goes to sheet row r + 1. The values line up with the dates
            // writeDailyEquity wrote when both tables have the same rows in the same order.
            for (int r = 0; r < rows; r++)
            {
                object v = dailyEquity.Rows[r][column];
                sheet.Cells[r + 1, col].Value = v == DBNull.Value ? null : v;
            }
        }
    }
}
