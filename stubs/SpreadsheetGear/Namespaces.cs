// Stand-in for the SpreadsheetGear namespaces the program imports without using a type from them (SpreadsheetGear.Drawing, .Drawing.Charting, .Charting, .Formatting, .Styles, .Advanced.Charts).
namespace SpreadsheetGear.Drawing { internal static class NamespaceMarker { } }
namespace SpreadsheetGear.Drawing.Charting { internal static class NamespaceMarker { } }
namespace SpreadsheetGear.Charting { internal static class NamespaceMarker { } }
namespace SpreadsheetGear.Formatting { internal static class NamespaceMarker { } }
namespace SpreadsheetGear.Styles { internal static class NamespaceMarker { } }
namespace SpreadsheetGear.Advanced.Charts { internal static class NamespaceMarker { } }
