/*
 * Event data carrying one DesignerCodeLibraryItem as a public field for handlers.
 */
using JalveVel.Edge;

namespace JalveVel.Controls
{
    internal class LibraryItemEventArgs : EventArgs
    {
        public DesignerCodeLibraryItem LibraryItem;
    }
}
