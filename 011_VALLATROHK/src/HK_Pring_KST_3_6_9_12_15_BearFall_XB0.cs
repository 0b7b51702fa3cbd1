/*
 * Marks the bar where KST, a weighted blend of five smoothed series, turns into the below-zero
 * falling state straight after a bar that was zero or above and moving; Run stores the provider,
 * builds KST and four state flags, and returns only Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pring_KST_3_6_9_12_15_BearFall_XB0 : FormulaBase
    {
        public HK_Pring_KST_3_6_9_12_15_BearFall_XB0() { }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            // Weights 1+2+3+4+5 sum to 15, so the division keeps KST a weighted average of the
            // five terms.
            var KST = (EMA(ROR(C, 3), 3) + 2 * EMA(ROR(C, 6), 6) + 3 * EMA(ROR(C, 9), 9) + 4 * EMA(ROR(C, 12), 12) + 5 * EMA(ROR(C, 15), 15)) / 15;
            KST.Name = "KST";
            var UZ = MA(KST, 34) + 1.3185 * STD(KST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            var LZ = MA(KST, 34) - 1.3185 * STD(KST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");


            var Con1 = KST >= 0; Con1.Name = "Con1";
            var Con2 = KST < 0; Con2.Name = "Con2";
            var Con3 = KST > REF(KST, 1); Con3.Name = "Con3";
            var Con4 = KST < REF(KST, 1); Con4.Name = "Con4";


            var BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            var BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            var BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            var BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");


            var Signal = MA(KST, 2); Signal.Name = "Signal"; Signal.SetAttrs("ColorBlue");


            // Example: KST 0.4, 0.6, -0.2 makes BullRise 1 on the middle bar and BearFall 1 on the
            // last, so Event holds there; a flat previous bar leaves both bull flags 0 and blocks
            // it.
            var Event = CROSS(BearFall, 0.5) & (REF(BullFall, 1) > 0 | REF(BullRise, 1) > 0);
            Event.Name = "Event";


            return new FormulaPackage(new FormulaData[] { Event }, "");
        }


        public override string LongName => "Event";

        public override string Description => "";
    }
}
