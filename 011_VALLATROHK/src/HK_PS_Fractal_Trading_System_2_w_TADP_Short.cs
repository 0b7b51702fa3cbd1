/*
 * Computes the regime code, five-bar peak and trough levels, and Long and Short conditions exactly
 * as the base system does. It then adds an Event series that fires on the bar where Short switches
 * on. Run must assign the data provider first, since every series call below reads bars through
 * it, and each series depends on those built before it. The result holds only the two filled
 * regions and Event, so the short entry moment is the signal this formula exposes.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_PS_Fractal_Trading_System_2_w_TADP_Short : FormulaBase
    {
        public double N;
        public double N2;

        public HK_PS_Fractal_Trading_System_2_w_TADP_Short()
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
            FormulaData Event;

            ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";
            ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";
            // Every comparison is strict, so no two regime tests hold on the same bar. Ties with
            // either average fall through to 0.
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
            // Sums to the one active regime code. For example, ML1 110, ML2 100 and a close of 95
            // set DispP to -2, so TD is -2 and only Short can pass.
            _TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            _TD.Name = "TD";
            F1 = VALUEWHEN(REF(H, 2), (H < REF(H, 2)) & (REF(H, 1) < REF(H, 2)) & (REF(H, 3) < REF(H, 2)) & (REF(H, 4) < REF(H, 2)), 1);
            F1.Name = "F1";
            // F2 takes the low two bars back on bars where that low is under the lows of the two
            // bars before it and the two after it.
            F2 = VALUEWHEN(REF(L, 2), (L > REF(L, 2)) & (REF(L, 1) > REF(L, 2)) & (REF(L, 3) > REF(L, 2)) & (REF(L, 4) > REF(L, 2)), 2);
            F2.Name = "F2";
            a = CROSS(H, F1);
            a.Name = "a";
            b = CROSS(F2, L);
            b.Name = "b";
            Long = (BARSSINCE(a) < BARSSINCE(b)) & _TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            // Parsed as the recency test AND (TD < 0). For example, F2 crossing above L two bars
            // ago while H last crossed F1 nine bars ago, with TD -3, makes Short true.
            Short = (BARSSINCE(a) > BARSSINCE(b)) & _TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            LT = FILLRGN(Long > 0, 0, Long);
            LT.SetAttrs("Brush#50008000");
            ST = FILLRGN(Short > 0, 0, Short);
            ST.SetAttrs("Brush#50800000");
            // Short is a 0/1 condition, so crossing 0.5 marks only the bar where it rises from 0
            // to 1, not every bar it stays on.
            Event = CROSS(Short,0.5);
            Event.Name = "Event";
            // Event is the only signal series returned here, and LT and ST supply the shading.
            return new FormulaPackage(new FormulaData[]{LT,ST,Event}, "");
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
