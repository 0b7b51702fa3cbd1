using System.IO;

namespace JalveVel.Core
{
    /// <summary>
    /// The sharing setting of chart script namespaces as written in the script files ("embed",
    /// "view", "ref", "none"), and the default of a file that declares none: the user's own
    /// script files embed their scripts, the system script files, which every user has, are sent
    /// by reference.
    /// </summary>
    public static class ChartScriptSharing
    {
        public static string ToWire(ChartScriptSharingMode mode)
        {
            return mode.ToString().ToLowerInvariant();
        }

        /// <summary>The mode written in the text (trimmed, any case), or fallback when the text names none.</summary>
        public static ChartScriptSharingMode Parse(string wire, ChartScriptSharingMode fallback)
        {
            return Enum.TryParse((wire ?? "").Trim(), true, out ChartScriptSharingMode mode) && Enum.IsDefined(typeof(ChartScriptSharingMode), mode)
                ? mode
                : fallback;
        }

        /// <summary>The sharing of the scripts of a file that declares none, by the file's name.</summary>
        public static ChartScriptSharingMode DefaultForFile(string filename)
        {
            return isSystemFile(filename) ? ChartScriptSharingMode.Ref : ChartScriptSharingMode.Embed;
        }

        /// <summary>Why the file has its default, in a few words.</summary>
        public static string DescribeDefault(string filename)
        {
            return isSystemFile(filename) ? "system scripts every user has" : "your own scripts file";
        }

        private static bool isSystemFile(string filename)
        {
            return !string.IsNullOrEmpty(filename)
                   && Edge.Scripting.ChartScriptLibrary.AllProtectedSystemScriptFilenames.Contains(Path.GetFileName(filename));
        }
    }
}
