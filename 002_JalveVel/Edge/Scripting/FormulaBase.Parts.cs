using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// FML(symbol, "STOCK"): another symbol's whole bars (FixedSymbol draws them), placed on the
    /// chart's bars by date with their open, high, low, close and volume.
    /// </summary>
    public abstract partial class FormulaBase
    {
        /// <summary>The whole bar of the provider, as STOCK gives it for the script's own bars.</summary>
        private static FormulaData StockOf(IDataProvider dp)
        {
            FormulaData stock = Column(dp, "CLOSE");
            stock.Name = null;
            stock.RenderType = FormulaRenderType.Stock;
            stock.SetSubData("O", Column(dp, "OPEN"));
            stock.SetSubData("H", Column(dp, "HIGH"));
            stock.SetSubData("L", Column(dp, "LOW"));
            stock.SetSubData("C", Column(dp, "CLOSE"));
            stock.SetSubData("V", Column(dp, "VOLUME"));
            return stock;
        }

        /// <summary>The aligned series with the sub-series of the original (STOCK's O, H, L ...) aligned the same way.</summary>
        private static FormulaData AlignSubData(FormulaData aligned, FormulaData data, IDataProvider from, IDataProvider to)
        {
            foreach (string name in data.SubDataNames.ToList())
                aligned.SetSubData(name, AlignByDate(data[name], from, to));
            return aligned;
        }
    }
}
