// Stand-in for DevExpress (DevExpress.XtraEditors.Container): the program names this namespace in a using directive and calls nothing in it.

namespace DevExpress.XtraEditors.Container
{
    internal static class NamespaceAnchor
    {
    }
}
