namespace JalveVel.DataProviders
{
    /// <summary>
    /// Splits typed symbols of the form "DataProvider:Symbol" into the provider's global name and
    /// the symbol.
    /// </summary>
    public static class SymbolParser
    {
        public const char Separator = ':';

        /// <summary>
        /// True when the text names a provider before a colon and a symbol after it, for example
        /// "PELRATRA:AAPL" gives "AAPL" and "PELRATRA". Plain symbols give false, with the trimmed
        /// text as the symbol and no provider.
        /// </summary>
        public static bool TryParseSymbol(string text, out string symbol, out string dataProviderName)
        {
            symbol = text?.Trim();
            dataProviderName = null;
            if (string.IsNullOrEmpty(symbol))
                return false;

            int index = symbol.IndexOf(Separator);
            if (index <= 0 || index == symbol.Length - 1)
                return false;

            dataProviderName = symbol.Substring(0, index).Trim();
            symbol = symbol.Substring(index + 1).Trim();
            return dataProviderName.Length > 0 && symbol.Length > 0;
        }
    }
}
