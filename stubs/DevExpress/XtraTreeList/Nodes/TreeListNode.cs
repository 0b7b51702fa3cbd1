// Stand-in for DevExpress (DevExpress.XtraTreeList.Nodes): a Windows Forms tree node in place of the vendor's.

using System.ComponentModel;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node of a <see cref="TreeList"/>: one value per column (or a bound data record), shown by the text of
    /// the tree's display column.</summary>
    public class TreeListNode : TreeNode
    {
        private object[] _values;
        private TreeListNodes _nodes;

        public TreeListNode() : this(null) { }

        public TreeListNode(object[] values)
        {
            _values = values ?? new object[0];
        }

        /// <summary>The data record the node shows (bound trees only).</summary>
        internal object DataRecord { get; set; }

        /// <summary>The values, one a column of the tree.</summary>
        internal object[] Values => _values;

        public TreeListNode ParentNode => Parent as TreeListNode;
        public TreeList TreeList => TreeView as TreeList;
        public new TreeListNodes Nodes => _nodes ??= new TreeListNodes(base.Nodes);
        public int Id => Index;
        public bool HasChildren => base.Nodes.Count > 0;

        /// <summary>The value of the column at that index.</summary>
        public object this[int columnIndex]
        {
            get => columnIndex >= 0 && columnIndex < _values.Length ? _values[columnIndex] : null;
            set => SetValue(columnIndex, value);
        }

        /// <summary>The picture beside the node (an index of the tree's image list).</summary>
        public new int StateImageIndex
        {
            get => ImageIndex;
            set
            {
                ImageIndex = value;
                SelectedImageIndex = value;
            }
        }

        /// <summary>Expands the node (and all below it when <paramref name="expandChildren"/>).</summary>
        public void Expand(bool expandChildren)
        {
            if (expandChildren)
                ExpandAll();
            else
                Expand();
        }

        /// <summary>The value of the column of that field name (or caption or name); for a bound node, the record's property.</summary>
        public object GetValue(string fieldName)
        {
            if (DataRecord != null)
            {
                PropertyDescriptor property = TypeDescriptor.GetProperties(DataRecord)[fieldName];
                if (property != null)
                    return property.GetValue(DataRecord);
            }
            int index = TreeList?.ColumnIndex(fieldName) ?? -1;
            return this[index];
        }

        public object GetValue(int columnIndex) => this[columnIndex];
        public object GetValue(DevExpress.XtraTreeList.Columns.TreeListColumn column) => column == null ? null : GetValue(column.FieldName);

        /// <summary>Sets the value of a column, given by index, field name or column.</summary>
        public void SetValue(object column, object value)
        {
            int index;
            if (column is int i)
                index = i;
            else if (column is DevExpress.XtraTreeList.Columns.TreeListColumn c)
                index = TreeList?.Columns.IndexOf(c) ?? -1;
            else
            {
                string fieldName = column?.ToString();
                if (DataRecord != null)
                {
                    PropertyDescriptor property = TypeDescriptor.GetProperties(DataRecord)[fieldName];
                    if (property != null && !property.IsReadOnly)
                    {
                        property.SetValue(DataRecord, value);
                        TreeList?.RefreshNodeText(this);
                        return;
                    }
                }
                index = TreeList?.ColumnIndex(fieldName) ?? -1;
            }
            if (index < 0)
                return;
            if (index >= _values.Length)
                Array.Resize(ref _values, index + 1);
            _values[index] = value;
            TreeList?.RefreshNodeText(this);
        }
    }

}
