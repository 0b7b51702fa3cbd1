using System;
using System.Collections.Generic;
using System.Linq;
using JalveVel.Core;

namespace JalveVel.SymbolLists
{
    /// <summary>
    /// The symbol list tree: the categories, each with its lists, Favorites first. The root list
    /// stays the same object when the tree is rebuilt, so views bound to it only need a reset.
    /// </summary>
    public class SymbolListViewModel
    {
        public List<SymbolListTreeViewNode> RootNodes { get; } = new List<SymbolListTreeViewNode>();

        /// <summary>
        /// The node of the list with that composite key (in any letter case); its own category's
        /// node before the one under Favorites. Null when no list has the key.
        /// </summary>
        public SymbolListTreeViewNode FindNodeByCompositeKey(string compositeKey)
        {
            if (string.IsNullOrWhiteSpace(compositeKey))
                return null;
            string key = JalveVel.SymbolList.NormalizeCompositeKey(compositeKey);
            return RootNodes.OrderBy(c => c.Name == Edge.SymbolListManager.STR_FavoritesCategory ? 1 : 0)
                .SelectMany(c => c.Children)
                .FirstOrDefault(n => n.NormalizedCompositeKey == key);
        }

        /// <summary>
        /// Every list node, each list once.
        /// </summary>
        public IEnumerable<SymbolListTreeViewNode> AllListNodes()
        {
            return RootNodes.Where(c => c.Name != Edge.SymbolListManager.STR_FavoritesCategory).SelectMany(c => c.Children);
        }

        public SymbolListTreeViewNode FavoritesNode => RootNodes.FirstOrDefault(c => c.Name == Edge.SymbolListManager.STR_FavoritesCategory);

        /// <summary>
        /// Puts the favorites in the order of these keys.
        /// </summary>
        public void SetFavoritesOrder(IList<string> keys)
        {
            SymbolListTreeViewNode favorites = FavoritesNode;
            if (favorites == null)
                return;
            List<SymbolListTreeViewNode> ordered = favorites.Children
                .OrderBy(n => { int i = keys.IndexOf(n.NormalizedCompositeKey); return i < 0 ? int.MaxValue : i; })
                .ToList();
            favorites.Children.Clear();
            favorites.Children.AddRange(ordered);
        }
    }
}
