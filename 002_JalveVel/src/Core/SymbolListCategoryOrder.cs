using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalveVel.Edge;

namespace JalveVel.Core
{
    /// <summary>
    /// The order the user put the symbol list categories in, kept beside the user's lists.
    /// </summary>
    public static class SymbolListCategoryOrder
    {
        static string filename => Path.Combine(SymbolListManager.Instance.SymbolListsDir, "categoryorder.dat");

        public static void SaveCategoryOrder(List<string> categories)
        {
            Directory.CreateDirectory(SymbolListManager.Instance.SymbolListsDir);
            File.WriteAllLines(filename, categories.Where(c => !string.IsNullOrEmpty(c)));
        }

        /// <summary>
        /// The saved order; empty when none was saved.
        /// </summary>
        public static List<string> LoadCategoryOrder()
        {
            return File.Exists(filename) ? File.ReadAllLines(filename).Where(l => l.Trim().Length > 0).ToList() : new List<string>();
        }
    }
}
