/*
 * Wraps a DevExpress tree lookup editor so the user can pick a symbol list from a tree. Root nodes
 * cannot be focused and do not close the popup, so only their children can become the value. On
 * load the editor is bound to the symbol list manager's root nodes and the last used key is
 * restored. Each value change saves the key when it resolves to a node and raises
 * EditValueChanged. Drag and drop is limited to reordering children of the Favorites category,
 * checked in turn by BeforeDragNode, DragOver, CalcNodeDragImageIndex and BeforeDropNode;
 * AfterDropNode writes the new order back and saves it.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using JalveVel.Business;
using DevExpress.Utils;
using JalveVel.Core;
using JalveVel.Edge;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using JalveVel.SymbolLists;
using DevExpress.Utils.Svg;

namespace JalveVel.Controls
{
    partial class SymbolListTreeLookupEditor : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Raised on every change of the inner editor's value, carrying the node that matches the
        /// new key, or null when no node matches.
        /// </summary>
        public event EventHandler<SymbolListChangedEventArgs> EditValueChanged;

        public SymbolListTreeLookupEditor()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it configures the editor and tree list that
            // the designer code creates.
            SetupTreeList();

            // Add handler for EditValueChanged
            treeListLookUpEdit.EditValueChanged += OnTreeListLookUpEditValueChanged;
        }

        #region  Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The designer has no manager data or user settings, so binding and restoring are
            // skipped there.
            if (DesignMode)
                return;

            // load data
            var oBindingSource = new System.Windows.Forms.BindingSource();
            // If the view model is null, the data source is null and the popup shows no rows.
            oBindingSource.DataSource = SymbolListManager.Instance.SymbolListViewModel?.RootNodes;

            treeListLookUpEdit.Properties.DataSource = oBindingSource;

            // Runs after the data source is set so the stored key can match a row by
            // NormalizedCompositeKey. When it differs from the current value, it goes through the
            // value-changed handler, which saves it again and raises EditValueChanged.
            EditValue = Properties.Settings.Default.LastUsedSymbolList;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Holds the selected node's NormalizedCompositeKey, the ValueMember, not the node object.
        /// </summary>
        public object? EditValue
        {
            get => treeListLookUpEdit.EditValue;
            set => treeListLookUpEdit.EditValue = value;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Makes the bound list re-read the manager's root nodes. Passing false means the schema is
        /// unchanged; only the items are refreshed.
        /// </summary>
        public void RefreshDataBinding()
        {
            (treeListLookUpEdit.Properties.DataSource as BindingSource)?.ResetBindings(false);
        }

        #endregion

        #region TreeList Setup

        private void SetupTreeList()
        {
            treeListLookUpEdit.Properties.DisplayMember = "Name";
            // The value and the tree's KeyFieldName use the same property, so an editor value maps
            // directly onto one tree node.
            treeListLookUpEdit.Properties.ValueMember = "NormalizedCompositeKey";
            treeListLookUpEdit.Properties.BestFitMode = BestFitMode.BestFitResizePopup;

            var treeList = treeListLookUpEdit.Properties.TreeList;

            treeListLookUpEdit.QueryCloseUp += (s, e) =>
            {
                // Mouse position is converted to tree list client coordinates to find the row
                // under the cursor at close-up time.
                var hitInfo = treeListLookUpEdit.Properties.TreeList.CalcHitInfo(treeList.PointToClient(Control.MousePosition));
                if (hitInfo.Node is { ParentNode: null })
                {
                    // A click on a root node keeps the popup open, so a category row never ends
                    // the selection.
                    e.Cancel = true; // Prevent popup close on root node click
                }
            };

            treeList.BeforeFocusNode += (s, e) =>
            {
                var node = e.Node;
                if (node is { ParentNode: null })
                {
                    // Blocking focus on root nodes stops keyboard or mouse from choosing a
                    // category as the value.
                    e.CanFocus = false;
                }
            };

            // Enable search panel
            treeList.OptionsFind.AllowFindPanel = true;

            // Show find panel always
            treeList.OptionsFind.AlwaysVisible = true;

            // Search only in column Name
            treeList.OptionsFind.FindFilterColumns = "Name";

            treeList.CustomDrawNodeCell += (s, e) =>
            {
                if (e.Node is { ParentNode: null })
                {
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                }
            };

            // The hierarchy comes from each record's Children property.
            treeList.ChildListFieldName = "Children";

            // The node checkbox is bound to IsFavorite; its drawing is replaced by the star
            // handler below.
            treeList.CheckBoxFieldName = "IsFavorite";
            treeList.KeyFieldName = "NormalizedCompositeKey";

            treeListLookUpEdit.Properties.TreeList.CustomDrawNodeCheckBox += treeListLookUpEdit1TreeList_CustomDrawNodeCheckBox;

            // Configure drag & drop
            treeList.OptionsSelection.MultiSelect = false;
            treeList.OptionsDragAndDrop.DragNodesMode = DragNodesMode.Single;
            // Advanced mode allows dropping before or after a node, not only as a child; no clones
            // are made and nodes from other controls are refused.
            treeList.OptionsDragAndDrop.DropNodesMode = DropNodesMode.Advanced;
            treeList.OptionsDragAndDrop.CanCloneNodesOnDrop = false;
            treeList.OptionsDragAndDrop.AcceptOuterNodes = false;

            // Handle drag & drop
            treeList.AfterDropNode += TreeList_AfterDropNode;

            treeList.FocusedNodeChanged += TreeList_FocusedNodeChanged;

            // Show visual feedback on drag over
            treeList.DragOver += TreeList_DragOver;

            treeList.CalcNodeDragImageIndex += TreeList_CalcNodeDragImageIndex;
            treeList.BeforeDropNode += TreeList_BeforeDropNode;
            treeList.BeforeDragNode += TreeList_BeforeDragNode;
            treeList.NodeChanged += TreeList_NodeChanged;
        }

        /// <summary>
        /// Starts as denied and only becomes allowed when no column sorting is active and the
        /// node's parent is named as the Favorites category. A list under any other category, or a
        /// root node, cannot be dragged.
        /// </summary>
        private void TreeList_BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
        {
            e.CanDrag = false;

            // if the list is sorted by a column, we don't allow dragging
            if (((TreeList)sender).SortedColumnCount > 0)
                return;

            var parent = e.Node.ParentNode;

            if (parent == null)
                return;

            // only allow dragging for Favorites nodes
            if (parent.GetValue("Name").ToString() != SymbolListManager.STR_FavoritesCategory)
                return;

            e.CanDrag = true;
        }

        void TreeList_CalcNodeDragImageIndex(object sender, CalcNodeDragImageIndexEventArgs e)
        {
            var imageIndex = e.ImageIndex;

            // Hides the drop indicator unless the checks below pass, then restores the original
            // index. AsChild drops and moves whose source or target parent is not Favorites show
            // no indicator.
            e.ImageIndex = -1;
            var treeList = ((TreeList)sender);

            var args = treeList.GetDXDragEventArgs(e.DragArgs);

            if (args.DragInsertPosition == DragInsertPosition.AsChild)
                return;

            var targetParent = args.TargetNode.ParentNode;
            var sourceParent = args.Node.ParentNode;
            if (sourceParent == null)
                return;

            if (targetParent == null)
                return;

            if (targetParent.GetValue("Name").ToString() != SymbolListManager.STR_FavoritesCategory)
                return;

            if (sourceParent.GetValue("Name").ToString() != SymbolListManager.STR_FavoritesCategory)
                return;

            e.ImageIndex = imageIndex;
        }

        void TreeList_DragOver(object sender, DragEventArgs e)
        {
            // Defaults to no effect; Move is granted only for a before/after position where both
            // the dragged node and the target sit under Favorites, matching the drag image rules.
            e.Effect = DragDropEffects.None;

            var treeList = sender as TreeList;

            if (treeList == null)
                return;

            var args = treeList.GetDXDragEventArgs(e);

            if (args.DragInsertPosition == DragInsertPosition.AsChild)
                return;

            if (args.Node == null || args.TargetNode == null)
                return;

            var targetNode = args.TargetNode;
            var name = targetNode.GetValue("Name").ToString();

            var targetParent = targetNode.ParentNode;
            var sourceParent = args.Node.ParentNode;

            if (sourceParent == null)
                return;

            if (targetParent == null)
                return;

            if (targetParent.GetValue("Name").ToString() != SymbolListManager.STR_FavoritesCategory)
                return;

            if (sourceParent.GetValue("Name").ToString() != SymbolListManager.STR_FavoritesCategory)
                return;

            e.Effect = DragDropEffects.Move;
        }

        void TreeList_BeforeDropNode(object sender, BeforeDropNodeEventArgs e)
        {
            // Cancelled unless the destination node is named as the Favorites category and the
            // dragged node's current parent is too, so a favorite cannot be moved into another
            // category.
            e.Cancel = true;
            var name = e.DestinationNode.GetValue("Name").ToString();
            var node = e.SourceNode;
            var nodeName = node.GetValue("Name").ToString();
            var nodeParent = node.ParentNode;

            if (nodeParent == null)
                return;

            if (name != SymbolListManager.STR_FavoritesCategory)
            {
                return;
            }


            if (nodeParent.GetValue("Name").ToString() != SymbolListManager.STR_FavoritesCategory)
            {
                return;
            }

            e.Cancel = false;
        }

        void TreeList_NodeChanged(object sender, NodeChangedEventArgs e)
        {
            // Any node removal clears the selection, which goes through the value-changed handler.
            // The check is skipped while the manager reports a bulk operation.
            if (e.ChangeType == NodeChangeTypeEnum.Remove)
            {
                if (SymbolListManager.Instance.IsBulkOperationInProgress)
                    return;

                // Clear the selection
                treeListLookUpEdit.EditValue = null;
            }
        }

        private void TreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e.Node == null)
                return;

            var name = e.Node.GetValue("Name").ToString();
            var o = e.OldNode;

            if (o == null)
                return;

            var oldNameValue = o.GetValue("Name");

            if (oldNameValue == null)
                return;

            var oldName = oldNameValue.ToString();
        }

        private void TreeList_AfterDropNode(object sender, AfterDropNodeEventArgs e)
        {
            if (sender is not TreeList treeList)
                return;

            // Handle favorites
            var parent = e.Node.ParentNode;
            if (parent != null)
            {
                if (parent.GetValue("Name")?.ToString() == SymbolListManager.STR_FavoritesCategory)
                {
                    // The view model's favorites order is rebuilt from the tree first, then saved;
                    // saving before the update would persist the old order.
                    SymbolListManager.Instance.SymbolListViewModel.UpdateFavoritesOrderFromTreeList(treeListLookUpEdit.Properties.TreeList);
                    SymbolListManager.Instance.SaveFavoritesData();
                }
            }
        }

        public void SaveCategoryOrder(IEnumerable<TreeNode> rootNodes)
        {
            // Each node's Tag is cast to SymbolListTreeViewNode; a Tag of another type throws
            // InvalidCastException.
            SymbolListCategoryOrder.SaveCategoryOrder(rootNodes
                .Cast<TreeNode>()
                .Select(node => ((SymbolListTreeViewNode)node.Tag).Name)
                .ToList());
        }

        #endregion

        #region Event Handlers

        private void OnTreeListLookUpEditValueChanged(object sender, EventArgs e)
        {

            // Persist the selected key to settings
            var normalizedKey = treeListLookUpEdit.EditValue?.ToString();
            // A null, cleared or stale key finds no node here.
            var treeViewNode = SymbolListManager.Instance.SymbolListViewModel?.FindNodeByCompositeKey(normalizedKey);
            
            // The setting is only overwritten when the key resolves, so clearing the editor keeps
            // the last saved list.
            if (treeViewNode != null)
            {
                Properties.Settings.Default.LastUsedSymbolList = normalizedKey;
                Properties.Settings.Default.Save();
            }

            // Raised even when no node matched, with a null node in the arguments.
            EditValueChanged?.Invoke(this, new SymbolListChangedEventArgs
            {
                SymbolListTreeViewModel = treeViewNode
            });
        }

        /// <summary>
        /// Replaces the checkbox with a filled star for favorites and an outline star otherwise.
        /// Records that are not SymbolListTreeViewNode keep the default checkbox.
        /// </summary>
        private void treeListLookUpEdit1TreeList_CustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
        {
            var node = e.Node.TreeList.GetDataRecordByNode(e.Node) as SymbolListTreeViewNode;

            if (node == null)
                return;

            var image = node.IsFavorite ? svgImageCollection1["FavoriteStarFill.svg"] : svgImageCollection1["FavoriteStar.svg"];

            // Scales the border with screen DPI. At 144 DPI, scale is 1.5 and border is 3. With
            // bounds 20x16 at (0,0), the square is 16, centred at x 2, and the star is drawn at
            // (5,3) with size 10x10.
            var scale = e.Graphics.DpiX / 96f;
            if (image != null)
            {
                var border = (int)(2f * scale);
                var squareSize = Math.Min(e.Bounds.Width, e.Bounds.Height);
                var rect = new Rectangle(e.Bounds.X + (e.Bounds.Width - squareSize) / 2, e.Bounds.Y + (e.Bounds.Height - squareSize) / 2, squareSize, squareSize);
                var orig = rect;
                orig.Width -= 2 * border;
                orig.Height -= 2 * border;
                orig.X += border;
                orig.Y += border;

                ISkinProvider? skinProvider = null;
                e.Cache.DrawSvgImage(image, orig, SvgPaletteHelper.GetSvgPalette(skinProvider, DevExpress.Utils.Drawing.ObjectState.Normal));
                // Marks the cell as drawn so the default checkbox is not painted over the star;
                // when the image is missing, the default checkbox is still drawn.
                e.Handled = true;
            }
        }

        #endregion
    }
}
