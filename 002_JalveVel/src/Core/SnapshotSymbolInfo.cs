using System;
using System.Collections.Generic;
using System.Linq;
using JalveVel.Edge;

namespace JalveVel.Core
{
    /// <summary>
    /// One symbol held in a snapshot, with its name and the dates of its first and last bars
    /// there (DateTime.MaxValue and DateTime.MinValue when it has none).
    /// </summary>
    public class SnapshotSymbolInfo
    {
        public string Symbol { get; set; }
        public string Name { get; set; }
        public DateTime StartDate { get; set; } = DateTime.MaxValue;
        public DateTime EndDate { get; set; } = DateTime.MinValue;

        public static List<SymbolInfo> ConvertToSymbolInfoList(IEnumerable<SnapshotSymbolInfo> infos)
        {
            return infos.Select(i => new SymbolInfo(i.Symbol, i.Name)).ToList();
        }
    }
}
