/*
 * Sorts each bar into one of six phases, using a 3-bar and a 6-bar EMA of the close and where the
 * close sits against both, and emits a signal when a phase starts. Run builds the phase flags and
 * sums them into Total. It also exposes Total lagged by one to four bars, and derives Signal and a
 * 0/1 flag BorB from the phases.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Trend_Advisor_Diamond_Phase_Micro_Fast_Template : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var ML1 = EMA(CLOSE, d(3));
            ML1.Name = "ML1";
            var ML2 = EMA(CLOSE, d(6));
            ML2.Name = "ML2";
            // With ML1 below ML2, RecP, AcumP and BearP are split by whether the close is between,
            // above or below both EMAs. With ML1 above ML2, WarnP, DispP and BullP are split the
            // same way. So at most one phase is nonzero, and equality anywhere gives a Total of 0.
            var RecP = IF((ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1), d(1), d(0));
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            var WarnP = IF((ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1), d(-1), d(0));
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
            var AcumP = IF((ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1), d(2), d(0));
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            var DispP = IF((ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1), d(-2), d(0));
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            var BullP = IF((ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1), d(3), d(0));
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            var BearP = IF((ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1), d(-3), d(0));
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");
            var Total = RecP + WarnP + AcumP + DispP + BullP + BearP;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            var R4Total = REF(Total, d(4));
            R4Total.Name = "R4Total";
            var R3Total = REF(Total, d(3));
            R3Total.Name = "R3Total";
            var R2Total = REF(Total, d(2));
            R2Total.Name = "R2Total";
            var R1Total = REF(Total, d(1));
            R1Total.Name = "R1Total";
            // Fires only on the first bar of a phase: RecP at 1 now but not on the prior bar gives
            // 1, while a second RecP bar in a row gives 0.
            var Signal = IF((RecP == d(1) & REF(RecP, d(1)) != d(1)), d(1), IF((WarnP == d(-1) & REF(WarnP, d(1)) != d(-1)), d(-1), IF((AcumP == d(2) & REF(AcumP, d(1)) != d(2)), d(2), IF((DispP == d(-2) & REF(DispP, d(1)) != d(-2)), d(-2), IF((BullP == d(3) & REF(BullP, d(1)) != d(3)), d(3), IF((BearP == d(-3) & REF(BearP, d(1)) != d(-3)), d(-3), d(0)))))));
            Signal.Name = "Signal";
            // BorB is 1 on RecP, AcumP or BullP bars and 0 otherwise.
            var BorB = IF((Total > d(0)), d(1), d(0));
            BorB.Name = "BorB";
            return new FormulaPackage(new FormulaData[] {RecP, WarnP, AcumP, DispP, BullP, BearP, Total, R4Total, R3Total, R2Total, R1Total, Signal, BorB});
        }

        public override string LongName
        {
            get
            {
                return @"Template";
            }
        }

        public override string Description
        {
            get
            {
                return @"";
            }
        }

    }
}
