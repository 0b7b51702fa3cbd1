// Stand-in for DevExpress (DevExpress.Utils.Extensions): the program names this namespace in a using directive and calls nothing in it.

namespace DevExpress.Utils.Extensions
{
    internal static class NamespaceAnchor
    {
    }
}
