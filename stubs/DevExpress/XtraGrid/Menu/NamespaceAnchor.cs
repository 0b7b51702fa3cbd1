// Stand-in for DevExpress (DevExpress.XtraGrid.Menu): the program names this namespace in a using directive and calls nothing in it.

namespace DevExpress.XtraGrid.Menu
{
    internal static class NamespaceAnchor
    {
    }
}
