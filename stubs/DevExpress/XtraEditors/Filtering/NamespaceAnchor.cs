// Stand-in for DevExpress (DevExpress.XtraEditors.Filtering): the program names this namespace in a using directive and calls nothing in it.

namespace DevExpress.XtraEditors.Filtering
{
    internal static class NamespaceAnchor
    {
    }
}
