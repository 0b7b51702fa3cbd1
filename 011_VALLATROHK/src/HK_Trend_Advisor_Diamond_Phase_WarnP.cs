/*
 * Derives the same six MA-based phase flags as its sibling formulas and returns only Event, built
 * by CROSS from -0.5 and the WarnP flag.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Trend_Advisor_Diamond_Phase_WarnP : FormulaBase
    {
        public HK_Trend_Advisor_Diamond_Phase_WarnP()
        {
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData ML1 = MA(CLOSE, 50); ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200); ML2.Name = "ML2";
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0 ); RecP.Name = "RecP"; RecP.SetAttrs("ColorLightGreen");
            // WarnP is -1 when ML1 is above ML2 and CLOSE lies strictly between them, e.g. ML1
            // 110, ML2 100, CLOSE 105; any tie among the three gives 0.
            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0 ); WarnP.Name= "WarnP"; WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF(ML1<ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0) ; AcumP.Name = "AcumP"; AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF(ML1>ML2 & CLOSE<ML2 &CLOSE<ML1, -2, 0); DispP.Name = "DispP"; DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF( ML1>ML2 & CLOSE>ML2 & CLOSE>ML1, 3, 0); BullP.Name = "BullP"; BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF( ML1<ML2 & CLOSE<ML2 & CLOSE<ML1, -3, 0); BearP.Name = "BearP"; BearP.SetAttrs("ColorDarkRed");
            // WarnP only takes the values -1 or 0, so -0.5 sits between them; the arguments are in
            // the reverse order from the RecP formula's CROSS(RecP, 0.5).
            FormulaData Event = CROSS(-0.5, WarnP); Event.Name = "Event";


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
