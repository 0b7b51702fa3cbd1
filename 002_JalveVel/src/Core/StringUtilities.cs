using System;
using System.IO;
using System.Linq;

namespace JalveVel.Core
{
    /// <summary>
    /// Small helpers for the file names and paths the program writes.
    /// </summary>
    public static class StringUtilities
    {
        /// <summary>
        /// The path of <paramref name="path"/> relative to the folder <paramref name="baseDirectory"/>:
        /// "C:\w\docs\a.xlsx" from "C:\w" gives "docs\a.xlsx". A path on another drive stays whole.
        /// </summary>
        public static string GetRelativePath(string path, string baseDirectory)
        {
            string folder = Path.GetFullPath(baseDirectory);
            if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                folder += Path.DirectorySeparatorChar;
            }
            Uri baseUri = new Uri(folder);
            Uri pathUri = new Uri(Path.GetFullPath(path));
            if (baseUri.Scheme != pathUri.Scheme)
            {
                return path;
            }
            string relative = Uri.UnescapeDataString(baseUri.MakeRelativeUri(pathUri).ToString());
            return relative.Replace('/', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// The name with every character a file name can't hold replaced by "_": "BRK/B" gives "BRK_B".
        /// </summary>
        public static string MakeValidFileName(string name)
        {
            char[] invalid = Path.GetInvalidFileNameChars();
            return new string(name.Select(c => invalid.Contains(c) ? '_' : c).ToArray());
        }
    }
}
