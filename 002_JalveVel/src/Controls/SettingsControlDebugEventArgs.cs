/*
 * Event data carrying one DebugAction, copied from the primary constructor into an internal field.
 */
#region Namespace Imports

using System;

#endregion // Namespace Imports

#nullable enable

namespace JalveVel.Controls;

internal sealed class SettingsControlDebugEventArgs(DebugAction action) : EventArgs
{
    #region Data

    internal DebugAction action = action;

    #endregion // Data
}
