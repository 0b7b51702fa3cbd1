// Stand-in for DevExpress (DevExpress.XtraPrinting): the program names this namespace in a using directive and calls nothing in it.

namespace DevExpress.XtraPrinting
{
    internal static class NamespaceAnchor
    {
    }
}
