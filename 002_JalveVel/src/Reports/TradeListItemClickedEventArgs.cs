/*
 * Carries the clicked trade list item to TradeListItemClicked event handlers.
 */
using System;

namespace JalveVel.Reports
{
    internal class TradeListItemClickedEventArgs : EventArgs
    {
        internal TradeListItem ListItem;

        internal TradeListItemClickedEventArgs(TradeListItem listItem)
        {
            this.ListItem = listItem;
        }
    }
}
