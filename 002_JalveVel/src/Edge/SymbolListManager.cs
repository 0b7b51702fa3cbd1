using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalveVel.Core;
using JalveVel.SymbolLists;
using Serilog;

namespace JalveVel.Edge
{
    /// <summary>
    /// Finds the symbol lists (the user's lists in the symbol lists folder, one category a
    /// sub-folder and "My Lists" for the folder itself; the system lists from the data server),
    /// builds the tree the pickers show, and keeps the favorites and the current choice.
    /// </summary>
    public sealed class SymbolListManager
    {
        public const string STR_FavoritesCategory = "Favorites";
        public const string STR_UserCategory = "My Lists";
        public const string STR_SystemCategory = "System Lists";

        static readonly string[] listExtensions = { ".txt", ".csv" };
        static readonly Lazy<SymbolListManager> instance = new Lazy<SymbolListManager>(() => new SymbolListManager());

        string symbolListsDir;
        string systemSymbolListsDir;
        SymbolListViewModel viewModel;

        SymbolListManager()
        {
        }

        public static SymbolListManager Instance => instance.Value;

        /// <summary>
        /// The tree was rebuilt (lists added, changed or removed); its nodes are new objects.
        /// </summary>
        public event EventHandler ViewModelRegenerated;

        /// <summary>
        /// The user's symbol lists folder.
        /// </summary>
        public string SymbolListsDir
        {
            get => symbolListsDir ?? PathResolver.UserSymbolListsDir;
            set { symbolListsDir = value; viewModel = null; }
        }

        /// <summary>
        /// Where the system lists from the data server are kept.
        /// </summary>
        public string SystemSymbolListsDir
        {
            get => systemSymbolListsDir ?? Path.Combine(PathResolver.ApplicationStateDir, "System Symbol Lists");
            set { systemSymbolListsDir = value; viewModel = null; }
        }

        string favoritesFilename => Path.Combine(SymbolListsDir, "favorites.dat");

        public SymbolListViewModel SymbolListViewModel
        {
            get
            {
                if (viewModel == null)
                {
                    viewModel = new SymbolListViewModel();
                    build(viewModel);
                }
                return viewModel;
            }
        }

        /// <summary>
        /// The list chosen in the symbol list panel, for other panels to start from.
        /// </summary>
        public SymbolListTreeViewNode CurrentSymbolListViewNode { get; set; }

        /// <summary>
        /// True while the tree is being rebuilt, when many nodes go at once.
        /// </summary>
        public bool IsBulkOperationInProgress { get; private set; }

        #region Building the tree

        List<string> loadFavorites()
        {
            return File.Exists(favoritesFilename)
                ? File.ReadAllLines(favoritesFilename).Select(SymbolList.NormalizeCompositeKey).Where(k => k.Length > 0).ToList()
                : new List<string>();
        }

        static IEnumerable<string> listFiles(string folder)
        {
            return Directory.Exists(folder)
                ? Directory.EnumerateFiles(folder).Where(f => listExtensions.Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f, StringComparer.OrdinalIgnoreCase)
                : Enumerable.Empty<string>();
        }

        /// <summary>
        /// Every list, by category: the user's folder as "My Lists" and each of its sub-folders,
        /// then the system lists.
        /// </summary>
        public List<SymbolList> GetAllSymbolLists()
        {
            List<SymbolList> lists = new List<SymbolList>();
            foreach (string f in listFiles(SymbolListsDir))
                lists.Add(tryLoad(STR_UserCategory, f, false));
            if (Directory.Exists(SymbolListsDir))
            {
                foreach (string dir in Directory.EnumerateDirectories(SymbolListsDir).OrderBy(d => d, StringComparer.OrdinalIgnoreCase))
                    foreach (string f in listFiles(dir))
                        lists.Add(tryLoad(Path.GetFileName(dir), f, false));
            }
            foreach (string f in listFiles(SystemSymbolListsDir))
                lists.Add(tryLoad(STR_SystemCategory, f, true));
            if (Directory.Exists(SystemSymbolListsDir))
            {
                foreach (string dir in Directory.EnumerateDirectories(SystemSymbolListsDir).OrderBy(d => d, StringComparer.OrdinalIgnoreCase))
                    foreach (string f in listFiles(dir))
                        lists.Add(tryLoad(Path.GetFileName(dir), f, true));
            }
            return lists.Where(l => l != null).ToList();
        }

        static SymbolList tryLoad(string category, string filename, bool isSystem)
        {
            try
            {
                return new FileSystemSymbolList(category, filename, isSystem);
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Could not read the symbol list {Filename}", filename);
                return null;
            }
        }

        void build(SymbolListViewModel model)
        {
            List<string> favorites = loadFavorites();
            List<SymbolList> lists = GetAllSymbolLists();

            List<SymbolListTreeViewNode> categories = new List<SymbolListTreeViewNode>();
            foreach (IGrouping<string, SymbolList> group in lists.GroupBy(l => l.Category, StringComparer.OrdinalIgnoreCase))
            {
                SymbolListTreeViewNode category = new SymbolListTreeViewNode(group.Key);
                foreach (SymbolList list in group)
                    category.Children.Add(new SymbolListTreeViewNode(list, favorites.Contains(list.NormalizedCompositeKey)));
                categories.Add(category);
            }
            if (!categories.Any(c => string.Equals(c.Name, STR_UserCategory, StringComparison.OrdinalIgnoreCase)))
                categories.Add(new SymbolListTreeViewNode(STR_UserCategory));

            List<string> order = SymbolListCategoryOrder.LoadCategoryOrder();
            categories = categories
                .OrderBy(c => { int i = order.FindIndex(o => string.Equals(o, c.Name, StringComparison.OrdinalIgnoreCase)); return i < 0 ? int.MaxValue : i; })
                .ThenBy(c => c.Name == STR_UserCategory ? 0 : 1)
                .ThenBy(c => c.Name, StringComparer.OrdinalIgnoreCase)
                .ToList();

            SymbolListTreeViewNode favoritesNode = new SymbolListTreeViewNode(STR_FavoritesCategory);
            foreach (string key in favorites)
            {
                SymbolListTreeViewNode node = categories.SelectMany(c => c.Children).FirstOrDefault(n => n.NormalizedCompositeKey == key);
                if (node != null)
                    favoritesNode.Children.Add(new SymbolListTreeViewNode(node.SymbolList, true));
            }

            model.RootNodes.Clear();
            model.RootNodes.Add(favoritesNode);
            model.RootNodes.AddRange(categories);
        }

        /// <summary>
        /// Reads the lists again and rebuilds the tree in place, keeping the current choice.
        /// </summary>
        public void Refresh()
        {
            if (viewModel == null)
                return;
            string currentKey = CurrentSymbolListViewNode?.NormalizedCompositeKey;
            IsBulkOperationInProgress = true;
            try
            {
                build(viewModel);
            }
            finally
            {
                IsBulkOperationInProgress = false;
            }
            if (currentKey != null)
                CurrentSymbolListViewNode = viewModel.FindNodeByCompositeKey(currentKey);
            ViewModelRegenerated?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Favorites

        /// <summary>
        /// Saves the favorites in the order the Favorites category shows them.
        /// </summary>
        public void SaveFavoritesData()
        {
            SymbolListTreeViewNode favorites = SymbolListViewModel.FavoritesNode;
            if (favorites == null)
                return;
            Directory.CreateDirectory(SymbolListsDir);
            File.WriteAllLines(favoritesFilename, favorites.Children.Select(n => n.NormalizedCompositeKey));
        }

        public void SetFavorite(SymbolList list, bool isFavorite)
        {
            if (list == null)
                return;
            List<string> favorites = loadFavorites();
            string key = list.NormalizedCompositeKey;
            favorites.Remove(key);
            if (isFavorite)
                favorites.Add(key);
            Directory.CreateDirectory(SymbolListsDir);
            File.WriteAllLines(favoritesFilename, favorites);
            Refresh();
        }

        #endregion

        #region User lists

        /// <summary>
        /// The category of a list file: "My Lists" or "System Lists" for the two folders
        /// themselves, else the name of the file's folder.
        /// </summary>
        public string GetCategoryOfFile(string filename)
        {
            string dir = Path.GetFullPath(Path.GetDirectoryName(Path.GetFullPath(filename))).TrimEnd(Path.DirectorySeparatorChar);
            if (string.Equals(dir, Path.GetFullPath(SymbolListsDir).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
                return STR_UserCategory;
            if (string.Equals(dir, Path.GetFullPath(SystemSymbolListsDir).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
                return STR_SystemCategory;
            return Path.GetFileName(dir);
        }

        /// <summary>
        /// The file of a user list of that name (or file name) in the user's folder.
        /// </summary>
        public static string GetUserListFilename(string listName)
        {
            if (Path.IsPathRooted(listName))
                return listName;
            string name = Path.HasExtension(listName) && listExtensions.Contains(Path.GetExtension(listName).ToLowerInvariant())
                ? listName
                : listName + ".txt";
            return Path.Combine(Instance.SymbolListsDir, name);
        }

        /// <summary>
        /// A new, empty, not yet saved user list with a name no list has.
        /// </summary>
        public static SymbolList MakeNewJalveVelUserSymbolList()
        {
            string filename;
            int n = 1;
            do
            {
                filename = GetUserListFilename("New List " + n);
                n++;
            } while (File.Exists(filename));
            return new FileSystemSymbolList(STR_UserCategory, filename, false);
        }

        /// <summary>
        /// A new user list of these symbols, kept in <paramref name="listFilename"/> once saved.
        /// </summary>
        public static SymbolList MakeNewJalveVelUserSymbolList(string listFilename, List<SymbolInfo> symbols)
        {
            FileSystemSymbolList list = new FileSystemSymbolList(null, GetUserListFilename(listFilename), false);
            list.SetSymbols(symbols);
            return list;
        }

        /// <summary>
        /// Removes the user list of that file (and its cached prices) if there is one.
        /// </summary>
        public static void DeleteJalveVelUserSymbolList(string listFilename)
        {
            string filename = GetUserListFilename(listFilename);
            if (File.Exists(filename))
                new FileSystemSymbolList(null, filename, false).Delete();
        }

        /// <summary>
        /// The user list file that goes with a snapshot: the snapshot's name in the user's folder.
        /// </summary>
        public static string GetTextFilenameFromSnapshotFilename(string snapshotFilename)
        {
            return GetUserListFilename(Path.GetFileNameWithoutExtension(snapshotFilename) + ".txt");
        }

        #endregion
    }
}
