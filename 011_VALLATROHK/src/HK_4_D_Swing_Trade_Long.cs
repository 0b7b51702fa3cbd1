/*
 * Flags bars on which the last four candles each closed below their open, provided every close in
 * the trend window sat above its 50-, 100- and 200-bar simple moving averages, and shades those
 * bars.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    
    [UserCategory("HK")]
    public class HK_4_D_Swing_Trade_Long : FormulaBase
    {
        public double N;
        
        public HK_4_D_Swing_Trade_Long()
        {
            base.AddParam("N", "20", "10", "100", "", FormulaParamType.Integer);
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData trendlength = N;
            trendlength.Name = "trendlength";
            // Summing the bars that close above all three averages over trendlength bars and
            // comparing the sum with trendlength requires every bar in the window to qualify. With
            // N at 20, one close under the 200-bar average keeps uptrend false for 20 bars.
            FormulaData uptrend = (FormulaBase.SUM(
                        ((C > FormulaBase.SMA(C, 50))
                            & ((C > FormulaBase.SMA(C, 100))
                            & (C > FormulaBase.SMA(C, 200)))), trendlength) == trendlength);
            uptrend.Name = "uptrend";
            // SUM(C < O, 4) == 4 holds only after four down candles in a row.
            FormulaData Event = ((FormulaBase.SUM(C < O, 4) == 4) & uptrend);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorBlack");
            // FILLRGN paints the region wherever Event equals 1.
            FormulaData Bk = this.FILLRGN((Event == 1), 1, 0);
            Bk.SetAttrs("ExtendLR,Brush#9500FF00");
            return new FormulaPackage(new FormulaData[] {
                        Event,
                        Bk}, "");
        }
        
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }
        
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
