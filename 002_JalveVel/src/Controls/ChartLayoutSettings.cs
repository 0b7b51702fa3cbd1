namespace JalveVel.Controls
{
    /// <summary>
    /// A chart layout as the layout library, the workbooks and the chart windows pass it: the
    /// area scripts ("MAIN;RSI(14)" one area a part), the area heights ("60;40"), the bar period,
    /// the bar type, an optional symbol and the chart drawings (the object manager's XML).
    /// </summary>
    public class ChartLayoutSettings
    {
        public ChartLayoutSettings()
        {
        }

        public ChartLayoutSettings(ChartLayoutSettings other)
        {
            if (other == null)
                return;
            LayoutName = other.LayoutName;
            LayoutCategory = other.LayoutCategory;
            AreaScripts = other.AreaScripts;
            AreaPercents = other.AreaPercents;
            DataCycle = other.DataCycle;
            StockRenderType = other.StockRenderType;
            Symbol = other.Symbol;
            ChartDrawings = other.ChartDrawings;
        }

        public string LayoutName { get; set; }
        public string LayoutCategory { get; set; }
        public string AreaScripts { get; set; }
        public string AreaPercents { get; set; }
        public string DataCycle { get; set; }
        public string StockRenderType { get; set; }
        public string Symbol { get; set; }
        public string ChartDrawings { get; set; }
    }
}
