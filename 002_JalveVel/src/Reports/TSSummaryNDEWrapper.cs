/*
 * Exposes the cells of a trading-system summary worksheet by looking up names defined in the
 * workbook, so callers read or write report fields through named properties instead of cell
 * addresses. The wrapper keeps only the worksheet passed to its constructor. Each property
 * resolves its name again on every access, so it returns whatever range the name refers to at that
 * moment. TryGetWorksheetRange gives a lookup that reports success through its return value, for
 * names a sheet may not define.
 */
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using SpreadsheetGear.Windows.Forms;

namespace JalveVel.Reports
{
    internal class TSSummaryNDEWrapper
    {
        public IWorksheet Worksheet { get { return worksheet; } }

        public TSSummaryNDEWrapper(IWorksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        private IWorksheet worksheet;

        /// <summary>
        /// Delegates to ExcelReportsHelper with the wrapped worksheet. The fixed properties below
        /// have no missing-name branch of their own, so this is the route for fields that a given
        /// template might leave out.
        /// </summary>
        public bool TryGetWorksheetRange(string rangeName, out IRange range)
        {
            return ExcelReportsHelper.TryGetWorksheetRange(worksheet, rangeName, out range);
        }

        /// <summary>
        /// Every getter indexes Names and reads RefersToRange on each call, and nothing is cached.
        /// Reading the same property twice therefore costs two name lookups.
        /// </summary>
        public IRange MaxOpenPositionsRange { get { return worksheet.Names["ER_FIELD_OPENPOSITIONS_MAX"].RefersToRange; } }

        public IRange EquityMinRange { get { return worksheet.Names["ER_FIELD_EQUITY_MIN"].RefersToRange; } }

        public IRange EquityMaxRange { get { return worksheet.Names["ER_FIELD_EQUITY_MAX"].RefersToRange; } }

        public IRange EquityStartRange { get { return worksheet.Names["ER_FIELD_EQUITY_START"].RefersToRange; } }

        public IRange EquityEndRange { get { return worksheet.Names["ER_FIELD_EQUITY_END"].RefersToRange; } }

        /// <summary>
        /// This reads the same name as CommissionRate, and CommissionTotalRange shares its name
        /// with CommissionTotal. Writing through either property of a pair changes the same cells.
        /// </summary>
        public IRange CommissionPerSideRange { get { return worksheet.Names["ER_FIELD_COMMISSION_RATE"].RefersToRange; } }

        public IRange CommissionTotalRange { get { return worksheet.Names["ER_FIELD_COMMISSION_TOTAL"].RefersToRange; } }

        public IRange InvestmentPeriodRange { get { return worksheet.Names["ER_FIELD_INVESTMENTPERIOD"].RefersToRange; } }

        /// <summary>
        /// From here on the properties drop the Range suffix, but they still return IRange cells,
        /// not cell values.
        /// </summary>
        public IRange TradeCountAll { get { return worksheet.Names["ER_FIELD_TRADECOUNT_ALL"].RefersToRange; } }
        public IRange TradePctAll { get { return worksheet.Names["ER_FIELD_TRADEPCT_ALL"].RefersToRange; } }
        public IRange AvgProfitAll { get { return worksheet.Names["ER_FIELD_AVGPROFIT_ALL"].RefersToRange; } }
        public IRange AvgProfitPctAll { get { return worksheet.Names["ER_FIELD_AVGPROFITPCT_ALL"].RefersToRange; } }
        public IRange TradeLengthAvg { get { return worksheet.Names["ER_FIELD_TRADELENGTH_AVG"].RefersToRange; } }

        public IRange NetProfit { get { return worksheet.Names["ER_FIELD_NETPROFIT"].RefersToRange; } }
        public IRange NetProfitPct { get { return worksheet.Names["ER_FIELD_NETPROFIT_PCT"].RefersToRange; } }

        public IRange ConsecutiveWinMax { get { return worksheet.Names["ER_FIELD_CONSECUTIVEWIN_MAX"].RefersToRange; } }
        public IRange ConsecutiveLossMax { get { return worksheet.Names["ER_FIELD_CONSECUTIVELOSS_MAX"].RefersToRange; } }

        public IRange CommissionRate { get { return worksheet.Names["ER_FIELD_COMMISSION_RATE"].RefersToRange; } }
        public IRange CommissionTotal { get { return worksheet.Names["ER_FIELD_COMMISSION_TOTAL"].RefersToRange; } }

        public IRange PayoffRatio { get { return worksheet.Names["ER_FIELD_PAYOFFRATIO"].RefersToRange; } }
        public IRange ExpectationPct { get { return worksheet.Names["ER_FIELD_EXPECTATION_PCT"].RefersToRange; } }
        public IRange ExpectationDollars { get { return worksheet.Names["ER_FIELD_EXPECTATION_DOLLARS"].RefersToRange; } }
        public IRange ARR { get { return worksheet.Names["ER_FIELD_ARR"].RefersToRange; } }
        public IRange CAGR { get { return worksheet.Names["ER_FIELD_CAGR"].RefersToRange; } }

        public IRange ProfitFactor { get { return worksheet.Names["ER_FIELD_PROFITFACTOR"].RefersToRange; } }
        public IRange PRR { get { return worksheet.Names["ER_FIELD_PRR"].RefersToRange; } }
        public IRange MPD { get { return worksheet.Names["ER_FIELD_MPD"].RefersToRange; } }
        public IRange SharpeRatio { get { return worksheet.Names["ER_FIELD_SHARPE_RATIO"].RefersToRange; } }
    }
}
