using System.Globalization;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// The price and date series of the provider: C O H L V and their long names, STOCK (the
    /// whole bar), STOCKHEIKINASHI, the date series, and the symbol's names.
    /// </summary>
    public abstract partial class FormulaBase
    {
        /// <summary>A named column of the provider as a series (NaN on every bar when it has none).</summary>
        internal static FormulaData Column(IDataProvider dp, string name)
        {
            double[] data = dp?[name];
            if (data == null)
                return new FormulaData(NaNs(dp?.Count ?? 0)) { Name = name };
            return new FormulaData((double[])data.Clone()) { Name = name };
        }

        /// <summary>The provider of the formula running on this thread (for the static functions).</summary>
        internal static IDataProvider CurrentProvider => currentProvider;

        private FormulaData Column(string name) => Column(DataProvider ?? currentProvider, name);

        public FormulaData C => Column("CLOSE");
        public FormulaData O => Column("OPEN");
        public FormulaData H => Column("HIGH");
        public FormulaData L => Column("LOW");
        public FormulaData V => Column("VOLUME");
        public FormulaData CLOSE => C;
        public FormulaData OPEN => O;
        public FormulaData HIGH => H;
        public FormulaData LOW => L;
        public FormulaData VOL => V;
        public FormulaData VOLUME => V;

        /// <summary>
        /// The whole price bar: the close as its value, with the sub-series "O", "H", "L", "C" and
        /// "V". IF(cond, STOCK, NaN) keeps the bars where cond holds (to recolour them).
        /// </summary>
        public FormulaData STOCK
        {
            get
            {
                FormulaData stock = C;
                stock.Name = null;
                stock.RenderType = FormulaRenderType.Stock;
                stock.SetSubData("O", O);
                stock.SetSubData("H", H);
                stock.SetSubData("L", L);
                stock.SetSubData("C", C);
                stock.SetSubData("V", V);
                return stock;
            }
        }

        /// <summary>
        /// Heikin-Ashi bars: close (O+H+L+C)/4 as the value; open the mean of the previous
        /// Heikin-Ashi open and close (the first bar (O+C)/2); high and low the extremes of the
        /// bar's high/low and the Heikin-Ashi open and close. Sub-series "O", "H", "L", "C".
        /// </summary>
        public FormulaData STOCKHEIKINASHI
        {
            get
            {
                double[] o = Values(O), h = Values(H), l = Values(L), c = Values(C);
                int n = c.Length;
                double[] hc = new double[n], ho = new double[n], hh = new double[n], hl = new double[n];
                for (int i = 0; i < n; i++)
                {
                    hc[i] = (o[i] + h[i] + l[i] + c[i]) / 4;
                    ho[i] = i == 0 || double.IsNaN(ho[i - 1]) ? (o[i] + c[i]) / 2 : (ho[i - 1] + hc[i - 1]) / 2;
                    hh[i] = Math.Max(h[i], Math.Max(ho[i], hc[i]));
                    hl[i] = Math.Min(l[i], Math.Min(ho[i], hc[i]));
                }
                var result = new FormulaData(hc) { RenderType = FormulaRenderType.Stock };
                result.SetSubData("O", new FormulaData(ho));
                result.SetSubData("H", new FormulaData(hh));
                result.SetSubData("L", new FormulaData(hl));
                result.SetSubData("C", new FormulaData((double[])hc.Clone()));
                return result;
            }
        }

        /// <summary>The bar dates as OLE automation dates.</summary>
        public FormulaData DATE => Column("DATE");

        private FormulaData FromDates(Func<DateTime, double> f)
        {
            double[] dates = Values(DATE);
            var r = new double[dates.Length];
            for (int i = 0; i < r.Length; i++)
                r[i] = double.IsNaN(dates[i]) ? double.NaN : f(DateTime.FromOADate(dates[i]));
            return new FormulaData(r);
        }

        /// <summary>The bar dates as numbers yyyymmdd, for example 20240115.</summary>
        public FormulaData DATEYMD => FromDates(d => d.Year * 10000 + d.Month * 100 + d.Day);

        /// <summary>The day of the month (1-31).</summary>
        public FormulaData DAY => FromDates(d => d.Day);

        /// <summary>The month (1-12).</summary>
        public FormulaData MONTH => FromDates(d => d.Month);

        public FormulaData YEAR => FromDates(d => d.Year);

        /// <summary>The ISO-style week of the year (weeks start on Monday; week 1 has the year's first Thursday).</summary>
        public FormulaData WEEKOFYEAR => FromDates(d => CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday));

        /// <summary>The week of the month: days 1-7 are week 1, 8-14 week 2, and so on.</summary>
        public FormulaData WEEKOFMONTH => FromDates(d => (d.Day - 1) / 7 + 1);

        /// <summary>The day of the week, 0 for Sunday to 6 for Saturday.</summary>
        public FormulaData DAYOFWEEK => FromDates(d => (int)d.DayOfWeek);

        /// <summary>1 on the last bar, 0 elsewhere.</summary>
        public FormulaData ISLASTBAR
        {
            get
            {
                int n = (DataProvider ?? currentProvider)?.Count ?? 0;
                var r = new double[n];
                if (n > 0)
                    r[n - 1] = 1;
                return new FormulaData(r);
            }
        }

        /// <summary>1 where the bar closes above its open, else 0.</summary>
        public FormulaData ISUP => C > O;

        /// <summary>1 where the bar closes below its open, else 0.</summary>
        public FormulaData ISDOWN => C < O;

        private FormulaData NameOnly(string text) => new FormulaData(double.NaN) { Name = text, Text = text };

        /// <summary>The symbol's code as the series' Name (no values).</summary>
        public FormulaData SYMBOL => NameOnly((DataProvider ?? currentProvider)?.GetStringData("Code"));

        /// <summary>The symbol's label (its code) as the series' Name (no values).</summary>
        public FormulaData STKLABEL => SYMBOL;

        /// <summary>The symbol's description ("Name") as the series' Name (no values).</summary>
        public FormulaData DESCRIPTION => NameOnly((DataProvider ?? currentProvider)?.GetStringData("Name"));

        /// <summary>
        /// The bar index of a date (OLE automation date): the last bar on or before it, 0 when the
        /// date is before the first bar.
        /// </summary>
        public static int DateToBar(IDataProvider dp, double date)
        {
            double[] dates = dp?["DATE"];
            if (dates == null || dates.Length == 0)
                return 0;
            int index = Array.BinarySearch(dates, date);
            if (index >= 0)
                return index;
            index = ~index - 1;
            return Math.Max(index, 0);
        }
    }
}
