// Stand-in for DevExpress (DevExpress.XtraBars.Ribbon.ViewInfo): the program names this namespace in a using directive and calls nothing in it.

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    internal static class NamespaceAnchor
    {
    }
}
