// Stand-in for DevExpress (DevExpress.XtraEditors.Repository): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of a tree list lookup: the tree shown in the drop-down and the data it is bound to.</summary>
    public class RepositoryItemTreeListLookUpEdit : RepositoryItemPopupBase
    {
        private DevExpress.XtraTreeList.TreeList _treeList;
        private BindingSource _dataSource;

        public DevExpress.XtraTreeList.TreeList TreeList
        {
            get => _treeList ??= new DevExpress.XtraTreeList.TreeList();
            set
            {
                _treeList = value;
                if (_treeList != null && _dataSource != null)
                    _treeList.DataSource = _dataSource;
            }
        }

        /// <summary>The records the tree shows.</summary>
        public BindingSource DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                TreeList.DataSource = value;
            }
        }

        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public DevExpress.XtraEditors.Controls.BestFitMode BestFitMode { get; set; }

        /// <summary>The node whose value member equals the value.</summary>
        internal DevExpress.XtraTreeList.Nodes.TreeListNode FindNodeByValue(object value)
        {
            if (value == null)
                return null;
            return TreeList.FindNode(n => string.IsNullOrEmpty(ValueMember) ? Equals(TreeList.GetDataRecordByNode(n), value) : Equals(n.GetValue(ValueMember), value));
        }
    }

}
