/*
 * Builds one event series that fires on the first bar of a "bear fall" state, where the cycle
 * oscillator OST is below 50 and lower than on the previous bar. The close is first placed within
 * its 5, 10, 15, 20 and 25-bar high-low ranges. Each of those five results is rescaled within its
 * own range of the same length, and the five are blended into OST. Four quadrant flags come from
 * OST's level and direction, and only the Event series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Cycles_5_10_15_20_25_BearFall : FormulaBase
    {
        public HK_Cycles_5_10_15_20_25_BearFall() { }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            // DP is stored before any series expression is built, since everything below starts
            // from C, H and L.
            DataProvider = DP;
            // Stochastic of close within the 5-bar range, smoothed by a 3-bar EMA; a flat range
            // (high equals low) makes the divisor zero, so 1 is used instead.
            FormulaData P0 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3); P0.Name = "P0";
            FormulaData P1 = EMA((C - LLV(L, 10)) / IF(HHV(H, 10) > LLV(L, 10), HHV(H, 10) - LLV(L, 10), (FormulaData)1), 3); P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 15)) / IF(HHV(H, 15) > LLV(L, 15), HHV(H, 15) - LLV(L, 15), (FormulaData)1), 3); P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 20)) / IF(HHV(H, 20) > LLV(L, 20), HHV(H, 20) - LLV(L, 20), (FormulaData)1), 3); P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 25)) / IF(HHV(H, 25) > LLV(L, 25), HHV(H, 25) - LLV(L, 25), (FormulaData)1), 3); P4.Name = "P4";

            // A second pass rescales each P within its own window of the same length, so an A
            // value lies between 0 and 1 whenever that window's P range is non-zero.
            FormulaData A0 = EMA((P0 - LLV(P0, 5)) / (HHV(P0, 5) - LLV(P0, 5)), 3); A0.Name = "A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 10)) / (HHV(P1, 10) - LLV(P1, 10)), 3); A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 15)) / (HHV(P2, 15) - LLV(P2, 15)), 3); A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 20)) / (HHV(P3, 20) - LLV(P3, 20)), 3); A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 25)) / (HHV(P4, 25) - LLV(P4, 25)), 3); A4.Name = "A4";

            // The weights 1 to 5 sum to 15, so this is a weighted mean that favours the longer
            // cycles. For example, A0..A4 all at 0.4 give 6/15 = 0.4, which is double-smoothed and
            // scaled to 40.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100; OST.Name = "OST";

            FormulaData Con1 = OST >= 50; Con1.Name = "Con1";
            FormulaData Con2 = OST < 50; Con2.Name = "Con2";
            // Con3 and Con4 are strict, so on a bar where OST equals its previous value neither
            // holds and all four flags below are 0.
            FormulaData Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1); Con4.Name = "Con4";

            // Con1 and Con2 split OST's level at 50, so at most one of these four flags is 1 on a
            // bar.
            FormulaData BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

            FormulaData Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");

            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            // BearFall is only 0 or 1, so crossing 0.5 marks the bar where it turns from 0 to 1,
            // not every bar of a run.
            FormulaData Event = CROSS(BearFall, 0.5); Event.Name = "Event";

            // Event is the only series in the returned package.
            return new FormulaPackage(new[] { Event }, "");
        }

        public override string LongName   { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
