// Stand-in for DevExpress (DevExpress.LookAndFeel): the program names this namespace in a using directive and calls nothing in it.

namespace DevExpress.LookAndFeel
{
    internal static class NamespaceAnchor
    {
    }
}
