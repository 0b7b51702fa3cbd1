// Stand-in for DevExpress (DevExpress.Utils.Animation): the program names this namespace in a using directive and calls nothing in it.

namespace DevExpress.Utils.Animation
{
    internal static class NamespaceAnchor
    {
    }
}
