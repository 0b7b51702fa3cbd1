/*
 * Classifies each bar into one of six MA-based phases, as the RecP variant does, and sums the
 * phase flags into a Total score. Buy and Sell come from Total measured against its two-value LLV
 * and HHV, and Signal compares BARSSINCEWITHRESET counts taken from them. The drop of Signal
 * through 0.5 is returned as the only output, Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Trend_Advisor_Diamond_Phase_Short : FormulaBase
    {
        public HK_Trend_Advisor_Diamond_Phase_Short()
        {
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData ML1 = MA(CLOSE, 50); ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200); ML2.Name = "ML2";
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
            RecP.Name = "RecP"; RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WarnP.Name = "WarnP"; WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
            AcumP.Name = "AcumP"; AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP"; DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
            BullP.Name = "BullP"; BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
            BearP.Name = "BearP"; BearP.SetAttrs("ColorDarkRed");
            // The six conditions are mutually exclusive: ML1 below ML2 rules out CLOSE above ML2
            // yet below ML1, and vice versa. So Total is just the single active phase value in
            // -3..3, or 0 when any two of CLOSE, ML1 and ML2 are equal.
            FormulaData Total = RecP + WarnP + AcumP + DispP + BullP + BearP; 
            Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData Buy = CROSSABOVE(Total, LLV(Total, 2)); Buy.Name = "Buy";
            FormulaData Sell = CROSSBELOW(Total, HHV(Total, 2)); Sell.Name = "Sell";
            FormulaData Signal = BARSSINCEWITHRESET(Sell, Buy) < BARSSINCEWITHRESET(Buy, Sell); Signal.Name = "Signal";
            // Signal is a comparison, so 0.5 lies between its two outcomes.
            FormulaData Event = CROSSBELOW(Signal, 0.5); Event.Name = "Event"; Event.SetAttrs("Width2,ColorRed");


            return new FormulaPackage( new FormulaData[] { Event }, "");

        }


        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
