using System.Collections.Generic;
using System.ComponentModel;
using JalveVel.Edge;

namespace JalveVel.Core
{
    /// <summary>
    /// One row of the symbol list tree: a category (with its lists as children) or a list.
    /// </summary>
    public class SymbolListTreeViewNode : INotifyPropertyChanged
    {
        SymbolList symbolList;
        bool isFavorite;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A category node.
        /// </summary>
        public SymbolListTreeViewNode(string category)
        {
            Name = category;
            NormalizedCompositeKey = "category:" + SymbolList.NormalizeCompositeKey(category);
        }

        /// <summary>
        /// The node of a list.
        /// </summary>
        public SymbolListTreeViewNode(SymbolList symbolList, bool isFavorite)
        {
            this.symbolList = symbolList;
            this.isFavorite = isFavorite;
            Name = symbolList.DisplayName;
            NormalizedCompositeKey = symbolList.NormalizedCompositeKey;
        }

        public string Name { get; }

        public string DisplayName => Name;

        public string NormalizedCompositeKey { get; }

        public bool IsCategory => symbolList == null;

        public List<SymbolListTreeViewNode> Children { get; } = new List<SymbolListTreeViewNode>();

        /// <summary>
        /// The number of symbols of a list; of lists for a category.
        /// </summary>
        public int ConstituentCount => IsCategory ? Children.Count : symbolList.GetSymbols().Count;

        public SymbolList SymbolList
        {
            get => symbolList;
            set
            {
                if (symbolList == value)
                    return;
                symbolList = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SymbolList)));
            }
        }

        /// <summary>
        /// True when the list is one of the user's favorites (shown again under Favorites).
        /// Setting it adds or removes the favorite and saves the favorites.
        /// </summary>
        public bool IsFavorite
        {
            get => isFavorite;
            set
            {
                if (isFavorite == value || IsCategory)
                    return;
                isFavorite = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsFavorite)));
                SymbolListManager.Instance.SetFavorite(symbolList, value);
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
