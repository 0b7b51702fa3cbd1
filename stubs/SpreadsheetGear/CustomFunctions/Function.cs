// Stand-in for SpreadsheetGear.CustomFunctions (Function, IArguments, IValue, Volatility): worksheet functions written in .NET, run by the EPPlus formula engine.
namespace SpreadsheetGear.CustomFunctions
{
    public enum Volatility { Invariant, Volatile, VolatileNoThreadSafe }

    /// <summary>
    /// A worksheet function such as =ER(...). Registered with IWorkbookSet.Add, it is handed to the
    /// formula parser of every workbook of the set and evaluated whenever the sheets calculate.
    /// </summary>
    public abstract class Function
    {
        protected Function(string name, Volatility volatility, SpreadsheetGear.ValueType returnType)
        {
            Name = name;
            Volatility = volatility;
            ReturnType = returnType;
        }

        public string Name { get; }
        public Volatility Volatility { get; }
        public SpreadsheetGear.ValueType ReturnType { get; }

        public abstract void Evaluate(IArguments arguments, IValue result);
    }

    /// <summary>The arguments a custom function was called with.</summary>
    public interface IArguments
    {
        int Count { get; }
        string GetText(int argument);
    }

    /// <summary>The result a custom function sets.</summary>
    public interface IValue
    {
        double Number { get; set; }
        ValueError Error { get; set; }
    }
}
