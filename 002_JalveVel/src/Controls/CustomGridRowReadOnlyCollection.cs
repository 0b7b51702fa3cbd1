/*
 * Read-only row collection whose add and clear act directly on the inner list; AddPublic lets
 * callers outside the class add rows.
 */
#region Namespace Imports

using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;

#endregion // Namespace Imports

#nullable enable

namespace JalveVel.Controls;

internal sealed class CustomGridRowReadOnlyCollection : GridRowReadOnlyCollection
{
    public int AddPublic(BaseRow row) => Add(row);

    protected override int Add(BaseRow row) => base.InnerList.Add(row);

    protected override void Clear() => base.InnerList.Clear();
}
