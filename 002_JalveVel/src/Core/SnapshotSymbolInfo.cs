using System.Collections.Generic;
using System.Linq;
using JalveVel.Edge;

namespace JalveVel.Core
{
    /// <summary>
    /// One symbol held in a snapshot, with its name and how many bars it has there.
    /// </summary>
    public class SnapshotSymbolInfo
    {
        public string Symbol { get; set; }
        public string Name { get; set; }
        public int BarCount { get; set; }

        public static List<SymbolInfo> ConvertToSymbolInfoList(IEnumerable<SnapshotSymbolInfo> infos)
        {
            return infos.Select(i => new SymbolInfo(i.Symbol, i.Name)).ToList();
        }
    }
}
