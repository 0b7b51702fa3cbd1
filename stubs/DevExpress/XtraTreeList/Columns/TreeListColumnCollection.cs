// Stand-in for DevExpress (DevExpress.XtraTreeList.Columns): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>The columns of a tree list; a node's values follow their order.</summary>
    public class TreeListColumnCollection : DevExpress.Utils.StandInCollection<TreeListColumn>
    {
        /// <summary>The column of that field name (or name); null when there is none.</summary>
        public TreeListColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName) ?? this.FirstOrDefault(c => c.Name == fieldName);
        public void AddRange(TreeListColumn[] columns) { foreach (var column in columns) Add(column); }
        public TreeListColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => c.FieldName == fieldName);
    }

}
