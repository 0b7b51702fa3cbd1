using System;
using System.Collections.Generic;
using SpreadsheetGear;

namespace JalveVel
{
    /// <summary>
    /// The symbols picked changed: who picked them (views ignore their own picks), the workbook
    /// they were picked in, and the picks.
    /// </summary>
    public class SymbolSelectionChangedEventArgs : EventArgs
    {
        public object Source { get; set; }
        public IWorkbook SourceWorkbook { get; set; }
        public List<SymbolClickedEventArgs> SymbolSelection { get; set; } = new List<SymbolClickedEventArgs>();
    }
}
