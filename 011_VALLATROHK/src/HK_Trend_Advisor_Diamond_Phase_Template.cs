/*
 * Computes the same six phase flags and their Total as the other phase formulas. It then adds REF
 * of Total at offsets 4 down to 1, a Signal that marks the bar on which a phase begins, and a BorB
 * flag for positive phases, returning all thirteen series in a fixed order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Trend_Advisor_Diamond_Phase_Template : FormulaBase
    {
        public HK_Trend_Advisor_Diamond_Phase_Template()
        {
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData ML1 = MA(CLOSE, 50); ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200); ML2.Name = "ML2";
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0 ); RecP.Name = "RecP"; RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0 ); WarnP.Name= "WarnP"; WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF(ML1<ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0) ; AcumP.Name = "AcumP"; AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF(ML1>ML2 & CLOSE<ML2 &CLOSE<ML1, -2, 0); DispP.Name = "DispP"; DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF( ML1>ML2 & CLOSE>ML2 & CLOSE>ML1, 3, 0); BullP.Name = "BullP"; BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF( ML1<ML2 & CLOSE<ML2 & CLOSE<ML1, -3, 0); BearP.Name = "BearP"; BearP.SetAttrs("ColorDarkRed");
            // At most one flag is nonzero on a bar, so Total equals that flag's value, from -3 to
            // 3, or 0 when CLOSE, ML1 or ML2 tie.
            FormulaData Total = RecP + WarnP + AcumP + DispP + BullP + BearP; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData R4Total = REF(Total, 4); R4Total.Name = "R4Total";
            FormulaData R3Total = REF(Total, 3); R3Total.Name = "R3Total";
            FormulaData R2Total = REF(Total, 2); R2Total.Name = "R2Total";
            FormulaData R1Total = REF(Total, 1); R1Total.Name = "R1Total";
            // Each branch fires when a flag holds its phase value now but REF of that flag at 1
            // does not, e.g. RecP switching from 0 to 1 gives Signal 1. Since the flags are
            // exclusive, at most one branch can match, so the nesting order never changes the
            // result.
            FormulaData Signal = IF(RecP == 1 & REF(RecP, 1) != 1, 1, 
IF(WarnP == -1 & REF(WarnP, 1) != -1, -1,
IF(AcumP == 2 & REF(AcumP, 1) != 2, 2,
IF(DispP == -2 & REF(DispP, 1) != -2, -2,
IF(BullP == 3 & REF(BullP, 1) != 3, 3,
IF(BearP == -3 & REF(BearP, 1) != -3, -3, 0
))))));  Signal.Name = "Signal";
            // BorB is 1 only in the RecP, AcumP and BullP phases, whose values are positive.
            FormulaData BorB = IF(Total > 0, 1, 0); BorB.Name = "BorB";


            return new FormulaPackage( new FormulaData[] { RecP, WarnP, AcumP, DispP, BullP, BearP, Total, R4Total, R3Total, R2Total, R1Total, Signal, BorB }, "");

        }


        public override string LongName
        {
            get { return "Template"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
