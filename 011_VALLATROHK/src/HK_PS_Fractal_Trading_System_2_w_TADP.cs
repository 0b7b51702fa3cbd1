/*
 * Classifies each bar into one of six trend regimes, using where the close sits against its 50-bar
 * and 200-bar moving averages. It also follows the latest five-bar peak and trough levels and
 * marks the bars where the most recent breakout agrees in direction with the regime. Run does all
 * the work: it first binds the data provider, because the series functions read bars through it,
 * and then builds each series from the earlier ones. It returns the Long and Short conditions
 * together with their filled regions.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_PS_Fractal_Trading_System_2_w_TADP : FormulaBase
    {
        public double N;
        public double N2;

        public HK_PS_Fractal_Trading_System_2_w_TADP()
            : base()
        {
            AddParam("N", "63", "2", "100");
            AddParam("N2", "13", "2", "100");

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData ML1;
            FormulaData ML2;
            FormulaData RecP;
            FormulaData WarnP;
            FormulaData AcumP;
            FormulaData DispP;
            FormulaData BullP;
            FormulaData BearP;
            FormulaData _TD;
            FormulaData F1;
            FormulaData F2;
            FormulaData a;
            FormulaData b;
            FormulaData Long;
            FormulaData Short;
            FormulaData LT;
            FormulaData ST;

            ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";
            ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";
            // Every comparison is strict, so at most one of the six regime tests can hold on a
            // bar. The two orderings that are impossible get no code, and a close exactly equal to
            // either average matches none of the tests.
            RecP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE > ML1), 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            WarnP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE < ML1), -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
            AcumP = IF((ML1 < ML2) & (CLOSE > ML2) & (CLOSE > ML1), 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            DispP = IF((ML1 > ML2) & (CLOSE < ML2) & (CLOSE < ML1), -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            BullP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE > ML1), 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            BearP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE < ML1), -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");
            // Because at most one term is nonzero, the sum is the active regime's code, from -3 to
            // 3. For example, ML1 100, ML2 110 and a close of 105 give RecP 1, so TD is 1.
            _TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            _TD.Name = "TD";
            // Takes the high from two bars back on bars where it exceeds the highs of the two bars
            // before it and the two after it, so F1 tracks five-bar peaks once they are two bars
            // old.
            F1 = VALUEWHEN(REF(H, 2), (H < REF(H, 2)) & (REF(H, 1) < REF(H, 2)) & (REF(H, 3) < REF(H, 2)) & (REF(H, 4) < REF(H, 2)), 1);
            F1.Name = "F1";
            // Mirror of F1 for lows: the low two bars back must be below the lows of the two bars
            // on each side of it.
            F2 = VALUEWHEN(REF(L, 2), (L > REF(L, 2)) & (REF(L, 1) > REF(L, 2)) & (REF(L, 3) > REF(L, 2)) & (REF(L, 4) > REF(L, 2)), 2);
            F2.Name = "F2";
            a = CROSS(H, F1);
            a.Name = "a";
            b = CROSS(F2, L);
            b.Name = "b";
            // C# binds > tighter than &, so this is the breakout-recency test ANDed with TD > 0.
            // For example, H crossing F1 three bars ago, F2 crossing above L seven bars ago and TD
            // 2 make Long true, while TD 0 blocks both sides.
            Long = (BARSSINCE(a) < BARSSINCE(b)) & _TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            Short = (BARSSINCE(a) > BARSSINCE(b)) & _TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            LT = FILLRGN(Long > 0, 0, Long);
            LT.SetAttrs("Brush#50008000");
            ST = FILLRGN(Short > 0, 0, Short);
            ST.SetAttrs("Brush#50800000");
            return new FormulaPackage(new FormulaData[]{Long,Short,LT,ST}, "");
        }

        public override string LongName
        {
            get
            {
                return "System";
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
