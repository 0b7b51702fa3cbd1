/*
 * Supplies the candle chart with the trade candles that the view loads into its public lists.
 * GetData gives trades that share a calendar day distinct timestamps by adding increasing seconds,
 * and converts the dates to OLE Automation values. It then loads open, high, low, close, volume
 * and date arrays, in that order, into a CommonDataProvider; the symbol argument is not used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Reports
{
    internal class NextBarDataManager : DataManagerBase
    {
        #region "Public members"
        public List<double> Open;
        public List<double> High;
        public List<double> Low;
        public List<double> Close;
        public List<double> Volume;

        public List<DateTime> Date;            

        public NextBarDataManager() { }

        public override IDataProvider GetData(string symbol)
        {
            CommonDataProvider data = new CommonDataProvider(this);
            data.SetStringData("Code", "All Trades");

            DateTime prevDate = DateTime.MinValue;
            int secondsCount = 1;
            double[] original;

            // Example: exits at 10:00 and 14:00 on one day and 09:00 the next; the second becomes
            // 14:00:01, the other two keep their times, and a third exit on the first day would
            // gain 2 seconds.
            for (int i = 0; i < this.Date.Count; i++)
            {
                if (this.Date[i].Date != prevDate.Date)
                {
                    prevDate = this.Date[i].Date;
                    secondsCount = 1;
                }
                else
                {
                    // This writes back into the Date list, the view's copy, so each call adds more
                    // seconds to dates that were already shifted.
                    this.Date[i] = this.Date[i].AddSeconds(secondsCount);
                    secondsCount += 1;
                }
            }

            original = Array.ConvertAll<DateTime, double>(this.Date.ToArray(), dt => dt.ToOADate());

            data.LoadBinary(new double[][]{
                this.Open.ToArray(),
                this.High.ToArray(),
                this.Low.ToArray(),
                this.Close.ToArray(),
                this.Volume.ToArray(),
                original
            });

            return data;
        }
        #endregion
    }
}
