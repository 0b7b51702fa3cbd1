/*
 * Event data holding a required symbol string and an optional SymbolList, which may be null.
 */
#region Namespace Imports

using JalveVel.Edge;

#endregion // Namespace Imports

#nullable enable

namespace JalveVel.Controls;

internal class SymbolChangedEventArgs : System.EventArgs
{
    #region Data

    public required string Symbol;
    public SymbolList? SymbolList;

    #endregion // Data
}
