using System;
using JalveVel.Core;

namespace JalveVel.Business
{
    /// <summary>
    /// The symbol list picker's choice changed; the node is null when nothing (or an unknown key)
    /// is chosen.
    /// </summary>
    public class SymbolListChangedEventArgs : EventArgs
    {
        public SymbolListTreeViewNode SymbolListTreeViewModel { get; set; }
    }
}
