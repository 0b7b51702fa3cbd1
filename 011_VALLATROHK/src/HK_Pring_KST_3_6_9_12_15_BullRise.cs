/*
 * Marks the bar where KST, a weighted blend of five smoothed series, enters the zero-or-above
 * rising state; Run stores the provider first, then builds KST, the flags and the returned Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pring_KST_3_6_9_12_15_BullRise : FormulaBase
    {
        public HK_Pring_KST_3_6_9_12_15_BullRise() { }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            // Shorter spans get smaller weights: the span-3 term counts 1/15 of KST and the
            // span-15 term 5/15.
            var KST = (EMA(ROR(C, 3), 3) + 2 * EMA(ROR(C, 6), 6) + 3 * EMA(ROR(C, 9), 9) + 4 * EMA(ROR(C, 12), 12) + 5 * EMA(ROR(C, 15), 15)) / 15;
            KST.Name = "KST";
            var UZ = MA(KST, 34) + 1.3185 * STD(KST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            var LZ = MA(KST, 34) - 1.3185 * STD(KST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");


            var Con1 = KST >= 0; Con1.Name = "Con1";
            var Con2 = KST < 0; Con2.Name = "Con2";
            var Con3 = KST > REF(KST, 1); Con3.Name = "Con3";
            var Con4 = KST < REF(KST, 1); Con4.Name = "Con4";


            // Example: KST -0.1 then 0.2 sets BullRise to 1 on the second bar, while -0.1 then
            // -0.05 sets BearRise instead, since the new value is still below zero.
            var BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            var BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            var BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            var BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");


            var Signal = MA(KST, 2); Signal.Name = "Signal"; Signal.SetAttrs("ColorBlue");


            // A run of consecutive BullRise bars has no change inside it, so only its edges can
            // cross 0.5.
            var Event = CROSS(BullRise, 0.5);
            Event.Name = "Event";


            return new FormulaPackage(new FormulaData[] { Event }, "");
        }


        public override string LongName => "Event";

        public override string Description => "";
    }

}
