using System.Collections.Generic;
using JalveVel.DataServers;

namespace JalveVel.Core
{
    /// <summary>
    /// Calls into the Norgate data API for the lists it offers.
    /// </summary>
    internal static class NorgateApiHelper
    {
        /// <summary>
        /// The names of the indexes whose constituents Norgate lists; null when the API is not
        /// available on this computer.
        /// </summary>
        public static List<string> GetIndexConstituentIndexNames()
        {
            if (!Program.IsNorgateAPIAvailable)
                return null;
            return NorgateDataApi.GetIndexConstituentIndexNames();
        }

        /// <summary>Per date, 1 where the symbol was in the index, 0 where not; the API's exception when it is missing.</summary>
        public static double[] GetIndexConstituentTimeSeries(string symbol, string indexName, DateTime[] dates)
        {
            return NorgateDataApi.IndexConstituentTimeSeries(symbol, indexName, dates);
        }

        /// <summary>Per date, 1 where the symbol was listed on a major exchange, 0 where not; the API's exception when it is missing.</summary>
        public static double[] GetMajorExchangeListedTimeSeries(string symbol, DateTime[] dates)
        {
            return NorgateDataApi.MajorExchangeListedTimeSeries(symbol, dates);
        }
    }
}
