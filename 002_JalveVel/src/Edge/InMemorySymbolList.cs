using System.Collections.Generic;

namespace JalveVel.Edge
{
    /// <summary>
    /// A symbol list made on the fly (from a workbook's rows, say); it lives until the user saves
    /// it as a file list.
    /// </summary>
    public class InMemorySymbolList : SymbolList
    {
        string name = "New List";

        public InMemorySymbolList(List<SymbolInfo> symbolInfos, string priceDataProviderGlobalName)
        {
            SetSymbols(symbolInfos);
            Metadata.PriceDataProviderGlobalName = priceDataProviderGlobalName;
            Category = SymbolListManager.STR_UserCategory;
        }

        public string Name
        {
            get => name;
            set => name = value;
        }

        public override string ListIdentifier => name;

        public override string DisplayName => name;

        public override string SymbolListSourceDisplayName => "Not saved";

        /// <summary>
        /// Saves the list as a user list file of its name.
        /// </summary>
        public override void Save()
        {
            FileSystemSymbolList list = new FileSystemSymbolList(null, SymbolListManager.GetUserListFilename(name), false);
            list.SetSymbols(GetSymbols());
            list.Metadata.PriceDataProviderGlobalName = Metadata.PriceDataProviderGlobalName;
            list.Metadata.AllowDataUpdates = Metadata.AllowDataUpdates;
            list.Save();
        }

        public override void Delete()
        {
            DeleteCache();
        }
    }
}
