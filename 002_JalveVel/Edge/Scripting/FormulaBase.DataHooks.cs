using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// Functions that need data the program has and the engine does not: earnings dates, index
    /// membership, exchange listing and workbook look-ups. Each goes through a static hook that
    /// the program sets when it starts; while a hook is not set, or gives nothing for the symbol,
    /// the function returns a series of NaN (no value on any bar).
    /// </summary>
    public abstract partial class FormulaBase
    {
        #region Hooks the program fills

        /// <summary>
        /// The earnings release times of the provider's symbol, in any order. A release before
        /// 9:30 (a date with no time included) comes before that day's session, any later time
        /// after it.
        /// </summary>
        public static Func<IDataProvider, IEnumerable<DateTime>> EarningsDatesHook { get; set; }

        /// <summary>Per bar of the provider, 1 where its symbol was in the named index, 0 where not.</summary>
        public static Func<IDataProvider, string, double[]> IndexConstituentHook { get; set; }

        /// <summary>Per bar of the provider, 1 where its symbol was listed on a major exchange, 0 where not.</summary>
        public static Func<IDataProvider, double[]> MajorExchangeListedHook { get; set; }

        /// <summary>
        /// Per bar of the provider, the values a workbook holds for a symbol: (provider, file name
        /// or null for the active workbook, sheet name or null for the active sheet, symbol or
        /// null for the active row). Null when there is nothing.
        /// </summary>
        public static Func<IDataProvider, string, string, string, double[]> WorkbookDataHook { get; set; }

        #endregion

        #region Earnings

        private static readonly TimeSpan SessionOpen = new TimeSpan(9, 30, 0);

        /// <summary>
        /// For each earnings release, the first bar that trades on the news: the release day's
        /// bar when it came before the open, else the next bar. Null when there are no dates.
        /// </summary>
        private static List<int> FirstBarsAfterEarnings(IDataProvider dp)
        {
            IEnumerable<DateTime> releases = EarningsDatesHook?.Invoke(dp);
            if (releases == null)
                return null;
            double[] dates = Values(Column(dp, "DATE"));
            var bars = new List<int>();
            foreach (DateTime release in releases)
            {
                DateTime firstDay = release.TimeOfDay < SessionOpen ? release.Date : release.Date.AddDays(1);
                int bar = RareKernels.FirstBarOnOrAfter(dates, firstDay.ToOADate());
                if (bar >= 0 && !bars.Contains(bar))
                    bars.Add(bar);
            }
            return bars;
        }

        private static FormulaData Flags(int n, IEnumerable<int> bars)
        {
            var r = new double[n];
            if (bars == null)
                return new FormulaData(NaNs(n));
            foreach (int i in bars)
                if (i >= 0 && i < n)
                    r[i] = 1;
            return new FormulaData(r);
        }

        /// <summary>1 on the bar dated on (or first after) each earnings release day, 0 elsewhere.</summary>
        public FormulaData EARNINGS_EVENTS()
        {
            IDataProvider dp = DataProvider ?? CurrentProvider;
            double[] dates = Values(Column(dp, "DATE"));
            IEnumerable<DateTime> releases = EarningsDatesHook?.Invoke(dp);
            return Flags(dates.Length, releases?.Select(d => RareKernels.FirstBarOnOrAfter(dates, d.Date.ToOADate())));
        }

        /// <summary>1 on the first bar trading after each earnings release, 0 elsewhere.</summary>
        public static FormulaData EARNINGS_FIRST_BAR_AFTER()
        {
            IDataProvider dp = CurrentProvider;
            return Flags(BarCount, FirstBarsAfterEarnings(dp));
        }

        /// <summary>1 on the last bar before each earnings release (the bar before the first bar after it), 0 elsewhere.</summary>
        public static FormulaData EARNINGS_LAST_BAR_BEFORE()
        {
            IDataProvider dp = CurrentProvider;
            return Flags(BarCount, FirstBarsAfterEarnings(dp)?.Select(i => i - 1));
        }

        #endregion

        #region Listing

        /// <summary>Per bar, 1 where the symbol was in the named index (for example "S&amp;P 100"), 0 where not.</summary>
        public static FormulaData IS_INDEX_CONSTITUENT(string p0) => FromHook(IndexConstituentHook?.Invoke(CurrentProvider, p0));

        /// <summary>Per bar, 1 where the symbol was listed on a major exchange, 0 where not.</summary>
        public static FormulaData IS_MAJOR_EXCHANGE_LISTED() => FromHook(MajorExchangeListedHook?.Invoke(CurrentProvider));

        private static FormulaData FromHook(double[] values)
        {
            int n = BarCount;
            return new FormulaData(values == null ? NaNs(n) : new FormulaData(values).ToArray(n));
        }

        #endregion

        #region Workbook data

        /// <summary>The values the named workbook's sheet holds for the chart's symbol.</summary>
        public static FormulaData WB_SYMBOLLOOKUP(string p0, string p1) => Workbook(p0, p1, Symbol());

        /// <summary>The values the active workbook's sheet (the active sheet when p0 is empty) holds for the chart's symbol.</summary>
        public static FormulaData WBACTIVE_SYMBOLLOOKUP(string p0) => Workbook(null, p0, Symbol());

        /// <summary>The data of the active worksheet's active row.</summary>
        public static FormulaData WBACTIVE_DATA() => Workbook(null, null, null);

        /// <summary>The values the active workbook's sheet p0 holds for the symbol p1.</summary>
        public static FormulaData WBACTIVE_DATA(string p0, string p1) => Workbook(null, p0, p1);

        private static string Symbol() => CurrentProvider?.GetStringData("Code");

        private static FormulaData Workbook(string file, string sheet, string symbol)
        {
            return FromHook(WorkbookDataHook?.Invoke(CurrentProvider, string.IsNullOrEmpty(file) ? null : file,
                string.IsNullOrEmpty(sheet) ? null : sheet, symbol));
        }

        #endregion
    }
}
