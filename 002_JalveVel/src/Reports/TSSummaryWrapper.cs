using SpreadsheetGear;

namespace JalveVel.Reports
{
    /// <summary>
    /// The "Trade Summary" sheet of a simulation workbook: each statistic a cell named TS_...
    /// (see TradeSummaryStatistics).
    /// </summary>
    public class TSSummaryWrapper
    {
        public TSSummaryWrapper(IWorksheet worksheet)
        {
            Worksheet = worksheet;
        }

        public IWorksheet Worksheet { get; }

        public IRange TradeCountAll => range("TS_TRADE_COUNT_ALL");
        public IRange TradePctWin => range("TS_TRADE_PCT_WIN");
        public IRange AvgProfitPctAll => range("ER_FIELD_AVGPROFITPCT_ALL");
        public IRange TradeLengthAvg => range("TS_TRADE_LENGTH_AVG");
        public IRange MFEPAverage => range("TS_MFEP_AVG");
        public IRange MFEPMax => range("TS_MFEP_MAX");
        public IRange MFEPMin => range("TS_MFEP_MIN");
        public IRange MAEPAverage => range("TS_MAEP_AVG");
        public IRange MAEPMax => range("TS_MAEP_MAX");
        public IRange MAEPMin => range("TS_MAEP_MIN");

        /// <summary>The cell of the sheet with the name; false when it has none.</summary>
        public bool TryGetWorksheetRange(string name, ref IRange range)
        {
            IRange found = this.range(name);
            if (found == null)
                return false;
            range = found;
            return true;
        }

        private IRange range(string name)
        {
            return Worksheet?.Names[name]?.RefersToRange;
        }
    }
}
