// Stand-in for DevExpress (DevExpress.XtraEditors.Repository): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCollection : System.Collections.ObjectModel.Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] p0) { foreach (var item in p0) Add(item); }
        /// <summary>Makes the repository item of the editor named (as "CheckEdit" for RepositoryItemCheckEdit), adds it and returns it.</summary>
        public RepositoryItem Add(string editorName)
        {
            var item = (RepositoryItem)System.Activator.CreateInstance(typeof(RepositoryItem).Assembly.GetType("DevExpress.XtraEditors.Repository.RepositoryItem" + editorName, true));
            Add(item);
            return item;
        }
    }

}
