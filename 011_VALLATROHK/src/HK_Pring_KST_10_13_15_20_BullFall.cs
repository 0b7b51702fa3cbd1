/*
 * Computes the same weighted KST and four state flags as the other KST event classes and returns
 * one Event series. The series marks bars where BullFall starts: KST at or above zero turning down
 * after a bar that was not in that state.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Pring_KST_10_13_15_20_BullFall : FormulaBase
    {
        public HK_Pring_KST_10_13_15_20_BullFall()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData KST; FormulaData Event; FormulaData BullRise; FormulaData BullFall; FormulaData BearFall; FormulaData BearRise;
            FormulaData LZ; FormulaData UZ; FormulaData Signal; FormulaData con1; FormulaData con2; FormulaData con3; FormulaData con4;

            // Four EMA-smoothed ROR terms weighted 1 to 4 and divided by their weight sum of 10.
            KST = (EMA(ROR(C, 10), 10) * 1 + EMA(ROR(C, 13), 13) * 2 + EMA(ROR(C, 15), 15) * 3 + EMA(ROR(C, 20), 20) * 4) / 10; KST.Name = "KST";
            UZ = MA(KST, 34) + 1.3185 * STD(KST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            LZ = MA(KST, 34) - 1.3185 * STD(KST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            con1 = KST >= 0; con1.Name = "Con1"; con2 = KST < 0; con2.Name = "Con2";
            con3 = KST > REF(KST, 1); con3.Name = "Con3"; con4 = KST < REF(KST, 1); con4.Name = "Con4";
            BullRise = IF(con1 & con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            // 1 when KST is at or above zero and lower than on the previous bar.
            BullFall = IF(con1 & con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            BearFall = IF(con2 & con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            BearRise = IF(con2 & con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
            Signal = MA(KST, 2); Signal.Name = "Signal"; Signal.SetAttrs("ColorBlue");
            // Fires when BullFall goes from 0 to 1. For example, KST 1.0, 1.4, 1.2 gives an event
            // on the third bar, where KST is non-negative and lower than before.
            Event = CROSS(BullFall, 0.5); Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] {Event}, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
