/*
 * Computes the KST blend of four smoothed ROR series of the close and its sign-and-direction
 * flags. It returns CROSS(BullFall, 0.5) as the Event series, so only the non-negative-and-falling
 * state drives the output.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pring_KST_10_15_20_30_BullFall : FormulaBase
    {
        public HK_Pring_KST_10_15_20_30_BullFall()
            : base()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
        DataProvider = DP;
        // ROR spans 10, 15, 20 and 30 pair with EMA spans 10, 10, 15 and 20. The weights 1 to 4
        // sum to 10, so equal terms pass through unchanged.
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
        // BullFall is 1 when KST is at least 0 and below its prior value, for example 0.6 after
        // 0.9. Because Con1 uses >=, a drop to exactly 0 still counts here and not as BearFall.
        var BullFall = IF(Con1 & Con4, 1, 0);
        BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
        var BearFall = IF(Con2 & Con4, 1, 0);
        BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
        var BearRise = IF(Con2 & Con3, 1, 0);
        BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
        var Signal = MA(KST, 2);
        Signal.Name = "Signal"; Signal.SetAttrs("ColorBlue");
        // 0.5 lies between BullFall's only values, 0 and 1.
        var Event = CROSS(BullFall, 0.5);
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
