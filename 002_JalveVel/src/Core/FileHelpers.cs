using System;
using System.IO;
using System.Linq;

namespace JalveVel.Core
{
    /// <summary>
    /// File and folder names for report output.
    /// </summary>
    public static class FileHelpers
    {
        /// <summary>
        /// The last folder of a path: "C:\a\b\" and "C:\a\b" both give "b".
        /// </summary>
        public static string GetLastFolderName(string folder)
        {
            return Path.GetFileName(folder.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
        }

        /// <summary>
        /// The folder holding a folder: "C:\a\b\" gives "C:\a".
        /// </summary>
        public static string GetParentFolder(string folder)
        {
            return Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
        }

        /// <summary>
        /// A name for a new folder in parentFolder: folderName when free, else "folderName (2)",
        /// "folderName (3)" and so on. Returns the name only.
        /// </summary>
        public static string GetUniqueFolderName(string parentFolder, string folderName)
        {
            string name = folderName;
            for (int n = 2; Directory.Exists(Path.Combine(parentFolder, name)) || File.Exists(Path.Combine(parentFolder, name)); n++)
            {
                name = $"{folderName} ({n})";
            }
            return name;
        }

        /// <summary>
        /// The full path of a new file in folder named baseFilename, or baseFilename_v2,
        /// baseFilename_v3 ... when a file of that name (with any extension) is there already. The
        /// caller adds the extension.
        /// </summary>
        public static string GetUniqueVerFilename(string folder, string baseFilename)
        {
            string name = baseFilename;
            for (int n = 2; exists(folder, name); n++)
            {
                name = $"{baseFilename}_v{n}";
            }
            return Path.Combine(folder, name);
        }

        private static bool exists(string folder, string name)
        {
            return Directory.Exists(folder) && Directory.EnumerateFiles(folder, name + ".*").Any(f => Path.GetFileNameWithoutExtension(f) == name);
        }

        /// <summary>
        /// The name with every character a file name may not hold replaced by replacement.
        /// </summary>
        public static string SanitizeFilename(string filename, char replacement = '_')
        {
            var invalid = Path.GetInvalidFileNameChars().Concat(new[] { '<', '>', ':', '"', '/', '\\', '|', '?', '*' }).ToArray();
            return new string(filename.Select(c => invalid.Contains(c) ? replacement : c).ToArray());
        }
    }
}
