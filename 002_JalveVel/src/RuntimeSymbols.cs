using System;
using System.Collections.Generic;

namespace JalveVel
{
    /// <summary>
    /// The symbols a run (scan, simulation, report) goes over.
    /// </summary>
    public class RuntimeSymbols
    {
        public HashSet<string> RunList { get; set; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    }
}
