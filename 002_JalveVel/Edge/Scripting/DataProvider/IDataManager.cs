namespace JalveVel.Edge.Scripting.DataProvider
{
    /// <summary>
    /// The hook through which the engine gets another symbol's bars (FML(symbol, code)).
    /// The program's data manager implements it.
    /// </summary>
    public interface IDataManager
    {
        /// <summary>The bars of the symbol, or null when it is unknown.</summary>
        IDataProvider GetData(string symbol);
    }
}
