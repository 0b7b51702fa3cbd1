namespace JalveVel.Edge.Scripting.DataProvider
{
    /// <summary>
    /// The bars a script runs on. Series are read by name, case-insensitively: "DATE" (OLE
    /// automation dates), "OPEN", "HIGH", "LOW", "CLOSE", "VOLUME", and any extra series the
    /// provider carries. String data ("Code", "Name" ...) describes the symbol.
    /// </summary>
    public interface IDataProvider
    {
        /// <summary>The named series, one value a bar; null when the provider has no such series.</summary>
        double[] this[string name] { get; }

        /// <summary>The number of bars.</summary>
        int Count { get; }

        /// <summary>A named string of the symbol such as "Code" or "Name"; null when not set.</summary>
        string GetStringData(string name);

        /// <summary>
        /// Where FML(symbol, ...) gets another symbol's bars; null when the provider stands alone.
        /// The program's data manager implements it.
        /// </summary>
        IDataManager DataManager { get; }
    }
}
