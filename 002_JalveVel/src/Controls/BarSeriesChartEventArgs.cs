/*
 * Event data carrying a symbol, a From–To date range and a date of interest, all held in mutable
 * internal fields.
 */
using System;

namespace JalveVel.Controls
{
    internal sealed class BarSeriesChartEventArgs : EventArgs
    {
        internal string Symbol;
        internal DateTime From;
        internal DateTime To;
        internal DateTime DateOfInterest;

        /// <summary>
        /// Stores the arguments without checks, so a null symbol or a From later than To is kept as
        /// given.
        /// </summary>
        internal BarSeriesChartEventArgs(string symbol, DateTime from, DateTime to, DateTime dateOfInterest)
        {
            Symbol = symbol;
            From = from;
            To = to;
            DateOfInterest = dateOfInterest;
        }
    }
}
