using System;
using System.Globalization;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel
{
    /// <summary>
    /// The bars of one symbol as scripts and charts read them: the engine's in-memory provider,
    /// tied to the data manager it came from so that FML(symbol, ...) reaches other symbols
    /// through that manager. The symbol is kept as the string data "Code" and its name as "Name".
    /// </summary>
    public class CommonDataProvider : MemoryDataProvider
    {
        public CommonDataProvider(DataManagerBase dataManager) : base(dataManager)
        {
        }

        /// <summary>
        /// The bars of a series, with <paramref name="futureBars"/> empty bars after the last one,
        /// dated on the following weekdays.
        /// </summary>
        public static CommonDataProvider FromBarSeries(DataManagerBase dataManager, BarSeries series, int futureBars = 0)
        {
            int count = series.Count;
            int total = count + Math.Max(0, futureBars);
            double[] open = new double[total], high = new double[total], low = new double[total],
                close = new double[total], volume = new double[total], date = new double[total];

            for (int i = 0; i < count; i++)
            {
                open[i] = series.Open[i];
                high[i] = series.High[i];
                low[i] = series.Low[i];
                close[i] = series.Close[i];
                volume[i] = series.Volume[i];
                date[i] = series.Date[i].ToOADate();
            }

            DateTime next = count > 0 ? series.Date[count - 1] : DateTime.Today;
            for (int i = count; i < total; i++)
            {
                do
                {
                    next = next.AddDays(1);
                } while (next.DayOfWeek == DayOfWeek.Saturday || next.DayOfWeek == DayOfWeek.Sunday);
                open[i] = high[i] = low[i] = close[i] = volume[i] = double.NaN;
                date[i] = next.ToOADate();
            }

            CommonDataProvider data = new CommonDataProvider(dataManager);
            data.LoadBinary(new[] { open, high, low, close, volume, date });
            data.SetStringData("Code", series.Symbol);
            data.SetStringData("Name", series.Name);
            loadOptionsData(data, series.Symbol, date);
            return data;
        }

        /// <summary>
        /// The symbol's series of the options data package (the Options Data download, one
        /// "&lt;SYMBOL&gt;.csv" a symbol: a "Date,IV30,..." header, then a yyyy-MM-dd line a day)
        /// as extra series of the bars, such as IV30; NaN on the bars of days it has no line for.
        /// </summary>
        private static void loadOptionsData(CommonDataProvider data, string symbol, double[] date)
        {
            string file = Path.Combine(PathResolver.LocalAppDataRoot, "OptionsData", (symbol ?? "").Trim().ToUpperInvariant() + ".csv");
            if (string.IsNullOrWhiteSpace(symbol) || !File.Exists(file))
                return;
            string[] lines = File.ReadAllLines(file);
            string[] names = lines.Length > 0 ? lines[0].Split(',') : new string[0];
            var rows = new Dictionary<double, string[]>();
            foreach (string line in lines.Skip(1))
            {
                string[] parts = line.Split(',');
                if (DateTime.TryParseExact(parts[0].Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime day))
                    rows[day.ToOADate()] = parts;
            }
            for (int c = 1; c < names.Length; c++)
                data.SetData(names[c].Trim(), date.Select(d => rows.TryGetValue(Math.Floor(d), out string[] row) && c < row.Length
                    && double.TryParse(row[c], NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : double.NaN).ToArray());
        }
    }
}
