using System;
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
            return data;
        }
    }
}
