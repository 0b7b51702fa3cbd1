using System;

namespace JalveVel.Core
{
    /// <summary>
    /// A symbol of a list was ticked or unticked.
    /// </summary>
    public class SymbolUseChangedEventArgs : EventArgs
    {
        public string Symbol { get; set; }
        public bool Use { get; set; }
    }
}
