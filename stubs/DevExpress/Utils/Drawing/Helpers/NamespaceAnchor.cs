// Stand-in for DevExpress (DevExpress.Utils.Drawing.Helpers): the program names this namespace in a using directive and calls nothing in it.

namespace DevExpress.Utils.Drawing.Helpers
{
    internal static class NamespaceAnchor
    {
    }
}
