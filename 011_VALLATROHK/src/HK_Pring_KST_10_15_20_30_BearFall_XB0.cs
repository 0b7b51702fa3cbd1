/*
 * Computes the same KST blend and four sign-and-direction flags, and returns as Event a BearFall
 * CROSS of 0.5. The Event also requires that the prior bar carried a bullish flag.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pring_KST_10_15_20_30_BearFall_XB0 : FormulaBase
    {
        public HK_Pring_KST_10_15_20_30_BearFall_XB0()
            : base()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
        DataProvider = DP;
        // EMA spans 10, 10, 15 and 20 smooth ROR spans 10, 15, 20 and 30. The weights 1 to 4 sum
        // to 10.
        var KST = (EMA(ROR(C, 10), 10) * 1 + EMA(ROR(C, 15), 10) * 2 + EMA(ROR(C, 20), 15) * 3 + EMA(ROR(C, 30), 20) * 4) / 10;
        KST.Name = "KST";
        var UZ = MA(KST, 34) + 1.3185 * STD(KST, 34);
        UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
        var LZ = MA(KST, 34) - 1.3185 * STD(KST, 34);
        LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
        var Con1 = KST >= 0.0;
        Con1.Name = "Con1";
        var Con2 = KST < 0.0;
        Con2.Name = "Con2";
        var Con3 = KST > REF(KST, 1);
        Con3.Name = "Con3";
        var Con4 = KST < REF(KST, 1);
        Con4.Name = "Con4";
        var BullRise = IF(Con1 & Con3, 1, 0);
        BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
        var BullFall = IF(Con1 & Con4, 1, 0);
        BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
        var BearFall = IF(Con2 & Con4, 1, 0);
        BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
        var BearRise = IF(Con2 & Con3, 1, 0);
        BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
        var Signal = MA(KST, 2);
        Signal.Name = "Signal"; Signal.SetAttrs("ColorBlue");
        // The added term needs BullFall or BullRise to be 1 on the prior bar, and both of those
        // need Con1, so KST was at least 0 there. Since BearFall also needs KST below 0 and below
        // its prior value, an example that passes is KST going from 0.4 to -0.2. A move from -0.1
        // to -0.3 fails this term.
        var Event = CROSS(BearFall, 0.5) & (REF(BullFall, 1) > 0 | REF(BullRise, 1) > 0);
        Event.Name = "Event";
            return new FormulaPackage(new FormulaData[1] {
                Event
            }, "");
        }

        public override string LongName
        {
            get { return "Event";}
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
