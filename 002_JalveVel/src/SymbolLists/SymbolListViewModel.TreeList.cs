/*
 * Copies the favorites' order as it now stands in the tree into the view model. For each root node
 * whose record is the favorites category, it collects each child's NormalizedCompositeKey in
 * display order and passes that list to SetFavoritesOrder.
 */
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using JalveVel.Core;

namespace JalveVel.SymbolLists
{
    public static class SymbolListViewModelTreeListExtensions
    {
        /// <summary>
        /// Takes the order of the favorites from the tree the user dragged them in.
        /// </summary>
        public static void UpdateFavoritesOrderFromTreeList(this SymbolListViewModel viewModel, TreeList treeList)
        {
            foreach (TreeListNode root in treeList.Nodes)
            {
                if (treeList.GetDataRecordByNode(root) is not SymbolListTreeViewNode category || category.Name != Edge.SymbolListManager.STR_FavoritesCategory)
                    continue;
                List<string> keys = new List<string>();
                foreach (TreeListNode child in root.Nodes)
                {
                    // Children whose record is not a SymbolListTreeViewNode are left out of the
                    // order.
                    if (treeList.GetDataRecordByNode(child) is SymbolListTreeViewNode node)
                        keys.Add(node.NormalizedCompositeKey);
                }
                viewModel.SetFavoritesOrder(keys);
            }
        }
    }
}
