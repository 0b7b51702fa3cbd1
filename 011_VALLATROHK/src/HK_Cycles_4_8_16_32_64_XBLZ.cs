/*
 * Turns price bars into a 0 to 100 oscillator (OST) built from five lookback windows. The only
 * series it returns flags the bars where the lower band (LZ) crosses OST. Run first hands the
 * provider to the base class, and only then builds any series from the inherited C, H and L. Each
 * window's close position is normalised twice and the five windows are blended with weights. The
 * bands and quadrant series are then derived from OST.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Cycles_4_8_16_32_64_XBLZ : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData P0, P1, P2, P3, P4;
            FormulaData A0, A1, A2, A3, A4, OST;
            FormulaData Con1, Con2, Con3, Con4;
            FormulaData BullRise, BullFall, BearFall, BearRise;
            FormulaData Signal, UZ, LZ, Event;
            // This is the close's position within the last 4 bars' range, smoothed by a 3-bar EMA.
            // Example: low 8, high 12, close 11 gives (11-8)/4 = 0.75. In a flat window the
            // divisor becomes 1, so the raw value is 0.
            P0 = EMA((C - LLV(L, 4)) / IF(HHV(H, 4) > LLV(L, 4), HHV(H, 4) - LLV(L, 4), (FormulaData)1), 3); P0.Name = "P0";
            P1 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3); P1.Name = "P1";
            P2 = EMA((C - LLV(L, 16)) / IF(HHV(H, 16) > LLV(L, 16), HHV(H, 16) - LLV(L, 16), (FormulaData)1), 3); P2.Name = "P2";
            P3 = EMA((C - LLV(L, 32)) / IF(HHV(H, 32) > LLV(L, 32), HHV(H, 32) - LLV(L, 32), (FormulaData)1), 3); P3.Name = "P3";
            P4 = EMA((C - LLV(L, 64)) / IF(HHV(H, 64) > LLV(L, 64), HHV(H, 64) - LLV(L, 64), (FormulaData)1), 3); P4.Name = "P4";
            A0 = EMA((P0 - LLV(P0, 4)) / (HHV(P0, 4) - LLV(P0, 4)), 3); A0.Name = "A0";
            A1 = EMA((P1 - LLV(P1, 8)) / (HHV(P1, 8) - LLV(P1, 8)), 3); A1.Name = "A1";
            A2 = EMA((P2 - LLV(P2, 16)) / (HHV(P2, 16) - LLV(P2, 16)), 3); A2.Name = "A2";
            A3 = EMA((P3 - LLV(P3, 32)) / (HHV(P3, 32) - LLV(P3, 32)), 3); A3.Name = "A3";
            A4 = EMA((P4 - LLV(P4, 64)) / (HHV(P4, 64) - LLV(P4, 64)), 3); A4.Name = "A4";
            // The weights 1 to 5 sum to 15, so this is a weighted mean that favours longer
            // windows. If all five A values are 0.6, OST settles at 60.
            OST = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5)) / 15, 2), 2) * 100; OST.Name = "OST";
            Con1 = OST >= 50; Con1.Name = "Con1";
            Con2 = OST < 50; Con2.Name = "Con2";
            Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            Con4 = OST < REF(OST, 1); Con4.Name = "Con4";
            BullRise = IF(Con1 & Con3, OST, 50); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            BullFall = IF(Con1 & Con4, OST, 50); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            BearFall = IF(Con2 & Con4, OST, 50); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            BearRise = IF(Con2 & Con3, OST, 50); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
            Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
            UZ = MA(OST, 34) + (1.3185 * STD(OST, 34)); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            LZ = MA(OST, 34) - (1.3185 * STD(OST, 34)); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            // This flags bars where LZ moves from below OST to above it, that is, where OST drops
            // under the lower band.
            Event = CROSS(LZ, OST); Event.Name = "Event";
            return new FormulaPackage(new[] { Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
