/*
 * Derives the same 0..100 cycle oscillator OST from five price stochastics and returns one event
 * series based on its upper band. For each length from 5 to 80 bars, a smoothed close-in-range
 * value is rescaled over the same length. The five values are blended with weights 1 to 5 and
 * smoothed. Event is CROSS of UZ against OST.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Cycles_5_10_20_40_80_XBUZ : FormulaBase
    {
        public HK_Cycles_5_10_20_40_80_XBUZ()
        {
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;
            // The IF replaces a zero or negative range with 1. A flat 5-bar window then yields C
            // minus LLV(L, 5) instead of a division by zero.
            FormulaData P0 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3);
            P0.Name = "P0";

            FormulaData P1 = EMA((C - LLV(L, 10)) / IF(HHV(H, 10) > LLV(L, 10), HHV(H, 10) - LLV(L, 10), (FormulaData)1), 3);
            P1.Name = "P1";

            FormulaData P2 = EMA((C - LLV(L, 20)) / IF(HHV(H, 20) > LLV(L, 20), HHV(H, 20) - LLV(L, 20), (FormulaData)1), 3);
            P2.Name = "P2";

            FormulaData P3 = EMA((C - LLV(L, 40)) / IF(HHV(H, 40) > LLV(L, 40), HHV(H, 40) - LLV(L, 40), (FormulaData)1), 3);
            P3.Name = "P3";

            FormulaData P4 = EMA((C - LLV(L, 80)) / IF(HHV(H, 80) > LLV(L, 80), HHV(H, 80) - LLV(L, 80), (FormulaData)1), 3);
            P4.Name = "P4";

            FormulaData A0 = EMA((P0 - LLV(P0, 5)) / (HHV(P0, 5) - LLV(P0, 5)), 3);
            A0.Name = "A0";

            FormulaData A1 = EMA((P1 - LLV(P1, 10)) / (HHV(P1, 10) - LLV(P1, 10)), 3);
            A1.Name = "A1";

            FormulaData A2 = EMA((P2 - LLV(P2, 20)) / (HHV(P2, 20) - LLV(P2, 20)), 3);
            A2.Name = "A2";

            FormulaData A3 = EMA((P3 - LLV(P3, 40)) / (HHV(P3, 40) - LLV(P3, 40)), 3);
            A3.Name = "A3";

            FormulaData A4 = EMA((P4 - LLV(P4, 80)) / (HHV(P4, 80) - LLV(P4, 80)), 3);
            A4.Name = "A4";

            // Dividing by 15, the sum of the weights, keeps OST on 0..100. The 80-bar term counts
            // five times as much as the 5-bar one.
            FormulaData osT = MA(MA((A0 + A1 * (FormulaData)2 + A2 * (FormulaData)3 + A3 * (FormulaData)4 + A4 * (FormulaData)5) / (FormulaData)15, 2), 2) * (FormulaData)100;
            osT.Name = "OST";

            FormulaData Con1 = osT >= (FormulaData)50;
            Con1.Name = "Con1";

            FormulaData Con2 = osT < (FormulaData)50;
            Con2.Name = "Con2";

            // Con3 and Con4 compare OST with its value one bar back.
            FormulaData Con3 = osT > REF(osT, 1);
            Con3.Name = "Con3";

            FormulaData Con4 = osT < REF(osT, 1);
            Con4.Name = "Con4";

            // Each of these four series holds OST when its pair of level and direction conditions
            // is true, and 50 otherwise.
            FormulaData BullRise = IF(Con1 & Con3, osT, 50); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, osT, 50); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, osT, 50); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, osT, 50); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

            FormulaData signal = MA(osT, 2); signal.Name = "Signal"; signal.SetAttrs("width2,ColorBlue");
            // With a 34-bar mean of 50 and a deviation of 10, UZ is 63.185 and LZ is 36.815.
            FormulaData UZ = MA(osT, 34) + (FormulaData)1.3185 * STD(osT, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(osT, 34) - (FormulaData)1.3185 * STD(osT, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            // UZ as the first CROSS argument is the only difference from the formulas that pass
            // Signal or LZ.
            FormulaData ev = CROSS(UZ, osT);
            ev.Name = "Event";

            return new FormulaPackage(new FormulaData[] { ev }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return @""; }
        }
    }

}
