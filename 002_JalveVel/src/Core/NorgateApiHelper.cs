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
    }
}
