// Stand-in for the Norgate Data API (the NDU client library). It can't be had here, so this
// stand-in reports the API as missing and every call fails.
using System;
using System.Collections.Generic;

namespace JalveVel.DataServers
{
    public static class NorgateDataApi
    {
        /// <summary>Always false: the Norgate Data Updater is not installed on this machine.</summary>
        public static bool IsInstalled => false;

        public static List<string> GetIndexConstituentIndexNames()
        {
            throw new InvalidOperationException("The Norgate Data API is not available on this computer.");
        }

        public static string DownloadPrices(string symbol, DateTime from, DateTime to)
        {
            throw new InvalidOperationException("The Norgate Data API is not available on this computer.");
        }

        /// <summary>Per date, 1 where the symbol was in the index, 0 where not.</summary>
        public static double[] IndexConstituentTimeSeries(string symbol, string indexName, DateTime[] dates)
        {
            throw new InvalidOperationException("The Norgate Data API is not available on this computer.");
        }

        /// <summary>Per date, 1 where the symbol was listed on a major exchange, 0 where not.</summary>
        public static double[] MajorExchangeListedTimeSeries(string symbol, DateTime[] dates)
        {
            throw new InvalidOperationException("The Norgate Data API is not available on this computer.");
        }
    }
}
